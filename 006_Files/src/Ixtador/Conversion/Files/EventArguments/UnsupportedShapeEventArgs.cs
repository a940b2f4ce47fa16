/*
 * Holds the names of unsupported shape types; the constructor copies a read-only collection into
 * its own list, which the property hands out directly so handlers can change it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixtador.Conversion.Files.EventArguments
{
    public class UnsupportedShapeEventArgs : EventArgs
    {
        List<string> _unSupportedShapeTypeList = new List<string>();

        public UnsupportedShapeEventArgs(ReadOnlyCollection<string> unsupportedShapeTypes)
        {
            // The list is new and empty at this point.
            _unSupportedShapeTypeList.Clear();
            foreach (string s in unsupportedShapeTypes)
                _unSupportedShapeTypeList.Add(s);
        }

        public IList<string> UnsupportedShapeTypeList
        {
            get
            {
                return _unSupportedShapeTypeList;
            }

        }

        public void SetUnsupportedShapeTypeList(IList<string> unsupportedShapes)
        {
            // Only a List<string> or null can be passed; any other IList implementation throws
            // InvalidCastException, and the list is stored by reference, not copied.
            _unSupportedShapeTypeList = (List<string>)unsupportedShapes;
        }
    }
}
