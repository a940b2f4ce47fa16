/*
 * Message ID constants for the program's windows. Each value is an offset from MSG_USER (1024, the
 * same base as the Win32 WM_USER), so they stay out of the system message range. For example,
 * WM_ADD_SHAPE_IN_LAYER is 1024+768 = 1792 and WM_ADD_LAYER is 1024+1024 = 2048.
 */
using System;

namespace EvdeVio.Object.Dialog
{
    public class MsgIdList
    {
        /// <summary>
        /// All values here are distinct: 1024, 1026, 1027, 1280, 1537–1539, 1554, 1792–1796 and
        /// 2048–2050. Any new ID must avoid these so that receivers can tell the messages apart.
        /// </summary>
        public const int MSG_USER                           = 1024;
        public const int MSG_DISPLAY                        = 1280;
        public const int MSG_HEARTBEATSTOP                  = 1026;
        public const int MSG_REFRESHDEVICELIST              = 1027;

        public const int WM_ADD_SHAPE_IN_LAYER              = (MSG_USER+768);       //额外定义的图元处理消息
        public const int WM_DEL_SHAPE_IN_LAYER              = (MSG_USER+769);       //额外定义的图元处理消息
        public const int WM_ADD_MOVE_CONTROL_ORDER          = (MSG_USER+770);       //向指令集中添加移动控制指令
        public const int WM_SAVE_FILE                       = (MSG_USER+771);
        public const int WM_CLEAR_CONTENTS                  = (MSG_USER+772);

        public const int MSG_UPDATE_OBJECTPROPERTY          = (MSG_USER+513);
        public const int MSG_SELECT_NO_OBJECT               = (MSG_USER+514);
        public const int MSG_SELECT_MORE_OBJECT             = (MSG_USER+515);

        public const int MSG_ADD_DEFAULT_LAYER              = (MSG_USER+530);

        public const int WM_ADD_LAYER                       = (MSG_USER+1024);      //额外定义的图层处理消息
        public const int WM_DEL_LAYER                       = (MSG_USER+1025);      //额外定义的图层处理消息
        public const int WM_PROPERTY_LAYER                  = (MSG_USER+1026);  
    }
}
