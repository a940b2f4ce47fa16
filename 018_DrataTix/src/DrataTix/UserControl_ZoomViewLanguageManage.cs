/*
 * Looks up prompt and mode text for the zoom view in English or simplified Chinese. Two static
 * tables are scanned linearly: one maps an edit mode to a message key, the other maps a message
 * key to its two strings. GetModeShowItem goes through the first table and then hands the matched
 * key to GetLanguage. GetLanguage picks the string by the culture in CGlobalDataManager at call
 * time, so a culture change takes effect on the next lookup without rebuilding anything.
 */
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    // inside the namespace, so that CGlobalDataManager names the class and not its namespace
    using CGlobalDataManager;

    /// <summary>
    /// Both tables are static fields, built once when the class is first used, and both methods
    /// only read them.
    /// </summary>
    public class UserControl_ZoomViewLanguageManage
    {
        /// <summary>
        /// Six mode-to-key rows built with the mode constructor, so their strings stay empty and
        /// only mode and type are read. An EEditMode with no row here yields an empty string from
        /// GetModeShowItem.
        /// </summary>
        private static List<LanguageMessage> mode = new List<LanguageMessage>()
        {
            {new LanguageMessage(EEditMode.Default,EEditLanguageMessage.UserControl_ZoomView_DefaultMode)},
            {new LanguageMessage(EEditMode.Insert,EEditLanguageMessage.UserControl_ZoomView_InsertMode)},
            {new LanguageMessage(EEditMode.ZoomArea,EEditLanguageMessage.UserControl_ZoomView_ZoomAreaMode)},
            {new LanguageMessage(EEditMode.Move,EEditLanguageMessage.UserControl_ZoomView_MoveMode)},
            {new LanguageMessage(EEditMode.ZoomWindow,EEditLanguageMessage.UserControl_ZoomView_ZoomWindowMode)},
            {new LanguageMessage(EEditMode.Measure,EEditLanguageMessage.UserControl_ZoomView_MeasureMode)},
        };
        /// <summary>
        /// Key-to-text rows. Rows made with the one-string constructor give the same English text
        /// to both cultures. In the three-string rows the third argument is what zh-CN users see,
        /// whatever language it is written in, as with the pattern-region rows whose Chinese slot
        /// holds English sentences. A key may appear more than once, but lookup stops at the first
        /// row, so the three UserControl_ZoomView_ZoomInOutAtMouse rows always resolve to Zoom In
        /// or 视图放大.
        /// </summary>
        private static List<LanguageMessage> mgs = new List<LanguageMessage>()
        {
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DefaultMode, "Default Mode","预备模式")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_InsertMode, "Insert Mode","插入模式")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomAreaMode, "ZoomArea Mode","视围模式")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_MoveMode,"Move Mode","平移模式")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomWindowMode, "ZoomWindow Mode","窗口模式")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_MeasureMode, "Measure Mode","测量模式")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DrawArcTips,"Please return mouse to center and then press the left button.","请将鼠标移回圆心并按下鼠标左键。")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ModifyDimension, "Capture the selected dimension and then drag the mouse.","请拖拉鼠标,使数据线对准数值线或数值。")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ModifyDataLine,"Drag the mouse to select insert points and press the left button.","请拖拉鼠标选择交点坐标,然后按下鼠标左键。")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_RotateReference, "Move the mouse to [X , Y] and then press the left button.","请拖拉鼠标使光标为可选状态,然后按下鼠标左键。")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomInOutAtMouse, "Zoom In ","视图放大")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomInOutAtMouse, "Zoom Out ","视图缩小")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomInOutAtMouse, "FactorBetween1and10 ","缩放因子值为，介于 1～10 之间！")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_SetVisionSelectRect, "Modify Pattern Region ","Select a region as basic pattern.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ClearVisionSelectRect, "Clear Pattern Region ","Clear basic pattern region.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_AddShapesToShapeBasePattern, "Add Shapes to Pattern","Add shapes to Pattern.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DeleteShapesInShapeBasePattern, "Delete Shapes from Pattern","Delete shapes from Pattern.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_SetVisionMode, "Setting Pattern Mode","Set to Pattern Mode")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_LineMode_Start, "Drag a line...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_CircleMode_Start, "Drag a circle...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_CircleEx1Mode_Start, "Drag a circle...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_CircleEx2Mode_Start, "Drag a circle...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_CircleTanMode_Start, "Please Locate in circle...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_CircleTanMode_Then, "Please Locate tangent point...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ArcMode_Start, "Drag a arc...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ArcMode_Then, "Please Drag to determine arc radius")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ArcExMode_Start, "Drag a arc...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PolylineMode_Start, "Please Locate the first location..")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PolylineMode_Then, "Please locate the next position or double click to complete the drawing.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PolylineMode_Then2, "Please locate the end of this segment..")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PointMode_Start, "Please Locate a point...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PointMode_X, "Input X coordinate: ")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PointMode_XS, "The first: Please press enter key.The next point: Please input X coordinate.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_PointMode_Y, "Input Y coordinate: ")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimOrdinateMode_DimDataLine, "Fist locate the data line, then locate the dimension line.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimOrdinateMode_PressStart, "Drag the mouse to the position of the end of the leader line.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimOrdinateMode_DragStart, "Drag the mouse to the position of the end of the leader line.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimOrdinateMode_DragMove, "Drag the mouse to the left or right to adjust the position of the dimension line.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimOrdinateMode_PressFinished, "Click the left mouse button, outputting dimension line, complete one step.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimLinearMode_1, "First select the dimension start point.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimLinearMode_2, "Then select the end of dimension.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimLinearMode_3, "Last press the left mouse button to determine the location of dimension.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimAlignedMode_1, "Please select the dimension start point ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimAlignedMode_2, "Please select the dimension end point ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimAlignedMode_3, "Please press the left mouse button to determine the position of the size of the ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimAngularMode_1, "Please select the first line ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimAngularMode_2, "Please select the second line ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimAngularMode_3, "Please press the left mouse button to determine the position of the dimension ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimRadialMode_1, "Please select the arc...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimRadialMode_2, "Please press the left mouse button to determine the position of the dimension ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimDiameticMode_1, "Please select the arc...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimDiameticMode_2, "Please press the left mouse button to determine the position of the ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimBaseLineMode_1, "Please select the baseline starting point...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DimBaseLineMode_2, "Please select the dimension end point ...")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_SelectPointMode, "Please Select Point.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_RotateMode_1, "Drag the mouse to [Start point of rotation]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_RotateMode_2, "Drag the mouse to [End point of rotation]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_SelectMode, "Please drag the mouse to select area")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DragMode, "Drag the mouse to process with your partner.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomAreaMode_1, "Move the mouse to [upper left corner]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomAreaMode_2, "Drag the mouse to see [Lower right corner]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomWindowMode_1, "Move the mouse to [upper left corner]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ZoomWindowMode_2, "Drag the mouse to see [Lower right corner]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_MeasureMode_1, "Please Move the mouse to [Base point 1]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_MeasureMode_2, "Please Move the mouse to[Calibration point2]")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ModifyPointMode_1, "Please drag the mouse to select the point to be modified.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ModifyPointMode_2, "Please drag the mouse to select new position")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_DeletePointMode, "Select the point to be deleted by dragging the mouse.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ExtendedsPolylineMode_1, "Please click on the boundary line needs extensions , option + ctrl shift to select the boundary.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_ExtendedsPolylineMode_2, "Please click on the intersection of boundaries, option + ctrl shift select the boundary.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_TrimPolylineMode_1, "Please click on the boundary line needs extensions , option + ctrl shift to select the boundary.")},
            {new LanguageMessage(EEditLanguageMessage.UserControl_ZoomView_TrimPolylineMode_2, "Please click on the boundary line cut mouth remains , option + ctrl shift select the boundary.")},
        };

        /// <summary>
        /// Scans mgs in order and returns from the first row whose type equals the key, so any
        /// later row with the same key is never reached. Example: UserControl_ZoomView_MoveMode
        /// returns 平移模式 under zh-CN and Move Mode under every other culture. A key with no row,
        /// such as UserControl_ZoomView_ModifyPointMode_3, falls through to the empty string.
        /// </summary>
        public static string GetLanguage(EEditLanguageMessage type)
        {
            foreach (LanguageMessage temp in mgs)
            {
                if (type == temp.type)
                {
                    // Only the exact culture string "zh-CN" selects Chinese. Every other culture,
                    // traditional Chinese (zh-TW, zh-HK) included, falls back to English.
                    if (CGlobalDataManager.CultureLanguageString == "zh-CN")
                    {
                        return temp.strLanguage_CN;
                    }
                    else
                    {
                        // For rows built with one string this is the same text the Chinese branch
                        // would return, since both slots were filled from it.
                        return temp.strLanguage_EN;
                    }
                }
            }
            // Empty string, not null, for a key that has no row.
            return "";
        }
        /// <summary>
        /// Two-step lookup: finds the first row of the mode table for the given edit mode, then
        /// resolves that row's key through GetLanguage. Example: EEditMode.ZoomWindow maps to
        /// UserControl_ZoomView_ZoomWindowMode, giving ZoomWindow Mode or 窗口模式.
        /// </summary>
        public static string GetModeShowItem(EEditMode mode)
        {
            // The parameter is also named mode and hides the static field, so the field is reached
            // through the class name; an unqualified mode would be the EEditMode argument, which
            // foreach cannot iterate.
            foreach (LanguageMessage temp in UserControl_ZoomViewLanguageManage.mode)
            {
                if (mode == temp.mode)
                {
                    // All six keys in the mode table have rows in mgs, so each listed mode
                    // resolves to non-empty text.
                    return GetLanguage(temp.type);
                }
            }
            // Reached only when no row matches the mode; GetLanguage is not called.
            return "";
        }
    }
}
