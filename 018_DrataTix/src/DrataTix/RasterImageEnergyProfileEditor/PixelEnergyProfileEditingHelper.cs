/*
 * Static helpers for gray-level energy profiles. ConvertEnergyProfileToPoints samples a chain of
 * cubic Bézier segments into a polyline, simplifies it, then reads a value for each of 256 gray
 * levels by linear interpolation, optionally zeroing levels missing from a given array.
 * TryParseNonSelectedRegions turns text such as "3,10-20" into a flat array of inclusive start/end
 * pairs.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Algorithms;
using Lorderia.Framework.Shapes;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    class PixelEnergyProfileEditingHelper
    {
        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private PixelEnergyProfileEditingHelper()
        {
        }

        /// <summary>
        /// Linear scan from the end; gives the same answer as ContainsValue, which scans from the
        /// start.
        /// </summary>
        private static bool ArrayContainsValue(int[] grayLevels, int value)
        {
            for (int i = grayLevels.Length - 1; i >= 0; i--)
            {
                if (grayLevels[i] == value)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool ContainsValue(int[] array, int value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == value)
                {
                    return true;
                }
            }
            return false;
        }

        public static float[] ConvertEnergyProfileToPoints(IList<LorderiaPoint> energyProfile)
        {
            return
                ConvertEnergyProfileToPoints(energyProfile, null);
        }

        /// <summary>
        /// A null usedGrayLevels keeps every interpolated level; otherwise levels not in it are
        /// written as 0.
        /// </summary>
        public static float[] ConvertEnergyProfileToPoints(IList<LorderiaPoint> energyProfile, int[] usedGrayLevels)
        {
            List<LorderiaPoint> list = new List<LorderiaPoint>();
            // Points are grouped as P0, M, N, P1 with a step of three, so each segment's last
            // point starts the next: 7 points give segments 0-3 and 3-6, 6 points give only 0-3.
            // Fewer than four points give no samples and an all-zero result.
            for (int i = 0; i < energyProfile.Count; i += 3)
            {
                // This stops when fewer than four points remain, so i+3 is always inside the list.
                if (energyProfile.Count < i + 4)
                    break;
                LorderiaPoint P0 = energyProfile[i];
                LorderiaPoint M = energyProfile[i + 1];
                LorderiaPoint N = energyProfile[i + 2];
                LorderiaPoint P1 = energyProfile[i + 3];
                // t runs over the integers 0 to 10 and steps is t times 0.1 rather than a running
                // sum, giving 11 samples at 0.0 to 1.0; the end samples equal P0 and P1, so joined
                // segments repeat their shared point.
                for (float t = 0; t <= 10; t++)
                {
                    float steps = t * 0.10f;

                    LorderiaPoint point = new LorderiaPoint()
                    {
                        // Parametric forumla for cubic b√©zier
                        X = (P0.X) * (1 - steps) * (1 - steps) * (1 - steps) +
                    (M.X) * (1 - steps) * (1 - steps) * (steps) * 3 + (N.X) *
                        (1 - steps) * (steps) * (steps) * 3 + (P1.X) *
                        (steps) * (steps) * (steps),

                        Y = (P0.Y) * (1 - steps) * (1 - steps) * (1 - steps) +
                    (M.Y) * (1 - steps) * (1 - steps) * (steps) * 3 + (N.Y) *
                        (1 - steps) * (steps) * (steps) * 3 + (P1.Y) *
                        (steps) * (steps) * (steps)
                    };
                    list.Add(point);
                }
            }
            PolylineSimplifier.SimplifyPolyline(list, 0.01f);
            // [0, 255]
            const float loopStep = 1f / 255;
            // One slot per gray level 0..255; a level whose x no sampled segment spans stays 0.
            float[] numArray = new float[256];

            int currIndex = 0;
            int lastIndex = 0;
            // x steps by 1/255 over [0, 1]; the slot is recomputed as round(x * 255) each pass, so
            // float drift in x does not shift it.
            for (float x = 0; x <= 1; x += loopStep)
            {
                currIndex = (int)Math.Round(x * 255);
                // x only grows, so the search restarts at the segment last used instead of at 0.
                for (int k = lastIndex; k < list.Count - 1; k++)
                {
                    // k stops before the last index, so k+1 is always inside the list.
                    if (list[k].X <= x && list[k + 1].X >= x)
                    {
                        lastIndex = k;

                        // These are the bracketing segment's ends; the value is linear
                        // interpolation clamped to 0, e.g. for (0.2, 0.4)-(0.4, 0.8) and x = 0.3:
                        // (0.4 * 0.1) / 0.2 + 0.4 = 0.6.
                        float x1 = list[k].X;
                        float y1 = list[k].Y;
                        float x2 = list[k + 1].X;
                        float y2 = list[k + 1].Y;
                        if (usedGrayLevels != null)
                        {
                            // currIndex is the gray level of the current x.
                            if (ArrayContainsValue(usedGrayLevels, currIndex))
                            {
                                numArray[currIndex++] = Math.Max((float)(((y2 - y1) * (x - x1)) / (x2 - x1) + y1),0);
                            }
                            else
                            {
                                numArray[currIndex++] = 0;
                            }
                        }
                        else
                        {
                            numArray[currIndex++] = Math.Max((float)(((y2 - y1) * (x - x1)) / (x2 - x1) + y1), 0);
                        }
                        break;
                    }
                }
            }
            return numArray;
        }

        /// <summary>
        /// Each comma-separated part is one level "n" or an inclusive range "a-b", with all numbers
        /// in 0..255 and a &lt;= b; anything else returns false with the output null. Null or empty
        /// input returns true with a null array.
        /// </summary>
        public static bool TryParseNonSelectedRegions(string nonSelectingRegions, out int[] nonMarkingIndexes)
        {
            nonMarkingIndexes = null;
            List<int> list = new List<int>();
            if (!string.IsNullOrEmpty(nonSelectingRegions))
            {
                string[] strArray = nonSelectingRegions.Split(',');
                if (strArray != null)
                {
                    // Parts are read last to first and each adds max then min; the final Reverse
                    // restores input order as min,max pairs, e.g. "3,10-20" collects 20,10,3,3 and
                    // becomes 3,3,10,20.
                    for (int i = strArray.Length - 1; i >= 0; i--)
                    {
                        // int.TryParse accepts surrounding spaces, so "10 - 20" still parses; a
                        // leading minus yields an empty first piece, which fails.
                        string[] strArray2 = strArray[i].Split('-');
                        int number = -1;
                        int max = -1;
                        // A single number becomes the one-level range n,n.
                        if (strArray2.Length == 1)
                        {
                            if (!int.TryParse(strArray2[0], out number))
                            {
                                return false;
                            }
                            max = number;
                        }
                        else if (strArray2.Length == 2)
                        {
                            if ((!int.TryParse(strArray2[0], out number) || !int.TryParse(strArray2[1], out max)))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                        if (number >= 0 && max >= 0 && number <= 255 && max <= 255 && number <= max)
                        {
                            list.Add(max);
                            list.Add(number);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                list.Reverse();
                nonMarkingIndexes = list.ToArray();
            }
            return true;
        }
    }
}
