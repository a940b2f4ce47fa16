/*
 * Drives the shape property panels of the drawing editor without showing them: private controls
 * are reached by name through reflection, button handlers are invoked directly, and the modal
 * dialogs those handlers open are answered by a polling timer. Each test builds a shape, often on
 * a view made by OpenView, hands it to a panel with setobject, sets box values, then calls
 * SetValue or a click handler and checks the shape. WhenShown has to be armed before the click
 * that opens a dialog, because that click does not return until the dialog closes; a dialog opened
 * from within a dialog gets a second WhenShown armed inside the first action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrataTix;
using EvdeVio.Object.Dialog;
using HM_PropertyGridView;
using HM_PropertyGridView.HM_PropertyGrid;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using Xunit;

namespace Tests.Part017
{
    public class PropertyGridViewTests
    {
        /// <summary>
        /// Reads a private instance field by name; with these flags GetField finds fields declared
        /// on the runtime type but not private fields of its base classes, and a missing name gives
        /// null, so GetValue then throws a NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// A click on a button of a panel that is not on screen: its handler, as the button runs it.
        /// </summary>
        internal static void Click(object owner, string handler)
        {
            // The handler gets a null sender and EventArgs.Empty; an exception inside it arrives
            // wrapped in a TargetInvocationException.
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs act on the dialog of type T once its modal loop shows it.
        /// </summary>
        internal static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the thread's message loop, which a modal dialog keeps
            // pumping, so its ticks run while the click that opened the dialog is still waiting.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // Forms created but not yet visible are skipped, so the timer keeps ticking every
                // 50 ms until the dialog actually appears.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // The timer is stopped and disposed before act runs, since act may block in a
                // nested dialog and further ticks would call act a second time.
                timer.Stop();
                timer.Dispose();
                // act runs inside the dialog's loop and has to close the dialog, for example
                // through its OK button, or the waiting click stays blocked.
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// The canvas as a document makes it: a core with its first layer and the view on it.
        /// </summary>
        static UserControl_ZoomView OpenView()
        {
            // Layers are set up before the view is made from the core.
            HmCadCore core = new HmCadCore();
            core._InitLayers();
            return new UserControl_ZoomView(ref core);
        }

        [Fact]
        public void LinePanelAppliesANewLengthToTheLine()
        {
            HM_Line2D line = new HM_Line2D(null);
            line.StartX = 0;
            line.StartY = 0;
            line.EndX = 3;
            line.EndY = 4;
            Line_PropertyGrid panel = new Line_PropertyGrid();
            panel.setobject(line);
            // A line from (0,0) to (3,4) has length 5, which the panel shows.
            Assert.Equal(5f, Field<NumericTextBox.NumericTextBox>(panel, "numeric_Length").TextBoxValue, 3);

            Field<NumericTextBox.NumericTextBox>(panel, "numeric_Length").TextBoxValue = 10;
            // SetValue pushes the box values into the line.
            panel.SetValue();

            Assert.Equal(10, line.LineLength, 3);
            // The start stays at (0,0) and the direction is kept: (3,4) scaled by 10 / 5 gives
            // (6,8).
            Assert.Equal(6, line.EndX, 3);
            Assert.Equal(8, line.EndY, 3);
        }

        [Fact]
        public void TextPanelSerialNumberSetupAdvancesTheText()
        {
            UserControl_ZoomView view = OpenView();
            HM_Text2D text = new HM_Text2D(view, "A");
            Text2D_PropertyGrid panel = new Text2D_PropertyGrid();
            panel.SetView(view);
            panel.setobject(text);

            // Armed before the Add click below, which opens the dialog and waits for it.
            WhenShown<FromJumpNumber>(dialog =>
            {
                // the dialog opens on its serial-number page
                Control page = Field<Control>(dialog, "userControlJumpNumber1");
                Field<TextBox>(page, "textBoxX_StartPoint").Text = "100";
                Field<TextBox>(page, "textBoxX_appendPrifix").Text = "0";
                Field<Button>(dialog, "button_OK").PerformClick();
            });
            Click(panel, "button_Add_Click");

            // With start 100 the text reads 000100, six digits.
            Assert.Equal("000100", text.getTTFInfo().strEdit);
            CJumpNumberText serial = (CJumpNumberText)text.TextChangeList.Single();
            // Two marks later the number reads 102; RefreshTextString rebuilds the string from the
            // change list.
            serial.jumpNumParameter.m_nCurrentMarkTimes = 2;
            text.RefreshTextString();
            Assert.Equal("000102", text.getTTFInfo().strEdit);
        }

        [Fact]
        public void BarcodeAdvanceParametersReachTheBarcode()
        {
            HM_Barcode barcode = new HM_Barcode(null);
            Barcode_propertyGrid panel = new Barcode_propertyGrid();
            panel.setobject(barcode);

            WhenShown<BarcodeAdvance>(dialog =>
            {
                Field<CheckBox>(dialog, "checkBoxX_SplitStr").Checked = true;
                Field<CheckBox>(dialog, "checkBoxX_MarkSelf").Checked = true;
                // the width box is cleared before a new width is typed
                Field<TextBox>(dialog, "numericTextBox_TextWidth").Text = "";
                Field<TextBox>(dialog, "numericTextBox_TextWidth").Text = "7";
                // The segment dialog is armed inside the outer action, before the Add button that
                // opens it.
                WhenShown<AdvancePara>(segment =>
                {
                    Field<NumericTextBox.NumericTextBox>(segment, "numeric_Pos").TextBoxValue = 2;
                    Field<NumericTextBox.NumericTextBox>(segment, "numeric_Len").TextBoxValue = 4;
                    Field<NumericTextBox.NumericTextBox>(segment, "numeric_Uid").TextBoxValue = 1;
                    Field<Button>(segment, "buttonX_OK").PerformClick();
                });
                // Add returns once the inner action has clicked the segment dialog's OK; the next
                // click closes the advance dialog.
                Field<Button>(dialog, "buttonX_Add").PerformClick();
                Field<Button>(dialog, "button_OK").PerformClick();
            });
            Click(panel, "buttonX_Advance_Click");

            Assert.True(barcode.m_barAdvPar.splitStrEnable);
            // The MarkSelf box ends up as the barcode's OutLine.
            Assert.True(barcode.OutLine);
            Assert.Equal(7, barcode.m_barAdvPar.textWidth);
            // Exactly one segment was added, with the position, length and id typed in.
            AdvancePar segmentPar = barcode.m_barAdvPar.advParList.Single();
            Assert.Equal(2, segmentPar.strPos);
            Assert.Equal(4, segmentPar.strLen);
            Assert.Equal(1, segmentPar.strUid);
        }

        // The regular polygon panel: the label beside each size box names what the box sets.
        [Fact]
        public void RegularPolygonPanelLabelsNameTheBoxesBesideThem()
        {
            UserControl_ZoomView view = OpenView();
            HM_RegularPolygon polygon = new HM_RegularPolygon(view);
            // Insert mode lets the two left clicks below define the polygon, from (0,0) to (10,0).
            view.EditMode = EEditMode.Insert;
            polygon.OnLButtonDown(0, new PointVal_t(0, 0));
            polygon.OnLButtonDown(1, new PointVal_t(10, 0));
            RegularPolygon_PropertyGrid panel = new RegularPolygon_PropertyGrid();
            panel.setobject(polygon);
            Control page = Field<Control>(panel, "tabControlPanel1");
            // Finds the one label on the page whose right edge lies left of the box and whose top
            // is within one box height of the box's top; Single throws if there is none or more
            // than one.
            Func<string, string> labelBeside = name =>
            {
                Control box = Field<Control>(panel, name);
                return page.Controls.OfType<Label>().Single(l => l.Right <= box.Left && Math.Abs(l.Top - box.Top) < box.Height).Text;
            };

            Assert.Equal("Width", labelBeside("numeric_Width"));
            Assert.Equal("Height", labelBeside("numeric_Height"));
            Field<NumericTextBox.NumericTextBox>(panel, "numeric_Width").TextBoxValue = 20;
            panel.SetValue();
            // SetValue applies the new width.
            Assert.Equal(20, polygon.Width, 3);
        }

        // The Hatch button of the rectangle, ellipse, polyline, curve and several-selected panels:
        // Cancel in the fill editor leaves the shape unhatched, OK gives it the editor's line hatch.
        [Fact]
        public void PanelsHatchOnOkOnly()
        {
            UserControl_ZoomView view = OpenView();
            // In insert mode the clicks below define each shape: a rectangle (0,0)-(4,3), a curve
            // through three points ended by a right click, and a second rectangle for the
            // several-selected panel.
            view.EditMode = EEditMode.Insert;
            HM_Rectangle2D rectangle = new HM_Rectangle2D(view);
            rectangle.OnLButtonDown(0, new PointVal_t(0, 0));
            rectangle.OnLButtonDown(1, new PointVal_t(4, 3));
            HM_Ellipse2D ellipse = new HM_Ellipse2D(view);
            ellipse.MajorLength = 4;
            ellipse.RatioMinorMajor = 0.5f;
            HM_PolyLine2D polyline = new HM_PolyLine2D(view);
            polyline.Vertices = new List<LorderiaPoint> { new LorderiaPoint(0, 0), new LorderiaPoint(4, 0), new LorderiaPoint(4, 3) };
            // The vertices are turned into line nodes after being assigned.
            polyline.VerticesToLineNode();
            HM_BCurve curve = new HM_BCurve(view);
            curve.OnLButtonDown(0, new PointVal_t(0, 0));
            curve.OnLButtonDown(1, new PointVal_t(4, 0));
            curve.OnLButtonDown(2, new PointVal_t(4, 3));
            curve.OnRButtonDown(3, new PointVal_t(4, 3));
            HM_Rectangle2D selected = new HM_Rectangle2D(view);
            selected.OnLButtonDown(0, new PointVal_t(0, 0));
            selected.OnLButtonDown(1, new PointVal_t(2, 2));
            Many_PropertyGrid many = new Many_PropertyGrid();
            // The several-selected panel takes a list and gets it here, once, so the loop skips
            // setobject for it.
            many.setobject(new List<LorderiaShape> { selected });
            HM_PropertyGridView.PropertyGrid[] panels = { new Rectangle_PropertyGrid(), new Ellipse_PropertyGrid(), new PolyLine2D_PropertyGrid(), new BCurve_PropertyGrid(), many };
            LorderiaShape[] shapes = { rectangle, ellipse, polyline, curve, selected };
            for (int i = 0; i < shapes.Length; i++)
            {
                panels[i].SetView(view);
                if (panels[i] != many)
                    panels[i].setobject(shapes[i]);

                // Cancel first: the editor is armed before the Hatch click that opens it.
                WhenShown<FillForm>(editor => Click(editor, "buttonX_Cancel_Click"));
                Click(panels[i], "buttonHatch_Click");
                // After Cancel the shape still has no pattern.
                Assert.Empty(shapes[i].PatternDataList);

                WhenShown<FillForm>(editor => Click(editor, "buttonXOk_Click"));
                Click(panels[i], "buttonHatch_Click");
                // After OK the shape holds exactly one pattern, a line hatch.
                Assert.IsType<Lorderia.Framework.Hatch.HatchPatternLine>(Assert.Single(shapes[i].PatternDataList));
            }
        }

        // The several-selected panel: an angle typed with no move rotates the selection in
        // place, and a move of one unit on both axes moves it.
        [Fact]
        public void SeveralSelectedPanelRotatesInPlaceAndMovesByOneUnit()
        {
            UserControl_ZoomView view = OpenView();
            view.EditMode = EEditMode.Insert;
            HM_Rectangle2D left = new HM_Rectangle2D(view);
            left.OnLButtonDown(0, new PointVal_t(0, 0));
            left.OnLButtonDown(1, new PointVal_t(4, 2));
            HM_Rectangle2D right = new HM_Rectangle2D(view);
            right.OnLButtonDown(0, new PointVal_t(10, 0));
            right.OnLButtonDown(1, new PointVal_t(14, 2));
            Many_PropertyGrid panel = new Many_PropertyGrid();
            // Together the two rectangles span (0,0) to (14,2): 14 wide, 2 high.
            panel.setobject(new List<LorderiaShape> { left, right });
            panel.SetView(view);
            Func<string, NumericTextBox.NumericTextBox> box = name => Field<NumericTextBox.NumericTextBox>(panel, name);

            box("numericTextBox_Angle").TextBoxValue = 90;
            // A 90 degree turn swaps the extent to 2 wide and 14 high, as the boxes then show.
            panel.SetValue();
            Assert.Equal(2, box("numericTextBox_Width").TextBoxValue, 3);
            Assert.Equal(14, box("numericTextBox_Height").TextBoxValue, 3);

            // The position is read after the turn, so the move is measured from where the
            // selection now sits.
            float x = box("numericTextBox_X").TextBoxValue;
            float y = box("numericTextBox_Y").TextBoxValue;
            box("numericTextBox_X").TextBoxValue = x + 1;
            box("numericTextBox_Y").TextBoxValue = y + 1;
            panel.SetValue();
            // After SetValue the boxes show the position one unit further on both axes.
            Assert.Equal(x + 1, box("numericTextBox_X").TextBoxValue, 3);
            Assert.Equal(y + 1, box("numericTextBox_Y").TextBoxValue, 3);
        }

        // The IO input panel given a second element shows that element's masks, not the ticks
        // left from the first.
        [Fact]
        public void IoInputPanelShowsTheMasksOfEachElementItIsGiven()
        {
            UserControl_ZoomView view = OpenView();
            HM_IO_Input first = new HM_IO_Input(view);
            // Both values of the first element are 1, so the panel ticks boxes for it.
            first.Temp_Valid_IO_Value = 1;
            first.Temp_IO_Input_Value = 1;
            IO_Input_PropertyGird panel = new IO_Input_PropertyGird();
            panel.setobject(first);
            // A fresh element, its values as constructed, replaces the first in the same panel.
            panel.setobject(new HM_IO_Input(view));

            Assert.False(Field<CheckBox>(panel, "checkBoxX_valid0").Checked);
            Assert.False(Field<CheckBox>(panel, "checkBoxX_Set0").Checked);
            Assert.False(Field<CheckBox>(panel, "checkBoxX_Set0").Enabled);
        }

        // A shape's vision templates in its panel, as the document builds it: the shape first,
        // then the camera and matcher. Checking a template and clicking the list's empty space,
        // which clears the selection, keeps that template chosen on Apply.
        [Fact]
        public void RectanglePanelKeepsTheCheckedVisionTemplate()
        {
            UserControl_ZoomView view = OpenView();
            view.EditMode = EEditMode.Insert;
            HM_Rectangle2D rectangle = new HM_Rectangle2D(view);
            rectangle.OnLButtonDown(0, new PointVal_t(0, 0));
            rectangle.OnLButtonDown(1, new PointVal_t(4, 2));
            rectangle.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>
            {
                new LorderiaShape.strVisionTemplateData { nTemplateIndex = 0, strTemplateName = "T1" },
                new LorderiaShape.strVisionTemplateData { nTemplateIndex = 1, strTemplateName = "T2" },
            };
            // each template is made with its shape model
            view.SetNewInterfaceMatch();
            view.InterfaceVisionMatch.AddModelData();
            view.InterfaceVisionMatch.AddModelData();
            Rectangle_PropertyGrid panel = new Rectangle_PropertyGrid();
            panel.setobject(rectangle);
            panel.SetVisionHandle(view.dlgCameraSetting, view.InterfaceVisionMatch);
            panel.SetView(view);
            ListView list = Field<ListView>(panel, "listView_VisionTemplateList");

            // With no item selected, only the check state carries the choice.
            list.Items[1].Checked = true;
            foreach (ListViewItem item in list.Items)
                item.Selected = false;
            panel.SetValue();

            // bSelected follows the check boxes: first false, second true.
            Assert.Equal(new[] { false, true }, rectangle.VisionTemplateDataList.Select(t => t.bSelected));
        }
    }
}
