/*
 * Three small dialogs share one layout helper. UserLoginForm looks the typed name up in a UserDB
 * and keeps the matching User. LoginForm derives from it and, through the OnSignedIn hook that
 * runs before the dialog closes with OK, turns that user's level into a GlobalManager.UserType.
 * UserSetInfo writes a new password for a given User back to the database. Callers should read
 * user or loginUser only after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CGlobalDataManager;
using DevComponents.DotNetBar;

namespace JalraNex
{
    /// <summary>
    /// Signs a user of the program's user database in: the name and password must match a record.
    /// </summary>
    public class UserLoginForm : Office2007Form
    {
        private readonly UserDB userDB;
        private readonly TextBox textBox_Name = new TextBox { Location = new Point(100, 12), Width = 180 };
        private readonly TextBox textBox_Password = new TextBox { Location = new Point(100, 42), Width = 180, UseSystemPasswordChar = true };
        private readonly Label label_Message = new Label { Location = new Point(12, 72), AutoSize = true, ForeColor = Color.Red };

        /// <summary>The signed-in user, after OK.</summary>
        public User user;

        public UserLoginForm(UserDB db)
        {
            userDB = db;
            Text = "Login";
            // LayOut wires buttonOK_Click to OK. Cancel closes through its own DialogResult and
            // leaves user null.
            LayOut(this, "User", textBox_Name, "Password", textBox_Password, label_Message, buttonOK_Click);
        }

        /// <summary>
        /// The layout of the two small user dialogs: two labelled text boxes, a message line, OK
        /// (which runs onOK) and Cancel.
        /// </summary>
        internal static void LayOut(Form form, string label1, TextBox box1, string label2, TextBox box2, Label message, EventHandler onOK)
        {
            // The client area is fixed at 300x130, and every control below sits at an absolute
            // position inside it, so resizing the form means moving the controls too.
            form.ClientSize = new Size(300, 130);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Controls.Add(new Label { Text = label1, Location = new Point(12, 15), AutoSize = true });
            form.Controls.Add(box1);
            form.Controls.Add(new Label { Text = label2, Location = new Point(12, 45), AutoSize = true });
            form.Controls.Add(box2);
            form.Controls.Add(message);
            Button buttonOK = new Button { Text = "OK", Location = new Point(120, 95) };
            // OK has no DialogResult of its own, so the dialog stays open until the handler sets
            // one; a failed check can then show its message and keep the form up.
            buttonOK.Click += onOK;
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 95) };
            form.Controls.Add(buttonOK);
            form.Controls.Add(buttonCancel);
            // Enter triggers OK and Escape triggers Cancel.
            form.AcceptButton = buttonOK;
            form.CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            User found = null;
            try
            {
                userDB.ConnectDB();
                // If ConnectDB or DBSelect throws, found stays null, and the check below treats
                // that like an unknown name.
                found = userDB.DBSelect(textBox_Name.Text);
            }
            catch (Exception)
            {
                // No user database: nobody can sign in.
            }
            // The comparison is an exact, case-sensitive string match against userPwd. An unknown
            // name and a wrong password give the same message.
            if (found == null || found.userPwd != textBox_Password.Text)
            {
                label_Message.Text = "Wrong user name or password.";
                return;
            }
            // user is set before OnSignedIn so that overrides can read it. DialogResult is set
            // last, and that closes the modal dialog.
            user = found;
            OnSignedIn();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs only after a successful match, and does nothing here.
        /// </summary>
        protected virtual void OnSignedIn()
        {
        }
    }

    /// <summary>
    /// The login of the main window's user type: an administrator or engineer of the user database
    /// signs in as Developer, any other user as Normal.
    /// </summary>
    public class LoginForm : UserLoginForm
    {
        /// <summary>
        /// Stays free unless a sign-in succeeds, for example after Cancel.
        /// </summary>
        public GlobalManager.UserType loginUser = GlobalManager.UserType.free;

        public LoginForm()
            : base(new UserDB())
        {
        }

        protected override void OnSignedIn()
        {
            // Only NomalUser maps to Normal; every other level maps to Developer.
            loginUser = user.userLevel == UserLevel.NomalUser ? GlobalManager.UserType.Normal : GlobalManager.UserType.Developer;
        }
    }

    /// <summary>
    /// Changes the signed-in user's password in the user database.
    /// </summary>
    public class UserSetInfo : Office2007Form
    {
        private readonly UserDB userDB;
        private readonly User user;
        private readonly TextBox textBox_Password = new TextBox { Location = new Point(120, 12), Width = 160, UseSystemPasswordChar = true };
        private readonly TextBox textBox_Confirm = new TextBox { Location = new Point(120, 42), Width = 160, UseSystemPasswordChar = true };
        private readonly Label label_Message = new Label { Location = new Point(12, 72), AutoSize = true, ForeColor = Color.Red };

        public UserSetInfo(UserDB db, User loginUser)
        {
            userDB = db;
            user = loginUser;
            // The title shows whose password is being changed.
            Text = loginUser.userName;
            UserLoginForm.LayOut(this, "New password", textBox_Password, "Confirm", textBox_Confirm, label_Message, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty password and two differing entries are rejected with the same message.
            if (textBox_Password.Text.Length == 0 || textBox_Password.Text != textBox_Confirm.Text)
            {
                label_Message.Text = "The passwords differ.";
                return;
            }
            string oldPassword = user.userPwd;
            // The caller's User is changed in place before DBUpdate because DBUpdate takes the
            // whole record. If the update fails, the old password is put back so the caller's
            // object is left as it was.
            user.userPwd = textBox_Password.Text;
            if (!userDB.DBUpdate(user))
            {
                user.userPwd = oldPassword;
                label_Message.Text = "Not saved.";
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
