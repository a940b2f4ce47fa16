/*
 * Gives positioned, rotatable, scalable marking elements their shared state and turns that state
 * into XML and laser command text. Position, angle and scale live in the fields here, while laser
 * passes, fill settings and unit conversion come from CLaser underneath. PrePostExecute is the
 * entry point for command output. It picks a routine by CmdArg.CommadFileType, and each routine
 * writes position and angle through WriteVisualParameters. It then copies the lase command text
 * already built in CmdArg.LaseCmdList into CmdArg.CommandList, re-indented by PatchIndent. The XML
 * writer and reader must stay in step, because SetXmlElement expects the base class element as the
 * first child and reads newer fields only from files with a high enough stored version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Excel.Xml;
using System.Xml;

namespace
TORMENEX
{
    [Serializable]
    public
    abstract    class   CVisual:CLaser
    {
        /// <summary>
        /// Written into every Visual element and checked on load. SetXmlElement reads fields added
        /// in later formats only when the stored version is high enough, so a new field needs a
        /// higher number here and a read gated on that number.
        /// </summary>
        private static int Version = 5;

        public  System.Text.StringBuilder LogoString { get { return m_sbLogoString; } set { m_sbLogoString = value; } }
        protected System.Text.StringBuilder m_sbLogoString = new System.Text.StringBuilder();

        /// <summary>
        /// A new element starts at the origin with angle 0 and both scales at 100. It is blue, has
        /// no fill, uses the default hatch angle and gaps, and has one border pass named "Pass 1".
        /// </summary>
        public  CVisual()
        {
            m_dX = new CmpDouble( 0 );
            m_dY = new CmpDouble( 0 );
            m_dZ = new CmpDouble( 0 );

            m_dScaleX = 100;
            m_dScaleY = 100;
            m_dAngleRelative = new CmpDouble( 0 );

            m_clFrg = Color.Blue;
            Name = "Visual";

            m_eFillStyle = EFillStyle.None;
            m_dHatchAngle = Defaults.Marking.FillingAngle;
            m_dFillLineGap = Defaults.Marking.FillingLineGap;
            m_dBorderGap = Defaults.Marking.FillingBorderGap;

            AddPass( "Pass 1", -1, EPassType.Border );
        }

        private CmpDouble m_dX;
        public  CmpDouble X
        {
            get { return m_dX; }
            set { m_dX = value; }
        }

        private CmpDouble m_dY;
        public  CmpDouble Y
        {
            get { return m_dY; }
            set { m_dY = value; }
        }

        private CmpDouble m_dZ;
        public  CmpDouble Z
        {
            get { return m_dZ; }
            set { m_dZ = value; }
        }

        private EModes m_modes;
        public  EModes Mode
        {
            get { return m_modes; }
            set { m_modes = value; }
        }

        private CmpDouble m_dAngleRelative;
        public  CmpDouble Angle
        {
            get { return m_dAngleRelative; }
            set { m_dAngleRelative = value; }
        }

        public int ProItemSelIndex = 0;

        protected bool m_bIsModified = false;
        public bool IsModified { get { return m_bIsModified; } set { m_bIsModified = value; } }
        /// <summary>
        /// Moves the element only in its stored X and Y; Z and angle stay as they are. Width goes
        /// to X and Height to Y, so an offset of (2, -1) turns (10, 5) into (12, 4).
        /// </summary>
        public virtual void Shift( SizeF offset )
        {
            m_dX.Value += offset.Width;
            m_dY.Value += offset.Height;
        }
        public double ScaleX { get { return m_dScaleX; } set { m_dScaleX = value; } }
        public double ScaleY { get { return m_dScaleY; } set { m_dScaleY = value; } }
        public Color Color { get { return m_clFrg; } set { m_clFrg = value; } }
        public Color BkColor { get { return m_clBkg; } set { m_clBkg = value; } }
        /// <summary>
        /// Written to XML only when true, so files that never turned it on carry no attribute and
        /// load with this false default.
        /// </summary>
        public bool EnableGlue { get; set; } = false;
        /// <summary>
        /// ToInch and ToMM convert X, Y, the border gap, the fill line gap and the line width after
        /// the base class has converted its own values. Z, angle, hatch angle and scales are not
        /// touched. Each call converts the stored values unconditionally, so two ToInch calls in a
        /// row convert the lengths twice.
        /// </summary>
        public Color GlueColor { get; set; } = Defaults.AppearanceVisualEditor.CanvasGlueColor; public override void ToInch()
        {
            base.ToInch();
            X.ToInch();
            Y.ToInch();
            m_dBorderGap = UtilityCalls.MMToInch( m_dBorderGap );
            m_dFillLineGap = UtilityCalls.MMToInch( m_dFillLineGap );
            LineWidth.Value = UtilityCalls.MMToInch(LineWidth.Value );
        }

        /// <summary>
        /// Inverse of ToInch over the same set of values. The two must list the same fields, or a
        /// round trip between units leaves some values converted only one way.
        /// </summary>
        public override void ToMM()
        {
            base.ToMM();
            X.ToMM();
            Y.ToMM();
            m_dBorderGap = UtilityCalls.InchToMM( m_dBorderGap );
            m_dFillLineGap = UtilityCalls.InchToMM( m_dFillLineGap );
            LineWidth.Value = UtilityCalls.InchToMM( LineWidth.Value );
        }

        public virtual void Draw( Graphics g ) {}

        /// <summary>
        /// Builds one "Visual" element tagged with Version. Scale, mode, fill and gap settings
        /// become attributes, then the base class element is added as the first child, followed by
        /// the X, Y, Z and Angle children. SetXmlElement reads the base data from FirstChild, so
        /// nothing may be appended before it.
        /// </summary>
        public override XmlElementPlus GetXmlElement( XmlDataDocumentPlus xmlDocument, string name )
        {
            XmlElementPlus    xmlElement = xmlDocument.CreateElement( "Visual", Version );

            xmlElement.SetAttributeDouble( "scale-x", ScaleX );
            xmlElement.SetAttributeDouble( "scale-y", ScaleY );
            xmlElement.SetAttributeEnum(   "mode", Mode );
            if(EnableGlue)
                xmlElement.SetAttributeBool("enableglue", EnableGlue);  // default is false and optional
            xmlElement.SetAttributeEnum(   "fillstyle", FillStylle );
            xmlElement.SetAttributeDouble( "hatchangle", HatchAngle );
            xmlElement.SetAttributeDouble( "linegap", LineGap );
            xmlElement.SetAttributeDouble( "bordergap", BorderGap );
            xmlElement.AppendChild( base.GetXmlElement( xmlDocument, "" ) );

            xmlElement.AppendChild( X.GetXmlElement( xmlDocument, "X" ) );
            xmlElement.AppendChild( Y.GetXmlElement( xmlDocument, "Y" ) );
            xmlElement.AppendChild( Z.GetXmlElement( xmlDocument, "Z" ) );
            xmlElement.AppendChild( Angle.GetXmlElement( xmlDocument, "Angle" ) );

            return xmlElement;
        }

        /// <summary>
        /// Reads what GetXmlElement writes, after checking the stored version. Fields are gated by
        /// that version: fill and gap attributes from version 2, Z from version 4, the glue flag
        /// from version 5. For a version 3 file the fill values are read, but Z keeps whatever it
        /// held before the call, which is 0 for a freshly built element.
        /// </summary>
        public override void SetXmlElement( XmlElementPlus xmlElement )
        {
            xmlElement.VerifyVersion( Version );
            base.SetXmlElement( xmlElement.FirstChild );
            ScaleX = xmlElement.GetAttributeDouble( "scale-x" );
            ScaleY = xmlElement.GetAttributeDouble( "scale-y" );
            Mode = (EModes)xmlElement.GetAttributeEnum(
                "mode", Mode.GetType(), Mode.ToString() );
            if (xmlElement.Version > 4)
            {
                // The attribute is optional even in version 5 files, because it is written only
                // when true. When it is absent, EnableGlue keeps its current value.
                if(xmlElement.GetAttributeNode("enableglue") != null)
                    EnableGlue = xmlElement.GetAttributeBool("enableglue");
            }
            if( xmlElement.Version >= 2 )
            {
                FillStylle = (EFillStyle)xmlElement.GetAttributeEnum(
                    "fillstyle", FillStylle.GetType(), FillStylle.ToString() );
                HatchAngle = xmlElement.GetAttributeDouble( "hatchangle" );
                LineGap = xmlElement.GetAttributeDouble( "linegap" );
                BorderGap = xmlElement.GetAttributeDouble( "bordergap" );
            }
            // X, Y and Angle are found by child name, so their order among the children does not
            // matter, unlike the base element, which must come first.
            X.SetXmlElement( xmlElement.SelectSingleNode( "X" ) );
            Y.SetXmlElement( xmlElement.SelectSingleNode( "Y" ) );
            Angle.SetXmlElement( xmlElement.SelectSingleNode( "Angle" ) );

            if( xmlElement.Version >= 4 )
            {
                Z.SetXmlElement( xmlElement.SelectSingleNode( "Z" ) );
            }
        }

        /// <summary>
        /// Reads an older sequential XML layout with a forward-only reader, so the calls must
        /// follow that layout's element order exactly. The order is base data, Angle, X, Y, Mode,
        /// one element whose text is discarded, then ScaleX and ScaleY.
        /// </summary>
        public override void ReadBaseXml( ref XmlTextReader XmlReader )
        {
            base.ReadBaseXml( ref XmlReader );

            Angle.ReadXmlFile( ref XmlReader );

            X.ReadXmlFile( ref XmlReader );
            Y.ReadXmlFile( ref XmlReader );

            string elementText = XmlReader.ReadElementString();
            // Enum.Parse throws if the text is neither an EModes member name nor a numeric value.
            Mode = (EModes)System.Enum.Parse( Mode.GetType(), elementText );

            elementText = XmlReader.ReadElementString();
            elementText = XmlReader.ReadElementString();
            ScaleX = System.Convert.ToDouble( elementText );
            elementText = XmlReader.ReadElementString();
            ScaleY = System.Convert.ToDouble( elementText );
        }

        /// <summary>
        /// Writes the position line and then the angle line for the element, choosing the command
        /// pair by kind. A layer gets POSABS and ANGLE, a project gets POSABSOFFSET and ANGLEOFFSET
        /// with the project offsets added, and anything else gets POSREL and ANGLEREL. A CTextRing
        /// writes neither line.
        /// </summary>
        public  void    WriteVisualParameters( CCmdArg CmdArg )
        {
            bool bExp = false;

            if(m_eObjType == EObjectType.CTextRing)
            {
                return; // no command to write out coordinate
            }

            if(IsLayer())
            {
                WritePosCommand( CmdArg, "POSABS ", false );
            }
            else if(IsProject())
            {
                WritePosCommand( CmdArg, "POSABSOFFSET ", true );
            }
            else
            {
                WritePosCommand( CmdArg, "POSREL ", false );
            }

            // bExp is set when the angle is an expression rather than a literal; the angle text is
            // then written as given.
            String      sValue = Angle.GetPropertyAsString(CmdArg.VarManager, ref bExp );

            if(IsLayer())
            {
                CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "ANGLE " + sValue );
            }
            else if(IsProject())
            {
                double      dValue = 0;
                // The project angle offset is added only when it is non-zero and the angle text
                // parses as a number, and the sum is rounded to four places. Angle "30" with
                // offset 1.5 writes ANGLEOFFSET 31.5, while an expression keeps its text and gets
                // no offset.
                if(CProject.AngleOffSet != 0)
                {
                    if(Double.TryParse(sValue, out dValue ) == true)
                    {
                        dValue = dValue + CProject.AngleOffSet;
                        sValue = Math.Round( dValue, 4 ).ToString();
                    }
                }
                CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "ANGLEOFFSET " + sValue );
            }
            else
            {
                CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "ANGLEREL " + sValue );
            }
        }

        /// <summary>
        /// Prefixes every non-empty line of zCmd with zIndent and ends each one with CRLF.
        /// Splitting on CR and LF as separate characters leaves empty entries between them, which
        /// are dropped. For example, "A\r\nB\r\n" splits into "A", "", "B", "", "" and becomes
        /// indent+"A\r\n"+indent+"B\r\n". The loop stops before the last element, which is the
        /// empty tail when the text ends in a line break.
        /// </summary>
        private void    PatchIndent( ref string zCmd, string zIndent )
        {
            string      sNewLineDelimiter = "\r\n";
            string[]    sCmdArray = zCmd.Split( sNewLineDelimiter.ToCharArray() );
            int         nMaxIndex = sCmdArray.GetUpperBound( 0 );
            zCmd = "";

            for(int i = 0; i < nMaxIndex; i++)
            {
                if(sCmdArray[i] != "")
                    zCmd = zCmd + zIndent + sCmdArray[i] + "\r\n";
            }
        }
        
        /// <summary>
        /// Command output for the Geometric file type. When the current object is a layer, this
        /// element is taken as that layer; otherwise the parent is cast to CLayer, so the parent
        /// must be one or the cast throws. A full block with the laser parameters is written for an
        /// object in a layer without process parameters, or for a layer that has them. Every other
        /// case gets only the pass type framing.
        /// </summary>
        protected   void    PrePostExecuteGeometric( CCmdArg CmdArg )
        {
            CVariableManager    VarManager = CmdArg.VarManager;

            CLayer hrgLayer = (true == CmdArg.CurrObject.IsLayer()) ? (CLayer)this : (CLayer)this.GetParent();

            Boolean hrCheckFunction = (( true == CmdArg.CurrObject.IsObject()) && ( false == hrgLayer.HasProcessParameter)) ||
                                             (( true == CmdArg.CurrObject.IsLayer() ) && (  true == hrgLayer.HasProcessParameter));

            if ( true == hrCheckFunction )
            {
                WriteLaserParameters( CmdArg, 0 );
                // Only the first pass is written here, even when the element has several.
                CLaser  Laser = ((CLaserPass)Passes[0]).Get();
                CLaserEx    LaserEx = (CLaserEx)Laser;

                WriteVisualParameters( CmdArg );

                // Add default "BF 0" after Layer's Position, Angle, Laser Parameter if Layer's Process Parameters = 1
                if(hrgLayer.HasProcessParameter && ( true == CmdArg.CurrObject.IsObject()))
                {
                    if(IsFillEnable == false)
                    {
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "BF 0" );
                    }
                }
                // LaseCmdList must already hold this element's drawing commands. They are copied
                // here, re-indented to the current level, after the parameter and position lines.
                String sCmdList = CmdArg.LaseCmdList.CmdList;
                PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                CmdArg.CommandList.Write( sCmdList );

                CmdArg.CommandList.WriteLine();
            }
            else
            {
                // For a non-border pass on an element without its own fill, fill is switched off
                // before the shape and set to the pass mode after it. A Fill pass writes BF 0,
                // position and angle, the lase commands, then BF 1; Border_Fill ends with BF 2 and
                // Fill_Border with BF 3. Border passes write no BF line.
                if ( CmdArg.CurrentPassType != EPassType.Border )
                {
                    if(IsFillEnable == false)
                    {
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "BF 0" );
                    }
                }

                WriteVisualParameters( CmdArg );
                String sCmdList = CmdArg.LaseCmdList.CmdList;
                PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                CmdArg.CommandList.Write( sCmdList );

                if ( CmdArg.CurrentPassType != EPassType.Border )
                {
                    if(IsFillEnable == false)
                    {
                        String  sType = "";
                        switch ( CmdArg.CurrentPassType )
                        {
                            case EPassType.Border: sType = "BF 0"; break;
                            case EPassType.Fill:   sType = "BF 1"; break;
                            case EPassType.Border_Fill: sType = "BF 2"; break;
                            case EPassType.Fill_Border: sType = "BF 3"; break;
                        }

                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + sType );
                    }
                }
            }

            // after lasing, switch back to HORIZONTAL mode.
            if(m_eObjType == EObjectType.CText )
            {
                // m_eObjType must match the runtime type here, because the cast to CText throws
                // otherwise.
                CText   textObj = (CText)this;
                if(textObj.TextDirection == ETextDirection.Vertical)
                {
                    CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "HORIZONTAL" );
                }
            }
        }

        /// <summary>
        /// Command output for the Includable and PBCmd file types. When parameters are requested
        /// and the layer has no process parameters, each pass gets its own block: laser parameters,
        /// an optional repeat loop, position and angle, and the lase commands. A blank line
        /// separates passes, with none after the last. Otherwise the routine falls back to the same
        /// BF framing as the geometric routine. Unlike that routine, it records the element's X and
        /// Y as the beam end.
        /// </summary>
        protected   void    PrePostExecutePBMode( CCmdArg CmdArg )
        {
            CVariableManager    VarManager = CmdArg.VarManager;

            CLayer hrgLayer = (true == CmdArg.CurrObject.IsLayer()) ? (CLayer)this : (CLayer)this.GetParent();

            Boolean hrCheckFunction = (CmdArg.IncludeParameters == true )  && ( false == hrgLayer.HasProcessParameter);

            if ( true == hrCheckFunction )
            {
                Boolean bExpression = false;
                int count = CmdArg.CurrObject.Passes.Count;
                for ( int i = 0; i < count; i++ )
                {
                    WriteLaserParameters( CmdArg, i );

                    CLaser      Laser = ((CLaserPass)Passes[i]).Get();
                    CLaserEx    LaserEx = (CLaserEx)Laser;

                    String  sValue      = LaserEx.LoopCount.GetPropertyAsString( VarManager, ref bExpression );

                    // The loop is written when the count is an expression, whose value is not
                    // known here, or a literal above 1. A count of 3 gives a loop of the global
                    // LaserObjectRepeatCount from 1 to 3, while a count of 1 writes the block once
                    // with no loop.
                    if ( bExpression || LaserEx.LoopCount.Value > 1 )
                    {
                        CmdArg.AddGlobalVariable( "LaserObjectRepeatCount", "INTEGER" );
                        ForLoopStart( CmdArg, "LaserObjectRepeatCount", "1", sValue );
                    }

                    WriteVisualParameters( CmdArg );

                    // Add default "BF 0" after Layer's Position, Angle, Laser Parameter if Layer's Process Parameters = 1
                    if( (true == hrgLayer.HasProcessParameter) && ( true == CmdArg.CurrObject.IsObject()))
                    {
                        if(IsFillEnable == false)
                        {
                            CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "BF 0" );
                        }
                    }

                    String sCmdList = CmdArg.LaseCmdList.CmdList;
                    PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                    CmdArg.CommandList.Write( sCmdList );

                    if ( bExpression || LaserEx.LoopCount.Value > 1)
                    {
                        ForLoopEnd( CmdArg, "LaserObjectRepeatCount" );
                    }

                    if ( i < count - 1 )
                    {
                        CmdArg.CommandList.WriteLine();
                    }

                } // end of for
            }
            else
            {
                // Same BF framing as in PrePostExecuteGeometric: BF 0 before the shape and the
                // pass mode code after it, for non-border passes only.
                if ( CmdArg.CurrentPassType != EPassType.Border )
                {
                    if(IsFillEnable == false)
                    {
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "BF 0" );
                    }
                }

                WriteVisualParameters( CmdArg );
                String sCmdList = CmdArg.LaseCmdList.CmdList;
                PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                CmdArg.CommandList.Write( sCmdList );

                if ( CmdArg.CurrentPassType != EPassType.Border )
                {
                    if(IsFillEnable == false)
                    {
                        String  sType = "";
                        switch ( CmdArg.CurrentPassType )
                        {
                            case EPassType.Border: sType = "BF 0"; break;
                            case EPassType.Fill:   sType = "BF 1"; break;
                            case EPassType.Border_Fill: sType = "BF 2"; break;
                            case EPassType.Fill_Border: sType = "BF 3"; break;
                        }

                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + sType );
                    }
                }
            }

            // after lasing, switch back to HORIZONTAL mode.
            if(m_eObjType == EObjectType.CText )
            {
                CText   textObj = (CText)this;
                if(textObj.TextDirection == ETextDirection.Vertical)
                {
                    CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "HORIZONTAL" );
                }
            }
            // update visual object's beam end position
            BeamEndX = X;
            BeamEndY = Y;
        }

        /// <summary>
        /// Entry point for an element's command output. Geometric goes to PrePostExecuteGeometric,
        /// Includable and PBCmd go to PrePostExecutePBMode, and every other file type is handled
        /// inline below. The inline path adds an initialization function, events, cycle time
        /// markers and the layer-loop pre and post lists around the pass blocks.
        /// </summary>
        protected   void    PrePostExecute( CCmdArg CmdArg )
        {
            if(CmdArg.CommadFileType == ECMDFileType.Geometric )
            {
                PrePostExecuteGeometric( CmdArg );
            }
            else if((CmdArg.CommadFileType == ECMDFileType.Includable) || (CmdArg.CommadFileType == ECMDFileType.PBCmd))
            {
                PrePostExecutePBMode( CmdArg );
            }
            else
            {
                CVariableManager    VarManager = CmdArg.VarManager;

                // Same layer resolution as the other routines: the parent must be a CLayer when
                // the current object is not a layer.
                CLayer hrgLayer = (true == CmdArg.CurrObject.IsLayer()) ? (CLayer)this : (CLayer)this.GetParent();

                Boolean hrCheckFunction = ( false == hrgLayer.HasProcessParameter);

                CLaser      Laser = ((CLaserPass)Passes[0]).Get();
                CLaserEx    LaserEx = (CLaserEx)Laser;

                Boolean     bExpression = false;
                String      hrsStrName  = GetParent().Name;
                String      sValue      = "";

                //CurrentObjName을 Name 대신 사용한 이유: Layer의 Nested 구조에 대응하기 위함.
                String      sFuncName = CmdArg.CurrObject.IsObject() ? hrsStrName + "." + Name : Name;

                String      CurrObjName = CmdArg.CurrentObjName;

                // The _Initialize function is generated only the first time this object name is
                // seen. If PostCmdList already contains its FUNCTION header, bFinitialize is false
                // and the initialization, pre events and post events are all skipped. An element
                // emitted several times under one name therefore gets them once.
                bool bFinitialize = (CmdArg.PostCmdList.CmdList.IndexOf("FUNCTION " + CurrObjName + "_Initialize") == -1 ? true : false);
                if(ShowCycleTime)
                {
                    if(CmdArg.CommadFileType == ECMDFileType.Normal)
                        ShowCycleTimeStart(CmdArg);
                }

                if ( (true == bFinitialize) && (CmdArg.CommadFileType == ECMDFileType.Normal) )
                {
                    // VarInitCmdList is flushed before the variable manager writes into it, so the
                    // function body holds only this element's initialization. If nothing is
                    // written, neither the function nor its call is emitted.
                    CmdArg.VarInitCmdList.Flush();
                    VarManager.Execute( CmdArg );
                    if ( CmdArg.VarInitCmdList.CmdList.Length > 0 )
                    {
                        // The definition goes to PostCmdList, and the call goes inline into
                        // CommandList at the current indent.
                        CmdArg.PostCmdList.WriteLine( "FUNCTION " + CurrObjName + "_Initialize" + "()" );
                        CmdArg.PostCmdList.Write( CmdArg.VarInitCmdList.CmdList );
                        CmdArg.PostCmdList.WriteLine( "ENDFUNCTION" );
                        CmdArg.PostCmdList.WriteLine();

                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + CurrObjName + "_Initialize" + "()" );
                        CmdArg.PreCmdList.WriteLine();
                    }

                    ExcuteEvents(CmdArg, EEventType.PreEvent);
                }

                // When LayersForFlag is 0, any pending PreLaseList text is written before the
                // passes and the list is then flushed, so that text appears only once. The
                // PostLaseList block after the passes follows the same rule.
                if(CmdArg.LayersForFlag == 0)
                {
                    // pre for layer loops
                    if(CmdArg.PreLaseList != null)
                    {
                        String sCmdList = CmdArg.PreLaseList.CmdList;
                        PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                        CmdArg.CommandList.WriteLine( sCmdList );
                        CmdArg.PreLaseList.Flush();
                    }
                }

                // do loops for lasering passes
                if ( true == hrCheckFunction )
                {
                    int count = CmdArg.CurrObject.Passes.Count;
                    for ( int i = 0; i < count; i++ )
                    {
                        WriteLaserParameters( CmdArg, i );

                        Laser = ((CLaserPass)Passes[i]).Get();
                        LaserEx = (CLaserEx)Laser;

                        // write loops
                        sValue = LaserEx.LoopCount.GetPropertyAsString( VarManager, ref bExpression );

                        // Same repeat rule as in PrePostExecutePBMode: a loop only for an
                        // expression count or a literal count above 1.
                        if ( bExpression || LaserEx.LoopCount.Value > 1 )
                        {
                            CmdArg.AddGlobalVariable( "LaserObjectRepeatCount", "INTEGER" );
                            ForLoopStart( CmdArg, "LaserObjectRepeatCount", "1", sValue );
                        }

                        WriteVisualParameters( CmdArg );

                        // Add default "BF 0" after Layer's Position, Angle, Laser Parameter if Layer's Process Parameters = 1
                        if( (true == hrgLayer.HasProcessParameter) && ( true == CmdArg.CurrObject.IsObject()))
                        {
                            if(IsFillEnable == false)
                            {
                                CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "BF 0" );
                            }
                        }

                        String sCmdList = CmdArg.LaseCmdList.CmdList;
                        PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                        CmdArg.CommandList.Write( sCmdList );

                        if ( bExpression || LaserEx.LoopCount.Value > 1)
                        {
                            ForLoopEnd( CmdArg, "LaserObjectRepeatCount" );
                        }

                        // A blank line separates consecutive pass blocks, with none after the
                        // last.
                        if (i < count - 1)
                        {
                            CmdArg.CommandList.WriteLine();
                        }
                    }
                }
                else
                {
                    // Same BF framing as in PrePostExecuteGeometric when the layer has process
                    // parameters.
                    if ( CmdArg.CurrentPassType != EPassType.Border )
                    {
                        if(IsFillEnable == false)
                        {
                            CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "BF 0" );
                        }
                    }

                    WriteVisualParameters( CmdArg );
                    String sCmdList = CmdArg.LaseCmdList.CmdList;
                    PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                    CmdArg.CommandList.Write( sCmdList );

                    if ( CmdArg.CurrentPassType != EPassType.Border )
                    {
                        if(IsFillEnable == false)
                        {
                            String  sType = "";
                            switch ( CmdArg.CurrentPassType )
                            {
                                case EPassType.Border: sType = "BF 0"; break;
                                case EPassType.Fill:   sType = "BF 1"; break;
                                case EPassType.Border_Fill: sType = "BF 2"; break;
                                case EPassType.Fill_Border: sType = "BF 3"; break;
                            }

                            CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + sType );
                        }
                    }
                }

                if(CmdArg.LayersForFlag == 0)
                {
                    // pos-processing for layer loops
                    if(CmdArg.PostLaseList != null)
                    {
                        String sCmdList = CmdArg.PostLaseList.CmdList;
                        PatchIndent( ref sCmdList, CmdArg.CurrentIndent );
                        CmdArg.CommandList.WriteLine( sCmdList );
                        CmdArg.PostLaseList.Flush();
                    }
                }

                // after lasing, switch back to HORIZONTAL mode.
                if(m_eObjType == EObjectType.CText )
                {
                    CText   textObj = (CText)this;
                    if(textObj.TextDirection == ETextDirection.Vertical)
                    {
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "HORIZONTAL" );
                    }
                }

                // The cycle time markers enclose everything from the initialization call to the
                // HORIZONTAL reset, and they are written only for Normal files.
                if(ShowCycleTime)
                {
                    if(CmdArg.CommadFileType == ECMDFileType.Normal)
                        ShowCycleTimeEnd(CmdArg);
                }

                // update visual object's beam end position
                BeamEndX = X;
                BeamEndY = Y;

                // Post events follow the same first-time-only rule as the initialization function.
                if ( (true == bFinitialize) && (CmdArg.CommadFileType == ECMDFileType.Normal) )
                {
                    ExcuteEvents(CmdArg, EEventType.PostEvent);
                }
            } // end else      
        }  // end    
  
        /// <summary>
        /// Returns true for any angle given as an expression, since its value is not known here.
        /// Otherwise it returns true for any literal angle other than 0, negative angles included.
        /// </summary>
        protected   bool    IsAngleNonZero( CCmdArg CmdArg )
        {
            bool        bExpression = false;
            CVariableManager    VarManager = CmdArg.VarManager;

            String      sValue      = Angle.GetPropertyAsString( VarManager, ref bExpression );
            if ( bExpression )
                return true;    // always treat as ANGLEREL command in expression case.
            else
                return ( Math.Abs(Angle.Value) > 0 ) ? true : false;
        }

        private
        bool    IsInLoop( CCmdArg CmdArg )
        {
            return true;
        }

        /// <summary>
        /// Writes one position command for X and Y. A coordinate given as an expression is looked
        /// up in the variable manager. A variable with a data type is written as its bare name, and
        /// one without (EDataType.None) is wrapped in brackets. When only one coordinate is a typed
        /// variable, the other is first assigned to the global TempPositionX or TempPositionY and
        /// the command uses that name. For example, typed variable px and literal 5 give
        /// "TempPositionY = 5", then "POSREL px, TempPositionY".
        /// </summary>
        private
        void    WritePosCommand( CCmdArg CmdArg, string commandString, bool bIsProject )
        {           
            bool        bExpressionX = false;
            bool        bExpressionY = false;
            string      sIndent = CmdArg.DefaultIndent;
            string      sValueX = X.GetPropertyAsString(CmdArg.VarManager, ref bExpressionX );
            string      sValueY = Y.GetPropertyAsString(CmdArg.VarManager, ref bExpressionY );

            if(bExpressionX)
            {
                CVariable   vXvariable = CmdArg.VarManager.GetVariable(sValueX);
                if(bExpressionY)
                {
                    CVariable   vYvariable = CmdArg.VarManager.GetVariable(sValueY);
                    CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + commandString + ((vXvariable.Type == EDataType.None) ? "[" + sValueX + "]" : sValueX) + ", " + ((vYvariable.Type == EDataType.None) ? "[" + sValueY + "]" : sValueY) );
                }
                else
                {
                    if(vXvariable.Type != EDataType.None)
                    {
                        CmdArg.AddGlobalVariable( "TempPositionY", "DOUBLE" );
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "TempPositionY" + " = " + sValueY );
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + commandString + sValueX + ", " + "TempPositionY" );
                    }
                    else
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + commandString + "[" + sValueX + "], " + sValueY );
                }
            }
            else
            {
                if(bExpressionY)
                {
                    CVariable   vYvariable = CmdArg.VarManager.GetVariable(sValueY);
                    if(vYvariable.Type != EDataType.None)
                    {
                        CmdArg.AddGlobalVariable( "TempPositionX", "DOUBLE" );
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + "TempPositionX" + " = " + sValueX );
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + commandString + "TempPositionX" + ", " + sValueY );
                    }
                    else
                        CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + commandString + sValueX + ", [" + sValueY + "]" );
                }
                else
                {
                    // Project offsets are applied only when both coordinates are literals. Each
                    // one is parsed, offset and rounded to four places, so X "10.5" with XOffSet 2
                    // writes 12.5. A value that fails to parse counts as 0, so only the offset is
                    // written for it.
                    if(bIsProject == true)
                    {
                        double  dValueX = 0;
                        double  dValueY = 0;
                        Double.TryParse(sValueX, out dValueX);
                        Double.TryParse(sValueY, out dValueY);
                        dValueX = dValueX + CProject.XOffSet;
                        dValueY = dValueY + CProject.YOffSet;
                        sValueX = Math.Round( dValueX, 4 ).ToString();
                        sValueY = Math.Round( dValueY, 4 ).ToString();
                    }
                    CmdArg.CommandList.WriteLine( CmdArg.CurrentIndent + commandString + sValueX + ", " + sValueY );
                }
            }
        }

        /// <summary>
        /// Scales in X and Y, 100 by default; they are saved and loaded through XML but not changed
        /// by unit conversion.
        /// </summary>
        private double      m_dScaleX;
        private double      m_dScaleY;


        /// <summary>
        /// Foreground (Color) and background (BkColor) colors; only the foreground gets a default,
        /// blue, in the constructor.
        /// </summary>
        private Color       m_clFrg;
        private Color       m_clBkg;
    }
}
