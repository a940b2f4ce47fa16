/*
 * Parses an ASCII DXF drawing, read as alternating group-code and value lines, into the program's
 * entity model. ReadFile opens or adopts a StreamReader held in a field, and ReadDXFFile scans for
 * section names, handing HEADER, TABLES, BLOCKS and ENTITIES to their readers. Each reader pulls
 * lines only through ReadLineFromDXF and stops on the group code that begins the next item, so the
 * stream position is the only hand-off between methods. Layers and styles must be read before
 * entities, because frozen-layer filtering and fit-text sizing look them up through iDocAccess.
 * ReadComplete closes the stream, recomputes the drawing extents from the loaded entities and
 * signals iEtyCreate.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using LORDERIA.ObjectLibrary;
using System.Windows.Forms;
using LORDERIA.TTF;
using LORDERIA.TTF.TTFDataStructures;
using LORDERIA.Conversion.Fonts.FNT;
using LORDERIA.Text.Shx2Fnt;
using LORDERIA.Hatching;

#endregion

namespace LORDERIA.Reader.DXF
{
    /// <summary>
    /// This class reads dxf file and generate normalized objects
    /// </summary>
    public class DXFReader : FileReader
    {
        #region Attributes

        #region Private Attributes


        /// <summary>
        /// Patterns array list
        /// </summary>
        private ArrayList patList;
        /// <summary>
        /// file name
        /// </summary>
        private string dxfFileName;
        /// <summary>
        /// file stream reader
        /// </summary>
        private StreamReader fileStreamReader;
        /// <summary>
        /// frozen Entity boolean
        /// </summary>
        private bool frozenEntity;

        #endregion


        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Reads the dxf file.
        /// </summary>
        public void ReadDXFFile()
        {
            // Section names are matched on single lines, not on code/value pairs, so a section is
            // recognized by its name line; in a well-formed file that line is the value after the
            // group 2 that opens the section. Each section reader consumes its section up to
            // ENDSEC. Sections without a case here, such as CLASSES or OBJECTS, are walked a line
            // at a time until a listed name or EOF comes up. The null test ends the loop at end of
            // stream even when no EOF line is present.
            try
            {
                string strLine;
                //Read until End of file
                while ((strLine = ReadLineFromDXF()) != "EOF" && strLine != null)
                {
                    // The order of the cases does not matter, but the order of sections in the
                    // file does: TABLES must come before BLOCKS and ENTITIES so that layer states
                    // and text styles are already in the document when entities are filtered and
                    // FIT text is measured.
                    switch (strLine)
                    {
                        //Read Header Section
                        case "HEADER":
                            ReadHeader();
                            break;
                        //Read Tables Section
                        case "TABLES":
                            ReadTables();
                            break;
                        //Read Blocks Section
                        case "BLOCKS":
                            ReadBlocks();
                            break;
                        //Read Main Entities
                        case "ENTITIES":
                            ReadMainEntities();
                            break;
                    }
                }

                // Reached after the loop ends normally; ReadComplete closes the reader, recomputes
                // the extents from the loaded entities and notifies iEtyCreate.
                ReadComplete();
            }
            catch (Exception ex)
            {
                // An exception thrown by a section reader ends the whole read here; the message
                // goes to the console and nothing is rethrown, so ReadFile still returns true.
                Console.WriteLine("DXFReader.ReadDXFFile() : " + ex.Message);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Read Header section of DXF file.
        /// </summary>
        private void ReadHeader()
        {
            try
            {
                // The header belongs to the document that iEtyCreate is building; ReadHeader
                // writes into it and returns nothing.
                LORDERIAHeader  header     = iEtyCreate.GetHeader ();
                string     strLine;
                //Read until end of section
                while ((strLine = ReadLineFromDXF()) != "ENDSEC" && strLine != null)
                {
                    // Header variables are matched by name on single lines. The helpers consume
                    // the variable's code/value pairs and also the group 9 line that introduces
                    // the next variable, so the next line read here is that variable's name, or
                    // ENDSEC after the last one. Variables without a case are walked a line at a
                    // time.
                    switch (strLine)
                    {
                        //Read MIN extension
                        case "$EXTMIN":
                            // $EXTMIN and $EXTMAX are stored as read; ReadComplete later replaces
                            // both with extents computed from the entities whenever that
                            // computation succeeds.
                            header.ExtMin = ReadExtMinMax();
                            break;
                        //Read MAX extension
                        case "$EXTMAX":
                            header.ExtMax = ReadExtMinMax();
                            break;
                        //Reads Units Specified
                        case "$INSUNITS":
                            ReadUnits(ref header);
                            break;
                    }
                }
        }
        catch (Exception ex)
            {
                Console.WriteLine("DXFReader.ReadHeader() : " + ex.Message);
            }
        }

        /// <summary>
        /// reads units defined in file.
        /// </summary>
        /// <param name="header">LORDERIAHeader object</param>
        private void ReadUnits(ref LORDERIAHeader header)
        {
            // Reads the pairs of $INSUNITS until the group 9 of the next variable or the group 0
            // that closes the section. The switch looks only at the value, not at the code, so
            // every pair read is mapped and the last one wins; a well-formed file gives a single
            // group 70 pair here.
            try
            {   
                string strLine = "";
                //Read until inner end of section
                while (((strLine = ReadLineFromDXF()) != "9") && (strLine != "0") && (strLine != null))
                {
                    string strLine1 = ReadLineFromDXF();
                    // Values 0, 1, 2, 4, 5, 6 and 8 to 15 map to units; 3, 7 and any other value
                    // fall to UNITLESS. Example: the lines '$INSUNITS', '70', '4' give MILIMETERS,
                    // while '70', '7' give UNITLESS.
                    switch (strLine1)
                    {
                        case "0":
                        header.Units = EN_UnitType.UNITLESS;
                        break;
                        case "1":
                        header.Units = EN_UnitType.INCHES;
                        break;
                        case "2":
                        header.Units = EN_UnitType.FEET;
                        break;
                        case "4":
                        header.Units = EN_UnitType.MILIMETERS;
                        break;
                        case "5":
                        header.Units = EN_UnitType.CENTIMETERS;
                        break;
                        case "6":
                        header.Units = EN_UnitType.METERS;
                        break;
                        case "8":
                        header.Units = EN_UnitType.MICROINCHES;
                        break;
                        case "9":
                        header.Units = EN_UnitType.MILS;
                        break;
                        case "10":
                        header.Units = EN_UnitType.YARDS;
                        break;
                        case "11":
                        header.Units = EN_UnitType.ANGSTROMS;
                        break;
                        case "12":
                        header.Units = EN_UnitType.NANOMETERS;
                        break;
                        case "13":
                        header.Units = EN_UnitType.MICRONS;
                        break;
                        case "14":
                        header.Units = EN_UnitType.DECIMETERS;
                        break;
                        case "15":
                        header.Units = EN_UnitType.DECAMETERS;
                        break;
                        default:
                        header.Units = EN_UnitType.UNITLESS;
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadUnits() : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads min/max extension values from file.
        /// </summary>
        /// <returns>Point defining min/max extension.</returns>
        private LORDERIAPointEx ReadExtMinMax()
        {
            // Builds a new point for $EXTMIN or $EXTMAX from the pairs that follow, up to the
            // group 9 of the next variable or the group 0 after the last variable.
            LORDERIAPointEx point = new LORDERIAPointEx();
            try
            {
                string strLine = "";
                //Read untill inner end of section
                while (((strLine = ReadLineFromDXF()) != "9") && (strLine != "0") && (strLine != null))
                {
                    string strLine1 = ReadLineFromDXF();
                    // The switch tests the code line and takes the value from strLine1, so each
                    // pass consumes one whole pair. Only 10 and 20 are stored; group 30 is
                    // consumed and dropped. Example: 10 = -12.5, 20 = 40, 30 = 0 gives X -12.5 and
                    // Y 40.
                    switch (strLine)
                    {
                        case "10":
                        	point.X = Convert.ToDouble(strLine1);
                            break;
                        case "20":
                        	point.Y = Convert.ToDouble(strLine1);
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadExtMinMax() : " + ex.Message);
            }
            // If a value fails to convert, the catch logs it and the point is returned with the
            // coordinates set before the failure.
            return point;
        }

        /// <summary>
        /// Read tables section.  It may have Layers, Styles, uscs, VPorts, etc..
        /// </summary>
        private void ReadTables()
        {
            try
            {
				// Consumes the group 0 line that follows the TABLES name. From then on the loop
				// variable always holds a value line and the default branch consumes the code line
				// after it, two lines per pass.
				ReadLineFromDXF();
                string strLine = "";
                //Read until end of section
                while ((strLine = ReadLineFromDXF()) != "ENDSEC" && strLine != null)
                {
                    // Example: after 'TABLES' come '0', 'TABLE', '2', 'VPORT', '70', '1', '0',
                    // 'VPORT', and so on. The first read takes '0'; the loop sees 'TABLE' and the
                    // default takes '2'; it sees 'VPORT' and the default takes '70'; this walks
                    // through unwanted tables until a value LAYER or STYLE, or the ENDSEC value,
                    // appears.
                    switch (strLine)
                    {
                        //Read Layers
                        case "LAYER":
                            // ReadLayers and ReadStyles both end by consuming the group 0 that
                            // follows ENDTAB, so on return the next line read here is a value line
                            // (TABLE or ENDSEC) and the pairing of this loop is kept.
                            ReadLayers();
                            break;
                        //Read Styles
                        case "STYLE":
                            ReadStyles();
                            break;
                        // Consumes the code line after an unmatched value, so the next read is
                        // again a value line.
                        default:
                        	ReadLineFromDXF();
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadTables() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read styles
        /// </summary>
        private void ReadStyles()
        {
            // Skips the table's own header pairs, such as its handle and entry count, until the
            // group 0 that opens the first STYLE entry; the value read into lineSeg1 is discarded.
            string lineSeg = "";
            while((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
            {
            	string lineSeg1 = ReadLineFromDXF();
            }

            // Each pass reads the entry type line and lets ReadStyle consume that entry's pairs up
            // to the next group 0, whose value is the next type line or ENDTAB. A table with no
            // entries goes straight to ENDTAB and adds no style.
            while((lineSeg = ReadLineFromDXF()) != "ENDTAB" && lineSeg != null)
            {
                ReadStyle();
            }

            // Without this read, the group 0 after ENDTAB would be taken by ReadTables as a value
            // line, and every later pair there would be read with code and value swapped.
            lineSeg = ReadLineFromDXF(); // This is Actually End and Layer
        }

        /// <summary>
        /// Read Layers
        /// </summary>
        private void ReadLayers()
        {
            // Works the same way as ReadStyles: header pairs up to the first group 0 are read and
            // discarded.
            string lineSeg = "";
            while((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
            {
            	string lineSeg1 = ReadLineFromDXF();
            }

            // One ReadLayer call per LAYER entry; the loop ends on the ENDTAB value.
            while((lineSeg = ReadLineFromDXF()) != "ENDTAB" && lineSeg != null)
            {
                ReadLayer();
            }
            // Keeps ReadTables aligned on value lines, as in ReadStyles.
            lineSeg = ReadLineFromDXF(); // This is Actually End and Layer
        }
		
		/// <summary>
		/// Reads Layer object from DXF file
		/// </summary>
        private void ReadLayer()
        {
            try
            {
                // The layer is created before its pairs are read and added to the document only
                // after the last pair, so a conversion error part-way leaves this layer out: the
                // catch is reached before AddToList.
                LORDERIALayer layer = (LORDERIALayer)iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);
                if (layer != null)
                {
                    string lineSeg = "";
                    while((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                    {
                        string nextSeg = ReadLineFromDXF();
                        // Only name (2), colour (62) and flags (70) are kept; every other pair of
                        // the entry is read and ignored.
                        switch (lineSeg)
                        {
                            case "2":   layer.Name      = nextSeg;
                                    	break;

                            // A negative colour number is the DXF way of marking a layer off. Any
                            // value of 0 or below disables the layer and also sets Frozen, so
                            // ReadCommonEntityData drops entities placed on it. Example: 62 = -7
                            // stores Color -7, Enabled false, Frozen true; 62 = 3 stores Color 3,
                            // Enabled true and leaves Frozen as it was.
                            case "62":  int val = Convert.ToInt32(nextSeg);
                                        layer.Color     = val;
                                        if(val > 0)  layer.Enabled   = true;
                                        else { layer.Enabled   = false; layer.Frozen    = true; }
                                        break;

                            // Only the values 1 and 2 set Frozen; any other value clears it.
                            // Because this case and a colour of 0 or below both write Frozen,
                            // whichever of the two groups comes later in the entry decides its
                            // final value.
                            case "70":  if(Convert.ToInt32(nextSeg) == 1 || Convert.ToInt32(nextSeg) == 2)
                                        	layer.Frozen    = true;
                                        else
                                        	layer.Frozen    = false;
                                        break;
                        }
                    }
                    // AddToList takes the layer by ref and is called once per entry, after its
                    // last pair.
                    iEtyCreate.AddToList(ref layer);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadLayer() : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads Style object from DXF file
        /// </summary>
        private void ReadStyle()
        {
            try
            {
                // Built like ReadLayer: the style is added to the document only after all its
                // pairs have been read without error.
                LORDERIAStyle style = (LORDERIAStyle)iEtyCreate.CreateEntity(EN_OtherObjectType.STYLE);
                if (style != null)
                {
                    string lineSeg = "";
                    while((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                    {
                        string nextSeg = ReadLineFromDXF();
                        // Each pass reads one code line and one value line; codes without a case,
                        // such as the handle, are read and ignored.
                        switch (lineSeg)
                        {
                            case "2":   style.StyleName         = nextSeg;
                                    	break;

                            // The flags and numeric values are stored as read; no conversion is
                            // applied to the oblique angle.
                            case "70":  style.Flag              = Convert.ToInt32(nextSeg);
                                        break;

                            case "40":  style.TextHeight        = Convert.ToDouble (nextSeg);
                                        break;

                            case "41":  style.WidthFactor       = Convert.ToDouble(nextSeg);
                                        break;

                            case "50":  style.ObliqueAngle      = Convert.ToDouble(nextSeg);
                                        break;

                            case "71":  style.TxtGenerationFlag = Convert.ToInt32(nextSeg);
                                        break;

                            case "42":  style.LastHeight        = Convert.ToDouble(nextSeg);
                                        break;

                            // The literal is a single backslash. Everything up to and including
                            // the last one is removed, so C:\Fonts\romans becomes 'romans'. A name
                            // without a backslash gives index 0 and is kept whole.
                            case "3":   int index = nextSeg.LastIndexOf("\\") + 1;
                                        if (index > 0)
                                        	nextSeg = nextSeg.Substring(index, nextSeg.Length-index);

                                        // A name other than 'txt' whose first dot is not after its
                                        // first character counts as having no extension. It gets
                                        // '.shx' when a file with that base name is found in the
                                        // application's Fonts folder and '.ttf' otherwise:
                                        // 'romans' becomes 'romans.shx' if that folder holds
                                        // romans.shx, 'arial' becomes 'arial.ttf', and 'isocp.shx'
                                        // is kept. 'txt', in any case, is kept bare;
                                        // AdjustFitJustification maps it to txt.shx.
                                        if(nextSeg.ToLower() != "txt" && nextSeg.ToLower().IndexOf(".") <= 0)
                                        {
                                            if(CheckForSHXFontAvailability(nextSeg))    nextSeg += ".shx";
                                            else									nextSeg += ".ttf";
                                        }
                                        style.PrimaryFontName   = nextSeg;
                                        break;

                            // The big font name is stored without path stripping or extension
                            // handling.
                            case "4" :  style.BigFontName       = nextSeg;
                                        break;
                        }
                    }
                    // Called once per STYLE entry, after all its pairs.
                    iEtyCreate.AddToList(ref style);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadStyle() : " + ex.Message);
            }
        }

        /// <summary>
        /// Searches the Fonts folder under the application start-up path for a file whose name,
        /// without its last extension, equals fontName ignoring case. The extension itself is not
        /// checked, so any file named romans.* makes 'romans' count as found. A missing folder
        /// returns false, and the folder is listed again on every call.
        /// </summary>
        private bool CheckForSHXFontAvailability(string fontName)
        {
			string fontPath = Application.StartupPath + "\\Fonts";
		
			if (! Directory.Exists(fontPath))
				return false;

            string[] fileNames = Directory.GetFiles(fontPath);
            foreach (string fName in fileNames)
            {
                FileInfo fInfo      = new FileInfo(fName);
                // Only the last extension is removed: 'my.font.shx' is compared as 'my.font'.
                int lastIndex       = fInfo.Name.LastIndexOf(".");
                if (lastIndex < 0)  lastIndex = 0;
                
                string name         = fInfo.Name.Substring(0, lastIndex);
                if (name.ToLower() == fontName.ToLower())
                	return true;
            }
            return false;
        }
        /// <summary>
        /// Read Blocks section.  This section contains Defined Blocks like rect, circle, line etc combinations.
        /// </summary>
        private void ReadBlocks()
        {
            // Holds the block currently being built; it is reassigned for each BLOCK record in the
            // section.
            LORDERIABlock block = null;
            try
            {
                string strLine = "";
                //Read until End of section
                while ((strLine = ReadLineFromDXF()) != "ENDSEC" && strLine != null)
                {
                    // Lines are matched singly. After ReadBlockEntities stops on ENDBLK, the
                    // ENDBLK record's own pairs are walked here a line at a time until the next
                    // BLOCK value or ENDSEC.
                    switch (strLine)
                    {
                        //Read Blocok
                        case "BLOCK":
                            // ReadBlock stops on the group 0 before the first entity, so
                            // ReadBlockEntities reads an entity type as its very next line. A
                            // block with no entities reads ENDBLK there at once and stays empty.
                            block = ReadBlock();
                            if (block != null)
                            {
                                ReadBlockEntities(block);
                                // Entities dropped as frozen or invisible are already absent from
                                // the block when it is added to the document.
                                iEtyCreate.AddToList(ref block);
                            }
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadBlocks() : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads Block object
        /// </summary>
        /// <returns>LORDERIA collection object</returns>
        private LORDERIABlock ReadBlock()
        {
            // The created object is cast to LORDERIABlock and returned even when a conversion
            // error stops the pair loop; the fields read before the error are kept.
            LORDERIABlock block = (LORDERIABlock)(iEtyCreate.CreateEntity(EN_OtherObjectType.BLOCK));
            try
            {
                if (block != null)
                {
                    string strLine  = "";
                    while ((strLine = ReadLineFromDXF()) != "0" && strLine != null)
                    {
                        string value    = ReadLineFromDXF();
                    
                        // Pairs with an empty value are skipped, so a blank name cannot overwrite
                        // one already set.
                        if(value != "")
                        {
                            switch (strLine)
                            {
                                case "8":   block.LayerName         = value;
                                            break;

                                // Group 3 below writes Name as well, so whichever of 2 and 3 comes
                                // later in the record is kept.
                                case "2":   block.Name              = value;
                                            break;

                                case "70":  block.Type              = Convert.ToInt32(value);
                                            break;

                                // Only X and Y of the base point are read; the Z pair is consumed
                                // and ignored.
                                case "10":  block.BasePoint.X       = Convert.ToDouble(value);
                                            break;

                                case "20":  block.BasePoint.Y       = Convert.ToDouble(value);
                                            break;

                                case "3":   block.Name              = value;
                                            break;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadBlock() : " + ex.Message);
            }
            return block;
        }
        /// <summary>
        /// Reads Block Entities.
        /// </summary>
        /// <param name="entityBlock">collection</param>
        private void ReadBlockEntities(LORDERIABlock entityBlock)
        {
            try
            {
                string ety;
                //Read until inner end of block
                while ((ety = ReadLineFromDXF()) != "ENDBLK" && ety != null)
                {
                    // frozenEntity is shared with ReadCommonEntityData. It is cleared before each
                    // record so that it reflects only that record; for a POLYLINE that includes
                    // its VERTEX and SEQEND records, which are read inside the same ReadEntity
                    // call.
                    frozenEntity = false;
                    // ReadEntity reads the record's pairs and stops on the next group 0, so the
                    // next loop read is the following entity type or ENDBLK.
                    LORDERIAEntity entity = ReadEntity(ety);
                    if (entity != null && !frozenEntity)
                        entityBlock.Add(entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadBlockEntities() : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads Main Entities.
        /// </summary>
        private void ReadMainEntities()
        {
            try
            {
                // Consumes the group 0 after the ENTITIES name; the loop overwrites the value at
                // once and starts on the first entity type line.
                string ety = ReadLineFromDXF();
                //Read until end of section
                while ((ety = ReadLineFromDXF()) != "ENDSEC" && ety != null)
                {
                    // Reset per record. ReadCommonEntityData sets it when the layer named by group
                    // 8 is frozen or when group 60 is 1. The layer test searches the list held by
                    // iDocAccess, so it only works when TABLES was read before ENTITIES.
                    frozenEntity        = false;
                    LORDERIAEntity entity    = ReadEntity(ety);
                    if (entity != null && !frozenEntity)
                        iEtyCreate.AddToList(ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadMainEntities() : " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the PolyLine data.
        /// </summary>
        /// <param name="entity">entity collection</param>
        private void FillPolyLine(ref LORDERIAEntity entity)
        {
            try
            {
                // Called right after ReadEntityPolyLine, which stopped on the group 0 before the
                // first VERTEX. Each loop read is a record type line, and every record before
                // SEQEND is read through ReadEntity and appended as a vertex.
                if (entity != null)
                {
                    LORDERIAPolyLine pl  = (LORDERIAPolyLine)entity;
                    string ety;
                    while ((ety = ReadLineFromDXF()) != "SEQEND")
                    {
                        // The cast requires every record before SEQEND to be a VERTEX; any other
                        // type throws InvalidCastException, and the catch below ends the polyline
                        // with the vertices added so far.
                        LORDERIAVertex vertex = (LORDERIAVertex)ReadEntity(ety);
                        // When ExtrudeChanged is set on the polyline, each vertex takes the
                        // polyline's extrusion vector before it is added.
                        if (pl.ExtrudeChanged)
                        {
                            vertex.ExtrusionX = pl.ExtrusionX;
                            vertex.ExtrusionY = pl.ExtrusionY;
                            vertex.ExtrusionZ = pl.ExtrusionZ;
                        }
                        if (vertex != null)  pl.AddVertex(ref vertex);
                    }
                    // ety is SEQEND at this point; reading it consumes the SEQEND record's pairs
                    // so the outer loop lands on the next entity type. The returned entity is
                    // dropped, but its layer can still set frozenEntity and so drop the whole
                    // polyline.
                    ReadEntity(ety);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.FillPolyLine() : " + ex.Message);
            }
        }

        private string ParseTextString(string text)
        {
            // Replaces the control codes %%c, %%d and %%p, in either case, with the diameter,
            // degree and plus/minus signs and copies every other character. Examples: '25%%d'
            // gives '25°', '%%c10' gives 'Ø10', '%%P0.05' gives '±0.05'.
            string result = "";
            for(int i=0; i<text.Length; i++)
            {
                if(text[i] == '%' && (text.Length > i+1) && text[i+1] == '%')
                {
                    // With no character after the %%, no sign is appended and the += 2 below skips
                    // both percent signs, so 'AB%%' gives 'AB'.
                    if(text.Length > i+2)
                    switch(text[i+2])
                    {
                        case 'C':
                        case 'c': result += "Ø";
                                  break;

                        case 'D':
                        case 'd': result += "°";
                                  break;

                        case 'P':
                        case 'p': result += "±";
                                  break;

                        // An unknown code emits the first % and steps i back by 2; after the
                        // shared += 2 and the loop's ++, scanning resumes at the second %, which
                        // is then copied as plain text. '%%x' therefore comes out unchanged as
                        // '%%x'.
                        default:  result += "%";
                                  i -= 2;
                                  break;
                        
                    }
                    // Skips the second % and the code letter, which this pass has consumed.
                    i += 2;
                }
                else
                    result += text[i];
            }
            return result;
        }

        /// <summary>
        /// Computes the width factor a FIT-aligned TEXT needs for its string, at its own height, to
        /// span exactly the distance between its two alignment points. The style is found by name,
        /// its font file is resolved (a TrueType file in the Windows Fonts folder, an SHX file in
        /// the application's Fonts folder, or Stdfont.fnt there as fallback), the string is
        /// measured at width factor 1.0, and XWidthFac becomes the required length divided by the
        /// measured length.
        /// </summary>
        private void AdjustFitJustification(LORDERIAText ety)
        {
            LORDERIAStyle style  = null;
            string styleNm  = ety.TextStyle.ToLower();
            // The style list comes from iDocAccess, so this relies on the STYLE table having been
            // read before the entity; names are compared case-insensitively and the first match is
            // used.
            foreach( LORDERIAStyle eS in iDocAccess.GetObjectList(EN_ListType.STYLE))
            {
                if(eS.StyleName.ToLower() == styleNm)
                {
                    style   = eS;
                    break;
                }
            }

            double textHeight   = ety.TextHeight;
            bool isToBeExploded = false;
            string actualTxtStyleFile = null;
            string fullTxtStyleFile = null;
            string fontFaceName = null;
            // A position greater than 0 means '.ttf' appears after at least one character; the
            // name is lower-cased first, so any case matches.
            if(style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
            {
                // TrueType files are looked up in the Fonts folder under the windir environment
                // variable. A file that exists but gives no face name is measured with the
                // fallback font instead.
                fullTxtStyleFile = Environment.GetEnvironmentVariable("windir") + @"\Fonts\" + style.PrimaryFontName;
                if(File.Exists(fullTxtStyleFile) == true)
                {
                    fontFaceName = TTFUtil.CreateFontFaceNameFromTtfFile(fullTxtStyleFile);
                    if (fontFaceName == null)
                    {
                        isToBeExploded = true;
                    }
                    else
                    {
                        actualTxtStyleFile = style.PrimaryFontName;
                    }
                }
                else
                {
                    isToBeExploded = true;
                }
            }
			else if(style.PrimaryFontName.ToLower().IndexOf(".shx") > 0 || style.PrimaryFontName.ToLower() == "txt")
			{
                // 'txt' has no extension in the style, so '.shx' is added to form its path while
                // actualTxtStyleFile keeps the bare 'txt'; the measuring branches below accept
                // either form.
                if(style.PrimaryFontName.ToLower().IndexOf(".shx") > 0)
                    fullTxtStyleFile = Application.StartupPath + @"\Fonts\" + style.PrimaryFontName;
                else if(style.PrimaryFontName.ToLower() == "txt")
                    fullTxtStyleFile = Application.StartupPath + @"\Fonts\" + style.PrimaryFontName + ".shx";
				
				if(File.Exists(fullTxtStyleFile) == false )
				{
					isToBeExploded = true;
				}
                else
                {
                    actualTxtStyleFile = style.PrimaryFontName;
                }
			}
							
			// Any font that could not be resolved, including a name that is neither .ttf, .shx nor
			// txt, falls back to Stdfont.fnt. If that file is absent too, the method returns and
			// XWidthFac keeps the value read from group 41.
			if(isToBeExploded == true || actualTxtStyleFile == null)
			{
				isToBeExploded = true;
				
				fullTxtStyleFile = Application.StartupPath + @"\Fonts\Stdfont.fnt";
				if(File.Exists(fullTxtStyleFile) == false )
				{
					return;
				}
				actualTxtStyleFile = "Stdfont.fnt";
			}

			// The branch is chosen from actualTxtStyleFile: the fallback name Stdfont.fnt matches
			// neither of the first two tests, so it lands in the FNT branch, whose isToBeExploded
			// condition is always true on that path.
			if(actualTxtStyleFile.ToLower().IndexOf(".ttf") > 0)
			{
                // Style and face name come from the same TTF file; the text is laid out at the
                // entity's height and its loose bounding box gives the measured width.
                FontStyle fStyle        = TTFUtil.CreateFontStyleFromTtfFile(fullTxtStyleFile);
                TTFText txt             = new TTFText(fontFaceName, fStyle, ety.TextString, textHeight);
                Boundary box            = txt.GetLooseBoundingBox();
				// The required width is the straight-line distance between the two alignment
				// points, so the factor also holds for rotated text. Example: from (10, 5) to (40,
				// 45) the distance is sqrt(30² + 40²) = 50; with a box from xmin 2 to xmax 22 the
				// measured width is 20 and XWidthFac becomes 2.5.
				double requiredWidth    = Math.Sqrt(((ety.SecndAllignPt.X-ety.FirstAllignPt.X) * (ety.SecndAllignPt.X-ety.FirstAllignPt.X)) + ((ety.SecndAllignPt.Y-ety.FirstAllignPt.Y)*(ety.SecndAllignPt.Y-ety.FirstAllignPt.Y)));
				double dxfCalCWidth     = box.xmax - box.xmin;
				ety.XWidthFac           = requiredWidth/dxfCalCWidth;
			}
			else if(actualTxtStyleFile.ToLower().IndexOf(".shx") > 0 || actualTxtStyleFile.ToLower() == "txt" )
			{
				// The SHX file is loaded into a fresh converter on every call; nothing is kept
				// between TEXT entities.
				Shx2FNTConverter shxConv  = new Shx2FNTConverter();
				shxConv.ReadSHXFile(fullTxtStyleFile);
                                
                ArrayList shpList  = new ArrayList();
                double xmax, ymax;
                // Width 1.0 makes xmax the unscaled length of the string; the shapes collected in
                // shpList are not used further.
                ExplodeSHXString(ety.TextString, shxConv, textHeight, 1.0, ref shpList, out xmax, out ymax);
                
				double requiredWidth = Math.Sqrt(((ety.SecndAllignPt.X-ety.FirstAllignPt.X) * (ety.SecndAllignPt.X-ety.FirstAllignPt.X)) + ((ety.SecndAllignPt.Y-ety.FirstAllignPt.Y)*(ety.SecndAllignPt.Y-ety.FirstAllignPt.Y)));
				// Example: a required length of 50 over a measured xmax of 40 gives XWidthFac
				// 1.25.
				ety.XWidthFac = requiredWidth/xmax;
			}
			else if(isToBeExploded == true)
			{
				// Fallback path: Stdfont.fnt is loaded into a fresh FNT converter and the string
				// is measured from its glyphs.
				FNTConverter fntConv = new FNTConverter();
				fntConv.ReadFNTFile(fullTxtStyleFile);

				ArrayList shpList  = new ArrayList();
				double txtWidth, txtHeight;
				
				ExplodeFNTString(ety.TextString, fntConv, textHeight, 1.0, shpList, out txtWidth, out txtHeight);

				double requiredWidth = Math.Sqrt(((ety.SecndAllignPt.X-ety.FirstAllignPt.X) * (ety.SecndAllignPt.X-ety.FirstAllignPt.X)) + ((ety.SecndAllignPt.Y-ety.FirstAllignPt.Y)*(ety.SecndAllignPt.Y-ety.FirstAllignPt.Y)));
				// Same ratio as above, with the measured width summed from the FNT glyph bound
				// widths.
				ety.XWidthFac = requiredWidth/txtWidth;
			}
        }
        /// <summary>
        /// Lays the string out as one SHX shape per character along the baseline: each glyph is
        /// moved from the origin to (xmax, 0), then xmax grows by the glyph's bound width, and ymax
        /// keeps the tallest glyph. Example: widths 3, 4 and 2 place the glyphs at x 0, 3 and 7 and
        /// leave xmax 9. Always returns true.
        /// </summary>
        private bool ExplodeSHXString(string text, Shx2FNTConverter conv,    double height, double width, 
                                                   ref ArrayList shpList, out double xmax, out double ymax)
        {
            xmax    = 0.0;
            ymax    = 0.0;
            for (int i = 0; i < text.Length; i++)
            {
                LORDERIAShape shape      = conv.GetShape(text[i], height, width);
                LORDERIAPointEx newPt    = new LORDERIAPointEx();
                newPt.X             = xmax;
                shape.SetNewPos(new LORDERIAPointEx(), newPt);
                shpList.Add(shape);
                xmax               += shape.BoundWidth;
                if (shape.BoundHeight > ymax)
                    ymax            = shape.BoundHeight;
            }
            return true;
        }
        /// <summary>
        /// Same baseline layout as ExplodeSHXString but with glyphs from an FNT converter; it
        /// returns nothing besides the shapes added to shpList and the two out values.
        /// </summary>
        public void ExplodeFNTString(string text,FNTConverter fntConv, double height, double width, 
                                    ArrayList shpList, out double xmax, out double ymax)
        {
            xmax                                         = 0.0;
            ymax                                         = 0.0;
            // The same two point objects are passed to SetNewPos for every glyph, with only the
            // target X changed between calls.
            LORDERIAPointEx shapeOldPt    = new LORDERIAPointEx(0.0,0.0);
            LORDERIAPointEx shapeNewPt    = new LORDERIAPointEx(0.0,0.0);
            for(int i=0; i<text.Length; i++)
            {
                LORDERIAShape shape      = fntConv.GetShape(text[i], height, width);
                shapeNewPt.X        = xmax;
                shape.SetNewPos(shapeOldPt, shapeNewPt);
                shpList.Add(shape);
                xmax               += shape.BoundWidth;
                if(shape.BoundHeight > ymax)      ymax = shape.BoundHeight;
            }
            
            return;
        }
        #region Entity Common Methods

        /// <summary>
        /// Read Common Entity data.
        /// is used for intenal use of all other Entity Reading Methods.
        /// </summary>
        /// <param name="lineSeg">First Segment</param>
        /// <param name="nextSeg">Second Segment</param>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadCommonEntityData(string lineSeg, string nextSeg, ref LORDERIAEntity entity)
        {
            // Handles the groups all entities share. Each ReadEntity method passes here every pair
            // its own switch did not take, so a code one of them handles (TEXT takes 39 itself,
            // for example) never reaches this switch for that type; codes matched by neither
            // switch are ignored.
            try
            {
                switch (lineSeg)
                {
                    // The layer name is recorded first; the layer list is then searched on every
                    // group 8, with names compared case-sensitively.
                    case "8":   entity.LayerName = nextSeg;
                                ArrayList layerList = iDocAccess.GetObjectList(EN_ListType.LAYER);
                                foreach (LORDERIALayer layer in layerList)
                                {
                                    // A frozen layer, which ReadLayer also sets for a layer whose
                                    // colour is 0 or below, raises frozenEntity so the caller
                                    // leaves the entity out. The flag is never cleared here, only
                                    // by the callers before each record.
                                    if (layer.Name == entity.LayerName && layer.Frozen == true)
                                        frozenEntity = true;
                                }
                                break;

                    // Stored as read; DXF uses 256 for by-layer and 0 for by-block, and no lookup
                    // of the layer colour happens here.
                    case "62":  entity.Color = Convert.ToInt32 (nextSeg);
                                break;

                    case "6" :  entity.LineType = nextSeg;
                                break;

                    case "39":  entity.Thickness = Convert.ToDouble(nextSeg);
                                break;

                    // Group 60 is the visibility flag, and 1 means invisible; such entities are
                    // dropped through the same flag as frozen ones. '1' and '1.0' both convert to
                    // 1.0, while '0' leaves the flag as it is.
                    case "60" : if (Convert.ToDouble(nextSeg) == 1.0) frozenEntity =  true;
                                break;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadCommonEntityData() : " + ex.Message);
            }
        }

        #endregion

        #region Reading Each Entity
        /// <summary>
        /// Read LORDERIALine object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityLine(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads LINE: start point (10/20/30) and end point (11/21/31) in 3D. The loop
                // stops on the group 0 that opens the next record and leaves that record's type
                // line for the caller.
                LORDERIALine ety     = (LORDERIALine)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    // handled records whether this switch consumed the pair; the rest go to
                    // ReadCommonEntityData, so layer, colour, line type, thickness and visibility
                    // are read the same way for every entity type.
                    bool handled  = false;
                    string nextSeg = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.StartPoint.X    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.StartPoint.Y    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "30":  ety.StartPoint.Z    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "11":  ety.EndPoint.X      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "21":  ety.EndPoint.Y      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "31":  ety.EndPoint.Z      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityLine() : " + ex.Message );
            }
        }

        /// <summary>
        /// Read LORDERIACircle object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityCircle(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads CIRCLE: centre, radius, extrusion vector and elevation. The centre's Z
                // (30) has no case here and is ignored by ReadCommonEntityData as well.
                LORDERIACircle ety   = (LORDERIACircle)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled  = false;
                    string nextSeg = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.CenterPoint.X   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.CenterPoint.Y   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "40":  ety.Radius          = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "38":  ety.Elevation       = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityCircle() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAEllipse object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityEllipse(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads ELLIPSE. EndMajorPoint is stored as written, which in DXF is the end of
                // the major axis relative to the centre; the ratio and the start and end
                // parameters are stored unconverted, since DXF already gives the parameters in
                // radians.
                LORDERIAEllipse ety  = (LORDERIAEllipse)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled  = false;
                    string nextSeg = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.CenterPoint.X       = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "20":  ety.CenterPoint.Y       = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "30":  ety.CenterPoint.Z       = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "11":  ety.EndMajorPoint.X     = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "21":  ety.EndMajorPoint.Y     = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "31":  ety.EndMajorPoint.Z     = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "40":  ety.RatioMinorMajor     = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "41":  ety.StartParam          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "42":  ety.EndParam            = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "210": ety.ExtrusionX          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "220": ety.ExtrusionY          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "230": ety.ExtrusionZ          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "38":  ety.Elevation           = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityEllipse() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAArc object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityArc(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads ARC. Unlike ELLIPSE parameters, the DXF angles here are in degrees and are
                // converted before they are stored.
                LORDERIAArc ety      = (LORDERIAArc)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.CenterPoint.X   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.CenterPoint.Y   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "40":  ety.Radius          = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        // Degrees to radians: 90 gives pi/2 ≈ 1.5708 and 270 gives 3pi/2 ≈ 4.7124.
                        case "50":  ety.StartParam      = (Convert.ToDouble(nextSeg))*Math.PI / 180;
                                    handled             = true;
                                    break;

                        case "51":  ety.EndParam        = (Convert.ToDouble(nextSeg))*Math.PI / 180;
                                    handled             = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "38":  ety.Elevation       = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityArc() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAPoint object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityPoint(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads POINT; only X and Y are kept, and the Z pair is ignored.
                LORDERIAPoint ety    = (LORDERIAPoint)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.PointLoc.X = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.PointLoc.Y = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityPoint() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAInsert object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityInsert(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads INSERT, a placement of the block named by group 2. Rotation (50) is stored
                // in degrees as read, unlike ARC angles. Scale factors absent from the record keep
                // whatever value the new entity starts with, and column and row counts have no
                // case here.
                LORDERIAInsert ety   = (LORDERIAInsert)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "2":   ety.BlockName       = nextSeg;
                                    handled             = true;
                                    break;

                        case "10":  ety.InsertionPoint.X= Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.InsertionPoint.Y= Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "30":  ety.InsertionPoint.Z= Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "41":  ety.ScaleFactorX    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "42":  ety.ScaleFactorY    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "43":  ety.ScaleFactorZ    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "50":  ety.RotationAngle   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityInsert() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAUnKnown object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityUnknown(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads any record type that has no reader of its own. All its pairs are consumed
                // so the stream stays aligned; groups 10 and 20 are kept as raw strings in slots 0
                // and 1 of the entity's indexer, and shared groups still reach
                // ReadCommonEntityData, so an unknown record on a frozen layer is dropped too.
                LORDERIAUnKnown ety  = (LORDERIAUnKnown)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled = false;
                    string nextSeg = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety[0] = nextSeg;
                                    handled = true;
                                    break;

                        case "20":  ety[1] = nextSeg;
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex )
            {
                Console.WriteLine("DXFReader.ReadEntityArc() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read ETLLWPolyLine object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityLWPolyLine(ref LORDERIAEntity entity)
        {
            // i indexes the vertex being filled and starts at -1: each group 10 opens the next
            // vertex, and the 20, 40, 50 and 42 after it write to that vertex. Every vertex is
            // expected to start with its 10, as DXF writes it.
            int i =-1;
            try
            {
                ETLLWPolyLine ety   = (ETLLWPolyLine)entity;
                string lineSeg      = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "90":  ety.VerticesNo          = Convert.ToInt32(nextSeg);
                                    handled                 = true;
                                    break;

                        // Only bit 1, the closed flag, is kept: 129 & 1 gives Flag 1 and 128 & 1
                        // gives 0.
                        case "70":  if((Convert.ToInt32(nextSeg) & 1) > 0)
                                        ety.Flag            = 1;
                                    else
                                        ety.Flag            = 0;
                                    handled                 = true;
                                    break;

                        case "10":  i++;
                                    // A new point object is created for each vertex and stored
                                    // through the entity's indexer before X is set on it.
                                    ety[i]                  = new LORDERIAPointEx();
                                    ety[i].X                = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "20":  ety[i].Y                = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "40":  ety[i].StartWidth       = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "50":  ety[i].EndWidth         = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        // A bulge marks the vertex as starting an arc segment. The bulge is the
                        // tangent of a quarter of the included angle, so 1.0 is a half circle and
                        // a negative value bends the other way.
                        case "42":  ety[i].Buldge           = Convert.ToDouble(nextSeg);
                                    ety[i].IsCurvePoint     = true;
                                    handled                 = true;
                                    break;

                        case "210": ety.ExtrusionX          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "220": ety.ExtrusionY          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "230": ety.ExtrusionZ          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "38":  ety.Elevation           = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
                // Explode runs once, after every vertex is in place; a conversion error reaches
                // the catch before it.
                ety.Explode();
            }
            catch(Exception ex )
            {
                Console.WriteLine("DXFReader.ReadEntityLWPolyLine() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAPolyLine object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityPolyLine(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads only the POLYLINE header record, up to the group 0 before its first
                // VERTEX; FillPolyLine then reads the vertices. Group 30 is the Z of the header's
                // dummy point and is stored as the elevation.
                LORDERIAPolyLine ety = (LORDERIAPolyLine)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "40":  ety.StartWidth          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "41":  ety.EndWidth            = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        // Example: 70 = 9 keeps 9 & 1 = 1, so the polyline counts as closed.
                        case "70":  ety.Flag                = Convert.ToInt32(nextSeg) & 1;  // closed or open; the other bits are not kept
                                    handled                 = true;
                                    break;

                        // The curve type is stored as read; no smoothing is applied here.
                        case "75":  ety.CurveType           = Convert.ToInt32(nextSeg);
                                    handled                 = true;
                                    break;

                        case "210": ety.ExtrusionX          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "220": ety.ExtrusionY          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "230": ety.ExtrusionZ          = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "30":  ety.Elevation           = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityPolyLine() : " + ex.Message );
            }
        }

        /// <summary>
        /// Read LORDERIAVertex object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityVertex(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads one VERTEX. In a well-formed file this is reached through FillPolyLine,
                // which copies the polyline's extrusion onto the vertex after this returns.
                LORDERIAVertex ety   = (LORDERIAVertex)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.Vertex.X        = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.Vertex.Y        = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "30":  ety.Vertex.Z        = Convert.ToDouble(nextSeg);
            						// Any Z value, including 0, sets ExtrudeChanged on the vertex.
            						ety.ExtrudeChanged  = true;
                                    handled             = true;
                                    break;

                        case "40":  ety.Vertex.StartWidth= Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "41":  ety.Vertex.EndWidth = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        // The bulge marks the vertex as the start of an arc segment, as in
                        // LWPOLYLINE.
                        case "42":  ety.Vertex.Buldge   = Convert.ToDouble(nextSeg);
                                    ety.Vertex.IsCurvePoint   = true;
                                    handled             = true;
                                    break;

                        case "50":  ety.Vertex.CurveFitTangent = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        // The vertex flag is stored whole; no bits are separated here.
                        case "70":  ety.Flag            = Convert.ToInt32(nextSeg);
                                    handled             = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityVertex() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read ETLMLine object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityMLine(ref LORDERIAEntity entity)
        {
            // i indexes the MLINE vertex and j the offset within it. Group 72 sizes the vertex
            // array before any vertex; each group 11 opens the next vertex and resets j, so the 41
            // values after it fill that vertex's Offsets from 0. Example: two vertices with two
            // values each go to ety[0].Offsets[0] and [1], then ety[1].Offsets[0] and [1].
            int i=-1,j=-1;
            try
            {
                ETLMLine ety    = (ETLMLine)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "2":   ety.LineStyle        = nextSeg;
                                    handled             = true;
                                    break;

                        case "40":  ety.Scale            = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        // Justification, flags, scale and style name are stored as read; the start
                        // point (10/20) has no case here and is ignored.
                        case "70":  ety.Justification    = Convert.ToInt32(nextSeg);
                                    handled             = true;
                                    break;

                        case "71":  ety.Flags            = Convert.ToInt32(nextSeg);
                                    handled             = true;
                                    break;

                        case "72":  ety.NoOfVertices     = Convert.ToInt32(nextSeg);
                                    ety.MLineVertices=new ETLMLineVertex[ety.NoOfVertices];
                                    handled             = true;
                                    break;

                        case "73":  ety.NoOfLines        = Convert.ToInt32(nextSeg);
                                    handled             = true;
                                    break;

                        case "11":  j=-1;
                                    i++;
                                    ety.addVertex(i);
                                    ety[i].BaseX         = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "21":  ety[i].BaseY         = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "12":  ety[i].SegmentDirectionX = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "22":  ety[i].SegmentDirectionY = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "13":  ety[i].MiterDirectionX = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "23":  ety[i].MiterDirectionY = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        // ++j runs before the store, so the first value after a group 11 goes to
                        // index 0.
                        case "41":  ety[i].Offsets[++j] = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;                                
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityMLine() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIARay object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityRay(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads RAY: start point and direction, X and Y only; the Z groups are ignored.
                LORDERIARay ety  = (LORDERIARay)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled = false;
                    string nextSeg = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.StartPoint.X    = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.StartPoint.Y    = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "11":  ety.DirectionX      = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;

                        case "21":  ety.DirectionY      = Convert.ToDouble(nextSeg);
                                    handled                 = true;
                                    break;
                    }
                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityRay() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read ETLXLine object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityXLine(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads XLINE with the same groups as RAY: a base point and a direction vector in
                // the plane.
                ETLXLine ety    = (ETLXLine)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled = false;
                    string nextSeg = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.StartPoint.X = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.StartPoint.Y = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.DirectionX = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.DirectionY = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex )
            {
                Console.WriteLine("DXFReader.ReadEntityXLine() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAImage object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityImage(ref LORDERIAEntity entity)
        {
            // i indexes the clip-boundary vertex and starts at -1: each group 14 opens the next
            // vertex and the 24 after it sets its Y. WIPEOUT records are read by this method too,
            // since ReadEntity sends both types here.
            int i =-1;
            try
            {
                LORDERIAImage ety    = (LORDERIAImage)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.InsertPoint.X = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.InsertPoint.Y = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.UVectorX    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.UVectorY    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "12":  ety.VVectorX    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "22":  ety.VVectorY    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "13":  ety.SizeU       = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "23":  ety.SizeV       = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // The image definition handle is kept as the raw hexadecimal string.
                        case "340": ety.ImagedefRef = nextSeg;
                                    handled = true;
                                    break;

                        case "70":  ety.DispProperties = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        // Group 280 is the clipping state: 1 is on, anything else off.
                        case "280": if(Convert.ToInt32(nextSeg) == 1)   ety.ClipState = true;
                                    else                                ety.ClipState = false;
                                    handled = true;
                                    break;

                        // Group 71 is 1 for a rectangular and 2 for a polygonal clip boundary;
                        // BoundryType is true only for 2.
                        case "71":  if(Convert.ToInt32(nextSeg) == 2)   ety.BoundryType = true;
                                    else                                ety.BoundryType = false;
                                    handled = true;
                                    break;

                        // The vertex count is stored; the vertices themselves are placed by index
                        // as they arrive.
                        case "91":  ety.ClipBoundry.VerticesNo = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "14":  i++;
                                    ety.ClipBoundry[i]          = new LORDERIAPointEx();
                                    ety.ClipBoundry[i].X        = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "24":  ety.ClipBoundry[i].Y        = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityImage() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIASpIine object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntitySpline(ref LORDERIAEntity entity)
        {
            // i, j and k index control points, fit points and knots, each starting at -1. The
            // counts in 72, 73 and 74 allocate the arrays, so they must come before the items they
            // size, as DXF writes them; each 10, 11 or 40 then advances its own index before
            // storing.
            int i=-1,j=-1,k=-1;
            try
            {
                LORDERIASpline ety   = (LORDERIASpline)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        // Flag keeps the DXF bit set whole: 1 closed, 2 periodic, 4 rational, 8
                        // planar, 16 linear.
                        case "70":  ety.Flag = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "71":  ety.Degree = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "72":  ety.NoOfKnots = Convert.ToInt32(nextSeg);
                                    ety.Knots=new double[ety.NoOfKnots];
                                    handled = true;
                                    break;

                        case "73":  ety.NoOfControlPoints = Convert.ToInt32(nextSeg);
                            		ety.ControlPoints = new LORDERIAPointEx[ety.NoOfControlPoints];
                                    handled = true;
                                    break;

                        case "74":  ety.NoOfFitPoints = Convert.ToInt32(nextSeg);
                                    ety.FitPoints=new LORDERIAPointEx[ety.NoOfFitPoints];
                                    handled = true;
                                    break;

                        case "42":  ety.KnotTolerance = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "43":  ety.ControlTolerance = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "44":  ety.FitTolerance = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "12":  ety.StartTangentX = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "22":  ety.StartTangentY = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "13":  ety.EndTangentX = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "23":  ety.EndTangentY = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Knots are stored in record order from index 0.
                        case "40":  ety.AddKnot(++k, Convert.ToDouble(nextSeg));
                                    handled = true;
                                    break;

                        // AddControlPoint prepares slot i before its X is written; the following
                        // 20 and 41 groups complete the same point.
                        case "10":  ety.AddControlPoint(++i);
                                    ety.ControlPoints[i].X = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.ControlPoints[i].Y = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Group 41 is the weight of the control point opened by the last group 10.
                        case "41":  ety.ControlPoints[i].W = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Fit points follow the same pattern through j.
                        case "11":  ety.AddFitPoint(++j);
                                    ety.FitPoints[j].X = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.FitPoints[j].Y = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }
                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntitySpline() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIATrace object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityTrace(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads TRACE: four 3D corners and the extrusion vector.
                LORDERIATrace ety    = (LORDERIATrace)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.FirstCorner.X   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "20":  ety.FirstCorner.Y   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "30":  ety.FirstCorner.Z   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "11":  ety.SecondCorner.X  = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "21":  ety.SecondCorner.Y  = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "31":  ety.SecondCorner.Z  = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "12":  ety.ThirdCorner.X   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "22":  ety.ThirdCorner.Y   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "32":  ety.ThirdCorner.Z   = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "13":  ety.FourthCorner.X  = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "23":  ety.FourthCorner.Y  = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "33":  ety.FourthCorner.Z  = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled             = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityTrace() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAViewPort object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityViewPort(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads VIEWPORT: centre and size in paper-space units, view target, view height,
                // twist angle and status values.
                LORDERIAViewPort ety = (LORDERIAViewPort)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.CenterPoint.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.CenterPoint.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "40":  ety.WidthPSUnits    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "41":  ety.HieghtPSUnits   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Parsed as a double, then truncated to int, so '1' and '1.0' both give 1
                        // and '2.7' gives 2.
                        case "68":  ety.VpStatusField   = (int)Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "17":  ety.VwTargetPt.X    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "27":  ety.VwTargetPt.Y    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "45":  ety.VwHeight        = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // The twist angle is stored as read, without conversion to radians.
                        case "51":  ety.VwTwistAng      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "72":  ety.CircleZmPercent = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "90":  ety.VpStatusFlag    = (int)Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Group 340 is a hexadecimal handle; it is parsed in base 16 as a long and
                        // narrowed to int: '1A' gives 26 and '7FF' gives 2047.
                        case "340": ety.BoundryPointer  = (int)Convert.ToInt64(nextSeg, 16);
                                    handled = true;
                                    break;                                                                                        
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityViewPort() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAHatch object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityHatch(ref LORDERIAEntity entity)
        {
            // Index and state variables for the nested hatch data: i boundary path, j edge in the
            // path, k seed point, l knot and m control point of the current spline edge, n pattern
            // line, o dash in that line, p vertex of a polyline path. d holds the type of the edge
            // being filled, compared with EN_BoundaryEntity values, and decides which object the
            // point groups are written to.
            int    i=-1,j=-1,k=-1,l=-1,m=-1,n=-1,o=-1,p=-1,d=0;
		    double dblTemp;
            try
            {
                LORDERIAHatch ety    = (LORDERIAHatch)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "2":   ety.PatternName = nextSeg;                
						            handled = true;
                                    break;
                      
                        // Only the exact string '1' counts as true, here and for associativity
                        // below.
                        case "70":  ety.SolidFill = (nextSeg=="1");
                        			handled = true;
                                    break;

                        case "71":  ety.Associativity = (nextSeg=="1");
                        			handled = true;
                                    break;

                        // Allocates one slot per path and resets i, so each group 92 fills the
                        // next slot from 0.
                        case "91":  ety.NoOfBoundaryPaths = Convert.ToInt32(nextSeg);
                                    ety.BoundaryPaths
                                             = new LORDERIAHatchBoundary[ety.NoOfBoundaryPaths];
						            handled = true;
                                    i=-1;
                                    break;
      
                        // Group 92 is the boundary path type flag, and each one opens a new path.
                        // d is set to -1 so no edge receives data until the path's 72 group sets
                        // it.
                        case "92":  ety.BoundaryPaths[++i]    = new LORDERIAHatchBoundary();
                                    ety.BoundaryPaths[i].BoundaryType
                                                              = Convert.ToInt32(nextSeg);
                        			handled = true;
						            d=-1;
                                    break;

						// Group 93 means two things. For a polyline path, whose 72 group has
						// already set d to POLY, it is the vertex count and only resets p.
						// Otherwise it is the edge count, which sizes the path's edge storage and
						// resets j.
						case "93":  if(d == EN_BoundaryEntity.POLY)  //POLY type
									{
										p = -1;
									}
									else
									{
										ety.BoundaryPaths[i].NoOfEdges = Convert.ToInt32(nextSeg);
										ety.BoundaryPaths[i].Initialize();
										j = -1;
									}
                        			handled = true;
                                    break;

                        // Bit value 2 of the path type marks a polyline path. Type 2 or 7 gives
                        // (type >> 1) & 1 = 1, so group 72 is the has-bulge flag and the path gets
                        // a single LORDERIAPolyLine edge. Type 1 gives 0, so group 72 is the edge
                        // type, which becomes d, and addEdge creates edge ++j of that type.
                        case "72":  if(((ety.BoundaryPaths[i].BoundaryType>>1) & 1) != 1)
									{
										// DXF edge type codes are 1 line, 2 circular arc, 3
										// elliptic arc and 4 spline; the cases below compare d
										// with EN_BoundaryEntity values.
										d = Convert.ToInt32(nextSeg);
										ety.BoundaryPaths[i].
										  addEdge(++j, d);
										// m and l restart for each edge, so a spline edge's
										// control points and knots fill from index 0.
										m = -1; l = -1;
									}
									else
									{
										ety.BoundaryPaths[i].NoOfEdges = 1;
										ety.BoundaryPaths[i].Initialize();
										ety.BoundaryPaths[i].Edges[0]  = new LORDERIAPolyLine();
										d = EN_BoundaryEntity.POLY;
										// j is advanced here too, but polyline data is always
										// reached through edge 0 of the path.
										j++;
									}
                        			handled = true;
                                    break;

                        // Point groups go to the boundary until seed points are being read. This
                        // test compares k before its increment and the group 20 test compares it
                        // after: with NoOfSeedPoints 2, the first 10 (k -1) and its 20 (k 0) fill
                        // seed 0, and the second 10 (k 0) and its 20 (k 1) fill seed 1. A count of
                        // 0 sends every point to the boundary.
                        case "10":  if(k >= ety.NoOfSeedPoints - 1 || ety.NoOfSeedPoints == 0)
                                    {
                                    	switch(d)
                                    	{
                                    		case EN_BoundaryEntity.LINE:
                                                    LORDERIALine line;
                                                    line = (LORDERIALine)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    line.StartPoint.X = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.ARC:
                                                    LORDERIAArc arc;
                                                    arc = (LORDERIAArc)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    arc.CenterPoint.X = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.ELLIPSE:
                                                    LORDERIAEllipse ellp;
                                                    ellp = (LORDERIAEllipse)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    ellp.CenterPoint.X =Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.SPLINE:
                                                    LORDERIASpline sp;
                                                    sp  = (LORDERIASpline)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    // Each group 10 on a spline edge adds a control
                                                    // point at the next index m; its Y and weight follow
                                                    // in 20 and 42.
                                                    sp.AddControlPoint(++m);
                                                    sp.ControlPoints[m].X = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.POLY:
                                                    LORDERIAPolyLine pl;
                                                    pl  = (LORDERIAPolyLine)
                                                    ety.BoundaryPaths[i].getEdgeAt(0);
                                                    // Each group 10 on a polyline path appends a new
                                                    // vertex and advances p, so the following 20 and 42
                                                    // reach it through pl[p].
                                                    LORDERIAVertex vert = new LORDERIAVertex();
                                                    vert.Vertex.X = Convert.ToDouble(nextSeg);
                                                    pl.AddVertex(ref vert);
                                                    ++p;
                                                     break;
                                         }
                                    }
                                    else
                                    {
                                    	ety.SeedPoints[++k]   = new LORDERIAPointEx();
                                    	ety.SeedPoints[k].X   = Convert.ToDouble(nextSeg);
                                    }
						            handled = true;						
                                    break;

                        // The threshold here is k itself, not k - 1, because the matching group 10
                        // has already advanced k for the current seed point.
                        case "20":  if(k >= ety.NoOfSeedPoints || ety.NoOfSeedPoints == 0)
                                    {
                                    	switch(d)
                                    	{
                                    		case EN_BoundaryEntity.LINE:
                                                    LORDERIALine line;
                                                    line = (LORDERIALine)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    line.StartPoint.Y = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.ARC:
                                                    LORDERIAArc arc;
                                                    arc = (LORDERIAArc)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    arc.CenterPoint.Y = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.ELLIPSE:
                                                    LORDERIAEllipse ellp;
                                                    ellp = (LORDERIAEllipse)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    ellp.CenterPoint.Y = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.SPLINE:
                                                    LORDERIASpline sp;
                                                    sp  = (LORDERIASpline)
                                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                                    sp.ControlPoints[m].Y = Convert.ToDouble(nextSeg);
                                                     break;

                                    		case EN_BoundaryEntity.POLY:
                                                    LORDERIAPolyLine pl;
                                                    pl  = (LORDERIAPolyLine)
                                                    ety.BoundaryPaths[i].getEdgeAt(0);
                                                    LORDERIAVertex vert = pl[p];
                                                    vert.Vertex.Y = Convert.ToDouble(nextSeg);
                                                     break;
                                         }
                                    }
                                    else
                                    {
                                    	ety.SeedPoints[k].Y = Convert.ToDouble(nextSeg);
                                    }
                        			handled = true;
                                    break;

                        // Group 42 is the control point weight on a spline edge and the vertex
                        // bulge on a polyline path; for other edge types it is consumed and
                        // ignored.
                        case "42":  if(d == EN_BoundaryEntity.SPLINE)
                                      {
                                        dblTemp = Convert.ToDouble(nextSeg);
                                        LORDERIASpline sp;
                                        sp  = (LORDERIASpline)
                                        ety.BoundaryPaths[i].getEdgeAt(j);
                                        sp.ControlPoints[m].W = dblTemp;
                                      }
                                    else if(d == EN_BoundaryEntity.POLY)
                                      {
                                        dblTemp = Convert.ToDouble(nextSeg);
                                        LORDERIAPolyLine pl;
                                        pl  = (LORDERIAPolyLine)
                                         ety.BoundaryPaths[i].getEdgeAt(0);
                                        LORDERIAVertex vert = pl[p];
                                        vert.Vertex.Buldge = dblTemp;
                                      }
                        			handled = true;
                                    break;
      
                        // Groups 11 and 21 are the end point of a line edge or the major-axis end
                        // point of an ellipse edge, stored as read; for other edge types they are
                        // ignored.
                        case "11":  if(d == EN_BoundaryEntity.LINE)
                                      {
                                        LORDERIALine line;
                                        line = (LORDERIALine)
                                        ety.BoundaryPaths[i].getEdgeAt(j);
                                        line.EndPoint.X = Convert.ToDouble(nextSeg);
                                      }
                                    else if(d == EN_BoundaryEntity.ELLIPSE)
                                      {
                                        LORDERIAEllipse ellp;
                                        ellp = (LORDERIAEllipse)
                                        ety.BoundaryPaths[i].getEdgeAt(j);
                                        ellp.EndMajorPoint.X = Convert.ToDouble(nextSeg);
                                      }
                        			handled = true;
                                    break;

                        case "21":  if(d == EN_BoundaryEntity.LINE)
                                      {
                                        LORDERIALine line;
                                        line = (LORDERIALine)
                                        ety.BoundaryPaths[i].getEdgeAt(j);
                                        line.EndPoint.Y = Convert.ToDouble(nextSeg);
                                      }
                                    else if(d == EN_BoundaryEntity.ELLIPSE)
                                      {
                                        LORDERIAEllipse ellp;
                                        ellp = (LORDERIAEllipse)
                                        ety.BoundaryPaths[i].getEdgeAt(j);
                                        ellp.EndMajorPoint.Y = Convert.ToDouble(nextSeg);
                                      }
                        			handled = true;
                                    break;

                        // Groups 94, 95, 96 and 74 treat edge j as a spline without looking at d;
                        // in the record they appear only inside spline edges.
                        case "94":  LORDERIASpline sp5;
                                    sp5 = (LORDERIASpline)
                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                    sp5.Degree = Convert.ToInt32(nextSeg);
                        			handled = true;
                                    break;

                        // Group 73 depends on the edge type: the counter-clockwise flag of an arc
                        // or ellipse edge, the rational flag of a spline edge, or the closed flag
                        // of a polyline path.
                        case "73":  switch (d)
									{
										case EN_BoundaryEntity.ARC:
													LORDERIAArc arc;
													arc = (LORDERIAArc)
													ety.BoundaryPaths[i].getEdgeAt(j);
													// A clockwise arc (flag other than '1') is mirrored
													// so it can be drawn counter-clockwise: start 30°
													// (pi/6) and end 90° (pi/2) become start 2pi - pi/2
													// = 270° and end 2pi - pi/6 = 330°. This needs 50
													// and 51 to have been read first, which DXF does.
													if(nextSeg != "1")
													{
														double temp = 2*Math.PI-
														          arc.StartParam;
														arc.StartParam = 2*Math.PI -
														              arc.EndParam;
														arc.EndParam   = temp;
													}
													break;

										case EN_BoundaryEntity.ELLIPSE:
													LORDERIAEllipse ellp;
													ellp = (LORDERIAEllipse)
													ety.BoundaryPaths[i].getEdgeAt(j);
									  				// For a clockwise ellipse edge both parameters are
									  				// negated and swapped: start 0.5 and end 1.2 become
									  				// start -1.2 and end -0.5.
									  				if(Convert.ToInt32(nextSeg) != 1)
													{
														double st = ellp.StartParam,
															   ed = ellp.EndParam;
														ellp.StartParam = -ed;
														ellp.EndParam   = -st;
													}
													break;

										case EN_BoundaryEntity.SPLINE:
													LORDERIASpline sp1;
													sp1 = (LORDERIASpline)
													ety.BoundaryPaths[i].getEdgeAt(j);
													// Spline flags are built by adding bits: the
													// rational flag (73) adds 4 and the periodic flag
													// (74) adds 2, so 73 = 1 and 74 = 1 raise Flag by 6.
													sp1.Flag += (Convert.ToInt32(nextSeg))*4;
													break;
										case EN_BoundaryEntity.POLY:
													LORDERIAPolyLine pl;
													pl  = (LORDERIAPolyLine)
													ety.BoundaryPaths[i].getEdgeAt(0);
													// For a polyline path, group 73 is the closed flag
													// and is stored whole.
													pl.Flag = Convert.ToInt32(nextSeg);
													break;
									}
                                    handled = true;
                                    break;

                        case "74":  LORDERIASpline sp2;
                                    sp2 = (LORDERIASpline)
                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                    sp2.Flag += (Convert.ToInt32(nextSeg))*2;
                        			handled = true;
                                    break;

                        case "95":  LORDERIASpline sp3;
                                    sp3 = (LORDERIASpline)
                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                    // Sizes the knot array of the current spline edge; the group
                                    // 40 values after it fill the array through l.
                                    sp3.NoOfKnots = Convert.ToInt32(nextSeg);
                                    sp3.Knots=new double[sp3.NoOfKnots];
                        			handled = true;
                                    break;

                        case "96":  LORDERIASpline sp4;
                                    sp4 = (LORDERIASpline)
                                    ety.BoundaryPaths[i].getEdgeAt(j);
                                    sp4.NoOfControlPoints = Convert.ToInt32(nextSeg);
                            		// Sizes the control point array; group 10 then fills it
                            		// through m.
                            		sp4.ControlPoints = new LORDERIAPointEx[sp4.NoOfControlPoints];
                        			handled = true;
                                    break;

                        // Group 40 is the radius of an arc edge, the minor-to-major ratio of an
                        // ellipse edge, or the next knot of a spline edge; on a polyline path it
                        // is ignored.
                        case "40":  switch (d)
									{
										case EN_BoundaryEntity.ARC:
													LORDERIAArc arc;
													arc = (LORDERIAArc)
													ety.BoundaryPaths[i].getEdgeAt(j);
													arc.Radius = Convert.ToDouble(nextSeg);
													break;

										case EN_BoundaryEntity.ELLIPSE:
													LORDERIAEllipse ellp;
													ellp = (LORDERIAEllipse)
													ety.BoundaryPaths[i].getEdgeAt(j);
													ellp.RatioMinorMajor
													=Convert.ToDouble(nextSeg);
													break;

										case EN_BoundaryEntity.SPLINE:
													LORDERIASpline sp6;
													sp6 = (LORDERIASpline)
													ety.BoundaryPaths[i].getEdgeAt(j);
													sp6.AddKnot(++l, Convert.ToDouble
																         (nextSeg));
													break;
									}
                        			handled = true;
                                    break;

                        case "50":  switch (d)
									{
										case EN_BoundaryEntity.ARC:
													LORDERIAArc arc;
													arc = (LORDERIAArc)
													ety.BoundaryPaths[i].getEdgeAt(j);
						          					// Arc edge angles come in degrees and are stored in
						          					// radians: 45 gives pi/4 ≈ 0.7854.
						          					arc.StartParam =
						          					  (Convert.ToDouble(nextSeg))
						          					  *Math.PI/180.0;
													break;

										case EN_BoundaryEntity.ELLIPSE:
													LORDERIAEllipse ellp;
													ellp = (LORDERIAEllipse)
													ety.BoundaryPaths[i].getEdgeAt(j);
													// For an ellipse edge, the angle θ in degrees
													// becomes the ellipse parameter t with tan t =
													// (a/b)·tan θ, where a is the length of the
													// major-axis vector from 11/21 and b = a × ratio.
													// Example: a 2, ratio 0.5 (b 1), θ 45°:
													// atan2(2·0.7071, 1·0.7071) = atan(2) ≈ 1.1071.
													// Groups 11, 21 and 40 must precede 50.
													double param = (Convert.ToDouble(nextSeg))
																	 *Math.PI/180.0;
													double dist  = Math.Sqrt(
																   Math.Pow(ellp.EndMajorPoint.X,2) +
																   Math.Pow(ellp.EndMajorPoint.Y,2));
													double minDist=dist*ellp.RatioMinorMajor;
													ellp.StartParam = Math.Atan2(
																	   dist* Math.Sin(param),
																	   minDist*Math.Cos(param));
													break;
									}						          					  
                        			handled = true;
                                    break;

						case "51":  switch (d)
									{
										case EN_BoundaryEntity.ARC:
													LORDERIAArc arc;
													arc = (LORDERIAArc)
													ety.BoundaryPaths[i].getEdgeAt(j);
													arc.EndParam =
													  (Convert.ToDouble(nextSeg))
													  *Math.PI/180.0;
													break;

										case EN_BoundaryEntity.ELLIPSE:
													LORDERIAEllipse ellp;
													ellp = (LORDERIAEllipse)
													ety.BoundaryPaths[i].getEdgeAt(j);
													double param = (Convert.ToDouble(nextSeg))
															 	   	 *Math.PI/180.0;

													double dist  = Math.Sqrt(
																      Math.Pow(ellp.EndMajorPoint.X,2) +
																      Math.Pow(ellp.EndMajorPoint.Y,2));
													double minDist=dist*ellp.RatioMinorMajor;
													// Same conversion for the end angle: θ 90° gives
													// atan2(a, b·cos 90°) ≈ pi/2 for any positive a and
													// b.
													ellp.EndParam = Math.Atan2(
																	   dist* Math.Sin(param),
																	   minDist*Math.Cos(param));
													break;
									}
                        			handled = true;
                                    break;

                        // Hatch style, pattern type, angle, spacing and double flag are stored as
                        // read; the pattern angle stays in degrees.
                        case "75":  ety.HatchStyle = Convert.ToInt32(nextSeg);
                        			handled = true;
                                    break;

		                case "76":  ety.PatternType = Convert.ToInt32(nextSeg);
                        			handled = true;
                                    break;

                        case "52":  ety.PatternAngle = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "41":  ety.PatternSpacing = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "77":  ety.PatternDouble = (nextSeg == "1");
                        			handled = true;
                                    break;

                        // Allocates the pattern definition lines and resets n; each group 53 then
                        // opens the next line.
                        case "78":  ety.NoOfpatternDefLines = Convert.ToInt32(nextSeg);
						            handled = true;
                                    ety.PatternLines = new LORDERIAHatchPatternLine[
                                                       ety.NoOfpatternDefLines];
                                    n = -1;
                                    break;

                        // Group 53 starts a pattern line; the 43 to 46 and 79 groups that follow
                        // fill that line.
                        case "53":  ety.PatternLines[++n] = new LORDERIAHatchPatternLine();
                                    ety.PatternLines[n].Angle = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "43":  ety.PatternLines[n].BaseX = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "44":  ety.PatternLines[n].BaseY = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "45":  ety.PatternLines[n].OffsetX = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "46":  ety.PatternLines[n].OffsetY = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        // Allocates the dashes of the current pattern line and resets o, so the 49
                        // groups fill it from 0.
                        case "79":  ety.PatternLines[n].NoOfDashes = Convert.ToInt32(nextSeg);
                                    ety.PatternLines[n].Dashes = new double[
                        						 Convert.ToInt32 (nextSeg)];
                                    o = -1;
                        			handled = true;
                                    break;

                        // ++o runs before the store, so dashes fill from index 0.
                        case "49":  ety.PatternLines[n].Dashes[++o] = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

		                // Allocating the seed array here is what moves the 10/20 handling above
		                // from boundary points to seed points.
		                case "98":  ety.NoOfSeedPoints = Convert.ToInt32(nextSeg);
                                    ety.SeedPoints = new LORDERIAPointEx[ety.NoOfSeedPoints];
                        			handled = true;
                                    break;

                        case "210": ety.ExtrusionX = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY = Convert.ToDouble(nextSeg);
                                    handled = true;
                        			break;

                        case "230": ety.ExtrusionZ = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;
                    }

                    // Groups with no case, such as the Z of the elevation point, go to the shared
                    // handler, which ignores those it does not know.
                    if(handled == false)   ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityHatch() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIASolid object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntitySolid(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads SOLID: four 3D corners and the extrusion vector; corners absent from the
                // record keep the values the new entity starts with.
                LORDERIASolid ety = (LORDERIASolid)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.FirstCorner.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.FirstCorner.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "30":  ety.FirstCorner.Z   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.SecondCorner.X  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.SecondCorner.Y  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "31":  ety.SecondCorner.Z  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "12":  ety.ThirdCorner.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "22":  ety.ThirdCorner.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "32":  ety.ThirdCorner.Z   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "13":  ety.FourthCorner.X  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "23":  ety.FourthCorner.Y  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "33":  ety.FourthCorner.Z  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false) ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntitySolid() : " + ex.Message);
            }
        }
        
        /// <summary>
        /// Read LORDERIA3DFace object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntity3DFace(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads 3DFACE: four 3D corners and the invisible-edge flag.
                LORDERIA3DFace ety   = (LORDERIA3DFace)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.FirstCorner.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.FirstCorner.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "30":  ety.FirstCorner.Z   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.SecondCorner.X  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.SecondCorner.Y  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                                    
                        case "31":  ety.SecondCorner.Z  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "12":  ety.ThirdCorner.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "22":  ety.ThirdCorner.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "32":  ety.ThirdCorner.Z   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "13":  ety.FourthCorner.X  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "23":  ety.FourthCorner.Y  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "33":  ety.FourthCorner.Z  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // The invisible-edge flag is kept whole; in DXF the bits 1, 2, 4 and 8
                        // hide the first to fourth edge.
                        case "70":  ety.InvisibleEdgeFlag= Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntity3DFace() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAAttdef object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityAttdef(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads ATTDEF: the attribute's default text, tag and prompt together with its
                // placement and text properties.
                LORDERIAAttdef ety   = (LORDERIAAttdef)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.FirstPoint.X            = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.FirstPoint.Y            = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "40":  ety.TextHeight              = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "1":   ety.Text                    = nextSeg;
                                    handled = true;
                                    break;

                        // Rotation and oblique angles are stored in degrees as read.
                        case "50":  ety.TextRotationAngle       = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "41":  ety.XScaleFactor            = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "51":  ety.ObliqueAngle            = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // A style name whose first dot is not after its first character gets
                        // '.ttf' appended, so 'Standard' becomes 'Standard.ttf' while 'romans.shx'
                        // is kept.
                        case "7":   if(nextSeg.ToLower().IndexOf(".") <= 0)
                                        nextSeg                 += ".ttf";
                                    ety.Style                   = nextSeg;
                                    handled = true;
                                    break;

                        case "71":  ety.TextFlag                = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "72":  ety.HorizontalJustification = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.SecondPoint.X           = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.SecondPoint.Y           = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "3":   ety.Prompt                  = nextSeg;
                                    handled = true;
                                    break;

                        case "2":   ety.Tag                     = nextSeg;
                                    handled = true;
                                    break;

                        case "70":  ety.AttributeFlag           = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "74":  ety.VerticalJustification   = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX              = Convert.ToDouble(nextSeg);
                                    handled = true;
                        			break;

                        case "220": ety.ExtrusionY              = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ              = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntity3DFace() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAAttrib object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityAttrib(ref LORDERIAEntity entity)
        {
            try
            {
                // Reads ATTRIB with the same group layout as ATTDEF; here group 1 holds the
                // attribute's value.
                LORDERIAAttrib ety   = (LORDERIAAttrib)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.FirstPoint.X    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.FirstPoint.Y    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "40":  ety.TextHeight      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "1":   ety.Text            = nextSeg;
                                    handled = true;
                                    break;

                        case "50":  ety.TextRotationAngle= Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "41":  ety.XScaleFactor    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "51":  ety.ObliqueAngle    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Same '.ttf' rule as ATTDEF: 'Standard' becomes 'Standard.ttf'.
                        case "7":   if(nextSeg.ToLower().IndexOf(".") <= 0)
                                        nextSeg             += ".ttf";
                                    ety.Style           = nextSeg;
                                    handled = true;
                                    break;

                        case "71":  ety.TextFlag        = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "72":  ety.HorizontalJustification = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.SecondPoint.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.SecondPoint.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "3":   ety.Prompt          = nextSeg;
                                    handled = true;
                                    break;

                        case "2":   ety.Tag             = nextSeg;
                                    handled = true;
                                    break;

                        case "70":  ety.AttributeFlag   = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "74":  ety.VerticalJustification = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntity3DFace() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIAShape object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityShape(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads SHAPE: insertion point, size, shape name, rotation, width factor, oblique
                // angle and extrusion, stored as read.
                LORDERIAShape ety    = (LORDERIAShape)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.PointLoc.X      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.PointLoc.Y      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "40":  ety.Size            = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "2":   ety.ShapeName       = nextSeg;
                                    handled = true;
                                    break;

                        case "50":  ety.Angle           = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "41":  ety.XScaleFactor    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "51":  ety.ObliqueAngle    = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntity3DFace() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read ETLOLEFrame object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityOLEFrame(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads OLEFRAME: only the version number and the data length are kept; the binary
                // data chunks have no case and are passed to the shared handler, which ignores
                // them.
                ETLOLEFrame ety = (ETLOLEFrame)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "70":  ety.OLEVersionNumber = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "90":  ety.Length          = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntitySolid() : " + ex.Message);
            }
        }

		/// <summary>
        /// Read ETLOLE2Frame object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityOLE2Frame(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads OLE2FRAME: version, object type, the two corners of its frame and the data
                // length; the binary chunks are read and ignored.
                ETLOLE2Frame ety= (ETLOLE2Frame)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "70":  ety.OLEVersionNumber = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "3":   ety.ObjectType      = nextSeg;
                                    handled = true;
                                    break;

                        case "10":  ety.PointUpLeft.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.PointUpLeft.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.PointLowerRight.X=Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.PointLowerRight.Y = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "90":  ety.Length          = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntitySolid() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read ETLMText object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityMText(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads MTEXT. The text is rebuilt from its chunks, and the direction comes from
                // either a vector or an angle.
                ETLMText ety    = (ETLMText)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "10":  ety.InsertPoint.X   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.InsertPoint.Y   = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "40":  ety.TextHeight      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "41":  ety.RectWidth       = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "71":  ety.Attachment      = Convert.ToInt32(nextSeg);
                        			handled = true;
                                    break;

                        case "72":  ety.DrawDirection   = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        // Long MTEXT strings arrive in pieces: zero or more group 3 chunks
                        // followed by one group 1; appending both in record order rebuilds the
                        // whole text, and string concatenation treats a null start as empty.
                        case "1":   ety.TextString     += nextSeg;
                                    handled = true;
                                    break;

                        case "3":   ety.TextString     += nextSeg;
                                    handled = true;
                                    break;

                        // The style name is stored as read, without the '.ttf' rule that ATTDEF
                        // and ATTRIB apply.
                        case "7":   ety.TextStyle       = nextSeg;
                        			handled = true;
                                    break;

                        case "11":  ety.DirectionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.DirectionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "42":  ety.HorzWidthTotal  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "43":  ety.MtextHeight     = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        // Group 50 is a rotation in radians and is turned into a unit direction:
                        // 1.5708 gives (0, 1) up to rounding. Whichever of 11/21 or 50 comes later
                        // in the record wins.
                        case "50":  ety.DirectionX      = Math.Cos(Convert.ToDouble(nextSeg));
                                    ety.DirectionY      = Math.Sin(Convert.ToDouble(nextSeg));
                                    handled = true;
                                    break;

                        case "73":  ety.SpacingStyle    = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "44":  ety.SpacingFac      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityMText() : " + ex.Message);
            }
        }

        

        /// <summary>
        /// Read LORDERIAText object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityText(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads TEXT. Values are read untrimmed so the string in group 1 keeps its spaces;
                // every other value is trimmed before use.
                LORDERIAText ety     = (LORDERIAText)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXFWithoutTrim();
                    switch (lineSeg)
                    {
                        case "39":  ety.Thickness           = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "10":  ety.FirstAllignPt.X     = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "20":  ety.FirstAllignPt.Y     = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "40":  ety.TextHeight          = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        // The string keeps its spaces and has its %% codes replaced: '%%c25 ' is
                        // stored as 'Ø25 ', trailing space included.
                        case "1":   ety.TextString          = ParseTextString(nextSeg);
                                    handled = true;
                                    break;

                        case "50":  ety.RotAngle            = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "41":  ety.XWidthFac           = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "51":  ety.ObliqAngle          = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "7":   ety.TextStyle           = nextSeg.Trim();
                        			handled = true;
                                    break;

                        case "71":  ety.TextGenerationFlag  = Convert.ToInt32(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "72":  ety.HorzTextJust        = Convert.ToInt32(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "11":  ety.SecndAllignPt.X     = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "21":  ety.SecndAllignPt.Y     = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "73":  ety.VertTextJust        = Convert.ToInt32(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX          = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY          = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ          = Convert.ToDouble(nextSeg.Trim());
                                    handled = true;
                                    break;
                    }

                    // Shared groups are passed trimmed, so the layer name still matches the layer
                    // list when the line carries padding.
                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg.Trim(), ref entity );
                }
                // FIT text is sized only after all groups are read, because AdjustFitJustification
                // needs the style, height, string and both alignment points; it replaces the group
                // 41 width factor.
                if(ety.HorzTextJust == EN_TextAlignment.FIT)
            	    AdjustFitJustification(ety);
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityText() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIADimension object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityDimension(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads DIMENSION definition points, text and style. In DXF the dimension's drawn
                // geometry lives in the block named by group 2, which is only stored by name here.
                LORDERIADimension ety     = (LORDERIADimension)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "2":   ety.BlockRef        = nextSeg;
                                    handled = true;
                                    break;

                        case "10":  ety.DefPoint0.X     = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.DefPoint0.Y     = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "11":  ety.TextMidPoint.X  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.TextMidPoint.Y  = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "70":  ety.DimType         = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "71":  ety.Attachment      = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "72":  ety.SpacingStl      = Convert.ToInt32(nextSeg);
                                    handled = true;
                                    break;

                        case "41":  ety.SpacingFac      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "42":  ety.ActualMeasurement= Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "1":   ety.DimText         = nextSeg;
                                    handled = true;
                                    break;

                        // Angles are stored in degrees as read.
                        case "53":  ety.TxtRotAng       = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "51":  ety.HorzDir         = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "3":   ety.DimStyle        = Convert.ToString(nextSeg);
                                    handled = true;
                                    break;

                        case "12":  ety.InsertPoint.X   = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "22":  ety.InsertPoint.Y   = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "13":  ety.DefPoint3.X     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "23":  ety.DefPoint3.Y     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "14":  ety.DefPoint4.X     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "24":  ety.DefPoint4.Y     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "50":  ety.DimRotAng       = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "52":  ety.DimObqAng       = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "15":  ety.DefPoint5.X     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "25":  ety.DefPoint5.Y     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "40":  ety.LeaderLength    = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "16":  ety.DefPoint6.X     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "26":  ety.DefPoint6.Y     = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                        			handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityDimension() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIATolerance object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntityTolerance(ref LORDERIAEntity entity )
        {
            try
            {
                // Reads TOLERANCE: dimension style, insertion point, the tolerance text and its
                // direction vector.
                LORDERIATolerance ety= (LORDERIATolerance)entity;
                string lineSeg  = "";

                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    bool handled    = false;
                    string nextSeg  = ReadLineFromDXF();
                    switch (lineSeg)
                    {
                        case "3":   ety.DimStyle        = nextSeg;
                                    handled = true;
                                    break;

                        case "10":  ety.InsertPt.X      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "20":  ety.InsertPt.Y      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "1":   ety.TextStr         = nextSeg;
                                    handled = true;
                                    break;

                        case "11":  ety.DirectionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "21":  ety.DirectionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "210": ety.ExtrusionX      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "220": ety.ExtrusionY      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;

                        case "230": ety.ExtrusionZ      = Convert.ToDouble(nextSeg);
                                    handled = true;
                                    break;
                    }

                    if(handled == false)  ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntityTolerance() : " + ex.Message);
            }
        }

        /// <summary>
        /// Read LORDERIASeqEnd object from DXF file.
        /// </summary>
        /// <param name="entity">dxf entity collection</param>
        protected void ReadEntitySeqEnd(ref LORDERIAEntity entity)
        {
            try
            {
                // SEQEND carries only shared groups; all of them go to ReadCommonEntityData, so
                // its layer can still raise frozenEntity for the polyline it closes.
                string lineSeg;
                //Read Untill Inner End
                while ((lineSeg = ReadLineFromDXF()) != "0" && lineSeg != null)
                {
                    string nextSeg = ReadLineFromDXF();
                    ReadCommonEntityData(lineSeg, nextSeg, ref entity );
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DXFReader.ReadEntitySeqEnd() : " + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Read each Entity
        /// </summary>
        /// <param name="entityType">Entity type.</param>
        /// <returns>Entity collection</returns>
        protected LORDERIAEntity ReadEntity(string entityType)
        {
            // Creates the entity matching the record type through iEtyCreate, fills it with that
            // type's reader and returns it. Every reader stops on the group 0 that begins the next
            // record, so the caller's next read is the following type line. Record types with no
            // reader of their own become UNKNOWN, so their pairs are still consumed.
            LORDERIAEntity entity = null;
            switch (entityType)
            {
                case "ARC":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.ARC);
                    ReadEntityArc(ref entity);
                    return entity;
                case "CIRCLE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.CIRCLE);
                    ReadEntityCircle(ref entity);
                    return entity;
                case "ELLIPSE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
                    ReadEntityEllipse(ref entity);
                    return entity;
                case "INSERT":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.INSERT);
                    ReadEntityInsert(ref entity);
                    return entity;
                case "LINE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.LINE);
                    ReadEntityLine(ref entity);
                    return entity;
                case "POINT":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.POINT);
                    ReadEntityPoint(ref entity);
                    return entity;
                case "LWPOLYLINE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.LWPOLYLINE);
                    ReadEntityLWPolyLine(ref entity);
                    return entity;
                case "POLYLINE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
                    ReadEntityPolyLine(ref entity);
                    // POLYLINE is the one type whose data spans several records: the header is
                    // read first, then FillPolyLine consumes the VERTEX records and the SEQEND.
                    FillPolyLine(ref entity);
                    return entity;
                case "VERTEX":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.VERTEX);
                    ReadEntityVertex(ref entity);
                    return entity;
                case "MLINE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.MLINE);
                    ReadEntityMLine(ref entity);
                    return entity;
                case "RAY":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.RAY);
                    ReadEntityRay(ref entity);
                    return entity;
                case "XLINE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.XLINE);
                    ReadEntityXLine(ref entity);
                    return entity;
                case "SPLINE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.SPLINE);
                    ReadEntitySpline(ref entity);
                    return entity;
                case "HATCH":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.HATCH);
                    ReadEntityHatch(ref entity);
                    return entity;
                case "SOLID":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.SOLID);
                    ReadEntitySolid(ref entity);
                    return entity;
                case "3DFACE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType._3DFACE);
                    ReadEntity3DFace(ref entity);
                    return entity;
                case "OLEFRAME":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.OLEFRAME);
                    ReadEntityOLEFrame(ref entity);
                    return entity;
                case "OLE2FRAME":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.OLE2FRAME);
                    ReadEntityOLE2Frame(ref entity);
                    return entity;
                case "ATTDEF":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.ATTDEF);
                    ReadEntityAttdef(ref entity);
                    return entity;
                case "ATTRIB":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.ATTRIB);
                    ReadEntityAttrib(ref entity);
                    return entity;
                case "SHAPE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.SHAPE);
                    ReadEntityShape(ref entity);
                    return entity;
                case "TRACE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.TRACE);
                    ReadEntityTrace(ref entity);
                    return entity;
                case "IMAGEEX":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.IMAGEEX);
                    ReadEntityImage(ref entity);
                    return entity;
                case "WIPEOUT":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.WIPEOUT);
                    // WIPEOUT shares the IMAGEEX group layout, so the same reader fills it.
                    ReadEntityImage(ref entity);
                    return entity;
                case "VIEWPORT":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.VIEWPORT);
                    ReadEntityViewPort(ref entity);
                    return entity;
                case "MTEXT":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.MTEXT);
                    ReadEntityMText(ref entity);
                    return entity;
                case "TEXT":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.TEXT);
                    ReadEntityText(ref entity);
                    return entity;
                case "DIMENSION":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.DIMENSION);
                    ReadEntityDimension(ref entity);
                    return entity;
                case "TOLERANCE":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.TOLERANCE);
                    ReadEntityTolerance(ref entity);
                    return entity;
                case "SEQEND":
                    entity = iEtyCreate.CreateEntity(EN_EntityType.SEQEND);
                    ReadEntitySeqEnd(ref entity);
                    return entity;
                // A null type line at end of stream also lands here; C# sends a null string to
                // default, and ReadEntityUnknown then reads null at once and stops.
                default:
                    entity = iEtyCreate.CreateEntity(EN_EntityType.UNKNOWN);
                    ReadEntityUnknown(ref entity);
                    return entity;
            }
        }
        
        /// <summary>
        /// Gets Hatch Patterns.
        /// </summary>
        /// <returns>Available Patterns list.</returns>
        private ArrayList GetHatchExPatternList()
        {
            // Builds the pattern list once per reader and caches it in patList; later calls return
            // the cached list even if the header has changed. Width and height are the spans of
            // the header extents: ExtMin (0, 0) and ExtMax (200, 100) give 200 and 100. A null
            // result is replaced by an empty list, so callers always get a list.
            if (patList == null)
            {
				double ewidth = (this.iDocAccess.GetHeader().ExtMax.X - this.iDocAccess.GetHeader().ExtMin.X);
			    double eheight = (this.iDocAccess.GetHeader().ExtMax.Y - this.iDocAccess.GetHeader().ExtMin.Y);
                patList = HatchUtil.GetHatchEXPatternList(ewidth, eheight, iDocAccess.GetHeader().Units);
                if (patList == null)
                    patList = new ArrayList();
            }
            return patList;
        }

        /// <summary>
        /// Reads Line from the file.
        /// </summary>
        /// <returns>read data.</returns>
        private string ReadLineFromDXF()
        {
            // Every reader moves through the file only through this method or its untrimmed twin,
            // so the position of the shared fileStreamReader is the only state passed between
            // them. Trimming lets group codes written with padding, such as '  0', compare equal
            // to '0'. A null at end of stream is passed through for the loop tests.
            string line = "";
            try
            {
                line = fileStreamReader.ReadLine();
                if(line != null)
                	line = line.Trim();
            }
            catch (Exception ex)
            {
                Console.WriteLine("DXFReader.ReadLineFromDXF() : " + ex.Message);
            }
            return line;
        }

        /// <summary>
        /// Reads Line from the file.
        /// </summary>
        /// <returns>read data.</returns>
        private string ReadLineFromDXFWithoutTrim()
        {
            // Same read without trimming, used only for TEXT values so the string keeps its
            // spaces; callers trim numeric values themselves.
            string line = "";
            try
            {
                line = fileStreamReader.ReadLine();
            }
            catch (Exception ex)
            {
                Console.WriteLine("DXFReader.ReadLineFromDXF() : " + ex.Message);
            }
            return line;
        }
        
        /// <summary>
        /// Called When read is complete
        /// </summary>
        private void ReadComplete()
        {
            // The reader is closed first; everything after works only on the document.
            if(fileStreamReader != null)
            {
            	fileStreamReader.Close();
            }
        	LORDERIAHeader header  = iEtyCreate.GetHeader();
		    LORDERIAPointEx minPoint=new LORDERIAPointEx(), maxPoint = new LORDERIAPointEx();
		    // Extents are computed over the entities held in the layers' EntityList collections,
		    // gathered into one list.
		    ArrayList layerList     = iDocAccess.GetObjectList(EN_ListType.LAYER);
		    ArrayList allList       = new ArrayList();
		    foreach(LORDERIALayer lr in layerList)
		    {
		    	if(lr.EntityList.Count > 0)
      				allList.AddRange(lr.EntityList);
      		}
		    // FindExtents fills minPoint and maxPoint; when it reports success they replace the
		    // $EXTMIN/$EXTMAX values read from the header, otherwise the header keeps those.
		    bool value = LORDERIAUtility.FindExtents(allList, minPoint, maxPoint);
		    if(value)
		    {
		      header.ExtMax = maxPoint;
      		  header.ExtMin = minPoint;
      		}
            // iEtyCreate is notified last, after the extents are final.
            iEtyCreate.ReadComplete();
        }
        
        /// <summary>
        /// Reads dxf file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>true on success.</returns>
        protected override bool ReadFile(string fileName)
        {
            bool retVal = false;
            // Reading needs iEtyCreate; without it nothing happens and false is returned.
            if (iEtyCreate != null)
            {
            	dxfFileName = fileName;
                // The document is cleared before the file name is checked, so even a call with an
                // empty name or a missing file clears it; reading goes ahead only when the clear
                // succeeded.
                bool cleared = iEtyCreate.ClearDocument();
                try
                {
                    if (fileName != "" && cleared)
                    {
						// A reader left from an earlier call is closed before the field is
						// replaced.
						if(fileStreamReader != null)
						{
				    		fileStreamReader.Close();
						}
		                if (File.Exists(fileName))
		                {
                            // Encoding.Default decodes the file with the platform's default
                            // encoding, which decides how non-ASCII characters in text values come
                            // out.
                            fileStreamReader = new StreamReader(fileName, Encoding.Default);
                            LORDERIAHeader header = iEtyCreate.GetHeader ();
                            // The import file name is stored on the header before parsing starts.
                            header.ImportFileName = this.dxfFileName;
                            ReadDXFFile();
                            // true means the file was opened and ReadDXFFile returned; that method
                            // writes its own errors to the console instead of throwing.
                            retVal = true;
                		}
                		else
                		{
                        	retVal = false;
                		}
                    }                    
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DXFReader.Read(string fName) : " + ex.Message);
                    retVal = false;
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Reads dxf file.
        /// </summary>
        /// <param name="fileStream">FileStreamReader.</param>
        /// <returns>true on success.</returns>
        protected override bool ReadFile(StreamReader fileStream)
        {
            bool retVal = false;
			// Adopts a caller-supplied reader: the previous reader is closed first. Unlike the
			// file-name overload this one does not clear the document or set ImportFileName.
			if(fileStreamReader != null)
			{
	    		fileStreamReader.Close();
			}
            if (fileStream != null)
            {
                // From here the reader belongs to this class: ReadComplete closes it at the end of
                // the read, and a later ReadFile call closes it if it is still open, so the caller
                // must not use it afterwards.
                fileStreamReader = fileStream;
	            LORDERIAHeader header = iEtyCreate.GetHeader ();
                ReadDXFFile();
                retVal = true;
            }
            return retVal;
        }
        #endregion

        #endregion
    }
}
