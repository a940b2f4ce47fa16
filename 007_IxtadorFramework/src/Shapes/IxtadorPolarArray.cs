namespace Ixtador.Framework.Shapes;

using System.Collections.Generic;
using System.IO;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Serialize;
using Ixtador.Framework.Util;

/// <summary>
/// Represents a polar array shape element defined with a center point and a polar degree between
/// items together with the number of items in the array.
/// </summary>
public class IxtadorPolarArray : IxtadorShape, IBinarySerializable {
    private IList<IxtadorShape> basicShapeList;
    private IxtadorPoint center;
    private IxtadorPoint basePoint;
    private float angleBetweenItems;
    private int countOfItems;
    private bool rotateEachItem;

    /// <summary>
    /// Initializes a new instance of the <see cref="IxtadorPolarArray"/> class.
    /// </summary>
    public IxtadorPolarArray() {
        basicShapeList = new List<IxtadorShape>();
        basePoint = new IxtadorPoint();
        center = new IxtadorPoint();
    }

    /// <summary>
    /// Gets or sets the base point of the array. The default is (0, 0).
    /// </summary>
    public IxtadorPoint ShapeListBasePoint {
        get => basePoint;
        set => basePoint = value;
    }

    /// <summary>
    /// Gets or sets a value indicating if each item is rotated when creating the array or the array gets rotate around the center point.
    /// If true each item is rotated, otherwise the array gets rotated with the overall angle.
    /// </summary>
    public bool RotateEachItem {
        get => rotateEachItem;
        set => rotateEachItem = value;
    }

    /// <summary>
    /// Gets or sets the center point of the array. The default is (0, 0).
    /// </summary>
    public IxtadorPoint Center {
        get => center;
        set => center = value;
    }

    /// <summary>
    /// Gets or sets the angle between the items in the array. The default is 0.
    /// </summary>
    public float AngleBetweenItems {
        get => angleBetweenItems;
        set => angleBetweenItems = value;
    }

    /// <summary>
    /// Gets or sets the number of items in the array. The default is 0.
    /// </summary>
    public int NumberOfItems {
        get => countOfItems;
        set => countOfItems = value;
    }

    /// <summary>
    /// Gets the basic shape list of the array.
    /// </summary>
    public IList<IxtadorShape> BasicShapeList {
        get => basicShapeList;
    }

    /// <summary>
    /// Addes the specifies shapes to the basic shape list.
    /// </summary>
    /// <param name="shapes">The shapes to add to the the basic shape list.</param>
    public void AddBasicShapes(IEnumerable<IxtadorShape> shapes) {
        foreach (IxtadorShape shape in shapes) {
            basicShapeList.Add(shape);
        }
    }

    /// <summary>
    /// Gets all exploded array items for this polar array. This is the array with all polar items exploded to
    /// single shape instances.
    /// </summary>
    public IEnumerable<IxtadorShape> ExplodedArrayShapes {
        get {
            // In this mode each copy of the shapes is rotated about the center, so the shapes turn
            // with their position. Zero or a negative count gives an empty result.
            if (rotateEachItem) {
                List<IxtadorShape> shapeArray = new List<IxtadorShape>();
                // The first copy gets angle 0, so it is identical to the basic shapes.
                float angle = 0f;

                for (int i = 0; i < countOfItems; i++) {
                    // Clone the basic shape list
                    IList<IxtadorShape> shapeList = ShapeUtil.CreateDeepClone(basicShapeList);

                    // Rotate the new shape list around the center
                    ShapeUtil.Rotate(shapeList, angle, center);

                    // Add the shape list to the list containing all shapes
                    // for the complete polar array
                    shapeArray.AddRange(shapeList);

                    // Increment the angle
                    angle += angleBetweenItems;
                }

                return shapeArray;
            } else {
                // In this mode only the base point is rotated and the copies are moved there, so
                // every copy keeps the orientation of the basic shapes.
                List<IxtadorShape> shapeArray = new List<IxtadorShape>();
                float angle = 0f;

                for (int i = 0; i < countOfItems; i++) {
                    // Rotate the base point around the rotation point
                    // with the angle increment and get the new base point for this
                    // array element
                    IxtadorPoint basePoint = this.basePoint.Clone2D();
                    // The offset from the original base point to the rotated one is the
                    // translation for copy i. Example: base (1, 0), center (0, 0), step pi/2, i =
                    // 1 gives a move by (-1, 1).
                    basePoint.Rotate(angleBetweenItems * i, center);

                    // Clone the shape list
                    IList<IxtadorShape> shapeList = ShapeUtil.CreateDeepClone(basicShapeList);

                    // Move the shapelist to the new base point
                    ShapeUtil.Move(shapeList, basePoint.X - this.basePoint.X, basePoint.Y - this.basePoint.Y);

                    // Add the shape list to the list containing all shapes
                    // for the complete polar array
                    shapeArray.AddRange(shapeList);

                    // Increment the angle
                    angle += angleBetweenItems;
                }

                return shapeArray;
            }
        }
    }

    /// <summary>
    /// Copys the source shape to this shape.
    /// </summary>
    /// <param name="sourceShape">The shape to copy from.</param>
    protected override void CopyShape(IxtadorShape sourceShape) {
        IxtadorPolarArray sourceArray = (IxtadorPolarArray)sourceShape;

        angleBetweenItems = sourceArray.AngleBetweenItems;
        countOfItems = sourceArray.NumberOfItems;
        center = sourceArray.Center.Clone();
        basePoint = sourceArray.ShapeListBasePoint.Clone();
        // Deep clones keep the source and this array from sharing points or shapes, so later edits
        // to one do not affect the other.
        basicShapeList = ShapeUtil.CreateDeepClone(sourceArray.BasicShapeList);
        rotateEachItem = sourceArray.RotateEachItem;
    }

    /// <summary>
    /// Gets the readonly position point of the shape.
    /// </summary>
    public override IxtadorPointReadOnly BasePoint => new IxtadorPointReadOnly(center);

    /// <summary>
    /// Gets the shape type.
    /// </summary>
    public override IxtadorShapeType ShapeType => IxtadorShapeType.PolarArray;

    /// <summary>
    /// Serializes the instance state of this polar array to the supplied <see cref="BinaryWriter"/>.
    /// </summary>
    /// <param name="writer">The writer to write the instance state to.</param>
    /// <param name="serializeVersion">The serialize version to use when writing the instance state.</param>
    public override void Serialize(BinaryWriter writer, float serializeVersion) {
        base.Serialize(writer, serializeVersion);

        // A boolean flag goes before each reference field so that null can round-trip; Deserialize
        // reads the same flags in the same order.
        if (basicShapeList != null) {
            writer.Write(true);
            writer.Write(basicShapeList.Count);

            for (int i = 0; i < basicShapeList.Count; i++) {
                if (basicShapeList[i] == null) {
                    // A null entry is written as type code 0 with no data after it; reading it
                    // back relies on the factory giving null for that code.
                    writer.Write(0);
                } else {
                    writer.Write((int)basicShapeList[i].ShapeType);
                    basicShapeList[i].Serialize(writer, serializeVersion);
                }
            }
        } else {
            writer.Write(false);
        }

        if (center != null) {
            writer.Write(true);
            center.Serialize(writer);
        } else {
            writer.Write(false);
        }

        if (basePoint != null) {
            writer.Write(true);
            basePoint.Serialize(writer);
        } else {
            writer.Write(false);
        }

        // These scalar fields come last and in this order, and Deserialize must match it.
        writer.Write(angleBetweenItems);
        writer.Write(countOfItems);
        writer.Write(rotateEachItem);
    }

    /// <summary>
    /// Deserializes the instance state of this polar array from the supplied <see cref="BinaryReader"/>.
    /// </summary>
    /// <param name="reader">The reader to read the instance state from.</param>
    /// <param name="deserializeVersion">The version of the serialized data.</param>
    public override void Deserialize(BinaryReader reader, float deserializeVersion) {
        base.Deserialize(reader, deserializeVersion);

        // Entries are appended to the current list, so shapes already there stay in front of the
        // read ones.
        if (reader.ReadBoolean()) {
            int listcount = reader.ReadInt32();

            for (int i = 0; i < listcount; i++) {
                IxtadorShapeType type = (IxtadorShapeType)reader.ReadInt32();

                // When the factory returns null, no data is read for the entry and null is stored
                // in its place, which keeps the index of the entries that follow.
                IxtadorShape pathElem = ShapeFactory.CreateShape(type);
                if (pathElem != null) {
                    pathElem.Deserialize(reader, deserializeVersion);
                    basicShapeList.Add(pathElem);
                } else {
                    basicShapeList.Add(null);
                }
            }
        } else {
            basicShapeList = null;
        }

        if (reader.ReadBoolean()) {
            // The existing center and base point objects are filled in place, so any outside
            // holder of those references sees the new values.
            center.Deserialize(reader);
        } else {
            center = null;
        }

        if (reader.ReadBoolean()) {
            basePoint.Deserialize(reader);
        } else {
            basePoint = null;
        }

        angleBetweenItems = reader.ReadSingle();
        countOfItems = reader.ReadInt32();
        rotateEachItem = reader.ReadBoolean();
    }
}
