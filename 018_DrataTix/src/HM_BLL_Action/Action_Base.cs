/*
 * Base for undoable actions. A caller gives each action a core and a view, then calls ReDo or
 * UnDo, which subclasses override to apply or revert the action. ResourceDestory releases the
 * lists an action holds.
 */
using System;
using System.Collections;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    [Serializable]
    public class Action_Base
    {
        ArrayList m_lstEntity = new ArrayList();
        DrataTix.HmCadCore m_core;
        public DrataTix.UserControl_ZoomView m_view;
        public bool m_bNeedDeleteOldEnties = false;
        public bool m_bDrawEnable = true;
        public Action_Base()
        {
        }
        public void SetCore(ref DrataTix.HmCadCore _core)
        {
            m_core = _core;
        }
        public void SetView(DrataTix.UserControl_ZoomView _view)
        {
            m_view = _view;
            // Subclasses read m_view in ReDo and UnDo, so SetView must come before them; with
            // drawing enabled it also unlocks the view's current image.
            if (m_bDrawEnable)
            {
                m_view.UnlockCurrectImage();
            }
        }
        public void setNeedDeleteOldShapes(bool bneed)	//属性-动作管理类对象不可释放
        {
            m_bNeedDeleteOldEnties = bneed;
        }
        public virtual void ReDo()								//执行动作
        {
        }
        public virtual void UnDo()								//撤销动作
        {
        }
        public virtual void ResourceDestory()	//属性-动作管理类对象不可释放
        {
            m_lstEntity = null;
        }
    }
}
