/*
 * Defines byte codes for trigger type and trigger edge and maps each one to a Chinese display
 * label, with "?" for any other code. Each fill method clears a DotNetBar combo box, then inserts
 * the labels at positions equal to their codes. That way a selected index can be read back
 * directly as a code.
 */
using System;
using System.Linq;

namespace HM_Common
{
    public class clsEnumTrig
    {
        public const byte ENUM_TrigType_Value = 0x00;
        public const byte ENUM_TrigType_IO = 0x01;
        public const byte ENUM_TrigCondition_PosEdge = 0x00;
        public const byte ENUM_TrigCondition_NegEdge = 0x01;
        /// <summary>
        /// Labels read as value trigger for code 0 and bit trigger for code 1.
        /// </summary>
        public static String TrigType_GetString(byte nTrigType)
        {
            String ret = "?";
            switch (nTrigType)
            {
                case ENUM_TrigType_Value:
                    ret = "数值触发";
                    break;
                case ENUM_TrigType_IO:
                    ret = "位触发";
                    break;
            }
            return ret;
        }
        public static int TrigType_FillComboBox(DevComponents.DotNetBar.Controls.ComboBoxEx pComboBox,int nDefaultSelection)
        {
            pComboBox.Items.Clear ();
            // Inserting at the code value keeps item index equal to code; this relies on the codes
            // being 0 and 1 and on inserting them in that order.
            pComboBox.Items.Insert(ENUM_TrigType_Value, TrigType_GetString(ENUM_TrigType_Value));
            pComboBox.Items.Insert(ENUM_TrigType_IO, TrigType_GetString(ENUM_TrigType_IO));
            // A default of 2 or more is ignored, so the combo box keeps whatever selection it has
            // after being cleared.
            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }
            // Always returns 2 here, since the box was just cleared and given two items.
            return pComboBox.Items.Count;
        }
        /// <summary>
        /// Labels read as rising edge for code 0 and falling edge for code 1.
        /// </summary>
        public static String TrigCondition_GetString(byte nTrigCondition)
        {
            String ret = "?";
            switch (nTrigCondition)
            {
                case ENUM_TrigCondition_PosEdge:
                    ret = "上升沿";
                    break;
                case ENUM_TrigCondition_NegEdge:
                    ret = "下降沿";
                    break;
            }
            return ret;
        }
        public static int TrigCondition_FillComboBox(DevComponents.DotNetBar.Controls.ComboBoxEx pComboBox, int nDefaultSelection)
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
