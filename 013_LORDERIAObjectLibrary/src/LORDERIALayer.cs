/*
 * Groups entities in an ArrayList and keeps display settings with them: color number, enabled,
 * frozen, name, visibility, marking flag and mark parameters. The layer saves itself through
 * ISerializable. The public constructor takes a new ID from a counter shared through
 * HM_GlobalData. The serialization constructor restores only the six values that GetObjectData
 * writes, matching them by key name.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.Serialization;
using GlobalManager;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
    public class LORDERIALayer:ISerializable
	{
        #region Variable defination
        private int colorNo;
        private bool enabledFlag;
        /// <summary>
        /// Public, so callers can read or change the list directly; Add and Delete are not the only
        /// way in.
        /// </summary>
        public ArrayList EntityList;
        private bool frozenFlag;
        private string lyrName;
        private EN_OtherObjectType objectTypeName; 
        #endregion

        # region Constructor
        public LORDERIALayer()
        {
            objectTypeName = EN_OtherObjectType.LAYER;  
            EntityList = new ArrayList();  

            //Assign the object ID for the layer.
            GlobalManager.HM_GlobalData.m_uObjectIDCounter = GlobalManager.HM_GlobalData.m_uObjectIDCounter+1;
            this.m_uID = GlobalManager.HM_GlobalData.m_uObjectIDCounter;
        }

        /// <summary>
        /// Keys read here must match those written in GetObjectData exactly, because
        /// SerializationInfo throws on a missing key. Field initializers still run, so a loaded
        /// layer starts visible and markable with a fresh mark parameter struct.
        /// </summary>
        protected LORDERIALayer(SerializationInfo info, StreamingContext context)
        {
            EntityList = new ArrayList();
            EntityList = (ArrayList)info.GetValue("EntityList", typeof(ArrayList));
            colorNo = info.GetInt32("colorNo");
            enabledFlag = info.GetBoolean("enabledFlag");
            frozenFlag = info.GetBoolean("frozenFlag");
            objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
            lyrName = info.GetString("lyrName");
        }
		#endregion

        #region Public method
        public void Add(ref LORDERIAEntity entity)
        {
            // A null entity is ignored rather than stored.
            if (entity != null)
            {
                EntityList.Add(entity);
            }
        }

        public void Delete(LORDERIAEntity entity)
        {
            if (entity != null)
            {
                // ArrayList.Remove drops only the first entry equal to the entity and does nothing
                // if none matches.
                EntityList.Remove(entity);
            }
        }

        /// <summary>
        /// Writes six values; the ID, visibility, marking flag and mark parameters are not part of
        /// what is saved.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("EntityList", EntityList);
            info.AddValue("colorNo", colorNo);
            info.AddValue("enabledFlag", enabledFlag);
            info.AddValue("frozenFlag", frozenFlag);
            info.AddValue("objectTypeName", objectTypeName);
            info.AddValue("lyrName", lyrName);              
        }
        #endregion
        # region Property

        [DefaultValue(false)]
        [Browsable(false)]
        public DefaultMarkParemeterStruct MarkParameters
        {
            get { return m_markParameters; }
	        set { m_markParameters = value; }
        }
        public int Color
        {
            get { return colorNo; }
            set { colorNo = value; }
        }
        public bool Enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        public bool Frozen
        {
            get { return frozenFlag; }
            set { frozenFlag = value; }
        }

        public string Name
        {
            get { return lyrName; }
            set { lyrName = value; }
        }

        public EN_OtherObjectType ObjectType
        {
            get { return objectTypeName; }
        }

        private uint m_uID;
        [Browsable(false)]
        public bool EnableMarking
        {
            get { return m_bEnableMarking; }
            set { m_bEnableMarking = value; }
        }

        [Browsable(false)]
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }
       
        private bool m_bEnableMarking = true;
        private bool m_bVisible = true;
        
        private DefaultMarkParemeterStruct m_markParameters = new DefaultMarkParemeterStruct();
        # endregion
    }
}
