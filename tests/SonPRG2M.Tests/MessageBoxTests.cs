/*
 * Checks the confirmation box of the Valtevik forms library: ShowConfirm is posted so this thread
 * can inspect the box while it waits, press one of its buttons and read back the value ShowConfirm
 * returned.
 */
using System.Linq;
using System.Windows.Forms;
using Valtevik.Forms;
using Xunit;

namespace SonPRG2M.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Asserts the caption, the Да and Нет buttons in that order, four images and a 48 by 48
        /// picture, then answers with str_Button and requires the box to be disposed once
        /// ShowConfirm has returned.
        /// </summary>
        private static bool Confirm(string str_Button)
        {
            bool bool_Result = false;
            Gui.Posted posted = Gui.Post(() => bool_Result = ValtevikMsgBoxCall.ShowConfirm("Продолжить?", "Вопрос"));
            ValtevikMsgBox box = Gui.WaitForm<ValtevikMsgBox>();
            Gui.Run(() =>
            {
                Assert.Equal("Вопрос", box.Text);
                Assert.Equal(new[] { "Да", "Нет" }, Gui.Controls<Button>(box).Select(b => b.Text).ToArray());
                Assert.Equal(4, box.imageList_Main.Images.Count);
                Assert.Equal(new System.Drawing.Size(48, 48), box.pictureBox_Type.Image.Size);
            });
            Gui.Answer(str_Button);
            posted.Wait();
            Assert.True(Gui.Run(() => box.IsDisposed));
            return bool_Result;
        }

        [Fact]
        public void AConfirmationIsTrueForYesAndFalseForNo()
        {
            Assert.True(Confirm("Да"));
            Assert.False(Confirm("Нет"));
        }
    }
}
