/*
 * Enables visual styles, then shows the registration form only when the stored licence fails
 * validation; otherwise Main simply returns.
 */
using System;
using System.Windows.Forms;

namespace 聚划算商家自动出价器
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!LicenceValidator.IsValid())
                Application.Run(new FormReg());
        }
    }
}
