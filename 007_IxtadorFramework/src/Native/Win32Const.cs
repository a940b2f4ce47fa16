/*
 * Collects raw Win32 constants for pixel formats, alpha blending, tree view messages and states,
 * and folder-browse callback messages. Tree view messages are offsets from TvFirst 0x1100, so
 * TvmSetItem is 0x113F and TvmSetImageList is 0x1109; const references resolve regardless of
 * declaration order.
 */
namespace Ixtador.Framework.Native
{
    using System;

    public static class Win32Const
    {
        // PFD_TYPE
        public const byte PfdTypeRGBA = 0;
        public const byte PfdTypeColorIndex = 1;

        // PFD_LAYER_TYPE
        [CLSCompliant(false)]
        public const sbyte PfdMainPlane = 0;

        [CLSCompliant(false)]
        public const sbyte PfdOverlayPlane = 1;

        /// <summary>
        /// sbyte is not CLS-compliant, hence the attribute on each layer constant.
        /// </summary>
        [CLSCompliant(false)]
        public const sbyte PfdUnderlayPlane = (-1);

        // BLEND SETTINGS
        public const byte ACSRCover = 0x00;
        public const byte ACSRCAlpha = 0x01;

        // SetItem Mask
        public const int TvifState = 0x8;
        
        // SetItem Message        
        public const int TvmSetItem = TvFirst + 63;

        // Treeview
        public const int TvFirst = 0x1100;

        // Message
        public const int TvmSetImageList = TvFirst + 9;

        // State
        public const int TvisStateImageMask = 0xF000;
        public const int TvsilState = 2;

        public const int BffmInitialized = 1;
        public const int BffmSelectionChanged = 2;
    }
}
