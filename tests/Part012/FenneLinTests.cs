/*
 * Tests that drive the 3D marking code end to end: reading a box from ASCII and binary STL,
 * slicing a sphere into rings, wrapping a point onto an inside sphere, projecting a 2D line onto a
 * cylinder, hatching slices, undo and redo of alignment, the scale and model-add dialogs, and the
 * display mode after slice marking. ReadBox writes the shared box to disk and reads it back
 * through StlReader, and ViewWith builds a view holding one prepared model as the current one.
 * Modal dialogs are answered by a WinForms Timer whose Tick finds the open form and presses its
 * button, because the call that opens the dialog blocks until it closes. Field and Invoke reach
 * private members by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrataTix;
using FenneLin;
using FenneLin.Algorithm;
using FenneLin.Shapes3D;
using Lorderia.Framework.Shapes;
using Xunit;

namespace Tests.Part012
{
    public class FenneLinTests
    {
        // a 20 x 10 x 15 box: 8 corners, 12 triangles
        static readonly float[][] Corners =
        {
            new float[] { 0, 0, 0 }, new float[] { 20, 0, 0 }, new float[] { 20, 10, 0 }, new float[] { 0, 10, 0 },
            new float[] { 0, 0, 15 }, new float[] { 20, 0, 15 }, new float[] { 20, 10, 15 }, new float[] { 0, 10, 15 },
        };
        /// <summary>
        /// Index triples into Corners, two triangles per face, so 36 entries make 12 triangles; for
        /// example 0,2,1 and 0,3,2 together cover the face at z = 0.
        /// </summary>
        static readonly int[] Triangles =
        {
            0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7,
        };

        /// <summary>
        /// Writes the box in the chosen STL form next to the test binary, lets StlReader parse it,
        /// deletes the file and returns the parsed mesh.
        /// </summary>
        static LorderiaStlFile ReadBox(bool binary)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part012_box.stl");
            if (binary)
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(path)))
                {
                    // Binary STL starts with an 80-byte header and a 32-bit triangle count, here
                    // 36 / 3 = 12, since an int is written as four bytes.
                    w.Write(new byte[80]);
                    w.Write(Triangles.Length / 3);
                    for (int i = 0; i < Triangles.Length; i += 3)
                    {
                        // Each 50-byte record is a 12-byte normal (left as zeros), three vertices
                        // of three floats, and a 2-byte attribute count.
                        w.Write(new byte[12]);
                        for (int k = 0; k < 3; k++)
                            foreach (float c in Corners[Triangles[i + k]])
                                w.Write(c);
                        w.Write((short)0);
                    }
                }
            }
            else
            {
                using (StreamWriter w = new StreamWriter(path))
                {
                    w.WriteLine("solid box");
                    for (int i = 0; i < Triangles.Length; i += 3)
                    {
                        // The normal is zero here as in the binary form, so both forms carry the
                        // same data.
                        w.WriteLine(" facet normal 0 0 0");
                        w.WriteLine("  outer loop");
                        for (int k = 0; k < 3; k++)
                        {
                            float[] c = Corners[Triangles[i + k]];
                            // All corner values are whole numbers, so the text holds no decimal
                            // separator whatever the current culture.
                            w.WriteLine("   vertex {0} {1} {2}", c[0], c[1], c[2]);
                        }
                        w.WriteLine("  endloop");
                        w.WriteLine(" endfacet");
                    }
                    w.WriteLine("endsolid box");
                }
            }
            StlReader reader = new StlReader();
            reader.ReadFile(path);
            // The mesh stays in reader.Mesh, so the file can go before the mesh is returned.
            File.Delete(path);
            return reader.Mesh;
        }

        // Model Add, STL file: both forms of the file give the box with its shared corners merged.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StlFileIsReadWithSharedVerticesMerged(bool binary)
        {
            LorderiaStlFile mesh = ReadBox(binary);

            Assert.Equal(LorderiaShapeType3D.StlFlie3D, mesh.ShapeType3D);
            // 12 triangles reference 36 vertices, but only 8 distinct points may remain once
            // shared corners are merged.
            Assert.Equal(8, mesh.GlobalPoints3D.Count);
            Assert.Equal(36, mesh.IndexList.Length);
            // The mesh bounds must span exactly the box from its origin to 20 x 10 x 15.
            Assert.Equal(new[] { 0f, 0f, 0f }, new[] { mesh.MeshMin.X, mesh.MeshMin.Y, mesh.MeshMin.Z });
            Assert.Equal(new[] { 20f, 10f, 15f }, new[] { mesh.MeshMax.X, mesh.MeshMax.Y, mesh.MeshMax.Z });
            // each triangle names three corners of the box
            for (int i = 0; i < Triangles.Length; i++)
                Assert.Equal(Corners[Triangles[i]], new[] { mesh.GlobalPoints3D[mesh.IndexList[i]].X, mesh.GlobalPoints3D[mesh.IndexList[i]].Y, mesh.GlobalPoints3D[mesh.IndexList[i]].Z });
        }

        // Slicing: each cut through a sphere's mesh is one closed ring at its height, though the two triangles
        // of an edge compute its cut point each on its own.
        [Fact]
        public void SphereIsSlicedIntoOneClosedRingPerLayer()
        {
            // A radius of 5 gives a mesh from z = -5 to z = 5.
            LorderiaSphere3D sphere = new LorderiaSphere3D { Radius = 5 };
            sphere.InitData();
            ThreeDPrint print = new ThreeDPrint();
            // The slicer works on scaled data; the last assertion checks the model's own points
            // come back unscaled.
            print.dataScale = 100;
            print.SliceSolid(sphere.IndexList, sphere.GlobalPoints3D, 4);

            Assert.Equal(4, print.SliceLayers.Count);
            for (int i = 0; i < 4; i++)
            {
                // Four cuts split the 10-unit height into five equal gaps, so the cuts sit at -3,
                // -1, 1 and 3; i = 0 gives -5 + 2 = -3.
                float z = -5 + 2 * (i + 1);
                Polyline3D ring = Assert.Single(print.SliceLayers[i].PolylineList);
                // A closed ring repeats its first vertex as its last.
                Assert.Equal(ring.Vertices[0], ring.Vertices[ring.Vertices.Count - 1]);
                Assert.All(ring.Vertices, p =>
                {
                    Assert.Equal(z, p.Z, 3);
                    // The ring radius at height z is sqrt(25 - z*z), 4 at z = ±3; the lower bound
                    // allows 0.05 because cut points lie on flat facets inside the true sphere,
                    // while the upper bound allows only rounding.
                    Assert.InRange(Math.Sqrt(p.X * p.X + p.Y * p.Y), Math.Sqrt(25 - z * z) - 0.05, Math.Sqrt(25 - z * z) + 0.001);
                });
            }
            // the model's points are given back unscaled
            Assert.Equal(5f, sphere.GlobalPoints3D.Max(p => p.Z), 3);
        }

        // Wrap onto a sphere marked on its inside: the point over the centre goes to the bottom, below the centre.
        [Fact]
        public void InsideSphereWrapPutsThePointBelowTheCentre()
        {
            // With the sphere lying around z = 10 and radius 5, the wrapped point is expected at
            // 10 - 5 = 5.
            LorderiaSphere3D sphere = new LorderiaSphere3D { Radius = 5, InnerFlag = true, Offset = new PointF3D(0, 0, 10) };
            List<FenneLin.Vector> points = new List<FenneLin.Vector> { new FenneLin.Vector(0, 0, 0) };
            // The list is passed by ref and its points are replaced in place.
            sphere.GetProjectPoints(ref points);
            Assert.Equal(5f, points[0].Z, 3);
        }

        /// <summary>
        /// Prepares the model with InitData, RefreshData and CalVertexValue, adds it to a new view
        /// and makes it the current model, so menu actions and slicing have a target.
        /// </summary>
        static UserControl3D ViewWith(LorderiaShape3D model)
        {
            HmCadCore core = null;
            UserControl3D view = new UserControl3D(ref core);
            model.InitData();
            model.RefreshData();
            model.CalVertexValue();
            view.ModelShapeList.Add(model);
            view.globalData.m_currentModelShape = model;
            return view;
        }

        // Project: a 2D line across a lying cylinder follows its surface, on both sides of the axis; the
        // polylines that 021 marks are the projected ones. Cut with no model grid, a shape keeps its polyline.
        [Fact]
        public void LineIsProjectedOntoCylinderSurfaceForMarking()
        {
            // A half cylinder of radius 10 from 0 to 180 degrees, 40 long.
            LorderiaCylinder3D cylinder = new LorderiaCylinder3D { Radius = 10, Length = 40, StartAngle = 0, EndAngle = 180 };
            UserControl3D view = ViewWith(cylinder);
            HM_PolyLine2D line = new HM_PolyLine2D(null);
            // The 2D line runs from x = -8 to x = 8, crossing the cylinder's axis.
            line.Vertices = new List<LorderiaPoint> { new LorderiaPoint(-8, 0), new LorderiaPoint(8, 0) };
            line.VerticesToLineNode();
            view.ShapeList2D = new List<List<LorderiaShape>> { new List<LorderiaShape> { line } };

            view.getProjectDataFromModel();
            List<Layer3D> marked = view.Get3DModelUdmBin();

            Polyline3D projected = Assert.Single(Assert.Single(marked).PolylineList);
            // The test expects the projected line to have been split into 18 vertices.
            Assert.Equal(18, projected.Vertices.Count);
            // Each vertex lies within 0.2 of the upper surface z = sqrt(100 - x*x): z = 10 at x =
            // 0, z = 6 at x = ±8.
            Assert.All(projected.Vertices, p => Assert.InRange(p.Z - Math.Sqrt(100 - p.X * p.X), -0.2, 0.2));

            ShapeDataOf3D shape = new ShapeDataOf3D();
            shape.AddPolyline(projected);
            Layer3D layer = new Layer3D();
            layer.AddShape(shape);
            List<Layer3D> layers = new List<Layer3D> { layer };
            // The projected polyline is cut again with no model grid; Assert.Same then checks the
            // shape still holds that very object.
            new Projection().GetProjectionDataNewCut(ref layers);
            Assert.Same(projected, Assert.Single(shape.PolylineList));
        }

        // Slice with hatch: the fill editor, opened from the Slice Setting dialog as the user first meets it,
        // hands the hatch the line spacing it shows; each of the box's 4 slices gets its outline plus hatch
        // lines that far apart.
        [Fact]
        public void SlicesOfABoxAreHatchedAtTheSpacingTheFillEditorShows()
        {
            LorderiaStlFile box = ReadBox(false);
            UserControl3D view = ViewWith(box);
            // The dialog edits the box's own sliceProperty and gets an empty layer list.
            SliceSetting setting = new SliceSetting(box.sliceProperty, new List<LorderiaLayer>());
            string shown = null;
            // The Tick runs on the UI thread, pumped by the modal dialog's own message loop while
            // buttonX_Hatch_Click is blocked.
            Timer ok = new Timer { Interval = 100 };
            ok.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is EvdeVio.Object.Dialog.FillForm)
                    {
                        ok.Stop();
                        // The spacing text is read before OK closes the form, as it was shown to
                        // the user.
                        shown = ((EvdeVio.Object.Dialog.UserControl1)Field(form, "userControl11")).GetHatchSpace();
                        Invoke(form, "buttonXOk_Click", form, EventArgs.Empty);
                        break;
                    }
            };
            ok.Start();
            // Returns only once the fill form has closed.
            Invoke(setting, "buttonX_Hatch_Click", null, EventArgs.Empty);
            ok.Dispose();
            Lorderia.Framework.Hatch.HatchPatternLine pattern = Assert.IsType<Lorderia.Framework.Hatch.HatchPatternLine>(Assert.Single(setting.PatternList));
            // The pattern spacing must equal the text the editor showed.
            Assert.Equal(float.Parse(shown), pattern.Spacing);
            Assert.True(pattern.Spacing > 0);

            box.sliceProperty.PatternList = setting.PatternList;
            box.sliceProperty.sliceEnable = true;
            box.sliceProperty.selectFlag = 0;
            // Four slices with both outline and hatch switched on.
            box.sliceProperty.sliceNum = 4;
            box.sliceProperty.bEdgeEnable = true;
            box.sliceProperty.bHatchEnable = true;
            // The private generateSliceData gets the box and a null second argument.
            Invoke(view, "generateSliceData", box, null);

            Assert.Equal(4, box.SliceLayers.Count);
            foreach (Layer3D layer in box.SliceLayers)
            {
                // The first polyline of a layer is its outline, and its first vertex gives the
                // slice height.
                float z = layer.PolylineList[0].Vertices[0].Z;
                List<Polyline3D> hatch = layer.PolylineList.Skip(1).ToList();
                // across the box's 20 mm, one line each spacing within its 10 mm, at the slice's height
                Assert.Equal(Enumerable.Range(1, (int)(10 / pattern.Spacing) - 1).Select(k => Math.Round(k * pattern.Spacing, 3)), hatch.Select(line => Math.Round(line.Vertices[0].Y, 3)).OrderBy(y => y));
                // Every hatch line spans the box's full 20 mm width.
                Assert.All(hatch, line => Assert.Equal(20, line.Vertices.Max(p => p.X) - line.Vertices.Min(p => p.X), 3));
                // Every hatch line is straight along X, with constant Y at the slice's height.
                Assert.All(hatch, line => Assert.All(line.Vertices, p => Assert.Equal(new[] { line.Vertices[0].Y, z }, new[] { p.Y, p.Z })));
            }
        }

        /// <summary>
        /// Reads a private instance field; GetField finds only fields declared on the runtime type
        /// itself, not private ones of its base classes, and returns null for an unknown name.
        /// </summary>
        static object Field(object target, string name)
        {
            return target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
        }

        static void Invoke(object target, string method, params object[] args)
        {
            // Calls a private instance method with the given arguments; an exception thrown inside
            // it arrives wrapped in a TargetInvocationException.
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Expects exactly one MenuStrip directly in the view's controls and finds the menu and
        /// item by name; PerformClick runs their click handlers as a user click would.
        /// </summary>
        static void ClickMenu(UserControl3D view, string menu, string item)
        {
            MenuStrip strip = view.Controls.OfType<MenuStrip>().Single();
            ((ToolStripMenuItem)((ToolStripMenuItem)strip.Items[menu]).DropDownItems[item]).PerformClick();
        }

        // Align and Edit: undo goes back to the model as the previous step left it, redo forward again.
        [Fact]
        public void UndoAndRedoStepThroughAlignedModel()
        {
            UserControl3D view = ViewWith(new LorderiaSphere3D { Radius = 5 });

            // Top alignment puts the top at 0 and so the bottom at -10 for a radius of 5; Bottom
            // alignment then moves the bottom to 0.
            ClickMenu(view, "toolStripMenuItem_ModelAlign", "ToolStripMenuItem_Top");
            ClickMenu(view, "toolStripMenuItem_ModelAlign", "ToolStripMenuItem_Bottom");
            Assert.Equal(0f, view.ModelShapeList[0].GetBottomZ(), 3);

            // Undo must restore the top-aligned position, not the unaligned original.
            ClickMenu(view, "toolStripMenuItem_Edit", "toolStripMenuItem_Undo");
            Assert.Equal(0f, view.ModelShapeList[0].GetTopZ(), 3);
            Assert.Equal(-10f, view.ModelShapeList[0].GetBottomZ(), 3);

            ClickMenu(view, "toolStripMenuItem_Edit", "toolStripMenuItem_Redo");
            Assert.Equal(0f, view.ModelShapeList[0].GetBottomZ(), 3);
        }

        // Scale: the scale box may be emptied while a new value is typed; the size follows the new value.
        [Fact]
        public void ScaleBoxMayBeEmptiedWhileANewScaleIsTyped()
        {
            LorderiaSphere3D sphere = new LorderiaSphere3D { Radius = 5 };
            ViewWith(sphere);
            // Show is not modal, so the test keeps control while the dialog is open.
            using (FenneLin.DialogForm.ModelScale dialog = new FenneLin.DialogForm.ModelScale(sphere.scaleProperty))
            {
                dialog.Show();
                TextBox scaleX = (TextBox)Field(dialog, "txt_scaleX");
                // A backspace key press comes first, as when the user clears the box by typing.
                Invoke(dialog, "txt_scaleX_KeyPress", scaleX, new KeyPressEventArgs('\b'));
                // The box passes through empty text before the new value arrives.
                scaleX.Text = "";
                scaleX.Text = "2";
                // A scale of 2 must double the shown X size.
                Assert.Equal(2 * sphere.scaleProperty.Length, float.Parse(((TextBox)Field(dialog, "numericTextBox_sizeX")).Text), 3);
            }
        }

        // Model Add on the current slope: Cancel leaves it as it was, OK puts the edited slope in its place.
        [Fact]
        public void ModelAddChangesTheCurrentSlopeOnOkOnly()
        {
            UserControl3D view = ViewWith(new LorderiaSlope3D { Length = 40, Width = 50, SlopeAngle = 45, DrawMethod = 1, SurroundX = true });
            // Cancel runs first on the same view, so OK then edits a slope that Cancel left at 45.
            foreach (string button in new[] { "button_Cancel", "button_OK" })
            {
                Timer dialog = new Timer { Interval = 100 };
                dialog.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form is FenneLin.DialogForm.Load3DModel)
                        {
                            dialog.Stop();
                            // The second entry of the form's panels array holds the angle box that
                            // the test sets.
                            object slopePanel = ((Array)Field(form, "panels")).GetValue(1);
                            ((NumericTextBox.NumericTextBox)Field(slopePanel, "TextBox_Angle")).Text = "20";
                            ((Button)Field(form, button)).PerformClick();
                            break;
                        }
                };
                dialog.Start();
                ((ToolStripMenuItem)view.Controls.OfType<MenuStrip>().Single().Items["ToolStripMenuItem_ModelAdd"]).PerformClick();
                // Returns once the dialog has closed.
                dialog.Dispose();
                LorderiaSlope3D slope = Assert.IsType<LorderiaSlope3D>(Assert.Single(view.ModelShapeList));
                // Either way exactly one model remains: 45 after Cancel, 20 after OK.
                Assert.Equal(button == "button_OK" ? 20f : 45f, slope.SlopeAngle);
            }
        }

        // Slice mark hides the models while it marks and shows them again afterwards in the mode the user chose.
        [Fact]
        public void ModelsShowAgainInTheirModeAfterSliceMarking()
        {
            UserControl3D view = ViewWith(new LorderiaSphere3D { Radius = 5 });
            ClickMenu(view, "ModeToolStripMenuItem", "WireframeToolStripMenuItem");

            // Hiding for marking sets the viewer to NoDisplay.
            view.Show3DSliceLayerData(false);
            Assert.Equal(Viewer.PolygonDisplayMode.NoDisplay, view.viewer.DisplayMode);
            // A second hide comes before the show; the wireframe mode chosen before the first hide
            // must still come back.
            view.Show3DSliceLayerData(false);
            view.Show3DSliceLayerData(true);
            Assert.Equal(Viewer.PolygonDisplayMode.Wireframe, view.viewer.DisplayMode);
        }
    }
}
