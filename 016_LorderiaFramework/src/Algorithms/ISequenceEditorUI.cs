/*
 * Declares the view side of a sequence editor. It raises events when the selected shape or layer
 * changes, and when the shape up or down, layer up or down, reverse, OK or cancel buttons are
 * pressed. It takes layer lists to show, or to prepare with an active layer index and, for the
 * shape list, an active shape index. It hands back its current list of shapes.
 */
using System;
using System.Collections.Generic;

namespace Lorderia.Framework.Algorithms
{
    public interface ISequenceEditorUI
    {
        event EventHandler SelectedShapeChanged;
        event EventHandler SelectedLayerChanged;
        event EventHandler ShapeUpPressed;
        event EventHandler ShapeDownPressed;
        event EventHandler LayerUpPressed;
        event EventHandler LayerDownPressed;
        event EventHandler OkPressed;
        event EventHandler CancelPressed;
        event EventHandler ReversedShapePressed;

        void ShowLayerList(IList<SequenceEditorLayer> layerList);
        void PrepareLayerList(
			IList<SequenceEditorLayer> layerList, int activeLayerIndex);
        void PrepareShapeList(IList<SequenceEditorLayer> layerList,
            int activeLayerIndex, int activeShapeIndex);
        IList<SequenceEditorShape> GetShapeList();
    }
}
