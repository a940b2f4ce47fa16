#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Logo
    {
        #region Vertices

        public float LoctionX;
        public float LoctionY;
        public float Height;
        public float Width;
        public float Angle;
        private List<LorderiaPoint> Vertices = new List<LorderiaPoint>();

        #endregion
        public HM_Property_Logo(HM_Logo theShape)
        {

        }
        public void RestoreParam(HM_Logo theShape)
        {

        }
    }
}

#pragma warning restore 1591
