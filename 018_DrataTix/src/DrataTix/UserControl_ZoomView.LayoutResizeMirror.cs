/*
 * Rearranges, resizes, flips and mirrors the shapes selected in the zoom view, and records layout,
 * resize and mirror changes as undo actions. For layout, SetTool_ReLayout drops Hatch shapes from
 * the selection and asks _ReRangeEntity_ByBound for a sorted index order plus a target range or
 * list of gap positions. It then pans each shape, refreshes the selection bounds, adds one undo
 * action and raises the redo/undo display event. SetTool_ReSize uses ProcessHatchReSize to pick a
 * reference shape and stops if IsAngleIsZero rejects the selection. Otherwise it scales every
 * selected shape about its own center toward the reference's width or height. SetTool_Flip and
 * SetTool_Mirror rebuild the selection manager's selected, copy and editing lists; SetTool_Mirror
 * fills them with clones. SetTool_Turn_Finished removes the selected shapes from every layer by ID
 * and re-adds mirrored clones through _SetTool_TurnFinished, which reads m_curEntity, so that
 * field must be set before each call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Timers;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;


namespace DrataTix
{
    /// <summary>
    /// 模版主图形控件
    /// </summary>
    public partial class UserControl_ZoomView : UserControl,System.Runtime.Serialization.ISerializable 
    {
        /// <summary>
        /// 根据对象的边框，进行重新排序
        /// </summary>
        private bool _ReRangeEntity_ByBound(HM_BLL_Action.ENUM_HM_EntityReLayoutType eReLayoutType,
                                            List<LorderiaShape> lstEntities,
                                            ref List<int> lstResultIndex,
                                            ref double fMin, ref double fMax,
                                            ref List<double> fArrGap,
                                              ref bool bGapValid)
        {
            //基本指标数据
            List<double> fArrLeft = new List<double>();
            // The four lists run parallel to lstEntities: entry i holds one edge of entity i as
            // FindBounds returns it, in the order left, right, top, bottom. Every later step reads
            // them through lstResultIndex, so the entity list itself is never reordered.
            List<double> fArrRight = new List<double>();
            List<double> fArrTop = new List<double>();
            List<double> fArrBottom = new List<double>();

            // Sorts entity indices by the edge or center that eReLayoutType picks and returns the
            // smallest and largest key through fMin and fMax. For the two gap types it also fills
            // fArrGap with one target coordinate per sorted entity and sets bGapValid. It returns
            // false only for an empty list, leaving every ref output untouched. lstResultIndex is
            // appended to, not cleared, so the caller must pass an empty list.
            int nCount = lstEntities.Count;//总数
            if (nCount <= 0)
            {
                return false;
            }

            //添加
            for (int i = 0; i < lstEntities.Count; i++)
            {
                // Starts as the identity order 0..n-1. The sorts below permute it so that
                // lstResultIndex[k] is the original index of the k-th entity in ascending key
                // order.
                lstResultIndex.Add(i);
            }
            
            
            //进行排序(获取排序结果)
            double fLeft = 0.0;
            double fRight = 0.0;
            double fTop = 0.0;
            double fBottom = 0.0;

            
            //Bound
            for (int i = 0; i < lstEntities.Count; i++)
            {
                // The same four locals are reused for every entity; their values are copied into
                // the lists right away, so each list entry keeps its own entity's edge.
                lstEntities[i].FindBounds(ref fLeft, ref fRight, ref fTop, ref fBottom);
                fArrLeft.Add(fLeft);
                fArrRight.Add(fRight);
                fArrTop.Add(fTop);
                fArrBottom.Add(fBottom);
            }


            //Gap
            double fLeftFirst = 0.0;
            double fLeftLast = 0.0;
            double fRightFirst = 0.0;
            double fRightLast = 0.0;

            double fTopFirst = 0.0;
            double fTopLast = 0.0;
            double fBottomFirst = 0.0;
            double fBottomLast = 0.0;

            double fDataTmp;
            int nIndexTmp = 0;
            int j;
            switch (eReLayoutType)
            {
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_LeftBound:
                    {
                        // Exchange sort on the index list. For each slot i, any later slot with a
                        // smaller key is swapped in, so after pass i slot i holds the smallest
                        // remaining key; equal keys are never swapped. Example with lefts
                        // [30,10,20]: the order goes [0,1,2] to [1,0,2] to [1,2,0].
                        fDataTmp = fArrLeft[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                        {
                            if (fArrLeft[lstResultIndex[j]] < fArrLeft[lstResultIndex[i]])
                            {
                                nIndexTmp = lstResultIndex[i];
                                lstResultIndex[i] = lstResultIndex[j];
                                lstResultIndex[j] = nIndexTmp;
                            }
                        }
                        // After sorting, slot 0 and slot n-1 give the smallest and largest left
                        // edge, which become the ends of the range the caller spreads shapes
                        // across.
                        fLeftFirst = fArrLeft[lstResultIndex[0]];
                        fLeftLast = fArrLeft[lstResultIndex[nCount - 1]];
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_RightBound:
                    {
                        // Same exchange sort keyed on the right edges, recording the smallest and
                        // largest right edge.
                        fDataTmp = fArrRight[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                            {
                                if (fArrRight[lstResultIndex[j]] < fArrRight[lstResultIndex[i]])
                                {
                                    nIndexTmp = lstResultIndex[i];
                                    lstResultIndex[i] = lstResultIndex[j];
                                    lstResultIndex[j] = nIndexTmp;
                                }
                            }
                        fRightFirst = fArrRight[lstResultIndex[0]];
                        fRightLast = fArrRight[lstResultIndex[nCount - 1]];
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_TopBound:
                    {
                        // Same exchange sort keyed on the top edges.
                        fDataTmp = fArrTop[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                        {
                            if (fArrTop[lstResultIndex[j]] < fArrTop[lstResultIndex[i]])
                            {
                                nIndexTmp = lstResultIndex[i];
                                lstResultIndex[i] = lstResultIndex[j];
                                lstResultIndex[j] = nIndexTmp;
                            }
                        }
                        fTopFirst = fArrTop[lstResultIndex[0]];
                        fTopLast = fArrTop[lstResultIndex[nCount - 1]];
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_BottomBound:
                    {
                        // Same exchange sort keyed on the bottom edges.
                        fDataTmp = fArrBottom[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                        {
                            if (fArrBottom[lstResultIndex[j]] < fArrBottom[lstResultIndex[i]])
                            {
                                nIndexTmp = lstResultIndex[i];
                                lstResultIndex[i] = lstResultIndex[j];
                                lstResultIndex[j] = nIndexTmp;
                            }
                        }
                        fBottomFirst = fArrBottom[lstResultIndex[0]];
                        fBottomLast = fArrBottom[lstResultIndex[nCount - 1]];
                        break;
                    }

                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerGap:
                    {
                        // The horizontal-gap variant sorts by left edge and keeps both the left
                        // and right edge of the first and last sorted entities. fRightLast is the
                        // right edge of the entity with the largest left, and it bounds the
                        // horizontal span used for spacing below.
                        fDataTmp = fArrLeft[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                        {
                            if (fArrLeft[lstResultIndex[j]] < fArrLeft[lstResultIndex[i]])
                            {
                                nIndexTmp = lstResultIndex[i];
                                lstResultIndex[i] = lstResultIndex[j];
                                lstResultIndex[j] = nIndexTmp;
                            }
                        }
                        fLeftFirst = fArrLeft[lstResultIndex[0]];
                        fLeftLast = fArrLeft[lstResultIndex[nCount - 1]];
                        fRightFirst = fArrRight[lstResultIndex[0]];
                        fRightLast = fArrRight[lstResultIndex[nCount - 1]];
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorGap:
                    {
                        // The vertical-gap variant sorts by top edge and keeps both the top and
                        // bottom edge of the first and last sorted entities for the span
                        // calculation below.
                        fDataTmp = fArrTop[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                        {
                            if (fArrTop[lstResultIndex[j]] < fArrTop[lstResultIndex[i]])
                            {
                                nIndexTmp = lstResultIndex[i];
                                lstResultIndex[i] = lstResultIndex[j];
                                lstResultIndex[j] = nIndexTmp;
                            }
                        }
                        fTopFirst = fArrTop[lstResultIndex[0]];
                        fTopLast = fArrTop[lstResultIndex[nCount - 1]];
                        fBottomFirst = fArrBottom[lstResultIndex[0]];
                        fBottomLast = fArrBottom[lstResultIndex[nCount - 1]];
                        break;
                    }

            }

            //计算键值
            switch (eReLayoutType)
            {
                // The four bound types copy the range captured in the first switch. The two center
                // types were skipped there and sort here instead, so each of the eight handled
                // types is sorted exactly once. Any other type leaves the identity order and keeps
                // the caller's fMin and fMax.
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_LeftBound:
                    {
                        fMin = fLeftFirst;
                        fMax = fLeftLast;
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_RightBound:
                    {
                        fMin = fRightFirst;
                        fMax = fRightLast;
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_TopBound:
                    {
                        fMin = fTopFirst;
                        fMax = fTopLast;
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_BottomBound:
                    {
                        fMin = fBottomFirst;
                        fMax = fBottomLast;
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorCenter:
                    {
                        // Sorts on top+bottom, which is twice the vertical midpoint; halving only
                        // at the end gives the same order. Example: top 10 and bottom 30 give key
                        // 40, and the stored midpoint is 20.
                        fDataTmp = fArrTop[0] + fArrBottom[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                        {
                            if (fArrTop[lstResultIndex[j]] + fArrBottom[lstResultIndex[j]] < fArrTop[lstResultIndex[i]] + fArrBottom[lstResultIndex[i]])
                            {
                                nIndexTmp = lstResultIndex[i];
                                lstResultIndex[i] = lstResultIndex[j];
                                lstResultIndex[j] = nIndexTmp;
                            }
                        }
                        fMin = (fArrTop[lstResultIndex[0]] + fArrBottom[lstResultIndex[0]]) / 2;
                        fMax = (fArrTop[lstResultIndex[nCount - 1]] + fArrBottom[lstResultIndex[nCount - 1]]) / 2;
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerCenter:
                    {
                        // Same approach for the horizontal midpoint, keyed on left+right and
                        // halved when stored in fMin and fMax.
                        fDataTmp = fArrLeft[0] + fArrRight[0];
                        nIndexTmp = 0;
                        for (int i = 0; i < nCount - 1; i++)
                            for (j = i + 1; j < nCount; j++)
                            {
                                if (fArrLeft[lstResultIndex[j]] + fArrRight[lstResultIndex[j]] < fArrLeft[lstResultIndex[i]] + fArrRight[lstResultIndex[i]])
                                {
                                    nIndexTmp = lstResultIndex[i];
                                    lstResultIndex[i] = lstResultIndex[j];
                                    lstResultIndex[j] = nIndexTmp;
                                }
                            }
                        fMin = (fArrLeft[lstResultIndex[0]] + fArrRight[lstResultIndex[0]]) / 2;
                        fMax = (fArrLeft[lstResultIndex[nCount - 1]] + fArrRight[lstResultIndex[nCount - 1]]) / 2;
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorGap:
                    {
                        // Cleared first so that fArrGap ends with exactly nCount entries, aligned
                        // with the sorted slots the caller walks.
                        fArrGap.Clear();

                        double fSpanX = Math.Abs(fRightLast - fLeftFirst);
                        double fSpanY = Math.Abs(fTopLast - fBottomFirst);
                        double fSumWidth = 0.0;
                        double fSumHeight = 0.0;
                        for (int i = 0; i < nCount; i++)
                        {
                            fSumWidth += Math.Abs(fArrRight[i] - fArrLeft[i]);
                            fSumHeight += Math.Abs(fArrTop[i] - fArrBottom[i]);
                        }

                        double fDeltaTmp = 0.0;
                        // Free space is the span minus the sum of heights, shared evenly over the
                        // n-1 gaps. Example: bottoms 0,30,80 and tops 10,50,90 give span 90 and
                        // heights 40, so delta = (90-40)/2 = 25. If the shapes already fill or
                        // overlap the span, bGapValid is false and the caller moves nothing. The
                        // division relies on the caller passing more than one entity.
                        if (fSpanY > fSumHeight)
                        {
                            fDeltaTmp = (fSpanY - fSumHeight) / (nCount - 1);
                            bGapValid = true;
                        }
                        else
                        {
                            fDeltaTmp = 0;
                            bGapValid = false;
                        }


                        fMin = fBottomFirst;
                        fMax = fTopLast;
                        // Running coordinate that starts at the bottom of the first sorted entity.
                        // Each step adds that entity's top-bottom extent plus delta, so fArrGap[k]
                        // is where the k-th sorted entity's bottom edge should go. Continuing the
                        // example: 0, 0+10+25=35, 35+20+25=80.
                        double fArrTmp = fArrBottom[lstResultIndex[0]];
                        for (int i = 0; i < nCount; i++)
                        {
                            fArrGap.Add(fArrTmp); fArrTmp += fArrTop[lstResultIndex[i]] - fArrBottom[lstResultIndex[i]]; fArrTmp += fDeltaTmp;
                        }
                        break;
                    }
                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerGap:
                    {
                        fArrGap.Clear();
                        double fSpanX = Math.Abs(fRightLast - fLeftFirst);
                        double fSpanY = Math.Abs(fTopLast - fBottomFirst);
                        double fSumWidth = 0.0;
                        double fSumHeight = 0.0;
                        for (int i = 0; i < nCount; i++)
                        {
                            fSumWidth += Math.Abs(fArrRight[i] - fArrLeft[i]);
                            fSumHeight += Math.Abs(fArrTop[i] - fArrBottom[i]);
                        }

                        double fDeltaTmp = 0.0;
                        // Same rule across the width. Example: lefts 0,40,100 with widths 10,20,10
                        // give span 110 and widths 40, so delta = (110-40)/2 = 35.
                        if (fSpanX > fSumWidth)
                        {
                            fDeltaTmp = (fSpanX - fSumWidth) / (nCount - 1);
                            bGapValid = true;
                        }
                        else
                        {
                            fDeltaTmp = 0;
                            bGapValid = false;
                        }


                        fMin = fBottomFirst;
                        fMax = fTopLast;
                        // Fills left-edge targets: 0, then 0+10+35=45, then 45+20+35=100. In this
                        // example the first and last shapes keep their place and the middle one
                        // moves from 40 to 45.
                        double fArrTmp = fArrLeft[lstResultIndex[0]];
                        for (int i = 0; i < nCount; i++) 
                        { 
                            fArrGap.Add(fArrTmp); fArrTmp += fArrRight[lstResultIndex[i]] - fArrLeft[lstResultIndex[i]]; fArrTmp += fDeltaTmp; 
                        }
                        break;
                    }
            }

            // Any non-empty list returns true, including layout types neither switch handles.
            return true;
        }
        /// <summary>
        /// 按指定方式重排选中的对象
        /// </summary>
        public void SetTool_ReLayout(HM_BLL_Action.ENUM_HM_EntityReLayoutType eReLayoutType)
        {
            // Does nothing without a selection. Otherwise it spreads the selected shapes so that
            // the chosen edge or center lands on evenly spaced positions between the first and
            // last sorted shape, or on the gap targets. All moves are wrapped in one undoable
            // action.
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                //得到当前实体
                LorderiaShape EtyTmp = m_SelectionManager.GetCurrentEntity();
                // EtyTmp from GetCurrentEntity is overwritten by ProcessHatchAlign before use, so
                // only that call's non-null result lets the layout proceed.
                List<LorderiaShape> ListEtyTmp = m_SelectionManager.GetSelectedEntityList();
                List<SizeF_t> ListSizeF_tTmp = new List<SizeF_t>();
                //如果是在多个对象中选择，则需要判断一下，当前点是否在阵列实体内部，
                EtyTmp = ProcessHatchAlign(ListEtyTmp);

                //最外层是Hatch对象时，需要跳过hatch对象。
                bool bRemoved = false;
                // When RemoveAt(i) runs, the next item shifts into slot i, so i-- makes the loop
                // re-check that slot; without it, consecutive Hatch shapes would be skipped.
                // Example: [Hatch, Hatch, Rect] becomes [Hatch, Rect] and then [Rect].
                for (int i = 0; i < ListEtyTmp.Count; i++)
                {
                    if (ListEtyTmp[i].ShapeType == LorderiaShapeType.Hatch)
                    {
                        ListEtyTmp.RemoveAt(i);
                        bRemoved = true;
                    }

                    if (bRemoved)
                    {
                        i--;
                    }
                    bRemoved = false;
                }
                

                if ((EtyTmp != null) && (ListEtyTmp != null))
                {
                    // At least two shapes are required: one shape has nothing to spread, and both
                    // the spacing formula and the gap calculation divide by count-1.
                    if (!(ListEtyTmp.Count > 1))
                    {
                        this.UnlockCurrectImage();
                        return;
                    }

                    double fMinLeft = 0.0;//最佳的左边界范围
                    double fMaxRight = 0.0;
                    //得到实体中的最左边和最右边对象边界,根据对齐的方式,给出排序

                    List<double> fArrGap = new List<double>();
                    bool bGapValid = false;
                    List<int> alResultIndex = new List<int>();
                    //排序
                    if (_ReRangeEntity_ByBound(eReLayoutType, ListEtyTmp, ref alResultIndex,
                                               ref fMinLeft, ref fMaxRight, ref fArrGap, ref bGapValid))
                    {
                        //重排
                        int nIndexCountTmp = alResultIndex.Count;

                        //记录撤销状态。
                        HM_BLL_Action.Action_EditEx Act_SetBound = new HM_BLL_Action.Action_EditEx();

                        // The old state is captured before any pan so that undo restores the
                        // pre-layout positions; the new state is taken after the loop.
                        Act_SetBound.SetOldState(ListEtyTmp);

                        for (int i = 0; i < alResultIndex.Count; i++)
                        {
                            double fMove_x = 0.0;
                            double fMove_y = 0.0;
                            double head_x = 0.0;
                            double head_y = 0.0;

                            double head_x1 = 0.0;
                            double head_y1 = 0.0;

                            // Linear interpolation between the first and last key. Example: three
                            // shapes with lefts 0,15,90 get targets 0,45,90, so only the middle
                            // one moves, by +30. Gap types compute this value but move by fArrGap
                            // instead.
                            double fPosCurr = fMinLeft + i * (fMaxRight - fMinLeft) / (nIndexCountTmp - 1);

                            // FindBounds fills left, right, top and bottom in that order, so
                            // head_x is left, head_y right, head_x1 top and head_y1 bottom,
                            // whatever the names suggest. Each case below picks the matching edge.
                            ListEtyTmp[alResultIndex[i]].FindBounds(ref head_x, ref head_y, ref head_x1, ref head_y1);

                            switch (eReLayoutType)
                            {
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_LeftBound:
                                    {
                                        fMove_x = fPosCurr - head_x;
                                        fMove_y = 0;
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_RightBound:
                                    {
                                        // Right-edge alignment uses head_y, the right edge; top
                                        // and bottom alignment below use head_x1 and head_y1.
                                        fMove_x = fPosCurr - head_y;
                                        fMove_y = 0;
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_TopBound:
                                    {
                                        fMove_x = 0;
                                        fMove_y = fPosCurr - head_x1;
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_BottomBound:
                                    {
                                        fMove_x = 0;
                                        fMove_y = fPosCurr - head_y1;
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerCenter:
                                    {
                                        // The horizontal midpoint (left+right)/2 is moved to the
                                        // target and only x changes; the other center type moves
                                        // only y, using the top/bottom midpoint.
                                        fMove_x = fPosCurr - (head_x + head_y) / 2;
                                        fMove_y = 0;
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorCenter:
                                    {
                                        fMove_x = 0;
                                        fMove_y = fPosCurr - (head_x1 + head_y1) / 2;
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_VerGap:
                                    {
                                        // When the free space could not be shared, every shape
                                        // keeps its position, but the undo action below is still
                                        // recorded.
                                        if (bGapValid)
                                        {
                                            fMove_x = fArrGap[i] - head_x;
                                            fMove_y = 0;
                                        }
                                        else
                                        {
                                            fMove_x = 0;
                                            fMove_y = 0;
                                        }
                                        break;
                                    }
                                case HM_BLL_Action.ENUM_HM_EntityReLayoutType.ENUM_HM_EntityAlignmentType_HorGap:
                                    {
                                        if (bGapValid)
                                        {
                                            fMove_x = 0;
                                            fMove_y = fArrGap[i] - head_y1;
                                        }
                                        else
                                        {
                                            fMove_x = 0;
                                            fMove_y = 0;
                                        }
                                        break;
                                    }

                            }

                            // Indexed through alResultIndex, so the i-th target goes to the i-th
                            // shape in sorted order. Each pan is bracketed by Edit_Start and
                            // Edit_End on that shape.
                            ListEtyTmp[alResultIndex[i]].Edit_Start();
                            ListEtyTmp[alResultIndex[i]].Edit_DoPan(fMove_x, fMove_y);
                            ListEtyTmp[alResultIndex[i]].Edit_End();
                        }
                        //add:修改了绘制几何图形大小后(如圆弧，椭圆等),Bound变化，导致后面绘制几何图形时出现异常。
                        m_SelectionManager.RefreshBounds();

                        //记录撤销状态。
                        Act_SetBound.SetNewState(ListEtyTmp);
                        HM_BLL_Action.Action_Base action = Act_SetBound;
                        // After the action is added, listeners receive the new redo and undo
                        // availability through the m_ChangeRedoUndoDisplayState event.
                        m_ActionManager.AddAction(ref action);
                        bool bIfRedo = m_ActionManager.IsAbleToRedo();
                        bool bIfUndo = m_ActionManager.IsAbleToUndo();
                        RedoUndoDisplayStateEventArgs ev = new RedoUndoDisplayStateEventArgs(bIfRedo, bIfUndo);
                        this.m_ChangeRedoUndoDisplayState(this, ev);
                    }
                }
            }
            // Runs on every path; the return after the count check above calls it before
            // returning.
            this.UnlockCurrectImage();
        }


        /// <summary>
        /// 阵列判断
        /// </summary>
        /// <param name="etyList"></param>
        /// <returns></returns>
        private LorderiaShape ProcessHatchReSize(List<LorderiaShape> etyList)
        {
            // Picks the reference shape for resizing. Scanning from the end, the first non-Hatch
            // shape found starts a second scan over the whole list, from the end, for an arc,
            // spiral, regular polygon or circle. The last such shape is returned, otherwise that
            // non-Hatch shape. Example: [Rect, Circle, Hatch] returns Circle and [Rect, Hatch]
            // returns Rect; an empty or all-Hatch list returns null.
            int iCounter = etyList.Count;
            for (int j = iCounter - 1; j > -1; j--)
            {
                if (etyList[j].ShapeType != LorderiaShapeType.Hatch)
                {
                    for (int i = etyList.Count - 1; i > -1; i--)
                    {
                        LorderiaShape Ety = etyList[i];
                        double fAngle = Ety.ShapeAngle;
                        // The match compares the exact strings returned by GetPropertyType, so a
                        // type name that differs in spelling or case is not treated as curved.
                        if (Ety.GetPropertyType() == "AnticlockwiseArc"
                            || Ety.GetPropertyType() == "ClockwiseArc"
                            || Ety.GetPropertyType() == "Spiral"
                            || Ety.GetPropertyType() == "RegularPolygon"
                            || Ety.GetPropertyType() == "Circle")
                        {
                            return Ety;
                        }
                    }
                    return etyList[j];
                }
            }
            return null;
        }




        private bool IsAngleIsZero(List<LorderiaShape> etyList)
        {
            // Returns false at the first Barcode, Grid, Image or Logo with a nonzero angle, or at
            // any Ellipse whatever its angle. It returns true for an empty list and never checks
            // angles on other types. Each cast assumes the type string matches the concrete class,
            // or it throws InvalidCastException.
            foreach (LorderiaShape Ety in etyList)
            {
                if (Ety.GetPropertyType() == "Barcode")
                {
                    HM_Barcode Bk = (HM_Barcode)Ety;
                    if (Bk.Angle != 0)
                        return false;
                }
                if (Ety.GetPropertyType() == "Ellipse")
                {
                    return false;
                }
                if (Ety.GetPropertyType() == "Grid")
                {
                    HM_Grid Gk = (HM_Grid)Ety;
                    if (Gk.Angle != 0) return false;
                }
                if (Ety.GetPropertyType() == "Image")
                {
                    HM_Image Ik = (HM_Image)Ety;
                    if (Ik.ImageAngle != 0.0) return false;
                }
                if (Ety.GetPropertyType() == "Logo")
                {
                    HM_Logo Lk = (HM_Logo)Ety;
                    if (Lk.LogoAngle != 0.0) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 对象拉伸
        /// </summary>
        /// <param name="eAlignmentType"></param>
        public void SetTool_ReSize(HM_BLL_Action.ENUM_HM_EntityReSizeType eAlignmentType)
        {
            
            // Does nothing without a selection. Otherwise it scales every selected shape about its
            // own center so that its height, width or both match the reference shape from
            // ProcessHatchReSize.
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                LorderiaShape EtyTmp = m_SelectionManager.GetCurrentEntity();
                List<LorderiaShape> ListEtyTmp = m_SelectionManager.GetSelectedEntityList();
                List<SizeF_t> listSizeFlocal = new List<SizeF_t>();
                List<SizeF_t> ListSizeF_tTmp = new List<SizeF_t>();
                //如果是在多个对象中选择，则需要判断一下，当前点是否在阵列实体内部，
                EtyTmp = ProcessHatchReSize(ListEtyTmp);
                // A rotated shape or an ellipse makes the method return before any undo action
                // exists, leaving every shape and the action history unchanged.
                if (!IsAngleIsZero(ListEtyTmp))
                {
                    return;
                }
                //记录撤销状态。
                HM_BLL_Action.Action_EditEx Act_addToGroup = new HM_BLL_Action.Action_EditEx();
                // The old state is taken before any scaling so that one undo step restores every
                // shape.
                Act_addToGroup.SetView(this);
                Act_addToGroup.SetOldState(ListEtyTmp);

                if ((EtyTmp != null) && (ListEtyTmp != null))
                {
                    for (int i = 0; i < ListEtyTmp.Count; i++)
                    {
                        double fXProTmp = 0.0;
                        double fYProTmp = 0.0;
                        PointVal_t pCenterPointTmp = new PointVal_t();
                        double fLeft = 0.0, fRight = 0.0, fTop = 0.0, fBottom = 0.0;
                        // The reference bounds are re-read on each pass. The reference is itself
                        // in the list and scales by ratio 1 against its own bounds, so they stay
                        // the same throughout the loop.
                        EtyTmp.FindBounds(ref fLeft, ref fRight, ref fTop, ref fBottom);
                        double fRangeXTmpFirst = Math.Abs(fLeft - fRight);
                        double fRangeYTmpFirst = Math.Abs(fTop - fBottom);
                        double fLeftTmp = 0.0, fRightTmp = 0.0, fTopTmp = 0.0, fBottomTmp = 0.0;
                        ListEtyTmp[i].FindBounds(ref fLeftTmp, ref fRightTmp, ref fTopTmp, ref fBottomTmp);
                        switch (eAlignmentType)
                        {
                            case HM_BLL_Action.ENUM_HM_EntityReSizeType.ENUM_HM_EntityReSizeType_SameHeight: //高度相同
                                {
                                    fXProTmp = 1.0;
                                    // Guards a zero-height shape, such as a horizontal line, from
                                    // dividing by zero by leaving it unscaled. Example: reference
                                    // height 20 and shape height 40 give fYProTmp 0.5.
                                    if (Math.Abs(fTopTmp - fBottomTmp) < 0.0000001)
                                    {
                                        fYProTmp = 1.0;
                                    }
                                    else
                                        fYProTmp = fRangeYTmpFirst / Math.Abs(fTopTmp - fBottomTmp);

                                    // The center is the shape's own, not the reference's, so each
                                    // shape shrinks or grows in place. With height 40 scaled by
                                    // 0.5, the top and bottom each move 10 toward the middle.
                                    pCenterPointTmp.x = (fLeftTmp + fRightTmp) / 2;
                                    pCenterPointTmp.y = (fTopTmp + fBottomTmp) / 2;
                                    break;
                                }
                            case HM_BLL_Action.ENUM_HM_EntityReSizeType.ENUM_HM_EntityReSizeType_SameWidth: //宽度相同
                                {
                                    // Same guard across the width: a zero-width shape keeps factor
                                    // 1, and any other shape gets reference width divided by its
                                    // own width.
                                    if (Math.Abs(fLeftTmp - fRightTmp) < 0.0000001)
                                        fXProTmp = 1.0;
                                    else
                                        fXProTmp = fRangeXTmpFirst / Math.Abs(fLeftTmp - fRightTmp);

                                    fYProTmp = 1.0;
                                    pCenterPointTmp.x = (fLeftTmp + fRightTmp) / 2;
                                    pCenterPointTmp.y = (fTopTmp + fBottomTmp) / 2;
                                    break;
                                }
                            case HM_BLL_Action.ENUM_HM_EntityReSizeType.ENUM_HM_EntityReSizeType_SameHeightWidth: //最大
                                {
                                    //================= 当选择同一（高/宽）：选中圆弧后，无法选择不同高宽，选中其他图形正常，当其他图
                                    //形再选中圆弧时，会出现高宽一次多次增加。
                                    if (Math.Abs(fLeftTmp - fRightTmp) < 0.0000001)
                                        fXProTmp = 1.0;
                                    else
                                    {
                                        // For arcs, spirals, regular polygons and circles, the
                                        // width factor stays 1 in this mode and only the height
                                        // factor is applied.
                                        if (ListEtyTmp[i].GetPropertyType() == "AnticlockwiseArc"
                                            || ListEtyTmp[i].GetPropertyType() == "ClockwiseArc"
                                            || ListEtyTmp[i].GetPropertyType() == "Spiral"
                                            || ListEtyTmp[i].GetPropertyType() == "RegularPolygon"
                                            || ListEtyTmp[i].GetPropertyType() == "Circle")
                                        {
                                            fXProTmp = 1.0;
                                        }
                                        else
                                        fXProTmp = fRangeXTmpFirst / Math.Abs(fLeftTmp - fRightTmp);
                                    }
                                    //========== 当选择宽度：选中邮箱矩形时拉伸，然后选中其他图形正确，当再次选中拉伸过的矩形时，会出现拉伸后比较小。因为将fTopTmp和fBottomTmp的值影响了方法后面的获取矩形的位置了，导致拉伸后的数据错误。
                                    if (Math.Abs(fTopTmp - fBottomTmp) < 0.0000001)
                                        fYProTmp = 1.0;
                                    else
                                        fYProTmp = fRangeYTmpFirst / Math.Abs(fTopTmp - fBottomTmp);

                                    pCenterPointTmp.x = (fLeftTmp + fRightTmp) / 2;
                                    pCenterPointTmp.y = (fTopTmp + fBottomTmp) / 2;
                                    break;
                                }
                        }
                        ListEtyTmp[i].Edit_Start();
                        // Edit_DoExtent receives the center by ref together with the two factors,
                        // bracketed by Edit_Start and Edit_End on the same shape.
                        ListEtyTmp[i].Edit_DoExtent(ref pCenterPointTmp, fXProTmp, fYProTmp);
                        ListEtyTmp[i].Edit_End();
                    }
                }
                //add:修改了绘制几何图形大小后(如圆弧，椭圆等),Bound变化，导致后面绘制几何图形时出现异常。
                m_SelectionManager.RefreshBounds();

                //记录撤销状态。
                Act_addToGroup.SetNewState(ListEtyTmp);
                // The action is added even when no reference shape was found and the loop did not
                // run.
                HM_BLL_Action.Action_Base action = Act_addToGroup;
                m_ActionManager.AddAction(ref action);
                bool bIfRedo = m_ActionManager.IsAbleToRedo();
                bool bIfUndo = m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs ev = new RedoUndoDisplayStateEventArgs(bIfRedo, bIfUndo);
                this.m_ChangeRedoUndoDisplayState(this, ev);
            }
        }


        /// <summary>
        /// 翻转，暂时没有设置旋转中心点
        /// </summary>
        /// <param name="eFlipType"></param>
        public void SetTool_Flip(HM_BLL_Action.ENUM_HM_EntityFlipType eFlipType)
        {
            // Changes no geometry. It resets the click counter, then rebuilds the selection
            // manager's selected, copy and editing lists from the current selection.
            // objectSelected is raised once per shape with a one-shape list.
            m_nMouseClickCounter = 0;
           
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();
                // The shapes are copied into a separate list before the clear calls, so the re-add
                // loop does not depend on the list the selection manager returned.
                ArrayList savedShapes = new ArrayList();
                for (int i = 0; i < selectedShapes.Count; i++)
                {
                    LorderiaShape ety = selectedShapes[i];
                    savedShapes.Add(ety);
                }
                m_SelectionManager.SelectedEntityListClear();//清空选择对象表
                m_SelectionManager.GetCopyEntitiesList().Clear();
                m_SelectionManager.GetEditingEntityList().Clear();
                for (int i = 0; i < savedShapes.Count; i++)
                {
                    LorderiaShape ety = (LorderiaShape)savedShapes[i];
                    m_SelectionManager.AddCopyEntity(ref ety);//该属性列表记录拷贝对象
                    m_SelectionManager.AddSelectedEntity(ref ety);//属性，记录选择对象
                    List<LorderiaShape> oneShapeList = new List<LorderiaShape>();
                    oneShapeList.Add(ety);
                    PropertyEventArgs ev = new PropertyEventArgs(oneShapeList, true, true);
                    this.objectSelected(this, ev);
                    m_SelectionManager.AddEditingEntity(ref ety);
                }
            }
        }
        /// <summary>
        /// 处理镜像结束
        /// </summary>
        /// <param name="bAddToDoc">是否添加到文档中去，true，是的。false，清空数据，不保存到文档中。</param>
        private void _SetTool_TurnFinished(bool bAddToDoc)
        {
            // Reads m_curEntity, so the caller must set it first. With true, the shape is added to
            // the document and the field is cleared. With false, the shape is dropped, the
            // selection is cleared and the edit mode and shape type are reset.
            if (bAddToDoc)
            {
                if (m_curEntity != null)
                {
                    // The current layer is switched to the shape's LayerID before AddNewEntity is
                    // called.
                    m_core.SetCurrentLayer(m_curEntity.LayerID);
                    if (m_core.AddNewEntity(ref m_curEntity) == true)
                    {
                        // Only a shape that AddNewEntity accepted is added through
                        // AddBoundSelectEntity.
                        m_SelectionManager.AddBoundSelectEntity(ref m_curEntity); //在选择框中添加.
                    }
                }
                // Cleared after the add, so the next call cannot add the same shape a second time.
                m_curEntity = null;
            }
            else
            {
                m_curEntity = null;
                m_SelectionManager.SelectedEntityListClear();//清空选择对象表
                m_eEditMode = EEditMode.Default;
                m_eLEType = LorderiaShapeType.None;
            }
            m_nMouseClickCounter = 0;
        }//--


        /// <summary>
        /// 镜像结束事件函数
        /// </summary>
        /// <param name="eMirrorType">镜像方式 枚举</param>
        /// <param name="CenterPoint">对象的中心点</param>
        private void SetTool_Turn_Finished(ENUM_HM_EntityMirrorType eMirrorType, PointVal_t CenterPoint)
        {
            // Handles the two mirror types the same way, differing only in the turn call. The
            // selected shapes are removed from the layers, a clone of each is turned about
            // CenterPoint and added back, and one undo action covers both steps. Any other mirror
            // type only resets the click counter.
            m_nMouseClickCounter = 0;
            //left-right
            if (eMirrorType == ENUM_HM_EntityMirrorType.ENUM_HM_EntityTurnType_Hor)
            {//左右翻转
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();//得到选择对象
                    double fLeft = 0.0, fRight = 0.0, fTop = 0.0, fBottom = 0.0;
                    double fDelta = 0.0;
                    LORDERIA.ObjectLibrary.PointVal_t pCenterPoint = new LORDERIA.ObjectLibrary.PointVal_t(0f, 0.0f);
                    // The undo action is built from the selection, and its old state is the layer
                    // set before anything is removed.
                    HM_BLL_Action.Action_Array Act_addToGroup = new HM_BLL_Action.Action_Array(m_SelectionManager.GetSelectedEntityList());
                    Act_addToGroup.SetView(this);
                    Act_addToGroup.SetOldState(m_core.Get_Layers());
                    List<LorderiaLayer> entityLayersList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);//层的集合
                    List<LorderiaShape> MirrorShapeList = new List<LorderiaShape>();//镜象实体列表
                    List<LorderiaShape> finalShapeList = new List<LorderiaShape>();//实体列表将已绘制的实体从文档中删除,然后进行变换重新加入到文档中

                    #region	转换类型

                    // Copied into a separate list so that the mirror loop still has the shapes
                    // after the selection is cleared below.
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        LorderiaShape selectedShape = selectedShapes[i];
                        MirrorShapeList.Add(selectedShape);
                    }

                    #endregion

                    #region	从文档中删除已绘制的实体

                    if (selectedShapes.Count == 0){return;}
                    //标记相同对象
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        LorderiaShape selectedShape = selectedShapes[i];
                        for (int j = 0; j < entityLayersList.Count; j++)
                        {
                            LorderiaLayer tmpLayer = entityLayersList[j];
                            IList<LorderiaShape> tmpShapeList = tmpLayer.ShapeList;
                            for (int k = 0; k < tmpShapeList.Count; k++)
                            {
                                if (selectedShape.GetID() == tmpShapeList[k].GetID())
                                {
                                    tmpShapeList.RemoveAt(k);
                                }
                            }

                        }
                    }


                    // The DeleteShape event carries the original shapes, which stay unmirrored
                    // because only clones are turned.
                    ActionEventArgs evRemove = new ActionEventArgs(selectedShapes, EActionType.DeleteShape);
                    this.m_ObjectAction(this, evRemove);


                    #endregion

                    // Cleared before re-adding, so only the mirrored clones are added back through
                    // AddBoundSelectEntity.
                    m_SelectionManager.SelectedEntityListClear();//清空选择对象表

                    #region	依次镜像

                    for (int i = 0; i < MirrorShapeList.Count; i++)
                    {
                        LorderiaShape selectedShape = MirrorShapeList[i];
                        // A clone is turned rather than the original, so the removed original and
                        // the shape added back are distinct objects.
                        LorderiaShape shapeForMirroring = selectedShape.Clone();//克隆实体
                        shapeForMirroring.FindBounds(ref fLeft, ref fRight, ref fTop, ref fBottom);
                        pCenterPoint.x = (float)(fLeft + fRight) * 0.5f;
                        pCenterPoint.y = (float)(fTop + fBottom) * 0.5f;
                        fDelta = CenterPoint.x - pCenterPoint.x;
                        shapeForMirroring.Edit_Start();
                        // The turn is about the CenterPoint argument, so every clone is mirrored
                        // about the same point.
                        shapeForMirroring.Edit_Horizontal_Turn(CenterPoint);
                        shapeForMirroring.Edit_End();
                        // Must be set before _SetTool_TurnFinished(true), which adds this shape to
                        // its layer and then clears the field.
                        this.m_curEntity = shapeForMirroring;
                        finalShapeList.Add(shapeForMirroring);

                        this._SetTool_TurnFinished(true);//将已编辑的实体添加到文档中

                    }

                    #endregion

                    #region	处理退回

                    // The new state is taken after all clones are added, so a single undo step
                    // reverses both the removal and the re-add.
                    Act_addToGroup.SetNewState(m_core.Get_Layers());
                    HM_BLL_Action.Action_Base action = Act_addToGroup;
                    action.SetView(this);
                    this.GetActionManager().AddAction(ref action);
                    #endregion




                    // Listeners get an AddShape event for the clones, followed by objectSelected
                    // with the same list.
                    ActionEventArgs ev = new ActionEventArgs(finalShapeList, EActionType.AddShape);
                    this.m_ObjectAction(this, ev);
                    PropertyEventArgs pp = new PropertyEventArgs(finalShapeList, true, true);
                    this.objectSelected(this, pp);

                }//--
                // Runs even when nothing was selected, so the editing list is emptied and the edit
                // mode reset either way.
                m_SelectionManager.GetEditingEntityList().Clear();
                this.EditMode = EEditMode.Default;
            }//--
            //=====================================
            //topdown
            else if (eMirrorType == ENUM_HM_EntityMirrorType.ENUM_HM_EntityTurnType_Ver)
            {//上下翻转
                // Same sequence as the horizontal branch: snapshot, removal by ID, DeleteShape
                // event, clone, turn about CenterPoint, re-add, one undo action, then the AddShape
                // and selection events.
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();
                    double fLeft = 0.0, fRight = 0.0, fTop = 0.0, fBottom = 0.0;
                    double fDelta = 0.0;
                    LORDERIA.ObjectLibrary.PointVal_t pCenterPoint = new LORDERIA.ObjectLibrary.PointVal_t(0f, 0.0f);
                    HM_BLL_Action.Action_Array Act_addToGroup = new HM_BLL_Action.Action_Array(m_SelectionManager.GetSelectedEntityList());
                    Act_addToGroup.SetView(this);
                    Act_addToGroup.SetOldState(m_core.Get_Layers());
                    List<LorderiaLayer> entityLayersList = m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                    List<LorderiaShape> MirrorShapeList = new List<LorderiaShape>();
                    List<LorderiaShape> finalShapeList = new List<LorderiaShape>();

                    #region "Convert Types"
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        LorderiaShape selectedShape = selectedShapes[i];
                        MirrorShapeList.Add(selectedShape);
                    }

                    #endregion

                    #region "Delete Drawn Entity from Docu

                    if (selectedShapes.Count == 0)
                    {
                        return;
                    }
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        LorderiaShape selectedShape = selectedShapes[i];
                        for (int j = 0; j < entityLayersList.Count; j++)
                        {
                            LorderiaLayer tmpLayer = entityLayersList[j];
                            IList<LorderiaShape> tmpShapeList = tmpLayer.ShapeList;
                            for (int k = 0; k < tmpShapeList.Count; k++)
                            {
                                if (selectedShape.GetID() == tmpShapeList[k].GetID())
                                {
                                    tmpShapeList.RemoveAt(k);
                                }
                            }

                        }
                    }


                    ActionEventArgs evRemove = new ActionEventArgs(selectedShapes, EActionType.DeleteShape);
                    this.m_ObjectAction(this, evRemove);


                    #endregion

                    m_SelectionManager.SelectedEntityListClear();//清空选择对象表
                    #region	依次进行镜像

                    for (int i = 0; i < MirrorShapeList.Count; i++)
                    {
                        LorderiaShape selectedShape = MirrorShapeList[i];
                        LorderiaShape shapeForMirroring = selectedShape.Clone();
                        shapeForMirroring.FindBounds(ref fLeft, ref fRight, ref fTop, ref fBottom);
                        pCenterPoint.x = (float)(fLeft + fRight) * 0.5f; pCenterPoint.y = (float)(fTop + fBottom) * 0.5f;
                        fDelta = CenterPoint.y - pCenterPoint.y;
                        shapeForMirroring.Edit_Start();
                        // Vertical counterpart of the horizontal turn, still about the passed
                        // CenterPoint.
                        shapeForMirroring.Edit_Vertical_Turn(CenterPoint);

                        shapeForMirroring.Edit_End();
                        this.m_curEntity = shapeForMirroring;
                        finalShapeList.Add(shapeForMirroring);

                        this._SetTool_TurnFinished(true);

                    }

                    #endregion

                    #region"处理退回"

                    Act_addToGroup.SetNewState(m_core.Get_Layers());
                    HM_BLL_Action.Action_Base action = Act_addToGroup;
                    action.SetView(this);
                    this.GetActionManager().AddAction(ref action);
                    #endregion



                    ActionEventArgs ev = new ActionEventArgs(finalShapeList, EActionType.AddShape);
                    this.m_ObjectAction(this, ev);
                    PropertyEventArgs pp = new PropertyEventArgs(finalShapeList, true, true);
                    this.objectSelected(this, pp);
                }
                // As in the horizontal branch, this runs whether or not anything was selected.
                m_SelectionManager.GetEditingEntityList().Clear();
                Console.WriteLine("mirror Finished...");
                this.EditMode = EEditMode.Default;
            }//--

        }//--setTool_Turn_Finished



        /// <summary>
        /// 设置镜像方式
        /// </summary>
        /// <param name="eMirrorType">枚举 镜像方式，</param>
        public void SetTool_Mirror(ENUM_HM_EntityMirrorType eMirrorType)
        {
			// Turns nothing yet. It clones each selected shape and makes the clones the selected,
			// copy and editing set, raising objectSelected once with all clones. The clones are
			// not added to any layer here.
			m_nMouseClickCounter = 0;
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<LorderiaShape> selectedShapes = m_SelectionManager.GetSelectedEntityList();
                List<LorderiaShape> ShapeList = new List<LorderiaShape>();
                for (int i = 0; i < selectedShapes.Count; i++)
                {
                    // The clones are taken before the lists are cleared, so the originals remain
                    // in their layers unchanged.
                    LorderiaShape ety = selectedShapes[i].Clone();
                    ShapeList.Add(ety);
                }
                m_SelectionManager.SelectedEntityListClear();//清空选择对象表
                m_SelectionManager.GetCopyEntitiesList().Clear();
                m_SelectionManager.GetEditingEntityList().Clear();
                for (int i = 0; i < ShapeList.Count; i++)
                {
                    LorderiaShape ety = ShapeList[i];
                    m_SelectionManager.AddCopyEntity(ref ety);//该属性列表记录拷贝对象
                    m_SelectionManager.AddSelectedEntity(ref ety);//属性，记录选择对象
                    m_SelectionManager.AddEditingEntity(ref ety);
                }
                PropertyEventArgs ev = new PropertyEventArgs(ShapeList, true, true);
                this.objectSelected(this, ev);
            }
            Console.WriteLine("Copy Start...");
        }//--

       
    }//class::UserControl_ZoomView
}
