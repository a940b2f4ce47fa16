using System;
using System.Collections;

namespace TORMENEX
{
    /**********************************************************************************
     * 
     * Class: Deque
     * --------------
     * 
     * purpose: implement the data structure Deque
     * 
     * 
     **********************************************************************************/
    public class Deque
    {
        #region  variables
        /// <summary>
        /// Index 0 is the head and index Count - 1 is the tail.
        /// </summary>
        private ArrayList m_arrList;
        #endregion

        #region constructors
        //constructors
        public Deque()
        {
            m_arrList = new ArrayList();
        }

        /// <summary>
        /// Capacity only sets the initial storage size. Count still starts at zero.
        /// </summary>
        public Deque(int capacity)
        {
            m_arrList = new ArrayList(capacity);
        }
        #endregion

        #region properties
        public int Count
        {
            get { return m_arrList.Count; }
        }

        public object Head
        {
            // On an empty deque, Head and Tail throw ArgumentOutOfRangeException from the
            // ArrayList indexer.
            get { return m_arrList[0]; }
        }

        public object Tail
        {
            get { return m_arrList[m_arrList.Count - 1]; }
        }
        #endregion

        #region methods
        /**************************************************************
         * method :Clear
         * ---------------
         * 
         *function: Clear the content of the deque
         * 
         **************************************************************/
        public void Clear()
        {
            m_arrList.Clear();
        }

        /**************************************************************
         * method : ToArrayList
         * --------------------------
         * 
         * function: Retrieve the internal arraylist.
         * 
         *************************************************************/
        public ArrayList ToArrayList()
        {
            // Returns the live internal list, not a copy, so changes made through it change the
            // deque.
            return m_arrList;
        }

        /**************************************************************
         * method: ToArray
         * ------------------
         * 
         * function : convert the arraylist to an array.
         * 
         *************************************************************/
        public object[] ToArray()
        {

            // Returns a copy ordered from head to tail. Later changes to the deque do not affect
            // it.
            return m_arrList.ToArray();
        }

        /**************************************************************
         * method : EnqueueHead
         * ------------------------
         * 
         *function : enqueue a value in the head position
         * 
         **************************************************************/
        public void EnqueueHead(Object objValue)
        {
            // Inserting at index 0 shifts every stored item, so head operations cost time in
            // proportion to Count. Tail operations do not.
            m_arrList.Insert(0, objValue);
        }

        /**************************************************************
         * method : EnqueueTail
         * -----------------------
         * 
         * function : enqueue a vlaue in the tail of the deque
         * 
         *************************************************************/
        public void EnqueueTail(Object objValue)
        {
            m_arrList.Add(objValue);
        }

        /**************************************************************
         * method: DequeueHead
         * ---------------------
         * 
         * function: dequeues the popped item from the 
         * head of the deque and removes it from
         * the internal array.
         * 
         *************************************************************/
        public object DequeueHead()
        {
            // The item is read before it is removed. On an empty deque the read throws, and
            // nothing is changed.
            Object value = m_arrList[0];
            m_arrList.RemoveAt(0);

            return value;
        }

        /**************************************************************
         * method : DequeueTail
         * ------------------------
         * 
         *function: dequeue the vlaue in the tail of the 
         * deque.
         * 
         *************************************************************/
        public Object DequeueTail()
        {
            // On an empty deque the index is -1, so the read throws before anything is removed.
            Object value = m_arrList[m_arrList.Count - 1];
            m_arrList.RemoveAt(m_arrList.Count - 1);

            return value;
        }
        #endregion
    }
}
