/*
 * Declares the payload classes that UI parts pass when they raise events, along with the delegate
 * types that carry them. Each args class is a [Serializable] EventArgs subclass whose constructor
 * only stores its arguments in public fields. Lists and layers are kept by reference, not copied,
 * so a handler sees any later change made to the same list. Every delegate except
 * AddVisionTemplateManager has the usual (sender, args) shape and is paired with one args class;
 * AddVisionTemplateManager passes a single tree node instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 属性改变的Event参数
    /// </summary>
    [Serializable]
    public class PropertyEventArgs : System.EventArgs
    {
        public List<LorderiaShape> ele;
        public bool Undoable;  //是否可以撤销执行
        public bool Redoable;  //是否可以重做
        /// <summary>
        /// Argument order is (list, redo, undo): the second argument sets Redoable and the third
        /// sets Undoable, so callers must not pass them in field declaration order.
        /// </summary>
        public PropertyEventArgs(List<LorderiaShape> a, bool r, bool u)
        {
            ele = a;
            Undoable = u;
            Redoable = r;
        }
    }
    /// <summary>
    /// 改变参数的Event参数
    /// </summary>
    [Serializable]
    public class ActionEventArgs : System.EventArgs
    {
        public List<LorderiaShape> m_lstEntity;
        public EActionType m_EActionType; 
        /// <summary>
        /// Stores the shape list by reference together with the action kind, so the handler applies
        /// m_EActionType to exactly those shapes.
        /// </summary>
        public ActionEventArgs(List<LorderiaShape> a, EActionType mode)
        {
            m_lstEntity = a;
            m_EActionType = mode;
        }
    }
    /// <summary>
    /// 选项的Event参数
    /// </summary>
    [Serializable]
    public class OptionEventArgs : System.EventArgs
    {
        public string option;
        public OptionEventArgs(string s)
        {
            option = s;
        }
    }

    /// <summary>
    /// 层改变的Event参数
    /// </summary>
    [Serializable]
    public class LayerActionEventArgs : System.EventArgs
    {
        public LorderiaLayer m_layer;
        public List<LorderiaShape> m_lstEntity;
        public EActionType m_EActionType; 
        /// <summary>
        /// Pairs a target layer with the affected shapes and the action kind, so a handler knows
        /// both which layer and which entities the action touched.
        /// </summary>
        public LayerActionEventArgs(LorderiaLayer lyr, List<LorderiaShape> alist, EActionType mode)
        {
            m_layer = lyr;
            m_EActionType = mode;
            m_lstEntity = alist;
        }
    }

    /// <summary>
    /// 层属性改变的Event参数
    /// </summary>
    [Serializable]
    public class LayerPropertyEventArgs : System.EventArgs
    {
        public List<LorderiaLayer> m_layerList;
        public LayerPropertyEventArgs(List<LorderiaLayer> alyr)
        {
            m_layerList = alyr;
        }
    } 

    /// <summary>
    /// 当前层被选中的Event参数
    /// </summary>
    [Serializable]
    public class LayerSetEventArgs : System.EventArgs
    {
        public List<LorderiaLayer> m_layerList;
        public LayerSetEventArgs(List<LorderiaLayer> alyr)
        {
            m_layerList = alyr;
        }
    } 
    [Serializable]
    public class CaptureEventArgs : System.EventArgs
    {
        /// <summary>
        /// Taken straight from the constructor's single int argument; no range is checked here.
        /// </summary>
        public int nEventNum;    
        public CaptureEventArgs(int alyr)
        {
            nEventNum = alyr;
        }
    }

    [Serializable]
    public class PositionEventArgs : System.EventArgs
    {
        /// <summary>
        /// PointF_t position handed to DisPlay_MousePos handlers, stored as given.
        /// </summary>
        public PointF_t pos;
        public PositionEventArgs(PointF_t p)
        {
            pos = p;
        }
    }
    
#region FrmMain里面需要与控件相关联的事件
    [Serializable]
    public class FrmMainDisplayStatueEventArgs : System.EventArgs
    {
        public bool HatchStatue;
        public FrmMainDisplayStatueEventArgs(bool statue)
        {
            HatchStatue = statue;
        }
    }

    [Serializable]
    public class RedoUndoDisplayStateEventArgs : System.EventArgs
    {
        public bool m_bRedoState;
        public bool m_bUndoState;
        /// <summary>
        /// The first constructor argument drives the redo display and the second the undo display,
        /// the same redo-then-undo order as PropertyEventArgs.
        /// </summary>
        public RedoUndoDisplayStateEventArgs(bool _redoState, bool _undoState)
        {
            m_bRedoState = _redoState;
            m_bUndoState = _undoState;
        }
    }
#endregion    
#region WaferMapTreeView里面需要与控件相关联的事件
    [Serializable]
    public class SelectNodeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Carries no data; a SelectNode handler learns only that the event fired and who raised
        /// it.
        /// </summary>
        public SelectNodeEventArgs()
        {
        }
    }
#endregion

    [Serializable]
    public class EnableEventArgs : System.EventArgs
    {
        /// <summary>
        /// The single on/off flag passed to TimerCollectEnable handlers.
        /// </summary>
        public bool m_bEnable;
        public EnableEventArgs(bool bEnable)
        {
            m_bEnable = bEnable;
        }
    }
    public delegate void OptionChanged(object sender, OptionEventArgs e);
    public delegate void ObjectSelected(object sender, PropertyEventArgs e);
    public delegate void ObjectAction(object sender, ActionEventArgs e);
    public delegate void LayerObjectAction(object sender, LayerActionEventArgs e);
    public delegate void LayerPropertyChanged(object sender, LayerPropertyEventArgs e);
    public delegate void LayerSetAction(object sender, LayerSetEventArgs e);
    public delegate void CapturePicture(object sender, CaptureEventArgs e);
    public delegate void DisPlay_MousePos(object sender, PositionEventArgs e);
    public delegate void ChangeFrmMainDisplayStatue(object sender, FrmMainDisplayStatueEventArgs e);
    public delegate void ChangeRedoUndoDisplayState(object sender, RedoUndoDisplayStateEventArgs e);
    public delegate void SelectNode(object sender, SelectNodeEventArgs e);
    public delegate void TimerCollectEnable(object sender, EnableEventArgs e);
    /// <summary>
    /// Unlike the other delegates, this takes no sender or EventArgs, only the tree node to add.
    /// </summary>
    public delegate void AddVisionTemplateManager(DevComponents.AdvTree.Node aNode);
}
