using Ixtador.Framework;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Logo
{
    /// <summary>
    /// Represents an Logo file.
    /// </summary>
    public sealed class LogoFileInformation : FileInformation
    {
        private string _fileDescription;
        /// <summary>
        /// The current extents are held apart from the original ones below, so setting one pair
        /// never changes the other.
        /// </summary>
        private IxtadorPoint _logoExtentsMax;
        private IxtadorPoint _logoExtentsMin;
        /// <summary>
        /// These keep the bounds as first given, and no setter here writes them from the current
        /// extents.
        /// </summary>
        private IxtadorPoint _logoExtentsMaxOriginal;
        private IxtadorPoint _logoExtentsMinOriginal;
        /// <summary>
        /// Height and width are stored on their own; nothing in this class works them out from the
        /// extents or keeps them in step.
        /// </summary>
        private float _height;
        private float _width;
        private Unit _unitOfFile;

        /// <summary>
        /// Gets or sets the file description.
        /// </summary>
        public string FileDescription
        {
            get { return _fileDescription; }
            // Setters store the value as given, with no null, range or min-below-max check.
            set { _fileDescription = value; }
        }

        /// <summary>
        /// Gets or sets the original boundary max point.
        /// </summary>
        public IxtadorPoint OriginalBoundaryMaxPoint
        {
            get { return _logoExtentsMaxOriginal; }
            set { _logoExtentsMaxOriginal = value; }
        }

        /// <summary>
        /// Gets or sets the original boundary min point.
        /// </summary>
        public IxtadorPoint OriginalBoundaryMinPoint
        {
            get { return _logoExtentsMinOriginal; }
            set { _logoExtentsMinOriginal = value; }
        }

        /// <summary>
        /// Gets or sets the boundary max point.
        /// </summary>
        public IxtadorPoint BoundaryMaxPoint
        {
            get { return _logoExtentsMax; }
            set { _logoExtentsMax = value; }
        }

        /// <summary>
        /// Gets or sets the boundary min point.
        /// </summary>
        public IxtadorPoint BoundaryMinPoint
        {
            get { return _logoExtentsMin; }
            set { _logoExtentsMin = value; }
        }

        /// <summary>
        /// Gets or sets the height of a file.
        /// </summary>
        public float FileHeight
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Gets or sets the width of a file.
        /// </summary>
        public float FileWidth
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Gets or sets the unit of files.
        /// </summary>
        public Unit UnitOfFile
        {
            // The unit is never applied to the stored sizes or points here.
            get { return _unitOfFile; }
            set { _unitOfFile = value; }
        }
    }
}
