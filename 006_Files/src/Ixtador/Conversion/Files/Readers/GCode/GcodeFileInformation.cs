using System;
using Ixtador.Framework;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.GCode
{
    /// <summary>
    /// This class is used by the GCodeReader to store the basic file information of a GCode file.
    /// This information can be retrieved by the GCodeReader class using its GetFileInformation method.
    /// </summary>
    public sealed class GcodeFileInformation : FileInformation
    {
        #region DataMembers
        /// <summary>
        /// The string and point fields stay null when the file gives no such detail, so callers
        /// should check before using them.
        /// </summary>
        string _fileDescription;
        string _fileCreatedBy;
        /// <summary>
        /// Left unset this holds DateTime's default value, so a file without a creation date cannot
        /// be told apart from one dated at that minimum.
        /// </summary>
        DateTime _fileCreatedOn;
        /// <summary>
        /// The original boundary points keep the extents as first read, while the plain boundary
        /// points may be changed later, so both pairs are kept.
        /// </summary>
        IxtadorPoint _originalBoundaryMaxPoint;
        IxtadorPoint _originalBoundaryMinPoint;
        IxtadorPoint _boundaryMaxPoint;
        IxtadorPoint _boundaryMinPoint;
        /// <summary>
        /// Height and width stay at zero until a reader sets them; they are not worked out from the
        /// boundary points here.
        /// </summary>
        float _fileHeight;
        float _fileWidth;
        Unit _unitOfFile;        
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the GcodeFileInformation class.
        /// </summary>
        public GcodeFileInformation()
        {
            // Millimetres is only the starting unit; a reader that finds a different unit in the
            // file is expected to replace it through UnitOfFile, so the default never overrides
            // what the file declares.
            _unitOfFile = new Unit(UnitType.Millimeter);
        }
        #endregion

        #region PublicProperties
        /// <summary>
        /// Gets or sets the File Description.
        /// </summary>
        public string FileDescription
        {
            get { return _fileDescription; }
            set { _fileDescription = value; }
        }

        /// <summary>
        /// Gets or sets the File Created By.
        /// </summary>
        public string FileCreatedBy
        {
            get { return _fileCreatedBy; }
            set { _fileCreatedBy = value; }
        }

        /// <summary>
        /// Gets or sets the File Created On.
        /// </summary>
        public DateTime FileCreatedOn
        {
            get { return _fileCreatedOn; }
            set { _fileCreatedOn = value; }
        }

        /// <summary>
        /// Gets or sets the Original Boundary MaxPoint.
        /// </summary>
        public IxtadorPoint OriginalBoundaryMaxPoint
        {
            get { return _originalBoundaryMaxPoint; }
            set { _originalBoundaryMaxPoint = value; }
        }

        /// <summary>
        /// Gets or sets the Original Boundary MinPoint.
        /// </summary>
        public IxtadorPoint OriginalBoundaryMinPoint
        {
            get { return _originalBoundaryMinPoint; }
            set { _originalBoundaryMinPoint = value; }
        }

        /// <summary>
        /// Gets or sets the Boundary Max Point.
        /// </summary>
        public IxtadorPoint BoundaryMaxPoint
        {
            get { return _boundaryMaxPoint; }
            set { _boundaryMaxPoint = value; }
        }

        /// <summary>
        /// Gets or sets the Boundary Min Point.
        /// </summary>
        public IxtadorPoint BoundaryMinPoint
        {
            get { return _boundaryMinPoint; }
            set { _boundaryMinPoint = value; }
        }

        /// <summary>
        /// Gets or sets the File Height.
        /// </summary>
        public float FileHeight
        {
            get { return _fileHeight; }
            set { _fileHeight = value; }
        }

        /// <summary>
        /// Gets or sets the File Width.
        /// </summary>
        public float FileWidth
        {
            get { return _fileWidth; }
            set { _fileWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Unit of the File.
        /// </summary>
        public Unit UnitOfFile
        {
            get { return _unitOfFile; }
            set { _unitOfFile = value; }
        } 
        #endregion
    }
}
