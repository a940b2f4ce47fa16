/*
 * Holds a point shape's mark time and a deep copy of its vertices, and writes them back into a
 * shape on request. Delay time is not captured, so a restore leaves the shape's delay unchanged.
 */
using System;
using System.Collections.Generic;

namespace DrataTix
{
    [Serializable]
   public class HM_Property_Point2D
   {
       private float MarkTime;
       private List<Lorderia.Framework.Shapes.LorderiaPoint> Vertices = new List<Lorderia.Framework.Shapes.LorderiaPoint>();
      
      /// <summary>
      /// Copies each vertex into a new LorderiaPoint so the snapshot shares no point objects with the
      /// shape.
      /// </summary>
      public HM_Property_Point2D(HM_Point2D theShape)
      {
         MarkTime = theShape.MarkTime;
         Vertices = new List<Lorderia.Framework.Shapes.LorderiaPoint>(theShape.Vertices.Count);
         foreach (Lorderia.Framework.Shapes.LorderiaPoint vertice in theShape.Vertices)
         {
             Vertices.Add(new Lorderia.Framework.Shapes.LorderiaPoint(vertice.X, vertice.Y));
         }
      }

      /// <summary>
      /// Builds a new list of new points on every call, so one snapshot can be restored several
      /// times and the shape never shares point objects with it.
      /// </summary>
      public void RestoreParam(HM_Point2D theShape)
      {
          theShape.MarkTime = MarkTime;
          theShape.Vertices = new List<Lorderia.Framework.Shapes.LorderiaPoint>(Vertices.Count);
          foreach (Lorderia.Framework.Shapes.LorderiaPoint vertice in Vertices)
          {
              theShape.Vertices.Add(new Lorderia.Framework.Shapes.LorderiaPoint(vertice.X, vertice.Y));
          }
      }

    }
}
