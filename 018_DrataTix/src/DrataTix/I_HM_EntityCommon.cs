/*
 * Declares the one call that reattaches an entity to its zoom view.
 */
namespace DrataTix
{
    /// <summary>
    /// 画布上每个图元都实现：撤销/重做或读入后把图元重新挂到视图上
    /// </summary>
    public interface I_HM_EntityCommon
    {
        void SetView(ref UserControl_ZoomView _view);
    }
}
