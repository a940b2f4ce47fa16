/*
 * Represents a polyline vertex as an entity that owns one point and an integer flag. Move, rotate
 * and scale requests are passed on to that point when it exists. Clone copies the base entity
 * fields and a cloned point. Serialization writes the base data first and then the flag and point
 * under their own keys.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// class to represent polyline vertex
    /// </summary>
    [Serializable()]
    public class LORDERIAVertex : LORDERIAEntity
    {
        private int vertexFlag;
        private LORDERIAPointEx vtexPt;

        /// <summary>
        /// Vertex Flag
        /// </summary>
        public int Flag
        {
            get
            {
                return vertexFlag;
            }
            set
            {
                vertexFlag = value;
            }
        }

        /// <summary>
        /// Reference to LORDERIAPointEx Object
        /// </summary>
        public LORDERIAPointEx Vertex
        {
            get
            {
                return vtexPt;
            }
            set
            {
                vtexPt = value;
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LORDERIAVertex()
        {
            // Each constructor tags the entity as VERTEX and starts the flag at 0; they differ
            // only in how the point is built.
            entityType = EN_EntityType.VERTEX;
            vertexFlag = 0;
            vtexPt = new LORDERIAPointEx();
        }

        public LORDERIAVertex(double x, double y)
        {
            entityType = EN_EntityType.VERTEX;
            vertexFlag = 0;
            vtexPt = new LORDERIAPointEx(x, y);
        }

        public LORDERIAVertex(double x, double y, double z)
        {
            entityType = EN_EntityType.VERTEX;
            vertexFlag = 0;
            vtexPt = new LORDERIAPointEx(x, y, z);
        }

        /// <summary>
        /// Function to set new angle - overrides function in LORDERIAEntity
        /// </summary>
        public override void SetNewAngle(double angle)
        {
            // A null point makes each transform a no-op instead of throwing.
            if (vtexPt != null)
            {
                vtexPt.SetNewAngle(angle);
            }
        }

        /// <summary>
        /// Function to set new position - overrides function in LORDERIAEntity
        /// </summary>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            if (vtexPt != null)
            {
                vtexPt.SetNewPos(BasePos, InsertPos);
            }
        }

        /// <summary>
        /// Function to set new scale - overrides function in LORDERIAEntity
        /// </summary>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            if (vtexPt != null)
            {
                vtexPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }

        /// <summary>
        /// clone function
        /// </summary>
        public override System.Object Clone()
        {
            LORDERIAVertex newVertex = new LORDERIAVertex();
            // CopyEntityFields fills the base-class fields, so only the vertex's own fields are
            // set here; the point is assigned from its own Clone rather than the same reference.
            CopyEntityFields(newVertex);
            newVertex.Flag = vertexFlag;
            newVertex.Vertex = (LORDERIAPointEx)vtexPt.Clone();
            return newVertex;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // parent class serialize
            base.GetObjectData(info, context);

            // serialize member variables
            info.AddValue("vertexFlag", vertexFlag);
            // The key is vertexPoint, not the field name, and the serialization constructor must
            // read the same key.
            info.AddValue("vertexPoint",vtexPt );
        }

        protected LORDERIAVertex(SerializationInfo info, StreamingContext context)
			: base(info,context)
		{           
            // The base constructor runs first; the flag and point are read only when
            // CurrentFileVersion is at least FirstModifiedVersion, otherwise the flag is 0 and the
            // point is null.
            if(LORDERIA.ObjectLibrary.LORDERIAVersion.CurrentFileVersion >= LORDERIA.ObjectLibrary.LORDERIAVersion.FirstModifiedVersion)
			{
			vertexFlag = info.GetInt32("vertexFlag");
            vtexPt = (LORDERIAPointEx) info.GetValue("vertexPoint",typeof(LORDERIAPointEx));
			}
		}



    }
}
