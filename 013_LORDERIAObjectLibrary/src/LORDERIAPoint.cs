/*
 * Holds a point entity as one LORDERIAPointEx and forwards every move, rotate and scale call to
 * it. It also adds that location to a proximity list and clones with its own copy of the location.
 * It serializes the location under the "locationPoint" key after the base entity data.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;
using System.Collections;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary
{


    /// <summary>
    /// Single point entity wrapping one LORDERIAPointEx location.
    /// </summary>
    [Serializable()]
    public class LORDERIAPoint : LORDERIAEntity
    {
        private LORDERIAPointEx locationPt;
        public LORDERIAPoint()
        {
            this.entityType = EN_EntityType.POINT;
            this.locationPt = new LORDERIAPointEx();
        }

        protected LORDERIAPoint(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Read with no file version check, so every stream for this type must hold this key.
            locationPt = (LORDERIAPointEx)info.GetValue("locationPoint", typeof(LORDERIAPointEx));
        }

        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // The stored instance itself is added, not a copy, and the list passed in is returned
            // with one more item. A later change made through the list therefore moves this point.
            LORDERIAPointEx btptEx = locationPt;
            proximityList.Add(btptEx);
            return proximityList;
        }

        public override object Clone()
        {
            LORDERIAPoint newPoint = new LORDERIAPoint();
            this.CopyEntityFields(newPoint);
            // Cloned so that the copy's location can be moved independently of this one.
            newPoint.PointLoc = (LORDERIAPointEx)this.PointLoc.Clone();  
            return newPoint;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("locationPoint", this.locationPt);
        }
        /// <summary>
        /// 设置新的角度
        /// </summary>
        /// <param name="angle">输入角度"double"类型</param>
        public override void SetNewAngle(double angle)
        {
            locationPt.SetNewAngle(angle);
        }
        /// <summary>
        /// 设置新的位置
        /// </summary>
        /// <param name="BasePos">输入插入基点"LORDERIAPointEx"类型</param>
        /// <param name="InsertPos">输入插入点"LORDERIAPointEx"类型</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            locationPt.SetNewPos(BasePos, InsertPos);
        }
        /// <summary>
        /// 设置新的比列因子
        /// </summary>
        /// <param name="ScaleFacX">输入"X"方向比列因子</param>
        /// <param name="ScaleFacY">输入"Y"方向比列因子</param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            locationPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
        }

        /// <summary>
        /// Hidden from property grids; assigning it replaces the instance that all three transforms
        /// act on.
        /// </summary>
        [Browsable(false)]
        public LORDERIAPointEx PointLoc
        {
            get
            {
                return locationPt;
            }
            set
            {
                locationPt = value;
            }
        }
    }
}
