/*
 * Reads SHX shape fonts in three layouts (normal, unicode and bigfont, told apart by the header
 * signature) into an SHXFont, then turns each shape's command bytes into FNT text lines or into
 * line and arc entities of an LORDERIAShape. ReadSHXFile or ConvertSHX opens the file and calls
 * one of the Process*font parsers, which fill font.shapelist. ConvertSHX then runs WriteFont,
 * while GetShape looks up one character afterwards. Both output paths run ProcessShape, which
 * walks the command bytes and dispatches to ProcessVector, Process8, Process10, Process11,
 * Process12 and WriteARC. These share the pen position, the draw and vertical flags, mulfac, the
 * scales and a push/pop stack through instance fields, and createFNT decides whether they write
 * text or add entities.
 */
using System;
using System.IO;
using System.Collections;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Text.Shx2Fnt
{
	/// <summary>
	/// Reads SHX fonts and converts their shapes to FNT text or to drawable shapes.
	/// </summary>
	public class Shx2FNTConverter
	{
		/// <summary>
		/// Opened by ReadSHXFile or ConvertSHX; the header checks and parsers seek it to absolute
		/// offsets, so each method leaves it wherever its last read ended.
		/// </summary>
		FileStream   reader;
		/// <summary>
		/// Target of FNT output; only ConvertSHX opens it and WriteFont closes it.
		/// </summary>
		StreamWriter writer;
		/// <summary>
		/// Four-slot position stack for commands 5 and 6; stkIndex counts the filled slots, a push
		/// beyond four is dropped and a pop from an empty stack does nothing.
		/// </summary>
		double[]     stackx  = new double[4];
		double[]     stacky  = new double[4];
		/// <summary>
		/// Multiplier applied to vectors, offsets and arc radii; commands 4 and 3 multiply and
		/// divide it by their operand byte, and WriteFont and GetShape reset it to 1 before each
		/// top-level shape.
		/// </summary>
		double mulfac        = 1;
		/// <summary>
		/// Set to 1/above by the normal and unicode parsers; GetShape multiplies it by size and
		/// width factor to get scaleX and scaleY.
		/// </summary>
		double fontInternalScale = 1; 

		/// <summary>
		/// Pen position in font units, before scaleX/scaleY; ProcessShape sets it to the shape
		/// origin and every movement or arc updates it.
		/// </summary>
		double curx, cury;
		/// <summary>
		/// Applied only when coordinates are emitted, as the final conversion from font units to
		/// output units.
		/// </summary>
		double scaleX = 1;
		double scaleY = 1;
		/// <summary>
		/// Scratch displacement shared by ProcessShape, ProcessVector and Process8.
		/// </summary>
		double nextx, nexty;
		/// <summary>
		/// Vertical extents of emitted entities in output units, widened by each line and arc in
		/// shape mode; they start at zero, so the reported height always spans y = 0.
		/// </summary>
		double miny,maxy;
		/// <summary>
		/// stkIndex is the stack depth and is shared by all shapes, nested or not; the other fields
		/// are scratch bytes reused by the parsers and the command interpreter.
		/// </summary>
		int	   stkIndex, nextbyte, next2byte, next3byte, next4byte, next5byte;

		/// <summary>
		/// True sends the interpreter's output to writer as FNT text, false adds entities to
		/// shapeEntityList; GetShape sets it to false and nothing sets it back.
		/// </summary>
		bool createFNT = true;
		/// <summary>
		/// draw chooses pen-down (draw) or pen-up (move); vertical is set by command 14 and makes
		/// the next command be consumed without effect, after which it clears.
		/// </summary>
		bool draw, vertical;

		/// <summary>
		/// List that lines and arcs are added to; GetShape points it at the new shape's own
		/// ShapeEntityList so entities land directly in the result.
		/// </summary>
		ArrayList shapeEntityList = new ArrayList();
		/// <summary>
		/// Chain of shapes currently being expanded through command 7, used to refuse a subshape
		/// that would recurse into one of them.
		/// </summary>
		ArrayList activeShapes = new ArrayList();
		/// <summary>
		/// Holds the last shape read by ProcessBigfont.
		/// </summary>
		public  SHXShapeInfo sh;
		/// <summary>
		/// Scratch entities; each is created fresh before being filled and added, so the field only
		/// holds the most recent one.
		/// </summary>
		private LORDERIALine ln;
		private LORDERIAEllipse arc;

		/// <summary>
		/// Read the shx font for processing 
		/// </summary>
		/// <param name="readpath"></param>
		/// <returns></returns>
		public bool ReadSHXFile(String readpath)
		{
			bool retVal = true;

			try
			{
				// Opens read-only and tries the three signatures in order; the first match parses
				// the whole font into the font field. If none matches, nothing is parsed and true
				// is still returned.
				reader = new FileStream(readpath, FileMode.Open, FileAccess.Read);

				if(IsNormalFont() == true)
					ProcessNormalfont();
				else if(IsUnicodeFont() == true)
					ProcessUnifont();
				else if(IsBigFont() == true)
					ProcessBigfont();
			}
			catch(Exception ex)
			{
				// Any exception from opening or parsing ends up here and is reported as false.
				System.Console.Write("Error reading the file !!! " + ex.Message + ex.StackTrace);
				retVal = false;
			}

			return retVal;
		}

        public bool ConvertSHX(String readpath, String writepath)
        {
            try
            {
                // Both streams are opened before parsing so a bad output path returns false early;
                // this overload opens the input with FileStream's default read-write access.
                reader = new FileStream(readpath, FileMode.Open);
                writer = new StreamWriter(writepath);
            }
            catch
            {
                System.Console.Write("Error reading the file !!!");
                return false;
            }

            if(IsNormalFont())
                ProcessNormalfont();
            else if(IsUnicodeFont())
                ProcessUnifont();
            else if(IsBigFont())
                ProcessBigfont();

            // font stays null on a fresh converter when no signature matched, and then nothing is
            // written and writer is not closed.
            if(font != null)
            {
                WriteFont(font);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The parsed font, shared by GetShape, WriteFont and the subshape lookup of command 7; it
        /// must be loaded before GetShape is called.
        /// </summary>
        SHXFont					font;	
		/// <summary>
		/// Converts the SHXShapeInfo of the wanted char to an LORDERIAShape.
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public LORDERIAShape GetShape(int ch, double size, double widthFactor)
		{			
			// Example: with above = 8, size 2.5 and widthFactor 0.8, fontInternalScale is 0.125,
			// so scaleX = 0.25 and scaleY = 0.3125.
			scaleX = fontInternalScale * size * widthFactor;
			scaleY = fontInternalScale * size; 

			// Switches the interpreter to shape mode for this and every later call on the
			// converter.
			createFNT = false;

			// Linear search by shape number; the first match wins.
			ArrayList shapeLst = font.shapelist;
			SHXShapeInfo shpInfo = null;
			for(int i = 0; i < shapeLst.Count; i++)
			{
				if(((SHXShapeInfo)shapeLst[i]).shapeNo == ch)
				{
					shpInfo = (SHXShapeInfo)shapeLst[i];
					break;
				}
			}

			//Use shape 63, '?' if we didnt find a shape for the given char
			if(shpInfo == null)
			{
				for(int i = 0; i < shapeLst.Count; i++)
				{
					if(((SHXShapeInfo)shapeLst[i]).shapeNo == 63)
					{
						shpInfo = (SHXShapeInfo)shapeLst[i];
						break;
					}
				}

				if(shpInfo == null)
				{
					return null;
				}
			}

			LORDERIAShape shape = new LORDERIAShape();
			// Aliasing the field to the shape's list lets the interpreter add entities without
			// knowing which shape it is building.
			shapeEntityList = shape.ShapeEntityList;
			mulfac = 1;
			// Starts at the origin with unit subshape scale; the pen is left at the shape's end in
			// font units, so BoundWidth is the final x advance converted by scaleX.
			ProcessShape(shpInfo, 0, 0, 1, 1);
			shape.BoundWidth = curx * scaleX;
			// miny and maxy are already in output units, so no scale is applied here.
			shape.BoundHeight = maxy - miny;
			// Resets the pen so the next call starts from the origin.
			curx = cury = 0;
			return shape;
		}

		#region PROCESS COMMAND FUNCTIONs
		
		/// <summary>
		/// Reads a unifont fom the file.
		/// </summary>
		/// <returns></returns>
		SHXFont ProcessUnifont()
		{
			font = new SHXFont();
			int		i;

			// Skips a fixed part of the header; the loop reads seven bytes and keeps only the
			// last, which becomes the first description character or the terminating zero.
			reader.Seek(25, SeekOrigin.Begin);
			
			i = 0;
			for(int j = 0; j < 7; j++)
			{
				i = reader.ReadByte();
			}

			while(i > 0)
			{
				font.description += Convert.ToChar(i);
				i = reader.ReadByte();
			}

			font.above = reader.ReadByte();
			font.below = reader.ReadByte();
			font.modes = reader.ReadByte();
			font.encoding = reader.ReadByte();
			font.type = reader.ReadByte();

			// Example: above = 16 gives fontInternalScale 0.0625, so a shape 16 units tall renders
			// at the requested size.
			fontInternalScale = 1d / font.above;

			// One byte between the header fields and the first shape record is skipped.
			reader.ReadByte();
			
			ReadShapesForUnifont(font);

			return font;
		}

		/// <summary>
		/// Reads a bigfont from the file.
		/// </summary>
		/// <returns></returns>
		SHXFont ProcessBigfont()  
		{
			font = new SHXFont();

			// The 2-byte little-endian count sits at a fixed offset; the seek then skips count * 4
			// + 2 bytes to reach the first 8-byte index entry read below.
			reader.Seek(29, SeekOrigin.Begin);
			
			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();

			// Example: bytes 44 and 1 give 44 + 1 * 256 = 300.
			int numberOfShapes =  nextbyte + next2byte * 256;
			
			reader.Seek(numberOfShapes * 4 + 2, SeekOrigin.Current);

			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();

			// Byte length of the description record, used below to choose between the two header
			// layouts.
			int fontLength = nextbyte  + next2byte * 256;

			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();
			next3byte = reader.ReadByte();
			//store location of inidex table
			long index = nextbyte + next2byte * 256 + next3byte * 256 * 256;
			//store the offset
			long fileOffset = reader.Position + 1;

			// index is a 3-byte little-endian file offset of the description record; fileOffset
			// already points one byte past this entry's third offset byte, at the next entry.
			reader.Seek(index, SeekOrigin.Begin);

			nextbyte = reader.ReadByte();
			while(nextbyte > 0)
			{
				font.description += Convert.ToChar(nextbyte);
				nextbyte = reader.ReadByte();
			}

			//Extended bigfont - Must find and add 2 bytes for wide and high values.
			if((fontLength - font.description.Length - 1) == 5)
			{
				// Reached when the record holds exactly five bytes after the description; example:
				// description "ABC" in a record of length 9 gives 9 - 3 - 1 = 5. Otherwise above,
				// below and modes are read.
				font.extbigfont = true;

				font.height = reader.ReadByte();
				reader.ReadByte();	//add the extra data not needed - hints etc
				font.modes = reader.ReadByte();
				font.width = reader.ReadByte();
			}
			else //not an extended big font
			{
				font.above = reader.ReadByte();
				font.below = reader.ReadByte();
				font.modes = reader.ReadByte();
			}
			// Position just after the header fields; used as a jump target by the loop below.
			long charMapLocation = reader.Position;

			//Now time to get the data
			do
			{
				// The loop runs at least once and stops once the entry cursor fileOffset passes
				// index + 16.
				SHXShapeInfo shapeInfo = new SHXShapeInfo();

				// When the cursor lands exactly on the description record, it jumps to
				// charMapLocation instead of reading an entry there.
				if(index == fileOffset)
				{
					fileOffset = charMapLocation;
				}
				else
				{
					// Each entry holds a 2-byte shape number, a 2-byte record length and a 3-byte
					// data offset, all little-endian, and the byte after them is skipped by the +1
					// below.
					reader.Seek(fileOffset, SeekOrigin.Begin);

					nextbyte	= reader.ReadByte();
					next2byte	= reader.ReadByte();
					shapeInfo.shapeNo	= nextbyte + next2byte * 256;

					nextbyte	= reader.ReadByte();
					next2byte	= reader.ReadByte();
					fontLength		= nextbyte + next2byte * 256;

					//store the offset and advance 1 byte.
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					next3byte = reader.ReadByte();
					shapeInfo.FileOffset = nextbyte + next2byte * 256 + next3byte * 256 * 256;
					
					fileOffset = reader.Position + 1;

					// Entries numbered 0 advance the cursor but add no shape.
					if(shapeInfo.shapeNo != 0) //not the first shape
					{
						reader.Seek(shapeInfo.FileOffset, SeekOrigin.Begin);

						nextbyte = reader.ReadByte();
						while(nextbyte > 0)
						{
							shapeInfo.shapeName += Convert.ToChar(nextbyte);
							nextbyte = reader.ReadByte();
						}

						// The name, its terminating zero and one more byte are excluded from the
						// command count; example: length 12 with name "AB" gives 8 command bytes.
						shapeInfo.Length = fontLength - shapeInfo.shapeName.Length - 2;

						for(int l=0; l < shapeInfo.Length; l++)
							shapeInfo.CommandSet[l] = reader.ReadByte();

						font.shapelist.Add(shapeInfo);
						sh = shapeInfo;
					}
				}
			}
			while(!(fileOffset > index + 16));
                                            
			return font;
		}

		/// <summary>
		/// Reads a normal font from the file.
		/// </summary>
		/// <returns></returns>
		SHXFont ProcessNormalfont()
		{
			font = new SHXFont();
			
			// normalfont makes command 7 read one-byte subshape numbers.
			font.normalfont = true;
			reader.Seek(28, SeekOrigin.Begin);
			
			// The shape count is one byte at a fixed offset, minus one; the two bytes after it
			// must both be zero or the file is rejected.
			int numberOfShapes = reader.ReadByte() - 1;
			nextbyte = reader.ReadByte();
			next2byte = reader.ReadByte();
				
			//check to make sure we have a valid font before going any further
			if(nextbyte == 0 && next2byte == 0)
			{
				// Three bytes are skipped before the header table.
				nextbyte = reader.ReadByte();
				next2byte = reader.ReadByte();
				next2byte = reader.ReadByte();

				//read the shape headers
				for(int i= 0; i < numberOfShapes; i++)
				{
					// Each header entry is 4 bytes, shape number then record length, both
					// little-endian; ReadShapesForNormal later reads the records in this same
					// order.
					SHXShapeInfo shapeInfo = new SHXShapeInfo();

					//low then high byte stored
					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					shapeInfo.shapeNo = next2byte * 256 + nextbyte;

					nextbyte = reader.ReadByte();
					next2byte = reader.ReadByte();
					shapeInfo.Length = next2byte * 256 + nextbyte;

					font.shapelist.Add(shapeInfo);
				}

				// After the table comes the zero-terminated description, then above, below and
				// modes.
				nextbyte = reader.ReadByte();

				while(nextbyte > 0)
				{
					font.description += Convert.ToChar(nextbyte);
					nextbyte = reader.ReadByte();
				}

				font.above = reader.ReadByte();
				font.below = reader.ReadByte();
				font.modes = reader.ReadByte();
				// scaleY gets the same factor, so y values written by ConvertSHX are divided by
				// above.
				fontInternalScale = 1d / font.above;
				scaleY = 1d / font.above;

				// One byte is skipped; ReadShapesForNormal then reads the first name byte itself.
				nextbyte = reader.ReadByte();
				
				ReadShapesForNormal(font);

				return font;
			}
			else
			{
				// On rejection the font field still holds the empty SHXFont created above, while
				// null is returned.
				System.Console.Write("This is not a Font.");
				return null;
			}
		}

		#endregion

		#region READ SHAPES

		/// <summary>
		/// Read unicode shapes
		/// </summary>
		/// <param name="font"></param>
		void ReadShapesForUnifont(SHXFont font)
		{
			// Reads records until end of stream; each starts with a 2-byte little-endian shape
			// number and a 2-byte record length.
			while(reader.Position < reader.Length)
			{
				SHXShapeInfo shapeInfo = new SHXShapeInfo();
				int i;

				i = reader.ReadByte();
				shapeInfo.shapeNo = i;
			
				i = reader.ReadByte();
				shapeInfo.shapeNo += i * 256;

				i = reader.ReadByte();
				int length = i;
			
				i = reader.ReadByte();
				// The 2 subtracted here, with the name length below, leaves only command bytes;
				// example: length 10 and name "A" give 10 - 2 - 1 = 7, and name, its zero, 7
				// commands and one trailing byte make up the 10.
				length += i*256 - 2;

				int bytesRead = 0;
				i = reader.ReadByte();
				while(i > 0)
				{
					bytesRead++;
					shapeInfo.shapeName += Convert.ToChar(i);
					i = reader.ReadByte();
				}

				shapeInfo.Length = length - bytesRead;

				bytesRead = 0;
				for(; bytesRead < shapeInfo.Length; bytesRead++)
					shapeInfo.CommandSet[bytesRead] = reader.ReadByte();
				
				// Consumes the record's trailing byte so the next pass starts on a shape number.
				i = reader.ReadByte();

				font.shapelist.Add(shapeInfo);                                
			}
		}

		/// <summary>
		/// Read noraml shapes
		/// </summary>
		/// <param name="font"></param>
		void ReadShapesForNormal(SHXFont font)
		{
			int			i = 0;
			SHXShapeInfo shapeInfo;

			// nextbyte is read one byte ahead: at the start of every pass it already holds the
			// first name byte of the current shape.
			nextbyte = reader.ReadByte();

			while(i < font.shapelist.Count)
			{
				shapeInfo = (SHXShapeInfo)font.shapelist[i];

				int bytesRead = 0;
				while(nextbyte > 0)
				{
					bytesRead++;
					shapeInfo.shapeName += Convert.ToChar(nextbyte);
					nextbyte = reader.ReadByte();
				}

				// A record with no command bytes is skipped whole: the rest after the name's zero
				// is read away, the next name byte is pre-read and Length becomes 0, so
				// ProcessShape does nothing for it.
				if(shapeInfo.Length - bytesRead - 2 < 1)
				{
					for(int k = 0; k < shapeInfo.Length - bytesRead - 1; k++)
						reader.ReadByte();
					nextbyte = reader.ReadByte();
					shapeInfo.Length = 0;
					i++;
					continue;
				}

				// Example: record length 10 with name "AB" leaves 10 - 2 - 2 = 6 command bytes;
				// name, zero, 6 commands and one trailing byte make the 10.
				shapeInfo.Length = shapeInfo.Length - bytesRead - 2;
				bytesRead = 0;
				for(; bytesRead < shapeInfo.Length; bytesRead++)
					shapeInfo.CommandSet[bytesRead] = reader.ReadByte();
				
				// The first read consumes the trailing byte, the second pre-reads the next shape's
				// first name byte.
				nextbyte = reader.ReadByte();
				nextbyte = reader.ReadByte();

				i++;
			}
		}

		#endregion

		#region SHAPE TYPE VALIDATORS

		/// <summary>
		/// Check for type of shx file 1 shape/page
		/// </summary>
		/// <returns></returns>
		bool IsNormalFont()
		{
			string test = "";

			// Each check rewinds and reads the leading zero-terminated string, so the checks can
			// run in any order on the same stream; the signature may appear anywhere in that
			// string.
			reader.Position = 0;

			int i = reader.ReadByte();
			while(i > 0)
			{
				test += Convert.ToChar(i);
				i = reader.ReadByte();
			}
			// Matching only up to "1." accepts any version digits after it.
			return (test.IndexOf("AutoCAD-86 shapes 1.") >= 0);
		}

		/// <summary>
		/// Check for type of shx file Unicode
		/// </summary>
		/// <returns></returns>
		bool IsUnicodeFont()
		{
			string test = "";
			
			reader.Position = 0;

			int i = reader.ReadByte();
			while(i > 0)
			{
				test += Convert.ToChar(i);
				i = reader.ReadByte();
			}

			return test.IndexOf("AutoCAD-86 unifont 1.0") >= 0;
		}

		/// <summary>
		/// Check for type of shx file bigfont
		/// </summary>
		/// <returns></returns>
		bool IsBigFont()
		{
			string test = "";
			
			reader.Position = 0;

			int i = reader.ReadByte();
			while(i > 0)
			{
				test += Convert.ToChar(i);
				i = reader.ReadByte();
			}

			return test.IndexOf("AutoCAD-86 bigfont 1.0") >= 0;
		}
		#endregion

		#region SHX TO FNT TRANSLATORs
		/// <summary>
		/// Write a shx file to a fnt file
		/// </summary>
		/// <param name="font"></param>
		public void WriteFont(SHXFont font)
		{
			// Relies on createFNT still being true; once GetShape has run, the shapes would be
			// built as entities instead of written.
			writer.WriteLine("!" + font.description);
			foreach(SHXShapeInfo info in font.shapelist)
			{
				writer.WriteLine();
				writer.WriteLine("def {0}", info.shapeNo);

				mulfac = 1;
				ProcessShape(info, 0, 0, 1, 1);
			}
			// Closing the writer flushes all FNT text to the file.
			writer.Close();
		}

		/// <summary>
		/// Read a shape from a regular shape file or bigfont file.
		/// </summary>
		/// <param name="shape">SHXShapeInfo class of the shape to be shown</param>

		void ProcessShape(SHXShapeInfo shape, double shapex, double shapey, double scalex, double scaley)
		{ 
 			// Subshape calls re-enter here with their own origin, so pen, draw and vertical reset
 			// for every shape, nested ones included; stkIndex and mulfac carry over.
 			curx = shapex;
			cury = shapey;
			vertical = false;
			draw = true;

			// The cases advance i to consume their operand bytes, so each case must leave i on its
			// last operand.
			for(int i = 0; i < shape.Length; i++)
			{
				switch(shape.CommandSet[i])
				{
					case 1:                    //draw
						draw = true;
						break;

					case 2:                    //don't draw
						draw = false;
						break;

					case 3:                    //description says should be a div by following val, modeled the mulfac off of Log/Ln and how it sets off things
						// The operand byte is consumed even when vertical cancels the command.
						i++;
						if (vertical)
							vertical = false;
						else
							mulfac /= shape.CommandSet[i];
						break;

					case 4:                    //possible mult.,?
						i++;
						if (vertical)
							vertical = false;
						else
							mulfac *= shape.CommandSet[i];
						break;

					case 5:                    //save the original point to then come back to (I think)
						if (vertical)
							vertical= false;
						else if(stkIndex < stackx.Length)
						{
							stackx[stkIndex] = curx;
							stacky[stkIndex] = cury;
							stkIndex++;
						}
						break;
					
					case 6:                    //restore point
						if (vertical)
							vertical = false;
						else
						{
							if(stkIndex > 0)
							{
								// In FNT mode the pop is written as a move from the pen back to
								// the saved point; example: saved (2, 3) and pen (5, 1) give move
								// -3,2 times the scales.
								stkIndex--;
								if (createFNT)
									writer.WriteLine("move {0},{1}", (stackx[stkIndex] - curx) * scaleX, (stacky[stkIndex] - cury) * scaleY);

								curx = stackx[stkIndex];
								cury = stacky[stkIndex];
							}
						}
						break;

					case 7:                    //draw a subshape - no orientation/stretch given                    
					{ 
						// Offsets stay 0 and width and height 1 except for extended bigfonts.
						int shp = 0, xoff = 0, yoff = 0, wide = 1, high = 1;
						i++;
						nextbyte = shape.CommandSet[i];

						// Normal fonts use one operand byte; extended bigfonts overwrite that byte
						// and read a big-endian 2-byte number followed by x offset, y offset,
						// width and height; other fonts read a high byte then a low byte.
						if(font.normalfont)
						{
							shp = nextbyte;
						}
						else if(font.extbigfont)
						{
							i++;
							nextbyte = shape.CommandSet[i];
							i++;
							next2byte = shape.CommandSet[i];
							shp = nextbyte * 256 + next2byte;
							i++;
							xoff = shape.CommandSet[i];
							i++;
							yoff = shape.CommandSet[i];
							i++;
							wide = shape.CommandSet[i];
							i++;
							high = shape.CommandSet[i];
						}
						else
						{        
							i++;
							next2byte = shape.CommandSet[i];
							shp = nextbyte * 256 + next2byte;
						}

						//search for the shape with that numebr, will likely just run in order
						SHXShapeInfo shapeInfo = null;
						//search backwards to find first available shape.
						for(int j = font.shapelist.Count - 1; j >= 0; j--)
						{
							// The scan has no break, so it ends on the lowest-index match.
							if(((SHXShapeInfo)font.shapelist[j]).shapeNo == shp)
							{
								shapeInfo = (SHXShapeInfo)font.shapelist[j];
							}
						}

						// A missing number, a self reference or a shape already in the chain is
						// skipped; the current shape is pushed so deeper references back to it are
						// refused, and finally pops it even if drawing throws.
						if(shapeInfo != null && shapeInfo != shape && !activeShapes.Contains(shapeInfo))
						{
							activeShapes.Add(shape);
							try
							{
								// Extended bigfonts start the subshape at its own offsets, others
								// at the pen; either way the pen stays where the subshape ended.
								if(font.extbigfont)
									ProcessShape(shapeInfo, xoff, yoff, wide / font.width, high / font.height);
								else
									ProcessShape(shapeInfo, curx, cury, wide / font.width, high / font.height);
							}
							finally
							{
								activeShapes.RemoveAt(activeShapes.Count - 1);
							}
						}

						if (vertical)
							vertical = false;
						break;
					}
					
					case 8:                    //2 signed bytes relative movement
						if (vertical)
						{
							// Under vertical both operand bytes are skipped.
							vertical = false;
							i++;
							i++;
						}
						else
						{
							// Bytes above 127 are two's-complement negatives: 254 becomes -2, 127
							// stays 127.
							i++;
							nextx = shape.CommandSet[i];
							if (nextx > 127)
								nextx -= 256;

							i++;
							nexty = shape.CommandSet[i];
							if (nexty > 127)
								nexty -= 256;

							Process8(nextx, nexty, scalex, scaley);
						}
						break;

					case 9:                    //if I processed 8 then a multiple number until 0,0, then it should make sense.
					{
						// The loop peeks two bytes ahead, so the closing 0,0 pair is not consumed
						// here; the for loop then hands each zero to the default case, where
						// values of 15 or less draw nothing.
						while ((shape.CommandSet[i+1] != 0) || (shape.CommandSet[i+2] != 0))
						{
							i++;
							nextx = shape.CommandSet[i];
							if (nextx > 127)
								nextx -= 256;

							i++;
							nexty = shape.CommandSet[i];
							if (nexty > 127)
								nexty -= 256;

							if(!vertical)
							{
								Process8(nextx, nexty, scalex, scaley);
							}
						}
						if (vertical)
							vertical = false;
						break;
					}

					case 10:                   //draw orthogonal arc.// meant to be octal delta
					{
						i++;
						nextbyte = shape.CommandSet[i];
						i++;
						next2byte = shape.CommandSet[i];
						// The second operand packs direction in its top bit (set means clockwise),
						// starting octant in bits 4 to 6 and octant count in the low 4 bits;
						// example: 163 is clockwise, octant 2, 3 octants.
						int dir = next2byte & 128;

						Process10(nextbyte, (next2byte & 127) / 16, Math.Abs(next2byte % 16), (dir == 0));
						break;
					}

					case 11:                   //draw fractional arc
					{
						i++;
						nextbyte = shape.CommandSet[i];
						i++;
						next2byte = shape.CommandSet[i];
						i++;
						next3byte = shape.CommandSet[i];
						i++;
						next4byte = shape.CommandSet[i];
						i++;
						next5byte = shape.CommandSet[i];
						// Operands are start offset, end offset, radius high byte, radius low
						// byte, then an octant byte decoded as for command 10; offsets are 256ths
						// of an octant.
						int dir = next5byte & 128;

						Process11(next3byte * 256 + next4byte, (next5byte & 127) / 16, nextbyte, next2byte, Math.Abs(next5byte) % 16, (dir == 0));
						break;
					}

					case 12:                   //draw arc.
						i++;
						nextbyte = shape.CommandSet[i];
						i++;
						next2byte = shape.CommandSet[i];
						i++;
						next3byte = shape.CommandSet[i];

						// The chord is scaled by mulfac here, so Process12 must not apply it
						// again.
						if (nextbyte > 127)
							nextbyte -= 256;
						if(next2byte > 127)
							next2byte -= 256;
						if(next3byte > 127)
							next3byte -= 256;

						Process12(nextbyte * mulfac, next2byte * mulfac, next3byte);
						break;
					
					case 13:                   //draw multi-arc until 0,0
						i++;
						nextbyte = shape.CommandSet[i];
						i++;
						next2byte = shape.CommandSet[i];
						// Each arc is three bytes (dx, dy, bulge) and the list ends at a 0,0 pair;
						// the zero test runs on the raw bytes before sign conversion.
						while((next2byte != 0) || ( nextbyte != 0 ))
						{
							i++;
							next3byte = shape.CommandSet[i];

							if(nextbyte > 127)
								nextbyte -= 256;
							if(next2byte > 127)
								next2byte -= 256;
							if(next3byte > 127)
								next3byte -= 256;

							Process12(nextbyte * mulfac, next2byte * mulfac, next3byte);

							i++;
							nextbyte = shape.CommandSet[i];
							i++;
							next2byte = shape.CommandSet[i];
						}
						break;

					case 14:                   //make next and subshapes vertical
						// Only the next command is affected.
						vertical = true;
						break;

					default:
						if (vertical)
							vertical = false;
						else
						{
							// The high nibble, held in vector, arrives as ProcessVector's length
							// and the low nibble, in vectorlen, as its direction; example: 36
							// draws length 2 in direction 4, straight up.
							int vectorlen = (shape.CommandSet[i] % 16);
							int vector = (shape.CommandSet[i] / 16);
							if (shape.CommandSet[i] > 15)
								ProcessVector(vector, vectorlen, scalex, scaley);
						}
						break;
				}
			}
		}


		#region Process Specialized Commands

		/// <summary>
		/// Turns a direction of 16 steps of 22.5 degrees into a step whose components are 0, 0.5 or
		/// 1 in size: multiples of 90 degrees have length 1, diagonals sqrt 2, odd directions sqrt
		/// 5 / 2 at angles offset by asin(1 / sqrt 5). Example: direction 1 gives about 26.57
		/// degrees and length 1.118, i.e. (1, 0.5); direction 3 gives (0.5, 1).
		/// </summary>
		void ProcessVector(int length, int vector, double scalex, double scaley)
		{
			double angle = 3.141592653589793 * vector / 8;

			switch(vector%4)
			{
				case 0:
				case 2:
					angle = 3.141592653589793 * vector / 8;
					break;
				case 1:
					angle = ((vector - vector % 4) * 3.141592653589793 / 8
						+ Math.Asin(1 / Math.Sqrt(5)));
					break;
				case 3:
					angle = ((vector + 1) * 3.141592653589793 / 8
						- Math.Asin(1 / Math.Sqrt(5)));
					break;
			}

			if(vector % 2 == 0)
			{
				if(vector % 4 == 0)
				{
					nextx = Math.Cos(angle);
					nexty = Math.Sin(angle);
				}
				else
				{
					nextx = Math.Sqrt(2) * Math.Cos(angle);
					nexty = Math.Sqrt(2) * Math.Sin(angle);
				}
			}   
			else
			{
				nextx = Math.Sqrt(5) * Math.Cos(angle) / 2;
				nexty = Math.Sqrt(5) * Math.Sin(angle) / 2;
			}

			// length, subshape scale and mulfac give the step in font units; scaleX and scaleY
			// convert only when emitting.
			nextx = nextx * length * scalex * mulfac;
			nexty = nexty * length * scaley * mulfac;

			if(createFNT)
			{
				if(draw)
					writer.WriteLine("draw {0},{1}", nextx * scaleX, nexty * scaleY);
				else
					writer.WriteLine("move {0},{1}", nextx * scaleX, nexty * scaleY);
			}
			else
			{
				if(draw)
				{
					ln =new LORDERIALine();
					ln.StartPoint.X = curx * scaleX;
					ln.StartPoint.Y = cury * scaleY;
					ln.EndPoint.X = (curx + nextx) * scaleX;
					ln.EndPoint.Y = (cury + nexty) * scaleY;

					// Lines are recorded only while draw is set; pen-up moves just advance the
					// pen.
					shapeEntityList.Add(ln);

					// Update local extents
					miny = Math.Min(Math.Min(ln.StartPoint.Y, ln.EndPoint.Y), miny);
					maxy = Math.Max(Math.Max(ln.StartPoint.Y, ln.EndPoint.Y), maxy);
				}
			}
			
			curx += nextx;
			cury += nexty;
		}

		/// <summary>
		/// Moves the pen by an explicit offset scaled by mulfac and the subshape scale, emitted as
		/// draw or move; example: offset (3, -2) with mulfac 2 moves the pen by (6, -4).
		/// </summary>
		void Process8(double X, double Y, double scalex, double scaley)
		{
			X = X * mulfac * scalex;
			Y = Y * mulfac * scaley;

            if(createFNT)
            {
                if(draw)
                    writer.WriteLine ("draw {0},{1}", X * scaleX, Y * scaleY);
                else
                    writer.WriteLine ("move {0},{1}", X * scaleX, Y * scaleY);
            }
            else
            {
                // Make an LORDERIAShape else
                if(draw)
                {
					ln =new LORDERIALine();
                    ln.StartPoint.X = curx * scaleX;
                    ln.StartPoint.Y = cury * scaleY;
                    ln.EndPoint.X = (curx + X) * scaleX;
                    ln.EndPoint.Y = (cury + Y) * scaleY;

					shapeEntityList.Add(ln);
                    
                    // Update local extents
                    miny = Math.Min(Math.Min(ln.StartPoint.Y, ln.EndPoint.Y), miny);
                    maxy = Math.Max(Math.Max(ln.StartPoint.Y, ln.EndPoint.Y), maxy);
                }
            }
			
			curx += X;
			cury += Y;
		}

		/// <summary>
		/// The center is found by stepping back from the pen along the start angle, so the pen lies
		/// on the circle at startOctant * 45 degrees. Example: pen (0, 0), radius 3, octant 2, 2
		/// octants counterclockwise give center (0, -3), end angle 180 degrees and final pen (-3,
		/// -3).
		/// </summary>
		void Process10(int radius, int startOctant, int num, bool ccw)
		{
			double startAngle = 3.141592653589793 * startOctant / 4;

			double arcRadius = radius * mulfac;
			double centerX = curx - arcRadius * Math.Cos(startAngle);
			double centerY = cury - arcRadius * Math.Sin(startAngle);
			double start, end;

			//WriteARC has to have start < end, do the math accordingly
			if (ccw)
			{
				start = startAngle;

				//force start between 0 - 2pi
				if(start < 0)
					start += 6.283185307179586;
				start %= 6.283185307179586;

				// A count of 0 means a full circle.
				end = num * 3.141592653589793 / 4 + start;

				if(num == 0)
					end += 6.283185307179586;

				if(start > end)
				{
					double temp = end;
					end = start;
					start = temp;                          
				}

				WriteARC(true, start, end, centerX, centerY, arcRadius);

			}
			else                  
			{
				// Recomputing start from the center gives the start angle normalized to 0..2pi;
				// the end lies num octants below it.
				start = Math.Atan2((cury - centerY), (curx - centerX));

				//force start between 0 - 2pi
				if(start < 0)
					start += 6.283185307179586;
				start %= 6.283185307179586;

				end = start - (num * 3.141592653589793 / 4);

				//this is just to avoid careless user error, end could == 0 because num == 0
				if((num == 0) && (startOctant == 0))
					end = start + 6.283185307179586; 
				
				//start > end so it should reverse.	

				WriteARC(false, start, end, centerX, centerY, arcRadius);

            }
            
			// Pen moves to the arc end; in FNT mode WriteARC has already placed it there.
			curx = centerX + (arcRadius * Math.Cos(end));
			cury = centerY + (arcRadius * Math.Sin(end));
		}


		/// <summary>
		/// The start angle is the octant plus startOffset / 256 of an octant, with clockwise arcs
		/// mirroring the offset below the octant boundary; example: octant 1, offset 128,
		/// counterclockwise gives 67.5 degrees. The center is then placed so the pen lies on the
		/// circle at that angle.
		/// </summary>
		void Process11(int radiusVal, int startOctant, double startOffset, double endOffset, int num, bool ccw)
		{
			double radius = radiusVal * mulfac;
			double eighth = 3.141592653589793 / 4;
			
			double startAngle;
			if(ccw)
				startAngle = eighth * (startOctant + startOffset / 256);
			else
			{
				startAngle = (startOctant + startOffset / 256) * eighth;
				startAngle = eighth * startOctant - (startAngle - eighth * startOctant);
			}

			double centerX = curx - radius * Math.Cos(startAngle);
			double centerY = cury - radius * Math.Sin(startAngle);
			double end;

			if(startAngle < 0)
				startAngle += 6.283185307179586;
			startAngle %= 6.283185307179586;

			// With no end offset the arc ends on octant startOctant + num; otherwise the offset is
			// measured inside the octant num - 1 past the start. Example: octant 1, num 2, offset
			// 0 ends at 135 degrees.
			if(ccw)
			{
				if(endOffset == 0)
					end = (num + startOctant) * eighth;
				else
					end = (num - 1 + startOctant + endOffset / 256) * eighth;   
			}
			else
			{
				// Clockwise branches mirror the end offset inside its octant and add 8 octants
				// when the count runs below octant 0.
				if(endOffset == 0)
				{
					if((startOctant - (num - 1)) < 0)
					{
						num = startOctant - num + 8;
						end = eighth * num;
					}
					else
						end = (startOctant - num) * eighth;
				}
				else
				{
					if((startOctant - num ) < 0)
					{
						num = startOctant - num + 8;
						end = (num + endOffset / 256) * eighth;
						end = (num + 1) * eighth - (end - num * eighth);
					}
					else if(num == 0)
					{
						end = (startOctant - num + endOffset / 256) * eighth;
						end = (startOctant+1) * eighth - (end - startOctant * eighth);
					}
					else
					{
						end = (startOctant - (num-1) + endOffset / 256) * eighth;
						end = eighth * (startOctant - (num - 1)) - (end - eighth * (startOctant - (num-1)));
					}
				}
			}

			// When num equals startOctant a full turn is added, then any end beyond 2pi is folded
			// back once.
			if((startOctant - num) == 0)
				end += 6.283185307179586;

			if(end > 6.283185307179586)
				end -= 6.283185307179586;

			//print to the file
			//print now so we dont need to save and store the stats.
			if(ccw)
			{
				WriteARC(true, startAngle, end, centerX, centerY,radius);
			}
			else
			{
				WriteARC(false, startAngle, end, centerX, centerY,radius);
			}

			double nextX = centerX + radius * Math.Cos(end);
			double nextY = centerY + radius * Math.Sin(end);

			curx = nextX;
			cury = nextY;
		}

		//THIS IS THE SAME as 8 but with a slight bulge.
		void Process12(double X, double Y, int buldge)
		{
			// Bulge 0 is a straight line; mulfac is set to 1 for the call because X and Y already
			// include it.
			if(buldge == 0)
			{
				double savedMulfac = mulfac;
				mulfac = 1;
				Process8(X, Y, 1, 1);
				mulfac = savedMulfac;
			}
			else
			{
				LORDERIAPointEx destPt			= new LORDERIAPointEx();
				destPt.X			= curx + X;
				destPt.Y			= cury + Y;

				// slope is infinite for a vertical chord, which selects the first branch below.
				double slope					= (destPt.Y - cury) / (destPt.X - curx);
				double bulgeSqr					= Math.Pow(X, 2) + Math.Pow(Y, 2);
				// The sagitta is |bulge| / 127 of half the chord, so 127 makes a semicircle, and
				// the radius follows from (s² + c² / 4) / (2s). Example: chord (4, 0), bulge 127:
				// c = 4, s = 2, radius 2.
				double sagitta					= Math.Abs(buldge) * Math.Sqrt(bulgeSqr) / 254;
				double radius					= (Math.Pow(sagitta, 2) + bulgeSqr / 4) / (2 * sagitta);
				double startAngle, endAngle, centerX, centerY, X1;
				
				//the bulge should be 127, but a divergence of 1 ensures that it is close enough.
				//127.999 should be the real max

				if(Double.IsInfinity(slope))
				{					
					// The center sits beside the chord's midpoint at distance radius - sagitta, on
					// a side chosen by bulge sign and chord direction.
					centerY = cury + Y / 2;		//the center lies halfway along the line
					X1	= radius - sagitta;	//this is the x radius from the edge of the circle to the reference point
						
					if(buldge > 0)
					{
						if(cury > destPt.Y)   //that means we are bulging towards the right
							centerX = curx + X1;
						else
							centerX = curx - X1;
					}
					else
					{
						if(cury > destPt.Y)
							centerX = curx - X1;
						else
							centerX = curx + X1;
					}

					//start is y - centerX, x - center with origin (0,0)
					startAngle = (Math.Atan2(cury - centerY, curx - centerX) + 6.283185307179586) % 6.283185307179586;
					endAngle =  (Math.Atan2(destPt.Y - centerY, destPt.X - centerX) + 6.283185307179586) % 6.283185307179586;
				}
				else
				{
					//here we just fudge with angles and stuff to get the correct origin for the bulge in the arc direction
					//could reuse a lot of variables, but, readability.
					X1 = (radius - sagitta) / Math.Sqrt(1 + Math.Pow(slope, 2));
					double XYang = Math.Atan2(Y, X);						//start angle from center of line
					double angle = Math.Atan2(Math.Sqrt(bulgeSqr) / 2, radius - sagitta);

					double radiusAngle;
					if(buldge > 0)
						radiusAngle = (Math.PI / 2) - angle + XYang;	//first point to the center of the circle
					else
						radiusAngle = (-Math.PI / 2) + angle + XYang;

					// Continuing the example, XYang 0 and angle 90 degrees give radiusAngle 0, so
					// the center is (curx + 2, cury), start 180 and end 0 degrees, a
					// counterclockwise arc below the chord.
					centerX = curx + radius * Math.Cos(radiusAngle);
					centerY = cury + radius * Math.Sin(radiusAngle);

					//subsequently the end and start angles are from this point to the line			
					startAngle = Math.Atan2(cury - centerY, curx - centerX);
					endAngle = Math.Atan2(destPt.Y - centerY, destPt.X - centerX);
				}

				// Positive bulge is counterclockwise.
				WriteARC(buldge > 0, startAngle, endAngle, centerX, centerY, radius);

				curx = destPt.X;
				cury = destPt.Y;
			}
		}

		#endregion

		/// <summary>
		/// Angles are in radians, center and radius in font units; shape mode adds one scaled
		/// entity, FNT mode writes one or more arc lines and moves the pen to the arc's end.
		/// </summary>
		void WriteARC(bool ccw, double startAng, double endAng, double centerX, double centerY, double radius)
		{
			// Make an LORDERIAShape or write directly to file
			if(!createFNT)
			{
				// Add an arc to shapeEntityList
				if(scaleY == scaleX)
					arc = new LORDERIAArc();
				else
					arc = new LORDERIAEllipse();

				// Unequal scales turn the circle into an ellipse, so the minor/major ratio is
				// scaleY / scaleX.
				arc.CenterPoint.X = centerX * scaleX;
				arc.CenterPoint.Y = centerY * scaleY;
				arc.EndMajorPoint.X = radius * scaleX;
				arc.RatioMinorMajor = scaleY / scaleX;

				// Arcs in shx files are always counter-clock wise. For a clockwise arc, 
				// swap startAngle and endAngle
				if(ccw)
				{
					arc.StartParam = startAng;
					arc.EndParam = endAng;
				}
				else
				{
					// Its a clock-wise arc
					arc.StartParam = endAng;
					arc.EndParam = startAng;
					arc.Direction = EN_EllipseDirection.CW;
				}

				shapeEntityList.Add(arc);

				// Find the extents of the arc and update global
				// extents for the shape (EXPENSIVE!)
				double arcMinY = ArcMinY(arc);
				double arcMaxY = ArcMaxY(arc);

				// Extents only ever widen.
				if(arcMinY < miny)
					miny = arcMinY;

				if(arcMaxY > maxy)
					maxy = arcMaxY;
				// End EXPENSIVE section

			}
			else
			{                    
				if(ccw)
				{
					//do it in arc pieces that are smaller to make sure that it works.
					
					// Check for arc greater than 90 deg
					double startAngle2End = endAng - startAng;
					// Spans above 90 degrees recurse for start to end - 90 degrees, then this call
					// writes the last 90-degree piece, so pieces come out in order. Example:
					// center (0, 0), radius 1, 0 to 180 degrees writes arc -1,1,-1,0 then arc
					// -1,-1,0,-1 before scaling.
					if(startAngle2End < 0) 
						startAngle2End += 2 * Math.PI;

					if(startAngle2End > Math.PI / 2)
					{
						// Break up the arc into 90 deg segments until we get to the 
						// end angle.
						double newEndAng = endAng - Math.PI / 2;

						if(newEndAng < 0) 
							newEndAng += 2 * Math.PI;

						WriteARC(ccw, startAng, newEndAng, centerX, centerY, radius);						
						startAng = newEndAng;
					}

					//get the updated stuff
					double start_x = centerX + radius * Math.Cos(startAng);
					double start_y = centerY + radius * Math.Sin(startAng); 
					double end_x   = centerX + radius * Math.Cos(endAng);
					double end_y   = centerY + radius * Math.Sin(endAng);
					
					// The chord to the piece's end and the vector to the center are both relative
					// to the piece's start, converted by scaleX and scaleY.
					writer.WriteLine("arc {0},{1},{2},{3}", (end_x - start_x) * scaleX, (end_y - start_y) * scaleY, (centerX - start_x) * scaleX, (centerY - start_y) * scaleY);

					//this is important
					curx = end_x;
					cury = end_y;
				}
				else
				{
					// Check for arc greater than 90 deg
					double startAngle2End = endAng - startAng;
					// The clockwise span runs down from start to end; example: start 0 and end 270
					// degrees give 360 - 270 = 90 degrees, so no split.
					if(startAngle2End < 0) 
						startAngle2End = Math.Abs(startAngle2End);
					else 
						startAngle2End = (2 * Math.PI) - startAngle2End;

					if(startAngle2End > Math.PI / 2)
					{
						// Break up the arc into 90 deg segments until we get to the 
						// end angle.
						double newEndAng = endAng + Math.PI / 2;

						// Clockwise pieces put the split point 90 degrees above the end, wrapping
						// at 2pi.
						if(newEndAng >= 2 * Math.PI) newEndAng -= 2 * Math.PI;

						WriteARC(ccw, startAng, newEndAng, centerX, centerY, radius);
						
						startAng = newEndAng;
					}

					//get the updated stuff
					double start_x = centerX + radius * Math.Cos(startAng);
					double start_y = centerY + radius * Math.Sin(startAng); 
					double end_x   = centerX + radius * Math.Cos(endAng);
					double end_y   = centerY + radius * Math.Sin(endAng);
					
					writer.WriteLine("arc {0},{1},{2},{3}", (end_x - start_x) * scaleX, (end_y - start_y) * scaleY, (centerX - start_x) * scaleX, (centerY - start_y) * scaleY);

					//this is important
					curx = end_x;
					cury = end_y;
				}
			}		
		}

		/// <summary>
		/// Finds the min y value of an arc
		/// </summary>
		/// <param name="ellipticalArc">The arc to measure</param>
		/// <returns></returns>
		public double ArcMinY(LORDERIAEllipse ellipticalArc)
		{
			double yMinVal;
			// Only plain arcs are measured; an ellipse reports 0, which WriteARC merges into the
			// extents as is.
			if(ellipticalArc.EntityType != EN_EntityType.ARC)
				yMinVal = 0;
			else
			{
				LORDERIAArc arc = (LORDERIAArc)ellipticalArc;
                double startAngle = arc.StartParam;
                double endAngle = arc.EndParam;
				
				// For a circle
				if(endAngle != 0d && endAngle % (2*Math.PI) == 0d) endAngle = 2 * Math.PI;
				else
				{
					// Angles are normalized to 0..2pi, except that an end at a nonzero multiple of
					// 2pi is kept as 2pi so a full sweep does not collapse to zero.
					startAngle = (startAngle + 2*Math.PI) % (2 * Math.PI);
					endAngle = (endAngle + 2 * Math.PI) % (2 * Math.PI);
				}

				// We know that sin(startAngle) will not reach its minimum until we reach
				// 270 degrees. Check to see if the arc reaches this value
                double quad3Max = arc.Radius * Math.Sin(startAngle);
                double quad4Max = arc.Radius * Math.Sin(endAngle);
                // The lowest point is an endpoint or the bottom at 270 degrees when the sweep
                // contains it; equal angles count as a full circle and start > end as a sweep
                // through zero. Example: start 180, end 0 wraps and includes 270, so the minimum
                // is -radius.
                yMinVal = Math.Min(quad3Max, quad4Max);

				double quad3 = 3 * Math.PI / 2;
				
				if(startAngle == endAngle)
				{
					double quad3Min = arc.Radius * Math.Sin(quad3);
					yMinVal = yMinVal < quad3Min ? yMinVal : quad3Min;
				}
				else if(startAngle > endAngle)
				{
					// The arc passes through zero
					if(quad3 >= startAngle || quad3 <= endAngle)
					{
						double quad3Min = arc.Radius * Math.Sin(quad3);
						yMinVal = yMinVal < quad3Min ? yMinVal : quad3Min;
					}
				}
				else if((quad3 - startAngle) * (quad3 - endAngle) <= 0)
				{
					// The required quadrant is between start and end
					double quad3Min = arc.Radius * Math.Sin(quad3);
					yMinVal = yMinVal < quad3Min? yMinVal: quad3Min;
				}

				// Offsets are relative to the center, which is already in output units.
				yMinVal = arc.CenterPoint.Y + yMinVal;
			}

			return yMinVal;	
		}

		/// <summary>
		/// Finds the max y value of an arc
		/// </summary>
		/// <param name="ellipticalArc">The arc to measure</param>
		/// <returns></returns>
		public double ArcMaxY(LORDERIAEllipse ellipticalArc)
		{
			double yMaxVal;
			if(ellipticalArc.EntityType != EN_EntityType.ARC)
				yMaxVal = 0;
			else
			{
				LORDERIAArc arc = (LORDERIAArc)ellipticalArc;

                double startAngle = arc.StartParam;
                double endAngle = arc.EndParam;
				
				// For a circle
				if(endAngle != 0d && endAngle % (2*Math.PI) == 0d) endAngle = 2 * Math.PI;
				else
				{
					startAngle = (startAngle + 2*Math.PI) % (2 * Math.PI);
					endAngle = (endAngle + 2 * Math.PI) % (2 * Math.PI);
				}

				// We know that sin(startAngle) will not reach its maximum until we reach
				// 90 degrees. Check to see if the arc reaches this value
                double startMax = arc.Radius * Math.Sin(startAngle);
                double endMax = arc.Radius * Math.Sin(endAngle);
                // Mirrors ArcMinY with the top at 90 degrees; example: start 0, end 180 gives (90
                // - 0)(90 - 180) < 0, so the maximum is +radius.
                yMaxVal = Math.Max(startMax, endMax);

				double quad1 = Math.PI / 2;
				
				if(startAngle == endAngle)
				{
					double quad1Max = arc.Radius * Math.Sin(quad1);
					yMaxVal = yMaxVal > quad1Max ? yMaxVal : quad1Max;
				}
				else if(startAngle > endAngle)
				{
					// The arc passes through zero
					if(quad1 >= startAngle || quad1 <= endAngle)
					{
						double quad1Max = arc.Radius * Math.Sin(quad1);
						yMaxVal = yMaxVal > quad1Max ? yMaxVal : quad1Max;
					}
				}
				else if((quad1 - startAngle) * (quad1 - endAngle) <= 0)
				{
					// The required quadrant is between start and end
					double quad1Max = arc.Radius * Math.Sin(quad1);
					yMaxVal = yMaxVal > quad1Max? yMaxVal: quad1Max;
				}

				yMaxVal = arc.CenterPoint.Y + yMaxVal;
			}

			return yMaxVal;	
		}
		#endregion
	}
}
