/*
 * Drives the sequence editor. It turns a list of layers into editor layers and editor shapes, then
 * listens to the editor UI's buttons and selection events. In response it reorders shapes within a
 * layer, reorders layers, or reverses the selected shape. Each edit updates the editor list,
 * renumbers ShapeIndex values to match the new order, appends a record to the change log, raises
 * events for listeners and asks the UI to redraw. SetUI and SetCustomShapeResource must be called
 * before Initialize, because Initialize reads shape names and hooks UI events only when a UI is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// The Sequence manager class, handles user interraction with the 
    /// SequenceEditor.
    /// </summary>
    public class SequenceManager
    {
        #region Events

        /// <summary>
        /// Generated when sequence is changed.
        /// </summary>
        public event EventHandler SequenceChanged;

        /// <summary>
        /// Generated when a new shape is selected.
        /// </summary>
        public event EventHandler SelectedShapeChanged;

        /// <summary>
        /// Generated when a new layer is selected.
        /// </summary>
        public event EventHandler SelectedLayerChanged;

        /// <summary>
        /// Generated when the sequence has been accepted
        /// </summary>
        public event EventHandler SequenceChangeAccepted;

        /// <summary>
        /// Raised when the user cancels; SequenceChangeAccepted is raised on OK instead.
        /// </summary>
        public event EventHandler Terminated;

        #endregion

        #region Fields

        /// <summary>
        /// The operators for custom shapes.
        /// </summary>
        private ICustomShapeResources m_CustomShapeResource;

        /// <summary>
        /// Starts as an EmptyShapeOperator; it is the object asked to reverse the selected shape.
        /// </summary>
        private ICustomShapeOperations m_CustomShapeOperations;

        /// <summary>
        /// The layers shown in the sequence editor.
        /// </summary>
        private List<SequenceEditorLayer> m_EditorLayerList;

        /// <summary>
        /// Interface to the UI.
        /// </summary>
        private ISequenceEditorUI m_EditorUI;

        /// <summary>
        /// Position within the selected layer's ShapeList, or -1 when no shape is selected.
        /// </summary>
        private int m_SelectedShapeIndex;

        /// <summary>
        /// Position within m_EditorLayerList, or -1 when no layer is selected; the shape handlers
        /// index the layer list with it.
        /// </summary>
        private int m_SelectedLayerIndex;

        /// <summary>
        /// Holds the edits in the order they happened. Each Initialize that finds a UI creates it
        /// anew, and it is null before that.
        /// </summary>
        private IList<SequenceChangeDetail> m_SequenceChanges;

        #endregion
      
        #region Constructors
        
        /// <summary>
        /// The empty resource and operator give name lookups and reverse calls an object to call
        /// before real ones are set.
        /// </summary>
        public SequenceManager()
        {
            // initialize the custom shape resources with empty ones.
            this.m_CustomShapeResource = new EmptyShapeResource();
            this.m_CustomShapeOperations = new EmptyShapeOperator();

            this.m_SelectedShapeIndex = -1;
            this.m_SelectedLayerIndex = -1;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the list of changes made to the shape list.
        /// </summary>
        /// <returns></returns>
        public IList<SequenceChangeDetail> GetSequenceChangedDetailList()
        {
            // The field itself is returned, so records added after this call also appear in the
            // list the caller holds.
            return this.m_SequenceChanges;
        }

        /// <summary>
        /// Initializes UI and also populates lists with data.
        /// </summary>
        /// <param name="layerList"></param>
        public void Initialize(IList<IxtadorLayer> layerList)
        {
            // A null layer list leaves any earlier editor list in place.
            if (layerList != null)
            {
                // here the lists are populated.
                this.InitializeEditorLayerList(layerList);
            }

            // Without a UI, nothing is hooked, the change log is not created and no event is
            // raised; only the editor list is built.
            if (this.m_EditorUI != null)
            {
                // Drop handlers from an earlier Initialize so each one is hooked only once.
                this.m_EditorUI.ShapeDownPressed -= new EventHandler(OnShapeDownPressed);
                this.m_EditorUI.ShapeUpPressed -= new EventHandler(OnShapeUpPressed);
                this.m_EditorUI.LayerDownPressed -= new EventHandler(OnLayerDownPressed);
                this.m_EditorUI.LayerUpPressed -= new EventHandler(OnLayerUpPressed);
                this.m_EditorUI.SelectedLayerChanged -= new EventHandler(OnSelectedLayerChanged);
                this.m_EditorUI.SelectedShapeChanged -= new EventHandler(OnSelectedShapeChanged);
                this.m_EditorUI.OkPressed -= new EventHandler(OnOkPressed);
                this.m_EditorUI.CancelPressed -= new EventHandler(OnCancelPressed);
                this.m_EditorUI.ReversedShapePressed -= new EventHandler(OnReversedShapePressed);

                // Hook up event handlers for SequenceEditorUI child control
                this.m_EditorUI.ShapeDownPressed += new EventHandler(OnShapeDownPressed);
                this.m_EditorUI.ShapeUpPressed += new EventHandler(OnShapeUpPressed);
                this.m_EditorUI.LayerDownPressed += new EventHandler(OnLayerDownPressed);
                this.m_EditorUI.LayerUpPressed += new EventHandler(OnLayerUpPressed);
                this.m_EditorUI.SelectedLayerChanged += new EventHandler(OnSelectedLayerChanged);
                this.m_EditorUI.SelectedShapeChanged += new EventHandler(OnSelectedShapeChanged);
                this.m_EditorUI.OkPressed += new EventHandler(OnOkPressed);
                this.m_EditorUI.CancelPressed += new EventHandler(OnCancelPressed);
                this.m_EditorUI.ReversedShapePressed += new EventHandler(OnReversedShapePressed);
                // A fresh log for each Initialize replaces the records from an earlier session.
                this.m_SequenceChanges = new List<SequenceChangeDetail>();

                // prepare the layer list
                this.m_EditorUI.PrepareLayerList(this.m_EditorLayerList, -1);

                // initial event notification.
                OnSequenceChanged();
            }
        }    

        /// <summary>
        /// Set the custom shape resources in this map.
        /// </summary>
        /// <param name="customShapeResource"></param>
        public void SetCustomShapeResource(ICustomShapeResources customShapeResource)
        {
            // Shape names are read while Initialize builds the editor list and when a shape is
            // reversed, so a resource set after Initialize affects only reversals until the next
            // Initialize.
            this.m_CustomShapeResource = customShapeResource;
        }

        /// <summary>
        /// Set the SequenceEditor UI property.
        /// </summary>
        /// <param name="ui"></param>
        public void SetUI(ISequenceEditorUI ui)
        {
            this.m_EditorUI = ui;
        }
        #endregion

        #region Private Helper Methods

        private void AddShapeIndexChangeDetail(int oldShapeIndex,
            int newShapeIndex, int destinationLayer)
        {
            // The same layer index fills both layer arguments, since shape moves in this class
            // stay inside one layer.
            ShapeIndexChangeDetail detail = new ShapeIndexChangeDetail(destinationLayer, 
                destinationLayer, oldShapeIndex, newShapeIndex);
            this.m_SequenceChanges.Add(detail);
        }

        private void AddLayerIndexChangeDetail(int newLayerIndex, int oldLayerIndex)
        {
            LayerIndexChangeDetail detail = new LayerIndexChangeDetail(
                newLayerIndex, oldLayerIndex);
            this.m_SequenceChanges.Add(detail);
        }

        private void AddShapeReverseChangeDetail(int destinationLayer,
            int shapeIndex, IxtadorShape newShape)
        {
            ShapeReverseChangeDetail detail = new ShapeReverseChangeDetail(destinationLayer,
                shapeIndex, newShape);
            this.m_SequenceChanges.Add(detail);
        }

        /// <summary>
        /// Builds one editor layer per input layer, wrapping every shape with its display name, a
        /// running sequence number and its layer's position.
        /// </summary>
        private void InitializeEditorLayerList(IList<IxtadorLayer> layerList)
        {
            this.m_EditorLayerList = new List<SequenceEditorLayer>();

            // index keeps counting across layers while layerIndex is each layer's position. For
            // example, layers with 2 and 3 shapes give ShapeIndex 1 and 2 in layer 0, and 3, 4 and
            // 5 in layer 1.
            int index = 0;
            int layerIndex = -1;

            foreach (var layer in layerList)
            {
                layerIndex++;

                // each layer provides a list of shapes for rendering.
                SequenceEditorLayer editorLayer = new SequenceEditorLayer(layer);

                foreach (var shape in layer.ShapeList)
                {
                    ++index;

                    // get the representative name for the shape.
                    String shapeName = this.m_CustomShapeResource.GetShapeName(shape);

                    SequenceEditorShape editorShape = new SequenceEditorShape(shapeName, shape,
                        index, layerIndex);

                    // add the editor shape to the editor layer.
                    editorLayer.ShapeList.Add(editorShape);
                }

                this.m_EditorLayerList.Add(editorLayer);
            }
        }

        private void OnSequenceChanged()
        {
            if (this.SequenceChanged != null)
            {
                // Sends the whole editor list with no selected shape.
                this.SequenceChanged(this, 
                    new SequenceEditorEventArgs(this.m_EditorLayerList, null));
            }
        }

        private void OnShapeDownPressed(object sender, EventArgs e)
        {
            SequenceEditorLayer layer = this.m_EditorLayerList[this.m_SelectedLayerIndex];

            //  Call GetNewShapes
            IList<SequenceEditorShape> shapeList = layer.ShapeList;

            // The last shape cannot move down, and nothing happens without a selected shape.
            if (this.m_SelectedShapeIndex >= 0 && this.m_SelectedShapeIndex < shapeList.Count - 1)
            {
                // current shape.
                SequenceEditorShape shape = shapeList[this.m_SelectedShapeIndex];

                // next zorder.
                SequenceEditorShape nextShape = shapeList[this.m_SelectedShapeIndex + 1];

                // cache zorder
                var shp = shape.ShapeIndex;
                var nxt = nextShape.ShapeIndex;

                // change the shapeindex.
                shapeList.Remove(shape);
                // Example: at selected position 1 in [a(5), b(6), c(7)], b is removed, b gets 7
                // and c gets 6, and b is reinserted at position 2, giving [a(5), c(6), b(7)].
                shape.ShapeIndex = nxt;
                nextShape.ShapeIndex = shp;
                shapeList.Insert(this.m_SelectedShapeIndex + 1, shape);

                // The move is recorded with its old and new positions before the selection index
                // moves.
                this.AddShapeIndexChangeDetail(this.m_SelectedShapeIndex,
                    this.m_SelectedShapeIndex + 1, this.m_SelectedLayerIndex);

                if (this.SelectedShapeChanged != null)
                {
                    this.SelectedShapeChanged(this, new SequenceEditorEventArgs(
                        this.m_EditorLayerList, shape.Shape));
                }

                // The pre-increment moves the selection along with the shape, so the UI receives
                // the shape's new position as the selection.
                this.m_EditorUI.PrepareShapeList(
                    this.m_EditorLayerList, this.m_SelectedLayerIndex,
                    ++this.m_SelectedShapeIndex);
            }
        }

        private void OnShapeUpPressed(object sender, EventArgs e)
        {
            // Position 0 cannot move up, and -1 also fails this test.
            if (this.m_SelectedShapeIndex > 0)
            {
                SequenceEditorLayer layer = this.m_EditorLayerList[this.m_SelectedLayerIndex];

                // get reference to SequenceEditorShape
                IList<SequenceEditorShape> shapeList = layer.ShapeList;

                // current shape.
                SequenceEditorShape shape = shapeList[this.m_SelectedShapeIndex];

                // next zorder.
                SequenceEditorShape nextShape = shapeList[this.m_SelectedShapeIndex - 1];

                // cache zorder
                var shp = shape.ShapeIndex;
                var nxt = nextShape.ShapeIndex;

                // change the shapeindex.
                shapeList.Remove(nextShape);
                // Unlike the down move, the shape above is taken out and put back at the selected
                // position. For selected position 2 in [a, b, c], b is reinserted at 2, giving [a,
                // c, b], and the ShapeIndex values of b and c are swapped.
                shape.ShapeIndex = nxt;
                nextShape.ShapeIndex = shp;
                shapeList.Insert(this.m_SelectedShapeIndex, nextShape);

                this.AddShapeIndexChangeDetail(
                    this.m_SelectedShapeIndex, this.m_SelectedShapeIndex - 1, 
                    this.m_SelectedLayerIndex);

                if (this.SelectedShapeChanged != null)
                {
                    this.SelectedShapeChanged(this, new SequenceEditorEventArgs(
                        this.m_EditorLayerList, shape.Shape));
                }

                // The pre-decrement keeps the selection on the moved shape.
                this.m_EditorUI.PrepareShapeList(
                    this.m_EditorLayerList, this.m_SelectedLayerIndex, 
                    --this.m_SelectedShapeIndex);
            }
        }

        /// <summary>
        /// Changes the plotting order of the layer downwards.
        /// </summary>
        private void OnLayerDownPressed(object sender, EventArgs e)
        {
            // The last layer cannot move down.
            if (this.m_SelectedLayerIndex >= 0 && this.m_SelectedLayerIndex < this.m_EditorLayerList.Count - 1)
            {
                // Swap the layers.
                SequenceEditorLayer layer = this.m_EditorLayerList[this.m_SelectedLayerIndex];
                SequenceEditorLayer destLayer = this.m_EditorLayerList[this.m_SelectedLayerIndex + 1];

                // remove and add at the specified position.
                this.m_EditorLayerList.Remove(layer);
                // After the layer is removed, inserting it at its old position plus one puts it
                // just after the layer that followed it, so the two swap places.
                this.m_EditorLayerList.Insert(this.m_SelectedLayerIndex + 1, layer);

                this.AddLayerIndexChangeDetail(this.m_SelectedLayerIndex, this.m_SelectedLayerIndex + 1);

                // swap shape indexes
                SwapShapeIndexes(layer, destLayer);

                if (this.SelectedLayerChanged != null)
                {
                    // Reports the layer's new position, with -1 as the shape meaning no shape is
                    // selected.
                    this.SelectedLayerChanged(this,
                        new SelectionChangedEventArgs(this.m_SelectedLayerIndex + 1, -1));
                }

                this.m_EditorUI.PrepareLayerList(
                    this.m_EditorLayerList, this.m_SelectedLayerIndex + 1);
            }
        }

        /// <summary>
        /// Renumbers shapes after a layer moves below its neighbour. The neighbour's shapes take
        /// numbers starting from the moved layer's first ShapeIndex, and the moved layer's shapes
        /// follow. For example, a moved layer with 1, 2 and a neighbour with 3, 4, 5 become 4, 5
        /// and 1, 2, 3. Nothing changes when either layer has no shapes.
        /// </summary>
        private static void SwapShapeIndexes(SequenceEditorLayer selectedlayer, 
            SequenceEditorLayer destLayer)
        {
            // get references to the shapes.
            IList<SequenceEditorShape> selectedLayerShapeList = selectedlayer.ShapeList;
            IList<SequenceEditorShape> destLayerShapeList = destLayer.ShapeList;

            int index = 0, newShapeIndex = 0;

            if (selectedLayerShapeList.Count > 0)
            {
                if (destLayerShapeList.Count > 0)
                {
                    index = selectedLayerShapeList[0].ShapeIndex;
                    newShapeIndex = destLayerShapeList[0].ShapeIndex;

                    // first re assign the index of the destination layer.s
                    for (var j = 0; j < destLayerShapeList.Count; j++)
                    {
                        destLayerShapeList[j].ShapeIndex = index + j;

                        newShapeIndex = index + j + 1;
                    }

                    for (var j = 0; j < selectedLayerShapeList.Count; j++)
                    {
                        selectedLayerShapeList[j].ShapeIndex = newShapeIndex + j;
                    }
                }
            }
        }

        /// <summary>
        /// OnLayerUpPressed calls this with the moved layer as destLayer and the layer it passed as
        /// selectedlayer. So the moved layer's shapes are numbered from the passed layer's first
        /// ShapeIndex, and the passed layer's shapes follow: a passed layer with 1, 2 and a moved
        /// layer with 3, 4, 5 become 4, 5 and 1, 2, 3. An empty list on either side leaves every
        /// number as it was.
        /// </summary>
        private static void SwapShapeIndexesUpwards(SequenceEditorLayer destLayer, 
            SequenceEditorLayer selectedlayer)
        {
            // get references to the shapes.
            IList<SequenceEditorShape> selectedLayerShapeList = selectedlayer.ShapeList;
            IList<SequenceEditorShape> destLayerShapeList = destLayer.ShapeList;

            int index = 0, newShapeIndex = 0;

            if (selectedLayerShapeList.Count > 0)
            {
                if (destLayerShapeList.Count > 0)
                {
                    index = selectedLayerShapeList[0].ShapeIndex;
                    newShapeIndex = destLayerShapeList[0].ShapeIndex;

                    // First re-assing the index for the destination layer.
                    for (var j = 0; j < destLayerShapeList.Count; j++)
                    {
                        destLayerShapeList[j].ShapeIndex = index + j;

                        newShapeIndex = index + j + 1;
                    }

                    for (var j = 0; j < selectedLayerShapeList.Count; j++)
                    {
                        selectedLayerShapeList[j].ShapeIndex = newShapeIndex + j;
                    }
                }
            }
        }

        /// <summary>
        /// Changes the plotting order of the layer upwards.
        /// </summary>
        private void OnLayerUpPressed(object sender, EventArgs e)
        {
            // The first layer cannot move up.
            if (this.m_SelectedLayerIndex > 0)
            {
                // Swap the layers.
                SequenceEditorLayer layer = this.m_EditorLayerList[this.m_SelectedLayerIndex];
                SequenceEditorLayer destLayer = this.m_EditorLayerList[this.m_SelectedLayerIndex - 1];

                // remove and add at the specified position.
                this.m_EditorLayerList.Remove(destLayer);
                // The layer above is taken out and reinserted at the selected position, so it
                // lands just after the selected layer and the two swap places.
                this.m_EditorLayerList.Insert(this.m_SelectedLayerIndex, destLayer);

                this.AddLayerIndexChangeDetail(this.m_SelectedLayerIndex, this.m_SelectedLayerIndex - 1);

                // swap shape indexes
                SwapShapeIndexesUpwards(layer, destLayer);

                if (this.SelectedLayerChanged != null)
                {
                    // -1 as the shape means no shape is selected at the layer's new position.
                    this.SelectedLayerChanged(this, new SelectionChangedEventArgs(this.m_SelectedLayerIndex - 1, -1));
                }

                this.m_EditorUI.PrepareLayerList(
                    this.m_EditorLayerList, this.m_SelectedLayerIndex - 1);
            }
        }

        private void OnSelectedShapeChanged(object sender, EventArgs e)
        {
            // The UI must send SelectionChangedEventArgs here; a ShapeIndex of -1 means the shape
            // selection was cleared.
            this.m_SelectedShapeIndex = ((SelectionChangedEventArgs)e).ShapeIndex;

            SequenceEditorLayer layer = this.m_EditorLayerList[this.m_SelectedLayerIndex];

            IList<SequenceEditorShape> shapeList = layer.ShapeList;

            IxtadorShape shape = null;
            if (this.m_SelectedShapeIndex != -1)
                shape = shapeList[this.m_SelectedShapeIndex].Shape;

            if (this.SelectedShapeChanged != null)
            {
                this.SelectedShapeChanged(this, new SequenceEditorEventArgs(this.m_EditorLayerList, shape));
            }
        }

        private void OnSelectedLayerChanged(object sender, EventArgs e)
        {
            // The UI must send SelectionChangedEventArgs here as well; a LayerIndex of -1 means no
            // layer is selected.
            this.m_SelectedLayerIndex = ((SelectionChangedEventArgs)e).LayerIndex;

            if (this.m_SelectedLayerIndex != -1)
            {
                // A newly selected layer shows its shapes with none selected.
                this.m_EditorUI.PrepareShapeList(
                    this.m_EditorLayerList, this.m_SelectedLayerIndex, -1);
            }
            else
            {
                // With no layer selected, the shape list is emptied and listeners are told that no
                // shape is selected.
                this.m_EditorUI.PrepareShapeList(null, -1, -1);
                if (this.SelectedShapeChanged != null)
                {
                    this.SelectedShapeChanged(this, new SequenceEditorEventArgs(this.m_EditorLayerList, null));
                }
            }
        }

        private void OnOkPressed(object sender, EventArgs e)
        {
            // OK only raises the event; the recorded changes stay in the log, and a listener can
            // read them through GetSequenceChangedDetailList.
            if (this.SequenceChangeAccepted != null)
            {
                this.SequenceChangeAccepted(this, new EventArgs());
            }
        }

        private void OnCancelPressed(object sender, EventArgs e)
        {
            if (this.Terminated != null)
            {
                // Cancel raises Terminated without clearing the change log.
                this.Terminated(this, new EventArgs());
            }
        }

        private void OnReversedShapePressed(object sender, EventArgs e)
        {
            // This is called when the reverse button is pressed.
            // The selected shape is reversed by the custom shape operations
            // and replaces the shape in the editor layer.

            SequenceEditorLayer layer = this.m_EditorLayerList[this.m_SelectedLayerIndex];

            IList<SequenceEditorShape> shapeList = layer.ShapeList;

            // Nothing happens unless a shape within the list is selected.
            if (this.m_SelectedShapeIndex >= 0 && this.m_SelectedShapeIndex < shapeList.Count)
            {
                IxtadorShape shape = shapeList[this.m_SelectedShapeIndex].Shape;

                // The operator decides the result; null leaves the shape as it was, and no change
                // is recorded.
                IxtadorShape reversedShape = this.m_CustomShapeOperations.ReverseShape(shape);

                if (reversedShape != null)
                {
                    this.AddShapeReverseChangeDetail(this.m_SelectedLayerIndex,
                        this.m_SelectedShapeIndex, reversedShape);

                    // The display name is looked up from the original shape, not from the reversed
                    // one.
                    String shapeName = this.m_CustomShapeResource.GetShapeName(shape);

                    // The replacement keeps the sequence number and source layer of the shape it
                    // replaces.
                    SequenceEditorShape editorShape = new SequenceEditorShape(shapeName, 
                        reversedShape, shapeList[this.m_SelectedShapeIndex].ShapeIndex, 
                        shapeList[this.m_SelectedShapeIndex].OriginalLayerIndex);

                    shapeList[this.m_SelectedShapeIndex] = editorShape;

                    // raise the changed event.
                    if (this.SelectedShapeChanged != null)
                    {
                        this.SelectedShapeChanged(this, new SequenceEditorEventArgs(
                            this.m_EditorLayerList, shapeList[this.m_SelectedShapeIndex].Shape));
                    }
                }
                
                // The shape list is redrawn whether or not the reversal produced a shape.
                this.m_EditorUI.PrepareShapeList(
                    this.m_EditorLayerList, this.m_SelectedLayerIndex, this.m_SelectedShapeIndex);
            }            
        }
        #endregion
    }
}
