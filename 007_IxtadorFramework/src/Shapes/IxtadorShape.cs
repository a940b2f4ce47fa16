/*
 * Defines the abstract base for shapes, which holds their common attributes (id, flag, color,
 * thickness, property extender) and forwards every geometric operation to an attached
 * IShapeManipulator. It passes itself as the first argument, so one manipulator instance can serve
 * many shapes. A derived shape must assign Manipulator before Clone, Move, Rotate, Scale,
 * Transform, the hit tests or the boundary queries are called, because each of these dereferences
 * it directly. The constructor draws a fresh id from IdFactory and sets opaque black, and Copy
 * duplicates the common state before letting the derived class copy its own through CopyShape.
 * Serialize and Deserialize write and read a fixed field order, and on reading the manipulator is
 * rebuilt from its stored type through ShapeFactory.
 */
namespace Ixtador.Framework.Shapes
{
    using System;
    using System.IO;

    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Serialize;
    using Ixtador.Framework.Shapes.Manipulator;
    using Ixtador.Framework.Util;

    /// <summary>
    /// <para>
    /// The base class for all shapes
    /// </para>
    /// 
    /// <para>
    /// This class uses the manipulator idiom to act as the handler for all shape level manipulations.
    /// The derived classes will have to create their Manipulator classes and assign it to the Manipulator member.
    /// Then all the manipulations can be initiated with the shape object directly because the object will delegate
    /// the calls to its Manipulator to handle them
    /// </para>
    /// 
    /// <para>
    /// The shapes will have to expose the shape related methods in order to have proper encapsulation in design
    /// </para>
    /// 
    /// </summary>
    [Serializable]
    public abstract class IxtadorShape : IBinarySerializable, IManipulator
    {
        #region PRIVATE MEMBERS

        /// <summary>Represents the member BaseID.</summary>
        private Int32 shapeID;

        /// <summary>Represents the member ShapeFlag.</summary>
        private IxtadorShapeFlags shapeFlag;

        /// <summary>Represents the member Color.</summary>
        private Int32 color;

        /// <summary>Represents the member Thickness.</summary>
        private float thickness;

        /// <summary>Represents the member ShapeExtender.</summary>
        private IPropertyExtender shapeExtender;

        /// <summary>
        /// The member that contains the reference to the current shape's manipulator instance
        /// </summary>
        private IShapeManipulator shapeManipulator;

        #endregion

        #region PROTECTED CONSTRUCTOR

        /// <summary>
        /// The protected constructor to be used only by the derived class objects to initialize the generic members with some default values
        /// </summary>
        protected IxtadorShape()
        {
            //set a shape ID
            this.shapeID = IdFactory.GetUniqueId();
            
            //set the default color to black
            this.color = unchecked((Int32)0xFF000000);   
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Returns the unique ID of the shape object that instantiated this.
        /// </summary>
        public int Id
        {
            // The id is set at construction and changed again only by RenewShapeId or Deserialize.
            // Copy leaves it untouched, so a copied shape keeps its own id.
            get { return this.shapeID; }
        }

        /// <summary>
        /// Gets/Sets the property ShapeManipulator.
        /// This propety comtaining the interface referance to ShapeManipulator object.
        /// </summary>
        public IShapeManipulator Manipulator
        {
            // Every delegating method below reads this reference without a null check, so a shape
            // whose manipulator was never assigned throws NullReferenceException on its first
            // manipulation.
            get { return this.shapeManipulator; }
            // Setting it replaces the handler for all later calls; Copy and Deserialize also
            // assign it.
            set { this.shapeManipulator = value; }
        }

        /// <summary>
        /// Gets or sets the property Thickness.
        /// </summary>
        public float Thickness
        {
            // Stored as given with no range check, and written by Serialize as a four-byte float.
            get { return this.thickness; }
            set { this.thickness = value; }
        }

        /// <summary>
        /// Gets or sets the property Color.
        /// </summary>
        public int Color
        {
            // Holds a packed 32-bit color whose top byte is alpha, as the black default and the
            // version handling in Deserialize show. Values with an alpha of 0xFF are negative as
            // an Int32.
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary>
        /// Gets or sets the property ShapeFlag.
        /// </summary>
        public IxtadorShapeFlags ShapeFlag
        {
            // Serialized as its Int32 value, so the enum must keep stable numeric values for saved
            // data to read back as the same flags.
            get { return this.shapeFlag; }
            set { this.shapeFlag = value; }
        }

        /// <summary>
        /// Gets or sets the property Extender of any kind of shape class.
        /// </summary>
        public IPropertyExtender Extender
        {
            // May be null. Serialize marks its presence with a bool, and Copy clones it rather
            // than sharing it.
            get { return this.shapeExtender; }
            set { this.shapeExtender = value; }
        }
        #endregion

        #region ABSTRACTS

        /// <summary>
        /// The abstract property expected from each of the shape for its BasePoint
        /// The definition of basePoint is depends on the shape type
        /// </summary>
        public abstract IxtadorPointReadOnly BasePoint { get; }
        
        /// <summary>
        /// Gets the property ShapeType.
        /// Abstract property to get the shape type of each shape object that inherite this class
        /// </summary>
        public abstract IxtadorShapeType ShapeType { get; }
        #endregion

        #region PUBLIC MEMBERS

        /// <summary>
        /// To initialize the shape's members with that of a given source (shape).
        /// </summary>
        /// <param name="sourceShape">The reference of the source shape</param>
        public void Copy(IxtadorShape sourceShape)
        {
            //copy the common member in the base class (IxtadorShape) here
            this.Color = sourceShape.Color;
            this.Thickness = sourceShape.Thickness;
            this.ShapeFlag = sourceShape.ShapeFlag;
            // The extender is cloned so the copy can change its properties without affecting the
            // source; a null extender stays null.
            this.Extender = sourceShape.Extender != null ? sourceShape.Extender.Clone() : null;
            // The manipulator is shared, not cloned, so both shapes then refer to the same handler
            // instance. This works because every call passes the target shape explicitly.
            this.Manipulator = sourceShape.Manipulator;

            // Runs after the base members are set, so the derived copy already sees the new color,
            // flag, extender and manipulator. The shape id is never copied by either step.
            this.CopyShape(sourceShape);
        }

        /// <summary>
        /// Renew the shape id of this shape. 
        /// This is usually called after the shapes are copied.
        /// </summary>
        public virtual void RenewShapeId()
        {
            // Draws a new id the same way the constructor does. This matters after Deserialize,
            // which restores a stored id, or after any duplication that carries an id over.
            this.shapeID = IdFactory.GetUniqueId();
        }

        /// <summary>
        /// The object interface member function that gets deep clones of any shape object derived from this class.
        /// This function actually calls the manipulators function to create a clone
        /// </summary>
        public IxtadorShape Clone()
        {
            // The manipulator builds the clone, so how deep the copy goes and whether it uses Copy
            // is decided there.
            return this.Manipulator.Clone(this);
        }

        /// <summary>
        /// The object interface member function that moves a shape instance to a given distance.
        /// This function actually calls the manipulators function to move a shape
        /// </summary>
        /// <param name="dx">Distance in the X axis from the current shape position</param>
        /// <param name="dy">Distance in the Y axis from the current shape position</param>
        public void Move(float dx, float dy)
        {
            // dx and dy are offsets from the current position, not target coordinates. For
            // example, Move(5, -2) shifts the shape 5 units along X and 2 units back along Y.
            this.Manipulator.Move(this, dx, dy);
        }

        /// <summary>
        /// The object interface member function that rotates a shape object  
        /// This function actually calls the manipulators function to rotate a shape
        /// </summary>
        /// <param name="angle">The angle of rotation</param>
        public void Rotate(float angle)
        {
            // This overload passes no reference point, so the centre of rotation is whatever the
            // manipulator uses for this shape type.
            this.Manipulator.Rotate(this, angle);
        }

        /// <summary>
        /// The object interface member function that rotates a shape object about a given point (refPoint)
        /// This function actually calls the manipulators function to rotate a shape
        /// </summary>
        /// <param name="angle">The angle of rotation</param>
        /// <param name="refPoint">The rotation reference point</param>
        public void Rotate(float angle, IxtadorPoint refPoint)
        {
            // Here the caller fixes the pivot by passing refPoint.
            this.Manipulator.Rotate(this, angle, refPoint);
        }

        /// <summary>
        /// The object interface member function that scales a shape object to a given scale factor 
        /// This function actually calls the manipulators function to scale a shape
        /// </summary>
        /// <param name="scaleFactor">The amount of scaling to be applied</param>
        public void Scale(float scaleFactor)
        {
            // Uniform scaling, where one factor serves both axes; the overloads below let X and Y
            // differ.
            this.Manipulator.Scale(this, scaleFactor);
        }

        /// <summary>
        /// The object interface member function that scales a shape object to a given scale factor 
        /// This function actually calls the manipulators function to scale a shape
        /// </summary>
        /// <param name="scaleX">The amount of scaling to be applied in X axis (horizontal)</param>
        /// <param name="scaleY">The amount of scaling to be applied in Y axis (vertical)</param>
        public void Scale(float scaleX, float scaleY)
        {
            this.Manipulator.Scale(this, scaleX, scaleY);
        }

        /// <summary>
        /// The object interface member function that scales a shape object to a given scale factor 
        /// about a given point.
        /// This function actually calls the manipulators function to scale a shape
        /// </summary>
        /// <param name="scaleX">The amount of scaling to be applied in X axis (horizontal)</param>
        /// <param name="scaleY">The amount of scaling to be applied in Y axis (vertical)</param>
        /// <param name="refPoint">The scaling reference point</param>
        public void Scale(float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            // Scales about the given refPoint instead of the point the manipulator would use by
            // default.
            this.Manipulator.Scale(this, scaleX, scaleY, refPoint);
        }

        /// <summary>
        /// The object interface member function that transforms a shape object by adding or substracting each 
        /// members of shape or its properties with some available transform values "a, b, c, d, xShift" and "yShift"
        /// This function actually calls the manipulators function to transform a shape
        /// All shape level generalized transformation is managed through ShapeManipulator objects.
        /// </summary>
        /// <param name="a">The multiplicator of X</param>
        /// <param name="b">The multiplicator of Y</param>
        /// <param name="c">The multiplicator of X</param>
        /// <param name="d">The multiplicator of Y</param>
        /// <param name="xShift">The shift in X axis</param>
        /// <param name="yShift">The shift in Y axis</param>
        public IxtadorShape Transform(float a, float b, float c, float d, float xShift, float yShift)
        {
            // Unlike Move or Rotate, this returns a shape. Whether that is this instance or a new
            // one is decided by the manipulator, so callers should keep the returned reference.
            return this.Manipulator.Transform(this, a, b, c, d, xShift, yShift);
        }

        /// <summary>
        /// Function to help determining if a given point is on the shape or cutting this shape
        /// </summary>
        /// <param name="point">The point to be checked</param>
        /// <returns>Returns true if the point is on the shape</returns>
        public bool IsPointOnTheShape(IxtadorPoint point)
        {
            return this.Manipulator.IsPointOnTheShape(this, point);
        }

        /// <summary>
        /// Function to help determining the position of a given point to this shape
        /// </summary>
        /// <param name="point">The point to be checked</param>
        /// <returns>The point's position to this shape</returns>
        public PointLocation WhereThePointIs(IxtadorPoint point)
        {
            // Gives the position as a PointLocation value instead of the yes/no answer of
            // IsPointOnTheShape.
            return this.Manipulator.WhereThePointIs(this, point);
        }

        /// <summary>
        /// This function checks if the shape crosses the given rectangle
        /// </summary>
        /// <param name="rect">The rectangle boundary box to be considered</param>
        /// <returns> True if the shape crosses the boundary defined by the rectangle rect. </returns>
        public bool CrossesRectangle(IxtadorRectangle rect)
        {
            return this.Manipulator.CrossesRectangle(this, rect);
        }

        /// <summary>
        /// This function checks if the shape remains completeyly on inside the given rectangle 
        /// </summary>
        /// <param name="rect">The rectangle boundary box to be considered</param>
        /// <returns>True if the shape is inside the boundary defined by the rectangle rect.</returns>
        public bool InsideRectangle(IxtadorRectangle rect)
        {
            return this.Manipulator.InsideRectangle(this, rect);
        }

        /// <summary>
        /// This function checks if the shape is either crosses or inside the given rectangle 
        /// </summary>
        /// <param name="rect">The rectangle boundary box to be considered</param>
        /// <returns> True if the shape is either inside or crossing the boundary defined by the rectangle rect.</returns>
        public bool CrossesOrInsideRectangle(IxtadorRectangle rect)
        {
            // Kept as its own manipulator call rather than being built here from the two rectangle
            // checks above.
            return this.Manipulator.CrossesOrInsideRectangle(this, rect);
        }

        /// <summary>
        /// This function will find the closest distance a give point to a shape 
        /// </summary>
        /// <param name="point">The point whose distance is to be found from the given shape</param>
        public float ShortestDistanceFromPoint(IxtadorPoint point)
        {
            return this.Manipulator.ShortestDistanceFromPoint(this, point);
        }

        /// <summary>
        /// Function of the interface to find the closest point on this shape from a given point
        /// </summary>
        /// <param name="point">The point</param>
        /// <returns>The closest point object</returns>
        /// <exception cref="NullReferenceException">Null manipulator instance encounterred.</exception>
        public IxtadorPoint ClosestPointTo(IxtadorPoint point)
        {
            return this.Manipulator.ClosestPointTo(this, point);
        }

        /// <summary>
        /// Gets the boundary minimum X of the shape. (Xmin)
        /// </summary>
        public bool BoundaryMinimumX(ref float minimumX)
        {
            // Like the other boundary queries, the value comes back through the ref argument,
            // while the returned bool is the manipulator's own answer. C# requires the caller's
            // variable to be initialised before it is passed by ref.
            return this.Manipulator.BoundaryMinimumX(this, ref minimumX);
        }

        /// <summary>
        /// Gets the boundary minimum Y of the shape. (Ymin)
        /// </summary>
        public bool BoundaryMinimumY(ref float minimumY)
        {
            return this.Manipulator.BoundaryMinimumY(this, ref minimumY);
        }

        /// <summary>
        /// Gets the boundary maximum X of the shape. (Xmax)
        /// </summary>
        public bool BoundaryMaximumX(ref float maximumX)
        {
            return this.Manipulator.BoundaryMaximumX(this, ref maximumX);
        }

        /// <summary>
        /// Gets the boundary maximum Y of the shape. (Ymax)
        /// </summary>
        public bool BoundaryMaximumY(ref float maximumY)
        {
            return this.Manipulator.BoundaryMaximumY(this, ref maximumY);
        }

        /// <summary>
        /// Gets the point (BoundaryMinimumX, BoundaryMinimumY) of the shape. (Xmin, Ymin)
        /// </summary>
        public bool BoundaryLowerLeftCorner(IxtadorPoint lowerLeftCorner)
        {
            // The caller supplies the point object and the manipulator receives it together with
            // this shape, so no new point is allocated here.
            return this.Manipulator.BoundaryLowerLeftCorner(this, lowerLeftCorner);
        }

        /// <summary>
        /// Gets the point (BoundaryMaximumX, BoundaryMaximumY) of the shape. (Xmax, Ymax)
        /// </summary>
        public bool BoundaryUpperRightCorner(IxtadorPoint upperRightCorner)
        {
            return this.Manipulator.BoundaryUpperRightCorner(this, upperRightCorner);
        }

        /// <summary>
        /// Gets the boundary rectangle of the shape.
        /// </summary>
        public bool Boundary(IxtadorRectangle shapeBoundary)
        {
            // As with the corner queries, the caller owns the rectangle instance handed to the
            // manipulator.
            return this.Manipulator.Boundary(this, shapeBoundary);
        }

        /// <summary>
        /// Gets the Boundary width of the Shape.
        /// </summary>
        public bool BoundaryWidth(ref float width)
        {
            return this.Manipulator.BoundaryWidth(this, ref width);
        }

        /// <summary>
        /// Gets the Boundary height of the Shape.
        /// </summary>
        public bool BoundaryHeight(ref float height)
        {
            return this.Manipulator.BoundaryHeight(this, ref height);
        }

        /// <summary>
        /// See <see cref="IBinarySerializable"/> for details.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // This field order is the stored format: id, flag, color, thickness, manipulator type,
            // extender presence, then extender data. Deserialize reads in exactly this order, so
            // any change must be made in both.
            writer.Write(this.shapeID);
            // The enum is cast to Int32 so the writer emits exactly four bytes, matching the
            // ReadInt32 in Deserialize.
            writer.Write((Int32)this.shapeFlag);
            writer.Write(this.color);
            writer.Write(this.thickness);

            // A missing manipulator is written as 0, so the record keeps the same length and
            // Deserialize can still find the fields that follow.
            if (this.shapeManipulator == null)
            {
                //just making sure the deserialize can handle this object
                writer.Write((Int32)0);
            }
            else
            {
                writer.Write((Int32)this.shapeManipulator.ManipulatorType);
            }

            //this will be serialized very last
            if (this.shapeExtender == null)
            {
                // A single bool records whether extender data follows, telling Deserialize whether
                // to read any.
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                // Extender data comes after all fixed-size fields. If a derived override calls
                // this method first, its own fields follow the extender bytes.
                this.shapeExtender.Serialize(writer, serializeVersion);        
            }
        }

        /// <summary>
        /// See <see cref="IBinarySerializable"/> for details.
        /// </summary>
        public virtual void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // The stored id replaces the one drawn in the constructor, so two shapes read from the
            // same data share an id until RenewShapeId is called.
            this.shapeID = reader.ReadInt32();
            this.shapeFlag = (IxtadorShapeFlags)reader.ReadInt32();

            this.color = reader.ReadInt32();
            // Data written before version 21 carries no alpha, so the top byte is forced to 0xFF;
            // for example, a stored 0x00FF0000 becomes 0xFFFF0000, fully opaque. From version 21
            // on, the stored value is kept unchanged.
            if (deserializeVersion < 21.0f)
            {
                //alpha channel support is added in V21
                this.color |= unchecked((Int32)0xFF000000);
            }
            
            // Thickness was written as a float, so ReadSingle consumes the same four bytes.
            this.thickness = reader.ReadSingle();

            IxtadorManipulatorType manipType = (IxtadorManipulatorType)reader.ReadInt32();
            // Only the type number is stored, so the manipulator is obtained from ShapeFactory
            // rather than restored. The 0 written for a missing manipulator also goes through this
            // call.
            this.Manipulator = ShapeFactory.GetManipulator(manipType);

            //deserialize the extender if exists        
            bool exists = reader.ReadBoolean();
            // When the flag is false, no extender bytes follow and the current extender, if any,
            // is left as it was.
            if (exists)
            {
                // An existing extender is reused and overwritten in place; a new PropertyExtender
                // is created only when none is set.
                if (this.shapeExtender == null)
                {
                    this.shapeExtender = new PropertyExtender();
                }
                // The same version number is passed on so the extender can apply its own format
                // rules.
                this.shapeExtender.Deserialize(reader, deserializeVersion);
            }
        }
        #endregion

        #region PROTECTED

        /// <summary>
        /// To be implemented by the derived shape classes
        /// </summary>
        /// <param name="sourceShape">The source to copy values from</param>
        protected abstract void CopyShape(IxtadorShape sourceShape);

        #endregion
    }
}
