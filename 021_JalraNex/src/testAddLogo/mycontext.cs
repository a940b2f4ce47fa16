/*
 * Gives the SplashScreenApplicationContext base its splash form, main form and SecondsShow value
 * through overrides. The startup argument goes to the base constructor, and OnCreateMainForm
 * receives an argument string.
 */
using System;
using System.Windows.Forms;
using CalvaLio;

using JalraNex;

namespace testAddLogo
{
    public class mycontext : SplashScreenApplicationContext
    {
        public mycontext(string _args)
            : base(_args)
        {
        }

        protected override void OnCreateSplashScreenForm()
        {
            SplashScreenForm = new FormStart();
        }

        protected override void OnCreateMainForm(string args)
        {
            try
            {
                // An empty string, such as the one Program passes when started without arguments,
                // selects the parameterless frmMain constructor.
                if (args.Length == 0)
                {
                    PrimaryForm = new frmMain();
                }
                else
                {
                    PrimaryForm = new frmMain(args);
                }
            }
            catch (Exception ex)
            {
                // If frmMain construction throws, the message is shown and PrimaryForm is not
                // assigned.
                MessageBox.Show("FormMain Load Error " + ex.Message);
            }
            finally
            { }
        }
        protected override void SetSeconds()
        {
            SecondsShow = 2;
        }
    }
}
