using System;
using Lorderia.Framework.Shapes;
namespace DrataTix
{
   /// <summary>
   /// Snapshot of an arc's geometry; [Serializable] lets the snapshot be stored by a
   /// BinaryFormatter-style serializer, which requires LorderiaPoint fields to be serializable too.
   /// </summary>
   [Serializable]
    public class HM_Property_clockWiseArc2D
    {
         float CenterX;
         float CenterY;
         float CenterZ;

          double radius;

         double sweepAngle;

         double StartAngle;

        LorderiaPoint centerPoint1 = new LorderiaPoint();
        LorderiaPoint majorAxisEndPt1 = new LorderiaPoint();
       /// <summary>
       /// Copies values only; the snapshot keeps no reference to the shape.
       /// </summary>
       public HM_Property_clockWiseArc2D(HM_clockwiseArc2D theShape)
       {
           CenterX = theShape.CenterX;
           CenterY = theShape.CenterY;
           CenterZ = theShape.CenterZ;
           

          
           radius = theShape.Radius;
           sweepAngle = theShape.SweepAngle;
           StartAngle = theShape.StartAngle;
        
       }

       public void RestoreParam(HM_clockwiseArc2D theShape)
       {
           theShape.CenterX = CenterX;
           theShape.CenterY = CenterY;
           theShape.CenterZ = CenterZ;

           theShape.Radius = radius;
           // Sweep and start angles are held as double here but narrowed to float on restore.
           theShape.SweepAngle = (float)sweepAngle;
           theShape.StartAngle = (float)StartAngle;
       }

    }
}
