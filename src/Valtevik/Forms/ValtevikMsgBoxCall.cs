/*
 * Builds and shows a custom modal message box. FullShow creates the form and adds one button for
 * each flag set in the buttons value, in the fixed order OK, Yes, No, Ignore, Retry, Abort,
 * Cancel. It then sizes and centres the button panel, picks the icon and optional background
 * brush, shows the form modally and returns the clicked button's dialog result. ShowTemplated
 * unpacks a template into FullShow, and the four shortcut methods pass a preset template with a
 * null title turned into an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valtevik.Forms
{
	// набор функций для вызова стандартных MsgBox
	public class ValtevikMsgBoxCall
	{
        //генерилка кнопок
        public static Button GenerateBtn(ValtevikMsgBoxButtons button, ref int offset)
        {
            // Each call places the button at the current offset and advances it by the width plus
            // a 10-pixel gap, 80 pixels, so consecutive calls lay the buttons out left to right.
            Button btn = new Button();
            btn.Width = 70;
            // Only single flags are handled; a combined value such as YesNO matches no case and
            // yields an unlabeled button whose dialog result is None.
            switch (button)
            {
                case ValtevikMsgBoxButtons.OK:
                    btn.Text = "OK";
                    btn.DialogResult = DialogResult.OK;
                    break;

                case ValtevikMsgBoxButtons.Yes:
                    btn.Text = "Да";
                    btn.DialogResult = DialogResult.Yes;
                    break;

                case ValtevikMsgBoxButtons.No:
                    btn.Text = "Нет";
                    btn.DialogResult = DialogResult.No;
                    break;

                case ValtevikMsgBoxButtons.Ignore:
                    btn.Text = "Ignore";
                    btn.DialogResult = DialogResult.Ignore;
                    break;

                case ValtevikMsgBoxButtons.Retry:
                    btn.Text = "Retry";
                    btn.DialogResult = DialogResult.Retry;
                    break;

                case ValtevikMsgBoxButtons.Abort:
                    btn.Text = "Abort";
                    btn.DialogResult = DialogResult.Abort;
                    break;

                case ValtevikMsgBoxButtons.Cancel:
                    btn.Text = "Cancel";
                    btn.DialogResult = DialogResult.Cancel;
                    break;
            }
            btn.Left = offset;
            btn.BackColor = Color.Transparent;
            offset += btn.Width + 10;
            btn.FlatStyle = FlatStyle.Popup;
            return btn;
        }

        public static DialogResult FullShow(string text, string title, ValtevikMsgBoxButtons buttons, ValtevikMsgBoxTypes type, Image img, Brush brush_Filling)
        {
            ValtevikMsgBox msgForm = new ValtevikMsgBox();

            // Buttons start 70 pixels into the panel: for YesNO, Yes sits at 70, No at 150, and
            // the offset ends at 230.
            int offset_Button = 70;
            if ((buttons & ValtevikMsgBoxButtons.OK) == ValtevikMsgBoxButtons.OK)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.OK, ref offset_Button));
            }
            if ((buttons & ValtevikMsgBoxButtons.Yes) == ValtevikMsgBoxButtons.Yes)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Yes, ref offset_Button));
            }
            if ((buttons & ValtevikMsgBoxButtons.No) == ValtevikMsgBoxButtons.No)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.No, ref offset_Button));
            }
            if ((buttons & ValtevikMsgBoxButtons.Ignore) == ValtevikMsgBoxButtons.Ignore)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Ignore, ref offset_Button));
            }
            if ((buttons & ValtevikMsgBoxButtons.Retry) == ValtevikMsgBoxButtons.Retry)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Retry, ref offset_Button));
            }
            if ((buttons & ValtevikMsgBoxButtons.Abort) == ValtevikMsgBoxButtons.Abort)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Abort, ref offset_Button));
            }
            if ((buttons & ValtevikMsgBoxButtons.Cancel) == ValtevikMsgBoxButtons.Cancel)
            {
                msgForm.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Cancel, ref offset_Button));
            }
            // Adds a 70-pixel margin after the last button; for YesNO buttons_Width is 300 and the
            // panel is 290, and with no flags set the panel is still 130 wide.
            msgForm.buttons_Width = offset_Button + 70;
            msgForm.panel_Centered.Width = msgForm.buttons_Width - 10;

            msgForm.MsgText = text;
            msgForm.Text = title;
            // Centres the panel within the form's current width, so it must follow the panel width
            // set above.
            msgForm.panel_Centered.Left = (msgForm.Width - msgForm.panel_Centered.Width) / 2;

            // Standard kinds index the form's image list by their numeric value, 0 to 3; only
            // Sample uses the caller's image, which may be null.
            if (type != ValtevikMsgBoxTypes.Sample)
            {
                msgForm.pictureBox_Type.Image = msgForm.imageList_Main.Images[(int)type];
            }
            else
            {
                msgForm.pictureBox_Type.Image = img;
            }

            // With a null brush the paint flag and brush are not set here.
            if (brush_Filling != null)
            {
                msgForm.bool_PaintIsNeeded=true;
                msgForm.brush_Main = brush_Filling;
            }

            msgForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // A box shown as a dialog is only hidden when it closes, so it is disposed here.
            DialogResult dialogResult = msgForm.ShowDialog();
            msgForm.Dispose();
            return dialogResult;
        }

        public static DialogResult ShowTemplated(string text, string title, ValtevikMsgBoxTemplate template)
        {
            // A null template throws here when its fields are read.
            return FullShow(text, title, template.Buttons, template.Type, template.Image, template.Brush);
        }

        public static void ShowMessage(string text, string title)
        {
            ShowTemplated(text, title ?? "", ValtevikMsgBoxTemplates.Message);
        }

        public static bool ShowConfirm(string text, string title)
        {
            // Only a Yes click counts as confirmed; No or closing the window returns false.
            return (ShowTemplated(text, title ?? "", ValtevikMsgBoxTemplates.Confirmation) == DialogResult.Yes);
        }

        public static void ShowWarning(string text, string title)
        {
            ShowTemplated(text, title ?? "", ValtevikMsgBoxTemplates.Warning);
        }

        public static void ShowError(string text, string title)
        {
            ShowTemplated(text, title ?? "", ValtevikMsgBoxTemplates.Error);
        }

	}
}
