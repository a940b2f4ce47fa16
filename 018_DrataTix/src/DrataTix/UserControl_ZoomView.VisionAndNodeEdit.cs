/*
 * Adds camera-based placement, node (vertex) editing, shape joining, dot-to-line conversion and a
 * few file and Excel writers to the zoom view control. VisionUpdateLorderiaShape uses the camera's
 * per-pixel scale to rotate a shape about its vision origin and then pan it to the matched spot in
 * the background. Each node command collects the entity list, gives it to an Action_EditEx as old
 * state, calls one m_core edit, gives the same list as new state and pushes the action onto
 * m_ActionManager. AddEditPoint, NodeLineClosed, ConnectTwoNodes, SplitToTwoNodes and
 * SetFirstPoint then unlock the cached image and redraw every zoom view. SetLineNode and
 * SetPointNode switch the node toolbar buttons to suit what was picked, and SetLineNode keeps the
 * picked segment in m_CurbLine for the Line and Curve buttons. WriteExcel keeps one hidden Excel
 * instance alive across calls, counting rows in nsaveIndex.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using CGlobalDataManager;

namespace DrataTix
{
    public partial class UserControl_ZoomView : System.Windows.Forms.UserControl, ISerializable
    {

        #region  函数实现
        /// <summary>
        /// 视觉系统刷新
        /// </summary>
        /// <param name="thety"></param>
        /// <param name="matchBmp"></param>
        /// <param name="BackImageLocPoint">图片在背景图像中的坐标</param>
        /// <param name="dBackImageAngle">矩形框相对于背景图像的角度</param>
        public void VisionUpdateLorderiaShape(Lorderia.Framework.Shapes.LorderiaShape thety, Bitmap matchBmp, Point BackImageLocPoint, double dBackImageAngle)
        {
            // Any exception here ends up in a message box, and the refresh at the end is skipped.
            try
            {
                // If the last match failed, nothing moves and the view is not refreshed.
                if (InterfaceVisionMatch.m_strMatchData.m_IsMatchSuccess == false)
                    return;
                //背景图像的像素当量
                float nBackImageHorRes = m_structBgImage.theImg.HorizontalResolution;
                float nBackImageVerRes = m_structBgImage.theImg.VerticalResolution;

                //相机拍摄的图片像素当量
                double dBmpHorResol = InterfaceVisionMatch.GetHorizontalDPI_mmPerPixel();
                // These factors turn pixel differences in the camera image into drawing-unit
                // offsets in the rotate and pan steps below.
                double dBmpVerResol = InterfaceVisionMatch.GetVerticaDPI_mmPerPixel();

                List<Lorderia.Framework.Shapes.LorderiaShape> shapeLst = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref shapeLst);
                // The shape moves only when half the match image width, scaled, is below
                // m_fDrawBoxArea. For example, 1000 px at 0.05 per pixel gives 25, which must be
                // less than m_fDrawBoxArea. Otherwise the shape stays put, but the view is still
                // refreshed.
                if ((matchBmp.Width / 2) * dBmpHorResol < m_fDrawBoxArea)
                {
                    // The rotation angle is 360 minus the difference between the background angle
                    // and the origin angle. For example, a background angle of 30 and an origin
                    // angle of 10 give 340.
                    double offsetX, offsetY;
                    //图像坐标为相对图像圆心
                    double dTempAngle = thety.EtyVisionOriginData.hv_OriginAngle.D;

                    //转换视觉原点的角度
                    visionTempAngle = 360 - (dBackImageAngle - dTempAngle);
                    // The pivot is the vision origin measured from the image centre. Y is negated
                    // because image rows grow downward. For example, with width 800, column 500
                    // and factor 0.1, offsetX is 10. With height 600 and row 200, offsetY is
                    // 0.1*(300-200) = 10. Width/2 and Height/2 are integer divisions.
                    offsetX = dBmpHorResol * (thety.EtyVisionOriginData.hv_OrigionColum.D - matchBmp.Width / 2);
                    offsetY = dBmpVerResol * (matchBmp.Height / 2 - thety.EtyVisionOriginData.hv_OriginRow.D);

                    // The rotation runs between Edit_Start_Vision and Edit_End_vision, and that
                    // pair finishes before the pan.
                    thety.Edit_Start_Vision();
                    thety.Edit_DoRotate_Vision(new LORDERIA.ObjectLibrary.PointVal_t(offsetX, offsetY), visionTempAngle);
                    thety.Edit_End_vision();
                    //平移量
                    double TotalOffsetXTemp = dBmpHorResol * (BackImageLocPoint.X - thety.EtyVisionOriginData.hv_OrigionColum.D);
                    double TotalOffsetYTemp = dBmpVerResol * (-BackImageLocPoint.Y + thety.EtyVisionOriginData.hv_OriginRow.D);

                    // The pan amounts are kept in the visionTempx and visionTempy fields, next to
                    // visionTempAngle.
                    visionTempx = TotalOffsetXTemp;
                    visionTempy = TotalOffsetYTemp;
                    // The pan is closed by a second Edit_End_vision call.
                    thety.Edit_DoPan_Vision(TotalOffsetXTemp, TotalOffsetYTemp);
                    thety.Edit_End_vision();        
                }
                // Redraw first, then recompute the selection bounds so the handles match the moved
                // shape.
                Refresh();
                this.m_SelectionManager.RefreshBounds();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }
        //*****************************************写入excel表格
        public void WriteExcelBySelf()
        {
            // Removes any existing testExcel.xls from the application's base directory.
            string strFile = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "testExcel.xls";
            if (System.IO.File.Exists(strFile))
            {
                System.IO.File.Delete(strFile);
            }
        }

        /// <summary>
        /// 保存视觉偏差结果
        /// </summary>
        /// <param name="path"></param>
        /// <param name="re"></param>
        private void SaveResult(string path, PointF re)
        {
            // FileMode.Append creates the file if needed and writes at its end. Each call adds one
            // line such as "1.5\t-2\t\n" for (1.5, -2). The numbers are formatted with the current
            // culture.
            FileStream fs = new FileStream(path, FileMode.Append);  //开文件
            StreamWriter wr = new StreamWriter(fs);                //开写入口
            //输出信息
            wr.Write(re.X.ToString() + '\t');
            wr.Write(re.Y.ToString() + '\t');           
            wr.Write("\n");
            // Closing the writer also closes fs, so the later fs.Close is a repeat close, which
            // FileStream accepts.
            wr.Flush();//写实
            wr.Close();
            fs.Close();
        }

        /// <summary>
        /// Gathers 100 rows across calls. Call 0 starts a new workbook, and the 100th call writes
        /// the headers, saves and quits Excel. Nothing here resets nsaveIndex, so once it reaches
        /// 100 further calls write nothing.
        /// </summary>
        public void WriteExcel(double Angle, Point ptCenter)
        {
            if (nsaveIndex == 0)
            {
                // Any earlier EvdeVio.xls in the application directory is deleted so the new run
                // starts empty.
                strFile = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "EvdeVio.xls";
                if (System.IO.File.Exists(strFile))
                {
                    System.IO.File.Delete(strFile);
                }
                // The COM object made from this class id is cast to the Excel Application
                // interface and kept hidden. The app, wBook and wSheet fields carry it to later
                // calls.
                app = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                app.Visible = false;
                wBook = app.Workbooks.Add(System.Reflection.Missing.Value);
                wSheet = (Microsoft.Office.Interop.Excel.Worksheet)wBook.Worksheets[1];
            }
            if (nsaveIndex < 100)
            {
                // Row nsaveIndex+2 leaves row 1 for headers, so the first call fills row 2 and the
                // 100th fills row 101. Columns 1 to 3 hold angle, X and Y.
                wSheet.Cells[nsaveIndex + 2, 1] = Angle;
                wSheet.Cells[nsaveIndex + 2, 2] = ptCenter.X;
                wSheet.Cells[nsaveIndex + 2, 3] = ptCenter.Y;
                nsaveIndex++;
                // Headers are written only after all 100 data rows are filled.
                if (nsaveIndex == 100)
                {
                    wSheet.Cells[1, 1] = "EvdeVio角度";
                    wSheet.Cells[1, 2] = "EvdeVio重心点X";
                    wSheet.Cells[1, 3] = "EvdeVio重心点Y";                    
                    // Prompts are turned off so the hidden instance does not wait on an overwrite
                    // dialog while saving to strFile.
                    app.DisplayAlerts = false;
                    app.AlertBeforeOverwriting = false;      

                    wBook.Save();  //保存到工作薄
                    app.Save(strFile);
                    app.SaveWorkspace(strFile);

                    // Excel is quit and the app reference dropped. The next run starts over only
                    // if nsaveIndex is back at 0.
                    app.Quit();
                    app = null;
                }
            }
        }

        public EvdeVio.Object.Dialog.CameraDeviceSettings SetNewCameraSetting()
        {
            return null;
        }

        /// <summary>
        /// 方法：创建新的视觉条码
        /// 备注：目的是给模块化的源代码留一个后门
        /// </summary>
        /// <returns></returns>
        public EvdeVio.Object.Dialog.VisionMatchInterface SetNewInterfaceMatch()
        {
            // Creates the match interface only once, so the three dialog delegates are hooked a
            // single time and repeated calls add no duplicate handlers.
            if (InterfaceVisionMatch == null)
            {
                InterfaceVisionMatch = new EvdeVio.Object.Dialog.VisionMatchInterface();
                // Lets the vision parameter dialog set this view's background image, redraw all
                // zoom views and pass template parameters back.
                InterfaceVisionMatch.VisionParamSetDlg.m_SetBgImage_delegate += SetBgImage;
                InterfaceVisionMatch.VisionParamSetDlg.m_RefreshImage_delegate += RefreshAllZoomView;
                InterfaceVisionMatch.VisionParamSetDlg.m_SetParameter_GetTemplate_delegate += SetParameter_GetTemplate;
            }
            return InterfaceVisionMatch;
        }  

        /// <summary>
        /// 方法：视觉匹配
        /// </summary>
        public bool DoMatchProcess(Lorderia.Framework.Shapes.LorderiaShape.strVisionShapeModelData shapeModelData, Bitmap MatchBitmap, out Point bitmapLocPoint, out double dLocAngle)
        {
            int nBgImageWidth = (int)m_structBgImage.nDestWidth_pixel;
            int nBgImageHeight = (int)m_structBgImage.nDestHeight_pixel;

            // InterfaceVisionMatch must already exist, from SetNewInterfaceMatch, or this call
            // throws NullReferenceException. The match location and angle come straight back
            // through the out parameters.
            return InterfaceVisionMatch.DoMatchProcess(shapeModelData, MatchBitmap, out bitmapLocPoint, out dLocAngle);
        }
        #endregion
        #region Event Functions
        /// <summary>
        /// 写入txt
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="strText"></param>
        public void WriteFile(string strFileName, string strText)
        {
            // Appends strText as-is, with no newline added, creating the file if absent.
            // Encoding.Default is the system's default code page.
            FileStream fs = new FileStream(strFileName, FileMode.Append);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
            sw.Write(strText);
            sw.Close();
            fs.Close();
        }

        void buttonItem_AddTemplate_Click(object sender, EventArgs e)
        {
            // Only switches the view's state into template-setting vision mode; no shape is
            // created in this handler.
            m_bSetTemplate = true;
            m_eEditMode = EEditMode.SetVisionMode;
        }

        void ToolStripMenuItem_ConventToText_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one shape is selected. The barcode branch builds a text shape
            // from the barcode's encoded string, while other shape types only get their bounds
            // refreshed.
            if (m_SelectionManager.GetSelectedEntityCount() == 1)
            {
                Lorderia.Framework.Shapes.LorderiaShapeType shapeType = m_SelectionManager.GetSelectedEntityList()[0].ShapeType;
                if (shapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Barcode)
                {
                    string szString;
                    // The cast goes through object to reach HM_Barcode's GetEncodeData.
                    szString = ((HM_Barcode)(object)m_SelectionManager.GetSelectedEntityList()[0]).GetEncodeData().szString;
                    HM_Text2D curText = new HM_Text2D(this, szString);
                    ttfInfo.strEdit = szString;
                    ttfInfo.fontType = "宋体";
                    ttfInfo.fontSize = 5;
                    ttfInfo.charGap = 0;
                    // The text uses font 宋体 at size 5 with no character gap, and is then hatched
                    // by HM_TTF at offset 0,0.
                    curText.setTTFInfo(ttfInfo);
                    HM_TTF ttf = new HM_TTF(this);
                    ttf.Do_TTF_Hatch(ref curText, szString, 0, 0);
                    m_curEntity = curText;
                    // m_curEntity must hold the new text before SetTool_InsertFinished, which
                    // finishes inserting the current entity.
                    SetTool_InsertFinished(true);
                    m_eEditMode = EEditMode.Insert;               
                }
                m_SelectionManager.RefreshBounds();

                // The mode set to Insert above is replaced by Default here in every case.
                m_eEditMode = EEditMode.Default;
                UnlockCurrectImage();
            }
        }

        private void RecoverAllButtons()
        {
            // Every drawing tool button, including the template button, goes back to
            // OrangeWithBackground, which clears any highlighted tool.
            buttonItem_PointEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertPoint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertLine.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertCircle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertArc2D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem__InsertArc2DCw.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_ellipse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertRegularPolygon.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertRectangle2D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertPolyGon.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertPolyLine.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertCurve.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertBezier.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertText2D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertVectorImg.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertBmp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertGrid.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertBarCode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_InsertSpiral.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_Timer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_IO_Output.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_IO_Input.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_Hantch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonItem_AddTemplate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;  //视觉匹配 条码
        }


        private void ToolStripMenuItem_MapPos_Click(object sender, EventArgs e)
        {
            // Sets the global map flag and stores the mouse position, converted from pixels to
            // drawing units, as the first map point.
            GlobalManager.HM_GlobalData.bMap = true;
            PointF ori;
            ori = new PointF();
            ori.X = (Single)GetValueFromPixelX(m_ptMouseCurrent.x);
            ori.Y = (Single)GetValueFromPixelY(m_ptMouseCurrent.y);
            GlobalManager.HM_GlobalData.MapPoos_2D[0] = new PointF(ori.X, ori.Y);
        }

        public void SetUserPerm(bool enable)
        {
            // The modifyPerm flag and the main toolbar's enabled state always change together.
            modifyPerm = enable;
            this.bar1.Enabled = enable;
        }

        private void ToolStripMenuItem_EditPointClosed_Click(object sender, EventArgs e)
        {
            // Works only in PointEdit mode and records the close as an undoable action. Unlike
            // NodeLineClosed, it neither unlocks the image nor redraws.
            if (this.EditMode == EEditMode.PointEdit)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> oldState = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref oldState);

                HM_BLL_Action.Action_EditEx act = new HM_BLL_Action.Action_EditEx();
                act.SetView(this);
                act.SetOldState(oldState);

                m_core.PointEditClosed();

                act.SetNewState(oldState);

                HM_BLL_Action.Action_Base action = act;
                m_ActionManager.AddAction(ref action);
            }
        }

        private void ToolStripMenuItem_PolylineConnect_Click(object sender, EventArgs e)
        {
            // On success, SetTool_Del runs while the two source shapes are still selected, and
            // then the joined polyline is added.
            Lorderia.Framework.Shapes.LorderiaShape shape = connectTwoShape();
            if ( shape !=null )
            {
                SetTool_Del();
                addShape(shape);
            }
        }
        private Lorderia.Framework.Shapes.LorderiaShape connectTwoShape()
        {
            List<Lorderia.Framework.Shapes.LorderiaShape> selectEtys = m_SelectionManager.GetSelectedEntityList();
            // Needs exactly two selected shapes, and each must be a Line or a Polyline.
            if (selectEtys== null || selectEtys.Count != 2)
            {
                MessageBox.Show("只允许两个图形进行连接");
                return null;
            }
            if (selectEtys[0].ShapeType != Lorderia.Framework.Shapes.LorderiaShapeType.Line
                 && selectEtys[0].ShapeType != Lorderia.Framework.Shapes.LorderiaShapeType.Polyline)
            {
                MessageBox.Show("只允许直线或者多边线进行连接");
                return null;
            }
            if (selectEtys[1].ShapeType != Lorderia.Framework.Shapes.LorderiaShapeType.Line
                 && selectEtys[1].ShapeType != Lorderia.Framework.Shapes.LorderiaShapeType.Polyline)
            {
                MessageBox.Show("只允许直线或者多边线进行连接");
                return null;
            }

            // Only the first boundary point list of each shape is used. If a shape returns none,
            // its list stays empty and the endpoint indexing below throws
            // ArgumentOutOfRangeException.
            List<List<Lorderia.Framework.Shapes.LorderiaPoint>> tempPng1List = selectEtys[0].GetBoundaryPoints();
            List<Lorderia.Framework.Shapes.LorderiaPoint> p1 = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
            List<Lorderia.Framework.Shapes.LorderiaPoint> p2 = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
            if (tempPng1List.Count>0)
            {
                p1 = tempPng1List[0];
            }
             tempPng1List = selectEtys[1].GetBoundaryPoints();
             if (tempPng1List.Count > 0)
             {
                 p2 = tempPng1List[0];
             }

             // The result takes its layer from the first selected shape.
             HM_PolyLine2D shape = new HM_PolyLine2D(this);

            shape.LayerID = selectEtys[0].LayerID;
            shape.bDrawTempGraph = false;

            // The four endpoint distances are start-start, start-end, end-start and end-end.
            double td1 = (p1[0]).Distance(p2[0]);
            double td2 = (p1[0]).Distance(p2[p2.Count - 1]);
            double td3 = (p1[p1.Count - 1]).Distance(p2[0]);
            double td4 = (p1[p1.Count - 1]).Distance(p2[p2.Count - 1]);

            // The closest endpoint pair decides how p2 is joined. With p1 = A..B and p2 = C..D, a
            // closest A-C reverses p2 and prepends it, giving D..C,A..B.
            if (td1 <= td2 && td1 <= td3 && td1 <= td4)
            {
                p2.Reverse();//反转

                // New points are built from each coordinate pair rather than adding p2's point
                // objects themselves.
                List<Lorderia.Framework.Shapes.LorderiaPoint> pts = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
                foreach (Lorderia.Framework.Shapes.LorderiaPoint p in p2)
                {
                    Lorderia.Framework.Shapes.LorderiaPoint point = p;
                    pts.Add(new Lorderia.Framework.Shapes.LorderiaPoint(point.X, point.Y));
                }
                p1.InsertRange(0, pts);
            }
            // A closest A-D prepends p2 in its own order, giving C..D,A..B.
            if (td2 <= td1 && td2 <= td3 && td2 <= td4)
            {
                List<Lorderia.Framework.Shapes.LorderiaPoint> pts = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
                foreach (Lorderia.Framework.Shapes.LorderiaPoint p in p2)
                {
                    Lorderia.Framework.Shapes.LorderiaPoint point = p;
                    pts.Add(new Lorderia.Framework.Shapes.LorderiaPoint(point.X, point.Y));
                }
                p1.InsertRange(0, pts);
            }
            // A closest B-D reverses p2 and appends it, giving A..B,D..C.
            if (td4 <= td1 && td4 <= td2 && td4 <= td3)
            {
                p2.Reverse();//反转
                List<Lorderia.Framework.Shapes.LorderiaPoint> pts = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
                foreach (Lorderia.Framework.Shapes.LorderiaPoint p in p2)
                {
                    Lorderia.Framework.Shapes.LorderiaPoint point = p;
                    pts.Add(new Lorderia.Framework.Shapes.LorderiaPoint(point.X, point.Y));
                }
                p1.AddRange(pts);
            }
            // A closest B-C appends p2 in its own order, giving A..B,C..D.
            if (td3 <= td1 && td3 <= td2 && td3 <= td4)
            {
                List<Lorderia.Framework.Shapes.LorderiaPoint> pts = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
                foreach (Lorderia.Framework.Shapes.LorderiaPoint p in p2)
                {
                    Lorderia.Framework.Shapes.LorderiaPoint point = p;
                    pts.Add(new Lorderia.Framework.Shapes.LorderiaPoint(point.X, point.Y));
                }
                p1.AddRange(pts);
            } 

            shape.Vertices = p1;
            // The line nodes are rebuilt from the merged vertex list.
            shape.VerticesToLineNode();

            return shape;
        }

        private void ToolStripMenuItem_reName_Click(object sender, EventArgs e)
        {
            ShapeRename();
        }

        public void ShapeRename()
        {
            List<Lorderia.Framework.Shapes.LorderiaShape> selectEtys = m_SelectionManager.GetSelectedEntityList();
            // Needs exactly one selected shape, with a separate message for none and for several.
            if (selectEtys == null || selectEtys.Count == 0)
            {
                MessageBox.Show("请选中图形");
                return;
            }

            if (selectEtys.Count != 1)
            {
                MessageBox.Show("重命名只能选中一个图形");
                return;
            }

            Lorderia.Framework.Shapes.LorderiaShape curSetyEty = selectEtys[0];
            FuncForm.RenameForm dlgRenamer = new DrataTix.FuncForm.RenameForm();
            if (dlgRenamer.ShowDialog() == DialogResult.OK)
            {
                // The name changes only when the dialog returns OK.
                curSetyEty.ShapeName = dlgRenamer.NewName;

                ActionEventArgs objectArgs = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);
                // Raises m_ObjectAction with the selection as a SelectShape action, so listeners
                // see the renamed shape.
                m_ObjectAction(this, objectArgs);
            }
        }

        /// <summary>
        /// 刷新Redo/Undo状态
        /// </summary>
        public void RefreshRedoUndoDisply()
        {
            // Reads redo and undo availability from the action manager and raises
            // m_ChangeRedoUndoDisplayState with both flags.
            bool bEnableRedo = m_ActionManager.IsAbleToRedo();
            bool bEnableUndo = m_ActionManager.IsAbleToUndo();

            RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(bEnableRedo, bEnableUndo);
            m_ChangeRedoUndoDisplayState(this, args);
        }
        #endregion


        #region 节点编辑事件
        /// <summary>
        /// 增加编辑点
        /// </summary>
        public void AddEditPoint()
        {
            //点编辑对象
            List<Lorderia.Framework.Shapes.LorderiaShape> oldState = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            // Unlike the other node commands, this one does not check for PointEdit mode.
            m_core.GetAllEntities(ref oldState);

            HM_BLL_Action.Action_EditEx act = new HM_BLL_Action.Action_EditEx();
            act.SetView(this);
            act.SetOldState(oldState);

            // The point goes at the last mouse-up position, converted from pixels to drawing
            // units.
            PointF ptTmp = new PointF(m_ptMouseUp.x, m_ptMouseUp.y);

            m_core.AddPointEdit(new PointF((float)GetValueFromPixelX(ptTmp.X), (float)GetValueFromPixelY(ptTmp.Y)));

            act.SetNewState(oldState);

            HM_BLL_Action.Action_Base action = act;
            m_ActionManager.AddAction(ref action);
            // The image is unlocked before the redraw so the new point shows up.
            UnlockCurrectImage();

            RefreshAllZoomView();
        }


        /// <summary>
        /// 节点编辑事件
        /// </summary>
        public void NodeEditClose()
        {
            // Leaves node editing in this order: unlock the image, switch to the select tool,
            // reset the buttons, clear the proximity flag and return to Default mode. It then
            // clears the control points, forgets the current segment and hides the node toolbar.
            UnlockCurrectImage();
            SetTool_Select();
            RecoverAllButtons();
            GlobalManager.HM_GlobalData.bProximityPoints = false;
            m_eEditMode = EEditMode.Default;

            m_core.ClearControlPointEdit();
            m_CurbLine = null;
            toolStrip_NodeEdit.Visible = false;
        }

        public void NodeLineClosed()
        {
            // Same undo recording as the context-menu close, but this version also unlocks the
            // image and redraws.
            if (this.EditMode == EEditMode.PointEdit)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> oldState = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref oldState);

                HM_BLL_Action.Action_EditEx act = new HM_BLL_Action.Action_EditEx();
                act.SetView(this);
                act.SetOldState(oldState);

                m_core.PointEditClosed();

                act.SetNewState(oldState);

                HM_BLL_Action.Action_Base action = act;
                m_ActionManager.AddAction(ref action);
                UnlockCurrectImage();
                RefreshAllZoomView();
            }
        }

        public void ConnectTwoNodes()
        {
            if (this.EditMode == EEditMode.PointEdit)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> oldState = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref oldState);

                HM_BLL_Action.Action_EditEx act = new HM_BLL_Action.Action_EditEx();
                act.SetView(this);
                act.SetOldState(oldState);

                // The two nodes to connect are the ones m_core currently holds in point editing.
                m_core.PointEditConnectTwoNodes();

                act.SetNewState(oldState);

                HM_BLL_Action.Action_Base action = act;
                m_ActionManager.AddAction(ref action);
                UnlockCurrectImage();
                RefreshAllZoomView();
            }
        }

        public void SplitToTwoNodes()
        {
            if (this.EditMode == EEditMode.PointEdit)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> oldState = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref oldState);

                HM_BLL_Action.Action_EditEx act = new HM_BLL_Action.Action_EditEx();
                act.SetView(this);
                act.SetOldState(oldState);

                // The split is done by m_core on its current point edit, recorded the same way as
                // the other node commands.
                m_core.PointEditSplit();

                act.SetNewState(oldState);

                HM_BLL_Action.Action_Base action = act;
                m_ActionManager.AddAction(ref action);
                UnlockCurrectImage();
                RefreshAllZoomView();
            }

        }

        public void SetFirstPoint()
        {
            if (this.EditMode == EEditMode.PointEdit)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> oldState = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref oldState);

                HM_BLL_Action.Action_EditEx act = new HM_BLL_Action.Action_EditEx();
                act.SetView(this);
                act.SetOldState(oldState);

                // m_core picks the new first point from its current point edit. The change can be
                // undone through the recorded action.
                m_core.SetFirstPoint();

                act.SetNewState(oldState);

                HM_BLL_Action.Action_Base action = act;
                m_ActionManager.AddAction(ref action);
                UnlockCurrectImage();
                RefreshAllZoomView();
            }
        }
        /// <summary>
        /// Disables every node button except Closed, which stays available whatever is picked. Both
        /// SetLineNode and SetPointNode start from this.
        /// </summary>
        public void initDefaultControl()
        {
            toolStripButton_Add.Enabled = false;
            toolStripButton_Delete.Enabled = false;
            toolStripButton_Connect.Enabled = false;
            toolStripButton_Split.Enabled = false;
            toolStripButton_Line.Enabled = false;
            toolStripButton_Curve.Enabled = false;
            toolStripButton_Sharp.Enabled = false;
            toolStripButton_Smooth.Enabled = false;
            toolStripButton_Closed.Enabled = true;           
            toolStripButton_SetFirstPoint.Enabled = false;
        }

     
        /// <summary>
        /// A straight segment can become a curve or take a new point, while a curve can only become
        /// a line. The segment is stored in m_CurbLine for the Line and Curve buttons.
        /// </summary>
        public void SetLineNode(ref AlviRia.Shapes.LorderiaLineNode line)
        {
            initDefaultControl();
            if (line.bStyle == AlviRia.Shapes.LineStyle.Line)
            {
                toolStripButton_Curve.Enabled = true;
                toolStripButton_Add.Enabled = true;
            }
            else if (line.bStyle == AlviRia.Shapes.LineStyle.Curve)
            {
                toolStripButton_Line.Enabled = true;
            }
            m_CurbLine = line;
        }
        /// <summary>
        /// A picked point allows delete, split, connect and set-first.
        /// </summary>
        public void SetPointNode()
        {
            initDefaultControl();
            toolStripButton_Delete.Enabled = true;
            toolStripButton_Split.Enabled = true;
            toolStripButton_Connect.Enabled = true;
            toolStripButton_SetFirstPoint.Enabled = true;
        }

        private void toolStripButton_Add_Click(object sender, EventArgs e)
        {          
            AddEditPoint();
        }

        private void toolStripButton_Delete_Click(object sender, EventArgs e)
        {
            // Delete uses the general SetTool_Del and records no Action_EditEx here.
            SetTool_Del();
            UnlockCurrectImage();
            RefreshAllZoomView();
        }

        private void toolStripButton_Connect_Click(object sender, EventArgs e)
        {   
            ConnectTwoNodes();
        }

        private void toolStripButton_Split_Click(object sender, EventArgs e)
        {
            SplitToTwoNodes();
        }

        private void toolStripButton_Line_Click(object sender, EventArgs e)
        {
            // Needs m_CurbLine from SetLineNode. Making the segment straight drops its bTemp
            // control point.
            m_CurbLine.bStyle = AlviRia.Shapes.LineStyle.Line;
            m_CurbLine.bCheckLine = true;
            m_CurbLine.bTemp = null;

            UnlockCurrectImage();
            RefreshAllZoomView();
        }

        private void toolStripButton_Curve_Click(object sender, EventArgs e)
        {
            m_CurbLine.bStyle = AlviRia.Shapes.LineStyle.Curve;
            m_CurbLine.bCheckLine = true;

            // The new control point is the segment's midpoint, so start (0,0) and end (10,4) give
            // (5,2). Unlike the Line button, this handler does not unlock the image or redraw.
            m_CurbLine.bTemp = new Lorderia.Framework.Shapes.LorderiaPoint((m_CurbLine.bStart.X + m_CurbLine.bEnd.X) / 2, (m_CurbLine.bStart.Y + m_CurbLine.bEnd.Y) / 2);
        }

        private void toolStripButton_Closed_Click(object sender, EventArgs e)
        {
            NodeLineClosed();
        }

        private void ToolStrip_DotToPoly_Click(object sender, EventArgs e)
        {
            try
            {
                // Vertices from the selected Dot shapes are gathered in selection order, and
                // shapes of other types add nothing.
                List<Lorderia.Framework.Shapes.LorderiaShape> selectEtys = m_SelectionManager.GetSelectedEntityList();
                if (selectEtys.Count == 0)
                {
                    MessageBox.Show("请选中图形");
                    return;
                }
                List<Lorderia.Framework.Shapes.LorderiaPoint> pts = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
                foreach (Lorderia.Framework.Shapes.LorderiaShape et in selectEtys)
                {
                    if (et.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Dot)
                    {
                        HM_Point2D ptTemp = (HM_Point2D)(object)et;
                        pts.AddRange(ptTemp.Vertices);
                    }
                }

                // At least two points are needed for a polyline. The layer comes from the first
                // selected shape, even if that shape is not a dot.
                if (pts.Count > 1)
                {
                    HM_PolyLine2D entity = new HM_PolyLine2D(this);
                    entity.Vertices = pts;
                    entity.VerticesToLineNode();
                    entity.VerticesToLineNode();
                    entity.LayerID = selectEtys[0].LayerID;
                    entity.bDrawTempGraph = false;
                    SetTool_Del();
                    addShape(entity);                    
                }
                else
                {
                    MessageBox.Show("需大于两个点");
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes into the message.
                MessageBox.Show("连点成曲线错误 " + ex.ToString());
            }
        }

        private void ToolStrip_DotToPolygon_Click(object sender, EventArgs e)
        {
            try
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> selectEtys = m_SelectionManager.GetSelectedEntityList();
                if (selectEtys.Count == 0)
                {
                    MessageBox.Show("请选中图形");
                    return;
                }
                List<Lorderia.Framework.Shapes.LorderiaPoint> pts = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
                foreach (Lorderia.Framework.Shapes.LorderiaShape et in selectEtys)
                {
                    if (et.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Dot)
                    {
                        HM_Point2D ptTemp = (HM_Point2D)(object)et;
                        pts.AddRange(ptTemp.Vertices);
                    }
                }

                if (pts.Count > 1)
                {
                    // The polygon is closed by repeating the first point at the end, so dots A, B,
                    // C become A, B, C, A.
                    pts.Add(new Lorderia.Framework.Shapes.LorderiaPoint(pts[0].X, pts[0].Y));
                    HM_PolyGon2D entity = new HM_PolyGon2D(this);
                    entity.Vertices = pts;
                    entity.VerticesToLineNode();
                    entity.LayerID = selectEtys[0].LayerID;
                    entity.bDrawTempGraph = false;
                    SetTool_Del();
                    addShape(entity);
                }
                else
                {
                    MessageBox.Show("需大于两个点");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("连点成闭合曲线错误 " + ex.ToString());
            }
        }
        private void toolStripButton_SetFirstPoint_Click(object sender, EventArgs e)
        {
            SetFirstPoint();
        }
       
        #endregion

        #region 事件Event
        public event OptionChanged optionChanged;

        public event ObjectSelected objectSelected;

        /// <summary>
        /// ShapeRename raises this with EActionType.SelectShape after a rename.
        /// </summary>
        public event ObjectAction m_ObjectAction;

        public event LayerObjectAction m_LayerObjectAction;

        public event LayerPropertyChanged m_LayerPropertyChanged;
        
        #endregion



    }



}
