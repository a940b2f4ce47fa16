/*
 * Undo and redo records for three kinds of edits on drawing shapes. Action_JumpNumArray swaps one
 * source shape on a layer for a generated set of shapes, or swaps it back, and then tells the
 * base's m_view about the change. Action_ImageGray keeps before and after snapshots of each
 * image's gray settings and writes one snapshot back. Action_Align moves each entity by a stored
 * offset, and by the negated offset to undo. The image action needs SetOldState and SetNewState
 * called before UnDo or ReDo can restore anything.
 */
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using CalvaLio;
using DrataTix;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HM_BLL_Action
{
    [Serializable]
    class Action_JumpNumArray : Action_Base
    {
        private LorderiaShape m_oldShape;
        private List<LorderiaShape> m_lstEntities;
        private LorderiaLayer m_theLayer = null;

        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so changes the caller later makes
        /// to that list also change what ReDo adds and UnDo removes.
        /// </summary>
        public Action_JumpNumArray(LorderiaShape _oldShape, List<LorderiaShape> _lstEntities, LorderiaLayer theLayer)
            : base()
        {
            m_oldShape = _oldShape;
            m_lstEntities = _lstEntities;
            m_theLayer = theLayer;
        }

        /// <summary>
        /// Removes the source shape from the layer, then appends every generated shape, so the
        /// layer ends up holding the array instead of the source.
        /// </summary>
        public override void ReDo()
        {
            //  移除阵列数据
            for (int i = 0; i < m_theLayer.ShapeList.Count; ++i)
            {
                // Matches on GetID, so the first shape in the list sharing the old shape's ID is
                // the one removed.
                if (m_oldShape.GetID() == m_theLayer.ShapeList[i].GetID())
                {
                    // The break stops the loop right after RemoveAt, so the shifted indices are
                    // never read, and at most one shape is removed. If no ID matches, nothing is
                    // removed.
                    m_theLayer.ShapeList.RemoveAt(i);
                    break;
                }
            }

            //  添加当前阵列图元
            I_HM_EntityCommon theEntity;
            foreach (LorderiaShape shpae in m_lstEntities)
            {
                // Each generated shape must implement I_HM_EntityCommon. Otherwise the as cast
                // yields null and the SetView call below throws.
                theEntity = shpae as I_HM_EntityCommon;
                theEntity.SetView(ref m_view);
                m_theLayer.ShapeList.Add(shpae);
            }
            // Any exception from the view notification is discarded, so the layer changes made
            // above stay in place even if the view update fails.
            try
            {
                m_view.ProcessActionJumpNumArrayRedo(m_oldShape, m_lstEntities);
            }
            catch (Exception)
            {

            }

        }

        public override void UnDo()
        {
            //  移除阵列数据
            for (int j = 0; j < m_lstEntities.Count; ++j)
            {
                // For each generated shape, removes the first layer shape with the same ID. A
                // generated shape that is no longer on the layer is simply skipped.
                for (int i = 0; i < m_theLayer.ShapeList.Count; ++i)
                {
                    if (m_lstEntities[j].GetID() == m_theLayer.ShapeList[i].GetID())
                    {
                        m_theLayer.ShapeList.RemoveAt(i);
                        break;
                    }
                }
            }

            //  添加源图元
            I_HM_EntityCommon theEntity = m_oldShape as I_HM_EntityCommon;
            theEntity.SetView(ref m_view);
            // The source shape is appended to the end of ShapeList, not put back at the index ReDo
            // removed it from, so the layer's shape order can differ after an undo.
            m_theLayer.ShapeList.Add(m_oldShape);

            try
            {
                m_view.ProcessActionJumpNumArrayUndo(m_oldShape, m_lstEntities);
            }
            catch (Exception)
            {

            }
        }

        public override void ResourceDestory()
        {
            base.ResourceDestory();
        }
    }

    [Serializable]
    class Action_ImageGray : Action_Base
    {
        /// <summary>
        /// Pre holds the values captured by SetOldState for UnDo, and This holds those captured by
        /// SetNewState for ReDo.
        /// </summary>
        private List<structImageDataInfo> m_arrShapeContextInfoPre = new List<structImageDataInfo>();
        private List<structImageDataInfo> m_arrShapeContextInfoThis = new List<structImageDataInfo>();
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();

        public Action_ImageGray()
            : base()
        {
        }

        /// <summary>
        /// Each shape must be an HM_Image. The method appends and never clears, so calling it twice
        /// stores both sets, and UnDo replays them in order.
        /// </summary>
        public void SetOldState(List<LorderiaShape> arrShape)
        {
            for (int i = 0; i < arrShape.Count; ++i)
            {
                // default gives a value with all fields empty, and the loop fills each one before
                // storing it.
                structImageDataInfo theNewShapeInfo = default(structImageDataInfo);

                theNewShapeInfo.theShape = arrShape[i];
                HM_Image theImgShape = theNewShapeInfo.theShape as HM_Image;
                theNewShapeInfo.stFilePath = theImgShape.filePath;
                theNewShapeInfo.bGrayEnable = theImgShape.GrayEnable;
                theNewShapeInfo.nInvertCount = theImgShape.GrayInvert;
                
                m_arrShapeContextInfoPre.Add(theNewShapeInfo);
            }
        }

        public void SetNewState(List<LorderiaShape> arrShape)
        {
            for (int i = 0; i < arrShape.Count; ++i)
            {
                structImageDataInfo theNewShapeInfo = default(structImageDataInfo);

                theNewShapeInfo.theShape = arrShape[i];
                HM_Image theImgShape = theNewShapeInfo.theShape as HM_Image;
                theNewShapeInfo.stFilePath = theImgShape.filePath;
                theNewShapeInfo.bGrayEnable = theImgShape.GrayEnable;
                theNewShapeInfo.nInvertCount = theImgShape.GrayInvert;

                m_arrShapeContextInfoThis.Add(theNewShapeInfo);
            }
        }

        /// <summary>
        /// All three properties are set before ResourceRestore runs, so the image is restored from
        /// its complete new state.
        /// </summary>
        public override void ReDo()
        {
            try
            {
                //  先恢复状态
                m_lstEntities.Clear();
                HM_Image theImage;
                foreach (structImageDataInfo info in m_arrShapeContextInfoThis)
                {
                    theImage = info.theShape as HM_Image;
                    theImage.GrayInvert = info.nInvertCount;
                    theImage.GrayEnable = info.bGrayEnable;
                    theImage.filePath = info.stFilePath;
                    theImage.ResourceRestore();
                }

                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception errMsg)
            {
                // If one image throws, the images after it in the loop are not restored. Only the
                // exception message is shown.
                MessageBox.Show(errMsg.Message);
            }
        }

        public override void UnDo()
        {
            try
            {
                //  先恢复状态
                m_lstEntities.Clear();

                
                HM_Image theImage;
                foreach (structImageDataInfo info in m_arrShapeContextInfoPre)
                {
                    theImage = info.theShape as HM_Image;
                    theImage.GrayInvert = info.nInvertCount;
                    theImage.GrayEnable = info.bGrayEnable;
                    theImage.filePath = info.stFilePath;

                    theImage.ResourceRestore();
                }
                
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception errMsg)
            {
                MessageBox.Show(errMsg.Message);
            }
        }

        public override void ResourceDestory()
        {
            // After this call the action must not be redone or undone, because the snapshot lists
            // are gone.
            m_arrShapeContextInfoPre = null;
            m_arrShapeContextInfoThis = null;
            m_lstEntities = null;
            base.ResourceDestory();
        }
    }

    [Serializable]
    public class Action_Align : Action_Base
    {
        private List<LORDERIAEntity> m_lstEntities;
        private List<SizeF_t> m_lstPanDelta;

        /// <summary>
        /// Offset i belongs to entity i, so the offset list must have at least as many items as the
        /// entity list.
        /// </summary>
        public Action_Align(List<LORDERIAEntity> _lstEntities, List<SizeF_t> _lstPanDelta)
            :base()
        {
            m_lstEntities = _lstEntities;
            m_lstPanDelta = _lstPanDelta;
        }

        public override void ReDo()
        {
            for (int i=0; i<m_lstEntities.Count; ++i)
            {
                m_lstEntities[i].Edit_Start();
                // Edit_Start and Edit_End wrap every pan. For an offset of (5, -3), ReDo pans by
                // (5, -3) and UnDo by (-5, 3), which puts the entity back where it was.
                m_lstEntities[i].Edit_DoPan(m_lstPanDelta[i].cx, m_lstPanDelta[i].cy);
                m_lstEntities[i].Edit_End();
            }
        }

        public override void UnDo()
        {
            for (int i = 0; i < m_lstEntities.Count; ++i)
            {
                m_lstEntities[i].Edit_Start();
                m_lstEntities[i].Edit_DoPan(-m_lstPanDelta[i].cx, -m_lstPanDelta[i].cy);
                m_lstEntities[i].Edit_End();
            }
        }

        public override void ResourceDestory()
        {
            base.ResourceDestory();
        }
    }
}
