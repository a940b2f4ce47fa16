namespace Ixtador.Framework.Native
{
    using System;

    /// <summary>
    /// Window style bits, backed by uint because WsPopup uses the top bit, which makes the enum
    /// non-CLS-compliant. WsCaption 0x00C00000 is WsBorder plus WsDlgFrame, so testing for it needs
    /// both bits.
    /// </summary>
    [CLSCompliant(false)]
    public enum WindowStyles : uint
    {
        WsOverlapped = 0x00000000,
        WsPopup = 0x80000000,
        WsChild = 0x40000000,
        WsMinimize = 0x20000000,
        WsVisible = 0x10000000,
        WsDisabled = 0x08000000,
        WsClipSiblings = 0x04000000,
        WsClipChildren = 0x02000000,
        WsMaximize = 0x01000000,
        WsCaption = 0x00C00000,
        WsBorder = 0x00800000,
        WsDlgFrame = 0x00400000,
        WsVScroll = 0x00200000,
        WsHScroll = 0x00100000,
        WsSysMenu = 0x00080000,
        WsThickFrame = 0x00040000,
        WsGroup = 0x00020000,
        WsTabStop = 0x00010000
    }
}
