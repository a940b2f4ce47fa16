using System;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Circle2D : LorderiaCircle, I_HM_EntityCommon
    {
        UserControl_ZoomView m_view;
        public HM_Circle2D(UserControl_ZoomView _view) { m_view = _view; }
        public void SetView(ref UserControl_ZoomView _view) { m_view = _view; }
    }
}
