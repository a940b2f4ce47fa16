/*
 * Connects a caller's list of hatch patterns to the FillForm dialog. ShowDialog loads each pattern
 * into a new form, shows the form modally, and on OK rebuilds the list from the form's entries.
 * Patterns are sent by their Style to the form's matching Set method for line, offset, in-out
 * offset and helix fills. Each result keeps its source TagID. Set PatternList before calling
 * ShowDialog to edit existing patterns, and read it afterwards for the result. The four hatch-data
 * structs are only stored and exposed here.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Hatch;
using EvdeVio.Object.Dialog;

namespace OblaTia.Interface
{
    /// <summary>
    /// Keeps no reference to a form between calls. Each ShowDialog call builds a new FillForm.
    /// </summary>
    public class I_UI_FillForm
    {
        /// <summary>
        /// Shared with the caller: the setter stores the given reference, so the Clear and Add
        /// calls in ShowDialog change the caller's own list in place.
        /// </summary>
        private List<HatchPattern> m_HatchPatternList = new List<HatchPattern>();
        public _stLineHatchData m_stLineHatchData;
        public _stOffsetHatchData m_stOffsetHatchData;
        public _stHelixOffsetData m_stHelixOffsetData;
        public _stInOutOffsetData m_stInOutOffsetData;
        /// <summary>
        /// Scratch holders reused across loop iterations in ShowDialog. Each branch overwrites one
        /// of them before use, so they carry no meaning between calls.
        /// </summary>
        HatchPatternLine temp_HatchPatternLine = new HatchPatternLine();
        HatchPatternOffset temp_OffsetHatchPattern = new HatchPatternOffset();
        HatchPatternOffsetInOut temp_InOutHatchPattern = new HatchPatternOffsetInOut();
        HatchPatternHelix temp_HelixOffsetPattern = new HatchPatternHelix();

         public I_UI_FillForm()
        {
        }

        public List<HatchPattern> PatternList
        {
            set { this.m_HatchPatternList = value; }
            get { return this.m_HatchPatternList; }
        }

        public _stLineHatchData stLineHatchData
        {
            set { this.m_stLineHatchData = value; }
            get { return this.m_stLineHatchData; }
        }

        public _stOffsetHatchData stOffsetHatchData
        {
            set { this.m_stOffsetHatchData = value; }
            get { return this.m_stOffsetHatchData; }
        }
        public _stInOutOffsetData stInOutOffsetData
        {
            set { this.m_stInOutOffsetData = value; }
            get { return this.m_stInOutOffsetData; }
        }
        public _stHelixOffsetData stHelixOffsetData
        {
            set { this.m_stHelixOffsetData = value; }
            get { return this.m_stHelixOffsetData; }
        }

        /// <summary>
        /// Returns 0 when the dialog closes with OK and 1 for any other result. nType is handed to
        /// the form unchanged before its content is shown.
        /// </summary>
        public int ShowDialog(int nType)
        {
            int ret = 0;

            EvdeVio.Object.Dialog.FillForm fillForm = new FillForm();

            fillForm.setType(nType);

            fillForm.ShowUC();

            //如果有PatternList传过来
            if (m_HatchPatternList.Count > 0 )
            { 
                //将此条目分类显示到确认Form中
                for (int i = 0; i < m_HatchPatternList.Count; i++)
                {
                    // Each incoming pattern first goes through TransHatchPattern and RefreshUI,
                    // then is converted by style below. For example, a list of one Line and one
                    // Helix pattern ends up as two entries in the form's PatternList, in the same
                    // order.
                    fillForm.TransHatchPattern(m_HatchPatternList[i]);
                    fillForm.RefreshUI(m_HatchPatternList[i]);

                    // A style outside these four cases matches no branch. Such a pattern still
                    // passes through RefreshUI but is not added to the form's list here.
                    switch (m_HatchPatternList[i].Style)
                    {
                        case HatchingStyle.Line:
                            {
                                 temp_HatchPatternLine =  fillForm.SetHatchPatternLine((HatchPatternLine)m_HatchPatternList[i]);
                                // TagID is copied from the source pattern so the converted pattern
                                // keeps the identity of the one it came from.
                                temp_HatchPatternLine.TagID = m_HatchPatternList[i].TagID;
                                fillForm.PatternList.Add(temp_HatchPatternLine);
                            }
                            break;
                        case HatchingStyle.OffsetFill:
                            {
                                temp_OffsetHatchPattern = fillForm.SetOffsetHatchPattern((HatchPatternOffset)m_HatchPatternList[i]);
                                temp_OffsetHatchPattern.TagID = m_HatchPatternList[i].TagID;
                                fillForm.PatternList.Add(temp_OffsetHatchPattern);
                            }
                            break;

                        case HatchingStyle.OffsetInOut:
                            {
                                temp_InOutHatchPattern = fillForm.SetInOutOffsetPattern((HatchPatternOffsetInOut)m_HatchPatternList[i]);
                                temp_InOutHatchPattern.TagID = m_HatchPatternList[i].TagID;
                                fillForm.PatternList.Add(temp_InOutHatchPattern);
                            }
                            break;

                        case HatchingStyle.Helix:
                            {
                                temp_HelixOffsetPattern = fillForm.SetHelixHatchPattern((HatchPatternHelix)m_HatchPatternList[i]);
                                temp_HelixOffsetPattern.TagID = m_HatchPatternList[i].TagID;
                                fillForm.PatternList.Add(temp_HelixOffsetPattern);
                            }
                            break;
                    }                    
                }
            }

            //如果不点击取消退出UI
            if (System.Windows.Forms.DialogResult.OK == fillForm.ShowDialog())
            {
                fillForm.showListViewItem();//显示每条数据

                if (m_HatchPatternList.Count > 0)
                {
                    // The caller's list is emptied only after OK, so a cancelled dialog leaves it
                    // as it was.
                    m_HatchPatternList.Clear();
                }

                //将各种条目的PatternList添加到集合中
                for (int i = 0; i < fillForm.PatternList.Count; i++)
                { 
                    // Mirrors the loading loop. Each entry the form holds goes through the same
                    // TransHatchPattern, RefreshUI and style-based Set call, and the result is
                    // appended to m_HatchPatternList with its TagID.
                    fillForm.TransHatchPattern(fillForm.PatternList[i]);
                    fillForm.RefreshUI(fillForm.PatternList[i]);

                    //根据条目的类型选择添加
                    switch (fillForm.PatternList[i].Style)
                    {
                        case HatchingStyle.Line:
                            {
                                temp_HatchPatternLine = fillForm.SetHatchPatternLine((HatchPatternLine)fillForm.PatternList[i]);
                                temp_HatchPatternLine.TagID = fillForm.PatternList[i].TagID;
                                m_HatchPatternList.Add(temp_HatchPatternLine);
                            }
                            break;
                        case HatchingStyle.OffsetFill:
                            {
                                temp_OffsetHatchPattern = fillForm.SetOffsetHatchPattern((HatchPatternOffset)fillForm.PatternList[i]);
                                temp_OffsetHatchPattern.TagID = fillForm.PatternList[i].TagID;
                                m_HatchPatternList.Add(temp_OffsetHatchPattern);
                            }
                            break;

                        case HatchingStyle.OffsetInOut:
                            {
                                temp_InOutHatchPattern = fillForm.SetInOutOffsetPattern((HatchPatternOffsetInOut)fillForm.PatternList[i]);
                                temp_InOutHatchPattern.TagID = fillForm.PatternList[i].TagID;
                                m_HatchPatternList.Add(temp_InOutHatchPattern);
                            }
                            break;

                        case HatchingStyle.Helix:
                            {
                                temp_HelixOffsetPattern = fillForm.SetHelixHatchPattern((HatchPatternHelix)fillForm.PatternList[i]);
                                temp_HelixOffsetPattern.TagID = fillForm.PatternList[i].TagID;
                                m_HatchPatternList.Add(temp_HelixOffsetPattern);
                            }
                            break;
                    }
                }

                // The form is disposed on this OK path, after the rebuild loop has finished
                // reading its PatternList.
                fillForm.Dispose();
            }
            else
            {
                //如果点击Cancel按钮则退出
                ret = 1;
            }

            return ret;
        }
    }
}
