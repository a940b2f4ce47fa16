/*
 * Each image property looks up its resource by name through one shared ResourceManager on every
 * access and casts the object to Bitmap. No image is cached in this class.
 */
using System.Drawing;
using System.Resources;

namespace Dradefen.COMMEditor.Properties
{
	/// <summary>
	/// The toolbar images, from Resources.resx (one blank placeholder image for all).
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// The base name must match the embedded resources of this assembly, or every property
		/// throws MissingManifestResourceException when it is first used.
		/// </summary>
		private static readonly ResourceManager resourceManager = new ResourceManager("Dradefen.COMMEditor.Properties.Resources", typeof(Resources).Assembly);

		/// <summary>
		/// GetObject returns null for a name that is not in the resources, and casting null to
		/// Bitmap passes it on, so a missing image comes back as null.
		/// </summary>
		internal static Bitmap Bookmark { get { return (Bitmap)resourceManager.GetObject("Bookmark"); } }
		internal static Bitmap BookmarkClear { get { return (Bitmap)resourceManager.GetObject("BookmarkClear"); } }
		internal static Bitmap BookmarkNext { get { return (Bitmap)resourceManager.GetObject("BookmarkNext"); } }
		internal static Bitmap BookmarkPrev { get { return (Bitmap)resourceManager.GetObject("BookmarkPrev"); } }
		internal static Bitmap BtnLase { get { return (Bitmap)resourceManager.GetObject("BtnLase"); } }
		internal static Bitmap BtnLoad { get { return (Bitmap)resourceManager.GetObject("BtnLoad"); } }
		internal static Bitmap BtnSimulate { get { return (Bitmap)resourceManager.GetObject("BtnSimulate"); } }
		internal static Bitmap Comment { get { return (Bitmap)resourceManager.GetObject("Comment"); } }
		internal static Bitmap CommentClear { get { return (Bitmap)resourceManager.GetObject("CommentClear"); } }
		internal static Bitmap Copy { get { return (Bitmap)resourceManager.GetObject("Copy"); } }
		internal static Bitmap Cut { get { return (Bitmap)resourceManager.GetObject("Cut"); } }
		internal static Bitmap New { get { return (Bitmap)resourceManager.GetObject("New"); } }
		internal static Bitmap Open { get { return (Bitmap)resourceManager.GetObject("Open"); } }
		internal static Bitmap Paste { get { return (Bitmap)resourceManager.GetObject("Paste"); } }
		internal static Bitmap Redo { get { return (Bitmap)resourceManager.GetObject("Redo"); } }
		internal static Bitmap Save { get { return (Bitmap)resourceManager.GetObject("Save"); } }
		internal static Bitmap SaveAs { get { return (Bitmap)resourceManager.GetObject("SaveAs"); } }
		internal static Bitmap Split { get { return (Bitmap)resourceManager.GetObject("Split"); } }
		internal static Bitmap Undo { get { return (Bitmap)resourceManager.GetObject("Undo"); } }
	}
}
