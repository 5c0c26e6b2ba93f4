/*
 * Tests drive the ValtevikDevice register window by reaching its controls through their field
 * names, then check what its text boxes and title show after button clicks. Each test starts the
 * main form inside the scope of a Device built from "0091", opens the window with Ctrl+A and stops
 * the form before that Device is disposed. Control access goes through Gui.Run. Clicks that raise
 * message boxes are sent with Gui.Post, the boxes are answered with Gui.Answer, and only then does
 * posted.Wait return.
 */
using System.Linq;
using System.Windows.Forms;
using SonPRG2M;
using Xunit;

namespace SonPRG2M.Tests
{
    public class RegisterWindowTests
    {
        /// <summary>The register window as Ctrl+A shows it.</summary>
        private static ValtevikDevice Show(Form_SonPRG2 form)
        {
            // Program.Open is passed the shortcut and the form's field name "valtevikDevice_Work",
            // and returns that field as a ValtevikDevice.
            return Program.Open<ValtevikDevice>(form, Keys.Control | Keys.A, "valtevikDevice_Work");
        }

        private static void Set(ValtevikDevice window, string str_Field, int int_Value)
        {
            // The write runs through Gui.Run. A value outside the control's Minimum..Maximum makes
            // the NumericUpDown setter throw.
            Gui.Run(() => Gui.Field<NumericUpDown>(window, str_Field).Value = int_Value);
        }

        private static string Text(ValtevikDevice window, string str_Box)
        {
            // A hidden box yields null rather than its text, so a test can tell a hidden box from
            // an empty one.
            return Gui.Run(() => Gui.Field<TextBox>(window, str_Box).Visible ? Gui.Field<TextBox>(window, str_Box).Text : null);
        }

        private static void Change(ValtevikDevice window, string str_Button, int int_Register, int int_Bits)
        {
            // Both fields are filled before the click, so the button acts on this register and
            // these bits.
            Set(window, "numericUpDown_RegisterNumberForChange", int_Register);
            Set(window, "numericUpDown_RegisterBits", int_Bits);
            Gui.Click(window, str_Button);
        }

        private static void Unlock(ValtevikDevice window)
        {
            // Unchecking the one-device box is what enables the four address fields again.
            Gui.Run(() => Gui.Field<CheckBox>(window, "checkBox_OnlyCurrentDevice").Checked = false);
        }

        [Fact]
        public void TheOneDeviceBoxLocksTheFourAddressFieldsOnTheWorkingAddress()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ValtevikDevice window = Show(form);
                string[] fields = { "numericUpDown_WatchAddress", "numericUpDown_NoDeviceWithAddress", "numericUpDown_ChangeAddress", "numericUpDown_DeviceAddress" };
                Gui.Run(() =>
                {
                    // While locked, the title and all four fields carry the working address 1.
                    Assert.Equal("ValtevikDevice Адрес = 01", window.Text);
                    Assert.All(fields, f => Assert.False(Gui.Field<NumericUpDown>(window, f).Enabled));
                    Assert.All(fields, f => Assert.Equal(1m, Gui.Field<NumericUpDown>(window, f).Value));
                });
                Unlock(window);
                Gui.Run(() => Assert.All(fields, f => Assert.True(Gui.Field<NumericUpDown>(window, f).Enabled)));
                // A second Ctrl+A is handled and hides the window, so the shortcut toggles it.
                Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.A)));
                Assert.False(Gui.Run(() => window.Visible));
                Program.Stop(form);
            }
        }

        [Fact]
        public void VersionAddressAndTypeAreShownAndASilentAddressGivesTheWarning()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ValtevikDevice window = Show(form);
                Gui.Click(window, "button_GetVersionAndType");
                // The reply fills address, program version and type as two-digit hex.
                Assert.Equal("01", Text(window, "textBox_WatchAddress"));
                Assert.Equal("00", Text(window, "textBox_ProgVersion"));
                Assert.Equal("91", Text(window, "textBox_DeviceType"));

                Unlock(window);
                Set(window, "numericUpDown_WatchAddress", 0x22);
                // The click is posted because it raises modal boxes, which would block a direct
                // call. The first box, answered with "Да", reports no check reply within 4
                // seconds; the second reports no answer in time.
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(window, "button_GetVersionAndType").PerformClick());
                Assert.StartsWith("В течение 4 секунд не было получено контрольного ответа", Gui.Answer("Да", 30)[1]);
                Assert.StartsWith("Ответ на запрос не поступил в заданное время.", Gui.Answer()[1]);
                posted.Wait();
                Assert.Null(Text(window, "textBox_ProgVersion"));
                Program.Stop(form);
            }
        }

        [Fact]
        public void WriteOrAndXorAndReadShowTheRegistersNewValue()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ValtevikDevice window = Show(form);
                // Worked sequence on register 3: write 0F, OR F0 gives FF, AND 3C gives 3C, XOR FF
                // gives C3.
                Change(window, "button_SetData", 3, 0x0F);
                Assert.Equal("0F", Text(window, "textBox_Modified"));
                Change(window, "button_Set1Or", 3, 0xF0);
                Assert.Equal("FF", Text(window, "textBox_Modified"));
                Change(window, "button_Set0And", 3, 0x3C);
                Assert.Equal("3C", Text(window, "textBox_Modified"));
                Change(window, "button_InvertXOr", 3, 0xFF);
                Assert.Equal("C3", Text(window, "textBox_Modified"));
                Set(window, "numericUpDown_RegisterNumberForRead", 3);
                Gui.Click(window, "button_ReadRegister");
                // Reading register 3 back gives C3, and no message box is left open.
                Assert.Equal("C3", Text(window, "textBox_RegValue"));
                Assert.False(Gui.BoxOpen());
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheDefaultsAreSetForEveryUnitButTheOneNamed()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ValtevikDevice window = Show(form);
                Change(window, "button_SetData", 3, 0x55);
                // Locked on the working address: this unit is the one kept.
                Gui.Click(window, "button_SetAllDefault");
                Set(window, "numericUpDown_RegisterNumberForRead", 3);
                Gui.Click(window, "button_ReadRegister");
                // Register 3 keeps 55 because this unit was the one excluded from the defaults.
                Assert.Equal("55", Text(window, "textBox_RegValue"));

                Unlock(window);
                // Naming address 2 as the excluded unit lets the defaults reach this one.
                Set(window, "numericUpDown_NoDeviceWithAddress", 2);
                Gui.Click(window, "button_SetAllDefault");
                Gui.Click(window, "button_ReadRegister");
                // The read field still holds 3, so this reads the same register, now reset to 00.
                Assert.Equal("00", Text(window, "textBox_RegValue"));
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheNextAddressIsSetAfterTheConfirmationAndATakenOneIsRefused()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ValtevikDevice window = Show(form);
                Set(window, "numericUpDown_NewAddress", 5);
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(window, "button_SetNewAddress").PerformClick());
                // The final warning must be answered "Да" before the new address is written.
                Assert.Contains("Последнее предупреждение", Gui.Answer("Да")[0]);
                posted.Wait();
                Assert.Equal("05", Text(window, "textBox_NewAddress"));
                Gui.Run(() =>
                {
                    // The stored address, the title and the change-address field all follow the
                    // new address 5.
                    Assert.Equal((byte)5, window.DeviceAddress);
                    Assert.Equal("ValtevikDevice Адрес = 05", window.Text);
                    Assert.Equal(5m, Gui.Field<NumericUpDown>(window, "numericUpDown_ChangeAddress").Value);
                });
                Gui.Click(window, "button_GetVersionAndType");
                Assert.Equal("05", Text(window, "textBox_WatchAddress"));

                // The bridge is moved to 07 behind the window's back and found there through address 00;
                // 05 is then still listed as taken.
                Unlock(window);
                Set(window, "numericUpDown_ChangeAddress", 5);
                // Writing 7 to register 0 through address 5 is what moves the unit.
                Change(window, "button_SetData", 0, 7);
                Set(window, "numericUpDown_WatchAddress", 0);
                Gui.Click(window, "button_GetVersionAndType");
                // A query through address 0 updates DeviceAddress to where the unit now answers.
                Assert.Equal((byte)7, Gui.Run(() => window.DeviceAddress));
                Set(window, "numericUpDown_NewAddress", 5);
                posted = Gui.Post(() => Gui.Field<Button>(window, "button_SetNewAddress").PerformClick());
                Gui.Answer("Да");
                // The warning is answered first. The second box is the refusal, which lists 05 as
                // taken.
                string[] refusal = Gui.Answer();
                Assert.Equal("ValtevikDevice Недопустимый адрес устройства", refusal[0]);
                Assert.EndsWith("Системой заняты следующие адреса:\n05", refusal[1]);
                posted.Wait();
                // After the refusal the address stays at 7.
                Assert.Equal((byte)7, Gui.Run(() => window.DeviceAddress));
                Program.Stop(form);
            }
        }
    }
}
