/*
 * Defines small data structs and callback delegate types, and CBase, the abstract root of the job
 * tree. CBase keeps a parent link, which GetTopLevelParent and Address walk upward, a list of
 * CLaserPass objects, and the visible, mark, override and fill flags. GetXmlElement writes these
 * as a "Base" element with a "Passes" child, and SetXmlElement reads the same layout back. On
 * reading, it clears the passes, rebuilds them and points each one at this item. Units and
 * NamedParams are static, so every item in the tree shares one unit setting and one colour table.
 */
using System;
using System.Collections;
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
    public struct SZoomLevel
    {
        public double OffsetX;
        public double OffsetY;
        public double ZoomFactor;
    }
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
    /// <summary>
    /// Callback signatures. Arguments passed by ref, such as GetCycleTime's LastPoint or GetRange's
    /// default, minimum and maximum, can be changed by the callee and seen by the caller.
    /// </summary>
    public delegate void InvokeHandler(CInvokeArgs e);
    public delegate uint InvokeMsgHandler(InvokeMsgArg e);
    public delegate void UpdateProcess(int Value);
    public delegate void ViewPaneMenuUpdater(bool bCheckAll, bool bCheckDJ, bool bCheckDP, bool bCheckDOnly);
    public delegate double GetCycleTime(ref PointF LastPoint, CLaser preObject, double[] d);
    public delegate int GetCycleTimeEstimation();
    public delegate void MenuUpdater();
    public delegate bool GetRange(string zKey, ref Object oDefault, ref Object oMin, ref Object oMax);
    public delegate string LogoStringDelegate(bool considerAngle);

    /// <summary>
    /// Root of the job tree (project, layer, object, laser settings): name, object type, parent,
    /// marking passes and the visible, mark and override flags, saved as the first child of each
    /// subclass's element.
    /// </summary>
    [Serializable]
    public abstract class CBase : IXmlElementPlus
    {
        /// <summary>
        /// Written into both the "Base" and "Passes" elements that GetXmlElement creates.
        /// </summary>
        static int Version = 1;
        /// <summary>
        /// Static, so changing Units affects every item at once. It starts as inches.
        /// </summary>
        static EUnits m_eUnits = EUnits.Inch;
        /// <summary>
        /// Created once for the type and shared by all items; NamedParams only exposes it and never
        /// replaces it.
        /// </summary>
        static CProcessColor m_NamedParams = new CProcessColor();

        /// <summary>
        /// Stays None unless a subclass sets it, because Type is read-only.
        /// </summary>
        protected EObjectType m_eObjType = EObjectType.None;
        protected bool m_bEnabledOverride = false;
        protected bool m_bVisible = true;
        protected bool m_bMark = true;
        protected bool m_bFillEnable = false;
        /// <summary>
        /// The laser attribute last read or written through its property (Speed, Current, ...).
        /// </summary>
        protected string m_zCurrAttrib = "";
        string m_zName = "";
        CBase m_Parent = null;
        /// <summary>
        /// Owned by this item. SetXmlElement clears it and refills it, so a load replaces the
        /// passes rather than adding to them.
        /// </summary>
        ArrayList m_Passes = new ArrayList();

        /// <summary>
        /// The units every length is given in; barcodes scale their inch defaults by it.
        /// </summary>
        public static EUnits Units { get { return m_eUnits; } set { m_eUnits = value; } }

        /// <summary>
        /// The table of named process colours that the passes take their settings from.
        /// </summary>
        public static CProcessColor NamedParams { get { return m_NamedParams; } }

        public string Name { get { return m_zName; } set { m_zName = value; } }
        public EObjectType Type { get { return m_eObjType; } }
        public bool Override { get { return m_bEnabledOverride; } set { m_bEnabledOverride = value; } }
        public bool IsFillEnable { get { return m_bFillEnable; } set { m_bFillEnable = value; } }
        public ArrayList Passes { get { return m_Passes; } }

        public virtual CBase GetParent() { return m_Parent; }
        public virtual void SetParent(CBase cbase) { m_Parent = cbase; }

        /// <summary>
        /// Follows GetParent until it returns null. An item with no parent returns itself.
        /// </summary>
        public virtual CBase GetTopLevelParent()
        {
            CBase b = this;
            while (b.GetParent() != null)
                b = b.GetParent();
            return b;
        }

        /// <summary>
        /// Returns null, not an empty list, for items without children, so callers must check for
        /// null.
        /// </summary>
        public virtual ArrayList Children { get { return null; } }
        /// <summary>
        /// The names from the project down to this item, joined with dots.
        /// </summary>
        public virtual string Address { get { return (GetParent() != null) ? GetParent().Address + "." + Name : Name; } }
        public virtual string Indent { get { return ""; } }
        public virtual int ImageIndex { get { return 0; } }

        public virtual bool IsProject() { return false; }
        public virtual bool IsLayer() { return false; }
        public virtual bool IsObject() { return false; }
        public virtual bool IsSameCategory(CBase element) { return false; }

        /// <summary>
        /// Adds a pass that takes its settings from the named process colour nNamedParaIdx.
        /// </summary>
        public void AddPass(string zName, int nNamedParaIdx, EPassType eType)
        {
            // Passes this item to the new pass as its owner.
            m_Passes.Add(new CLaserPass(zName, nNamedParaIdx, eType, this));
        }

        /// <summary>
        /// Flips only this item's own flag; the base toggles touch no children.
        /// </summary>
        public virtual void ToggleVisibleEx() { m_bVisible = !m_bVisible; }
        public virtual void ToggleMarkEx() { m_bMark = !m_bMark; }
        public virtual void ToMM() { }
        public virtual void ToInch() { }
        public virtual bool UpdateView() { return false; }

        public virtual CEventManager EventManager { get { return null; } }
        public virtual void SetEventManager(CEventManager eventMngr) { }
        public virtual void ReadEventXmlFile(ref XmlTextReader XmlReader, EEventType eventType) { }
        public virtual void ReadXmlFile(ref XmlTextReader XmlReader) { }
        public virtual void ReadBaseXml(ref XmlTextReader XmlReader) { }

        public virtual XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            // The element is always named "Base".
            XmlElementPlus xmlElement = xmlDocument.CreateElement("Base", Version);
            xmlElement.SetAttributeString("name", Name);
            xmlElement.SetAttributeBool("visible", m_bVisible);
            xmlElement.SetAttributeBool("mark", m_bMark);
            xmlElement.SetAttributeBool("override", m_bEnabledOverride);
            xmlElement.SetAttributeBool("fillenable", m_bFillEnable);
            // Passes are appended in list order, so they load back in the same order.
            XmlElementPlus xmlPasses = xmlDocument.CreateElement("Passes", Version);
            foreach (CLaserPass pass in m_Passes)
                xmlPasses.AppendChild(pass.GetXmlElement(xmlDocument, ""));
            xmlElement.AppendChild(xmlPasses);
            return xmlElement;
        }

        public virtual void SetXmlElement(XmlElementPlus xmlElement)
        {
            Name = xmlElement.GetAttributeString("name");
            m_bVisible = xmlElement.GetAttributeBool("visible");
            m_bMark = xmlElement.GetAttributeBool("mark");
            m_bEnabledOverride = xmlElement.GetAttributeBool("override");
            m_bFillEnable = xmlElement.GetAttributeBool("fillenable");
            m_Passes.Clear();
            // Each child of "Passes" becomes one CLaserPass, in document order.
            foreach (XmlElementPlus xmlPass in xmlElement.SelectSingleNode("Passes").ChildNodes)
            {
                CLaserPass pass = new CLaserPass();
                // The parent is set before pass.SetXmlElement runs, so the owner is already in
                // place while the pass reads itself.
                pass.m_Parent = this;
                pass.SetXmlElement(xmlPass);
                m_Passes.Add(pass);
            }
        }
    }
}

namespace Excel.Xml
{
    /// <summary>
    /// The write and read pair that CBase implements. GetXmlElement builds an element, and
    /// SetXmlElement restores state from one.
    /// </summary>
    public interface IXmlElementPlus
    {
        void SetXmlElement(XmlElementPlus xmlElement);
        XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name);
    }
}
