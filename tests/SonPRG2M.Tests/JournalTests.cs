/*
 * UI tests of the journal window that the main form toggles with Ctrl+J, each run against a Device
 * of model 0091 on the first link. A test starts the main form and shows the journal. It fills the
 * journal by dialing values into the main window and clicking btnStart once per command, each
 * click appending one row. The journal's private controls are then read and driven by name through
 * Gui.Field and Gui.Click. The helpers here read or set the boolean Select column, which the
 * selection, delete, save and execute buttons act on. Clicks that open file dialogs or run for a
 * while are posted, so the test thread can answer the dialog or press Cancel meanwhile.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CR;
using SonPRG2M;
using Xunit;

namespace SonPRG2M.Tests
{
    public class JournalTests
    {
        /// <summary>The program started on the bridge, with its journal shown and filled by "Пуск".</summary>
        private static form_Journal Journal(Form_SonPRG2 form, params int[][] commands)
        {
            // Ctrl+J goes through the form's command-key handling and must be handled. Because it
            // toggles, the journal has to be hidden before this call for it to end up shown.
            Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.J)));
            foreach (int[] command in commands)
            {
                // Each command gives four values: the first two make the number, then come data
                // and mode. For example, {2, 5, 3, 0xB} later reads back as number 25, data 3 and
                // mode B.
                MainWindowTests.Dial(form, command[0], command[1], command[2], command[3]);
                Gui.Click(form, "btnStart");
            }
            return Gui.Field<form_Journal>(form, "form_Journal_New");
        }

        private static bool[] Selected(form_Journal journal)
        {
            // Reads Select in table order, which stays the order rows were added even after the
            // grid is sorted.
            return Gui.Run(() => journal.dataTable_Main.Rows.Cast<DataRow>().Select(r => (bool)r["Select"]).ToArray());
        }

        private static void Select(form_Journal journal, params int[] rows)
        {
            // Sets Select straight in the table on the UI thread, so no grid cell edit is
            // involved; the indexes are table positions.
            Gui.Run(() =>
            {
                foreach (int i in rows)
                    journal.dataTable_Main.Rows[i]["Select"] = true;
            });
        }

        [Fact]
        public void CtrlJShowsTheJournalBelowTheWindowAndHidesItAndClosingOnlyHidesIt()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                form_Journal journal = Journal(form);
                Gui.Run(() =>
                {
                    Assert.True(journal.Visible);
                    // The journal opens at the main window's left edge and 10 pixels below its
                    // bottom; a form at Top 100 with Height 300 puts it at Top 410.
                    Assert.Equal(form.Left, journal.Left);
                    Assert.Equal(form.Top + form.Height + 10, journal.Top);
                    Assert.True(Gui.Shortcut(form, Keys.Control | Keys.J));
                    Assert.False(journal.Visible);
                    Assert.True(Gui.Shortcut(form, Keys.Control | Keys.J));
                    // Closing must only hide the journal; it stays undisposed so Ctrl+J can show
                    // it again with its rows.
                    journal.Close();
                    Assert.False(journal.Visible);
                    Assert.False(journal.IsDisposed);
                });
                Program.Stop(form);
            }
        }

        [Fact]
        public void MovingToARowShowsItsCommandAndItsResultInEachView()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // Two rows: number 25 with data 3 and mode B, then number 01 with mode 0.
                form_Journal journal = Journal(form, new[] { 2, 5, 3, 0xB }, new[] { 0, 1, 0, 0 });
                Gui.Run(() =>
                {
                    // A row of mode 0 has no result to show; its description follows the row, not the
                    // main window's spins.
                    MainWindowTests.Dial(form, 0, 1, 5, 0);
                    // Setting CurrentRowIndex moves the detail labels to that row. For the mode-0
                    // row, the hex check box and hex result are hidden.
                    Gui.Field<DataGrid>(journal, "dataGrid_Journal").CurrentRowIndex = 1;
                    Assert.Equal("01", Gui.Field<Label>(journal, "label_Number").Text);
                    Assert.False(Gui.Field<CheckBox>(journal, "checkBox_Hex").Visible);
                    Assert.False(Gui.Field<Label>(journal, "label_HexResult").Visible);
                    Assert.Equal("Излучателю 01 работать с минимальной громкостью.", journal.dataTable_Main.Rows[1]["Description"]);

                    // The row of mode B is expected to hold the result 0x253B, which is 9531 in
                    // decimal (2·4096 + 5·256 + 3·16 + 11).
                    Gui.Field<DataGrid>(journal, "dataGrid_Journal").CurrentRowIndex = 0;
                    Assert.Equal("25", Gui.Field<Label>(journal, "label_Number").Text);
                    Assert.Equal("3", Gui.Field<Label>(journal, "label_Data").Text);
                    Assert.Equal("B", Gui.Field<Label>(journal, "label_Mode").Text);
                    Assert.Equal(journal.dataTable_Main.Rows[0]["Time"], Gui.Field<Label>(journal, "label_DateTime").Text);
                    // 0x253B: lamps from bit 15 (indikator_16) to bit 0 (ind_10).
                    string str_Lamps = string.Concat(new[] { "indikator_16", "indikator_15", "indikator_14", "indikator_13", "indikator_12", "indikator_11" }
                        .Concat(Enumerable.Range(1, 10).Select(i => "ind_" + i))
                        .Select(name => Gui.Field<Indikator>(journal, name).Active ? "1" : "0"));
                    // The lamps run from bit 15 down to bit 0, so they must spell
                    // 0010010100111011, the 16-digit binary form of 0x253B.
                    Assert.Equal(Convert.ToString(0x253B, 2).PadLeft(16, '0'), str_Lamps);
                    Assert.Equal("9531", Gui.Field<Label>(journal, "label_DecimResult").Text);
                    Assert.Equal("253B", Gui.Field<Label>(journal, "label_HexResult").Text);
                    // Volts are the result times 5/256, rounded to two places: 9531 / 256 * 5 =
                    // 186.152… gives 186.15, formatted with the current culture.
                    Assert.Equal(Math.Round(9531f / 256 * 5, 2).ToString(), Gui.Field<Label>(journal, "label_Volts").Text);
                    // Each check box must toggle its own view's visibility. It is checked again
                    // afterwards, so the next view is tested from the shown state.
                    foreach (string[] view in new[] { new[] { "checkBox_Hex", "label_HexResult" }, new[] { "checkBox_Decimal", "label_DecimResult" },
                        new[] { "checkBox_Binary", "panel_Binary" }, new[] { "checkBox_Volts", "label_Volts" } })
                    {
                        Assert.True(Gui.Field<Control>(journal, view[1]).Visible);
                        Gui.Field<CheckBox>(journal, view[0]).Checked = false;
                        Assert.False(Gui.Field<Control>(journal, view[1]).Visible);
                        Gui.Field<CheckBox>(journal, view[0]).Checked = true;
                    }
                });

                // A click on the header of "Номер" sorts the rows; the first row of the grid is then 01.
                Gui.Run(() =>
                {
                    DataGrid grid = Gui.Field<DataGrid>(journal, "dataGrid_Journal");
                    // The point is 5 pixels above row 0's cell in column 2, the column the test
                    // clicks to sort. HitTest confirms it lands on the header, not a cell.
                    Rectangle cell = grid.GetCellBounds(0, 2);
                    Point header = new Point(cell.X + cell.Width / 2, cell.Y - 5);
                    Assert.Equal(DataGrid.HitTestType.ColumnHeader, grid.HitTest(header).Type);
                    // OnMouseDown and OnMouseUp are protected, so both are invoked by reflection
                    // at the same point, as a click delivers them.
                    Gui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, header.X, header.Y, 0));
                    Gui.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, header.X, header.Y, 0));
                    // Moving away and back refreshes the detail labels for the row now shown
                    // first. After sorting that row is 01, while table row 0 is still 25.
                    grid.CurrentRowIndex = 1;
                    grid.CurrentRowIndex = 0;
                    Assert.Equal("01", Gui.Field<Label>(journal, "label_Number").Text);
                });
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheSelectionButtonsActOnTheSelectColumn()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                // An empty journal has no current row to show.
                Gui.Click(Journal(form), "button_SelectAll");
                // Hides the journal that the first Journal call showed, so the next call's Ctrl+J
                // shows it again.
                Assert.True(Gui.Run(() => Gui.Shortcut(form, Keys.Control | Keys.J)));
                // Three mode-0 rows numbered 1, 2 and 3.
                form_Journal journal = Journal(form, new[] { 0, 1, 0, 0 }, new[] { 0, 2, 0, 0 }, new[] { 0, 3, 0, 0 });
                DataGrid grid = Gui.Field<DataGrid>(journal, "dataGrid_Journal");
                int int_Repaints = 0;
                // Counts only invalidations covering the whole client area; a repaint of a single
                // cell is ignored.
                Gui.Run(() => grid.Invalidated += (sender, e) => { if (e.InvalidRect.Contains(grid.ClientRectangle)) int_Repaints++; });
                // Each button has the whole grid repainted, and the check box of the current row,
                // which the grid is editing, shows the new value too: moving to another row must
                // not write the old one back.
                Action<string, bool[]> press = (str_Button, expected) =>
                {
                    int int_Before = Gui.Run(() => int_Repaints);
                    Gui.Click(journal, str_Button);
                    Assert.True(Gui.Run(() => int_Repaints) > int_Before);
                    // Moves to the next row, wrapping from 2 to 0, which ends the grid's edit
                    // before the flags are read.
                    Gui.Run(() => grid.CurrentRowIndex = (grid.CurrentRowIndex + 1) % 3);
                    Assert.Equal(expected, Selected(journal));
                };
                press("button_SelectAll", new[] { true, true, true });
                press("button_UnSelectAll", new[] { false, false, false });
                // With only row 2 selected, inverting must select rows 0 and 1 and clear row 2.
                Select(journal, 2);
                press("button_InvertSelection", new[] { true, true, false });
                // The current row stands below the deleted rows. A row then added by "Пуск" moves
                // the current row; neither may bring back a deleted row's check.
                Gui.Click(journal, "button_Delete");
                // Delete removes selected rows 0 and 1, leaving number 3, which is stored as a
                // byte.
                Assert.Equal(new object[] { (byte)3 }, Gui.Run(() => journal.dataTable_Main.Rows.Cast<DataRow>().Select(r => r["Number"]).ToArray()));
                MainWindowTests.Dial(form, 0, 4, 0, 0);
                Gui.Click(form, "btnStart");
                // The row appended by btnStart comes unselected, and the surviving row keeps its
                // cleared flag.
                Assert.Equal(new[] { false, false }, Selected(journal));
                press("button_SelectAll", new[] { true, true });
                Program.Stop(form);
            }
        }

        [Fact]
        public void TheSelectedRowsSavedToAFileAreAddedBackFromIt()
        {
            // A unique temporary name keeps runs from sharing a file; the file is deleted after
            // the device process has ended.
            string str_File = Path.Combine(Path.GetTempPath(), "journal" + Guid.NewGuid().ToString("N") + ".xml");
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                form_Journal journal = Journal(form, new[] { 0, 1, 0, 0 }, new[] { 2, 5, 3, 0xB }, new[] { 0, 3, 2, 5 });
                // The second and third rows are selected, so only those two are written to the
                // file.
                Select(journal, 1, 2);
                // Save opens a modal file dialog, so the click is posted while this thread types
                // the name into the dialog. Wait returns once the click handler has ended.
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(journal, "button_Save").PerformClick());
                Gui.FileDialog(Gui.Field<SaveFileDialog>(journal, "saveFileDialog_Journal"), str_File);
                posted.Wait();
                Assert.True(File.Exists(str_File));

                posted = Gui.Post(() => Gui.Field<Button>(journal, "button_Load").PerformClick());
                Gui.FileDialog(Gui.Field<OpenFileDialog>(journal, "openFileDialog_Journal"), str_File);
                posted.Wait();
                Gui.Run(() =>
                {
                    DataRowCollection rows = journal.dataTable_Main.Rows;
                    // Loading appends the two saved rows after the existing three, so rows 3 and 4
                    // must equal rows 1 and 2 column by column.
                    Assert.Equal(5, rows.Count);
                    for (int i = 0; i < 2; i++)
                        Assert.Equal(rows[1 + i].ItemArray, rows[3 + i].ItemArray);
                });
                Program.Stop(form);
            }
            File.Delete(str_File);
        }

        [Fact]
        public void ExecuteSelectedRunsTheRowsInOrderWithTheirPauses()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                form_Journal journal = Journal(form, new[] { 0, 1, 0, 0 }, new[] { 0, 2, 4, 5 }, new[] { 0, 3, 0, 0 });
                // Rows 0 and 2 are selected. Pause is in seconds, so 0.5 on row 0 must make the
                // run last at least 500 ms.
                Select(journal, 0, 2);
                Gui.Run(() => journal.dataTable_Main.Rows[0]["Pause"] = 0.5f);
                DateTime start = DateTime.Now;
                // Gui.Click waits for the handler, so the measured time covers the whole run.
                Gui.Click(journal, "button_ExecuteSelection");
                Assert.True((DateTime.Now - start).TotalMilliseconds >= 500);
                byte byte_Number = 0;
                // The device is read back through the main form's ValtevikDevice. It is expected
                // to give 3, the last selected row, which shows the rows ran in table order.
                Gui.Run(() => Gui.Field<ValtevikDevice>(form, "valtevikDevice_Work").ReadWrite("L", 1, 9, ref byte_Number));
                Assert.Equal((byte)3, byte_Number);
                // Each executed row is appended again, so the table grows from 1, 2, 3 to 1, 2, 3,
                // 1, 3.
                Assert.Equal(new object[] { (byte)1, (byte)2, (byte)3, (byte)1, (byte)3 },
                    Gui.Run(() => journal.dataTable_Main.Rows.Cast<DataRow>().Select(r => r["Number"]).ToArray()));
                Program.Stop(form);
            }
        }

        [Fact]
        public void CancelAndCtrlQStopTheRunAfterTheCurrentRow()
        {
            using (new Device("0091"))
            {
                Form_SonPRG2 form = Program.Start();
                form_Journal journal = Journal(form, new[] { 0, 1, 0, 0 }, new[] { 0, 2, 0, 0 }, new[] { 0, 3, 0, 0 });
                Gui.Click(journal, "button_SelectAll");
                // The 2 s pause after the first row leaves time to press Cancel or Ctrl+Q before
                // the second row starts.
                Gui.Run(() => journal.dataTable_Main.Rows[0]["Pause"] = 2f);

                // "Отменить", pressed while the first row's command runs.
                Gui.Posted posted = Gui.Post(() => Gui.Field<Button>(journal, "button_ExecuteSelection").PerformClick());
                // Posted behind the execution click, so the UI thread handles it only when the
                // running execution pumps messages.
                Gui.Post(() => Gui.Field<Button>(journal, "button_Cancel").PerformClick());
                posted.Wait();
                // Only the first row ran and was appended, three rows plus one; the other two
                // selected rows did not run.
                Assert.Equal(4, Gui.Run(() => journal.dataTable_Main.Rows.Count));

                // Ctrl+Q in the main window, pressed during the first row's pause: no other row runs.
                posted = Gui.Post(() => Gui.Field<Button>(journal, "button_ExecuteSelection").PerformClick());
                // One second in, Ctrl+Q falls inside the first row's 2 s pause.
                System.Threading.Thread.Sleep(1000);
                Gui.Post(() => Gui.Shortcut(form, Keys.Control | Keys.Q));
                posted.Wait();
                // Again only one row is appended, four to five, and Ctrl+Q leaves bool_IsCancel
                // set on the main form.
                Assert.Equal(5, Gui.Run(() => journal.dataTable_Main.Rows.Count));
                Assert.True(form.bool_IsCancel);
                Program.Stop(form);
            }
        }
    }
}
