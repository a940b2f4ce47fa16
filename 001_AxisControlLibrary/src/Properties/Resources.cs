/*
 * Exposes the bitmaps embedded in the assembly. Each getter looks its image up by name through one
 * shared ResourceManager, which is created on first use.
 */
using System.Drawing;
using System.Resources;

namespace AxisControlLibrary.Properties
{
    /// <summary>
    /// The button images of AxisPanel, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Holds the manager for the life of the process once it is created.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Later reads find the field already set and reuse the same manager.
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource name; if it doesn't,
                    // GetObject throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("AxisControlLibrary.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject looks the key up for the current UI culture and falls back to the neutral
        /// resources. A missing key returns null, and the cast then yields a null Bitmap.
        /// </summary>
        internal static Bitmap RightOrange
        {
            get { return (Bitmap)ResourceManager.GetObject("RightOrange"); }
        }

        internal static Bitmap LeftOrange
        {
            get { return (Bitmap)ResourceManager.GetObject("LeftOrange"); }
        }

        internal static Bitmap DownOrange1
        {
            get { return (Bitmap)ResourceManager.GetObject("DownOrange1"); }
        }

        internal static Bitmap UpOrange1
        {
            get { return (Bitmap)ResourceManager.GetObject("UpOrange1"); }
        }

        internal static Bitmap RightOrange1
        {
            get { return (Bitmap)ResourceManager.GetObject("RightOrange1"); }
        }

        internal static Bitmap DownOrange
        {
            get { return (Bitmap)ResourceManager.GetObject("DownOrange"); }
        }

        internal static Bitmap UpOrange
        {
            get { return (Bitmap)ResourceManager.GetObject("UpOrange"); }
        }

        internal static Bitmap DownBlue
        {
            get { return (Bitmap)ResourceManager.GetObject("DownBlue"); }
        }

        internal static Bitmap UpBlue
        {
            get { return (Bitmap)ResourceManager.GetObject("UpBlue"); }
        }

        internal static Bitmap UpBlue1
        {
            get { return (Bitmap)ResourceManager.GetObject("UpBlue1"); }
        }

        internal static Bitmap DownBlue1
        {
            get { return (Bitmap)ResourceManager.GetObject("DownBlue1"); }
        }

        internal static Bitmap RightBlue
        {
            get { return (Bitmap)ResourceManager.GetObject("RightBlue"); }
        }

        /// <summary>
        /// The key strings must match the names in Resources.resx exactly, including case, because
        /// the manager does not ignore case.
        /// </summary>
        internal static Bitmap RotateCCW
        {
            get { return (Bitmap)ResourceManager.GetObject("RotateCCW"); }
        }

        internal static Bitmap RotateCW
        {
            get { return (Bitmap)ResourceManager.GetObject("RotateCW"); }
        }

        internal static Bitmap RotateUp
        {
            get { return (Bitmap)ResourceManager.GetObject("RotateUp"); }
        }

        internal static Bitmap RotateDown
        {
            get { return (Bitmap)ResourceManager.GetObject("RotateDown"); }
        }

        internal static Bitmap RotateRight
        {
            get { return (Bitmap)ResourceManager.GetObject("RotateRight"); }
        }
    }
}
