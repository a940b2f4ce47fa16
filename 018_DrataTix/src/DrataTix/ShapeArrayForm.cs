/*
 * Builds copies of the current selection in three layouts: a rectangular grid (optionally trimmed
 * to a circle), copies spaced around a circle, or points spread over concentric rings. Each OK
 * handler reads the numeric boxes and check boxes, turns them into offsets or angles, and either
 * clones and moves every selected shape or merges all moved outlines into one HM_Logo. The result
 * is left in shapeList for the caller to read through ShapeList after DialogResult is set. The
 * grid path shares the xMin..yMax fields between getRectOffsetArray and judgeRange, and the ring
 * path shares ringGap between GetRingArray and ringS.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrataTix
{
    public partial class ShapeArrayForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Supplies the selected shapes and their bounding box. The rectangle and ring handlers
        /// build nothing when it is null.
        /// </summary>
        private HM_SelectionManager selectManage;
        /// <summary>
        /// Output of the last OK action. Each build assigns a new list, and it stays null until one
        /// runs.
        /// </summary>
        private List<Lorderia.Framework.Shapes.LorderiaShape> shapeList;

        /// <summary>
        /// Type 0 shows the rectangle page; any other value shows the circle page. This overload
        /// leaves view at null, and that value is what any merged HM_Logo receives.
        /// </summary>
        public ShapeArrayForm(int type, HM_SelectionManager tmpSelectManage)
        {
            InitializeComponent();
            
            selectManage = tmpSelectManage;
            if (0 == type)//矩形阵列
            {
                tabItem_Rectangle.Visible = true;
                tabItem_Circle.Visible = false;
                comboBox_Sort.SelectedIndex = 0;
                // Direction index 1 is the choice that makes getRectOffsetArray reverse every odd
                // row or column, so the grid starts in that zigzag order.
                comboBox_Direc.SelectedIndex = 1;
            }
            else//圆形阵列
            {
                tabItem_Rectangle.Visible = false;
                tabItem_Circle.Visible = true;
            }
            
        }
        /// <summary>
        /// Passed to every HM_Logo created when outlines are merged.
        /// </summary>
        private UserControl_ZoomView view = null;
       /// <summary>
       /// Type 0 selects the rectangle page, 1 the circle page and any other value the ring page;
       /// exactly one tab item is left visible.
       /// </summary>
       public ShapeArrayForm(int type, HM_SelectionManager tmpSelectManage,UserControl_ZoomView _view)
        {
            InitializeComponent();
            
            selectManage = tmpSelectManage;
            if (0 == type)//矩形阵列
            {
                tabItem_Rectangle.Visible = true;
                tabItem_Circle.Visible = false;
                tabItem_Ring.Visible = false;
                comboBox_Sort.SelectedIndex = 0;
                comboBox_Direc.SelectedIndex = 1;
            }
            else if(1==type)//圆形阵列
            {
                tabItem_Rectangle.Visible = false;
                tabItem_Circle.Visible = true;
                tabItem_Ring.Visible = false;
            }
            else//圆环阵列
            {
                tabItem_Rectangle.Visible = false;
                tabItem_Circle.Visible = false;
                tabItem_Ring.Visible = true;            
            }

            view = _view;
        }

       /// <summary>
       /// Bounding box of the offsets from the last getRectOffsetArray call, filled by boundary and
       /// read by judgeRange. It starts inverted so that the first point sets all four values.
       /// </summary>
       private float xMin =  float.MaxValue;
       private float xMax = -float.MaxValue;
       private float yMin =  float.MaxValue;
       private float yMax = -float.MaxValue;
       /// <summary>
       /// Ring spacing after GetRingArray has adjusted it; ringS reads it, so it must run after
       /// GetRingArray.
       /// </summary>
       private double ringGap=1;
        /// <summary>
        /// Returns one list per row (or per column when vertical order is chosen) of offsets
        /// relative to the selection's own position; the first point is always (0,0). It resets and
        /// refills the shared bounds as a side effect.
        /// </summary>
        private List<List<PointF>>  getRectOffsetArray()
        {
            xMin = float.MaxValue;
            xMax = -float.MaxValue;
            yMin = float.MaxValue;
            yMax = -float.MaxValue;

            List<List<PointF>> offsetArray = new List<List<PointF>>() ;

            // Counts are truncated to int; the designer limits these boxes to whole numbers of at
            // least 1.
            int rowCount     = (int)numeric_row.TextBoxValue;
            int columnCount  = (int)numeric_column.TextBoxValue;
            
            float rowGap     = numeric_rowGap.TextBoxValue;
            float columnGap  = numeric_columnGap.TextBoxValue;

            float width  = 0;
            float height = 0;
            if (selectManage!=null)
            {
                width  = (float)(selectManage.GetRightBound() - selectManage.GetLeftBound());
                height = (float)(selectManage.GetTopBound() - selectManage.GetBottomBound());
            }
           
           
                // With this radio checked the typed gap is the space between copies, so the
                // selection's size is added. For example, width 10 and column gap 1 give a step of
                // 11.
                if (checkBoxX1.Checked)
                {
                    rowGap = rowGap+height;
                    columnGap = columnGap + width;
                }
            // Index 0 builds row by row, with x stepping inside each row.
            if(comboBox_Sort.SelectedIndex==0)
            {
                for (int i=0; i<rowCount; i++)
                {
                    List<PointF> rowArray = new List<PointF>() ;
                    for (int j=0; j<columnCount; j++)
                    {
                        float xOff = columnGap * j;
                        float yOff = rowGap * i;
                        if(comboBox_Direc.SelectedIndex==1)
                        {
                            // Odd rows run right to left. With 3 columns, row 1 has j=0 at x =
                            // 2*columnGap and j=2 at x = 0.
                            if (i %2== 1)
                            {
                                xOff = columnGap * (columnCount - j-1);
                            }
                        }
                        PointF pt = new PointF(xOff,yOff);
                        rowArray.Add(pt) ;
                        boundary(pt);
                    }
                    offsetArray.Add(rowArray);
                }
            }
            else
            {
                // Vertical order: each inner list is a column, and y steps inside it. In zigzag
                // mode odd columns run downward from the last row.
                for (int i = 0; i < columnCount; i++)
                {
                    List<PointF> colArray = new List<PointF>();
                    for (int j = 0; j < rowCount; j++)
                    {
                        float xOff = columnGap * i;
                        float yOff = rowGap * j;
                        if(comboBox_Direc.SelectedIndex==1)
                        {
                            if (i % 2 == 1)
                            {
                                yOff = rowGap * (rowCount - j - 1);
                            }
                        }
                        PointF pt = new PointF(xOff, yOff);
                        colArray.Add(pt);
                        boundary(pt);
                    }
                    offsetArray.Add(colArray);
                }
            }
            return offsetArray;
        }
        
        /// <summary>
        /// Widens the shared bounds to include the point; judgeRange relies on these bounds.
        /// </summary>
        private void boundary(PointF point)
        {
            xMin = Math.Min(xMin, point.X);
            xMax = Math.Max(xMax, point.X);
            yMin = Math.Min(yMin, point.Y);
            yMax = Math.Max(yMax, point.Y);
        }

        /// <summary>
        /// Keeps a grid offset if it lies within a circle centred on the grid's bounding box, with
        /// radius half of (larger grid extent + larger selection side). For a 5x5 grid with step 11
        /// and a selection side of 10, the radius is 27 around (22,22), so corner (0,0) at about
        /// 31.1 is dropped.
        /// </summary>
        private bool judgeRange(PointF point)
        {
            double wd = 0;
            if (selectManage!=null)
            {
                //选中对象长和宽
                float width = (float)(selectManage.GetRightBound() - selectManage.GetLeftBound());
                float height = (float)(selectManage.GetTopBound() - selectManage.GetBottomBound());
                wd = Math.Max(width, height);
            }

            //阵列半径
            double xw  = xMax - xMin;
            double yw  = yMax - yMin;
            double xyw = (Math.Max(xw,yw) + wd) * 0.5;

            //判断是否在范围内
            double circX = (xMax + xMin)*0.5;
            double circY = (yMax + yMin)*0.5;
            double dslt  = Math.Sqrt((point.X - circX) * (point.X - circX) + (point.Y - circY) * (point.Y - circY));
            if (dslt <= xyw)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Clones every selected shape at every offset, in offset order, and shifts each clone by
        /// that offset; the (0,0) offset gives a copy in place.
        /// </summary>
        private void creatRectShapeArray(List<List<PointF>>  offsetArray)
        {
            shapeList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            List<Lorderia.Framework.Shapes.LorderiaShape> selectList = selectManage.GetSelectedEntityList();
           for (int i = 0; i < offsetArray.Count; i++)
            {
                for (int j = 0; j < offsetArray[i].Count; j++)
                {
                    foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectList)
                    {
                        PointF pt = offsetArray[i][j];
                        // The circle test depends only on the offset, so it gives the same answer
                        // for every shape at that position.
                        if (checkBox_Circle.Checked)
                        {
                            if (!judgeRange(pt))
                            {
                                continue;
                            }
                        }
                        float xOff = pt.X;
                        float yOff = pt.Y;

                        Lorderia.Framework.Shapes.LorderiaShape parrayShape = shape.Clone();
                        parrayShape.Edit_Start();
                        parrayShape.Edit_DoPan(xOff, yOff);
                        parrayShape.Edit_End();
                        shapeList.Add(parrayShape);
                    }
                }
            }
        }

        /// <summary>
        /// Instead of cloning shapes, copies every outline of the selection, shifted by each kept
        /// offset, and merges all copies into a single HM_Logo.
        /// </summary>
        private void creatRectShapeArrayPlt(List<List<PointF>> offsetArray)
        {
            shapeList = new List<Lorderia.Framework.Shapes.LorderiaShape>();

            List<List<Lorderia.Framework.Shapes.LorderiaPoint>> selectPointList = new List<List<Lorderia.Framework.Shapes.LorderiaPoint>>();
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectManage.GetSelectedEntityList())
            {
                selectPointList.AddRange(shape.GetShapePoints());
            }

            List<List<Lorderia.Framework.Shapes.LorderiaPoint>> pointList = new List<List<Lorderia.Framework.Shapes.LorderiaPoint>>();
            int vertexCount = 0;
            for (int i = 0; i < offsetArray.Count; i++)
            {
                for (int j = 0; j < offsetArray[i].Count; j++)
                {
                    PointF pt = offsetArray[i][j];
                    if (checkBox_Circle.Checked)
                    {
                        if (!judgeRange(pt))
                        {
                            continue;
                        }
                    }

                    foreach (List<Lorderia.Framework.Shapes.LorderiaPoint> pointtList in selectPointList)
                    {
                        // Outlines of one point or none are not copied, so lone points never reach
                        // the merged logo.
                        if (pointtList.Count > 1)
                        {
                            List<Lorderia.Framework.Shapes.LorderiaPoint> listPoint = new List<Lorderia.Framework.Shapes.LorderiaPoint>(pointtList.Count);
                            foreach (Lorderia.Framework.Shapes.LorderiaPoint point in pointtList)
                            {
                               listPoint.Add(new Lorderia.Framework.Shapes.LorderiaPoint(point.X + pt.X, point.Y + pt.Y));
                               vertexCount++;
                            }
                            pointList.Add(listPoint);
                        }
                    }
                }
            }

                offsetArray = null;
                // vertexCount totals every copied point; if nothing was copied, shapeList stays
                // empty.
                if (vertexCount > 0)
                {
                    HM_Logo hmlogo = new HM_Logo(view);
                    hmlogo.SetVertices(pointList, vertexCount);
                    shapeList.Add(hmlogo);
                }
        }

        /// <summary>
        /// Returns the grid offsets for outside use, applying the circle trim when it is checked.
        /// </summary>
        public List<List<PointF>> GetDotArray()
        {
            
            List<List<PointF>> offsetArray = getRectOffsetArray();
            
            if (checkBox_Circle.Checked)
            {
                List<List<PointF>> offsetCircle = new List<List<PointF>>();
                for (int i = 0; i < offsetArray.Count; i++)
                {
                    List<PointF> colArray = new List<PointF>();
                    for (int j = 0; j < offsetArray[i].Count; j++)
                    {
                        PointF pt = offsetArray[i][j];
                        if (!judgeRange(pt))
                        {
                            continue;
                        }
                        colArray.Add(pt);
                    }
                    // A row whose points all fall outside the circle is still added as an empty
                    // list, so the row count matches the grid.
                    offsetCircle.Add(colArray);
                }
                return offsetCircle;
            }
            else
            {
                 return offsetArray;
            }
        }

        /// <summary>
        /// Builds the grid, then clones the shapes or merges their outlines depending on the
        /// combine box.
        /// </summary>
        private void button_RectOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (selectManage != null)
                {
                    List<List<PointF>> offsetArray = getRectOffsetArray();
                    List<Lorderia.Framework.Shapes.LorderiaShape> selectArrayList = selectManage.GetSelectedEntityList();
                    foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectArrayList)
                    {
                        // A dot in the selection turns the combine box off on the form itself, so
                        // the shapes are cloned one by one and the box stays unchecked afterwards.
                        if (shape.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Dot)
                        {
                            checkBox_Combina.Checked = false;
                        }
                    }

                    if (!checkBox_Combina.Checked)
                    {
                        creatRectShapeArray(offsetArray);
                    }
                    else
                    {
                         creatRectShapeArrayPlt(offsetArray);                  
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("矩形阵列异常：" + exp.ToString());
            }
            // Set after the catch as well, so the dialog closes with OK even when building threw
            // or was skipped; shapeList then holds whatever was built, or null.
            this.DialogResult = DialogResult.OK ;
        }

        private void button_RectCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel ; 
        }

        /// <summary>
        /// Places count copies on a circle of the given radius. The selection itself, cloned in
        /// place, is the first copy. Later copies are rotated about, or moved around, a centre that
        /// lies one radius back along the start angle.
        /// </summary>
        private void setCircleArray()
        {
            shapeList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            Lorderia.Framework.Shapes.LorderiaShape tmpShape = null;
            Lorderia.Framework.Shapes.LorderiaShape tmpClone = null;
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectManage.GetSelectedEntityList())
            {
                tmpShape = shape;
                tmpClone = tmpShape.Clone();
                // These in-place clones count toward the total, which is why only count − 1 more
                // are made below.
                shapeList.Add(tmpClone);
            }
            


            //圆心点
            PointF circlePt = new PointF((float)((selectManage.GetRightBound() + selectManage.GetLeftBound()) / 2), (float)((selectManage.GetTopBound() + selectManage.GetBottomBound()) / 2));
            //起始角度
            double startAngle = numeric_StartAngle.TextBoxValue * Math.PI / 180.0;
            //半径
            float rmax = numeric_Radius.TextBoxValue;
            //个数
            int n = (int)(numeric_Count.TextBoxValue - 1);
            //偏移角度
            double offsetAngle = numeric_OffsetAngle.TextBoxValue * Math.PI / 180.0;

            // Centre of the circle. The selection's own centre sits on the circle at startAngle.
            // With start 0 and radius 30, the centre is 30 units in −x from the selection.
            LORDERIA.ObjectLibrary.PointVal_t basePT = new LORDERIA.ObjectLibrary.PointVal_t();
            basePT.x = (float)(circlePt.X - rmax * Math.Cos(startAngle));
            basePT.y = (float)(circlePt.Y - rmax * Math.Sin(startAngle));
            
            //均布
            if (checkBox_Uniform.Checked)
            {
                // Uniform spacing ignores the offset box. A count of 5 gives 2π/5, which is 72°.
                offsetAngle = Math.PI*2/numeric_Count.TextBoxValue;
            }

            // Unchecked means clockwise, so the step angle becomes negative.
            if (!checkBox_CCW.Checked)//顺时针
            {
                offsetAngle = offsetAngle * -1;
            }

            if (checkBox_ShapeRotate.Checked)//图形旋转
            {
                // Each copy j is rotated about basePT by (j+1) steps, so its orientation turns
                // with its position.
                for (int j = 0; j < n; j++)
                {
                    //旋转
                    double offsetAngle2 = offsetAngle * (j + 1);
                    // Converted back to degrees before it is passed to Edit_SetRotate.
                    offsetAngle2 = offsetAngle2 * 180.0 / Math.PI;

                    foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectManage.GetSelectedEntityList())
                    {
                        tmpShape = shape;
                        tmpClone = tmpShape.Clone();
                        tmpClone.Edit_Start();
                        tmpClone.Edit_SetRotate(basePT, offsetAngle2);
                        tmpClone.Edit_End();
                        shapeList.Add(tmpClone);
                    }
                }
            }
            else
            {
                // Moves copies without turning them. With start 0, radius 30, selection centre
                // (0,0) and step 90°, basePT is (−30,0). Copy j=0 sits at (−30,30), so it is
                // shifted by (−30,30).
                for (int j = 0; j < n; j++)
                {
                    //平移
                    double offsetAngle2 = offsetAngle * (j + 1);
                    offsetAngle2 += startAngle;
                    PointF arrayPT = new PointF();
                    arrayPT.X = (float)(basePT.x + rmax * Math.Cos(offsetAngle2));
                    arrayPT.Y = (float)(basePT.y + rmax * Math.Sin(offsetAngle2));
                    float xOff = (arrayPT.X - circlePt.X);
                    float yOff = (arrayPT.Y - circlePt.Y);
                    foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectManage.GetSelectedEntityList())
                    {
                        tmpShape = shape;
                        tmpClone = tmpShape.Clone();
                        tmpClone.Edit_Start();
                        tmpClone.Edit_DoPan(xOff, yOff);
                        tmpClone.Edit_End();
                        shapeList.Add(tmpClone);
                    }
                }
            }
            // Merges every clone, including the in-place ones, into one HM_Logo.
            if (checkBoxX_CirleCombine.Checked)
            {
                CreatePlt();
            }
        }

        private void button_CircleOk_Click(object sender, EventArgs e)
        {
            try
            {
                setCircleArray();
            }
            catch (Exception exp)
            {
                MessageBox.Show("圆形阵列异常："+exp.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }

        private void button_CircleCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The offset angle only matters when uniform spacing is off, so its box is enabled only
        /// then.
        /// </summary>
        private void checkBox_Uniform_CheckedChanged(object sender, EventArgs e)
        {
            numeric_OffsetAngle.Enabled =!checkBox_Uniform.Checked;
        }

        /// <summary>
        /// Replaces shapeList with one HM_Logo holding every outline of the shapes currently in it.
        /// It must follow a build, because shapeList is null until one runs. Unlike
        /// creatRectShapeArrayPlt, it keeps outlines of any length.
        /// </summary>
        public void CreatePlt()
        {
            int vertexCount = 0;
            List<List<Lorderia.Framework.Shapes.LorderiaPoint>> pointList = new List<List<Lorderia.Framework.Shapes.LorderiaPoint>>();
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                pointList.AddRange(shape.GetShapePoints());
            }
            if (pointList.Count > 0)
            {
                // This count totals the points of every outline.
                vertexCount = pointList.Sum(p => p.Count);
            }

            // Cleared after the points are read, so an input with no vertices leaves an empty
            // list.
            shapeList.Clear();

            if (vertexCount > 0)
            {
                HM_Logo hmlogo = new HM_Logo(view);
                hmlogo.SetVertices(pointList, vertexCount);
                shapeList.Add(hmlogo);
            }
        }

        /// <summary>
        /// Returns offsets from the selection for a disc of points: the centre first, then rings
        /// outward, each ring starting on +x and turning toward +y.
        /// </summary>
        public List<PointF> GetRingArray()
        {
            List<PointF> offsetArray = new List<PointF>();

            ringGap = numeric_RingGap.TextBoxValue;
            double radius = numeric_RingRadius.TextBoxValue;
            double width = 0;
            double height = 0;
            double centerX = 0;
            double centerY = 0;
            if (selectManage != null)
            {
                width = selectManage.GetRightBound() - selectManage.GetLeftBound();
                height = selectManage.GetTopBound() - selectManage.GetBottomBound();
                centerX = (selectManage.GetRightBound() + selectManage.GetLeftBound()) * 0.5;
                centerY = (selectManage.GetTopBound() - selectManage.GetBottomBound()) * 0.5;
            }
            // When this radio is checked, the gap is measured between copies, so the larger side
            // of the selection is added.
            if (checkBox_BoundaryGap.Checked)
            {
                ringGap = ringGap + Math.Max(width, height);
            }
            // Gaps below 0.01 return an empty list, which the ring OK handler reports and then
            // stops on.
            if (ringGap < 0.01)
            {
                MessageBox.Show("间距不能小于0.01mm");
                return offsetArray;
            }

            // The gap is rounded so that a whole number of rings fits. Radius 30 with gap 11 gives
            // 3 rings and a gap of 10, so the rings have radii 0, 10 and 20. Each ring gets
            // round(circumference/gap) points: 6 at radius 10 and 12 at radius 20.
            int ringCount = (int)(radius / ringGap + 0.5);
            ringGap = radius / ringCount;
            for (int i = 0; i < ringCount; i++)
            {
                double newRadius = i * ringGap;
                double circleLen = newRadius * Math.PI * 2;
                int count = (int)(circleLen / ringGap + 0.5);
                // Radius 0 yields a count of 0, so the ring becomes the single centre offset.
                if (count < 1)
                {
                    PointF centerPoint = new PointF(0,0);
                    offsetArray.Add(centerPoint);
                    continue;
                }
                double circleAngle = Math.PI * 2.0 / count;
                for (int j = 0; j < count; j++)
                {
                    double angle = circleAngle * j;
                    double xDist = newRadius * Math.Cos(angle);
                    double yDist = newRadius * Math.Sin(angle);
                    PointF point = new PointF((float)xDist, (float)yDist);
                    offsetArray.Add(point);
                }

            }
            // Reversing puts the outer ring first and the centre last.
            if (checkBox_OutToIn.Checked)
            {
                offsetArray.Reverse();
            }
            if (checkBox_S.Checked)
            {
                ringS(ref offsetArray);
            }
            return offsetArray;
        }

        /// <summary>
        /// Reorders the ring offsets into horizontal bands one gap apart, from top (largest Y) to
        /// bottom. Bands alternate left-to-right and right-to-left, and this replaces any earlier
        /// order, including the reversal.
        /// </summary>
        private void ringS(ref List<PointF> offsetArray)
        {
            if (offsetArray.Count == 0)
            {
                return;
            }
            offsetArray.Sort(delegate(PointF p1, PointF p2) { return p1.Y.CompareTo(p2.Y); });
            float yMin = offsetArray[0].Y;
            float yMax = offsetArray[offsetArray.Count - 1].Y;
            // Band count covers the Y span. A span of −20 to 20 with gap 10 gives 5 bands.
            int rowCount = (int)((yMax - yMin) / ringGap) + 1;
            List<List<PointF>> offSort = new List<List<PointF>>();
            for (int i = 0; i < rowCount; i++)
            {
                offSort.Add(new List<PointF>());
            }
            foreach (PointF pt in offsetArray)
            {
                // Band index is the rounded distance below the top. In that example, y=20 falls in
                // band 0 and y=8.66 in band 1; clamping keeps rounding inside the range.
                int k = (int)((yMax - pt.Y) / ringGap + 0.5);
                if (k < 0)
                {
                    k = 0;

                }
                if (k >= rowCount)
                {
                    k = rowCount - 1;
                }
                offSort[k].Add(pt);
            }
            offsetArray.Clear();
            for (int i = 0; i < offSort.Count; i++)
            {
                List<PointF> row = offSort[i];

                // Even bands run by increasing X and odd bands by decreasing X, so the path snakes
                // downward.
                if (i % 2 == 0)
                {
                    row.Sort(delegate(PointF p1, PointF p2) { return p1.X.CompareTo(p2.X); });
                }
                else
                {
                    row.Sort(delegate(PointF p1, PointF p2) { return p2.X.CompareTo(p1.X); });
                }
                offsetArray.AddRange(row);
            } 
        }
    
        /// <summary>
        /// Treats the ring offsets as a single row and hands them to the same clone or merge
        /// routines as the grid.
        /// </summary>
        private void button_RingOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (selectManage != null)
                {
                    List<PointF> offsetArray = GetRingArray();
                    // With at most one offset there is nothing to array; the handler returns
                    // without setting DialogResult, so the form stays open.
                    if (offsetArray == null || offsetArray.Count <= 1)
                    {
                        MessageBox.Show(ZoomCtrlResource._43);
                        return;
                    }
                    List<Lorderia.Framework.Shapes.LorderiaShape> selectArrayList = selectManage.GetSelectedEntityList();
                    List<List<PointF>> offsetAllArray = new List<List<PointF>>();
                    offsetAllArray.Add(offsetArray);
                    // Turns off the grid's circle trim, because judgeRange bounds come from the
                    // grid builder and not from this ring.
                    checkBox_Circle.Checked = false;
                    if (!checkBoxX_CircleCombine2.Checked)
                    {
                        creatRectShapeArray(offsetAllArray);
                    }
                    else
                    {
                        // A selection containing a dot is cloned shape by shape even when
                        // combining is checked.
                        if (judgeIsPoint(selectArrayList))
                        {
                            creatRectShapeArray(offsetAllArray);
                        }
                        else
                        {
                            creatRectShapeArrayPlt(offsetAllArray);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("圆环阵列异常：" + exp.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reports whether any selected shape is a dot; an empty list gives false.
        /// </summary>
        private bool judgeIsPoint(List<Lorderia.Framework.Shapes.LorderiaShape> selectList)
        {
           foreach (Lorderia.Framework.Shapes.LorderiaShape shape in selectList)
           {
               if (shape.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Dot)
               {
                   return true;
               }
           }
            return false;
        }
        private void button_RingCancel_Click(object sender, EventArgs e)
        {
           this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Result for the caller after the dialog closes; null if no build ran.
        /// </summary>
        public List<Lorderia.Framework.Shapes.LorderiaShape> ShapeList
        {
            get { return shapeList; }
        }
    }
}
