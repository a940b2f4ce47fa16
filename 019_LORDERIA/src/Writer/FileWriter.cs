using System;
using System.Collections;
using System.IO;
using System.Threading;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Writer
{
    /// <summary>
    /// Summary description for FileWriter.
    /// 
    /// The base class takes a drawing's full entity list as an input and writes a
    /// file which can be imported by a CNC machine. 
    /// 
    /// This class defines an virtual interface which can be overridden by classes
    /// which provide support for DXF and CNC INT files. It also provides a common interface
    /// which can be accessed by external application elements. 
    /// 
    /// - This class provides a list of layers to be exported, file name and
    ///   current position (for move commands).
    /// 
    /// - This class provides an instance of IEntityWrite, this is an implementation independent interface
    ///   to the actual drawing element. The document accessed by this class does not have 
    ///   to the the one being viewed (thus, the viewed document could be exported).
    /// 
    /// Since this is an abstract class, an instance of this class cannot be created, one must supply a class 
    /// that inherits it.
    /// </summary>
    public abstract class FileWriter : LORDERIA.ObjectLibrary.IEntityWrite, LORDERIA.ObjectLibrary.IErrorInfoProvider
    {
        #region Data Members
        #region protected		
        /// <summary>
        /// defines the IEntityDocumentAccess Interface.
        /// </summary>
        protected IEntityDocumentAccess docAccessInterface;
        /// <summary>
        /// defines an ArrayList of LORDERIALayers.
        /// </summary>
        protected ArrayList layerList;
        /// <summary>
        /// defines the writing accuracy. Default is 12.
        /// </summary>
        protected int writingAccuracy = 12;
        /// <summary>
        /// defines the last postion.
        /// </summary>
        protected LORDERIAPointEx currentPos;
        #endregion

        #region private
        private string exportFileName;
        private double scaleFac;

        private string exportType;
        private ErrorMessages errorBuffer = new ErrorMessages();
        private bool realTimeFlush;
        private ConversionSettings conversionSettings;
        /// <summary>
        /// Marks whether a tolerance has already been chosen, either through the property or by a
        /// calculation, so that a value set explicitly is never overwritten.
        /// </summary>
        private bool curveFitToleranceSet;
        private double curveFitTolerance;			//The distance from the true 
														//point of curvature which is allowed for approximation.
        #endregion

        #region public
        protected bool firstMove;
        /// <summary>
        /// Stays empty until AdjustWritingNumberFormat runs, so a writer that formats numbers
        /// before that call gets the empty format.
        /// </summary>
        protected string numberFormat = "";
        #endregion
        #endregion
        #region data properties
        public double CurveFitTolerance
        {
            get
            {
                return curveFitTolerance;
            }
            set
            {
                // Setting the tolerance by hand also stops CalculateCurveFitTolerance from
                // replacing it with a value taken from the drawing size.
                curveFitToleranceSet = true;
                curveFitTolerance = value;
            }
        }
        protected ErrorMessages ErrorBuffer
        {
            get
            {
                return errorBuffer;
            }
        }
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

        public LORDERIAPointEx CurrentPosition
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
        protected ConversionSettings WriterSettings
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
        #endregion

        #region abstract functions
        /// <summary>
        /// Opens the file stream based on the FileName property.
        /// </summary>
        /// <returns>Successful operation status indicator.</returns>
        protected abstract bool OpenFileStream();
        /// <summary>
        /// Closes the file stream.
        /// </summary>
        protected abstract void CloseFileStream();
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for a base FileWriter instance. Initializes properties to default.
        /// </summary>
        public FileWriter()
        {
            // Initial defaults: a scale of 1 leaves coordinates as they are, and the empty file
            // name makes CreateFileStream refuse to write until a name is set.
            exportType = "";
            currentPos = new LORDERIAPointEx();
            scaleFac = 1;
            exportFileName = "";
            realTimeFlush = false;
            conversionSettings = new ConversionSettings();
            curveFitToleranceSet = false;
        }

        #endregion //Constructors
        #region public functions
        /// <summary>
        /// Exports an entity to a file.
        /// </summary>
        /// <param name="entity">Entity to be exported.</param>
        /// <returns>Successful operation status indictor.</returns>
        public bool WriteEntity(ref LORDERIAEntity entity)
        {
            // Stays false when no stream is available or when the entity type has no case below,
            // so unhandled types are reported as not written.
            bool resultBool = false;
            //Only write entities to data streams where the data stream has been opened.
            if (OutputStreamAvailable())
            {
                // Each case hands over the shared current position by reference, which lets a
                // writer move it forward for the entity that follows.
                switch (entity.EntityType)
                {
                    case EN_EntityType.POINT:
                        resultBool = WriteEntityPoint(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.LINE:
                        resultBool = WriteEntityLine(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.CIRCLE:
                        resultBool = WriteEntityCircle(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.ARC:
                        resultBool = WriteEntityArc(ref entity, ref currentPos, scaleFac);
                        break;
                    // A full ellipse uses the elliptical arc writer as well; WriteEntityEllipse is
                    // never called from this method.
                    case EN_EntityType.ELLIPSE:
                        resultBool = WriteEntityEllipticalArc(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.ELLIPTICALARC:
                        resultBool = WriteEntityEllipticalArc(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.INSERT:
                        resultBool = WriteEntityInsert(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.UNKNOWN:
                        resultBool = WriteEntityUnKnown(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.LWPOLYLINE:
                        resultBool = WriteEntityLWPolyLine(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.VERTEX:
                        resultBool = WriteEntityVertex(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.POLYLINE:
                        resultBool = WriteEntityPolyLine(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.MLINE:
                        resultBool = WriteEntityMLine(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.RAY:
                        resultBool = WriteEntityRay(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.XLINE:
                        resultBool = WriteEntityXLine(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.TRACE:
                        resultBool = WriteEntityTrace(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.SPLINE:
                        resultBool = WriteEntitySpline(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.HATCH:
                        resultBool = WriteEntityHatch(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.HATCHEX:
                        resultBool = WriteEntityHatchEx(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.SOLID:
                        resultBool = WriteEntitySolid(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType._3DFACE:
                        resultBool = WriteEntity3DFace(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.SHAPE:
                        resultBool = WriteEntityShape(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.MTEXT:
                        resultBool = WriteEntityMText(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.TEXT:
                        resultBool = WriteEntityText(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.DEG3BEZIER:
                        resultBool = WriteEntityDeg3Bezier(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.POLYDRAW:
                        resultBool = WriteEntityPolyDraw(ref entity, ref currentPos, scaleFac);
                        break;
                    case EN_EntityType.COMMENT:
                        resultBool = WriteEntityComment(ref entity, ref currentPos, scaleFac);
                        break;
                }
            }
            return resultBool;
        }

        /// <summary>
        /// Re-Exports a file which has already been exported.
        ///
        /// Base Class - always returns false.
        /// </summary>
        /// <returns>Successful operation status indictor.</returns>
        public bool ReExportFile()
        {
            return false;
        }

        /// <summary>
        /// The distance from the true point of curvature which is allowed
        /// for approximation. If the tolerance has not previously been set 
        /// (CurveFitToleranceSet = false) then set it based on the dimensions of the drawing.
        /// </summary>
        /// <returns>The curve fit tolerance.</returns>
        protected double CalculateCurveFitTolerance()
        {
            if (!curveFitToleranceSet)
            {
                // The size of the drawing is the larger of the header extents and the extents
                // found by scanning the entities; the tolerance is one ten-thousandth of that.
                LORDERIAHeader docHeader = docAccessInterface.GetHeader();
                double maxRowDimension = Math.Max((double)(docHeader.ExtMax.X - docHeader.ExtMin.X),
                                                   (double)(docHeader.ExtMax.Y - docHeader.ExtMin.Y));

                LORDERIAPointEx minPt = new LORDERIAPointEx();
                LORDERIAPointEx maxPt = new LORDERIAPointEx();

                LORDERIAUtility.FindExtents(docAccessInterface, minPt, maxPt);
                maxRowDimension = Math.Max((double)(Math.Max((double)(maxPt.X - minPt.X), (double)(maxPt.Y - minPt.Y))),
                                                    maxRowDimension);
                // For instance, a drawing 500 units across gives a tolerance of 0.05.
                curveFitTolerance = maxRowDimension / 10000;
                // The value is cached, so any later change to the drawing does not alter the
                // tolerance unless the property is assigned again.
                curveFitToleranceSet = true;
                return curveFitTolerance;
            }
            else
                return curveFitTolerance;
        }

        /// <summary>
        /// Common code for writing over entities.
        /// </summary>
        protected virtual void WriteEntityList()
        {
            // Disabled layers are skipped entirely, including their before and after hooks; inside
            // an enabled layer, disabled entities are skipped one by one.
            foreach (LORDERIALayer layerTest in layerList)
            {
                if (layerTest.Enabled == true)
                {
                    this.BeforeWriteLayer();
                    foreach (LORDERIAEntity testEtyInLayer in layerTest.EntityList)
                    {
                        // A local copy is needed because a foreach iteration variable cannot be
                        // passed by ref, and WriteEntity takes its argument by ref.
                        LORDERIAEntity testEntity = testEtyInLayer;
                        if (testEtyInLayer.Enable)
                        {
                            this.WriteEntity(ref testEntity);
                        }
                    }
                    this.AfterWriteLayer();
                }
            }
        }

        /// <summary>
        /// Defines whether there is an output stream available.  This is used to 
        /// gate writing when there is not a valid stream.  Stream is
        /// available unless overridden.
        /// </summary>
        /// <returns>Output stream availability status.</returns>
        protected virtual bool OutputStreamAvailable()
        {
            // Writers that open a real stream override this method so that WriteEntity does
            // nothing while no stream is open.
            return true;
        }

        #region Virtual functions

        /// <summary>
        /// To be overriden by the supported file categaory. Used as a hook in the export operation.
        /// </summary>
        protected virtual void BeforeExportFile()
        {
            return;
        }

        /// <summary>
        /// To be overriden by the supported file categaory. Used as a hook in the export operation.
        /// </summary>
        protected virtual void AfterExportFile()
        {
            return;
        }

        /// <summary>
        /// To be overriden by the supported file categaory. Used as a hook in the write entities operation.
        /// </summary>
        protected virtual void BeforeWriteEntityList()
        {
            return;
        }

        /// <summary>
        /// To be overriden by the supported file categaory. Used as a hook in the write entities operation.
        /// </summary>
        protected virtual void AfterWriteEntityList()
        {
            return;
        }

        /// <summary>
        ///  To be overriden by the supported file categaory. Used as a hook to set default values if be
        /// the file structure used.
        /// </summary>
        protected virtual void SetDefaults()
        {
            return;
        }

        protected virtual void BeforeWriteLayer()
        {
            return;
        }

        protected virtual void AfterWriteLayer()
        {
            return;
        }

        #region entity writing functions

        /// <summary>
        /// Write support abstract class function for line objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for arc objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for circle objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityCircle(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for ellipse objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityEllipse(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for elliptical arc objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityEllipticalArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for point objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityPoint(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for insert objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityInsert(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for unknown objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityUnKnown(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for LWpolyline objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityLWPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for polyline objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for vertex of polyline objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityVertex(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for mline objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityMLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for mtext objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityMText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for trace objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityTrace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for solid objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntitySolid(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for 3Dface objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntity3DFace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for xline objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityXLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for ray objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityRay(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for spline objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntitySpline(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for text objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for degree3 bezier objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityDeg3Bezier(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for polydraw objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityPolyDraw(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for shape objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityShape(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for hatch objects. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityHatch(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        /// <summary>
        /// Write support abstract class function for comments. To be overrided by the file format to be supported.
        /// </summary>
        /// <param name="entity">Entity being exported.</param>
        /// <param name="CurrentPos">Current starting point for operation.</param>
        /// <param name="scale">Scale factor to be utilized.</param>
        /// <returns>Successful operation status indictor.</returns>
        protected virtual bool WriteEntityComment(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        protected virtual bool WriteEntityHatchEx(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            return false;
        }

        protected virtual bool WriteEndingMove(LORDERIAPointEx endPoint, double scale)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// A routine to build the NumberFormat for writing floating point numbers.
        /// </summary>
        protected void AdjustWritingNumberFormat()
        {
            if (this.docAccessInterface == null)
            {
                // Produces a fixed-point format string, for example "F12" with the default
                // accuracy, giving 12 decimal places.
                numberFormat = "F" + writingAccuracy.ToString();

            }
            else
            {
                // When a header exists, its accuracy takes precedence over this writer's own
                // accuracy field.
                if (this.docAccessInterface.GetHeader() != null)
                {
                    numberFormat = "F" + this.docAccessInterface.GetHeader().WritingAccuracy.ToString();
                }
                else
                {
                    numberFormat = "F" + writingAccuracy.ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// Prepares a File for export and writes the layers' entities to it.
        /// </summary>
        /// <returns>Returns true if the file was written properly, false if not.</returns>
        private bool CreateFileStream()
        {
            bool retVal = false;
            // Nothing is opened unless layers, a file name and a document are all present;
            // otherwise the method returns false without any side effect.
            if (((layerList != null) && (FileName != "")) && (docAccessInterface != null))
            {
                if (OpenFileStream())
                {
                    //Keep the culture the same as the US.
                    System.Globalization.CultureInfo saveInteractiveInfo =
                       System.Globalization.CultureInfo.CurrentCulture;
                    System.Globalization.CultureInfo saveExportInfo =
                       new System.Globalization.CultureInfo("en-US");

                    // The culture is set to en-US while writing so that numbers come out with a
                    // period as the decimal separator whatever the user's locale is.
                    Thread.CurrentThread.CurrentCulture = saveExportInfo;
                    this.BeforeWriteEntityList();

                    WriteEntityList();
                    this.AfterWriteEntityList();
                    // The stream is closed before the culture is put back, so every write happens
                    // under en-US.
                    CloseFileStream();
                    retVal = true;

                    // The previous culture is only restored on the normal path; if anything above
                    // throws, the thread keeps en-US.
                    Thread.CurrentThread.CurrentCulture = saveInteractiveInfo;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Retrieves the file types supported for the write implementation (".cnc",".int"...) etc..
        /// </summary>
        /// <returns>String array containing the supported file types for the DLL.</returns>
        public virtual string[] SupportedFileTypes()
        {
            // The base class returns null instead of an empty array, so callers need to check for
            // null.
            return null;
        }

        /// <summary>
        /// Exports the drawing's contents to a file.
        ///
        /// This requires the file name (FileName) to be set with the full path.  This also requires
        /// the Layer list to be set.  The layer list is an ArrayList of the layers containing
        /// the entities to be exported.
        ///
        /// </summary>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile()
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            if (docAccessInterface.GetHeader().ScaleFactor == 0)
            {
                // Only scale factors greater than 0 and below 1000000 are accepted, and the checks
                // run before any hook or any file work begins.
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (docAccessInterface.GetHeader().ScaleFactor >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }
            if (docAccessInterface.GetHeader().ScaleFactor < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }
            // Reset for each export so a writer can treat the first move of a run differently from
            // the ones after it.
            firstMove = true;
            this.BeforeExportFile();
            bool retVal = CreateFileStream();
            this.AfterExportFile();
            return retVal;
        }

        /// <summary>
        /// Overloaded: Passes a parameter indicating whether file should be flushed and closed after each entity is written.
        /// 
        /// Exports the drawing's contents to a file.
        ///
        /// This requires the file name (FileName) to be set with the full path.  This also requires
        /// the Layer list to be set.  The layer list is an ArrayList of the layers containing
        /// the entities to be exported.
        ///
        /// </summary>
        /// <param name="realTime">Flag to indicate whether file should be flushed and closed after each entity is written.</param>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile(bool realTime)
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            if (docAccessInterface.GetHeader().ScaleFactor == 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (docAccessInterface.GetHeader().ScaleFactor >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }
            if (docAccessInterface.GetHeader().ScaleFactor < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }

            firstMove = true;
            this.BeforeExportFile();

            // RealTime is set after BeforeExportFile, so that hook still sees the previous value.
            RealTime = realTime;

            bool retVal = CreateFileStream();
            this.AfterExportFile();

            return retVal;
        }

        /// <summary>
        /// Overloaded: Passes the output file name and a parameter indicating whether file should be flushed and closed after each entity is written.
        /// 
        /// Exports the drawing's contents to a file.
        ///
        /// This requires the Layer list to be set.  The layer list is an ArrayList of the layers containing
        /// the entities to be exported.
        ///
        /// </summary>
        /// <param name="fileName">Export file name (i.e. a.dxf, a.cnc ...), can include path</param>
        /// <param name="realTime">Flag to indicate whether file should be flushed and closed after each entity is written.</param>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile(string fileName, bool realTime)
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            if (docAccessInterface.GetHeader().ScaleFactor == 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (docAccessInterface.GetHeader().ScaleFactor >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }
            if (docAccessInterface.GetHeader().ScaleFactor < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }

            firstMove = true;
            this.BeforeExportFile();
            // FileName and RealTime are assigned after BeforeExportFile, so the hook sees the
            // values from the previous export.
            FileName = fileName;

            RealTime = realTime;

            bool retVal = CreateFileStream();
            this.AfterExportFile();

            return retVal;
        }

        /// <summary>
        /// Overloaded: Passes a parameter indicating whether file should be flushed and closed after each entity is written,
        /// as well as the scale factor and accuracy to be used.
        /// 
        /// Exports the drawing's contents to a file.
        ///
        /// This requires the Layer list to be set.  The layer list is an ArrayList of the layers containing
        /// the entities to be exported.
        ///
        /// </summary>
        /// <param name="fileName">Output file name</param>
        /// <param name="realTime">Flag to indicate whether file should be flushed and closed after each entity is written.</param>
        /// <param name="scale">Scale factor to be used for this operation</param>
        /// <param name="accuracy">Accuracy to be used for this operation</param>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile(string fileName, bool realTime, double scale, int accuracy)
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            if (scale == 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (scale >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + scale);
            }
            if (scale < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + scale);
            }

            firstMove = true;

            
            // Writes the scale into the shared document header, so the change outlives this export
            // and is visible to anyone else using that header, and into the field the entity
            // writers use.
            docAccessInterface.GetHeader().ScaleFactor = scale;
            ScaleFactor = scale;
            // Changes the accuracy in both places, because AdjustWritingNumberFormat reads the
            // header first.
            writingAccuracy = accuracy;
            docAccessInterface.GetHeader().WritingAccuracy = accuracy;
            
            this.BeforeExportFile();

            FileName = fileName;
            RealTime = realTime;

            bool retVal = CreateFileStream();
            this.AfterExportFile();

            return retVal;
        }

        /// <summary>
        /// Exports a list of entities.
        /// </summary>
        /// <param name="entityList">Entities to be written.</param>
        /// <param name="fileName">Output file name.</param>
        /// <param name="realTime">When true, file is closed and open each time a move or line command is generated.</param>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile(ArrayList entityList, string fileName, bool realTime)
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            if (docAccessInterface.GetHeader().ScaleFactor == 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (docAccessInterface.GetHeader().ScaleFactor >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }
            if (docAccessInterface.GetHeader().ScaleFactor < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }

            firstMove = true;
            // Every export of an explicit entity list starts at the origin.
            currentPos = new LORDERIAPointEx(0, 0);
            this.BeforeExportFile();

            FileName = fileName;
            RealTime = realTime;

            LORDERIALayer newLayer = new LORDERIALayer();

            //Put all entities on a temporary layer.
            newLayer.Enabled = true;
            newLayer.EntityList = entityList;

            // Replaces the document's layer list with a single temporary layer; because this list
            // came from the document, the document's layers are also changed once this export
            // finishes.
            layerList.Clear();
            layerList.Add(newLayer);

            bool retVal = CreateFileStream();

            this.AfterExportFile();

            return retVal;
        }

        /// <summary>
        /// Exports a list of entities.
        /// </summary>
        /// <param name="entityList">Entities to be written.</param>
        /// <param name="fileName">Output file name.</param>
        /// <param name="realTime">When true, file is closed and open each time a move or line command is generated.</param>
        /// <param name="startingPoint">Starting point.</param>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile(ArrayList entityList, string fileName, bool realTime, LORDERIAPointEx startingPoint)
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            if (docAccessInterface.GetHeader().ScaleFactor == 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (docAccessInterface.GetHeader().ScaleFactor >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }
            if (docAccessInterface.GetHeader().ScaleFactor < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + docAccessInterface.GetHeader().ScaleFactor);
            }

            firstMove = true;
            currentPos = new LORDERIAPointEx(0, 0);
            this.BeforeExportFile();

            FileName = fileName;
            RealTime = realTime;

            LORDERIALayer newLayer = new LORDERIALayer();

            //Put all entities on a temporary layer.
            newLayer.Enabled = true;
            newLayer.EntityList = entityList;

            layerList.Clear();
            layerList.Add(newLayer);

            // Overrides the origin reset above, so the caller's starting point is where the export
            // begins.
            currentPos = new LORDERIAPointEx(startingPoint.X, startingPoint.Y);

            bool retVal = CreateFileStream();
            this.AfterExportFile();

            return retVal;
        }

        /// <summary>
        /// Exports a list of entities.
        /// </summary>
        /// <param name="entityList">Entities to be written.</param>
        /// <param name="scale">Export scale factor</param>
        /// <param name="accuracy">Export accuracy</param>
        /// <param name="endPoint">Contains end point of the operation.</param>
        /// <returns>Success or failure of the operation.</returns>
        public bool ExportFile(ArrayList entityList, double scale, int accuracy, LORDERIAPointEx endPoint)
        {
            //NB:  Scale factor is used by DXFWriter to determine a scale factor for
            //     entity contents in the string.
            //     Export Scale Factor also is used by DXFWriter to determine whether
            //     to break text entities into a "font".
            //     Scale Factor is used by CNCWriter and INTWriter to scale the points
            //     to the export points format.
            bool retVal = false;

            // Checks the scale passed in, not the header's scale.
            if (scale == 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be zero");
            }
            if (scale >= 1000000)
            {
                throw new System.ArgumentException("Exporting scale factor is too large. The maximum allowed is 1000000. The given value is " + scale);
            }
            if (scale < 0)
            {
                throw new System.ArgumentException("Exporting scale factor cannot be negative. The given value is " + scale);
            }

            firstMove = true;
            currentPos = new LORDERIAPointEx(0, 0);

            writingAccuracy = accuracy;
            // Changes the accuracy in both places, because AdjustWritingNumberFormat reads the
            // header first.
            docAccessInterface.GetHeader().WritingAccuracy = accuracy;
            // Unlike the overload that takes a file name and a scale, this one sets the writer's
            // ScaleFactor, which WriteEntity passes on, and leaves the header scale alone.
            ScaleFactor = scale;
            
            this.BeforeExportFile();

            LORDERIALayer newLayer = new LORDERIALayer();

            //Put all entities on a temporary layer.
            newLayer.Enabled = true;
            newLayer.EntityList = entityList;

            layerList.Clear();
            layerList.Add(newLayer);

            // This path writes through whatever stream the writer already holds, set for example
            // through SetFileWriter, and never calls CreateFileStream, Open/CloseFileStream or the
            // entity list hooks, nor does it switch the culture.
            if (((layerList != null) && (FileName != "")) && (docAccessInterface != null))
            {
                AdjustWritingNumberFormat();

                WriteEntityList();

                // The ending move is written only when the header asks for it, and it uses the
                // caller's end point as its target.
                if (this.docAccessInterface.GetHeader().AddEndingMove)
                {
                    WriteEndingMove(endPoint, scale);
                }
                // The caller's end point object is overwritten with the final position, which lets
                // a following export carry on from where this one stopped.
                endPoint.X = currentPos.X; 
                endPoint.Y = currentPos.Y;
                retVal = true;
            }
            this.AfterExportFile();

            return retVal;
        }

        public virtual void SetFileWriter(StreamWriter stream)
        {
        }

        /// <summary>
        /// Sets the interface to Document associated to the export file.
        /// </summary>
        /// <param name="documentAccess">Interface to Document.</param>
        public void SetDocumentInterface(ref IEntityDocumentAccess documentAccess)
        {
            // Must run before any ExportFile overload is called, because they all dereference this
            // interface.
            this.docAccessInterface = documentAccess;

            //Update the members' values based on the document accessor.
            this.layerList = docAccessInterface.GetObjectList(EN_ListType.LAYER);

            //Update the member variables from the document information.
            FileName = docAccessInterface.GetHeader().ExportFileName;
            RealTime = docAccessInterface.GetHeader().RealTime;

            // Runs last, so a derived writer's defaults can rely on the layer list, the file name
            // and RealTime already being loaded from the document.
            SetDefaults();
        }

        public void AddExportingSetting(EN_FileExportSettings setting, object setingValue)
        {
            // Settings are added to the writer's own settings object, which is created in the
            // constructor.
            conversionSettings.AddSetting(setting, setingValue);
        }

        /// <summary>
        /// Retrieves any available error messages.
        /// </summary>
        /// <returns>The latest error message string.</returns>
        public string GetErrorString()
        {
            return ErrorBuffer.GetErrorString();
        }

        /// <summary>
        /// Clears the ErrorBuffer.
        /// </summary>
        public void ClearErrorInformation()
        {
            ErrorBuffer.ClearErrors();
        }
        #endregion
    
    }
}
