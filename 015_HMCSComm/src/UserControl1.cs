/*
 * Empty Windows Forms user control whose constructor only runs the designer setup.
 */
using System.Windows.Forms;

namespace HM_CSComm
{
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
