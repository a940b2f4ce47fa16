// Stand-in for EncryptionDog (the dongle and licence library, a device and licence check that is not
// rebuilt): there is no dongle, so it always refuses. No licence is read, made or accepted; DogInfo
// only says so and closes with Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace EncryptionDog
{
    public class UserLimit
    {
        public string RsaKeys = "";
        public bool OldVer;
        public string Code = "";
    }

    public class Encryption
    {
        public UserLimit ReadUserLimitFile()
        {
            return new UserLimit();
        }

        public string GetLicenseCode(string rsaKeys, bool oldVer)
        {
            return "";
        }

        public bool VerifyCode(string licenseCode, string code)
        {
            return false;
        }

        public bool CheckLicense(bool showMessage, ref UserLimit userLimit)
        {
            return false;
        }

        public void WriteUserLimit(UserLimit userLimit)
        {
        }
    }

    /// <summary>The licence dialog: no dongle is found, so it only closes.</summary>
    public class DogInfo : Form
    {
        public UserLimit UserLimiting { get; set; }

        public DogInfo()
        {
            Text = "Licence";
            ClientSize = new Size(300, 90);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "No dongle found.", Location = new Point(12, 12), AutoSize = true });
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(210, 55) };
            Controls.Add(close);
            CancelButton = close;
        }
    }

    public class ActiveDogForm : DogInfo
    {
    }
}
