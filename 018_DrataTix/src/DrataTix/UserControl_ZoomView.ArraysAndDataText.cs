/*
 * Builds rectangular and polar arrays from the current selection by cloning each selected shape
 * and panning or rotating the clone. All clones then go to AddArrayCopies, which can delete the
 * sources and adds the copies as one undoable array action. The file also inserts a bitmap for the
 * main form and writes a list of strings into the selected text shapes in selection order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using EvdeVio.Object.Dialog;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 主窗体调用的阵列、插入位图与数据文本
    /// </summary>
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        /// <summary>
        /// 矩形阵列：按行列偏移复制所选图形，整个阵列绕选择中心转 _fRectArrayAngle 度；
        /// 删除源图形时第一格也是复制品，否则第一格就是源图形
        /// </summary>
        public void DoRectArrshape(_stRectArrayData stRectArrayData)
        {
            if (m_SelectionManager.GetSelectedEntityCount() == 0)
            {
                MessageBox.Show(ZoomCtrlResource._42);
                return;
            }
            // The angle is turned into radians and each cell offset (dx, dy) is rotated by it; at
            // 90° a column offset of 10 gives dx = 10, dy = 0 and a pan of (0, 10).
            double angle = stRectArrayData._fRectArrayAngle * Math.PI / 180.0;
            List<LorderiaShape> shapes = new List<LorderiaShape>();
            for (int row = 0; row < stRectArrayData._nRectArrayRows; row++)
            {
                for (int column = 0; column < stRectArrayData._nRectArrayColum; column++)
                {
                    // Skipping cell (0,0) leaves the source shapes in place as the first cell, so
                    // rows × columns − 1 sets of copies are made.
                    if (row == 0 && column == 0 && !stRectArrayData._bDelete_Source_Enable)
                        continue;
                    double dx = column * stRectArrayData._fRectArrayColumOffset;
                    double dy = row * stRectArrayData._fRectArrayRowOffset;
                    // Every cell clones every selected shape, so each cell adds as many copies as
                    // there are selected shapes.
                    foreach (LorderiaShape shape in m_SelectionManager.GetSelectedEntityList())
                    {
                        LorderiaShape copy = shape.Clone();
                        copy.Edit_Start();
                        copy.Edit_DoPan(dx * Math.Cos(angle) - dy * Math.Sin(angle), dx * Math.Sin(angle) + dy * Math.Cos(angle));
                        copy.Edit_End();
                        shapes.Add(copy);
                    }
                }
            }
            AddArrayCopies(shapes, stRectArrayData._bDelete_Source_Enable);
        }

        /// <summary>
        /// 环形阵列：第 k 个复制品在以阵列中心为圆心、起始角加 k 个间隔角的位置；
        /// 勾选旋转时图形随之转动
        /// </summary>
        public void DoPolyArrayShape(_stPolarArrayData stPolarArrayData)
        {
            if (m_SelectionManager.GetSelectedEntityCount() == 0)
            {
                MessageBox.Show(ZoomCtrlResource._42);
                return;
            }
            double left = m_SelectionManager.GetLeftBound();
            double right = m_SelectionManager.GetRightBound();
            double top = m_SelectionManager.GetTopBound();
            double bottom = m_SelectionManager.GetBottomBound();
            // selectionCenter is used only by the non-rotating branch below.
            PointVal_t selectionCenter = new PointVal_t((left + right) / 2, (top + bottom) / 2);
            double startAngle = stPolarArrayData._fPolarArrayStartAngle * Math.PI / 180.0;
            // 阵列圆心在选择中心沿起始角反方向 _fPolarArrayRadius 处
            PointVal_t center = new PointVal_t(stPolarArrayData._fPolarArrayCenterX - stPolarArrayData._fPolarArrayRadius * Math.Cos(startAngle),
                stPolarArrayData._fPolarArrayCenterY - stPolarArrayData._fPolarArrayRadius * Math.Sin(startAngle));
            List<LorderiaShape> shapes = new List<LorderiaShape>();
            for (int k = 0; k < stPolarArrayData._nPolarArrayNum; k++)
            {
                if (k == 0 && !stPolarArrayData._bDelete_Source_Enable)
                    continue;
                // step stays in degrees for Edit_SetRotate, while a is its radian form for the
                // pan.
                double step = k * stPolarArrayData._fPolarArraySpace;
                double a = step * Math.PI / 180.0;
                foreach (LorderiaShape shape in m_SelectionManager.GetSelectedEntityList())
                {
                    LorderiaShape copy = shape.Clone();
                    if (stPolarArrayData._bRotate_Enable)
                    {
                        copy.Edit_SetRotate(center, step);
                    }
                    else
                    {
                        // The pan rotates the vector from the array center to the selection center
                        // by a and subtracts the original vector. This moves the selection center
                        // along the circle: with dx = 10, dy = 0 and a = 90° the pan is (−10, 10),
                        // taking it from (10, 0) to (0, 10) relative to the array center.
                        double dx = selectionCenter.x - center.x;
                        double dy = selectionCenter.y - center.y;
                        copy.Edit_Start();
                        copy.Edit_DoPan(dx * Math.Cos(a) - dy * Math.Sin(a) - dx, dx * Math.Sin(a) + dy * Math.Cos(a) - dy);
                        copy.Edit_End();
                    }
                    shapes.Add(copy);
                }
            }
            AddArrayCopies(shapes, stPolarArrayData._bDelete_Source_Enable);
        }

        /// <summary>
        /// 删除源图形（需要时）后把复制品作为一个可撤销的阵列动作加入
        /// </summary>
        private void AddArrayCopies(List<LorderiaShape> shapes, bool bDeleteSource)
        {
            if (bDeleteSource)
            {
                // The copies were cloned before this call, so deleting the sources leaves them
                // intact.
                SetTool_Del();
            }
            // A 1 × 1 rectangular array, or a one-item polar array that keeps its source, makes no
            // copies and adds nothing.
            if (shapes.Count > 0)
            {
                addArrayShape(shapes);
            }
        }

        /// <summary>
        /// 主窗体的插入位图：选文件并插入。图形已在这里插入，所以返回空串，主窗体不再启动插入工具
        /// </summary>
        public string getFilePath()
        {
            InsertBitMap();
            return "";
        }

        /// <summary>
        /// 所选文本依次换成数据管理给出的字符串
        /// </summary>
        public void DataManagerText(List<string> listStr)
        {
            int i = 0;
            foreach (LorderiaShape shape in m_SelectionManager.GetSelectedEntityList())
            {
                HM_Text2D text = shape as HM_Text2D;
                // Non-text shapes do not use up a string, and once the strings run out the
                // remaining texts keep their content; with selection [text, rectangle, text] and
                // strings ["A"] only the first text becomes "A".
                if (text == null || i >= listStr.Count)
                    continue;
                text.ttfInfo.strEdit = listStr[i++];
                text.UpdateText();
            }
            // Bounds are refreshed because new text can change the size of the text shapes.
            m_SelectionManager.RefreshBounds();
            pictureBox_Canvas.Refresh();
        }
    }
}
