/*
 * A base user control for a property panel tied to one drawn shape. Subclasses override the
 * virtual getobject, GetObjectList, setobject and SetValue members, which here return null or do
 * nothing. Callers pass in the zoom view through SetView and the camera and vision-match handles
 * through SetVisionHandle. Get_Entity_Name builds the display name that Is_NameEqual and Grid_Name
 * use to identify the panel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lorderia.Framework.Shapes;
using DrataTix;
using OblaTia.Interface;
using EvdeVio.Object.Dialog;

namespace HM_PropertyGridView
{
    public class PropertyGrid : UserControl
    {
        /// <summary>
        /// 获取视图控件实例 一般传入主视图控件
        /// 主要调用方法 视图中心点移动 ZoomToRect(Rectangle rect, bool isZoom, bool isReflush)
        /// </summary>
        public UserControl_ZoomView m_view;
        public CameraDeviceSettings dlgCameraSetting;
        public VisionMatchInterface m_InterfaceVisionMatch;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "PropertyGrid";
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PropertyGrid_Scroll);
            this.ResumeLayout(false);
        }

        public PropertyGrid()
        {
            InitializeComponent();
            // This flag is static, so it turns off the cross-thread access check for every control
            // in the process, not only for this one.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// The base version returns null, so callers must handle null when a subclass does not
        /// override it.
        /// </summary>
        public virtual LorderiaShape getobject()
        {
            return null;
        }
        public virtual List< LorderiaShape> GetObjectList()
        {
            return null;
        }
        public virtual void setobject(LorderiaShape lorderia)
        {

        }

        public virtual void SetValue()
        {

        }

        public virtual void SetVisionHandle(CameraDeviceSettings TransDlgCameraSetting,VisionMatchInterface TransInterfaceVisionMatch)
        {
            dlgCameraSetting = TransDlgCameraSetting;
            // Both handles are kept in public fields for subclasses to use, and they are stored as
            // given without any null check.
            m_InterfaceVisionMatch = TransInterfaceVisionMatch;
        }
        /// <summary>
        /// 获取显示名称 例如 矩形1,矩形2
        /// </summary>
        /// <param name="entity"></param>
        public void Get_Entity_Name(LorderiaShape entity)
        {

            // For example, a rectangle with ID 2 gives Rectangle2, renamed to Lid: Lid_Rectangle2.
            Entity_Name = entity.GetShapeName() + entity.GetID().ToString();
        }

        /// <summary>
        /// Uses the ordinal, case-sensitive string == comparison. Before Get_Entity_Name has run,
        /// Entity_Name is null, so only a null name matches.
        /// </summary>
        public bool Is_NameEqual(string name)
        {
            if (name == Entity_Name)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Stays null until Get_Entity_Name is called, and Grid_Name returns it unchanged.
        /// </summary>
        protected string Entity_Name = null;

        public string Grid_Name
        {
            get
            {
                return Entity_Name;
            }
        }
        /// <summary>
        /// 获取视图控件实例 一般传入主视图控件
        /// 主要调用方法 视图中心点移动 ZoomToRect(Rectangle rect, bool isZoom, bool isReflush)
        /// </summary>
        /// <param name="_view"></param>
        public void SetView(UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        /// <summary>
        /// Wired up in InitializeComponent. The AutoScroll setting there is what gives the control
        /// scroll bars that raise this event.
        /// </summary>
        private void PropertyGrid_Scroll(object sender, ScrollEventArgs e)
        {
            this.Refresh(); //滚动时刷新视图 不然会出现字符 难看
        }
    }
}
