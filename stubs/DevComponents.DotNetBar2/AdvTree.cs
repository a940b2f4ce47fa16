// Stand-in for DevComponents AdvTree (AdvTree, Node, NodeConnector, Cell and their events): a Windows Forms TreeView of
// TreeNodes, with node keys, several selected nodes (Ctrl+click), node events, renaming and dragging nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
    public delegate void AdvTreeCellBeforeCheckEventHandler(object sender, AdvTreeCellBeforeCheckEventArgs e);
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);

    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; }
        public Node Node { get; }
    }

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(Cell cell, string newText) { Cell = cell; NewText = newText; }
        public Cell Cell { get; }
        public string NewText { get; set; }
    }

    public class AdvTreeCellEventArgs : EventArgs
    {
        public AdvTreeCellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; }
    }

    public class AdvTreeCellBeforeCheckEventArgs : CancelEventArgs
    {
        public AdvTreeCellBeforeCheckEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; }
    }

    public class AdvTreeNodeCancelEventArgs : CancelEventArgs
    {
        public AdvTreeNodeCancelEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }

    public class TreeDragDropEventArgs : CancelEventArgs
    {
        public TreeDragDropEventArgs(Node node, Node newParentNode) { Node = node; NewParentNode = newParentNode; }
        public Node Node { get; }
        public Node NewParentNode { get; }
    }

    /// <summary>The text cell of a node.</summary>
    public class Cell
    {
        internal Cell(Node parent) { Parent = parent; }
        public Node Parent { get; }
    }

    /// <summary>How the lines between nodes look: stored values.</summary>
    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
    }

    /// <summary>The nodes of a tree or of a node, or the selected nodes of a tree.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly IList list;
        private readonly Action<Node, bool> changed;

        internal NodeCollection(IList list, Action<Node, bool> changed) { this.list = list; this.changed = changed; }

        public int Count => list.Count;
        public Node this[int index] => (Node)list[index];
        public void Add(Node node) { list.Add(node); changed?.Invoke(node, true); }
        public void AddRange(Node[] nodes) { foreach (Node node in nodes) Add(node); }
        public void Insert(int index, Node node) { list.Insert(index, node); changed?.Invoke(node, true); }
        public void Remove(Node node) { list.Remove(node); changed?.Invoke(node, false); }
        public void Clear() { foreach (Node node in this.ToList()) Remove(node); }
        public bool Contains(Node node) => list.Contains(node);
        public int IndexOf(Node node) => list.IndexOf(node);
        public IEnumerator<Node> GetEnumerator() => list.Cast<Node>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tree node with a key, a type text and its own mouse events.</summary>
    public class Node : TreeNode
    {
        private bool checkBoxVisible;

        public Node() { Cells = new[] { new Cell(this) }; }

        public Cell[] Cells { get; }
        public object DataKey { get; set; }
        public string TagString { get; set; }
        /// <summary>
        /// Enabled, Visible, NodesIndent and Image are only stored here. A node set hidden or
        /// disabled still shows and takes clicks, and its Image is never drawn. In the library,
        /// these properties hide the node, disable it, indent its children and show the image.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int NodesIndent { get; set; }
        public Image Image { get; set; }

        /// <summary>The node's menu; a ContextMenuStrip shows on a right click.</summary>
        public new object ContextMenu { get => ContextMenuStrip; set => ContextMenuStrip = value as ContextMenuStrip; }

        public new NodeCollection Nodes => new NodeCollection(base.Nodes, (node, added) => { if (added) (TreeView as AdvTree)?.Adopt(node); });
        public new Node Parent => (Node)base.Parent;

        public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }

        public bool CheckBoxVisible
        {
            get => checkBoxVisible;
            // Setting this turns on CheckBoxes for the whole TreeView, so every node then shows a
            // check box. In the library, only the nodes that ask for a check box show one.
            set { checkBoxVisible = value; if (value && TreeView != null) TreeView.CheckBoxes = true; }
        }

        public event EventHandler NodeClick;
        public event MouseEventHandler NodeMouseDown;
        public event MouseEventHandler NodeMouseUp;

        internal void OnNodeClick() => NodeClick?.Invoke(this, EventArgs.Empty);
        internal void OnNodeMouseDown(MouseEventArgs e) => NodeMouseDown?.Invoke(this, e);
        internal void OnNodeMouseUp(MouseEventArgs e) => NodeMouseUp?.Invoke(this, e);

        /// <summary>Starts renaming the node; the tree tells of the new text by AfterCellEdit.</summary>
        public new void BeginEdit()
        {
            if (TreeView == null) return;
            TreeView.LabelEdit = true;
            base.BeginEdit();
        }

        /// <summary>Takes the node out of its tree.</summary>
        public void Dispose() => Remove();

        /// <summary>The node's text, which the code compares with layer names when a node is dropped.</summary>
        public override string ToString() => Text;
    }

    /// <summary>A tree view of Nodes.</summary>
    public class AdvTree : TreeView, ISupportInitialize
    {
        private readonly List<Node> selectedNodes = new List<Node>();

        public AdvTree() { SelectedNodes = new NodeCollection(selectedNodes, Highlight); }

        public new NodeCollection Nodes => new NodeCollection(base.Nodes, (node, added) => { if (added) Adopt(node); });
        public NodeCollection SelectedNodes { get; }
        public new Node SelectedNode { get => (Node)base.SelectedNode; set => base.SelectedNode = value; }

        /// <summary>
        /// BackgroundStyle, NodeStyle and Styles are stored and never applied to how this tree
        /// draws, whereas the library draws the tree and its nodes with them.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();

        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public event CellEditEventHandler AfterCellEdit;
        public new event AdvTreeCellBeforeCheckEventHandler BeforeCheck;
        public new event AdvTreeCellEventHandler AfterCheck;
        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeDragDropEventHandler AfterNodeDrop;

        public new Node GetNodeAt(Point point) => (Node)base.GetNodeAt(point);

        public Node FindNodeByDataKey(object key) => All(Nodes).FirstOrDefault(n => Equals(n.DataKey, key));

        private static IEnumerable<Node> All(NodeCollection nodes) => nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>A node added to the tree, or under one of its nodes, shows a check box if it asks for one.</summary>
        internal void Adopt(Node node)
        {
            if (node.CheckBoxVisible || All(node.Nodes).Any(n => n.CheckBoxVisible)) CheckBoxes = true;
        }

        /// <summary>
        /// Selected nodes are marked here only by the highlight text colour, and the TreeView
        /// itself highlights just its single SelectedNode. The library draws every selected node in
        /// its selection style.
        /// </summary>
        private static void Highlight(Node node, bool selected) => node.ForeColor = selected ? SystemColors.Highlight : Color.Empty;

        /// <summary>A selected node replaces the selected nodes, or joins them while Ctrl is held.</summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == 0) SelectedNodes.Clear();
            if (e.Node is Node node && !SelectedNodes.Contains(node)) SelectedNodes.Add(node);
            base.OnAfterSelect(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            GetNodeAt(e.Location)?.OnNodeMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            GetNodeAt(e.Location)?.OnNodeMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (!(e.Node is Node node)) return;
            node.OnNodeClick();
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e));
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            if (e.Node is Node node) NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e));
        }

        /// <summary>The new text goes through AfterCellEdit, whose handlers may change it.</summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            LabelEdit = false;
            if (e.Label == null || !(e.Node is Node node)) return;
            var edit = new CellEditEventArgs(node.Cells[0], e.Label);
            AfterCellEdit?.Invoke(this, edit);
            e.CancelEdit = true;
            node.Text = edit.NewText;
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (!(e.Node is Node node)) return;
            var check = new AdvTreeCellBeforeCheckEventArgs(node.Cells[0]);
            BeforeCheck?.Invoke(this, check);
            e.Cancel |= check.Cancel;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Node is Node node) AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(node.Cells[0]));
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!(e.Item is Node node)) return;
            var start = new AdvTreeNodeCancelEventArgs(node);
            BeforeNodeDragStart?.Invoke(this, start);
            if (!start.Cancel) DoDragDrop(node, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (e.Data.GetDataPresent(typeof(Node))) e.Effect = DragDropEffects.Move;
        }

        /// <summary>A node dropped on a node of its own level goes before it; dropped on another node, it goes under it.</summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var node = e.Data.GetData(typeof(Node)) as Node;
            Node target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            if (node == null || target == null || target == node) return;
            // Placement here depends only on the levels of the two nodes, not on where over the
            // target the mouse is released. Two root nodes are not treated as beside each other,
            // so a root dropped on another root goes under it.
            bool beside = target.Level == node.Level && target.Parent != null;
            var drop = new TreeDragDropEventArgs(node, beside ? target.Parent : target);
            BeforeNodeDrop?.Invoke(this, drop);
            if (drop.Cancel) return;
            node.Remove();
            if (beside) target.Parent.Nodes.Insert(target.Index, node);
            else target.Nodes.Add(node);
            SelectedNode = node;
            AfterNodeDrop?.Invoke(this, drop);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
