/*
 * Stores material profiles, each holding a name, a colour, a Laser and a description, as one
 * binary file per profile named after m_Name with a .Lib extension, in a MaterialLibrary folder
 * under the application base. Static helpers create that folder, load every .Lib file into a
 * caller's list, save a list file by file, and delete one file or all of them. Reading goes
 * through a private binder that admits only an allowed set of types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
namespace GlobalManager
{
    [Serializable()]
    public class ProfileLibrary : ISerializable
    {
        public ProfileLibrary() { }

        /// <summary>
        /// Returns true only when a subdirectory path equals the application base plus
        /// MaterialLibrary exactly, case included. Otherwise it creates that folder, which does
        /// nothing if it already exists, and returns false.
        /// </summary>
        public static bool Is_ProfileDocument_Exsit()
        {
            string originAppPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] directories = Directory.GetDirectories(originAppPath);
            bool isHasConfigDir = false;
            foreach (string tempPath in directories)
            {
                if (Directory.Exists(tempPath))
                {
                    if (tempPath == originAppPath + "MaterialLibrary")
                    {
                        return true;
                    }
                }
            }
            Directory.CreateDirectory(originAppPath + "MaterialLibrary");
            return false;
        }

        /// <summary>
        /// The MaterialLibrary folder must already exist, or GetDirectories throws. Profiles are
        /// appended without clearing the list, so two calls on the same list hold each profile
        /// twice.
        /// </summary>
        public static void Read_Profile(List<ProfileLibrary> profileList)
        {
            string originAppPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MaterialLibrary";
            string[] directories = Directory.GetDirectories(originAppPath);
            DirectoryInfo TheFolder = new DirectoryInfo(originAppPath);
            foreach (FileInfo m_file in TheFolder.GetFiles("*.Lib"))
            {
                Stream inFile = File.Open(originAppPath + @"\" + m_file, FileMode.Open);
                BinaryFormatter Deserializer = new BinaryFormatter();
                Deserializer.Binder = new ProfileTypeBinder();
                ProfileLibrary m_profile = (ProfileLibrary)Deserializer.Deserialize(inFile);
                inFile.Close();
                profileList.Add(m_profile);
            }
        }

        public static void Del_All_Profile()
        {
            string originAppPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MaterialLibrary";
            string[] directories = Directory.GetDirectories(originAppPath);
            DirectoryInfo TheFolder = new DirectoryInfo(originAppPath);
            foreach (FileInfo m_file in TheFolder.GetFiles("*.Lib"))
            {
                m_file.Delete();
            }
        }

        public static void Del_Profile(ProfileLibrary m_profile)
        {
            string originAppPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MaterialLibrary";
            string[] directories = Directory.GetDirectories(originAppPath);
            DirectoryInfo TheFolder = new DirectoryInfo(originAppPath);
            foreach (FileInfo m_file in TheFolder.GetFiles("*.Lib"))
            {
                // Deletes only the file named exactly m_Name plus .Lib, compared case-sensitively.
                if (m_file.Name == m_profile.m_Name + ".Lib")
                {
                    m_file.Delete();
                }
            }
        }

        /// <summary>
        /// Writes each profile through Add_Profile, so entries sharing an m_Name overwrite each
        /// other and the last one wins. .Lib files for profiles no longer in the list stay on disk.
        /// </summary>
        public static void Save_All_Profile(List<ProfileLibrary> profileList)
        {
            foreach (ProfileLibrary cur in profileList)
            {
                Add_Profile(cur);
            }
        }

        public static void Add_Profile(ProfileLibrary profile)
        {
            string originAppPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MaterialLibrary\\" + profile.m_Name + ".Lib";
            Is_ProfileDocument_Exsit();
            // FileMode.Create replaces any existing file of that name, so saving a profile again
            // rewrites it in full.
            Stream outFile = File.Open(originAppPath, FileMode.Create);
            BinaryFormatter Serializer = new BinaryFormatter();
            Serializer.Serialize(outFile, profile);
            outFile.Close();
        }

        /// <summary>
        /// Reads the four keys written by GetObjectData; the Laser value is rebuilt through Laser's
        /// own deserialising constructor.
        /// </summary>
        protected ProfileLibrary(SerializationInfo info, StreamingContext context)
        {
            m_Name = info.GetString("Profile_Name");
            m_color = (Color)info.GetValue("Color", typeof(Color));
            m_laser = (Laser)info.GetValue("Laser", typeof(Laser));
            m_description = info.GetString("Description");
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Profile_Name", this.m_Name);
            info.AddValue("Color", this.m_color);
            info.AddValue("Laser", this.m_laser);
            info.AddValue("Description", this.m_description);
        }
        public string m_Name;
        public Color m_color;
        public Laser m_laser;
        public string m_description;

        /// <summary>
        /// Resolves each type named in a profile file and throws SerializationException for any
        /// type outside the allowed set, which aborts Read_Profile. A new profile field of another
        /// type, such as List&lt;int&gt;, would make saved profiles fail to load until that type is
        /// allowed here.
        /// </summary>
        private sealed class ProfileTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && IsProfileType(type))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in profile file: " + typeName);
            }

            private static bool IsProfileType(Type type)
            {
                if (type.IsArray)
                {
                    return IsProfileType(type.GetElementType());
                }
                // Arrays are judged by their element type, so Color[] passes and object[] fails.
                return type.Assembly == typeof(ProfileLibrary).Assembly
                    || type == typeof(Color)
                    || type.IsPrimitive
                    || type.IsEnum
                    || type == typeof(string)
                    || type == typeof(decimal)
                    || type == typeof(DateTime);
            }
        }
    }
}
