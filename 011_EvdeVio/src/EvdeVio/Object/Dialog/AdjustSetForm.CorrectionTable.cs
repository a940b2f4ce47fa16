/*
 * Builds a 65x65 correction table from a base calibration file and the list of adjustment entries,
 * then writes it as a correction file in this order: a length field, a settings block padded to 64
 * bytes, the serialized entries, zero padding up to byte 2048, and then the table point by point.
 * Both generators first rotate every base point by dSpinAngle and shift it by the X/Y offsets.
 * They then apply per-entry scale, concave bend, trapezium and polar terms. _generateCorrection2
 * walks the entries from last to first and blends their values across square rings with quadratic
 * curves. _generateCorrection_new corrects a fresh copy of the base table for each entry through
 * ReadCalibrate and Calibrate, pastes the result into a centered square of a combined table, and
 * rewrites the file through writeCrt after each entry. Every written table is also dumped as
 * tab-separated text by writeExcel, and Open_Carlibate_Xml loads from JSON the form settings and
 * entry list that these methods read.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 校正设置的
    /// </summary>
    public partial class AdjustSetForm : Office2007Form
    {
        #region 生成校正文件（laser）
        /// <summary>
        ///  生成校正文件
        /// </summary>
        /// <param name="strPath">生成路径</param>
        /// <returns></returns>
        //20141030
        public bool _generateCorrection2(string strPath)
        {
            //2014/4/10 读取曝光之前的校正文件,用于计算
            structUdmPos[,] cTableAfter = new structUdmPos[65, 65];
            // cTableBefore first holds the base points and then their rotated and offset form.
            // cTableAfter is scratch space during the rotation and later receives the corrected
            // points.
            structUdmPos[,] cTableBefore = new structUdmPos[65, 65];
            float fScaleX, fScaleY, fBoxArea, fInnerArea, fDenominator;
            float fPolarX, fTrapX, fPolarY, fTrapY;
            float fDiffX, fDiffY, fOrgX, fOrgY, fBendX, fBendY;
            int i, j;
            int Half = 0;
            int n = 2;
            // The base table is read from the form's strCaliPath, not from strPath. Only the two
            // known file lengths are parsed. Any other length leaves cTableBefore all zero, and
            // generation carries on with those zeros.
            if (File.Exists(strCaliPath))
            {
                byte[] btBuffer = File.ReadAllBytes(strCaliPath);
                // The two accepted lengths differ by 2048, which is the size of the block this
                // method writes ahead of the table.
                if (btBuffer.Length == 67600)
                {
                    BytesToStruct_Old(strCaliPath, ref cTableBefore);
                }
                else if (btBuffer.Length == 69648)
                {
                    BytesToStruct(strCaliPath, ref cTableBefore);
                }

            }
            else
            {
                MessageBox.Show(OblaTia.DialogResource._25);
                return false;
            }
            // A missing base file returns before strPath is touched. Otherwise the old output is
            // deleted before any correction runs, so a later validation failure leaves no file at
            // strPath at all.
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }

            // Degrees are converted to radians. The four terms form the matrix [cos, -sin; sin,
            // cos], which turns each point counter-clockwise with x to the right and y up; at 90
            // degrees, (1, 0) becomes about (0, 1).
            float fSpinAngle = (float)(dSpinAngle / 180 * Math.PI);
            float fX_Offset = (float)dX_Offset;
            float fY_Offset = (float)dY_Offset;
            float fCa = (float)Math.Cos(fSpinAngle);
            float fSa = (float)Math.Sin(fSpinAngle);
            float fNa = (float)-Math.Sin(fSpinAngle);
            float fDa = (float)Math.Cos(fSpinAngle);
            for (i = 0; i < 65; ++i)
            {
                for (j = 0; j < 65; ++j)
                {
                    cTableAfter[i, j].x = cTableBefore[i, j].x * fCa + cTableBefore[i, j].y * fNa;
                    cTableAfter[i, j].y = cTableBefore[i, j].x * fSa + cTableBefore[i, j].y * fDa;
                    // The rotated point is written back into cTableBefore with the offsets added,
                    // so the rotation is about the origin and happens before the shift. Every
                    // later step reads these rotated, shifted points.
                    cTableBefore[i, j].x = cTableAfter[i, j].x + fX_Offset;
                    cTableBefore[i, j].y = cTableAfter[i, j].y + fY_Offset;
                }
            }

            //  各修正量的二次曲线系数 (a*r*r + b*r + c)，_Old 为上一区域的系数
            float aScaleX, bScaleX, cScaleX;
            // The _Old pairs carry the previous ring's a and b into the next ring, so its curve
            // can start with the previous slope. They are declared outside the loop because they
            // must survive from one pass to the next.
            float aScaleX_Old = 0f, bScaleX_Old = 0f;
            float aScaleY, bScaleY, cScaleY;
            float aScaleY_Old = 0f, bScaleY_Old = 0f;
            float aPScaleX, bPScaleX, cPScaleX;
            float aPScaleX_Old = 0f, bPScaleX_Old = 0f;
            float aNScaleX, bNScaleX, cNScaleX;
            float aNScaleX_Old = 0f, bNScaleX_Old = 0f;
            float aPolarX, bPolarX, cPolarX;
            float aPolarX_Old = 0f, bPolarX_Old = 0f;
            float aTrapX, bTrapX, cTrapX;
            float aTrapX_Old = 0f, bTrapX_Old = 0f;
            float aPScaleY, bPScaleY, cPScaleY;
            float aPScaleY_Old = 0f, bPScaleY_Old = 0f;
            float aNScaleY, bNScaleY, cNScaleY;
            float aNScaleY_Old = 0f, bNScaleY_Old = 0f;
            float aPolarY, bPolarY, cPolarY;
            float aPolarY_Old = 0f, bPolarY_Old = 0f;
            float aTrapY, bTrapY, cTrapY;
            float aTrapY_Old = 0f, bTrapY_Old = 0f;
            float aPConcaveX, bPConcaveX, cPConcaveX;
            float aPConcaveX_Old = 0f, bPConcaveX_Old = 0f;
            float aNConcaveX, bNConcaveX, cNConcaveX;
            float aNConcaveX_Old = 0f, bNConcaveX_Old = 0f;
            float aPConcaveY, bPConcaveY, cPConcaveY;
            float aPConcaveY_Old = 0f, bPConcaveY_Old = 0f;
            float aNConcaveY, bNConcaveY, cNConcaveY;
            float aNConcaveY_Old = 0f, bNConcaveY_Old = 0f;
            int res;
            float fRadius, xMax;

            // Entries are processed from last to first. Each pass rewrites every grid cell outside
            // a centered square of half-width Half, so cells inside that square keep what earlier
            // passes wrote. The first entry ends up owning the outermost cells.
            for (res = m_adjustList.Count - 1; res >= 0; --res)
            {
                // fBoxArea is compared, once halved, against point radii taken from table
                // coordinates, so it must be in the same units as the table.
                fBoxArea = m_adjustList[res].m_boxArea;
                // A zero scale or box area stops generation with a message, as does a box equal
                // to the next entry's box. Both are rejected because they would divide by zero
                // in the ring formulas.
                if (m_adjustList[res].m_ScalsX == 0 || m_adjustList[res].m_ScalsY == 0 || fBoxArea == 0 || (res < m_adjustList.Count - 1 && fBoxArea == m_adjustList[res + 1].m_boxArea))
                {
                    MessageBox.Show(OblaTia.DialogResource._65);
                    return false;
                }
                // The last entry has no inner neighbour. Every curve becomes the constant c from
                // that entry's own parameters, all _Old slopes are reset to zero, and Half = -1
                // means no cell is skipped, so this pass fills the whole table.
                if (res == m_adjustList.Count - 1)
                {
                    //2013/10/16
                    fInnerArea = 0f;
                    aScaleX = 0f; bScaleX = 0f; cScaleX = m_adjustList[res].m_ScalsX;
                    aScaleX_Old = 0f; bScaleX_Old = 0f;
                    aScaleY = 0f; bScaleY = 0f; cScaleY = m_adjustList[res].m_ScalsY;
                    aScaleY_Old = 0f; bScaleY_Old = 0f;
                    // Each side-specific scale is the base scale times the side factor; for
                    // example, ScalsX 1.02 and PositiveScaleX 0.99 give about 1.0098 for the
                    // positive X side.
                    aPScaleX = 0f; bPScaleX = 0f; cPScaleX = m_adjustList[res].m_ScalsX * m_adjustList[res].m_PositiveScaleX;
                    aPScaleX_Old = 0f; bPScaleX_Old = 0f;
                    aNScaleX = 0f; bNScaleX = 0f; cNScaleX = m_adjustList[res].m_ScalsX * m_adjustList[res].m_NegativeScaleX;
                    aNScaleX_Old = 0f; bNScaleX_Old = 0f;
                    aPolarX = 0f; bPolarX = 0f; cPolarX = m_adjustList[res].m_polarX;
                    aPolarX_Old = 0f; bPolarX_Old = 0f;
                    aTrapX = 0f; bTrapX = 0f; cTrapX = m_adjustList[res].m_trapeziumX;
                    aTrapX_Old = 0f; bTrapX_Old = 0f;
                    aPScaleY = 0f; bPScaleY = 0f; cPScaleY = m_adjustList[res].m_ScalsY * m_adjustList[res].m_PositiveScaleY;
                    aPScaleY_Old = 0f; bPScaleY_Old = 0f;
                    aNScaleY = 0f; bNScaleY = 0f; cNScaleY = m_adjustList[res].m_ScalsY * m_adjustList[res].m_NegativeScaleY;
                    aNScaleY_Old = 0f; bNScaleY_Old = 0f;
                    aPolarY = 0f; bPolarY = 0f; cPolarY = m_adjustList[res].m_polarY;
                    aPolarY_Old = 0f; bPolarY_Old = 0f;
                    aTrapY = 0f; bTrapY = 0f; cTrapY = m_adjustList[res].m_trapeziumY;
                    aTrapY_Old = 0f; bTrapY_Old = 0f;
                    aPConcaveX = 0f; bPConcaveX = 0f; cPConcaveX = m_adjustList[res].m_ConcaveX;
                    aPConcaveX_Old = 0f; bPConcaveX_Old = 0f;
                    aNConcaveX = 0f; bNConcaveX = 0f; cNConcaveX = m_adjustList[res].m_ConcaveX;
                    aNConcaveX_Old = 0f; bNConcaveX_Old = 0f;
                    aPConcaveY = 0f; bPConcaveY = 0f; cPConcaveY = m_adjustList[res].m_ConcaveY;
                    aPConcaveY_Old = 0f; bPConcaveY_Old = 0f;
                    aNConcaveY = 0f; bNConcaveY = 0f; cNConcaveY = m_adjustList[res].m_ConcaveY;
                    aNConcaveY_Old = 0f; bNConcaveY_Old = 0f;
                    Half = -1;
                }
                else
                {
                    // fInnerArea is the box of entry res+1, which the previous pass handled. Its
                    // curve value at fInnerArea/2 is where this ring's curve must start.
                    fInnerArea = m_adjustList[res + 1].m_boxArea;
                    // Each ring sets the quadratic a*r*r + b*r + c between the inner box
                    // half-width (fInnerArea/2) and this box's half-width (fBoxArea/2).
                    // fDenominator is (B/2)^2 - (I/2)^2 times 2/(B-I), which is B/2 + I/2, minus
                    // I, so it comes to (B - I)/2. It would be zero when two adjacent boxes have
                    // the same area, which is rejected above.
                    fDenominator = (fBoxArea / 2 * (fBoxArea / 2) - fInnerArea / 2 * (fInnerArea / 2)) * 2 / (fBoxArea - fInnerArea) - fInnerArea;

                    // a is chosen so that the curve rises from the inner entry's value at r = I/2
                    // to this entry's value at r = B/2, while its slope at I/2 (2*a*r + b, which
                    // there is a*I + b) equals the previous ring's slope. Example: I = 40, B = 80,
                    // inner ScalsX 1.0, outer 1.1, and old a = b = 0 give a = 0.00025, b = -0.01
                    // and c = 1.1. The curve then gives 1.0 with slope 0 at r = 20 and 1.1 at r =
                    // 40.
                    aScaleX = ((m_adjustList[res].m_ScalsX - m_adjustList[res + 1].m_ScalsX) * 2 / (fBoxArea - fInnerArea) - (aScaleX_Old * fInnerArea + bScaleX_Old)) / fDenominator;
                    // b keeps the slope at the inner edge equal to the previous ring's, since a*I
                    // + b = a_Old*I + b_Old.
                    bScaleX = aScaleX_Old * fInnerArea + bScaleX_Old - aScaleX * fInnerArea;
                    // c pins the curve to this entry's own value at the outer half-width B/2.
                    // Together with a, this also makes the curve equal the inner entry's value at
                    // I/2, so adjacent rings meet without a step.
                    cScaleX = m_adjustList[res].m_ScalsX - aScaleX * (fBoxArea / 2) * (fBoxArea / 2) - bScaleX * (fBoxArea / 2);
                    // These are stored so that the next, outer ring starts with this ring's slope
                    // at its edge.
                    aScaleX_Old = aScaleX;
                    bScaleX_Old = bScaleX;

                    // The same three-step fit repeats for every other quantity below; only the
                    // input values and the _Old pair change.
                    aScaleY = ((m_adjustList[res].m_ScalsY - m_adjustList[res + 1].m_ScalsY) * 2 / (fBoxArea - fInnerArea) - (aScaleY_Old * fInnerArea + bScaleY_Old)) / fDenominator;
                    bScaleY = aScaleY_Old * fInnerArea + bScaleY_Old - aScaleY * fInnerArea;
                    cScaleY = m_adjustList[res].m_ScalsY - aScaleY * (fBoxArea / 2) * (fBoxArea / 2) - bScaleY * (fBoxArea / 2);
                    aScaleY_Old = aScaleY;
                    bScaleY_Old = bScaleY;

                    // The side scale curves fit the product of base scale and side factor, so both
                    // entries' factors enter the difference.
                    aPScaleX = ((m_adjustList[res].m_ScalsX * m_adjustList[res].m_PositiveScaleX - m_adjustList[res + 1].m_ScalsX * m_adjustList[res + 1].m_PositiveScaleX) * 2 / (fBoxArea - fInnerArea) - (aPScaleX_Old * fInnerArea + bPScaleX_Old)) / fDenominator;
                    bPScaleX = aPScaleX_Old * fInnerArea + bPScaleX_Old - aPScaleX * fInnerArea;
                    cPScaleX = m_adjustList[res].m_ScalsX * m_adjustList[res].m_PositiveScaleX - aPScaleX * (fBoxArea / 2) * (fBoxArea / 2) - bPScaleX * (fBoxArea / 2);
                    aPScaleX_Old = aPScaleX;
                    bPScaleX_Old = bPScaleX;

                    aNScaleX = ((m_adjustList[res].m_ScalsX * m_adjustList[res].m_NegativeScaleX - m_adjustList[res + 1].m_ScalsX * m_adjustList[res + 1].m_NegativeScaleX) * 2 / (fBoxArea - fInnerArea) - (aNScaleX_Old * fInnerArea + bNScaleX_Old)) / fDenominator;
                    bNScaleX = aNScaleX_Old * fInnerArea + bNScaleX_Old - aNScaleX * fInnerArea;
                    cNScaleX = m_adjustList[res].m_ScalsX * m_adjustList[res].m_NegativeScaleX - aNScaleX * (fBoxArea / 2) * (fBoxArea / 2) - bNScaleX * (fBoxArea / 2);
                    aNScaleX_Old = aNScaleX;
                    bNScaleX_Old = bNScaleX;

                    aPolarX = ((m_adjustList[res].m_polarX - m_adjustList[res + 1].m_polarX) * 2 / (fBoxArea - fInnerArea) - (aPolarX_Old * fInnerArea + bPolarX_Old)) / fDenominator;
                    bPolarX = aPolarX_Old * fInnerArea + bPolarX_Old - aPolarX * fInnerArea;
                    cPolarX = m_adjustList[res].m_polarX - aPolarX * (fBoxArea / 2) * (fBoxArea / 2) - bPolarX * (fBoxArea / 2);
                    aPolarX_Old = aPolarX;
                    bPolarX_Old = bPolarX;

                    aTrapX = ((m_adjustList[res].m_trapeziumX - m_adjustList[res + 1].m_trapeziumX) * 2 / (fBoxArea - fInnerArea) - (aTrapX_Old * fInnerArea + bTrapX_Old)) / fDenominator;
                    bTrapX = aTrapX_Old * fInnerArea + bTrapX_Old - aTrapX * fInnerArea;
                    cTrapX = m_adjustList[res].m_trapeziumX - aTrapX * (fBoxArea / 2) * (fBoxArea / 2) - bTrapX * (fBoxArea / 2);
                    aTrapX_Old = aTrapX;
                    bTrapX_Old = bTrapX;

                    aPScaleY = ((m_adjustList[res].m_ScalsY * m_adjustList[res].m_PositiveScaleY - m_adjustList[res + 1].m_ScalsY * m_adjustList[res + 1].m_PositiveScaleY) * 2 / (fBoxArea - fInnerArea) - (aPScaleY_Old * fInnerArea + bPScaleY_Old)) / fDenominator;
                    bPScaleY = aPScaleY_Old * fInnerArea + bPScaleY_Old - aPScaleY * fInnerArea;
                    cPScaleY = m_adjustList[res].m_ScalsY * m_adjustList[res].m_PositiveScaleY - aPScaleY * (fBoxArea / 2) * (fBoxArea / 2) - bPScaleY * (fBoxArea / 2);
                    aPScaleY_Old = aPScaleY;
                    bPScaleY_Old = bPScaleY;

                    aNScaleY = ((m_adjustList[res].m_ScalsY * m_adjustList[res].m_NegativeScaleY - m_adjustList[res + 1].m_ScalsY * m_adjustList[res + 1].m_NegativeScaleY) * 2 / (fBoxArea - fInnerArea) - (aNScaleY_Old * fInnerArea + bNScaleY_Old)) / fDenominator;
                    bNScaleY = aNScaleY_Old * fInnerArea + bNScaleY_Old - aNScaleY * fInnerArea;
                    cNScaleY = m_adjustList[res].m_ScalsY * m_adjustList[res].m_NegativeScaleY - aNScaleY * (fBoxArea / 2) * (fBoxArea / 2) - bNScaleY * (fBoxArea / 2);
                    aNScaleY_Old = aNScaleY;
                    bNScaleY_Old = bNScaleY;

                    aPolarY = ((m_adjustList[res].m_polarY - m_adjustList[res + 1].m_polarY) * 2 / (fBoxArea - fInnerArea) - (aPolarY_Old * fInnerArea + bPolarY_Old)) / fDenominator;
                    bPolarY = aPolarY_Old * fInnerArea + bPolarY_Old - aPolarY * fInnerArea;
                    cPolarY = m_adjustList[res].m_polarY - aPolarY * (fBoxArea / 2) * (fBoxArea / 2) - bPolarY * (fBoxArea / 2);
                    aPolarY_Old = aPolarY;
                    bPolarY_Old = bPolarY;

                    aTrapY = ((m_adjustList[res].m_trapeziumY - m_adjustList[res + 1].m_trapeziumY) * 2 / (fBoxArea - fInnerArea) - (aTrapY_Old * fInnerArea + bTrapY_Old)) / fDenominator;
                    bTrapY = aTrapY_Old * fInnerArea + bTrapY_Old - aTrapY * fInnerArea;
                    cTrapY = m_adjustList[res].m_trapeziumY - aTrapY * (fBoxArea / 2) * (fBoxArea / 2) - bTrapY * (fBoxArea / 2);
                    aTrapY_Old = aTrapY;
                    bTrapY_Old = bTrapY;

                    // Both concave X curves, and both concave Y curves further down, are fitted to
                    // the same m_ConcaveX or m_ConcaveY values, so each P and N pair comes out
                    // equal.
                    aPConcaveX = ((m_adjustList[res].m_ConcaveX - m_adjustList[res + 1].m_ConcaveX) * 2 / (fBoxArea - fInnerArea) - (aPConcaveX_Old * fInnerArea + bPConcaveX_Old)) / fDenominator;
                    bPConcaveX = aPConcaveX_Old * fInnerArea + bPConcaveX_Old - aPConcaveX * fInnerArea;
                    cPConcaveX = m_adjustList[res].m_ConcaveX - aPConcaveX * (fBoxArea / 2) * (fBoxArea / 2) - bPConcaveX * (fBoxArea / 2);
                    aPConcaveX_Old = aPConcaveX;
                    bPConcaveX_Old = bPConcaveX;

                    aNConcaveX = ((m_adjustList[res].m_ConcaveX - m_adjustList[res + 1].m_ConcaveX) * 2 / (fBoxArea - fInnerArea) - (aNConcaveX_Old * fInnerArea + bNConcaveX_Old)) / fDenominator;
                    bNConcaveX = aNConcaveX_Old * fInnerArea + bNConcaveX_Old - aNConcaveX * fInnerArea;
                    cNConcaveX = m_adjustList[res].m_ConcaveX - aNConcaveX * (fBoxArea / 2) * (fBoxArea / 2) - bNConcaveX * (fBoxArea / 2);
                    aNConcaveX_Old = aNConcaveX;
                    bNConcaveX_Old = bNConcaveX;

                    aPConcaveY = ((m_adjustList[res].m_ConcaveY - m_adjustList[res + 1].m_ConcaveY) * 2 / (fBoxArea - fInnerArea) - (aPConcaveY_Old * fInnerArea + bPConcaveY_Old)) / fDenominator;
                    bPConcaveY = aPConcaveY_Old * fInnerArea + bPConcaveY_Old - aPConcaveY * fInnerArea;
                    cPConcaveY = m_adjustList[res].m_ConcaveY - aPConcaveY * (fBoxArea / 2) * (fBoxArea / 2) - bPConcaveY * (fBoxArea / 2);
                    aPConcaveY_Old = aPConcaveY;
                    bPConcaveY_Old = bPConcaveY;

                    aNConcaveY = ((m_adjustList[res].m_ConcaveY - m_adjustList[res + 1].m_ConcaveY) * 2 / (fBoxArea - fInnerArea) - (aNConcaveY_Old * fInnerArea + bNConcaveY_Old)) / fDenominator;
                    bNConcaveY = aNConcaveY_Old * fInnerArea + bNConcaveY_Old - aNConcaveY * fInnerArea;
                    cNConcaveY = m_adjustList[res].m_ConcaveY - aNConcaveY * (fBoxArea / 2) * (fBoxArea / 2) - bNConcaveY * (fBoxArea / 2);
                    aNConcaveY_Old = aNConcaveY;
                    bNConcaveY_Old = bNConcaveY;

                    // This is the skip half-width, in grid cells, for the box of entry res+1. The
                    // grid pitch dRegionSize/64 converts area units to cells, so with region 128
                    // an inner box of 40 gives Half = 10, and
                    // cells 22..42 on both axes keep the values from the earlier, smaller-box
                    // pass. Integer truncation drops any partial cell.
                    Half = (int)(m_adjustList[res + 1].m_boxArea / (float)(dRegionSize / 64) / 2f);
                }
                // xMax is a fixed 100, used below as the divisor for the polar, trapezium and
                // concave terms.
                fRadius = 0.0f;
                xMax = 100.0f;
                for (i = 0; i < 65; ++i)
                {
                    for (j = 0; j < 65; ++j)
                    {
                        // The empty branch leaves cells inside the centered square untouched. The
                        // test uses grid indices around centre cell 32, not point coordinates.
                        if (Math.Abs(i - 32) <= Half && Math.Abs(j - 32) <= Half)
                        {

                        }
                        else
                        {
                            // For the last entry the curves are constants, so the radius does not
                            // change the result. Other entries use the larger of |x| and |y| of
                            // the rotated point, so points with equal radius lie on squares, like
                            // the box edges.
                            if (res == m_adjustList.Count - 1)
                            {
                                fRadius = fBoxArea / 2;
                            }
                            else
                            {
                                if (Math.Abs(cTableBefore[i, j].y) >= Math.Abs(cTableBefore[i, j].x))
                                {
                                    fRadius = Math.Abs(cTableBefore[i, j].y);
                                }
                                else
                                {
                                    fRadius = Math.Abs(cTableBefore[i, j].x);
                                }
                            }
                            // The side is picked by grid index, not by the sign of the point.
                            // Columns j < 32 take the N curves for Y, and j >= 32 (including the
                            // centre column) take the P curves; i picks the X side the same way.
                            if (j < 32)
                            {
                                // fDiffY is the concave curve, negated and divided by xMax
                                // squared. With a = b = 0 and ConcaveY 1, it is -0.0001.
                                fDiffY = -(aNConcaveY * fRadius * fRadius + bNConcaveY * fRadius + cNConcaveY) / (xMax * xMax);
                                fScaleY = aNScaleY * fRadius * fRadius + bNScaleY * fRadius + cNScaleY;
                            }
                            else
                            {
                                fDiffY = -(aPConcaveY * fRadius * fRadius + bPConcaveY * fRadius + cPConcaveY) / (xMax * xMax);
                                fScaleY = aPScaleY * fRadius * fRadius + bPScaleY * fRadius + cPScaleY;
                            }
                            if (i < 32)
                            {
                                fDiffX = -(aNConcaveX * fRadius * fRadius + bNConcaveX * fRadius + cNConcaveX) / (xMax * xMax);
                                fScaleX = aNScaleX * fRadius * fRadius + bNScaleX * fRadius + cNScaleX;
                            }
                            else
                            {
                                fDiffX = -(aPConcaveX * fRadius * fRadius + bPConcaveX * fRadius + cPConcaveX) / (xMax * xMax);
                                fScaleX = aPScaleX * fRadius * fRadius + bPScaleX * fRadius + cPScaleX;
                            }
                            // The polar curve is divided by 100; the trapezium curve is divided by
                            // 100 and then multiplied by 0.01. A curve value of 1 therefore gives
                            // fPolar 0.01 and fTrap 0.0001.
                            fPolarY = (aPolarY * fRadius * fRadius + bPolarY * fRadius + cPolarY) / xMax;
                            fTrapY = (aTrapY * fRadius * fRadius + bTrapY * fRadius + cTrapY) / xMax * 0.01f;

                            fPolarX = (aPolarX * fRadius * fRadius + bPolarX * fRadius + cPolarX) / xMax;
                            fTrapX = (aTrapX * fRadius * fRadius + bTrapX * fRadius + cTrapX) / xMax * 0.01f;

                            fOrgY = cTableBefore[i, j].y;
                            fOrgX = cTableBefore[i, j].x;
                            // fBendY - y equals x*x*fDiffY*y/xMax, and the next steps subtract
                            // that bend from y. Example: x = y = 50 and fDiffY = -0.0001 give a
                            // bend of -0.125, so y becomes 50.125 before scaling.
                            fBendY = cTableBefore[i, j].x * cTableBefore[i, j].x * fDiffY * cTableBefore[i, j].y / xMax + fOrgY;
                            fBendX = cTableBefore[i, j].y * cTableBefore[i, j].y * fDiffX * cTableBefore[i, j].x / xMax + fOrgX;
                            cTableAfter[i, j].y = (cTableBefore[i, j].y - (fBendY - cTableBefore[i, j].y)) * fScaleY;
                            // The trapezium term scales y by a factor that is linear in x, and the
                            // polar term adds a shear in x. With fTrapY 0.0001, fPolarY 0.01 and x
                            // = 50, y is multiplied by 1.005 and then 0.5 is added. The X lines
                            // mirror this with the axes swapped, and both read uncorrected values
                            // from cTableBefore, so X and Y do not feed into each other.
                            cTableAfter[i, j].y = cTableAfter[i, j].y * (1 + fTrapY * cTableBefore[i, j].x) + fPolarY * cTableBefore[i, j].x;
                            cTableAfter[i, j].x = (cTableBefore[i, j].x - (fBendX - cTableBefore[i, j].x)) * fScaleX;
                            cTableAfter[i, j].x = cTableAfter[i, j].x * (1 + fTrapX * cTableBefore[i, j].y) + fPolarX * cTableBefore[i, j].y;
                        }
                    }
                }
            }

            /*生成校正文件*/
            FileStream fStream = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite);
            // fstreamCount tracks the bytes written before the table, so that the zero padding can
            // bring that part to exactly 2048 bytes.
            int fstreamCount = 0;
            byte[] buf = null;
            structCrtFileHeader fileHeader = new structCrtFileHeader();
            // The length field is 64 plus 56 per entry, stored least significant byte first; with
            // three entries, 232 is written as 232, 0, 0, 0. It is computed from the entry count
            // alone, not from the bytes actually written.
            int fileLen = 64 + 56 * m_adjustList.Count;//2013/10/25
            fileHeader.nFileLength = new byte[4];
            fileHeader.nFileLength[0] = (byte)(fileLen);
            fileHeader.nFileLength[1] = (byte)((fileLen >> 8));
            fileHeader.nFileLength[2] = (byte)((fileLen >> 16));
            fileHeader.nFileLength[3] = (byte)((fileLen >> 24));
            //2013/10/16
            buf = StructToBytes(fileHeader);
            //  写文件头
            fStream.Write(buf, 0, buf.Length);
            fstreamCount = buf.Length;
            structCrtCommonData commonData = new structCrtCommonData();
            // Settings come from the form fields at write time, so the file records the same angle
            // and offsets that are already built into the table.
            commonData.fCalibration_Area = (float)dRegionSize;
            commonData.fMark_Area = (float)dMarkArea;
            commonData.Coordinate_Type = (byte)m_positionStyle;
            commonData.fX_Offset = (float)dX_Offset;
            commonData.fY_Offset = (float)dY_Offset;
            commonData.fRotate_Angle = (float)dSpinAngle;
            commonData.bUse_MultiStage = this.checkBoxX1.Checked;
            commonData.bLockState = m_lockFlag;
            byte[] cByte = null;
            cByte = StructToBytes(commonData);
            //  写文件头
            fStream.Write(cByte, 0, cByte.Length);

            // The settings block is padded with zeros to 64 bytes. If the block is 64 bytes or
            // longer, a message is shown and nothing is padded, but the count still advances by
            // exactly 64.
            if (cByte.Length < 64)
            {
                int Len = 64 - cByte.Length;
                byte[] buffer = new byte[Len];
                for (int i1 = 0; i1 < Len; i1++)
                {
                    buffer[i1] = 0;
                }
                fStream.Write(buffer, 0, buffer.Length);
            }
            else
            {
                MessageBox.Show(OblaTia.DialogResource.OutOfNumber);
            }
            fstreamCount += 64;
            byte[] bytes = null;
            for (int index = 0; index < m_adjustList.Count; ++index)
            {
                // Entries are serialized in list order, first entry first, even though the table
                // was built from the last entry backwards.
                bytes = StructToBytes(m_adjustList[index]);
                fStream.Write(bytes, 0, bytes.Length);
                fstreamCount = fstreamCount + bytes.Length;
                //  写修正参数
            }

            // The zero fill brings the bytes before the table to 2048, so the table always starts
            // at that offset. Those bytes must not exceed 2048, or the array length here is
            // negative and creating the array throws.
            int LengthOr = 2048 - fstreamCount;
            byte[] Orstr = new byte[LengthOr];
            for (int i2 = 0; i2 < LengthOr; i2++)
                Orstr[i2] = 0;
            fStream.Write(Orstr, 0, Orstr.Length);

            // The table is written row by row, with i outer and j inner, 4225 points in all,
            // followed by the same table as text.
            for (i = 0; i < 65; ++i)
            {
                for (j = 0; j < 65; ++j)
                {
                    cTableAfter[i, j].x = (float)cTableAfter[i, j].x;
                    cTableAfter[i, j].y = (float)cTableAfter[i, j].y;
                    byte[] buf1 = null;
                    buf1 = StructToBytes(cTableAfter[i, j]);
                    fStream.Write(buf1, 0, buf1.Length);
                }
            }
            //  写转换后坐标
            fStream.Close();

            writeExcel(cTableAfter);

            return true;

        }
        #endregion
        /// <summary>
        ///  读取10080文件和执行计算函数
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public bool _generateCorrection_new(string strPath)
        {
            // Returns false when the base file is missing or Calibrate rejects an entry; by then
            // the file may already hold the entries merged before that one. An empty entry list
            // writes nothing and returns true.
            int i, j;
            double m = 2;
            structUdmPos[,] cAdjustTablePointBefore;
            // cAdjustTablePointAfter is the combined table and persists across entries, while the
            // per-entry arrays are replaced on each pass.
            structUdmPos[,] cAdjustTablePointAfter = new structUdmPos[65, 65];
            structUdmPos[,] cAdjustTablePointResult = null;
            bool res = false;
            // Every entry starts from the base calibration file, so the rotation and offset that
            // Calibrate applies are applied only once to each stage.
            for (int index = 0; index < m_adjustList.Count; index++)
            {
                if (index == 0)
                {
                    res = ReadCalibrate(strCaliPath, out cAdjustTablePointBefore);
                }
                else
                {
                    res = ReadCalibrate(strCaliPath, out cAdjustTablePointBefore);
                }
                if (!res)
                {
                    return false;
                }
                // Calibrate receives the freshly read table and changes it in place, which is one
                // reason the base file is read again for each entry.
                if (!Calibrate(m_adjustList[index], cAdjustTablePointBefore, out cAdjustTablePointResult))
                {
                    return false;
                }
                // The first entry supplies every cell. Each later entry overwrites only its
                // centered square, so where squares overlap, the later entry in the list wins.
                if (index == 0)
                {
                    for (i = 0; i < 65; ++i)
                    {
                        for (j = 0; j < 65; ++j)
                        {
                            cAdjustTablePointAfter[i, j].x = cAdjustTablePointResult[i, j].x;
                            cAdjustTablePointAfter[i, j].y = cAdjustTablePointResult[i, j].y;
                        }
                    }

                }
                else
                {
                    // halfWidth is the half-width of the box in half-cells, rounded up to an even
                    // number, so (i1+64)/2 lands on whole grid indices. Example: region 128, box
                    // 40 gives m = 1 and halfWidth = 20, which covers indices 22..42. A box wider than
                    // the region is limited to the whole 65x65 table.
                    m = dRegionSize / 128;
                    int halfWidth = (int)Math.Ceiling((m_adjustList[index].m_boxArea / 2) / m);
                    if (halfWidth % 2 != 0)
                    {
                        halfWidth++;
                    }
                    if (halfWidth > 64)
                    {
                        halfWidth = 64;
                    }
                    // i1 and j1 step by 2 from -halfWidth to halfWidth, so (i1 + 64)/2 runs over
                    // consecutive indices around centre 32; with halfWidth 64, that is 0..64.
                    for (int i1 = -halfWidth; i1 <= halfWidth; i1 += 2)
                    {
                        for (int j1 = -halfWidth; j1 <= halfWidth; j1 += 2)
                        {
                            cAdjustTablePointAfter[(i1 + 64) / 2, (j1 + 64) / 2].x = cAdjustTablePointResult[(i1 + 64) / 2, (j1 + 64) / 2].x;
                            cAdjustTablePointAfter[(i1 + 64) / 2, (j1 + 64) / 2].y = cAdjustTablePointResult[(i1 + 64) / 2, (j1 + 64) / 2].y;
                        }
                    }
                }
                // The file is rewritten after each entry so that it holds the table combined so
                // far.
                writeCrt(strPath, cAdjustTablePointAfter);
            }


            return true;
        }

        /// <summary>
        ///  生成Crt文件
        /// </summary>
        /// <param name="strPath"></param>
        ///  <param name="cTableAfter"></param>
        private void writeCrt(string strPath, structUdmPos[,] cTableAfter)
        {
            // Writes the same layout as _generateCorrection2 (length field, settings padded to 64
            // bytes, entries, zero padding to 2048, then the 65x65 table) and then the text dump.
            // Any existing file is deleted first.
            int i, j;
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }

            FileStream fStream = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite);
            int fstreamCount = 0;
            byte[] buf = null;
            structCrtFileHeader fileHeader = new structCrtFileHeader();
            // The header is built from the whole m_adjustList, even when only part of it has been
            // merged into the table so far.
            int fileLen = 64 + 56 * m_adjustList.Count;//2013/10/25
            fileHeader.nFileLength = new byte[4];
            fileHeader.nFileLength[0] = (byte)(fileLen);
            fileHeader.nFileLength[1] = (byte)((fileLen >> 8));
            fileHeader.nFileLength[2] = (byte)((fileLen >> 16));
            fileHeader.nFileLength[3] = (byte)((fileLen >> 24));
            //2013/10/16
            buf = StructToBytes(fileHeader);
            //  写文件头
            fStream.Write(buf, 0, buf.Length);
            fstreamCount = buf.Length;
            structCrtCommonData commonData = new structCrtCommonData();
            commonData.fCalibration_Area = (float)dRegionSize;
            commonData.fMark_Area = (float)dMarkArea;
            commonData.Coordinate_Type = (byte)m_positionStyle;
            commonData.fX_Offset = (float)dX_Offset;
            commonData.fY_Offset = (float)dY_Offset;
            commonData.fRotate_Angle = (float)dSpinAngle;
            commonData.bUse_MultiStage = this.checkBoxX1.Checked;
            commonData.bLockState = m_lockFlag;
            byte[] cByte = null;
            cByte = StructToBytes(commonData);
            //  写文件头
            fStream.Write(cByte, 0, cByte.Length);

            if (cByte.Length < 64)
            {
                int Len = 64 - cByte.Length;
                byte[] buffer = new byte[Len];
                for (int i1 = 0; i1 < Len; i1++)
                {
                    buffer[i1] = 0;
                }
                fStream.Write(buffer, 0, buffer.Length);
            }
            else
            {
                MessageBox.Show(OblaTia.DialogResource.OutOfNumber);
            }
            fstreamCount += 64;
            byte[] bytes = null;
            for (int index = 0; index < m_adjustList.Count; ++index)
            {
                bytes = StructToBytes(m_adjustList[index]);
                fStream.Write(bytes, 0, bytes.Length);
                fstreamCount = fstreamCount + bytes.Length;
                //  写修正参数
            }

            // As in _generateCorrection2, the bytes before the table must total at most 2048 for
            // this length to be non-negative.
            int LengthOr = 2048 - fstreamCount;
            byte[] Orstr = new byte[LengthOr];
            for (int i2 = 0; i2 < LengthOr; i2++)
                Orstr[i2] = 0;
            fStream.Write(Orstr, 0, Orstr.Length);

            for (i = 0; i < 65; ++i)
            {
                for (j = 0; j < 65; ++j)
                {
                    cTableAfter[i, j].x = (float)cTableAfter[i, j].x;
                    cTableAfter[i, j].y = (float)cTableAfter[i, j].y;
                    byte[] buf1 = null;
                    buf1 = StructToBytes(cTableAfter[i, j]);
                    fStream.Write(buf1, 0, buf1.Length);
                }
            }
            //  写转换后坐标
            fStream.Close();

            writeExcel(cTableAfter);

        }

        /// <summary>
        /// 读取校正文件
        /// </summary>
        /// <param name="strCaliPath">校正文件路径</param>
        /// <param name="cTabl">返回校正文件</param>
        /// <returns></returns>
        private bool ReadCalibrate(string strCaliPath, out structUdmPos[,] cTabl)
        {
            // The out array is created before the existence check, so the caller gets a zeroed
            // 65x65 table even on failure. A file of any length other than the two known sizes
            // still returns true with all points zero.
            cTabl = new structUdmPos[65, 65];
            if (File.Exists(strCaliPath))
            {
                byte[] btBuffer = File.ReadAllBytes(strCaliPath);
                if (btBuffer.Length == 67600)
                {
                    BytesToStruct_Old(strCaliPath, ref cTabl);
                }
                else if (btBuffer.Length == 69648)
                {
                    BytesToStruct(strCaliPath, ref cTabl);
                }
                return true;
            }
            else
            {
                MessageBox.Show(OblaTia.DialogResource._25);
                return false;
            }
        }

        /// <summary>
        ///第一小窗口校正算法（与图像校正结合的算法）
        /// </summary>
        /// <param name="m_adjust">修改参数</param>  
        /// <param name="cTablBefore">校正前参数</param> 
        /// <param name="cTableAfter">校正后参数</param> 
        /// <returns></returns>
        private bool Calibrate(AdjustParameterStruct m_adjust, structUdmPos[,] cTablBefore, out structUdmPos[,] cTableAfter)
        {
            float fScaleX, fScaleY, fBoxArea;
            float fPolarX, fTrapX, fPolarY, fTrapY;
            float fDiffX, fDiffY, fOrgX, fOrgY, fBendX, fBendY;
            cTableAfter = new structUdmPos[65, 65];
            // Rotation and offset match _generateCorrection2 and are written back into
            // cTablBefore. Arrays are reference types, so the caller's table changes too.
            float fSpinAngle = (float)(dSpinAngle / 180 * Math.PI);
            float fX_Offset = (float)dX_Offset;
            float fY_Offset = (float)dY_Offset;
            float fCa = (float)Math.Cos(fSpinAngle);
            float fSa = (float)Math.Sin(fSpinAngle);
            float fNa = (float)-Math.Sin(fSpinAngle);
            float fDa = (float)Math.Cos(fSpinAngle);
            for (int i = 0; i < 65; ++i)
            {
                for (int j = 0; j < 65; ++j)
                {
                    cTableAfter[i, j].x = cTablBefore[i, j].x * fCa + cTablBefore[i, j].y * fNa;
                    cTableAfter[i, j].y = cTablBefore[i, j].x * fSa + cTablBefore[i, j].y * fDa;
                    cTablBefore[i, j].x = cTableAfter[i, j].x + fX_Offset;
                    cTablBefore[i, j].y = cTableAfter[i, j].y + fY_Offset;
                }
            }

            // No neighbouring box is checked here, since no ring is fitted between entries; only
            // zero scales or a zero box are rejected.
            fBoxArea = m_adjust.m_boxArea;
            //计算合适的面积
            if (m_adjust.m_ScalsX == 0 || m_adjust.m_ScalsY == 0 || fBoxArea == 0)
            {
                MessageBox.Show(OblaTia.DialogResource._65);
                return false;
            }
            //  各修正量的二次曲线系数 (a*r*r + b*r + c)
            float aPScaleX = 0.0f;
            float bPScaleX = 0.0f;
            float cPScaleX = m_adjust.m_ScalsX * m_adjust.m_PositiveScaleX;
            float aNScaleX = 0.0f;
            float bNScaleX = 0.0f;
            float cNScaleX = m_adjust.m_ScalsX * m_adjust.m_NegativeScaleX;
            float aPolarX = 0.0f;
            float bPolarX = 0.0f;
            float cPolarX = m_adjust.m_polarX;
            float aTrapX = 0.0f;
            float bTrapX = 0.0f;
            float cTrapX = m_adjust.m_trapeziumX;
            float aPScaleY = 0.0f;
            float bPScaleY = 0.0f;
            float cPScaleY = m_adjust.m_ScalsY * m_adjust.m_PositiveScaleY;
            float aNScaleY = 0.0f;
            float bNScaleY = 0.0f;
            float cNScaleY = m_adjust.m_ScalsY * m_adjust.m_NegativeScaleY;
            float aPolarY = 0.0f;
            float bPolarY = 0.0f;
            float cPolarY = m_adjust.m_polarY;
            float aTrapY = 0.0f;
            float bTrapY = 0.0f;
            float cTrapY = m_adjust.m_trapeziumY;
            float aPConcaveX = 0.0f;
            float bPConcaveX = 0.0f;
            float cPConcaveX = m_adjust.m_ConcaveX;
            float aNConcaveX = 0.0f;
            float bNConcaveX = 0.0f;
            float cNConcaveX = m_adjust.m_ConcaveX;
            float aPConcaveY = 0.0f;
            float bPConcaveY = 0.0f;
            float cPConcaveY = m_adjust.m_ConcaveY;
            float aNConcaveY = 0.0f;
            float bNConcaveY = 0.0f;
            float cNConcaveY = m_adjust.m_ConcaveY;
            // Half = -1 makes the skip test false for every cell, because an absolute value is
            // never below zero, so all 4225 points are corrected. With a = b = 0, every curve is
            // its constant c, so fRadius has no effect on the result.
            int Half = -1;
            float xMax = 100.0f;
            float fRadius = fBoxArea / 2;
            for (int i = 0; i < 65; ++i)
            {
                for (int j = 0; j < 65; ++j)
                {
                    if (Math.Abs(i - 32) <= Half && Math.Abs(j - 32) <= Half)
                    {

                    }
                    else
                    {
                        // Sides are chosen by grid index as in _generateCorrection2: an index
                        // below 32 takes the N values.
                        if (j < 32)
                        {
                            fDiffY = -(aNConcaveY * fRadius * fRadius + bNConcaveY * fRadius + cNConcaveY) / (xMax * xMax);
                            fScaleY = aNScaleY * fRadius * fRadius + bNScaleY * fRadius + cNScaleY;
                        }
                        else
                        {
                            fDiffY = -(aPConcaveY * fRadius * fRadius + bPConcaveY * fRadius + cPConcaveY) / (xMax * xMax);
                            fScaleY = aPScaleY * fRadius * fRadius + bPScaleY * fRadius + cPScaleY;
                        }
                        if (i < 32)
                        {
                            fDiffX = -(aNConcaveX * fRadius * fRadius + bNConcaveX * fRadius + cNConcaveX) / (xMax * xMax);
                            fScaleX = aNScaleX * fRadius * fRadius + bNScaleX * fRadius + cNScaleX;
                        }
                        else
                        {
                            fDiffX = -(aPConcaveX * fRadius * fRadius + bPConcaveX * fRadius + cPConcaveX) / (xMax * xMax);
                            fScaleX = aPScaleX * fRadius * fRadius + bPScaleX * fRadius + cPScaleX;
                        }
                        fPolarY = (aPolarY * fRadius * fRadius + bPolarY * fRadius + cPolarY) / xMax;
                        fTrapY = (aTrapY * fRadius * fRadius + bTrapY * fRadius + cTrapY) / xMax * 0.01f;

                        fPolarX = (aPolarX * fRadius * fRadius + bPolarX * fRadius + cPolarX) / xMax;
                        fTrapX = (aTrapX * fRadius * fRadius + bTrapX * fRadius + cTrapX) / xMax * 0.01f;

                        fOrgY = cTablBefore[i, j].y;
                        fOrgX = cTablBefore[i, j].x;
                        fBendY = cTablBefore[i, j].x * cTablBefore[i, j].x * fDiffY * cTablBefore[i, j].y / xMax + fOrgY;
                        fBendX = cTablBefore[i, j].y * cTablBefore[i, j].y * fDiffX * cTablBefore[i, j].x / xMax + fOrgX;
                        // These are the same bend, scale, trapezium and polar steps as in
                        // _generateCorrection2, all reading the uncorrected point.
                        cTableAfter[i, j].y = (cTablBefore[i, j].y - (fBendY - cTablBefore[i, j].y)) * fScaleY;
                        cTableAfter[i, j].y = cTableAfter[i, j].y * (1 + fTrapY * cTablBefore[i, j].x) + fPolarY * cTablBefore[i, j].x;
                        cTableAfter[i, j].x = (cTablBefore[i, j].x - (fBendX - cTablBefore[i, j].x)) * fScaleX;
                        cTableAfter[i, j].x = cTableAfter[i, j].x * (1 + fTrapX * cTablBefore[i, j].y) + fPolarX * cTablBefore[i, j].y;
                    }
                }
            }

            return true;

        }
        /// <summary>
        /// 角度销售坐标处理函数
        /// </summary>
        /// <param name="point">处理点</param> 
        /// <returns>处理后结果</returns>
        private structUdmPos changeCoordinate(structUdmPos point)
        {
            // The result starts as a default struct, so a mode outside 0..7 returns x and y as
            // zero. Modes 4 to 7 swap the axes; for example, mode 5 turns (3, 4) into (4, -3).
            structUdmPos tmpPoint = new structUdmPos();
            switch (Select_CoordinateMode())
            {
                case 0: tmpPoint.x = point.x; tmpPoint.y = point.y; break;//左，上

                case 1: tmpPoint.x = point.x; tmpPoint.y = -point.y; break;//左，下

                case 2: tmpPoint.x = -point.x; tmpPoint.y = point.y; break;//右，上

                case 3: tmpPoint.x = -point.x; tmpPoint.y = -point.y; break;//右，下

                case 4: tmpPoint.x = point.y; tmpPoint.y = point.x; break;//上，左

                case 5: tmpPoint.x = point.y; tmpPoint.y = -point.x; break;//上，右

                case 6: tmpPoint.x = -point.y; tmpPoint.y = point.x; break;//下，左

                case 7: tmpPoint.x = -point.y; tmpPoint.y = -point.x; break;//下，右
            }
            return tmpPoint;
        }

        /// <summary>
        /// Writes each point on its own line as x and y, each followed by a tab, with i outer and j
        /// inner, 4225 lines in all. The output is tab-separated text despite the .xls name, and
        /// the numbers use the current culture's format.
        /// </summary>
        private void writeExcel(structUdmPos[,] cTable)
        {
            // The relative name resolves against the process's current directory, not the
            // application folder. The file is deleted first so that FileMode.Append starts from an
            // empty file.
            string path = "adjustExcel.xls";
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            FileStream fileStream = new FileStream(path, FileMode.Append);
            StreamWriter excel = new StreamWriter(fileStream);
            for (int i = 0; i < 65; i++)
            {
                for (int j = 0; j < 65; j++)
                {
                    string tempX = cTable[i, j].x.ToString();
                    string tempY = cTable[i, j].y.ToString();
                    excel.Write(tempX + '\t');
                    excel.Write(tempY + '\t');
                    excel.Write("\n");
                    // Flushing after each point pushes every line to the stream as soon as it is
                    // written.
                    excel.Flush();
                }
            }
            excel.Close();
            fileStream.Close();
        }
        //2014/3/25  打开内装的校正参数配盘
        private void Open_Carlibate_Xml()
        {
            // Reads the settings from AdjustForm.json in the application base directory; if the
            // file is absent, nothing changes.
            string m_strReadPath = AppDomain.CurrentDomain.BaseDirectory + "AdjustForm.json";
            if (File.Exists(m_strReadPath))
            {
                string AdjustJson = null;
                // File.Exists was checked above, so OpenOrCreate opens the existing file here.
                using (System.IO.FileStream fs = System.IO.File.Open(m_strReadPath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                    {
                        AdjustJson = sr.ReadToEnd();
                    }
                }
                AdjustFormData readData = null;
                if (AdjustJson != null)
                {
                    // Values are first shown in the form controls, and the double fields are then
                    // parsed back from those texts, so the fields hold exactly what the controls
                    // display.
                    readData = JsonConvert.DeserializeObject<AdjustFormData>(AdjustJson);
                    comboBoxEx_RegionSize.SelectedIndex = readData.m_adjustArea;
                    this.textBoxX_MarkSpace.Text = readData.m_markArea.ToString();
                    this.m_positionStyle = (AdjustSetForm.PositionEnum)readData.m_positionIndex;
                    // ChangeDisplayPosition receives the new m_positionStyle, so the style must be
                    // assigned before this call.
                    ChangeDisplayPosition(m_positionStyle);
                    this.textBoxX_RotateAngle.Text = readData.m_rotateAngle.ToString();
                    this.textBoxX_OffsetX.Text = readData.m_offsetX.ToString();
                    this.textBoxX_OffsetY.Text = readData.m_offsetY.ToString();
                    nCalibrationAreaIndex = readData.m_adjustArea;
                    // With no selected index, dRegionSize keeps its previous value; otherwise it
                    // is parsed from the combo box text, which must be numeric or Double.Parse
                    // throws.
                    if (comboBoxEx_RegionSize.SelectedIndex != -1)
                    {
                        dRegionSize = Double.Parse(comboBoxEx_RegionSize.Text.ToString());
                    }
                    dMarkArea = Double.Parse(this.textBoxX_MarkSpace.Text.ToString());
                    dSpinAngle = Double.Parse(this.textBoxX_RotateAngle.Text.ToString());
                    dX_Offset = Double.Parse(this.textBoxX_OffsetX.Text.ToString());
                    dY_Offset = Double.Parse(this.textBoxX_OffsetY.Text.ToString());
                    // The entry list is replaced by the deserialized one, which the generators
                    // later validate and write out.
                    m_adjustList = readData.adjustList;
                }
            }
        }
    }
}
