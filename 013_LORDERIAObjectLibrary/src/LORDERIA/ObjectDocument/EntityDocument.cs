/*
 * Holds a drawing as layers, blocks, styles and a header, and builds and files its objects as an
 * IEntityCreate target. Entities are not kept in a document-wide list: AddToList places each one
 * in the layer named by its LayerName, creating the layer when none matches, and DeleteFromList
 * drops a layer once its last entity is gone. After loading, ReadComplete links every INSERT to
 * the block of the same name, recursing into block contents, and sets the header scale from the
 * extents. The four fields are saved and restored under fixed keys through ISerializable.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;


using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectDocument
{

    [Serializable()]
    public class EntityDocument : IEntityCreate, IEntityDocumentAccess, ISerializable
    {
        /// <summary>
        /// The lists are untyped. GetLayer, GetBlockReference and SetBlockReference cast each item,
        /// so only LORDERIALayer may go in layerList and only LORDERIABlock in blockList, or those
        /// loops throw.
        /// </summary>
        public ArrayList blockList;
        public LORDERIAHeader headerInfo;
        public ArrayList layerList;
        public ArrayList styleList;

        #region "Constructors"

        /// <summary>
        /// All four members start non-null, which the add, lookup and clear methods rely on, since
        /// none of them checks for a null list.
        /// </summary>
        public EntityDocument()
        {
            layerList = new ArrayList();
            blockList = new ArrayList();
            styleList = new ArrayList();
            headerInfo = new LORDERIAHeader();
        }


        #endregion

        #region "Detect Entity Changes"

        /// <summary>
        /// Version 8 Serialization Constructor.
        /// </summary>
        /// <param name="info">
        /// </param>
        /// <param name="context">
        /// </param>
        /// <returns>void.</returns>
        protected EntityDocument(SerializationInfo info, StreamingContext context)
        {
            // These keys must match those written by GetObjectData. Renaming either side makes
            // GetValue throw for data written under the old key.
            layerList = (ArrayList)info.GetValue("layerList", typeof(ArrayList));
            blockList = (ArrayList)info.GetValue("blockList", typeof(ArrayList));
            styleList = (ArrayList)info.GetValue("styleList", typeof(ArrayList));
            headerInfo = (LORDERIAHeader)info.GetValue("headerInfo", typeof(LORDERIAHeader));
        }
        #endregion

        public bool AddToList(ref LORDERIABlock blk)
        {
            // Returns false only for a null block. Duplicate names are accepted, and
            // GetBlockReference then resolves to the last one added.
            bool retVal = false;

            if (blk != null)
            {
                blockList.Add(blk);
                retVal = true;
            }

            return retVal;
        }

        public bool AddToList(ref LORDERIAEntity ety)
        {
            bool retVal = false;

            if (ety == null) { return (retVal); }

            // The layer is found by exact, case-sensitive name, and the first match wins.
            LORDERIALayer layer = GetLayer(ety.LayerName);

            if (layer != null)
            {
                // An existing layer's Enabled state overrides the entity's own Enable flag, so
                // each entity takes on the layer's state when it is added.
                ety.Enable = layer.Enabled;
                layer.Add(ref ety);
                return true;
            }
            else
            {
                // No layer has this name yet, so one is made from the entity: it takes the
                // entity's Enable value and starts unfrozen.
                layer = (LORDERIALayer)CreateEntity(EN_OtherObjectType.LAYER);
                layer.Name = ety.LayerName;
                layer.Enabled = ety.Enable;
                layer.Frozen = false;

                // The new layer must be in layerList before the next entity arrives. Later
                // entities with the same LayerName then find it through GetLayer instead of
                // creating a duplicate.
                AddToList(ref layer);
                layer.Add(ref ety);

                return true;
            }
        }
        /// <summary>
        ///  Add layer to layer list.
        /// </summary>
        /// <param name="lyr">
        /// The layer to updated.
        /// </param>
        /// <returns>
        /// A Boolean value.
        /// </returns>
        public bool AddToList(ref LORDERIALayer lyr)
        {
            // No name check is made here, so adding a layer whose name already exists leaves
            // GetLayer returning only the earlier one.
            bool retVal = false;

            if (lyr != null)
            {
                layerList.Add(lyr);
                retVal = true;
            }

            return retVal;
        }
        /// <summary>
        /// Adding styles to style list.
        /// </summary>
        /// <param name="stl">
        /// The style to add
        /// </param>
        /// <returns>
        /// A boolean value
        /// </returns>
        public bool AddToList(ref LORDERIAStyle stl)
        {
            // Only a null style is refused; nothing in this class looks styles up by name.
            bool retVal = false;

            if (stl != null)
            {
                styleList.Add(stl);
                retVal = true;
            }

            return retVal;
        }
        /// <summary>
        /// Clears the entity document.
        /// </summary>
        /// <returns>
        /// A boolean value.
        /// </returns>
        public bool ClearDocument()
        {
            try
            {
                // The lists are emptied in place, so a list obtained earlier from GetObjectList is
                // emptied too. The header, by contrast, is replaced, so an old header reference
                // keeps its values.
                layerList.Clear();
                blockList.Clear();
                styleList.Clear();

                headerInfo = new LORDERIAHeader();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is written to the console and reported as false rather than
                // rethrown.
                Console.WriteLine("EntityDocument.ClearDocument() : " + ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Create a new Entity Object, of LORDERIAEntity base class.
        /// </summary>
        /// <param name="type">
        /// The LORDERIAEntity type.
        /// </param>
        /// <returns>
        /// An LORDERIAEntity object.
        /// </returns>
        public LORDERIAEntity CreateEntity(EN_EntityType type)
        {
            // Each entity type maps to its own class. ELLIPTICALARC also produces an LORDERIAEllipse.
            switch (type)
            {
                case EN_EntityType.POINT:
                    {
                        return (LORDERIAPoint)new LORDERIAPoint();
                    }
                case EN_EntityType.LINE:
                    {
                        return (LORDERIALine)new LORDERIALine();
                    }
                case EN_EntityType.CIRCLE:
                    {
                        return (LORDERIACircle)new LORDERIACircle();
                    }
                case EN_EntityType.ARC:
                    {
                        return (LORDERIAArc)new LORDERIAArc();
                    }
                case EN_EntityType.ELLIPSE:
                    {
                        // Only the ELLIPSE case sets EntityType after construction. The other
                        // cases rely on each class's constructor, as LORDERIARay's constructor
                        // sets RAY.
                        LORDERIAEllipse etyObj = new LORDERIAEllipse();
                        etyObj.EntityType = EN_EntityType.ELLIPSE;
                        return (LORDERIAEllipse)etyObj;
                    }
                case EN_EntityType.ELLIPTICALARC:
                    {
                        return (LORDERIAEllipse)new LORDERIAEllipse();
                    }
                case EN_EntityType.INSERT:
                    {
                        return (LORDERIAInsert)new LORDERIAInsert();
                    }
                case EN_EntityType.UNKNOWN:
                    {
                        return (LORDERIAUnKnown)new LORDERIAUnKnown();
                    }
                case EN_EntityType.LWPOLYLINE:
                    {
                        return (ETLLWPolyLine)new ETLLWPolyLine();
                    }
                case EN_EntityType.VERTEX:
                    {
                        return (LORDERIAVertex)new LORDERIAVertex();
                    }
                case EN_EntityType.POLYLINE:
                    {
                        return (LORDERIAPolyLine)new LORDERIAPolyLine();
                    }
                case EN_EntityType.MLINE:
                    {
                        return (ETLMLine)new ETLMLine();
                    }
                case EN_EntityType.RAY:
                    {
                        return (LORDERIARay)new LORDERIARay();
                    }
                case EN_EntityType.XLINE:
                    {
                        return (ETLXLine)new ETLXLine();
                    }
                case EN_EntityType.TRACE:
                    {
                        return (LORDERIATrace)new LORDERIATrace();
                    }
                case EN_EntityType.IMAGEEX:
                    {
                        return (LORDERIAImageEx)new LORDERIAImageEx();
                    }
                case EN_EntityType.DUALIMAGE:
                    {
                        return (LORDERIADualImage)new LORDERIADualImage();
                    }
                case EN_EntityType.WIPEOUT:
                    {
                        return (LORDERIAWipeOut)new LORDERIAWipeOut();
                    }
                case EN_EntityType.VIEWPORT:
                    {
                        return (LORDERIAViewPort)new LORDERIAViewPort();
                    }
                case EN_EntityType.SPLINE:
                    {
                        return (LORDERIASpline)new LORDERIASpline();
                    }
                case EN_EntityType.HATCH:
                    {
                        return (LORDERIAHatch)new LORDERIAHatch();
                    }
                case EN_EntityType.HATCHEX:
                    {
                        return (LORDERIAHatchEx)new LORDERIAHatchEx();
                    }
                case EN_EntityType.SOLID:
                    {
                        return (LORDERIASolid)new LORDERIASolid();
                    }
                case EN_EntityType._3DFACE:
                    {
                        return (LORDERIA3DFace)new LORDERIA3DFace();
                    }
                case EN_EntityType.OLEFRAME:
                    {
                        return (ETLOLEFrame)new ETLOLEFrame();
                    }
                case EN_EntityType.OLE2FRAME:
                    {
                        return (ETLOLE2Frame)new ETLOLE2Frame();
                    }
                case EN_EntityType.ATTDEF:
                    {
                        return (LORDERIAAttdef)new LORDERIAAttdef();
                    }
                case EN_EntityType.ATTRIB:
                    {
                        return (LORDERIAAttrib)new LORDERIAAttrib();
                    }
                case EN_EntityType.SHAPE:
                    {
                        return (LORDERIAShape)new LORDERIAShape();
                    }
                case EN_EntityType.MTEXT:
                    {
                        return (ETLMText)new ETLMText();
                    }
                case EN_EntityType.TEXT:
                    {
                        return (LORDERIAText)new LORDERIAText();
                    }
                case EN_EntityType.DIMENSION:
                    {
                        return (LORDERIADimension)new LORDERIADimension();
                    }
                case EN_EntityType.TOLERANCE:
                    {
                        return (LORDERIATolerance)new LORDERIATolerance();
                    }
                case EN_EntityType.SEQEND:
                    {
                        return (LORDERIASeqEnd)new LORDERIASeqEnd();
                    }
                case EN_EntityType.DEG3BEZIER:
                    {
                        return (LORDERIADeg3Bezier)new LORDERIADeg3Bezier();
                    }
                case EN_EntityType.IMAGE:
                    {
                        return (LORDERIAImage)new LORDERIAImage();
                    }
                // Types without a case, such as GCMTEXT, POLYDRAW, COMMENT and the ELBELIA
                // values, fall back to LORDERIAUnKnown instead of null.
                default:
                    {
                        return (LORDERIAUnKnown)new LORDERIAUnKnown();
                    }
            }
        }

        /// <summary>
        /// Creates an entity of varying LORDERIA entity type.
        /// </summary>
        /// <param name="objType">
        /// Type params of the defined entity type.
        /// </param>
        /// <returns>
        /// An LORDERIA object container.
        /// </returns>
        public object CreateEntity(EN_OtherObjectType objType)
        {
            // Only LAYER, BLOCK and STYLE are built. HEADER and any other value return null, so
            // callers must cast and check the result.
            switch (objType)
            {
                case EN_OtherObjectType.LAYER:
                    {
                        return (LORDERIALayer)new LORDERIALayer();
                    }
                case EN_OtherObjectType.BLOCK:
                    {
                        return (LORDERIABlock)new LORDERIABlock();
                    }
                case EN_OtherObjectType.STYLE:
                    {
                        return (LORDERIAStyle)new LORDERIAStyle();
                    }
                default:
                    {
                        return (object)null;
                    }
            }
        }
        public void DeleteFromList(LORDERIAEntity ety)
        {
            if (ety != null)
            {
                // The entity is looked for only in the layer named by its current LayerName, so
                // LayerName must still be the value it had when the entity was added.
                LORDERIALayer layer = GetLayer(ety.LayerName);

                if (layer != null)
                {
                    layer.Delete(ety);
                    // A layer emptied by this deletion is removed from the document, so a later
                    // add under that name creates a fresh layer with the entity's Enable state.
                    if (layer.EntityList.Count == 0) { layerList.Remove(layer); }
                }
            }

        }
        public void DeleteFromList(LORDERIALayer layer)
        {
            // ArrayList.Remove drops only the first item equal to the layer and does nothing if
            // the layer is absent.
            layerList.Remove(layer);
        }
        /// <summary>
        /// Returns and LORDERIAHeader instance of the document.
        /// </summary>
        /// <returns>
        /// An LORDERIAHeader type.
        /// </returns>
        LORDERIAHeader IEntityCreate.GetHeader()
        {
            // Both GetHeader implementations behave alike. The null check only returns the field
            // unchanged, so the result is null exactly when headerInfo is.
            LORDERIAHeader retHeader = null;

            if (headerInfo != null)
            {
                retHeader = headerInfo;
            }

            return retHeader;

        }

        /// <summary>
        /// Return the LORDERIAHeader of document.
        /// </summary>
        /// <returns>
        /// An LORDERIAHeader type.
        /// </returns>
        LORDERIAHeader IEntityDocumentAccess.GetHeader()
        {
            LORDERIAHeader retHeader = null;

            if (headerInfo != null)
            {
                retHeader = headerInfo;
            }

            return retHeader;
        }

        private LORDERIABlock GetBlockReference(string name)
        {
            LORDERIABlock blk = null;

            // The loop has no break, so with duplicate names the last matching block wins. A null
            // name matches only a block whose Name is null.
            foreach (LORDERIABlock testBlk in blockList)
            {
                if (name == testBlk.Name)
                {
                    blk = testBlk;

                }
            }

            return blk;
        }

        /// <summary>
        /// Unlike GetBlockReference, this returns the first layer with the name, or null when there
        /// is none.
        /// </summary>
        private LORDERIALayer GetLayer(string lyrName)
        {
            foreach (LORDERIALayer lyr in layerList)
            {
                if (lyr.Name == lyrName)
                {
                    return lyr;
                }
            }
            return null;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // These four keys are the ones the serialization constructor reads. The method is
            // virtual so a derived document can add its own values after calling this one.
            info.AddValue("layerList", layerList);
            info.AddValue("blockList", blockList);
            info.AddValue("styleList", styleList);
            info.AddValue("headerInfo", headerInfo);
        }
        /// <summary>
        /// Get the specified list from LORDERIAEntity document.
        /// </summary>
        /// <param name="listType">
        /// The list type to retrieve.
        /// </param>
        /// <returns>
        /// An ArrayList type.
        /// </returns>
        public ArrayList GetObjectList(EN_ListType listType)
        {

            // ENTITY and FONT have no list here and return null. The other cases return the live
            // field, not a copy, so changes made through it change the document.
            switch (listType)
            {
                case EN_ListType.LAYER:
                    {
                        return layerList;                        
                    }
                case EN_ListType.BLOCK:
                    {
                        return blockList;
                    }
                case EN_ListType.STYLE:
                    {
                        return styleList;
                    }
                default:
                    {
                        return (ArrayList)null;
                    }
            }
        }
        /// <summary>
        /// Block references must be resolved before scaling. ScaleFactor is 10 divided by the
        /// extents height, so a height of 5 gives 2. When ExtMax.Y equals ExtMin.Y the header
        /// keeps the scale it has.
        /// </summary>
        public void ReadComplete()
        {
            SetBlockReference();
            // ReadComplete does not call UpdateExtents, so the scale uses whatever ExtMin and
            // ExtMax the header holds when it runs.
            if (headerInfo.ExtMax.Y != headerInfo.ExtMin.Y)
                headerInfo.ScaleFactor = 10 / (headerInfo.ExtMax.Y - headerInfo.ExtMin.Y); /*LogoCAD ScaleFactor for proportional painting*/
        }


        private void SerchLORDERIAInserts(ref ArrayList etyList)
        {
            // Only entities whose EntityType is INSERT are processed, and the cast below relies on
            // that tag matching the object's class.
            foreach (LORDERIAEntity etyObj in etyList)
            {
                if (etyObj.EntityType == EN_EntityType.INSERT)
                {
                    LORDERIAInsert insEty = (LORDERIAInsert)etyObj;
                    // If the block name is not found, blk is null and there is nothing to descend
                    // into.
                    LORDERIABlock blk = GetBlockReference(insEty.BlockName);
                    // BlockEty is set even when the lookup fails, so an insert naming a missing
                    // block ends up with a null BlockEty rather than a stale one.
                    insEty.BlockEty = blk;
                    // Recursion descends into the block's own entity list, so inserts inside
                    // blocks that themselves hold inserts are resolved too, however deep the
                    // chain.
                    if (blk != null)
                        SerchLORDERIAInserts(ref blk.EntityList);
                }
            }

        }

        private void SetBlockReference()
        {
            foreach (LORDERIALayer lyr in layerList)
            {
                // A layer whose EntityList is empty has nothing to resolve.
                if (lyr.EntityList.Count != 0)
                {
                    SerchLORDERIAInserts(ref lyr.EntityList);
                }
            }
        }
        public void SetWriterFileList(ArrayList fileList)
        {
            // The list is stored by reference in the header. If headerInfo is null, the call
            // silently does nothing.
            if (headerInfo != null)
            {
                headerInfo.WriterFileList = fileList;
            }
        }
        /// <summary>
        /// Combines the extents of all layers into the points taken from the header's ExtMin and
        /// ExtMax. It is virtual, so a derived document may supply its own extents logic.
        /// </summary>
        public virtual void UpdateExtents()
        {
            LORDERIAPointEx newExtMin = this.headerInfo.ExtMin;
            LORDERIAPointEx newExtMax = this.headerInfo.ExtMax;
            // PtMin and PtMax are reused for each layer: FindExtents receives them, and their
            // values are read back after each true return.
            LORDERIAPointEx PtMin = new LORDERIAPointEx();
            LORDERIAPointEx PtMax = new LORDERIAPointEx();

            //initialize new extents to opposite extremes
            bool extFirst = true;
            foreach (LORDERIALayer lyr in layerList)
            {
                // The reset to infinities happens inside the loop, so with no layers it is skipped
                // and extFirst stays true.
                if (extFirst)
                {
                    extFirst = false;
                    // Starting minima at positive infinity and maxima at negative infinity makes
                    // the first Math.Min and Math.Max take that layer's values. With layer extents
                    // (1, 2) to (4, 5), Min(+inf, 1) is 1 and Max(-inf, 4) is 4.
                    newExtMin.X = Double.PositiveInfinity;
                    newExtMin.Y = Double.PositiveInfinity;
                    newExtMax.X = Double.NegativeInfinity;
                    newExtMax.Y = Double.NegativeInfinity;
                }
                // A layer adds to the extents only when FindExtents returns true. If no layer
                // does, the values are set to the defaults below.
                if (LORDERIAUtility.FindExtents(lyr.EntityList, PtMin, PtMax) == true)
                {
                    // Each later layer can only widen the box. A second layer from (0, 3) to (2,
                    // 7) makes the extents (0, 2) to (4, 7).
                    newExtMin.X = Math.Min(newExtMin.X, PtMin.X);
                    newExtMin.Y = Math.Min(newExtMin.Y, PtMin.Y);
                    newExtMax.X = Math.Max(newExtMax.X, PtMax.X);
                    newExtMax.Y = Math.Max(newExtMax.Y, PtMax.Y);
                }
            }   //foreach


            // When layerList is empty or no layer yields extents, the extents
            // default to a 6 by 6 square centred on the origin.
            if (extFirst || Double.IsPositiveInfinity(newExtMin.X))
            {
                //then newExts have never been set
                newExtMin.X = -3.0;     //use LogoCAD default values
                newExtMin.Y = -3.0;
                newExtMax.X = 3.0;
                newExtMax.Y = 3.0;
            }

        }       //void
    }
}
