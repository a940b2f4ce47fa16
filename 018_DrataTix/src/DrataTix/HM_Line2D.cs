/*
 * Represents a two-point line entity on a zoomable drawing view and carries it through interactive
 * plotting, editing, hit testing, serialization and export to script text, plot files, a 3D model
 * point list and UDM binary instructions. Mouse handlers branch on the view's EditMode and fill
 * the start and end points on successive clicks. Editing follows a Start, Do, End order:
 * Edit_Start snapshots the endpoints into t_pointStart and t_pointEnd, and the pan, scale, rotate
 * and proximity-point steps recompute from that snapshot, so repeated drag updates replace rather
 * than add to each other. A parallel set of Vision snapshots, deltas and angle lets Edit_End
 * rebuild StartPoint_Vision and EndPoint_Vision from the edited points. changeMarkDirection, the
 * PLT writer and the 3D export take their point order from bMarkDirection, and the UDM generators
 * use nUDMIndex as a once-per-pass flag before resetting it to -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.Serialization;
using System.Drawing;
using System.IO;
using System.Globalization;

using LORDERIAZoomCtrl = Lorderia.Framework.Shapes;
using PointVal_t = LORDERIA.ObjectLibrary.PointVal_t;
using LorderiaPoint = Lorderia.Framework.Shapes.LorderiaPoint;

namespace DrataTix
{
	/// <summary>
	/// Serializable line shape whose four endpoint values, main and Vision, are written explicitly
	/// by GetObjectData and read back by the protected constructor under matching keys.
	/// </summary>
	[Serializable]
	public class HM_Line2D : LORDERIAZoomCtrl.LorderiaLine, I_HM_EntityCommon
	{
		#region 变量
		/// <summary>
		/// View that supplies EditMode, value-to-pixel conversion and the tolerance fError;
		/// drawing, cursor hit tests and the mouse handlers dereference it, so it must be set
		/// before they run.
		/// </summary>
		UserControl_ZoomView m_view;
		bool IsEdit=false;
		/// <summary>
		/// Set through setCtrlPressDown; while true, the second insert click and the rubber-band
		/// preview snap the end point onto a horizontal or vertical line through the start point.
		/// </summary>
		bool bCtrlPressDown;

        /// <summary>
        /// Snapshot of the endpoints taken by Edit_Start and PointEditStart; pan, scale, rotate and
        /// point-drag steps compute from it, so each call replaces the previous offset instead of
        /// adding to it.
        /// </summary>
        System.Drawing.PointF t_pointStart = new System.Drawing.PointF(0, 0);
        System.Drawing.PointF t_pointEnd = new System.Drawing.PointF(0, 0);
        LORDERIA.ObjectLibrary.LORDERIAPointEx temp_lowerLeftPt = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
        LORDERIA.ObjectLibrary.LORDERIAPointEx temp_EndPt = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
        /// <summary>
        /// Written by the LineLength getter and read by its setter as the current length.
        /// </summary>
        [Category("Line2D End"), Description("End Y")]
        double lineLength;

		#region 2012.12.28 加入 for 支持任意平面上作图
        /// <summary>
        /// Vision snapshot filled by Edit_Start_Vision and refreshed by Edit_End_vision;
        /// Edit_DoPan_Vision and Edit_DoRotate_Vision compute the main points from it.
        /// </summary>
        System.Drawing.PointF tempVision_StartPt = new System.Drawing.PointF(0, 0);
        System.Drawing.PointF tempVision_EndPt = new System.Drawing.PointF(0, 0);
        System.Drawing.PointF tempVision_DoPanEndPt = new System.Drawing.PointF(0, 0);
		/// <summary>
		/// Last pan deltas, angle and reference recorded by the Vision edit methods; Edit_End
		/// subtracts the deltas and rotates back by the angle to rebuild the Vision points. Until a
		/// Vision pan runs, the deltas are zero and the subtraction leaves the points as they are.
		/// </summary>
		double dDeltaX_Vision = 0.0;
		double dDeltaY_Vision = 0.0;
		double dAngle_Vision = 0.0;
        LORDERIA.ObjectLibrary.PointVal_t ptReference_Vision = new PointVal_t();
        #endregion

		/// <summary>
		/// Loop head offset and packet index saved when UDMGenBin opens a repeat loop; they live in
		/// fields, so the closing tail or jump can still use them on a call where the head is not
		/// generated again.
		/// </summary>
		uint noffset = 0;
		byte Addr = 0;

        /// <summary>
        /// Reusable buffers for IsCursorOnEntity that hold the pixel positions of the endpoints and
        /// the cursor; every call overwrites them.
        /// </summary>
        LORDERIA.ObjectLibrary.LORDERIAPointEx start = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
        LORDERIA.ObjectLibrary.LORDERIAPointEx end = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
        LORDERIA.ObjectLibrary.PointVal_t ptCursor1 = new LORDERIA.ObjectLibrary.PointVal_t();

        #endregion
		#region 构造函数
		/// <summary>
		/// A new line starts with entity type Line and a LineManipulator; the view is kept for all
		/// coordinate conversion.
		/// </summary>
		public HM_Line2D(UserControl_ZoomView _view)
		{
			this.m_view = _view;
			this.entityType =  LORDERIAZoomCtrl.LorderiaShapeType.Line;

			this.Manipulator = new LORDERIAZoomCtrl.Manipulator.LineManipulator();
		}
		/// <summary>
		/// The serialization constructor leaves m_view unset, so a deserialized line needs this
		/// call before it draws or handles mouse input.
		/// </summary>
		public void SetView(ref UserControl_ZoomView _view)
		{
			m_view = _view;
		}
		/// <summary>
		/// Reads the four points under the same keys GetObjectData writes; renaming a key on only
		/// one side breaks deserialization.
		/// </summary>
		protected HM_Line2D(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			base.StartPoint = (LorderiaPoint)info.GetValue("StartPoint", typeof(LorderiaPoint));
			base.EndPoint   = (LorderiaPoint)info.GetValue("EndPoint", typeof(LorderiaPoint));
			base.StartPoint_Vision = (LorderiaPoint)info.GetValue("StartPoint_Vision", typeof(LorderiaPoint));
			base.EndPoint_Vision   = (LorderiaPoint)info.GetValue("EndPoint_Vision", typeof(LorderiaPoint));
		}
		#endregion

		#region I_HM_EntityCommon 用于支持 Undo 功能
		/// <summary>
		/// Undo restore: casts the snapshot made by HM_GetObjectParam back and lets it write its
		/// values into this line; any other object type throws InvalidCastException.
		/// </summary>
		public override void HM_SetObjectParam(object theParam)
		{
			HM_Property_Line2D param = (HM_Property_Line2D)theParam;
			param.RestoreParam(this);
		}
		/// <summary>
		/// Undo capture: wraps the current state in a new HM_Property_Line2D that HM_SetObjectParam
		/// can later restore.
		/// </summary>
		public override object HM_GetObjectParam()
		{
			return new HM_Property_Line2D(this);
		}
		public void HM_GenerateShape( SerializationInfo info, StreamingContext context)
		{

		}
		
		public override void HM_SetObjectData(ref LORDERIAZoomCtrl.LorderiaShape theDummyShape)
		{
		}
		/// <summary>
		/// Writes the main and Vision endpoints before the base fields; the keys must match the
		/// serialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("StartPoint",StartPoint);
			info.AddValue("EndPoint",EndPoint);
			info.AddValue("StartPoint_Vision",StartPoint_Vision);
			info.AddValue("EndPoint_Vision",EndPoint_Vision);
			base.GetObjectData(info,context);
		}
		#endregion

		#region for plot
		public override LORDERIAZoomCtrl.LorderiaShape Clone()
		{
			// Points are cloned so the copy does not share LorderiaPoint instances with this line.
			HM_Line2D newItem = new HM_Line2D(this.m_view);
			// The base copies the shared entity fields first, and the assignments below then set
			// the line-specific data on the copy.
			base.CopyEntityFields(newItem);

			newItem.entityType		= this.entityType;
			newItem.StartPoint		= StartPoint.Clone();
			newItem.EndPoint		= EndPoint.Clone();
			newItem.ColorRGB		= this.ColorRGB;
			newItem.StartPoint_Vision		= StartPoint_Vision.Clone();
			newItem.EndPoint_Vision			= EndPoint_Vision.Clone();

			// These go through the property setters onto the already cloned points, so they write
			// the same coordinates a second time.
			newItem.StartX = this.StartX;
			newItem.StartY = this.StartY;
			newItem.EndX   = this.EndX;
			newItem.EndY   = this.EndY;

			return newItem;
		}
		/// <summary>
		/// 绘图状态鼠标左键按下
		/// </summary>
		public override bool OnLButtonDown(int nMouseClickCounter,LORDERIA.ObjectLibrary.PointVal_t ptVal)
		{
			// Only Insert mode acts. Click 0 fixes the start point, click 1 fixes the end point
			// and completes the line, and the return value tells the caller whether plotting has
			// finished; every other mode returns false.
			switch(m_view.EditMode)
			{
				case EEditMode.Default://视图模式
					break;
				case EEditMode.Insert://图元插入模式
					if(m_bPlotFinished == false)
					{
						if(nMouseClickCounter==0)
						{
                            m_bPlotFinished = false;
							this.StartPoint = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
							this.StartPoint_Vision = new LorderiaPoint((float)ptVal.x,(float)ptVal.y);
                            return m_bPlotFinished;
						}
						if(nMouseClickCounter==1)
						{
							// The Ctrl snap keeps the dominant axis. With start (0,0), a click at
							// (5,2) has |5| > |2|, so y becomes 0 and the end is (5,0). A click at
							// (1,4) gets x = 0 and ends at (0,4). A tie counts as vertical.
							if(bCtrlPressDown==true)
							{
								if(Math.Abs(ptVal.x-this.StartPoint.X) > Math.Abs(ptVal.y-this.StartPoint.Y))
								{
									ptVal.y = this.StartPoint.Y;
								}else
								{
									ptVal.x = this.StartPoint.X;
								}
							}

							// Main and Vision end points get separate new objects from the same
							// click, so they start out identical.
							this.EndPoint   = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
							this.EndPoint_Vision   = new LorderiaPoint((float)ptVal.x, (float)ptVal.y);
							m_bPlotFinished = true;
							return this.m_bPlotFinished;
						}
					}
					return false;
				case EEditMode.Move://图元平移
                    return false;
				case EEditMode.Zoom://图元缩放
                    return false;
			}
			return false;
		}
		public override bool OnLButtonUp(int nMouseClickCounter,LORDERIA.ObjectLibrary.PointVal_t ptVal)
		{
			// Returns true in every mode; in Move mode, the release that follows the first click
			// marks plotting finished.
			switch(m_view.EditMode)
			{
				case EEditMode.Default://视图模式
					break;
				case EEditMode.Insert://图元插入模式
					break;
				case EEditMode.Move://图元平移
					if(1 == nMouseClickCounter)
					{
						m_bPlotFinished = true;
					}
					break;
			}
			return true;
		}

		public override bool OnRButtonDown(int nMouseClickCounter,LORDERIA.ObjectLibrary.PointVal_t ptVal)
		{
			switch(m_view.EditMode)
			{
				case EEditMode.Default://视图模式
					break;
				case EEditMode.Insert://图元插入模式
					// A right click finishes an unfinished insert only after more than two clicks.
					if(m_bPlotFinished == false && nMouseClickCounter >2)
					{
						m_bPlotFinished = true;
                        return m_bPlotFinished;
					}
					break;
			}
			return false;
		}
		public void setCtrlPressDown(bool _bCtrlPressDown)
		{
			bCtrlPressDown = _bCtrlPressDown;
		}
		/// <summary>
		/// During Insert the points are updated in place: the start while no click has happened,
		/// the end after the first click, which gives the rubber-band preview. The branch returns
		/// m_bPlotFinished, which is false there.
		/// </summary>
		public override bool OnMouseMove(int nMouseClickCounter,LORDERIA.ObjectLibrary.PointVal_t ptVal)
		{
			switch(m_view.EditMode)
			{
				case EEditMode.Default://视图模式
					break;
				case EEditMode.Insert://图元插入模式
					if(m_bPlotFinished == false)
					{
						if(nMouseClickCounter==0)
						{
							this.StartPoint.X = (float)ptVal.x;
							this.StartPoint.Y = (float)ptVal.y;
							this.StartPoint_Vision.X = (float)ptVal.x;
							this.StartPoint_Vision.Y = (float)ptVal.y;
						}else if(nMouseClickCounter==1)
						{
							// Same dominant-axis snap as OnLButtonDown, so the preview matches
							// where the second click will place the end.
							if(bCtrlPressDown==true)
							{
								if(Math.Abs(ptVal.x-this.StartPoint.X) > Math.Abs(ptVal.y-this.StartPoint.Y))
								{
									ptVal.y = this.StartPoint.Y;
								}else
								{
									ptVal.x = this.StartPoint.X;
								}
							}

							this.EndPoint.X   = (float)ptVal.x;
							this.EndPoint.Y   = (float)ptVal.y;
							this.EndPoint_Vision.X   = (float)ptVal.x;
							this.EndPoint_Vision.Y   = (float)ptVal.y;
						}
                        return m_bPlotFinished;
					}
					break;
				case EEditMode.Move://图元平移
					if(nMouseClickCounter>0)
					{
					}
					break;
				case EEditMode.Zoom://图元缩放
					if(nMouseClickCounter>0)
					{
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Preview drawing with a fixed blue pen in pixel coordinates; exceptions from conversion
		/// or drawing are caught and dropped so painting continues.
		/// </summary>
		public override void Draw_Temp(Graphics g)
		{
			try
			{
				g.DrawLine(Pens.Blue,m_view.GetPixelFromValueX(StartPoint.X),m_view.GetPixelFromValueY(StartPoint.Y),
					m_view.GetPixelFromValueX(EndPoint.X),m_view.GetPixelFromValueY(EndPoint.Y));
			}catch(Exception ex)
			{
			}
		}
		/// <summary>
		/// Final drawing uses the entity's DrawPenColor instead of blue, with the same
		/// catch-and-continue handling.
		/// </summary>
		public override void Draw_Final(Graphics g)
		{
			try
			{
				g.DrawLine(DrawPenColor,m_view.GetPixelFromValueX(StartPoint.X),m_view.GetPixelFromValueY(StartPoint.Y),
					m_view.GetPixelFromValueX(EndPoint.X),m_view.GetPixelFromValueY(EndPoint.Y));
			}catch(Exception ex)
			{
			}

		}


        public override void DrawControlPoints(Graphics g)
        {
            // n is the half-size in pixels, so each endpoint gets a 4×4 outlined square centred on
            // it; an endpoint at pixel (100,50) draws from (98,48).
            int n = 2;

            float x1 = m_view.GetPixelFromValueX(StartPoint.X);
            float y1 = m_view.GetPixelFromValueY(StartPoint.Y);
            g.DrawRectangle(DrawPenColor, x1 - n, y1 - n, n * 2, n * 2);

            x1 = m_view.GetPixelFromValueX(EndPoint.X);
            y1 = m_view.GetPixelFromValueY(EndPoint.Y);
            g.DrawRectangle(DrawPenColor, x1 - n, y1 - n, n * 2, n * 2);

            if (selectPointList != null)
            {
                if(selectPointList.Count >0)
                {
                    // AddSelectControlPoints adds indices in ascending order, so the last entry is
                    // the largest. An entry of 2 or more is not a point of this line, and the
                    // selection is dropped.
                    if(selectPointList[selectPointList.Count-1]<2)
                    {
                        // Selected endpoints are filled black over the outline: index 0 is the
                        // start and index 1 is the end.
                        foreach(int nIndex in selectPointList)
                        {
                            if(nIndex == 0)
                            {
                                x1 = m_view.GetPixelFromValueX(StartPoint.X);
                                y1 = m_view.GetPixelFromValueY(StartPoint.Y);
                                g.FillRectangle(Brushes.Black, x1 - n, y1 - n, n* 2, n* 2);
                            }

                            if (nIndex == 1)
                            {
                                x1 = m_view.GetPixelFromValueX(EndPoint.X);
                                y1 = m_view.GetPixelFromValueY(EndPoint.Y);
                                g.FillRectangle(Brushes.Black, x1 - n, y1 - n, n * 2, n * 2);
                            }
                        }
                    }else
                    {
                        this.selectPointList = null;
                    }

                }
            }
        }

        public override void DrawProximityPoints(Graphics g)
        {
            // Collects the endpoint positions in value units, converts them to pixels through the
            // view and lets the base draw the markers.
            System.Collections.ArrayList proximityList = new System.Collections.ArrayList();
             
            proximityList = ADDProximityPoint(proximityList);
            System.Collections.ArrayList m_proximityList = m_view.ToPixelFFromValue_LORDERIAPointEX(ref proximityList);
            base.DrawProximityPoints(g,ref m_proximityList);
        }

        public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
        {
            LORDERIA.ObjectLibrary.LORDERIAPointEx selectPoint = new LORDERIA.ObjectLibrary.LORDERIAPointEx((this.EndPoint.X + this.StartPoint.X) / 2f, (this.EndPoint.Y + this.StartPoint.Y) / 2f);
            LORDERIA.ObjectLibrary.LORDERIAPointEx point1 =new LORDERIA.ObjectLibrary.LORDERIAPointEx(this.EndPoint.X, this.EndPoint.Y);
            LORDERIA.ObjectLibrary.LORDERIAPointEx point2 =new LORDERIA.ObjectLibrary.LORDERIAPointEx(this.StartPoint.X, this.StartPoint.Y);
            // Appends the start and then the end; that order yields the proximity indices 0 and 1
            // that Edit_DoProximityPoint maps to the start and end point.
            proximityList.Add(point2);
            proximityList.Add(point1);
            return proximityList;
        }

        #region 编辑图元
        public override int Edit_Start()
        {
            // Snapshots both endpoints before an edit; call it before Edit_DoPan, Edit_DoExtent,
            // Edit_DoRotate or Edit_DoProximityPoint, because those read the snapshot.
            t_pointStart.X = StartPoint.X;
            t_pointStart.Y = StartPoint.Y;
            t_pointEnd.X = EndPoint.X;
            t_pointEnd.Y = EndPoint.Y;
            base.Edit_Start();
            return 0;
        }
        /// <summary>
        /// 平移图元
        /// </summary>
        /// <param name="fDeltaX">X 方向平移量 (mm)</param>
        /// <param name="fDeltaY">Y 方向平移量 (mm)</param>
        /// <returns></returns>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            StartPoint.X = t_pointStart.X + (float)fDeltaX;
            StartPoint.Y = t_pointStart.Y + (float)fDeltaY;
            EndPoint.X = t_pointEnd.X + (float)fDeltaX;
            EndPoint.Y = t_pointEnd.Y + (float)fDeltaY;


            return 0;
        }
        /// <summary>
        /// 缩放图元
        /// </summary>
        /// <param name="ptRefrence">缩放参考点</param>
        /// <param name="fScaleX">X方向缩放参数</param>
        /// <param name="fScaleY">Y方向缩放参数</param>
        /// <returns></returns>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Scales each coordinate's distance from the reference point: reference (0,0),
            // snapshot start (2,3) and scales 2 and 1 give (4,3). A scale of 0 collapses that axis
            // onto the reference.
            StartPoint.X = (float)(ptRefrence.x + (t_pointStart.X - ptRefrence.x) * fScaleX);
            StartPoint.Y = (float)(ptRefrence.y + (t_pointStart.Y - ptRefrence.y) * fScaleY);
            EndPoint.X = (float)(ptRefrence.x + (t_pointEnd.X - ptRefrence.x) * fScaleX);
            EndPoint.Y = (float)(ptRefrence.y + (t_pointEnd.Y - ptRefrence.y) * fScaleY);
            return 0;
        }
        /// <summary>
        /// 旋转图元
        /// </summary>
        /// <param name="ptReference">旋转参考点</param>
        /// <param name="angle">旋转角度 (弧度)</param>
        /// <returns></returns>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            // Both endpoints rotate from their snapshot positions about ptReference, wrapped in
            // the base rotate start and end calls.
            base.Edit_DoRotate_Start(ptReference, fAngle);
            
            base.Edit_DoRotate_LorderiaPoint(this.StartPoint, t_pointStart, ptReference, fAngle);
            base.Edit_DoRotate_LorderiaPoint(this.EndPoint, t_pointEnd, ptReference, fAngle);
            base.Edit_DoRotate_End();

            return 0;
        }

        public override int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference,double fDeltaX,double fDeltaY)
        {
            // Moves only the endpoint picked by the proximity index, starting from its snapshot;
            // any index other than 0 or 1 changes nothing.
            switch (nProximityPoint)
            {
                case 0:
                    StartPoint.X = t_pointStart.X + (float)fDeltaX;
                    StartPoint.Y = t_pointStart.Y + (float)fDeltaY;
                    break;
                case 1:
                    EndPoint.X = t_pointEnd.X + (float)fDeltaX;
                    EndPoint.Y = t_pointEnd.Y + (float)fDeltaY;
                    break;
            }
            return 0;
        }
        public override int Edit_End()
        {
            #region 重新组织相应的位置数据
            // Rebuilds the Vision points from the edited points by taking out the last Vision pan
            // and then rotating by the negated Vision angle about the Vision reference.
            StartPoint_Vision.X = StartPoint.X - (float)dDeltaX_Vision;
            StartPoint_Vision.Y = StartPoint.Y - (float)dDeltaY_Vision;
            EndPoint_Vision.X = EndPoint.X - (float)dDeltaX_Vision;
            EndPoint_Vision.Y = EndPoint.Y - (float)dDeltaY_Vision;

			// The current value is passed as its own origin, so each point rotates about
			// ptReference_Vision from where the subtraction left it.
			base.Edit_DoRotate_LorderiaPoint(this.StartPoint_Vision, new System.Drawing.PointF(StartPoint_Vision.X, StartPoint_Vision.Y), ptReference_Vision, -dAngle_Vision);
			base.Edit_DoRotate_LorderiaPoint(this.EndPoint_Vision, new System.Drawing.PointF(EndPoint_Vision.X, EndPoint_Vision.Y), ptReference_Vision, -dAngle_Vision);
            #endregion
            base.Edit_End();
            return 0;
        }
        public override int Edit_DoFlip_Y()
        {
            // Mirrors across the X axis by negating Y about zero, not about the line's centre:
            // (2,3)-(4,5) becomes (2,-3)-(4,-5).
            StartPoint.Y = StartPoint.Y * (-1);
            EndPoint.Y = EndPoint.Y * (-1);
            base.Edit_DoFlip_Y();
            return 0;
        }
        public override int Edit_DoFlip_X()
        {
            // Mirrors across the Y axis by negating X about zero: (2,3) becomes (-2,3).
            StartPoint.X = StartPoint.X * (-1);
            EndPoint.X = EndPoint.X * (-1);
            base.Edit_DoFlip_X();
            return 0;
        }
        /// <summary>
        /// 实现水平镜像转换
        /// </summary>
        /// <returns>如果成功返回0，否则返回-1</returns>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            // Mirrors about the vertical line x = point.x using x' = 2·point.x − x: with point.x =
            // 5, x = 3 becomes 7. Y is left untouched.
            StartPoint.X = (float)(StartPoint.X * (-1) + 2 * point.x);
            EndPoint.X = (float)(EndPoint.X * (-1) + 2 * point.x);
            return 0;
        }/// <summary>
        /// 垂直镜像转换
        /// </summary>
        /// <returns>如果成功返回0，否则返回-1</returns>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            // Mirrors about y = point.y the same way: with point.y = 1, y = 4 becomes -2.
            StartPoint.Y = (float)(StartPoint.Y * (-1) + 2 * point.y);
            EndPoint.Y = (float)(EndPoint.Y * (-1) + 2 * point.y);

            return 0;
        }
        #endregion

        #region 旋转操作
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            // Runs a complete Start, DoRotate, End cycle, so a single call rotates the line about
            // ptReference and also rebuilds the Vision points.
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }
        #endregion

        #region 顶点编辑
        public override bool MouseOnControlPoint(PointF mouseDownPos)
        {
            if (selectPointList != null)
            {
                if (selectPointList.Count > 0)
                {
                    if (selectPointList[selectPointList.Count - 1] < 2)
                    {
                        // Hit test for a selected endpoint: mouseDownPos is compared in value
                        // units against a radius of 3 pixels converted by the view, so the pick
                        // distance follows the zoom.
                        double r = m_view.Unit_pixel_to_mm(3);
                        foreach (int nIndex in selectPointList)
                        {
                           // Index 0 tests the start point; index 1 switches to the end point.
                           LorderiaPoint m_startPoint = StartPoint;
                           if (nIndex == 1)
                           { 
                               m_startPoint = EndPoint;
                            }
                            float dx = mouseDownPos.X - m_startPoint.X;
                            float dy = mouseDownPos.Y - m_startPoint.Y;

                            float d = (float)Math.Sqrt(dx * dx + dy * dy);
                            if (d <= r)
                                return true;
                        }
                    }
                    else
                        this.selectPointList = null;

                }
            }
            return false;
        }
        public override bool AddPointEdit (PointF mousePos)
        {
            // Tests whether the mouse lies near the segment in pixel space: both endpoints and the
            // mouse are converted to pixels, and the dis_ptoline distance is compared with the
            // view's fError.
            PointF m_startPoint = m_view.GetPixelFFromValue(mousePos);
            double x0 = m_view.GetPixelFromValueX(StartPoint.X);
            double y0 = m_view.GetPixelFromValueY(StartPoint.Y);
            double x1 = m_view.GetPixelFromValueX(EndPoint.X);
            double y1 = m_view.GetPixelFromValueY(EndPoint.Y);
            double distance = dis_ptoline(x0, y0, x1, y1, m_startPoint.X, m_startPoint.Y);
            if (distance < m_view.fError)
            {
                return true;
            }
            return false;
        }
        public override bool AddSelectControlPoints(PointF leftUp, PointF rightDown)
        {
            // Rebuilds selectPointList from a box in value units in which leftUp has the larger Y.
            // A point is taken when its X lies between the two X values and its Y between
            // rightDown.Y and leftUp.Y, edges included; no hit sets the list to null and returns
            // false.
            this.selectPointList = new List<int>();
            List<LorderiaPoint> BoundPoints = new List<LorderiaPoint>();
            BoundPoints.Add(StartPoint);
            BoundPoints.Add(EndPoint);
            for(int i=0; i<BoundPoints.Count; i++)
            {
                if(BoundPoints[i].X >= leftUp.X && BoundPoints[i].X <= rightDown.X &&
                    BoundPoints[i].Y >=rightDown.Y && BoundPoints[i].Y <=leftUp.Y)
                {
                    selectPointList.Add(i);
                }
            }
            if(selectPointList.Count == 0)
            {
                selectPointList =null;
                return false;
            }
            return true;
        }

        public override void PointEditStart()
        {
            // Snapshots the endpoints for point dragging only when the selection belongs to this
            // line; otherwise the selection is cleared.
            if (selectPointList != null)
            {
                if (selectPointList.Count > 0)
                {
                    if (selectPointList[selectPointList.Count - 1] < 2)
                    {
                        t_pointStart.X = StartPoint.X;
                        t_pointStart.Y = StartPoint.Y;
                        t_pointEnd.X = EndPoint.X;
                        t_pointEnd.Y = EndPoint.Y;
                        base.PointEditStart();
                    }
                    else
                        this.selectPointList = null;

                }
            }
        }
        public override void PointEditPan(float fDeltaX,float fDeltaY)
        {
            // Moves each selected endpoint from its PointEditStart snapshot by the given offset,
            // so repeated calls during a drag replace the previous offset.
            if (selectPointList != null)
            {
                if (selectPointList.Count > 0)
                {
                    if (selectPointList[selectPointList.Count - 1] < 2)
                    {
                        foreach (int nIndex in selectPointList)
                        {
                            if (nIndex == 0)
                            {
                                StartPoint.X = t_pointStart.X + fDeltaX;
                                StartPoint.Y = t_pointStart.Y + fDeltaY;
                            }
                            if (nIndex == 1)
                            {
                                EndPoint.X = t_pointEnd.X + fDeltaX;
                                EndPoint.Y = t_pointEnd.Y + fDeltaY;
                            }
                        }
                    }
                    else
                        this.selectPointList = null;

                }
            }
        }
        public override void PointEditEnd()
        {
            // Calls the base end step only while a non-empty selection exists.
            if (selectPointList != null)
            {
                if (selectPointList.Count > 0)
                {
                    base.PointEditEnd();
                }
            }
        }

        #endregion

        #region 编辑图元（Vision）
        public override int Edit_Start_Vision()
        {
			// Stores the Vision points as the starting positions for a Vision pan or rotation;
			// unlike Edit_Start, this does not call the base.
			tempVision_StartPt.X = StartPoint_Vision.X;
			tempVision_StartPt.Y = StartPoint_Vision.Y;
			tempVision_EndPt.X = EndPoint_Vision.X;
			tempVision_EndPt.Y = EndPoint_Vision.Y;
            return 0;
        }
        /// <summary>
        /// 平移图元
        /// </summary>
        /// <param name="fDeltaX">X 方向平移量 (mm)</param>
        /// <param name="fDeltaY">Y 方向平移量 (mm)</param>
        /// <returns></returns>
        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {
            // Writes the main points from the Vision snapshot plus the offset, and records the
            // offset so Edit_End can take it back out when rebuilding the Vision points.
            StartPoint.X = tempVision_StartPt.X + (float)fDeltaX;
            StartPoint.Y = tempVision_StartPt.Y + (float)fDeltaY;
            EndPoint.X = tempVision_EndPt.X + (float)fDeltaX;
            EndPoint.Y = tempVision_EndPt.Y + (float)fDeltaY;
            dDeltaX_Vision = fDeltaX;
            dDeltaY_Vision = fDeltaY;
            return 0;
        }
        /// <summary>
        /// 旋转图元
        /// </summary>
        /// <param name="ptReference">旋转参考点</param>
        /// <param name="angle">旋转角度 (弧度)</param>
        /// <returns></returns>
		public override int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)
        {
			// Rotates the main points from the Vision snapshot, then saves the angle and reference
			// so Edit_End can apply the inverse rotation.
			base.Edit_DoRotate_Start(ptReference, fAngle);
			
			base.Edit_DoRotate_LorderiaPoint(this.StartPoint, tempVision_StartPt, ptReference, fAngle);
			base.Edit_DoRotate_LorderiaPoint(this.EndPoint, tempVision_EndPt, ptReference, fAngle);
			base.Edit_DoRotate_End();

			dAngle_Vision = fAngle;
			ptReference_Vision.x = ptReference.x;
			ptReference_Vision.y = ptReference.y;
			return 0;
        }
        public override int Edit_End_vision()
        {
            #region 重新组织相应的位置数据
            // Makes the current main points the new Vision snapshot, so a following Vision pan or
            // rotation starts from the result of this one.
            tempVision_StartPt.X = StartPoint.X;
            tempVision_StartPt.Y = StartPoint.Y;
            tempVision_EndPt.X = EndPoint.X;
            tempVision_EndPt.Y = EndPoint.Y;

            #endregion
            base.Edit_End();
            return 0;
        }
        #endregion

        public override void GenScript(ref StringBuilder strScript)
        {
            // Appends one command of the form line2d sx,sy,sz,ex,ey,ez; plus CRLF, always start
            // before end, with six decimals each. Under a culture using a period decimal
            // separator, start (1,2,0) and end (3,4,0) give line2d
            // 1.000000,2.000000,0.000000,3.000000,4.000000,0.000000;.
            string script = "line2d ";
            script = script + this.StartPoint.X.ToString("F6");
            script = script + ",";
            script = script + this.StartPoint.Y.ToString("F6");
            script = script + ",";
            script = script + this.StartPoint.Z.ToString("F6");
            script = script + ",";
            script = script + this.EndPoint.X.ToString("F6");
            script = script + ",";
            script = script + this.EndPoint.Y.ToString("F6");
            script = script + ",";
            script = script + this.EndPoint.Z.ToString("F6");
            script = script + ";\r\n";
            strScript.Append(script);
        }

        private void changeMarkDirection(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Emits the segment to the UDM generator in marking order: start to end for
            // LeftToRight, otherwise end to start.
            LORDERIA.ObjectLibrary.PointVal_t start = new LORDERIA.ObjectLibrary.PointVal_t();
            start.x = StartPoint.X;
            start.y = StartPoint.Y;
            LORDERIA.ObjectLibrary.PointVal_t end = new LORDERIA.ObjectLibrary.PointVal_t();
            end.x = EndPoint.X;
            end.y = EndPoint.Y;

            if (this.bMarkDirection == LORDERIAZoomCtrl.LorderiaShapeMarkDirection.LeftToRight)
            {
                theUDM.Gen_Line2D(start, end);
            }
            else
            {
                theUDM.Gen_Line2D(end, start);
            }
        }
       
        /// <summary>
        /// 从图元对象产生二进制指令并加入到theUDM中,nRepeatCount为重复次数,6475未生成循环指令
        /// </summary>
        public override int UDMGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            //判断是否循环
            if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                // nUDMIndex acts as a once flag: the loop head and the geometry are generated only
                // while it is 0, and it is set to -1 afterwards.
                if (0 == nUDMIndex)
                {
                    // The loop head returns an offset, and the generator's current packet index is
                    // captured into Addr; both stay in fields for the tail.
                    uint loop = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    noffset = (uint)theUDM.Gen_RecycleHead(loop, (byte)ETLUDMDataPacketType.Recycle);
                    Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                    changeMarkDirection(ref theUDM);
                }
                nUDMIndex = -1;
                // Up to 10000 repeats are closed with a recycle tail; larger counts end with a
                // jump back to the head offset instead of a counted tail.
                if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount <= 10000)
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                else//大于10000 已达到循环上限，只能曲线救国，不能单纯循环
                    theUDM.Gen_Jmp(noffset);
            }
            else
            {
                // Without repetition only the segment is generated, still guarded by the once
                // flag.
                if (0 == nUDMIndex)
                {
                    changeMarkDirection(ref theUDM);
                }
                nUDMIndex = -1;
            }


            // Both indices are reset whichever branch ran, so a further call emits no geometry
            // until nUDMIndex is set back to 0.
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        public override int UDMGroupGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Group variant: no loop handling, only the once-guarded segment and the index reset.
            if (0 == nUDMIndex)
            {
                changeMarkDirection(ref theUDM);
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        public override int UDMGenBinFlyMode(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Fly-mode variant without the once flag: with more than one repeat, the segment sits
            // between a recycle head and a tail that takes the head's offset, with no 10000
            // branch.
            if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                uint offset = 0;
                uint loopCount = (uint)this.MarkParameters.m_LaserPropritesStruct.m_repeatCount;//总循环次数
                offset = (uint)theUDM.Gen_RecycleHead(loopCount, (byte)ETLUDMDataPacketType.Recycle);
                changeMarkDirection(ref theUDM);
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, offset);

            }
            else
            {
                changeMarkDirection(ref theUDM);
            }
            return 1;
        }

        public override int UDMGenBinGroupFlyMode(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Fly-mode group variant that emits only the segment in marking order.
            changeMarkDirection(ref theUDM);
            return 1;
        }
        
        /// <summary>
        /// 修改Fly参数后，同步更新当其镶嵌属性的角度，重心改变角度不改变。
        /// </summary>
        /// <param name="dAngle">绕重心旋转的角度</param>
        public override int AlterFlyMarkAngle(double dAngle)
        {
            #region 重含起点和终点
            // Rotates the line by dAngle about the centre of its extents; extents (0,0)-(4,2) give
            // the reference (2,1). If FindExtents fails, Edit_Start and Edit_End still run but
            // nothing is rotated.
            this.Edit_Start();
            LORDERIA.ObjectLibrary.LORDERIAPointEx ptMinExtents = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
            LORDERIA.ObjectLibrary.LORDERIAPointEx ptMaxExtents = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
            if (FindExtents(ptMinExtents, ptMaxExtents))
            {
                LORDERIA.ObjectLibrary.PointVal_t ptReference = new LORDERIA.ObjectLibrary.PointVal_t((ptMinExtents.X + ptMaxExtents.X)/2, (ptMaxExtents.Y + ptMinExtents.Y)/2);
                this.Edit_DoRotate(ptReference, dAngle); 
            }
            this.Edit_End();
            #endregion
            return 0;
        }
       
        #region 作图模拟
        public override void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        {

        }
        #endregion

        #region 辅助分析
        public override bool IsCursorOnEntity(LORDERIA.ObjectLibrary.PointVal_t ptCursor)
        {
            // Converts the endpoints and the cursor to pixels before calling IsPointAtLine, so the
            // test runs in pixel space.
            start.X = m_view.GetPixelFromValueX(StartPoint.X);
            start.Y = m_view.GetPixelFromValueY(StartPoint.Y);
            end.X = m_view.GetPixelFromValueX(EndPoint.X);
            end.Y = m_view.GetPixelFromValueY(EndPoint.Y);
            ptCursor1.x = m_view.GetPixelFromValueX(ptCursor.x);
            ptCursor1.y = m_view.GetPixelFromValueY(ptCursor.y);
            return IsPointAtLine(start, end, ptCursor1);
        }

        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            //如果满足以下三个条件中的任何一个，则表示相交或在矩形内部
            double px = StartPoint.X;
            // The line meets the rectangle when either endpoint lies inside it, edges included,
            // with Top ≤ y ≤ Bottom, or when RSIntersection reports a crossing with its edges.
            double py = StartPoint.Y;
            double px1 = EndPoint.X;
            double py1 = EndPoint.Y;

            if ((px >= rect.Left && px <= rect.Right && py <= rect.Bottom && py >= rect.Top)
                    || (px1 >= rect.Left && px1 <= rect.Right && py1 <= rect.Bottom && py1 >= rect.Top))
                return true;
            //直线与矩形的四条线相交
            else if (RSIntersection(rect, StartPoint, EndPoint))
                return true;
            return false;
        }
        #endregion
        //增加全局参数
        public void writeRootParameter(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            int mm = theUDM.GetDataSegmentLength();
            {
                // Appends three signed-byte instructions, 0, 17 and 0, inside one
                // Transact_AddIns_Begin and Commit pair; nBias starts at 0 and is passed by
                // reference to each call.
                theUDM.Transact_AddIns_Begin();
                int nBias = 0;
                theUDM.Transact_AddIns_s8(0, ref nBias); //复位命令
                theUDM.Transact_AddIns_s8(17, ref nBias);      //摆镜长线补偿
                theUDM.Transact_AddIns_s8(0, ref nBias);  //备用
                theUDM.Transact_AddIns_Commit();
            }
        }

        public override string GetPropertyType()
        {
            // Type tag that CompareShapeEquals uses to reject other shape kinds before casting.
            return "Line";
        }

        public override string GetShapeName()
        {
            // Returns the resource text alone for a null or empty ShapeName; otherwise returns
            // ShapeName, an underscore and that text.
            if (this.ShapeName != null && this.ShapeName != "")
            {
                return this.ShapeName + "_" + ZoomCtrlResource._18;
            }
            return ZoomCtrlResource._18;
        }
		/// <summary>
		/// 求左边边界  left = x
		/// </summary>
		public override double GetLeft() { return 0; }
		/// <summary>
		/// 求右边边界；right =x
		/// </summary>
		public override double GetRight() { return 0; }
		/// <summary>
		/// 求水平中线；hmcenter =x
		/// </summary>
		public override double GetHCenter() { return GetLeft() + (GetRight() - GetLeft()) / 2; }
		/// <summary>
		/// 求顶边边界；top =y
		/// </summary>
		public override double GetTop() { return 0; }
		/// <summary>
		///  求底边边界；bottom=y 
		/// </summary>
		public override double GetBottom() { return 0; }
		/// <summary>
		/// 求垂直中线；hmcenter =y
		/// </summary>
		public override double GetVMiddle() { return GetBottom() + (GetTop() - GetBottom()) / 2; }
		/// <summary>
		/// 求图元的包络矩形
		/// </summary>
		public override System.Drawing.RectangleF BoundingRectangle()
		{
			// Uses GetLeft and GetBottom as the origin, with width right minus left and height top
			// minus bottom.
			return new System.Drawing.RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
		}


        #region 属性

        /// <summary>
        /// StartX to EndZ expose the endpoint coordinates as doubles, grouped by Category for a
        /// property grid; the setters cast to float, so values finer than float precision are
        /// rounded.
        /// </summary>
        [Category("Line2D Start")]
        [Description("Start X")]
        public double StartX
        {
            get { return StartPoint.X; }
            set { StartPoint.X = (float)value; }
        }

        [Category("Line2D Start")]
        [Description("Start Y")]
        public double StartY
        {
            get { return StartPoint.Y; }
            set { StartPoint.Y = (float)value; }
        }

        [Category("Line2D Start")]
        [Description("Start Z")]
        public double StartZ
        {
            get { return StartPoint.Z; }
            set { StartPoint.Z= (float)value; }
        }

        [Category("Line2D End")]
        [Description("End X")]
        public double EndX
        {
            get { return EndPoint.X; }
            set { EndPoint.X = (float)value; }
        }

        [Category("Line2D End")]
        [Description("End Y")]
        public double EndY
        {
            get { return EndPoint.Y; }
            set { EndPoint.Y = (float)value; }
        }

        [Category("Line2D End")]
        [Description("End Z")]
        public double EndZ
        {
            get { return EndPoint.Z; }
            set { EndPoint.Z = (float)value; }
        }
        public double LineLength
        {
            get 
            {
                // Uses only the X and Y of the two endpoints and ignores Z; an offset of 3 and 4
                // gives a length of 5.
                lineLength = Math.Sqrt((double)((StartPoint.X - EndPoint.X) * (StartPoint.X - EndPoint.X) + (StartPoint.Y - EndPoint.Y) * (StartPoint.Y - EndPoint.Y)));
                return lineLength; 
            }
            set
            {
                // Scales the end along the start-to-end direction by value / lineLength, where
                // lineLength is what the getter last stored: a length of 5 set to 10 gives factor
                // 2 and moves end (3,4) from start (0,0) to (6,8). The start point stays put.
                double len = value / lineLength;
                EndPoint.X =(float)(StartPoint.X + (EndPoint.X - StartPoint.X) * len);
                EndPoint.Y = (float)(StartPoint.Y + (EndPoint.Y - StartPoint.Y) * len);
            }
        }

        #endregion

        #region 将工程转化为Plt的文件
        public override void ConventToPlt(StreamWriter sw)
        {
            string Info;
            // Writes one record with HPGL pen-up (PU) to the first point and pen-down (PD) to the
            // second, in marking order, with coordinates multiplied by 40 and formatted in the
            // invariant culture; a first point of (1.5,2) yields PU60,80;.
            if (this.bMarkDirection == LORDERIAZoomCtrl.LorderiaShapeMarkDirection.LeftToRight)
            {
                Info = "";
                Info = Info + "PU" + ((StartPoint.X) * 40).ToString(CultureInfo.InvariantCulture) + "," + ((StartPoint.Y)*40).ToString(CultureInfo.InvariantCulture) + ";";
                Info = Info + "PD" + ((EndPoint.X)*40) .ToString(CultureInfo.InvariantCulture) + "," + ((EndPoint.Y)*40).ToString(CultureInfo.InvariantCulture) + ";";
                sw.WriteLine(Info);
            }
            else
            {
                Info = "";
                Info = Info + "PU" + ((EndPoint.X)*40) .ToString(CultureInfo.InvariantCulture) + "," + ((EndPoint.Y)*40).ToString(CultureInfo.InvariantCulture) + ";";
                Info = Info + "PD" + ((StartPoint.X)*40) .ToString(CultureInfo.InvariantCulture) + "," + ((StartPoint.Y)*40).ToString(CultureInfo.InvariantCulture) + ";";
                sw.WriteLine(Info);

            }
        }
        #endregion

        /// <summary>
        /// 将一些重要数据传递给3D建模程序，进行建模与仿真
        /// </summary>
        public override System.Collections.Generic.List<PointF>Get2DdataTo3DModel()
        {
            List<PointF> pointlist = new List<PointF>();
            // Returns both endpoints as new PointF values in marking order.
            if (this.bMarkDirection == LORDERIAZoomCtrl.LorderiaShapeMarkDirection.LeftToRight)
            {
                pointlist.Add(new PointF(this.StartPoint.X, this.StartPoint.Y));
                pointlist.Add(new PointF(this.EndPoint.X, this.EndPoint.Y));
                return pointlist;
            }
            pointlist.Add(new PointF(this.EndPoint.X, this.EndPoint.Y));
            pointlist.Add(new PointF(this.StartPoint.X, this.StartPoint.Y));
            return pointlist;
        }

        /// <summary>
        /// 获取飞行画格式时第一段的起始点
        /// </summary>
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // First pen position in marking order: the start for LeftToRight, otherwise the end.
            if (this.bMarkDirection == LORDERIAZoomCtrl.LorderiaShapeMarkDirection.LeftToRight)
            {
                return StartPoint;
            }
            return EndPoint;
        }
       
        public override bool CompareShapeEquals(object obj)
        {
            // Equal only when the other shape has the same type tag, its start matches this start
            // and its end matches this end in X and Y; the same segment stored in reverse does not
            // count as equal.
            if (this.GetPropertyType() != ((LORDERIAZoomCtrl.LorderiaShape)obj).GetPropertyType())
                return false;
            HM_Line2D objLine = (HM_Line2D)obj;
            if (this.StartPoint.EqualXY(objLine.StartPoint) && this.EndPoint.EqualXY(objLine.EndPoint))
                return true;
            return false;
        }

        /// <summary>
        /// 刷新传递数据
        /// </summary>
        public override void RefreshDataFor3D()
        {
            base.RefreshDataFor3D();
        }
        /// <summary>
        /// 刷新图形包围盒，但是不改变图形坐标
        /// </summary>
        public override void RefreshBound()
        {
            // The view's bounds are refreshed before the base refresh.
            this.m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }
        /// <summary>
        /// 设置图形新的坐标
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {

            // Absolute mode shifts the end by the start's move before the start is overwritten,
            // which keeps the line's vector: start (1,1), end (4,5) and location (10,10) give end
            // (13,14). Relative mode adds the offset to all four coordinates.
            if (IsAbs)
            {
                this.EndX += m_locationX - this.StartX;
                this.EndY += m_locationY - this.StartY;
                this.StartX = m_locationX;
                this.StartY = m_locationY;
            }
            else
            {
                this.StartX += m_locationX;
                this.StartY += m_locationY;
                this.EndX += m_locationX;
                this.EndY += m_locationY;
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

		public override System.Collections.Generic.List<System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaPoint>> GetBoundaryPoints()
		{
			// One ring holding the two endpoint objects themselves, start first.
			List<List<LorderiaPoint>> allRing = new List<List<LorderiaPoint>>();
			List<LorderiaPoint> boundary = new List<LorderiaPoint>();
			boundary.Add(this.StartPoint);
			boundary.Add(this.EndPoint);
			allRing.Add(boundary);
			return allRing;
		}
		public override System.Collections.Generic.List<System.Collections.Generic.List<Lorderia.Framework.Shapes.LorderiaPoint>> GetShapePoints()
		{
			List<List<LorderiaPoint>> shapePoints = new List<List<LorderiaPoint>>();

			// bMarkOutLineFirst decides whether the outline ring or the hatch points come first;
			// each part is added only while its own flag is on.
			if (bMarkOutLineFirst)
			{
				if (this.OutLine)
					shapePoints.AddRange(GetBoundaryPoints());
				if (this.HatchLine)
					shapePoints.AddRange(this.GetHatchPoints());
			}
			else
			{
				if (this.HatchLine)
					shapePoints.AddRange(this.GetHatchPoints());
				if (this.OutLine)
					shapePoints.AddRange(GetBoundaryPoints());
			}
			return shapePoints;

		}
		#endregion
	}
}
