/*
 * Cleans up polylines held as point lists. DeleteSamePolyline drops any later polyline that
 * matches an earlier one point by point within a tolerance, and passes each kept one through
 * deleteOverlaps to remove repeated segments. ClosePolyline appends the start point to polylines
 * whose ends almost meet. LineSegment compares segments with its own static tolerance, which
 * DeleteSamePolyline overwrites with ProcessPolyline.error on every call; deleteOverlaps called
 * directly uses whatever value LineSegment.error holds at that moment.
 */
using Lorderia.Framework.Shapes;
using System;
using System.Collections.Generic;

namespace DrataTix
{
  public class ProcessPolyline
  {
      /// <summary>
      /// Per-axis tolerance for treating coordinates as equal, and the upper limit on the end gap
      /// in ClosePolyline; it is static, so a change affects every caller.
      /// </summary>
      public static float error =0.001f;
      /// <summary>
      /// Returns a new outer list, or an empty one for null or empty input. Kept polylines stay in
      /// their input order. The match is order-sensitive, so a polyline traced in reverse is not a
      /// duplicate.
      /// </summary>
      public static List<List<LorderiaPoint>> DeleteSamePolyline(List<List<LorderiaPoint>> allList)
      {
          List<List<LorderiaPoint>> rslt = new List<List<LorderiaPoint>>();
          // Keeps the segment tolerance used by deleteOverlaps in step with this class's
          // tolerance.
          LineSegment.error = ProcessPolyline.error;
          if (allList == null || allList.Count == 0) { return rslt; }

          //标记是否已经被删除
          List<bool> tags = new List<bool>();
          for (int i = 0; i < allList.Count; i ++ ) { tags.Add(false);}

          for (int i = 0; i < allList.Count; i++)
          {
              List<LorderiaPoint> ts1 = allList[i];
              if (tags[i]) { continue; }
              List<LorderiaPoint> res = deleteOverlaps(ts1);
              rslt.Add(res);
              tags[i] = true;               
              for (int j = i + 1; j < allList.Count; j++)
              {
                  if (tags[j])   { continue;   }
                  List<LorderiaPoint> ts2 = allList[j];
                  bool same = true;
                  // Point counts must be equal and every pair of points must agree within error on
                  // X and Y. With error 0.001, (0,0)-(1,0) matches (0.0005,0)-(1,0), but not
                  // (0.002,0)-(1,0).
                  if (ts1.Count == ts2.Count)
                  {

                      for (int k = 0; k < ts1.Count; k++)
                      {
                          float x = Math.Abs(ts2[k].X - ts1[k].X);
                          float y = Math.Abs(ts2[k].Y - ts1[k].Y);
                          if (x > ProcessPolyline.error || y > ProcessPolyline.error)
                          {
                              same = false;
                              break;
                          }                         
                      } 
                  }
                  else { same = false; }
                  if(same)
                  {
                      tags[j] = true;
                      // Every later duplicate is marked, so all copies after the first are dropped.
                      continue;
                  }
              }              
          }           
          return rslt;
      }
      
      /// <summary>
      /// Edits the lists in place; lists with 0 or 1 points are left untouched.
      /// </summary>
      public static void ClosePolyline(ref List<List<LorderiaPoint>>  allList)
      {
          for (int i = 0; i < allList.Count;i ++ )
          {
              List<LorderiaPoint> ts1 =  allList[i];
              if (ts1.Count > 1)
              {
                  LorderiaPoint s1 = ts1[0];
                  LorderiaPoint e1 = ts1[ts1.Count - 1];
                  float x = s1.X - e1.X;
                  float y = s1.Y - e1.Y;
                  float dist = (float)Math.Sqrt(x * x + y * y);
                  // Only gaps strictly between 0.0001 and error are closed. With error 0.001, a
                  // gap of 0.0005 gets the start point appended, while a gap of 0 or of 0.01 is
                  // left alone.
                  if (dist > 0.0001 && dist < ProcessPolyline.error)
                  {
                      LorderiaPoint add1 = new LorderiaPoint(s1.X, s1.Y);
                      ts1.Add(add1);
                  }
                  allList[i] = ts1;
              }       
          }
      }

     /// <summary>
     /// Splits the points into consecutive segments and keeps the first of each group of matching
     /// segments. It then rebuilds the points from each kept start plus the last kept end. Input
     /// with fewer than 2 points is returned as the same list, not a copy.
     /// </summary>
     public static List<LorderiaPoint> deleteOverlaps(List<LorderiaPoint> polyList)
     {
         List<LorderiaPoint> rslt = new List<LorderiaPoint>();
         if (polyList.Count < 2) return polyList;         
         List<LineSegment> vlSl = new List<LineSegment>();
         List<bool> vbL = new List<bool>(); 
         for (int i = 0; i < polyList.Count - 1; i++)
        {
            vlSl.Add(new LineSegment(polyList[i], polyList[i + 1]));
            vbL.Add(false);
        }  
       List<LineSegment> resList = new List<LineSegment>();
         for (int i = 0; i < vlSl.Count;i ++)
         {
             LineSegment line1 = vlSl[i];
             if (vbL[i])
             {continue;}
             resList.Add(line1);
             for (int j = i + 1; j < vlSl.Count;j ++)
             {
                  if (vbL[j]) { continue; }
                  LineSegment line2 = vlSl[j];
                  // Same is direction-sensitive, so a segment that repeats an earlier one in
                  // reverse is kept.
                  if (line2.Same(line1))
                 {
                     vbL[j] = true;
                 }
             }
         }
        // Example: A,B,A,B gives the segments AB, BA, AB. The third matches the first and is
        // dropped, leaving AB and BA, which rebuild to A,B,A.
        for (int i = 0; i < resList.Count; i++)   {
            rslt.Add(resList[i].Start);
        }
        rslt.Add(resList[resList.Count - 1].End);   
         return rslt;
     }

  }

  public class LineSegment
  {   
      /// <summary>
      /// Shared by all segments; DeleteSamePolyline sets it before comparing.
      /// </summary>
      public static float error = 0.001f;
      private LorderiaPoint m_Start;
      private LorderiaPoint m_End;
      public LorderiaPoint Start{
          get { return m_Start; }
          set { m_Start = value; }
      }
      public LorderiaPoint End
      {
          get { return m_End;}
          set { m_End = value;}
      }

      public LineSegment(LorderiaPoint s , LorderiaPoint e)
      {
          Start = s;
          End = e;
      }
      /// <summary>
      /// True only when start matches start and end matches end, each within error on X and then on
      /// Y. Swapped endpoints do not count as the same.
      /// </summary>
      public bool Same(LineSegment line)
      {
          float x1 = Math.Abs(Start.X - line.Start.X);
          float x2 = Math.Abs(End.X - line.End.X);
          if (x1 > error || x2 > error)
          { return false; }
          float y1 = Math.Abs(Start.Y - line.Start.Y);
          float y2 = Math.Abs(End.Y - line.End.Y);
          if (y1 > error || y2 > error)
          { return false; }
          return true;
      }
  }
}
