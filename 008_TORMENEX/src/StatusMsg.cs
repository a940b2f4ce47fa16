/*
 * Collects status messages through one shared instance, UserInfo, and shows the latest text on a
 * status bar panel once panels are attached. Each message is stored as a "type,index,text" string.
 * The index is -1 for plain messages and otherwise the position of the matching exception in
 * exceptionDetails. Adding and clearing lock messages.SyncRoot, which GetSynchroot exposes so
 * readers can lock the same object.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TORMENEX
{
  //======================
  // to send info to main
  //======================
  public class StatusMsg
  {
    private StatusBarPanel m_PanelStatus;
    private StatusBarPanel m_PanelPos;
    private StatusBarPanel panelLaser;

    private static StatusMsg m_UserEvent = new StatusMsg();
    private string m_zLastError = "";
    private string m_zLastInfo  = "";
    private Icon m_IconError = null;
    private Icon m_IconOkay = null;

    private StringCollection messages = new StringCollection();
    private List<Exception> exceptionDetails = new List<Exception>();


    public StatusMsg(){
      m_PanelStatus = null;
      m_PanelPos = null;
      panelLaser = null;
    }
    public static StatusMsg UserInfo
    {
      get{return m_UserEvent;}
    }

    /// <summary>
    /// The ref parameters are only read; the panels are stored for later updates.
    /// </summary>
    public void SetStatusPanel(ref StatusBarPanel PanelStatus, ref StatusBarPanel PanelPos, ref StatusBarPanel panelLaser)
    {
      m_PanelStatus = PanelStatus;
      m_PanelPos = PanelPos;
      this.panelLaser = panelLaser; 
    }

    public void SetConnectedLaser(string laserName)
    {
      // Throws if SetStatusPanel has not supplied a laser panel.
      panelLaser.Text = laserName;
    }

    public void AddMessage(string message, EStatusMessageType statusMessageType)
    {
      if(m_PanelStatus != null)
      {
        if(m_PanelStatus.Text != message)
        {
          m_PanelStatus.Text = message;
        }
      }
      lock(messages.SyncRoot) 
      {
        // For example, a message "Saved" becomes "<type>,-1,Saved". The text may itself contain
        // commas, so only the first two fields can be split off safely.
        messages.Add(string.Format("{0},-1,{1}", statusMessageType, message));
      }
    }

    public void AddMessage(Exception ex)
    { 
      if(ex != null)
      {
        if(m_PanelStatus != null)
        {
          if(m_PanelStatus.Text != ex.Message)
          {
            m_PanelStatus.Text = ex.Message;
          }
        }

        lock(messages.SyncRoot) 
        {
          // The count is read before the Add call, inside the same lock, so the recorded index is
          // the exception's position; the first exception gets index 0.
          messages.Add(string.Format("{0},{1},{2}", EStatusMessageType.Error, exceptionDetails.Count, ex.Message));
          exceptionDetails.Add(ex);
        }
      }
    }

    public int Messages()
    {
      return messages.Count;
    }

    public object GetSynchroot()
    {
      return messages.SyncRoot;    
    }
      
    public string GetMessage(int index)
    {
      //if 0 < ... the collection contains some messages
      //  index >= 0 the message is an error, corresponding exception is available from exceptionDetails[index]
      //  index == -1 the message is an error or any other info whos detail is not to be disclosed  

      string message = "";
      
      // Returns "" for an index out of range; this read takes no lock.
      if((0 < messages.Count) && (0 <= index) && (index < messages.Count)) 
      {
        message = messages[index];
      }
      return message;
    }

    public string GetDetailedMessage(int index)
    {
      string detail = "";
      if((0 < exceptionDetails.Count) && (0 <= index) && (index < exceptionDetails.Count))
      {
       detail = exceptionDetails[index].ToString();
      }
      return detail;
    }

    public void Clear()
    {
      lock(messages.SyncRoot) 
      {
        messages.Clear();
        exceptionDetails.Clear();
      }
    }

    /// <summary>
    /// Setter only: it writes to the position panel and refreshes the panel's parent. The getter
    /// always returns "".
    /// </summary>
    public string POS
    {
      get{
        return "";
      }
      set{
        string zPos = value;
        if(m_PanelPos != null){
          m_PanelPos.Text = zPos;
          m_PanelPos.Parent.Refresh();
        }
      }
    }
  }
}
