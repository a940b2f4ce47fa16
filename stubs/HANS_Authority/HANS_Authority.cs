// Stand-in for HANS_Authority (an outside user-rights sign-in library, not rebuilt): plain. It holds
// no users, so the login form refuses every sign-in and hands out no rights; the user-management
// forms only say that there are no users and close.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace HANS_Authority
{
    public class FrmLogin : Form
    {
        private readonly Label message = new Label { Location = new Point(12, 72), AutoSize = true };

        /// <summary>The signed-in user's type; empty, as no one is signed in.</summary>
        public static string UserType = "";

        public FrmLogin()
        {
            Text = "Login";
            ClientSize = new Size(300, 130);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "User", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new TextBox { Location = new Point(90, 12), Width = 190 });
            Controls.Add(new Label { Text = "Password", Location = new Point(12, 45), AutoSize = true });
            Controls.Add(new TextBox { Location = new Point(90, 42), Width = 190, UseSystemPasswordChar = true });
            Controls.Add(message);
            Button ok = new Button { Text = "OK", Location = new Point(120, 95) };
            ok.Click += (s, e) => message.Text = "Sign-in refused: unknown user.";
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 95) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public ArrayList getFRight()
        {
            return new ArrayList();
        }
    }

    /// <summary>The user-management forms: there are no users to manage.</summary>
    public class FrmNoUsers : Form
    {
        public FrmNoUsers()
        {
            Text = "Users";
            ClientSize = new Size(260, 80);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "No users.", Location = new Point(12, 12), AutoSize = true });
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(170, 45) };
            Controls.Add(close);
            CancelButton = close;
        }
    }

    public class FrmUserManager : FrmNoUsers { }

    public class FrmRegistration : FrmNoUsers { }

    public class FrmDeleUser : FrmNoUsers { }

    public class FrmPwdChange : FrmNoUsers { }
}
