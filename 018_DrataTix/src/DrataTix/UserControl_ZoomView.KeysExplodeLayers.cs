/*
 * Handles the zoom view's keyboard shortcuts, the timer and IO insert tools, the gray-energy
 * editor that sends a table to the device, the explode command, moving the selection to another
 * layer and the choice of calibration marking style. Plain arrows are caught in ProcessCmdKey and
 * move by the full trimming step, while Ctrl shortcuts, including tenth-step Ctrl+arrow nudges,
 * arrive in the KeyDown handler. Explode runs in a fixed order: sort the selection, build the
 * replacements, take the originals off their layers, add and select the replacements, then record
 * both layer states in one Action_Group for undo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using CalvaLio;
using HM_BLL_Action;
using HM_Common;

using System.Collections;
using System.Threading;
using System.Runtime.Serialization;
using System.Security.Permissions;

using LORDERIA.ObjectLibrary;


using DrataTix.RasterImageEnergyProfileEditor;

using System.Web;
using System.Security;
using OblaTia.form;
using HM_CSComm;


namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        #region 菜单命令函数

        /// <summary>
        /// The switch is on e.KeyCode, which carries no modifier bits, and Ctrl, Shift and Alt are
        /// read from the event flags, so Ctrl+C arrives as case Keys.C with e.Control true.
        /// </summary>
        private void UserControl_ZoomView_KeyDown(object sender, KeyEventArgs e)
        {
            // The step is re-read on every key press, so Ctrl+Arrow nudges use the current system
            // setting of 0.1 × step.
            dTrimmingStep = GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep;
            #region 处于绘图状态
            // In insert mode only Esc and Ctrl are handled. Every other shortcut is ignored while
            // drawing.
            if (EEditMode.Insert == m_eEditMode)
            {
                //绘图状态下Esc键
                if (e.KeyCode == Keys.Escape)
                {
                    _processEscp();
                    Refresh();
                }
                #region 绘图时需要添加的动作
                if (e.KeyCode == Keys.ControlKey)
                {
                    // Holding Ctrl while drawing only sets bCtrlPressDown; in this file it is
                    // cleared only by the combined key code case further down.
                    this.bCtrlPressDown = true;
                }
                #endregion
                return;
            }
            #endregion
            #region 处于非绘图状态
            switch (e.KeyCode)
            {
                case Keys.A:
                    {
                        if (e.Control)
                        { 
                        #region 全选命令
                            this.SetTool_SelectAll(0);
                        #endregion
                            this.Refresh();
                        }

                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.B:
                    {
                        if (e.Control)
                        {
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.C:
                    {
                        if (e.Control)
                        {
                            #region 复制命令
                            this.SetTool_Copy();
                            #endregion
                            #region 刷新视口
                            this.Refresh();
                            #endregion
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.D:
                    {
                        if (e.Control)
                        {
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.E:
                    {
                        if (e.Control)
                        {
                            break;
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                            break;
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                            break;
                        }
                        break;
                        
                    
                    }
                case Keys.F:
                    {
                        if (e.Control)
                        {
                            SetTool_ResetCanvas();
                            #region 刷新视图
                            this.Refresh(); 
                            #endregion
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.G:
                    {
                        if (e.Control)
                        {
                            #region 刷新视图
                            #endregion
                            DoGroup();
                            Refresh();
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.H:
                    {
                        if (e.Control)
                        {
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        // H alone, with no modifier held, starts hatching through DoHatch(0); H
                        // with any modifier does nothing.
                        if (!e.Control && !e.Shift && !e.Alt)
                        {
                            this.DoHatch(0);
                        }
                        break;
                    }
                case Keys.I:
                    {
                        if (e.Control)
                        {
                            #region 刷新视图
                            #endregion
                            DoGroup();
                            Refresh();
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                // Ctrl+J and Ctrl+K both run the explode command.
                case Keys.J:
                case Keys.K:
                    {
                        //爆炸命令
                        if (e.Control)
                        {
                            // Ctrl+J or Ctrl+K runs Explode directly, without the waiting form
                            // that ExplodeShape shows.
                            Explode();
                            Refresh();
                        }
                        break;
                    }
                case Keys.L:
                    {
                        if (e.Control)
                        {
                            #region 刷新视图
                            DoCombina();
                            Refresh();
                            #endregion
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.M:
                    {
                        if (e.Control)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Shift)
                        {
                            #region 添加动作
                            #endregion
                        }
                        if (e.Alt)
                        {
                            #region 添加动作
                            #endregion
                        }
                        break;
                    }
                case Keys.N:
                    {
                        break;
                    }
                case Keys.O:
                    {
                        break;
                    }
                case Keys.P:
                    {
                        break;
                    }
                case Keys.Q:
                    {
                        break;
                    }
                case Keys.R:
                    {
                        break;
                    }
                case Keys.S:
                    {
                        break;
                    }
                case Keys.T:
                    {
                        break;
                    }
                case Keys.U:
                    {
                        if (e.Control)
                        {
                            #region 取消组合操作
                            // Ctrl+U reverses grouping through DoUnGroup and repaints.
                            DoUnGroup();
                            Refresh();
                            #endregion
                        }
                        break;
                    }
                case Keys.V:
                    {
                        if (e.Control)
                        {
                            #region 粘贴
                            this.SetTool_Paste();
                            #endregion
                            Refresh();
                        }
                        break;

                    }
                case Keys.W:
                    {
                        break;
                    }
                case Keys.X:
                    {
                        if (e.Control)
                        {
                            #region 剪切命令
                            this.SetTool_Cut();
                            #endregion
                            Refresh();
                        }
                        break;
                    }
                case Keys.Y:
                    {
                        break;
                    }
                case Keys.Z:
                    {
                        break;
                    }
                case Keys.OemMinus:
                    {
                        if (e.Control)
                        {
                            #region 缩小显示
                            // Each Ctrl+Minus or Ctrl+Plus press changes the zoom by 10 units in
                            // that direction.
                            int factor = -10;
                            SetZoomFactorInc(factor);
                            #endregion
                            Refresh();
                        }
                        break;
                    }
                case Keys.Oemplus:
                    {
                        if (e.Control)
                        {
                            #region 放大显示
                            int factor = 10;
                            SetZoomFactorInc(factor);
                            #endregion
                            Refresh();
                        }
                        break;
                    }
                case Keys.Oemcomma:
                    break;
                case Keys.ShiftKey:
                    break;
                case Keys.ControlKey:
                    // A Ctrl press outside drawing mode sets the same bCtrlPressDown flag as in
                    // insert mode.
                    bCtrlPressDown = true;
                    break;
                // This value is the Ctrl, Shift and left-button bits combined into one key code.
                // It clears the Ctrl-held flag.
                case Keys.LButton | Keys.ShiftKey | Keys.Control:
                    bCtrlPressDown = false;
                    break;
                case Keys.Up:
                    {
                        if (e.Control)
                        {
                            double x1 = 0.0;
                            // With a trimming step of 0.5, Ctrl+Up moves the selection 0.05 in
                            // positive Y, while a plain Up in ProcessCmdKey moves it 0.5.
                            double y1 = 0.1 * dTrimmingStep;
                            StepMove(x1, y1);
                            Refresh();
                            break;
                        }
                        else if (e.KeyCode == Keys.ShiftKey)
                        {
                            MessageBox.Show("e.shift!");
                            break;
                        }
                        else if (e.Alt)
                        {
                            MessageBox.Show("e.alt!");
                            break;
                        }
                        break;
                    }
                case Keys.Down:
                    {
                        if (e.Control)
                        {
                            double x1 = 0.0;
                            // Down passes a negative Y offset, the opposite sign to Up.
                            double y1 = -0.1 * dTrimmingStep;
                            StepMove(x1, y1);
                            Refresh();
                            break;
                        }
                        if (e.Shift)
                        {
                            {

                                break;
                            }
                        }
                        if (e.Alt)
                        {
                            {
                                break;
                            }
                        }
                        break;
                    }
                case Keys.Left:
                    {
                        if (e.Control)
                        {
                            double x1 = -0.1 * dTrimmingStep;
                            double y1 = 0.0;
                            StepMove(x1, y1);
                            Refresh();
                            break;
                        }
                        if (e.Shift)
                        {
                            {

                                break;
                            }
                        }
                        if (e.Alt)
                        {
                            {
                                break;
                            }
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        if (e.Control)
                        {
                            double x1 = 0.1 * dTrimmingStep;
                            double y1 = 0.0;
                            StepMove(x1, y1);
                            Refresh();
                            break;
                        }
                        if (e.Shift)
                        {
                            {

                                break;
                            }
                        }
                        if (e.Alt)
                        {
                            {
                                break;
                            }

                        }
                        break;
                    }
                default:
                    {
                        break;
                    }

            }
            #endregion
        }

        /// <summary>
        /// The timer, IO output and IO input tools all follow the same order: create an entity of
        /// their type into m_curEntity, run SetTool_InsertFinished(true), then turn their own
        /// toolbar button orange.
        /// </summary>
        public void SetTool_Timer()
        {
            m_curEntity = CreateHMObject(LorderiaShapeType.TalsaRa_Timer);
            SetTool_InsertFinished(true);
            buttonItem_Timer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        }

        public void SetTool_IO_Output()
        {
            m_curEntity = CreateHMObject(LorderiaShapeType.TalsaRa_IO_Output);
            SetTool_InsertFinished(true);
            buttonItem_IO_Output.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        }

        public void SetTool_IO_Input()
        {
            m_curEntity = CreateHMObject(LorderiaShapeType.TalsaRa_IO_Input);
            SetTool_InsertFinished(true);
            buttonItem_IO_Input.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        }

        private void buttonItem_Timer_Click(object sender, EventArgs e)
        {
            SetTool_Timer();
        }

        private void buttonItem_IO_Output_Click(object sender, EventArgs e)
        {
            SetTool_IO_Output();
        }

        private void buttonItem_IO_Input_Click(object sender, EventArgs e)
        {
            SetTool_IO_Input();
        }

        /// <summary>
        /// 系统权限管理
        /// </summary>
        /// <param name="right"></param>
        public void setAuthority(int right)
        {
            // Only right value 1 enables the toolbar. Any other value disables it.
            if (right == 1)
            {
                this.bar1.Enabled = true;
            }
            else
            {
                this.bar1.Enabled = false;
            }
        }

        /// <summary>
        /// 刷新边框
        /// </summary>

        public void ReFresh_ZoomViewBound()
        {
            m_SelectionManager.RefreshBounds();
        }

        /// <summary>
        /// 刷新所有的Zoom Ctrl 内容
        /// </summary>
        public void RefreshAllZoomView()
        {
            // Only repaints this control; nothing else is recomputed.
            Refresh();
        }

        public LorderiaShape Get_Current_Entity()
        {
            return m_SelectionManager.GetCurrentEntity();
        }

        public List<LorderiaShape> Get_Current_List()
        {
            return m_SelectionManager.GetSelectedEntityList();
        }

        private void _TimerTick()
        {
            // The timer only re-arms invalidation. The repaint itself happens elsewhere.
            m_bCanInvalidate = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            _TimerTick();
        }

        /// <summary>
        /// The parameter is the device manager that receives the finished table.
        /// </summary>
        public void PixelEnergyProfileEditor(HM_CSComm.clsDeviceManager m_clsDeviceManager)
        {
            // This runs only when exactly one shape is selected and that shape is an image. Any
            // other selection returns without opening the editor.
            if (m_SelectionManager.GetSelectedEntityCount() > 1 || m_SelectionManager.GetSelectedEntityCount() <= 0)
            {
                return;
            }
            // Only the first list entry is checked, which is enough because the count test above
            // allows exactly one.
            if (m_SelectionManager.GetSelectedEntityList()[0].ShapeType != LorderiaShapeType.Image)
            {
                return;
            }
            var m_Image = (HM_Image)m_SelectionManager.GetSelectedEntityList()[0];
            List<int> lstGrayValue = new List<int>();
            // Only the grey levels that actually occur in the image are collected. The editor is
            // seeded with these levels.
            m_Image.GetImageExsitGrayLevel(ref lstGrayValue, m_Image.ImageData);
            // The list is copied into an array because both the profile object and the editor take
            // int[].
            int[] m_arrUsedGrayValue = new int[lstGrayValue.Count];
            for (int i = 0; i < lstGrayValue.Count; i++)
            {
                m_arrUsedGrayValue[i] = lstGrayValue[i];
            }
            // The new profile supplies its own Y range and adjustment percent, and these are
            // passed straight back into the editor.
            BezierCurveEnergyProfileObject EnergyPro = new BezierCurveEnergyProfileObject(m_arrUsedGrayValue);
            float initVoltage = EnergyPro.initVoltage;
            float finalVoltage = EnergyPro.finalVoltage;
            float maxadjust = EnergyPro.InitEnergyAdjustInPercent;
            string label = ZoomCtrlResource._34;
            // The editor works on a clone of EnergyPro, so the result must be read from its
            // selectedEnergyProfile and not from EnergyPro.
            PixelEnergyProfileEditor pixelProfileEditor = new PixelEnergyProfileEditor(EnergyPro, m_arrUsedGrayValue, initVoltage, finalVoltage, maxadjust, label);
            // ShowDialog blocks until the editor closes; OK is the only result that leads to
            // sending a table.
            pixelProfileEditor.ShowDialog();
            if (pixelProfileEditor.DialogResult == DialogResult.OK)
            {
                float[] selectedGreyValues = pixelProfileEditor.selectedEnergyProfile.GetEnergyValues();
                // The table always has 256 entries, one per grey level 0..255, and
                // selectedGreyValues must hold at least 256 values or the loop throws.
                ushort[] m_selecedPowerCoefficient = new ushort[256];
                for (int i = 0; i < 256; i++)
                {
                    if (selectedGreyValues[i] > 1)
                    {
                        selectedGreyValues[i] = 1;
                    }
                    // Values above 1 are clamped first, so every entry maps into 0..1023. For
                    // example 0.5 gives 511 (511.5 truncated) and 1.3 is clamped to 1, giving
                    // 1023. Negative values are not clamped here.
                    m_selecedPowerCoefficient[i] = (ushort)(selectedGreyValues[i] * 1023.0f);
                }
                // The table is sent only while the marker connection reports Success. Otherwise
                // the edited profile is dropped without a message.
                if (CConnectionManager.MarkerConnectionState() == enumResult.HM_OK)
                {
                    // The 256-entry table is sent in one call, with index i holding the
                    // coefficient for gray level i.
                    m_clsDeviceManager.HM_SetGrayEnergyTable(m_selecedPowerCoefficient);
                }
                else
                {
                    return;
                }
            }
        }
        //爆炸实体
        private bool InsertExplodeShape(List<LorderiaShape> lstShapeExplode, ref List<LorderiaShape> lstShapeAfterExplode)
        {
            // An empty list counts as success, so Explode goes on with the other lists.
            if (lstShapeExplode.Count == 0)
            {
                return true;
            }

            // HM_Logo keeps its polylines itself rather than in the CBN data the framework's
            // exploder reads, so its pieces are taken from its own boundary.
            List<LorderiaShape> lstLogoPieces = new List<LorderiaShape>();
            foreach (HM_Logo logo in lstShapeExplode.FindAll(s => s is HM_Logo))
            {
                // Each boundary polyline of a logo becomes one LorderiaPolyline on the logo's
                // layer, with its points copied one by one.
                foreach (List<LorderiaPoint> polyline in logo.GetBoundaryPoints())
                {
                    LorderiaPolyline piece = new LorderiaPolyline();
                    piece.Vertices = polyline.ConvertAll(p => new LorderiaPoint(p.X, p.Y));
                    piece.LayerID = logo.LayerID;
                    lstLogoPieces.Add(piece);
                }
            }
            Lorderia.Framework.Algorithms.ShapeExplodeResult explodeResult = HatchUtil.GetExploderData(lstShapeExplode.FindAll(s => !(s is HM_Logo)));
            // Logo pieces are appended to the exploder's results, so the 300000 limit and the
            // conversion below treat them like any other polyline.
            lstLogoPieces.ForEach(explodeResult.ResultShapes.Add);

            // Above 300000 result shapes the explode is refused with a message, and the caller
            // returns before any shape is removed or added.
            if (explodeResult.ResultShapes.Count > 300000)
            {
                MessageBox.Show(ZoomCtrlResource._35);
                return false;
            }
            List<LorderiaShape> iEntityList = new List<LorderiaShape>();
            // Only Polyline and Line results are carried over; results of any other type do not
            // reach the output list.
            foreach (LorderiaShape iItem in explodeResult.ResultShapes)
            {
                //折线分解：将折线转换为线段节点
                if (iItem.entityType == LorderiaShapeType.Polyline)
                {
                    // Each polyline result becomes an HM_PolyLine2D bound to this view, on the
                    // layer of the piece it came from.
                    HM_PolyLine2D o = new HM_PolyLine2D(this);
                    o.Vertices = ((LorderiaPolyline)iItem).Vertices;
                    // The vertices are shared with the source polyline, not copied element by
                    // element, before they are turned into line nodes.
                    o.VerticesToLineNode();
                    o.LayerID = iItem.LayerID;
                    o.bDrawTempGraph = false;
                    iEntityList.Add(o);
                }
                //线段分解：复制为新的线段
                if (iItem.entityType == LorderiaShapeType.Line)
                {
                    LorderiaLine sourceLine = (LorderiaLine)iItem;
                    HM_Line2D er = new HM_Line2D(this);
                    // The end points are copied coordinate by coordinate, so the new HM_Line2D
                    // shares no point objects with the exploder's line.
                    er.StartPoint.X = sourceLine.StartPoint.X;
                    er.StartPoint.Y = sourceLine.StartPoint.Y;
                    er.EndPoint.X = sourceLine.EndPoint.X;
                    er.EndPoint.Y = sourceLine.EndPoint.Y;
                    er.LayerID = sourceLine.LayerID;
                    er.bDrawTempGraph = false;
                    iEntityList.Add(er);
                }
            }

            //以下判断操的目的在于防止插入时候数量太多掉电重启
            if (iEntityList.Count > 10000)
            {
                // More than 10000 pieces are packed into combines of 2000, so 12500 pieces become
                // six full combines and one of 500.
                ShapesToCombine(iEntityList, ref lstShapeAfterExplode, 2000);
            }
            else
            {
                lstShapeAfterExplode.AddRange(iEntityList);
            }

            iEntityList.Clear();
            return true;
        }


        //不能爆炸实体
        private void InsertCantExplodeShape(List<LorderiaShape> lstShapeDontExplode, ref List<LorderiaShape> lstShapeAfterExplode)
        {
            // An empty list returns at once and skips the flag pass at the end.
            if (lstShapeDontExplode.Count == 0)
            {
                return;
            }
            LorderiaShape c;
            foreach (LorderiaShape cItem in lstShapeDontExplode)
            {
                c = cItem;
                if (c.ShapeType == LorderiaShapeType.Combina)
                {
                    // Large combines are split into chunks of 5000 so that no single inserted
                    // combine holds more than that. Circle members are always added one by one.
                    if (((HM_Combina)c).OtherList.Count > 5000)
                    {
                        // A combine with 12000 members becomes combines of 5000, 5000 and 2000.
                        ShapesToCombine(((HM_Combina)c).OtherList, ref lstShapeAfterExplode, 5000);
                    }
                    else
                    {
                        lstShapeAfterExplode.AddRange(((HM_Combina)c).OtherList);
                    }
                    foreach (LorderiaShape eItem in ((HM_Combina)c).CircleList)
                    {
                        lstShapeAfterExplode.Add(eItem);
                    }
                }
                else
                {
                    // Any shape here that is not a combine, such as the hatch logo built in
                    // segmenteShape, is added whole.
                    lstShapeAfterExplode.Add(c);
                }
            }


            // This clears the temp-graph flag on every shape in the output list, including shapes
            // added by earlier steps.
            foreach (LorderiaShape cItem in lstShapeAfterExplode)
            {
                c = cItem;
                c.bDrawTempGraph = false;
            }
        }
        /// <summary>
        /// 将组合加入到大组合
        /// </summary>
        /// <param name="allExplodeShapeList">总组合</param>
        /// <param name="lstShapeAfterExplode">小组合</param>
        /// <param name="etyCount">指定个数</param>
        private void ShapesToCombine(List<LorderiaShape> allExplodeShapeList, ref List<LorderiaShape> lstShapeAfterExplode, int etyCount)
        {
            List<LorderiaShape> elist = new List<LorderiaShape>();
            int iCount = 0;
            foreach (LorderiaShape eShape in allExplodeShapeList)
            {
                // The first shape past a full chunk closes that chunk into a new HM_Combina and
                // starts the next; 25000 shapes with a size of 2000 close twelve full combines in
                // this loop.
                if (iCount < etyCount)
                {
                    elist.Add(eShape);
                    iCount++;
                }
                else
                {
                    iCount = 0;
                    //插入
                    HM_Combina combine = new HM_Combina(this);
                    combine.OtherList.AddRange(elist);//增加组合
                    lstShapeAfterExplode.Add(combine);
                    elist.Clear();
                    elist.Add(eShape);
                    iCount++;
                }
            }
            //插入
            HM_Combina ehc2 = new HM_Combina(this);
            ehc2.OtherList.AddRange(elist);//增加组合
            lstShapeAfterExplode.Add(ehc2);
            elist.Clear();
        }
        /// <summary>
        /// 爆炸命令等待窗口启动函数
        /// </summary>
        public void ExplodeShape()
        {
            // Ewf is given this view; ShowDialog blocks until the form closes, and the form is
            // disposed after that.
            ExplodeWaittingForm Ewf = new ExplodeWaittingForm(this);
            Ewf.ShowDialog();
            Ewf.Dispose();
        }
        /// <summary>
        /// 图像、线条、圆、圆弧、椭圆、椭圆弧、矩形属性转换成线、点、矩形属性  
        /// 默认操作
        /// </summary>
        public void Explode()
        {
            int Shapetype = 0;
            try
            {
                foreach (LorderiaShape element in m_SelectionManager.GetSelectedEntityList())
                {
                    // One IO output, IO input or timer anywhere in the selection stops the whole
                    // explode before anything changes.
                    Shapetype = (int)element.ShapeType;
                    //IO块、定时器块不允许爆炸
                    if (Shapetype == (int)LorderiaShapeType.TalsaRa_IO_Output ||
                      Shapetype == (int)LorderiaShapeType.TalsaRa_IO_Input ||
                      Shapetype == (int)LorderiaShapeType.TalsaRa_Timer)
                    {
                        return;
                    }
                }
                #region 添加动作
                // From here bExplodeEnd stays false on every early return and is set back to true
                // only at the end of a complete run.
                bExplodeEnd = false;//圆弧爆炸完成


                List<LorderiaShape> lstShapeDontExplode = new List<LorderiaShape>();//部分能够爆炸的实体，如组合和logo

                List<LorderiaShape> lstShapeAfterExplode = new List<LorderiaShape>();//爆炸后的实体

                List<LorderiaShape> lstCanotExplode = new List<LorderiaShape>();//根本不能爆炸的实体


                List<LorderiaShape> m_lstEntities = m_SelectionManager.GetSelectedEntityList();//要爆炸的实体
                // The layer list is read once and used later to take the original shapes off every
                // layer.
                IList<LorderiaLayer> _layer = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);//窗口操作响应群

                List<LorderiaShape> eShapeList = new List<LorderiaShape>();

                // An empty selection returns here, before the Action_Group exists, so no undo step
                // is recorded.
                if (m_lstEntities.Count == 0)
                {
                    return;
                }
                //爆炸动作开始 插入新创的图形
                List<LorderiaShape> list = new List<LorderiaShape>();

                // The old layer state is captured before any shape is removed, and the new state
                // after all are added. Undo depends on this order.
                Action_Group eActionGroup = new Action_Group(list);
                // The group is built around list while it is still empty; segmenteShape fills that
                // same list object below, and the same list is later announced as deleted.
                eActionGroup.m_bDrawEnable = false;
                eActionGroup.SetView(this);
                eActionGroup.SetOldState(m_core.Get_Layers());


                // The action group is told that the original shapes must be deleted, so undo and
                // redo also swap the old shapes for the new ones.
                eActionGroup.setNeedDeleteOldShapes(true); //需要删除老形状

                foreach (LorderiaShape eShape in m_lstEntities)
                {
                    // Every selected shape is deselected first; only the shapes handed to the
                    // exploder are marked selected again below.
                    eShape.bSelect = false;//爆炸后先全部不选择。
                }



                // Sorts the selection into three lists: shapes to explode, partly explodable
                // shapes (combines and the logo built from hatch data), and shapes kept as they
                // are. A combine goes into both of the first two lists.
                segmenteShape(m_lstEntities, ref list, ref lstShapeDontExplode, ref lstCanotExplode);

                foreach (LorderiaShape eShape in list)
                {
                    eShape.bSelect = true;
                }
                //插入可以删除的形状
                bool bIsSucceed = InsertExplodeShape(list, ref lstShapeAfterExplode);

                // The exploded pieces are already in lstShapeAfterExplode at this point, so the
                // combine members and hatch logo added next come after them.
                if (!bIsSucceed)
                {
                    return;
                }

                //插入可以不爆炸的形状
                InsertCantExplodeShape(lstShapeDontExplode, ref lstShapeAfterExplode);

                //插入完成
                ActionEventArgs eAction1 = new ActionEventArgs(list, EActionType.DeleteShape);//第一个发送参数
                // Listeners are told about the deletion before the shapes are taken off the
                // layers.
                m_ObjectAction.Invoke(this, eAction1);//删除原来的图形



                // Only shapes in list leave their layers. A hatched shape is in none of the three
                // lists, so it stays on its layer but drops out of the selection; shapes in
                // lstCanotExplode also stay where they are.
                foreach (LorderiaShape eShape in list)
                {
                    LorderiaShape _curEntity = eShape;
                    foreach (LorderiaLayer eTllayer in _layer)
                    {
                        if (eTllayer.ShapeList.Contains(_curEntity))
                        {
                            eTllayer.ShapeList.Remove(_curEntity);
                        }
                    }
                }



                // The selection is rebuilt from the new shapes only. Shapes that cannot be
                // exploded are reselected without being re-added to a layer.
                m_SelectionManager.SelectedEntityListClear();
                //逐个添加过程
                foreach (LorderiaShape eShape in lstShapeAfterExplode)
                {
                    LorderiaShape _curEntity = eShape;
                    _curEntity.bSelect = true;
                    // Each new shape is added to its own layer through _SetTool_ExplodeFinished
                    // and is also added to the selection bounds.
                    _SetTool_ExplodeFinished(_curEntity);//添加
                }
                foreach (LorderiaShape eShape in lstCanotExplode)
                {
                    LorderiaShape _curEntity = eShape;
                    _curEntity.bSelect = true;
                    m_SelectionManager.AddBoundSelectEntity(ref _curEntity);
                }

                eActionGroup.SetNewState(m_core.Get_Layers());
                ///////格式设定开始动作 通知Action增加
                Action_Base action = eActionGroup;
                action.m_bDrawEnable = false;
                action.SetView(this);
                // The action goes onto the undo stack only after the new state is captured, so one
                // undo reverts the whole explode.
                GetActionManager().AddAction(ref action);
                ActionEventArgs eAction2 = new ActionEventArgs(lstShapeAfterExplode, EActionType.AddShape);//第一个发送参数
                // Listeners hear of the added shapes only after those shapes are on their layers
                // and in the selection.
                m_ObjectAction.Invoke(this, eAction2);//增加

                PropertyEventArgs eAction3 = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);

                objectSelected.Invoke(this, eAction3);//选择但是左侧无变化。

                // The per-shape select notification is skipped for 10000 or more shapes, so the
                // device connection is not lost.
                if (lstShapeAfterExplode.Count < 10000)//这是为了防止删除时候设备掉线，因为阵列、块不重启只掉线
                {
                    ActionEventArgs eAction4 = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);//第一个发送参数
                    m_ObjectAction.Invoke(this, eAction4);//选择、增加信息。但是数目太多删除时候会导致掉线。

                }

                #endregion
                bExplodeEnd = true;
                m_SelectionManager.RefreshBounds();//重新刷新边界
                // Explode changes the shapes, so the current image lock is released afterwards.
                UnlockCurrectImage();//爆炸、剪切等会会引起图像解锁
                // Memory is cleared through GlobalManager once the large temporary lists are no
                // longer needed.
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception ee)
            {
                // Any exception during the run ends in this message box with the full exception
                // text.
                MessageBox.Show("Explode错误" + ee.ToString());
            }
        }

        /// <summary>
        /// 新建结束、创建结束、但是不存储，该函数专门供爆炸命令使用
        /// </summary>
        /// <param name="_curEntity">当前对象指针</param>
        private void _SetTool_ExplodeFinished(LorderiaShape _curEntity)
        {
            // The current layer is switched to each shape's own layer before the shape is added,
            // so after an explode the current layer is that of the last added shape.
            m_core.SetCurrentLayer(_curEntity.LayerID);
            m_core.AddNewEntity(ref _curEntity);
            m_SelectionManager.AddBoundSelectEntity(ref _curEntity);

        }
        /// <summary>
        /// Hatch data is checked first, so a shape with hatch data never reaches the type checks,
        /// whatever its type.
        /// </summary>
        private void segmenteShape(List<LorderiaShape> lstEntities, ref List<LorderiaShape> explodeShapeList, ref List<LorderiaShape> lstShapeDontExplode, ref List<LorderiaShape> lstCanotExplode)
        {
            List<List<LorderiaPoint>> ListLogoList = new List<List<LorderiaPoint>>();

            /***********************文件填充处理**************************/

            foreach (LorderiaShape eShape in lstEntities)
            {
                // A shape with hatch data contributes its hatch lines to one shared logo and loses
                // its hatch pattern. The outline of that shape is neither exploded nor kept.
                if (eShape.HatchPointData.Count > 0)
                {
                    // connectLines returns point lists built from the hatch points, and every list
                    // joins ListLogoList.
                    List<List<LorderiaPoint>> lt = eShape.connectLines(eShape.HatchPointData);
                    ListLogoList.AddRange(lt);
                    // Clearing hatchPatternList changes the original shape directly, before any
                    // other step of the explode.
                    eShape.hatchPatternList.Clear();
                }
                else
                {
                    //矢量图、边框可爆炸
                    if (eShape.ShapeType == LorderiaShapeType.Logo)
                    {
                        // Logo and UNKNOWN shapes go only to the exploder; any other type without
                        // hatch data is kept as it is.
                        explodeShapeList.Add(eShape);
                    }
                    else if (eShape.ShapeType == LorderiaShapeType.UNKNOWN)
                    {
                        explodeShapeList.Add(eShape);
                    }
                    else if (eShape.ShapeType == LorderiaShapeType.Combina)
                    {
                        explodeShapeList.Add(eShape);
                        lstShapeDontExplode.Add(eShape);
                    }
                    else
                    {
                        lstCanotExplode.Add(eShape);
                    }
                }
            }
            
            // All hatch lines from the whole selection go into a single new logo shape.
            if (ListLogoList.Count > 0)
            {
                // For example, two hatched rectangles give one logo that holds the hatch lines of
                // both.
                LorderiaShape eshapeLogo = new HM_Logo(this);
                ((HM_Logo)eshapeLogo).SetNewVertices(ListLogoList);
                eshapeLogo.PlotFinished = true;
                // The logo is not a combine, so InsertCantExplodeShape adds it whole and Explode
                // then adds it as a new shape.
                lstShapeDontExplode.Add(eshapeLogo);
            }

            /***********************文件填充处理 结束************************/


        }

        /// <summary>
        /// 方向键微调与快捷键处理
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Focus is taken here so that later key events reach this control.
            Select();
            Focus();
            // The step is re-read on every key press, so a change to the system parameter takes
            // effect at once.
            dTrimmingStep = GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep;
            // keyData carries modifier bits, so Ctrl+Right does not match Keys.Right here; the
            // Ctrl+arrow nudges are handled by the KeyDown cases.
            switch (keyData)
            {
                case Keys.Right:
                    {
                        // A plain arrow moves by the full trimming step, ten times the Ctrl+arrow
                        // nudge.
                        double x1 = 1.0 * dTrimmingStep;
                        double y1 = 0.0;
                        StepMove(x1, y1);
                        this.Refresh();
                        break;

                    }
                case Keys.Left:
                    {
                        double x1 = -1.0 * dTrimmingStep;
                        double y1 = 0.0;
                        StepMove(x1, y1);
                        this.Refresh();
                        break;
                    }
                case Keys.Up:
                    {
                        double x1 = 0.0;
                        double y1 = 1.0 * dTrimmingStep;
                        StepMove(x1, y1);
                        this.Refresh();
                        break;
                    }
                case Keys.Down:
                    {
                        double x1 = 0.0;
                        double y1 = -1.0 * dTrimmingStep;
                        StepMove(x1, y1);
                        this.Refresh();
                        break;
                    }
                case Keys.F10:
                    break;
                case Keys.F8:
                    break;
                case Keys.F2:
                    break;
                case Keys.F4:
                    break;
                case Keys.F7:
                    // F7 runs addPointFast; the other function keys listed here do nothing.
                    addPointFast();
                    break;
                case Keys.F3:
                    break;

            }
            // The base result is returned for every key, including the ones handled above, so this
            // method never marks a key as handled by itself.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void LayersettingFuntion()
        {
            // The dialog gets the layers and the document's layer list, and shapes are later
            // removed from the layers in that list.
            LayerSetting lsForm = new LayerSetting(m_core.Get_Layers());
            lsForm.layerlist = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            List<LorderiaShape> m_lstEntities = m_SelectionManager.m_lstEntities;
            List<LorderiaShape> shapelist = new List<LorderiaShape>();
            // shapelist is a new list holding the same shape objects as the selection, in the same
            // order.
            foreach (LorderiaShape eShape in m_lstEntities)
            {
                LorderiaShape _curEntity = eShape;
                shapelist.Add(_curEntity);
            }
            // The dialog opens only when something is selected. With an empty selection nothing
            // happens.
            if (m_lstEntities.Count > 0)
            {
                // The dialog is opened showing the current layer's name.
                lsForm.ShowLayerName(m_core.GetCurrentLayer().LayerName);
                if (lsForm.ShowDialog() == DialogResult.OK)
                {
                    ActionLayerSet alayset = new ActionLayerSet();
                    alayset.SetView(this);
                    // The old layer state is captured before any shape is taken off its layer.
                    alayset.SetOldState(m_core.Get_Layers());
                    foreach (LorderiaShape eShape in m_lstEntities)
                    {
                        {
                            LorderiaShape _curEntity = eShape;
                            foreach (LorderiaLayer eTllayer in lsForm.layerlist)
                            {
                                IList<LorderiaShape> elist = eTllayer.ShapeList;
                                int j = 0;
                                // Removing at j shifts the following element into slot j, and the
                                // loop then moves past it. It works here as long as an ID appears
                                // at most once in a layer.
                                for (j = 0; j < elist.Count; j++)
                                {
                                    // Shapes are matched by GetID, not by reference, and are
                                    // removed from every layer in the list.
                                    if (_curEntity.GetID() == elist[j].GetID())
                                    {
                                        elist.RemoveAt(j);
                                    }
                                }
                            }
                        }
                    }
                    // Deletion is announced with the selection list before that list is cleared.
                    // shapelist holds its own copy of the shapes, so it survives the clear and is
                    // used to re-add them.
                    ActionEventArgs eAction1 = new ActionEventArgs(m_lstEntities, EActionType.DeleteShape);//第一个发送参数
                    m_ObjectAction.Invoke(this, eAction1);//删除原来的图形
                    m_SelectionManager.SelectedEntityListClear();
                    m_SelectionManager.SelectedEntityListClear();
                    m_SelectionManager.ClearCopyEntityList();

                    // layername is read after the dialog closes with OK, and the loop below
                    // compares it with each layer's name.
                    string layername = lsForm.getlayername();//层名称对话框中获得
                    int i = 0;

                    // The shapes are moved only if a layer with the chosen name exists. They take
                    // that layer's colour and mark parameters and are set to follow the layer's
                    // settings.
                    for (i = 0; i < m_core.Get_Layers().Count; i++)
                    {
                        if (m_core.Get_Layers()[i].LayerName == layername)
                        {
                            // The chosen layer becomes the current layer and stays current after
                            // the dialog.
                            m_core.m_CurrentLayer = m_core.Get_Layers()[i];
                            foreach (LorderiaShape eShape in shapelist)
                            {
                                {
                                    LorderiaShape _curEntity = eShape;
                                    _curEntity.ColorRGB = m_core.GetCurrentLayer().ColorRGB;
                                    _curEntity.setParameters(m_core.m_CurrentLayer.MarkParameters);
                                    _curEntity.MarkParameter.m_bUseParentSetting = true;
                                    _curEntity.MarkParameter.m_bUseProfileSetting = m_core.GetCurrentLayer().MarkParameters.m_bUseProfileSetting;
                                    _curEntity.LayerID = m_core.GetCurrentLayer().LayerID;
                                    _curEntity.LayerName=m_core.GetCurrentLayer().LayerName;
                                    // AddShapes puts each shape on the chosen layer only after its
                                    // colour, parameters, layer ID and name have been set to match
                                    // that layer.
                                    m_core.m_CurrentLayer.AddShapes(_curEntity);

                                }
                            }
                            for (int j = 0; j < shapelist.Count; j++)
                            {
                                LorderiaShape _curEntity = shapelist[j];
                                // The moved shapes are selected again after they are added, and
                                // are then announced as added.
                                m_SelectionManager.AddSelectedEntity(ref _curEntity);
                            }
                            ActionEventArgs eAction = new ActionEventArgs(shapelist, EActionType.AddShape);
                            m_ObjectAction.Invoke(this, eAction);
                        }
                    }

                    // The new layer state is captured after the shapes are re-added, so undo
                    // restores their previous layers.
                    alayset.SetNewState(m_core.Get_Layers());
                    ///////格式设定开始动作 通知Action增加
                    Action_Base action = alayset;
                    action.SetView(this);
                    GetActionManager().AddAction(ref action);
                    ///////格式设定开始动作 通知Action增加
                    bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                    bool bAbleToUndo = m_ActionManager.IsAbleToUndo();
                    RedoUndoDisplayStateEventArgs eState = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                    m_ChangeRedoUndoDisplayState.Invoke(this, eState);
                }

            }

        }

        private void LayerSetting_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayersettingFuntion();
        }


        /// <summary>
        /// 获得图形属性
        /// </summary>
        /// <param name="m_CarlibateShapeList"></param>
        /// <param name="BoxArealist"></param>
        /// <param name="n_MarkStyle"></param>
        public void GetCarlibateShapeList(ref List<LorderiaShape> m_CarlibateShapeList, List<double> BoxArealist, int n_MarkStyle)
        {
            // Mark styles other than 1, 2 and 3 leave the list untouched.
            switch (n_MarkStyle)
            {
                case 1:
                    // The shape list and BoxArealist go unchanged to the chosen style method,
                    // which receives the list by reference.
                    Style1_Mark(ref m_CarlibateShapeList, BoxArealist);
                    break;

                case 2:
                    Style2_Mark(ref m_CarlibateShapeList, BoxArealist);
                    break;

                case 3:
                    Style3_Mark(ref m_CarlibateShapeList, BoxArealist);
                    break;
            }
        }

        #endregion
    }
}
