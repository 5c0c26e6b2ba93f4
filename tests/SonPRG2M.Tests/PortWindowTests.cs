/*
 * Exercises the port window, mostly as the main window opens it with Ctrl+M against a simulated
 * 0091 unit, and in the last test on its own. Small helpers reach its private controls through
 * Gui.Field to type and transmit a line, click toolbar buttons or history lines and read a history
 * back. Both histories list their newest line first, so expected arrays read from the latest reply
 * back to the earliest. Tests wait for replies with Gui.Until, post the actions whose boxes are
 * answered from this thread, and end with Program.Stop. The files the last two tests write are
 * deleted again at their end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SonPRG2M;
using Xunit;

namespace SonPRG2M.Tests
{
    public class PortWindowTests
    {
        /// <summary>
        /// The port window as Ctrl+M shows it, set up a second time by its Load; the lines of the
        /// start (the unit's address and firmware) are taken out of its histories.
        /// </summary>
        internal static ComPortFormMain Show(Form_SonPRG2 form)
        {
            // Returns the window held in the form's comPortFormMain_Custom field after Ctrl+M, the
            // window whose port the main window's Пуск uses.
            ComPortFormMain window = Program.Open<ComPortFormMain>(form, Keys.Control | Keys.M, "comPortFormMain_Custom");
            Gui.Run(() =>
            {
                Gui.Field<CheckedListBox>(window, "checkedListBox_TxHistory").Items.Clear();
                Gui.Field<CheckedListBox>(window, "checkedListBox_RxHistory").Items.Clear();
            });
            return window;
        }

        /// <summary>A click on a button of the toolbar: 0 ASCII/HEX, 1 CR, 2 ClearTx, 4 Hide.</summary>
        internal static void Press(ComPortFormMain window, int int_Button)
        {
            Gui.Run(() =>
            {
                ToolBar toolBar = Gui.Field<ToolBar>(window, "toolBar_Main");
                // ToolBarButton has no PerformClick, so the toolbar's protected OnButtonClick is
                // called with the chosen button.
                Gui.Call(toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(toolBar.Buttons[int_Button]));
            });
        }

        internal static string[] Items(ComPortFormMain window, string str_List)
        {
            // Lines in list order, newest first.
            return Gui.Run(() => Gui.Field<CheckedListBox>(window, str_List).Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        internal static void Send(ComPortFormMain window, string str_Line)
        {
            // With CR on, as it is at the start, the line is sent followed by a CR.
            Gui.Run(() => Gui.Field<TextBox>(window, "textBox_BufferTX").Text = str_Line);
            Gui.Click(window, "button_TransmitTX");
        }

        /// <summary>A click on a line of a history: it is checked (CheckOnClick) and selected.</summary>
        private static void Click(ComPortFormMain window, string str_List, int int_Line)
        {
            Gui.Run(() =>
            {
                CheckedListBox list = Gui.Field<CheckedListBox>(window, str_List);
                list.SetItemChecked(int_Line, !list.GetItemChecked(int_Line));
                list.SelectedIndex = int_Line;
            });
        }

        [Fact]
        public void ThePortIsClosedAndOpenedWithTheChosenSettingsAndItsListsLocked()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                Gui.Run(() =>
                {
                    // While the port is open, the default Xoff character is DC3=0x13, the button
                    // offers to close and the settings are locked.
                    Assert.Equal("DC3=0x13", Gui.Field<ComboBox>(window, "comboBox_XoffChar").SelectedItem.ToString());
                    Assert.Equal("Закрыть порт", Gui.Field<Button>(window, "button_PortOnOff").Text);
                    Assert.False(Gui.Field<ComboBox>(window, "comboBox_BaudRate").Enabled);
                });
                // Closing unlocks the combo boxes so that new settings can be chosen.
                Gui.Click(window, "button_PortOnOff");
                Gui.Run(() =>
                {
                    Assert.False(window.rs232_CommPort.IsOpen);
                    Assert.Equal("Открыть порт", Gui.Field<Button>(window, "button_PortOnOff").Text);
                    Assert.True(Gui.Field<ComboBox>(window, "comboBox_BaudRate").Enabled);
                    Gui.Field<ComboBox>(window, "comboBox_BaudRate").SelectedItem = "9600";
                    Gui.Field<ComboBox>(window, "comboBox_DataBits").SelectedItem = "7";
                    Gui.Field<ComboBox>(window, "comboBox_Parity").SelectedItem = "EVEN";
                    Gui.Field<ComboBox>(window, "comboBox_StopBits").SelectedItem = "2";
                    Gui.Field<ComboBox>(window, "comboBox_StreamControl").SelectedItem = "Xon/Xoff";
                });
                // Reopening applies all five choices to the port and locks the lists again.
                Gui.Click(window, "button_PortOnOff");
                Gui.Run(() =>
                {
                    Assert.True(window.rs232_CommPort.IsOpen);
                    Assert.Equal(9600, window.rs232_CommPort.BaudRate);
                    Assert.Equal(7, window.rs232_CommPort.DataBits);
                    Assert.Equal(System.IO.Ports.Parity.Even, window.rs232_CommPort.Parity);
                    Assert.Equal(System.IO.Ports.StopBits.Two, window.rs232_CommPort.StopBits);
                    Assert.Equal(System.IO.Ports.Handshake.XOnXOff, window.rs232_CommPort.Handshake);
                    Assert.False(Gui.Field<ComboBox>(window, "comboBox_DataBits").Enabled);
                    Assert.False(Gui.Field<ComboBox>(window, "comboBox_Parity").Enabled);
                });
                Program.Stop(form);
            }
        }

        [Fact]
        public void ATypedSpeedOrAnotherPortThatCannotBeOpenedIsSaidOnceAndLeavesThePortClosed()
        {
            using (var device = new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                // Closed first, since the settings can be changed only while the port is closed.
                Gui.Click(window, "button_PortOnOff");
                Gui.Run(() =>
                {
                    // Clearing the selection leaves the typed 1234 as the only speed.
                    Gui.Field<ComboBox>(window, "comboBox_BaudRate").SelectedIndex = -1;
                    Gui.Field<ComboBox>(window, "comboBox_BaudRate").Text = "1234";
                });
                // The failed open raises one box whose text carries an internal message.
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(window, "button_PortOnOff").PerformClick());
                Assert.Contains("Внутреннее сообщение:", Gui.Answer()[1]);
                posted.Wait();
                Gui.Run(() =>
                {
                    Assert.False(window.rs232_CommPort.IsOpen);
                    Assert.Equal("Открыть порт", Gui.Field<Button>(window, "button_PortOnOff").Text);
                    // The listed speed is restored before the port part of the test.
                    Gui.Field<ComboBox>(window, "comboBox_BaudRate").SelectedItem = "2400";
                });

                // A port the user picks from the list is the one opened; this one does not exist.
                Assert.Equal(device.Link, window.rs232_CommPort.PortName);
                Gui.Run(() =>
                {
                    ComboBox ports = Gui.Field<ComboBox>(window, "comboBox_Ports");
                    ports.SelectedItem = "COM2";
                    // Setting SelectedItem in code raises no SelectionChangeCommitted, so the
                    // handler that renames the port is called directly.
                    Gui.Call(ports, "OnSelectionChangeCommitted", EventArgs.Empty);
                });
                Assert.Equal("COM2", window.rs232_CommPort.PortName);
                posted = Gui.Post(() => Gui.Field<Button>(window, "button_PortOnOff").PerformClick());
                Assert.Equal("Ошибка открытия СОМ порта", Gui.Answer()[0]);
                posted.Wait();
                // No second box follows the error, so the failure is reported only once.
                Assert.False(Gui.BoxOpen());
                Assert.False(Gui.Run(() => window.rs232_CommPort.IsOpen));
                Program.Stop(form);
            }
        }

        [Fact]
        public void ATypedLineIsSentAndItsReplyIsShownCountedAndListedOnce()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                Send(window, "$01SN");
                // Waits for the reply text, then pumps once more before reading the counters.
                Gui.Until(() => Gui.Field<TextBox>(window, "textBox_HistoryRX").Text != "");
                Gui.Pump();
                Gui.Run(() =>
                {
                    // !01SN0091 plus CR is 10 characters accepted; $01SN plus its CR is 6
                    // transmitted; the buffer is emptied after sending.
                    Assert.Equal("!01SN0091\r", Gui.Field<TextBox>(window, "textBox_HistoryRX").Text);
                    Assert.Equal("10", Gui.Field<TextBox>(window, "textBox_Accepted").Text);
                    Assert.Equal("6", Gui.Field<TextBox>(window, "textBox_Transmited").Text);
                    Assert.Equal("", Gui.Field<TextBox>(window, "textBox_BufferTX").Text);
                });
                // The history writes the received CR as <cr>.
                Assert.Equal(new[] { "!01SN0091<cr>" }, Items(window, "checkedListBox_RxHistory"));
                Assert.Equal("$01SN", Items(window, "checkedListBox_TxHistory")[0]);

                // Without CR the line may hold 16 characters, with it 15; the toolbar keeps the line.
                Gui.Run(() => Gui.Field<MenuItem>(window, "menuItem_Custom_Seance_IsCRAppend").PerformClick());
                Gui.Run(() => Gui.Field<TextBox>(window, "textBox_BufferTX").Text = "0123456789ABCDEF");
                Assert.False(Gui.BoxOpen());
                // Posted because 17 characters raise the box answered below.
                Gui.Posted posted = Gui.Post(() => Gui.Field<TextBox>(window, "textBox_BufferTX").Text = "0123456789ABCDEFG");
                Assert.StartsWith("Должно быть не более 16 символов!", Gui.Answer()[1]);
                posted.Wait();
                // Toolbar button 1 turns CR back on, so the same 16 characters now exceed the
                // limit.
                Press(window, 1);
                posted = Gui.Post(() => Gui.Field<TextBox>(window, "textBox_BufferTX").Text = "0123456789ABCDEF");
                Assert.StartsWith("Должно быть не более 15 символов!", Gui.Answer()[1]);
                posted.Wait();
                // After toolbar button 2, the sent line stays in the buffer, unlike after the
                // first send.
                Press(window, 2);
                Send(window, "&01R0L");
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == 2);
                Gui.Pump();
                // The new reply comes in at the top.
                Assert.Equal(new[] { "!01R0L01<cr>", "!01SN0091<cr>" }, Items(window, "checkedListBox_RxHistory"));
                Assert.Equal("&01R0L", Gui.Run(() => Gui.Field<TextBox>(window, "textBox_BufferTX").Text));

                // The main window's "Пуск" still works through this window's port.
                Gui.Click(form, "btnStart");
                // One journal row after the click.
                Assert.Equal(1, Gui.Run(() => Gui.Field<form_Journal>(form, "form_Journal_New").dataTable_Main.Rows.Count));

                // "Очистить" stays enabled after the port is closed, and still clears the reply.
                Gui.Click(window, "button_PortOnOff");
                Gui.Click(window, "button_ClearRX");
                Assert.Equal("", Gui.Run(() => Gui.Field<TextBox>(window, "textBox_HistoryRX").Text));
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheHistoriesAreCheckedUncheckedDeletedAndTheirCheckedLinesSentOnceOrAgain()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                // The TX history becomes $01SN, &01R2L, &01R1L, newest first, and the RX history
                // their replies in the same order.
                foreach (string str_Line in new[] { "&01R1L", "&01R2L", "$01SN" })
                    Send(window, str_Line);
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == 3);
                Gui.Click(window, "button_CheckAllTx");
                Assert.Equal(3, Gui.Run(() => Gui.Field<CheckedListBox>(window, "checkedListBox_TxHistory").CheckedItems.Count));
                Gui.Click(window, "button_UnCheckAllTx");
                Assert.Equal(0, Gui.Run(() => Gui.Field<CheckedListBox>(window, "checkedListBox_TxHistory").CheckedItems.Count));
                // Index 2 is &01R1L, the oldest; only the checked line is deleted.
                Click(window, "checkedListBox_TxHistory", 2);
                Gui.Click(window, "button_ClearTxHistory");
                Assert.Equal(new[] { "$01SN", "&01R2L" }, Items(window, "checkedListBox_TxHistory"));
                Gui.Click(window, "button_CheckAllRx");
                Gui.Click(window, "button_UnCheckAllRx");
                // Index 0 is !01SN0091<cr>, the newest reply.
                Click(window, "checkedListBox_RxHistory", 0);
                Gui.Click(window, "button_ClearRxHistory");
                Assert.Equal(new[] { "!01R2L00<cr>", "!01R1L00<cr>" }, Items(window, "checkedListBox_RxHistory"));

                Gui.Click(window, "button_CheckAllTx");
                // Both checked lines are sent top to bottom, $01SN first and then &01R2L, whose
                // reply ends up on top.
                Gui.Click(window, "button_TransmitTXHistory");
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == 4);
                Gui.Pump();
                Assert.Equal(new[] { "!01R2L00<cr>", "!01SN0091<cr>" }, Items(window, "checkedListBox_RxHistory").Take(2).ToArray());
                // Resending adds nothing to the TX history.
                Assert.Equal(new[] { "$01SN", "&01R2L" }, Items(window, "checkedListBox_TxHistory"));

                // Again and again while "повторять отправку каждые" stays checked.
                Gui.Posted posted = Gui.Post(() => Gui.Field<CheckBox>(window, "checkBox_IsRepeat").Checked = true);
                // At least 10 replies means several rounds of the two lines.
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length >= 10);
                Gui.Post(() => Gui.Field<CheckBox>(window, "checkBox_IsRepeat").Checked = false);
                posted.Wait();
                // Repeating leaves the TX history at its 2 lines.
                Assert.Equal(2, Items(window, "checkedListBox_TxHistory").Length);

                // The longest period keeps the window working, and unchecking ends the wait.
                Gui.Run(() => Gui.Field<NumericUpDown>(window, "numericUpDown_Period").Value = 100000);
                int int_Replies = Items(window, "checkedListBox_RxHistory").Length;
                posted = Gui.Post(() => Gui.Field<CheckBox>(window, "checkBox_IsRepeat").Checked = true);
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == int_Replies + 2);
                Gui.Post(() => Gui.Field<CheckBox>(window, "checkBox_IsRepeat").Checked = false);
                posted.Wait(10);
                Program.Stop(form);
            }
        }

        [Fact]
        public void SendingTheCheckedLinesStopsAfterALineThatGetsNoAnswer()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                Send(window, "$01SN");
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == 1);
                // $01SN is answered; $05SN gets no reply from this unit.
                Send(window, "$05SN");
                // Emptied so that any reply to the sending below would show up.
                Gui.Run(() => Gui.Field<CheckedListBox>(window, "checkedListBox_RxHistory").Items.Clear());
                Gui.Click(window, "button_CheckAllTx");
                // $05SN is on top and goes first; it gets no reply, so the sending stops, $01SN
                // never goes out and the list stays empty.
                Gui.Click(window, "button_TransmitTXHistory");
                Gui.Pump(500);
                Assert.Empty(Items(window, "checkedListBox_RxHistory"));

                // A line that waits for the unanswered one is not sent once the port is closed meanwhile.
                Send(window, "$05SN");
                Gui.Posted posted = Gui.Post(() => Send(window, "$01SN"));
                Gui.Post(() => Gui.Field<Button>(window, "button_PortOnOff").PerformClick());
                posted.Wait();
                Assert.Empty(Items(window, "checkedListBox_RxHistory"));
                Program.Stop(form);
            }
        }

        [Fact]
        public void CheckedLinesAreSavedToCmdAndMsgFilesAndCmdLinesAreAddedBack()
        {
            // A new directory for each run keeps the saved files apart from those of any other
            // run.
            string str_Dir = Path.Combine(Path.GetTempPath(), "ports" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(str_Dir);
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                Send(window, "&01R1L");
                Send(window, "$01SN");
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == 2);
                Gui.Click(window, "button_CheckAllTx");
                // Both histories are fully checked, so each save writes every line.
                Gui.Click(window, "button_CheckAllRx");

                // Another ending is refused and the dialog comes back.
                SaveFileDialog save = Gui.Field<SaveFileDialog>(window, "saveFileDialog_Menu");
                Gui.Posted posted = Gui.Post(() => Gui.Field<MenuItem>(window, "menuItem_File_SaveTx").PerformClick());
                Gui.FileDialog(save, Path.Combine(str_Dir, "lines.log"));
                Assert.Equal("ComPort  Недопустимое имя файла", Gui.Answer()[0]);
                Gui.FileDialog(save, Path.Combine(str_Dir, "testcmd.txt"));
                posted.Wait();
                // Saved in list order, newest first.
                Assert.Equal(new[] { "$01SN", "&01R1L" }, File.ReadAllLines(Path.Combine(str_Dir, "testcmd.txt")));
                // The refused name leaves no file behind.
                Assert.False(File.Exists(Path.Combine(str_Dir, "lines.log")));

                posted = Gui.Post(() => Gui.Field<MenuItem>(window, "menuItem_File_SaveRx").PerformClick());
                Gui.FileDialog(save, Path.Combine(str_Dir, "testmsg.txt"));
                posted.Wait();
                // Replies are written with <cr> as the history shows them.
                Assert.Equal(new[] { "!01SN0091<cr>", "!01R1L00<cr>" }, File.ReadAllLines(Path.Combine(str_Dir, "testmsg.txt")));

                posted = Gui.Post(() => Gui.Field<MenuItem>(window, "menuItem_File_Open").PerformClick());
                Gui.FileDialog(Gui.Field<OpenFileDialog>(window, "openFileDialog_Menu"), Path.Combine(str_Dir, "testcmd.txt"));
                posted.Wait();
                // Each opened line goes on top in file order: $01SN, then &01R1L above it, so the
                // two lines already listed end up below them.
                Assert.Equal(new[] { "&01R1L", "$01SN", "$01SN", "&01R1L" }, Items(window, "checkedListBox_TxHistory"));
                Program.Stop(form);
            }
            // Removed with its contents.
            Directory.Delete(str_Dir, true);
        }

        [Fact]
        public void TheHexSwitchHideAboutAndExitAndANewWindowAfterExitThatPuskAndTheRegisterWindowUse()
        {
            using (var device = new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                ComPortFormMain window = Show(form);
                // The HEX switch checks its menu item, unchecks ASCII and relabels toolbar button
                // 0.
                Gui.Run(() => Gui.Field<MenuItem>(window, "menuItem_Custom_Input_HEX").PerformClick());
                Gui.Run(() =>
                {
                    Assert.True(Gui.Field<MenuItem>(window, "menuItem_Custom_Input_HEX").Checked);
                    Assert.False(Gui.Field<MenuItem>(window, "menuItem_Custom_Input_ASCII").Checked);
                    Assert.Equal("HEX", Gui.Field<ToolBar>(window, "toolBar_Main").Buttons[0].Text);
                });
                Send(window, "$01SN");
                Gui.Until(() => Items(window, "checkedListBox_RxHistory").Length == 1);
                // In HEX input the accepted counter stays 0 although a reply came.
                Assert.Equal("0", Gui.Run(() => Gui.Field<TextBox>(window, "textBox_Accepted").Text));
                // Button 0 switches back to ASCII.
                Press(window, 0);
                Assert.Equal("ASCII", Gui.Run(() => Gui.Field<ToolBar>(window, "toolBar_Main").Buttons[0].Text));

                // Hidden by toolbar button 4, then shown again by Ctrl+M.
                Press(window, 4);
                Assert.False(Gui.Run(() => window.Visible));
                window = Show(form);

                Gui.Posted posted = Gui.Post(() => Gui.Field<MenuItem>(window, "menuItem_Help_About").PerformClick());
                Assert.Equal("о программе", Gui.Answer()[0]);
                posted.Wait();

                // Exit asks a question; answered Нет, it disposes the window.
                posted = Gui.Post(() => Gui.Field<MenuItem>(window, "menuItem_File_Exit").PerformClick());
                Assert.Equal("ComPort Выбор сценария работы", Gui.Answer("Нет")[0]);
                posted.Wait();
                Assert.True(Gui.Run(() => window.IsDisposed));

                // After Exit, Ctrl+M gives a new window that keeps the unit's port name; its port
                // starts closed, so the click here opens it.
                ComPortFormMain newWindow = Show(form);
                Assert.NotSame(window, newWindow);
                Assert.Equal(device.Link, newWindow.rs232_CommPort.PortName);
                Gui.Click(newWindow, "button_PortOnOff");
                Assert.True(newWindow.rs232_CommPort.IsOpen);

                MainWindowTests.Dial(form, 2, 5, 3, 0xA);
                // The Пуск goes through the new window's port: mode A gives 58 again.
                Gui.Click(form, "btnStart");
                form_Journal journal = Gui.Field<form_Journal>(form, "form_Journal_New");
                Assert.Equal(((0x25 * 256 + 3 * 16 + 0xA) & 0xFF).ToString(), Gui.Run(() => journal.dataTable_Main.Rows[0]["Result"]));
                // The register window, opened by Ctrl+A, also works through the new port; version
                // 00 and type 91 match the two halves of the firmware ID 0091.
                ValtevikDevice registerWindow = Program.Open<ValtevikDevice>(form, Keys.Control | Keys.A, "valtevikDevice_Work");
                Gui.Click(registerWindow, "button_GetVersionAndType");
                Gui.Run(() =>
                {
                    Assert.Equal("00", Gui.Field<TextBox>(registerWindow, "textBox_ProgVersion").Text);
                    Assert.Equal("91", Gui.Field<TextBox>(registerWindow, "textBox_DeviceType").Text);
                    Assert.Equal("ValtevikDevice Адрес = 01", registerWindow.Text);
                });
                Program.Stop(form);
                Gui.Run(() => newWindow.Close());
            }
        }

        [Fact]
        public void TheSavedDefaultsAreShownByTheNextPortWindow()
        {
            // Removed so only this test's saved defaults are read; the name is relative to the
            // current directory.
            File.Delete("SonPRG2M.ComPort.xml");
            ComPortFormMain window = Gui.Run(() =>
            {
                // Made and shown on its own, with no main window or unit.
                ComPortFormMain first = new ComPortFormMain();
                first.Show();
                first.Location = new Point(77, 88);
                Gui.Field<ComboBox>(first, "comboBox_BaudRate").SelectedItem = "9600";
                Gui.Field<ComboBox>(first, "comboBox_Parity").SelectedIndex = 2;
                Gui.Field<ComboBox>(first, "comboBox_StopBits").SelectedIndex = 1;
                Gui.Field<ComboBox>(first, "comboBox_DataBits").SelectedItem = "7";
                Gui.Field<ComboBox>(first, "comboBox_StreamControl").SelectedIndex = 1;
                // Ctrl+S saves the chosen settings and the location as defaults.
                Assert.True(Gui.Shortcut(first, Keys.Control | Keys.S));
                first.Close();
                ComPortFormMain next = new ComPortFormMain();
                // The Load handler is called directly, without Show, and must fill the boxes and
                // place the window from the saved file.
                next.FormMain_Load();
                return next;
            });
            Gui.Run(() =>
            {
                Assert.Equal("9600", Gui.Field<ComboBox>(window, "comboBox_BaudRate").SelectedItem);
                Assert.Equal(2, Gui.Field<ComboBox>(window, "comboBox_Parity").SelectedIndex);
                Assert.Equal(1, Gui.Field<ComboBox>(window, "comboBox_StopBits").SelectedIndex);
                Assert.Equal("7", Gui.Field<ComboBox>(window, "comboBox_DataBits").SelectedItem);
                Assert.Equal(1, Gui.Field<ComboBox>(window, "comboBox_StreamControl").SelectedIndex);
                Assert.Equal(new Point(77, 88), window.Location);
                window.Dispose();
            });
            // Deleted again so that later port windows start from the built-in defaults.
            File.Delete("SonPRG2M.ComPort.xml");
        }
    }
}
