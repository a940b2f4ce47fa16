/*
 * Records one shape move as a sequence change, keeping a layer index and a shape index from before
 * and after, tagged ShapeIndexChange so code holding the base SequenceChangeDetail can tell which
 * kind it has.
 */
namespace Ixtador.Framework.Algorithms
{
    public class ShapeIndexChangeDetail : SequenceChangeDetail
    {
        public ShapeIndexChangeDetail(int layerBeforeIndex, int layerAfterIndex, int shapeBeforeIndex, int shapeAfterIndex)
        {
            // Each instance built here is tagged this way, and the four indices are stored as
            // given, with no range checks.
            ChangeType = SequenceChangeType.ShapeIndexChange;
            mLayerBeforeIndex = layerBeforeIndex;
            mLayerAfterIndex = layerAfterIndex;
            mShapeBeforeIndex = shapeBeforeIndex;
            mShapeAfterIndex = shapeAfterIndex;
        }

        public int LayerBeforeIndex { get { return mLayerBeforeIndex; } set { mLayerBeforeIndex = value; } }
        public int LayerAfterIndex { get { return mLayerAfterIndex; } set { mLayerAfterIndex = value; } }

        public int ShapeBeforeIndex { get { return mShapeBeforeIndex; } set { mShapeBeforeIndex = value; } }
        public int ShapeAfterIndex { get { return mShapeAfterIndex; } set { mShapeAfterIndex = value; } }

        int mLayerBeforeIndex;
        int mLayerAfterIndex;

        int mShapeBeforeIndex;
        int mShapeAfterIndex;
    }
}
