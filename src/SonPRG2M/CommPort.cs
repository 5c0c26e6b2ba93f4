/*
 * Builds a request and reply exchange on top of the Rs232 base class, driven by its transmit,
 * receive and read-timeout events. TransmitTX starts a write. After the write, a read follows only
 * if an answer was requested, and a received line or a timeout ends the exchange. Waiting pumps
 * the UI until that happens or a time limit passes. SelectionCommPort probes every port, matches
 * replies against known device lines, lets the user choose, and leaves the port closed with only
 * its name set. Pin changes produce messages and can close the port or end the process.
 */
namespace SonPRG2M
{
    using Valtevik.Forms;
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Serial port wrapper. Requests and replies are coordinated through bool_IsBusy and
    /// bool_ReplyIsNeeded, which the event handlers below clear.
    /// </summary>
    public class CommPort : Rs232
    {
        /// <summary>
        /// Set by SelectionCommPort to the chosen device text with the port name in brackets, or to
        /// empty when no device was found.
        /// </summary>
        public static string str_DeviceDescription;
        public bool bool_IsBusy;
        public bool bool_ReplyIsNeeded;
        /// <summary>
        /// Static tables filled by SelectionCommPort: display text to port index, port index to raw
        /// reply, and reply line to device text. They are filled with Add, so SelectionCommPort can
        /// run only once per process; a second call throws on keys that are already present.
        /// </summary>
        public static Dictionary<string, int> Description_PortIndex = new Dictionary<string, int>();
        public static Dictionary<int, string> PortIndex_Response = new Dictionary<int, string>();
        public static Dictionary<string, string> Response_Description = new Dictionary<string, string>();
        /// <summary>
        /// Holds the last line delivered by the receive event. SelectionCommPort clears it before
        /// each probe, so empty afterwards means no answer came.
        /// </summary>
        public string str_Received = "";
        private string str_MessText = "";
        private string str_MessTitle = "";

        /// <summary>
        /// The handlers are attached once here. Their changes to the two flags are what end a
        /// Waiting loop.
        /// </summary>
        public CommPort()
        {
            event_DataTransmitted += new delegate_DataTransmitted(CommPort_event_DataTransmitted);
            event_DataReceived += new delegate_DataReceived(CommPort_event_DataReceived);
            event_ReadingTimeOut += new delegate_ReadingTimeOut(CommPort_event_ReadingTimeOut);
            PinChanged += new SerialPinChangedEventHandler(CommPort_PinChanged);
        }

        private void CommPort_event_DataReceived(Rs232 Source, string str_ReadingLine)
        {
            // Keeps the reply, discards anything buffered after it, and clears both flags so that
            // Waiting returns.
            str_Received = str_ReadingLine;
            DiscardInBuffer();
            bool_ReplyIsNeeded = false;
            bool_IsBusy = false;
        }

        /// <summary>
        /// Runs after each write. If TransmitTX asked for an answer, a line read starts and the
        /// port stays busy until a line arrives or the read times out; otherwise the exchange ends
        /// here.
        /// </summary>
        private void CommPort_event_DataTransmitted(Rs232 Source, string str_Message)
        {
            if (bool_ReplyIsNeeded)
            {
                AsyncReadLine();
            }
            else
            {
                bool_IsBusy = false;
            }
        }

        private void CommPort_event_ReadingTimeOut(Rs232 Source, string str_Message)
        {
            // The error box appears only when the base class's bool_MessageIsNeeded is set. Both
            // flags are cleared either way, so a caller blocked in Waiting continues.
            if (bool_MessageIsNeeded)
            {
                ValtevikMsgBoxCall.ShowError("Истекло время ожидания ответа от COM-порта.", "Аварийная ситуация!!!");
            }
            bool_IsBusy = false;
            bool_ReplyIsNeeded = false;
        }

        private void CommPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            str_MessTitle = "Существенное изменение состояния COM-порта";
            // A break closes the port and ends the whole process with exit code 1.
            if (e.EventType == SerialPinChange.Break)
            {
                str_MessText = "Обнаружено изменение режима питания блока управления, соединённого с COM-портом.\n\nПрограмма должна быть закрыта.";
                ValtevikMsgBoxCall.ShowError(str_MessText, str_MessTitle);
                Close();
                Environment.Exit(1);
            }
            else if (IsOpen)
            {
                // With the port open, CTS high is reported as a restored link, and CTS low is
                // reported as a lost link and closes the port.
                if (CtsHolding)
                {
                    str_MessText = "Произошло восстановление соединения управляемого блока с COM-портом.\n";
                    ValtevikMsgBoxCall.ShowMessage(str_MessText, str_MessTitle);
                }
                else
                {
                    str_MessText = "Произошло отсоединение управляемого блока от COM-порта.\nВо избежание неизбежных проблем программа должна быть закрыта.\n\nВосстановите нормальное соединение и запустите программу снова!!!";
                    ValtevikMsgBoxCall.ShowError(str_MessText, str_MessTitle);
                    Close();
                }
            }
            else
            {
                str_MessText = "Порт " + PortName + " закрыт.";
                ValtevikMsgBoxCall.ShowError(str_MessText, str_MessTitle);
            }
        }

        /// <summary>
        /// Toggles the port. An open port is closed; a closed port is opened at 2400 baud, 8 data
        /// bits, no parity and 300 ms timeouts, with both buffers emptied. If opening fails, the
        /// exception text is appended to the prepared message and the port is closed, but nothing
        /// is shown here, so callers check IsOpen.
        /// </summary>
        public void PortOnOff()
        {
            if (IsOpen)
            {
                Close();
            }
            else
            {
                str_MessText = "Порт с выбранным номером и параметрами\nна данной машине:\n- или не поддерживает заданные Вами параметры,\n- или уже используется (открыт другим приложением).\n\nВнутреннее сообщение:\n";
                str_MessTitle = "Выбранный порт недоступен";
                try
                {
                    // Replies are lines ending in "\r".
                    BaudRate = 2400;
                    DataBits = 8;
                    Parity = Parity.None;
                    ReadTimeout = 300;
                    WriteTimeout = 300;
                    NewLine = "\r";
                    Open();
                    DiscardInBuffer();
                    DiscardOutBuffer();
                }
                catch (Exception exception)
                {
                    str_MessText = str_MessText + exception.Message;
                    Close();
                }
            }
        }

        /// <summary>
        /// Opens each port in turn, sends "$01SN" with a 1000 ms answer time, waits up to 4000 ms,
        /// records the reply under that port's index, and closes the port again. Message boxes stay
        /// off throughout the probing.
        /// </summary>
        public void SelectionCommPort()
        {
            string[] portNames = SerialPort.GetPortNames();
            int length = portNames.Length;
            List<string> list_ResponsePort = new List<string>(length);
            Response_Description.Add("!01SN01B1\r", "Соната-ИП3  (арт. 30300)");
            Response_Description.Add("!01SN0100\r", "Соната-ПРГ2 (арт. 40103)");
            Response_Description.Add("!01SN0091\r", "Соната-ПРГ2 (арт. 40100)");
            bool_MessageIsNeeded = false;
            int index = 0;
            while (index < length)
            {
                string str_PortName = portNames[index];
                PortName = str_PortName;
                this.PortOnOff();
                if (IsOpen)
                {
                    str_Received = "";
                    bool_MessageIsNeeded = false;
                    TransmitTX("$01SN", 1000);
                    Waiting(4000);
                    list_ResponsePort.Add(str_Received + "=" + str_PortName);
                    // Only ports that opened get an entry, so the keys can skip indices. Each key
                    // is an index into portNames and is used below to rebuild the port name.
                    PortIndex_Response.Add(index, str_Received);
                    if ((str_Received != "") && Response_Description.ContainsKey(str_Received))
                    {
                        Description_PortIndex.Add(Response_Description[str_Received] + "[" + str_PortName + "]", index);
                    }
                    PortOnOff();
                    bool_MessageIsNeeded = false;
                }
                index++;
            }
            // Combo items use the same "description[port]" form as the Description_PortIndex keys,
            // so the selected text can be looked up there directly.
            ValtevikDevices devices = new ValtevikDevices();
            foreach (KeyValuePair<int, string> pair_PortIndexResponse in PortIndex_Response)
            {
                if (pair_PortIndexResponse.Value != "")
                {
                    if (Response_Description.ContainsKey(pair_PortIndexResponse.Value))
                    {
                        devices.comboBox_ValtevikDevices.Items.Add(Response_Description[pair_PortIndexResponse.Value] + "[" + portNames[pair_PortIndexResponse.Key] + "]");
                    }
                }
            }
            int int_PortIndex = 0;
            if (devices.comboBox_ValtevikDevices.Items.Count == 0)
            {
                devices.label_ManyDevice.Text = "Не обнаружено подходящих устройств фирмы \"Меридиан\"\nприсоединённых к коммуникационным портам этого компьютера!\nВозможно, с устройствами уже работает другая программа\nи коммуникационный порт открыть не удаётся...";
                devices.comboBox_ValtevikDevices.Visible = false;
                devices.button_OK.Image = Properties.Resources.Null;
                devices.ShowDialog();
                // No unit was found, so PortName is set to the first port, if there is one.
                str_DeviceDescription = "";
                int_PortIndex = 0;
            }
            else if (devices.comboBox_ValtevikDevices.Items.Count == 1)
            {
                // With exactly one match, that device is chosen without showing the dialog.
                devices.comboBox_ValtevikDevices.SelectedIndex = 0;
                str_DeviceDescription = devices.comboBox_ValtevikDevices.SelectedItem.ToString();
                int_PortIndex = Description_PortIndex[str_DeviceDescription];
            }
            else
            {
                // With several matches, the first is preselected and the user's choice after the
                // dialog decides the port.
                devices.comboBox_ValtevikDevices.SelectedIndex = 0;
                devices.ShowDialog();
                str_DeviceDescription = devices.comboBox_ValtevikDevices.SelectedItem.ToString();
                int_PortIndex = Description_PortIndex[str_DeviceDescription];
            }
            // The port is left closed with only its name set; with no port at all the name stays.
            if (length > 0)
            {
                // This is portNames[0] when nothing matched; otherwise it is the chosen device's
                // port.
                PortName = portNames[int_PortIndex];
            }
        }

        /// <summary>
        /// Returns false at once if the port is closed or the command is empty. Otherwise it waits
        /// up to 2000 ms for any earlier exchange, marks the port busy, and starts an asynchronous
        /// write. A negative answer time means no reply and sets a 40 ms read timeout; zero or more
        /// requests a reply and becomes the read timeout. True means only that the write was
        /// started, so callers then use Waiting and read str_Received.
        /// </summary>
        public bool TransmitTX(string str_Command, int int_MaxAnswerTime_ms)
        {
            if (!IsOpen || (str_Command == ""))
            {
                return false;
            }
            Waiting(2000);
            DiscardInBuffer();
            bool_IsBusy = true;
            try
            {
                if (int_MaxAnswerTime_ms < 0)
                {
                    bool_ReplyIsNeeded = false;
                    ReadTimeout = 40;
                }
                else
                {
                    bool_ReplyIsNeeded = true;
                    ReadTimeout = int_MaxAnswerTime_ms;
                }
                AsyncWriteLine(str_Command);
            }
            catch (Exception exception)
            {
                ValtevikMsgBoxCall.ShowWarning("Запись команды " + str_Command + " не произведена.\nСообщение системы: " + exception.Message, "ComPort Ошибка исполнения операций");
                bool_IsBusy = false;
                bool_ReplyIsNeeded = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sleeps 5 ms and pumps window messages on each pass while bool_IsBusy is set, and returns
        /// at once if it is not set. Once MaxDelay_ms has passed, it clears the flag itself, so
        /// Waiting(4000) gives up about 4 s after entry; bool_ReplyIsNeeded keeps its value.
        /// </summary>
        public void Waiting(int MaxDelay_ms)
        {
            DateTime dateTime_Begin = DateTime.Now;
            while (bool_IsBusy)
            {
                Thread.Sleep(5);
                Application.DoEvents();
                if ((DateTime.Now - dateTime_Begin).TotalMilliseconds > MaxDelay_ms)
                {
                    bool_IsBusy = false;
                }
            }
        }
    }
}
