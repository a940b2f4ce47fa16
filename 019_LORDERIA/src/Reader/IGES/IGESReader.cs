/*
 * Reads an IGES file into the document through iEtyCreate. ReadFile opens the file or accepts a
 * StreamReader. ReadIGESFile then sorts the fixed 80-column lines into the Start, Global,
 * Directory, Parameter and Terminate sections and checks their line counts against the Terminate
 * record. Only then does it parse the Global values and walk every Directory entry. Each entry is
 * mapped by entity type and form number to a new entity, filled from its Parameter record and put
 * on one layer that is created first. ReadComplete always runs last: it sets the header extents
 * and units, closes the reader and signals the entity creator.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.IGES
{
	public class IGESReader:FileReader
	{
		string IGESFileName;
		StreamReader fileStreamReader;
		/// <summary>
		/// Default parameter delimiter; ReadHollerithLines replaces it with the one declared at the
		/// start of the Global section before any Parameter data is split.
		/// </summary>
		char parameterDelimiter=',';
		/// <summary>
		/// Set from Global slot 1 by ReadHollerithLines, falling back to ';' when that slot is
		/// empty.
		/// </summary>
		char recordDelimiter=';';

		string[] linesStart;
		string[] linesParameter;
		/// <summary>
		/// After JoinDirectoryLine each element is one whole Directory entry made of two 72-column
		/// lines, 144 characters in all.
		/// </summary>
		string[] linesDirectory;
		string[] linesTerminate;
		/// <summary>
		/// Global values by zero-based position, filled by ReadHollerithLines; slot 1 is read as
		/// the record delimiter and slot 14 as the units name in setUnits.
		/// </summary>
		string[] globalValues=new string[26];

		/// <summary>
		/// Number of G lines seen, compared with the Terminate record in SectionsVerified.
		/// </summary>
		int linesGlobalCount;
		/// <summary>
		/// All G lines joined with no separator, so a value that wraps across lines stays in one
		/// piece.
		/// </summary>
		string lineGlobal;
		bool readSucceeded;

		/// <summary>
		/// TransformMatrixDeatail items added by ConstructMatrix and searched by SequenceNo.
		/// </summary>
		ArrayList matrixInformation=new ArrayList();
		/// <summary>
		/// The single layer made by InsertLayer; every entity this reader adds takes its name.
		/// </summary>
		LORDERIALayer	lorderiaLayer;

		/// <summary>
		/// Pairs a sequence number with twelve matrix values: nine rotation terms row by row, then
		/// three translation terms, in the order ConstructMatrix builds them.
		/// </summary>
		private struct TransformMatrixDeatail
		{			
			int index;
			double[] tMatrix; 
			
			public int SequenceNo
			{
				get {return index;}
			}

			public double[] TransformMatrix
			{
				get {return tMatrix;}
			}

			public TransformMatrixDeatail(int index, double[] tMatrix)
			{	
				this.index =index;
				this.tMatrix=tMatrix;
			}

		}


		public void	ReadIGESFile()
		{
			// Cleared first so that a failure anywhere below leaves the result false.
			this.readSucceeded=false;
			try
			{
				ReadLineSegements();				
				// Global and Directory parsing happen only when every section count matches the
				// Terminate record; otherwise the read ends with no entities.
				if(SectionsVerified()) 
				{
					ReadHollerithLines();
					ReadDirectoryEntries();
					this.readSucceeded=true;
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("ReadIGESFile() "+ex.Message + "  " +(ex.InnerException!=null ? ex.InnerException.Message : ""));
			}
			finally
			{
				// In finally, so extents and units are set, the stream is closed and the creator
				// is notified even after an exception or a failed count check.
				ReadComplete();
			}
		}

		private void ReadLineSegements()
		{
			StringBuilder stb1 = new StringBuilder();
			StringBuilder stb2 = new StringBuilder();
			StringBuilder stb3 = new StringBuilder();
			StringBuilder stb4 = new StringBuilder();
			StringBuilder stb5 = new StringBuilder();
			string strLine;
			this.linesGlobalCount=0;

			do
			{
				strLine=this.fileStreamReader.ReadLine();			
				if(strLine!=null)
				{
					// Lines shorter than 80 characters are skipped. Index 72 (column 73) holds the
					// section letter; the first 72 columns are kept and the sequence number in
					// columns 74–80 is dropped.
					if(strLine.Length>=80)
					{
						string section=strLine.Substring (72,1);
						string line=(strLine.Substring(0,72))+"\n";
						switch(section)
						{
							case "S" :
								{
									stb1.Append(line);
									break;
								}
							case "G" :
								{
									stb2.Append(line);
									this.linesGlobalCount++;
									break;
								}
							case "D" :
								{
									stb3.Append(line);
									break;
								}
							case "P" :
								{
									stb4.Append(line);
									break;
								}
							case "T" :
								{
									stb5.Append(line);
									break;
								}
						}
					}
				}
			}
			while(strLine!=null);

			SplitIt(ref this.linesStart,ref stb1);
			
			this.lineGlobal=((stb2.ToString()).Replace("\n",""));

			SplitIt(ref this.linesDirectory,ref stb3);
			// Must run after SplitIt and before SectionsVerified, which compares the halved count.
			JoinDirectoryLine(ref this.linesDirectory);

			SplitIt(ref this.linesParameter,ref stb4);
			SplitIt(ref this.linesTerminate,ref stb5);
			
		}

		private void JoinDirectoryLine(ref string[] directoryLine)
		{
			int lineCount=directoryLine.Length;
			string[] joinedLine=new string[lineCount/2];

			int i=0;
			int j=0;
			while(i<lineCount)
			{
				joinedLine[j] = directoryLine[i] + directoryLine[i+1];
				i=i+2;
				j++;
			}
			directoryLine=joinedLine;

		}

		/// <summary>
		/// Compares each section's line count with the Terminate record. Its 8-column blocks are a
		/// letter plus seven digits, so reading from offsets 1, 9, 17 and 25 skips the letter:
		/// "S0000001G0000004D0000010P0000005" gives 1, 4, 10 and 5, and the 10 D lines must have
		/// become 5 joined entries. With no T section linesTerminate is null and the exception is
		/// caught in ReadIGESFile.
		/// </summary>
		private bool SectionsVerified()
		{
			bool verfied=true;
			int refVal;

			refVal=GetIntFrom8Block(this.linesTerminate[0],1);
			if(this.linesStart.Length!=refVal)
				verfied=false;

			refVal=GetIntFrom8Block(this.linesTerminate[0],9);
			if(this.linesGlobalCount!=refVal)
				verfied=false;

			refVal=GetIntFrom8Block(this.linesTerminate[0],17);
			if(this.linesDirectory.Length!=(refVal/2) )
				verfied=false;

			refVal=GetIntFrom8Block(this.linesTerminate[0],25);
			if(this.linesParameter.Length!=(refVal) )
				verfied=false;			
			return verfied;
		}

		/// <summary>
		/// Gathers the entities of every layer and asks FindExtents for their bounds. When it
		/// returns true, the two points passed in become ExtMin and ExtMax; otherwise a fixed box
		/// from (-3,-3) to (3,3) is used.
		/// </summary>
		private void SetHeader()
		{
			LORDERIAHeader header=this.iEtyCreate.GetHeader();
			LORDERIAPointEx minExt=new LORDERIAPointEx(0,0),maxExt=new LORDERIAPointEx(100,100);
			ArrayList layers=iDocAccess.GetObjectList(EN_ListType.LAYER);
			ArrayList entityList=new ArrayList();

			foreach(LORDERIALayer layer in layers)
			{
				if(layer.EntityList.Count>0)
				{
					entityList.AddRange(layer.EntityList);
				}
			}
			bool ret= LORDERIAUtility.FindExtents(entityList,minExt,maxExt);
			if(ret)
			{
				header.ExtMin=minExt;
				header.ExtMax=maxExt;
			}
			else
			{
				header.ExtMin=new LORDERIAPointEx(-3,-3);
				header.ExtMax=new LORDERIAPointEx(3,3);
			}

			setUnits(ref header);
			
		}

		private void InsertLayer()
		{
			this.lorderiaLayer=(LORDERIALayer)this.iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);
			lorderiaLayer.Name="Layer1";
			lorderiaLayer.Enabled=true;
			this.iEtyCreate.AddToList(ref lorderiaLayer);
		}

		/// <summary>
		/// Maps the units name in Global slot 14 to EN_UnitType. Matching is exact and
		/// case-sensitive; an unmatched name, or a null slot, falls to UNITLESS.
		/// </summary>
		private void setUnits(ref LORDERIAHeader header)
		{
			try
			{
				switch(this.globalValues[14])
				{
					case "INCH":
					case "IN":
						header.Units=EN_UnitType.INCHES;
						break;
					case "FT":
						header.Units=EN_UnitType.FEET;
						break;
					case "MM":
						header.Units=EN_UnitType.MILIMETERS;
						break;
					case "CM":
						header.Units=EN_UnitType.CENTIMETERS;
						break;
					case "M":
						header.Units=EN_UnitType.METERS;
						break;
					case "UIN":
						header.Units=EN_UnitType.MICROINCHES;
						break;
					case "MIL":
						header.Units=EN_UnitType.MILS;
						break;
					case "UM":
						header.Units=EN_UnitType.MICRONS;
						break;
					default:
						header.Units=EN_UnitType.UNITLESS;
						break;
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("DXFReader.SetUnits() : "+ ex.Message );
			}
		}

		/// <summary>
		/// Reads fields from each joined 144-character entry by character offset: 0 is the entity
		/// type, 8 the Parameter pointer, 48 the transformation matrix pointer, and 104 (offset 32
		/// of the second line) the form number.
		/// </summary>
		private void ReadDirectoryEntries()
		{
			int entityTypeNo,parameterLine,formNO,matrixNO;

			// Must come before any entity is created, because CreateLORDERIAEntities and
			// ReadEntityLineSegment read lorderiaLayer.Name.
			InsertLayer();
			for(int i=0;i<this.linesDirectory.Length;i++)
			{				
				string direntryLine=linesDirectory[i];
				entityTypeNo=GetIntFrom8Block(direntryLine,0);
				parameterLine=GetIntFrom8Block(direntryLine,8);
				// The pointer is a 1-based P sequence number, so subtracting one gives the index
				// into linesParameter; a blank pointer reads as -1 and becomes -2.
				parameterLine--;				
				matrixNO=GetIntFrom8Block(direntryLine,48);
				formNO=GetIntFrom8Block(direntryLine,104);


				this.CreateLORDERIAEntities(entityTypeNo,parameterLine,matrixNO,formNO);
			}
		}

		/// <summary>
		/// Builds one Parameter record from the given line onward. It appends columns 1–64 of each
		/// line (columns 65–72 hold the Directory back-pointer) until a ';' appears, removes that
		/// first ';' and splits on parameterDelimiter. Element 0 is the entity type, so values
		/// start at 1: in "110,0.0,0.0,0.0,1.0,2.0,0.0;" element 4 is "1.0". Text after the ';' on
		/// the last line stays and is split too.
		/// </summary>
		private string[] ParameterData(int parameterLine)
		{
			int presentLine=parameterLine;
			string parmData="";
			int question=0;
			string str;
			do
			{
				str=this.linesParameter[presentLine].Substring(0,64);
				parmData+=str;
				question=parmData.IndexOf(";");
				presentLine++;
			}
			while(question==-1);

			string absData=parmData.Remove(question,1);

			string[] parameters=absData.Split(this.parameterDelimiter);

			return parameters;
		}

		/// <summary>
		/// Turns a transformation record into a TransformMatrixDeatail: values 1–3, 5–7 and 9–11
		/// form the rotation rows and values 4, 8 and 12 the translation. The field after them
		/// gives the sequence number used for lookup. double.Parse and int.Parse throw on malformed
		/// fields.
		/// </summary>
		private void ConstructMatrix(int parameterLine)
		{
			string[] parameter;

			double[] matrix;
			int seqNo;
			TransformMatrixDeatail tmatrix;

			parameter=ParameterData(parameterLine);
			matrix= new double[]{double.Parse(parameter[1]),double.Parse(parameter[2]),double.Parse(parameter[3]),
								double.Parse(parameter[5]),double.Parse(parameter[6]),double.Parse(parameter[7]),
								double.Parse(parameter[9]),double.Parse(parameter[10]),double.Parse(parameter[11]),
								double.Parse(parameter[4]),double.Parse(parameter[8]),double.Parse(parameter[12])};
			seqNo=int.Parse(parameter[13]);
			tmatrix=new TransformMatrixDeatail(seqNo,matrix);

			this.matrixInformation.Add(tmatrix);

		}

		/// <summary>
		/// Picks an entity kind from the Directory type and form, and a Read* method fills it from
		/// the Parameter record. The 106 line-segment forms add their own lines and leave entity
		/// null, so nothing is added twice here, and unlisted types or forms add nothing. A Read*
		/// method that catches its own error still returns, so its entity is added with whatever
		/// fields were set.
		/// </summary>
		private void CreateLORDERIAEntities(int entityTypeNo,int parameterLine,int matrixNo,int formNO)
		{
			LORDERIAEntity entity =null;

			switch(entityTypeNo)
			{
				case 100:
					entity=this.iEtyCreate.CreateEntity(EN_EntityType.ARC);
					this.ReadEntityArc(ref entity,parameterLine,matrixNo);
					break;
				case 104:
					switch(formNO)
					{
						case 1:
							entity=this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
							this.ReadEntityEllipticalArc(ref entity,parameterLine,matrixNo);
							break;
						case 2:
							entity=null;
							break;
						case 3:
							entity=null;
							break;
					}
					break;
				case 106:
					switch(formNO)
					{
						case 11:
							entity=this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
							this.ReadEntityPolyLine(ref entity,parameterLine);
							break;
						case 12:
							entity=this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
							this.ReadEntityPolyLine(ref entity,parameterLine);
							break;
						case 20 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 21 :
							this.ReadEntityLineSegment(parameterLine);
							break;							
						case 22:
						case 23:
						case 24:
						case 25:
						case 26:
						case 27:
						case 28:
						case 29:
						case 30:
							break;
						case 31 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 32 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 33 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 34 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 35 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 36 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 37 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						case 38 :
							this.ReadEntityLineSegment(parameterLine);
							break;
						default:
							if(formNO==63)
							{
								entity=this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
								this.ReadEntityPolyLine(ref entity,parameterLine);
							}
							break;
					}
					break;				
				case 110:					
					entity=this.iEtyCreate.CreateEntity(EN_EntityType.LINE);
					this.ReadEntityLine(ref entity,parameterLine,matrixNo);					
					break;
				case 126:
					switch(formNO)
					{
						case 1:
							entity=this.iEtyCreate.CreateEntity(EN_EntityType.LINE);
							// Type 126 form 1 is a B-spline that is a straight line, so it becomes
							// a LINE built from its first two control points.
							this.ReadLineFormSpline(ref entity,parameterLine);
							break;
						default:
							entity=this.iEtyCreate.CreateEntity(EN_EntityType.SPLINE);
							this.ReadEntitySpline(ref entity,parameterLine,formNO);
							break;
					}
					break;
				case 212:
					if(formNO==0)
					{
						entity=this.iEtyCreate.CreateEntity(EN_EntityType.TEXT);
						this.ReadEntityText(ref entity,parameterLine);
					}
					break;
				default:
					break;
			}
			if(entity!=null)
			{
				entity.LayerName=lorderiaLayer.Name;
				this.iEtyCreate.AddToList(ref entity);
			}
		}

		/// <summary>
		/// Handles only records whose value at 1 is 1, reading one string block from values 2–13;
		/// for other counts the entity is left empty and the caller still adds it. The string keeps
		/// a Hollerith prefix, so "5HHELLO" with a count of 5 yields "HELLO". When both flags are 1
		/// the later assignment wins and the style flag is 8. Each text gets its own style named
		/// from the Parameter line index, such as TXTSTYLE12.
		/// </summary>
		private void ReadEntityText(ref LORDERIAEntity entity,int parameterLine)
		{
			try
			{
				string[] parameter;
				parameter=ParameterData(parameterLine);
				LORDERIAText text;
				LORDERIAStyle style=new LORDERIAStyle();
				int def;
				text=(LORDERIAText)entity;
				def=Convert.ToInt32(parameter[1]);
				if(def==1)
				{
					int noofChar=Convert.ToInt32(parameter[2]);
					double width=Convert.ToDouble(parameter[3]);
					double height=Convert.ToDouble(parameter[4]);
					int width1=Convert.ToInt32(parameter[5]);
					double slant=Convert.ToDouble(parameter[6]);
					double angle=Convert.ToDouble(parameter[7]);
					int profFlag=Convert.ToInt32(parameter[8]);
					int underScore=Convert.ToInt32(parameter[9]);
					LORDERIAPointEx pt1=new LORDERIAPointEx(Convert.ToDouble(parameter[10]),Convert.ToDouble(parameter[11]),Convert.ToDouble(parameter[12]));
					string str =Convert.ToString(parameter[13]);

					str=str.Substring(str.IndexOf("H")+1,noofChar);
					if(underScore==1)
					{
						style.Flag=4;
					}
					if(profFlag==1)
					{
						style.Flag=8;
					}
					text.FirstAllignPt=pt1;
					text.TextString=str;
					text.RotAngle=angle;
					text.TextStyle="TXTSTYLE"+Convert.ToString(parameterLine);
					text.TextGenerationFlag=0;
					text.TextHeight=height;
					style.StyleName=text.TextStyle;
					style.PrimaryFontName="cour.ttf";
					iEtyCreate.AddToList(ref style);
					
				}

			}
			catch(Exception ex)
			{
				Console.WriteLine("Error IN ReadEntityText :"+ ex.Message + " :"+ (ex.InnerException!=null ? ex.InnerException.Message : ""));
			}
		}

		/// <summary>
		/// Adds a copious-data record as separate LINE entities. The count at 2 is treated as
		/// points, and each pass uses two x,y pairs: with a count of 4, i takes 0 and 4, giving
		/// (v4,v5)-(v6,v7) and (v8,v9)-(v10,v11). Only values 1 and 2 at position 1 produce lines,
		/// and each line is added here, which is why the caller leaves its entity null.
		/// </summary>
		private void ReadEntityLineSegment(int parameterLine)
		{
			try
			{
				ArrayList lines=new ArrayList();
				string[] parameter;
				parameter=ParameterData(parameterLine);
				int LinesOrArcs;
				int noOfsegments;
				LinesOrArcs=Convert.ToInt32(parameter[1]);
				noOfsegments=Convert.ToInt32(parameter[2]);
				if(LinesOrArcs==1 || LinesOrArcs==2)
				{
					double plane=Convert.ToDouble(parameter[3]);
					for(int i=0;i<(noOfsegments*2);i=i+4)
					{
						LORDERIALine line=new LORDERIALine(Convert.ToDouble(parameter[i+4]),Convert.ToDouble(parameter[i+5]),Convert.ToDouble(parameter[i+6]),Convert.ToDouble(parameter[i+7]));
						LORDERIAEntity entity;
						entity=line;
						entity.LayerName=lorderiaLayer.Name;
						this.iEtyCreate.AddToList(ref entity);
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error IN ReadEntityLineSegment :"+ ex.Message + " :"+ (ex.InnerException!=null ? ex.InnerException.Message : ""));
			}
			
		}

		/// <summary>
		/// The value at 1 picks the layout. With 1, vertices are x,y pairs from position 4 that all
		/// share the z at 3, so three vertices use 4–9; with 2 they are x,y,z triples from 3. Any
		/// other value leaves the polyline without vertices.
		/// </summary>
		private void ReadEntityPolyLine(ref LORDERIAEntity entity,int parameterLine)
		{
			try
			{
				string[] parameter;
				parameter=ParameterData(parameterLine);
				LORDERIAPolyLine polyline;
				polyline=(LORDERIAPolyLine)entity;
				int planarOrSpatial;
				int noofVertices;
				planarOrSpatial=Convert.ToInt32(parameter[1]);
				noofVertices=Convert.ToInt32(parameter[2]);
				if(planarOrSpatial==1)
				{
					double plane=Convert.ToDouble(parameter[3]);
					for(int i=0;i<(noofVertices)*2;i=i+2)
					{
						LORDERIAVertex vertex=new LORDERIAVertex(Convert.ToDouble(parameter[i+4]),Convert.ToDouble(parameter[i+5]),plane);
						polyline.AddVertex(ref vertex);
					}
				}
				else if(planarOrSpatial==2)
				{
					for(int i=0;i<(noofVertices)*3;i=i+3)
					{
						LORDERIAVertex vertex=new LORDERIAVertex(Convert.ToDouble(parameter[i+3]),Convert.ToDouble(parameter[i+4]),Convert.ToDouble(parameter[i+5]));
						polyline.AddVertex(ref vertex);
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error IN ReadEntityPolyLine :"+ ex.Message + " :"+ (ex.InnerException!=null ? ex.InnerException.Message : ""));
			}
		}
		
		/// <summary>
		/// Uses the B-spline layout with K at 1 and M at 2: Ui is 1+K-M and Udash is Ui+2M. Knots
		/// sit at 7 to 7+Udash, weights at 8+Udash to 8+Udash+K, and control points follow as x,y,z
		/// triples from 9+Udash+K. For K=1, M=1, Udash is 3 and the points come from 13–15 and
		/// 16–18. All K+1 points are read, but only the first two become the line's ends.
		/// </summary>
		private void ReadLineFormSpline(ref LORDERIAEntity entity,int parameterLine)
		{
			try
			{
				string[] parameter;
				parameter=ParameterData(parameterLine);
				LORDERIALine line;
				line=(LORDERIALine)entity;
				int K;
				int M;
				K=Convert.ToInt32(parameter[1]);
				M=Convert.ToInt32(parameter[2]);
				// Checked before any indexing, so a short record throws here into the catch.
				CheckSplineCounts(parameter,K,M);
				int Ui=1+K-M;
				int Udash = Ui+ 2*M;

				LORDERIAPointEx[] pt = new LORDERIAPointEx[K+1];
				
				int counter=0;
				int offset=0;
				while(counter<K+1)
				{
					pt[counter]=new LORDERIAPointEx(Convert.ToDouble(parameter[9+Udash+K+offset++]),Convert.ToDouble(parameter[9+Udash+K+offset++]),Convert.ToDouble(parameter[9+Udash+K+offset]));
					counter++;
					offset++;
				}
				line.StartPoint=pt[0];
				line.EndPoint=pt[1];
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error IN ReadLineFormSpline :"+ ex.Message + " :"+ (ex.InnerException!=null ? ex.InnerException.Message : ""));
			}
		}

		/// <summary>
		/// Same layout as ReadLineFormSpline. It copies the Udash+1 knots, reads K+1 weights, then
		/// K+1 control points whose W is set from the matching weight.
		/// </summary>
		private void ReadEntitySpline(ref LORDERIAEntity entity,int parameterLine,int formNO)
		{
			try
			{
				string[] parameter;
				parameter=ParameterData(parameterLine);
				LORDERIASpline spline;
				spline=(LORDERIASpline)entity;
				int K;
				int M;
				K=Convert.ToInt32(parameter[1]);
				M=Convert.ToInt32(parameter[2]);
				CheckSplineCounts(parameter,K,M);
				int Ui=1+K-M;
				int Udash = Ui+ 2*M;
				ArrayList weight=new ArrayList();

				double[] udashArr = new double[Udash+1];
				int i=0;
				while(i<(Udash+1))
				{
					udashArr[i]=Convert.ToDouble(parameter[7+i]);
					i++;
				}
				spline.Knots=udashArr;

				int weightIndex=0;
				while(weightIndex<K+1)
				{
					weight.Add(Convert.ToDouble(parameter[8+Udash+weightIndex]));
					weightIndex++;
				}
				spline.NoOfControlPoints=K+1;
				spline.ControlPoints=new LORDERIAPointEx[K+1];
				int counter=0;
				int offset=0;
				while(counter<K+1)
				{
					spline.ControlPoints[counter]=new LORDERIAPointEx(Convert.ToDouble(parameter[9+Udash+K+offset++]),Convert.ToDouble(parameter[9+Udash+K+offset++]),Convert.ToDouble(parameter[9+Udash+K+offset]));
					spline.ControlPoints[counter].W=(double)weight[counter];
					counter++;
					offset++;
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error IN ReadEntitySpline :"+ ex.Message + " :"+ (ex.InnerException!=null ? ex.InnerException.Message : ""));
			}
		}

		/// <summary>
		/// Throws when the record is too short for its counts. udash equals the readers' Udash,
		/// since 1+K-M+2M is 1+K+M. The knots need 8+udash values, and the last control-point
		/// coordinate sits at 12+5K+M, so 13+5K+M values are needed: for K=1, M=1, max(11, 19) =
		/// 19. The long arithmetic keeps large counts from overflowing, and a negative K drops the
		/// second term.
		/// </summary>
		private static void CheckSplineCounts(string[] parameter,int K,int M)
		{
			long udash=1L+K+M;
			long needed=Math.Max(8L+udash,K>=0 ? 13L+5L*K+M : 0L);
			if(needed>parameter.Length)
				throw new IndexOutOfRangeException("Spline parameter counts exceed the parameter data.");
		}

		/// <summary>
		/// Copies values 1–3 into the x, y and z of PointLoc.
		/// </summary>
		private void ReadEntityPoint(ref LORDERIAEntity entity,int parameterLine)
		{
			try
			{
				string[] parameter;
				parameter=ParameterData(parameterLine);
				LORDERIAPoint pt;
				pt=(LORDERIAPoint)entity;
				pt.PointLoc.X=Convert.ToDouble(parameter[1]);
				pt.PointLoc.Y=Convert.ToDouble(parameter[2]);
				pt.PointLoc.Z=Convert.ToDouble(parameter[3]);
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}
		
		/// <summary>
		/// Values 1–3 are the start point and 4–6 the end point, written into the existing
		/// StartPoint and EndPoint objects.
		/// </summary>
		private void ReadEntityLine(ref LORDERIAEntity entity,int parameterLine,int matrixNo)
		{
			try
			{
				string[] parameter;

				parameter=ParameterData(parameterLine);
				LORDERIALine line;
				line=(LORDERIALine)entity;
				
				double xStart = Convert.ToDouble(parameter[1]);
				double yStart = Convert.ToDouble(parameter[2]);
				double zStart = Convert.ToDouble(parameter[3]);
				double xEnd = Convert.ToDouble(parameter[4]);
				double yEnd = Convert.ToDouble(parameter[5]);
				double zEnd = Convert.ToDouble(parameter[6]);
			
				line.StartPoint.X=xStart;
				line.StartPoint.Y=yStart;
				line.StartPoint.Z=zStart;
				line.EndPoint.X=xEnd;
				line.EndPoint.Y=yEnd;
				line.EndPoint.Z=zEnd;

				if(matrixNo!=0)
				{
					for(int i=0;i<matrixInformation.Count;i++)
					{
						TransformMatrixDeatail tMatrix;
						if(((TransformMatrixDeatail)matrixInformation[i]).SequenceNo==matrixNo) 
						{
							tMatrix=(TransformMatrixDeatail)matrixInformation[i];
						}
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("IGESReader.ReadIGESLine() : "+ex.Message);
			}
		}


		/// <summary>
		/// Reads only x and y: the center from 2–3 and points from 4–5 and 6–7. Radius is the
		/// distance from the center to the 4–5 point; StartParam is that point's Atan2 angle and
		/// EndParam the 6–7 point's, both in radians. Center (0,0) with (1,0) and (0,1) gives
		/// radius 1, start 0 and end π/2.
		/// </summary>
		private void ReadEntityArc(ref LORDERIAEntity entity,int parameterLine,int matrixNo)
		{
			try
			{
				string[] parameter;

				parameter=ParameterData(parameterLine);
				LORDERIAArc arc;
				arc=(LORDERIAArc)entity;

				double xCenter = double.Parse(parameter[2]);
				double yCenter = double.Parse(parameter[3]);
				double xEnd = double.Parse(parameter[4]);
				double yEnd = double.Parse(parameter[5]);
				double xStart = double.Parse(parameter[6]);
				double yStart = double.Parse(parameter[7]);
				
				arc.CenterPoint.X=xCenter;
				arc.CenterPoint.Y=yCenter;
				arc.Radius= Math.Sqrt((Math.Pow(xCenter-xEnd,2))+(Math.Pow(yCenter-yEnd,2)));
				arc.StartParam=Math.Atan2(-yCenter+yEnd,-xCenter+xEnd);
				arc.EndParam=Math.Atan2(-yCenter+yStart,-xCenter+xStart);
				
				if(matrixNo!=0)
				{
					for(int i=0;i<matrixInformation.Count;i++)
					{
						TransformMatrixDeatail tMatrix;
						if(((TransformMatrixDeatail)matrixInformation[i]).SequenceNo==matrixNo) 
						{
							tMatrix=(TransformMatrixDeatail)matrixInformation[i];
						}
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("IGESReader.ReadEntityArc() : "+ex.Message);
			}
		}

		/// <summary>
		/// Uses the values at 1 and 3 as the x² and y² coefficients and the value at 6 as the
		/// constant, with the center fixed at the origin, so each semi-axis is
		/// sqrt(-constant/coefficient). For 1, 4 and -4 that gives 2 and 1, a major point of (2,0)
		/// and a ratio of 0.5. Angles come from the points at 8–9 and 10–11; when they coincide,
		/// EndParam is 360 rather than an Atan2 radian value.
		/// </summary>
		private void ReadEntityEllipticalArc(ref LORDERIAEntity entity,int parameterLine,int matrixNo)
		{
			try
			{
				string[] parameter;

				parameter=ParameterData(parameterLine);
				LORDERIAEllipse arc;
				arc=(LORDERIAEllipse)entity;

				double axisA = double.Parse(parameter[1]);
				double axisB = double.Parse(parameter[3]);
				double coefF = double.Parse(parameter[6]);
				double semiX = Math.Sqrt(-coefF/axisA);
				double semiY = Math.Sqrt(-coefF/axisB);
				double cX = double.Parse(parameter[8]);
				double cY = double.Parse(parameter[9]);
				double sX = double.Parse(parameter[10]);
				double sY = double.Parse(parameter[11]);
				
				arc.CenterPoint = new LORDERIAPointEx(0,0);	
				arc.StartParam = Math.Atan2(cY,cX);
				if(cX==sX && cY==sY) arc.EndParam=360; else
					arc.EndParam=Math.Atan2(sY,sX);
				arc.EndMajorPoint = semiX>=semiY ? new LORDERIAPointEx(semiX,0) : new LORDERIAPointEx(0,semiY);
				arc.RatioMinorMajor = Math.Min(semiX,semiY)/Math.Max(semiX,semiY);

				if(matrixNo!=0)
				{
					for(int i=0;i<matrixInformation.Count;i++)
					{
						int index=((TransformMatrixDeatail)matrixInformation[i]).SequenceNo;
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine("IGESReader.ReadEntityEllipticalArc() : "+ex.Message);
			}
		}

		/// <summary>
		/// Closes the reader, so a stream handed to ReadFile(StreamReader) is closed by this class.
		/// </summary>
		private void ReadComplete()
		{
			this.SetHeader();

			if(this.fileStreamReader!=null)
				this.fileStreamReader.Close();

			this.iEtyCreate.ReadComplete();
			
		}

		/// <summary>
		/// Drops the trailing newline so that Split yields no empty last element: "a\nb\n" becomes
		/// {"a","b"}. An empty builder leaves lineArray as it was, which is null if it was never
		/// assigned.
		/// </summary>
		private void SplitIt(ref string[] lineArray, ref StringBuilder stb)
		{
			if (stb.Length!=0)
			{
				stb=stb.Remove(stb.Length-1,1);
				lineArray=stb.ToString().Split("\n".ToCharArray());
			}
		}

		/// <summary>
		/// Reads a numeric field from start to the end of its 8-column block, so start 1 reads 7
		/// characters and start 8 reads 8. Leading zeros are trimmed: "00000042" gives 42. An empty
		/// or all-zero field returns -1, as does one that fails to convert.
		/// </summary>
		private int GetIntFrom8Block(string original,int start)
		{
			int size;
			string temp;
			int value;

			size=8-(start%8);
			
			temp = (original.Substring(start,size)).TrimStart('0');
			if(temp==""||temp=="        ")
			{
				return -1;
			}
			else
			{
				try
				{
					value = System.Convert.ToInt32(temp);	
					return value;
				}
				catch(Exception)
				{
					value=-1;
					return value;
				}
			}
		}

		/// <summary>
		/// Same block slicing as GetIntFrom8Block, returning the zero-trimmed text without
		/// conversion.
		/// </summary>
		private string GetStringFrom8Block(string original,int start)
		{
			int size;
			string str;
			size=8-(start%8);
			str =(original.Substring(start,size)).TrimStart('0');
			return str;
		}

		/// <summary>
		/// Parses the Global section. The first value declares the delimiter: a leading ',' keeps
		/// the default, otherwise a Hollerith form such as "1H;" supplies it. The scan stores
		/// values by position: a delimiter closes the current value and advances the slot. An 'H'
		/// turns the digits gathered so far into a length and copies that many following characters
		/// verbatim, skipping them so delimiters inside are not split. "1H,,1H;,4HPART," fills
		/// slots 0–2 with ",", ";" and "PART".
		/// </summary>
		private void ReadHollerithLines()
		{
			string original = this.lineGlobal;
			int index;
			int delimCount,hollerithLength;
			char[] ch;			
			string temp;

			if(original.StartsWith(","))
			{
				parameterDelimiter=',';
			}
			else
			{
				index=original.IndexOf("H");
				delimCount=int.Parse(original.Substring(0,index));
				parameterDelimiter=System.Convert.ToChar(original.Substring(index+1,delimCount));
			}

			ch = original.ToCharArray();
			temp="";
			int hollerithCount=0;

			for(int j=0;j<original.Length;j++)
			{
				char chTemp=ch[j];
				if(chTemp==(this.parameterDelimiter))
				{
					if (temp.Length>0) 
					{
						this.globalValues[hollerithCount]=temp;
						temp="";
					}
					hollerithCount++;
				}
				else if(chTemp=='H')
				{
					hollerithLength = int.Parse(temp);
					this.globalValues[hollerithCount] = original.Substring(j+1,hollerithLength);					
					j=j+hollerithLength;
					temp="";
				}
				else
				{
					temp+=chTemp;
				}
			}
			this.recordDelimiter=this.globalValues[1]!=null ? System.Convert.ToChar(this.globalValues[1]) : ';';
		}

		/// <summary>
		/// Returns true when double.Parse accepts the text and false when it throws.
		/// </summary>
		private bool IsNumeric(string original)
		{
			bool trial;
			try
			{
				double.Parse(original);	
				trial = true;
			}
			catch(Exception)
			{
				trial=false;
			}
			return trial;			
		}

		/// <summary>
		/// Needs iEtyCreate and clears the document first. It goes on only when that succeeds and
		/// the name is non-empty and names an existing file, closing any reader held from before.
		/// The file is decoded with Encoding.Default, and the result is readSucceeded, which is
		/// true only when parsing finished.
		/// </summary>
		protected override bool ReadFile(string fileName)
		{
			bool ret = false;
			if(this.iEtyCreate !=null)
			{
				this.IGESFileName=fileName;
				bool isInsertDocReady= iEtyCreate.ClearDocument();
				try
				{
					if(fileName!="" && isInsertDocReady)
					{
						if(this.fileStreamReader!=null)
							this.fileStreamReader.Close();
					
						if(File.Exists(fileName))
						{
							fileStreamReader=new StreamReader(fileName,Encoding.Default);
							LORDERIAHeader header=this.iEtyCreate.GetHeader();
							header.ImportFileName=this.IGESFileName;
							this.ReadIGESFile();
							ret=this.readSucceeded;
						}
						else
						{
							ret=false;
						}
					}
				}
				catch(Exception ex)
				{
					System.Console.WriteLine("IGESReader.Read(string fName) : "+ex.Message );
					ret=false;
				}
			}
			return ret;
		}
		/// <summary>
		/// Takes ownership of the given reader: any earlier reader is closed, and ReadComplete
		/// closes this one when reading ends. Unlike the file-name overload, it does not clear the
		/// document first.
		/// </summary>
		protected override bool ReadFile(StreamReader fileStream)
		{
			bool ret = false;
			if(this.fileStreamReader!=null)
				this.fileStreamReader.Close();
					
			if(fileStream!=null)
			{
				fileStreamReader=fileStream;
				LORDERIAHeader header=this.iEtyCreate.GetHeader();
				this.ReadIGESFile();
				ret=this.readSucceeded;
			}
			return ret;
		}

	}
	
}
