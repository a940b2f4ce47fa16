using System;
using System.Windows.Forms;

namespace testAddLogo
{
    /// <summary>
    /// Shows the splash form for SecondsShow seconds, then creates and shows the main form; the application
    /// ends when the main form closes (or at once when none was created).
    /// </summary>
    public abstract class SplashScreenApplicationContext : ApplicationContext
    {
        private readonly string args;
        private readonly Timer splashTimer = new Timer();

        protected Form SplashScreenForm { get; set; }
        protected Form PrimaryForm { get; set; }
        protected int SecondsShow { get; set; }

        protected SplashScreenApplicationContext(string args)
        {
            this.args = args;
            SetSeconds();
            OnCreateSplashScreenForm();
            MainForm = SplashScreenForm;
            SplashScreenForm.Show();
            splashTimer.Interval = Math.Max(1, SecondsShow * 1000);
            splashTimer.Tick += SplashTimer_Tick;
            splashTimer.Start();
        }

        private void SplashTimer_Tick(object sender, EventArgs e)
        {
            splashTimer.Stop();
            splashTimer.Dispose();
            OnCreateMainForm(args);
            if (PrimaryForm == null)
            {
                ExitThread();
                return;
            }
            MainForm = PrimaryForm;
            PrimaryForm.Show();
            SplashScreenForm.Close();
        }

        protected abstract void OnCreateSplashScreenForm();

        protected abstract void OnCreateMainForm(string args);

        protected abstract void SetSeconds();
    }
}
