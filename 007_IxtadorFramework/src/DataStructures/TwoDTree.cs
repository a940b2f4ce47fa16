using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtador.Framework.DataStructures
{
    /// <summary>
    /// 2D tree stores and manipulate 2D data in a binary tree.
    /// This class provides GetEnumerator so this tree can apply foreach statement.
    /// 
    /// This tree does not have sorting function but you can get the data from 
    /// a small part of the tree at first if you provides minimum and maximum 
    /// values.
    /// 
    /// Binary sorting does not exist in this tree because high speed visiting
    /// is not necessarily required for us. Simple linear searching is more
    /// fast if we use non recursive method. This is why this tree does not use 
    /// recursive method as much as possible.
    /// </summary>
    public class TwoDTree
    {
        /// <summary>
        /// Tree node class that has references about the chidlren nodes
        /// and holds an element.
        /// </summary>
        /// <remarks>
        /// left child's element has smaller value.
        /// right child's element has bigger value.
        /// </remarks>
        internal sealed class TwoDTreeNode
        {
            #region constructors
            /// <summary>
            /// A node holds one element; the axis it splits on depends on its depth, with even
            /// depths on X and odd depths on Y.
            /// </summary>
            public TwoDTreeNode(ITwoDTreeElement Element)
            {
                _Element = Element;
            }
            #endregion


            #region public members
            public ITwoDTreeElement Element()
            {
                return _Element;
            }
            public TwoDTreeNode getRightTreeNode()
            {
                return _right;
            }
            public void setRightTreeNode(TwoDTreeNode right)
            {
                _right = right;
            }
            public TwoDTreeNode getLeftTreeNode()
            {
                return _left;
            }
            public void setLeftTreeNode(TwoDTreeNode left)
            {
                _left = left;
            }
            public float X()
            {
                return _Element.X;
            }
            public float Y()
            {
                return _Element.Y;
            }
            #endregion
            

            #region private members
            TwoDTreeNode _right;
            TwoDTreeNode _left;
            ITwoDTreeElement _Element;
            #endregion
        }
        TwoDTreeNode root;

        #region public methods
        public TwoDTree()
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Add Element-
        /// Add an element onto its right place, traversing down from the root node
        /// until its right place is found. A leaf node will be added with the
        /// given element if its place is beyond of a leaf node (external node).
        /// This is nonrecursive method so there's no stack overflow danger.
        /// </summary>
        /// <param name="element">new element to add</param>
        public void AddElement(ITwoDTreeElement element)
        {
            // The split axis alternates at each level, starting with X at the root.
            bool is_x_coordinate = true;
            bool bLeftNodeFlag = false;

            TwoDTreeNode node = root;
            TwoDTreeNode newNode = null;

            while (node != null)
            {
                // Ties go right: a coordinate equal to the node's value is not treated as less.
                if (is_x_coordinate)
                    bLeftNodeFlag = element.X < node.X();
                else
                    bLeftNodeFlag = element.Y < node.Y();
                is_x_coordinate = !is_x_coordinate;

                newNode = node;

                if (bLeftNodeFlag)
                    node = node.getLeftTreeNode();
                else
                    node = node.getRightTreeNode();
            }
            // newNode is the last node visited, and the new leaf hangs on the side chosen at the
            // final comparison.
            if (newNode != null)
            {
                TwoDTreeNode newNode2 = new TwoDTreeNode(element);
                if (bLeftNodeFlag)
                        newNode.setLeftTreeNode(newNode2);
                else
                        newNode.setRightTreeNode(newNode2);
                }
            else
                root = new TwoDTreeNode(element);
        }

        /// <summary>
        /// NearestSet-
        /// It finds the threshold boundary around the given x and y points
        /// and returns all elements that lie inside it.
        /// </summary>
        /// <param name="x">x start point</param>
        /// <param name="y">y start point</param>
        /// <param name="threshold">boundary range</param>
        /// <returns>elements within the boundary</returns>
        public ITwoDTreeElement[] NearestSet(float x, float y, float threshold)
        {
            // The search box is stored in fields, so calls on the same tree cannot run
            // concurrently.
            x_min = x - threshold;  x_max = x + threshold;
            y_min = y - threshold;  y_max = y + threshold;

            // The bounds are strict, so points exactly on the edge of the box are left out.
            findRange(root, true);

            ITwoDTreeElement[] retSet = new ITwoDTreeElement[_ResultTreeNode.Count];
            for (int i = 0; i < _ResultTreeNode.Count; i++)
                retSet[i] = _ResultTreeNode[i].Element();

            // The result list is shared and must be cleared so the next query starts empty.
            _ResultTreeNode.Clear();
            
            return retSet;
        }

        /// <summary>
        /// Nearest-
        /// It first finds the threshold boundary and the elements inside it,
        /// then compares their distances from the given x and y points.
        /// This method returns the nearest element from the given point.
        /// </summary>
        public ITwoDTreeElement Nearest(float x, float y, float threshold)
        {
            x_min = x - threshold;  x_max = x + threshold;
            y_min = y - threshold;  y_max = y + threshold;

            findRange(root, true);

            TwoDTreeNode nearestPoint = null;
            double lDistance, lMinDistance, lDeltaX, lDeltaY;
            lMinDistance = double.MaxValue;
            foreach (TwoDTreeNode node1 in _ResultTreeNode)
            {
                lDeltaX = (x - node1.X());
                lDeltaY = (y - node1.Y());
                // Squared distances are compared because the order is the same as with true
                // distances and no square root is needed.
                lDistance = lDeltaX * lDeltaX + lDeltaY * lDeltaY;
                if (lDistance < lMinDistance)
                {
                    lMinDistance = lDistance;
                    nearestPoint = node1;
                }
            }
        
            if (nearestPoint != null)
            {
                // When nothing is found the list is already empty, so it is cleared only on
                // success.
                _ResultTreeNode.Clear();
                return nearestPoint.Element();
            }
            else
                return null;
        }

        /// <summary>
        /// In order traversal.
        /// This method visit very node of the tree from left to right.
        /// </summary>
        /// <param name="handler">a method which will be called while a tree node is being visited</param>
        /// <param name="argument">an argument to pass to the handler</param>
        public void InOrderTraversal(TreeInOrderTraversalHandler handler, object argument)
        {
            inorder(root, handler, argument);
        }
        #endregion

        #region private methods
        private void findRange(TwoDTreeNode node, bool is_x_coordinate)
        {
            bool leftTraverseFlag = false, rightTraverseFlag = false;

            if (node == null)
                return;

            if (is_x_coordinate)
            {
                // The left subtree holds values below the node, so it is searched only if the node
                // lies above the minimum; the right side mirrors this.
                if (node.X() > x_min)
                    leftTraverseFlag = true;
                if (node.X() < x_max)
                    rightTraverseFlag = true;
            }
            else
            {
                if (node.Y() > y_min)
                    leftTraverseFlag = true;
                if (node.Y() < y_max)
                    rightTraverseFlag = true;
            }

            is_x_coordinate = !is_x_coordinate;

            if (leftTraverseFlag)
            {
                findRange(node.getLeftTreeNode(), is_x_coordinate);

                // A node can be in range only when both flags hold, so it is checked only inside
                // this branch.
                if (rightTraverseFlag && _InRange(node))
                    _ResultTreeNode.Add(node);
            }

            if (rightTraverseFlag)
                findRange(node.getRightTreeNode(), is_x_coordinate);
        }

        /// <summary>
        /// Determine whether this point is in the specific region
        /// </summary>
        /// <param name="node">is the point</param>
        /// <returns>in the region or not</returns>
        private bool _InRange(TwoDTreeNode node)
        {
            if (node.X() > x_min && node.X() < x_max)
                if (node.Y() > y_min && node.Y() < y_max)
                    return true;
            return false;
        }

        /// <summary>
        /// InorderTraversal method
        /// Traverse nodes in order with a specified TreeInOrderTraversalHandler instance
        /// </summary>
        /// <param name="node">current node</param>
        /// <param name="handler">TreeNode handler</param>
        /// <param name="argument">pass on to TreeNode handler</param>
        private bool inorder(TwoDTreeNode node, TreeInOrderTraversalHandler handler, object argument)
        {
            if (node == null)
                return false;

            if (inorder(node.getLeftTreeNode(), handler, argument))
                return true;

            // A handler returning true stops the traversal for all remaining nodes.
            if (handler (node.Element(), argument))
                return true;

            if (inorder(node.getRightTreeNode(), handler, argument))
                return true;

            return false;
        }
        #endregion

        #region public methods for IEnumerable
        public IEnumerator<ITwoDTreeElement> GetEnumerator()
        {
            return new TwoDTreeEnumerator(root);
        }

        /// <summary>
        /// TreeEnumerator enables TwoDTree to be used in foreach statement
        /// </summary>
        private sealed class TwoDTreeEnumerator : IEnumerator<ITwoDTreeElement>
        {
            public TwoDTreeEnumerator(TwoDTreeNode node)
            {
                _node = node;
            }
            public ITwoDTreeElement Current
            {
                get { return _stack.Peek().Element(); }
            }

            public void Dispose()
            {
                GC.SuppressFinalize(this);
                _stack.Clear();
            }

            object System.Collections.IEnumerator.Current
            {
                get { return _stack.Peek().Element(); }
            }

            /// <summary>
            /// The first call pushes the root; each later call pops the current node and pushes its
            /// children. The order is preorder with the right child first, not sorted.
            /// </summary>
            public bool MoveNext()
            {
                if (_stack.Count == 0)
                {
                    if (_node != null)
                        _stack.Push(_node);
                }
                else
                {
                    TwoDTreeNode node = _stack.Pop();
                    if (node.getLeftTreeNode() != null)
                        _stack.Push(node.getLeftTreeNode());
                    if (node.getRightTreeNode() != null)
                        _stack.Push(node.getRightTreeNode());
                }
                // Current reads the top of the stack, so it is valid only after MoveNext has
                // returned true.
                return _stack.Count > 0;
            }

            public void Reset()
            {
                // After Reset the next MoveNext starts again from the root.
                _stack.Clear();
            }

            #region private members
            TwoDTreeNode _node;
            Stack<TwoDTreeNode> _stack = new Stack<TwoDTreeNode>();
            #endregion
        }
        #endregion

        #region private members
        List<TwoDTreeNode> _ResultTreeNode = new List<TwoDTreeNode>();
        double x_min;
        double x_max;
        double y_min;
        double y_max;
        #endregion
    }
}
