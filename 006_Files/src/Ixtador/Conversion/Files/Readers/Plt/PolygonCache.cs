/*
 * Collects visible and invisible polylines in two lists. Each SetPoly call appends the current
 * count of each list to a flat list of integers. Enumerating the cache yields these counts as
 * visible, invisible pairs. Clear empties all three lists together.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Plt
{
    internal sealed class PolygonCache{
        private List<int> polygons;

        private List<IxtadorShape> visiblePolylines;

        private List<IxtadorShape> invisiblePolylines;

        /// <summary>
        /// Each access returns a new read-only wrapper over the live list, so later additions show
        /// through it.
        /// </summary>
        public ReadOnlyCollection<IxtadorShape> VisiblePolylines => new ReadOnlyCollection<IxtadorShape>(this.visiblePolylines);

        public ReadOnlyCollection<IxtadorShape> InvisiblePolylines => new ReadOnlyCollection<IxtadorShape>(this.invisiblePolylines);

        public PolygonCache(){
            this.polygons = new List<int>();
            this.visiblePolylines = new List<IxtadorShape>();
            this.invisiblePolylines = new List<IxtadorShape>();
        }

        public void AddVisiblePolyline(IxtadorShape obj) { this.visiblePolylines.Add(obj); }

        public void AddInvisiblePolyline(IxtadorShape obj) { this.invisiblePolylines.Add(obj); }

        /// <summary>
        /// Counts are cumulative: with 3 visible and 1 invisible added, this call appends 3 then 1;
        /// after 2 more visible, the next call appends 5 then 1.
        /// </summary>
        public void SetPoly(){
            this.polygons.Add(this.visiblePolylines.Count);
            this.polygons.Add(this.invisiblePolylines.Count);
        }

        /// <summary>
        /// This public method lets foreach run over the cache, and it yields only the recorded
        /// counts, not the shapes.
        /// </summary>
        public IEnumerator<int> GetEnumerator() { return polygons.GetEnumerator(); }

        public void Clear(){
            this.polygons.Clear();
            this.visiblePolylines.Clear();
            this.invisiblePolylines.Clear();
        }
    }
}
