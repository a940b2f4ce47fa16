/*
 * Dialog that collects a profile name for saving. When the profile document exists, the
 * constructor reads the saved profiles into profileList and shows each one as a child of the
 * library tree node; clicking a profile copies its name into the text box. buttonOk_Click rejects
 * an empty name and asks ReplaceOrNot before reusing an existing one. It then stores the name in
 * the public fileName field and closes with DialogResult.OK. Callers may also add names through
 * setParaNodeData and pass mark parameters through setParameter, which copies them into a private
 * struct. Once Load has hooked the mouse handlers, dragging the form itself moves it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace JalraNex
{
    public partial class SaveProfileForm : Office2007RibbonForm
    {
        /// <summary>
        /// Set to the last open form whose caption equals "SaveMaterialLibraryForm"; it stays null
        /// when no such form is open.
        /// </summary>
        SaveMaterialLibraryForm m_SaveMaterialLibraryForm;
        /// <summary>
        /// Chosen profile name, assigned only on the OK path of buttonOk_Click; callers read it
        /// after ShowDialog returns.
        /// </summary>
        public string fileName;
        GlobalManager.DefaultMarkParemeterStruct m_DefaultMarkParemeterStruct;
        /// <summary>
        /// Count and copy of the names most recently passed to setParaNodeData.
        /// </summary>
        int m_nXMLFileCount;
        string[] m_XMLfileNameArray;

        /// <summary>
        /// True between MouseDown and MouseUp; while it is false, MouseMove changes nothing.
        /// </summary>
        private bool isInMove;
        /// <summary>
        /// Last cursor position in screen coordinates, used as the base for the next drag delta.
        /// </summary>
        private Point oldPoint;
        /// <summary>
        /// Profiles read in the constructor; buttonOk_Click searches this list for a duplicate
        /// name.
        /// </summary>
        List<GlobalManager.ProfileLibrary> profileList = new List<GlobalManager.ProfileLibrary>();
        public SaveProfileForm()
        {
            InitializeComponent();

            //遍历所有窗体，得到材料库窗体
            FormCollection forms = Application.OpenForms;
            int nFormCount = forms.Count;
            // Scans every open form; if several match, the one later in Application.OpenForms
            // wins.
            for (int i = 0; i < nFormCount; i++)
            {
                if (forms[i].Text == "SaveMaterialLibraryForm")
                {
                    m_SaveMaterialLibraryForm = (SaveMaterialLibraryForm)Application.OpenForms[i];
                }
            }
            // Without a profile document, the tree keeps only its root node and profileList stays
            // empty.
            if (GlobalManager.ProfileLibrary.Is_ProfileDocument_Exsit())
            {
                GlobalManager.ProfileLibrary.Read_Profile(profileList);
                foreach (GlobalManager.ProfileLibrary item in profileList)
                {
                    Node node2 = new Node();
                    node2.Text = item.m_Name;
                    node_ProfileLibrary.Nodes.Add(node2);
                    // Clicking a profile node copies its name into the text box, so pressing OK
                    // next leads to the replace prompt.
                    node2.NodeClick += new EventHandler(ShapeNode_NodeClick);

                    this.advTree_lib.ExpandAll();
                }
            }
            this.CenterToScreen();
        }

        #region  Function
        /// <summary>
        /// 实现该函数使得无边窗体可以移动
        /// </summary>
        private void InitializeEasyMove()
        {
            isInMove = false;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseMove);
        }

        /// <summary>
        /// Moves the form by the cursor's screen-space delta since the last event and skips events
        /// where the cursor has not moved.
        /// </summary>
        private void EasyMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isInMove) return;
            Point p = PointToScreen(e.Location);
            if (p.X == oldPoint.X && p.Y == oldPoint.Y) return;
            // Example: form at (300,200), oldPoint (100,100), cursor now at (110,95) gives a new
            // location of (310,195), and (110,95) becomes the new base.
            Location = new Point(Location.X + p.X - oldPoint.X, Location.Y + p.Y - oldPoint.Y);
            oldPoint = p;
        }

        private void EasyMove_MouseUp(object sender, MouseEventArgs e)
        {
            isInMove = false;
        }

        private void EasyMove_MouseDown(object sender, MouseEventArgs e)
        {
            isInMove = true;
            oldPoint = PointToScreen(e.Location);
        }

        /// <summary>
        /// 判断文件名命名是否合法
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsValidFileName(string fileName)
        {
            // Null or empty names fail; otherwise the check stops at the first of the nine
            // reserved characters found, so "a:b" returns false while "laser1" returns true.
            bool bResult = true;
            string strIn = "\\/:*?\"<>|";
            if (string.IsNullOrEmpty(fileName))
            {
                bResult = false;
            }
            else
            {
                for (int i = 0; i < strIn.Length; i++)
                {
                    if (fileName.Contains(strIn[i].ToString()))
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            return bResult;
        }
        #endregion

        #region  Event
        /// <summary>
        /// 窗体控件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool haveThis = false;
            // An empty name shows message _94 and leaves the dialog open for another try.
            if (FileNametextBoxX.Text != "")
            {
                foreach (GlobalManager.ProfileLibrary item in profileList)
                {
                    // The comparison is case-sensitive, so "Mark" and "mark" count as different
                    // profiles; every entry is checked without stopping at a match.
                    if (item.m_Name.Equals(FileNametextBoxX.Text))
                    {
                        haveThis = true;
                    }
                }
                if (haveThis)
                {
                    ReplaceOrNot replaceOrNotForm = new ReplaceOrNot();
                    // Only confirming ReplaceOrNot with OK accepts the existing name; any other
                    // result disposes the prompt and keeps this dialog open.
                    if (replaceOrNotForm.ShowDialog() == DialogResult.OK)
                    {
                        fileName = FileNametextBoxX.Text;
                        replaceOrNotForm.Dispose();
                        this.Close();
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        replaceOrNotForm.Dispose();
                    }
                }
                else
                {
                    fileName = FileNametextBoxX.Text;
                    this.Close();
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                MessageBox.Show(EvdeVioResource._94);
            }
        }

        /// <summary>
        /// 材料节点控件响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShapeNode_NodeClick(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node1 = null;
            // The constructor attaches this handler to each profile node, so sender is the clicked
            // Node.
            node1 = (DevComponents.AdvTree.Node)sender;
            this.FileNametextBoxX.Text = node1.Text;
        }

        /// <summary>
        /// 设置节点数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void paraNode_NodeClick(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node1 = null;
            node1 = (DevComponents.AdvTree.Node)sender;
            if (node1 == null)
            {

            }
            else
            {
                int i = 0;
                // Reads back the random number that setParaNodeData stored in the node's
                // NodesIndent.
                i = Convert.ToInt32(node1.NodesIndent);
            }
        }

        /// <summary>
        /// 取消按钮响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel lets a ShowDialog caller tell this apart from OK; fileName keeps whatever
            // value it already had.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 窗体加载可移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveProfileForm_Load(object sender, EventArgs e)
        {
            // Hooks the drag handlers so that pressing and dragging on the form's own surface
            // moves it.
            InitializeEasyMove();
        }
        #endregion

        public void SetFolderNameText(string folderNameStr)
        {
        }

        public void setFolderNameTextEnable(bool bstate)
        {
        }

        public void setParaNodeData(string[] fileNameArr, int nFileCount)
        {
            // A zero count adds no nodes and leaves the stored count and array unchanged.
            if (nFileCount == 0)
            {

            }
            else
            {
                m_nXMLFileCount = nFileCount;
                // Copies exactly nFileCount names, so fileNameArr must hold at least that many
                // entries.
                m_XMLfileNameArray = new string[nFileCount];

                for (int i = 0; i < m_nXMLFileCount; i++)
                {
                    m_XMLfileNameArray[i] = fileNameArr[i];
                    DevComponents.AdvTree.Node node1 = new DevComponents.AdvTree.Node();
                    node1.Text = m_XMLfileNameArray[i];

                    long constTiks = System.DateTime.Now.Ticks;
                    // The seed ORs the low 32 bits of the current tick count with its high 32
                    // bits.
                    Random ran = new Random(unchecked((int)(constTiks & 0xffffffffL)) | (int)(constTiks >> 32));
                    // Stores a value from 0 to 1073741823 (2^30 − 1) in NodesIndent, which
                    // paraNode_NodeClick later reads back.
                    node1.NodesIndent = ran.Next(1024 * 1024 * 1024);

                    node_ProfileLibrary.Nodes.Add(node1);
                }
            }

        }

        public void setParameter(GlobalManager.DefaultMarkParemeterStruct _paramStruct)
        {
            // Starts from a new struct so any field not copied below keeps its default value; the
            // descriptive fields come first, followed by the laser timing, standby, motion and FPS
            // settings.
            m_DefaultMarkParemeterStruct = new GlobalManager.DefaultMarkParemeterStruct();

            m_DefaultMarkParemeterStruct.m_descriptionString = _paramStruct.m_descriptionString;
            m_DefaultMarkParemeterStruct.m_imageByteString = _paramStruct.m_imageByteString;
            m_DefaultMarkParemeterStruct.m_laserName = _paramStruct.m_laserName;
            m_DefaultMarkParemeterStruct.m_materialString = _paramStruct.m_materialString;
            m_DefaultMarkParemeterStruct.m_penColor = _paramStruct.m_penColor;
            m_DefaultMarkParemeterStruct.m_processString = _paramStruct.m_processString;
            m_DefaultMarkParemeterStruct.m_profileName = _paramStruct.m_profileName;
            m_DefaultMarkParemeterStruct.m_unitName = _paramStruct.m_unitName;

            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_laserOnDelay = _paramStruct.m_LaserPropritesStruct.m_laserOnDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_laserOffDelay = _paramStruct.m_LaserPropritesStruct.m_laserOffDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPKLength = _paramStruct.m_LaserPropritesStruct.m_FPKLength;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPKDelay = _paramStruct.m_LaserPropritesStruct.m_FPKDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_ModDelay = _paramStruct.m_LaserPropritesStruct.m_ModDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_PulseWidth = _paramStruct.m_LaserPropritesStruct.m_PulseWidth;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_Q2_Width = _paramStruct.m_LaserPropritesStruct.m_Q2_Width;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_PulsePeriod = _paramStruct.m_LaserPropritesStruct.m_PulsePeriod;

            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_standbyPulseWidth = _paramStruct.m_LaserPropritesStruct.m_standbyPulseWidth;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_Q2_Width_Standby = _paramStruct.m_LaserPropritesStruct.m_Q2_Width_Standby;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_standbyPulsePeriod = _paramStruct.m_LaserPropritesStruct.m_standbyPulsePeriod;

            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_power = _paramStruct.m_LaserPropritesStruct.m_power;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_repeatCount = _paramStruct.m_LaserPropritesStruct.m_repeatCount;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_jumpDelay = _paramStruct.m_LaserPropritesStruct.m_jumpDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_markDelay = _paramStruct.m_LaserPropritesStruct.m_markDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_polyDelay = _paramStruct.m_LaserPropritesStruct.m_polyDelay;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_markSpeed = _paramStruct.m_LaserPropritesStruct.m_markSpeed;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_AxisXjumpSpeed = _paramStruct.m_LaserPropritesStruct.m_AxisXjumpSpeed;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_AxisYjumpSpeed = _paramStruct.m_LaserPropritesStruct.m_AxisYjumpSpeed;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_AxisZjumpSpeed = _paramStruct.m_LaserPropritesStruct.m_AxisZjumpSpeed;

            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPSStart = _paramStruct.m_LaserPropritesStruct.m_FPSStart;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPSMode = _paramStruct.m_LaserPropritesStruct.m_FPSMode;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_QControlMode = _paramStruct.m_LaserPropritesStruct.m_QControlMode;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPSTime = _paramStruct.m_LaserPropritesStruct.m_FPSTime;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPSCurrent = _paramStruct.m_LaserPropritesStruct.m_FPSCurrent;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_SimmerCurrent = _paramStruct.m_LaserPropritesStruct.m_SimmerCurrent;
            m_DefaultMarkParemeterStruct.m_LaserPropritesStruct.m_FPSDelay = _paramStruct.m_LaserPropritesStruct.m_FPSDelay;
        }
    }
}
