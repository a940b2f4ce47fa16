/*
 * Builds the binary UDM mark data for the form's 2D layers and for 3D models and slices, plus a
 * few side helpers for jump-number text, electronic supervision barcodes, a SQLite record and a
 * plot export. The 2D writers walk the document's enabled layers and write each layer's mark
 * parameters. They then apply and clear the layer's pending rotation and offset through
 * rotateAndOffset, and let each enabled shape write itself. The 3D writers gather Layer3D
 * polylines and hand them to common3D or common3DForMarkPoint, which bracket each layer in a
 * recycle head and tail. Those two share bUdmOver, nUDMIndex and
 * GlobalManager.UDM_BinSet.UDM_Count with ReBackIndex: a pass stops once UDM_Count reaches
 * UDM_Length, and the next pass skips what was already sent. ReBackIndex resets the flag, the
 * index and every shape's UDM indices before a fresh run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CalvaLio;
using DrataTix;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;


using EvdeVio;
using FenneLin;
using Shapes3D = FenneLin.Shapes3D;
using EvdeVio.Object.Dialog;
using OblaTia.Interface;
using System.Timers;
using EvdeVio.Object;
using System.Data.SQLite;

using EncryptionDog;



using Dradefen.Barcodes;

namespace JalraNex
{
    public partial class frmCadDoc : Office2007Form, ISerializable
    {
        #region 3Dudm
        /// <summary>
        /// Concatenates the text of every change in order; a null or empty list gives "". For a
        /// jump-number entry, its text is read before m_nCurrentMarkTimes is incremented, so this
        /// call's string uses the current count and the next call sees the advanced one.
        /// </summary>
        private string getJumpNumberStr(List<CTextChange> textChangeList)
        {
            if (textChangeList == null)
            {
                return "";
            }

            string jumpTxtContent = "";

            foreach (CTextChange textChange in textChangeList)
            {
                if (textChange.TextShapeType == (int)ChangeTextTpye.eJumpNumber)
                {
                    // The parameter is read, a zero gap distance is forced to 1, and it is written
                    // back before GetTextStr. This way the text is never built with a gap of 0.
                    EvdeVio.Object.Dialog.stJumpNumParameter p = ((CJumpNumberText)textChange).jumpNumParameter;
                    if (p.m_nGapDistance == 0)
                    {
                        p.m_nGapDistance = 1;
                    }
                    ((CJumpNumberText)textChange).jumpNumParameter = p;
                    jumpTxtContent += textChange.GetTextStr();

                    ((CJumpNumberText)textChange).jumpNumParameter.m_nCurrentMarkTimes++;
                }
                else
                {
                    jumpTxtContent += textChange.GetTextStr();
                }
            }

            return jumpTxtContent;
        }


        /// <summary>
        /// Pairs a barcode shape with an optional text shape that must show the same string;
        /// TextShape may stay null.
        /// </summary>
        public class ElectronicSupervisionCodeData
        {
            public HM_Barcode BarCodeShape = null;
            public HM_Text2D TextShape = null;
        }

        /// <summary>
        /// For each index i, strEditlist[i] is encoded into CodeData[i]. CodeData therefore needs
        /// at least as many entries as strEditlist. Each barcode, and then its text if there is
        /// one, writes mark parameters followed by fly-mode data into theUDM. The method always
        /// returns 0.
        /// </summary>
        public int barcodeElectronicSupervisionCodeCreateUdmBin(ref HM_DAL_UdmGenerator theUDM,
                                                        List<string> strEditlist,
                                                        List<ElectronicSupervisionCodeData> CodeData)
        {
            for (int i = 0; i < strEditlist.Count; i++)
            {
                HM_Barcode barcode = CodeData[i].BarCodeShape;
                EncodeData barcodeData = barcode.GetEncodeData();
                // Only the encoded string is replaced; the rest of the barcode's encode settings
                // are kept, and SetEncodeData plus CreateBarcode rebuild the geometry before its
                // UDM data is taken.
                barcodeData.szString = strEditlist[i];
                barcode.IsCalHatchDate = true;

                barcode.SetEncodeData(barcodeData);
                barcode.CreateBarcode();
                barcode.getDataForUDMBin();

                barcode.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                barcode.UDMGenBinFlyMode(ref theUDM);

                if (CodeData[i].TextShape != null)
                {
                    // The text is given the new string, placed back at its stored current point
                    // and re-hatched through a temporary HM_TTF. This happens before it writes, so
                    // the marked outline matches strEditlist[i].
                    HM_Text2D Text = CodeData[i].TextShape;
                    TTF_Info ttfinfo = Text.getTTFInfo();
                    ttfinfo.strEdit = strEditlist[i];
                    Text.setTTFInfo(ttfinfo);
                    Text.IsCalHatchDate = true;
                    HM_TTF ttfTemp = new HM_TTF(m_HansZoomCtrl);
                    Text.setCurrentPoint(new PointF(Text.getTTFInfo().curPointPosition.X, Text.getTTFInfo().curPointPosition.Y));
                    Text.setJumpStrEdit(strEditlist[i], true);
                    ttfTemp.Do_TTF_Hatch(ref Text, strEditlist[i], Text.getTTFInfo().curPointPosition.X, Text.getTTFInfo().curPointPosition.Y);

                    Text.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                    Text.UDMGenBinFlyMode(ref theUDM);
                }
            }
            return 0;
        }

        /// <summary>
        /// Opens the SQLite database file in the application base directory and adds one row to
        /// t_record. The row holds the given name (null becomes an empty string) and the local
        /// time, formatted by DateTime.ToString in the current culture. The values go in as
        /// parameters, so the name is never spliced into the SQL text.
        /// </summary>
        private void InsertDataToSql(string strSql)
        {
            string str = "Data Source =" + AppDomain.CurrentDomain.BaseDirectory + "HANS.db3";
            SQLiteConnection con = new SQLiteConnection(str);
            con.Open();
            string sql = "insert into t_record(name,recordTime) values(@name,@recordTime)";
            SQLiteCommand cmd = new SQLiteCommand(sql, con);
            cmd.Parameters.AddWithValue("@name", strSql ?? string.Empty);
            cmd.Parameters.AddWithValue("@recordTime", DateTime.Now.ToString());
            int count = cmd.ExecuteNonQuery();
            con.Close();
        }

        public void setSortValue(bool _bsort)
        {
            bSort = _bsort;
        }

        public bool GetSortValue()
        {
            return bSort;
        }

        /// <summary>
        /// Returns the document to "nothing sent yet": it clears bUdmOver and nUDMIndex, then sets
        /// nUDMIndex and nUDMIndexHatch to 0 on every top-level shape. Children of groups and
        /// combinations are reset one level deep. The writers skip a shape only when both indices
        /// are -1, so 0 makes every shape eligible again. UDM_Count is not touched here. The method
        /// always returns 0.
        /// </summary>
        public int ReBackIndex()
        {
            bUdmOver = false;
            nUDMIndex = 0;
            LorderiaShape theShape = null;
            System.Collections.Generic.List<LorderiaLayer> lyrList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer lyr in lyrList)
            {
                foreach (LorderiaShape shape in lyr.ShapeList)
                {
                    shape.nUDMIndexHatch = 0;
                    shape.nUDMIndex = 0;
                    if (shape.ShapeType == LorderiaShapeType.Group)
                    {
                        foreach (LorderiaShape tempShape in ((HM_Group)shape).OtherList)
                        {
                            theShape = tempShape;
                            theShape.nUDMIndexHatch = 0;
                            theShape.nUDMIndex = 0;
                        }
                        foreach (LorderiaShape tempShape in ((HM_Group)shape).CircleList)
                        {
                            theShape = tempShape;
                            theShape.nUDMIndexHatch = 0;
                            theShape.nUDMIndex = 0;
                        }
                    }
                    else if (shape.ShapeType == LorderiaShapeType.Combina)
                    {
                        foreach (LorderiaShape tempShape in ((HM_Combina)shape).OtherList)
                        {
                            theShape = tempShape;
                            theShape.nUDMIndexHatch = 0;
                            theShape.nUDMIndex = 0;
                        }
                        foreach (LorderiaShape tempShape in ((HM_Combina)shape).CircleList)
                        {
                            theShape = tempShape;
                            theShape.nUDMIndexHatch = 0;
                            theShape.nUDMIndex = 0;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// True as soon as one shape in the layer has marking enabled. An empty layer returns
        /// false, so the writers skip it entirely, without even writing its parameters.
        /// </summary>
        public bool LayerEnableMark(LorderiaLayer layer)
        {
            bool bEnable = false;
            foreach (LorderiaShape shape in layer.ShapeList)
            {
                if (shape.EnableMarking)
                {
                    bEnable = true;
                    break;
                }
            }

            return bEnable;
        }

        /// <summary>
        /// Writes every enabled layer that has at least one enabled shape, and when bSelect is set
        /// only selected shapes. Returns -1 as soon as any shape's UDMGenBin returns -1. Otherwise
        /// it zeroes UDM_Count and returns 0.
        /// </summary>
        public int writeShapeMarkData_bin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount, bool bSelect)
        {
            // The barcode split strings are refreshed once before any shape writes, so every
            // barcode in this pass uses the same update.
            UpdateBarcodeSplitStr();

            // nResult starts at 1, and a shape writes only while nResult is still 1. If a shape
            // returns a value other than 1 or -1, the later shapes are skipped without aborting
            // the walk.
            int nResult = 1;
            LorderiaShape theShape = null;
            System.Collections.Generic.List<LorderiaLayer> lyrList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer lyr in lyrList)
            {
                if (lyr.EnableMarking && LayerEnableMark(lyr))//选中的
                {
                    lyr.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                    // Layer parameters are written first, and pending rotation and offset are
                    // applied before any of the layer's shapes generate data. The shapes are
                    // therefore written in their moved positions.
                    rotateAndOffset(ref theUDM, lyr);

                    foreach (LorderiaShape shape in lyr.ShapeList)
                    {
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }

                        if (bSelect && (!shape.bSelect))
                        {
                            continue;
                        }

                        // A shape is written only if at least one of its UDM indices is not -1.
                        // ReBackIndex sets both to 0 so that every shape passes this test.
                        if (nResult == 1 && (shape.nUDMIndex != -1 || shape.nUDMIndexHatch != -1))
                        {
                            // Jump numbers are advanced and the text refreshed before UDMGenBin,
                            // so the written data carries the new value. Top-level barcodes also
                            // call OutPutToText. Children of groups and combinations are handled
                            // one level deep, and child barcodes only advance their jump number.
                            if (shape.ShapeType == LorderiaShapeType.Text)
                            {
                                jumpNumForText(shape);
                                ((HM_Text2D)shape).InputToText();
                            }

                            if (shape.ShapeType == LorderiaShapeType.Barcode)
                            {
                                jumpNumForBarcode(shape);
                                ((HM_Barcode)shape).OutPutToText();
                            }
                            if (shape.ShapeType == LorderiaShapeType.Group)
                            {
                                foreach (LorderiaShape tempShape in ((HM_Group)shape).CircleList)
                                {
                                    theShape = tempShape;
                                    if (theShape.ShapeType == LorderiaShapeType.Text)
                                    {
                                        jumpNumForText(theShape);
                                        ((HM_Text2D)theShape).InputToText();
                                    }
                                    if (theShape.ShapeType == LorderiaShapeType.Barcode)
                                    {
                                        jumpNumForBarcode(theShape);
                                    }
                                }
                                foreach (LorderiaShape tempShape in ((HM_Group)shape).OtherList)
                                {
                                    theShape = tempShape;
                                    if (theShape.ShapeType == LorderiaShapeType.Text)
                                    {
                                        jumpNumForText(theShape);
                                        ((HM_Text2D)theShape).InputToText();
                                    }
                                    if (theShape.ShapeType == LorderiaShapeType.Barcode)
                                    {
                                        jumpNumForBarcode(theShape);
                                    }
                                }
                            }
                            if (shape.ShapeType == LorderiaShapeType.Combina)
                            {
                                foreach (LorderiaShape tempShape in ((HM_Combina)shape).CircleList)
                                {
                                    theShape = tempShape;
                                    if (theShape.ShapeType == LorderiaShapeType.Text)
                                    {
                                        jumpNumForText(theShape);
                                        ((HM_Text2D)theShape).InputToText();
                                    }
                                    if (theShape.ShapeType == LorderiaShapeType.Barcode)
                                    {
                                        jumpNumForBarcode(theShape);
                                    }
                                }
                                foreach (LorderiaShape tempShape in ((HM_Combina)shape).OtherList)
                                {
                                    theShape = tempShape;
                                    if (theShape.ShapeType == LorderiaShapeType.Text)
                                    {
                                        jumpNumForText(theShape);
                                        ((HM_Text2D)theShape).InputToText();
                                    }
                                    if (theShape.ShapeType == LorderiaShapeType.Barcode)
                                    {
                                        jumpNumForBarcode(theShape);
                                    }
                                }
                            }
                            // A -1 here breaks out of the shape loop. The check after the loop
                            // then leaves the layer loop as well, so no later layer writes
                            // anything.
                            nResult = shape.UDMGenBin(ref theUDM);
                            if (-1 == nResult)
                            {
                                break;
                            }
                        }
                    }

                    if (-1 == nResult)
                    {
                        break;
                    }
                }
            }

            if (-1 == nResult)
            {
                return -1;
            }

            GlobalManager.UDM_BinSet.UDM_Count = 0;

            return 0;
        }

        /// <summary>
        /// Same walk and return values as writeShapeMarkData_bin, but without the jump-number and
        /// text-refresh calls. Shapes are written with the content they already hold.
        /// </summary>
        public int writeShapeMarkDataRedLightPriview_bin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount, bool bSelect)
        {
            UpdateBarcodeSplitStr();

            int nResult = 1;
            System.Collections.Generic.List<LorderiaLayer> lyrList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer lyr in lyrList)
            {
                if (lyr.EnableMarking && LayerEnableMark(lyr))//选中的
                {
                    lyr.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                    rotateAndOffset(ref theUDM, lyr);

                    foreach (LorderiaShape shape in lyr.ShapeList)
                    {
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }

                        if (bSelect && (!shape.bSelect))
                        {
                            continue;
                        }

                        if (nResult == 1 && (shape.nUDMIndex != -1 || shape.nUDMIndexHatch != -1))
                        {
                            nResult = shape.UDMGenBin(ref theUDM);
                            if (-1 == nResult)
                            {
                                break;
                            }
                        }
                    }

                    if (-1 == nResult)
                    {
                        break;
                    }
                }
            }

            if (-1 == nResult)
            {
                return -1;
            }

            GlobalManager.UDM_BinSet.UDM_Count = 0;

            return 0;
        }

        /// <summary>
        /// With bRefresh, SetValueTo3D(false) runs before the 3D model data is fetched.
        /// MarkPointEnable chooses the mark-point variants of both the fetch and the writer. The
        /// result is the writer's code: 1 when done, -1 when a packet filled, and -2 from common3D
        /// when building failed.
        /// </summary>
        public int write3DShapeMarkData_bin(ref HM_DAL_UdmGenerator theUDM, bool bRefresh)
        {
            if (bRefresh)
            {
                SetValueTo3D(false);
            }
            System.Collections.Generic.List<Layer3D> layer3DList;
            if (GlobalManager.HM_GlobalData._SystemParam.MarkPointEnable)
            {
                layer3DList = from3D.Get3DModelUdmBinForMarkPoint();
                return common3DForMarkPoint(ref theUDM, layer3DList);
            }
            else
            {
                layer3DList = from3D.Get3DModelUdmBin();
                return common3D(ref theUDM, layer3DList);
            }
        }

        /// <summary>
        /// Builds the layer list from the current 3D selection instead of the whole model, then
        /// uses the same writer choice as write3DShapeMarkData_bin.
        /// </summary>
        public int write3DSelectShapeMarkData_bin(ref HM_DAL_UdmGenerator theUDM, int nMarkCount)
        {
            System.Collections.Generic.List<Layer3D> layer3DList = new List<Layer3D>();
            if (GlobalManager.HM_GlobalData._SystemParam.MarkPointEnable)
            {
                GetSelect3DPointListForMarkPoint(ref layer3DList);
                return common3DForMarkPoint(ref theUDM, layer3DList);
            }
            else
            {
                GetSelect3DPointList(ref layer3DList);
                return common3D(ref theUDM, layer3DList);
            }
        }

        public void Show3DSliceLayerData(bool display)
        {
            from3D.Show3DSliceLayerData(display);
        }

        /// <summary>
        /// Creates one Layer3D per document layer, in document order, so common3D can pair
        /// layerList[k] with the k-th document layer. A layer with no matching shape still gets an
        /// empty entry, which common3D skips. Shapes are matched to a layer by
        /// sliceProperty.layerName.
        /// </summary>
        public int write3DSlicedData_bin(ref HM_DAL_UdmGenerator theUDM, List<Shapes3D.LorderiaShape3D> shape3DList, bool bAll)
        {
            System.Collections.Generic.List<Layer3D> layer3DList = new List<Layer3D>();
            System.Collections.Generic.List<LorderiaLayer> lyrList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            int iPolyCnt = 0;
            foreach (LorderiaLayer lyr in lyrList)
            {
                Layer3D newLayer = new Layer3D();
                foreach (Shapes3D.LorderiaShape3D shape3d in shape3DList)
                {
                    if (shape3d.sliceProperty.layerName == lyr.LayerName)
                    {
                        for (int j = 0; j < shape3d.SliceLayers.Count; j++)
                        {
                            // When slice preview and sync are both on, slices are limited. With
                            // curSlice set, only slice curSliceNum is taken. Otherwise slices 0
                            // through curSliceNum inclusive are taken; for example, curSliceNum 2
                            // takes slices 0, 1 and 2. In every other case all slices are taken.
                            if (shape3d.sliceProperty.slicePrev && shape3d.sliceProperty.syncMarkData)
                            {
                                if (shape3d.sliceProperty.curSlice)
                                {
                                    if (shape3d.sliceProperty.curSliceNum != j)
                                    {
                                        continue;
                                    }
                                    foreach (Polyline3D poly3d in shape3d.SliceLayers[j].PolylineList)
                                    {
                                        Polyline3D poly3dNew = poly3d;
                                        newLayer.AddPolyline(poly3dNew);
                                        iPolyCnt++;
                                    }
                                    break;
                                }
                                else
                                {
                                    if (j > shape3d.sliceProperty.curSliceNum)
                                    {
                                        break;
                                    }
                                    foreach (Polyline3D poly3d in shape3d.SliceLayers[j].PolylineList)
                                    {
                                        Polyline3D poly3dNew = poly3d;
                                        newLayer.AddPolyline(poly3dNew);
                                        iPolyCnt++;
                                    }
                                }
                            }
                            else
                            {
                                foreach (Polyline3D poly3d in shape3d.SliceLayers[j].PolylineList)
                                {
                                    Polyline3D poly3dNew = poly3d;
                                    newLayer.AddPolyline(poly3dNew);
                                    iPolyCnt++;
                                }
                            }
                        }
                    }
                }
                layer3DList.Add(newLayer);
            }
            // The packet length is changed just for this call and restored after common3D returns,
            // so other writers see the original value. With bAll it becomes int.MaxValue, which
            // UDM_Count never reaches in practice, so everything goes in one pass. If bAll is off
            // and there are more than 500 polylines, for example 900, the length becomes 900 / 3 =
            // 300.
            int origUDMLength = GlobalManager.UDM_BinSet.UDM_Length;
            if (bAll)
            {
                GlobalManager.UDM_BinSet.UDM_Length = int.MaxValue;
            }
            else
            {
                if (iPolyCnt > 500)
                {
                    GlobalManager.UDM_BinSet.UDM_Length = iPolyCnt / 3;
                }
            }
            int result = common3D(ref theUDM, layer3DList);
            GlobalManager.UDM_BinSet.UDM_Length = origUDMLength;
            return result;
        }

        /// <summary>
        /// Writes the polylines as a plot file named test.plt in the current working directory. Any
        /// existing file is deleted first, then a fixed header is written.
        /// </summary>
        private void savePlt(List<Layer3D> layer3DList)
        {
            string fileName = "test.plt";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine("IN;");
                    sw.WriteLine("VS32,1;");
                    sw.WriteLine("VS32,2;");
                    sw.WriteLine("VS32,3;");
                    sw.WriteLine("VS32,4;");
                    sw.WriteLine("VS32,5;");
                    sw.WriteLine("VS32,6;");
                    sw.WriteLine("VS32,7;");
                    sw.WriteLine("VS32,8;");
                    sw.WriteLine("WU0;");
                    sw.WriteLine("PW0.349,1;");
                    sw.WriteLine("PW0.349,2;");
                    sw.WriteLine("PW0.349,3;");
                    sw.WriteLine("PW0.349,4;");
                    sw.WriteLine("PW0.349,5;");
                    sw.WriteLine("PW0.349,6;");
                    sw.WriteLine("PW0.349,7;");
                    sw.WriteLine("PW0.349,8;");
                    sw.WriteLine("SP1;");
                    sw.WriteLine("LT;");
                    string lineStr;
                    foreach (Layer3D layer3d in layer3DList)
                    {
                        foreach (Polyline3D poly in layer3d.PolylineList)
                        {
                            // One line per polyline: a pen-up move to the first vertex, then a
                            // pen-down move to each following vertex. Coordinates are multiplied
                            // by 40, so vertex (1.5, 2) becomes "PU60,80;". Because Vertices[0] is
                            // read, each polyline needs at least one vertex.
                            lineStr = "PU" + (poly.Vertices[0].X * 40).ToString() + "," + (poly.Vertices[0].Y * 40).ToString() + ";";
                            for (int i = 1; i < poly.Vertices.Count; i++)
                            {
                                lineStr += "PD" + (poly.Vertices[i].X * 40).ToString() + "," + (poly.Vertices[i].Y * 40).ToString() + ";";
                            }
                            sw.WriteLine(lineStr);
                        }
                    }              
                    sw.WriteLine("SP0;");
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Sends every model shape's slices with bAll set, which writes them all in a single pass.
        /// </summary>
        public int write3DSlicedData_bin_UDM(ref HM_DAL_UdmGenerator theUDM)
        {
            System.Collections.Generic.List<Shapes3D.LorderiaShape3D> modelShapes = from3D.GetModelShapeList();
            return write3DSlicedData_bin(ref theUDM, modelShapes, true);
        }

        public System.Collections.Generic.List<Shapes3D.LorderiaShape3D> Get3DShapeList()
        {
            return from3D.GetModelShapeList();
        }

        /// <summary>
        /// Places the layer's shapes as the TCP mark's SetRotate and SetOffset left them on the layer,
        /// before they are written: SetRotate turns them by its angle about its point, SetOffset
        /// turns each about its centre by its angle and then shifts it, as the vision offset does.
        /// Each is applied once and cleared, so the next packet or job is not moved again; the
        /// canvas then draws the shapes where they went.
        /// </summary>
        private void rotateAndOffset(ref HM_DAL_UdmGenerator theUDM, LorderiaLayer lyr)
        {
            // rotate.X and rotate.Y give the pivot and rotate.Z the angle. offset.X is an angle
            // about each shape's own centre, and offset.Y and offset.Z are the pan in X and Y.
            LorderiaPoint rotate = lyr.m_RotateStruct, offset = lyr.m_OffsetStruct;
            // With nothing pending, the method returns before touching shapes or refreshing the
            // canvas.
            if (rotate.Z == 0 && offset.X == 0 && offset.Y == 0 && offset.Z == 0)
            {
                return;
            }
            foreach (LorderiaShape shape in lyr.ShapeList)
            {
                if (rotate.Z != 0)
                {
                    // Each transform is wrapped in its own Edit_Start and Edit_End pair. Rotation
                    // about the layer pivot runs first, then rotation about the shape's centre,
                    // then the pan, so the pan is not rotated.
                    shape.Edit_Start();
                    shape.Edit_DoRotate(new PointVal_t(rotate.X, rotate.Y), rotate.Z);
                    shape.Edit_End();
                }
                if (offset.X != 0)
                {
                    shape.Edit_Start();
                    shape.Edit_DoRotate(new PointVal_t(shape.EtyCenterPoint.X, shape.EtyCenterPoint.Y), offset.X);
                    shape.Edit_End();
                }
                if (offset.Y != 0 || offset.Z != 0)
                {
                    shape.Edit_Start();
                    shape.Edit_DoPan(offset.Y, offset.Z);
                    shape.Edit_End();
                }
            }
            lyr.m_RotateStruct = new LorderiaPoint();
            lyr.m_OffsetStruct = new LorderiaPoint();
            m_HansZoomCtrl.ZoomViewRefreshBound();
            m_HansZoomCtrl.UnlockCurrectImage();
            m_HansZoomCtrl.Refresh();
        }
        #region 3D
        /// <summary>
        /// Writes 3D layers in packets limited by UDM_Length. It returns 1 when every polyline has
        /// been written and resets the shared counters. It returns -1 when a packet filled and data
        /// remains, and -2 when buildCommon3DUDM fails. The calibration parameters are read through
        /// dialog objects on every call, and the box parameters only when bBoxCalibZ is set;
        /// otherwise a default box is used.
        /// </summary>
        private int common3D(ref HM_DAL_UdmGenerator theUDM, List<Layer3D> layerList)
        {
            OblaTia.form.Adjust_3D dlg3d = new OblaTia.form.Adjust_3D();
            EvdeVio.Object.Dialog.CalibrateParameter3D param3d = dlg3d.Get3DCalibrateParameter();
            dlg3d.Dispose();

            EvdeVio.Object.Dialog.LayerBoxStruct box = new EvdeVio.Object.Dialog.LayerBoxStruct();
            if (GlobalManager.HM_GlobalData._SystemParam.bBoxCalibZ)
            {
                OblaTia.form.Adjust_LayerBox dlgBox = new OblaTia.form.Adjust_LayerBox();
                box = dlgBox.GetLayerBoxParam();
                dlgBox.Dispose();
            }

            System.Collections.Generic.List<LorderiaLayer> lyrList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            int lyrcount = 0;

            for (lyrcount = 0; lyrcount < layerList.Count; ++lyrcount)
            {
                Layer3D layer = layerList[lyrcount];
                if (layer.PolylineList == null || layer.PolylineList.Count == 0)
                {
                    continue;
                }
                // lyrList is indexed with the same counter as layerList, so layerList must not be
                // longer than the document's layer list, and its order must match.
                lyrList[lyrcount].UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                rotateAndOffset(ref theUDM, lyrList[lyrcount]);

                uint repeat = (uint)lyrList[lyrcount].MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                // The recycle head carries the layer's repeat count. Its return value and the
                // packet index taken right after it are handed to Gen_RecycleTail, which closes
                // the same recycle block.
                uint recyclecount = (uint)theUDM.Gen_RecycleHead(repeat, (byte)ETLUDMDataPacketType.Recycle);
                byte udmpackageindex = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                System.Collections.Generic.List<Polyline3D> tempPointList = new List<Polyline3D>();

                int re = 1;
                for (int i = 0; i < layer.PolylineList.Count; ++i)
                {
                    // On a resumed pass, nUDMIndex counts polylines across all layers, and only
                    // those past UDM_Length are collected. For example, with UDM_Length 3 and one
                    // layer of 5 polylines, the first pass sends polylines 0 to 2 and returns -1.
                    // The next pass counts 1 to 5 and sends polylines 3 and 4.
                    if (bUdmOver)
                    {
                        nUDMIndex++;
                        if (nUDMIndex > GlobalManager.UDM_BinSet.UDM_Length)
                        {
                            tempPointList.Add(layer.PolylineList[i]);
                        }
                    }
                    // On a first pass, polylines are counted into the shared UDM_Count until it
                    // equals UDM_Length. The collected batch is then built, the recycle block is
                    // closed, and -1 is returned. The counters are left as they are, so the next
                    // call resumes.
                    if (!bUdmOver)
                    {
                        tempPointList.Add(layer.PolylineList[i]);
                        GlobalManager.UDM_BinSet.UDM_Count++;
                        if (GlobalManager.UDM_BinSet.UDM_Count == GlobalManager.UDM_BinSet.UDM_Length)
                        {
                            bUdmOver = true;
                            re = buildCommon3DUDM(ref theUDM, tempPointList, param3d, box);
                            if (re == -1)
                            {
                                return -2;
                            }
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, recyclecount, udmpackageindex);
                            return -1;
                        }
                    }
                }
                // Reached when the layer did not fill a packet, or on a resumed pass. The rest of
                // the layer is built and its recycle block closed before the next layer begins.
                re = buildCommon3DUDM(ref theUDM, tempPointList, param3d, box);
                if (re == -1)
                {
                    return -2;
                }
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, recyclecount, udmpackageindex);
            }

            // Reached only after every layer is written, so the resume flag and both counters go
            // back to their starting values for the next job.
            bUdmOver = false;
            nUDMIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            return 1;
        }

        /// <summary>
        /// Same packet and resume logic as common3D, but it builds through
        /// buildCommon3DUDMForMarkPoint and does not check its result. It therefore returns only 1
        /// or -1.
        /// </summary>
        private int common3DForMarkPoint(ref HM_DAL_UdmGenerator theUDM, List<Layer3D> layerList)
        {
            OblaTia.form.Adjust_3D dlg3d = new OblaTia.form.Adjust_3D();
            EvdeVio.Object.Dialog.CalibrateParameter3D param3d = dlg3d.Get3DCalibrateParameter();
            dlg3d.Dispose();

            EvdeVio.Object.Dialog.LayerBoxStruct box = new EvdeVio.Object.Dialog.LayerBoxStruct();
            if (GlobalManager.HM_GlobalData._SystemParam.bBoxCalibZ)
            {
                OblaTia.form.Adjust_LayerBox dlgBox = new OblaTia.form.Adjust_LayerBox();
                box = dlgBox.GetLayerBoxParam();
                dlgBox.Dispose();
            }

            System.Collections.Generic.List<LorderiaLayer> lyrList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            int lyrcount = 0;

            for (lyrcount = 0; lyrcount < layerList.Count; ++lyrcount)
            {
                Layer3D layer = layerList[lyrcount];
                if (layer.PolylineList == null || layer.PolylineList.Count == 0)
                {
                    continue;
                }
                lyrList[lyrcount].UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);
                rotateAndOffset(ref theUDM, lyrList[lyrcount]);

                uint repeat = (uint)lyrList[lyrcount].MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                uint recyclecount = (uint)theUDM.Gen_RecycleHead(repeat, (byte)ETLUDMDataPacketType.Recycle);
                byte udmpackageindex = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                System.Collections.Generic.List<Polyline3D> tempPointList = new List<Polyline3D>();
                for (int i = 0; i < layer.PolylineList.Count; ++i)
                {
                    if (bUdmOver)
                    {
                        nUDMIndex++;
                        if (nUDMIndex > GlobalManager.UDM_BinSet.UDM_Length)
                        {
                            tempPointList.Add(layer.PolylineList[i]);
                        }
                    }
                    if (!bUdmOver)
                    {
                        tempPointList.Add(layer.PolylineList[i]);
                        GlobalManager.UDM_BinSet.UDM_Count++;
                        // As in common3D, reaching UDM_Length closes the current recycle block and
                        // returns -1 with bUdmOver set. The following call then skips the first
                        // UDM_Length polylines.
                        if (GlobalManager.UDM_BinSet.UDM_Count == GlobalManager.UDM_BinSet.UDM_Length)
                        {
                            bUdmOver = true;
                            buildCommon3DUDMForMarkPoint(ref theUDM, tempPointList, param3d, box);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, recyclecount, udmpackageindex);
                            return -1;
                        }
                    }
                }
                buildCommon3DUDMForMarkPoint(ref theUDM, tempPointList, param3d, box);
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, recyclecount, udmpackageindex);
            }
            bUdmOver = false;
            nUDMIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            return 1;
        }
        #endregion
        #endregion
    }
}
