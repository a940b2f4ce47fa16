using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections;
using Lorderia.Framework.Shapes.Associations;
using System.Windows.Forms;
using System.IO;
using System.Collections.ObjectModel;

using LORDERIA.ObjectLibrary;
using CalvaLio.Shapes;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Contains all te shapes for the system.
    /// </summary>
    [Serializable]
    public class ShapeDocument : IEnumerable<LorderiaShape>, ISerializable
    {
        /// <summary>
        /// Collection of block entity.
        /// </summary>
        public ArrayList blockList;

        /// <summary>
        /// Collection of layer entity.
        /// </summary>
        protected List<LorderiaLayer> layerList;

        /// <summary>
        /// Created in Millimeters by the default constructor; Deserialize overwrites it in place,
        /// so it must be non-null before loading.
        /// </summary>
        private Unit units;

        /// <summary>
        /// Not written by GetObjectData or read by the serialization constructor, so a document
        /// built through that path has no Mediator; ClearDocument and Deserialize would then throw.
        /// </summary>
        private Mediator shapeAssociations;
        
        #region "Constructor"
        
        /// <summary>
        /// Constructor of shape docmuent.
        /// </summary>
        protected ShapeDocument(SerializationInfo info, StreamingContext context)
        {           
            // Only the layer list is restored on this path; units and shapeAssociations stay null.
            layerList = (List<LorderiaLayer>)info.GetValue("layerList", typeof(List<LorderiaLayer>)); 
        }

        /// <summary>
        /// Called for serialization.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {           
            // Only layerList is saved; units and associations do not round-trip through this
            // serializer.
            info.AddValue("layerList", layerList);         
        }

        #endregion
        
        /// <summary>
        /// Gets the layer using the given layer name.
        /// </summary>
        /// <param name="lyrName">Name of the layer to be get.</param>
        /// <returns>Retrived layer.</returns>
        private LorderiaLayer GetLayer(string lyrName)
        {
            // Linear scan with exact, case-sensitive name comparison; the first match wins if
            // names repeat. Null entries left by Deserialize are skipped.
            foreach (LorderiaLayer itrEty in layerList)
            {
                if (itrEty != null && itrEty.LayerName == lyrName)
                {
                    return itrEty;
                }
            }

            // Null means no layer has this name, which makes AddToList create one.
            return null;
        }
        
        #region "Public Methods"
        
        /// <summary>
        /// Creates the entity based on the give type.
        /// </summary>
        /// <param name="objType">Entity type.</param>
        /// <returns>Created entity.</returns>
        public object CreateEntity(EN_OtherObjectType objType)
        {
            // Only OD_LAYER is handled; any other type returns null.
            switch (objType)
            {
                case EN_OtherObjectType.LAYER:
                    return new LorderiaLayer();
            }

            return null;
        }
        /// <summary>
        /// Adds the given element to list.
        /// </summary>
        /// <param name="ety">Entity to be added.</param>
        /// <returns>Returns true if sucess.</returns>
        public bool AddToList(ref LorderiaShape ety)
        {
            bool res = false;

            if (ety == null)
                return res;

            // The shape joins the layer whose name matches its LayerName, creating that layer on
            // first use.
            LorderiaLayer lyr = GetLayer(ety.LayerName);
            if (lyr != null)
            {
                // The shape takes the enabled state of an existing layer, overriding its own.
                ety.Enable = lyr.Enabled;
                lyr.AddShapes(ety);
                return true;
            }
            else
            {
                //Create a new layer...
                lyr = (LorderiaLayer)CreateEntity(EN_OtherObjectType.LAYER);
                lyr.LayerName = ety.LayerName;
                // A new layer inherits the enabled state from its first shape instead.
                lyr.Enabled = ety.Enable;
                lyr.Frozen = false;
                // The layer must be in layerList before the shape is added, so later lookups by
                // the same name find it.
                AddToList(ref lyr);
                lyr.AddShapes(ety);
                return true;
            }
        }

        /// <summary>
        /// Adds the given element to list.
        /// </summary>
        /// <param name="lyr">Entity to be added.</param>
        /// <returns>Returns true if sucess.</returns>
        public bool AddToList(ref LorderiaLayer lyr)
        {
            // A null layer is ignored and false is returned. A duplicate is not checked and would
            // be added twice.
            bool res = false;

            if (lyr != null)
            {
                layerList.Add(lyr);
                res = true;
            }

            return res;
        }
        /// <summary>
        /// The serialization constructor does not assign blockList, so on that path this throws
        /// unless the public field has been set by the caller.
        /// </summary>
        public bool AddToList(ref LorderiaBlock blk)
        {
            bool res = false;

            if (blk != null)
            {
                blockList.Add(blk);
                res = true;
            }

            return res;
        }

        /// <summary>
        /// Gets the list of entities for the given list type.
        /// </summary>
        /// <param name="listType">List type.</param>
        /// <returns>Retrieved list based on the give type.</returns>
        public List<LorderiaLayer> GetObjectList(EN_ListType listType)
        {
            switch (listType)
            {
                case EN_ListType.LAYER:
                    // This is the live internal list, not a copy; changes affect the document.
                    return layerList;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Gets or sets the shape association
        /// </summary>
        public Mediator ShapeAssociations
        {
            get { return shapeAssociations; }
            set { shapeAssociations = value; }
        }
        /// <summary>
        /// Gets or sets the units for the document
        /// </summary>
        public Unit Units
        {
            get { return units; }
            set { units = value; }
        }

        /// <summary>
        /// List of layers in document
        /// </summary>
        public IList<LorderiaLayer> LayerList
        {
            // Exposes the live list, so callers can add or remove layers directly.
            get { return layerList; }
        }

        /// <summary>
        /// Default constructor. Initializes internal layer list
        /// </summary>
        public ShapeDocument()
        {
            layerList = new List<LorderiaLayer>();
            blockList = new ArrayList();
            // Units default to millimetres until Deserialize or the setter changes them.
            units = new Unit(UnitType.Millimeters);

            shapeAssociations = new Mediator();
        }
        /// <summary>
        /// Clears the shapes in the document. Removes all the lists in internal layer list
        /// </summary>
        public void ClearDocument()
        {
            // The layer list and the associations are cleared together, so no association refers
            // to a removed shape.
            layerList.Clear();
            shapeAssociations.ClearAssociations();
        }

        /// <summary>
        /// Find the shape by id.
        /// </summary>
        /// <param name="shapeId">Id of ths shape to find out.</param>
        /// <returns>Retrieved shape.</returns>
        public LorderiaShape FindShape(int shapeId)
        {
            // exit stops the outer loop once the inner break has found a match, so the first shape
            // with this id, in layer order, is returned.
            bool exit = true;
            LorderiaShape result = null;

            for (int layerIndex = 0; layerIndex < LayerList.Count && exit; layerIndex++)
            {
                //Get the shape from layer.
                LorderiaLayer layer = LayerList[layerIndex];
                if (layer == null)
                    continue;

                IList<LorderiaShape> shapes = layer.ShapeList;

                for (int shapeIndex = 0; shapeIndex < shapes.Count; shapeIndex++)
                {
                    // A null shape entry throws here. Null means no shape has this
                    // id.
                    if (shapes[shapeIndex].Id == shapeId)
                    {
                        result = shapes[shapeIndex];

                        exit = false;

                        break;
                    }
                }
            }

            return result;
        }
         /// <summary>
        /// Find the shape by index.
        /// </summary>
        /// <param name="index">Index of the shape to find out.</param>
        /// <returns>Retrieved shape.</returns>
        public LorderiaShape FindShape(CompositeIndex index)
        {
            // No bounds check; an out-of-range index throws ArgumentOutOfRangeException.
            return LayerList[index.LayerIndex].ShapeList[index.ShapeIndex];
        }
        /// <summary>
        /// Find the shape index.
        /// </summary>
        /// <param name="shape">Shape to find out.</param>
        /// <returns>Retrieved shape index.</returns>
        public CompositeIndex FindShapeIndex(LorderiaShape shape)
        {            
            for (int layerIndex = 0; layerIndex < layerList.Count; layerIndex++)
            {
                //Get the shape from layer.
                LorderiaLayer layer = layerList[layerIndex];
                if (layer == null)
                    continue;

                for (int shapeIndex = 0; shapeIndex < layer.ShapeList.Count; shapeIndex++)
                {
                    // Reference equality, so only the same instance matches, not an equal copy.
                    // Null means the shape is in no layer.
                    if (layer.ShapeList[shapeIndex] == shape)
                    {
                        return new CompositeIndex(layerIndex, shapeIndex);                        
                    }
                }
            }

            return null;
        }

        #region IEnumerable Members
        /// <summary>
        /// Gets the enumerator 
        /// </summary>
        public IEnumerator<LorderiaShape> GetEnumerator()
        {
            // Each enumerator takes a snapshot when created, so adding or removing shapes later
            // does not affect an enumeration already in progress.
            return new Enumerator(this);
        }

        /// <summary>
        /// Gets the enumerator 
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Enumerator(this);
        }

        #endregion

        #region IEnumerable Classes
        /// <summary>
        /// Helper enumerator class.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        [Serializable]
        internal sealed class Enumerator : IEnumerator<LorderiaShape>
        {
            /// <summary>
            /// layerIndex, shapeIndex, current and document are never read; all iteration goes
            /// through the flat list enumerator.
            /// </summary>
            private int layerIndex;
            private int shapeIndex;
            private LorderiaShape current;
            private ShapeDocument document;
            private List<LorderiaShape> flatShapeList;

            #region Implementation of IEnumerator<LorderiaShape>

            private IEnumerator<LorderiaShape> enumerator;

            LorderiaShape IEnumerator<LorderiaShape>.Current
            {
                get { return enumerator.Current; }
            }

            #endregion

            internal Enumerator(ShapeDocument _shapeDocument)
            {
                document = _shapeDocument;

                // Shapes from every layer are copied into one list in layer order, then within
                // each layer in shape order. Null layer entries are skipped.
                flatShapeList = new List<LorderiaShape>();

                foreach (LorderiaLayer layer in _shapeDocument.LayerList)
                {
                    if (layer != null)
                        flatShapeList.AddRange(layer.ShapeList);
                }

                // Reset is supported because the list enumerator is stored in this interface-typed
                // field; a bare List<T>.Enumerator struct copy would not keep its position.
                enumerator = flatShapeList.GetEnumerator();
            }
            /// <summary>
            /// Move to the next shape
            /// </summary>
            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }
            /// <summary>
            /// Resets the shape.
            /// </summary>
            void IEnumerator.Reset()
            {
                shapeIndex = 0;
                layerIndex = 0;
                current = null;
                enumerator.Reset();
            }

            #region Implementation of IEnumerator

            object System.Collections.IEnumerator.Current
            {
                get { return enumerator.Current; }
            }

            #endregion
            #region IDisposable Members
            /// <summary>
            /// gets disposed
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            private bool isDisposed = false;

            private void Dispose(bool disposing)
            {
                if (!this.isDisposed)
                {
                    isDisposed = true;
                }
            }

            //protection if Disposed() is not called!
            ~Enumerator()
            {
                Dispose(false);
            }

            #endregion
        }

        public void Serialize(BinaryWriter writer)
	    {
		    // The same layout that Deserialize reads, in the latest version: units, the layers
		    // each behind a presence flag, then the associations.
		    float versionNumber = LorderiaVersion.LatestVersion;
		    writer.Write(versionNumber);
		    units.Serialize(writer, versionNumber);
		    writer.Write(layerList.Count);
		    foreach (LorderiaLayer layer in layerList)
		    {
			    writer.Write(layer != null);
			    if (layer != null)
			    {
				    layer.Serialize(writer, versionNumber);
			    }
		    }
		    shapeAssociations.Serialize(this, writer, versionNumber);
	    }

        public void Deserialize(BinaryReader reader)
	    {
		    // The version is read as a float, and 10.01f and 10.02f are compared as float
		    // literals; the branch taken decides how units are read.
		    float versionNumber = reader.ReadSingle();
		    if (versionNumber <= LorderiaVersion.Version1001)
		    {
			    // Files up to version 10.01 store units as a bare Int32 unit type; newer files let
			    // Unit read its own layout.
			    units.UnitType =(UnitType) reader.ReadInt32();
			    int layerCount =reader.ReadInt32();
			    // Existing layers are dropped before reading. Associations are not cleared first;
			    // shapeAssociations.Deserialize runs over them.
			    layerList.Clear();			
			    for (int layerIndex = 0; layerIndex <layerCount; layerIndex++)
			    {
				    // Each layer is preceded by a presence flag. Null layers are kept as null
				    // entries so layer indices still match the stored ones.
				    bool isLayerNotNull = reader.ReadBoolean();
				    if (isLayerNotNull)
				    {
					    LorderiaLayer layer = new LorderiaLayer();
					    layer.Deserialize(reader, versionNumber);
					    layerList.Add(layer);
				    }
				    else
				    {
					    layerList.Add(null);
				    }
			    }
			    // Associations are read last because they take this document and need the layers
			    // already loaded to resolve shapes.
			    shapeAssociations.Deserialize(this, reader, versionNumber);			    
		    }
		    else if (versionNumber >= LorderiaVersion.Version1002)
		    {
			    // Versions 10.02 and later let Unit read its own fields. A version between 10.01
			    // and 10.02 matches neither branch and reads nothing further.
			    units.Deserialize(reader, versionNumber);
			    int layerCount =reader.ReadInt32();
			    layerList.Clear();			
			    for (int layerIndex = 0; layerIndex <layerCount; layerIndex++)
			    {
				    bool isLayerNotNull = reader.ReadBoolean();
				    if (isLayerNotNull)
				    {
					    LorderiaLayer layer = new LorderiaLayer();
					    layer.Deserialize(reader, versionNumber);
					    layerList.Add(layer);
				    }
				    else
				    {
					    layerList.Add(null);
				    }
			    }
                // Associations are read after the layers, as in the older format.
                shapeAssociations.Deserialize(this, reader, versionNumber);			    
		    }

	    }

        #endregion

    }


}
