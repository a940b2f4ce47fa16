using System;
using System.Drawing;
using System.IO;
using Ixtador.Conversion.Files.Writers.Svi;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Miscutil.Svi;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework;

namespace Ixtador.Conversion.Files.Readers.Svi
{
    /// <summary>
    /// SVI file information
    /// </summary>
    public sealed class SviFileInformation : FileInformation
    {
        #region Private Fields
        /// <summary>
        /// Level of file writing  
        /// </summary>
        private FileWritingLevel levelOfFileWriting;
        /// <summary>
        /// File Version 
        /// </summary>      
        private string fileVersion;
        /// <summary>
        /// File Description 
        /// </summary>       
        private string fileDescription;
        /// <summary>
        /// File Created By 
        /// </summary>       
        private string fileCreatedBy;
        /// <summary>
        /// File Created On 
        /// </summary>       
        private DateTime fileCreatedOn;
        /// <summary>
        /// Image Original Max Point  
        /// </summary>      
        private IxtadorPoint originalBoundaryMaxPoint;
        /// <summary>
        /// Image Original Min Point  
        /// </summary>      
        private IxtadorPoint originalBoundaryMinPoint;
        /// <summary>
        /// Image Max Point  
        /// </summary>      
        private IxtadorPoint boundaryMaxPoint;
        /// <summary>
        /// Image Min Point
        /// </summary>       
        private IxtadorPoint boundaryMinPoint;
        /// <summary>
        /// File Height   
        /// </summary>     
        private float fileHeight;
        /// <summary>
        /// File Width 
        /// </summary>       
        private float fileWidth;
        /// <summary>
        /// File Unit 
        /// </summary>       
        private Unit unitOfFile;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SviFileInformation"/> class.
        /// </summary>
        public SviFileInformation()
        {
            // Defaults are the LinePolylineDot writing level and millimetres. ReadFileInformation
            // overwrites both when a header is read.
            levelOfFileWriting = FileWritingLevel.LinePolylineDot;
            unitOfFile = new Unit(UnitType.Millimeter);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the level of file writing.
        /// </summary>
        /// <value>The level of file writing.</value>
        public FileWritingLevel LevelOfFileWriting
        {
            get { return this.levelOfFileWriting; }
            set { this.levelOfFileWriting = value; }
        }

        /// <summary>
        /// Gets or sets the file version.
        /// </summary>
        /// <value>The file version.</value>
        public string FileVersion
        {
            get { return this.fileVersion; }
            set { this.fileVersion = value; }
        }

        /// <summary>
        /// Gets or sets the file description.
        /// </summary>
        /// <value>The file description.</value>
        public string FileDescription
        {
            get { return this.fileDescription; }
            set { this.fileDescription = value; }
        }

        /// <summary>
        /// Gets or sets the file created by.
        /// </summary>
        /// <value>The file created by.</value>

        public string FileCreatedBy
        {
            get { return this.fileCreatedBy; }
            set { this.fileCreatedBy = value; }
        }

        /// <summary>
        /// Gets or sets the file created on.
        /// </summary>
        /// <value>The file created on.</value>
        public System.DateTime FileCreatedOn
        {
            get { return this.fileCreatedOn; }
            set { this.fileCreatedOn = value; }
        }


        /// <summary>
        /// Gets or sets the original boundary max point.
        /// </summary>
        /// <value>The original boundary max point.</value>
        public IxtadorPoint OriginalBoundaryMaxPoint
        {
            // The original boundary points are stored exactly as read from the header, separately
            // from the BoundaryMaxPoint and BoundaryMinPoint values.
            get { return this.originalBoundaryMaxPoint; }
            set { this.originalBoundaryMaxPoint = value; }
        }

        /// <summary>
        /// Gets or sets the original boundary min point.
        /// </summary>
        /// <value>The original boundary min point.</value>
        public IxtadorPoint OriginalBoundaryMinPoint
        {
            get { return this.originalBoundaryMinPoint; }
            set { this.originalBoundaryMinPoint = value; }
        }

        /// <summary>
        /// Gets or sets the boundary max point.
        /// </summary>
        /// <value>The boundary max point.</value>
        public IxtadorPoint BoundaryMaxPoint
        {
            get { return this.boundaryMaxPoint; }
            set { this.boundaryMaxPoint = value; }
        }

        /// <summary>
        /// Gets or sets the boundary min point.
        /// </summary>
        /// <value>The boundary min point.</value>
        public IxtadorPoint BoundaryMinPoint
        {
            get { return this.boundaryMinPoint; }
            set { this.boundaryMinPoint = value; }
        }

        /// <summary>
        /// Gets or sets the height of the file.
        /// </summary>
        /// <value>The height of the file.</value>
        public float FileHeight
        {
            get { return this.fileHeight; }
            set { this.fileHeight = value; }
        }

        /// <summary>
        /// Gets or sets the width of the file.
        /// </summary>
        /// <value>The width of the file.</value>
        public float FileWidth
        {
            get { return this.fileWidth; }
            set { this.fileWidth = value; }
        }

        /// <summary>
        /// Gets or sets the unit of file.
        /// </summary>
        /// <value>The unit of file.</value>
        public Unit UnitOfFile
        {
            // The reader sets this from the shape document's units, not from a value stored in the
            // file.
            get { return this.unitOfFile; }
            set { this.unitOfFile = value; }
        }

        #endregion
    }
}
