/*
 * Turns the boundary polylines of the selected shapes into wobble welding paths. On load it fills
 * its controls from a small binary parameter file beside the application, or from built-in
 * defaults. On OK it reads the controls and writes them back to that file. Then, for each boundary
 * polyline of each shape, it resamples the polyline and hands it to WeldingTrailAlgorithm along
 * with one period of the chosen trail pattern. The polyline being processed reaches the resampling
 * helpers through the vertices field, so that field must be assigned before refreshWobbelData
 * runs; the generated point lists are collected in wobbelVertices for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using System.IO;

namespace DrataTix.FuncForm
{
    /// <summary>
    /// The caller passes the shapes to the constructor and, once DialogResult is OK, reads
    /// WobbelVertices.
    /// </summary>
    public class WobbelSetting : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_TrailType;
        private DevComponents.Editors.ComboItem comboItem_Sin;
        private DevComponents.Editors.ComboItem comboItem_Spiral;
        private DevComponents.Editors.ComboItem comboItem_BernoulliLemniscate;
        private DevComponents.Editors.ComboItem comboItem_Eight;
        private DevComponents.Editors.ComboItem comboItem_Ellispe;
        private DevComponents.Editors.ComboItem comboItem_Line;
        private DevComponents.Editors.ComboItem comboItem_Rect;
        private DevComponents.Editors.ComboItem comboItem_Sawtooth;
        private DevComponents.DotNetBar.LabelX labelX6;
        private NumericTextBox.NumericTextBox numericTextBox_TrailWidth;
        private NumericTextBox.NumericTextBox numericTextBox_TrailSpacing;
        private DevComponents.DotNetBar.LabelX labelX8;
        private NumericTextBox.NumericTextBox numericTextBox_TrailHeight;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX button_Cancel;
        private DevComponents.DotNetBar.ButtonX button_OK;

        /// <summary>
        /// Shapes given to the constructor; the list reference itself is kept, not copied, and it
        /// is only read in getAllData.
        /// </summary>
        List<LorderiaShape> shapeList;
        /// <summary>
        /// Polyline currently being converted; getAllData sets it per boundary and both
        /// GetOriginalTrail overloads read it, so it acts as a hidden argument of
        /// refreshWobbelData.
        /// </summary>
        List<LorderiaPoint> vertices = new List<LorderiaPoint> ();
        /// <summary>
        /// Result of the last OK click; it stays null until getAllData runs.
        /// </summary>
        List<List<LorderiaPoint>> wobbelVertices;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null if OK was never clicked; otherwise one list per generated trail, in shape order,
        /// then boundary order.
        /// </summary>
        public List<List<LorderiaPoint>> WobbelVertices
        {
            get 
            {
                return wobbelVertices; 
            }
        }


        /// <summary>
        /// The controls are built first; reading the saved parameters waits for the Load event.
        /// </summary>
        public WobbelSetting(List<LorderiaShape> selectList)
        {
            InitializeComponent();
            shapeList = selectList;            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, taking text, positions and sizes from the form's resources. The
        /// order of the combo items matters: getWobbelPara casts SelectedIndex straight to
        /// WeldingTrailType, and the SelectedIndexChanged handler tests index ranges. The three
        /// number boxes reject zero and negatives and start at width 2, spacing 1 and height 5, but
        /// the Load handler overwrites them from the saved or default parameters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WobbelSetting));
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_TrailType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem_Sin = new DevComponents.Editors.ComboItem();
            this.comboItem_Spiral = new DevComponents.Editors.ComboItem();
            this.comboItem_BernoulliLemniscate = new DevComponents.Editors.ComboItem();
            this.comboItem_Eight = new DevComponents.Editors.ComboItem();
            this.comboItem_Ellispe = new DevComponents.Editors.ComboItem();
            this.comboItem_Line = new DevComponents.Editors.ComboItem();
            this.comboItem_Rect = new DevComponents.Editors.ComboItem();
            this.comboItem_Sawtooth = new DevComponents.Editors.ComboItem();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_TrailWidth = new NumericTextBox.NumericTextBox();
            this.numericTextBox_TrailSpacing = new NumericTextBox.NumericTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_TrailHeight = new NumericTextBox.NumericTextBox();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.button_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // comboBoxEx_TrailType
            // 
            this.comboBoxEx_TrailType.DisplayMember = "Text";
            this.comboBoxEx_TrailType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_TrailType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_TrailType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_TrailType, "comboBoxEx_TrailType");
            this.comboBoxEx_TrailType.Items.AddRange(new object[] {
            this.comboItem_Sin,
            this.comboItem_Spiral,
            this.comboItem_BernoulliLemniscate,
            this.comboItem_Eight,
            this.comboItem_Ellispe,
            this.comboItem_Line,
            this.comboItem_Rect,
            this.comboItem_Sawtooth});
            this.comboBoxEx_TrailType.Name = "comboBoxEx_TrailType";
            this.comboBoxEx_TrailType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_TrailType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_TrailType_SelectedIndexChanged);
            // 
            // comboItem_Sin
            // 
            resources.ApplyResources(this.comboItem_Sin, "comboItem_Sin");
            // 
            // comboItem_Spiral
            // 
            resources.ApplyResources(this.comboItem_Spiral, "comboItem_Spiral");
            // 
            // comboItem_BernoulliLemniscate
            // 
            resources.ApplyResources(this.comboItem_BernoulliLemniscate, "comboItem_BernoulliLemniscate");
            // 
            // comboItem_Eight
            // 
            resources.ApplyResources(this.comboItem_Eight, "comboItem_Eight");
            // 
            // comboItem_Ellispe
            // 
            resources.ApplyResources(this.comboItem_Ellispe, "comboItem_Ellispe");
            // 
            // comboItem_Line
            // 
            resources.ApplyResources(this.comboItem_Line, "comboItem_Line");
            // 
            // comboItem_Rect
            // 
            resources.ApplyResources(this.comboItem_Rect, "comboItem_Rect");
            // 
            // comboItem_Sawtooth
            // 
            resources.ApplyResources(this.comboItem_Sawtooth, "comboItem_Sawtooth");
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // numericTextBox_TrailWidth
            // 
            this.numericTextBox_TrailWidth.AllowEmptyText = false;
            this.numericTextBox_TrailWidth.AllowEqualToMaximumLimit = true;
            this.numericTextBox_TrailWidth.AllowEqualToMinimumLimit = true;
            this.numericTextBox_TrailWidth.AllowIntegersOnly = false;
            this.numericTextBox_TrailWidth.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TrailWidth.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_TrailWidth, "numericTextBox_TrailWidth");
            this.numericTextBox_TrailWidth.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_TrailWidth.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_TrailWidth.Name = "numericTextBox_TrailWidth";
            this.numericTextBox_TrailWidth.NegativeNotAllowed = true;
            this.numericTextBox_TrailWidth.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_TrailWidth.ShowScientificNotations = false;
            this.numericTextBox_TrailWidth.ShowWatermarkText = true;
            this.numericTextBox_TrailWidth.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TrailWidth.TextBoxValue = 2F;
            this.numericTextBox_TrailWidth.TextFormat = "g5";
            this.numericTextBox_TrailWidth.Tooltip = "";
            this.numericTextBox_TrailWidth.WatermarkText = "";
            this.numericTextBox_TrailWidth.ZeroNotAllowed = true;
            // 
            // numericTextBox_TrailSpacing
            // 
            this.numericTextBox_TrailSpacing.AllowEmptyText = false;
            this.numericTextBox_TrailSpacing.AllowEqualToMaximumLimit = true;
            this.numericTextBox_TrailSpacing.AllowEqualToMinimumLimit = false;
            this.numericTextBox_TrailSpacing.AllowIntegersOnly = false;
            this.numericTextBox_TrailSpacing.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TrailSpacing.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_TrailSpacing, "numericTextBox_TrailSpacing");
            this.numericTextBox_TrailSpacing.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_TrailSpacing.MinimumAllowed = 0F;
            this.numericTextBox_TrailSpacing.Name = "numericTextBox_TrailSpacing";
            this.numericTextBox_TrailSpacing.NegativeNotAllowed = true;
            this.numericTextBox_TrailSpacing.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_TrailSpacing.ShowScientificNotations = false;
            this.numericTextBox_TrailSpacing.ShowWatermarkText = true;
            this.numericTextBox_TrailSpacing.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TrailSpacing.TextBoxValue = 1F;
            this.numericTextBox_TrailSpacing.TextFormat = "g5";
            this.numericTextBox_TrailSpacing.Tooltip = "";
            this.numericTextBox_TrailSpacing.WatermarkText = "";
            this.numericTextBox_TrailSpacing.ZeroNotAllowed = true;
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // numericTextBox_TrailHeight
            // 
            this.numericTextBox_TrailHeight.AllowEmptyText = false;
            this.numericTextBox_TrailHeight.AllowEqualToMaximumLimit = true;
            this.numericTextBox_TrailHeight.AllowEqualToMinimumLimit = true;
            this.numericTextBox_TrailHeight.AllowIntegersOnly = false;
            this.numericTextBox_TrailHeight.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TrailHeight.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_TrailHeight, "numericTextBox_TrailHeight");
            this.numericTextBox_TrailHeight.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_TrailHeight.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_TrailHeight.Name = "numericTextBox_TrailHeight";
            this.numericTextBox_TrailHeight.NegativeNotAllowed = true;
            this.numericTextBox_TrailHeight.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_TrailHeight.ShowScientificNotations = false;
            this.numericTextBox_TrailHeight.ShowWatermarkText = true;
            this.numericTextBox_TrailHeight.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TrailHeight.TextBoxValue = 5F;
            this.numericTextBox_TrailHeight.TextFormat = "g5";
            this.numericTextBox_TrailHeight.Tooltip = "";
            this.numericTextBox_TrailHeight.WatermarkText = "";
            this.numericTextBox_TrailHeight.ZeroNotAllowed = true;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.button_Cancel);
            this.panelEx1.Controls.Add(this.button_OK);
            this.panelEx1.Controls.Add(this.labelX6);
            this.panelEx1.Controls.Add(this.numericTextBox_TrailHeight);
            this.panelEx1.Controls.Add(this.labelX8);
            this.panelEx1.Controls.Add(this.numericTextBox_TrailSpacing);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.numericTextBox_TrailWidth);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.comboBoxEx_TrailType);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // button_OK
            // 
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // WobbelSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WobbelSetting";
            this.Load += new System.EventHandler(this.WobbelSetting_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Fills the controls from the saved parameters; the returned object is discarded here.
        /// </summary>
        private void WobbelSetting_Load(object sender, EventArgs e)
        {
            openParaFile();
        }

        /// <summary>
        /// DialogResult is set only after getAllData returns without throwing, so a parse failure
        /// leaves the dialog without an OK result.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            getAllData();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The parameters are saved before anything is generated, so the file is updated even when
        /// no points come out. wobbelVertices is replaced with a fresh list on every call.
        /// GetBoundaryPoints can return several polylines per shape; each is processed on its own
        /// and its trails are appended.
        /// </summary>
        void getAllData()
        {
            WobbelParameter myPara = getWobbelPara();
            saveParaFile(myPara);

            wobbelVertices = new List<List<LorderiaPoint>>();

            foreach (LorderiaShape es in shapeList)
            {
                List<List<LorderiaPoint>> rectList = es.GetBoundaryPoints();
                foreach (List<LorderiaPoint> pts in rectList)
                {
                    // This must precede refreshWobbelData, because the resampling helpers read
                    // this field rather than taking a parameter.
                    vertices = pts;

                    List<List<LorderiaPoint>> singleWobbelVertices = refreshWobbelData(myPara);                                       

                    wobbelVertices.AddRange(singleWobbelVertices);

                }
            }          
        }

        /// <summary>
        /// The type comes straight from the combo index, so the items must stay in the same order
        /// as the WeldingTrailType values they stand for. The value that ends up in mTrailSpacing
        /// is the parse of the spacing text. float.Parse follows the current culture and throws
        /// FormatException on text that is not a number, and that exception leaves the OK click.
        /// </summary>
        private WobbelParameter getWobbelPara()
        {
            WobbelParameter para = new WobbelParameter();

            para.mTrailTypeIndex = (WeldingTrailType)comboBoxEx_TrailType.SelectedIndex;
            para.mTrailSpacing = numericTextBox_TrailSpacing.TextBoxValue;
            para.mTrailHeight = float.Parse(numericTextBox_TrailHeight.Text);
            para.mTrailSpacing = float.Parse(numericTextBox_TrailSpacing.Text);
            para.mTrailWidth = float.Parse(numericTextBox_TrailWidth.Text);

            return para;
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged, which shows or hides the width
        /// controls to match the loaded type; openParaFile range-checks the type index before
        /// calling this.
        /// </summary>
        private void setWobbelPara(WobbelParameter para)
        {
            comboBoxEx_TrailType.SelectedIndex = (int)(para.mTrailTypeIndex);
            numericTextBox_TrailSpacing.TextBoxValue = para.mTrailSpacing;
            numericTextBox_TrailHeight.TextBoxValue = para.mTrailHeight;
            numericTextBox_TrailSpacing.TextBoxValue = para.mTrailSpacing;
            numericTextBox_TrailWidth.TextBoxValue = para.mTrailWidth;
        }

        /// <summary>
        /// Shows labelX8 and the width box only for indices 1 to 4. By item order these are Spiral,
        /// BernoulliLemniscate, Eight and Ellispe, the four cases in GetSingleWeldingTrail that
        /// take mTrailWidth. For example, index 0 (Sin), 5 (Line) or -1 (no selection) hides them,
        /// while 3 (Eight) shows them. Hidden controls keep their value, and getWobbelPara still
        /// parses the width text.
        /// </summary>
        private void comboBoxEx_TrailType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBoxEx_TrailType.SelectedIndex;
            if (index < 1 || index >= 5)
            {
                labelX8.Visible = false;
                numericTextBox_TrailWidth.Visible = false;
            }
            else if (index <= 4)
            {
                labelX8.Visible = true;
                numericTextBox_TrailWidth.Visible = true;
            }
        }

        /// <summary>
        /// Builds one period of the selected pattern, which the draw methods in refreshWobbelData
        /// repeat along the path. Line uses neither width nor spacing; Sin, Rect and Sawtooth take
        /// spacing as their second size, and the others take width. h_up and h_low are passed
        /// through from the parameter object. An unknown type yields an empty array, and
        /// refreshWobbelData's last branch returns an empty list for the same type.
        /// </summary>
        LorderiaPoint[] GetSingleWeldingTrail(WobbelParameter para)
        {
            LorderiaPoint[] pts;// the points of single weld trail
            switch (para.mTrailTypeIndex)
            {
                case WeldingTrailType.SpiralTrail:
                    pts = WeldingTrailAlgorithm.GetSingleCircleTrail(para.mTrailHeight, para.mTrailWidth,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.SinTrail:
                    pts = WeldingTrailAlgorithm.GetSingleSinTrail(para.mTrailHeight, para.mTrailSpacing,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.BernoulliLemniscateTrial:
                    pts = WeldingTrailAlgorithm.GetSingleBernoulliLemniscateTrail(para.mTrailHeight, para.mTrailWidth,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.EightTrail:
                    pts = WeldingTrailAlgorithm.GetSingle8Trail(para.mTrailHeight, para.mTrailWidth,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.EllispeTrail:
                    pts = WeldingTrailAlgorithm.GetSingleEllipseTrail(para.mTrailHeight, para.mTrailWidth,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.LineTrail:
                    pts = WeldingTrailAlgorithm.GetSingleLineTrail(para.mTrailHeight,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.RectTrail:
                    pts = WeldingTrailAlgorithm.GetSingleRectTrail(para.mTrailHeight, para.mTrailSpacing,
                        para.h_up, para.h_low);
                    break;
                case WeldingTrailType.SawToothTrail:
                    pts = WeldingTrailAlgorithm.GetSingleSawtoothTrail(para.mTrailHeight, para.mTrailSpacing,
                        para.h_up, para.h_low);
                    break;
                default:
                    pts = new LorderiaPoint[0];
                    break;
            }

            return pts;
        }

        /// <summary>
        /// Converts the current vertices to PointF and resamples them at equal steps of stepLen
        /// along their length; see GetOriginalTrail_Line.
        /// </summary>
        List<LorderiaPoint> GetOriginalTrail(float stepLen)
        {
            PointF[] udmpos;
            List<PointF> points = new List<PointF>();
            foreach (LorderiaPoint p in vertices)
            {
                points.Add(new PointF(p.X, p.Y));
            }
            udmpos = points.ToArray();

            List<LorderiaPoint> listOriginalTrail = new List<LorderiaPoint>();
            listOriginalTrail = GetOriginalTrail_Line(udmpos, stepLen);
            return listOriginalTrail;
        }

        /// <summary>
        /// Turns the current vertices into two-point pairs that start fGap apart and are width
        /// long; see GetTrailGapPoints_Line.
        /// </summary>
        List<List<LorderiaPoint>> GetOriginalTrail(float fGap, float width)
        {
            List<PointF> points = new List<PointF>();
            foreach (LorderiaPoint p in vertices)
            {
                points.Add(new PointF(p.X, p.Y));
            }

            List<List<LorderiaPoint>> listOriginalTrail = new List<List<LorderiaPoint>>();
            listOriginalTrail = GetTrailGapPoints_Line(points, fGap, width);
            return listOriginalTrail;
        }

        /// <summary>
        /// Chooses how the current polyline is laid out for the selected pattern. Ellipse and Line
        /// use the fixed-length pairs from GetTrailGapPoints_Line with DrawWeldingTrail2. The other
        /// types resample the polyline at half the spacing (spacing 1 gives a point every 0.5 along
        /// the path) and pass it, with the single period and the full spacing, to the draw method
        /// for their family. densityLevel goes unchanged to every draw method, and types not listed
        /// return an empty list before any copying.
        /// </summary>
        List<List<LorderiaPoint>> refreshWobbelData(WobbelParameter wobbelPara)
        {
            int densityLevel = 60000;

            LorderiaPoint[] singleTrail = GetSingleWeldingTrail(wobbelPara);
            float trailStepLen = wobbelPara.mTrailSpacing / (singleTrail.Length - 1);
                        

            List<List<LorderiaPoint>> originalTrail = new List<List<LorderiaPoint>>();
            List<List<LorderiaPoint>> singleWeldingTrail = new List<List<LorderiaPoint>>();

            if (wobbelPara.mTrailTypeIndex == WeldingTrailType.EllispeTrail || 
                wobbelPara.mTrailTypeIndex == WeldingTrailType.LineTrail)
            {
                // Pairs start every mTrailSpacing along the path and end mTrailWidth further along
                // the local segment direction.
                originalTrail = GetOriginalTrail(wobbelPara.mTrailSpacing, wobbelPara.mTrailWidth);
                singleWeldingTrail = WeldingTrailAlgorithm.DrawWeldingTrail2(originalTrail, singleTrail,
                    densityLevel);
            }
            else if (wobbelPara.mTrailTypeIndex == WeldingTrailType.RectTrail)
            {
                List<LorderiaPoint> singleTrail1 = GetOriginalTrail(wobbelPara.mTrailSpacing / 2);
                originalTrail.Add(singleTrail1);

                List<LorderiaPoint> singleWeldingTrail1 = WeldingTrailAlgorithm.DrawWeldingRectTrail(singleTrail1, singleTrail,
                    densityLevel, wobbelPara.mTrailSpacing);
                singleWeldingTrail.Add(singleWeldingTrail1);
            }
            else if (wobbelPara.mTrailTypeIndex == WeldingTrailType.SinTrail || 
                wobbelPara.mTrailTypeIndex == WeldingTrailType.SawToothTrail)
            {
                List<LorderiaPoint> singleTrail1 = GetOriginalTrail(wobbelPara.mTrailSpacing / 2);
                originalTrail.Add(singleTrail1);

                List<LorderiaPoint> singleWeldingTrail1 = WeldingTrailAlgorithm.DrawWeldingSinTrail(singleTrail1,
                   singleTrail, densityLevel, wobbelPara.mTrailSpacing);
                singleWeldingTrail.Add(singleWeldingTrail1);
            }
            else if (wobbelPara.mTrailTypeIndex == WeldingTrailType.SpiralTrail ||
                wobbelPara.mTrailTypeIndex == WeldingTrailType.BernoulliLemniscateTrial)
            {
                List<LorderiaPoint> singleTrail1 = GetOriginalTrail(wobbelPara.mTrailSpacing / 2);
                originalTrail.Add(singleTrail1);

                List<LorderiaPoint> singleWeldingTrail1 = WeldingTrailAlgorithm.DrawWeldingSpiralTrail(singleTrail1,
                   singleTrail, densityLevel, wobbelPara.mTrailSpacing);
                singleWeldingTrail.Add(singleWeldingTrail1);
            }
            else if(wobbelPara.mTrailTypeIndex == WeldingTrailType.EightTrail)
            {
                List<LorderiaPoint> singleTrail1 = GetOriginalTrail(wobbelPara.mTrailSpacing / 2);
                originalTrail.Add(singleTrail1);

                List<LorderiaPoint> singleWeldingTrail1 = WeldingTrailAlgorithm.DrawWeldingEightTrail(singleTrail1,
                   singleTrail, densityLevel, wobbelPara.mTrailSpacing);
                singleWeldingTrail.Add(singleWeldingTrail1);
            }
            else
            {
                return new List<List<LorderiaPoint>>();
            }

            List<List<LorderiaPoint>> wobbleList = new List<List<LorderiaPoint>>();
            // Each point is copied into a new LorderiaPoint, so the result shares no point objects with
            // the algorithm's output.
            for (int i = 0; i < singleWeldingTrail.Count; i++)
            {
                List<LorderiaPoint> wobbleList1 = new List<LorderiaPoint>();
                for (int j = 0; j < singleWeldingTrail[i].Count; j++)
                {
                    wobbleList1.Add(new LorderiaPoint(singleWeldingTrail[i][j].X, singleWeldingTrail[i][j].Y, singleWeldingTrail[i][j].Z));
                }
                wobbleList.Add(wobbleList1);
            }            
           
            if (wobbleList == null)
                wobbleList = new List<List<LorderiaPoint>>();
            
            return wobbleList;
        }

        /// <summary>
        /// Produces one two-point list per step: a start point placed every fGap of arc length
        /// along the polyline, and an end point width further on in the heading of the segment the
        /// start lies on. The first pair starts at the first vertex and its end is found by walking
        /// width along the path. Later ends are straight offsets that can run past the last vertex.
        /// With vertices (0,0),(10,0), fGap 3 and width 2, the pairs are (0,0)-(2,0), (3,0)-(5,0),
        /// (6,0)-(8,0) and (9,0)-(11,0).
        /// </summary>
        private List<List<LorderiaPoint>> GetTrailGapPoints_Line(List<PointF> listPointF, float fGap, float width)
        {
            List<List<LorderiaPoint>> listPoints = new List<List<LorderiaPoint>>();

            //先取末端点
            float dDis1 = 0;
            //坡口点
            List<LorderiaPoint> listPointH1 = new List<LorderiaPoint>();
            //坡边点
            List<LorderiaPoint> listPointH2 = new List<LorderiaPoint>();

            // listPointF must be non-empty, since its first vertex opens the first pair.
            LorderiaPoint pointH1 = new LorderiaPoint(listPointF[0].X, listPointF[0].Y);
            //起始点-坡口
            listPointH1.Add(pointH1);

            //求最后一段
            LorderiaPoint pointH2 = new LorderiaPoint();
            // Walks the segments until the accumulated length reaches width, then interpolates
            // within that segment; a segment 10 long with width 2 gives a point 2/10 of the way
            // along. The final loop pairs listPointH1[i] with listPointH2[i], so this first end
            // point must exist, which means the path must be at least width long.
            for (int i = 0; i < listPointF.Count - 1; i++)
            {
                float len = (float)(Math.Sqrt(Math.Pow(listPointF[i + 1].X - listPointF[i].X, 2) + Math.Pow(listPointF[i + 1].Y - listPointF[i].Y, 2)));
                dDis1 = dDis1 + len;
                if (dDis1 >= width)
                {
                    if (Math.Abs(dDis1-width) < 0.0001)
                    {
                        pointH2.X = listPointF[i + 1].X;
                        pointH2.Y = listPointF[i + 1].Y;
                    }
                    else
                    {
                        pointH2.X = ((width - (dDis1 - len)) / len) * (listPointF[i + 1].X - listPointF[i].X) + listPointF[i].X;
                        pointH2.Y = ((width - (dDis1 - len)) / len) * (listPointF[i + 1].Y - listPointF[i].Y) + listPointF[i].Y;
                    }

                    //最后一点
                    listPointH2.Add(pointH2);
                    break;
                }
            }

            // Second pass: dDis1 now carries the length walked since the last start point, so the
            // spacing continues across vertices.
            dDis1 = 0;
            for (int i = 0; i < listPointF.Count - 1; i++)
            {
                float len = (float)(Math.Sqrt(Math.Pow(listPointF[i + 1].X - listPointF[i].X, 2) + Math.Pow(listPointF[i + 1].Y - listPointF[i].Y, 2)));
                dDis1 = dDis1 + len;
                LorderiaPoint pRef = new LorderiaPoint(listPointF[i]);

                if (dDis1 >= fGap)
                {
                    pointH1 = new LorderiaPoint();

                    // dDis1 is at least fGap here, so this tests whether the step lands on the
                    // segment's end vertex.
                    if (dDis1 - fGap < 0.0001)
                    {
                        //如果长度刚好重合，取该末端值
                        pointH1.X = listPointF[i + 1].X;
                        pointH1.Y = listPointF[i + 1].Y;
                    }
                    else
                    {
                        // When no length is carried in from earlier segments and this is not the
                        // first segment, the segment's start vertex is taken.
                        if (Math.Abs(dDis1-len) < 0.0001 && i != 0)
                        {
                            pointH1.X = listPointF[i].X;
                            pointH1.Y = listPointF[i].Y;
                        }
                        else
                        {
                            //将每段的最后一个长于gap的线段取出
                            pointH1.X = ((fGap - (dDis1 - len)) / len) * (listPointF[i + 1].X - listPointF[i].X) + listPointF[i].X;
                            // Otherwise the point lies fGap minus the carried length into this
                            // segment; a carry of 1 with fGap 3 on a segment 10 long gives (3 -
                            // (11 - 10)) / 10 = 2/10.
                            pointH1.Y = ((fGap - (dDis1 - len)) / len) * (listPointF[i + 1].Y - listPointF[i].Y) + listPointF[i].Y;
                        }
                    }

                    // Drops a first step that would repeat the starting vertex and removes one
                    // fGap from the carry instead.
                    if (listPointH1.Count == 1)
                    {
                        double dTemp = Math.Sqrt(Math.Pow(pointH1.X - listPointH1[0].X, 2) + Math.Pow(pointH1.Y - listPointH1[0].Y, 2));
                        if (dTemp < 0.0001)
                        {
                            dDis1 = dDis1 - fGap;
                            continue;
                        }
                    }
                    
                    // Every step that fits in this segment is placed from pointH1 along its
                    // heading; with 10 units accumulated and fGap 3, three starts are added and 1
                    // is carried on.
                    int nCount = (int)Math.Floor(dDis1 / fGap);
                    // All starts and ends in this segment share one heading, so the offsets follow
                    // the segment even beyond its end.
                    double rad = GetRad(listPointF[i], listPointF[i + 1]);
                    for (int j = 0; j < nCount; j++)
                    {
                        pRef = new LorderiaPoint();
                        pRef.X = (float)(pointH1.X + j * fGap * Math.Cos(rad));
                        pRef.Y = (float)(pointH1.Y + j * fGap * Math.Sin(rad));
                        //中间连续都保存
                        listPointH1.Add(pRef);

                        pointH2 = new LorderiaPoint();
                        pointH2.X = (float)(pRef.X + width * Math.Cos(rad));
                        pointH2.Y = (float)(pRef.Y + width * Math.Sin(rad));
                        listPointH2.Add(pointH2);
                    }
                    dDis1 = dDis1 - nCount * fGap;
                }
            }

            //组成数组

            for (int i = 0; i < listPointH1.Count; i++)
            {
                List<LorderiaPoint> listTemp = new List<LorderiaPoint>();
                listTemp.Add(listPointH1[i]);
                listTemp.Add(listPointH2[i]);

                listPoints.Add(listTemp);
            }

            return listPoints;
        }


        /// <summary>
        /// Resamples a polyline at equal arc-length steps, keeping its first and last vertex and
        /// carrying leftover length across vertices; fewer than two points give an empty list. With
        /// (0,0),(10,0) and stepLen 3, dDis1 goes 10, 7, 4, 1, and (stepLen - (dDis1 - len)) / len
        /// gives 3/10, 6/10 and 9/10. The result is (0,0),(3,0),(6,0),(9,0),(10,0).
        /// </summary>
        private List<LorderiaPoint> GetOriginalTrail_Line(PointF[] pUdmpos, float stepLen)
        {
            List<LorderiaPoint> listOriginalTrail = new List<LorderiaPoint>();
            if (pUdmpos.Length < 2)
                return listOriginalTrail;

            LorderiaPoint pointH1 = new LorderiaPoint(pUdmpos[0].X, pUdmpos[0].Y);
            listOriginalTrail.Add(pointH1);
            float dDis1 = 0;
            for (int i = 0; i < pUdmpos.Length - 1; i++)
            {
                float len = (float)(Math.Sqrt(Math.Pow(pUdmpos[i + 1].X - pUdmpos[i].X, 2) + Math.Pow(pUdmpos[i + 1].Y - pUdmpos[i].Y, 2)));
                dDis1 = dDis1 + len;

                LorderiaPoint pRef = new LorderiaPoint(pUdmpos[i]);
                // Emits as many points as the accumulated length allows; each pass subtracts one
                // step, which moves the interpolation fraction on by stepLen / len.
                while (dDis1 >= stepLen)
                {
                    pointH1 = new LorderiaPoint();

                    // Within 0.0001 of the segment end, the end vertex itself is used rather than
                    // an interpolated point.
                    if ((dDis1 - stepLen) < 0.0001)
                    {
                        //如果长度刚好重合，取该末端值
                        pointH1.X = pUdmpos[i + 1].X;
                        pointH1.Y = pUdmpos[i + 1].Y;
                    }
                    else
                    {
                        if (Math.Abs(dDis1-len) < 0.0001 && i != 0)
                        {
                            pointH1.X = pUdmpos[i].X;
                            pointH1.Y = pUdmpos[i].Y;
                        }
                        else
                        {
                            //将每段的最后一个长于gap的线段取出
                            pointH1.X = ((stepLen - (dDis1 - len)) / len) * (pUdmpos[i + 1].X - pUdmpos[i].X) + pUdmpos[i].X;
                            pointH1.Y = ((stepLen - (dDis1 - len)) / len) * (pUdmpos[i + 1].Y - pUdmpos[i].Y) + pUdmpos[i].Y;

                        }                        

                    }
                    listOriginalTrail.Add(pointH1);
                    dDis1 = dDis1 - stepLen;
                }
            }

            // The last vertex is always appended, so when the length is a whole number of steps it
            // follows an equal point already added in the loop.
            listOriginalTrail.Add(new LorderiaPoint(pUdmpos[pUdmpos.Length - 1].X, pUdmpos[pUdmpos.Length - 1].Y));

            return listOriginalTrail;
        }

        /// <summary>
        /// Returns the heading from startPt to endPt in radians, between -π and π. Near-vertical
        /// segments (|dx| &lt; 0.0001) get ±π/2 directly, which avoids a huge slope. Otherwise
        /// Atan, which covers only -π/2 to π/2, is shifted into the right half-plane. For example,
        /// (0,0) to (-1,1) gives -π/4, corrected to 3π/4; (0,0) to (-1,-1) gives π/4, corrected to
        /// -3π/4; a leftward horizontal segment gives π.
        /// </summary>
        private double GetRad(PointF startPt, PointF endPt)
        {
            double rad = 0;
            if (Math.Abs(endPt.X - startPt.X) < 0.0001)
            {
                if (endPt.Y > startPt.Y)
                    rad = Math.PI / 2;
                else
                    rad = -Math.PI / 2;
            }
            else
            {
                rad = Math.Atan((endPt.Y - startPt.Y) / (endPt.X - startPt.X));
                //x轴正向
                if (rad == 0 && endPt.X < startPt.X)
                    rad = Math.PI;
                else if (rad < 0 && endPt.Y > startPt.Y)
                    rad = Math.PI + rad;
                else if (rad > 0 && endPt.Y < startPt.Y)
                    rad = rad - Math.PI;
            }

            return rad;
        }

        /// <summary>
        /// Starts from defaults (Spiral, all sizes 1) and, if the file exists, reads it in the
        /// layout saveParaFile writes: an Int32 type index, then spacing, height and width as
        /// Single. The values read are taken into para only when the type index is within the
        /// combo's item range. Any exception, such as end of stream on a short file, is shown in a
        /// message box, and the controls are still filled from para.
        /// </summary>
        private WobbelParameter openParaFile()
        {
            WobbelParameter para = new WobbelParameter();
            para.mTrailTypeIndex = WeldingTrailType.SpiralTrail;
            para.mTrailSpacing = 1;
            para.mTrailHeight = 1;
            para.mTrailSpacing = 1;
            para.mTrailWidth = 1;

            try
            {
                // The file sits in a Parameter Library folder under the application's base
                // directory, the same path saveParaFile uses.
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                string strFilepath = strPath + "Parameter Library\\";
                string file = strFilepath + "WobbelPara.dat";
                if (File.Exists(file))
                {
                    Stream objStreamFile = File.Open(file, FileMode.Open);
                    BinaryReader objReader = new BinaryReader(objStreamFile);
                    WobbelParameter filePara = para;
                    filePara.mTrailTypeIndex = (WeldingTrailType)objReader.ReadInt32();
                    filePara.mTrailSpacing = objReader.ReadSingle();
                    filePara.mTrailHeight = objReader.ReadSingle();
                    filePara.mTrailWidth = objReader.ReadSingle();
                    if ((int)filePara.mTrailTypeIndex >= 0 && (int)filePara.mTrailTypeIndex < comboBoxEx_TrailType.Items.Count)
                        para = filePara;
                    objReader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            setWobbelPara(para);

            return para;
        }

        /// <summary>
        /// Rewrites the parameter file from scratch, creating the folder if needed and removing any
        /// old file first. BinaryWriter writes little-endian, giving 16 bytes: the type as Int32
        /// followed by spacing, height and width as Single, which is the order openParaFile reads
        /// back. Errors are shown in a message box and not rethrown, so the OK click goes on to
        /// generation.
        /// </summary>
        private void saveParaFile(WobbelParameter para)
        {
            try
            {
                //保存到文件

                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                string strFilepath = strPath + "Parameter Library\\";
                if (!Directory.Exists(strFilepath))
                    Directory.CreateDirectory(strFilepath);

                string file = strFilepath + "WobbelPara.dat";
                if (File.Exists(file))
                    File.Delete(file);

                Stream objStreamFile = File.Open(file, FileMode.Create);
                BinaryWriter objWriter = new BinaryWriter(objStreamFile);

                objWriter.Write((int)para.mTrailTypeIndex);
                objWriter.Write(para.mTrailSpacing);
                objWriter.Write(para.mTrailHeight);
                objWriter.Write(para.mTrailWidth);
                objWriter.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }




    }
}
