/*
 * Event data that carries the sequence editor's current layer list and selected shape; both are
 * fixed when the object is built and exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms {
    /// <summary>
    /// SequenceEditorEventArgs
    /// </summary>
    public class SequenceEditorEventArgs : EventArgs {

        IList<SequenceEditorLayer> listEditeorLayer;
        /// <summary>
        /// 当前选取的LayerList
        /// </summary>
        public IList<SequenceEditorLayer> LayerList {
            get {
                return listEditeorLayer;
            }
        }
        LorderiaShape lorderiaShape;

        /// <summary>
        /// 当前选取的Shape
        /// </summary>
        public LorderiaShape SelectedShape {
            get {
                return lorderiaShape;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SequenceEditorEventArgs(IList<SequenceEditorLayer> layerList, LorderiaShape selectedShape) {
            // The list is stored by reference, so a handler sees later changes the sender makes to
            // that same list; either argument may be null.
            this.listEditeorLayer = layerList;
            this.lorderiaShape = selectedShape;
        }
    }
}
