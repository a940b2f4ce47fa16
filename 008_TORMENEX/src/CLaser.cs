/*
 * Holds the laser process parameters of one node in an object tree, such as speed, current,
 * QSwitch, the nine GST values, skip speed, duty cycle and the fill settings, and resolves each
 * one through the parent chain, so a node either uses its own value or inherits the value of its
 * nearest overriding ancestor. New instances take their starting values from the static
 * LastUpdated laser when one is set, and otherwise from Defaults.Marking. The class writes and
 * reads a versioned "Laser" XML element and also reads an older sequential XML layout. During
 * command-file generation it appends COLOR, HATCHCOLOR, HATCHSTYLE, BF, LINEWIDTH, STYLE,
 * FOR/NEXT, LANOUT and event FUNCTION lines to the lists carried by a CCmdArg. Cycle time is
 * estimated by calling a caller-supplied delegate once per pass and adding up the results.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using System.Drawing;

using Excel.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Every GetActual* and Get* method casts GetParent() to CLaser, so each ancestor of a laser
	/// node must itself be a CLaser.
	/// </summary>
	[Serializable()]
	public abstract class CLaser : CBase
	{
		/// <summary>
		/// GetXmlElement stamps this number on the "Laser" element, and SetXmlElement branches on
		/// the stored number (2 to 7) to decide which attributes and children exist.
		/// </summary>
		static int Version = 7;
		/// <summary>
		/// Shared by all instances. When it is set, the constructor copies speed, current, QSwitch,
		/// most GST values, skip speed, QSync, duty cycle, loop count and aperture from it.
		/// </summary>
		static CLaser m_LastUpdated = null;
		/// <summary>
		/// Kept in step with m_eFillStyle by the EnableFill setter.
		/// </summary>
		bool m_bEnableFill = false;

		#region Local Variables

		/// <summary>
		/// Backing store for Speed. In the EBasic application configuration the getter returns
		/// m_Local's copy instead of this one.
		/// </summary>
		CmpDouble m_dSpeed = null;
		/// <summary>
		/// Read through m_Local by the Current getter in the EBasic configuration.
		/// </summary>
		public CmpDouble m_dCurrent = null;
		CmpDouble m_dQSwitch = null;
		CmpDouble m_dBeamEndX = null;
		CmpDouble m_dBeamEndY = null;
		/// <summary>
		/// Only reached through m_Local. The LineWidth property never touches this instance's field
		/// directly.
		/// </summary>
		public CmpDouble m_dLineWidth = null;
		/// <summary>
		/// Backs NumberOfRepetition. It is separate from nPasses, which backs PassesCount.
		/// </summary>
		CmpInteger m_NoPasses = null;
		/// <summary>
		/// The rows, columns and their spacings start as 1, 1, 50.0 and 50.0, and are saved as
		/// plain attributes of the Laser element.
		/// </summary>
		int m_rows = 1;
		int m_columns = 1;
		double m_rowSpace = 50.0;
		double m_columSpace = 50.0;
		bool m_ShowcycleTime = false;
		/// <summary>
		/// The nine GST values fill slots 0 to 8 of the array that GetCycleTime hands to the
		/// cycle-time delegate.
		/// </summary>
		CmpDouble m_gst_0 = null;
		CmpDouble m_gst_1 = null;
		CmpDouble m_gst_2 = null;
		CmpDouble m_gst_3 = null;
		CmpDouble m_gst_4 = null;
		CmpDouble m_gst_5 = null;
		CmpDouble m_gst_6 = null;
		CmpDouble m_gst_7 = null;
		CmpDouble m_gst_8 = null;
		protected bool m_bIsCenterOrigin = false;
		/// <summary>
		/// Holds CLaserEx items only. Every loop over it casts each element to CLaserEx.
		/// </summary>
		protected ArrayList  proParaObjList = null;

		//New members
		public EFillStyle m_eFillStyle;
		public EOFFSETCORNERSTYLE m_eOffsetCornerStyle;
		public bool m_bInnerBorder;
		public double m_dHatchAngle;
		public double m_dFillLineGap;
		public double m_dBorderGap;

		int m_nNamedParaIndex;
		string m_zColorName;
		Color m_clrVisualColor;
		string m_zDescription;
		/// <summary>
		/// Set to this in the constructor. Every property that redirects through m_Local therefore
		/// acts on this instance's own fields until m_Local is pointed at another laser.
		/// </summary>
		public CLaser m_Local = null;
		public CLaserPass AssociatedPass = null;

		bool m_bIsDefault;
		bool m_bTemporary;
		string m_zMaterial;
		CmpDouble m_SkipSpeed;
		CmpDouble m_QSync;
		CmpDouble m_DutyCycle;
		bool m_CwSuppres;
		EAperture m_Aperture;
		/// <summary>
		/// Starts as null. SetEventManager assigns it and links the manager back to this laser.
		/// </summary>
		CEventManager m_EventManager;

		/// <summary>
		/// When m_delGetCycleTime is null, GetCycleTime returns 0 without looking at any pass.
		/// </summary>
		public GetCycleTime m_delGetCycleTime;
		public GetCycleTimeEstimation m_delGetCycleTimeEstimation;
		public bool m_bBeamMoveOverride;
		/// <summary>
		/// These three flags mark beam mode, CW suppression and aperture as locally overridden.
		/// Those values are plain fields with no IsOverride of their own.
		/// </summary>
		public bool m_bCWSuppressOverride;
		public bool m_bApertureOverride;

		/// <summary>
		/// On load from version 6 or later it ends up equal to the number of Border entries in
		/// PPObjectList.
		/// </summary>
		int nPasses = 0;

		public ArrayList PPObjectList
		{
			get{return this.proParaObjList;}
		}

		public bool IsCenterOrigin
		{
			get { return m_bIsCenterOrigin; }
		}

		public int PassesCount
		{

			set{this.nPasses = value;}
			get{return this.nPasses;}
		}

		/// <summary>
		/// The setter keeps the fill style consistent with the flag. Enabling while the style is
		/// None switches it to Line. Enabling while another style is set keeps that style.
		/// Disabling always sets None. It changes this instance's m_eFillStyle, not m_Local's.
		/// </summary>
		public bool EnableFill
		{
			get{return this.m_bEnableFill;}
			set
			{
				if (value && m_eFillStyle == EFillStyle.None)
					m_eFillStyle = EFillStyle.Line;
				else if (!value && m_eFillStyle != EFillStyle.None)
					m_eFillStyle = EFillStyle.None;

				m_bEnableFill = value;
			}
		}

		/// <summary>
		/// Adds at most one primary Fill entry, named "Pass 1: Fill". Repeated calls do nothing
		/// once such an entry exists.
		/// </summary>
		public void AddFillLaserParam()
		{
			if (!IsContainPrimaryFill())
			{
				string zItemName;

				zItemName = "Pass 1: Fill";
				CLaserEx pNewLaserEx = new CLaserEx();
				pNewLaserEx.ProcessListItemType = EProParaItemType.Primary;
				pNewLaserEx.ProcessParaObjType = EProParaObjType.Fill;
				pNewLaserEx.ItemName = zItemName;

				this.PPObjectList.Add(pNewLaserEx);
			}
		}

		/// <summary>
		/// Linear scan that stops at the first item that is both of type Fill and Primary.
		/// </summary>
		bool IsContainPrimaryFill()
		{
			bool bVal = false;
			foreach (CLaserEx pLaser in this.PPObjectList)
			{
				if ((pLaser.ProcessParaObjType == EProParaObjType.Fill)
					&& (pLaser.ProcessListItemType == EProParaItemType.Primary))
				{
					bVal = true;
					break;
				}
			}
			return bVal;
		}

		/// <summary>
		/// Keeps only the Border entries, in their original order, and drops every other item. The
		/// survivors are collected in a temporary list first because an ArrayList cannot be changed
		/// while it is being enumerated.
		/// </summary>
		public void RemoveFillLaserParam()
		{
			ArrayList pTempList = new ArrayList();
			CLaserEx pLaserEx = null;
			foreach (object o in PPObjectList)
			{
				pLaserEx = (CLaserEx)o;
				if (pLaserEx.ProcessParaObjType == EProParaObjType.Border)
					pTempList.Add(pLaserEx);
			}

			this.PPObjectList.Clear();

			foreach (object o in pTempList)
			{
				pLaserEx = (CLaserEx)o;
				this.PPObjectList.Add(pLaserEx);
			}
		}

		public static CLaser LastUpdated
		{
			get {return m_LastUpdated;}
			set {m_LastUpdated = value;}
		}

		public override CEventManager EventManager
		{
			get{ return this.m_EventManager;}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Reading Speed records "Speed" in m_zCurrAttrib as a side effect. In EBasic mode the
		/// getter returns m_Local's value, but the setter always writes this instance's field.
		/// </summary>
		public CmpDouble Speed
		{
			get
			{
				m_zCurrAttrib = "Speed";
				if (Defaults.System.AppConfig == EAppConfig.EBasic)
					return m_Local.m_dSpeed;
				else
					return m_dSpeed;
			}
			set
			{
				m_dSpeed = value;
				m_zCurrAttrib = "Speed";
			}
		}

		/// <summary>
		/// Before returning, the getter sets IsPercentage on this instance's m_dCurrent from
		/// Defaults.Marking.CurrentType, even in EBasic mode, where the object actually returned is
		/// m_Local's.
		/// </summary>
		public virtual CmpDouble Current
		{
			get
			{
				m_zCurrAttrib = "Current";
				m_dCurrent.IsPercentage = (Defaults.Marking.CurrentType == EValueType.Percentage) ? true : false;
				if (Defaults.System.AppConfig == EAppConfig.EBasic)
					return m_Local.m_dCurrent;
				else
					return m_dCurrent;
			}
			set
			{
				m_dCurrent = value;
				m_zCurrAttrib = "Current";
			}
		}

		/// <summary>
		/// Works like Current. The IsPercentage flag follows Defaults.Marking.QswitchType.
		/// </summary>
		public CmpDouble QSwitch
		{
			get
			{
				m_zCurrAttrib = "QSwitch";
				m_dQSwitch.IsPercentage = (Defaults.Marking.QswitchType == EValueType.Percentage) ? true : false;
				if (Defaults.System.AppConfig == EAppConfig.EBasic)
					return m_Local.m_dQSwitch;
				else
					return m_dQSwitch;
			}
			set
			{
				m_dQSwitch = value;
				m_zCurrAttrib = "QSwitch";
			}
		}

		/// <summary>
		/// Both directions go through m_Local, so after m_Local is reassigned this reads and writes
		/// the other laser's line width.
		/// </summary>
		public CmpDouble LineWidth
		{
			get
			{
				return m_Local.m_dLineWidth;
			}
			set
			{
				m_Local.m_dLineWidth = value;
			}
		}

		public CmpDouble BeamEndX
		{
			get
			{ return m_dBeamEndX; }
			set
			{ m_dBeamEndX = value; }
		}

		public CmpDouble BeamEndY
		{
			get
			{ return m_dBeamEndY; }
			set
			{ m_dBeamEndY = value; }
		}

		public CmpDouble GST0
		{
			get
			{ return m_gst_0; }
			set
			{ m_gst_0 = value; }
		}
		public CmpDouble GST1
		{
			get
			{ return m_gst_1; }
			set
			{ m_gst_1 = value; }
		}
		public CmpDouble GST2
		{
			get
			{ return m_gst_2; }
			set
			{ m_gst_2 = value; }
		}
		public CmpDouble GST3
		{
			get
			{ return m_gst_3; }
			set
			{ m_gst_3 = value; }
		}
		public CmpDouble GST4
		{
			get
			{ return m_gst_4; }
			set
			{ m_gst_4 = value; }
		}
		public CmpDouble GST5
		{
			get
			{ return m_gst_5; }
			set
			{ m_gst_5 = value; }
		}
		public CmpDouble GST6
		{
			get
			{ return m_gst_6; }
			set
			{ m_gst_6 = value; }
		}
		public CmpDouble GST7
		{
			get
			{ return m_gst_7; }
			set
			{ m_gst_7 = value; }
		}
		public CmpDouble GST8
		{
			get
			{ return m_gst_8; }
			set
			{ m_gst_8 = value; }
		}
		public bool ShowCycleTime
		{
			get
			{ return m_ShowcycleTime; }
			set
			{ m_ShowcycleTime = value; }
		}
		/// <summary>
		/// Backed by m_NoPasses. GetActualNumberOfRepetitions returns this value without consulting
		/// the parent.
		/// </summary>
		public CmpInteger NumberOfRepetition
		{
			get
			{ return m_NoPasses; }
			set
			{ m_NoPasses = value; }
		}
		public int Rows
		{
			get
			{ return m_rows; }
			set
			{ m_rows = value; }
		}
		public int Columns
		{
			get
			{ return m_columns; }
			set
			{ m_columns = value; }
		}
		public double RowDistance
		{
			get
			{ return m_rowSpace; }
			set
			{ m_rowSpace = value; }
		}
		public double ColumnDistance
		{
			get
			{ return m_columSpace; }
			set
			{ m_columSpace = value; }
		}

		public CmpDouble SkipSpeed
		{
			get
			{ return m_SkipSpeed; }
			set
			{ m_SkipSpeed = value; }
		}

		public CmpDouble QSync
		{
			get { return m_QSync; }
			set { m_QSync = value; }
		}

		public CmpDouble DutyCycle
		{
			get { return m_DutyCycle; }
			set { m_DutyCycle = value; }
		}

		public string Material
		{
			get { return m_zMaterial; }
			set { m_zMaterial = value; }
		}

		public bool CWSuppress
		{
			get { return m_CwSuppres; }
			set { m_CwSuppres = value; }
		}

		public EAperture Aperture
		{
			get { return m_Aperture; }
			set { m_Aperture = value; }
		}

		private EBeamMode m_eBeamMode;
		public EBeamMode BeamMode
		{
			get { return m_eBeamMode; }
			set { m_eBeamMode = value; }
		}

		//New members

		public EFillStyle FillStylle
		{
			// This field and the fill properties below all live on m_Local. The EnableFill setter,
			// by contrast, changes this instance's own m_eFillStyle.
			get {return m_Local.m_eFillStyle;}
			set { m_Local.m_eFillStyle = value;}
		}

		public EOFFSETCORNERSTYLE OffsetCornerStyle
		{
			get{return this.m_Local.m_eOffsetCornerStyle;}
			set{this.m_Local.m_eOffsetCornerStyle = value;}
		}

		public bool InnerBorder
		{
			get{return this.m_Local.m_bInnerBorder;}
			set{this.m_Local.m_bInnerBorder = value;}
		}

		public double HatchAngle
		{
			get{return this.m_Local.m_dHatchAngle;}
			set{this.m_Local.m_dHatchAngle = value;}
		}

		public double LineGap
		{
			get{return this.m_Local.m_dFillLineGap;}
			set{this.m_Local.m_dFillLineGap = value;}
		}

		public double BorderGap
		{
			get{return this.m_Local.m_dBorderGap;}
			set{this.m_Local.m_dBorderGap = value;}
		}

		public int NamedParaIndex
		{
			get{return this.m_nNamedParaIndex;}
			set{this.m_nNamedParaIndex = value;}
		}

		public string ColorName
		{
			get{return this.m_zColorName;}
			set{this.m_zColorName = value;}
		}

		public Color VisualColor
		{
			get{return this.m_clrVisualColor;}
			set{this.m_clrVisualColor = value;}
		}

		public string Description
		{
			get{return this.m_zDescription;}
			set{this.m_zDescription = value;}
		}

		public bool IsDefault
		{
			get { return this.m_bIsDefault; }
			set { this.m_bIsDefault = value; }
		}

		public bool Temporary
		{
			get { return this.m_bTemporary; }
			set { this.m_bTemporary = value; }
		}

		#endregion

		CmpInteger m_loopCount = null;
		public CmpInteger LoopCount
		{
			get { return m_loopCount; }
			set { m_loopCount = value; }
		}
		/// <summary>
		/// Each seeded value is wrapped in a new CmpDouble, so a later change to LastUpdated's
		/// values does not reach an instance that has already been created.
		/// </summary>
		public CLaser()
		{
			m_dSpeed = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.Speed.Value : Defaults.Marking.Speed, "SPEED");
			m_dCurrent = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.Current.Value : Defaults.Marking.Current, "CURRENT");
			m_dQSwitch = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.QSwitch.Value : Defaults.Marking.QSwitch, "QSWITCH");
			// The beam end coordinates and the line width always start at zero, whatever
			// LastUpdated holds.
			m_dBeamEndX = new CmpDouble(0);
			m_dBeamEndY = new CmpDouble(0);
			m_dLineWidth = new CmpDouble(0);
			// The value set here is replaced further down by LastUpdated's loop count, or by 1
			// when no laser was updated last.
			m_loopCount = new CmpInteger(1);
			m_NoPasses = new CmpInteger(1);
			m_rows = 1;
			m_columns = 1;
			m_rowSpace = 50.0;
			m_columSpace = 50.0;
			m_ShowcycleTime = false;
			m_gst_0 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST0.Value : Defaults.Marking.GST0, "GST0");
			// GST1 is the only GST value that is not seeded from LastUpdated or Defaults, and it
			// gets no attribute name.
			m_gst_1 = new CmpDouble(0.0);
			m_gst_2 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST2.Value : Defaults.Marking.GST2, "GST2");
			m_gst_3 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST3.Value : Defaults.Marking.GST3, "GST3");
			m_gst_4 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST4.Value : Defaults.Marking.GST4, "GST4");
			m_gst_5 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST5.Value : Defaults.Marking.GST5, "GST5");
			m_gst_6 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST6.Value : Defaults.Marking.GST6, "GST6");
			m_gst_7 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST7.Value : Defaults.Marking.GST7, "GST7");
			m_gst_8 = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.GST8.Value : Defaults.Marking.GST8, "GST8");
			m_SkipSpeed = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.SkipSpeed.Value : Defaults.Marking.SkipSpeed, "SKIPSPEED");
			m_QSync = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.QSync.Value : Defaults.Marking.QSync);
			m_DutyCycle = new CmpDouble((CLaser.LastUpdated != null) ? CLaser.LastUpdated.DutyCycle.Value : Defaults.Marking.DutyCycle);
			m_loopCount = new CmpInteger((CLaser.LastUpdated != null) ? CLaser.LastUpdated.LoopCount.Value : 1);
			// Duty cycle is always flagged as a percentage, unlike Current and QSwitch, whose flag
			// follows the marking defaults.
			m_DutyCycle.IsPercentage = true;
			m_zMaterial = "Unknown";
			m_CwSuppres = false;
			m_Aperture = (CLaser.LastUpdated != null) ? CLaser.LastUpdated.Aperture : Defaults.Marking.Aperture;
			m_EventManager = null;
			// The default name is used as part of the generated event function names in
			// ExcuteEvents.
			Name = "Laser";

			m_eBeamMode = EBeamMode.Pulsed;
			m_bBeamMoveOverride = false;
			m_bCWSuppressOverride = false;
			m_bApertureOverride = false;

			proParaObjList = new ArrayList();

			//New members
			m_zColorName = "Unknown";
			m_nNamedParaIndex = 0;
			m_zDescription = "";
			m_clrVisualColor = Color.Black;
			m_eFillStyle = EFillStyle.None;
			m_dHatchAngle = Defaults.Marking.FillingAngle;
			m_dFillLineGap = Defaults.Marking.FillingLineGap;
			m_dBorderGap = Defaults.Marking.FillingBorderGap;
			// With m_Local pointing at this instance, the redirected properties work on this
			// laser's own fields from the start.
			m_Local = this;
			m_eOffsetCornerStyle = EOFFSETCORNERSTYLE.Sharp;
			m_bInnerBorder = false;
		}

		/// <summary>
		/// The override marks are recomputed only after the parent link exists, because the
		/// comparison in UpdateOverrides needs the parent's resolved values.
		/// </summary>
		public override void SetParent(CBase cbase)
		{
			base.SetParent (cbase);
			UpdateOverrides();
		}

		public override void ToggleVisibleEx()
		{
			m_bVisible = !m_bVisible;
		}

		public override void ToggleMarkEx()
		{
			m_bMark = !m_bMark;
		}

		/// <summary>
		/// Marks a parameter as overridden when its local value differs from the value resolved
		/// through the chain. For example, a local speed of 500 under a parent that resolves to 300
		/// sets Speed.IsOverride. The method only ever sets the marks and never clears them. GST1
		/// and GST8 are not checked. With no parent, every value resolves to itself and nothing is
		/// marked.
		/// </summary>
		private void UpdateOverrides()
		{
			bool bTemp = false;

			// The same bTemp is passed for both ref outputs because only the returned value is
			// needed here.
			if (Speed.Value != GetActualSpeed(ref bTemp, ref bTemp).Value) Speed.IsOverride = true;
			if (Current.Value != GetActualCurrent(ref bTemp, ref bTemp).Value) Current.IsOverride = true;
			if (QSwitch.Value != GetActualQSwitch(ref bTemp, ref bTemp).Value) QSwitch.IsOverride = true;
			if (GST0.Value != GetActualGST0(ref bTemp, ref bTemp).Value) GST0.IsOverride = true;
			if (GST2.Value != GetActualGST2(ref bTemp, ref bTemp).Value) GST2.IsOverride = true;
			if (GST3.Value != GetActualGST3(ref bTemp, ref bTemp).Value) GST3.IsOverride = true;
			if (GST4.Value != GetActualGST4(ref bTemp, ref bTemp).Value) GST4.IsOverride = true;
			if (GST5.Value != GetActualGST5(ref bTemp, ref bTemp).Value) GST5.IsOverride = true;
			if (GST6.Value != GetActualGST6(ref bTemp, ref bTemp).Value) GST6.IsOverride = true;
			if (GST7.Value != GetActualGST7(ref bTemp, ref bTemp).Value) GST7.IsOverride = true;
			if (SkipSpeed.Value != GetActualSkipSpeed(ref bTemp, ref bTemp).Value) SkipSpeed.IsOverride = true;
			if (QSync.Value != GetActualQsync(ref bTemp, ref bTemp).Value) QSync.IsOverride = true;
			if (DutyCycle.Value != GetActualDutyCycle(ref bTemp, ref bTemp).Value) DutyCycle.IsOverride = true;
			if (LoopCount.Value != GetActualLoopCount(ref bTemp, ref bTemp).Value) LoopCount.IsOverride = true;
		}

		#region Commit/Rollback

		/// <summary>
		/// Walks up the parent chain until it reaches a node with Override set, or the root, and
		/// returns that node. bEditEnable is assigned after the recursive call returns, so the
		/// caller always receives !Override of the node it called. For example, an object without
		/// override under an overriding layer returns the layer, and bEditEnable comes back true.
		/// </summary>
		public virtual CLaser GetLaser(ref bool bEditEnable)
		{
			CLaser pEntry = null;

			if (Override || GetParent() == null)
			{
				pEntry = this;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetLaser(ref bEditEnable);
			}
			bEditEnable = !Override;
			return pEntry;
		}

		public CLaser GetLocalLaser()
		{
			return this;
		}

		#endregion

		#region Command Writing

		/// <summary>
		/// Pads the command with spaces to column 80 and then appends the comment. A 70-character
		/// command gets 10 spaces. Commands of 80 characters or more always get 8 spaces.
		/// </summary>
		public static string CreateCommentedCommand(string zCmd, string zComment)
		{
			string zCompleteCmd = "";

			int nLen = zCmd.Length;
			int nMaxMove = ((nLen < 80) ? (80 - nLen) : ((nLen == 80) ? 8 : 8));
			for (int i = 0; i < nMaxMove; i++)
			{
				zCmd += " ";
			}
			zCompleteCmd = zCmd + zComment;

			return zCompleteCmd;
		}

		/// <summary>
		/// Default answer for laser types that have no selectable children.
		/// </summary>
		public virtual bool IsSelectedChildExisit(CCmdArg e)
		{
			return false;
		}

		/// <summary>
		/// Placeholder output. Concrete laser types override these three writers and write only a
		/// "! None" remark.
		/// </summary>
		public virtual int Execute(CCmdArg e)
		{
			e.CommandList.WriteLine("! None");
			return 0;
		}

		public virtual int ExecuteGeometric(CCmdArg e)
		{
			e.CommandList.WriteLine("! None");
			return 0;
		}

		public virtual int ExecutePBMode(CCmdArg e)
		{
			e.CommandList.WriteLine("! None");
			return 0;
		}



		/// <summary>
		/// Builds the event function name from Name, prefixed with the parent's name for objects,
		/// then adds _PreEvents or _PostEvents and replaces non-alphabetic characters with "_". For
		/// example, object Circle under layer Top yields Top_Circle_PreEvents. Each event's name is
		/// then appended after that replacement. For each event, the event's body is written once
		/// as a FUNCTION block and a call to it is placed in the right list.
		/// </summary>
		public void ExcuteEvents(CCmdArg e, EEventType eventType)
		{
			string zEventFunction = Name;

			if (e.CurrObject.IsObject())
				zEventFunction = e.CurrObject.GetParent().Name + "_" + zEventFunction;

			zEventFunction = (eventType == EEventType.PreEvent) ? zEventFunction + "_PreEvents" : zEventFunction + "_PostEvents";
			zEventFunction = TORMENEX.UtilityCalls.ReplaceNonAlphaChars(zEventFunction, "_");

			ArrayList pEvents;
			CEvent pEventObject = null;

			// pEvents stays null when there is no manager, and the guard below skips all output in
			// that case.
			pEvents = (EventManager != null) ? EventManager.GetEventList(eventType) : null;

			if (EventManager != null)
			{
				if (pEvents != null)
				{
					if (pEvents.Count > 0)
					{
						// The job-level pre-event call list is cleared whenever the event list is
						// non-empty, for pre events and post events alike.
						e.JobLevelPreEventCalls.Flush();
					}
					foreach (CEvent Event in pEvents)
					{
						string zEventCallFunction;

						zEventCallFunction = zEventFunction + Event.Name;
						// Both scratch lists are cleared before each event runs, so each event's
						// local variables and body are collected separately.
						e.LocalVarCmdList.Flush();
						e.EventsCmdList.Flush();



						if (e.CommadFileType == ECMDFileType.Normal)
						{
							pEventObject = Event;
							Event.Execute(e);
						}
						else
						{
							// For command files other than Normal, a blank line is written to
							// CommandList before the event runs.
							e.CommandList.WriteLine();
							Event.Execute(e);
						}

						// Both the definition and the call are emitted only when no "FUNCTION
						// <name>" text has been written to the support-function list yet.
						if (e.SupportFunctionsCmdList.CmdList.LastIndexOf("FUNCTION " + zEventCallFunction) == -1)
						{


							// An event that produced no body text gets no function and no call.
							if (e.EventsCmdList.CmdList != "")
							{
								e.SupportFunctionsCmdList.WriteLine("FUNCTION " + zEventCallFunction + "() AS INTEGER");
								e.SupportFunctionsCmdList.Write(e.LocalVarCmdList.CmdList);
								e.SupportFunctionsCmdList.Write(e.EventsCmdList.CmdList);
								// The generated function always ends with RETURN 0 at the default
								// indent.
								e.SupportFunctionsCmdList.WriteLine(e.DefaultIndent + "RETURN 0");
								e.SupportFunctionsCmdList.WriteLine("ENDFUNCTION");
								e.SupportFunctionsCmdList.WriteLine();
								e.EventsCmdList.Flush();
								e.LocalVarCmdList.Flush();
								// In sectioning mode the call is always inlined in CommandList.
								// Otherwise, project-level events are routed to the job-level call
								// lists.
								if (Defaults.IsModeSectioning)
									e.CommandList.WriteLine(e.CurrentIndent + zEventCallFunction + "()");
								else
								{
									if (eventType == EEventType.PreEvent
											&& e.CurrObject.Type == EObjectType.CProject)
									{
										e.JobLevelPreEventCalls.WriteLine(e.CurrentIndent + zEventCallFunction + "()");
									}
									else if (eventType == EEventType.PostEvent
													 && e.CurrObject.Type == EObjectType.CProject)
									{
										// Post-event calls at project level are written one indent
										// level shallower than the current indent.
										e.JobLevelPostEventCalls.WriteLine(CCmdArg.ReduceIndent(e, e.CurrentIndent) + zEventCallFunction + "()");
									}
									else
										e.CommandList.WriteLine(e.CurrentIndent + zEventCallFunction + "()");
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The base element is appended as the first child, because SetXmlElement reads the base
		/// data from FirstChild. Named parameter children follow, then the GSTS group,
		/// ProcessParamList, EventManager, and the version 7 FillParameters block. The fill values
		/// are read through the m_Local-redirected properties.
		/// </summary>
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus pXmlElement;

			pXmlElement = xmlDocument.CreateElement("Laser", Version);
			pXmlElement.SetAttributeInt("rows", Rows);
			pXmlElement.SetAttributeInt("columns", Columns);
			pXmlElement.SetAttributeDouble("rowspace", RowDistance);
			pXmlElement.SetAttributeDouble("columnspace", ColumnDistance);
			pXmlElement.SetAttributeBool("showcycletime", ShowCycleTime);
			pXmlElement.SetAttributeString("material", Material);
			pXmlElement.SetAttributeBool("cwsuppres", CWSuppress);
			pXmlElement.SetAttributeEnum("aperture", Aperture);
			pXmlElement.SetAttributeEnum("BeamMode", BeamMode);
			pXmlElement.SetAttributeBool("BeamModeOverride", m_bBeamMoveOverride);
			pXmlElement.SetAttributeBool("CWSupressOverride", m_bCWSuppressOverride);
			pXmlElement.SetAttributeBool("ApertureOverride", m_bApertureOverride);
			pXmlElement.SetAttributeInt("passescount", PassesCount);

			pXmlElement.AppendChild(base.GetXmlElement(xmlDocument, ""));
			pXmlElement.AppendChild(m_dSpeed.GetXmlElement(xmlDocument, "Speed"));
			pXmlElement.AppendChild(m_dCurrent.GetXmlElement(xmlDocument, "Current"));
			pXmlElement.AppendChild(m_dQSwitch.GetXmlElement(xmlDocument, "QSwitch"));
			pXmlElement.AppendChild(m_dBeamEndX.GetXmlElement(xmlDocument, "BeamEndX"));
			pXmlElement.AppendChild(m_dBeamEndY.GetXmlElement(xmlDocument, "BeamEndY"));
			pXmlElement.AppendChild(m_dLineWidth.GetXmlElement(xmlDocument, "LineWidth"));
			pXmlElement.AppendChild(m_NoPasses.GetXmlElement(xmlDocument, "NumberOfRepetition"));
			pXmlElement.AppendChild(m_SkipSpeed.GetXmlElement(xmlDocument, "SkipSpeed"));
			pXmlElement.AppendChild(m_QSync.GetXmlElement(xmlDocument, "QSync"));
			pXmlElement.AppendChild(m_DutyCycle.GetXmlElement(xmlDocument, "DutyCycle"));
			pXmlElement.AppendChild(m_loopCount.GetXmlElement(xmlDocument, "LoopCount"));

			XmlElementPlus pXmlGSTs = xmlDocument.CreateElement("GSTS", 1);

			pXmlGSTs.AppendChild(m_gst_0.GetXmlElement(xmlDocument, "GST0"));
			pXmlGSTs.AppendChild(m_gst_1.GetXmlElement(xmlDocument, "GST1"));
			pXmlGSTs.AppendChild(m_gst_2.GetXmlElement(xmlDocument, "GST2"));
			pXmlGSTs.AppendChild(m_gst_3.GetXmlElement(xmlDocument, "GST3"));
			pXmlGSTs.AppendChild(m_gst_4.GetXmlElement(xmlDocument, "GST4"));
			pXmlGSTs.AppendChild(m_gst_5.GetXmlElement(xmlDocument, "GST5"));
			pXmlGSTs.AppendChild(m_gst_6.GetXmlElement(xmlDocument, "GST6"));
			pXmlGSTs.AppendChild(m_gst_7.GetXmlElement(xmlDocument, "GST7"));
			pXmlGSTs.AppendChild(m_gst_8.GetXmlElement(xmlDocument, "GST8"));

			pXmlElement.AppendChild(pXmlGSTs);

			XmlElementPlus pLaserList = xmlDocument.CreateElement("ProcessParamList", 1);
			foreach (CLaserEx pItem in this.PPObjectList)
				pLaserList.AppendChild(pItem.GetXmlElement(xmlDocument, ""));

			pXmlElement.AppendChild(pLaserList);

			// The event manager is written unconditionally, so it must have been set through
			// SetEventManager before saving.
			pXmlElement.AppendChild(this.m_EventManager.GetXmlElement(xmlDocument, ""));

			// For new version 7
			XmlElementPlus pXmlFills = xmlDocument.CreateElement("FillParameters", 1);

			pXmlFills.SetAttributeEnum("fillstyle",this.FillStylle);
			pXmlFills.SetAttributeDouble("hatchangle",this.HatchAngle);
			pXmlFills.SetAttributeDouble("linegap",this.LineGap);
			pXmlFills.SetAttributeDouble("bordergap",this.BorderGap);

			pXmlElement.AppendChild(pXmlFills);

			return pXmlElement;
		}

		/// <summary>
		/// Reads back what GetXmlElement writes, gated by the stored version. BeamMode is read for
		/// version 2 and later, the three override flags from version 4, the pass count, loop count
		/// and process list from version 6, and the fill block from version 7. Attributes
		/// introduced in later versions keep their current values when an older file is loaded.
		/// </summary>
		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
			// Relies on the base element being the first child, as GetXmlElement writes it.
			base.SetXmlElement(xmlElement.FirstChild);
			Rows = xmlElement.GetAttributeInt("rows");
			Columns = xmlElement.GetAttributeInt("columns");
			RowDistance = xmlElement.GetAttributeDouble("rowspace");
			ColumnDistance = xmlElement.GetAttributeDouble("columnspace");
			ShowCycleTime = xmlElement.GetAttributeBool("showcycletime");
			Material = xmlElement.GetAttributeString("material");
			CWSuppress = xmlElement.GetAttributeBool("cwsuppres");
			Aperture = (EAperture)xmlElement.GetAttributeEnum("aperture", Aperture.GetType(), Aperture.ToString());
			if (xmlElement.Version == 2)
			{
				BeamMode = (EBeamMode)xmlElement.GetAttributeEnum("BeamMode", typeof(EBeamMode), BeamMode.ToString());
			}
			else if (xmlElement.Version >= 3)
			{
				BeamMode = (EBeamMode)xmlElement.GetAttributeEnum("BeamMode", BeamMode.GetType(), BeamMode.ToString());
			}
			if (xmlElement.Version >= 4)
			{
				m_bBeamMoveOverride = xmlElement.GetAttributeBool("BeamModeOverride");
				m_bCWSuppressOverride = xmlElement.GetAttributeBool("CWSupressOverride");
				m_bApertureOverride = xmlElement.GetAttributeBool("ApertureOverride");
			}
			// The pass count is only read from version 6 on. The loop below recounts it from the
			// Border items it loads.
			if (xmlElement.Version > 5)
				this.PassesCount = xmlElement.GetAttributeInt("passescount");
			// Loading goes through the property getters, so in the EBasic configuration Speed,
			// Current and QSwitch are loaded into m_Local's objects, and LineWidth always is.
			Speed.SetXmlElement(xmlElement.SelectSingleNode("Speed"));
			Current.SetXmlElement(xmlElement.SelectSingleNode("Current"));
			QSwitch.SetXmlElement(xmlElement.SelectSingleNode("QSwitch"));

			// Files older than version 5 may hold QSwitch values of 1000 or more, and these are
			// scaled down by 1000. For example, 20000 becomes 20, while 800 is left unchanged.
			if ((xmlElement.Version < 5) && (QSwitch.Value >= 1000))
			{
				QSwitch.Value = QSwitch.Value / 1000;
			}

			BeamEndX.SetXmlElement(xmlElement.SelectSingleNode("BeamEndX"));
			BeamEndY.SetXmlElement(xmlElement.SelectSingleNode("BeamEndY"));
			LineWidth.SetXmlElement(xmlElement.SelectSingleNode("LineWidth"));
			NumberOfRepetition.SetXmlElement(xmlElement.SelectSingleNode("NumberOfRepetition"));
			SkipSpeed.SetXmlElement(xmlElement.SelectSingleNode("SkipSpeed"));
			QSync.SetXmlElement(xmlElement.SelectSingleNode("QSync"));
			DutyCycle.SetXmlElement(xmlElement.SelectSingleNode("DutyCycle"));

			if (xmlElement.Version > 5)
				LoopCount.SetXmlElement(xmlElement.SelectSingleNode("LoopCount"));
			
			// The GSTS group is read for every version, so files of any version are expected to
			// contain it.
			XmlElementPlus pXmlGSTs = xmlElement.SelectSingleNode("GSTS");
			GST0.SetXmlElement(pXmlGSTs.SelectSingleNode("GST0"));
			GST1.SetXmlElement(pXmlGSTs.SelectSingleNode("GST1"));
			GST2.SetXmlElement(pXmlGSTs.SelectSingleNode("GST2"));
			GST3.SetXmlElement(pXmlGSTs.SelectSingleNode("GST3"));
			GST4.SetXmlElement(pXmlGSTs.SelectSingleNode("GST4"));
			GST5.SetXmlElement(pXmlGSTs.SelectSingleNode("GST5"));
			GST6.SetXmlElement(pXmlGSTs.SelectSingleNode("GST6"));
			GST7.SetXmlElement(pXmlGSTs.SelectSingleNode("GST7"));
			GST8.SetXmlElement(pXmlGSTs.SelectSingleNode("GST8"));

			XmlElementPlus pNodeLaserList;
			CLaserEx pLaserEx;
			if (xmlElement.Version > 5)
			{
				pNodeLaserList = xmlElement.SelectSingleNode("ProcessParamList");
				// The loaded entries are appended to whatever PPObjectList already holds.
				PassesCount = 0;
				foreach (XmlElementPlus pElement in pNodeLaserList.SelectNodes("LaserEx"))
				{

					pLaserEx = new CLaserEx();
					pLaserEx.SetXmlElement(pElement);
					// Each loaded Border item raises PassesCount, so the count equals the number
					// of Border entries in the list.
					if (pLaserEx.ProcessParaObjType == EProParaObjType.Border)
						PassesCount++;
					PPObjectList.Add(pLaserEx);
				}
			}
			else
			{
				// Files older than version 6 have no process list. For objects and layers, one
				// primary Border item is built from the old single-pass data and the laser is
				// marked as overriding.
				if (this.IsObject() || this.IsLayer())
				{
					pLaserEx = new CLaserEx();
					((CLaserPass)this.Passes[0]).ConvertfromOldFile(this);
					// The new item copies this laser's own properties.
					pLaserEx.SetParentProperties(this);
					this.Override = true;
					pLaserEx.ProcessListItemType = EProParaItemType.Primary;
					pLaserEx.ProcessParaObjType = EProParaObjType.Border;
					if (this.IsObject())
					{
						pLaserEx.ItemName = "Pass 1: Border";
					}
					else
						pLaserEx.ItemName = "Pass 1: Layer";
					// This legacy path always produces exactly one pass.
					PassesCount++;

					this.PPObjectList.Add(pLaserEx);

					CLaserPass pPass;
					pPass = new CLaserPass(pLaserEx, true);
					pPass.Name = "Pass 1";
					// The old first pass is removed and its replacement, named "Pass 1", is
					// appended at the end of Passes.
					this.Passes.RemoveAt(0);
					this.Passes.Add(pPass);
				}
			}

			m_EventManager.SetXmlElement(xmlElement.SelectSingleNode("EventManager"));
			if (xmlElement.Version >= 7)
			{
				XmlElementPlus pFillParamNode = xmlElement.SelectSingleNode("FillParameters");

				// When the attribute is missing, the style falls back to None.
				this.FillStylle = (EFillStyle)pFillParamNode.GetAttributeEnum("fillstyle", this.FillStylle.GetType(), EFillStyle.None.ToString());
				this.HatchAngle = pFillParamNode.GetAttributeDouble("hatchangle");
				this.LineGap = pFillParamNode.GetAttributeDouble("linegap");
				this.BorderGap = pFillParamNode.GetAttributeDouble("bordergap");
			}
		}

		/// <summary>
		/// Reads a strictly ordered sequence of elements: speed, current, QSwitch, line width, beam
		/// end X and Y, GST0, GST2 to GST8 (there is no GST1 in this layout), then plain-text
		/// elements for show-cycle-time, repetitions, rows, columns and the two spacings. The
		/// Convert calls throw when the element text does not parse.
		/// </summary>
		public override void ReadBaseXml(ref XmlTextReader XmlReader)
		{
			base.ReadBaseXml(ref XmlReader);
			Speed.ReadXmlFile(ref XmlReader);
			Current.ReadXmlFile(ref XmlReader);
			QSwitch.ReadXmlFile(ref XmlReader);
			LineWidth.ReadXmlFile(ref XmlReader);
			BeamEndX.ReadXmlFile(ref XmlReader);
			BeamEndY.ReadXmlFile(ref XmlReader);
			GST0.ReadXmlFile(ref XmlReader);
			GST2.ReadXmlFile(ref XmlReader);
			GST3.ReadXmlFile(ref XmlReader);
			GST4.ReadXmlFile(ref XmlReader);
			GST5.ReadXmlFile(ref XmlReader);
			GST6.ReadXmlFile(ref XmlReader);
			GST7.ReadXmlFile(ref XmlReader);
			GST8.ReadXmlFile(ref XmlReader);
			string sTemp = XmlReader.ReadElementString();
			m_ShowcycleTime = Convert.ToBoolean(sTemp);
			NumberOfRepetition.ReadXmlFile(ref XmlReader);
			sTemp = XmlReader.ReadElementString();
			m_rows = Convert.ToInt32(sTemp);
			sTemp = XmlReader.ReadElementString();
			m_columns = Convert.ToInt32(sTemp);
			sTemp = XmlReader.ReadElementString();
			m_rowSpace = Convert.ToDouble(sTemp);
			sTemp = XmlReader.ReadElementString();
			m_columSpace = Convert.ToDouble(sTemp);
		}

		#endregion

		#region Events

		/// <summary>
		/// A null manager is accepted. The back-link to this laser is set only when a manager is
		/// given.
		/// </summary>
		public override void SetEventManager(CEventManager eventMngr)
		{
			m_EventManager = eventMngr;
			if (m_EventManager != null)
			{
				m_EventManager.LaseObject = this;
			}
		}

		/// <summary>
		/// Does nothing when no event manager is attached.
		/// </summary>
		public override void ReadEventXmlFile(ref XmlTextReader XmlReader, EEventType eventType)
		{
			if (EventManager != null)
			{
				EventManager.ReadXmlFile(ref XmlReader, eventType);
			}
		}

		#endregion

		/// <summary>
		/// Registers named-parameter indexes in CmdArg.ColorList (border passes) or
		/// CmdArg.HatchColorList (fill passes) without duplicates. Passes that are neither Border
		/// nor Fill go into both lists. For example, with ColorList {1, 3}, a Border pass with
		/// NamedParam 3 leaves the list unchanged, while NamedParam 4 makes it {1, 3, 4}.
		/// </summary>
		private void SetupColorLists(CCmdArg CmdArg, CLaser CurObj, CLaserPass Pass)
		{
			bool bTemp = false;
			bool bTemp1 = false;
			int nColor = (Pass.NamedParam);
			string zPath = (CurObj.Temporary) ? "" : Directory.GetCurrentDirectory() + "\\\\NamedParameters\\\\";

			// A pass without a variable name registers only its own NamedParam index.
			if (Pass.VariableName == "")
			{
				if (Pass.Type == EPassType.Border)
				{
					foreach (System.Object o in CmdArg.ColorList)
					{
						int nIndex = (int)o;
						if (nColor == nIndex)
						{
							bTemp = true;
							break;
						}
					}
					if (!bTemp)
					{
						CmdArg.ColorList.Add(nColor);
					}
				}
				else if (Pass.Type == EPassType.Fill)
				{
					foreach (System.Object o in CmdArg.HatchColorList)
					{
						int nIndex = (int)o;
						if (nColor == nIndex)
						{
							bTemp1 = true;
							break;
						}
					}
					if (!bTemp1)
					{
						CmdArg.HatchColorList.Add(nColor);
					}
				}
				else
				{
					foreach (System.Object o in CmdArg.ColorList)
					{
						int nIndex = (int)o;
						if (nColor == nIndex)
						{
							bTemp = true;
							break;
						}
					}
					foreach (System.Object o in CmdArg.HatchColorList)
					{
						int nIndex = (int)o;
						if (nColor == nIndex)
						{
							bTemp1 = true;
							break;
						}
					}
					if (!bTemp)
					{
						CmdArg.ColorList.Add(nColor);
					}
					if (!bTemp1)
					{
						CmdArg.HatchColorList.Add(nColor);
					}
				}
			}
			else
			{
				// A pass bound to a variable registers the index of every entry in the global
				// named-parameter list, following the same border and fill routing. The duplicate
				// flags are reset for each entry.
				foreach (CLaserEx pLaser in CBase.NamedParams.List)
				{
					bTemp = false;
					bTemp1 = false;

					if (Pass.Type != EPassType.Fill)
					{
						foreach (System.Object o in CmdArg.ColorList)
						{
							int nIndex = (int)o;
							if (nIndex == pLaser.NamedParaIndex)
							{
								bTemp = true;
								break;
							}
						}
						if (!bTemp)
							CmdArg.ColorList.Add(pLaser.NamedParaIndex);

						if (Pass.Type != EPassType.Border)
						{
							foreach (System.Object o in CmdArg.HatchColorList)
							{
								int nIndex = (int)o;
								if (nIndex == pLaser.NamedParaIndex)
								{
									bTemp1 = true;
									break;
								}
							}
							if (!bTemp1)
								CmdArg.HatchColorList.Add(pLaser.NamedParaIndex);
						}
					}
					else
					{
						foreach (System.Object o in CmdArg.HatchColorList)
						{
							int nIndex = (int)o;
							if (nIndex == pLaser.NamedParaIndex)
							{
								bTemp1 = true;
								break;
							}
						}
						if (!bTemp1)
							CmdArg.HatchColorList.Add(pLaser.NamedParaIndex);
					}
				}
			}
		}

		/// <summary>
		/// Same routing as the overload above, but it registers only the given index and ignores
		/// the pass's variable name.
		/// </summary>
		private void SetupColorLists(CCmdArg CmdArg, CLaser CurObj, CLaserPass Pass, int nNamedParameterIndex)
		{
			bool bTemp = false;
			bool bTemp1 = false;

			if (Pass.Type == EPassType.Border)
			{
				foreach (System.Object o in CmdArg.ColorList)
				{
					int nIndex = (int)o;
					if (nNamedParameterIndex == nIndex)
					{
						bTemp = true;
						break;
					}
				}
				if (!bTemp)
				{
					CmdArg.ColorList.Add(nNamedParameterIndex);
				}
			}
			else if (Pass.Type == EPassType.Fill)
			{
				foreach (System.Object o in CmdArg.HatchColorList)
				{
					int nIndex = (int)o;
					if (nNamedParameterIndex == nIndex)
					{
						bTemp1 = true;
						break;
					}
				}
				if (!bTemp1)
				{
					CmdArg.HatchColorList.Add(nNamedParameterIndex);
				}
			}
			else
			{
				foreach (System.Object o in CmdArg.ColorList)
				{
					int nIndex = (int)o;
					if (nNamedParameterIndex == nIndex)
					{
						bTemp = true;
						break;
					}
				}
				foreach (System.Object o in CmdArg.HatchColorList)
				{
					int nIndex = (int)o;
					if (nNamedParameterIndex == nIndex)
					{
						bTemp1 = true;
						break;
					}
				}
				if (!bTemp)
				{
					CmdArg.ColorList.Add(nNamedParameterIndex);
				}
				if (!bTemp1)
				{
					CmdArg.HatchColorList.Add(nNamedParameterIndex);
				}
			}
		}

		/// <summary>
		/// Returns -1 for Border passes. Otherwise it returns the id of the hatch style matching
		/// the pass's resolved fill settings, and writes a HATCHSTYLE definition the first time a
		/// style is registered. The style number is one less than the integer value of the
		/// fill-style enum.
		/// </summary>
		public int WriteHatchCommand(CCmdArg CmdArg, int nPassNo)
		{
			int nReturnValue = -1;

			CLayer pLayer = (CmdArg.CurrObject.IsLayer()) ? (CLayer)CmdArg.CurrObject : (CLayer)CmdArg.CurrObject.GetParent();
			CLaser pLaser = ((CLaserPass)Passes[nPassNo]).Get();

			if (((CLaserPass)Passes[nPassNo]).Type != EPassType.Border)
			{
				SHatchStyleInfo HatchStyleInfo;
				HatchStyleInfo = new SHatchStyleInfo();
				HatchStyleInfo.Style = (int)pLaser.FillStylle - 1;
				HatchStyleInfo.HatchAngle = pLaser.HatchAngle;
				HatchStyleInfo.LineGap = pLaser.LineGap;
				HatchStyleInfo.BorderGap = pLaser.BorderGap;
				// A result of 0 means no matching style is registered yet, and AddHatchStyle then
				// assigns the id that is written out.
				nReturnValue = CmdArg.IsHatchStyleInUse(HatchStyleInfo);

				int nOffsetCnrStyle = 0; //default is sharp

				// Styles 6 and 7 carry the offset corner style. For text and text-ring objects
				// with an inner border, the value is 1. In every other case it stays 0.
				if (HatchStyleInfo.Style == 7 || HatchStyleInfo.Style == 6)
				{
					nOffsetCnrStyle = (int)pLaser.OffsetCornerStyle;
				}
				else if ((this.m_eObjType == EObjectType.CText) || (this.m_eObjType == EObjectType.CTextRing))
				{
					if (pLaser.InnerBorder)
					{
						nOffsetCnrStyle = 1; //1 for INNER_BORDER else 0
					}
				}

				if (nReturnValue == 0)
				{
					nReturnValue = CmdArg.AddHatchStyle(HatchStyleInfo);
					// With id 1, style 2, angle 45, line gap 0.05 and border gap 0.1, this writes
					// HATCHSTYLE 1, "2, 45.0, 0.0500, 0.1000, 0". The numbers are formatted in the
					// current culture.
					CmdArg.HatchStylesCmdList.WriteLine("HATCHSTYLE " + nReturnValue.ToString() +
					", \"" +
					HatchStyleInfo.Style.ToString() + ", " +
					HatchStyleInfo.HatchAngle.ToString("0.0") + ", " +
					HatchStyleInfo.LineGap.ToString("0.0000") + ", " +
					HatchStyleInfo.BorderGap.ToString("0.0000")+ ", " +
					nOffsetCnrStyle.ToString("0")+"\"");
				}

			}
			return nReturnValue;

		}

		/// <summary>
		/// Writes the per-pass parameter lines only at the level that owns the process parameters.
		/// That is the layer when its HasProcessParameter is set, and the object otherwise. When
		/// this is not a layer, its parent must be a CLayer.
		/// </summary>
		public void WriteLaserParameters(CCmdArg CmdArg, int nPass)
		{
			CVariableManager pVarManager = CmdArg.VarManager;
			string sIndent = CmdArg.DefaultIndent;
			string zNamedParam = "";
			bool bTemp = false;

			CLayer pLayer = (IsLayer()) ? (CLayer)this : (CLayer)GetParent();

			if ((pLayer.HasProcessParameter && IsLayer()) ||
					(!pLayer.HasProcessParameter && IsObject()))
			{
				bool bFillSection = false;
				bool bBorderSection = false;

				EPassType passType = ((CLaserPass)Passes[nPass]).Type;
				CmdArg.CurrentPassType = passType;

				// Border passes get only a border section. Border_Fill and Fill_Border get both
				// sections. Every other type gets only a fill section.
				if (passType == EPassType.Border)
				{
					bBorderSection = true;
				}
				else if (passType == EPassType.Border_Fill || passType == EPassType.Fill_Border)
				{
					bBorderSection = bFillSection = true;
				}
				else
				{
					bFillSection = true;
				}
				CLaser pLaser = ((CLaserPass)Passes[nPass]).Get();
				CLaserPass pPass = (CLaserPass)Passes[nPass];
				int nNamedParameterIndex = pPass.NamedParam;

				// Geometric command files skip the color lines, but the hatch style, BF, LINEWIDTH
				// and STYLE lines are still written.
				if (CmdArg.CommadFileType != ECMDFileType.Geometric)
				{
					if (!(pPass.GlobalColor))
					{
						// A pass that does not use a global color gets a temporary named-parameter
						// entry, and that entry's index replaces the pass's NamedParam.
						nNamedParameterIndex = CBase.NamedParams.AddTemporaryColor((CLaserEx)pLaser);
						SetupColorLists(CmdArg, pLaser, pPass, nNamedParameterIndex);
					}
					else
					{
						SetupColorLists(CmdArg, pLaser, pPass);
					}

					// COLOR and HATCHCOLOR take the variable name when the pass has one, and the
					// numeric index otherwise.
					if (pPass.VariableName == "")
					{
						zNamedParam = nNamedParameterIndex.ToString();
					}
					else
					{
						zNamedParam = pPass.VariableName;
					}

					if (bBorderSection)
					{
						CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "COLOR " + zNamedParam);
					}
					if (bFillSection)
					{
						CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "HATCHCOLOR " + zNamedParam);
					}
				}

				// Called before LINEWIDTH so that any new HATCHSTYLE definition and its id exist
				// before STYLE refers to them.
				int hatchStyleID = WriteHatchCommand(CmdArg, nPass);
				// zNamedParam is reused to hold the line width text, which may be a variable
				// reference from the variable manager.
				zNamedParam = pLaser.LineWidth.GetPropertyAsString(pVarManager, ref bTemp);
				if (CmdArg.CurrObject.IsObject() || CmdArg.CurrObject.IsLayer())
				{
					// The BF code follows the pass type: Border 0, Fill 1, Border_Fill 2,
					// Fill_Border 3. Text and text-ring objects with a non-standard font always
					// get 0.
					if (((CLaserPass)Passes[nPass]).Type == EPassType.Border)
					{
						CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 0");
					}
					else if (((CLaserPass)Passes[nPass]).Type == EPassType.Fill)
					{
						if ((this.Type == EObjectType.CText ||
								this.Type == EObjectType.CTextRing) &&
								(((CText)this).FontType != EFontType.Standard))
						{
							CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 0");
						}
						else
							CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 1");
					}
					else if (((CLaserPass)Passes[nPass]).Type == EPassType.Border_Fill)
					{
						if ((this.Type == EObjectType.CText ||
								this.Type == EObjectType.CTextRing) &&
								(((CText)this).FontType != EFontType.Standard))
						{
							CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 0");
						}
						else
							CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 2");
					}
					else if (((CLaserPass)Passes[nPass]).Type == EPassType.Fill_Border)
					{
						if ((this.Type == EObjectType.CText ||
								this.Type == EObjectType.CTextRing) &&
								(((CText)this).FontType != EFontType.Standard))
						{
							CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 0");
						}
						else
							CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "BF 3");
					}
				}

				CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "LINEWIDTH " + zNamedParam);

				// Border-only passes never reach STYLE, so their -1 hatch id is never written.
				// Text with a non-standard font gets no STYLE line either.
				if (bFillSection)
				{
					if ((this.Type == EObjectType.CText ||
							this.Type == EObjectType.CTextRing) &&
							(((CText)this).FontType != EFontType.Standard))
					{
					}
					else
						CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "STYLE " + hatchStyleID.ToString());
				}
			}
		}

		/// <summary>
		/// Emits the start marker "1 1 &lt;name&gt;". The \r is written as the two characters
		/// backslash and r. Object names are prefixed with the parent's name and have their spaces
		/// removed. At project level the marker goes uncommented into PreCmdList. Otherwise it goes
		/// into CommandList with a padded comment.
		/// </summary>
		protected void ShowCycleTimeStart(CCmdArg CmdArg)
		{
			string sIndent = CmdArg.CurrentIndent;
			string zName = CmdArg.CurrObject.Name;
			if (CmdArg.CurrObject.IsObject())
			{
				zName = CmdArg.CurrObject.GetParent().Name + "_" + zName;
				zName = zName.Replace(" ", "");
			}

			if (CmdArg.CurrObject.IsProject())
				CmdArg.PreCmdList.WriteLine("LANOUT 1 \"1 1 " + zName + "\\r\"");
			else
				CmdArg.CommandList.WriteLine(CreateCommentedCommand(sIndent + "LANOUT 1 \"1 1 " + zName + "\\r\"", "! * Cycle Time Calculation Start"));
		}

		/// <summary>
		/// The end marker "2 1 &lt;name&gt;" always goes to CommandList, at project level too.
		/// </summary>
		protected void ShowCycleTimeEnd(CCmdArg CmdArg)
		{
			string sIndent = CmdArg.CurrentIndent;
			string zName = CmdArg.CurrObject.Name;
			if (CmdArg.CurrObject.IsObject())
			{
				zName = CmdArg.CurrObject.GetParent().Name + "_" + zName;
				zName = zName.Replace(" ", "");
			}
			CmdArg.CommandList.WriteLine(sIndent + "LANOUT 1 \"2 1 " + zName + "\\r\"");
		}

		/// <summary>
		/// Adds one DefaultIndent to CurrentIndent, so every call must be paired with ForLoopEnd to
		/// restore the indent. It always returns true.
		/// </summary>
		protected bool ForLoopStart(CCmdArg CmdArg, string zVariable, string zStart, string zEnd)
		{
			CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "FOR " + zVariable + " = " +
																	zStart + " TO " +
																	zEnd);
			CmdArg.CurrentIndent += CmdArg.DefaultIndent;
			return true;
		}

		/// <summary>
		/// Removes one DefaultIndent before writing NEXT. With a four-space default, an 8-space
		/// indent becomes 4 and a 4-space indent becomes empty. A shorter indent, such as 2 spaces,
		/// is left as it is.
		/// </summary>
		protected void ForLoopEnd(CCmdArg CmdArg, string zVariable)
		{
			string sIndent = CmdArg.CurrentIndent;
			if (sIndent.Length > CmdArg.DefaultIndent.Length)
			{
				sIndent = sIndent.Substring(0, sIndent.Length - CmdArg.DefaultIndent.Length);
			}
			else if (sIndent.Length > CmdArg.DefaultIndent.Length - 1)
			{
				sIndent = "";
			}
			CmdArg.CurrentIndent = sIndent;
			CmdArg.CommandList.WriteLine(CmdArg.CurrentIndent + "NEXT " + zVariable);
		}

		/// <summary>
		/// When currents are entered as percentages, maps the value onto the configured range and
		/// clamps it. With min 10 and max 40, 50 % gives 10 + 50 * 30 / 100 = 25, and 120 % gives
		/// 46, which is clamped to 40. Otherwise the value is returned unchanged.
		/// </summary>
		public double CurrentP2V(double dValue)
		{
			if (Defaults.Marking.CurrentType == EValueType.Percentage)
			{
				dValue = Defaults.Marking.CurrentMin + (dValue * (Defaults.Marking.CurrentMax - Defaults.Marking.CurrentMin)) / 100.0;
				dValue = Math.Max(Math.Min(dValue, Defaults.Marking.CurrentMax), Defaults.Marking.CurrentMin);
				return dValue;
			}
			return dValue;
		}

		/// <summary>
		/// Same percentage-to-value mapping and clamping as CurrentP2V, using the QSwitch minimum
		/// and maximum.
		/// </summary>
		public double FrequencyP2V(double dValue)
		{
			if (Defaults.Marking.QswitchType == EValueType.Percentage)
			{
				dValue = Defaults.Marking.QswitchMin + (dValue * (Defaults.Marking.QswitchMax - Defaults.Marking.QswitchMin)) / 100.0;
				dValue = Math.Max(Math.Min(dValue, Defaults.Marking.QswitchMax), Defaults.Marking.QswitchMin);

				return dValue;
			}
			return dValue;
		}

		#region Commit/Rollback

		/// <summary>
		/// The resolved value comes from the nearest node, starting here, where both Override and
		/// the parameter's IsOverride are set, or from the root. The outputs are assigned after the
		/// recursive call, so they describe this node: Overriden is Override &amp;&amp; IsOverride,
		/// and bEditEnable is !Override. The GetActual* methods below follow the same pattern.
		/// </summary>
		public CmpDouble GetActualCurrent(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && Current.IsOverride) || GetParent() == null)
			{
				pEntry = Current;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualCurrent(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && Current.IsOverride;
			bEditEnable = !Override;;
			return pEntry;
		}

		/// <summary>
		/// Editing is also enabled whenever the resolved beam mode is not Pulsed. DutyCycle, QSync
		/// and CW suppression behave the same way.
		/// </summary>
		public CmpDouble GetActualQSwitch(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && QSwitch.IsOverride) || GetParent() == null)
			{
				pEntry = QSwitch;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualQSwitch(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && QSwitch.IsOverride;
			bEditEnable = !Override || BeamModeFlag() ;
			return pEntry;
		}

		public CmpDouble GetActualSpeed(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && Speed.IsOverride) || GetParent() == null)
			{
				pEntry = Speed;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualSpeed(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && Speed.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualDutyCycle(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && m_DutyCycle.IsOverride) || GetParent() == null)
			{
				pEntry = m_DutyCycle;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualDutyCycle(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && m_DutyCycle.IsOverride;
			bEditEnable = !Override || BeamModeFlag() ;
			return pEntry;
		}

		public CmpDouble GetActualSkipSpeed(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && SkipSpeed.IsOverride) || GetParent() == null)
			{
				pEntry = SkipSpeed;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualSkipSpeed(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && SkipSpeed.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		/// <summary>
		/// Uses the m_bBeamMoveOverride flag instead of an IsOverride mark. The Pulsed initial
		/// value is replaced on every path.
		/// </summary>
		public EBeamMode GetActualBeamMode(ref bool bEditEnable, ref bool Overriden)
		{
			EBeamMode pEntry = EBeamMode.Pulsed;

			if ((Override && m_bBeamMoveOverride) || GetParent() == null)
			{
				pEntry = BeamMode;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualBeamMode(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && m_bBeamMoveOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualGST0(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST0.IsOverride) || GetParent() == null)
			{
				pEntry = GST0;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST0(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST0.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}
		public CmpDouble GetActualGST1(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST1.IsOverride) || GetParent() == null)
			{
				pEntry = GST1;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST1(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST1.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualGST2(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST2.IsOverride) || GetParent() == null)
			{
				pEntry = GST2;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST2(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST2.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualGST3(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST3.IsOverride) || GetParent() == null)
			{
				pEntry = GST3;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST3(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST3.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualGST4(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST4.IsOverride) || GetParent() == null)
			{
				pEntry = GST4;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST4(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST4.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualGST5(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST5.IsOverride) || GetParent() == null)
			{
				pEntry = GST5;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST5(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST5.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}
		public CmpDouble GetActualGST6(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST6.IsOverride) || GetParent() == null)
			{
				pEntry = GST6;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST6(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST6.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}
		public CmpDouble GetActualGST7(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST7.IsOverride) || GetParent() == null)
			{
				pEntry = GST7;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST7(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST7.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}
		public CmpDouble GetActualGST8(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && GST8.IsOverride) || GetParent() == null)
			{
				pEntry = GST8;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualGST8(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && GST8.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}
		/// <summary>
		/// Reads LineWidth through m_Local at every level of the chain.
		/// </summary>
		public CmpDouble GetActualLineWidth(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && LineWidth.IsOverride) || GetParent() == null)
			{
				pEntry = LineWidth;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualLineWidth(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && LineWidth.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpInteger GetActualLoopCount(ref bool bEditEnable, ref bool Overriden)
		{
			CmpInteger pEntry = null;

			if ((Override && LoopCount.IsOverride) || GetParent() == null)
			{
				pEntry = LoopCount;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualLoopCount(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && LoopCount.IsOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		public CmpDouble GetActualQsync(ref bool bEditEnable, ref bool Overriden)
		{
			CmpDouble pEntry = null;

			if ((Override && QSync.IsOverride) || GetParent() == null)
			{
				pEntry = QSync;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualQsync(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && QSync.IsOverride;
			bEditEnable = !Override || BeamModeFlag() ;
			return pEntry;
		}

		/// <summary>
		/// Never inherits. It always returns this node's own value, reports no override and allows
		/// editing.
		/// </summary>
		public CmpInteger GetActualNumberOfRepetitions(ref bool bEditEnable, ref bool Overriden)
		{
			CmpInteger pEntry = null;

			pEntry = NumberOfRepetition;
			Overriden = false;
			bEditEnable = true;	// hard-coded
			return pEntry;
		}
		public bool GetActualCwSppress(ref bool bEditEnable, ref bool Overriden)
		{
			bool bEntry = false;

			if ((Override && m_bCWSuppressOverride) || GetParent() == null)
			{
				bEntry = CWSuppress;
			}
			else
			{
				bEntry = ((CLaser)this.GetParent()).GetActualCwSppress(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && m_bCWSuppressOverride;
			bEditEnable = !Override || BeamModeFlag();
			return bEntry;
		}

		/// <summary>
		/// The Aperture0 initial value is replaced on every path, so it is never returned.
		/// </summary>
		public EAperture GetActualAperture(ref bool bEditEnable, ref bool Overriden)
		{
			EAperture pEntry = EAperture.Aperture0;

			if ((Override && m_bApertureOverride) || GetParent() == null)
			{
				pEntry = Aperture;
			}
			else
			{
				pEntry = ((CLaser)this.GetParent()).GetActualAperture(ref bEditEnable, ref Overriden);
			}
			Overriden = Override && m_bApertureOverride;
			bEditEnable = !Override;
			return pEntry;
		}

		/// <summary>
		/// Resolves beam mode through the whole chain and reports true for any mode other than
		/// Pulsed.
		/// </summary>
		bool BeamModeFlag()
		{
			bool Temp = false;
			EBeamMode pEntry = GetActualBeamMode(ref Temp, ref Temp);
			return (pEntry == EBeamMode.Pulsed) ? false : true;
		}
		#endregion

		#region Estimated Cycle Time

		/// <summary>
		/// For each pass, fills an 11-slot array with GST0 to GST8 in slots 0 to 8, Speed in slot 9
		/// and SkipSpeed in slot 10, taken from the pass's CLaserEx. When dTemp is given, all 11
		/// slots are copied from it instead. The delegate is called once per pass and the results
		/// are added up. LastPoint is passed by ref, so each call continues from where the previous
		/// one ended.
		/// </summary>
		public virtual double GetCycleTime(ref PointF LastPoint, CLaser preObject, double []dTemp)
		{
			if (m_delGetCycleTime != null)
			{
				int nCount = Passes.Count;
				double []_dTemp = new double[11];
				double _dSum = 0;
				CLaser pLaser = null;

				// The parent must be a CLayer. When it owns the process parameters and no previous
				// object is given, the layer's passes are used instead of this node's own.
				if (((CLayer)this.GetParent()).HasProcessParameter)
				{
					if (preObject== null)
						nCount=this.GetParent().Passes.Count;
					else
						nCount = Passes.Count;

					for (int i = 0; i < nCount; i++)
					{
						if (preObject == null)
							pLaser = ((CLaserPass)GetParent().Passes[i]).Get();
						else
							pLaser = ((CLaserPass)Passes[i]).Get();
						CLaserEx pLaserEx = (CLaserEx)pLaser;

						if (dTemp == null)
						{
							_dTemp[0] = pLaserEx.GST0.Value;
							_dTemp[1] = pLaserEx.GST1.Value;
							_dTemp[2] = pLaserEx.GST2.Value;
							_dTemp[3] = pLaserEx.GST3.Value;
							_dTemp[4] = pLaserEx.GST4.Value;
							_dTemp[5] = pLaserEx.GST5.Value;
							_dTemp[6] = pLaserEx.GST6.Value;
							_dTemp[7] = pLaserEx.GST7.Value;
							_dTemp[8] = pLaserEx.GST8.Value;
							_dTemp[9] = pLaserEx.Speed.Value;
							_dTemp[10] = pLaserEx.SkipSpeed.Value;
						}
						else
						{
							for (int j = 0;j<=10;j++)
								_dTemp[j] = dTemp[j];
						}

						 // The same array instance is refilled and passed on every iteration.
						 _dSum += m_delGetCycleTime(ref LastPoint, preObject, _dTemp);
					}
				}
				else
				{
					nCount = Passes.Count;

					for (int i = 0; i < nCount; i++)
					{
						pLaser = ((CLaserPass)Passes[i]).Get();
						CLaserEx pLaserEx = (CLaserEx)pLaser;

						if (dTemp == null)
						{
							_dTemp[0] = pLaserEx.GST0.Value;
							_dTemp[1] = pLaserEx.GST1.Value;
							_dTemp[2] = pLaserEx.GST2.Value;
							_dTemp[3] = pLaserEx.GST3.Value;
							_dTemp[4] = pLaserEx.GST4.Value;
							_dTemp[5] = pLaserEx.GST5.Value;
							_dTemp[6] = pLaserEx.GST6.Value;
							_dTemp[7] = pLaserEx.GST7.Value;
							_dTemp[8] = pLaserEx.GST8.Value;
							_dTemp[9] = pLaserEx.Speed.Value;
							_dTemp[10] = pLaserEx.SkipSpeed.Value;
						}
						else
						{
							for (int j = 0; j <= 10; j++)
								_dTemp[j] = dTemp[j];
						}

						_dSum += m_delGetCycleTime(ref LastPoint, preObject, _dTemp);
					}
				}

				return _dSum;
			}
			else
				return 0;
		}

		/// <summary>
		/// Estimates from the origin with no previous object and no value overrides, so a layer
		/// that owns process parameters supplies the passes.
		/// </summary>
		public virtual double GetCycleTimeEstimation()
		{
			PointF ptf = new PointF(0, 0);
			return GetCycleTime(ref ptf, null, null);
		}

		#endregion

		/// <summary>
		/// Unlike GetActualSpeed, inheritance here depends only on the node's Override flag and not
		/// on the parameter's IsOverride. The chain is climbed while Override is false. For
		/// example, a non-overriding object under an overriding layer returns the layer's speed.
		/// The GST getters below follow the same rule.
		/// </summary>
		public double GetSpeed()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetSpeed();
			else
				return Speed.Value;
		}
		public double GetSkipSpeed()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetSkipSpeed();
			else
				return SkipSpeed.Value;
		}
		public double GetGST0()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST0();
			else
				return GST0.Value;
		}
		public double GetGST1()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST1();
			else
				return GST1.Value;
		}
		public double GetGST2()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST2();
			else
				return GST2.Value;
		}
		public double GetGST3()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST3();
			else
				return GST3.Value;
		}
		public double GetGST4()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST4();
			else
				return GST4.Value;
		}
		public double GetGST5()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST5();
			else
				return GST5.Value;
		}
		public double GetGST6()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST6();
			else
				return GST6.Value;
		}
		public double GetGST7()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST7();
			else
				return GST7.Value;
		}
		public double GetGST8()
		{
			if (!Override && GetParent() != null)
				return ((CLaser)GetParent()).GetGST8();
			else
				return GST8.Value;
		}

	}

}
