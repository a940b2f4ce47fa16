using System;

namespace Ixtador.Framework
{
    /// <summary>
    /// Helper class to generate color integer values used in Ixtador Framework
    /// </summary>
    /// <remarks>
    /// Using the color integer values instead of System.Drawing.Color for color properties
    /// (e.g. Color of shape/hatching, automatic PDF tag color etc) saves one unnecessary conversion
    /// from color integer value to System.Drawing.Color. This can be useful in high performance 
    /// (e.g. realtime) scenarios
    /// </remarks>
    public static class IxtadorColor
    {
        /// <summary>
        /// Get white color value.
        /// </summary>
        public static int White
        {
            get
            {
                return FromArgb(255, 255, 255, 255);
            }
        }

        /// <summary>
        /// Get black color value.
        /// </summary>
        public static int Black
        {
            get
            {
                return FromArgb(255, 0, 0, 0);
            }
        }

        /// <summary>
        /// Get blue color value.
        /// </summary>
        public static int Blue
        {
            get
            {
                return FromArgb(255, 0, 0, 255);
            }
        }

        /// <summary>
        /// Get green color value.
        /// </summary>
        public static int Green
        {
            get
            {
                return FromArgb(255, 0, 255, 0);
            }
        }

        /// <summary>
        /// Get red color value.
        /// </summary>
        public static int Red
        {
            get
            {
                return FromArgb(255, 255, 0, 0);
            }
        }

        /// <summary>
        /// Get yellow color value.
        /// </summary>
        public static int Yellow
        {
            get
            {
                return FromArgb(255, 255, 255, 0);
            }
        }

        /// <summary>
        /// Get aqua color value.
        /// </summary>
        public static int Aqua
        {
            get
            {
                return FromArgb(255, 0, 255, 255);
            }
        }

        /// <summary>
        /// Convert Ixtador color value to System.Drawing.Color
        /// </summary>
        /// <param name="color">
        /// Ixtador color value
        /// </param>
        /// <returns>
        /// Color in System.Drawing.Color
        /// </returns>
        public static System.Drawing.Color GetColor(int color)
        {
            System.Drawing.Color retValue = System.Drawing.Color.FromArgb(color);
            return retValue;
        }

        /// <summary>
        /// Create IxtadorColor from RGB color components.
        /// </summary>
        /// <param name="red">
        /// Red component
        /// </param>
        /// <param name="green">
        /// Green component
        /// </param>
        /// <param name="blue">
        /// Blue component
        /// </param>
        /// <returns>
        /// Integer color value (RGB only)
        /// </returns>
        public static int FromRgb(int red, int green, int blue)
        {
            // 0xFF000000 sets alpha to 255; the long arithmetic keeps the sum above int.MaxValue
            // until the final cast wraps it to a negative int.
            ulong maxAlpha = 0xFF000000; // Solid color ARGB scheme
            // Components are not clamped; values outside 0..255 spill into neighbouring bytes.
            // E.g. FromRgb(255, 0, 0) gives 0xFFFF0000.
            return (int)((long)maxAlpha + (long)(red * 256 * 256) + (long)(green * 256) + blue);
        }

        /// <summary>
        /// Create IxtadorColor from ARGB color components.
        /// </summary>
        /// <param name="alpha">
        /// Alpha component
        /// </param>
        /// <param name="red">
        /// Red component
        /// </param>
        /// <param name="green">
        /// Green component
        /// </param>
        /// <param name="blue">
        /// Blue component
        /// </param>
        /// <returns>
        /// Integer color value
        /// </returns>
        public static int FromArgb(int alpha, int red, int green, int blue)
        {
            // With alpha 255 the int product overflows and wraps in an unchecked context, which
            // yields the intended bit pattern: FromArgb(255, 0, 0, 0) is 0xFF000000, i.e.
            // -16777216.
            return alpha * 256 * 256 * 256 + red * 256 * 256 + green * 256 + blue;
        }

        /// <summary>
        /// Convert System.Drawing.Color to Ixtador color value
        /// </summary>
        public static int GetIxtadorColor(System.Drawing.Color color)
        {
            return FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Alpha is discarded; each output lies in 0..255 because of the masks.
        /// </summary>
        public static void DecomposeColor(int color, out float redComponent, out float greenComponent, out float blueComponent)
        {
            redComponent = (color & 0x00FF0000) >> 16;
            greenComponent = ((color & 0x0000FF00) >> 8);
            blueComponent = (color & 0x000000FF);
        }

        public static void DecomposeColor(int color, out float alphaComponent, out float redComponent, out float greenComponent, out float blueComponent)
        {
            // Shift before masking: color is signed, so an arithmetic shift would sign-extend an
            // opaque colour, and the 0xFF mask brings alpha back to 0..255.
            alphaComponent = (color >> 24) & 0xFF;
            redComponent = (color & 0x00FF0000) >> 16;
            greenComponent = ((color & 0x0000FF00) >> 8);
            blueComponent = (color & 0x000000FF);
        }

        public static void DecomposeColor(int color, out int redComponent, out int greenComponent, out int blueComponent)
        {
            redComponent = (color & 0x00FF0000) >> 16;
            greenComponent = ((color & 0x0000FF00) >> 8);
            blueComponent = (color & 0x000000FF);
        }
    }
}
