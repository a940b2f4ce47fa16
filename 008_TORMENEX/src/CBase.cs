using System;
using System.Drawing;
using System.Xml;
using Excel.Xml;
using System.Windows.Forms;

namespace TORMENEX
{
    public struct Gap
    {
        public float top;
        public float bottom;
        public float maxTopGap;
        public float minBottomGap;
        public float maxHeight;
    }
    /// <summary>
    /// The offsets and factor are stored together so one zoom state can be saved and brought back
    /// later.
    /// </summary>
    public struct SZoomLevel
    {
        public double OffsetX;
        public double OffsetY;
        public double ZoomFactor;
    }
    /// <summary>
    /// Ref is the number used to refer to the font; the fill fields describe a hatch fill of the
    /// glyphs.
    /// </summary>
    public struct STTFontInfo
    {
        public int Ref;
        public string Name;
        public int Style;
        public int FillStyle;
        public double FillAngle;
        public double FillGap;
        public double FillBorder;
    }
    public struct SHatchStyleInfo
    {
        public int Ref;
        public int Style;
        public double HatchAngle;
        public double LineGap;
        public double BorderGap;
    }
    public delegate void InvokeHandler(CInvokeArgs e);
    public delegate uint InvokeMsgHandler(InvokeMsgArg e);
    public delegate void UpdateProcess(int Value);
    public delegate void ViewPaneMenuUpdater(bool bCheckAll, bool bCheckDJ, bool bCheckDP, bool bCheckDOnly);
    /// <summary>
    /// Adds the time for one object and takes LastPoint by ref, so the caller sees the end point
    /// that the next estimate starts from.
    /// </summary>
    public delegate double GetCycleTime(ref PointF LastPoint, CLaser preObject, double[] d);
    public delegate int GetCycleTimeEstimation();
    public delegate void MenuUpdater();
    /// <summary>
    /// Fills the default, minimum and maximum for the key through the ref objects; the bool return
    /// says whether the key had a range.
    /// </summary>
    public delegate bool GetRange(string zKey, ref Object oDefault, ref Object oMin, ref Object oMax);
    public delegate string LogoStringDelegate(bool considerAngle);
}

namespace Excel.Xml
{
    /// <summary>
    /// Saves an object to an XML element and loads it back from one; GetXmlElement builds the
    /// element under the given name in the given document.
    /// </summary>
    public interface IXmlElementPlus
    {
        void SetXmlElement(XmlElementPlus xmlElement);
        XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name);
    }
}
