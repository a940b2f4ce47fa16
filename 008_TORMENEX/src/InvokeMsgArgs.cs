/*
 * Pairs an EInvokeMsg value with an optional payload object; both are fixed by the constructor,
 * default to None and null, and are read-only afterwards.
 */
using System;

namespace TORMENEX
{
  public class InvokeMsgArg
  {
    private EInvokeMsg m_InvMsg;
    private object m_Object;

    public InvokeMsgArg(){
      m_InvMsg = EInvokeMsg.None;
      m_Object = null;
    }
    public InvokeMsgArg(EInvokeMsg eMethod){
      m_InvMsg = eMethod;
      m_Object = null;
    }
    public InvokeMsgArg(EInvokeMsg eMethod, object Obj){
      m_InvMsg = eMethod;
      m_Object = Obj;
    }
    public object Object
    {
      get{return m_Object;}
    }
    public EInvokeMsg Message
    {
      get{return m_InvMsg;}
    }

  }


}
