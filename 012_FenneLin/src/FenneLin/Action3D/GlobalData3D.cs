/*
 * Holds the 3D model state: the shape currently being worked on, a list of model shapes, and flags
 * for whether the data is 3D and whether 2D data changed. Clone makes a deep copy through each
 * shape's own Clone. Custom serialization writes only the two shape fields. ResourceDestory
 * releases every shape and nulls both fields.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using FenneLin.Shapes3D;

using Lorderia.Framework.Hatch;

namespace FenneLin.Action3D
{
    [Serializable()]
    public class GlobalData3D : ISerializable
    {
        public LorderiaShape3D m_currentModelShape = new LorderiaShape3D();
        public List<LorderiaShape3D> m_modelShapeList = new List<LorderiaShape3D>();
        /// <summary>
        /// Neither flag is written by GetObjectData, so a deserialized instance has both set to
        /// false.
        /// </summary>
        public bool Is3DModel = false;
        public bool b2dDataChange = false;
        #region 构造函数

        public GlobalData3D()
        {
        }

        public GlobalData3D Clone()
        {
            GlobalData3D copy = new GlobalData3D();
            // A null current shape yields a blank copy, with an empty list and false flags, and
            // none of this instance's list entries are carried over.
            if (m_currentModelShape == null)
            {
                return copy;
            }

            copy.m_currentModelShape = m_currentModelShape.Clone();
            // The copy gets a list of its own, and each element is cloned, so changes to either
            // side never reach the other.
            copy.m_modelShapeList = new List<LorderiaShape3D>();

            foreach (LorderiaShape3D shape in m_modelShapeList)
            {
                copy.m_modelShapeList.Add(shape.Clone());
            }
            copy.b2dDataChange = b2dDataChange;
            return copy;
        }

        /// <summary>
        /// The history holds at most one entry in effect. A non-empty list has its last entry
        /// swapped for the given shape, and an empty list gets the shape as its first entry.
        /// </summary>
        public void GetModelShapeList(LorderiaShape3D currentModelShape, ref  List<LorderiaShape3D> modelShapeList)
        {
            // With three entries, the third is replaced and the count stays at three; with none,
            // the count becomes one.
            if (m_modelShapeList.Count > 0)
            {
                m_modelShapeList.RemoveAt(m_modelShapeList.Count - 1);
                m_modelShapeList.Add(currentModelShape);
            }
            else if (m_modelShapeList.Count == 0)
            {
                m_modelShapeList.Clear();
                m_modelShapeList.Add(currentModelShape);
            }
        }


        #endregion


        #region ISerializable 成员

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("m_currentModelShape", m_currentModelShape);
            info.AddValue("m_modelShapeList", m_modelShapeList);
        }

        /// <summary>
        /// Restores only the two fields written by GetObjectData, so the key strings here must
        /// match the ones used there.
        /// </summary>
        protected GlobalData3D(SerializationInfo info, StreamingContext context)     //反序列化构造函数
        {
            m_currentModelShape = (LorderiaShape3D)info.GetValue("m_currentModelShape", typeof(LorderiaShape3D));
            m_modelShapeList = (List<LorderiaShape3D>)info.GetValue("m_modelShapeList", typeof(List<LorderiaShape3D>));
        }
        #endregion


        public void ResourceDestory()
        {
            if (m_currentModelShape != null)
            {
                m_currentModelShape.ResourceDestory(); 
            }
            // After this, a later Clone returns a blank copy, because the current shape is null.
            m_currentModelShape = null;

            if (m_modelShapeList != null)
            {
                // Each entry is destroyed and then cleared in place before the list itself is
                // dropped, and null entries are skipped.
                for (int i = 0; i < m_modelShapeList.Count; i++)
                {
                    if (m_modelShapeList[i] != null)
                    {
                        m_modelShapeList[i].ResourceDestory();
                        m_modelShapeList[i] = null;
                    }
                }
            }
            m_modelShapeList = null;
        }
    }
}
