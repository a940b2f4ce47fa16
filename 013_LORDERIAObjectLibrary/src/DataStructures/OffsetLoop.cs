using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary.DataStructures {
    [Serializable]
    public class OffsetLoop : ISerializable {

        private EN_LoopState lpState;
        
        /// <summary>
        /// lpState keeps the enum's zero value until State is set.
        /// </summary>
        public OffsetLoop() {            
        }

        /// <summary>
        /// Custom BinaryFomatter Deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected OffsetLoop(SerializationInfo info, StreamingContext context) {

            //Used for backward file compatability. First retrieve fields saved since version 8.5
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion) {
                // When the version check fails, nothing is read and lpState keeps the enum's zero
                // value. The key must match the one written in GetObjectData.
                lpState = (EN_LoopState) info.GetValue("lpState",typeof(EN_LoopState));
            }
        }

        /// <summary>
        /// GetOBjectData iterface implementation for BinaryFormatter.
        /// The values here should be the same as the constructor, or errors will
        /// be introduced in the deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            //This member variables have to be serialized even from the initial version OTF,purview
            info.AddValue("lpState", lpState);
        }
        public EN_LoopState State {
            get {
                return lpState;
            }
            set {
                lpState = value;
            }
        }
    }
}
