/*
 * Holds a string-keyed dictionary of adjustment parameters for the form and lets callers replace
 * it, read it back, count it or look up one entry by position. SetDictionary swaps in the caller's
 * dictionary, so later lookups and counts work on that one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XmlWR;
using DevComponents.DotNetBar;
using OblaTia;
using HM_CSComm;
using CalvaLio;


namespace EvdeVio.Object.Dialog
{
    public partial class AdjustSetForm : Office2007Form
    {
        private SerializableDictionary<string, AdjustParameterStruct> dicAdjustParam = new SerializableDictionary<string, AdjustParameterStruct>();
        private SerializableDictionary<string, AdjustParameterStruct> dicMergeAdjustParam = new SerializableDictionary<string, AdjustParameterStruct>();

        public AdjustSetForm()
        {
            InitializeComponent();            
        }

        public void SetDictionary(SerializableDictionary<string, AdjustParameterStruct> dic)
        {
            this.dicAdjustParam = dic;
        }

        public SerializableDictionary<string, AdjustParameterStruct> GetDictionary()
        {
            return this.dicAdjustParam;
        }

        public AdjustParameterStruct GetAdjustParam(int iPos)
        {
            // Walks the entries in enumeration order using ElementAt and returns the first whose
            // m_Adjust_Pos equals iPos cast to PositionEnum. For example, iPos 3 matches the first
            // entry holding (PositionEnum)3.
            for (int i = 0; i < dicAdjustParam.Count; i++)
            {
                KeyValuePair<string, AdjustParameterStruct> kvp = dicAdjustParam.ElementAt(i);
                if (kvp.Value.m_Adjust_Pos == (PositionEnum)iPos)
                {
                    AdjustParameterStruct AdjustParam = new AdjustParameterStruct();
                    AdjustParam = kvp.Value;
                    return AdjustParam;
                }
            }
            // Reached when no entry matches, including when the dictionary is empty, so callers
            // must catch this or check the entries first.
            throw new NullReferenceException("Not exist!");
        }

        public int GetDicCount()
        {
            return this.dicAdjustParam.Count;
        }

        /// <summary>
        /// Ignores its argument and returns black for every entry.
        /// </summary>
        private Color GetFontColor(AdjustParameterStruct aps)
        {
            return Color.Black;
        }
    }
}
