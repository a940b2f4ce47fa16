/*
 * Undo/redo record for an image invert or gray change on a group of shapes. SetOldState and
 * SetNewState each record, for every shape passed, the shape reference with its file path, gray
 * flag and invert count. UnDo writes the "before" values back and ReDo writes the "after" values
 * back, calling ResourceRestore on each image. Every shape passed in must be an HM_Image, since
 * each step casts to it. Exceptions during undo or redo are caught and shown in a message box.
 */
using Lorderia.Framework.Shapes;
using GlobalManager;
using DrataTix;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace HM_BLL_Action
{
    /// <summary>
    /// 撤销还原(反相)
    /// </summary>
    [Serializable]
    class Action_ImageInvert : Action_Base
    {
        /// <summary>
        /// One entry per shape, in the order given to SetOldState; UnDo replays these values.
        /// </summary>
        private List<structImageDataInfo> m_arrShapeContextInfoPre = new List<structImageDataInfo>();
        /// <summary>
        /// One entry per shape, in the order given to SetNewState; ReDo replays these values.
        /// </summary>
        private List<structImageDataInfo> m_arrShapeContextInfoThis = new List<structImageDataInfo>();
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
        public Action_ImageInvert()
        {

        }

        //修改之前的状态
        public void SetOldState(List<LorderiaShape> arrShape)
        {
            // Entries are appended, not replaced, so calling this twice keeps both sets and UnDo
            // replays both in order.
            for (int i = 0; i < arrShape.Count; i++)
            {
                structImageDataInfo tempShapeContext = new structImageDataInfo();
                // The shape reference itself is kept, so undo and redo act on the same live object
                // rather than on a copy.
                tempShapeContext.theShape = arrShape[i];
                HM_Image theHM_ImageTool = (HM_Image)tempShapeContext.theShape;
                tempShapeContext.stFilePath = theHM_ImageTool.filePath;
                tempShapeContext.bGrayEnable = theHM_ImageTool.GrayEnable;
                tempShapeContext.nInvertCount = theHM_ImageTool.GrayInvert;
                m_arrShapeContextInfoPre.Add(tempShapeContext);
            }
        }
        //修改之后的状态
        public void SetNewState(List<LorderiaShape> arrShape)
        {
            for (int i = 0; i < arrShape.Count; i++)
            {
                structImageDataInfo tempShapeContext = new structImageDataInfo();
                tempShapeContext.theShape = arrShape[i];
                HM_Image theHM_ImageTool = (HM_Image)tempShapeContext.theShape;
                tempShapeContext.stFilePath = theHM_ImageTool.filePath;
                tempShapeContext.bGrayEnable = theHM_ImageTool.GrayEnable;
                tempShapeContext.nInvertCount = theHM_ImageTool.GrayInvert;
                m_arrShapeContextInfoThis.Add(tempShapeContext);
            }
        }

        public override void ReDo()
        {
            try
            {
                m_lstEntities.Clear();
                foreach (var temp in m_arrShapeContextInfoThis)
                {
                    // All three values are set before ResourceRestore, so the restore sees the
                    // complete recorded state.
                    HM_Image theHM_ImageTool = (HM_Image)(temp.theShape);
                    theHM_ImageTool.GrayInvert = temp.nInvertCount;
                    theHM_ImageTool.GrayEnable = temp.bGrayEnable;
                    theHM_ImageTool.filePath = temp.stFilePath;
                    theHM_ImageTool.ResourceRestore();
                }
                // Memory is cleared once here after all images, whereas UnDo clears it after each
                // image.
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception Except)
            {
                // An exception stops the loop: with three images and a failure on the second, the
                // first keeps its restored values and the third is left unchanged.
                MessageBox.Show(Except.Message);
            }
        }

        public override void UnDo()
        {
            try
            {
                m_lstEntities.Clear();
                foreach (var temp in m_arrShapeContextInfoPre)
                {
                    HM_Image theHM_ImageTool = (HM_Image)(temp.theShape);
                    theHM_ImageTool.GrayInvert = temp.nInvertCount;
                    theHM_ImageTool.GrayEnable = temp.bGrayEnable;
                    theHM_ImageTool.filePath = temp.stFilePath;
                    theHM_ImageTool.ResourceRestore();
                    GlobalManager.GC_Collect.ClearMemory();
                }
            }
            catch (Exception Except)
            {
                MessageBox.Show(Except.Message);
            }
        }

        public override void ResourceDestory()
        {
            // After this the lists are null, so a later UnDo or ReDo throws inside its try and
            // shows a message box.
            m_arrShapeContextInfoPre = null;
            m_arrShapeContextInfoThis = null;
            m_lstEntities = null;
            base.ResourceDestory();
        }
    }
}
