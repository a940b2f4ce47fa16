/*
 * Holds one set of page graphics settings: a transformation matrix plus line, dash, rendering
 * intent, flatness and dictionary-name values. Only the matrix and the line width can be read
 * back; the other values can only be set. CloneGraphicState returns an independent copy whose
 * matrix is a new object, so transforming the copy leaves the source state unchanged.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    internal sealed class GraphicState
    {
        /// <summary>
        /// Created by the constructor, so a freshly built state always has a matrix for
        /// CloneGraphicState to read.
        /// </summary>
        private TransformationMatrix graphicMatrix;
        private double lineCap;
        private double lineWidth;
        private int lineJoin;
        private double miterLimit;
        private string dashArray;
        private string dashPhase;
        private string intent;
        private double flatness;
        private string dictName;

        public TransformationMatrix GraphicMatrix
        {
            get
            {
                return graphicMatrix;
            }
            set
            {
                graphicMatrix = value;
            }
        }

        public double LineWidth
        {
            set
            {
                lineWidth = value;
            }
            get
            {
                return lineWidth;
            }
        }

        public double LineCap
        {
            set
            {
                lineCap = value;
            }
        }

        public int LineJoin
        {
            set
            {
                lineJoin = value;
            }
        }

        public double MiterLimit
        {
            set
            {
                miterLimit = value;
            }
        }

        public string DashArray
        {
            set
            {
                dashArray = value;
            }
        }

        public string DashPhase
        {
            set
            {
                dashPhase = value;
            }
        }

        public string Intent
        {
            set
            {
                intent = value;
            }
        }

        public double Flatness
        {
            set
            {
                flatness = value;
            }
        }

        public string DictName
        {
            set
            {
                dictName = value;
            }
        }

        /// <summary>
        /// TransformationMatrix's parameterless constructor decides the starting transform.
        /// </summary>
        public GraphicState()
        {
            this.GraphicMatrix = new TransformationMatrix();
        }

        /// <summary>
        /// Rebuilds the matrix from its six components (A, B, C, D, XShift, YShift) rather than
        /// sharing the instance. The string fields are shared references, which cannot change
        /// because strings are immutable.
        /// </summary>
        public GraphicState CloneGraphicState()
        {
            GraphicState graphicState;
            // The initializer writes the private fields directly, which is allowed inside the same
            // class and reaches the fields that have no getter. The matrix made by the
            // parameterless constructor is replaced at once.
            graphicState = new GraphicState
            {
                graphicMatrix = new TransformationMatrix(this.graphicMatrix.A, this.graphicMatrix.B, this.graphicMatrix.C,
                        this.graphicMatrix.D, this.graphicMatrix.XShift, this.graphicMatrix.YShift),
                lineCap = this.lineCap,
                lineWidth = this.lineWidth,
                lineJoin = this.lineJoin,
                miterLimit = this.miterLimit,
                dashArray = this.dashArray,
                dashPhase = this.dashPhase,
                intent = this.intent,
                flatness = this.flatness,
                dictName = this.dictName
            };

            return graphicState;
        }
    }
}
