/*
 * Defines byte codes for two trigger settings: the trigger type (value or I/O bit) and the trigger
 * edge (rising or falling). It maps each code to its display text and fills a DotNetBar combo box
 * with those texts. Each fill method inserts items at the index equal to their code, so a box's
 * SelectedIndex reads back directly as the code.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Linq;

namespace HM_Common
{
    public class clsEnumTrig
    {
        /// <summary>
        /// Trigger type codes; they also serve as insert positions in TrigType_FillComboBox, so
        /// they must stay 0-based and contiguous.
        /// </summary>
        public const byte ENUM_TrigType_Value = 0;
        public const byte ENUM_TrigType_IO = 1;

        public const byte ENUM_TrigCondition_PosEdge = 0;
        public const byte ENUM_TrigCondition_NegEdge = 1;

        /// <summary>
        /// Any code other than the two defined ones yields "?".
        /// </summary>
        public static string TrigType_GetString(byte nTrigType)
        {
            string sRet = "?";

            switch (nTrigType)
            {
                case ENUM_TrigType_Value:
                    sRet = "数值触发";
                    break;
                case ENUM_TrigType_IO:
                    sRet = "位触发";
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Clearing first means repeated calls never duplicate items. The default is applied only
        /// when it is below the item count (2); otherwise the selection is left as the clear left
        /// it. Returns the item count.
        /// </summary>
        public static int TrigType_FillComboBox(ComboBoxEx pComboBox, int nDefaultSelection)
        {
            pComboBox.Items.Clear();

            pComboBox.Items.Insert(ENUM_TrigType_Value, TrigType_GetString(ENUM_TrigType_Value));
            pComboBox.Items.Insert(ENUM_TrigType_IO, TrigType_GetString(ENUM_TrigType_IO));

            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }

            return pComboBox.Items.Count;
        }

        public static string TrigCondition_GetString(byte nTrigCondition)
        {
            string sRet = "?";

            switch (nTrigCondition)
            {
                case ENUM_TrigCondition_PosEdge:
                    sRet = "上升沿";
                    break;
                case ENUM_TrigCondition_NegEdge:
                    sRet = "下降沿";
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Same scheme as TrigType_FillComboBox: item index equals condition code, e.g. selected
        /// index 1 means NegEdge.
        /// </summary>
        public static int TrigCondition_FillComboBox(ComboBoxEx pComboBox, int nDefaultSelection)
        {
            pComboBox.Items.Clear();

            pComboBox.Items.Insert(ENUM_TrigCondition_PosEdge, TrigCondition_GetString(ENUM_TrigCondition_PosEdge));
            pComboBox.Items.Insert(ENUM_TrigCondition_NegEdge, TrigCondition_GetString(ENUM_TrigCondition_NegEdge));

            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }

            return pComboBox.Items.Count;
        }
    }
}
