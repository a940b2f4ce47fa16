/*
 * Holds metadata about a file as plain settable values: a boundary given by minimum and maximum
 * points, a description, a version string, a creation time and a measuring unit; no property
 * checks or relates to another.
 */
namespace Ixtador.Conversion.Files.Readers.PS
{
    using Ixtador.Framework;
    using Ixtador.Framework.Shapes;
    using System;
    using System.Runtime.CompilerServices;

    public sealed class AIFileInformation : FileInformation
    {
        /// <summary>
        /// The two boundary corners are stored separately, so nothing keeps the maximum above the
        /// minimum; each keeps its default until assigned.
        /// </summary>
        private IxtadorPoint boundaryMaxPoint;
        private IxtadorPoint boundaryMinPoint;
        private string fileDescription;
        private string fileVersion;
        /// <summary>
        /// Stays at the DateTime default, which is DateTime.MinValue, until a value is assigned.
        /// </summary>
        private DateTime fileCreatedOn;
        private Unit unitOfFile;

        public AIFileInformation()
        {
            // Points is the starting unit, so UnitOfFile has a value before any setter runs.
            this.unitOfFile = new Unit(UnitType.Points);
        }

        public IxtadorPoint BoundaryMaxPoint
        {
            get
            {
                return this.boundaryMaxPoint;
            }
            set
            {
                this.boundaryMaxPoint = value;
            }
        }

        public IxtadorPoint BoundaryMinPoint
        {
            get
            {
                return this.boundaryMinPoint;
            }
            set
            {
                this.boundaryMinPoint = value;
            }
        }

        public string FileDescription
        {
            get
            {
                return this.fileDescription;
            }
            set
            {
                this.fileDescription = value;
            }
        }

        public DateTime FileCreatedOn
        {
            get
            {
                return this.fileCreatedOn;
            }
            set
            {
                this.fileCreatedOn = value;
            }
        }

        public string FileVersion
        {
            get
            {
                return this.fileVersion;
            }
            set
            {
                this.fileVersion = value;
            }
        }

        public Unit UnitOfFile
        {
            get
            {
                return this.unitOfFile;
            }
            // Any value replaces the default unit, including null.
            set
            {
                this.unitOfFile = value;
            }
        }
    }
}
