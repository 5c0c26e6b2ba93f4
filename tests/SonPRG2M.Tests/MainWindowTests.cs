/*
 * Drives the main window against a simulated unit that a Device creates with a firmware ID and
 * that is removed at the end of its using block. Each test builds or starts the form and sets the
 * four spin edits through Dial. It then acts by clicks, shortcuts or posted actions, answering the
 * message boxes those actions raise from this thread. Finally it reads back labels, journal rows,
 * the port window's TX history and private fields reached through Gui.Field. Every test that makes
 * a form ends with Program.Stop, and Dial is also used by PortWindowTests.
 */
using System;
using System.Data;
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
        /// <summary>
        /// Reads the command description label, the text that each Dial changes and that the
        /// journal's Description column must equal after a Пуск.
        /// </summary>
        internal static string Description(Form_SonPRG2 form)
        {
            return Gui.Run(() => Gui.Field<Label>(form, "label_TextDescription").Text);
        }

        /// <summary>
        /// Values go in as raw spin values, decims, units, data, mode in that order; decims 2 and
        /// units 5 reach the journal as the number 0x25, so the two digits act as hex nibbles of
        /// the address.
        /// </summary>
        internal static void Dial(Form_SonPRG2 form, int int_Decims, int int_Units, int int_Data, int int_Mode)
        {
            Gui.Run(() =>
            {
                form.spinEdit_NumberDecims.Value = int_Decims;
                form.spinEdit_NumberUnits.Value = int_Units;
                form.spinEdit_Data.Value = int_Data;
                form.spinEdit_Mode.Value = int_Mode;
            });
        }

        /// <summary>
        /// Returns the TX history of the form's own port window, oldest line first: the list keeps
        /// its newest line at the top, so Reverse lets a caller Skip the count taken before an
        /// action and see only what that action sent.
        /// </summary>
        internal static string[] TxHistory(Form_SonPRG2 form)
        {
            ComPortFormMain portWindow = Gui.Field<ComPortFormMain>(form, "comPortFormMain_Custom");
            return Gui.Run(() => Gui.Field<CheckedListBox>(portWindow, "checkedListBox_TxHistory").Items.Cast<object>().Select(o => o.ToString()).Reverse().ToArray());
        }

        [Fact]
        public void StartInID0091OpensThePortWithItsDefaultsAndReadsTheUnit()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // The port belongs to the port window held by the form; the start must have opened
                // it at 2400 baud and 8 data bits, and Stop must close it again.
                Rs232 port = Gui.Field<ComPortFormMain>(form, "comPortFormMain_Custom").rs232_CommPort;
                Assert.True(port.IsOpen);
                Assert.Equal(2400, port.BaudRate);
                Assert.Equal(8, port.DataBits);
                Assert.Equal("0091", Gui.Field<ValtevikDevice>(form, "valtevikDevice_Work").str_ProgramID);
                Assert.Equal((byte)1, Gui.Field<byte>(form, "byte_ValtevikDeviceAddress"));
                Assert.Equal("Излучателю 01 работать с минимальной громкостью.", Description(form));
                // A start against a 0091 unit leaves no message box open.
                Assert.False(Gui.BoxOpen());
                Program.Stop(form);
                Assert.False(port.IsOpen);
            }
        }

        [Fact]
        public void AUnitSilentAtStartGivesTheWarningAndAddress01()
        {
            using (var device = new Device("0091"))
            {
                // Built but not shown, so the unit can be silenced before the start's check runs
                // at Show.
                Form_SonPRG2 form = Program.Build();
                // From here the unit answers nothing until CONT below.
                device.Signal("STOP");
                // Show is posted so this thread can answer its three boxes in turn: the missing
                // reply warning, answered Да, then the failed address search, then the
                // unrecoverable problem box.
                Gui.Posted posted = Gui.Post(() => form.Show());
                Assert.StartsWith("В течение 4 секунд не было получено контрольного ответа", Gui.Answer("Да", 30)[1]);
                Assert.StartsWith("Определить действительный адрес устройства не удалось", Gui.Answer()[1]);
                Assert.Equal("Неустранимая проблема", Gui.Answer()[0]);
                posted.Wait();
                // Even after the failed search the address stays 01.
                Assert.Equal((byte)1, Gui.Field<byte>(form, "byte_ValtevikDeviceAddress"));
                // Resumed before the form is stopped.
                device.Signal("CONT");
                Program.Stop(form);
            }
        }

        [Fact]
        public void AnotherFirmwareAtStartGivesTheErrorBox()
        {
            Form_SonPRG2 form;
            // Built while a 0091 unit answers; that unit is gone and a 0100 unit is there when
            // Show runs the check, so the check meets another firmware.
            using (new Device("0091"))
                form = Program.Build();
            using (new Device("0100"))
            {
                Gui.Posted posted = Gui.Post(() => form.Show());
                string[] box = Gui.Answer();
                Assert.Equal("Неустранимая проблема", box[0]);
                // The box names the firmware it found.
                Assert.Contains("0100", box[1]);
                posted.Wait();
                Program.Stop(form);
            }
        }

        [Fact]
        public void StartInID0091SendsTheChangedRegistersRunsTheCommandAndJournalsItsResult()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                Dial(form, 2, 5, 3, 0xB);
                // Counted before the click, so only the lines this click sends are compared.
                int int_Before = TxHistory(form).Length;
                // With decims 2, units 5, data 3, mode B, the expected lines show mode 0B, number
                // 25 and data 03 written as #01R8M, #01R9M and #01RAM before the reads.
                Gui.Click(form, "btnStart");
                // The port window's TX history lists each line once.
                Assert.Equal(new[] { "#01R8M0B", "#01R9M25", "#01RAM03", "&01RFL", "#01RFM01", "&01RBL", "&01RCL" },
                    TxHistory(form).Skip(int_Before).ToArray());
                form_Journal journal = Gui.Field<form_Journal>(form, "form_Journal_New");
                DataRow row = journal.dataTable_Main.Rows[0];
                // 0x25 is the number formed from decims 2 and units 5.
                Assert.Equal((byte)0x25, row["Number"]);
                Assert.Equal((byte)3, row["Data"]);
                Assert.Equal((byte)0xB, row["Mode"]);
                // Worked: 0x25*256 + 3*16 + 0xB = 9472 + 48 + 11 = 9531, stored as a decimal
                // string.
                Assert.Equal((0x25 * 256 + 3 * 16 + 0xB).ToString(), row["Result"]);
                Assert.Equal(Description(form), row["Description"]);
                // The lamp is off once the command has finished.
                Assert.False(Gui.Run(() => Gui.Field<Indikator>(form, "indikator_Light").Active));

                // The same number and data again send only the mode; mode 10 reads the low byte
                // alone, and mode 5 gives no result.
                Dial(form, 2, 5, 3, 0xA);
                // Counted again so that only the mode write is left to compare.
                int_Before = TxHistory(form).Length;
                Gui.Click(form, "btnStart");
                Assert.Equal(new[] { "#01R8M0A" }, TxHistory(form).Skip(int_Before).ToArray());
                // 0x253A & 0xFF = 0x3A, so the result is 58.
                Assert.Equal(((0x25 * 256 + 3 * 16 + 0xA) & 0xFF).ToString(), journal.dataTable_Main.Rows[1]["Result"]);
                Dial(form, 2, 5, 3, 5);
                Gui.Click(form, "btnStart");
                Assert.Equal("---", journal.dataTable_Main.Rows[2]["Result"]);

                // A mode write that got no answer and was given up is sent again by the next "Пуск".
                ValtevikDevice registerWindow = Gui.Field<ValtevikDevice>(form, "valtevikDevice_Work");
                // Through the register window a ReadWrite is made with 7 in byte_Address, and a
                // second one below with 1; between them the click dialed to mode C goes
                // unanswered.
                byte byte_Address = 7;
                Gui.Run(() => registerWindow.ReadWrite("M", 0, 0, ref byte_Address));
                Dial(form, 2, 5, 3, 0xC);
                // Posted because the click waits on two boxes: the first is answered Да, and the
                // second, asking whether to stop the current command, also Да.
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(form, "btnStart").PerformClick());
                Gui.Answer("Да", 30);
                Assert.Equal("Прекратить дальнейшее исполнение текущей команды?", Gui.Answer("Да")[1]);
                posted.Wait();
                byte_Address = 1;
                Gui.Run(() => registerWindow.ReadWrite("M", 7, 0, ref byte_Address));
                Gui.Click(form, "btnStart");
                // Row 3 shows mode C arrived on the later click: 0x25*256 + 48 + 12 = 9532.
                Assert.Equal((0x25 * 256 + 3 * 16 + 0xC).ToString(), journal.dataTable_Main.Rows[3]["Result"]);
                Program.Stop(form);
            }
        }

        [Fact]
        public void StartInID0100ShowsTheUnitsAnswer()
        {
            using (new Device("0100"))
            {
                Form_SonPRG2 form = Program.Start();
                // Units 2, data 3, mode 0 ask for a code from address 02; in firmware 0100 the
                // unit's reply is shown in panel_Response.
                Dial(form, 0, 2, 3, 0);
                Assert.Equal("Запрос кода громкости по адресу 02", Description(form));
                Gui.Click(form, "btnStart");
                Gui.Run(() =>
                {
                    Assert.True(Gui.Field<Panel>(form, "panel_Response").Visible);
                    Assert.Equal("5", Gui.Field<Label>(form, "label_Response").Text);
                });
                // A second command replaces the label's text with its own reply.
                Dial(form, 0, 0, 3, 1);
                Gui.Click(form, "btnStart");
                Assert.Equal("000E", Gui.Run(() => Gui.Field<Label>(form, "label_Response").Text));
                Program.Stop(form);
            }
        }

        [Fact]
        public void AnAnswerOfAnotherFormInID01B1GivesTheWarning()
        {
            using (var device = new Device("01B1"))
            {
                Form_SonPRG2 form = Program.Start();
                // Silenced so the click's command gets no reply from the unit.
                device.Signal("STOP");
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(form, "btnStart").PerformClick());
                // The unit is silent: what the port last received, a probe's answer, is of another form.
                Assert.Equal("Задумайся над этим...", Gui.Answer()[0]);
                posted.Wait();
                // After the warning no response panel is shown.
                Assert.False(Gui.Run(() => Gui.Field<Panel>(form, "panel_Response").Visible));
                device.Signal("CONT");
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheDescriptionFollowsTheDialedCommandAndCtrlGFlipsTheGeneratorCheck()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // Address 00 with mode 5 speaks to every emitter.
                Dial(form, 0, 0, 2, 5);
                Assert.Equal(" Всем излучателям  работать с тембром номер 2.", Description(form));
                Dial(form, 0, 0, 1, 6);
                Assert.Equal(" Использование нулевого адреса ЗАПРЕЩЕНО!", Description(form));
                // The refusal of address 00 by mode 6 is also painted brown.
                Assert.Equal(Color.Brown, Gui.Run(() => Gui.Field<Label>(form, "label_TextDescription").ForeColor));
                Dial(form, 3, 4, 0, 7);
                Assert.Equal("Излучателю 34 поменять свой номер на 30.", Description(form));
                // Mode 3 is reserved in this firmware.
                Dial(form, 3, 4, 0, 3);
                Assert.Equal("Этот набор параметров зарезервирован для новых команд.", Description(form));

                // Ctrl+G unchecks the generator item; while it is unchecked, mode 5 is reserved as
                // well.
                Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.G)));
                Assert.False(Gui.Run(() => form.menuItem_DeviceType_Generator.Checked));
                Dial(form, 3, 4, 2, 5);
                Assert.Equal("Этот набор параметров зарезервирован для новых команд.", Description(form));
                // A second Ctrl+G checks the item again and the description is recomputed at once,
                // without a new Dial.
                Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.G)));
                Assert.Equal("Излучателю 34 работать с тембром номер 2.", Description(form));
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheReBus3DescriptionsFollowTheirRules()
        {
            using (new Device("0100"))
            {
                // Only built, never shown: these descriptions come from the spin edits alone, with
                // no started port.
                Form_SonPRG2 form = Program.Build();
                Dial(form, 0, 0, 0, 1);
                // Mode 1: decims 0 polls all 255 addresses; with decims 1 the data digit counts, 0
                // being reserved and 3 polling the 16 addresses whose high nibble is 1.
                Assert.Equal("Опрос флагов тревоги всех 255 адресов", Description(form));
                Dial(form, 1, 0, 0, 1);
                Assert.Equal("Этот набор параметров зарезервирован для новых команд.", Description(form));
                Dial(form, 1, 0, 3, 1);
                Assert.Equal("Опрос флагов присутствия 16 адресов со старшим нибблом адреса 1", Description(form));
                Dial(form, 0, 0, 4, 0xC);
                Assert.Equal(" Использование адреса 00 ЗАПРЕЩЕНО!", Description(form));
                Dial(form, 0, 1, 0, 0xC);
                Assert.Equal(" Использование адреса 00 ЗАПРЕЩЕНО!", Description(form));
                Dial(form, 0, 1, 2, 0xD);
                Assert.Equal("Устройству по адресу 01 поменять свой номер на 21.", Description(form));
                // Data F with mode E at address 00 restarts every device.
                Dial(form, 0, 0, 0xF, 0xE);
                Assert.Equal("Перезагрузка всех устройств системы.", Description(form));
                Program.Stop(form);
            }
        }

        [Fact]
        public void EachSpinEditWrapsAndTheDescriptionFollows()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                Dial(form, 0, 1, 0, 0);
                // DownButton from 0 wraps to 15, shown as the hex digit F.
                Gui.Run(() => form.spinEdit_Data.numUpDown.DownButton());
                Assert.Equal(15m, Gui.Run(() => form.spinEdit_Data.Value));
                Assert.Equal("Излучателю 01 работать с кодом громкости F.", Description(form));
                // UpButton from 15 wraps back to 0.
                Gui.Run(() => form.spinEdit_Data.numUpDown.UpButton());
                Assert.Equal(0m, Gui.Run(() => form.spinEdit_Data.Value));
                Assert.Equal("Излучателю 01 работать с минимальной громкостью.", Description(form));
                // Decims wraps the same way, from 0 to F, giving address F1.
                Gui.Run(() => form.spinEdit_NumberDecims.numUpDown.DownButton());
                Assert.Equal("Излучателю F1 работать с минимальной громкостью.", Description(form));
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheWindowsPlaceIsWrittenWhenItIsDisposedAndTakenAtTheNextStart()
        {
            // Removed first so the file read below is the one this test's Stop writes; the name is
            // relative to the current directory.
            File.Delete("SonPRG2M.params.txt");
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                Gui.Run(() => form.Location = new Point(123, 45));
                // Stop disposes the form, which writes its location as these four lines.
                Program.Stop(form);
                Assert.Equal(new[] { "<Location>", "X=123", "Y=45", "</Location>" }, File.ReadAllLines("SonPRG2M.params.txt"));
                // The next Start takes its place from that file.
                form = Program.Start();
                Assert.Equal(new Point(123, 45), Gui.Run(() => form.Location));
                Program.Stop(form);
            }
            // Deleted again so later starts do not open at 123,45.
            File.Delete("SonPRG2M.params.txt");
        }

        [Fact]
        public void CtrlRWritesTheHundredDecimalValuesToRegister9AndTheLampGoesOut()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                int int_Before = TxHistory(form).Length;
                Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.R)));
                // 100 lines #01R9M00 to #01R9M99, tens digit i outer and units digit j inner, in
                // sending order.
                string[] expected = Enumerable.Range(0, 10).SelectMany(i => Enumerable.Range(0, 10).Select(j => "#01R9M" + i + j)).ToArray();
                Assert.Equal(expected, TxHistory(form).Skip(int_Before).ToArray());
                Assert.False(Gui.Run(() => Gui.Field<Indikator>(form, "indikator_Light").Active));
                byte byte_Value = 0;
                // Reading register 9 back gives the last value written, 99, as the byte 0x99: the
                // two decimal digits travel as hex nibbles.
                Gui.Run(() => Gui.Field<ValtevikDevice>(form, "valtevikDevice_Work").ReadWrite("L", 1, 9, ref byte_Value));
                Assert.Equal((byte)0x99, byte_Value);
                Program.Stop(form);
            }
        }

        [Fact]
        public void AfterAStartTheShortcutsOfTheContextMenuStillWork()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // A Пуск must leave the form's context menu set, since Ctrl+J is one of its
                // shortcuts.
                Gui.Click(form, "btnStart");
                Assert.Same(Gui.Field<ContextMenu>(form, "contextMenu_ValtevikDesign"), Gui.Run(() => form.ContextMenu));
                Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.J)));
                form_Journal journal = Gui.Field<form_Journal>(form, "form_Journal_New");
                Gui.Run(() =>
                {
                    Assert.True(journal.Visible);
                    // The journal opens 10 pixels below the form's bottom edge.
                    Assert.Equal(form.Top + form.Height + 10, journal.Top);
                });
                Program.Stop(form);
            }
        }

        [Fact]
        public void ShiftEscOpensThePortWindowAsADialogAndHidingOrClosingItGivesTheWindowBack()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // One round closes the dialog by toolbar Hide, the other by Close; after each, F1
                // must still reach the form.
                foreach (bool bool_Hide in new[] { true, false })
                {
                    // Real key presses: the form reads Shift from the keyboard's state, and a
                    // window left disabled by the dialog takes no key.
                    Gui.Key(form, "shift+Escape");
                    ComPortFormMain portWindow = Gui.WaitForm<ComPortFormMain>();
                    // Shift+Esc shows the port window modally.
                    Assert.True(Gui.Run(() => portWindow.Modal));
                    if (bool_Hide)
                        PortWindowTests.Press(portWindow, 4);
                    else
                        Gui.Run(() => portWindow.Close());
                    Gui.Until(() => !portWindow.Visible);
                    Gui.Key(form, "F1");
                    AboutBoxPwrSrc about = Gui.WaitForm<AboutBoxPwrSrc>();
                    // The about box has a single button, and clicking it closes the box before the
                    // next round.
                    Gui.Run(() => Gui.Controls<Button>(about).Single().PerformClick());
                    Gui.Until(() => !about.Visible);
                }
                // Shown by Ctrl+M and hidden, the window comes back by Shift+Esc and takes input.
                ComPortFormMain window = PortWindowTests.Show(form);
                PortWindowTests.Press(window, 4);
                Gui.Until(() => !window.Visible);
                // Shift+Esc brings back the same hidden window rather than a new one.
                Gui.Key(form, "shift+Escape");
                Gui.Until(() => window.Visible);
                PortWindowTests.Send(window, "$01SN");
                // The reply arrives, so the window brought back still sends through its port.
                Gui.Until(() => PortWindowTests.Items(window, "checkedListBox_RxHistory").Contains("!01SN0091<cr>"));
                Program.Stop(form);
            }
        }

        [Fact]
        public void F1OpensTheAboutBoxWithTheWindowsTitleAndOkClosesIt()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // Posted because the shortcut returns only once the about box is closed by the
                // click below.
                Gui.Posted posted = Gui.Post(() => Gui.Shortcut(form, Keys.F1));
                AboutBoxPwrSrc about = Gui.WaitForm<AboutBoxPwrSrc>();
                Gui.Run(() =>
                {
                    // Both the product name and the caption are built from the main window's
                    // title.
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
