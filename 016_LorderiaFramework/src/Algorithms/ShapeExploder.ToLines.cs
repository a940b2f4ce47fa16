/*
 * Converts drawable shapes (polylines, elliptical arcs, hatches, texts, logos, Bezier paths,
 * paths, spirals and barcodes) into straight-line shapes appended to a caller's result list.
 * Curves are turned into chains of chords: the step angle comes from the chord-height tolerance
 * fValue, and the points are then passed with fValue to PolylineSimplifier. Several methods read
 * packed command streams in which 40 moves the pen, 41 draws a line and 42 draws an arc, all
 * relative to the pen position. Text-like shapes first go through a System.Drawing matrix built as
 * scale, shear, rotate and, for most of them, translate. They then reuse the polyline and arc
 * methods here, while dots go to ResultShapesNotMatchingDestinationTypes and, if forced, to
 * ResultShapes too.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Drawing.Drawing2D;

using System.Drawing;

using Lorderia.Framework.Shapes;
using Lorderia.Framework.Barcode;
using Lorderia.Framework.Util;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Native;

namespace Lorderia.Framework.Algorithms
{
	/// <summary>
	/// 将几何图元转化为直线或点结果
	/// </summary>
	public sealed partial class ShapeExploder
	{
		/// <summary>
		/// 将连线图元分解为多段直线
		/// </summary>
		/// <param name="lorderiaPolyline"></param>
		/// <param name="List_lorderiaShape"></param>
		/// <returns></returns>
		static private bool ExplodeShapePolyline(LorderiaPolyline lorderiaPolyline, IList<LorderiaShape> List_lorderiaShape)
		{
			// The clone is what gets read, so the caller's polyline is not touched. Each emitted
			// segment gets its own cloned vertices, so no point object is shared with the source.
			LorderiaPolyline pLine = (LorderiaPolyline)lorderiaPolyline.Clone();
			List<LorderiaPoint> Vertexs = pLine.Vertices;
			int i;

			// Every segment between neighbouring vertices becomes a two-vertex open polyline, and
			// a segment whose ends are equal in XY is dropped. With 0 or 1 vertices the loop body
			// never runs.
			for (i = 0; i < Vertexs.Count - 1; i++)
			{
				if (!Vertexs[i].EqualXY(Vertexs[i + 1]))
				{
					LorderiaPolyline p_line = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
					p_line.Vertices.Add(Vertexs[i].Clone());
					p_line.Vertices.Add(Vertexs[i + 1].Clone());

					p_line.Closed = false;

					List_lorderiaShape.Add(p_line);
				}
			}

			// The loop ends with i == Count - 1, so Vertexs[i] is the last vertex and this adds
			// the closing Line back to the first one. Closed is read from the original shape.
			if (lorderiaPolyline.Closed && Vertexs.Count > 1)
			{
				LorderiaLine p_Line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
				p_Line.StartPoint.Copy(Vertexs[i]);
				p_Line.EndPoint.Copy(Vertexs[0]);

				List_lorderiaShape.Add(p_Line);
			}

			return true;
		}

		/// <summary>
		/// 将椭圆弧分解为直线
		/// </summary>
		/// <param name="lorderiaElliArc"></param>
		/// <param name="List_lorderiaShape"></param>
		/// <returns></returns>
		static private bool ExplodeShapeEllipticalArc(
			LorderiaEllipticalArc lorderiaElliArc,
			IList<LorderiaShape> List_lorderiaShape,
			float fValue)
		{
			// 计算近似的直线行程步长
			float xAxisLen = lorderiaElliArc.MajorLength;
			// The minor axis is the major length scaled by RatioMinorMajor. The larger axis is
			// then used as the radius in the tolerance formula, which is the worst case for chord
			// height.
			float yAxisLen = lorderiaElliArc.MajorLength * lorderiaElliArc.RatioMinorMajor;
			float MaxAxis = Math.Max(xAxisLen, yAxisLen);

			float fSweepAngle;

			// A chord spanning angle θ on radius R bulges by R(1 - cos(θ/2)), so θ = 2·acos(1 -
			// fValue/R). 0.1339 ≈ 1 - cos 30°, so above that tolerance the step would exceed 60°
			// and a sixth of the sweep is used instead. Example: R = 10, fValue = 0.01 gives
			// acos(0.999) ≈ 0.0447, so the step is ≈ 0.089 rad.
			if(fValue < 0.1339 * MaxAxis)
			fSweepAngle = 2f * (float)Math.Acos((double)(1.0f - fValue / MaxAxis));
			else
				fSweepAngle = Math.Abs(lorderiaElliArc.SweepAngle) / 6;

			// A zero step would never move the angle forward and the while loop below would not
			// end.
			if (fSweepAngle == 0)
				fSweepAngle = 0.0001f;

			float dStartAngle = lorderiaElliArc.StartAngle;
			List<LorderiaPoint> pLPs = new List<LorderiaPoint>();

			if (lorderiaElliArc.SweepAngle > 0)
			{
				float dEndAngle = lorderiaElliArc.StartAngle + lorderiaElliArc.SweepAngle;

				while (dStartAngle < dEndAngle)
				{
					// Points are built in the ellipse's own frame (cos on the x axis, sin on the y
					// axis, angles in radians). Rotate is called before Move, while the point is
					// still relative to the centre.
					LorderiaPoint lp = new LorderiaPoint(
						(float)xAxisLen * (float)Math.Cos(dStartAngle),
						(float)yAxisLen * (float)Math.Sin(dStartAngle), lorderiaElliArc.CenterPoint.Z);

					lp.Rotate(lorderiaElliArc.AxisAngle);
					lp.Move(lorderiaElliArc.CenterPoint.X, lorderiaElliArc.CenterPoint.Y);
					pLPs.Add(lp);
					dStartAngle += fSweepAngle;
				}

				// The stepping stops at the last angle before the end, so the exact end point is
				// always added and the chain reaches the arc's true end.
				LorderiaPoint lpe = new LorderiaPoint(
					(float)xAxisLen * (float)Math.Cos(dEndAngle),
					(float)yAxisLen * (float)Math.Sin(dEndAngle), lorderiaElliArc.CenterPoint.Z);

				lpe.Rotate(lorderiaElliArc.AxisAngle);
				lpe.Move(lorderiaElliArc.CenterPoint.X, lorderiaElliArc.CenterPoint.Y);
				pLPs.Add(lpe);
			}
			else
			{
				// A negative sweep walks the angle downward with the same step size, so the point
				// order follows the arc direction.
				float dEndAngle = lorderiaElliArc.StartAngle + lorderiaElliArc.SweepAngle;

				while (dStartAngle > dEndAngle)
				{
					LorderiaPoint lp = new LorderiaPoint(
						(float)xAxisLen * (float)Math.Cos(dStartAngle),
						(float)yAxisLen * (float)Math.Sin(dStartAngle), lorderiaElliArc.CenterPoint.Z);
					lp.Rotate(lorderiaElliArc.AxisAngle);
					lp.Move(lorderiaElliArc.CenterPoint.X, lorderiaElliArc.CenterPoint.Y);
					pLPs.Add(lp);
					dStartAngle -= fSweepAngle;
				}

				LorderiaPoint lpe = new LorderiaPoint(
					(float)xAxisLen * (float)Math.Cos(dEndAngle),
					(float)yAxisLen * (float)Math.Sin(dEndAngle), lorderiaElliArc.CenterPoint.Z);
				lpe.Rotate(lorderiaElliArc.AxisAngle);
				lpe.Move(lorderiaElliArc.CenterPoint.X, lorderiaElliArc.CenterPoint.Y);
				pLPs.Add(lpe);
			}

			// The point list is simplified in place with the same tolerance before lines are made.
			// Each remaining neighbouring pair becomes one Line.
			PolylineSimplifier.SimplifyPolyline(pLPs, fValue);
			for (int i = 0; i < pLPs.Count - 1; i++)
			{
				LorderiaLine pLorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
				pLorderiaLine.StartPoint.Copy(pLPs[i]);
				pLorderiaLine.EndPoint.Copy(pLPs[i + 1]);

				List_lorderiaShape.Add(pLorderiaLine);
			}

			return true;
		}

		/// <summary>
		/// 将轮廓分解为多段直线
		/// </summary>
		/// <param name="lorderiaHatch"></param>
		/// <param name="ShapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapeHatch(LorderiaHatch lorderiaHatch, ShapeExplodeResult ShapeExplode, float fValue)
		{
			// The hatch outline arrives as the packed 40/41/42 float stream and is turned into
			// lines in ShapeExplode.ResultShapes.
			float[] fLoadedData = lorderiaHatch.GetLoadedData();

			ExplodeES_Loading(fLoadedData, ShapeExplode.ResultShapes, fValue);

			return true;
		}

		/// <summary>
		/// 分解轮廓数据
		/// </summary>
		/// <param name="fValue"></param>
		/// <param name="List_lorderiaShape"></param>
		static private void ExplodeES_Loading(
			float[] fValue,
			IList<LorderiaShape> List_lorderiaShape,
			float fValue_Dot)
		{
			// Head is the pen position, built up from relative offsets starting at (0,0). Pre
			// holds the previous pen position and is the start of each drawn line.
			float fHeadX = 0;
			float fHeadY = 0;

			float fPreX = fHeadX;
			float fPreY = fHeadY;

			// Records are three floats long: an opcode, then dx and dy. A record with any other
			// opcode is skipped without moving the pen.
			for (int i = 0; i < fValue.Length; i += 3)
			{
				if (fValue[i] == 40)
				{
					fHeadX += fValue[i + 1];
					fHeadY += fValue[i + 2];
				}
				else if (fValue[i] == 41)
				{
					fHeadX += fValue[i + 1];
					fHeadY += fValue[i + 2];

					LorderiaLine etllinetemp = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
					etllinetemp.StartPoint.Copy(fPreX, fPreY);
					etllinetemp.EndPoint.Copy(fHeadX, fHeadY);
					List_lorderiaShape.Add(etllinetemp);
				}
				else if (fValue[i] == 42)
				{
					// The arc is built from the current pen position and four floats, i+1 through
					// i+4. The pen then moves by the first two of them, whether or not an arc came
					// back.
					LorderiaEllipticalArc etleltemp = LogoUtil.
						ArcFromCbn(fHeadX, fHeadY, fValue[i + 1], fValue[i + 2], fValue[i + 3], fValue[i + 4]);

					List<LorderiaPoint> pArcPoints = new List<LorderiaPoint>();

					fHeadX += fValue[i + 1]; fHeadY += fValue[i + 2];

					if (etleltemp != null)
					{				
						// The arc is always cut into 50 equal angle steps. The points are start,
						// 49 inner points and end, 51 in all, giving 50 lines. It is treated as a
						// circle of radius MajorLength with no axis rotation.
						float eltStep = etleltemp.SweepAngle / 50;
						double rStepX, rStepY;

						rStepX = etleltemp.CenterPoint.X + etleltemp.MajorLength * Math.Cos(etleltemp.StartAngle);
						rStepY = etleltemp.CenterPoint.Y + etleltemp.MajorLength * Math.Sin(etleltemp.StartAngle);

						pArcPoints.Add(new LorderiaPoint((float)rStepX, (float)rStepY));

						for (int j = 1; j < 50; j++)
						{
							rStepX = etleltemp.CenterPoint.X + etleltemp.MajorLength * Math.Cos(etleltemp.StartAngle + j * eltStep);
							rStepY = etleltemp.CenterPoint.Y + etleltemp.MajorLength * Math.Sin(etleltemp.StartAngle + j * eltStep);

							pArcPoints.Add(new LorderiaPoint((float)rStepX, (float)rStepY));
						}

						rStepX = etleltemp.CenterPoint.X + etleltemp.MajorLength * Math.Cos(etleltemp.StartAngle + etleltemp.SweepAngle);
						rStepY = etleltemp.CenterPoint.Y + etleltemp.MajorLength * Math.Sin(etleltemp.StartAngle + etleltemp.SweepAngle);

						pArcPoints.Add(new LorderiaPoint((float)rStepX, (float)rStepY));

						for (int k = 1; k < pArcPoints.Count; k++)
						{
							LorderiaLine pLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
							pLine.StartPoint.Copy(pArcPoints[k - 1].X, pArcPoints[k - 1].Y);
							pLine.EndPoint.Copy(pArcPoints[k].X, pArcPoints[k].Y);

							List_lorderiaShape.Add(pLine);
						}
					}

					// An arc record holds five values after the opcode. The extra 2 plus the
					// loop's 3 moves i past all six floats.
					i += 2;
				}

				// Pre is updated after every record type, so a move (40) makes the next line start
				// at the moved-to point.
				fPreX = fHeadX;
				fPreY = fHeadY;
			}
		}

		/// <summary>
		/// 将单行文本分解为多段直线
		/// </summary>
		/// <param name="lorderiaSimpletext"></param>
		/// <param name="ShapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapeSimpletext(LorderiaSimpleText lorderiaSimpletext, ShapeExplodeResult ShapeExplode,
			float fValue, bool DotForceExplode)
		{
			// Every output shape is given the text's Z, because the glyph conversion works in 2D.
			float lStandardZ = lorderiaSimpletext.Location.Z;

			// The transforms are appended in order: scale glyph units down by IntegerScale, shear
			// by tan(ItalicAngle), rotate (TextAngle converted from radians to degrees), then move
			// to Location. Changing this order would, for example, rotate around a different
			// point.
			System.Drawing.Drawing2D.Matrix TransMatrix = new System.Drawing.Drawing2D.Matrix();
			TransMatrix.Scale(lorderiaSimpletext.ScaleX / TextNativeMethods.IntegerScale,
				lorderiaSimpletext.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
			// # 倾斜
			TransMatrix.Shear((float)Math.Tan(lorderiaSimpletext.ItalicAngle), 0, System.Drawing.Drawing2D.MatrixOrder.Append);
			// # 旋转
			TransMatrix.Rotate(lorderiaSimpletext.TextAngle * 180 / (float)Math.PI, System.Drawing.Drawing2D.MatrixOrder.Append);
			TransMatrix.Translate(lorderiaSimpletext.Location.X, lorderiaSimpletext.Location.Y, System.Drawing.Drawing2D.MatrixOrder.Append);

			int[] Data = lorderiaSimpletext.GetLoadedData();
			List<LorderiaShape> ReturnList = LogoUtil.ConvertCbnToShapes(Data, TransMatrix);

			// The matrix is only needed during ConvertCbnToShapes, so it is released before the
			// returned shapes are walked.
			TransMatrix.Dispose();
			for (int j = 0; j < ReturnList.Count; j++)
			{
				switch (ReturnList[j].ShapeType)
				{
					// A dot cannot be made into lines, so a clone goes to the non-matching list. A
					// second clone goes into ResultShapes only when DotForceExplode is set.
					case LorderiaShapeType.Dot:
						{
							((LorderiaDot)ReturnList[j]).Z = lStandardZ;
							ShapeExplode.ResultShapesNotMatchingDestinationTypes.Add(ReturnList[j].Clone());
							if (DotForceExplode)
							{
								ShapeExplode.ResultShapes.Add(ReturnList[j].Clone());
							}
							break;
						}
					case LorderiaShapeType.Polyline:
						{
							 SetPolylineZ((LorderiaPolyline)ReturnList[j], lStandardZ);
							 ExplodeShapePolyline((LorderiaPolyline)ReturnList[j], ShapeExplode.ResultShapes);
							break;
						}
					case LorderiaShapeType.EllipticalArc:
						{
							((LorderiaEllipticalArc)ReturnList[j]).CenterPoint.Z = lStandardZ;
							ExplodeShapeEllipticalArc((LorderiaEllipticalArc)ReturnList[j], ShapeExplode.ResultShapes, fValue);
							break;
						}
					// Lines are already in the target form and are added as the returned
					// instances, without cloning. Shape types not listed in this switch are
					// dropped.
					case LorderiaShapeType.Line:
						{
							SetLineZ((LorderiaLine)ReturnList[j], lStandardZ);
							ShapeExplode.ResultShapes.Add(ReturnList[j]);
							break;
						}
				}
			}

			return true;
		}

		/// <summary>
		/// 将图元分解为直线结果
		/// </summary>
		/// <param name="lorderiaLogo"></param>
		/// <param name="shapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapeLogo(
			LorderiaLogo lorderiaLogo,
			ShapeExplodeResult shapeExplode,
			float fValue)
		{
			// Without both corners of the source bounding box the logo cannot be scaled, so
			// nothing is emitted and false is returned.
			if (lorderiaLogo.CbnLowerLeftCorner != null && lorderiaLogo.CbnUpperRightCorner != null)
			{
				float lStandardZ = lorderiaLogo.Location.Z;

				float[] p_Loaded = lorderiaLogo.CbnData;
				float p_OriX = 0;
				float p_OriY = 0;

				System.Drawing.Drawing2D.Matrix pToTrans = new System.Drawing.Drawing2D.Matrix();
				// # 平移到原点
				pToTrans.Translate(-lorderiaLogo.CbnLowerLeftCorner.X, -lorderiaLogo.CbnLowerLeftCorner.Y,
					System.Drawing.Drawing2D.MatrixOrder.Append);

				// # 对原图进行伸缩变换，放大/缩小相应比例
				if (lorderiaLogo.Width == 0)
				{
					// A zero Width keeps the original x size and scales only y to Height, and the
					// reverse applies for Height. Example: a box 200 wide shown at Width 50 scales
					// x by 0.25.
					pToTrans.Scale(1f,
						(lorderiaLogo.Height / (lorderiaLogo.CbnUpperRightCorner.Y -
						lorderiaLogo.CbnLowerLeftCorner.Y)), System.Drawing.Drawing2D.MatrixOrder.Append);
				}
				else if (lorderiaLogo.Height == 0)
				{
					pToTrans.Scale(
						(lorderiaLogo.Width / (lorderiaLogo.CbnUpperRightCorner.X -
						lorderiaLogo.CbnLowerLeftCorner.X)),
						1f, System.Drawing.Drawing2D.MatrixOrder.Append);
				}
				else
				{
					pToTrans.Scale(
						(lorderiaLogo.Width / (lorderiaLogo.CbnUpperRightCorner.X -
						lorderiaLogo.CbnLowerLeftCorner.X)),
						(lorderiaLogo.Height / (lorderiaLogo.CbnUpperRightCorner.Y -
						lorderiaLogo.CbnLowerLeftCorner.Y)),
						System.Drawing.Drawing2D.MatrixOrder.Append);
				}

				// 如果水平翻转
				if (lorderiaLogo.FlippedHorizontally)
				{
					// 翻转(-1,1)并平移图形
					pToTrans.Scale(-1f, 1f, System.Drawing.Drawing2D.MatrixOrder.Append);
					// Mirroring puts x in [-Width, 0], and this shift brings it back into [0,
					// Width] so the logo's place is kept.
					pToTrans.Translate(lorderiaLogo.Width, 0f, System.Drawing.Drawing2D.MatrixOrder.Append);
				}
				// # 倾斜
				pToTrans.Shear((float)Math.Tan(lorderiaLogo.ItalicAngle), 0f, System.Drawing.Drawing2D.MatrixOrder.Append);
				// # 旋转并平移
				pToTrans.Rotate(lorderiaLogo.LogoAngle * 180 / (float)Math.PI, System.Drawing.Drawing2D.MatrixOrder.Append);
				pToTrans.Translate(lorderiaLogo.Location.X, lorderiaLogo.Location.Y, System.Drawing.Drawing2D.MatrixOrder.Append);

				// This arc tolerance is computed from fValue and the finished matrix. It is used
				// below while arcs are still in source units, before transforming.
				float EachArcStep = GetHatchWidthMultiplier(fValue, pToTrans);

				for (int i = 0; i < p_Loaded.Length; i += 3)
				{
					//40	dx	dy	移动当前点
					//41	dx	dy	画线到当前点
					//42	画圆弧
					if (p_Loaded[i] == 41)
					{
						// The line runs from the pen position before the offset to the one after.
						// Both ends go through the full matrix, so scale, flip, shear and rotation
						// all apply.
						LorderiaLine p_Line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);


						LorderiaPoint[] pPointTemp = new LorderiaPoint[2];
						pPointTemp[0] = new LorderiaPoint(p_OriX, p_OriY);
						p_OriX += p_Loaded[i + 1];
						p_OriY += p_Loaded[i + 2];
						pPointTemp[1] = new LorderiaPoint(p_OriX, p_OriY);

						PointUtil.TransformPoints(pToTrans, pPointTemp);

						p_Line.StartPoint.Copy(pPointTemp[0]);
						p_Line.EndPoint.Copy(pPointTemp[1]);

						SetLineZ(p_Line, lStandardZ);
						shapeExplode.ResultShapes.Add(p_Line);

					}
					else if (p_Loaded[i] == 40)
					{
						p_OriX += p_Loaded[i + 1];
						p_OriY += p_Loaded[i + 2];
					}
					else if (p_Loaded[i] == 42)
					{
						// Arcs are read from the current pen position before it advances. A
						// missing arc or one with zero sweep still moves the pen but adds no
						// lines.
						LorderiaEllipticalArc etlellitemp = LogoUtil.ArcFromCbn(
							p_OriX,
							p_OriY,
							p_Loaded[i + 1],
							p_Loaded[i + 2],
							p_Loaded[i + 3],
							p_Loaded[i + 4]);

						p_OriX += p_Loaded[i + 1];
						p_OriY += p_Loaded[i + 2];

						if (etlellitemp != null && etlellitemp.SweepAngle != 0)
						{
							
							float fSweepAngle;// 近似直线的步长度数
							float xAxisLen = etlellitemp.MajorLength;
							float maxR = xAxisLen;

							//误差公式
							if(EachArcStep < 0.1339f * maxR)
								fSweepAngle = 2f * ((float)Math.Acos((double)(1.0f - EachArcStep / maxR)));
							else
								fSweepAngle = Math.Abs(etlellitemp.SweepAngle) / 6.0f;

							if (fSweepAngle  == 0)
								fSweepAngle = 0.0001f;

							float dStartAngle = (float)etlellitemp.StartAngle;
							var pAroundPoints = new List<LorderiaPoint>();
							if (etlellitemp.SweepAngle > 0)
							{
								var dEndAngle = etlellitemp.StartAngle + etlellitemp.SweepAngle;
								while (dStartAngle < dEndAngle)
								{
									// Points use MajorLength for both axes with no axis rotation,
									// so the arc is sampled as a circle in source space. It is
									// shaped by the matrix afterward.
									LorderiaPoint arcPt = new LorderiaPoint((float)(xAxisLen * Math.Cos(dStartAngle)),
																(float)(xAxisLen * Math.Sin(dStartAngle)), etlellitemp.CenterPoint.Z);
									arcPt.Move(etlellitemp.CenterPoint.X, etlellitemp.CenterPoint.Y);
									pAroundPoints.Add(arcPt);
									dStartAngle += fSweepAngle;
								}

								LorderiaPoint arcPtEnd = new LorderiaPoint((float)(xAxisLen * Math.Cos(dEndAngle)),
																(float)(xAxisLen * Math.Sin(dEndAngle)), etlellitemp.CenterPoint.Z);
								arcPtEnd.Move(etlellitemp.CenterPoint.X, etlellitemp.CenterPoint.Y);
								pAroundPoints.Add(arcPtEnd);
							}
							else
							{
								float dEndAngle = (float)(etlellitemp.StartAngle + etlellitemp.SweepAngle);
								while (dStartAngle > dEndAngle)
								{
									LorderiaPoint arcPt = new LorderiaPoint((float)(xAxisLen * Math.Cos(dStartAngle)),
																(float)(xAxisLen * Math.Sin(dStartAngle)), etlellitemp.CenterPoint.Z);
									arcPt.Move(etlellitemp.CenterPoint.X, etlellitemp.CenterPoint.Y);
									pAroundPoints.Add(arcPt);
									dStartAngle -= fSweepAngle;
								}
								LorderiaPoint arcPtEnd = new LorderiaPoint((float)(xAxisLen * Math.Cos(dEndAngle)),
																(float)(xAxisLen * Math.Sin(dEndAngle)), etlellitemp.CenterPoint.Z);
								arcPtEnd.Move(etlellitemp.CenterPoint.X, etlellitemp.CenterPoint.Y);
								pAroundPoints.Add(arcPtEnd);
							}
							LorderiaPoint[] ptatemp = pAroundPoints.ToArray();
							// The whole point chain is transformed at once. It is then simplified
							// with fValue in output units, after the step angle was chosen with
							// EachArcStep in source units.
							PointUtil.TransformPoints(pToTrans, ptatemp);

							List<LorderiaPoint> PointsForSmooth = new List<LorderiaPoint>();
							PointsForSmooth.AddRange(ptatemp);
							PolylineSimplifier.SimplifyPolyline(PointsForSmooth, fValue);
							for(int m = 1; m < PointsForSmooth.Count; m++)
							{
								// Neighbouring points that the transform or simplification made
								// equal in XY would give zero-length lines, so those pairs are
								// skipped.
								if (!PointsForSmooth[m - 1].EqualXY(PointsForSmooth[m]))
								{
									LorderiaLine tempEtlline = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
									tempEtlline.StartPoint.Copy(PointsForSmooth[m - 1].X, PointsForSmooth[m - 1].Y);
									tempEtlline.EndPoint.Copy(PointsForSmooth[m].X, PointsForSmooth[m].Y);

									SetLineZ(tempEtlline, lStandardZ);
									shapeExplode.ResultShapes.Add(tempEtlline);
								}
							}
							
						}

						i += 2;
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// 将贝塞尔曲线图元分解为多段直线
		/// </summary>
		/// <param name="lorderiaBexierPath"></param>
		/// <param name="list_etlshape"></param>
		/// <returns></returns>
		static private bool ExplodeShapeBezierPath(
			LorderiaBezierPath lorderiaBexierPath,
			IList<LorderiaShape> list_etlshape,
			float fValue)
		{
			// FlattenBezierPath fills pPts with the curve's points using fValue. Neighbouring
			// points become lines, and fewer than two points give none.
			List<LorderiaPoint> pPts = new List<LorderiaPoint>();
			FlattenBezierPath(lorderiaBexierPath, fValue, pPts);

			for (int i = 1; i < pPts.Count; i++)
			{
				LorderiaLine p_Line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
				p_Line.StartPoint.Copy(pPts[i - 1]);
				p_Line.EndPoint.Copy(pPts[i]);
				list_etlshape.Add(p_Line);
			}
			return true;
		}

		/// <summary>
		/// 将单行简单文本转化为多段直线
		/// </summary>
		/// <param name="lorderiaText"></param>
		/// <param name="ShapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapeText(LorderiaText lorderiaText, ShapeExplodeResult ShapeExplode,
			float fValue, bool DotForceExplode)
		{
			// This follows the same steps as ExplodeShapeSimpletext: the same matrix order and the
			// same handling of dot, polyline, arc and line per shape type.
			float lStandardZ = lorderiaText.Location.Z;

			System.Drawing.Drawing2D.Matrix TransMatrix = new System.Drawing.Drawing2D.Matrix();
			TransMatrix.Scale(lorderiaText.ScaleX / TextNativeMethods.IntegerScale,
				lorderiaText.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
			// # 倾斜
			TransMatrix.Shear((float)Math.Tan(lorderiaText.ItalicAngle), 0, System.Drawing.Drawing2D.MatrixOrder.Append);
			// # 旋转
			TransMatrix.Rotate(lorderiaText.TextAngle * 180 / (float)Math.PI, System.Drawing.Drawing2D.MatrixOrder.Append);
			TransMatrix.Translate(lorderiaText.Location.X, lorderiaText.Location.Y, System.Drawing.Drawing2D.MatrixOrder.Append);

			int[] Data = lorderiaText.GetLoadedData();
			List<LorderiaShape> ReturnList = LogoUtil.ConvertCbnToShapes(Data, TransMatrix);

			TransMatrix.Dispose();
			for (int j = 0; j < ReturnList.Count; j++)
			{
				switch (ReturnList[j].ShapeType)
				{
					case LorderiaShapeType.Dot:
						{
							((LorderiaDot)ReturnList[j]).Z = lStandardZ;
							ShapeExplode.ResultShapesNotMatchingDestinationTypes.Add(ReturnList[j].Clone());
							if (DotForceExplode)
							{
								ShapeExplode.ResultShapes.Add(ReturnList[j].Clone());
							}
							break;
						}
					case LorderiaShapeType.Polyline:
						{
							SetPolylineZ((LorderiaPolyline)ReturnList[j], lStandardZ);
							ExplodeShapePolyline((LorderiaPolyline)ReturnList[j], ShapeExplode.ResultShapes);
							break;
						}
					case LorderiaShapeType.EllipticalArc:
						{
							((LorderiaEllipticalArc)ReturnList[j]).CenterPoint.Z = lStandardZ;
							ExplodeShapeEllipticalArc((LorderiaEllipticalArc)ReturnList[j], ShapeExplode.ResultShapes, fValue);
							break;
						}
					case LorderiaShapeType.Line:
						{
							SetLineZ((LorderiaLine)ReturnList[j], lStandardZ);
							ShapeExplode.ResultShapes.Add(ReturnList[j]);
							break;
						}
				}
			}

			return true;
		}

		/// <summary>
		/// 将路径文本分解为直线
		/// </summary>
		/// <param name="lorderiaPathtext"></param>
		/// <param name="shapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapePathText(LorderiaPathText lorderiaPathtext, ShapeExplodeResult shapeExplode, 
			float fValue,bool DotForceExplode)
		{
			// Unlike the other text methods, no translation is appended to the matrix, and Z is
			// fixed at 0 instead of coming from a location.
			float lStandardZ = 0;
			System.Drawing.Drawing2D.Matrix TransMatrix = new System.Drawing.Drawing2D.Matrix();
			TransMatrix.Scale(lorderiaPathtext.ScaleX / TextNativeMethods.IntegerScale,
				lorderiaPathtext.ScaleY / TextNativeMethods.IntegerScale, System.Drawing.Drawing2D.MatrixOrder.Append);
			// # 倾斜
			TransMatrix.Shear((float)Math.Tan(lorderiaPathtext.ItalicAngle), 0, System.Drawing.Drawing2D.MatrixOrder.Append);
			// # 旋转
			TransMatrix.Rotate(lorderiaPathtext.TextAngle * 180 / (float)Math.PI, System.Drawing.Drawing2D.MatrixOrder.Append);


			int[] Data = lorderiaPathtext.GetLoadedData();
			List<LorderiaShape> ReturnList = LogoUtil.ConvertCbnToShapes(Data, TransMatrix);

			TransMatrix.Dispose();
			for (int j = 0; j < ReturnList.Count; j++)
			{
				switch (ReturnList[j].ShapeType)
				{
					case LorderiaShapeType.Dot:
						{
							((LorderiaDot)ReturnList[j]).Z = lStandardZ;
							shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(ReturnList[j].Clone());
							if (DotForceExplode)
							{
								shapeExplode.ResultShapes.Add(ReturnList[j].Clone());
							}
							break;
						}
					case LorderiaShapeType.Polyline:
						{
							SetPolylineZ((LorderiaPolyline)ReturnList[j], lStandardZ);
							ExplodeShapePolyline((LorderiaPolyline)ReturnList[j], shapeExplode.ResultShapes);
							break;
						}
					case LorderiaShapeType.EllipticalArc:
						{
							((LorderiaEllipticalArc)ReturnList[j]).CenterPoint.Z = lStandardZ;
							ExplodeShapeEllipticalArc((LorderiaEllipticalArc)ReturnList[j], shapeExplode.ResultShapes, fValue);
							break;
						}
					case LorderiaShapeType.Line:
						{
							SetLineZ((LorderiaLine)ReturnList[j], lStandardZ);
							shapeExplode.ResultShapes.Add(ReturnList[j]);
							break;
						}
				}
			}

			return true;
		}

		/// <summary>
		/// 将多线段图元分解为直线图元
		/// </summary>
		/// <param name="lorderiaPath"></param>
		/// <param name="shapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapePath(
			LorderiaPath lorderiaPath,
			ShapeExplodeResult shapeExplode,
			float fValue, bool bBezier)
		{
			// The path is split into its member shapes, and each one goes back through the general
			// ExplodeShape dispatcher with the same settings.
			List<LorderiaShape> p_Shape = ExplodePathToShapes(lorderiaPath);

			foreach (LorderiaShape lorderiaShape in p_Shape)
			{
				if(!ExplodeShape(lorderiaShape, shapeExplode, fValue, bBezier))
				{
					// A member that could not be exploded is kept as a clone in the non-matching
					// list. When bBezier is set, another clone is also put in ResultShapes.
					shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(lorderiaShape.Clone());
					if(bBezier)
					{
						shapeExplode.ResultShapes.Add(lorderiaShape.Clone());
					}
				}
			}

			return true;
		}

		/// <summary>
		/// 将螺线分解为直线结果
		/// </summary>
		/// <param name="lorderiaSpiral"></param>
		/// <param name="ShapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapeSpiral(
			LorderiaSpiral lorderiaSpiral,
			ShapeExplodeResult ShapeExplode,
			float fValue)
		{
			// The samples are a flat x, y list: sample k sits at 2k and 2k+1.
			List<float> lNodeList = SampleSpiral(lorderiaSpiral, fValue);
			bool bIsOutwards = lorderiaSpiral.Outwards;
			// There are at most two passes. The second runs only when ReturnToStart is set, and it
			// goes the opposite way to Outwards, so the spiral is traced back to where it began.
			for (int i = 0; i < 2; i++)
			{
				if (bIsOutwards)
				{
					// Forward pass: j stops at Count - 4, the x of the second-to-last sample, so
					// its line ends on the last sample. Example: 4 samples (8 floats) give j = 0,
					// 2, 4, so 3 lines.
					for (int j = 0; j < lNodeList.Count - 2; j += 2)
					{
						LorderiaLine etlline = ShapeFactory.CreateShape(LorderiaShapeType.Line) as LorderiaLine;
						etlline.StartPoint.Copy(lNodeList[j], lNodeList[j + 1], lorderiaSpiral.CenterPoint.Z);
						etlline.EndPoint.Copy(lNodeList[j + 2], lNodeList[j + 3], lorderiaSpiral.CenterPoint.Z);
						ShapeExplode.ResultShapes.Add(etlline);
					}

				}
				else
				{
					// Backward pass: the same segments are emitted in reverse order, starting from
					// the one that ends on the last sample.
					for (int j = lNodeList.Count - 4; j >= 0; j -= 2)
					{
						LorderiaLine etlline = ShapeFactory.CreateShape(LorderiaShapeType.Line) as LorderiaLine;
						etlline.StartPoint.Copy(lNodeList[j], lNodeList[j + 1], lorderiaSpiral.CenterPoint.Z);
						etlline.EndPoint.Copy(lNodeList[j + 2], lNodeList[j + 3], lorderiaSpiral.CenterPoint.Z);
						ShapeExplode.ResultShapes.Add(etlline);
					}
				}

				if(!lorderiaSpiral.ReturnToStart)
				{
					break;
				}
				bIsOutwards = !lorderiaSpiral.Outwards;
			}
			return true;
		}

		/// <summary>
		/// 将条形码分解为直线
		/// </summary>
		/// <param name="Barcode"></param>
		/// <param name="shapeExplode"></param>
		/// <returns></returns>
		static private bool ExplodeShapeBarcode(
			LorderiaBarcode Barcode,
			ShapeExplodeResult shapeExplode, bool DotForceExplode)
		{
			float fExplodeZ = Barcode.Location.Z;
			bool bShouldChangeToLayer = false;
			// The barcode's matrix places its filled data in drawing space. FilledData is a flat
			// x, y list read two floats at a time.
			System.Drawing.Drawing2D.Matrix matrix = GetBarcodeMatrix(Barcode);

			BarcodeData pBarcodeData = Barcode.GetBarcodeData();
			float[] filledData = pBarcodeData.FilledData;
			List<PointF> filledDataList = new List<PointF>();
			for (int i = 0; i < filledData.Length; i += 2)
			{
				filledDataList.Add(new PointF(filledData[i], filledData[i + 1]));
			}
			PointF[] filledDataArray = new PointF[filledDataList.Count];
			filledDataList.CopyTo(filledDataArray);
			matrix.TransformPoints(filledDataArray);
			matrix.Dispose();

			// 分解为直线
			if (filledDataArray.Length > 1)
			{
				// In dot mode each cell point becomes a dot. The non-matching list gets a clone,
				// and ResultShapes gets the dot itself only when DotForceExplode is set.
				if (pBarcodeData.FilledDataType == BarcodeFilledDataType.CellAsDot)
				{
					bShouldChangeToLayer = true;
					for (int i = 0; i < filledDataArray.Length; i++)
					{
						LorderiaDot pLorderiaDot = (LorderiaDot)ShapeFactory.CreateShape(LorderiaShapeType.Dot);
						pLorderiaDot.X = filledDataArray[i].X;
						pLorderiaDot.Y = filledDataArray[i].Y;
						pLorderiaDot.Z = fExplodeZ;
						shapeExplode.ResultShapesNotMatchingDestinationTypes.Add(pLorderiaDot.Clone());
						if (DotForceExplode)
						{
							shapeExplode.ResultShapes.Add(pLorderiaDot);
						}
					}
				}
				else
				{
					bShouldChangeToLayer = true;
					// Otherwise points are read as pairs (0,1), (2,3) and so on, one bar line per
					// pair. A trailing odd point has no partner and is ignored.
					for (int i = 1; i < filledDataArray.Length; i += 2)
					{
						LorderiaLine pLorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
						pLorderiaLine.StartPoint.Copy(filledDataArray[i - 1].X, filledDataArray[i - 1].Y, fExplodeZ);
						pLorderiaLine.EndPoint.Copy(filledDataArray[i].X, filledDataArray[i].Y, fExplodeZ);
						shapeExplode.ResultShapes.Add(pLorderiaLine);
					}
				}
			}

			// True is returned only when at least two transformed points existed, so an empty or
			// single-point barcode reports false.
			return bShouldChangeToLayer;
		}
	}
}
