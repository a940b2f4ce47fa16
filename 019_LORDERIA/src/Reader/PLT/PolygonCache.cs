using System;
using System.Collections;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.PLT
{
    /// <summary>
    /// Holds visible and hidden polylines along with a list of count snapshots taken by SetPoly.
    /// </summary>
    public class PolygonCache
    {
        private ArrayList polygons;
        private ArrayList polyObjList;
        private ArrayList polyObjListInv;

        /// <summary>
        /// Gets or sets the ArrayList with the list of Visiblepolylines 
        /// </summary>
        public ArrayList VisiblePolyLines
        {
            get
            {
                return polyObjList;
            }
            set
            {
                polyObjList = value;
            }
        }
        /// <summary>
        /// Gets or sets the invisible list
        /// </summary>
        public ArrayList InvisiblePolylines
        {
            get
            {
                return polyObjListInv;
            }
            set
            {
                polyObjListInv = value;
            }
        }

        /// <summary>
        /// This function will initialize the visible and invisible polylines
        /// </summary>
        public PolygonCache()
        {
            polygons = new ArrayList();
            polyObjList = new ArrayList();
            polyObjListInv = new ArrayList();
        }
        /// <summary>
        /// This function will collect all the PolyLines as Visible Polylines
        /// </summary>
        /// <param name="obj"></param>
        public void AddVisiblePolyLine(LORDERIAEntity obj)
        {
            polyObjList.Add(obj);
        }
        /// <summary>
        /// This method will add the Polylines to an invisible objects list
        /// </summary>
        /// <param name="obj"></param>
        public void AddInvisiblePolyline(LORDERIAEntity obj)
        {
            polyObjListInv.Add(obj);
        }
        /// <summary>
        /// This method will add the current counts of visible and invisible PolyLines to the polygons list 
        /// </summary>
        public void SetPoly()
        {
            // Every record is two entries, the visible count and then the hidden count, taken at
            // the time of the call. RecordsCount depends on this pairing.
            polygons.Add(polyObjList.Count);
            polygons.Add(polyObjListInv.Count);
        }
        /// <summary>
        /// Gets the Enumerator that holds all the polygons 
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // Enumerates the raw counts two at a time per record, not the polylines.
            return polygons.GetEnumerator();
        }
        /// <summary>
        /// This function clears up all the List having the Visible and Invisible polylines
        /// </summary>
        public void Clear()
        {
            polygons.Clear();
            polyObjList.Clear();
            polyObjListInv.Clear();
        }
        /// <summary>
        /// This method return the Number of records present in the polygons list
        /// </summary>
        /// <returns></returns>
        public int RecordsCount()
        {
            // Each record has two entries, so the count is halved.
            return polygons.Count / 2;
        }
    }
}
