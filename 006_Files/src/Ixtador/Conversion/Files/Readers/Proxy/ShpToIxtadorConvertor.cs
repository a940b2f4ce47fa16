/*
 * Turns a list of point lists into one framework shape. Two or more lists yield a multipoint
 * holding one new factory polyline per list, in list order, with a multipoint manipulator
 * attached. A single list yields one polyline of its points.
 */
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;

using System;
using System.Collections.Generic;

namespace Ixtador.Conversion.Files.Readers.Proxy
{
   /// <summary>
   /// SHP to Framework object convertor
   /// </summary>
   public class ShpToIxtadorConvertor
   {
      #region methods
      /// <summary>
      /// Convert a SHP object to Framework object
      /// </summary>
      /// <param name="shpImageList">Shp image list</param>
      /// <returns>The converted <see cref="IxtadorShape"/></returns>
      public static IxtadorShape ConvertShpObjectToIxtadorShape ( IList<List<IxtadorPoint>> shpImageList )
      {
         IxtadorPolyline polyline = null;
         IxtadorMultiPoint multiPoint = null;
         // For example, three point lists give a multipoint with three polylines.
         if ( shpImageList.Count > 1 )
         {
            bool isSolid = true;
            multiPoint = ( IxtadorMultiPoint ) ShapeFactory.CreateShape ( IxtadorShapeType.MultiPoint );
            foreach (var item in shpImageList )
            {
            polyline = ( IxtadorPolyline ) ShapeFactory.CreateShape ( IxtadorShapeType.Polyline );
               int count = item.Count;
               for ( int i = 0 ; i < count ; ++i )
               {
                  polyline.AddPoint ( item [ i ] );
               }
               multiPoint.AddShape ( polyline );
               isSolid = false;
            }
            // Each loop pass clears isSolid, and the loop runs here, so the manipulator is set.
            if ( !isSolid )
            {
               multiPoint.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorMultiPointManipulator);
            }
            return multiPoint;
         }
         else
         {
            polyline = ( IxtadorPolyline ) ShapeFactory.CreateShape ( IxtadorShapeType.Polyline );
            // Only the first list is read, so input needs at least one list.
            int count = shpImageList [ 0 ].Count;
            for ( int i = 0 ; i < count ; ++i )
            {
               polyline.AddPoint ( shpImageList [ 0 ] [ i ] );
            }
         }

         return polyline;
      }
      #endregion methods
   }
}
