using System;
using System.Collections.Generic;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Defines the UI portion of the sequence editor.
    /// 
    /// Event properties:
    /// 
    /// SelectedShapeChanged
    /// SelectedLayerChanged
    /// ShapeUpPressed
    /// ShapeDownPressed
    /// LayerUpPressed
    /// LayerDownPressed
    /// OkPressed
    /// CancelPressed
    /// ReversedShapePressed
    /// 
    /// Methods:
    /// 
    /// ShowLayerList
    /// PrepareLayerList
    /// PrepareShapeList
    /// GetShapeList
    /// </summary>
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

        /// <summary>
        /// These calls take the whole layer list, and the active indexes select what is shown as
        /// selected.
        /// </summary>
        void ShowLayerList( IList<SequenceEditorLayer> layerList );

        void PrepareLayerList( IList<SequenceEditorLayer> layerList , int activeLayerIndex );

        void PrepareShapeList( IList<SequenceEditorLayer> layerList , int activeLayerIndex , int activeShapeIndex );

        /// <summary>
        /// Reads the shape order back from the UI, as edited by the user.
        /// </summary>
        IList<SequenceEditorShape> GetShapeList();
    }
}
