/*
 * Holds document-wide settings for one conversion. These cover the drawing extents, units, scale
 * factor, import and export file paths, the export file type, the list of known writer types and
 * some output options that are not saved. The export path is derived rather than stored as given:
 * setting ImportFileName, ExportFileName or ExportFileType runs the ExportFileName setter. That
 * setter looks the export type up in the writer list to pick the file extension. Both constructors
 * call SetUnsavedDefaults for the fields that GetObjectData does not write.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.IO;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary
{
    [Serializable]
    public class LORDERIAHeader: ISerializable
    {
        //header members
        private LORDERIAPointEx boundaryMinPt, boundaryMaxPt, originalMaxPt, originalMinPt;
        private EN_UnitType typeOfUnits ;
        private EN_OtherObjectType objectTypeName;
        private string importFileNamePath;
        private string exportFileNamePath;
        private string exportFileTypeName;
        private bool realTimeFlag;
        private double scaleFac;
        private ArrayList writerList;
        private int writingAccuracy;
        private string readerType;
        private DynamicPropertyHolder dynamicPropertyHolder;
        private bool addStartingMove;
        private bool addEndingMove;
        private bool polylineSmooth;

        #region Header Properties
        public bool PolylineSmooth
        {
            get { return polylineSmooth; }
            set { polylineSmooth = value; }
        }

        public DynamicPropertyHolder DynamicProperties
        {
            get { return dynamicPropertyHolder; }
            set { dynamicPropertyHolder = value; }
        }   

        public string ReaderType
        {
            get { return readerType; }
            set { readerType = value; }
        }

        public int WritingAccuracy
        {
            get { return writingAccuracy; }
            set { writingAccuracy = value; }
        }

        public LORDERIAPointEx ExtMin
        {
            get { return boundaryMinPt; }
            set { boundaryMinPt = value; }
        }

        public LORDERIAPointEx ExtMax
        {
            get { return boundaryMaxPt; }
            set { boundaryMaxPt = value; }
        }

        public LORDERIAPointEx OriginalExtMax
        {
            get { return originalMaxPt; }
            set { originalMaxPt = value; }
        }

        public LORDERIAPointEx OriginalExtMin
        {
            get { return originalMinPt; }
            set { originalMinPt = value; }
        }
        public EN_UnitType Units
        {
            get { return typeOfUnits; }
            set { typeOfUnits = value; }
        }


        /// <summary>
        /// HEADER for a new header; a loaded header takes the saved value.
        /// </summary>
        public EN_OtherObjectType ObjectType
        {
            get { return objectTypeName; }
        }

        public string ImportFileName
        {
            get { return importFileNamePath; }
            // Also re-derives the export path from the new name, so setting the import file
            // replaces any export path set earlier.
            set { importFileNamePath = value; ExportFileName = value; }
        }

        public string ExportFileName
        {
            get { return exportFileNamePath; }
            set
            {
                
                // The extension comes from the writer entry whose TypeName matches the export
                // type, and is "log" when nothing matches. Example: a new header has type "LOGO"
                // and an empty writer list, so the lookup gives -1 and "log" is used.
                int index = GetWriterFileExtension(exportFileTypeName);
                string Extension = (index >= 0) ? ((WriterFileType)writerList[index]).FileExtension : "log";
                // A relative value is not used itself. The path is then built from whatever import
                // path is set at that moment, while a rooted value is passed on as given.
                if (!Path.IsPathRooted(value))
                    exportFileNamePath = LORDERIAUtility.CreateExportFileName(importFileNamePath, Extension);
                else
                    exportFileNamePath = LORDERIAUtility.CreateExportFileName(value, Extension);
            }
        }

        public string ExportFileType
        {
            get { return exportFileTypeName; }
            // Passing the current export path back through its setter re-derives it with the
            // extension of the new type.
            set { exportFileTypeName = value; ExportFileName = exportFileNamePath; }
        }

        public bool RealTime
        {
            get{return realTimeFlag;}
            set{realTimeFlag = value;}
        }

        public double ScaleFactor
        {
            get { return scaleFac; }
            set { scaleFac = value; }
        }

        /// <summary>
        /// Entries are cast to WriterFileType during lookup, so an entry of any other type makes
        /// the file name and type setters throw.
        /// </summary>
        public ArrayList WriterFileList
        {
            get { return writerList; }
            set { writerList = value; }
        }

        #endregion

        public bool AddStartingMove
        {
            get { return addStartingMove; }
            set { addStartingMove = value; }
        }

        public bool AddEndingMove
        {
            get { return addEndingMove; }
            set { addEndingMove = value; }
        }

        //constructor
        public  LORDERIAHeader()
        {
            // ExportFileName is not assigned here, so a new header has no export path until one of
            // the file name or type setters runs.
            objectTypeName = EN_OtherObjectType.HEADER;
            boundaryMinPt = new LORDERIAPointEx();
            boundaryMaxPt = new LORDERIAPointEx();
            typeOfUnits = EN_UnitType.UNITLESS;
            exportFileTypeName = "LOGO";
            realTimeFlag = false;
            scaleFac = 1.0;
            writerList = new ArrayList();
            SetUnsavedDefaults();
        }

        /// <summary>The fields that are not serialised: a new and a loaded header both take these.</summary>
        private void SetUnsavedDefaults()
        {
            writingAccuracy = 12;
            readerType = "";
            dynamicPropertyHolder = new DynamicPropertyHolder();
            addStartingMove = true;
            addEndingMove = true;
            polylineSmooth = true;
        }

        //Functions
        private int GetWriterFileExtension(string value)
        {
            // Compares TypeName without regard to case and returns the first matching index, or -1
            // when none matches.
            int Index = -1;
            int CountWriter = writerList.Count;
            for (int i = 0; i < CountWriter; i++)
            {
                if (((WriterFileType)writerList[i]).TypeName.ToLower() == value.ToLower())
                {
                    Index = i;
                    break;
                }
            }
            return Index;
        }

        #region ISerializable Members

        /// <summary>
        /// Only these fields are written. Writing accuracy, reader type, dynamic properties and the
        /// move and smoothing flags take the defaults of a new header after loading; the original
        /// extents hold their type defaults.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("boundaryMaxPt", boundaryMaxPt);
            info.AddValue("boundaryMinPt", boundaryMinPt);
            info.AddValue("exportFileNamePath", exportFileNamePath);
            info.AddValue("exportFileTypeName", exportFileTypeName);
            info.AddValue("importFileNamePath", importFileNamePath);
            info.AddValue("objectTypeName", objectTypeName);
            info.AddValue("realTimeFlag", realTimeFlag);
            info.AddValue("scaleFac", scaleFac);
            info.AddValue("typeOfUnits", typeOfUnits);
            info.AddValue("writerList", writerList);
        }

        protected LORDERIAHeader(SerializationInfo info, StreamingContext context)
        {
            // A loading constructor does not run the public one, so the unsaved fields are set
            // here first. If the version check fails, the saved fields, the writer list included,
            // stay null, false or zero.
            SetUnsavedDefaults();
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                boundaryMaxPt = (LORDERIAPointEx)info.GetValue("boundaryMaxPt", typeof(LORDERIAPointEx));
                boundaryMinPt = (LORDERIAPointEx)info.GetValue("boundaryMinPt", typeof(LORDERIAPointEx));
                exportFileNamePath = info.GetString("exportFileNamePath");
                exportFileTypeName = info.GetString("exportFileTypeName");
                importFileNamePath = info.GetString("importFileNamePath");
                objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
                realTimeFlag = info.GetBoolean("realTimeFlag");
                scaleFac = info.GetDouble("scaleFac");
                typeOfUnits = (EN_UnitType)info.GetValue("typeOfUnits", typeof(EN_UnitType));
                // Fields are loaded directly, so the export path is not re-derived and keeps the
                // extension it was saved with.
                writerList = (ArrayList)info.GetValue("writerList", typeof(ArrayList));
            }
            
        }
        #endregion
    }
}
