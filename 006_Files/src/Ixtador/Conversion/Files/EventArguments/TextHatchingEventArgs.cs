/*
 * Event data holding a list of hatch patterns, which starts empty, and a flag named
 * AvoidTextHatching, which starts false, both open for handlers to read and change.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Hatch;

namespace Ixtador.Conversion.Files.EventArguments
{
    public class TextHatchingEventArgs:EventArgs
    {
        private IList<HatchPattern> _hatchList = new List<HatchPattern>();
        private bool _avoidTextHatching = false;

        public IList<HatchPattern> HatchPatternList
        {
            get
            {
                return _hatchList;
            }
            set
            {
                // The given list object is kept itself rather than copied, so assigning null makes
                // HatchPatternList null.
                _hatchList = value;
            }
        }

        public bool AvoidTextHatching
        {
            get { return _avoidTextHatching; }
            set { _avoidTextHatching = value; }
        }
    }
}
