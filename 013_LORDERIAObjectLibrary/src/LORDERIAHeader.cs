/*
 * Ties the export file name to the import path and to the chosen writer type. Setting
 * ImportFileName or ExportFileType reruns the ExportFileName setter. That setter looks the type up
 * in writerList to pick an extension, then rebuilds the path through
 * LORDERIAUtility.CreateExportFileName. Serialization writes stored fields by key in
 * GetObjectData, and the protected constructor reads them back by the same keys. WriterFileList
 * should be filled before the file names are set; otherwise the extension falls back to "log".
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Header for one conversion run: input and output paths, output type, units, scale and drawing
    /// bounds. Only the fields written in GetObjectData survive serialisation; after a load the
    /// accuracy, reader type, dynamic properties and the move and smoothing flags take the
    /// constructor defaults, and the original extents their type defaults.
    /// </summary>
    [Serializable()]
    public class LORDERIAHeader : ISerializable
    {
        // Attributes
        private bool addEndingMove;
        private bool addStartingMove;
        private LORDERIAPointEx boundaryMaxPt;
        private LORDERIAPointEx boundaryMinPt;
        private DynamicPropertyHolder dynamicPropertyHolder;
        private string exportFileNamePath;
        private string exportFileTypeName;
        private string importFileNamePath;
        private EN_OtherObjectType objectTypeName;
        private LORDERIAPointEx originalMaxPt;
        private LORDERIAPointEx originalMinPt;
        private bool polylineSmooth;
        private string readerType;
        private bool realTimeFlag;
        private double scaleFac;
        private EN_UnitType typeOfUnits;
        /// <summary>
        /// Elements are cast to WriterFileType whenever the list is searched, so an element of any
        /// other type makes the lookup throw InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList writerList;
        private int writingAccuracy;

        //Constructors
        public LORDERIAHeader()
        {
            objectTypeName = EN_OtherObjectType.HEADER;
            boundaryMinPt = new LORDERIAPointEx();
            boundaryMaxPt = new LORDERIAPointEx();
            typeOfUnits = EN_UnitType.UNITLESS;
            // This default type name is compared, ignoring case, against the TypeName of each
            // writer in writerList.
            exportFileTypeName = "LOGO";
            realTimeFlag = false;
            scaleFac = 1.0;
            // The list starts empty, so until writers are added the ExportFileName setter always
            // uses the "log" extension.
            writerList = new System.Collections.ArrayList();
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

        /// <summary>
        /// Fields are read only when the current file version is at least FirstModifiedVersion;
        /// otherwise the stored fields, including the lists and points, stay null or zero.
        /// </summary>
        protected LORDERIAHeader(SerializationInfo info, StreamingContext context)
        {
            // This runs before the version check, so it takes effect even when the check reads
            // nothing.
            SetUnsavedDefaults();
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // Each key must match one written in GetObjectData. If one is missing,
                // SerializationInfo throws a SerializationException.
                boundaryMaxPt = (LORDERIAPointEx)info.GetValue("boundaryMaxPt", typeof(LORDERIAPointEx));
                boundaryMinPt = (LORDERIAPointEx)info.GetValue("boundaryMinPt", typeof(LORDERIAPointEx));
                exportFileNamePath = info.GetString("exportFileNamePath");
                exportFileTypeName = info.GetString("exportFileTypeName");
                importFileNamePath = info.GetString("importFileNamePath");
                objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
                realTimeFlag = info.GetBoolean("realTimeFlag");
                scaleFac = info.GetDouble("scaleFac");
                typeOfUnits = (EN_UnitType)info.GetValue("typeOfUnits", typeof(EN_UnitType));
                // The list comes back as a deserialized ArrayList, so the WriterFileType items it
                // holds must themselves be serializable.
                writerList = (System.Collections.ArrayList)info.GetValue("writerList", typeof(System.Collections.ArrayList));
            }
        }

        //Methods
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys are the contract with the protected constructor: renaming one on either
            // side stops files written with the old name from loading.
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

        /// <summary>
        /// Returns the index of the first writer whose TypeName equals value, ignoring case. It
        /// returns -1 when none matches or the list is empty. For example, "logo" against writers
        /// [DXF, LOGO] gives 1. Both value and writerList must be non-null.
        /// </summary>
        private int GetWriterFileExtension(string value)
        {
            int count = writerList.Count;
            for (int i = 0; i < count; i++)
            {
                // Calling ToLower on both sides gives the case-insensitive match, using the
                // current culture's casing rules.
                if (((WriterFileType)writerList[i]).TypeName.ToLower() == value.ToLower())
                {
                    return i;
                }
            }
            return -1;
        }

        // Properties
        public bool AddEndingMove
        {
            get { return addEndingMove; }
            set { addEndingMove = value; }
        }

        public bool AddStartingMove
        {
            get { return addStartingMove; }
            set { addStartingMove = value; }
        }

        public DynamicPropertyHolder DynamicProperties
        {
            get { return dynamicPropertyHolder; }
            set { dynamicPropertyHolder = value; }
        }

        public string ExportFileName
        {
            get
            {
                return exportFileNamePath;
            }
            set
            {
                string fileExtName;

                // Finds the writer for the current type name; that writer's FileExtension becomes
                // the extension of the new name.
                int count = GetWriterFileExtension(exportFileTypeName);
                if (count >= 0)
                {
                    fileExtName = ((WriterFileType)writerList[count]).FileExtension;
                }
                else
                {
                    // This is the fallback extension when no writer type matches.
                    fileExtName = "log";
                }

                // A rooted path is used as the new export base. A relative path or null is
                // ignored, and the name is rebuilt from the import path instead. For example,
                // "out.x" with import "C:\in\a.dxf" gives a name built from "C:\in\a.dxf" and the
                // writer's extension.
                if (System.IO.Path.IsPathRooted(value))
                {
                    exportFileNamePath = LORDERIAUtility.CreateExportFileName(value, fileExtName);
                }
                else
                {
                    exportFileNamePath = LORDERIAUtility.CreateExportFileName(importFileNamePath, fileExtName);
                }

            }
        }

        public string ExportFileType
        {
            get
            {
                return exportFileTypeName;
            }
            set
            {
                exportFileTypeName = value;
                // Reruns the ExportFileName setter with the current path, so the stored name picks
                // up the new type's extension.
                ExportFileName = exportFileNamePath;
            }
        }

        public LORDERIAPointEx ExtMax
        {
            get { return boundaryMaxPt; }
            set { boundaryMaxPt = value; }
        }

        public LORDERIAPointEx ExtMin
        {
            get { return boundaryMinPt; }
            set { boundaryMinPt = value; }
        }

        public string ImportFileName
        {
            get
            {
                return importFileNamePath;
            }
            set
            {
                importFileNamePath = value;
                // This derives the export name from the new import path. A rooted value is used
                // directly; otherwise the setter falls back to importFileNamePath, which now
                // equals value.
                ExportFileName = value;
            }
        }

        /// <summary>
        /// The property is read-only: the constructor sets it to HEADER, and a load restores it
        /// from the stream.
        /// </summary>
        public EN_OtherObjectType ObjectType
        {
            get { return objectTypeName; }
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

        public bool PolylineSmooth
        {
            get { return polylineSmooth; }
            set { polylineSmooth = value; }
        }

        public string ReaderType
        {
            get { return readerType; }
            set { readerType = value; }
        }

        public bool RealTime
        {
            get { return realTimeFlag; }
            set { realTimeFlag = value; }
        }

        public double ScaleFactor
        {
            get { return scaleFac; }
            set { scaleFac = value; }
        }

        public EN_UnitType Units
        {
            get { return typeOfUnits; }
            set { typeOfUnits = value; }
        }

        public System.Collections.ArrayList WriterFileList
        {
            get { return writerList; }
            set { writerList = value; }
        }

        public int WritingAccuracy
        {
            get { return writingAccuracy; }
            set { writingAccuracy = value; }
        }
    }
}
