/*
 * Starts the Windows Forms app by applying visual styles, setting the UI culture from the saved
 * Language setting, and creating a mutex named after the product. It then runs a splash-screen
 * application context that receives the first command-line argument, or an empty string when there
 * is none.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CalvaLio;
using System.Security.Principal;
using System.Globalization;
using testAddLogo;

namespace JalraNex
{
    static class Program
    {

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            Application.EnableVisualStyles();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // The Language setting must hold a culture name that the CultureInfo constructor
            // accepts, otherwise startup throws here.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            //  在多语言下运行时，将首先查找与 UI 文化程序集匹配的资源集，然后查找中立资源集。 在文件中查找不同语言的资源

            bool ret;
            using (Mutex mutex = new Mutex(true, Application.ProductName, out ret))
            {
                ret = true;
                if (ret)
                {
                    if (args.Length > 0)
                    {
                        // Only the first argument is passed on; any further arguments are ignored.
                        Application.Run(new mycontext(args[0]));
                    }
                    else
                    {
                        Application.Run(new mycontext(""));
                    }
                }
                else
                    MessageBox.Show("软件已开启");
            }
        }
    }
}
