using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace LORDERIA.Writer
{
	/// <summary>
	/// Summary description for FileWriter.
	/// </summary>
	public abstract class FileWriter:LORDERIA.ObjectLibrary.IEntityWrite,LORDERIA.ObjectLibrary.IErrorInfoProvider 
	{
		//
		//  Private Data members
		//

		/// <summary>
		/// to remember the current position
		/// </summary>
		protected LORDERIA.ObjectLibrary.LORDERIAPointEx currentPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx();

		/// <summary>
		/// curve fitting tolerance for exporting CurveFit*
		/// </summary>
		private double curveFitTolerance;

		/// <summary>
		/// to remember if the curve fitting tolerance ever set
		/// </summary>
		private bool curveFitToleranceSet = false;

		/// <summary>
		/// document that read from the reader
		/// </summary>
		protected LORDERIA.ObjectLibrary.IEntityDocumentAccess docAccessInterface;

		/// <summary>
		/// Global Error Buffer
		/// </summary>
		private LORDERIA.ObjectLibrary.ErrorMessages errorBuffer =
			new LORDERIA.ObjectLibrary.ErrorMessages();

		/// <summary>
		/// the output file name
		/// </summary>
		private string exportFileName = "";

		/// <summary>
		/// export file type
		/// </summary>
		private string exportType = "";

		/// <summary>
		/// to be set to true once the first move was written.
		/// </summary>
		protected bool firstMove;

		/// <summary>
		/// number format used when writing numbers
		/// </summary>
		protected string numberFormat = "";

		/// <summary>
		/// a list of layers to work with
		/// </summary>
		protected System.Collections.ArrayList layerList;

		/// <summary>
		/// to see whether to flush file writer as it writing to file at runtime
		/// </summary>
		private bool realTimeFlush = false;

		/// <summary>
		/// scale factor to use scale fator other than 1
		/// </summary>
		private double scaleFac = 1;

		/// <summary>
		/// to indicates number of digits the writer should write to the file
		/// </summary>
		protected int writingAccuracy = 12;
		/// <summary>
		/// Settings added through AddExportingSetting collect here; derived writers read them
		/// through WriterSettings, which may also replace the whole object.
		/// </summary>
		private LORDERIA.ObjectLibrary.ConversionSettings conversionSettings = new LORDERIA.ObjectLibrary.ConversionSettings();


		/// <summary>
		/// add exporting setting
		/// </summary>
		/// <param name="setting"></param>
		/// <param name="setingValue"></param>
		public void AddExportingSetting (LORDERIA.ObjectLibrary.EN_FileExportSettings setting,object setingValue)
		{
			conversionSettings.AddSetting(setting,setingValue);
		}


		/// <summary>
		/// Builds a fixed-point format string from the document header's accuracy, falling back to
		/// writingAccuracy when there is no document or no header. An accuracy of 4 gives "F4", so
		/// 1.5 is written as "1.5000".
		/// </summary>
		protected void AdjustWritingNumberFormat ()
		{
			// the intend is to make sure that the document header, if its being used will have the saved setting. regardless if that was saved in an old version or the lastest.
			// this will always support files using old settings method, and will always support the new setting method
			if (docAccessInterface != null)
			{
				if (docAccessInterface.GetHeader () != null)
				{
					numberFormat = "F" + docAccessInterface.GetHeader ().WritingAccuracy.ToString ();
				}
				else
				{
					numberFormat = "F" + writingAccuracy.ToString ();
				}
			}
			else
			{
				numberFormat = "F" + writingAccuracy.ToString ();
			}
		}


		protected abstract void CloseFileStream ();


		/// <summary>
		/// do cleanups after finishing exporting the document to file
		/// this function must be in ExportFile() method, before returning
		/// </summary>
		protected virtual void AfterExportFile ()
		{
			return;
		}


		/// <summary>
		/// do cleanups after finishing writing the entities in list to file
		/// this function must be in WriteEntityList() method, before returning
		/// </summary>
		protected virtual void AfterWriteEntityList ()
		{
			return;
		}


		/// <summary>
		/// do cleanups after finishing writing a layer's entities to file
		/// this function must be in WriteEntityList() method, before returning
		/// </summary>
		protected virtual void AfterWriteLayer ()
		{
			return;
		}


		/// <summary>
		/// do anything you need to do before writing the file
		/// this function will be called before beginning ExportFile() method
		/// </summary>
		protected virtual void BeforeExportFile ()
		{
			return;
		}


		/// <summary>
		/// do anything you need to do before writing the entities to file
		/// this function will be called inside the WriteEntityList() method
		/// before beginning writing any thing to file
		/// </summary>
		protected virtual void BeforeWriteEntityList ()
		{
			return;
		}


		/// <summary>
		/// do anything you need to do before writing any entity in layer to file
		/// this function will be called inside the WriteEntityList() method
		/// before writing any entity in a layer to file.
		/// </summary>
		protected virtual void BeforeWriteLayer ()
		{
			return;
		}


		/// <summary>
		/// Curve tolerance specifies how close the approximation of the arc crosses between the segments
		/// clas will be called after open the output stream.
		/// </summary>
		/// <returns></returns>
		protected double CalculateCurveFitTolerance ()
		{
			// The tolerance is computed once and cached; setting CurveFitTolerance beforehand
			// makes this skip the calculation entirely.
			if (!curveFitToleranceSet)
			{
				// Requires docAccessInterface to be set and to have a header; unlike
				// AdjustWritingNumberFormat, nothing here checks for null.
				LORDERIA.ObjectLibrary.LORDERIAHeader header = docAccessInterface.GetHeader ();
				double maxDiff = Math.Max (header.ExtMax.X - header.ExtMin.X, header.ExtMax.Y - header.ExtMin.Y);
				LORDERIA.ObjectLibrary.LORDERIAPointEx min = new LORDERIA.ObjectLibrary.LORDERIAPointEx ();
				LORDERIA.ObjectLibrary.LORDERIAPointEx max = new LORDERIA.ObjectLibrary.LORDERIAPointEx ();
				LORDERIA.ObjectLibrary.LORDERIAUtility.FindExtents ( docAccessInterface, min, max );
				// Takes the larger span from either the header extents or the measured extents, so
				// a stale header can't make the tolerance too small. For a span of 500 by 200
				// units the tolerance is 500 / 10000 = 0.05.
				maxDiff = Math.Max (Math.Max (max.X - min.X, max.Y - min.Y), maxDiff);
				curveFitTolerance = maxDiff / 10000;
				curveFitToleranceSet = true;
				return curveFitTolerance;
			}
			else
				return curveFitTolerance;
		}

		/// <summary>
		/// clear all the errors if any
		/// </summary>
		public void ClearErrorInformation ()
		{
			ErrorBuffer.ClearErrors ();
		}


		/// <summary>
		/// critical procedure: do all nessecary and file writing stuffs
		/// </summary>
		/// <returns> bool if sucessful or not</returns>
		private bool CreateFileStream ()
		{
			bool completed = false;
			// Nothing is written unless a layer list, a non-empty file name and a document are all
			// present; in that case false is returned and OpenFileStream is never called.
			if (layerList != null && FileName != "" && docAccessInterface != null)
			{
				if (OpenFileStream ())
				{
					// The caller's culture is saved so it can be put back after writing.
					CultureInfo culture = CultureInfo.CurrentCulture;
					//making sure that regardless of user's current culture/locale
					//numbers are in cutural neutral format
					//this is done in multiple places for the purpose of multithreading and COM interoperability
					CultureInfo neutralCulture = new CultureInfo ( "en-US" );
					// Forces "." as the decimal separator while entities are written, so the
					// output file doesn't depend on the user's locale.
					Thread.CurrentThread.CurrentCulture = neutralCulture;
					BeforeWriteEntityList ();
					WriteEntityList ();
					AfterWriteEntityList ();
					// The stream is closed before completed is set, so a throw from any step
					// before this leaves completed false. It also skips restoring the culture, so
					// the thread keeps en-US.
					CloseFileStream ();
					completed = true;					
					Thread.CurrentThread.CurrentCulture = culture;
				}
			}
			return completed;
		}

		/// <summary>
 		/// Writes the file with the defaults assigned.
		/// </summary>
		/// <returns>True if successful.</returns>
		public bool ExportFile ()
		{
			bool completed = false;

			// Scale must be greater than zero and less than 1000000; each check reads the header
			// again, so the header must be present.
			if ( docAccessInterface.GetHeader().ScaleFactor == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( docAccessInterface.GetHeader().ScaleFactor >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor );
			}
			else if (docAccessInterface.GetHeader ().ScaleFactor < 0)
			{
				throw new System.ArgumentException ("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader ().ScaleFactor);
			}

			// Reset on every export so the first move of a new file is treated as the first again.
			firstMove = true;

			BeforeExportFile();
			// AfterExportFile runs only if CreateFileStream returns without throwing.
			completed=CreateFileStream();			
			AfterExportFile();
			return completed;
		}


		/// <summary>
		/// Writes the file with the defaults assigned.
		/// </summary>
		/// <returns>True if successful.</returns>
		public bool ExportFile (bool realTime)
		{
			bool completed = false;

			if ( docAccessInterface.GetHeader().ScaleFactor == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( docAccessInterface.GetHeader().ScaleFactor >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor );
			}
			else if (docAccessInterface.GetHeader ().ScaleFactor < 0)
			{
				throw new System.ArgumentException ("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader ().ScaleFactor);
			}

			firstMove = true;

			BeforeExportFile();
			// RealTime is set after BeforeExportFile, so that hook still sees the previous flush
			// setting.
			RealTime=realTime;
			completed=CreateFileStream();			
			AfterExportFile();
			return completed;
		}


		/// <summary>
		/// Writes the file with some # of entities defined in the layerList.
		/// This override of ExportFile is only used for exporting text.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="realTime"></param>
		/// <returns></returns>
		public bool ExportFile (string fileName, bool realTime)
		{
			bool completed = false;

			if ( docAccessInterface.GetHeader().ScaleFactor == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( docAccessInterface.GetHeader().ScaleFactor >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor );
			}
			else if (docAccessInterface.GetHeader ().ScaleFactor < 0)
			{
				throw new System.ArgumentException ("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader ().ScaleFactor);
			}

			// all enabled objects fall under BLOCK group.  We need to place all the text enties in
			// a single layer.
			ArrayList blockList = docAccessInterface.GetObjectList( LORDERIA.ObjectLibrary.EN_ListType.BLOCK );
			LORDERIA.ObjectLibrary.LORDERIALayer firstLayer = ( LORDERIA.ObjectLibrary.LORDERIALayer ) layerList[ 0 ];
		
			ArrayList entityList = new ArrayList();
			for( int i = 0; i < blockList.Count; i++ )
			{
				LORDERIA.ObjectLibrary.LORDERIABlock aBlock = ( LORDERIA.ObjectLibrary.LORDERIABlock ) blockList[ i ];
				
				for( int j = 0; j < aBlock.EntityList.Count; j++ )
				{
					LORDERIA.ObjectLibrary.LORDERIAEntity anEntity = ( LORDERIA.ObjectLibrary.LORDERIAEntity ) aBlock.EntityList[ j ];
					if( anEntity.EntityType == LORDERIA.ObjectLibrary.EN_EntityType.TEXT )
					{
						// Entities are added to the first layer, not moved out of their blocks, so
						// each text ends up in both places.
						firstLayer.Add( ref anEntity );
					}
				}
			}
		
			firstMove = true;

			BeforeExportFile();
			FileName=fileName;
			RealTime=realTime;
			completed=CreateFileStream();			
			AfterExportFile();
			return completed;
		}

		/// <summary>
		/// writes the entity list into the file based on enity list
		/// </summary>
		/// <returns></returns>
		public bool ExportFile(System.Collections.ArrayList entityList, string fileName, bool realTime)
		{

			bool completed = false;

			if ( docAccessInterface.GetHeader().ScaleFactor == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( docAccessInterface.GetHeader().ScaleFactor >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor );
			}
			else if (docAccessInterface.GetHeader ().ScaleFactor < 0)
			{
				throw new System.ArgumentException ("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader ().ScaleFactor);
			}
		
			firstMove = true;

			// Resets the pen position to the origin so moves in this export don't carry over from
			// a previous one.
			currentPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx ( 0, 0 );

			BeforeExportFile();
			FileName=fileName;
			RealTime=realTime;

			LORDERIA.ObjectLibrary.LORDERIALayer tempLayer = new LORDERIA.ObjectLibrary.LORDERIALayer();
			tempLayer.Enabled = true;
			tempLayer.EntityList = entityList;

			// Replaces the document's layer list contents with a single temporary enabled layer
			// holding only the given entities; the caller's list becomes that layer's EntityList.
			layerList.Clear ();
			layerList.Add ( tempLayer );
			
			completed=CreateFileStream();			
			AfterExportFile();
			return completed;
		}


		/// <summary>
		/// writes the entity list into string based on enity list
		/// </summary>
		/// <returns></returns>
		public bool ExportFile ( System.Collections.ArrayList entityList, double scale, int accuracy, LORDERIA.ObjectLibrary.LORDERIAPointEx endPoint )
		{
			bool completed = false;

			if ( scale == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( scale >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + scale );
			}
			else if ( scale < 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be negative. The given value is " + scale );
			}
		
			firstMove = true;

			currentPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx( 0, 0 );

			// The accuracy goes into both the field and the header, because
			// AdjustWritingNumberFormat prefers the header value.
			writingAccuracy = accuracy;

			docAccessInterface.GetHeader().WritingAccuracy = accuracy;

			ScaleFactor = scale;

			BeforeExportFile ();

			LORDERIA.ObjectLibrary.LORDERIALayer tempLayer = new LORDERIA.ObjectLibrary.LORDERIALayer();
			tempLayer.Enabled = true;
			tempLayer.EntityList = entityList;

			layerList.Clear ();
			layerList.Add ( tempLayer );

			// This overload writes without OpenFileStream or CloseFileStream and without switching
			// culture, so the derived writer must already have an output target, for example one
			// given through SetFileWriter.
			if ( layerList != null && FileName != "" && docAccessInterface != null )
			{
				AdjustWritingNumberFormat ();
				WriteEntityList ();

				if ( docAccessInterface.GetHeader().AddEndingMove )
				{
					WriteEndingMove ( endPoint, scale );
				}

				// Reports the final pen position back through endPoint, so a following call can
				// continue from where this one stopped.
				endPoint.X = currentPos.X;
				endPoint.Y = currentPos.Y;			

				completed = true;
			}
			
			AfterExportFile ();

			return completed;
		}


		public bool ExportFile ( System.Collections.ArrayList entityList, string fileName, bool realTime, LORDERIA.ObjectLibrary.LORDERIAPointEx startingPoint )
		{

			bool completed = false;

			if ( docAccessInterface.GetHeader().ScaleFactor == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( docAccessInterface.GetHeader().ScaleFactor >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor );
			}
			else if (docAccessInterface.GetHeader ().ScaleFactor < 0)
			{
				throw new System.ArgumentException ("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader ().ScaleFactor);
			}
		
			firstMove = true;

			currentPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx( 0, 0 );

			BeforeExportFile();
			FileName=fileName;
			RealTime=realTime;

			LORDERIA.ObjectLibrary.LORDERIALayer tempLayer = new LORDERIA.ObjectLibrary.LORDERIALayer();
			tempLayer.Enabled = true;
			tempLayer.EntityList = entityList;

			layerList.Clear ();
			layerList.Add ( tempLayer );
			
			// Overrides the origin set just above, so writing begins from the given starting
			// point.
			currentPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx( startingPoint.X, startingPoint.Y );
			
			completed=CreateFileStream();			
			AfterExportFile();
			return completed;
		}


		public bool ExportFile ( string fileName, bool realTime, double scale, int accuracy )
		{
			bool completed = false;

			if ( scale == 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be zero" );
			}
			else
			if ( scale >= 1000000 )
			{
				throw new System.ArgumentException( "Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + scale );
			}
			else if ( scale < 0 )
			{
				throw new System.ArgumentException( "Exporting scale factor cannot be negative. The given value is " + scale );
			}
		
			firstMove = true;

			// Scale and accuracy are stored before the export; the scale goes into the header,
			// which the checks of the other overloads read, and into the field the entity writers use.
			// The accuracy goes into both the field and the header, which AdjustWritingNumberFormat prefers.
			docAccessInterface.GetHeader().ScaleFactor = scale;
			ScaleFactor = scale;
			writingAccuracy = accuracy;
			docAccessInterface.GetHeader().WritingAccuracy = accuracy;

			BeforeExportFile();
			FileName = fileName;
			RealTime = realTime;

			completed = CreateFileStream();			
			AfterExportFile();
			return completed;
		}


		/// <summary>
		/// get the erros from File Writer as a string
		/// </summary>
		/// <returns></returns>
		public string GetErrorString ()
		{
			return ErrorBuffer.GetErrorString ();
		}


		/// <summary>
		/// check if streaming object is available
		/// </summary>
		/// <returns></returns>
		protected virtual bool OutputStreamAvailable ()
		{
			return true;
		}


		/// <summary>
		///  re-write any information before writing entities
		///  not implemented at this version.
		/// </summary>
		/// <returns></returns>
		public bool ReExportFile ()
		{
			return false;
		}


		/// <summary>
		/// Sets or query writing accuracy
		/// </summary>
		public int Accuracy
		{
			get
			{
				return writingAccuracy;
			}
			set
			{
				writingAccuracy = value;
			}
		}

		/// <summary>
		/// Sets infomation obtained from the Reader:
		///     *doc access, *layer *filename
		/// </summary>
		/// <param name="documentAccess"></param>
		public void SetDocumentInterface ( LORDERIA.ObjectLibrary.IEntityDocumentAccess documentAccess )
		{
			docAccessInterface = documentAccess;
			// The layer list and file name are taken from the document once, here; later changes
			// to the header's export file name are not picked up.
			layerList = docAccessInterface.GetObjectList( LORDERIA.ObjectLibrary.EN_ListType.LAYER );
			FileName = docAccessInterface.GetHeader().ExportFileName;
			RealTime = docAccessInterface.GetHeader().RealTime;
			// SetDefaults runs last so a derived writer can override the values just read from the
			// header.
			SetDefaults();
		}


		/// <summary>
		/// set defaults
		/// </summary>
		protected virtual void SetDefaults()
		{
		}


		public virtual void SetFileWriter(System.IO.StreamWriter stream)
		{
			return;
		}


		/// <summary>
		/// Returns a list of file types supported by derived class
		/// each writer class should implement this
		/// to self-describe what types of files the writer can write to
		/// </summary>
		/// <returns></returns>
		public virtual string []SupportedFileTypes()
		{
			return null;
		}

		/// <summary>
		/// write an Ending Move for the current position on the given
		/// </summary>
		/// <param name="endPoint">the reference point to write the ending move</param>
		/// <returns>true if it is sucessful</returns>
		protected virtual bool WriteEndingMove ( LORDERIA.ObjectLibrary.LORDERIAPointEx endPoint, double scale )
		{
			return false;
		}

		/// <summary>
		/// write all entities to file
		/// a call back to the dispatcher which dispatch entities to specific functions for each entity
		/// it is better that the OutputStreamAvailable () gets called first
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public bool WriteEntity ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity )
		{
			bool completed = false;
			// When the stream is unavailable, or the type has no case, false is returned and
			// nothing is written.
			if ( OutputStreamAvailable () )
				switch( entity.EntityType )
			{
				case LORDERIA.ObjectLibrary.EN_EntityType.POINT:
					return WriteEntityPoint ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.LINE:
					return WriteEntityLine ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.CIRCLE:
					return WriteEntityCircle ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.ARC:
					return WriteEntityArc ( ref entity, ref currentPos, scaleFac );

				// Full ellipses go to the elliptical-arc writer; WriteEntityEllipse is never
				// called from here.
				case LORDERIA.ObjectLibrary.EN_EntityType.ELLIPSE:
					// treated as an ellipticalArc
					return WriteEntityEllipticalArc ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.ELLIPTICALARC:
					return WriteEntityEllipticalArc ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.INSERT:
					return WriteEntityInsert ( ref entity, ref currentPos, scaleFac );

				//not implemented yet
				case LORDERIA.ObjectLibrary.EN_EntityType.LAYER:
				// These types are skipped and reported as not written.
				case LORDERIA.ObjectLibrary.EN_EntityType.BLOCK:
				case LORDERIA.ObjectLibrary.EN_EntityType.IMAGEEX:
				case LORDERIA.ObjectLibrary.EN_EntityType.DUALIMAGE:
				case LORDERIA.ObjectLibrary.EN_EntityType.WIPEOUT:
				case LORDERIA.ObjectLibrary.EN_EntityType.VIEWPORT:
				case LORDERIA.ObjectLibrary.EN_EntityType.OLEFRAME:
				case LORDERIA.ObjectLibrary.EN_EntityType.OLE2FRAME:
				case LORDERIA.ObjectLibrary.EN_EntityType.ATTDEF:
				case LORDERIA.ObjectLibrary.EN_EntityType.ATTRIB:
				case LORDERIA.ObjectLibrary.EN_EntityType.GCMTEXT:
				case LORDERIA.ObjectLibrary.EN_EntityType.DIMENSION:
				case LORDERIA.ObjectLibrary.EN_EntityType.TOLERANCE:
				case LORDERIA.ObjectLibrary.EN_EntityType.SEQEND:

					return completed;

				case LORDERIA.ObjectLibrary.EN_EntityType.UNKNOWN:
					return WriteEntityUnKnown ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.LWPOLYLINE:
					return WriteEntityLWPolyLine ( ref entity, ref currentPos, scaleFac );
								
				case LORDERIA.ObjectLibrary.EN_EntityType.VERTEX:
					return WriteEntityVertex ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.POLYLINE:
					return WriteEntityPolyLine ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.MLINE:
					return WriteEntityMLine ( ref entity, ref currentPos, scaleFac );
		
				case LORDERIA.ObjectLibrary.EN_EntityType.RAY:
					return WriteEntityRay ( ref entity, ref currentPos, scaleFac );
		
				case LORDERIA.ObjectLibrary.EN_EntityType.XLINE:
					return WriteEntityXLine ( ref entity, ref currentPos, scaleFac );
					
				case LORDERIA.ObjectLibrary.EN_EntityType.TRACE:
					return WriteEntityTrace ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.SPLINE:
					return WriteEntitySpline ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.HATCH:
					// Plain hatches are reported as written without output; only HATCHEX reaches a
					// writer.
					return true;

				case LORDERIA.ObjectLibrary.EN_EntityType.HATCHEX:
					return WriteEntityHatchEx ( ref entity, ref currentPos, scaleFac );
			
				case LORDERIA.ObjectLibrary.EN_EntityType.SOLID:
					return WriteEntitySolid ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType._3DFACE:
					return WriteEntity3DFace ( ref entity, ref currentPos, scaleFac );
			
				
				case LORDERIA.ObjectLibrary.EN_EntityType.SHAPE:
					return WriteEntityShape ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.MTEXT:
					return WriteEntityMText ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.TEXT:
					return WriteEntityText ( ref entity, ref currentPos, scaleFac );

				case LORDERIA.ObjectLibrary.EN_EntityType.DEG3BEZIER:
					return WriteEntityDeg3Bezier ( ref entity, ref currentPos, scaleFac );					
	
				case LORDERIA.ObjectLibrary.EN_EntityType.POLYDRAW:
					return WriteEntityPolyDraw ( ref entity, ref currentPos, scaleFac );					

				case LORDERIA.ObjectLibrary.EN_EntityType.COMMENT:
					return WriteEntityComment ( ref entity, ref currentPos, scaleFac );					
			}

			return completed;
		}

		//
		//  Entity Writer stuff
		//
		protected virtual bool WriteEntity3DFace ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityArc ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityCircle ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityComment ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityDeg3Bezier ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityEllipse ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityEllipticalArc ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityHatch ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityHatchEx ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityInsert ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityLine ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		/// <summary>
		/// Walks only enabled layers and enabled entities, calling the per-layer hooks around each
		/// layer.
		/// </summary>
		protected virtual void WriteEntityList ()
		{
			foreach ( LORDERIA.ObjectLibrary.LORDERIALayer Rlayer in layerList )
			{
				if ( Rlayer.Enabled )
				{
					BeforeWriteLayer ();

					foreach( LORDERIA.ObjectLibrary.LORDERIAEntity aEntity in Rlayer.EntityList ) 
					{
						// A local copy is needed because a foreach variable can't be passed by
						// ref.
						LORDERIA.ObjectLibrary.LORDERIAEntity anEntity = aEntity;

						if ( aEntity.Enable )
						{
							WriteEntity ( ref anEntity ); 
						}
					}

					// Each written layer's entity list is emptied, so the document can't be
					// exported again with the same content afterwards.
					Rlayer.EntityList.Clear ();
					// GC.GetTotalMemory(true) forces a full collection before measuring, which
					// costs time for every layer.
					Console.WriteLine ("After EntityList Clear is {0} KBs.",GC.GetTotalMemory(true)/1024);

					AfterWriteLayer ();
				}
			}
		}


		protected virtual bool WriteEntityLWPolyLine ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityMLine ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityMText ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityPoint ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityPolyDraw ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityPolyLine ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityRay ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityShape ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntitySolid ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntitySpline ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityText ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityTrace ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityUnKnown ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityVertex ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		protected virtual bool WriteEntityXLine ( ref LORDERIA.ObjectLibrary.LORDERIAEntity entity, ref LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPos, double scale )
		{
			return false;
		}


		/// <summary>
		/// Curve tolerance specifies how close the approximation of the arc crosses between the segments
		/// clas will be called after open the output stream.
		/// </summary>
		public double CurveFitTolerance
		{
			get
			{
				return curveFitTolerance;
			}
			set
			{
				// An explicit value, including zero, stops CalculateCurveFitTolerance from
				// computing its own.
				curveFitToleranceSet = true;
				curveFitTolerance = value;
			}
		}


		/// <summary>
		/// query the current position
		/// </summary>
		public LORDERIA.ObjectLibrary.LORDERIAPointEx CurrentPosition
		{
			get
			{
				return currentPos;
			}
			set
			{
				currentPos = value;
			}
		}

		
		/// <summary>
		/// query the errors from File Writer
		/// </summary>
		protected LORDERIA.ObjectLibrary.ErrorMessages ErrorBuffer
		{
			get
			{
				return errorBuffer;
			}
		}


		/// <summary>
		/// query export file type
		/// </summary>
		public string ExportFileType
		{
			get
			{
				return exportType;
			}
			set
			{
				exportType = value;
			}
		}


		/// <summary>
		/// Sets or query export file name
		/// </summary>
		public string FileName
		{
			get
			{
				return exportFileName;
			}
			set
			{
				exportFileName = value;
			}
		}
		

		/// <summary>
		/// Sets or query whether to flush the File Writer as writing/appending
		/// </summary>
		public bool RealTime
		{
			get
			{
				return realTimeFlush;
			}
			set
			{
				realTimeFlush = value;
			}
		}

		//
		// Other public functions
		//

		/// <summary>
		/// scale factor to pass for file writers
		/// </summary>
		public double ScaleFactor
		{
			get
			{
				return scaleFac;
			}
			set
			{
				scaleFac = value;
			}
		}


		/// <summary>
		/// setting for saving to new file
		/// </summary>
		protected LORDERIA.ObjectLibrary.ConversionSettings WriterSettings
		{
			get
			{
				return conversionSettings;
			}
			set
			{
				conversionSettings = value;
			}
		}


		/// <summary>
		/// open the output stream
		/// </summary>
		/// <returns></returns>
		abstract protected bool OpenFileStream ();
	}
}
