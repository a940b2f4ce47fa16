using System;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Rectangle2D : HM_PolyLine2D
    {
        public HM_Rectangle2D(UserControl_ZoomView _view) : base(_view)
        {
        }

        protected HM_Rectangle2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
