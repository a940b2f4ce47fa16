/*
 * Holds a named drawing layer with a colour number, enabled and frozen flags, an object type fixed
 * to LAYER, and an ArrayList of entities kept by Add and Delete. Serialization writes a version
 * number ahead of the fields, and the reading constructor restores the fields only when that
 * version is at least FirstModifiedVersion.
 */
namespace VALDETIA
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Permissions;

    internal partial class DXFTools
    {
        [
            Serializable(),
        ]

        public class LORDERIALayer:ISerializable
        {
            #region Data Banks

            private string                  lyrName;
            private int                     colorNo;
            private bool                    enabledFlag;
            private bool                    frozenFlag;
            private EN_OtherObjectType      objectTypeName;
            
            #endregion

            #region Public Properties

            public string Name
            {

                get
                {

                    return this.lyrName;

                }
                set 
                {

                    this.lyrName = value;

                }
            }

            /// <summary>
            /// Read-only; the public constructor fixes it to LAYER.
            /// </summary>
            public EN_OtherObjectType ObjectType
            {

                get
                {
                    return this.objectTypeName;
                }
            }

            public int Color
            {

	            get
	            {
	                return this.colorNo;
	            }
	            set 
	            {
	
	                this.colorNo = value;
	
	            }

            }

            public bool Enabled
            {

	            get
	            {
                    return this.enabledFlag;
	            }
	            set 
	            {
	
	                this.enabledFlag = value;
	
	            }

            }

            public bool Frozen
            {
	            get
	            {
                    return this.frozenFlag;
	            }
	            set 
	            {
	
	                this.frozenFlag = value;
	
	            }

            }

            #endregion

            /// <summary>
            /// A public field, so outside code can add to or replace the list directly, bypassing
            /// the null check in Add.
            /// </summary>
            public ArrayList EntityList;

            #region Constructors

            public LORDERIALayer()
            {

                this.objectTypeName = EN_OtherObjectType.LAYER;
                EntityList = new ArrayList();

            }
            #endregion

            #region Public Methods

            /// <summary>
            /// Null entities are ignored. The ref parameter is never reassigned, so the caller's
            /// variable keeps its value.
            /// </summary>
            public void Add(ref LORDERIAEntity entity)
            {

                if (entity != null)
                {

                    EntityList.Add(entity);

                }
            
            }

            /// <summary>
            /// ArrayList.Remove drops only the first element equal to entity and does nothing when
            /// no element matches.
            /// </summary>
            public void Delete(LORDERIAEntity entity)
            {
                if (entity != null)
                {

                    EntityList.Remove(entity);

                }
            }

            #endregion

            [
            SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)
            ]


            public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The version is written first. The reading constructor stores it in the shared
                // LORDERIAVersion.CurrentFileVersion, which the entity constructors then read.
                info.AddValue("version",LORDERIAVersion.ReleaseVersion);

                // Each value is stored under its own key, and the reading constructor asks for the
                // same names. A renamed key makes the lookup throw SerializationException for
                // streams written under the old name.
                info.AddValue("entitylist",this.EntityList);
                info.AddValue("colorNo",colorNo);
                info.AddValue("enabledFlag",enabledFlag);
                info.AddValue("frozenFlag",frozenFlag);
                info.AddValue("objectTypeName",objectTypeName);
                info.AddValue("lyrName",lyrName);

            }

            /// <summary>
            /// EntityList starts empty, so a stream older than FirstModifiedVersion still yields a
            /// usable list; the other fields then keep their default values.
            /// </summary>
            protected LORDERIALayer(SerializationInfo info, StreamingContext context)
            {
                LORDERIAVersion.CurrentFileVersion = info.GetDouble("version");
                this.EntityList = new ArrayList();

                if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
                    this.EntityList =(ArrayList)info.GetValue("entitylist",typeof(ArrayList));
                    this.colorNo = info.GetInt32("colorNo");
                    this.enabledFlag = info.GetBoolean("enabledFlag");
                    this.frozenFlag = info.GetBoolean("frozenFlag");
                    this.objectTypeName =(EN_OtherObjectType)info.GetValue("objectTypeName",typeof(EN_OtherObjectType));
                    this.lyrName = info.GetString("lyrName");
                    
                }               
            }

        }
    }
}
