/*
 * Defines two serializable value types that carry settings for 3D model operations. SliceProperty
 * holds slicing layers, hatch patterns, layer names and progress counters. ScaleProperty holds
 * per-axis scale factors, their previous values, dimensions and a scale datum. Each has an
 * initializer that writes defaults and a Clone that copies every field. Because both are structs,
 * plain assignment already copies their values, but SliceProperty's pattern list is a reference,
 * so Clone is the way to get a copy whose list can change independently.
 */
using System;
using System.Collections.Generic;

using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using Lorderia.Framework.Hatch;

namespace FenneLin.Action3D
{
    [Serializable()]
    public struct SliceProperty
    {
        #region 变量定义
        /// <summary>
        /// 起始层数
        /// </summary>
        public int sliceNum;

        /// <summary>
        /// 切片高度
        /// </summary>
        public float sliceHeight;

        /// <summary>
        /// 修改切片类型0：默认切片，1：按厚度更改，2：按切片数量更改
        /// </summary>
        public int sliceType;

        /// <summary>
        /// 切片选择方式0表示不选择1表示全部选择2表示反选
        /// </summary>
        public int selectFlag;

        /// <summary>
        /// 切片排序方式0表示升序1表示降序
        /// </summary>
        public int sliceSort;

        /// <summary>
        /// This is a reference inside a struct, so two copies made by assignment share one list. It
        /// stays null in a default-constructed struct until Init or Clone sets it.
        /// </summary>
        public List<HatchPattern> PatternList;

        /// <summary>
        /// 切片功能是否可用
        /// </summary>
        public bool sliceEnable;

        /// <summary>
        /// 切片颜色
        /// </summary>
        public Color sliceColor;

        /// <summary>
        /// 切片后图层名
        /// </summary>
        public string layerName;

        /// <summary>
        /// 切片后的剖面图层名
        /// </summary>
        public string hatchLayerName;

        /// <summary>
        /// 是否有剖面
        /// </summary>
        public bool bHatchEnable;
        public bool bEdgeEnable;
        /// <summary>
        /// Init sets this to 1, the same starting value as sliceHeight.
        /// </summary>
        public float lastHeight;

        /// <summary>
        /// 切片方式
        /// </summary>
        public int sliceModel;

        /// <summary>
        /// 剖面线多层切片时的偏转度
        /// </summary>
        public float hatchAngleIncre;

        /// <summary>
        /// 是否有封面
        /// </summary>
        public bool slicePrev;

        /// <summary>
        /// 是否有现实当前层
        /// </summary>
        public bool curSlice;

        /// <summary>
        /// 实际切片数量
        /// </summary>
        public int actSliceNum;

        /// <summary>
        /// 当前切片层数
        /// </summary>
        public int curSliceNum;

        /// <summary>
        /// 同步标示信息
        /// </summary>
        public bool syncMarkData;
        #endregion

        #region Public
        /// <summary>
        /// Sets defaults in every field: one slice one unit high, select-all mode, ascending order,
        /// slicing off, blue color, both layer names the same, hatch and edge on, no angle
        /// increment, and all counters at zero. It replaces PatternList with a new empty list,
        /// which drops any patterns held before.
        /// </summary>
        public void Init()
        {
            sliceHeight = 1;
            sliceNum = 1;
            selectFlag = 1;
            sliceType = 0;
            sliceSort = 0;
            PatternList = new List<HatchPattern>();
            sliceEnable = false;
            sliceColor = Color.Blue;
            layerName = "图层1";
            hatchLayerName = "图层1";
            lastHeight = 1;
            sliceModel = 0;
            bHatchEnable = true;
            bEdgeEnable = true;
            hatchAngleIncre = 0;
            slicePrev = false;
            curSlice = false;
            actSliceNum = 0;
            curSliceNum = 0;

            syncMarkData = false;
        }

        public SliceProperty Clone()
        {
            SliceProperty sliceproperty_temp = new SliceProperty();

            sliceproperty_temp.sliceNum = sliceNum;
            sliceproperty_temp.sliceHeight = sliceHeight;
            sliceproperty_temp.sliceType = sliceType;
            sliceproperty_temp.selectFlag = selectFlag;
            sliceproperty_temp.sliceSort = sliceSort;
            sliceproperty_temp.sliceEnable = sliceEnable;

            // The clone always gets a fresh list, so a source whose PatternList is null still
            // yields a clone with an empty, usable list.
            sliceproperty_temp.PatternList = new List<HatchPattern>();

            sliceproperty_temp.sliceColor = sliceColor;
            // Strings are immutable, so sharing the references is enough here.
            sliceproperty_temp.layerName = layerName;
            sliceproperty_temp.hatchLayerName = hatchLayerName;

            if (PatternList != null)
            {
                foreach (HatchPattern Pattern in PatternList)
                {
                    // Each pattern is cloned, so editing a pattern in the copy leaves the source's
                    // pattern untouched.
                    sliceproperty_temp.PatternList.Add(Pattern.Clone());
                }
            }

            sliceproperty_temp.lastHeight = lastHeight;
            //0:默认   1：剖面线 2：等值线 3：填充
            sliceproperty_temp.sliceModel = sliceModel;                                 //切片方式
            sliceproperty_temp.bHatchEnable = bHatchEnable;
            sliceproperty_temp.bEdgeEnable = bEdgeEnable;
            sliceproperty_temp.hatchAngleIncre = hatchAngleIncre;                       //多层切片是剖面线偏离度
            sliceproperty_temp.slicePrev = slicePrev;
            sliceproperty_temp.curSlice = curSlice;
            sliceproperty_temp.actSliceNum = actSliceNum;
            sliceproperty_temp.curSliceNum = curSliceNum;

            sliceproperty_temp.syncMarkData = syncMarkData;
            return sliceproperty_temp;
        }
        #endregion

    }

  
    [Serializable()]
    public struct ScaleProperty
    {
        public float ScaleX;
        public float ScaleY;
        public float ScaleZ;
        public float lastScaleX;
        public float lastScaleY;
        public float lastScaleZ;
        public float Length;
        public float Width;
        public float Height;
        public bool IsEqualScale;
        public ScaleDatum scaleDatum;

        /// <summary>
        /// Resets the scales and their last values to 1, turns equal scaling on and sets the datum
        /// to Center. Length, Width and Height are not touched, so they keep their current values,
        /// which are zero on a new struct.
        /// </summary>
        public void Initialize()
        {
            ScaleX = 1;
            ScaleY = 1;
            ScaleZ = 1;
            lastScaleX = 1;
            lastScaleY = 1;
            lastScaleZ = 1;
            IsEqualScale = true;
            scaleDatum = ScaleDatum.Center;
        }

        /// <summary>
        /// Copies all eleven fields one by one, and no field here is a collection.
        /// </summary>
        public ScaleProperty Clone()
        {
            ScaleProperty scaleproperty_temp = new ScaleProperty();
            scaleproperty_temp.ScaleX = ScaleX;
            scaleproperty_temp.ScaleY = ScaleY;
            scaleproperty_temp.ScaleZ = ScaleZ;
            scaleproperty_temp.lastScaleX = lastScaleX;
            scaleproperty_temp.lastScaleY = lastScaleY;
            scaleproperty_temp.lastScaleZ = lastScaleZ;
            scaleproperty_temp.Length = Length;
            scaleproperty_temp.Width = Width;
            scaleproperty_temp.Height = Height;
            scaleproperty_temp.IsEqualScale = IsEqualScale;
            scaleproperty_temp.scaleDatum = scaleDatum;
            return scaleproperty_temp;
        }
    }
}
