using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CR;
using SonPRG2M;
using Valtevik.Forms;
using Xunit;

namespace SonPRG2M.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void F1OpensTheAboutBoxWithTheWindowsTitleAndOkClosesIt()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                Gui.Posted posted = Gui.Post(() => Gui.Shortcut(form, Keys.F1));
                AboutBoxPwrSrc about = Gui.WaitForm<AboutBoxPwrSrc>();
                Gui.Run(() =>
                {
                    Assert.Equal(form.Text, about.labelProductName.Text);
                    Assert.Equal("О программе " + form.Text, about.Text);
                    Gui.Controls<Button>(about).Single().PerformClick();
                });
                posted.Wait();
                Assert.False(Gui.Run(() => about.Visible));
                Program.Stop(form);
            }
        }
    }
}
