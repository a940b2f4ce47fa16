using System;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_PolyGon2D : HM_PolyLine2D
    {
        public HM_PolyGon2D(UserControl_ZoomView _view) : base(_view)
        {
        }

        protected HM_PolyGon2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
