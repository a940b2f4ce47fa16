/*
 * Tracks the shapes selected in a view, plus separate copy and editing lists, and drives
 * interactive move, handle scaling, rotation and single-point edits of the selection. A cached
 * value-space bounding box, rebuilt by RefreshBounds from each shape's extents, feeds hit testing,
 * handle drawing and the edit anchor, so it must be refreshed after the selection or geometry
 * changes. An edit is one Edit_Start variant, then repeated Edit_Proc calls as the cursor moves,
 * then the matching DoExtent_End variant. Only the plain pair locks the view image and may record
 * an undo action; the mirror and paste pairs do neither. Serialization keeps only the selection
 * list and current shape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using System.Runtime.Serialization;
using HM_BLL_Action;

namespace DrataTix
{
    [Serializable()]
    public partial class HM_SelectionManager : ISerializable
    {
        //
        public event ChangeRedoUndoDisplayState m_ChangeRedoUndoDisplayState;
        //
        public List<LorderiaShape> m_lstEntitiesBeforeCopy = new List<LorderiaShape>();
        /// <summary>
        /// The selection itself. AddSelectedEntity and AddSelectedEntityList set bSelect on what
        /// they add, and SelectedEntityListClear clears it again. AddBoundSelectEntity appends
        /// without touching the flag.
        /// </summary>
        public List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
        /// <summary>
        /// The shape most recently made current by AddSelectedEntity, or reassigned by
        /// DelSelectedEntity; null when the selection is cleared. Proximity-point hit testing and
        /// editing act on this shape alone.
        /// </summary>
        public LorderiaShape m_curEntity = null;
        /// <summary>
        /// 复制Entity列表
        /// </summary>
        private List<LorderiaShape> m_lstCopyEntities = new List<LorderiaShape>();
        /// <summary>
        /// 编辑Entity列表
        /// </summary>
        private List<LorderiaShape> m_lstEditingEntity = new List<LorderiaShape>();
        /// <summary>
        /// Source of value-to-pixel conversion, the hit tolerance fError, the image lock around
        /// plain edits and the action manager that receives undo records.
        /// </summary>
        private UserControl_ZoomView m_view;
        //
        private PointVal_t m_ptStart = new PointVal_t();
        /// <summary>
        /// Latest cursor position in value coordinates during an edit; copied to m_ptEditEnd when
        /// the edit ends.
        /// </summary>
        private PointVal_t m_ptCurrent = new PointVal_t();
        //
        private double m_LeftBound = 0.0f;
        /// <summary>
        /// The bounds keep their last values when the selection becomes empty, because
        /// RefreshBounds returns early on an empty list. Top is the larger Y value and bottom the
        /// smaller.
        /// </summary>
        private double m_RightBound = 0.0f;
        private double m_TopBound = 0.0f;
        private double m_BottomBound = 0.0f;
        /// <summary>
        /// Index into the current shape's proximity-point list, passed in through Edit_Start; -1
        /// means no point.
        /// </summary>
        private int m_nProximityIndex = -1;
        /// <summary>
        /// Mode of the last finished edit (also settable through SetEditMode); GetEditMode reports
        /// this, not the active mode.
        /// </summary>
        private int m_nLastMode = 0;
        /// <summary>
        /// Active edit mode, 0 to 11 as set by Edit_Start; set to -1 when an edit ends or after an
        /// undo/redo refresh.
        /// </summary>
        private int m_nMode = 0;
        /// <summary>
        /// Fixed anchor of the current transform, chosen by the Edit_Start variants and left
        /// unchanged by Edit_Proc.
        /// </summary>
        private PointVal_t m_ptReference = new PointVal_t();
        /// <summary>
        /// Cursor position at the moment the last edit ended.
        /// </summary>
        private PointVal_t m_ptEditEnd = new PointVal_t();
        //
        private double m_fScaleX = 1.0f;
        private double m_fScaleY = 1.0f;
        private double m_fRotateAngle = 0.0f;
        /// <summary>
        /// Total offset of the last move. Only move mode updates these, so after other edits they
        /// still hold the previous move's values.
        /// </summary>
        private double m_fDeltaX = 0.0f;
        private double m_fDeltaY = 0.0f;
        //
        private HM_BLL_Action.Action_EditEx m_Action_EditEx = null;
        /// <summary>
        /// Undo record for a rotation, created only in rotation mode. While it is set, DoExtent_End
        /// pushes it instead of the general edit record.
        /// </summary>
        private HM_BLL_Action.Action_Rotate newAction_Rotate = null;

		private Pen Ctr_RecPen=new Pen(Color.Blue);
        private Pen DrawExtents_Pen = new Pen(Color.Red);
        /// <summary>
        /// Its colour is used for the brush that fills the handle squares and draws the centre
        /// cross in DrawExtents.
        /// </summary>
        private Pen Rectangle_Pen = new Pen(Color.Green);
        /// <summary>
        /// Pixel position of the pivot used when DrawSelection draws handles for a single rotated
        /// shape.
        /// </summary>
        private PointF temp_Center = new PointF(0, 0);
        /// <summary>
        /// Kept between calls. DrawSelection appends a rotation by minus the shape angle and then
        /// plus the same angle about the same pivot, so apart from rounding it ends each call where
        /// it started.
        /// </summary>
        private Matrix DrawSelection_X = new Matrix(); 

        public HM_SelectionManager(UserControl_ZoomView _view)
        {
            // The view must not be null for any method that converts coordinates, draws handles or
            // ends a plain edit.
            m_view = _view;
        }
        /// <summary>
        /// Returns the stored list itself, so changes the caller makes to it change this object's
        /// list.
        /// </summary>
        public List<LorderiaShape> GetBeforeCopyEntityList()
        {
            return m_lstEntitiesBeforeCopy;
        }
        public int AddCopyEntity(ref LorderiaShape ety)
        {
            // No duplicate check is made; the same shape can be added twice. The return value is
            // the count after adding.
            m_lstCopyEntities.Add(ety);
            return m_lstCopyEntities.Count;
        }
        public void ClearCopyEntityList()
        {
            m_lstCopyEntities.Clear();
        }
        /// <summary>
        /// 显示复制的实体
        /// </summary>
        /// <param name="g"></param>
        public void DrawCopyEntities(Graphics g)
        {
            // Drawn in list order, so later shapes paint over earlier ones.
            for (int i = 0; i < m_lstCopyEntities.Count; i++)
            {
                m_lstCopyEntities[i].Draw(g);
            }
        }
        public List<LorderiaShape> GetCopyEntitiesList()
        {
            return m_lstCopyEntities;
        }
        public int GetCopyEntityCount()
        {
            return m_lstCopyEntities.Count;
        }

        /// <summary>
        /// 增加或减少，图形实体
        /// </summary>
        /// <param name="ety"></param>
        /// <returns></returns>
        public int AddEditingEntity(ref LorderiaShape ety)
        {
            // Appends without a duplicate check and returns the new count.
            m_lstEditingEntity.Add(ety);
            return m_lstEditingEntity.Count;
        }
        /// <summary>
        /// /清空实体列表
        /// </summary>
        public void ClearEditingEntityList()
        {
            m_lstEditingEntity.Clear();
        }
        /// <summary>
        /// 显示编辑中的实体
        /// </summary>
        /// <param name="g"></param>
        public void DrawEditingEntities(Graphics g)
        {
            // PlotFinished is forced true on every shape each time before drawing, so editing
            // shapes are always drawn as finished shapes.
            for (int i = 0; i < m_lstEditingEntity.Count; i++)
            {
                m_lstEditingEntity[i].PlotFinished = true;
                m_lstEditingEntity[i].Draw(g);
            }
        }
      
        /// <summary>
        /// 编辑的实体个数
        /// </summary>
        /// <returns></returns>
        public int GetEditingEntityCount()
        {
            return m_lstEditingEntity.Count;
        }
        public List<LorderiaShape> GetEditingEntityList()
        {
            return m_lstEditingEntity;
        }
       //******************************************************
        public List<LorderiaShape> GetSelectedEntityList()
        {
            return m_lstEntities;
        }
        /// <summary>
        /// 清空所选的实体列表
        /// </summary>
        public void SelectedEntityListClear()
        {
            // The current shape is dropped, and every listed shape has its bSelect flag cleared
            // before the list is emptied. The cached bounds are left as they were.
            m_curEntity = null;

            foreach (LorderiaShape ety in m_lstEntities)
            {
                ety.bSelect = false;
            }
            m_lstEntities.Clear();
        }
        /// <summary>
        /// 点击在的实体的ID和已选择的列表中的实体ID匹配
        /// </summary>
        /// <param name="uID"></param>
        /// <returns></returns>
        public LorderiaShape FindEntityInList(uint uID)
        {
            //
            LorderiaShape ety = null;
            // Linear search that matches by ID, not by object reference, and returns the first
            // match; null when no selected shape has that ID.
            for (int i = 0; i < m_lstEntities.Count; i++)
            {
                ety = m_lstEntities[i];
                if (ety.GetID() == uID)
                {
                    return ety;
                }
            }
            return null;
        }

        /// <summary>
        /// 将一个EltityList中的图形加入到现有的列表中，方便绘制。
        /// </summary>
        /// <param name="newEntity"></param>
        public void AddBoundSelectEntity(ref LorderiaShape newEntity)
        {
            // Appends with no ID check, no bSelect flag, no change of current shape and no
            // RefreshBounds, so the caller must call RefreshBounds before the bounds are used.
            m_lstEntities.Add(newEntity);
        }
        /// <summary>
        /// 增加选择实体
        /// </summary>
        /// <param name="newEntity">实体</param>
        public void AddSelectedEntity(ref LorderiaShape newEntity)
        {
            // A shape whose ID is not yet listed is added, flagged and made current. If the ID is
            // already listed, only the passed object becomes current and the list is unchanged.
            // Either way the bounds are rebuilt afterwards.
            if (FindEntityInList(newEntity.GetID()) == null)
            {
                m_lstEntities.Add(newEntity);
                newEntity.bSelect = true;
                m_curEntity = newEntity;
            }
            else
            {
                m_curEntity = newEntity;
            }
            //
            RefreshBounds();
        }
        /// <summary>
        /// 增加选择实体
        /// </summary>
        /// <param name="newEntitylst">实体</param>
        public void AddSelectedEntityList(List<LorderiaShape> newEntitylst)
        {
            // No duplicate check, no change of current shape and no RefreshBounds; the caller must
            // refresh the bounds afterwards.
            foreach (LorderiaShape ety in newEntitylst)
            {
                ety.bSelect = true;
                m_lstEntities.Add(ety);
            }
        }
        /// <summary>
        /// 减少选择实体
        /// </summary>
        /// <param name="newEntity">实体</param>
        public void DelSelectedEntity(ref LorderiaShape newEntity)
        {
            // Nothing is removed when the ID is not listed, but the bounds are still refreshed.
            if (FindEntityInList(newEntity.GetID()) != null)
            {
                if (newEntity == m_curEntity)
                {
                    int nNum = m_lstEntities.Count;
                    if (nNum == 1)
                    {
                        m_curEntity = null;
                    }
                    else
                    {
                        // Picks a new current shape from the end of the list, skipping the one
                        // being removed. Example: with [A,B,C] and C current, removing C makes B
                        // current; with A current, removing A makes C current.
                        m_curEntity = (m_lstEntities[nNum - 1] == newEntity) ? m_lstEntities[nNum - 2] : m_lstEntities[nNum - 1];
                    }
                }
                else
                {
                    int nNum = m_lstEntities.Count;
                    if (nNum == 1)
                    {
                        // Removing the only listed shape leaves no current shape, even if the
                        // removed shape was not current.
                        m_curEntity = null;
                    }
                }
                // List.Remove finds the object through Equals, while the check above matched by
                // ID.
                m_lstEntities.Remove(newEntity);
            }
            // With an empty list RefreshBounds returns at once, so the bounds keep the extents of
            // the removed shapes.
            RefreshBounds();
        }
        /// <summary>
        /// 获取当前的实体
        /// </summary>
        /// <returns></returns>
        public LorderiaShape GetCurrentEntity()
        {
            return m_curEntity;
        }
        /// <summary>
        /// 获取选择的实体的数量
        /// </summary>
        /// <returns></returns>
        public int GetSelectedEntityCount()
        {
            return m_lstEntities.Count;
        }
        /// <summary>
        /// 获取选择实体列表的中的个数
        /// </summary>
        /// <returns></returns>
        private int GetSelectedEntityCountEx()
        {
            // Counts by walking the list, so the result always equals m_lstEntities.Count.
            int nCount=0;
            for (int i=0;i<m_lstEntities.Count;i++)
            {
                nCount++;
            }
            return nCount;
        }
        /// <summary>
        /// /获取选择区域的左边界
        /// </summary>
        /// <returns></returns>
        public double GetLeftBound()
        {
            return m_LeftBound;
        }
        /// <summary>
        /// /获取选择区域的右边界
        /// </summary>
        /// <returns></returns>
        public double GetRightBound()
        {
            return m_RightBound;
        }
        /// <summary>
        /// /获取选择区域的上边界
        /// </summary>
        /// <returns></returns>
        public double GetTopBound()
        {
            return m_TopBound;
        }
        /// <summary>
        /// /获取选择区域的下边界
        /// </summary>
        /// <returns></returns>
        public double GetBottomBound()
        {
            return m_BottomBound;
        }

        /// <summary>
        /// 选择的实体个数，并返回第一个实体
        /// </summary>
        /// <returns></returns>
        private int GetSelectedEntityCount_Enabled(ref LorderiaShape theEty)
        {
            // Returns the list count and writes the first listed shape into theEty. theEty is left
            // untouched when the list is empty.
            int NUM = 0;
            for (int i = 0; i < m_lstEntities.Count; i++)
            {
                NUM++;
                if (NUM == 1)
                {
                    theEty = m_lstEntities[i];
                }
            }
            return NUM;
        }
        /// <summary>
        /// 刷新外边框
        /// </summary>
        public void RefreshBounds()
        {
            LORDERIAPointEx pt0 = new LORDERIAPointEx();
            LORDERIAPointEx pt1 = new LORDERIAPointEx();
            // An empty selection leaves the bounds at their previous values instead of resetting
            // them.
            if (m_lstEntities.Count <= 0)
            {
                return;
            }
            // Seeds that any real extent replaces. If no shape reports extents, the bounds stay at
            // these float extremes.
            m_LeftBound = float.MaxValue;    // left bound
            m_RightBound = float.MinValue;   // right bound
            m_TopBound = float.MinValue;   // top bound
            m_BottomBound = float.MaxValue;    // bottom bound
            foreach (LorderiaShape ety in m_lstEntities)
            {
                // pt0 is read as the low corner (left X, bottom Y) and pt1 as the high corner.
                // Shapes whose FindExtents returns false are left out. Example: extents
                // (0,0)-(10,5) and (4,-2)-(8,12) give left 0, right 10, top 12, bottom -2.
                if (ety.FindExtents(pt0, pt1) == true)
                {
                    m_LeftBound = Math.Min(pt0.X, m_LeftBound);
                    m_RightBound = Math.Max(pt1.X, m_RightBound);
                    m_TopBound = Math.Max(pt1.Y, m_TopBound);
                    m_BottomBound = Math.Min(pt0.Y, m_BottomBound);
                }
            }
        }
        /// <summary>
        /// 计算实际距离对应的像素距离
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="ptIn"></param>
        /// <returns></returns>
        private double Calc_Distance(double x, double y, PointVal_t ptIn)
        {
            // Euclidean distance in value units between (x, y) and ptIn.
            double fValue;

            fValue = Math.Sqrt(Math.Abs(ptIn.x - x) * Math.Abs(ptIn.x - x) + Math.Abs(ptIn.y - y) * Math.Abs(ptIn.y - y));
            // Converts the value distance to a pixel length along X. Subtracting the pixel
            // position of 0 cancels the view offset, so at 2 pixels per unit a distance of 5
            // becomes 10 pixels.
            return (m_view.GetPixelFromValueX(fValue) - m_view.GetPixelFromValueX(0));
        }

        /// <summary>
        /// 命中控制点
        /// </summary>
        /// <param name="ptCursor">光标的实际位置</param>
        /// <returns></returns>
        public int HitControlPoint(PointVal_t ptCursor)
        {
            // judge cursor hit on which point
            double Space_Size = 10;
            // Turns a 10-pixel gap, measured at the right bound, back into value units. The handle
            // ring then sits a fixed screen distance outside the box, matching the 10-pixel offset
            // DrawExtents uses.
            double fDistancePixel = m_view.GetPixelFromValueX(m_RightBound) + Space_Size;
            double fDistance = m_view.GetValueFromPixelX(fDistancePixel) - m_RightBound;
            //
            double left = m_LeftBound - fDistance;
            // The handle box is the selection box grown by that gap on every side. All handle
            // positions below come from it.
            double right = m_RightBound + fDistance;
            double top = m_TopBound + fDistance;
            double bottom = m_BottomBound - fDistance;
            //
            double fError = m_view.fError;

            if (m_lstEntities.Count <= 0)
            {
                // 0 means no handle was hit. With an empty selection the bounds may be stale, so
                // no hit is reported.
                return 0;
            }
            // Hit Line Point Judge
            if (top == bottom && right > left)
            {
                // left + middle
                if (Calc_Distance(left, top, ptCursor) < fError)
                {
                    // A box with zero height, such as one horizontal line, offers only its two end
                    // handles, both at the line's Y. These are tested before the general handles.
                    return (int)ENUM_HandlePoint.RECT.RectMiddle_Left;
                }
                    // right + middle
                else if (Calc_Distance(right, top, ptCursor) < fError)
                {
                    return (int)ENUM_HandlePoint.RECT.RectMiddle_Right;
                }
            }
            else if(left == right && top > bottom)
            {
                //middle + top
                if (Calc_Distance(left, top, ptCursor) < fError)
                {
                    // A box with zero width, such as one vertical line, offers only its top and
                    // bottom end handles.
                    return (int)ENUM_HandlePoint.RECT.RectTop_Middle;
                }

                //middle + bottom
                if (Calc_Distance(left, bottom, ptCursor) < fError)
                {
                    return (int)ENUM_HandlePoint.RECT.RectBottom_Middle;
                }
            }

            // control point judge
            if ((Calc_Distance((left + right) / 2.0, (top + bottom) / 2.0, ptCursor) < fError) ||
                (left == right && (Math.Abs(m_view.GetPixelFromValueX(left) - m_view.GetPixelFromValueX(ptCursor.x)) < fError)) ||
                (top == bottom && (Math.Abs(m_view.GetPixelFromValueY(top) - m_view.GetPixelFromValueY(ptCursor.y)) < fError)))
            {
                // A hit near the box centre counts as the whole-selection handle. For a zero-width
                // or zero-height box, a cursor within fError pixels of the line in the flat
                // direction also counts, anywhere along the line.
                return (int)ENUM_HandlePoint.RECT.RectAll;
            }
            // left + top
            if (Calc_Distance(left, top, ptCursor) < fError)
            {
                // Handles are tested in a fixed order and the first match wins. On a box small
                // enough that handles overlap, top-left beats top-middle, which beats top-right,
                // and so on.
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectTop_Left;
            }
            // middle + top
            else if (Calc_Distance((left + right) / 2.0, top, ptCursor) < fError)
            {
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectTop_Middle;
            }
            // right + top
            else if (Calc_Distance(right, top, ptCursor) < fError)
            {
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectTop_Right;
            }
            // left + middle
            else if (Calc_Distance(left, (top + bottom) / 2.0, ptCursor) < fError)
            {
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectMiddle_Left;
            }
            if ((Calc_Distance((left + right) / 2.0, (top + bottom) / 2.0, ptCursor) < fError) ||
                (left == right && (Math.Abs(m_view.GetPixelFromValueX(left) - m_view.GetPixelFromValueX(ptCursor.x)) < fError)) ||
                (top == bottom && (Math.Abs(m_view.GetPixelFromValueY(top) - m_view.GetPixelFromValueY(ptCursor.y)) < fError)))
            {
                return (int)ENUM_HandlePoint.RECT.RectAll;
            }
            // right + middle
            else if (Calc_Distance(right, (top + bottom) / 2.0, ptCursor) < fError)
            {
                // Right-middle is tested after the centre check is repeated, then the bottom row
                // from left to right.
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectMiddle_Right;
            }
            // left + bottom
            else if (Calc_Distance(left, bottom, ptCursor) < fError)
            {
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectBottom_Left;
            }
            // middle + bottom
            else if (Calc_Distance((left + right) / 2.0, bottom, ptCursor) < fError)
            {
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectBottom_Middle;
            }
            // right + bottom
            else if (Calc_Distance(right, bottom, ptCursor) < fError)
            {
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectBottom_Right;
            }
            //middle + top,重复变换模式
            else if (Calc_Distance((float)m_view.GetPixelFromValueX(((double)left + right) / 2), (float)m_view.GetPixelFromValueY(top) - 12, ptCursor) < fError)
            {
                // The float casts select the pixel overload of Calc_Distance. This handle lies 12
                // pixels from the top-middle point of the handle box in screen Y.
                return (int)HM_SelectionManager.ENUM_HandlePoint.RECT.RectTop_Middle_REPEAT_EDIT;
            }
            // 0 again means the cursor is near none of the handles.
            return 0;
        }
        /// <summary>
        /// 计算距离，返回距离值
        /// </summary>
        /// <param name="fPixelX">屏幕像素</param>
        /// <param name="fPixelY">屏幕像素</param>
        /// <param name="ptCursor">临时点，实际的坐标</param>
        /// <returns></returns>
        private double Calc_Distance(float fPixelX, float fPixelY, PointVal_t ptCursor)
        {
            // This overload takes a point already in pixels and converts only the cursor, so the
            // result is a plain screen distance in pixels.
            float xpixel = m_view.GetPixelFromValueX(ptCursor.x);
            float ypixel = m_view.GetPixelFromValueY(ptCursor.y);

            double dRet = Math.Sqrt((double)(Math.Abs(fPixelX - xpixel) * Math.Abs(fPixelX - xpixel) + Math.Abs(fPixelY - ypixel) * Math.Abs(fPixelY - ypixel)));

            return dRet;
        }
        /// <summary>
        /// 命中测试线段、弧等实体的控制点
        /// </summary>
        /// <param name="ptCursor">光标实际点</param>
        /// <returns></returns>
        public int HitProximityPoint(PointVal_t ptCursor)
        {
            // -1 means no proximity point was hit. It is also the value when the global switch
            // disables proximity editing.
            int nMode = -1;
            if (GlobalManager.HM_GlobalData.bProximityPoints==false)//禁止编辑
            {
                return nMode;
            }
            // The tolerance comes from the global system parameters, not from the view's fError
            // that HitControlPoint uses.
            double fError=GlobalManager.HM_GlobalData._SystemParam.m_fError;
            // Proximity points are tested only when exactly one shape is selected and it is the
            // current shape.
            if (m_curEntity != null && m_lstEntities.Count == 1)
            {
                ArrayList arrProximityPoints = new ArrayList();
                // The shape fills the list with LORDERIAPointEx items; a null result means it has
                // none, and -1 is returned.
                arrProximityPoints = m_curEntity.ADDProximityPoint(arrProximityPoints);
                LORDERIAPointEx lorderiaPtTmp = null;
                if (arrProximityPoints == null)
                {
                    return -1;
                }
                for (int i = 0; i < arrProximityPoints.Count; i++)
                {

                    lorderiaPtTmp = (LORDERIAPointEx)arrProximityPoints[i];
                    // The value-space overload converts the gap to pixels. The first point within
                    // tolerance wins, and its list index is what Edit_Start later receives as
                    // nProximityIndex.
                    if (Calc_Distance(lorderiaPtTmp.X, lorderiaPtTmp.Y, ptCursor) < fError)
                    {
                        nMode = i;
                        break;
                    }
                }
            }
            return nMode;
        }
        #region  选择
        /// <summary>
        /// 光标位置下，实体列表是否命中实体
        /// </summary>
        /// <param name="ptVal"></param>
        /// <returns></returns>
        public LorderiaShape IsCursorOnEntity(PointVal_t ptVal)
        {
            // The shapes are asked in list order, and the first one whose own hit test succeeds is
            // returned; null when none hits.
            for (int i = 0; i < m_lstEntities.Count; i++)
            {
                if (m_lstEntities[i].IsCursorOnEntity(ptVal) == true)
                {
                    return m_lstEntities[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 该构造函数用于实现ISerializable接口。
        /// </summary>
        /// <param name="info">包含序列化对象的信息。.</param>
        /// <param name="context">提供序列化流的已创建流（源或目标）。</param>
        private HM_SelectionManager(SerializationInfo info, StreamingContext context)
        {
            // Only the selection and the current shape are restored, under the same keys
            // GetObjectData writes. The view stays null, and the other fields take their declared
            // initial values.
            m_lstEntities = (List<LorderiaShape>)info.GetValue("eltEntityList", typeof(List<LorderiaShape>));
            m_curEntity = (LorderiaShape)info.GetValue("lorderiaEntity", typeof(LorderiaShape));
        }

        /// <summary>
        /// 该成员使此对象可序列化。
        /// </summary>
        /// <param name="info">需要填充数据的 SerializationInfo。</param>
        /// <param name="context">此序列化的目标。</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Copy and editing lists, bounds and edit state are not written.
            info.AddValue("eltEntityList", m_lstEntities);
            info.AddValue("lorderiaEntity", m_curEntity);
        }
        #endregion
        public ENUM_SelectionEditMode GetEditMode()
        {
            // Returns the mode of the last finished edit, not the one in progress.
            return (ENUM_SelectionEditMode)m_nLastMode;
        }
        public void SetEditMode(ENUM_SelectionEditMode _mode)
        {
            m_nLastMode = (int)_mode;
        }
        public int GetEdit_ProximityIndex()
        {
            return m_nProximityIndex;
        }
        public PointVal_t GetReferencePoint()
        {
            return m_ptReference;
        }
        public PointVal_t GetEditStopPoint()
        {
            return m_ptEditEnd;
        }
        /// <summary>
        /// 获取XScale
        /// </summary>
        /// <returns></returns>
        public double GetScaleX()
        {
            return m_fScaleX;
        }
        /// <summary>
        /// 获取YScale
        /// </summary>
        /// <returns></returns>
        public double GetScaleY()
        {
            return m_fScaleY;
        }
        /// <summary>
        /// 获取旋转角度
        /// </summary>
        /// <returns></returns>
        public double GetRotateAngle()
        {
            return m_fRotateAngle;
        }
        /// <summary>
        /// 获取XLength
        /// </summary>
        /// <returns></returns>
        public double GetDeltaX()
        {
            return m_fDeltaX;
        }
        /// <summary>
        /// 获取YLength
        /// </summary>
        /// <returns></returns>
        public double GetDeltaY()
        {
            return m_fDeltaY;
        }

        /// <summary>
        /// 编辑开始模式
        /// </summary>
        /// <param name="nMode">编辑模式,确定变换点</param>
        /// <param name="ptCursor">光标的位置</param>
        /// <param name="nProximityIndex">线段上的螟中点</param>
        public void Edit_Start(int nMode, PointVal_t ptCursor,int nProximityIndex=-1)
        {
            // Records the mode, proximity index and drag start. The anchor defaults to the box
            // centre, and the switch then moves it for the specific modes.
            m_nMode = nMode;
            m_nProximityIndex = nProximityIndex;
            // save start point
            m_ptStart = ptCursor;
            // get reference point of changing
            m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
            m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
            switch (m_nMode)
            {
                case 0:
                    break;
                // Scale
                case 1: // 无旋转，对称
                    // Modes 1 to 9 put the anchor on the side or corner opposite the dragged
                    // handle. With left 0, right 10, top 8, bottom 2, mode 1 anchors at (10,2),
                    // mode 2 at (5,2) and mode 9 at (0,8).
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 2: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 3: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 4: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 5: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 6: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 7: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = m_TopBound;
                    break;
                case 8: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = m_TopBound;
                    break;
                case 9: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = m_TopBound;
                    break;
                // proximity point
                // 线段上螟点编辑
                case 10:
                    // Proximity editing anchors at the cursor, so later deltas measure how far the
                    // grabbed point has moved.
                    m_ptReference.x = ptCursor.x;
                    m_ptReference.y = ptCursor.y;
                    break;

                // rotate
                case 11: // 相对图形中点进行旋转变换
                    // Rotation pivots on the box centre: (5,5) for the example bounds above.
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
            }

            // entity params save to be used before doing edit and undo
            m_view.LockCurrectImage(true);
            // Each shape's Edit_Start is called before any Edit_Do call. Edit_Proc always passes
            // totals measured from the start, because the bounds and anchor stay fixed until the
            // edit ends.
            foreach (LorderiaShape ety in m_lstEntities)
            {
                ety.Edit_Start();
            }
            // Every mode except move and rotation gets a general undo record holding the pre-edit
            // state of the selection. Any record left from an unfinished edit is dropped and
            // replaced.
            if (m_nMode != EditPointNo.HMNE_MOVE && m_nMode != EditPointNo.HMNE_RO)//旋转或者编辑时偏移，不记录。。每次都是重新记录
            {
                if (m_Action_EditEx != null)
                {
                    m_Action_EditEx = null;
                }
                m_Action_EditEx = new HM_BLL_Action.Action_EditEx(m_view);
                m_Action_EditEx.SetOldState(this.m_lstEntities);
            }
            if (m_nMode == EditPointNo.HMNE_RO)//旋转模式
            {
                // Rotation gets its own undo record, which DoExtent_End pushes in preference to
                // the general one.
                newAction_Rotate = new HM_BLL_Action.Action_Rotate(m_view);
                newAction_Rotate.SetOldState(this.m_lstEntities);
            }
        }

        /// <summary>
        /// 镜像的时候复制的内容会删除，需要重新进行变换模式等的准备
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="ptCursor"></param>
        /// <param name="nProximityIndex"></param>
        public void Edit_StartForMirror(int nMode, PointVal_t ptCursor, int nProximityIndex = -1)
        {
            // Picks the anchor exactly as Edit_Start does, but locks no image and creates no undo
            // record. It pairs with DoExtent_End_For_Mirror, which unlocks nothing and pushes
            // nothing.
            m_nMode = nMode;
            m_nProximityIndex = nProximityIndex;
            // save start point
            m_ptStart = ptCursor;
            // get reference point of changing
            m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
            m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
            switch (m_nMode)
            {
                case 0:
                    break;
                // Scale
                case 1: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 2: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 3: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 4: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 5: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 6: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 7: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = m_TopBound;
                    break;
                case 8: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = m_TopBound;
                    break;
                case 9: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = m_TopBound;
                    break;
                // proximity point
                // 线段上螟点编辑
                case 10:
                    m_ptReference.x = ptCursor.x;
                    m_ptReference.y = ptCursor.y;
                    break;

                // rotate
                case 11: // 相对图形中点进行旋转变换
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
            }
            // Shapes still record their starting state, so Edit_Proc totals apply to the mirrored
            // shapes.
            foreach (LorderiaShape ety in m_lstEntities)
            {
                ety.Edit_Start();
            }
        }
        /// <summary>
        /// 粘贴操作开始模式
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="ptCursor"></param>
        /// <param name="nProximityIndex"></param>
        public void Edit_StartForPaste(int nMode, PointVal_t ptCursor, int nProximityIndex = -1)
        {
            // Same anchor choice as Edit_Start, without the image lock or undo records. It pairs
            // with DoExtent_EndForPaste.
            m_nMode = nMode;
            m_nProximityIndex = nProximityIndex;
            // save start point
            m_ptStart = ptCursor;
            // get reference point of changing
            m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
            m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
            switch (m_nMode)
            {
                case 0:
                    break;
                // Scale
                case 1: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 2: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 3: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = m_BottomBound;
                    break;
                case 4: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 5: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 6: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 7: // 无旋转，对称
                    m_ptReference.x = m_RightBound;
                    m_ptReference.y = m_TopBound;
                    break;
                case 8: // 无旋转，对称
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = m_TopBound;
                    break;
                case 9: // 无旋转，对称
                    m_ptReference.x = m_LeftBound;
                    m_ptReference.y = m_TopBound;
                    break;
                // proximity point
                // 线段上螟点编辑
                case 10:
                    m_ptReference.x = ptCursor.x;
                    m_ptReference.y = ptCursor.y;
                    break;

                // rotate
                case 11: // 相对图形中点进行旋转变换
                    m_ptReference.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptReference.y = (m_TopBound + m_BottomBound) / 2;
                    break;
            }

            // entity params save to be used before doing edit and undo
            foreach (LorderiaShape ety in m_lstEntities)
            {
                // Every selected shape records its starting state before Edit_Proc moves it.
                ety.Edit_Start();
            }
        }
        #region 编辑处理
        /// <summary>
        /// 编辑过程
        /// </summary>
        /// <param name="ptCurrentVal">实际光标点</param>
        public void Edit_Proc(PointVal_t ptCurrentVal)
        {
            // Each call computes the transform from the fixed anchor and bounds, not from the
            // previous cursor position. Repeated calls with the same cursor therefore give the
            // same result.
            m_ptCurrent = ptCurrentVal;
            // do changing
            double fScaleX = 1.0;
            double fScaleY = 1.0;
            double fRotateAngle = 0;
            switch (m_nMode)
            {
                case 0:
                    break;
                // Scale
                case 1:
                    // The scale is the cursor's distance from the anchor over the dragged edge's
                    // distance from the anchor. In mode 1 both denominators are negative, so
                    // dragging the top-left handle farther left and up gives a factor above 1.
                    fScaleX = (ptCurrentVal.x - m_ptReference.x) / (m_LeftBound - m_ptReference.x);
                    fScaleY = (ptCurrentVal.y - m_ptReference.y) / (m_TopBound - m_ptReference.y);
                    // Corner modes take the smaller factor for both axes, which keeps the aspect
                    // ratio. With anchor (0,2), right 10, top 8 and cursor (20,11), mode 3 gives 2
                    // and 1.5, then both become 1.5.
                    fScaleX = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    fScaleY = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    break;
                case 2:
                    fScaleX = 1.0;//图形X轴不发生任何变化，依旧保留原始状态，可以理解为独立的坐标系变换；
                    // Edge handles scale one axis only; the other factor stays 1.
                    fScaleY = (ptCurrentVal.y - m_ptReference.y) / (m_TopBound - m_ptReference.y);
                    break;
                case 3:
                    fScaleX = (ptCurrentVal.x - m_ptReference.x) / (m_RightBound - m_ptReference.x);
                    fScaleY = (ptCurrentVal.y - m_ptReference.y) / (m_TopBound - m_ptReference.y);
                    fScaleX = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    fScaleY = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    break;
                case 4:
                    fScaleX = (ptCurrentVal.x - m_ptReference.x) / (m_LeftBound - m_ptReference.x);
                    fScaleY = 1.0;//图形y轴不发生任何变化，依旧保留原始状态，可以理解为独立的坐标系变换；

                    break;
                case 5:
                    fScaleX = 1.0;
                    fScaleY = 1.0;

                    break;
                case 6:
                    fScaleX = (ptCurrentVal.x - m_ptReference.x) / (m_RightBound - m_ptReference.x);
                    fScaleY = 1.0;
                    break;
                case 7:
                    fScaleX = (ptCurrentVal.x - m_ptReference.x) / (m_LeftBound - m_ptReference.x);
                    fScaleY = (ptCurrentVal.y - m_ptReference.y) / (m_BottomBound - m_ptReference.y);
                    fScaleX = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    fScaleY = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    break;
                case 8:
                    fScaleX = 1.0;
                    fScaleY = (ptCurrentVal.y - m_ptReference.y) / (m_BottomBound - m_ptReference.y);
                    break;
                case 9:
                    fScaleX = (ptCurrentVal.x - m_ptReference.x) / (m_RightBound - m_ptReference.x);
                    fScaleY = (ptCurrentVal.y - m_ptReference.y) / (m_BottomBound - m_ptReference.y);
                    fScaleX = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    fScaleY = (fScaleX < fScaleY) ? fScaleX : fScaleY;
                    break;
                // proximity point
                // 线段上螟点编辑
                case 10:
                    fScaleX = 1.0;
                    fScaleY = 1.0;
                    break;
                // rotate
                case 11:
                    // Rotation uses the signed angle between anchor-to-start and anchor-to-cursor.
                    fRotateAngle = XY_Angle(m_ptReference, m_ptStart, m_ptCurrent);
                    break;
            }

            // Factors below 1e-5 fall back to 1.0. This includes zero and negative values from
            // dragging across the anchor, and minus infinity from a zero-width or zero-height box.
            // Factors above 10000, including plus infinity, fall back the same way.
            if (fScaleX < 1e-5 || fScaleX > 10000)
            {
                fScaleX = 1.0;
            }
            if (fScaleY < 1e-5 || fScaleY > 10000)
            {
                fScaleY = 1.0;
            }
            // Stored only for the getters; the shapes receive the local values below.
            m_fScaleX = fScaleX;
            m_fScaleY = fScaleY;
            m_fRotateAngle = fRotateAngle;
            #region 变化模式，多个地方调用，所以，代码重复
            if (m_nMode == EditPointNo.HMNE_MOVE)
            {
                // The offset runs from the anchor chosen at Edit_Start to the cursor, so it is the
                // total move, not the step since the last call.
                double fDeltaX = m_ptCurrent.x - m_ptReference.x;
                double fDeltaY = m_ptCurrent.y - m_ptReference.y;
                foreach (LorderiaShape ety in m_lstEntities)
                {
                    ety.Edit_DoPan(fDeltaX, fDeltaY);
                }
                m_fDeltaX = fDeltaX;
                m_fDeltaY = fDeltaY;
            }//线段上螟点编辑
            else if (m_nMode == EditPointNo.HMNE_PIX)
            {
                double fDeltaX = m_ptCurrent.x - m_ptReference.x;
                double fDeltaY = m_ptCurrent.y - m_ptReference.y;
                // Only the current shape moves its proximity point, by the total offset from where
                // the cursor grabbed it.
                m_curEntity.Edit_DoProximityPoint(m_nProximityIndex, m_ptReference, fDeltaX, fDeltaY);
            }
            else if (m_nMode == EditPointNo.HMNE_RO)//图形旋转
            {
                foreach (LorderiaShape ety in m_lstEntities)
                {
                    // All shapes rotate about the same box-centre pivot by the total angle.
                    ety.Edit_DoRotate(m_ptReference, m_fRotateAngle);
                }
            }
            else
            {
                foreach (LorderiaShape ety in m_lstEntities)
                {
                    // Every other mode scales all shapes about the shared anchor. Modes whose
                    // factors stay at 1 pass an identity scale.
                    ety.Edit_DoExtent(ref m_ptReference, fScaleX, fScaleY);
                }
            }
            #endregion
        }

        /// <summary>
        /// 求两个向量夹角角度
        /// </summary>
        /// <param name="o">原点</param>
        /// <param name="s">起始点</param>
        /// <param name="e">终止点</param>
        /// <returns></returns>
        private double XY_Angle(PointVal_t o, PointVal_t s, PointVal_t e)
        {
            // Magnitude comes from the angle between the two vectors and sign from a direction
            // test. Example: origin (0,0), start (0,1), end (1,0): y > 0 and z > x give sign -1,
            // the dot product is 0, and the result is -90.
            double cosfi = 1, fi = 0, dist1 = 0, dist2 = 0;
            double x = s.x - o.x;
            double y = s.y - o.y;
            double z = e.x - o.x;
            double w = e.y - o.y;
            // Fix direction
            if (y > 0)
            {
                if (z > x)
                    cosfi = -1.0;
                else
                    cosfi = 1.0;
            }
            else
            {
                if (z > x)
                    cosfi = 1.0;
                else
                    cosfi = -1.0;
            }
            // normalize the vector
            fi = x*z + y*w;
            dist1 = (x*x + y*y)*(z*z + w*w);
            // The normalised dot product is the cosine of the angle. Values at or beyond ±1 from
            // rounding are handled before Acos, giving 0 or ±180.
            fi /= Math.Sqrt(dist1);
            if (fi >= 1.0)
                return 0.0;
            else if (fi <= -1.0) // when round error is big
                return cosfi * 180.0;
            
            // Acos gives an angle in [0, π], converted to degrees below.
            dist2 = Math.Acos(fi);
            if (180.0 * dist2 / Math.PI < 180.0)
            {
                return cosfi * 180.0 * dist2 / Math.PI;
            }
            else
            {
                return cosfi * (360.0 - 180.0 * dist2 / Math.PI);
            }
        }
        /// <summary>
        /// 结束编辑操作
        /// </summary>
        /// <param name="ptCurrentVal">实际点</param>
        public void DoExtent_End(PointVal_t ptCurrentVal)
        {
            // The release point gets one last Edit_Proc, so shapes match where the cursor stopped
            // before Edit_End commits them.
            m_ptCurrent = ptCurrentVal;
            Edit_Proc(ptCurrentVal);
            m_ptEditEnd = m_ptCurrent;
            foreach (LorderiaShape ety in m_lstEntities)
            {
                ety.Edit_End();
            }
            // The bounds are rebuilt from the new geometry so handles and later hit tests follow
            // the edited shapes.
            RefreshBounds();
            //
            HM_BLL_Action.Action_Base newAction;
            // A pending rotation record is pushed first and also clears the general record, so at
            // most one action is added per edit. A move creates neither record, so it adds none.
            if (newAction_Rotate != null)
            {
                newAction_Rotate.SetNewState(this.m_lstEntities);
                newAction = this.newAction_Rotate;
                // ref arguments must match the parameter type exactly, hence the Action_Base local
                // in place of the field.
                m_view.GetActionManager().AddAction(ref newAction);
                newAction_Rotate = null;
                m_Action_EditEx = null;
            }
            if (m_Action_EditEx != null)
            {
                m_Action_EditEx.SetNewState(this.m_lstEntities);
                newAction = this.m_Action_EditEx;
                m_view.GetActionManager().AddAction(ref newAction);
                m_Action_EditEx = null;
                newAction_Rotate = null;
            }
            //
            m_nLastMode = m_nMode;
            // -1 marks that no edit is active; the finished mode has already been kept in
            // m_nLastMode.
            m_nMode = -1;
            // Releases the image lock taken by Edit_Start. Ending through the mirror or paste
            // variants leaves any such lock in place.
            m_view.UnlockCurrectImage();
        }
        /// <summary>
        /// 粘贴结束操作
        /// </summary>
        /// <param name="ptCurrentVal"></param>
        public void DoExtent_EndForPaste(PointVal_t ptCurrentVal)
        {
            // Same finish as DoExtent_End, but no undo action is pushed and the view image is not
            // unlocked.
            m_ptCurrent = ptCurrentVal;
            Edit_Proc(ptCurrentVal);
            m_ptEditEnd = m_ptCurrent;
            foreach (LorderiaShape ety in m_lstEntities)
            {
                ety.Edit_End();
            }
            RefreshBounds();
            //
            m_nLastMode = m_nMode;
            m_nMode = -1;
        }
        /// <summary>
        /// 镜像结束操作
        /// </summary>
        /// <param name="ptCurrentVal"></param>
        public void DoExtent_End_For_Mirror(PointVal_t ptCurrentVal)
        {
            // Same finish as DoExtent_End, but no undo action is pushed and the view image is not
            // unlocked.
            m_ptCurrent = ptCurrentVal;
            Edit_Proc(ptCurrentVal);
            m_ptEditEnd = m_ptCurrent;
            foreach (LorderiaShape ety in m_lstEntities)
            {
                ety.Edit_End();
            }
            RefreshBounds();
            //
            m_nLastMode = m_nMode;
            m_nMode = -1;
        }
        /// <summary>
        /// 撤销、重做操作
        /// </summary>
        public void UnReDo_RefreshState()
        {
            // After undo or redo changes shapes from outside, the bounds are rebuilt and any
            // active mode is cleared; m_nLastMode is kept.
            RefreshBounds();
            m_nMode = -1;
        }
        #endregion
        #region 显示部分
        /// <summary>
        ///  显示外圈
        /// </summary>
        /// <param name="g"></param>
        private void DrawExtents(Graphics g)
        {
            //
            if (GetSelectedEntityCountEx() <= 0)
            {
                // Nothing is drawn for an empty selection.
                return;
            }
            double fLeftBound = m_LeftBound;
            double fRightBound = m_RightBound;
            double fTopBound = m_TopBound;
            double fBottomBound = m_BottomBound;

            //
            double fCenterX = (fLeftBound + fRightBound) / 2;
            // The centre is where the cross for the whole-selection handle is drawn.
            double fCenterY = (fTopBound + fBottomBound) / 2;
 
                //绘制综合变换点
                try
                {
                    // Each handle is an 8-pixel square centred on its point. Corners are offset 10
                    // pixels in both axes from the box, and edge midpoints only across their edge,
                    // matching HitControlPoint's 10-pixel gap.
                    int fPointSize = 4;
                    float fExtent = 10;
                    float fPixelY, fPixelX;

                    //画图时候的笔画
                    Brush DarwBrush = new SolidBrush(Rectangle_Pen.Color);
                    // right + top
                    fPixelX = m_view.GetPixelFromValueX(fRightBound) + fExtent;
                    fPixelY = m_view.GetPixelFromValueY(fTopBound) - fExtent;
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // right + middle
                    fPixelX = m_view.GetPixelFromValueX(fRightBound) + fExtent;
                    fPixelY = m_view.GetPixelFromValueY((fTopBound + fBottomBound) / 2);
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // right + bottom
                    fPixelX = m_view.GetPixelFromValueX(fRightBound) + fExtent;
                    fPixelY = m_view.GetPixelFromValueY(fBottomBound) + fExtent;
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // middle + top
                    fPixelX = m_view.GetPixelFromValueX((fRightBound + fLeftBound) / 2);
                    fPixelY = m_view.GetPixelFromValueY(fTopBound) - fExtent;
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // middle + bottom
                    fPixelX = m_view.GetPixelFromValueX((fRightBound + fLeftBound) / 2);
                    fPixelY = m_view.GetPixelFromValueY(fBottomBound) + fExtent;
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // left + top
                    fPixelX = m_view.GetPixelFromValueX(fLeftBound) - fExtent;
                    fPixelY = m_view.GetPixelFromValueY(fTopBound) - fExtent;
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // left + middle
                    fPixelX = m_view.GetPixelFromValueX(fLeftBound) - fExtent;
                    fPixelY = m_view.GetPixelFromValueY((fTopBound + fBottomBound) / 2);
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    // left + bottom
                    fPixelX = m_view.GetPixelFromValueX(fLeftBound) - fExtent;
                    fPixelY = m_view.GetPixelFromValueY(fBottomBound) + fExtent;
                    g.FillRectangle(DarwBrush, fPixelX - fPointSize, fPixelY - fPointSize, fPointSize * 2, fPointSize * 2);
                    //middle X
                    fPixelX = m_view.GetPixelFromValueX(fCenterX);
                    fPixelY = m_view.GetPixelFromValueY(fCenterY);
                    // Two 2-pixel diagonals form an X at the box centre.
                    g.DrawLine(new Pen(DarwBrush, 2), fPixelX - fPointSize, fPixelY + fPointSize, fPixelX + fPointSize, fPixelY - fPointSize);
                    g.DrawLine(new Pen(DarwBrush, 2), fPixelX - fPointSize, fPixelY - fPointSize, fPixelX + fPointSize, fPixelY + fPointSize);//中点变换模式
                }
                catch (System.Exception)
                {
                }
         
        }
        /// <summary>
        /// 绘制实体选择虚框
        /// </summary>
        /// <param name="g"></param>
        public void DrawSelection(Graphics g)
        {
            //
            if (m_lstEntities.Count <= 0)
            {
                // With nothing selected only the editing list is drawn, and no handles.
                DrawEditingEntities(g);
                return;
            }
            
            if (m_lstEntities.Count == 1)                //only one entity selected
            {   //获取例表中的对象进行绘图

                LorderiaShape ety = null;
                for (int i = 0; i < m_lstEntities.Count; i++)
                {
                    // The list holds exactly one shape here, so the loop leaves ety pointing at
                    // it.
                    ety = m_lstEntities[i];
                }
                // A rotated ellipse, image, text or block gets its handles drawn in its own
                // rotated frame. The box is rotated about the shape's location point in pixels.
                if (Math.Abs(ety.ShapeAngle - 0) > 1.0E-08 &&
                    (
                    ety.ShapeType == LorderiaShapeType.ELLIPSE ||
                    ety.ShapeType == LorderiaShapeType.Image ||
                    ety.ShapeType == LorderiaShapeType.Text ||
                    ety.ShapeType == LorderiaShapeType.Text ||
                    ety.ShapeType == LorderiaShapeType.Block
                    )
                  )
                {
                    //角度转换为绝对角度
                    double fAngle = ety.GetShapeAngle();
                    //转换坐标
                    LORDERIAPointEx Center = ety.GetLocationPoint();
                    temp_Center.X = (float)m_view.GetPixelFromValueX((Center.X));
                    temp_Center.Y = (float)m_view.GetPixelFromValueY((Center.Y));
                    // The graphics transform is rotated by minus the shape angle about the pivot
                    // for the handles, then rotated back by the same angle afterwards.
                    DrawSelection_X.RotateAt((-1) * (float)fAngle, temp_Center, MatrixOrder.Append);
                    g.Transform = DrawSelection_X;
                    //
                    if (ety.ShapeType != LorderiaShapeType.UNKNOWN 
                        && ety.ShapeType != LorderiaShapeType.UNKNOWN 
                        && ety.ShapeType != LorderiaShapeType.Dot
                        ) 
                    {
                        // Handles are skipped for UNKNOWN and Dot shapes.
                        DrawExtents(g);
                   }
                    DrawSelection_X.RotateAt((float)fAngle, temp_Center, MatrixOrder.Append);
                    g.Transform = DrawSelection_X;
                }
                else
                {
                    //过滤实体类型
                if (ety.ShapeType != LorderiaShapeType.UNKNOWN
                    && ety.ShapeType != LorderiaShapeType.UNKNOWN
                    && ety.ShapeType != LorderiaShapeType.Dot
                    )
                    {
                        // An unrotated or other-typed single shape gets axis-aligned handles
                        // unless it is UNKNOWN or Dot.
                        DrawExtents(g);
                    }
                }
            }
            else                                        // more than one entity selected
            {
                LorderiaShape ety = null;
                bool bEnableDrawExtents = false;
                //图形集合
                for (int i = 0; i < m_lstEntities.Count; i++)
                {
                    ety = m_lstEntities[i];
                    //过滤实体类型
                    if (ety.ShapeType != LorderiaShapeType.UNKNOWN
                        && ety.ShapeType != LorderiaShapeType.UNKNOWN
                        && ety.ShapeType != LorderiaShapeType.Dot
                        )
                    {
                        // For a multi-shape selection, one shape that is neither UNKNOWN nor Dot
                        // is enough to draw the shared handles; the loop still visits every shape.
                        bEnableDrawExtents = true;
                    }
                }
                if (bEnableDrawExtents == true)
                {
                    // The handles frame the combined bounds of the whole selection, not each
                    // shape.
                    DrawExtents(g);
                }
            }
            //绘制当前编辑图形列表
            DrawEditingEntities(g);
        }
        /// <summary>
        /// 绘制选择示意
        /// </summary>
        /// <param name="g"></param>
        public void DrawSleectionForPaste(Graphics g)
        {
            // A paste preview draws only the editing list, with no selection handles.
            DrawPasteEntities(g);
        }
        /// <summary>
        /// 显示粘贴的实体
        /// </summary>
        /// <param name="g"></param>
        public void DrawPasteEntities(Graphics g)
        {
            // Draws the editing list, not the copy list, in the same way as DrawEditingEntities,
            // forcing PlotFinished on each shape.
            for (int i = 0; i < m_lstEditingEntity.Count; i++)
            {
                m_lstEditingEntity[i].PlotFinished = true;
                m_lstEditingEntity[i].Draw(g);
            }
        }

		#endregion
    }   // end of class HM_SelectionManager
}   // end of namespace
