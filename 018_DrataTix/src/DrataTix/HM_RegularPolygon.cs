using System;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_RegularPolygon : HM_PolyLine2D
    {
        public HM_RegularPolygon(UserControl_ZoomView _view) : base(_view)
        {
        }

        protected HM_RegularPolygon(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
