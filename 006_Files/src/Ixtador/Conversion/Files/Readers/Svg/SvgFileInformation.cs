/*
 * Holds descriptive values for one SVG file: text fields, creation time, two pairs of boundary
 * points, width, height and unit. They sit behind plain get/set properties with no validation and
 * no link between values, so the code that fills the object decides how the values relate.
 */
using Ixtador.Framework;
using Ixtador.Framework.Shapes;
using System;

namespace Ixtador.Conversion.Files.Readers.Svg
{
    /// <summary>
    /// Sealed and extending FileInformation; callers fill it through the setters after
    /// construction.
    /// </summary>
    public sealed class SvgFileInformation : FileInformation
    {
        #region PrivateVariables
        private string fileDescription;
        private string fileCreatedBy;
        private string fileVersion;
        /// <summary>
        /// Stays DateTime.MinValue until assigned, so an unset creation time looks the same as that
        /// date.
        /// </summary>
        private DateTime fileCreatedOn;
        /// <summary>
        /// The Original pair and the unprefixed pair are stored separately; setting one pair never
        /// changes the other.
        /// </summary>
        private IxtadorPoint originalBoundaryMaxPoint;
        private IxtadorPoint originalBoundaryMinPoint;
        private IxtadorPoint boundaryMaxPoint;
        private IxtadorPoint boundaryMinPoint;
        /// <summary>
        /// Both dimensions stay 0 until set.
        /// </summary>
        private float fileHeight;
        private float fileWidth;
        private Unit fileUnit;
        #endregion

        #region Constructor
        /// <summary>
        /// Pixels are the default, so UnitOfFile returns a Unit even if no unit is ever assigned.
        /// </summary>
        public SvgFileInformation()
        {
            fileUnit = new Unit(UnitType.Pixel);
        }
        #endregion

        #region Properties
        public string FileDescription
        {
            get { return fileDescription; }
            set { fileDescription = value; }
        }
        public string FileCreatedBy
        {
            get { return fileCreatedBy; }
            set { fileCreatedBy = value; }
        }
        public DateTime FileCreatedOn
        {
            get { return fileCreatedOn; }
            set { fileCreatedOn = value; }
        }
        public IxtadorPoint OriginalBoundaryMaxPoint
        {
            get { return originalBoundaryMaxPoint; }
            set { originalBoundaryMaxPoint = value; }
        }
        public IxtadorPoint OriginalBoundaryMinPoint
        {
            get { return originalBoundaryMinPoint; }
            set { originalBoundaryMinPoint = value; }
        }
        public IxtadorPoint BoundaryMaxPoint
        {
            get { return boundaryMaxPoint; }
            set { boundaryMaxPoint = value; }
        }
        public IxtadorPoint BoundaryMinPoint
        {
            get { return boundaryMinPoint; }
            set { boundaryMinPoint = value; }
        }
        public float FileHeight
        {
            get { return fileHeight; }
            set { fileHeight = value; }
        }
        public float FileWidth
        {
            get { return fileWidth; }
            set { fileWidth = value; }
        }
        public Unit UnitOfFile
        {
            get { return fileUnit; }
            // Replaces the pixel default with no null check, so assigning null makes UnitOfFile
            // return null.
            set { fileUnit = value; }
        }
        public string FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; }
        }
        #endregion
    }
}
