/*
 * Defines a hatch entity that holds an untyped list of boundary entities and an untyped list of
 * pattern objects. Rotation, translation and scaling are forwarded only to the boundary entities.
 * Clone gives the copy each boundary and pattern item's own Clone() result. Both lists are
 * serialized whole under fixed keys, and for older file versions they are rebuilt empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORDERIA;

namespace LORDERIA.ObjectLibrary
{
    [Serializable()]
    public class LORDERIAHatchEx : LORDERIAEntity
    {
        //边界实体集合
        private ArrayList boundaryList;
        /// <summary>
        /// Holds LORDERIAHatchExPattern items, as Clone's cast requires. No transform method
        /// touches this list.
        /// </summary>
        private ArrayList patternList;

        public LORDERIAHatchEx()
        {
            this.entityType = EN_EntityType.HATCHEX;
            boundaryList = new ArrayList();
            patternList = new ArrayList();
        }

        protected LORDERIAHatchEx(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // For older files both lists start empty.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                // These keys must match the ones written in GetObjectData.
                boundaryList = (ArrayList)info.GetValue("boundaryList", typeof(ArrayList));
                patternList = (ArrayList)info.GetValue("patternList", typeof(ArrayList));
            }
            else
            {
                boundaryList = new ArrayList();
                patternList = new ArrayList();
            }
        }
        /// <summary>
        /// 拷贝构造函数
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Every boundary item must be an LORDERIAEntity, or the foreach cast throws. The
            // copy's lists start empty from the constructor and are then filled with each item's
            // Clone() result.
            LORDERIAHatchEx newHatchEx = new LORDERIAHatchEx();                                           
            this.CopyEntityFields(newHatchEx);
            foreach (LORDERIAEntity obj in this.boundaryList)
            {
                newHatchEx.BoundaryLorderiaList.Add(obj.Clone());                
            }
            // Each item in patternList must be an LORDERIAHatchExPattern or this cast throws.
            foreach (LORDERIAHatchExPattern obj in this.patternList)
            {
                newHatchEx.patternList.Add(obj.Clone());
            }
            return newHatchEx;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("boundaryList", boundaryList);
            info.AddValue("patternList", patternList);
        }
        /// <summary>
        /// 设置新的角度
        /// </summary>
        /// <param name="angle">输入角度"double"类型</param>
        public override void SetNewAngle(double angle)
        {
            // Only boundary entities turn; the pattern objects are left as they are.
            foreach (LORDERIAEntity obj in BoundaryLorderiaList)
            {
                obj.SetNewAngle(angle);
            }
        }
        /// <summary>
        /// 设置新的位置
        /// </summary>
        /// <param name="BasePos">输入插入基点"LORDERIAPointEx"类型</param>
        /// <param name="InsertPos">输入插入点"LORDERIAPointEx"类型</param>
        public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
        {
            // Each boundary entity moves itself by the same base and insert points, and the
            // patterns are not moved.
            foreach (LORDERIAEntity obj in BoundaryLorderiaList)
            {
                obj.SetNewPos(BasePos, InsertPos);
            }
        }
        /// <summary>
        /// 设置新的比列因子
        /// </summary>
        /// <param name="ScaleFacX">输入"X"方向比列因子</param>
        /// <param name="ScaleFacY">输入"Y"方向比列因子</param>
        public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // As with rotation, scaling reaches only the boundary entities.
            foreach (LORDERIAEntity obj in BoundaryLorderiaList)
            {
                obj.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }
        }

        public ArrayList BoundaryLorderiaList
        {
            get 
            {
                return boundaryList; 
            }
            set
            {
                // The caller's list is stored by reference. A null value makes Clone and the
                // transform methods throw on their foreach loops.
                boundaryList = value;

            }
        }

        public ArrayList PatternList
        {
            get
            {
                return patternList;
            }
            set
            {
                patternList = value;
            }
        }
        /// <summary>
        /// 获得封闭区域的轮廓列表
        /// </summary>
        public List<LORDERIAEntity> BoundaryShapeList
        {
            get
            {
                // A new list is built on each read, so adding to or removing from it does not
                // change boundaryList, although the entity objects inside are the same ones.
                List<LORDERIAEntity> shapeList = new List<LORDERIAEntity>();
                foreach (LORDERIAEntity obj in boundaryList)
                {
                    shapeList.Add(obj);
                }
                return shapeList;
            }
        }
        /// <summary>
        /// 获取实体类型
        /// </summary>
        public EN_EntityType ShapeType
        {
            // Always returns HATCH, even though entityType is set to HATCHEX in the constructor.
            get { return EN_EntityType.HATCH; }
        }

    }
}
