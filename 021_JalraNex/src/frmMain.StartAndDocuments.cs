/*
 * Runs the main MDI window of a laser-marking editor: it starts up, checks the license and keeps a
 * list of CAD document windows, device entries and file paths in step with each other. The lists
 * m_lstCadDoc, Item_List and the FrmCadDoc_View sub-items are kept index-aligned, and other code
 * uses a position in one list to find the same document in the others. Documents are created blank
 * by _On_NewDoc, read from .hsd files by Open_DocumentNew with a restricted BinaryFormatter
 * binder, and written back by Save_DocumentNew. Save_DocumentNew first removes the current
 * document's entries and then re-inserts them at the index it saved. Device messages posted to the
 * window handle update m_lstDeviceInfo, and the change is then sent to every open document's
 * device tree.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using DevComponents.DotNetBar;
using CalvaLio;
using Lorderia.Framework.Shapes;
using Lorderia.Framework;
using DrataTix;
using CGlobalDataManager;
using EncryptionDog;
using HM_CSComm;
using OblaTia.Interface;
using FenneLin;
using HM_PropertyGridView;
using System.Collections.Generic;
using System.Threading;
using NumericTextBox;

namespace JalraNex
{
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// Message ids handled in DefWndProc. The status id is also passed to HM_CommInit together
        /// with this window's handle.
        /// </summary>
        private const int WM_DEVICE_STATUS_UPDATE = 5991;
        private const int WM_DEVICE_LIST_UPDATE = 1281;

        /// <summary>
        /// Interval in milliseconds of timer_GC_Collect, which both constructors set. 300000 ms is
        /// five minutes.
        /// </summary>
        private int nCollectTime = 300000;
        private int nCheckTime = 100;
        private QuickMarkForm quickMarkForm = null;
        private BoundPreviewForm m_BoundPreviewForm = null;
        bool bQuickMarkEnable = false;
        int nSoftwareVersion = 1;
        /// <summary>
        /// Open documents in the order they were created or opened. Index i here matches
        /// Item_List[i] and FrmCadDoc_View.SubItems[i].
        /// </summary>
        private List<LorderiaShape> entyList = new List<LorderiaShape>();
        private bool bConnectCamera = false;
        private ActiveDogForm activeForm = null;
        public GlobalManager.UserType loginUser = GlobalManager.UserType.free ;//当前登陆用户
	    public CGlobalDataManager.UserDB userDB = new CGlobalDataManager.UserDB();
        private bool m_closingArgs = true;
        private string userType = "";
        private List<frmCadDoc> m_lstCadDoc = new List<frmCadDoc>();
        /// <summary>
        /// Number added to each new blank document's title. It goes up after every _On_NewDoc, so
        /// blank documents get different names, and name matching selects the right menu entry.
        /// </summary>
        private uint Currect_Doc_ID = 1;
        /// <summary>
        /// Menu buttons, one for each document, whose Text equals that document's Doc_Name. Select,
        /// rename and close look documents up by this text.
        /// </summary>
        private List<ButtonItem> Item_List = new List<ButtonItem>();
        private List<string> Save_Dialog_List = new List<string>();
        /// <summary>
        /// Full paths of documents that came from or were saved to a file. _On_OpenDoc and
        /// Check_Open_Doc use it to refuse opening the same file twice.
        /// </summary>
        private List<string> Open_Dialog_List = new List<string>();
        /// <summary>
        /// Known devices. ProcessUpdateDeviceInfoListEvent replaces the whole list, and the window
        /// messages in DefWndProc edit it in place. After either change it is handed to every
        /// document.
        /// </summary>
        private List<GlobalManager.DeviceInfo> m_lstDeviceInfo = new List<GlobalManager.DeviceInfo>();
		/// <summary>
		/// One device manager shared by all documents: each frmCadDoc receives it by ref in its
		/// constructor.
		/// </summary>
		private clsDeviceManager m_clsDeviceManager = new clsDeviceManager();
        private Point BackImageLocPoint = new Point(0, 0);
        private Point CenterPt = new Point(0, 0);
        private double dBackImageLocAngle = 0d;
        private System.Windows.Forms.Timer Timer_SetVisionParameter = new System.Windows.Forms.Timer();
        private Point bitmapLocPoint = new Point(0, 0);
        public frmMain()
        {
            InitializeComponent();

            // Work mode 2 shows the extra ribbon bars. The vision group then follows the vision
            // authority flag.
            if (2 == GlobalManager.HM_GlobalData.nWorkMdel)
            {
                this.ribbonBar6.Visible = true;
                this.ribbonBar4.Visible = true;
                this.ribbonBar5.Visible = false;
                this.itemContainer_Vision.Visible = GlobalManager.VisionModuleData.bAuthorty_Vision;
            }

            if (GlobalManager.TestData.bAuthory_SavePic == true)
            {
                this.checkBoxItem_SavePic.Visible = true;
            }
            else
            {
                this.checkBoxItem_SavePic.Visible = false;
            }

            // False makes frmMain_Load create a blank document.
            GlobalManager.HM_GlobalData.m_bOpenNewDoc = false;
            // Laser defaults and preferences are read before the form is shown, so the first
            // document starts from them.
            laserInit();
            Read_PreferenceData();
            GlobalManager.FlyMarkData.OpenFlyConfig();

            timer_GC_Collect.Interval = nCollectTime;
            timer_GC_Collect.Enabled = true;

            // Unlike the file constructor, this one logs the process memory and clears memory once
            // at startup.
            _memoryLog(Process.GetCurrentProcess());
            GlobalManager.GC_Collect.ClearMemory();
        }
 
        public frmMain(string fileName)
        {
            InitializeComponent();

            if (2 == GlobalManager.HM_GlobalData.nWorkMdel)
            {
                this.ribbonBar6.Visible = true;
                this.ribbonBar4.Visible = true;
                this.ribbonBar5.Visible = false;
                this.itemContainer_Vision.Visible = GlobalManager.VisionModuleData.bAuthorty_Vision;
            }

            if (GlobalManager.TestData.bAuthory_SavePic == true)
            {
                this.checkBoxItem_SavePic.Visible = true;
            }
            else
            {
                this.checkBoxItem_SavePic.Visible = false;
            }

            laserInit();
            Read_PreferenceData();
            GlobalManager.FlyMarkData.OpenFlyConfig();

            // A null or empty name leaves m_bOpenNewDoc at whatever value it already had. This
            // constructor does not reset it to false.
            if (!String.IsNullOrEmpty(fileName))
            {
                // The extension check ignores case. For "part.Hsd", LastIndexOf('.') is 4,
                // Substring gives ".Hsd", and ToUpper gives ".HSD", which matches. A name with no
                // dot, or a name that starts with its only dot, is not treated as a document.
                if (fileName.LastIndexOf('.') > 0 && fileName.Substring(fileName.LastIndexOf('.')).ToUpper().Equals(".HSD"))
                {
                    // Setting the flag to true before the open stops frmMain_Load from adding a
                    // blank document next to the file. Another file name sets it to false, so a
                    // blank one is created instead.
                    GlobalManager.HM_GlobalData.m_bOpenNewDoc = true;
                    Open_DocumentNew(fileName);
                }
                else
                {
                    GlobalManager.HM_GlobalData.m_bOpenNewDoc = false;
                }
            }

            timer_GC_Collect.Interval = nCollectTime;
            timer_GC_Collect.Enabled = true;
        }

        private void laserInit()
        {
            try
            {
                // Seeds laser types only when none are stored yet. Any existing list is left
                // unchanged, even if it lacks some types.
                List<GlobalManager.DefaultMarkParemeterStruct> laseList = GlobalManager.DefaultMarkParemeterStruct.openExistsLaser();
                if ((null == laseList) || (0 == laseList.Count))
                {
                    laseList = new List<GlobalManager.DefaultMarkParemeterStruct>();

                    GlobalManager.DefaultMarkParemeterStruct laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.IPG;
                    laseTemp.m_laserName = "IPG";
                    laseList.Add(laseTemp);

                    laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.CO2;
                    laseTemp.m_laserName = "CO2/紫外";
                    laseList.Add(laseTemp);

                    laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.DracoUV;
                    laseTemp.m_laserName = "DracoUV";
                    laseList.Add(laseTemp);

                    laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.SPI;
                    laseTemp.m_laserName = "SPI";
                    laseList.Add(laseTemp);

                    laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.JPT;
                    laseTemp.m_laserName = "JPT";
                    laseList.Add(laseTemp);

                    laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.MOPA;
                    laseTemp.m_laserName = "MOPA";
                    laseList.Add(laseTemp);

                    laseTemp = new GlobalManager.DefaultMarkParemeterStruct();
                    laseTemp.m_laserType = GlobalManager.LaserType.Custom;
                    laseTemp.m_laserName = "Custom";
                    laseList.Add(laseTemp);

                    // Each of the seven defaults is saved separately, so later starts find them
                    // through openExistsLaser and skip this branch.
                    foreach (GlobalManager.DefaultMarkParemeterStruct laser in laseList)
                    {
                        GlobalManager.DefaultMarkParemeterStruct.saveLaser(laser);
                    }
                }
            }
            catch (Exception exp)
            {
                // Failures are only shown to the user. Startup then goes on without the defaults.
                MessageBox.Show("laserInit Error:" + exp.ToString());
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            string fileIconPath;
            try
            {
                fileIconPath = AppDomain.CurrentDomain.BaseDirectory + "icon/logo.ico";
                // A missing icon file is skipped without error. A file that cannot be loaded is
                // only written to the console.
                if (File.Exists(fileIconPath))
                {
                    this.office2007StartButton1.Image = new System.Drawing.Bitmap(fileIconPath);
                    this.Icon = new Icon(fileIconPath);
                }
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.ToString());
            }
            // _DeviceList_Init passes this.Handle to the comm module. Device messages can reach
            // DefWndProc only after this call.
            _DeviceList_Init();

            // This is false when no document file was opened by the constructor. A blank document
            // is then created once, and the flag is set so this does not happen again.
            if (false == GlobalManager.HM_GlobalData.m_bOpenNewDoc)
            {
                _On_NewDoc();
                GlobalManager.HM_GlobalData.m_bOpenNewDoc = true;
            }
            versionChange();
                SetUserPermission(this.loginUser);
            // The free-time check timer runs only for the free user type. Every other login turns
            // it off.
            if (this.loginUser == GlobalManager.UserType.free)
            {
                this.timer_CheckFreeTime.Enabled = true;
            }
            else
            {
                this.timer_CheckFreeTime.Enabled = false;
            }


            // The license check runs last, after the UI and the first document exist. Its dialog
            // may end the process.
            checkLicense();
        }

                private void checkLicense()
        {
            // When the dog flag is off, no license is read and timer_SoftwareDogCheck is left in
            // its current state.
            if (!GlobalManager.HM_GlobalData.bUseDog)
            {
                return;
            }

            // The periodic dog check is paused while the license file is read and any dialog is
            // open, and it is turned back on at the end.
            this.timer_SoftwareDogCheck.Enabled = false;

            Encryption encryption = new Encryption();
            UserLimit userLimit = encryption.ReadUserLimitFile();
            string licenseCode = encryption.GetLicenseCode(userLimit.RsaKeys, userLimit.OldVer);
            bool verVal = encryption.VerifyCode(licenseCode, userLimit.Code);

            // CheckLicense takes userLimit by ref, so its result and any changes it makes to the
            // limits decide what is written back below.
            bool was = encryption.CheckLicense(false, ref userLimit);

            if (!was)
            {
                DogInfo infoFrm = new DogInfo();
                infoFrm.UserLimiting = userLimit;
                // On OK the limits as edited in DogInfo are saved. Any other result ends the
                // process at once, so the timer is not re-enabled.
                if (infoFrm.ShowDialog() == DialogResult.OK)
                {
                    encryption.WriteUserLimit(infoFrm.UserLimiting);
                }
                else
                {
                    System.Environment.Exit(0);
                }
                infoFrm.Dispose();
            }
            else
            {
                // A passing check writes the limits back, keeping what CheckLicense put into
                // userLimit.
                encryption.WriteUserLimit(userLimit);
            }

            this.timer_SoftwareDogCheck.Enabled = true;
        }

        public void ExitApplication()
        {
            System.Environment.Exit(0);
        }


        private int _DeviceList_Init()
        {
            _CommModuleInit();
            return 0;
        }
        public void setClosing(bool closeingargs)
        {
            m_closingArgs = closeingargs;
        }

        public  void  frmMain_FormClosing(object sender, FormClosingEventArgs e) 
        { 
            // The main window refuses to close while any document is still listed. Documents leave
            // the list only through frmCadDoc_Closing, so they must be closed first.
            if (m_lstCadDoc.Count>0) 
            {  
                e.Cancel = true;
            }
            else
	        {
                // Shuts down the comm module that _CommModuleInit started with this window's
                // handle, and stops vision matching, only when no documents remain.
                _CommModuleDeInit();
                timer_VisionMatch.Enabled = false;
	        }

        }

        public void setFRight(ArrayList _fRight)
        {
            fRight = _fRight;
        }

        public List<frmCadDoc> GetDocmomentList()
        {
            return m_lstCadDoc;
        }

        public frmCadDoc GetCurrentDoc()
        {
            // The active MDI child is cast straight to frmCadDoc. With no child open this returns
            // null, and callers that dereference it then throw.
            if (this.ActiveMdiChild != null)
            {
                return (frmCadDoc)(this.ActiveMdiChild);
            }

            return null;
        }
        private void ProcessUpdateDeviceInfoListEvent(object sender, GlobalManager.UpdateDeviceListEventArgs e)
        {
            // The list sent by the event replaces the stored one, and each document then gets the
            // new list and rebuilds its tree.
            m_lstDeviceInfo = e.m_DeviceInfo;
            foreach (frmCadDoc docTemp in m_lstCadDoc)
            {
               
                docTemp.setDeviceListInfo(m_lstDeviceInfo);
                docTemp.FillDeviceTree();
            }

        }
        private void _ProcessDeviceStatusUpdateMsg(ref System.Windows.Forms.Message m)
        {
            // WParam carries the device IP packed into 32 bits, and LParam carries its index.
            UInt32 varIP = (UInt32)m.WParam;
            int index = (int)m.LParam;

            int deviceIndex = 0;
            GlobalManager.DeviceInfo devInfoEx = null;
            GlobalManager.DeviceInfo devInfo = null;
            if (m_lstDeviceInfo.Count == 0)
            {
                GlobalManager.DeviceInfo devTemp = new GlobalManager.DeviceInfo();
                devTemp.IPValue = varIP;
                devTemp.Index = index;
                StringBuilder sbIP = new StringBuilder();
                UInt32 ipByte = 0x000000FF & varIP;
                sbIP.Append(ipByte.ToString());
                sbIP.Append(".");
                ipByte = (0x0000FFFF & varIP) >> 8;
                sbIP.Append(ipByte.ToString());
                sbIP.Append(".");
                ipByte = (0x00FFFFFF & varIP) >> 16;
                sbIP.Append(ipByte.ToString());
                sbIP.Append(".");
                ipByte = (0xFFFFFFFF & varIP) >> 24;
                sbIP.Append(ipByte.ToString());

                devTemp.DeviceName = sbIP.ToString();
                m_lstDeviceInfo.Add(devTemp);
            }
            else
            {
                bool bContain = false;
                deviceIndex = 0;
                for (; deviceIndex < m_lstDeviceInfo.Count; deviceIndex++)
                {
                    // Find searches the whole list. A known IP gets its new index and is moved to
                    // the end of the list by Remove followed by Add.
                    devInfo = m_lstDeviceInfo.Find(t => t.IPValue == varIP);
                    if (null != devInfo)
                    {
                        devInfo.IPValue = varIP;
                        devInfo.Index = index;

                        devInfoEx = devInfo;
                        m_lstDeviceInfo.Remove(devInfo);
                        m_lstDeviceInfo.Add(devInfoEx);
                        bContain = true;
                        break;
                    }

                }

                if (!bContain)
                {
                    GlobalManager.DeviceInfo devTemp = new GlobalManager.DeviceInfo();
                    devTemp.IPValue = varIP;
                    devTemp.Index = index;
                    StringBuilder sbIP = new StringBuilder();
                    UInt32 ipByte = 0x000000FF & varIP;
                    sbIP.Append(ipByte.ToString());
                    sbIP.Append(".");
                    ipByte = (0x0000FFFF & varIP) >> 8;
                    sbIP.Append(ipByte.ToString());
                    sbIP.Append(".");
                    ipByte = (0x00FFFFFF & varIP) >> 16;
                    sbIP.Append(ipByte.ToString());
                    sbIP.Append(".");
                    ipByte = (0xFFFFFFFF & varIP) >> 24;
                    sbIP.Append(ipByte.ToString());
                    devTemp.DeviceName = sbIP.ToString();
                    m_lstDeviceInfo.Add(devTemp);
                }
            }


            // Every document refreshes its tree node from the raw message parameters, whether the
            // device was new or already known.
            foreach (frmCadDoc docTemp in m_lstCadDoc)
            {
                var tempAVTre = docTemp.GetDeviceListAdvTree();
                docTemp.OnMsg_RefreshTreeNode(m.WParam, m.LParam);
            }
        }
        protected override void DefWndProc(ref System.Windows.Forms.Message m) 
        { 
            // Custom messages are handled here before the base window procedure, which is still
            // called for every message, these included.
            switch (m.Msg)
            {
                case WM_DEVICE_STATUS_UPDATE:
                    _ProcessDeviceStatusUpdateMsg(ref m);
                    break;

                case WM_DEVICE_LIST_UPDATE:
                {
                    GlobalManager.SENDDATASTRUCT devNameAndIp = new GlobalManager.SENDDATASTRUCT();
                    Type type = devNameAndIp.GetType();
                    // LParam points to a SENDDATASTRUCT, which is copied into a managed struct.
                    // Its lpData holds the device name.
                    devNameAndIp = (GlobalManager.SENDDATASTRUCT)(m.GetLParam(type));

                    bool bIsContain = false;
                    GlobalManager.DeviceInfo devInfoEx = null;
                    GlobalManager.DeviceInfo devInfo = null;
                    int index = 0;
                    // WParam is the device IP. Only a device already in the list is renamed, and
                    // it is moved to the end. An unknown IP changes nothing, but the documents are
                    // still refreshed.
                    UInt32 var_cur = (UInt32)m.WParam;
                    index = 0;
                    for (; index < m_lstDeviceInfo.Count; index++)
                    {
                        devInfo = m_lstDeviceInfo.Find(t => t.IPValue == var_cur);
                        if (null != devInfo)
                        {
                            devInfo.DeviceName = devNameAndIp.lpData;
                            devInfoEx = devInfo;
                            m_lstDeviceInfo.Remove(devInfo);
                            m_lstDeviceInfo.Add(devInfoEx);
                            bIsContain = true;
                            break;
                        }

                    }

                    foreach (frmCadDoc docTemp in m_lstCadDoc)
                    {
                        
                        docTemp.setDeviceListInfo(m_lstDeviceInfo);
                        docTemp.FillDeviceTree();
                    }
                    break;
                }
                    
                default:
                    break;
            }
            
            base.DefWndProc(ref m);
        }
        /// <summary>
        /// Removes the current document's entries from the parallel lists before it is renamed.
        /// Matching is by Doc_Name, so this must run while the old name is still set. The index
        /// found is kept in m_docIndex, which Save_DocumentNew uses to put the entries back in the
        /// same place.
        /// </summary>
        public void Refresh_SaveAs_Display(frmCadDoc doc)
        {
            int i=0;
            for (;i< m_lstCadDoc.Count;i++)
            {
                if (m_lstCadDoc[i].Doc_Name == this.GetCurrentDoc().Doc_Name)
                {
                    m_docIndex = i;
                    m_lstCadDoc.RemoveAt(i);
                    FrmCadDoc_View.SubItems.RemoveAt(i);
                    Item_List[i].Click -= new System.EventHandler(this.buttonItem_Click);
                    Item_List.RemoveAt(i);
                }
            }
            i=0;
            for( ; i < this.Save_Dialog_List.Count;i++)
            {
                // The document's current path is also removed from both path lists.
                // Save_DocumentNew then inserts the new path.
                if (Save_Dialog_List[i] == this.GetCurrentDoc().File_Load)
                {
                    Save_Dialog_List.RemoveAt(i);
                }
            }
            i = 0;
            for (; i < this.Open_Dialog_List.Count; i++)
            {
                if (Open_Dialog_List[i] == this.GetCurrentDoc().File_Load)
                {
                    Open_Dialog_List.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Rebuilds the menu button at m_docIndex from the current document's Text and sets
        /// Doc_Name to match. Save_DocumentNew calls it after Text has been set to the file name,
        /// so the menu shows the new name.
        /// </summary>
        private void ReLoad_Display()
        {
            ButtonItem buttonItem_item = new ButtonItem();
            buttonItem_item.Text = this.GetCurrentDoc().Text;
            this.GetCurrentDoc().Doc_Name = buttonItem_item.Text;

            FrmCadDoc_View.SubItems.Insert(m_docIndex, buttonItem_item);
            Item_List.Insert(m_docIndex, buttonItem_item);
            buttonItem_item.Checked = true;
            buttonItem_item.Click += new System.EventHandler(this.buttonItem_Click);

        }

        /// <summary>
        /// Returns the Doc_Name of the last document in m_lstCadDoc (the copy is reversed, so
        /// element 0 is the last one), or null when no document is open.
        /// </summary>
        public string getCadDocList()
        {
            List<frmCadDoc> CadList = new List<frmCadDoc>();
            for (int j = 0; j < m_lstCadDoc.Count; j++)
            {
                CadList.Add(m_lstCadDoc[j]);
            }

            CadList.Reverse();
            if (CadList.Count > 0)
            {
                return CadList[0].Doc_Name;
            }
            else
            {
                return null;
            }
               

        }
        /// <summary>
        /// A document is closed by name. Its entries in m_lstCadDoc, the view sub-items and
        /// Item_List are removed at the same index, which keeps the three lists aligned.
        /// </summary>
        public void frmCadDoc_Closing(string doc_name, string filename)
        {
            int i = 0;
            for (; i < m_lstCadDoc.Count; i++)
            {
                if (m_lstCadDoc[i].Doc_Name == doc_name)
                {
                    m_lstCadDoc.RemoveAt(i);
                    FrmCadDoc_View.SubItems.RemoveAt(i);
                    Item_List.RemoveAt(i);
                    // Frees the background image and camera image of whichever child is active
                    // right now. The vision timer and camera live view are stopped so they do not
                    // keep feeding a closed document.
                    GetCurrentDoc().SetBgImage(null);
                    GetCurrentDoc().m_HansZoomCtrl.UnlockCurrectImage();
                    StopTimer_VisionMatch();
                    if (null != dlgCameraSetting)
                    {
                        dlgCameraSetting.StopLive();
                    }
                    

                }
            }

            i = 0;
            for (; i < Open_Dialog_List.Count; i++)
            {
                // The path is removed from the open list so the same file can be opened again
                // later.
                if (Open_Dialog_List[i] == filename)
                {
                    Open_Dialog_List.RemoveAt(i);
                }
            }

            // After a close, the most recently added document that is left becomes active. The
            // redo and undo buttons then follow its action manager, and are turned off when no
            // document remains.
            if (m_lstCadDoc.Count > 0)
            {
                m_lstCadDoc[m_lstCadDoc.Count - 1].Activate();
                Judge_FrmCadDoc_View_Item(m_lstCadDoc[m_lstCadDoc.Count - 1]);
                m_lstCadDoc[m_lstCadDoc.Count - 1].refresh3DDraw();

                bool enableRedo = m_lstCadDoc[m_lstCadDoc.Count - 1].m_HansZoomCtrl.GetActionManager().IsAbleToRedo();
                bool enableUndo = m_lstCadDoc[m_lstCadDoc.Count - 1].m_HansZoomCtrl.GetActionManager().IsAbleToUndo();

                this.buttonItem_redo.Enabled = enableRedo;
                this.buttonItem_Undo.Enabled = enableUndo;
            }
            else
            {
                this.buttonItem_redo.Enabled = false;
                this.buttonItem_Undo.Enabled = false;
            }
        }
     
        private void _CommModuleInit()
        {
            m_clsDeviceManager.HM_CommInit(this.Handle, WM_DEVICE_STATUS_UPDATE);
        }
        private void _CommModuleDeInit()
        {
            m_clsDeviceManager.HM_CommDeInit();
        }
        private void _On_NewDoc()
        {
            try
            {
                // Every document shares the window's device manager. It is passed by ref to the
                // document's constructor.
                frmCadDoc childForm = new frmCadDoc(ref m_clsDeviceManager);
                childForm.WindowState = FormWindowState.Maximized;
                childForm.MdiParent = this;
                // Lets a document push a new device list to the main window, which then sends it
                // to every document.
                childForm.m_updateDeviceListEvent+=new GlobalManager.updateDeviceList(ProcessUpdateDeviceInfoListEvent);
                m_lstCadDoc.Add(childForm);

                childForm.Get_Father_win(this);
                
                // The title is Doc_Name followed by the running number. If Doc_Name starts as "X"
                // and Currect_Doc_ID is 3, the title is "X3".
                childForm.Text = childForm.Doc_Name + Currect_Doc_ID;

                childForm.setDeviceListInfo(m_lstDeviceInfo);
                childForm.FillDeviceTree();
                childForm.SetNewCanvasDim(GlobalManager.HM_GlobalData.m_fDrawBoxArea);
                childForm._ReCalcLayOut();
                childForm.Show();

                ButtonItem buttonItem_item = new ButtonItem();
                buttonItem_item.Text = childForm.Text;
                // Doc_Name is set to the menu button's text so that name-based lookups find this
                // document's button.
                childForm.Doc_Name = buttonItem_item.Text;

                FrmCadDoc_View.SubItems.Add(buttonItem_item);
                Item_List.Add(buttonItem_item);
                buttonItem_item.Checked = true;
                buttonItem_item.Click += new System.EventHandler(this.buttonItem_Click);


                Judge_FrmCadDoc_View_Item(childForm);
                Currect_Doc_ID++;
                // GetCurrentDoc reads ActiveMdiChild, so the camera settings, vision match and
                // timer hooks are attached to whichever child is active after Show.
                dlgCameraSetting = GetCurrentDoc().m_HansZoomCtrl.SetNewCameraSetting();
                m_InterfaceVisionMatch = GetCurrentDoc().m_HansZoomCtrl.SetNewInterfaceMatch();
                
                GetCurrentDoc().m_HansZoomCtrl.m_SetVisionMatchTimer += new DrataTix.UserControl_ZoomView.SetVisionMatchTimer(FrmSetVisionMatchTimer);
                GetCurrentDoc().m_HansZoomCtrl.m_SetVisionParameterTimer += new DrataTix.UserControl_ZoomView.SetVisionParameterTimer(FrmSetVisionParamterTimer);      

                // Permissions are applied again so the new document's controls follow the
                // logged-in user type.
                SetUserPermission(this.loginUser);
            }
            catch (Exception e)
            {
                MessageBox.Show("_On_NewDoc Error:" +e.ToString()); 
            }
        }

        /// <summary>
        /// Unchecks every menu entry and checks each one whose text equals the document's name. It
        /// returns false when none matches, and several entries are checked if names repeat.
        /// </summary>
        private bool Judge_FrmCadDoc_View_Item(frmCadDoc doc)
        {
            bool found = false;
            for (int i = 0; i < this.Item_List.Count; i++)
            {
                Item_List[i].Checked = false;
                if (Item_List[i].Text == doc.Doc_Name)
                {
                    Item_List[i].Checked = true;
                    found = true;
                }
            }
            return found;
        }
        /// <summary>
        /// Renames each menu entry whose text equals the document's current name, in both Item_List
        /// and the view sub-items. The entry is also left checked.
        /// </summary>
        private void Refresh_DocView(frmCadDoc doc,string filename)
        {
            for (int i = 0; i < Item_List.Count; i++)
            {
                if (Item_List[i].Text == doc.Doc_Name)
                {
                    Item_List[i].Text = filename;
                    FrmCadDoc_View.SubItems[i].Text = filename;
                    Item_List[i].Checked = true;
                }
            }
        }
        private void buttonItem_Click(object sender, EventArgs e)
        {
            foreach (frmCadDoc doc in m_lstCadDoc)
            {
                // A click activates a different document whose Doc_Name equals the text of the
                // clicked item. Clicking the current document does nothing. Every document that is
                // not switched to has its icon hidden.
                if (doc.Doc_Name == sender.ToString() && doc.Doc_Name != GetCurrentDoc().Doc_Name)
                {
                    if (Judge_FrmCadDoc_View_Item(doc))
                    {
                        doc.refresh3DDraw();
                        // The window is set to normal before Activate, and its image is then
                        // unlocked. The redo and undo buttons follow that document's action
                        // history.
                        doc.WindowState = FormWindowState.Normal;
                        doc.Activate();
                        doc.m_HansZoomCtrl.UnlockCurrectImage();
                        bool enableRedo = doc.m_HansZoomCtrl.GetActionManager().IsAbleToRedo();
                        bool enableUndo = doc.m_HansZoomCtrl.GetActionManager().IsAbleToUndo();
                        this.buttonItem_redo.Enabled = enableRedo;
                        this.buttonItem_Undo.Enabled = enableUndo;
                       
                    }
                }
                else
                {
                    doc.ShowIcon = false;
                }
            }
        }

        /// <summary>
        /// Lets a document that has been activated check its own entry in the window menu.
        /// </summary>
        public void ChangeDoc(frmCadDoc doc)
        {
            Judge_FrmCadDoc_View_Item(doc);
        }
        private void buttonItem_NewDoc_Click(object sender, EventArgs e)
        {
            _On_NewDoc();
            _ResetRedoUndoBtnState();
        }

        private void _ResetRedoUndoBtnState()
        {
            this.buttonItem_redo.Enabled = false;
            this.buttonItem_Undo.Enabled = false;
        }

        private void ShowMessage_NotImplement()
        {
            MessageBox.Show(EvdeVioResource._70);
        }

        private void Save_DocumentNew(string path)
        {
            // Takes the current document out of the lists first. The finally block below puts it
            // back at m_docIndex under its new name.
            Refresh_SaveAs_Display(GetCurrentDoc());
            FileStream fs = null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                fs = new FileStream(path, FileMode.Create);
                string filename = Path.GetFileName(path);
                Refresh_DocView(GetCurrentDoc(), filename);
                GetCurrentDoc().Doc_Name = filename;
                GetCurrentDoc().File_Load = path;
                GetCurrentDoc().Is_Save = true;
                GetCurrentDoc().Text = filename;
                // The whole frmCadDoc is serialized after its name, path, saved flag and Text are
                // set, so the file stores the new file name and path.
                formatter.Serialize(fs, GetCurrentDoc());
            }
            finally
            {
                // Runs even when writing fails, so the document is always put back into
                // m_lstCadDoc and the menu at its old position.
                if (fs != null)
                {
                    fs.Close();
                }
                ReLoad_Display();
                Judge_FrmCadDoc_View_Item(this.GetCurrentDoc());
                m_lstCadDoc.Insert(m_docIndex, GetCurrentDoc());
            }
            // the list holds only the documents that have a file: past its end, the path goes last
            if (Open_Dialog_List.Count <= m_docIndex)
            {
                Open_Dialog_List.Add(path);
            }
            else
            {
                // When fewer paths than documents-minus-one are stored, the path goes one slot
                // earlier, but never below zero. For example, with 4 documents, 2 paths and
                // m_docIndex 1, the count of 2 is not at or below 1, and 2 < 3, so it is inserted
                // at 0.
                if (Open_Dialog_List.Count < m_lstCadDoc.Count - 1)
                {
                    Open_Dialog_List.Insert(m_docIndex - 1 < 0 ? 0 : m_docIndex - 1, path);
                }
                else
                {
                    Open_Dialog_List.Insert(m_docIndex, path);
                }
            }
        }

        /// <summary>
        /// Limits which types BinaryFormatter may create when a document file is read: the types of
        /// the program's own assemblies, and from mscorlib, System and System.Drawing only value
        /// types, strings, ArrayList, Bitmap and arrays and generic collections of permitted types.
        /// Any other type throws SerializationException.
        /// </summary>
        private sealed class DocumentBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Matched exactly against the simple assembly name of each type, with no version or
            /// key.
            /// </summary>
            private static readonly string[] OwnAssemblies = { "JalraNex", "DrataTix", "FenneLin", "GlobalManager", "Lorderia.Framework", "LORDERIA.ObjectLibrary", "EvdeVio", "Dradefen.Barcodes", "VALDETIA" };

            private static bool IsPermitted(Type type)
            {
                // Arrays are judged by their element type. For example, string[] is accepted
                // because string is.
                if (type.HasElementType)
                {
                    return IsPermitted(type.GetElementType());
                }
                string name = type.Assembly.GetName().Name;
                if (Array.IndexOf(OwnAssemblies, name) >= 0)
                {
                    return true;
                }
                if (name != "mscorlib" && name != "System" && name != "System.Drawing")
                {
                    return false;
                }
                // Generic types from the system assemblies are accepted only if every type
                // argument is. List<int> passes, but Dictionary<string, object> fails because
                // object is neither a value type nor one of the listed classes.
                if (type.IsGenericType)
                {
                    return Array.TrueForAll(type.GetGenericArguments(), IsPermitted);
                }
                return type.IsValueType || type == typeof(string) || type == typeof(ArrayList) || type == typeof(Bitmap);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the type from its assembly-qualified name. A type that cannot be loaded
                // gives null and is rejected like a forbidden one.
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if (type == null || !IsPermitted(type))
                {
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
                }
                return type;
            }
        }

        private void Open_DocumentNew(string file)
        {
            try
            {
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder limits which types the file may create before anything is built from
                // it.
                formatter.Binder = new DocumentBinder();
                frmCadDoc newDoc = new frmCadDoc(ref m_clsDeviceManager);
                frmCadDoc doc = (frmCadDoc)formatter.Deserialize(fs);
                fs.Close();
                doc.Doc_Name = Path.GetFileName(file);
                doc.File_Load = file;
                // The deserialized form is only a source of values. They are copied into a newly
                // constructed document, which is the one shown and listed.
                newDoc.Get_Save_Value(ref doc);

                // If this path is already open, the existing window is activated and the new
                // document is not added or shown.
                if (Check_Open_Doc(newDoc))
                {
                    return;
                }
                newDoc.MdiParent = this;
                newDoc.m_updateDeviceListEvent += new GlobalManager.updateDeviceList(ProcessUpdateDeviceInfoListEvent);
                newDoc.WindowState = FormWindowState.Maximized;

                newDoc.setDeviceListInfo(m_lstDeviceInfo);
                newDoc.FillDeviceTree();
                // The document joins m_lstCadDoc here, and its menu button is added below. Both go
                // at the end, so the indexes stay matched.
                m_lstCadDoc.Add(newDoc);


                newDoc.Get_Father_win(this);
                newDoc.SetNewCanvasDim(GlobalManager.HM_GlobalData.m_fDrawBoxArea);

                newDoc.Show();


                ButtonItem buttonItem_item = new ButtonItem();
                buttonItem_item.Text = newDoc.Doc_Name;
                newDoc.Doc_Name = buttonItem_item.Text;

                FrmCadDoc_View.SubItems.Add(buttonItem_item);
                Item_List.Add(buttonItem_item);
                buttonItem_item.Checked = true;
                buttonItem_item.Click += new System.EventHandler(this.buttonItem_Click);

                Judge_FrmCadDoc_View_Item(newDoc);
                // The path is recorded so that opening the same file again is refused.
                Open_Dialog_List.Add(file);

                newDoc.m_HansZoomCtrl.UnlockCurrectImage();
                // Selects all shapes and redraws so the loaded drawing appears at once.
                newDoc.m_HansZoomCtrl.SetTool_SelectAll(0);
                newDoc.m_HansZoomCtrl.Refresh();

                SetUserPermission(this.loginUser);
            }
            catch(Exception e)
            {
                MessageBox.Show("Open_DocumentNew Error:" + e.ToString()); 
            }
        }

        private bool Check_Open_Doc(frmCadDoc doc)
        {
            bool alreadyOpen = false;
            // Only documents marked as saved are checked, since a document without a file has no
            // path to compare.
            if (doc.Is_Save)
            {
                for (int i = 0; i < Open_Dialog_List.Count; i++)
                {
                    if (Open_Dialog_List[i] == doc.File_Load)
                    {
                        alreadyOpen = true;
                    }
                }
                if (alreadyOpen)
                {
                    for (int i = 0; i < Item_List.Count; i++)
                    {
                        if (Item_List[i].Text == doc.Doc_Name)
                        {
                            // Uses the index of the matching menu entry to index m_lstCadDoc,
                            // which depends on the two lists staying aligned.
                            m_lstCadDoc[i].Activate();
                            Judge_FrmCadDoc_View_Item(m_lstCadDoc[i]);
                        }
                    }

                    return true;
                }
                else return false;
            }
            return false;
        }
        private void _On_OpenDoc()
        {
            try
            {

                OpenFileDialog ofdialog = new OpenFileDialog();

                ofdialog.DefaultExt = "shape";
                ofdialog.Title = "Load shape";
                ofdialog.Filter = "frame files (*.hsd)|*.hsd|All files (*.*)|*.*";

                if (ofdialog.ShowDialog() == DialogResult.OK)
                {
                    // The comparison is case-sensitive, so "part.HSD" is rejected here, although
                    // the file constructor accepts it.
                    if (Path.GetExtension(ofdialog.FileName) != ".hsd")
                    {
                        MessageBox.Show(EvdeVioResource._71);
                        return;
                    }
                    // A path already in the open list is refused with a message before any reading
                    // starts.
                    for (int i = 0; i < Open_Dialog_List.Count; i++)
                    {
                        if (ofdialog.FileName == Open_Dialog_List[i])
                        {
                            MessageBox.Show(EvdeVioResource._72);
                            return;
                        }
                    }
                    string file = ofdialog.FileName;
                    Open_DocumentNew(file);
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show("Exception:"+exp.ToString(),"Load error:");
            }
        }

        private void buttonItemOpenDoc_Click(object sender, EventArgs e)
        {
            try
            {
                // Memory is cleared before and after opening, since a document can load large
                // images.
                GlobalManager.GC_Collect.ClearMemory();
                _On_OpenDoc();
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch(Exception)
            {
                MessageBox.Show(EvdeVioResource._71);
            }
        }
        private void _On_SaveDoc()
        {
            try
            {
                // A document that already has a file is written back to its path without asking.
                // Otherwise a dialog asks for one, and cancelling saves nothing.
                if (true == GetCurrentDoc().Is_Save)
                {
                    Save_DocumentNew(GetCurrentDoc().File_Load);
                }
                else
                {

                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.DefaultExt = "shape";
                    saveDialog.Title = "Save as shape";
                    saveDialog.Filter = "save files (*.hsd)|*.hsd|All files (*.*)|*.*";
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        string file = saveDialog.FileName;
                        this.SetFileExtend();
                        Save_DocumentNew(file);
                    }
                }
                // The action status is reset after either path, even when the dialog was
                // cancelled.
                GetCurrentDoc().SetActionStatue(false);
            }
            catch (Exception exp)
            {
                MessageBox.Show("Exception:" + exp.ToString(), "Save error:");
            }
        }

        private void buttonItemSave_Click(object sender, EventArgs e)
        {
            // Saving is skipped when no document is open, because _On_SaveDoc dereferences the
            // current document.
            if (m_lstCadDoc.Count > 0)
            {
                _On_SaveDoc();
                GlobalManager.GC_Collect.ClearMemory();
            }
        }

    }


}
