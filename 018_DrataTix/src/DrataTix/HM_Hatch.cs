/*
 * Represents a hatch shape whose fill is computed from boundary shapes and hatch patterns and
 * cached as line segments in an internal block. Drawing, editing, extent queries, hit testing and
 * laser output all work on that block. Add and Clear methods mark the cache stale.
 * UpdateLoadedData rebuilds it: it passes the boundary and pattern lists to
 * HatchUtil.GetHatchedData, then decodes the returned float stream in LoadLogoFrom, which moves a
 * current-pen cursor. Edits run as a Start, then DoPan, DoExtent or DoRotate, then End sequence on
 * a temporary list of segments. State is persisted both through ISerializable keys and through a
 * BinaryWriter/BinaryReader pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Util;

using LORDERIA.ObjectLibrary;

using CalvaLio;
using CalvaLio.Shapes;
using System.Windows.Forms;
using System.IO;

namespace DrataTix
{
    /// <summary>
    /// Serializable hatch. m_EntityList holds the boundary shapes, m_HatchPatternList holds the
    /// patterns, and m_blockEnty holds the segments generated from them.
    /// </summary>
    [Serializable]
    public class HM_Hatch : LorderiaHatch, I_HM_EntityCommon
    {
        /// <summary>
        /// Raw float stream from HatchUtil.GetHatchedData, recomputed by UpdateLoadedData;
        /// CopyShape sets it to null.
        /// </summary>
        public float[] m_HatchData;
        /// <summary>
        /// Boundary shapes to be filled. HatchCanMove empties this list once any member is
        /// disabled, and the binary Serialize writes only each entry's shape type, not its
        /// geometry.
        /// </summary>
        public List<LorderiaShape> m_EntityList;
        /// <summary>
        /// Backing field of Associativity; it is written and read by the binary Serialize and
        /// Deserialize pair.
        /// </summary>
        private bool m_bAssosiate;
        public List<HatchPattern> m_HatchPatternList;
        /// <summary>
        /// Dirty flag. True means m_HatchData and m_blockEnty may not reflect the current boundary
        /// or pattern lists. The Add and Clear methods set it, and UpdateLoadedData clears it after
        /// a rebuild.
        /// </summary>
        private bool m_bNeedUpdate;
        private UserControl_ZoomView m_view;
        /// <summary>
        /// Result of the most recent IsCursorOnEntity scan, kept between calls.
        /// </summary>
        private bool bIsCursorOnEntity;
        /// <summary>
        /// Selection flag for a single draw. Draw_Temp and Draw_Final set it when this hatch is in
        /// the view's selection and reset it to false after drawing.
        /// </summary>
        public bool bIsSelected;
        private bool bMoreShapeEnableFalse;
        /// <summary>
        /// Cached result of HatchCanMove. Edit_DoPan, Edit_DoExtent and Edit_End read this value
        /// instead of recomputing it, so they rely on Edit_Start having set it.
        /// </summary>
        private bool bHatchCanMove;

        /// <summary>
        /// Replaced with the view's selected-entity list on every draw; Clone assigns the same list
        /// instance to the copy.
        /// </summary>
        public List<LorderiaShape> ListLorderiaShape;

        public List<HatchPattern> getLstHatchPattern()
        {
            return m_HatchPatternList;
        }

        /// <summary>
        /// Empties the pattern list. Unlike ClearHatchPatterns, it leaves m_bNeedUpdate unchanged,
        /// so the cached segments remain until something else invalidates them.
        /// </summary>
        public void setLstHatchPattern()
        {
            m_HatchPatternList.Clear();
        }

        /// <summary>
        /// Block holding the line segments decoded from m_HatchData; this is what gets drawn,
        /// hit-tested, measured, scripted and emitted to UDM.
        /// </summary>
        public LorderiaBlock m_blockEnty = null;
        /// <summary>
        /// ArrayList of the same segment objects the block holds, not copies. Edit_Start seeds it
        /// and each edit step refills it.
        /// </summary>
        private ArrayList temp_LorderiaShapeList = null;
        private List<LorderiaShape> temp_BoundaryShapeList = null;
        /// <summary>
        /// Text shapes appended by addTextShapeList and exposed through TextShapeList; they take no
        /// part in hatch generation.
        /// </summary>
        private List<LorderiaShape> m_textShapeList = new List<LorderiaShape>();

        /// <summary>
        /// Current pen position while LoadLogoFrom decodes the stream; every record's x and y are
        /// offsets added to it.
        /// </summary>
        private double CurrX = 0, CurrY = 0;

        #region Hatch State
        /// <summary>
        /// Reset at the start of each LoadLogoFrom call.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GraphicsHatchPath = new System.Drawing.Drawing2D.GraphicsPath();
        #endregion

        #region Constructor & Serialized
        /// <summary>
        /// Starts with empty lists, an empty block and m_bNeedUpdate set to true, so the first
        /// GetLoadedData call builds the segments.
        /// </summary>
        public HM_Hatch(UserControl_ZoomView _view)
        {
            m_HatchPatternList = new List<HatchPattern>();
            m_EntityList = new List<LorderiaShape>();
            m_bNeedUpdate = true;
            m_blockEnty = new LorderiaBlock();

            entityType = LorderiaShapeType.Hatch;

            m_view = _view;
            bIsCursorOnEntity = false;
            bIsSelected = false;
            bMoreShapeEnableFalse = false;
            bHatchCanMove = false;

            ListLorderiaShape = new List<LorderiaShape>();

            temp_LorderiaShapeList = new ArrayList();
            temp_BoundaryShapeList = new List<LorderiaShape>();

            this.Manipulator = new HatchManipulator();
        }

        /// <summary>
        /// Restores state from a snapshot made by HM_GetObjectParam; an argument of any other
        /// non-null type throws InvalidCastException.
        /// </summary>
        public override void  HM_SetObjectParam(object theParam)
        {
            HM_Property_Hatch theProPerty = (HM_Property_Hatch)theParam;
            theProPerty.RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_Hatch(this);
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
        }

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {
        }

        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Always a newly constructed default point, whatever the hatch geometry.
                return new LorderiaPointReadOnly();
            }
        }

        /// <summary>
        /// 设置窗体指针
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        #region Copy & Paste
        /// <summary>
        /// The clone gets its own Clone of each generated segment, but it shares the pattern list,
        /// ListLorderiaShape and Manipulator objects with this hatch by reference.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_Hatch hatch = new HM_Hatch(m_view);
            base.CopyEntityFields(hatch);
            hatch.m_HatchPatternList = this.m_HatchPatternList;
            hatch.ListLorderiaShape = this.ListLorderiaShape;
            hatch.Manipulator = this.Manipulator;
            if (hatch.m_blockEnty.EntityList.Count > 0)
            {
                hatch.m_blockEnty.EntityList.Clear();
            }
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                hatch.m_blockEnty.EntityList.Add(eShape.Clone());
            }

            // This sets the flag on the source hatch, not on the returned clone.
            bIsSelected = true;
            return hatch;
        }
        #endregion Copy & Paste

        #region Deserialized
        /// <summary>
        /// Reads back the keys written by GetObjectData. m_view stays null until SetView is called,
        /// and Draw_Temp and Draw_Final dereference it.
        /// </summary>
        protected HM_Hatch(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            temp_LorderiaShapeList = (ArrayList)info.GetValue("temp_LorderiaShapeList", typeof(ArrayList));
            m_EntityList = (List<LorderiaShape>)info.GetValue("EntityList", typeof(List<LorderiaShape>));
            m_HatchPatternList = (List<HatchPattern>)info.GetValue("HatchPatternList", typeof(List<HatchPattern>));
            
            m_blockEnty = (LorderiaBlock)info.GetValue("blockEnty", typeof(LorderiaBlock));
            // The entity list is stored under its own key and replaces whatever list the
            // deserialized block carried.
            m_blockEnty.EntityList = (ArrayList)info.GetValue("blockEnty_entitylist", typeof(ArrayList));
           
            m_bNeedUpdate = info.GetBoolean("NeedUpdate");
        }

        #endregion Deserialized

        #region Serialized
        /// <summary>
        /// Writes this class's keys and then lets the base add inherited state. The key names must
        /// match the deserialization constructor exactly.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("temp_LorderiaShapeList", temp_LorderiaShapeList);
            info.AddValue("EntityList", m_EntityList);
            info.AddValue("HatchPatternList", m_HatchPatternList);

            info.AddValue("blockEnty", m_blockEnty); 
            info.AddValue("blockEnty_entitylist", m_blockEnty.EntityList);

            info.AddValue("NeedUpdate", m_bNeedUpdate);

            base.GetObjectData(info, context);
        }
        #endregion Serialized
        #endregion

        /// <summary>
        /// Appends the shapes as given, including groups and disabled shapes, then marks the data
        /// stale.
        /// </summary>
        public void AddBoundaryShapes(IEnumerable<LorderiaShape> boundaryShapesToAdd)
        {
            m_EntityList.AddRange(boundaryShapesToAdd);

            InvalidateLoadedData();
        }

        /// <summary>
        /// Appends the text shapes one by one and does not mark the hatch data stale.
        /// </summary>
        public void addTextShapeList(List<LorderiaShape> _textShapeList)
        {
            foreach (LorderiaShape eShape in _textShapeList)
            {
                m_textShapeList.Add(eShape);
            }
        }

        public List<LorderiaShape> TextShapeList
        {
            get
            {
                return m_textShapeList;
            }
        }

        /// <summary>
        /// Skips disabled shapes and flattens one level of groups: a group's direct children are
        /// added regardless of their Enable state, and the group itself is not. Example: [line,
        /// group{arc, circle}, disabled rect] adds line, arc and circle. A shape typed Group that
        /// is not an HM_Group throws InvalidCastException.
        /// </summary>
        public void AddBoundaryShapes2(List<LorderiaShape> boundaryShapesToAdd)
        {
            foreach (LorderiaShape eShape1 in boundaryShapesToAdd)
            {
                if (eShape1.Enable)
                {
                    if (eShape1.ShapeType == LorderiaShapeType.Group)
                    {
                        HM_Group hmGroup1 = (HM_Group)eShape1;
                        foreach (LorderiaShape eShape2 in hmGroup1.ShapeList)
                        {
                            m_EntityList.Add(eShape2);
                        }
                    }
                    else
                    {
                        m_EntityList.Add(eShape1);
                    }
                }
            }

            InvalidateLoadedData();
        }

        #region 填充图形
        public void AddHatchPatterns(HatchPattern hatchPattern)
        {
            m_HatchPatternList.Add(hatchPattern);
      
            InvalidateLoadedData();
        }

        public void AddHatchPatterns(IEnumerable<HatchPattern> hatchPatternsToAdd)
        {
           
            m_HatchPatternList.AddRange(hatchPatternsToAdd);

            InvalidateLoadedData();
        }

        public void ClearBoundaryShapes()
        {
            m_EntityList.Clear();

            InvalidateLoadedData();
        }

        public void ClearHatchPatterns()
        {
            m_HatchPatternList.Clear();

            InvalidateLoadedData();
        }

        /// <summary>
        /// Uses the source only through the cast, which throws InvalidCastException for a shape
        /// that is not an HM_Hatch. It turns off associativity and drops the cached stream so that
        /// the next GetLoadedData recomputes it.
        /// </summary>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaShape alterSrcShape = sourceShape;
            HM_Hatch srcHatch = (HM_Hatch)alterSrcShape;
            HM_Hatch nDstHatch = srcHatch;
            this.Associativity = false;
            m_bNeedUpdate = true;
            m_HatchData = null;
        }

        /// <summary>
        /// Reads the layout written by Serialize: base data, the associativity flag, a boundary
        /// section and a pattern section, each section led by a presence flag. Boundary entries
        /// marked present only consume their shape-type int and add nothing to m_EntityList;
        /// entries marked absent add null placeholders.
        /// </summary>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            BinaryReader reader1 = reader;
            HM_Hatch hmHatch = this;
            BinaryReader reader2 = reader1;
            HM_Hatch hatch = hmHatch;
            BinaryReader reader3 = reader2;
            float deserializeVersion1 = deserializeVersion;
            // This call goes to the base method.
            base.Deserialize(reader3, deserializeVersion1);
            m_bAssosiate = reader.ReadBoolean();
            if (reader.ReadBoolean())
            {
                int nBoundaryIndex = reader.ReadInt32();
                for (int i = 0; i < nBoundaryIndex; ++i)
                {
                    if (reader.ReadBoolean())
                    {
                        reader.ReadInt32();
                    }
                    else
                    {
                        m_EntityList.Add(null);
                    }
                }
            }

            // Outer presence flag of the pattern section. DeserializePatternList then reads the
            // count and the per-entry flags.
            if (reader.ReadBoolean())
            {
                DeserializePatternList(reader, deserializeVersion);
            }
            m_bNeedUpdate = true;
        }

        /// <summary>
        /// Reads the count and one presence flag per entry; absent entries become null
        /// placeholders. Nothing further is read for entries marked present.
        /// </summary>
        protected virtual void DeserializePatternList(BinaryReader reader, float deserializeVersion)
        {
            int nPatternIndex = reader.ReadInt32();
            for (int i = 0; i < nPatternIndex; ++i)
            {
                BinaryReader reader1 = reader;
                if (!reader1.ReadBoolean())
                {
                    m_HatchPatternList.Add(null);
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Gives HatchUtil.GetHatchedData read-only snapshot copies of the boundary and pattern
        /// lists and returns its float stream unchanged.
        /// </summary>
        protected float[] GetHatchData()
        {
            ReadOnlyCollection<LorderiaShape> aShapeList = this.BoundaryShapeList;

            return (HatchUtil.GetHatchedData(aShapeList, this.PatternList));
        }

        /// <summary>
        /// 得到填充数据
        /// </summary>
        /// <returns></returns>
        public float[] GetLoadedData()
        {
            UpdateLoadedData();

            return m_HatchData;
        }

        /// <summary>
        /// Only sets the flag; the costly rebuild waits until UpdateLoadedData next runs.
        /// </summary>
        public void InvalidateLoadedData()
        {
            m_bNeedUpdate = true;
        }

        /// <summary>
        /// Layout written: base data, the associativity flag, then a boundary presence flag, count,
        /// and for each entry a flag followed by its shape-type int, then the pattern section.
        /// </summary>
        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            BinaryWriter writer1 = writer;
            HM_Hatch hmHatch = this;
            BinaryWriter writer2 = writer1;
            HM_Hatch hatch = hmHatch;
            BinaryWriter writer3 = writer2;
            float serializeVersion1 = serializeVersion;
            // This call goes to the base method.
            base.Serialize(writer3, serializeVersion1);
            writer.Write(m_bAssosiate);

            if (m_EntityList == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(m_EntityList.Count);
                for (int i = 0; i < m_EntityList.Count; ++i)
                {
                    if (m_EntityList[i] == null)
                    {
                        writer.Write(false);
                    }
                    else
                    {
                        writer.Write(true);
                        writer.Write((int)m_EntityList[i].ShapeType);
                    }
                }
            }

            SerializePatternList(writer, serializeVersion);
        }

        protected virtual void SerializePatternList(BinaryWriter writer, float serializeVersion)
        {
            // Pattern section layout: a presence flag and a count, then for each entry a flag, its
            // style as an int, and the pattern's own serialized data.
            if (m_HatchPatternList != null)
            {
                writer.Write(true);
                writer.Write(m_HatchPatternList.Count);
                for (int i = 0; i < m_HatchPatternList.Count; ++i)
                {
                    if (m_HatchPatternList[i] == null)
                    {
                        writer.Write(false);
                    }
                    else
                    {
                        writer.Write(true);
                        writer.Write((int)m_HatchPatternList[i].Style);
                        m_HatchPatternList[i].Serialize(writer, serializeVersion);
                    }
                }
            }
            else
            {
                writer.Write(false);
            }
        }

        /// <summary>
        /// When stale, fetches a fresh stream, resets the pen, empties the block, decodes the
        /// stream into it and clears the flag. Segments decoded before a negative end opcode stay
        /// in the block, and the flag is cleared in either case.
        /// </summary>
        public void UpdateLoadedData()
        {
            if (m_bNeedUpdate)
            {
                m_HatchData = GetHatchData();
                // Stream offsets are relative, so the pen must start at the origin for every
                // rebuild, or the whole hatch shifts by the last pen position.
                ResetCurrCoord(0, 0);
                // Without this clear, a rebuild would append new segments after the old ones.
                m_blockEnty.EntityList.Clear();
                bool bRet = LoadLogoFrom(ref m_blockEnty, m_HatchData, m_HatchData.Length);
                m_bNeedUpdate = false;
            }
        }

        #endregion

        public override void DrawProximityPoints(Graphics g)
        {
        }

        /// <summary>
        /// Rebuilds the segments only when HatchCanMove returns false, which needs a non-empty
        /// boundary list with every member enabled. It then widens the given points to cover every
        /// segment and returns false when the block is empty.
        /// </summary>
        public override bool FindExtents(LORDERIA.ObjectLibrary.LORDERIAPointEx entityLowerLeftPt, LORDERIA.ObjectLibrary.LORDERIAPointEx entityUpperRightPt)
        {
            #region loseRid2
            if (!HatchCanMove()) { // 解决跳转打标时填充不注销问题
                InvalidateLoadedData();
                UpdateLoadedData();
            }
            #endregion
            HatchBoundary(entityLowerLeftPt,entityUpperRightPt);

            return m_blockEnty.EntityList.Count > 0;
        }

        /// <summary>
        /// Seeds the bounds from the first segment, then runs each segment's FindExtents into
        /// LowLeftPt and RightPt (the first segment again included). It moves the lower-left corner
        /// down and the upper-right corner up as needed. Example: segments spanning x 0..5 and 3..9
        /// give lower-left x 0 and upper-right x 9. Only X and Y are compared.
        /// </summary>
        private void HatchBoundary(LORDERIA.ObjectLibrary.LORDERIAPointEx entityLowerLeftPt, LORDERIA.ObjectLibrary.LORDERIAPointEx entityUpperRightPt)
        {
     
            if (m_blockEnty.EntityList.Count <= 0)
            {
                return;
            }

            LorderiaShape sShape = (LorderiaShape)m_blockEnty.EntityList[0];
            sShape.FindExtents(entityLowerLeftPt, entityUpperRightPt);

            LORDERIA.ObjectLibrary.LORDERIAPointEx LowLeftPt = new LORDERIA.ObjectLibrary.LORDERIAPointEx(entityLowerLeftPt.X, entityLowerLeftPt.Y, entityLowerLeftPt.Z);
            LORDERIA.ObjectLibrary.LORDERIAPointEx RightPt = new LORDERIA.ObjectLibrary.LORDERIAPointEx(entityUpperRightPt.X, entityUpperRightPt.Y, entityUpperRightPt.Z);

            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {

                eShape.FindExtents(LowLeftPt, RightPt);
                if (LowLeftPt.X < entityLowerLeftPt.X)
                    entityLowerLeftPt.X = LowLeftPt.X;
                if (LowLeftPt.Y < entityLowerLeftPt.Y)
                    entityLowerLeftPt.Y = LowLeftPt.Y;
                if (RightPt.X > entityUpperRightPt.X)
                    entityUpperRightPt.X = RightPt.X;
                if (RightPt.Y > entityUpperRightPt.Y)
                    entityUpperRightPt.Y = RightPt.Y;

            }
        }

        /// <summary>
        /// Has three outcomes, and the result is also stored in bHatchCanMove. No boundaries
        /// returns true. All boundaries enabled returns false. Any disabled boundary empties the
        /// whole boundary list and returns true, so later calls take the first case. Example:
        /// [enabled, disabled] becomes an empty list, and the call returns true.
        /// </summary>
        private bool HatchCanMove()
        {
            int shapenums = 0;
            if (m_EntityList.Count <= 0)
            {
                bHatchCanMove = true;
                return bHatchCanMove;
            }
            foreach (LorderiaShape eShape in this.m_EntityList)
            {
                if (!eShape.Enable)
                {
                    shapenums++;
                }
            }
            if (shapenums <= 0)
            {
                bHatchCanMove = false;
                return bHatchCanMove;
            }
            m_EntityList.Clear();

            bHatchCanMove = true;
            return bHatchCanMove;
        }

        #region Edit
        /// <summary>
        /// Flips every generated segment, then the hatch's own base state; returns 0 in every case.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                eShape.Edit_DoFlip_Y();
            }

            base.Edit_DoFlip_Y();
            return 0;
        }

        /// <summary>
        /// Same as Edit_DoFlip_Y, about the other axis.
        /// </summary>
        public override int Edit_DoFlip_X()
        {
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                eShape.Edit_DoFlip_X();
            }

            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// When HatchCanMove returns false, it returns at once and leaves bHatchCanMove false, so
        /// the Do and End calls that follow also skip. Otherwise it seeds the temporary list with
        /// the current segments, so Edit_End restores an unchanged block even if no Do call
        /// happens.
        /// </summary>
        public override int Edit_Start()
        {
            if (!HatchCanMove())
            {
                return 0;
            }
            temp_LorderiaShapeList.Clear();
            temp_LorderiaShapeList.AddRange(m_blockEnty.EntityList);
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                eShape.Edit_Start();
            }

            base.Edit_Start();
            return 0;
        }

        /// <summary>
        /// Edited segments are gathered into temp_LorderiaShapeList. Edit_End moves them back into the
        /// block, and Draw_Temp shows them meanwhile.
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            if (!bHatchCanMove) return 0;
            if (temp_LorderiaShapeList.Count > 0)
            {
                temp_LorderiaShapeList.Clear();
            }

            // Each segment is moved in place and re-added, so the temporary list ends holding the
            // same objects as the block.
            for (int i = 0; i < m_blockEnty.EntityList.Count; i++)
            {
                LorderiaShape eShape = (LorderiaShape)m_blockEnty.EntityList[i];
                eShape.Edit_DoPan(fDeltaX, fDeltaY);
                temp_LorderiaShapeList.Add(eShape);
            }
            return 0;
        }

        /// <summary>
        /// Scales each segment about ptRefrence in the same way Edit_DoPan moves them, and does
        /// nothing when the cached movability flag is false.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            if (!bHatchCanMove) return 0;
            if (temp_LorderiaShapeList.Count > 0)
            {
                temp_LorderiaShapeList.Clear();
            }

            for (int i = 0; i < m_blockEnty.EntityList.Count; i++)
            {
                LorderiaShape eShape = (LorderiaShape)m_blockEnty.EntityList[i];
                eShape.Edit_DoExtent(ref ptRefrence, fScaleX, fScaleY);
                temp_LorderiaShapeList.Add(eShape);
            }

            return 0;
        }

        /// <summary>
        /// Recomputes HatchCanMove instead of reading the cached flag. base.Edit_DoRotate_Start
        /// runs before that check, while base.Edit_DoRotate_End runs only when the segments are
        /// actually rotated.
        /// </summary>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            base.Edit_DoRotate_Start(ptReference, fAngle);

            if (!HatchCanMove())
            {
                return 0;
            }
            if (temp_LorderiaShapeList.Count > 0)
            {
                temp_LorderiaShapeList.Clear();
            }
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                eShape.Edit_DoRotate(ptReference, fAngle);
                temp_LorderiaShapeList.Add(eShape);
            }
            base.Edit_DoRotate_End();

            return 0;
        }

        /// <summary>
        /// Rebuilds the block from the temporary list. Edit_Start seeds that list with the current
        /// segments.
        /// </summary>
        public override int Edit_End()
        {
            if (!bHatchCanMove) return 0;
            // The temporary list holds the same segment objects as the block, so clearing first
            // keeps each one from being added twice.
            if (m_blockEnty.EntityList.Count > 0)
            {
                m_blockEnty.EntityList.Clear();
            }
            foreach (LorderiaShape eShape in temp_LorderiaShapeList)
            {
                eShape.Edit_End();
                m_blockEnty.EntityList.Add(eShape);
            }
            base.Edit_End();
            return 0;
        }
        #endregion

        #region IsCursorOnEntity：鼠标选中填充
        /// <summary>
        /// Stops at the first segment the cursor hits. With an empty block the loop never runs and
        /// the value stored from the previous call is returned.
        /// </summary>
        public override bool IsCursorOnEntity(LORDERIA.ObjectLibrary.PointVal_t ptCursor)
        {
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                bIsCursorOnEntity = eShape.IsCursorOnEntity(ptCursor);
                if (bIsCursorOnEntity)
                {
                    break;
                }

            }
            return bIsCursorOnEntity;
        }
        #endregion
        #region LoadLogoFrom：处理填充数据
        /// <summary>
        /// Decodes records, each an opcode followed by operands. 40 moves the pen by (dx, dy); 41
        /// adds a line by (dx, dy); 42 is an arc record with dx, dy and two angles. Records are 3
        /// floats long, except arc records, which are 5. Example: [40,10,0, 41,5,0] moves the pen
        /// to (10,0), then adds a line from (10,0) to (15,0). A negative opcode stops decoding and
        /// returns false; otherwise the method returns true.
        /// </summary>
        public bool LoadLogoFrom(ref LorderiaBlock theBlock, float[] pLogoEntities, int nCount)
        {
            bool bRet = true;
            float[] point = new float[5]; // [0]:Opcode [1]:x data [2]:y data [3]:start angle -- added for arc support [04]:arc angle
            int index = 3; // first part is command, next 2 float are datas
            GraphicsHatchPath.Reset();
            // The step is set by the record just handled, so the loop skips all of its operands.
            // An unrecognised non-negative opcode is stepped over using the previous record's
            // size.
            for (int i = 0; i < nCount - 1; i += index)
            {
                point[0] = pLogoEntities[i];
                if (point[0] < 0)   // -1 end of datas
                {
                    bRet = false;
                    return bRet;
                }
                point[1] = pLogoEntities[i + 1];
                point[2] = pLogoEntities[i + 2];
                switch ((int)point[0])
                {
                    case 40:
                        MakeMove(point[1], point[2]);
                        index = 3;
                        break;
                    case 41:
                        AddLine(ref theBlock, point[1], point[2]);
                        index = 3;
                        break;
                    case 42:
                        point[3] = pLogoEntities[i + 3];
                        point[4] = pLogoEntities[i + 4];
                        AddArc(ref theBlock, point[1], point[2], point[3], point[4]);
                        index = 5;
                        break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Sets the pen to an absolute position; only UpdateLoadedData calls it, with (0, 0).
        /// </summary>
        private void ResetCurrCoord(double X, double Y)
        {
            CurrX = X;
            CurrY = Y;
        }

        /// <summary>
        /// Adds a relative offset to the pen, which is how every record moves it.
        /// </summary>
        private void UpdateCurrCoord(double X, double Y)
        {
            CurrX += X;
            CurrY += Y;
        }

        /// <summary>
        /// Builds a line from the pen to the pen plus (X, Y), with coordinates narrowed to float,
        /// then advances the pen by the same offset. Example: pen (10,0) and offset (5,0) give a
        /// line from (10,0) to (15,0), and the pen ends at (15,0).
        /// </summary>
        private bool AddLine(ref LorderiaBlock theBlock, double X, double Y)
        {
            LorderiaPoint pt1 = new LorderiaPoint((float)CurrX, (float)CurrY);
            LorderiaPoint pt2 = new LorderiaPoint((float)(CurrX + X), (float)(CurrY + Y));

            HM_Line2D pLineEnty = new HM_Line2D(m_view);
            pLineEnty.StartPoint = pt1;
            pLineEnty.EndPoint = pt2;
            UpdateCurrCoord(X, Y);
            theBlock.Add(pLineEnty);
            return true;
        }

        /// <summary>
        /// Moves the pen by (X, Y), so later relative records start from the end of the arc record.
        /// </summary>
        private bool AddArc(ref LorderiaBlock theBlock, double X, double Y, double a, double b)  // a -> start angle, b -> arc angle
        {
            LORDERIA.ObjectLibrary.LORDERIAPointEx pt1 = new LORDERIA.ObjectLibrary.LORDERIAPointEx((double)((float)CurrX), (double)((float)CurrY));
            LORDERIA.ObjectLibrary.LORDERIAPointEx pt2 = new LORDERIA.ObjectLibrary.LORDERIAPointEx((double)((float)(CurrX + X)), (double)((float)(CurrY + Y)));
            HM_Arc2D pLineEnty = null;
            UpdateCurrCoord(X, Y);
            return true;
        }

        /// <summary>
        /// Moves the pen without adding a segment.
        /// </summary>
        private void MakeMove(double X, double Y)
        {
            UpdateCurrCoord(X, Y);
        }
        #endregion

        /// <summary>
        /// Sets bIsSelected when this hatch is in the view's current selection. It then draws the
        /// temporary edit list, recolouring the segments black when selected and leaving their
        /// colours unchanged otherwise, and finally resets the flag for the next draw.
        /// </summary>
        public override void Draw_Temp(Graphics g)
        {
            ListLorderiaShape = m_view.m_SelectionManager.GetSelectedEntityList();
            if (ListLorderiaShape.Count > 0)
            {
                foreach (LorderiaShape eShape in ListLorderiaShape)
                {
                    if (this == eShape)
                    {
                        this.bIsSelected = true;
                        break;
                    }
                }
            }

            if (temp_LorderiaShapeList == null) return;
            foreach (LorderiaShape eShape in temp_LorderiaShapeList)
            {
                if (bIsSelected)
                {
                    eShape.ColorRGB = Color.Black;
                }
                eShape.Draw_Temp(g);
            }
            bIsSelected = false;
        }

        /// <summary>
        /// Rebuilds under the same condition as FindExtents and uses the same selection test as
        /// Draw_Temp, but draws the generated block. Every segment is set to black when selected
        /// and blue otherwise. A segment that throws while drawing is skipped, so the rest still
        /// render.
        /// </summary>
        public override void Draw_Final(Graphics g)
        {
            #region loseRid3
            if (!HatchCanMove()) { // 解决跳转打标时填充不注销问题
                InvalidateLoadedData();
                UpdateLoadedData();
            }
            #endregion
            // The selection is looked up on every draw, so the highlight follows the view's
            // current selection.
            ListLorderiaShape = m_view.m_SelectionManager.GetSelectedEntityList();
            if (ListLorderiaShape.Count > 0)
            {
                foreach (LorderiaShape eShape in ListLorderiaShape)
                {
                    if (this == eShape)
                    {
                        this.bIsSelected = true;
                        break;
                    }
                }
            }
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                if (bIsSelected)
                {
                    eShape.ColorRGB = Color.Black;
                }
                else
                {
                    eShape.ColorRGB = Color.Blue;
                }
                try
                {
                    eShape.Draw_Final(g);
               }
                catch (Exception)
                {

                }
                
            }
            bIsSelected = false;
        }

        /// <summary>
        /// Appends each segment's script in block order; the hatch itself adds nothing.
        /// </summary>
        public override void GenScript(ref StringBuilder strScript)
        {
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                eShape.GenScript(ref strScript);
            }
        }

        /// <summary>
        /// Returns the sum of the counts reported by the segments. When the laser repeat count is
        /// above 1, all segment output is wrapped in one recycle head/tail pair carrying that
        /// count, and the handle returned by the head closes the tail. Otherwise the segments are
        /// emitted directly. Example: a repeat count of 3 gives head(3), then every segment, then
        /// the tail.
        /// </summary>
        public override int UDMGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            int nCounter = 0;
            if (base.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                uint OutSideHandle = 0;
                uint nRepeatCount = Convert.ToUInt32(base.MarkParameters.m_LaserPropritesStruct.m_repeatCount);
                OutSideHandle = (uint)theUDM.Gen_RecycleHead(nRepeatCount, (byte)ETLUDMDataPacketType.Recycle);

                foreach (LorderiaShape eShape in m_blockEnty.EntityList)
                {
                    nCounter += eShape.UDMGenBin(ref theUDM);

                }

                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, OutSideHandle);
            }
            else
            {
                foreach (LorderiaShape eShape in m_blockEnty.EntityList)
                {
                    nCounter += eShape.UDMGenBin(ref theUDM);
                }
            }
            return nCounter;
        }

        /// <summary>
        /// Always emits the segments directly and never wraps them in a recycle block, whatever the
        /// repeat count.
        /// </summary>
        public override int UDMGroupGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            int nCounter = 0;
            foreach (LorderiaShape eShape in m_blockEnty.EntityList)
            {
                nCounter += eShape.UDMGenBin(ref theUDM);
            }
            return nCounter;
        }
        #region HM_Attribute

        [Description("Associativity")]
        [Category("HM_Hatch")]
        public bool Associativity
        {
            get { return m_bAssosiate; }
            set { m_bAssosiate = value; }
        }

        public LorderiaBlock BlockEnty
        {
            get
            {
                return m_blockEnty;
            }
        }

        /// <summary>
        /// Every read copies m_EntityList into a new list, so the returned collection is a snapshot
        /// that later Add or Clear calls do not change.
        /// </summary>
        [Description("BoundaryShapeList")]
        [Category("HM_Hatch")]
        public ReadOnlyCollection<LorderiaShape> BoundaryShapeList
        {
            get
            {
                return (new List<LorderiaShape>(m_EntityList).AsReadOnly());
            }
        }

        /// <summary>
        /// Snapshot copy of the pattern list, built anew on every read; this is what GetHatchData
        /// passes on.
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCollection<HatchPattern> PatternList
        {
            get
            {
                return (new List<HatchPattern>(m_HatchPatternList).AsReadOnly());
            }
        }

        #endregion

        #region Abstract Methods and Properties
        /// <summary>
        /// The getter returns Hatch whatever the setter wrote into entityType.
        /// </summary>
        [Description("ShapeType")]
        [Category("HM_Hatch")]
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.Hatch;
            }
            set
            {
                this.entityType = value;
            }
        }

        /// <summary>
        /// Every edge getter returns 0, so both centre getters and BoundingRectangle come out as
        /// zero at the origin; the hatch's real size is available only through FindExtents.
        /// </summary>
        public override double GetLeft()
        {
            return 0;
        }

        public override double GetRight()
        {
            return 0;
        }

        public override double GetHCenter()
        {
            return GetLeft() + (GetRight() - GetLeft()) / 2.0;
        }

        public override double GetTop()
        {
            return 0;
        }
        public override double GetBottom()
        {
            return 0;
        }

        public override double GetVMiddle()
        {
            return GetBottom() + (GetTop() - GetBottom()) / 2.0;
        }

        public override RectangleF BoundingRectangle()
        {
            return new RectangleF((float)GetLeft(),
                                  (float)GetBottom(),
                                  (float)(GetRight() - GetLeft()),
                                  (float)(GetTop() - GetBottom()));
        }

        public override string GetPropertyType()
        {
            return "Hatch";
        }

        public override string GetShapeName()
        {
            return "填充";
        }

        #endregion
    }
}
