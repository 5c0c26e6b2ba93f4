/*
 * Integration tests for the serial-port layer and for choosing a device when the main form starts,
 * each driving a Device process on a /dev/ttyUSB link. The program is touched only through Gui.Run
 * or Gui.Post, so its controls live on the shared UI thread. The port tests open a CommPort on the
 * device's link, send a probe, and check the received line, the busy flags, and that no message
 * box appears. The start-up tests first clear CommPort's three static lookup tables, which persist
 * from one test to the next. They then build the main form and check its regime, title and device
 * description, or answer the device dialog from the test thread while construction waits on it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SonPRG2M;
using Xunit;

namespace SonPRG2M.Tests
{
    public class CommPortTests
    {
        /// <summary>
        /// The port is created and toggled on the UI thread. PortOnOff on a fresh port is expected
        /// to open it, and the assert stops the test at once if it does not.
        /// </summary>
        private static CommPort OpenPort(Device device)
        {
            return Gui.Run(() =>
            {
                CommPort port = new CommPort();
                port.PortName = device.Link;
                port.PortOnOff();
                Assert.True(port.IsOpen);
                return port;
            });
        }

        [Fact]
        public void TheProbeOfTheUnitIsAnsweredWithItsLine()
        {
            using (var device = new Device("0091"))
            {
                CommPort port = OpenPort(device);
                Gui.Run(() =>
                {
                    // TransmitTX must accept the probe on the open port. Waiting(4000) has to let
                    // the reply arrive before PortOnOff closes the port in the same UI call.
                    Assert.True(port.TransmitTX("$01SN", 1000));
                    port.Waiting(4000);
                    port.PortOnOff();
                });
                // The reply keeps its carriage return, since it is the whole line the device sent.
                // The busy flag must be clear again once the exchange has ended.
                Assert.Equal("!01SN0091\r", port.str_Received);
                Assert.False(port.bool_IsBusy);
            }
        }

        [Fact]
        public void ASilentFarEndEndsTheWaitByTheTimeOutWithoutABox()
        {
            using (var device = new Device("0091"))
            {
                CommPort port = OpenPort(device);
                DateTime start = DateTime.Now;
                Gui.Run(() =>
                {
                    // The bridge at address 01 does not answer a probe for address 05.
                    port.TransmitTX("$05SN", 300);
                    // With no reply, the 300 given to TransmitTX, not the 4000 given to Waiting,
                    // is expected to end the exchange, which is why the elapsed time is held under
                    // 3000 ms.
                    port.Waiting(4000);
                });
                Assert.True((DateTime.Now - start).TotalMilliseconds < 3000);
                Assert.False(port.bool_IsBusy);
                Assert.False(port.bool_ReplyIsNeeded);
                // A timed-out exchange leaves the busy and reply flags clear and nothing received,
                // and it shows no ValtevikMsgBox.
                Assert.Equal("", port.str_Received);
                Assert.False(Gui.BoxOpen());
                // The port is closed on the UI thread before Dispose ends the device process.
                Gui.Run(() => port.PortOnOff());
            }
        }

        [Fact]
        public void AWriteOnAClosedPortFailsAtOnceForTheCaller()
        {
            Rs232 port = new Rs232();
            // Rs232 reads BaseStream before queuing any work, so an unopened port throws
            // InvalidOperationException to the caller. A failure on the worker thread would be
            // swallowed instead.
            Assert.Throws<InvalidOperationException>(() => port.AsyncWriteLine("$01SN"));
            CommPort commPort = new CommPort();
            // CommPort is expected to report the same case as a false return from TransmitTX
            // rather than an exception.
            Assert.False(commPort.TransmitTX("$01SN", 1000));
        }

        /// <summary>
        /// One row per model code, each with the regime that model must select.
        /// </summary>
        [Theory]
        [InlineData("0091", WorkRegime.ID0091)]
        [InlineData("0100", WorkRegime.ID0100)]
        [InlineData("01B1", WorkRegime.ID01B1)]
        public void OneUnitIsTakenWithoutADialogAndSetsTheRegime(string str_Model, WorkRegime regime)
        {
            using (var device = new Device(str_Model))
            {
                // Build hides leftover visible forms and clears the static tables, so discovery
                // starts empty. With a single device answering, the constructor must take it
                // without showing ValtevikDevices.
                Form_SonPRG2 form = Program.Build();
                Assert.Equal(regime, form.CurrWorkRegime);
                // Response_Description is keyed by the whole reply line, e.g. "!01SN0091\r" for
                // model 0091. Its value is the window title, and str_DeviceDescription adds the
                // link in brackets.
                Assert.Equal(CommPort.Response_Description["!01SN" + str_Model + "\r"], Gui.Run(() => form.Text));
                Assert.Equal(CommPort.Response_Description["!01SN" + str_Model + "\r"] + "[" + device.Link + "]", CommPort.str_DeviceDescription);
                Assert.False(Gui.Run(() => Application.OpenForms.OfType<ValtevikDevices>().Any()));
                Program.Stop(form);
            }
        }

        [Fact]
        public void TwoUnitsAreListedAndTheChosenOneIsUsed()
        {
            // Two devices answer on ttyUSB0 and ttyUSB1, so discovery finds more than one and must
            // ask which to use.
            using (var bridge = new Device("0091", 0))
            using (var unit = new Device("0100", 1))
            {
                // The tables are cleared by hand because Program.Build would run the constructor
                // through Gui.Run, which waits for it, while the constructor waits on the modal
                // dialog.
                CommPort.Description_PortIndex.Clear();
                CommPort.PortIndex_Response.Clear();
                CommPort.Response_Description.Clear();
                Form_SonPRG2 form = null;
                // Posted rather than run, because the constructor stays in the modal dialog until
                // OK is pressed. WaitForm polls from this thread until the dialog is visible.
                Gui.Posted posted = Gui.Post(() => form = new Form_SonPRG2());
                ValtevikDevices dialog = Gui.WaitForm<ValtevikDevices>();
                string[] items = Gui.Run(() => dialog.comboBox_ValtevikDevices.Items.Cast<object>().Select(o => o.ToString()).ToArray());
                string str_Bridge = CommPort.Response_Description["!01SN0091\r"] + "[" + bridge.Link + "]";
                string str_Unit = CommPort.Response_Description["!01SN0100\r"] + "[" + unit.Link + "]";
                // Items are compared sorted, since this test does not fix the order in which links
                // are probed.
                Assert.Equal(new[] { str_Bridge, str_Unit }.OrderBy(s => s).ToArray(), items.OrderBy(s => s).ToArray());
                Gui.Run(() =>
                {
                    dialog.comboBox_ValtevikDevices.SelectedItem = str_Unit;
                    dialog.button_OK.PerformClick();
                });
                // Once OK closes the dialog, the constructor returns and form is set. Wait
                // rethrows anything the constructor threw.
                posted.Wait();
                Assert.Equal(WorkRegime.ID0100, form.CurrWorkRegime);
                // The form's port must use the chosen link, ttyUSB1, not the first device found.
                Assert.Equal(unit.Link, Gui.Field<CommPort>(form, "commPort_This").PortName);
                Program.Stop(form);
            }
        }

        [Fact]
        public void NoUnitIsSaidInTheDialogAndMainClosesTheForm()
        {
            CommPort.Description_PortIndex.Clear();
            CommPort.PortIndex_Response.Clear();
            CommPort.Response_Description.Clear();
            // Main is private and static, so it is reached by reflection. It is posted because it
            // blocks in the modal dialog.
            MethodInfo main = typeof(Form_SonPRG2).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Gui.Posted posted = Gui.Post(() => main.Invoke(null, null));
            ValtevikDevices dialog = Gui.WaitForm<ValtevikDevices>();
            Gui.Run(() =>
            {
                // With no device answering, the dialog serves as a notice: its label starts with
                // the no-device text, the list is hidden, and OK carries an image.
                Assert.StartsWith("Не обнаружено подходящих устройств", dialog.label_ManyDevice.Text);
                Assert.False(dialog.comboBox_ValtevikDevices.Visible);
                Assert.NotNull(dialog.button_OK.Image);
                dialog.button_OK.PerformClick();
            });
            posted.Wait();
            // After OK, Main must leave the device description empty, with no visible main form
            // and no message box.
            Assert.Equal("", CommPort.str_DeviceDescription);
            Assert.False(Gui.Run(() => Application.OpenForms.OfType<Form_SonPRG2>().Any(f => f.Visible)));
            Assert.False(Gui.BoxOpen());
        }
    }
}
