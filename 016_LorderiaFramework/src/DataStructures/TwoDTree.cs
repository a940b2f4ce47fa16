/*
 * Stores elements with X and Y coordinates in a 2-d tree whose split axis alternates by depth: X
 * at the root, Y below it, and so on. AddElement descends by comparing on each level's axis and
 * hangs the element as a new leaf. The range queries write the shared bound fields and let
 * CollectInRange fill the shared m_foundNodes list, which the caller reads and then empties, so
 * two queries on one tree must not run at the same time. InOrderTraversal can stop early, while
 * the enumerator walks the nodes with an explicit stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lorderia.Framework.DataStructures
{
    /// <summary>
    /// 二维树，用于按坐标快速查找图元
    /// </summary>
    public class TwoDTree
    {
        /// <summary>
        /// Query window bounds, set by Nearest and NearestSet before each search; CollectInRange
        /// and IsInRange treat every bound as exclusive.
        /// </summary>
        private Node m_root;
        private double m_minX;
        private double m_minY;
        private double m_maxX;
        private double m_maxY;

        /// <summary>
        /// Prunes on the split axis. Left holds smaller values, so it is searched only when the
        /// node's coordinate is above the minimum. Right holds equal or larger values, so it is
        /// searched only when the coordinate is below the maximum.
        /// </summary>
        private void CollectInRange(Node node, bool splitOnX)
        {
            bool searchLeft = false;
            bool searchRight = false;
            if (node == null)
                return;
            if (splitOnX)
            {
                if (node.X > m_minX)
                    searchLeft = true;
                if (node.X < m_maxX)
                    searchRight = true;
            }
            else
            {
                if (node.Y > m_minY)
                    searchLeft = true;
                if (node.Y < m_maxY)
                    searchRight = true;
            }
            // Children split on the other axis, so the flag flips before recursing.
            splitOnX = !splitOnX;
            if (searchLeft)
            {
                CollectInRange(node.Left, splitOnX);
                // A node inside the window meets both flag conditions, so this check, made between
                // the two subtrees, skips no in-range node.
                if (searchRight && IsInRange(node))
                    m_foundNodes.Add(node);
            }
            if (searchRight)
                CollectInRange(node.Right, splitOnX);
        }

        private bool IsInRange(Node node)
        {
            return node.X > m_minX && node.X < m_maxX && node.Y > m_minY && node.Y < m_maxY;
        }

        /// <summary>
        /// The short-circuit || stops the walk and returns true as soon as the handler returns
        /// true; a null subtree returns false so the walk goes on.
        /// </summary>
        private bool InOrder(Node node, TreeInOrderTraversalHandler handler, object argument)
        {
            return node != null
                && (InOrder(node.Left, handler, argument)
                    || handler(node.Element, argument)
                    || InOrder(node.Right, handler, argument));
        }

        /// <summary>
        /// Compares on X at even depths and on Y at odd depths, and a coordinate equal to the
        /// node's goes right. For example, with the root at (5,5), a new (5,2) goes right because 5
        /// is not below 5.
        /// </summary>
        public void AddElement(ITwoDTreeElement element)
        {
            bool splitOnX = true;
            bool goLeft = false;
            Node current = m_root;
            Node parent = null;
            while (current != null)
            {
                if (splitOnX)
                    goLeft = element.X < current.X;
                else
                    goLeft = element.Y < current.Y;
                splitOnX = !splitOnX;
                parent = current;
                current = goLeft ? current.Left : current.Right;
            }
            if (parent == null)
            {
                m_root = new Node(element);
            }
            else
            {
                Node node = new Node(element);
                // goLeft still holds the last comparison against parent, so it picks the empty
                // child slot where the loop stopped.
                if (goLeft)
                    parent.Left = node;
                else
                    parent.Right = node;
            }
        }

        /// <summary>
        /// Builds a square window of half-width threshold. For x=10, y=5, threshold=2 it keeps
        /// elements with 8&lt;X&lt;12 and 3&lt;Y&lt;7, so one exactly on an edge is left out;
        /// results are copied out before the shared list is emptied.
        /// </summary>
        public ITwoDTreeElement[] NearestSet(float x, float y, float threshold)
        {
            m_minX = x - threshold;
            m_maxX = x + threshold;
            m_minY = y - threshold;
            m_maxY = y + threshold;
            CollectInRange(m_root, true);
            ITwoDTreeElement[] result = new ITwoDTreeElement[m_foundNodes.Count];
            for (int i = 0; i < m_foundNodes.Count; i++)
            {
                result[i] = m_foundNodes[i].Element;
            }
            m_foundNodes.Clear();
            return result;
        }

        /// <summary>
        /// Picks the in-window element with the smallest squared distance, which orders candidates
        /// like true distance without a square root. On a tie the first one found wins because the
        /// comparison is strict; it returns null when the window holds nothing.
        /// </summary>
        public ITwoDTreeElement Nearest(float x, float y, float threshold)
        {
            m_minX = x - threshold;
            m_maxX = x + threshold;
            m_minY = y - threshold;
            m_maxY = y + threshold;
            CollectInRange(m_root, true);
            Node nearest = null;
            double minDistance = double.MaxValue;
            double dx, dy, distance;
            foreach (Node node in m_foundNodes)
            {
                dx = x - node.X;
                dy = y - node.Y;
                distance = dx * dx + dy * dy;
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = node;
                }
            }
            if (nearest != null)
            {
                m_foundNodes.Clear();
                return nearest.Element;
            }
            return null;
        }

        public void InOrderTraversal(TreeInOrderTraversalHandler handler, object argument)
        {
            InOrder(m_root, handler, argument);
        }

        public IEnumerator<ITwoDTreeElement> GetEnumerator()
        {
            return new TreeEnumerator(m_root);
        }

        private List<Node> m_foundNodes = new List<Node>();

        public TwoDTree()
        {
        }

        private sealed class TreeEnumerator : IEnumerator<ITwoDTreeElement>, IEnumerator, IDisposable
        {
            private Node m_root;
            private Stack<Node> m_stack;

            ITwoDTreeElement IEnumerator<ITwoDTreeElement>.Current
            {
                get { return m_stack.Peek().Element; }
            }

            public TreeEnumerator(Node root)
            {
                m_stack = new Stack<Node>();
                m_root = root;
            }

            public void Dispose()
            {
                GC.SuppressFinalize(this);
                m_stack.Clear();
            }

            object IEnumerator.Current
            {
                get { return m_stack.Peek().Element; }
            }

            /// <summary>
            /// The first call pushes the root, and each later call pops the current node and pushes
            /// its left child, then its right. For root A with left B and right C the order is A,
            /// C, B; an empty tree returns false on the first call.
            /// </summary>
            public bool MoveNext()
            {
                if (m_stack.Count == 0)
                {
                    if (m_root != null)
                        m_stack.Push(m_root);
                }
                else
                {
                    Node node = m_stack.Pop();
                    if (node.Left != null)
                        m_stack.Push(node.Left);
                    if (node.Right != null)
                        m_stack.Push(node.Right);
                }
                return m_stack.Count != 0;
            }

            public void Reset()
            {
                m_stack.Clear();
            }
        }

        internal sealed class Node
        {
            private Node m_right;
            private Node m_left;
            private ITwoDTreeElement m_element;

            public Node(ITwoDTreeElement element)
            {
                m_element = element;
            }

            public ITwoDTreeElement Element
            {
                get { return m_element; }
            }

            public Node Right
            {
                get { return m_right; }
                set { m_right = value; }
            }

            public Node Left
            {
                get { return m_left; }
                set { m_left = value; }
            }

            /// <summary>
            /// Coordinates are read from the element on every access, so the tree's layout assumes
            /// an element's X and Y do not change after AddElement.
            /// </summary>
            public float X
            {
                get { return m_element.X; }
            }

            public float Y
            {
                get { return m_element.Y; }
            }
        }
    }
}
