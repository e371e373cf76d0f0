/*
 * Drives the registration form in-process. One test checks its icon and that it shows this
 * machine's identifier. The other submits keys through a helper that catches each resulting
 * message box with a timer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace 聚划算商家自动出价器.Tests
{
    public class FormRegTests
    {
        [Fact]
        public void OpensWithItsIconAndShowsThisMachinesIdentifier()
        {
            using (var form = new FormReg())
            {
                form.Show();
                Assert.Equal(16, form.Icon.Width);
                Assert.Equal(LicenceValidator.DiskSerialNumber, form.Controls["txtDriveSN"].Text);
            }
        }

        /// <summary>
        /// Types the key, presses 注册 and gives back the text of the message box it shows, which
        /// a timer reads (from Mono's message box) and closes.
        /// </summary>
        private static string Register(FormReg form, string key)
        {
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open == form)
                        continue;
                    // Mono's message box keeps its text in a private msgbox_text field, read here
                    // by reflection. The first open form other than the registration form is taken
                    // to be the box.
                    shown = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                    timer.Stop();
                    open.Close();
                    return;
                }
            };
            form.Controls["txtLicenceKey"].Text = key;
            // The timer starts before PerformClick because the message box is modal. The click
            // returns only after the Tick handler has closed the box, so shown is set by then.
            timer.Start();
            ((Button)form.Controls["btnReg"]).PerformClick();
            return shown;
        }

        [Fact]
        public void AWrongKeyThenAnEmptyOneAreRefusedAndNotStored()
        {
            string keyFile = AppDomain.CurrentDomain.BaseDirectory + "bit.dat";
            // Deleting bit.dat first lets the final assert prove that neither refused key was
            // written to it.
            File.Delete(keyFile);
            using (var form = new FormReg())
            {
                form.Show();
                Assert.Equal("对不起，注册码不正确", Register(form, "0123456789ABCDEF0123456789ABCDEF2099-01-01"));
                Assert.Equal("对不起，注册码不正确", Register(form, ""));
            }
            Assert.False(File.Exists(keyFile));
        }
    }
}
