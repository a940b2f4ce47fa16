/*
 * Collects intersection points in a single singly linked list held in static fields, then returns
 * them sorted with each point's overlap twin appended. InsertPoint appends to the tail and
 * increments count. GetSortedArrayDoubled copies the list into an array, cuts the next links,
 * merge-sorts the points by x then y, and fills the second half with twins. Because the state is
 * static it is shared by all callers, and Reset must run before a new set is collected.
 */
#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class IPList
    {
        public static int count;
        public static IntersectPoint end;
        public static IntersectPoint start;

        /// <summary>
        /// The result has 2 × count slots: slot i &lt; count holds the i-th point in sorted order
        /// and slot i + count holds its twin, each with index set to its slot. For example, P0, P1,
        /// P2 give [P0, P1, P2, P0', P1', P2']. When count is 0, an empty array comes back.
        /// </summary>
        public static IntersectPoint[] GetSortedArrayDoubled()
        {
            IntersectPoint[] array;
            IntersectPoint[] result;
            if ((count == 1) && (start.next == null))
            {
                array = new IntersectPoint[count];
                result = new IntersectPoint[count*2];
            }
            else
            {
                array = new IntersectPoint[count*2];
                result = new IntersectPoint[count*2];
            }
            IntersectPoint point = start;

            int index = 0;
            while (point != null)
            {
                array[index++] = point;
                point = point.next;
            }
            // Clearing next breaks the list, so it can be read this way only once before Reset;
            // the sorted order lives only in the returned array.
            for (index = 0; index < count; index++)
            {
                array[index].next = null;
            }

            if (array.Length == 1)
            {
                result[0] = array[0];
            }
            else
            {
                MergeSort(array, result, 0, count);
            }
            int overlapIndex = 0;
            if (count > 0)
                for (index = 0; index < count; index++)
                {
                    if (result[index] != null)
                    {
                        result[index].index = index;
                        overlapIndex = (index + count);
                        result[overlapIndex] = result[index].GetOverlap();
                        result[overlapIndex].index = overlapIndex;
                    }
                }
            return result;
        }

        public static void InsertPoint(IntersectPoint intersectPoint)
        {
            // A point whose coordinates equal those of either parent vertex is dropped and not
            // counted.
            if ((intersectPoint.x == intersectPoint.parent.x && intersectPoint.y == intersectPoint.parent.y) ||
                (intersectPoint.x == intersectPoint.parentOther.x && intersectPoint.y == intersectPoint.parentOther.y))
                return;
            if (start == null)
            {
                start = intersectPoint;
                end = intersectPoint;
            }
            else
            {
                end.next = intersectPoint;
                end = end.next;
            }
            count++;
        }

        /// <summary>
        /// Merges the sorted runs [start, middle) and [middle, end) into result by x, then y, and
        /// copies the range back into array so that outer merges read sorted input. Ties take the
        /// left run first, which keeps the sort stable. Example: runs [(1, 5)] and [(1, 3), (2, 1)]
        /// merge to (1, 3), (1, 5), (2, 1).
        /// </summary>
        public static void Merge(IntersectPoint[] array, IntersectPoint[] result, int start, int middle, int end)
        {
            int index = start;
            int firstIndex = start;
            int secondIndex = middle;
            while ((firstIndex < middle) && (secondIndex < end))
            {
                if (array[firstIndex].x == array[secondIndex].x)
                {
                    if (array[firstIndex].y <= array[secondIndex].y)
                    {
                        result[index++] = array[firstIndex++];
                    }
                    else
                    {
                        result[index++] = array[secondIndex++];
                    }
                }
                else if (array[firstIndex].x < array[secondIndex].x)
                {
                    result[index++] = array[firstIndex++];
                }
                else
                {
                    result[index++] = array[secondIndex++];
                }
            }
            while (firstIndex < middle)
            {
                result[index++] = array[firstIndex++];
            }
            while (secondIndex < end)
            {
                result[index++] = array[secondIndex++];
            }
            for (int i = start; i < end; i++)
            {
                array[i] = result[i];
            }
        }

        /// <summary>
        /// A top-down sort over the half-open range [start, end); ranges of one element or none are
        /// already sorted.
        /// </summary>
        public static void MergeSort(IntersectPoint[] array, IntersectPoint[] result, int start, int end)
        {
            if (end - start > 1)
            {
                int middle = start + (end - start)/2;
                MergeSort(array, result, start, middle);
                MergeSort(array, result, middle, end);
                Merge(array, result, start, middle, end);
            }
        }

        public static void Reset()
        {
            count = 0;
            start = null;
            end = null;
        }
    }
}
