/*
 * Abstract spline shape that only sets its object type and display name.
 */
using System;
using Excel.Xml;

namespace TORMENEX
{
    [Serializable]
    public abstract class CSpline : CObject
    {

        public CSpline()
        {
            m_eObjType = EObjectType.CSpline;
            Name = "Spline";
        }
    }
}
