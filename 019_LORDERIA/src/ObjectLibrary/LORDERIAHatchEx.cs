using System;
using System.Runtime.Serialization;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Pattern entity.
    /// </summary>
    [Serializable()]
    public class LORDERIAHatchEx : LORDERIAEntity
    {
        // data members
        private ArrayList boundaryList;
        /// <summary>
        /// Only boundaryList takes part in move, scale and rotate. The pattern entries are left as
        /// they are.
        /// </summary>
        private ArrayList patternList;

        // Properties
        public ArrayList BoundaryLorderiaList
        {
            get { return boundaryList; }
            set { boundaryList = value; }
        }

        public ArrayList PatternList
        {
            get { return patternList; }
            set { patternList = value; }
        }

        public LORDERIAHatchEx()
        {
            entityType = EN_EntityType.HATCHEX;
            boundaryList = new ArrayList();
            patternList = new ArrayList();
        }

        public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
        {
            // Each boundary entry must be a LORDERIAEntity, otherwise the foreach cast throws
            // InvalidCastException.
            foreach (LORDERIAEntity lorderia in boundaryList)
            {
                lorderia.SetNewPos(BasePos,InsertPos);
            }
        }
        public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
        {
            foreach (LORDERIAEntity lorderia in boundaryList)
            {
                lorderia.SetNewScaleFac(ScaleFacX,ScaleFacY);
            }
        }
        public override void SetNewAngle(double angle)
        {
            foreach (LORDERIAEntity lorderia in boundaryList)
            {
                lorderia.SetNewAngle(angle);
            }
        }
        /// <summary>
        /// This class method returns a clone of the LORDERIAHatchEx object that calls it.
        /// Clone is the deep copy of the original object,and not the same object references.
        /// </summary>
        public override object Clone()
        {
            LORDERIAHatchEx cloneObj = new LORDERIAHatchEx();
            CopyEntityFields(cloneObj);

            // Each boundary and pattern entry is cloned one by one. The copy's lists never share
            // items with this object.
            foreach (LORDERIAEntity tempLorderia in boundaryList)
            {
                cloneObj.BoundaryLorderiaList.Add((LORDERIAEntity)tempLorderia.Clone());
            }
            foreach (LORDERIAHatchExPattern tempPattern in patternList)
            {
                cloneObj.PatternList.Add((LORDERIAHatchExPattern)tempPattern.Clone());
            }

            return cloneObj;
        }
        /// <summary>
        /// Population of the SerializationInfo with the data needed to serialize the target object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serializes base class fields
            base.GetObjectData(info, context);
            // Serializes current class fields
            info.AddValue("boundaryList", this.boundaryList);
            info.AddValue("patternList", this.patternList);
        }

        /// <summary>
        /// LORDERIAHatchEx constructor, which deserializes the object. The new instance is 
        /// initialized from the SerializationInfo object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LORDERIAHatchEx(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Older files start with both lists empty.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.boundaryList = (ArrayList)info.GetValue("boundaryList", typeof(ArrayList));
                this.patternList = (ArrayList)info.GetValue("patternList", typeof(ArrayList));
            }
            else
            {
                this.boundaryList = new ArrayList();
                this.patternList = new ArrayList();
            }
        }
    }
}
