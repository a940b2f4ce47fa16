/*
 * Keeps a named set of extension properties in a hashtable keyed by string. Each value is either
 * an IPropertyType that serializes itself or any other object, which SerializeHelper's primitive
 * routines handle. The rules are strict: RegisterProperty refuses duplicates, while SetProperty,
 * GetProperty and UnregisterProperty throw when the name is missing. The binary layout is a count,
 * then for each entry the name, a type code and the value, with code -1 marking a primitive.
 * Versions up to 1002 write names with BinaryWriter's own string format; 1003 onward use
 * SerializeHelper's byte form.
 */
using System;
using System.IO;
using System.Collections;

using Lorderia.Framework.Serialize;
using Lorderia.Framework.Factory;

namespace Lorderia.Framework.Extender
{
	/// <summary>
	/// PropertyExtender 的摘要说明。
	/// </summary>
	public class PropertyExtender
		:IPropertyExtender, IBinarySerializable
	{
		/// <summary>
		/// Maps property name to value. Enumeration order is whatever the hashtable yields, and no
		/// method here depends on it.
		/// </summary>
		Hashtable m_hashtable;

		public PropertyExtender()
		{
			m_hashtable = new Hashtable ();
		}

        /// <summary>
        /// 按旧版本格式读取属性
        /// </summary>
        /// <param name="reader">读取器</param>
        /// <param name="deserializeVersion">版本号</param>
        /// <param name="count">属性个数</param>
        private void DeserializeLegacy(BinaryReader reader, float deserializeVersion, int count)
        {
            if (deserializeVersion <= LorderiaVersion.Version1002)
            {
                for (int i = 0; i < count; i++)
                {
                    string key = reader.ReadString();
                    // A code of -1 means the value was written as a primitive. Any other code
                    // picks a property class through PropertyFactory, and that object then reads
                    // its own data.
                    int type = reader.ReadInt32();

                    if (type == -1)
                    {
                        object value = SerializeHelper.DeserializePrimitive(reader, deserializeVersion);
                        // Reading merges into the current set: a name already present is
                        // overwritten, a new name is registered, and entries absent from the
                        // stream are kept.
                        if (IsPropertyRegistered(key))
                            SetProperty(key, value);
                        else
                            RegisterProperty(key, value);
                    }
                    else
                    {
                        IPropertyType prototype = PropertyFactory.CreateProperty(type);
                        prototype.Deserialize(reader, deserializeVersion);

                        if (IsPropertyRegistered(key))
                            SetProperty(key, prototype);
                        else
                            RegisterProperty(key, prototype);
                    }
                }
            }
        }

        /// <summary>
        /// 按旧版本格式写入属性
        /// </summary>
        /// <param name="writer">写入器</param>
        /// <param name="serializeVersion">版本号</param>
        private void SerializeLegacy(BinaryWriter writer, float serializeVersion)
        {
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                IDictionaryEnumerator dictionaryEnumerator = m_hashtable.GetEnumerator();
                // The count covers every entry, and each entry writes exactly one key, one code
                // and one value, so the reader's loop consumes the stream in step.
                writer.Write(m_hashtable.Count);
                while (dictionaryEnumerator.MoveNext())
                {
                    // Values that are not IPropertyType fall back to the primitive path, tagged
                    // with code -1.
                    IPropertyType propertyType = dictionaryEnumerator.Value as IPropertyType;
                    if (propertyType != null)
                    {
                        writer.Write((string)dictionaryEnumerator.Key);
                        writer.Write(propertyType.PropertyType);
                        propertyType.Serialize(writer, serializeVersion);
                    }
                    else
                    {
                        writer.Write((string)dictionaryEnumerator.Key);
                        writer.Write(-1);
                        SerializeHelper.SerializePrimitive(writer, serializeVersion, dictionaryEnumerator.Value);
                    }
                }
            }
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <typeparam name="T">属性类型</typeparam>
        /// <param name="name">属性名</param>
        /// <returns>属性对象</returns>
        public T GetProperty<T>(string name)
        {
            if (!m_hashtable.ContainsKey(name))
                throw new System.Collections.Generic.KeyNotFoundException("此扩展量没有储存属性");

            // The stored object is cast to T, so asking for the wrong type throws
            // InvalidCastException.
            return (T)m_hashtable[name];
        }

        /// <summary>
        /// 检查是否可以找到指定名称的扩展属性
        /// </summary>
        /// <param name="name">扩展属性名</param>
        /// <returns>能找到则返回true,否则返回false</returns>
        public bool IsPropertyRegistered(string name)
        {
            return m_hashtable.ContainsKey(name);
        }

        /// <summary>
        /// 注册一个属性
        /// </summary>
        /// <param name="name">属性名</param>
        /// <param name="propertyValue">属性值对象</param>
        public void RegisterProperty(string name, object propertyValue)
        {
            // A null name and an empty name are both rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name", "name被设置为空值");

            if (m_hashtable.ContainsKey(name))
                throw new InvalidOperationException("试图注册一个已经存在的属性名称");

            m_hashtable.Add(name, propertyValue);
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="name">属性名</param>
        /// <param name="propertyValue">属性值对象</param>
        public void SetProperty(string name, object propertyValue)
        {
            if (!m_hashtable.ContainsKey(name))
                throw new System.Collections.Generic.KeyNotFoundException("此扩展量没有储存属性");

            m_hashtable[name] = propertyValue;
        }

        /// <summary>
        /// 解除对一个属性值的注册
        /// </summary>
        /// <param name="name">属性名</param>
        public void UnregisterProperty(string name)
        {
            if (!m_hashtable.ContainsKey(name))
                throw new System.Collections.Generic.KeyNotFoundException("此扩展量没有储存属性");

            m_hashtable.Remove(name);
        }

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns>克隆出来的扩展实例</returns>
        public IPropertyExtender Clone()
        {
            // Each value that implements ICloneable is cloned into the copy. Any other value is
            // registered as the same object, so a mutable reference value without ICloneable ends
            // up shared by both extenders.
            IDictionaryEnumerator dictionaryEnumerator = m_hashtable.GetEnumerator();
            PropertyExtender propertyExtender = new PropertyExtender();
            while (dictionaryEnumerator.MoveNext())
            {
                ICloneable iCloneableValue = dictionaryEnumerator.Value as ICloneable;
                if (iCloneableValue != null)
                    propertyExtender.RegisterProperty((string)dictionaryEnumerator.Key, iCloneableValue.Clone());
                else
                    propertyExtender.RegisterProperty((string)dictionaryEnumerator.Key, dictionaryEnumerator.Value);
                
            }
            return propertyExtender;
        }

		#region IBinarySerializable 成员
		public void Serialize(BinaryWriter writer,float serializeVersion)
		{
            IDictionaryEnumerator dictionaryEnumerator = m_hashtable.GetEnumerator();
			// Versions up to 1002 use the legacy layout. Version 1003 and later write the key
			// through SerializeHelper's byte form, ahead of the type code.
			if(serializeVersion <= LorderiaVersion.Version1002)
			{
				this.SerializeLegacy(writer, serializeVersion);
			}
			else if(serializeVersion >= LorderiaVersion.Version1003)
			{
				writer.Write (m_hashtable.Count);
				while(dictionaryEnumerator.MoveNext ())
				{
					IPropertyType propertyType = dictionaryEnumerator.Value as IPropertyType;

                    SerializeHelper.SerializeStringAsBytes(writer, (string)dictionaryEnumerator.Key);

					if(propertyType != null)
					{
						writer.Write (propertyType.PropertyType);
						propertyType.Serialize (writer,serializeVersion);
					}
					else
					{
						writer.Write (-1);
                        SerializeHelper.SerializePrimitive(writer, serializeVersion, dictionaryEnumerator.Value);
					}
				}
			}
		}
		public void Deserialize(BinaryReader reader,float deserializeVersion)
		{
			// The count is read before branching because both layouts start with it; the legacy
			// reader receives it as an argument.
			int Nums = reader.ReadInt32 ();
			if(deserializeVersion<=LorderiaVersion.Version1002)
			{
				this.DeserializeLegacy(reader, deserializeVersion, Nums);
			}
			else if(deserializeVersion>=LorderiaVersion.Version1003)
			{
				for(int i=0;i<Nums;i++)
				{
					string key = SerializeHelper.DeserializeStringAsBytes(reader);
					int type = reader.ReadInt32 ();

					if(type == -1)
					{
                        object value = SerializeHelper.DeserializePrimitive(reader, deserializeVersion);
						if(IsPropertyRegistered (key))
							SetProperty (key, value);
						else
							RegisterProperty (key,value);
					}
					else
					{
						IPropertyType prototype = PropertyFactory.CreateProperty (type);
						prototype.Deserialize (reader,deserializeVersion);

						if(IsPropertyRegistered (key))
							SetProperty (key,prototype);
						else
							RegisterProperty (key, prototype);
					}
				}
			}
		}

        #endregion

        #region IPropertyExtender 成员

        /// <summary>
        /// Returns the names in hashtable enumeration order; an empty extender gives an empty
        /// array.
        /// </summary>
        public string[] GetRegisteredProperties()
        {
            IDictionaryEnumerator dictionaryEnumerator = m_hashtable.GetEnumerator();

            string[] itemValue = new string[m_hashtable.Count];
            int index = 0;
            while (dictionaryEnumerator.MoveNext())
            {
                itemValue[index] = (string)dictionaryEnumerator.Key;
                index++;
            }
            return itemValue;
        }

        #endregion

        public bool IsExtenderEqual(IPropertyExtender extender)
        {
            string[] keys1 = extender.GetRegisteredProperties();
            string[] Key2 = this.GetRegisteredProperties();
            // Differing key counts return false at once. Otherwise both key lists are sorted
            // before the pairwise comparison, so keys {"b","a"} and {"a","b"} match.
            if (keys1.Length == Key2.Length)
            {
                Array.Sort<string>(keys1);
                Array.Sort<string>(Key2);
               
                for (int i = 0; i < keys1.Length; i++)
                {
                    if (keys1[i] != Key2[i]) return false;
                    string key = keys1[i];
                    object value1 = extender.GetProperty<object> (key);
                    object value2 = this.GetProperty<object>(key);
                    // IPropertyEquals decides only when both values implement it. Otherwise
                    // object.Equals decides, which also counts two nulls as equal.
                    if (value1 is IPropertyEquals && value2 is IPropertyEquals)
                    {
                        if (!((IPropertyEquals)value1).IsPropertyEquals(value2))
                            return false;

                    }
                    else
                    {
                        if (!object.Equals(value1, value2))
                            return false;
                    }

                }
                return true;
            }
            return false;
        }


    }
}
