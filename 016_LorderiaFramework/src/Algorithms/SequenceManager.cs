/*
 * Keeps an editable copy of a layer list in which shapes can be moved up or down inside a layer,
 * layers can be swapped with a neighbour, and a single shape can be replaced by a reversed copy,
 * all in response to events from an ISequenceEditorUI. SetUI, and SetCustomShapeResource when
 * shape names are needed, must come before Initialize, which converts the layers, wires the UI
 * handlers, starts a fresh change log and raises SequenceChanged. Each edit handler changes
 * SeqEditorLayer in place, appends a SequenceChangeDetail to the log, raises the manager's own
 * events and asks the UI to redraw. The selected layer and shape positions, written by the UI
 * selection handlers, decide which entries an edit touches. OK and Cancel only raise
 * SequenceChangeAccepted or Terminated, and callers read the log through
 * GetSequenceChangedDetailList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Algorithm;


namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// 图层与图元的次序管理
    /// </summary>
    public class SequenceManager
    {

        #region Constructors (1)

        /// <summary>
        /// Starts with placeholder resource and operator objects and with both selections at -1,
        /// meaning nothing is selected; SetCustomShapeResource can replace the resource, while
        /// nothing in this class replaces the operator used for reversing.
        /// </summary>
        public SequenceManager()
        {
            ResCustomShape = new EmptyShapeResource();
            OperaCustomShape = new EmptyShapeOperator();

            selectedShapeIndex = -1;
            selectedLayerIndex = -1;
        }

        #endregion Constructors

        #region Events (5)

        public event EventHandler SequenceChanged;
        public event EventHandler SelectedShapeChanged;
        public event EventHandler SelectedLayerChanged;
        public event EventHandler SequenceChangeAccepted;
        public event EventHandler Terminated;

        #endregion Events

        #region Methods

        /// <summary>
        /// Returns the log list itself rather than a copy, so it goes on growing with later edits
        /// and is replaced by a new list on the next Initialize; it is null until Initialize has
        /// run with a UI set.
        /// </summary>
        public IList<SequenceChangeDetail> GetSequenceChangedDetailList()
        {
            return listSeqChangeDetail;
        }

        /// <summary>
        /// Without a UI only the layer conversion happens, with no handlers, log or redraw, and
        /// shape names come from whichever resource is current at this moment. A null list keeps
        /// the layers from the previous conversion.
        /// </summary>
        public void Initialize(IList<LorderiaLayer> layerList)
        {
            if (layerList != null)
            {
                ConvertLayers(layerList);
            }

            if (seqEditorUI != null)
            {
                // Handlers from an earlier Initialize are dropped so each is hooked only once.
                seqEditorUI.ShapeDownPressed -= new EventHandler(seqEditorUI_ShapeDownPressed);
                seqEditorUI.ShapeUpPressed -= new EventHandler(seqEditorUI_ShapeUpPressed);
                seqEditorUI.LayerDownPressed -= new EventHandler(seqEditorUI_LayerDownPressed);
                seqEditorUI.LayerUpPressed -= new EventHandler(seqEditorUI_LayerUpPressed);
                seqEditorUI.SelectedLayerChanged -= new EventHandler(seqEditorUI_SelectedLayerChanged);
                seqEditorUI.SelectedShapeChanged -= new EventHandler(seqEditorUI_SelectedShapeChanged);
                seqEditorUI.OkPressed -= new EventHandler(seqEditorUI_OkPressed);
                seqEditorUI.CancelPressed -= new EventHandler(seqEditorUI_CancelPressed);
                seqEditorUI.ReversedShapePressed -= new EventHandler(seqEditorUI_ReversedShapePressed);
                seqEditorUI.ShapeDownPressed += new EventHandler(seqEditorUI_ShapeDownPressed);
                seqEditorUI.ShapeUpPressed += new EventHandler(seqEditorUI_ShapeUpPressed);
                seqEditorUI.LayerDownPressed += new EventHandler(seqEditorUI_LayerDownPressed);
                seqEditorUI.LayerUpPressed += new EventHandler(seqEditorUI_LayerUpPressed);
                seqEditorUI.SelectedLayerChanged += new EventHandler(seqEditorUI_SelectedLayerChanged);
                seqEditorUI.SelectedShapeChanged += new EventHandler(seqEditorUI_SelectedShapeChanged);
                seqEditorUI.OkPressed += new EventHandler(seqEditorUI_OkPressed);
                seqEditorUI.CancelPressed += new EventHandler(seqEditorUI_CancelPressed);
                seqEditorUI.ReversedShapePressed += new EventHandler(seqEditorUI_ReversedShapePressed);

                // Recreated on each Initialize, so details recorded before are dropped.
                listSeqChangeDetail = new List<SequenceChangeDetail>();
                //渲染当前起始图层
                seqEditorUI.PrepareLayerList(SeqEditorLayer, -1);
                //渲染所有图层
                InitializePlugin();

            }
        }


        /// <summary>
        /// Cancel neither undoes the edits on SeqEditorLayer nor clears the log.
        /// </summary>
        void seqEditorUI_CancelPressed(object sender, EventArgs e)
        {
            Terminated(this, new EventArgs());
        }

        public void SetCustomShapeResource(ICustomShapeResources customShapeResource)
        {
            ResCustomShape = customShapeResource;
        }

        /// <summary>
        /// Only stores the reference; the UI's events are hooked in Initialize, so a UI set
        /// afterwards gets no handlers until Initialize runs again.
        /// </summary>
        public void SetUI(ISequenceEditorUI ui)
        {
            seqEditorUI = ui;
        }

        /// <summary>
        /// 记录图层级别下Shape顺序数组的改变
        /// </summary>
        /// <param name="currentIndex">当前操作的位置</param>
        /// <param name="newIndex">移动后的正确位置</param>
        /// <param name="layerIndex">被修改的索引</param>
        private void ChangeShapeChangeList(int currentIndex, int newIndex, int layerIndex)
        {

            // Both layer arguments are the same layer because a shape move never leaves its layer;
            // moving the shape at position 3 up in layer 1 logs (1, 1, 3, 2).
            ShapeIndexChangeDetail shapeIndexChangeDetail = new ShapeIndexChangeDetail(layerIndex
            , layerIndex, currentIndex, newIndex);
            listSeqChangeDetail.Add(shapeIndexChangeDetail);

        }

        /// <summary>
        /// 记录图层级之间Shape顺序数组的改变
        /// </summary>
        /// <param name="oldLayerIndex">当前被修改的图层顺序</param>
        /// <param name="newLayerIndex">修改后的顺序</param>
        private void ChangeLayerChangeList(int oldLayerIndex, int newLayerIndex)
        {
            // Records list positions before and after one swap: LayerUpPressed logs (L, L-1) and
            // LayerDownPressed logs (L, L+1).
            LayerIndexChangeDetail layerIndexChangeDetail = new LayerIndexChangeDetail(oldLayerIndex, newLayerIndex);
            listSeqChangeDetail.Add(layerIndexChangeDetail);
        }

        private void ChangeShapeReverseChangeList(int layerIndex, int shapeIndex, LorderiaShape reversedShape)
        {
            // Keeps the reversed shape object itself with its layer and list position, so the log
            // carries the replacement as well as its place.
            ShapeReverseChangeDetail shapeReverseChangeDetail = new ShapeReverseChangeDetail(layerIndex, shapeIndex, reversedShape);
            listSeqChangeDetail.Add(shapeReverseChangeDetail);
        }
        #region imp
        /// <summary>
        /// 将外部对于Layer的描述转换成SequenceManager算法需要的参量
        /// 应用实现代码
        /// </summary>
        /// <param name="listetlLayer"></param>
        private void ConvertLayers(IList<LorderiaLayer> listetlLayer)
        {
            // Rebuilt from scratch, so edits made to an earlier conversion are lost.
            SeqEditorLayer = new List<SequenceEditorLayer>();
            // The shape counter runs across all layers and is increased before use: layers of 2
            // and 3 shapes give ShapeIndex 1, 2 in layer 0 and 3, 4, 5 in layer 1, while layer
            // indices start at 0.
            int nConvshapeIndex = 0;
            int nlayerIndex = -1;
            foreach (LorderiaLayer etllayer in listetlLayer)
            {
                nlayerIndex++;
                SequenceEditorLayer seqConvEdilayer = new SequenceEditorLayer(etllayer);
                foreach (LorderiaShape lorderiaShape in etllayer.ShapeList)
                {
                    nConvshapeIndex++;

                    string shapeName = ResCustomShape.GetShapeName(lorderiaShape);
                    //初始化的时候就将图元的原始图层索引值和Shape顺序索引值给确定下来
                    SequenceEditorShape seqEdiShape =
                        new SequenceEditorShape(shapeName, lorderiaShape, nConvshapeIndex, nlayerIndex);
                    seqConvEdilayer.ShapeList.Add(seqEdiShape);

                }
                SeqEditorLayer.Add(seqConvEdilayer);
            }
        }


        private void InitializePlugin()
        {
            // Sends the whole converted list with no shape.
            SequenceChanged(this, new SequenceEditorEventArgs(SeqEditorLayer, null));
        }

        private void seqEditorUI_ShapeUpPressed(object sender, EventArgs e)
        {
            // Position 0 has nothing above it, so the top shape stays put; selectedLayerIndex is
            // not tested and must already name a layer.
            if (selectedShapeIndex > 0)
            {
                //获取当前层指针
                SequenceEditorLayer pCurSeqEdiLayer = SeqEditorLayer[selectedLayerIndex];

                //获取该层的顺序数组
                IList<SequenceEditorShape> pListCurShapeSeqEdiLayer = pCurSeqEdiLayer.ShapeList;

                //每次交换时候保存索引值便于纠正其他没有交换的索引值
                SequenceEditorShape seqEdi1 = pListCurShapeSeqEdiLayer[selectedShapeIndex];
                SequenceEditorShape seqEdi2 = pListCurShapeSeqEdiLayer[selectedShapeIndex - 1];
                // Both numbers are read before the swap so that each shape can take the other's.
                int nIndex1 = seqEdi1.ShapeIndex;
                int nIndex2 = seqEdi2.ShapeIndex;

                //下面四条语句：将选中的shape_Index次序+1,其他Shape的次序保持不变
                pListCurShapeSeqEdiLayer.Remove(seqEdi2);
                seqEdi1.ShapeIndex = nIndex2;
                seqEdi2.ShapeIndex = nIndex1;
                // Removing the upper neighbour slides the selected shape into s-1, and inserting
                // the neighbour at s completes the swap, while the exchanged ShapeIndex values
                // keep rising with position: s = 2 in [A,B,C] numbered 5,6,7 gives [A,C,B]
                // numbered 5,6,7.
                pListCurShapeSeqEdiLayer.Insert(selectedShapeIndex, seqEdi2);

                //记录Sequent的变化list
                ChangeShapeChangeList(selectedShapeIndex, selectedShapeIndex - 1, selectedLayerIndex);




                // Raised with the moved shape; the pre-decrement in the UI call below moves
                // selectedShapeIndex with it, so repeated presses keep moving the same shape.
                SelectedShapeChanged(this, new SequenceEditorEventArgs(SeqEditorLayer, seqEdi1.Shape));

                //将选中的SHAPE在数组中的INDEX值变化的情况刷新到UI当中

                seqEditorUI.PrepareShapeList(SeqEditorLayer, selectedLayerIndex, --selectedShapeIndex);
            }
        }

        /// <summary>
        /// Unlike the upward move, the layer is fetched before any range test, so
        /// selectedLayerIndex must name a layer even when no shape is selected.
        /// </summary>
        private void seqEditorUI_ShapeDownPressed(object sender, EventArgs e)
        {
            //获取当前层指针
            SequenceEditorLayer pCurSeqEdiLayer = SeqEditorLayer[selectedLayerIndex];

            //获取该层的顺序数组
            IList<SequenceEditorShape> pListCurShapeSeqEdiLayer = pCurSeqEdiLayer.ShapeList;

            //此处应该是小于当中shape数组的值
            if (selectedShapeIndex >= 0 && selectedShapeIndex < pListCurShapeSeqEdiLayer.Count - 1)
            {
                // Count - 1 as the bound keeps the last shape, which has nothing below it, in
                // place, and -1 is rejected too.
                SequenceEditorShape seqEdi1 = pListCurShapeSeqEdiLayer[selectedShapeIndex];
                SequenceEditorShape seqEdi2 = pListCurShapeSeqEdiLayer[selectedShapeIndex + 1];
                int nIndex1 = seqEdi1.ShapeIndex;
                int nIndex2 = seqEdi2.ShapeIndex;

                // Mirror of the upward move: the selected shape is taken out and put back one slot
                // lower, so s = 0 in [A,B] numbered 1,2 becomes [B,A] numbered 1,2.
                pListCurShapeSeqEdiLayer.Remove(seqEdi1);
                seqEdi1.ShapeIndex = nIndex2;
                seqEdi2.ShapeIndex = nIndex1;
                pListCurShapeSeqEdiLayer.Insert(selectedShapeIndex + 1, seqEdi1);

                ChangeShapeChangeList(selectedShapeIndex, selectedShapeIndex + 1, selectedLayerIndex);

                // The pre-increment in the UI call below keeps the moved shape selected at s + 1.
                SelectedShapeChanged(this, new SequenceEditorEventArgs(SeqEditorLayer, seqEdi1.Shape));

                //将选中的SHAPE在数组中的INDEX值变化的情况刷新到UI当中
                seqEditorUI.PrepareShapeList(SeqEditorLayer, selectedLayerIndex, ++selectedShapeIndex);
            }
        }

        private void seqEditorUI_LayerUpPressed(object sender, EventArgs e)
        {
            if (selectedLayerIndex > 0)
            {
                //这里不能直接调用currLayer里面的内容。
                SequenceEditorLayer currSeqLayer = SeqEditorLayer[selectedLayerIndex];
                SequenceEditorLayer pLayerUp = SeqEditorLayer[selectedLayerIndex - 1];

                // Taking the upper neighbour out and reinserting it at L swaps the two layers and
                // leaves the selected layer at L - 1.
                SeqEditorLayer.Remove(pLayerUp);
                SeqEditorLayer.Insert(selectedLayerIndex, pLayerUp);

                // After logging, ReorderIndex1 renumbers both layers' shapes so that the layer now
                // on top gets the lower numbers.
                ChangeLayerChangeList(selectedLayerIndex, selectedLayerIndex - 1);
                //调整shape的序列值
                ReorderIndex1(currSeqLayer, pLayerUp);


                // Announces position L - 1 with no shape selected; this handler leaves
                // selectedLayerIndex unchanged, since only seqEditorUI_SelectedLayerChanged
                // assigns it.
                SelectedLayerChanged(this, new SelectionChangedEventArgs(selectedLayerIndex - 1, -1));
                seqEditorUI.PrepareLayerList(SeqEditorLayer, selectedLayerIndex - 1);
            }
        }

        private void seqEditorUI_LayerDownPressed(object sender, EventArgs e)
        {
            // The last layer cannot move down, and -1 is rejected as well.
            if (selectedLayerIndex >= 0 && selectedLayerIndex < SeqEditorLayer.Count - 1)
            {
                SequenceEditorLayer currSeqLayer = SeqEditorLayer[selectedLayerIndex];
                SequenceEditorLayer pLayerDown = SeqEditorLayer[selectedLayerIndex + 1];
                // Removing the selected layer and reinserting it at L + 1 swaps it with the layer
                // below.
                SeqEditorLayer.Remove(currSeqLayer);
                SeqEditorLayer.Insert(selectedLayerIndex + 1, currSeqLayer);

                // ReorderIndex gets the moved layer first and gives the layer that rose to L the
                // moved layer's old starting number.
                ChangeLayerChangeList(selectedLayerIndex, selectedLayerIndex + 1);
                //调整shape的序列值
                ReorderIndex(currSeqLayer, pLayerDown);


                SelectedLayerChanged(this, new SelectionChangedEventArgs(selectedLayerIndex + 1, -1));
                seqEditorUI.PrepareLayerList(SeqEditorLayer, selectedLayerIndex + 1);
            }
        }

        /// <summary>
        /// Asks the shape operator for a reversed copy of the selected shape; a null result means
        /// nothing is replaced or logged, but the UI list is redrawn either way. The replacement
        /// keeps the old entry's ShapeIndex and OriginalLayerIndex and takes its display name from
        /// the shape before reversal, and as with the moves a valid selectedLayerIndex is needed
        /// before the range test.
        /// </summary>
        private void seqEditorUI_ReversedShapePressed(object sender, EventArgs e)
        {
            SequenceEditorLayer pCurSeqEdiLayer = SeqEditorLayer[selectedLayerIndex];
            IList<SequenceEditorShape> pListCurShapeSeqEdiLayer = pCurSeqEdiLayer.ShapeList;
            if (selectedShapeIndex >= 0 && selectedShapeIndex < pListCurShapeSeqEdiLayer.Count)
            {
                LorderiaShape etlshape = pListCurShapeSeqEdiLayer[selectedShapeIndex].Shape;
                LorderiaShape oriShape = OperaCustomShape.ReverseShape(etlshape);
                if (oriShape != null)
                {
                    ChangeShapeReverseChangeList(selectedLayerIndex, selectedShapeIndex, oriShape);

                    string shapeName = ResCustomShape.GetShapeName(etlshape);
                    SequenceEditorShape seqNewEdiShape =
                        new SequenceEditorShape(shapeName, oriShape, pListCurShapeSeqEdiLayer[selectedShapeIndex].ShapeIndex, pListCurShapeSeqEdiLayer[selectedShapeIndex].OriginalLayerIndex);
                    pListCurShapeSeqEdiLayer[selectedShapeIndex] = seqNewEdiShape;

                    SelectedShapeChanged(this, new SequenceEditorEventArgs(SeqEditorLayer, pListCurShapeSeqEdiLayer[selectedShapeIndex].Shape));

                }//if
                seqEditorUI.PrepareShapeList(SeqEditorLayer, selectedLayerIndex, selectedShapeIndex);

            }//if






        }

        #endregion

        /// <summary>
        /// Renumbers the shapes of two swapped layers into one run that starts at the first
        /// ShapeIndex of seqEditorLayer2: seqEditorLayer1's shapes count up from there and
        /// seqEditorLayer2's follow. A moved layer numbered 4,5 and the layer below numbered 6,7,8
        /// become 7,8 and 4,5,6; if either layer is empty, nothing is renumbered.
        /// </summary>
        private static void ReorderIndex(SequenceEditorLayer seqEditorLayer2, SequenceEditorLayer seqEditorLayer1)
        {
            IList<SequenceEditorShape> tempList1 = seqEditorLayer2.ShapeList;
            IList<SequenceEditorShape> tempList2 = seqEditorLayer1.ShapeList;

            if (tempList1.Count > 0 && tempList2.Count > 0)
            {
                int tempIndex1 = tempList1[0].ShapeIndex;
                int tempIndex2 = tempList2[0].ShapeIndex;
                for (int i = 0; i < tempList2.Count; i++)
                {
                    tempList2[i].ShapeIndex = tempIndex1 + i;//原来层的第一个的Index
                    // Ends one past the last number handed out; the value read before the loop is
                    // always overwritten, because the loop runs at least once when both lists have
                    // shapes.
                    tempIndex2 = tempIndex1 + i + 1;
                }
                for (int i = 0; i < tempList1.Count; i++)
                {
                    tempList1[i].ShapeIndex = tempIndex2 + i;//原来层的第一个的Index
                }

            }
        }


        /// <summary>
        /// Same renumbering with the roles passed the other way round: the run starts at
        /// seqEditorLayer's first number, temp_EditorLayor takes the first numbers and
        /// seqEditorLayer follows, so an upper layer 1,2,3 and a selected layer 4,5 become 3,4,5
        /// and 1,2 after the move up.
        /// </summary>
        private static void ReorderIndex1(SequenceEditorLayer temp_EditorLayor, SequenceEditorLayer seqEditorLayer)
        {
            IList<SequenceEditorShape> tempList1 = seqEditorLayer.ShapeList;
            IList<SequenceEditorShape> tempList2 = temp_EditorLayor.ShapeList;

            if (tempList1.Count > 0 && tempList2.Count > 0)
            {
                int tempIndex1 = tempList1[0].ShapeIndex;
                int tempIndex2 = tempList2[0].ShapeIndex;
                for (int i = 0; i < tempList2.Count; i++)
                {
                    tempList2[i].ShapeIndex = tempIndex1 + i;//原来层的第一个的Index
                    tempIndex2 = tempIndex1 + i + 1;
                }
                for (int i = 0; i < tempList1.Count; i++)
                {
                    tempList1[i].ShapeIndex = tempIndex2 + i;//原来层的第一个的Index
                }

            }

        }
        #endregion


        /// <summary>
        /// The cast requires SelectionChangedEventArgs; a shape position of -1 is passed on as a
        /// null shape, but the layer entry is read first, so a layer must be selected.
        /// </summary>
        private void seqEditorUI_SelectedShapeChanged(object sender, EventArgs e)
        {
            selectedShapeIndex = ((SelectionChangedEventArgs)e).ShapeIndex;
            SequenceEditorLayer pCurSeqEdiLayer = SeqEditorLayer[selectedLayerIndex];
            IList<SequenceEditorShape> pListCurShapeSeqEdiLayer = pCurSeqEdiLayer.ShapeList;

           
            LorderiaShape etlshape = null;
            if (selectedShapeIndex != -1)
            {
                etlshape = pListCurShapeSeqEdiLayer[selectedShapeIndex].Shape;
            }
            SelectedShapeChanged(this, new SequenceEditorEventArgs(SeqEditorLayer, etlshape));
        }

        /// <summary>
        /// A layer position lists that layer's shapes with none selected, while -1 empties the
        /// shape list and tells listeners no shape is selected; selectedShapeIndex is left as it
        /// was in both cases.
        /// </summary>
        private void seqEditorUI_SelectedLayerChanged(object sender, EventArgs e)
        {
            selectedLayerIndex = ((SelectionChangedEventArgs)e).LayerIndex;


            if (selectedLayerIndex != -1)
            {
                seqEditorUI.PrepareShapeList(SeqEditorLayer, selectedLayerIndex, -1);
            }
            else
            {
                seqEditorUI.PrepareShapeList(null, -1, -1);
                SelectedShapeChanged(this, new SequenceEditorEventArgs(SeqEditorLayer, null));
            }

        }

        /// <summary>
        /// Only raises SequenceChangeAccepted; the edited layers and the log stay as they are.
        /// </summary>
        private void seqEditorUI_OkPressed(object sender, EventArgs e)
        {  
            SequenceChangeAccepted(this, new EventArgs());
        }

        #region Fields (7)

        /// <summary>
        /// Gives display names for shapes during conversion and reversal.
        /// </summary>
        private ICustomShapeResources ResCustomShape;

        private ICustomShapeOperations OperaCustomShape;

        /// <summary>
        /// Working copy that every edit changes; its order is the current layer order.
        /// </summary>
        private List<SequenceEditorLayer> SeqEditorLayer;

        private ISequenceEditorUI seqEditorUI;

        /// <summary>
        /// Position in the selected layer's ShapeList, or -1.
        /// </summary>
        private int selectedShapeIndex;

        /// <summary>
        /// Position in SeqEditorLayer, or -1.
        /// </summary>
        private int selectedLayerIndex;

        /// <summary>
        /// Edits in the order made since the last Initialize.
        /// </summary>
        private IList<SequenceChangeDetail> listSeqChangeDetail;

        #endregion Fields
    }
}
