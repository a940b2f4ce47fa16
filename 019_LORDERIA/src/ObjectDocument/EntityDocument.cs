/*
 * Holds a drawing as three lists (layers, blocks and styles) plus a header object, and creates the
 * objects that go into them. Entities are not kept in a list of their own: adding one looks up the
 * layer named by its LayerName, creating that layer if needed, and stores the entity there. After
 * loading, ReadComplete links each insert entity to its block by name, including inserts nested
 * inside blocks, and then sets the header scale. UpdateExtents recomputes the header's drawing
 * range from every layer's entities. GetObjectList and the header accessors hand out the
 * document's own objects, so callers share and change its state directly.
 */
using System;
using System.Collections;

using System.Runtime.Serialization;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectDocument
{
    /// <summary>
    /// Summary description for EntityDocument.
    /// </summary>
    [Serializable]
    public class EntityDocument : IEntityCreate, IEntityDocumentAccess, ISerializable
    {
        /// <summary>
        /// レイヤーのリスト
        /// </summary>
        private ArrayList layerList;

        /// <summary>
        /// ブロックのリスト
        /// </summary>
        private ArrayList blockList;

        /// <summary>
        /// スタイルのリスト
        /// </summary>
        private ArrayList styleList;

        /// <summary>
        /// ヘッダー情報
        /// </summary>
        private LORDERIAHeader headerInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EntityDocument()
        {
            // All four fields are set here, and the methods below use the lists without a null
            // check. Only the deserializing constructor can leave them unset.
            layerList = new ArrayList();
            blockList = new ArrayList();
            styleList = new ArrayList();
            headerInfo = new LORDERIAHeader();
        }
        /// <summary>
        /// GetLayer
        /// 指定レイヤーの取得
        /// </summary>
        /// <param name="lyrName"></param>
        /// <returns></returns>
        private LORDERIALayer GetLayer(String lyrName)
        {
            // Scans the layers in order and compares names with string equality, which is exact
            // and case-sensitive. The first match wins. It returns null when no layer has that
            // name, which AddToList(entity) uses to decide whether to create a new layer.
            LORDERIALayer retLayer = null;
            foreach (LORDERIALayer layer in layerList)
            {
                if (layer.Name == lyrName)
                {
                    retLayer = layer;
                    break;
                }
            }
            return retLayer;
        }
        /// <summary>
        /// SetBlockReference
        /// ブロック参照の設定
        /// </summary>
        private void SetBlockReference()
        {
            // Only layers that hold entities are searched. Each layer's top-level list is passed
            // to the recursive search, so inserts placed directly on a layer and inserts inside
            // referenced blocks both get their block link.
            foreach (LORDERIALayer layer in layerList)
            {
                if (layer.EntityList.Count > 0)
                {
                    SerchLORDERIAInserts(ref layer.EntityList);
                }
            }
        }
        /// <summary>
        /// SerchLORDERIAInserts
        /// ブロック検索
        /// </summary>
        /// <param name="etyList"></param>
        private void SerchLORDERIAInserts(ref ArrayList etyList)
        {
            EN_EntityType etyType;

            // Every entity is checked, but only INSERT entities are linked. BlockEty is assigned
            // even when no block matches, so an insert naming an unknown block ends up with a null
            // link. Once linked, the block's own entity list is searched the same way. A block
            // used by several inserts is therefore walked once for each insert.
            foreach ( LORDERIAEntity ety in etyList )
            {
                etyType = ety.EntityType;
                if( etyType == EN_EntityType.INSERT )
                {
                    // The cast depends on INSERT entities being LORDERIAInsert objects, which is
                    // what CreateEntity builds for that type.
                    LORDERIAInsert aIns = (LORDERIAInsert)ety;
                    LORDERIABlock aBlk = GetBlockReference(aIns.BlockName);
                    aIns.BlockEty = aBlk;
                    if( aBlk != null )
                    {
                        SerchLORDERIAInserts(ref aBlk.EntityList);
                    }
                }
            }
        }
        /// <summary>
        /// GetBlockReference
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private LORDERIABlock GetBlockReference(String name)
        {
            LORDERIABlock retBlk = null;
            // Unlike GetLayer, this loop does not stop at the first match, so duplicate names
            // resolve to the last one. For example, with blocks "A", "B", "A", a lookup of "A"
            // returns the third block. It returns null when nothing matches.
            foreach ( LORDERIABlock ety in blockList )
            {
                if( name == ety.Name )
                {
                    retBlk = ety;
                }
            }
            return retBlk;
        }
        /// <summary>
        /// AddToList(ref LORDERIAStyle stl)
        /// スタイルを格納する
        /// </summary>
        /// <param name="stl"></param>
        /// <returns></returns>
        public bool AddToList(ref LORDERIAStyle stl)
        {
            // A null style is rejected with false. Otherwise the style is appended with no check
            // for duplicates, and the ref argument is left unchanged.
            bool rtnValue = false;
            if (stl != null)
            {
                styleList.Add(stl);
                rtnValue = true;
            }
            return rtnValue;
        }
        /// <summary>
        /// AddToList(ref LORDERIAEntity ety)
        /// 図形の場合
        /// </summary>
        /// <param name="ety"></param>
        /// <returns></returns>
        public bool AddToList(ref LORDERIAEntity ety)
        {
            bool rtnValue = false;
            
            // A null entity is ignored and false is returned. Both other paths return true. Which
            // flag wins depends on the case: an existing layer overwrites the entity's Enable with
            // its own Enabled, while a missing layer is created with the entity's Enable. So the
            // first entity placed on an unknown layer decides whether that layer is enabled.
            if ( ety != null )
            {
                LORDERIALayer l = GetLayer( ety.LayerName );
                if ( l != null )
                {
                    ety.Enable = l.Enabled;
                    l.Add(ref ety);
                    rtnValue = true;
                }
                else
                {
                    // The cast holds because CreateEntity returns a LORDERIALayer for LAYER.
                    l = (LORDERIALayer)CreateEntity( EN_OtherObjectType.LAYER );
                    l.Name = ety.LayerName;
                    l.Enabled = ety.Enable;
                    l.Frozen = false;
                    // Because l is typed as LORDERIALayer, this resolves to the layer overload.
                    // The layer is registered before the entity is stored, so a later GetLayer for
                    // the same name finds it.
                    this.AddToList( ref l);
                    
                    l.Add(ref ety);
                    rtnValue = true;
                }
            }
            
            return rtnValue;
        }
        /// <summary>
        /// AddToList(ref LORDERIALayer lyr)
        /// レイヤー情報
        /// </summary>
        /// <param name="lyr"></param>
        /// <returns></returns>
        public bool AddToList(ref LORDERIALayer lyr)
        {
            bool rtnValue = false;
            if (lyr != null)
            {
                // No check is made for duplicate names. Since GetLayer returns the first match, a
                // second layer with an existing name would never receive entities through
                // AddToList(entity).
                layerList.Add(lyr);
                rtnValue = true;
            }
            return rtnValue;
        }
        /// <summary>
        /// AddToList(ref LORDERIABlock blk)
        /// ブロック情報
        /// </summary>
        /// <param name="blk"></param>
        /// <returns></returns>
        public bool AddToList(ref LORDERIABlock blk)
        {
            bool rtnValue = false;
            if (blk != null)
            {
                // Duplicate names are accepted here. GetBlockReference then resolves such a name
                // to the block added last.
                blockList.Add(blk);
                rtnValue = true;
            }
            return rtnValue;
        }
        /// <summary>
        /// CreateEntity(EN_OtherObjectType objType)
        /// レイヤー、ブロック、スタイル
        /// </summary>
        /// <param name="objType"></param>
        /// <returns></returns>
        public Object CreateEntity(EN_OtherObjectType objType)
        {
            // The return type is Object, so callers must cast the result to the class that matches
            // objType. Any other enum value yields null.
            Object retObj = null;
            switch (objType)
            {
                case EN_OtherObjectType.LAYER:          // レイヤー
                        retObj = new LORDERIALayer();
                    break;
                case EN_OtherObjectType.BLOCK:          // ブロック
                        retObj = new LORDERIABlock();
                    break;
                case EN_OtherObjectType.STYLE:          // スタイル
                        retObj = new LORDERIAStyle();
                    break;
                default:
                        retObj = null;
                    break;
            }
            return retObj;
        }
        /// <summary>
        /// CreateEntity(EN_EntityType type)
        /// エンティティの生成
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public LORDERIAEntity CreateEntity(EN_EntityType type)
        {
            LORDERIAEntity retEntity;
            // Every entity type maps to a concrete class. Unlisted values fall to LORDERIAUnKnown,
            // so this overload never returns null.
            switch (type)
            {
                case EN_EntityType.POINT:
                         retEntity = new LORDERIAPoint();
                    break;
                case EN_EntityType.LINE:
                        retEntity = new LORDERIALine();
                    break;
                case EN_EntityType.CIRCLE:
                        retEntity = new LORDERIACircle();
                    break;
                case EN_EntityType.ARC:
                        retEntity = new LORDERIAArc();
                    break;
                case EN_EntityType.ELLIPSE:
                        retEntity = new LORDERIAEllipse();
                        // Only ELLIPSE sets EntityType explicitly. ELLIPTICALARC keeps whatever
                        // type the LORDERIAEllipse constructor gives it, so these two cases build
                        // the same class.
                        retEntity.EntityType = EN_EntityType.ELLIPSE;
                    break;
                case EN_EntityType.ELLIPTICALARC:
                        retEntity = new LORDERIAEllipse();
                    break;
                case EN_EntityType.INSERT:
                        retEntity = (LORDERIAEntity)new LORDERIAInsert();
                    break;
                case EN_EntityType.UNKNOWN:
                        retEntity = (LORDERIAEntity)new LORDERIAUnKnown();
                    break;
                case EN_EntityType.LWPOLYLINE:
                        retEntity = (LORDERIAEntity)new ETLLWPolyLine();
                    break;
                case EN_EntityType.VERTEX:
                        retEntity = (LORDERIAEntity)new LORDERIAVertex();
                    break;
                case EN_EntityType.POLYLINE:
                        retEntity = (LORDERIAEntity)new LORDERIAPolyLine();
                    break;
                case EN_EntityType.MLINE:
                        retEntity = (LORDERIAEntity)new ETLMLine();
                    break;
                case EN_EntityType.RAY:
                        retEntity = (LORDERIAEntity)new LORDERIARay();
                    break;
                case EN_EntityType.XLINE:
                        retEntity = (LORDERIAEntity)new ETLXLine();
                    break;
                case EN_EntityType.TRACE:
                        retEntity = (LORDERIAEntity)new LORDERIATrace();
                    break;
                case EN_EntityType.IMAGEEX:
                        retEntity = (LORDERIAEntity)new LORDERIAImageEx();
                    break;
                case EN_EntityType.DUALIMAGE:
                        retEntity = (LORDERIAEntity)new LORDERIADualImage();
                    break;
                case EN_EntityType.WIPEOUT:
                        retEntity = (LORDERIAEntity)new LORDERIAWipeOut();
                    break;
                case EN_EntityType.VIEWPORT:
                        retEntity = (LORDERIAEntity)new LORDERIAViewPort();
                    break;
                case EN_EntityType.SPLINE:
                        retEntity = (LORDERIAEntity)new LORDERIASpline();
                    break;
                case EN_EntityType.HATCH:
                        retEntity = (LORDERIAEntity)new LORDERIAHatch();
                    break;
                case EN_EntityType.HATCHEX:
                        retEntity = (LORDERIAEntity)new LORDERIAHatchEx();
                    break;
                case EN_EntityType.SOLID:
                        retEntity = (LORDERIAEntity)new LORDERIASolid();
                    break;
                case EN_EntityType._3DFACE:
                        retEntity = (LORDERIAEntity)new LORDERIA3DFace();
                    break;
                case EN_EntityType.OLEFRAME:
                        retEntity = (LORDERIAEntity)new ETLOLEFrame();
                    break;
                case EN_EntityType.OLE2FRAME:
                        retEntity = (LORDERIAEntity)new ETLOLE2Frame();
                    break;
                case EN_EntityType.ATTDEF:
                        retEntity = (LORDERIAEntity)new LORDERIAAttdef();
                    break;
                case EN_EntityType.ATTRIB:
                        retEntity = (LORDERIAEntity)new LORDERIAAttrib();
                    break;
                case EN_EntityType.SHAPE:
                        retEntity = (LORDERIAEntity)new LORDERIAShape();
                    break;
                case EN_EntityType.MTEXT:
                        retEntity = (LORDERIAEntity)new ETLMText();
                    break;
                case EN_EntityType.TEXT:
                        retEntity = (LORDERIAEntity)new LORDERIAText();
                    break;
                case EN_EntityType.DIMENSION:
                        retEntity = (LORDERIAEntity)new LORDERIADimension();
                    break;
                case EN_EntityType.TOLERANCE:
                        retEntity = (LORDERIAEntity)new LORDERIATolerance();
                    break;
                case EN_EntityType.SEQEND:
                        retEntity = (LORDERIAEntity)new LORDERIASeqEnd();
                    break;
                case EN_EntityType.DEG3BEZIER:
                        retEntity = (LORDERIAEntity)new LORDERIADeg3Bezier();
                    break;
                case EN_EntityType.IMAGE:
                        retEntity = (LORDERIAEntity)new LORDERIAImage();
                    break;
                default:
                        retEntity = (LORDERIAEntity)new LORDERIAUnKnown();
                    break;
            }
            return retEntity;
        }

        /// <summary>
        /// DeleteFromList(LORDERIAEntity ety)
        /// </summary>
        /// <param name="ety"></param>
        public void DeleteFromList(LORDERIAEntity ety)
        {
            // Removes the entity from the layer named by its LayerName; a null entity or an
            // unknown layer name does nothing. A layer emptied this way is dropped from the
            // document. A later AddToList for that name then creates a new layer that takes the
            // entity's Enable flag, with Frozen set to false.
            if (ety != null)
            {
                LORDERIALayer l = GetLayer(ety.LayerName);
                if ( l != null )
                {
                    l.Delete(ety);
                    if(l.EntityList.Count == 0)
                    {
                        layerList.Remove(l);
                    }
                }
            }

        }

        /// <summary>
        /// 指定レイヤーを削除する
        /// </summary>
        /// <param name="layer"></param>
        public void DeleteFromList(LORDERIALayer layer)
        {
            // The layer and every entity it holds leave the document together. Blocks and styles
            // are untouched, and ArrayList.Remove does nothing if the layer is not in the list.
            layerList.Remove(layer);
        }

        /// <summary>
        /// ClearDocument
        /// </summary>
        /// <returns></returns>
        public bool ClearDocument()
        {
            // The lists are cleared in place, so any list obtained earlier from GetObjectList is
            // emptied as well. The header is replaced by a new object, so a header reference taken
            // earlier no longer belongs to the document. False is returned only when an exception
            // is caught.
            bool rtnValue = false;
            try
            {
                layerList.Clear();
                blockList.Clear();
                styleList.Clear();
                headerInfo = new LORDERIAHeader();
                rtnValue = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("EntityDocument.ClearDocument() : " + e.Message);
                rtnValue = false;
            }
            return rtnValue;
        }
        /// <summary>
        /// ReadComplete
        /// データ読込み完了
        /// </summary>
        public void ReadComplete()
        {
            SetBlockReference();
            // Runs after all data is read. Block links are set first, then the scale is taken from
            // the header extents as they stand, since UpdateExtents is not called here. The scale
            // maps the drawing height onto 10 units: with ExtMin.Y = 0 and ExtMax.Y = 50 it is 10
            // / 50 = 0.2. A drawing of no height keeps the scale the header has.
            if (headerInfo.ExtMax.Y != headerInfo.ExtMin.Y)
                headerInfo.ScaleFactor = 10 / (headerInfo.ExtMax.Y - headerInfo.ExtMin.Y);
        }
        /// <summary>
        /// ヘッダー情報の取得
        /// </summary>
        /// <returns>ヘッダー情報リファレンス</returns>
        LORDERIAHeader IEntityCreate.GetHeader()
        {
            // Returns the document's own header rather than a copy, so a caller's changes affect
            // the document. This is null only when the deserializing constructor skipped loading.
            LORDERIAHeader retHeader = null;
            if (headerInfo != null)
            {
                retHeader = headerInfo;
            }
            return retHeader;
        }
        /// <summary>
        /// 変換ファイルの変換元となったファイルのリスト
        /// </summary>
        /// <param name="fileList"></param>
        public void SetWriterFileList(ArrayList fileList)
        {
            // The list reference itself is stored in the header, so later changes to fileList are
            // visible through it.
            if (headerInfo != null)
            {
                headerInfo.WriterFileList = fileList;
            }
        }

        /// <summary>
        /// UpdateExtents
        /// 作画範囲
        /// </summary>
        public virtual void UpdateExtents()
        {
            // ExtMin and ExtMax are taken from the header and updated in place below. ptMin and
            // ptMax are reused as per-layer results from FindExtents.
            LORDERIAPointEx aExtMin = headerInfo.ExtMin;
            LORDERIAPointEx aExtMax = headerInfo.ExtMax;
            LORDERIAPointEx ptMin = new LORDERIAPointEx();
            LORDERIAPointEx ptMax = new LORDERIAPointEx();
            // The running range is reset to infinities only once at least one layer exists, so an
            // empty layer list leaves firstFlg true for the fallback. For example, layers with
            // ranges (0,0)-(10,5) and (-2,1)-(4,8) give ExtMin (-2,0) and ExtMax (10,8). A layer
            // for which FindExtents returns false adds nothing, and if all of them do, ExtMin.X
            // stays at positive infinity.
            bool firstFlg = true;
            foreach ( LORDERIALayer lyr in layerList )
            {
                if ( firstFlg )
                {
                    firstFlg = false;
                    aExtMin.X = double.PositiveInfinity;
                    aExtMin.Y = double.PositiveInfinity;
                    aExtMax.X = double.NegativeInfinity;
                    aExtMax.Y = double.NegativeInfinity;
                }
                if ( LORDERIAUtility.FindExtents(lyr.EntityList, ptMin, ptMax) )
                {
                    aExtMin.X = Math.Min( aExtMin.X, ptMin.X );
                    aExtMin.Y = Math.Min( aExtMin.Y, ptMin.Y );
                    aExtMax.X = Math.Max( aExtMax.X, ptMax.X );
                    aExtMax.Y = Math.Max( aExtMax.Y, ptMax.Y );
                }
            }
            
            // With no layers at all, or no layer that yields extents, the extents fall back to a
            // fixed 6 by 6 box centred on the origin.
            if( firstFlg || double.IsPositiveInfinity(aExtMin.X) )
            {
                aExtMin.X = -3;
                aExtMin.Y = -3;
                aExtMax.X = 3;
                aExtMax.Y = 3;
            }
        }

        /// <summary>
        /// ヘッダーインフォメーションの取得
        /// </summary>
        /// <returns></returns>
        LORDERIAHeader IEntityDocumentAccess.GetHeader()
        {
            LORDERIAHeader retHeader = null;
            if (headerInfo != null)
            {
                retHeader = headerInfo;
            }
            return retHeader;
        }
        /// <summary>
        /// GetObjectList
        /// レイヤーリスト、ブロックリスト、スタイルリスト
        /// </summary>
        /// <param name="listType"></param>
        /// <returns></returns>
        public ArrayList GetObjectList(EN_ListType listType)
        {
            ArrayList retList;

            // The returned list is the document's field itself, so adding or removing items
            // through it changes the document. An unsupported list type gives null.
            switch (listType)
            {
                case EN_ListType.LAYER:
                    retList = layerList;
                    break;
                case EN_ListType.BLOCK:
                    retList = blockList;
                    break;
                case EN_ListType.STYLE:
                    retList = styleList;
                    break;
                default:
                    retList = null;
                    break;
            }
            return retList;
        }

        #region ISerializable メンバ

        /// <summary>
        /// GetObjectData(SerializationInfo info, StreamingContext context)
        /// シリアル化処理用
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key strings must match the ones read by the deserializing constructor, or the
            // data saved under them cannot be read back.
            info.AddValue("layerList", layerList);
            info.AddValue("blockList", blockList);
            info.AddValue("styleList", styleList);
            info.AddValue("headerInfo", headerInfo);
        }

        #endregion
        /// <summary>
        /// オブジェクトの逆シリアル演算子のコンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private EntityDocument(SerializationInfo info, StreamingContext context)
        {
            // The four fields are restored only when the current file version is at least the
            // first modified version. Otherwise all of them stay null, and both header accessors
            // return null.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                layerList = (ArrayList)info.GetValue("layerList", typeof(ArrayList));
                blockList = (ArrayList)info.GetValue("blockList", typeof(ArrayList));
                styleList = (ArrayList)info.GetValue("styleList", typeof(ArrayList));
                headerInfo = (LORDERIAHeader)info.GetValue("headerInfo", typeof(LORDERIAHeader));
            }
        }
    }
}
