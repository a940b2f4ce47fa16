using System;
using System.Collections.Generic;

using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// This is a subclass of the blase class IncludeNode. (To see about the class IncludeNode, refer to IncludeNode.cs).
    /// </summary>
    internal sealed class LogoNode : IncludeNode
    {
        #region Private Variables
        private LogoIncludeType logoType;
        private IList<IxtadorShape> shapeList;
        #endregion Private Variables

        #region Public Properties
        public LogoIncludeType LogoType
        {
            get { return logoType; }
            set { logoType = value; }
        }
        public IList<IxtadorShape> ShapeList
        {
            get { return shapeList; }
            set { shapeList = value; }
        }
        #endregion Public Properties
        /// <summary>
        /// This is a subclass of the blase class IncludeNode. (To see about the class IncludeNode, refer to IncludeNode.cs).
        /// </summary>
        public LogoNode() { }
        /// <summary>
        /// This is a subclass of the blase class IncludeNode. (To see about the class IncludeNode, refer to IncludeNode.cs).
        /// </summary>
        public LogoNode(int nodeNumber, string fileName, LogoIncludeType logoType)
        {
            NodeNumber = Convert.ToInt32(nodeNumber);
            FileName = fileName;
            LogoType = logoType;
            // Each numbered logo starts with its own empty shape list for the loaded shapes to go
            // into.
            shapeList = new List<IxtadorShape>();
            IncludeType = IncludeType.Logo;
        }
    }
}
