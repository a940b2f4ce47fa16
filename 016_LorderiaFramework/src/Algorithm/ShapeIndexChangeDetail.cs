/*
 * Records one change of shape order as two pairs of integers: the layer index before and after,
 * and the shape index before and after. It derives from SequenceChangeDetail and tags itself as
 * SequenceChangeType.ShapeIndexChange in its only constructor. All four values are plain
 * read/write fields with no range checks, so negative or out-of-range indices are stored as given.
 * The class only holds the values and never applies the move itself.
 */
using System.Windows.Forms;

namespace Lorderia.Framework.Algorithm
{
    /// <summary>
    /// 形状层次改变队列类
    /// </summary>
    public class ShapeIndexChangeDetail : SequenceChangeDetail
    {
        #region 属性
        /// <summary>
        /// 改变层次队列中前序号值
        /// </summary>
        private int layerBeforeIndex;
        /// <summary>
        /// 改变层次队列中后序号值
        /// </summary>
        private int layerAfterIndex;
        /// <summary>
        /// 改变形状序号前序号值
        /// </summary>
        private int shapeBeforeIndex;
        /// <summary>
        /// 改变形状序号后序号值
        /// </summary>
        private int shapeAfterIndex;
        /// <summary>
        /// 得到或设置改变层次队列中前序号值
        /// </summary>
        public int LayerBeforeIndex
        {
            get
            {
                return this.layerBeforeIndex;
            }
            set
            {
                this.layerBeforeIndex = value;
            }
        }
        /// <summary>
        /// 得到或设置改变层次队列中后序号值
        /// </summary>
        public int LayerAfterIndex
        {
            get
            {
                return this.layerAfterIndex;
            }
            set
            {
                this.layerAfterIndex = value;
            }
        }
        /// <summary>
        /// 得到或设置改变形状序号前序号值
        /// </summary>
        public int ShapeBeforeIndex
        {
            get
            {
                return this.shapeBeforeIndex;
            }
            set
            {
                this.shapeBeforeIndex = value;
            }
        }
        /// <summary>
        /// 得到或设置改变形状序号后序号值
        /// </summary>
        public int ShapeAfterIndex
        {
            get
            {
                return this.shapeAfterIndex;
            }
            set
            {
                this.shapeAfterIndex = value;
            }
        }
        #endregion

        /// <summary>
        /// ShapeIndexChangeDetail构造函数
        /// </summary>
        /// <param name="layerBeforeIndex">改变层次队列中前序号值</param>
        /// <param name="layerAfterIndex">改变层次队列中后序号值</param>
        /// <param name="shapeBeforeIndex">改变形状序号前序号值</param>
        /// <param name="shapeAfterIndex">改变形状序号后序号值</param>
        public ShapeIndexChangeDetail(int layerBeforeIndex, int layerAfterIndex, int shapeBeforeIndex, int shapeAfterIndex)
        {
            // ChangeType is set first, so every instance built here carries the ShapeIndexChange
            // tag through the inherited property, and code holding only the base type can tell
            // this kind apart.
            this.ChangeType = SequenceChangeType.ShapeIndexChange;
            // The arguments are copied straight into the backing fields in the order layer-before,
            // layer-after, shape-before, shape-after, and the public setters can overwrite any of
            // them later.
            this.layerBeforeIndex = layerBeforeIndex;
            this.layerAfterIndex = layerAfterIndex;
            this.shapeBeforeIndex = shapeBeforeIndex;
            this.shapeAfterIndex = shapeAfterIndex;
        }
    }//end ShapeIndexChangeDetail
}
