/*
 * Marks an abstract element category as objects: IsObject returns true, an element matches this
 * category only when it is an object too, and Indent is ten spaces.
 */
using System;

using Excel.Xml;

namespace 
TORMENEX
{
    [Serializable]
    public
    abstract    class   CObject:CVisual
    {
        public  override  bool    IsObject() { return true; }
        
        public  override    bool    IsSameCategory( CBase element )
        {
            return element.IsObject();
        }
 
        protected  CObject() {}

        public override string Indent
        {
            get { return "          "; }
        }
    }
}
