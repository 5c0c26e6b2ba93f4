/*
 * Implements the main window of a COM-port test tool: the left panel sets port parameters, the
 * middle panel sends command lines and keeps a checkable history of them, and the right panel
 * shows received lines and their history. PortOnOff opens or closes rs232_CommPort from the combo
 * boxes, and the text on button_PortOnOff serves as the open or closed state. TransmitTX writes a
 * line asynchronously and sets bool_IsBusy. The event_DataTransmitted handler then starts
 * AsyncReadLine, and the event_DataReceived handler stores the answer and clears bool_IsBusy; the
 * batch and repeat loops wait on that flag while pumping messages. FormMain_Load must run before
 * use: it applies defaults, overrides them from an XML file and wires the port events.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml;
using Valtevik.Forms; // запросы данных на ввод, простые подтверждения действий с поддержкой перевода сообщений через xml-ресурс.

namespace SonPRG2M
{
	/// <summary>
	/// Класс главного окна Интерфейса настройки и тестирования Com-порта
	/// </summary>
	public class ComPortFormMain : System.Windows.Forms.Form
	{
		#region Строковые константы
		/// <summary>
		/// Both comboBox_RTS and comboBox_DTR take this one static array as their DataSource in
		/// FormMain_Load.
		/// </summary>
		public static string[] strArray_UsingRtsDtr = new string[] {"none","online","handshake","gate"}; //массив на выбор дисциплины RTS/DTR во вкладке RX
		/// <summary>
		/// Scratch text shared by many handlers; each handler overwrites it before showing a box,
		/// except PortOnOff, whose outer catch appends the exception message to the text it preset.
		/// </summary>
		private string str_MessText; // текст сообщения
		private string str_MessTitle; // сообщения об ошибках открытия и установки параметров порта
		/// <summary>
		/// SaveTx and SaveRx put the required suffix ("cmd.txt" or "msg.txt") between this part and
		/// str_MessTextFileNameTemplateEnd.
		/// </summary>
		private static string str_MessTextFileNameTemplateBeg = "Имя файла (с учётом регистра) должно завершаться символами ";
		private static string str_MessTextFileNameTemplateEnd = "\n\nНайдите на компьютере соответствующее имя\nили введите в поле ввода такое имя\nили откажитесь от сохранения отмеченных Вами строк.";
		private static string str_MessTextFileNameTemplateTitle = "ComPort  Недопустимое имя файла";
		#endregion Строковые константы
		/// <summary>
		/// Set by TransmitTX just before writing. It is cleared by
		/// rs232_CommPort_event_DataReceived, by the 4000 ms guards in TransmitTX and Waiting, by a
		/// negative answer timeout, or when the write throws.
		/// </summary>
		public bool bool_IsBusy=false; //в порт только что отправили данные; в этот момент главную форму лучше не трогать.
		/// <summary>
		/// Kept equal to the check on menuItem_Custom_Seance_IsCommandLineCleared; ClearTx_OnOff
		/// flips both together, and the toolbar text follows.
		/// </summary>
		private bool bool_IsCommandLineCleared;	// очищать буфер команд перед вводом команды, используется в меню и тулбаре
		/// <summary>
		/// Kept equal to the check on menuItem_Custom_Seance_IsCRAppend. When true,
		/// AppendCRIfNeeded adds "\r" and the TX input allows 15 characters instead of 16.
		/// </summary>
		private bool bool_IsCRAppended; // добавлять CarriageReturn='\r' к каждой посылке, используется в меню и тулбаре

		/// <summary>
		/// Public, so a caller can set it before the window loads; FormMain_Load copies it into
		/// comboBox_Ports.SelectedIndex, and the saved XML may override it.
		/// </summary>
		public int int_PortsSelectedIndexDefault; // индекс выбранного в списке COM-порта
		private int int_ParitySelectedIndexDefault; // индекс выбранной в списке чётности
		private int int_StopBitsSelectedIndexDefault; // индекс выбранного в списке количества стоп битов
		private int int_StreamControlSelectedIndexDefault; // индекс выбранной в списке дисциплины управления потоком
		/// <summary>
		/// Index 4 of the baud list (110, 300, 600, 1200, 2400, ...) selects "2400".
		/// </summary>
		private int int_BaudRateSelectedIndexDefault=4; // индекс выбранной в списке скорости
		/// <summary>
		/// Index 4 of the data-bits list ("4" to "8") selects "8".
		/// </summary>
		private int int_DataBitsSelectedIndexDefault=4; // используется только при программной установке значений порта
		/// <summary>
		/// One port object for the lifetime of the form: PortOnOff opens and closes it, Dispose
		/// closes it, and FormMain_Load subscribes this form to its events.
		/// </summary>
		public Rs232 rs232_CommPort =new Rs232(); // класс, описывающий СОМ-порт (можно организовать порт с любым настраиваемым устройством, включая mouse и keybord).
		/// <summary>
		/// Reused for loading and saving; SaveStateParamAsDefault replaces its whole content with a
		/// fresh &lt;ComPort/&gt; root before filling it.
		/// </summary>
		private XmlDocument xmlDocument_ParamsForSaving=new XmlDocument(); // текущие параметры для сохранения в XML-файле
		/// <summary>
		/// A relative name, so File.Exists, Load and Save resolve it against the process's current
		/// directory, not the program folder.
		/// </summary>
		private const string str_ParamsFileName="SonPRG2M.ComPort.xml"; // XML-файл настроек умолчания
		private DateTime dateTime_Start; // контрольные точки для вычисления времени до первых результатов
		/// <summary>
		/// Public; TransmitTX empties it before each send and rs232_CommPort_event_DataReceived
		/// fills it, so code polling it sees only the answer to the latest line.
		/// </summary>
		public string str_Received=""; // последняя принятая строка
		/// <summary>
		/// PortOnOff compares the button text with this string to choose between opening and
		/// closing, so the button label is the port state.
		/// </summary>
		private string str_OpenPort="Открыть порт"; // название кнопки на открытие порта
		private string str_ClosePort="Закрыть порт"; // название кнопки на закрытие порта
		#region Объявления элементов главного окна
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox_Ports;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox_BaudRate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_Parity;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_StopBits;
		private System.Windows.Forms.Button button_PortOnOff;
		private System.Windows.Forms.ToolTip toolTip_PortParameters;
		private System.Windows.Forms.Panel panel_PortParameters;
		private System.Windows.Forms.ComboBox comboBox_DataBits;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox comboBox_StreamControl;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.MainMenu mainMenu_ComPort;
		private System.Windows.Forms.MenuItem menuItem_File;
		private System.Windows.Forms.MenuItem menuItem_Custom;
		private System.Windows.Forms.MenuItem menuItem_Help;
		private System.Windows.Forms.MenuItem menuItem_Help_About;
		private System.Windows.Forms.MenuItem menuItem_File_Exit;
		private System.Windows.Forms.MenuItem menuItem_Custom_Seance;
		private System.Windows.Forms.MenuItem menuItem_Custom_Input;
		private System.Windows.Forms.MenuItem menuItem_Custom_Input_ASCII;
		private System.Windows.Forms.MenuItem menuItem_Custom_Input_HEX;
		private System.Windows.Forms.MenuItem menuItem_Custom_Seance_IsCRAppend;
		private System.Windows.Forms.MenuItem menuItem_Custom_Seance_IsCommandLineCleared;
		private System.Windows.Forms.MenuItem menuItem_File_Open;
		private System.Windows.Forms.MenuItem menuItem3;
		/// <summary>
		/// Its Text, "ASCII" or "HEX", is what HEXorASCII tests to decide which way to flip.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton_ASCIIorHEX;
		private System.Windows.Forms.ToolBarButton toolBarButton_AddCR;
		private System.Windows.Forms.ToolBar toolBar_Main; //Панель инструментов
		private System.Windows.Forms.ToolBarButton toolBarButton_ClearTx;
		private System.Windows.Forms.TextBox textBox_HistoryRX;
		private System.Windows.Forms.Button button_ClearRX;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_Accepted;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button button_ClearTxHistory;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// Repeat period in milliseconds for checkBox_IsRepeat_CheckedChanged, limited by the
		/// designer to 200..100000 in steps of 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_Period;
		private System.Windows.Forms.CheckBox checkBox_IsRepeat;
		private System.Windows.Forms.Button button_UnCheckAllTx;
		private System.Windows.Forms.Button button_CheckAllTx;
		private System.Windows.Forms.Button button_TransmitTXHistory;
		/// <summary>
		/// Newest lines sit at index 0, because both TransmitTX and menuItem_File_Open_Click insert
		/// at the top.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBox_TxHistory;
		private System.Windows.Forms.TextBox textBox_BufferTX;
		private System.Windows.Forms.Button button_TransmitTX;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox_Transmited;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel_RX;
		private System.Windows.Forms.Panel panel_TX;
		private System.Windows.Forms.Button button_CheckAllRx;
		private System.Windows.Forms.CheckedListBox checkedListBox_RxHistory;
		private System.Windows.Forms.Button button_UnCheckAllRx;
		private System.Windows.Forms.Button button_ClearRxHistory;
		private System.Windows.Forms.Button button_SaveCheckedRXHistory;
		private System.Windows.Forms.MenuItem menuItem_File_SaveTx;
		private System.Windows.Forms.MenuItem menuItem_File_SaveRx;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Menu;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_Menu;
		private System.Windows.Forms.Button button_SaveCheckedTXHistory;
		private System.Windows.Forms.MenuItem menuItem_Custom_PortParams;
		private System.Windows.Forms.ToolBarButton toolBarButton_Separator1;
		private System.Windows.Forms.ToolBarButton toolBarButton_Hide;
		private System.Windows.Forms.MenuItem menuItem_File_Hide;
		private System.Windows.Forms.MenuItem menuItem_File_SaveAsDefault; //Сохранить как станд настройки
		private System.Windows.Forms.ComboBox comboBox_RxPortClosingChar;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox checkBox_DiscardNULL;
		private System.Windows.Forms.GroupBox groupBox_CharSet;
		private System.Windows.Forms.Label label_TitleXon;
		private System.Windows.Forms.ComboBox comboBox_XonChar;
		private System.Windows.Forms.Label label_TitleXoff;
		private System.Windows.Forms.ComboBox comboBox_XoffChar;
		private System.Windows.Forms.ComboBox comboBox_EOFChar;
		private System.Windows.Forms.Label label_TitleEOF;
		private System.Windows.Forms.ComboBox comboBox_EventChar;
		private System.Windows.Forms.Label label_TitleEvent;
		private System.Windows.Forms.ComboBox comboBox_ErrorChar;
		private System.Windows.Forms.Label label_TitleError;
		private System.Windows.Forms.CheckBox checkBox_CTS;
		private System.Windows.Forms.CheckBox checkBox_DSR;
		private System.Windows.Forms.CheckBox checkBox_TxXonXoff;
		private System.Windows.Forms.CheckBox checkBox_TxWhenRxOff;
		private System.Windows.Forms.CheckBox checkBox_RxXonXoff;
		private System.Windows.Forms.CheckBox checkBox_GateOnDSR;
		private System.Windows.Forms.Label label_TitleRTS;
		private System.Windows.Forms.Label label_TitleDTR;
		private System.Windows.Forms.GroupBox groupBox_TimeOuts;
		private System.Windows.Forms.NumericUpDown numericUpDown_BufferTxSize;
		private System.Windows.Forms.NumericUpDown numericUpDown_BufferRxSize;
		private System.Windows.Forms.Label label_Line;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox checkBox_OpenWithStart;
		private System.Windows.Forms.CheckBox checkBox_ClosePortAfterClosingCharRecived;
		private System.Windows.Forms.CheckBox checkBox_BeginReadAfterEventChar;
		private System.Windows.Forms.Label label_ConstTimeOut;
		private System.Windows.Forms.NumericUpDown numericUpDown_ConstTimeOut;
		private System.Windows.Forms.NumericUpDown numericUpDown_MultTimeOut;
		private System.Windows.Forms.NumericUpDown numericUpDown_MaxTimeOut;
		private System.Windows.Forms.Label label_MultTimeOut;
		private System.Windows.Forms.Label label_MaxTimeOut;
		private System.Windows.Forms.Label label_TimeOutFormula;
		private System.Windows.Forms.ComboBox comboBox_RTS;
		private System.Windows.Forms.ComboBox comboBox_DTR;
		/// <summary>
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion Объявления элементов главного окна

		/// <summary>
		/// Only builds the controls; defaults, saved settings and event wiring come later from
		/// FormMain_Load.
		/// </summary>
		public ComPortFormMain()
		{
			InitializeComponent();
		}

		//Очистка используемых ресурсов.
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on the explicit Dispose path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The port is closed after the base dispose and outside the disposing check, so it is
			// closed on both paths.
			base.Dispose( disposing );
			//закрываем порт
			rs232_CommPort.Close();
		}

		#region Код, автоматически созданный конструктором форм Windows
		/// <summary>
		/// Обязательный метод для поддержки конструктора:
		/// не изменяйте содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel_PortParameters = new System.Windows.Forms.Panel();
			this.groupBox_TimeOuts = new System.Windows.Forms.GroupBox();
			this.label_TimeOutFormula = new System.Windows.Forms.Label();
			this.label_ConstTimeOut = new System.Windows.Forms.Label();
			this.numericUpDown_ConstTimeOut = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_MultTimeOut = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_MaxTimeOut = new System.Windows.Forms.NumericUpDown();
			this.label_MultTimeOut = new System.Windows.Forms.Label();
			this.label_MaxTimeOut = new System.Windows.Forms.Label();
			this.groupBox_CharSet = new System.Windows.Forms.GroupBox();
			this.label_TitleXon = new System.Windows.Forms.Label();
			this.comboBox_XonChar = new System.Windows.Forms.ComboBox();
			this.label_TitleXoff = new System.Windows.Forms.Label();
			this.comboBox_XoffChar = new System.Windows.Forms.ComboBox();
			this.comboBox_EOFChar = new System.Windows.Forms.ComboBox();
			this.label_TitleEOF = new System.Windows.Forms.Label();
			this.comboBox_EventChar = new System.Windows.Forms.ComboBox();
			this.label_TitleEvent = new System.Windows.Forms.Label();
			this.comboBox_ErrorChar = new System.Windows.Forms.ComboBox();
			this.label_TitleError = new System.Windows.Forms.Label();
			this.comboBox_RxPortClosingChar = new System.Windows.Forms.ComboBox();
			this.checkBox_ClosePortAfterClosingCharRecived = new System.Windows.Forms.CheckBox();
			this.checkBox_OpenWithStart = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.comboBox_StreamControl = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBox_DataBits = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.button_PortOnOff = new System.Windows.Forms.Button();
			this.comboBox_StopBits = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_Parity = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_BaudRate = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox_Ports = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox_BeginReadAfterEventChar = new System.Windows.Forms.CheckBox();
			this.checkBox_DiscardNULL = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.toolTip_PortParameters = new System.Windows.Forms.ToolTip(this.components);
			this.numericUpDown_Period = new System.Windows.Forms.NumericUpDown();
			this.checkedListBox_TxHistory = new System.Windows.Forms.CheckedListBox();
			this.checkedListBox_RxHistory = new System.Windows.Forms.CheckedListBox();
			this.checkBox_IsRepeat = new System.Windows.Forms.CheckBox();
			this.checkBox_CTS = new System.Windows.Forms.CheckBox();
			this.checkBox_DSR = new System.Windows.Forms.CheckBox();
			this.checkBox_TxXonXoff = new System.Windows.Forms.CheckBox();
			this.checkBox_RxXonXoff = new System.Windows.Forms.CheckBox();
			this.checkBox_GateOnDSR = new System.Windows.Forms.CheckBox();
			this.label_TitleRTS = new System.Windows.Forms.Label();
			this.label_TitleDTR = new System.Windows.Forms.Label();
			this.numericUpDown_BufferTxSize = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.numericUpDown_BufferRxSize = new System.Windows.Forms.NumericUpDown();
			this.mainMenu_ComPort = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem_File = new System.Windows.Forms.MenuItem();
			this.menuItem_File_Open = new System.Windows.Forms.MenuItem();
			this.menuItem_File_SaveTx = new System.Windows.Forms.MenuItem();
			this.menuItem_File_SaveRx = new System.Windows.Forms.MenuItem();
			this.menuItem_File_Hide = new System.Windows.Forms.MenuItem();
			this.menuItem_File_SaveAsDefault = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem_File_Exit = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_Input = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_Input_ASCII = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_Input_HEX = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_Seance = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_Seance_IsCRAppend = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_Seance_IsCommandLineCleared = new System.Windows.Forms.MenuItem();
			this.menuItem_Custom_PortParams = new System.Windows.Forms.MenuItem();
			this.menuItem_Help = new System.Windows.Forms.MenuItem();
			this.menuItem_Help_About = new System.Windows.Forms.MenuItem();
			this.toolBar_Main = new System.Windows.Forms.ToolBar();
			this.toolBarButton_ASCIIorHEX = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_AddCR = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_ClearTx = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_Separator1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_Hide = new System.Windows.Forms.ToolBarButton();
			this.panel_RX = new System.Windows.Forms.Panel();
			this.comboBox_RTS = new System.Windows.Forms.ComboBox();
			this.button_SaveCheckedRXHistory = new System.Windows.Forms.Button();
			this.button_ClearRxHistory = new System.Windows.Forms.Button();
			this.button_UnCheckAllRx = new System.Windows.Forms.Button();
			this.button_CheckAllRx = new System.Windows.Forms.Button();
			this.textBox_HistoryRX = new System.Windows.Forms.TextBox();
			this.button_ClearRX = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_Accepted = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox_DTR = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel_TX = new System.Windows.Forms.Panel();
			this.label_Line = new System.Windows.Forms.Label();
			this.checkBox_TxWhenRxOff = new System.Windows.Forms.CheckBox();
			this.button_SaveCheckedTXHistory = new System.Windows.Forms.Button();
			this.button_ClearTxHistory = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.button_UnCheckAllTx = new System.Windows.Forms.Button();
			this.button_CheckAllTx = new System.Windows.Forms.Button();
			this.button_TransmitTXHistory = new System.Windows.Forms.Button();
			this.textBox_BufferTX = new System.Windows.Forms.TextBox();
			this.button_TransmitTX = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_Transmited = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.openFileDialog_Menu = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog_Menu = new System.Windows.Forms.SaveFileDialog();
			this.panel_PortParameters.SuspendLayout();
			this.groupBox_TimeOuts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ConstTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MultTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxTimeOut)).BeginInit();
			this.groupBox_CharSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Period)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BufferTxSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BufferRxSize)).BeginInit();
			this.panel_RX.SuspendLayout();
			this.panel_TX.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_PortParameters
			// 
			this.panel_PortParameters.BackColor = System.Drawing.SystemColors.Control;
			this.panel_PortParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_PortParameters.Controls.Add(this.groupBox_TimeOuts);
			this.panel_PortParameters.Controls.Add(this.groupBox_CharSet);
			this.panel_PortParameters.Controls.Add(this.comboBox_RxPortClosingChar);
			this.panel_PortParameters.Controls.Add(this.checkBox_ClosePortAfterClosingCharRecived);
			this.panel_PortParameters.Controls.Add(this.checkBox_OpenWithStart);
			this.panel_PortParameters.Controls.Add(this.label14);
			this.panel_PortParameters.Controls.Add(this.comboBox_StreamControl);
			this.panel_PortParameters.Controls.Add(this.label13);
			this.panel_PortParameters.Controls.Add(this.comboBox_DataBits);
			this.panel_PortParameters.Controls.Add(this.label12);
			this.panel_PortParameters.Controls.Add(this.button_PortOnOff);
			this.panel_PortParameters.Controls.Add(this.comboBox_StopBits);
			this.panel_PortParameters.Controls.Add(this.label7);
			this.panel_PortParameters.Controls.Add(this.comboBox_Parity);
			this.panel_PortParameters.Controls.Add(this.label6);
			this.panel_PortParameters.Controls.Add(this.comboBox_BaudRate);
			this.panel_PortParameters.Controls.Add(this.label5);
			this.panel_PortParameters.Controls.Add(this.label4);
			this.panel_PortParameters.Controls.Add(this.comboBox_Ports);
			this.panel_PortParameters.Controls.Add(this.label3);
			this.panel_PortParameters.Controls.Add(this.checkBox_BeginReadAfterEventChar);
			this.panel_PortParameters.Controls.Add(this.checkBox_DiscardNULL);
			this.panel_PortParameters.Controls.Add(this.label18);
			this.panel_PortParameters.Location = new System.Drawing.Point(0, 32);
			this.panel_PortParameters.Name = "panel_PortParameters";
			this.panel_PortParameters.Size = new System.Drawing.Size(192, 704);
			this.panel_PortParameters.TabIndex = 1;
			// 
			// groupBox_TimeOuts
			// 
			this.groupBox_TimeOuts.Controls.Add(this.label_TimeOutFormula);
			this.groupBox_TimeOuts.Controls.Add(this.label_ConstTimeOut);
			this.groupBox_TimeOuts.Controls.Add(this.numericUpDown_ConstTimeOut);
			this.groupBox_TimeOuts.Controls.Add(this.numericUpDown_MultTimeOut);
			this.groupBox_TimeOuts.Controls.Add(this.numericUpDown_MaxTimeOut);
			this.groupBox_TimeOuts.Controls.Add(this.label_MultTimeOut);
			this.groupBox_TimeOuts.Controls.Add(this.label_MaxTimeOut);
			this.groupBox_TimeOuts.Location = new System.Drawing.Point(8, 392);
			this.groupBox_TimeOuts.Name = "groupBox_TimeOuts";
			this.groupBox_TimeOuts.Size = new System.Drawing.Size(176, 136);
			this.groupBox_TimeOuts.TabIndex = 22;
			this.groupBox_TimeOuts.TabStop = false;
			this.groupBox_TimeOuts.Text = "Задержки во времени, мс";
			this.toolTip_PortParameters.SetToolTip(this.groupBox_TimeOuts, "Допустимые задержки при чтении данных из буфера.");
			// 
			// label_TimeOutFormula
			// 
			this.label_TimeOutFormula.BackColor = System.Drawing.Color.Gray;
			this.label_TimeOutFormula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_TimeOutFormula.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_TimeOutFormula.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label_TimeOutFormula.Location = new System.Drawing.Point(8, 16);
			this.label_TimeOutFormula.Name = "label_TimeOutFormula";
			this.label_TimeOutFormula.Size = new System.Drawing.Size(160, 30);
			this.label_TimeOutFormula.TabIndex = 17;
			this.label_TimeOutFormula.Text = "const + mult*RecievedBytes <= Max ";
			this.label_TimeOutFormula.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip_PortParameters.SetToolTip(this.label_TimeOutFormula, "Формула для расчёта времени, после которого чтение данных прекращается.");
			// 
			// label_ConstTimeOut
			// 
			this.label_ConstTimeOut.Location = new System.Drawing.Point(8, 53);
			this.label_ConstTimeOut.Name = "label_ConstTimeOut";
			this.label_ConstTimeOut.Size = new System.Drawing.Size(96, 16);
			this.label_ConstTimeOut.TabIndex = 16;
			this.label_ConstTimeOut.Text = "основная (const)";
			this.toolTip_PortParameters.SetToolTip(this.label_ConstTimeOut, "постоянная часть задержки");
			// 
			// numericUpDown_ConstTimeOut
			// 
			this.numericUpDown_ConstTimeOut.Location = new System.Drawing.Point(112, 49);
			this.numericUpDown_ConstTimeOut.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_ConstTimeOut.Name = "numericUpDown_ConstTimeOut";
			this.numericUpDown_ConstTimeOut.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_ConstTimeOut.TabIndex = 8;
			this.numericUpDown_ConstTimeOut.ThousandsSeparator = true;
			this.toolTip_PortParameters.SetToolTip(this.numericUpDown_ConstTimeOut, "постоянная часть задержки");
			// 
			// numericUpDown_MultTimeOut
			// 
			this.numericUpDown_MultTimeOut.Location = new System.Drawing.Point(112, 79);
			this.numericUpDown_MultTimeOut.Maximum = new System.Decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDown_MultTimeOut.Name = "numericUpDown_MultTimeOut";
			this.numericUpDown_MultTimeOut.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_MultTimeOut.TabIndex = 8;
			this.numericUpDown_MultTimeOut.ThousandsSeparator = true;
			this.toolTip_PortParameters.SetToolTip(this.numericUpDown_MultTimeOut, "множитель перед числом полученных байт");
			// 
			// numericUpDown_MaxTimeOut
			// 
			this.numericUpDown_MaxTimeOut.Increment = new System.Decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_MaxTimeOut.Location = new System.Drawing.Point(112, 107);
			this.numericUpDown_MaxTimeOut.Maximum = new System.Decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown_MaxTimeOut.Minimum = new System.Decimal(new int[] {
            600,
            0,
            0,
            0});
			this.numericUpDown_MaxTimeOut.Name = "numericUpDown_MaxTimeOut";
			this.numericUpDown_MaxTimeOut.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown_MaxTimeOut.TabIndex = 8;
			this.numericUpDown_MaxTimeOut.ThousandsSeparator = true;
			this.toolTip_PortParameters.SetToolTip(this.numericUpDown_MaxTimeOut, "максимальное значение времени задержки, по истечению которого чтение данных прер" +
					"ывается.");
			this.numericUpDown_MaxTimeOut.Value = new System.Decimal(new int[] {
            800,
            0,
            0,
            0});
			// 
			// label_MultTimeOut
			// 
			this.label_MultTimeOut.Location = new System.Drawing.Point(8, 77);
			this.label_MultTimeOut.Name = "label_MultTimeOut";
			this.label_MultTimeOut.Size = new System.Drawing.Size(96, 16);
			this.label_MultTimeOut.TabIndex = 16;
			this.label_MultTimeOut.Text = "множитель (mult)";
			this.toolTip_PortParameters.SetToolTip(this.label_MultTimeOut, "множитель перед числом полученных байт");
			// 
			// label_MaxTimeOut
			// 
			this.label_MaxTimeOut.Location = new System.Drawing.Point(8, 99);
			this.label_MaxTimeOut.Name = "label_MaxTimeOut";
			this.label_MaxTimeOut.Size = new System.Drawing.Size(88, 24);
			this.label_MaxTimeOut.TabIndex = 16;
			this.label_MaxTimeOut.Text = "Предельное значение (Max)";
			this.toolTip_PortParameters.SetToolTip(this.label_MaxTimeOut, "максимальное значение времени задержки, по истечению которого чтение данных прер" +
					"ывается.");
			// 
			// groupBox_CharSet
			// 
			this.groupBox_CharSet.Controls.Add(this.label_TitleXon);
			this.groupBox_CharSet.Controls.Add(this.comboBox_XonChar);
			this.groupBox_CharSet.Controls.Add(this.label_TitleXoff);
			this.groupBox_CharSet.Controls.Add(this.comboBox_XoffChar);
			this.groupBox_CharSet.Controls.Add(this.comboBox_EOFChar);
			this.groupBox_CharSet.Controls.Add(this.label_TitleEOF);
			this.groupBox_CharSet.Controls.Add(this.comboBox_EventChar);
			this.groupBox_CharSet.Controls.Add(this.label_TitleEvent);
			this.groupBox_CharSet.Controls.Add(this.comboBox_ErrorChar);
			this.groupBox_CharSet.Controls.Add(this.label_TitleError);
			this.groupBox_CharSet.Location = new System.Drawing.Point(7, 536);
			this.groupBox_CharSet.Name = "groupBox_CharSet";
			this.groupBox_CharSet.Size = new System.Drawing.Size(176, 160);
			this.groupBox_CharSet.TabIndex = 21;
			this.groupBox_CharSet.TabStop = false;
			this.groupBox_CharSet.Text = "Управляющие символы";
			// 
			// label_TitleXon
			// 
			this.label_TitleXon.Location = new System.Drawing.Point(8, 28);
			this.label_TitleXon.Name = "label_TitleXon";
			this.label_TitleXon.Size = new System.Drawing.Size(78, 23);
			this.label_TitleXon.TabIndex = 26;
			this.label_TitleXon.Text = "Символ  Xon";
			// 
			// comboBox_XonChar
			// 
			this.comboBox_XonChar.Location = new System.Drawing.Point(90, 24);
			this.comboBox_XonChar.Name = "comboBox_XonChar";
			this.comboBox_XonChar.Size = new System.Drawing.Size(80, 21);
			this.comboBox_XonChar.TabIndex = 25;
			this.comboBox_XonChar.Text = "DC1";
			// 
			// label_TitleXoff
			// 
			this.label_TitleXoff.Location = new System.Drawing.Point(8, 54);
			this.label_TitleXoff.Name = "label_TitleXoff";
			this.label_TitleXoff.Size = new System.Drawing.Size(78, 23);
			this.label_TitleXoff.TabIndex = 30;
			this.label_TitleXoff.Text = "Символ  Xoff";
			// 
			// comboBox_XoffChar
			// 
			this.comboBox_XoffChar.Location = new System.Drawing.Point(90, 50);
			this.comboBox_XoffChar.Name = "comboBox_XoffChar";
			this.comboBox_XoffChar.Size = new System.Drawing.Size(80, 21);
			this.comboBox_XoffChar.TabIndex = 24;
			this.comboBox_XoffChar.Text = "DC3";
			// 
			// comboBox_EOFChar
			// 
			this.comboBox_EOFChar.Location = new System.Drawing.Point(90, 76);
			this.comboBox_EOFChar.Name = "comboBox_EOFChar";
			this.comboBox_EOFChar.Size = new System.Drawing.Size(80, 21);
			this.comboBox_EOFChar.TabIndex = 21;
			this.comboBox_EOFChar.Text = "SUB";
			// 
			// label_TitleEOF
			// 
			this.label_TitleEOF.Location = new System.Drawing.Point(8, 80);
			this.label_TitleEOF.Name = "label_TitleEOF";
			this.label_TitleEOF.Size = new System.Drawing.Size(80, 23);
			this.label_TitleEOF.TabIndex = 29;
			this.label_TitleEOF.Text = "Символ  EOF";
			// 
			// comboBox_EventChar
			// 
			this.comboBox_EventChar.Location = new System.Drawing.Point(90, 102);
			this.comboBox_EventChar.Name = "comboBox_EventChar";
			this.comboBox_EventChar.Size = new System.Drawing.Size(80, 21);
			this.comboBox_EventChar.TabIndex = 22;
			this.comboBox_EventChar.Text = "BELL";
			// 
			// label_TitleEvent
			// 
			this.label_TitleEvent.Location = new System.Drawing.Point(8, 106);
			this.label_TitleEvent.Name = "label_TitleEvent";
			this.label_TitleEvent.Size = new System.Drawing.Size(88, 23);
			this.label_TitleEvent.TabIndex = 28;
			this.label_TitleEvent.Text = "Символ  Event";
			// 
			// comboBox_ErrorChar
			// 
			this.comboBox_ErrorChar.Location = new System.Drawing.Point(90, 128);
			this.comboBox_ErrorChar.Name = "comboBox_ErrorChar";
			this.comboBox_ErrorChar.Size = new System.Drawing.Size(80, 21);
			this.comboBox_ErrorChar.TabIndex = 23;
			this.comboBox_ErrorChar.Text = "?";
			// 
			// label_TitleError
			// 
			this.label_TitleError.Location = new System.Drawing.Point(8, 132);
			this.label_TitleError.Name = "label_TitleError";
			this.label_TitleError.Size = new System.Drawing.Size(80, 23);
			this.label_TitleError.TabIndex = 27;
			this.label_TitleError.Text = "Символ  Error";
			// 
			// comboBox_RxPortClosingChar
			// 
			this.comboBox_RxPortClosingChar.Location = new System.Drawing.Point(98, 320);
			this.comboBox_RxPortClosingChar.Name = "comboBox_RxPortClosingChar";
			this.comboBox_RxPortClosingChar.Size = new System.Drawing.Size(80, 21);
			this.comboBox_RxPortClosingChar.TabIndex = 19;
			this.comboBox_RxPortClosingChar.Text = "DEL";
			// 
			// checkBox_ClosePortAfterClosingCharRecived
			// 
			this.checkBox_ClosePortAfterClosingCharRecived.Location = new System.Drawing.Point(8, 312);
			this.checkBox_ClosePortAfterClosingCharRecived.Name = "checkBox_ClosePortAfterClosingCharRecived";
			this.checkBox_ClosePortAfterClosingCharRecived.Size = new System.Drawing.Size(88, 40);
			this.checkBox_ClosePortAfterClosingCharRecived.TabIndex = 18;
			this.checkBox_ClosePortAfterClosingCharRecived.Text = "закрывать получив символ";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_ClosePortAfterClosingCharRecived, "Автоматически закрывать порт после получения заданного справа символа.");
			// 
			// checkBox_OpenWithStart
			// 
			this.checkBox_OpenWithStart.Location = new System.Drawing.Point(8, 280);
			this.checkBox_OpenWithStart.Name = "checkBox_OpenWithStart";
			this.checkBox_OpenWithStart.Size = new System.Drawing.Size(176, 32);
			this.checkBox_OpenWithStart.TabIndex = 17;
			this.checkBox_OpenWithStart.Text = "открывать порт при пуске программы";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_OpenWithStart, "Автоматически открывать порт после запуска программы.");
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.ForestGreen;
			this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label14.Location = new System.Drawing.Point(0, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(216, 4);
			this.label14.TabIndex = 16;
			// 
			// comboBox_StreamControl
			// 
			this.comboBox_StreamControl.Items.AddRange(new object[] {
            "Нет",
            "Xon/Xoff",
            "Аппаратное"});
			this.comboBox_StreamControl.Location = new System.Drawing.Point(112, 200);
			this.comboBox_StreamControl.Name = "comboBox_StreamControl";
			this.comboBox_StreamControl.Size = new System.Drawing.Size(72, 21);
			this.comboBox_StreamControl.TabIndex = 6;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label13.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label13.Location = new System.Drawing.Point(8, 200);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 32);
			this.label13.TabIndex = 14;
			this.label13.Text = "Управление потоком";
			this.toolTip_PortParameters.SetToolTip(this.label13, "Способ управления потоками передачи и приёма данных.");
			// 
			// comboBox_DataBits
			// 
			this.comboBox_DataBits.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "7",
            "8"});
			this.comboBox_DataBits.Location = new System.Drawing.Point(112, 168);
			this.comboBox_DataBits.Name = "comboBox_DataBits";
			this.comboBox_DataBits.Size = new System.Drawing.Size(72, 21);
			this.comboBox_DataBits.TabIndex = 5;
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label12.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label12.Location = new System.Drawing.Point(8, 168);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(88, 23);
			this.label12.TabIndex = 12;
			this.label12.Text = "Биты данных";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip_PortParameters.SetToolTip(this.label12, "Число бит, используемых при кодировании одного передаваемого символа.");
			// 
			// button_PortOnOff
			// 
			this.button_PortOnOff.Font = new System.Drawing.Font("Times New Roman", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.button_PortOnOff.ForeColor = System.Drawing.SystemColors.Highlight;
			this.button_PortOnOff.Location = new System.Drawing.Point(7, 238);
			this.button_PortOnOff.Name = "button_PortOnOff";
			this.button_PortOnOff.Size = new System.Drawing.Size(177, 32);
			this.button_PortOnOff.TabIndex = 0;
			this.button_PortOnOff.Text = "Открыть порт";
			this.button_PortOnOff.Click += new System.EventHandler(this.button_PortOnOff_Click);
			// 
			// comboBox_StopBits
			// 
			this.comboBox_StopBits.Items.AddRange(new object[] {
            "1",
            "2"});
			this.comboBox_StopBits.Location = new System.Drawing.Point(112, 136);
			this.comboBox_StopBits.Name = "comboBox_StopBits";
			this.comboBox_StopBits.Size = new System.Drawing.Size(72, 21);
			this.comboBox_StopBits.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label7.Location = new System.Drawing.Point(8, 136);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 23);
			this.label7.TabIndex = 7;
			this.label7.Text = "Стоп-биты";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip_PortParameters.SetToolTip(this.label7, "Число стоповых бит после каждого символа данных.");
			// 
			// comboBox_Parity
			// 
			this.comboBox_Parity.Items.AddRange(new object[] {
            "NO",
            "EVEN",
            "MARK",
            "ODD",
            "SPACE"});
			this.comboBox_Parity.Location = new System.Drawing.Point(112, 104);
			this.comboBox_Parity.Name = "comboBox_Parity";
			this.comboBox_Parity.Size = new System.Drawing.Size(72, 21);
			this.comboBox_Parity.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label6.Location = new System.Drawing.Point(8, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "Чётность";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip_PortParameters.SetToolTip(this.label6, "Способ контроля чётности в отдельном символе данных.");
			// 
			// comboBox_BaudRate
			// 
			this.comboBox_BaudRate.Items.AddRange(new object[] {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "56000",
            "57600",
            "115200",
            "128000",
            "256000"});
			this.comboBox_BaudRate.Location = new System.Drawing.Point(112, 72);
			this.comboBox_BaudRate.Name = "comboBox_BaudRate";
			this.comboBox_BaudRate.Size = new System.Drawing.Size(72, 21);
			this.comboBox_BaudRate.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label5.Location = new System.Drawing.Point(8, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 23);
			this.label5.TabIndex = 3;
			this.label5.Text = "Скорость (бит/с)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip_PortParameters.SetToolTip(this.label5, "Номинальное число бит, передаваемых за 1 секунду через порт в одном направлении " +
					"(приём или передача).");
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label4.Location = new System.Drawing.Point(8, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 2;
			this.label4.Text = "Имя";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip_PortParameters.SetToolTip(this.label4, "Имя последовательного порта, через который будет проводится обмен данными.");
			// 
			// comboBox_Ports
			// 
			this.comboBox_Ports.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
			this.comboBox_Ports.Location = new System.Drawing.Point(112, 40);
			this.comboBox_Ports.Name = "comboBox_Ports";
			this.comboBox_Ports.Size = new System.Drawing.Size(72, 21);
			this.comboBox_Ports.TabIndex = 1;
			this.comboBox_Ports.SelectionChangeCommitted += new System.EventHandler(this.comboBox_Ports_SelectionChangeCommitted);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(190, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "Параметры порта";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBox_BeginReadAfterEventChar
			// 
			this.checkBox_BeginReadAfterEventChar.Location = new System.Drawing.Point(8, 352);
			this.checkBox_BeginReadAfterEventChar.Name = "checkBox_BeginReadAfterEventChar";
			this.checkBox_BeginReadAfterEventChar.Size = new System.Drawing.Size(176, 40);
			this.checkBox_BeginReadAfterEventChar.TabIndex = 17;
			this.checkBox_BeginReadAfterEventChar.Text = "получать данные после отправки символа Event";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_BeginReadAfterEventChar, "Приступать к чтению данных после отправки символа Event (определён ниже).");
			// 
			// checkBox_DiscardNULL
			// 
			this.checkBox_DiscardNULL.Checked = true;
			this.checkBox_DiscardNULL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_DiscardNULL.Location = new System.Drawing.Point(8, 400);
			this.checkBox_DiscardNULL.Name = "checkBox_DiscardNULL";
			this.checkBox_DiscardNULL.Size = new System.Drawing.Size(176, 24);
			this.checkBox_DiscardNULL.TabIndex = 17;
			this.checkBox_DiscardNULL.Text = "сбрасывать пустые символы NULL=0x00";
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.DarkGreen;
			this.label18.Location = new System.Drawing.Point(0, 273);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(192, 3);
			this.label18.TabIndex = 18;
			// 
			// numericUpDown_Period
			// 
			this.numericUpDown_Period.Increment = new System.Decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDown_Period.Location = new System.Drawing.Point(8, 484);
			this.numericUpDown_Period.Maximum = new System.Decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown_Period.Minimum = new System.Decimal(new int[] {
            200,
            0,
            0,
            0});
			this.numericUpDown_Period.Name = "numericUpDown_Period";
			this.numericUpDown_Period.Size = new System.Drawing.Size(72, 20);
			this.numericUpDown_Period.TabIndex = 8;
			this.numericUpDown_Period.ThousandsSeparator = true;
			this.toolTip_PortParameters.SetToolTip(this.numericUpDown_Period, "Промежуток времени между отправкой пакета отмеченных строк");
			this.numericUpDown_Period.Value = new System.Decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// checkedListBox_TxHistory
			// 
			this.checkedListBox_TxHistory.BackColor = System.Drawing.SystemColors.Info;
			this.checkedListBox_TxHistory.CheckOnClick = true;
			this.checkedListBox_TxHistory.HorizontalScrollbar = true;
			this.checkedListBox_TxHistory.Location = new System.Drawing.Point(3, 88);
			this.checkedListBox_TxHistory.Name = "checkedListBox_TxHistory";
			this.checkedListBox_TxHistory.Size = new System.Drawing.Size(184, 229);
			this.checkedListBox_TxHistory.TabIndex = 3;
			this.toolTip_PortParameters.SetToolTip(this.checkedListBox_TxHistory, "История всех отправленных строк");
			this.checkedListBox_TxHistory.SelectedIndexChanged += new System.EventHandler(this.checkedListBox_TxHistory_SelectedIndexChanged);
			// 
			// checkedListBox_RxHistory
			// 
			this.checkedListBox_RxHistory.BackColor = System.Drawing.SystemColors.Info;
			this.checkedListBox_RxHistory.CheckOnClick = true;
			this.checkedListBox_RxHistory.HorizontalScrollbar = true;
			this.checkedListBox_RxHistory.Location = new System.Drawing.Point(3, 88);
			this.checkedListBox_RxHistory.Name = "checkedListBox_RxHistory";
			this.checkedListBox_RxHistory.Size = new System.Drawing.Size(184, 229);
			this.checkedListBox_RxHistory.TabIndex = 3;
			this.toolTip_PortParameters.SetToolTip(this.checkedListBox_RxHistory, "История всех полученных строк");
			this.checkedListBox_RxHistory.SelectedIndexChanged += new System.EventHandler(this.checkedListBox_RxHistory_SelectedIndexChanged);
			// 
			// checkBox_IsRepeat
			// 
			this.checkBox_IsRepeat.Location = new System.Drawing.Point(8, 460);
			this.checkBox_IsRepeat.Name = "checkBox_IsRepeat";
			this.checkBox_IsRepeat.Size = new System.Drawing.Size(176, 24);
			this.checkBox_IsRepeat.TabIndex = 7;
			this.checkBox_IsRepeat.Text = "повторять отправку каждые";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_IsRepeat, "Щелчок по окошку запустит/прекратит периодическую отправку отмеченных строк");
			this.checkBox_IsRepeat.CheckedChanged += new System.EventHandler(this.checkBox_IsRepeat_CheckedChanged);
			// 
			// checkBox_CTS
			// 
			this.checkBox_CTS.Location = new System.Drawing.Point(8, 551);
			this.checkBox_CTS.Name = "checkBox_CTS";
			this.checkBox_CTS.Size = new System.Drawing.Size(168, 24);
			this.checkBox_CTS.TabIndex = 12;
			this.checkBox_CTS.Text = "CTS (Clear To Send)";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_CTS, "Разрешение терминалу передавать данные (аппаратное управление потоком).");
			// 
			// checkBox_DSR
			// 
			this.checkBox_DSR.Location = new System.Drawing.Point(8, 584);
			this.checkBox_DSR.Name = "checkBox_DSR";
			this.checkBox_DSR.Size = new System.Drawing.Size(168, 24);
			this.checkBox_DSR.TabIndex = 13;
			this.checkBox_DSR.Text = "DSR (Data Set Ready)";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_DSR, "Сигнал готовности терминала отправить данные  (аппаратное управление потоком)." +
					"");
			// 
			// checkBox_TxXonXoff
			// 
			this.checkBox_TxXonXoff.Location = new System.Drawing.Point(8, 616);
			this.checkBox_TxXonXoff.Name = "checkBox_TxXonXoff";
			this.checkBox_TxXonXoff.Size = new System.Drawing.Size(168, 24);
			this.checkBox_TxXonXoff.TabIndex = 14;
			this.checkBox_TxXonXoff.Text = "Режим передачи Xon/Xoff";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_TxXonXoff, "Программное управление потоком передаваемых данных.");
			// 
			// checkBox_RxXonXoff
			// 
			this.checkBox_RxXonXoff.Location = new System.Drawing.Point(8, 616);
			this.checkBox_RxXonXoff.Name = "checkBox_RxXonXoff";
			this.checkBox_RxXonXoff.Size = new System.Drawing.Size(168, 24);
			this.checkBox_RxXonXoff.TabIndex = 8;
			this.checkBox_RxXonXoff.Text = "Режим приёма Xon/Xoff";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_RxXonXoff, "Программное управление потоком принимаемых данных.");
			// 
			// checkBox_GateOnDSR
			// 
			this.checkBox_GateOnDSR.Location = new System.Drawing.Point(8, 648);
			this.checkBox_GateOnDSR.Name = "checkBox_GateOnDSR";
			this.checkBox_GateOnDSR.Size = new System.Drawing.Size(176, 24);
			this.checkBox_GateOnDSR.TabIndex = 9;
			this.checkBox_GateOnDSR.Text = "Открывать поток при DSR";
			this.toolTip_PortParameters.SetToolTip(this.checkBox_GateOnDSR, "Начинать чтение получаемых данных по сигналу DSR от терминала (аппаратное управ" +
					"ление потоком).");
			// 
			// label_TitleRTS
			// 
			this.label_TitleRTS.Location = new System.Drawing.Point(8, 552);
			this.label_TitleRTS.Name = "label_TitleRTS";
			this.label_TitleRTS.Size = new System.Drawing.Size(120, 32);
			this.label_TitleRTS.TabIndex = 10;
			this.label_TitleRTS.Text = "RTS (Request To Send)";
			this.toolTip_PortParameters.SetToolTip(this.label_TitleRTS, "Режим использования сигнала о наличии у терминала данных для передачи (аппаратно" +
					"е управление потоком).");
			// 
			// label_TitleDTR
			// 
			this.label_TitleDTR.Location = new System.Drawing.Point(8, 584);
			this.label_TitleDTR.Name = "label_TitleDTR";
			this.label_TitleDTR.Size = new System.Drawing.Size(112, 32);
			this.label_TitleDTR.TabIndex = 11;
			this.label_TitleDTR.Text = "DTR (Data Terminal Ready)";
			this.toolTip_PortParameters.SetToolTip(this.label_TitleDTR, "Режим использования сигнала готовности терминала к обмену данными (аппаратное у" +
					"правление потоком).");
			// 
			// numericUpDown_BufferTxSize
			// 
			this.numericUpDown_BufferTxSize.Location = new System.Drawing.Point(144, 680);
			this.numericUpDown_BufferTxSize.Maximum = new System.Decimal(new int[] {
            16,
            0,
            0,
            0});
			this.numericUpDown_BufferTxSize.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_BufferTxSize.Name = "numericUpDown_BufferTxSize";
			this.numericUpDown_BufferTxSize.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_BufferTxSize.TabIndex = 16;
			this.toolTip_PortParameters.SetToolTip(this.numericUpDown_BufferTxSize, "Размер аппаратного буфера FIFO");
            this.numericUpDown_BufferTxSize.Value = new System.Decimal(new int[] {
                16,
                0,
                0,
                0});
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 680);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(136, 16);
			this.label16.TabIndex = 17;
			this.label16.Text = "Размер буфера Tx, байт";
			this.toolTip_PortParameters.SetToolTip(this.label16, "Размер аппаратного буфера FIFO");
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 680);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(136, 16);
			this.label17.TabIndex = 13;
			this.label17.Text = "Размер буфера Rx, байт";
			this.toolTip_PortParameters.SetToolTip(this.label17, "Размер аппаратного буфера FIFO");
			// 
			// numericUpDown_BufferRxSize
			// 
			this.numericUpDown_BufferRxSize.Location = new System.Drawing.Point(144, 680);
			this.numericUpDown_BufferRxSize.Maximum = new System.Decimal(new int[] {
            14,
            0,
            0,
            0});
			this.numericUpDown_BufferRxSize.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_BufferRxSize.Name = "numericUpDown_BufferRxSize";
			this.numericUpDown_BufferRxSize.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_BufferRxSize.TabIndex = 14;
			this.toolTip_PortParameters.SetToolTip(this.numericUpDown_BufferRxSize, "Размер аппаратного буфера FIFO");
            this.numericUpDown_BufferRxSize.Value = new System.Decimal(new int[] {
                14,
                0,
                0,
                0});
            // 
            // mainMenu_ComPort
            // 
            this.mainMenu_ComPort.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_File,
            this.menuItem_Custom,
            this.menuItem_Help});
			// 
			// menuItem_File
			// 
			this.menuItem_File.Index = 0;
			this.menuItem_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_File_Open,
            this.menuItem_File_SaveTx,
            this.menuItem_File_SaveRx,
            this.menuItem_File_Hide,
            this.menuItem_File_SaveAsDefault,
            this.menuItem3,
            this.menuItem_File_Exit});
			this.menuItem_File.Text = "&Файл";
			// 
			// menuItem_File_Open
			// 
			this.menuItem_File_Open.Index = 0;
			this.menuItem_File_Open.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItem_File_Open.Text = "&Присоединить к списку TX строки из файла...";
			this.menuItem_File_Open.Click += new System.EventHandler(this.menuItem_File_Open_Click);
			// 
			// menuItem_File_SaveTx
			// 
			this.menuItem_File_SaveTx.Index = 1;
			this.menuItem_File_SaveTx.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			this.menuItem_File_SaveTx.Text = "Сохранить отмеченные строки &TX ...";
			this.menuItem_File_SaveTx.Click += new System.EventHandler(this.menuItem_File_SaveTx_Click);
			// 
			// menuItem_File_SaveRx
			// 
			this.menuItem_File_SaveRx.Index = 2;
			this.menuItem_File_SaveRx.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftR;
			this.menuItem_File_SaveRx.Text = "Сохранить отмеченные строки &RX...";
			this.menuItem_File_SaveRx.Click += new System.EventHandler(this.menuItem_File_SaveRx_Click);
			// 
			// menuItem_File_Hide
			// 
			this.menuItem_File_Hide.Index = 3;
			this.menuItem_File_Hide.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
			this.menuItem_File_Hide.Text = "&Скрыть окно";
			this.menuItem_File_Hide.Click += new System.EventHandler(this.menuItem_File_Hide_Click);
			// 
			// menuItem_File_SaveAsDefault
			// 
			this.menuItem_File_SaveAsDefault.Index = 4;
			this.menuItem_File_SaveAsDefault.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItem_File_SaveAsDefault.Text = "Сохранить &текущие настройки как настройки по умолчанию";
			this.menuItem_File_SaveAsDefault.Click += new System.EventHandler(this.menuItem_File_SaveAsDefault_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "-";
			// 
			// menuItem_File_Exit
			// 
			this.menuItem_File_Exit.Index = 6;
			this.menuItem_File_Exit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItem_File_Exit.Text = "В&ыход";
			this.menuItem_File_Exit.Click += new System.EventHandler(this.menuItem_File_Exit_Click);
			// 
			// menuItem_Custom
			// 
			this.menuItem_Custom.Index = 1;
			this.menuItem_Custom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Custom_Input,
            this.menuItem_Custom_Seance,
            this.menuItem_Custom_PortParams});
			this.menuItem_Custom.Text = "&Настройка";
			// 
			// menuItem_Custom_Input
			// 
			this.menuItem_Custom_Input.Index = 0;
			this.menuItem_Custom_Input.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Custom_Input_ASCII,
            this.menuItem_Custom_Input_HEX});
			this.menuItem_Custom_Input.Text = "Режимы &отображения RX";
			// 
			// menuItem_Custom_Input_ASCII
			// 
			this.menuItem_Custom_Input_ASCII.Checked = true;
			this.menuItem_Custom_Input_ASCII.Index = 0;
			this.menuItem_Custom_Input_ASCII.RadioCheck = true;
			this.menuItem_Custom_Input_ASCII.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
			this.menuItem_Custom_Input_ASCII.Text = "Символьный (&ASCII)";
			this.menuItem_Custom_Input_ASCII.Click += new System.EventHandler(this.menuItem_Custom_Input_ASCII_Click);
			// 
			// menuItem_Custom_Input_HEX
			// 
			this.menuItem_Custom_Input_HEX.Index = 1;
			this.menuItem_Custom_Input_HEX.RadioCheck = true;
			this.menuItem_Custom_Input_HEX.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftX;
			this.menuItem_Custom_Input_HEX.Text = "16-тиричный &(HEX)";
			this.menuItem_Custom_Input_HEX.Click += new System.EventHandler(this.menuItem_Custom_Input_HEX_Click);
			// 
			// menuItem_Custom_Seance
			// 
			this.menuItem_Custom_Seance.Index = 1;
			this.menuItem_Custom_Seance.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Custom_Seance_IsCRAppend,
            this.menuItem_Custom_Seance_IsCommandLineCleared});
			this.menuItem_Custom_Seance.Text = "Режимы &сеанса";
			// 
			// menuItem_Custom_Seance_IsCRAppend
			// 
			this.menuItem_Custom_Seance_IsCRAppend.Checked = true;
			this.menuItem_Custom_Seance_IsCRAppend.Index = 0;
			this.menuItem_Custom_Seance_IsCRAppend.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftZ;
			this.menuItem_Custom_Seance_IsCRAppend.Text = "&Завершать все команды символом \'CR\'=\"\\r\"=0x0D";
			this.menuItem_Custom_Seance_IsCRAppend.Click += new System.EventHandler(this.menuItem_Custom_Seance_IsCRAppend_Click);
			// 
			// menuItem_Custom_Seance_IsCommandLineCleared
			// 
			this.menuItem_Custom_Seance_IsCommandLineCleared.Checked = true;
			this.menuItem_Custom_Seance_IsCommandLineCleared.Index = 1;
			this.menuItem_Custom_Seance_IsCommandLineCleared.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			this.menuItem_Custom_Seance_IsCommandLineCleared.Text = "&Очищать командный буфер после отправки";
			this.menuItem_Custom_Seance_IsCommandLineCleared.Click += new System.EventHandler(this.menuItem_Custom_Seance_IsCommandLineCleared_Click);
			// 
			// menuItem_Custom_PortParams
			// 
			this.menuItem_Custom_PortParams.Index = 2;
			this.menuItem_Custom_PortParams.Text = "&Параметры порта...";
			this.menuItem_Custom_PortParams.Visible = false;
			// 
			// menuItem_Help
			// 
			this.menuItem_Help.Index = 2;
			this.menuItem_Help.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Help_About});
			this.menuItem_Help.Text = "&Справки";
			// 
			// menuItem_Help_About
			// 
			this.menuItem_Help_About.Index = 0;
			this.menuItem_Help_About.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuItem_Help_About.Text = "&О программе...";
			this.menuItem_Help_About.Click += new System.EventHandler(this.menuItem_Help_About_Click);
			// 
			// toolBar_Main
			// 
			this.toolBar_Main.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton_ASCIIorHEX,
            this.toolBarButton_AddCR,
            this.toolBarButton_ClearTx,
            this.toolBarButton_Separator1,
            this.toolBarButton_Hide});
			this.toolBar_Main.ButtonSize = new System.Drawing.Size(90, 18);
			this.toolBar_Main.DropDownArrows = true;
			this.toolBar_Main.Location = new System.Drawing.Point(0, 0);
			this.toolBar_Main.Name = "toolBar_Main";
			this.toolBar_Main.ShowToolTips = true;
			this.toolBar_Main.Size = new System.Drawing.Size(594, 28);
			this.toolBar_Main.TabIndex = 3;
			this.toolBar_Main.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar_Main.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_Main_ButtonClick);
			// 
			// toolBarButton_ASCIIorHEX
			// 
			this.toolBarButton_ASCIIorHEX.Name = "toolBarButton_ASCIIorHEX";
			this.toolBarButton_ASCIIorHEX.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton_ASCIIorHEX.Tag = "ASCIIorHEX";
			this.toolBarButton_ASCIIorHEX.Text = "ASCII";
			this.toolBarButton_ASCIIorHEX.ToolTipText = "Вид принятой строки: ASCII or HEX (Ctrl+Shift+A или Ctrl+Shift+X)";
			// 
			// toolBarButton_AddCR
			// 
			this.toolBarButton_AddCR.Name = "toolBarButton_AddCR";
			this.toolBarButton_AddCR.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton_AddCR.Tag = "AddCR";
			this.toolBarButton_AddCR.Text = "Add CarRet";
			this.toolBarButton_AddCR.ToolTipText = "Завершать/Не завершать строку Tx символом CR=ODh (Ctrl+Shift+Z)";
			// 
			// toolBarButton_ClearTx
			// 
			this.toolBarButton_ClearTx.Name = "toolBarButton_ClearTx";
			this.toolBarButton_ClearTx.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton_ClearTx.Tag = "ClearTx";
			this.toolBarButton_ClearTx.Text = "ClearTx";
			this.toolBarButton_ClearTx.ToolTipText = "Очищать/Не очищать буфер Tx после отправки (Ctrl+Shift+C)";
			// 
			// toolBarButton_Separator1
			// 
			this.toolBarButton_Separator1.Name = "toolBarButton_Separator1";
			this.toolBarButton_Separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton_Hide
			// 
			this.toolBarButton_Hide.Name = "toolBarButton_Hide";
			this.toolBarButton_Hide.Tag = "Hide";
			this.toolBarButton_Hide.Text = "Скрыть";
			this.toolBarButton_Hide.ToolTipText = "Скрыть окно без изменения настроек (Ctrl+M)";
			// 
			// panel_RX
			// 
			this.panel_RX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_RX.Controls.Add(this.numericUpDown_BufferRxSize);
			this.panel_RX.Controls.Add(this.label17);
			this.panel_RX.Controls.Add(this.comboBox_RTS);
			this.panel_RX.Controls.Add(this.label_TitleDTR);
			this.panel_RX.Controls.Add(this.label_TitleRTS);
			this.panel_RX.Controls.Add(this.checkBox_GateOnDSR);
			this.panel_RX.Controls.Add(this.checkBox_RxXonXoff);
			this.panel_RX.Controls.Add(this.button_SaveCheckedRXHistory);
			this.panel_RX.Controls.Add(this.button_ClearRxHistory);
			this.panel_RX.Controls.Add(this.button_UnCheckAllRx);
			this.panel_RX.Controls.Add(this.button_CheckAllRx);
			this.panel_RX.Controls.Add(this.checkedListBox_RxHistory);
			this.panel_RX.Controls.Add(this.textBox_HistoryRX);
			this.panel_RX.Controls.Add(this.button_ClearRX);
			this.panel_RX.Controls.Add(this.label9);
			this.panel_RX.Controls.Add(this.textBox_Accepted);
			this.panel_RX.Controls.Add(this.label8);
			this.panel_RX.Controls.Add(this.comboBox_DTR);
			this.panel_RX.Controls.Add(this.label2);
			this.panel_RX.Location = new System.Drawing.Point(400, 32);
			this.panel_RX.Name = "panel_RX";
			this.panel_RX.Size = new System.Drawing.Size(192, 704);
			this.panel_RX.TabIndex = 18;
			// 
			// comboBox_RTS
			// 
			this.comboBox_RTS.Location = new System.Drawing.Point(120, 552);
			this.comboBox_RTS.Name = "comboBox_RTS";
			this.comboBox_RTS.Size = new System.Drawing.Size(64, 21);
			this.comboBox_RTS.TabIndex = 12;
			this.comboBox_RTS.Text = "None";
			// 
			// button_SaveCheckedRXHistory
			// 
		    this.button_SaveCheckedRXHistory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.button_SaveCheckedRXHistory.Location = new System.Drawing.Point(8, 511);
			this.button_SaveCheckedRXHistory.Name = "button_SaveCheckedRXHistory";
			this.button_SaveCheckedRXHistory.Size = new System.Drawing.Size(177, 32);
			this.button_SaveCheckedRXHistory.TabIndex = 7;
			this.button_SaveCheckedRXHistory.Text = "Сохранить отмеченные строки RX";
			this.button_SaveCheckedRXHistory.Click += new System.EventHandler(this.menuItem_File_SaveRx_Click);
			// 
			// button_ClearRxHistory
			// 
			this.button_ClearRxHistory.Location = new System.Drawing.Point(8, 392);
			this.button_ClearRxHistory.Name = "button_ClearRxHistory";
			this.button_ClearRxHistory.Size = new System.Drawing.Size(177, 24);
			this.button_ClearRxHistory.TabIndex = 6;
			this.button_ClearRxHistory.Text = "Удалить отмеченные";
			this.button_ClearRxHistory.Click += new System.EventHandler(this.button_ClearRxHistory_Click);
			// 
			// button_UnCheckAllRx
			// 
			this.button_UnCheckAllRx.Location = new System.Drawing.Point(8, 360);
			this.button_UnCheckAllRx.Name = "button_UnCheckAllRx";
			this.button_UnCheckAllRx.Size = new System.Drawing.Size(177, 24);
			this.button_UnCheckAllRx.TabIndex = 5;
			this.button_UnCheckAllRx.Text = "Снять все отметки";
			this.button_UnCheckAllRx.Click += new System.EventHandler(this.button_UnCheckAllRx_Click);
			// 
			// button_CheckAllRx
			// 
			this.button_CheckAllRx.Location = new System.Drawing.Point(8, 328);
			this.button_CheckAllRx.Name = "button_CheckAllRx";
			this.button_CheckAllRx.Size = new System.Drawing.Size(177, 24);
			this.button_CheckAllRx.TabIndex = 4;
			this.button_CheckAllRx.Text = "Отметить все строки";
			this.button_CheckAllRx.Click += new System.EventHandler(this.button_CheckAllRx_Click);
			// 
			// textBox_HistoryRX
			// 
			this.textBox_HistoryRX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_HistoryRX.Location = new System.Drawing.Point(7, 32);
			this.textBox_HistoryRX.Name = "textBox_HistoryRX";
			this.textBox_HistoryRX.Size = new System.Drawing.Size(145, 21);
			this.textBox_HistoryRX.TabIndex = 0;
			this.textBox_HistoryRX.WordWrap = false;
			// 
			// button_ClearRX
			// 
			this.button_ClearRX.Location = new System.Drawing.Point(8, 59);
			this.button_ClearRX.Name = "button_ClearRX";
			this.button_ClearRX.Size = new System.Drawing.Size(177, 24);
			this.button_ClearRX.TabIndex = 1;
			this.button_ClearRX.Text = "Очистить";
			this.button_ClearRX.Click += new System.EventHandler(this.button_ClearRX_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(136, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "Принято";
			// 
			// textBox_Accepted
			// 
			this.textBox_Accepted.Location = new System.Drawing.Point(160, 32);
			this.textBox_Accepted.Name = "textBox_Accepted";
			this.textBox_Accepted.ReadOnly = true;
			this.textBox_Accepted.Size = new System.Drawing.Size(24, 20);
			this.textBox_Accepted.TabIndex = 1;
			this.textBox_Accepted.TabStop = false;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label8.ForeColor = System.Drawing.Color.Indigo;
			this.label8.Location = new System.Drawing.Point(8, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Буфер RX";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox_DTR
			// 
			this.comboBox_DTR.Location = new System.Drawing.Point(120, 592);
			this.comboBox_DTR.Name = "comboBox_DTR";
			this.comboBox_DTR.Size = new System.Drawing.Size(64, 21);
			this.comboBox_DTR.TabIndex = 12;
			this.comboBox_DTR.Text = "None";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.DarkGreen;
			this.label2.Location = new System.Drawing.Point(0, 546);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 3);
			this.label2.TabIndex = 18;
			// 
			// panel_TX
			// 
			this.panel_TX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_TX.Controls.Add(this.label_Line);
			this.panel_TX.Controls.Add(this.label16);
			this.panel_TX.Controls.Add(this.numericUpDown_BufferTxSize);
			this.panel_TX.Controls.Add(this.checkBox_TxWhenRxOff);
			this.panel_TX.Controls.Add(this.checkBox_TxXonXoff);
			this.panel_TX.Controls.Add(this.checkBox_DSR);
			this.panel_TX.Controls.Add(this.checkBox_CTS);
			this.panel_TX.Controls.Add(this.button_SaveCheckedTXHistory);
			this.panel_TX.Controls.Add(this.numericUpDown_Period);
			this.panel_TX.Controls.Add(this.button_ClearTxHistory);
			this.panel_TX.Controls.Add(this.label15);
			this.panel_TX.Controls.Add(this.checkBox_IsRepeat);
			this.panel_TX.Controls.Add(this.button_UnCheckAllTx);
			this.panel_TX.Controls.Add(this.button_CheckAllTx);
			this.panel_TX.Controls.Add(this.button_TransmitTXHistory);
			this.panel_TX.Controls.Add(this.checkedListBox_TxHistory);
			this.panel_TX.Controls.Add(this.textBox_BufferTX);
			this.panel_TX.Controls.Add(this.button_TransmitTX);
			this.panel_TX.Controls.Add(this.label10);
			this.panel_TX.Controls.Add(this.textBox_Transmited);
			this.panel_TX.Controls.Add(this.label11);
			this.panel_TX.Location = new System.Drawing.Point(200, 32);
			this.panel_TX.Name = "panel_TX";
			this.panel_TX.Size = new System.Drawing.Size(192, 704);
			this.panel_TX.TabIndex = 19;
			// 
			// label_Line
			// 
			this.label_Line.BackColor = System.Drawing.Color.DarkGreen;
			this.label_Line.Location = new System.Drawing.Point(0, 546);
			this.label_Line.Name = "label_Line";
			this.label_Line.Size = new System.Drawing.Size(192, 3);
			this.label_Line.TabIndex = 18;
			// 
			// checkBox_TxWhenRxOff
			// 
			this.checkBox_TxWhenRxOff.Location = new System.Drawing.Point(8, 637);
			this.checkBox_TxWhenRxOff.Name = "checkBox_TxWhenRxOff";
			this.checkBox_TxWhenRxOff.Size = new System.Drawing.Size(176, 40);
			this.checkBox_TxWhenRxOff.TabIndex = 15;
			this.checkBox_TxWhenRxOff.Text = "Отправлять буфер Tx при получении в Rx символа Xoff";
			// 
			// button_SaveCheckedTXHistory
			// 
			this.button_SaveCheckedTXHistory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.button_SaveCheckedTXHistory.Location = new System.Drawing.Point(7, 511);
			this.button_SaveCheckedTXHistory.Name = "button_SaveCheckedTXHistory";
			this.button_SaveCheckedTXHistory.Size = new System.Drawing.Size(177, 32);
			this.button_SaveCheckedTXHistory.TabIndex = 11;
			this.button_SaveCheckedTXHistory.Text = "Сохранить отмеченные строки TX";
			this.button_SaveCheckedTXHistory.Click += new System.EventHandler(this.menuItem_File_SaveTx_Click);
			// 
			// button_ClearTxHistory
			// 
			this.button_ClearTxHistory.Location = new System.Drawing.Point(7, 392);
			this.button_ClearTxHistory.Name = "button_ClearTxHistory";
			this.button_ClearTxHistory.Size = new System.Drawing.Size(177, 24);
			this.button_ClearTxHistory.TabIndex = 10;
			this.button_ClearTxHistory.Text = "Удалить отмеченные";
			this.button_ClearTxHistory.Click += new System.EventHandler(this.button_ClearTxHistory_Click);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(88, 484);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(80, 23);
			this.label15.TabIndex = 9;
			this.label15.Text = "миллисекунд";
			// 
			// button_UnCheckAllTx
			// 
			this.button_UnCheckAllTx.Location = new System.Drawing.Point(7, 360);
			this.button_UnCheckAllTx.Name = "button_UnCheckAllTx";
			this.button_UnCheckAllTx.Size = new System.Drawing.Size(177, 24);
			this.button_UnCheckAllTx.TabIndex = 6;
			this.button_UnCheckAllTx.Text = "Снять все отметки";
			this.button_UnCheckAllTx.Click += new System.EventHandler(this.button_UnCheckAllTx_Click);
			// 
			// button_CheckAllTx
			// 
			this.button_CheckAllTx.Location = new System.Drawing.Point(7, 328);
			this.button_CheckAllTx.Name = "button_CheckAllTx";
			this.button_CheckAllTx.Size = new System.Drawing.Size(177, 24);
			this.button_CheckAllTx.TabIndex = 5;
			this.button_CheckAllTx.Text = "Отметить все строки";
			this.button_CheckAllTx.Click += new System.EventHandler(this.button_CheckAllTx_Click);
			// 
			// button_TransmitTXHistory
			// 
			this.button_TransmitTXHistory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.button_TransmitTXHistory.Location = new System.Drawing.Point(7, 424);
			this.button_TransmitTXHistory.Name = "button_TransmitTXHistory";
			this.button_TransmitTXHistory.Size = new System.Drawing.Size(177, 32);
			this.button_TransmitTXHistory.TabIndex = 4;
			this.button_TransmitTXHistory.Text = "Отправить отмеченные строки";
			this.button_TransmitTXHistory.Click += new System.EventHandler(this.button_TransmitTXHistory_Click);
			// 
			// textBox_BufferTX
			// 
			this.textBox_BufferTX.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_BufferTX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_BufferTX.Location = new System.Drawing.Point(7, 32);
			this.textBox_BufferTX.Name = "textBox_BufferTX";
			this.textBox_BufferTX.Size = new System.Drawing.Size(145, 21);
			this.textBox_BufferTX.TabIndex = 0;
			this.textBox_BufferTX.WordWrap = false;
			this.textBox_BufferTX.TextChanged += new System.EventHandler(this.textBox_BufferTX_TextChanged);
			// 
			// button_TransmitTX
			// 
			this.button_TransmitTX.Location = new System.Drawing.Point(7, 59);
			this.button_TransmitTX.Name = "button_TransmitTX";
			this.button_TransmitTX.Size = new System.Drawing.Size(177, 24);
			this.button_TransmitTX.TabIndex = 1;
			this.button_TransmitTX.Text = "Отправить строку";
			this.button_TransmitTX.Click += new System.EventHandler(this.button_TransmitTX_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(120, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(69, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "Отправлено";
			// 
			// textBox_Transmited
			// 
			this.textBox_Transmited.Location = new System.Drawing.Point(160, 32);
			this.textBox_Transmited.Name = "textBox_Transmited";
			this.textBox_Transmited.ReadOnly = true;
			this.textBox_Transmited.Size = new System.Drawing.Size(24, 20);
			this.textBox_Transmited.TabIndex = 1;
			this.textBox_Transmited.TabStop = false;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label11.ForeColor = System.Drawing.Color.Indigo;
			this.label11.Location = new System.Drawing.Point(8, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Буфер TX";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ComPortFormMain
			// 
			this.AcceptButton = this.button_TransmitTX;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(594, 739);
			this.Controls.Add(this.panel_TX);
			this.Controls.Add(this.panel_RX);
			this.Controls.Add(this.toolBar_Main);
			this.Controls.Add(this.panel_PortParameters);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Location = new System.Drawing.Point(10, 10);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu_ComPort;
			this.Name = "ComPortFormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Интерфейс настройки и тестирования Com-порта";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.panel_PortParameters.ResumeLayout(false);
			this.groupBox_TimeOuts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ConstTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MultTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxTimeOut)).EndInit();
			this.groupBox_CharSet.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Period)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BufferTxSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BufferRxSize)).EndInit();
			this.panel_RX.ResumeLayout(false);
			this.panel_RX.PerformLayout();
			this.panel_TX.ResumeLayout(false);
			this.panel_TX.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Load event handler; it forwards to the public overload so the same setup can also be run
		/// again by outside code.
		/// </summary>
		private void FormMain_Load(object sender, System.EventArgs e)
		{
			FormMain_Load();
		}

		/// <summary>
		/// Первоначальные (ДЕФОЛТНЫЕ) установки главного окна.
		/// </summary>
		public void FormMain_Load()
		{
			 //###\сначала выставим ДЕФОЛТНЫЕ параметры: ВАЖНО МЕНЯТЬ ТОЛЬКО НАПИСАННОЕ ВРУЧНУЮ, а не то, что сохраняется в XML
									menuItem_Custom_Input_ASCII.Checked=true;
									// The ASCII/HEX menu checks and the toolbar button are set to
									// agree, because HEXorASCII inverts each of them on its own
									// and would keep any mismatch.
									menuItem_Custom_Input_HEX.Checked=false;
									toolBarButton_ASCIIorHEX.Pushed=false;
									toolBarButton_ASCIIorHEX.Text="ASCII";
							// Chained assignment: the menu check and the flag both become true in
							// one step.
							bool_IsCRAppended=menuItem_Custom_Seance_IsCRAppend.Checked= true;
			bool_IsCommandLineCleared=menuItem_Custom_Seance_IsCommandLineCleared.Checked= true;
			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so these
			// selections never change rs232_CommPort.PortName; an index outside a list's range
			// throws ArgumentOutOfRangeException.
			comboBox_Ports.SelectedIndex =		int_PortsSelectedIndexDefault ;
			comboBox_BaudRate.SelectedIndex=	int_BaudRateSelectedIndexDefault ;
			comboBox_Parity.SelectedIndex=		int_ParitySelectedIndexDefault;
			comboBox_StopBits.SelectedIndex=	int_StopBitsSelectedIndexDefault;
			comboBox_DataBits.SelectedIndex=	int_DataBitsSelectedIndexDefault;
			comboBox_StreamControl.SelectedIndex=int_StreamControlSelectedIndexDefault ;
			// Settings saved by SaveStateParamAsDefault override the hard-coded defaults just set.
			if(File.Exists(str_ParamsFileName)) //### затем то, что сохранено в XML как настройки умолчания
			{
				xmlDocument_ParamsForSaving.Load(str_ParamsFileName);
				// Each attribute is looked up by the combo's Name. A file without one of the six
				// names, or with a non-numeric value, makes int.Parse throw here, and nothing in
				// this method catches it.
				foreach(ComboBox comboBox in comboBoxArray_Params)
					comboBox.SelectedIndex=int.Parse(xmlDocument_ParamsForSaving.DocumentElement.GetAttribute(comboBox.Name));
				// Restores the window position saved from Left and Top; StartPosition is Manual,
				// so the assignment is kept.
				Location=new System.Drawing.Point(int.Parse(xmlDocument_ParamsForSaving.DocumentElement.GetAttribute("Left")),int.Parse(xmlDocument_ParamsForSaving.DocumentElement.GetAttribute("Top")));
			}
			// Counters start at "0"; TransmitTX and the receive handler overwrite them with the
			// length of each line.
			textBox_Transmited.Text="0";									//### обнуляем счётчик переданных символов
			textBox_Accepted.Text="0";			  						 	//### обнуляем счётчик принятых символов
			// Each combo gets its own ArrayList copy, so under the form's BindingContext each one
			// keeps its own current position instead of moving with the others.
			comboBox_RxPortClosingChar.DataSource    = new System.Collections.ArrayList(ComPort.KeyCode.AllKeys);
			comboBox_XonChar.DataSource              = new System.Collections.ArrayList(ComPort.KeyCode.AllKeys); //### кодовые последовательности
			comboBox_XoffChar.DataSource             = new System.Collections.ArrayList(ComPort.KeyCode.AllKeys); //### управляющих символов
			comboBox_EOFChar.DataSource              = new System.Collections.ArrayList(ComPort.KeyCode.AllKeys);
			comboBox_EventChar.DataSource            = new System.Collections.ArrayList(ComPort.KeyCode.AllKeys);
			comboBox_ErrorChar.DataSource            = new System.Collections.ArrayList(ComPort.KeyCode.AllKeys);
			// These indices select entries of ComPort.KeyCode.AllKeys by position, so they depend
			// on that list's order and must stay below its count.
			comboBox_RxPortClosingChar.SelectedIndex = 127;
			comboBox_XonChar.SelectedIndex           =  17; //### установка управляющих символов в соответствии со стандартом
			comboBox_XoffChar.SelectedIndex          =  19;
			comboBox_EOFChar.SelectedIndex           =  26;
			comboBox_EventChar.SelectedIndex         =   0;
			comboBox_ErrorChar.SelectedIndex         =  63;
			comboBox_RTS.DataSource                  = strArray_UsingRtsDtr;
			comboBox_DTR.DataSource                  = strArray_UsingRtsDtr; //### установка четырёх дисциплин управления RTS и DTR
			//### Теперь добавим пояснения к формам RX и TX
			toolTip_PortParameters.SetToolTip(panel_PortParameters,    "Задайте параметры открываемого порта");
			toolTip_PortParameters.SetToolTip(button_PortOnOff,        "Открыть или закрыть порт с выбранными параметрами");
			toolTip_PortParameters.SetToolTip(button_TransmitTXHistory,"Отправить выбранный набор команд");
			toolTip_PortParameters.SetToolTip(button_TransmitTX,       "Отправить в COM-порт командную строку символов");
			toolTip_PortParameters.SetToolTip(textBox_Transmited,      "Отправлено управляющих символов"); //### выведем в виде "всплывающих подсказок"
			toolTip_PortParameters.SetToolTip(textBox_Accepted,        "Принято управляющих символов");
			toolTip_PortParameters.SetToolTip(textBox_BufferTX,        "Введите управляющие символы (не более 15)");
			toolTip_PortParameters.SetToolTip(numericUpDown_Period,    "Промежуток времени между отправкой пакета отмеченных строк");
			// Send and history buttons start disabled; PortOnOff, TransmitTX,
			// UpdateControlAccessTx/Rx and the receive handler enable them as the port opens and
			// lines appear.
			button_TransmitTX.Enabled        =	false;
			button_CheckAllTx.Enabled        =	false;
			button_UnCheckAllTx.Enabled      =	false;
			button_ClearTxHistory.Enabled    =	false; 	//### делаем все кнопки, дающие доступ к отправке или истории,
			button_TransmitTXHistory.Enabled =  false; 	//### не активными до открытия порта или приёма принятых символов
			button_SaveCheckedTXHistory.Enabled=false;
			checkBox_IsRepeat.Enabled		   =false;
			button_ClearRX.Enabled           =  false;
			button_CheckAllRx.Enabled        =  false;
			button_UnCheckAllRx.Enabled      =  false;
			button_ClearRxHistory.Enabled    =  false;
			button_SaveCheckedRXHistory.Enabled= false;
			//### Подключаем делегаты событий нашего порта: вывод сообщений об успешной отправке или приёме
			//### (метод вызывается и при показе окна, поэтому прежние подключения сначала снимаем)
			rs232_CommPort.event_DataTransmitted -= new Rs232.delegate_DataTransmitted(this.rs232_CommPort_event_DataTransmitted);
			rs232_CommPort.event_DataReceived -= new Rs232.delegate_DataReceived(this.rs232_CommPort_event_DataReceived);
			rs232_CommPort.DataReceived -= new SerialDataReceivedEventHandler(rs232_CommPort_DataReceived);
			rs232_CommPort.PinChanged -= new SerialPinChangedEventHandler(rs232_CommPort_PinChanged);
			rs232_CommPort.event_DataTransmitted += new Rs232.delegate_DataTransmitted(this.rs232_CommPort_event_DataTransmitted); // Сообщение об успешной отправке в текстовом поле
			rs232_CommPort.event_DataReceived += new Rs232.delegate_DataReceived(this.rs232_CommPort_event_DataReceived); // Сообщение об успешном приеме в текстовом поле
			rs232_CommPort.DataReceived += new SerialDataReceivedEventHandler(rs232_CommPort_DataReceived);
			rs232_CommPort.PinChanged += new SerialPinChangedEventHandler(rs232_CommPort_PinChanged); // Сообщение об изменении состояния линий порта
			// Cross-thread checks are turned off for PinChanged, which SerialPort raises on a thread
			// of its own; Rs232's line events come on the thread that started the exchange.
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
		}
		//Сообщение об обнаружении байт в буфере
		private void rs232_CommPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
		}
		//Сообщение об изменении состояния вывода
		private void rs232_CommPort_event_PinChanged(Rs232 Source,  string str_Message)
		{
		}
		//Открытие файла библиотеки команд
		private void menuItem_File_Open_Click(object sender, System.EventArgs e)
		{
			//присоединение к списку TX истории из файла для дальнейшей работы с командами
			openFileDialog_Menu.RestoreDirectory=true;
			// Only the default extension; the filter and the EndsWith check are what actually
			// restrict the name.
			openFileDialog_Menu.DefaultExt="txt";
			openFileDialog_Menu.Filter="Файлы с окончанием cmd.txt|*cmd.txt";
			// The dialog reopens after each rejected name until a valid file is read or the user
			// cancels.
			while(openFileDialog_Menu.ShowDialog()==DialogResult.OK)
				if(openFileDialog_Menu.FileName.EndsWith("cmd.txt"))
				{
					// The EndsWith test is case-sensitive: "listcmd.txt" passes, while
					// "listCMD.TXT" shows the warning and reopens the dialog.
					string fileName=openFileDialog_Menu.FileName;
					using(StreamReader streamReader=File.OpenText(fileName))
					{
						string inputLine=""; // строка с Tx-командой из нового файла
						// Each line is inserted at the top, so the order is reversed: a file with
						// lines a, b, c shows c, b, a above the existing history. Duplicates are
						// not filtered here.
						while((inputLine=streamReader.ReadLine())!=null)
							checkedListBox_TxHistory.Items.Insert(0,inputLine);
						streamReader.Close();
					}
					// Refreshes the TX buttons so "Отметить все строки" becomes available for the
					// new lines.
					UpdateControlAccessTx();
					break;
				}
				else
				{
					str_MessText="Имя файла (с учётом регистра) должно завершаться символами cmd.txt\nНайдите такое имя или откажитесь от присоединения строк.";
					str_MessTitle="ComPort Недопустимое имя файла";
					ValtevikMsgBoxCall.ShowWarning(str_MessText,str_MessTitle);
				}
		}
		//Сохранение отмеченных строк TX в файл
		private void menuItem_File_SaveTx_Click(object sender, System.EventArgs e)
		{
			// The menu item and button_SaveCheckedTXHistory both use this handler.
			SaveTx();
		}
		//Сохранение отмеченных строк RX в файл
		private void menuItem_File_SaveRx_Click(object sender, System.EventArgs e)
		{
			// The menu item and button_SaveCheckedRXHistory both use this handler.
			SaveRx();
		}
		//Прячем форму, но в следующее открытие формы её содержимое (текст) и параметры
		//(например, маштаб) будут сохранены и открыты (показаны) в той же ситуации
		private void menuItem_File_Hide_Click(object sender, System.EventArgs e)
		{
			// Shown with ShowDialog (Shift+Esc), the dialog is ended instead: under Mono, Hide()
			// would leave its owner disabled.
			if(this.Modal)
				this.DialogResult = DialogResult.Cancel;
			else
				this.Hide();
		}
		//Сохранение текущих параметров как стандартных значений для следующего запуска
		private void menuItem_File_SaveAsDefault_Click(object sender, System.EventArgs e)
		{
			// The menu command saves without asking, unlike menuItem_File_Exit_Click.
			SaveStateParamAsDefault();
		}
		//Процедура сохранения текущих параметров как стандартных значений
		private void SaveStateParamAsDefault()
		{
			// Starting from an empty root drops anything loaded earlier, so the file holds only
			// the six combo indices plus Left and Top, for example <ComPort comboBox_Ports="0"
			// comboBox_BaudRate="4" ... Left="10" Top="10"/>.
			xmlDocument_ParamsForSaving.LoadXml("<ComPort/>");
			foreach(ComboBox comboBox in comboBoxArray_Params) // индексы, выбранные в списках параметров порта
				xmlDocument_ParamsForSaving.DocumentElement.SetAttribute(comboBox.Name,comboBox.SelectedIndex.ToString());
			xmlDocument_ParamsForSaving.DocumentElement.SetAttribute("Left",Left.ToString()); // место расположения окна
			xmlDocument_ParamsForSaving.DocumentElement.SetAttribute("Top",Top.ToString());
			xmlDocument_ParamsForSaving.Save(str_ParamsFileName);
		}
		//Списки параметров порта, сохраняемые в XML-файле
		private ComboBox[] comboBoxArray_Params
		{
			// The same list drives both saving and loading. A combo added here is also expected on
			// load, so files saved before the change lack its attribute.
			get {return new ComboBox[] {comboBox_Ports,comboBox_BaudRate,comboBox_Parity,comboBox_StopBits,comboBox_DataBits,comboBox_StreamControl};}
		}
		//Выход из программы
		private void menuItem_File_Exit_Click(object sender, System.EventArgs e)
		{
			// Saving happens only if ShowConfirm returns true; either way the form then closes.
			if(ValtevikMsgBoxCall.ShowConfirm("Сохранить текущие настройки COM-порта\nи место расположения его окна как настройки умолчания?","ComPort Выбор сценария работы"))
				SaveStateParamAsDefault();
			Close();
		}
		//Меню задаёт символьный или HEX-способ ввода и отображения сообщений
		private void menuItem_Custom_Input_ASCII_Click(object sender, System.EventArgs e)
		{
			// Both menu items call the same toggle, so clicking the item that is already checked
			// also switches the mode.
			HEXorASCII();
		}
		//Меню задаёт символьный или HEX-способ ввода и отображения сообщений
		private void menuItem_Custom_Input_HEX_Click(object sender, System.EventArgs e)
		{
			HEXorASCII();
		}
		//Переключение между символьным и HEX-способом ввода и отображения сообщений
		private void HEXorASCII()
		{
			// Inverting both checks keeps them opposite only if they started opposite, which
			// FormMain_Load ensures.
			menuItem_Custom_Input_ASCII.Checked=!menuItem_Custom_Input_ASCII.Checked;
			menuItem_Custom_Input_HEX.Checked=!menuItem_Custom_Input_HEX.Checked;
			// In the shown code the mode only affects textBox_Accepted, which shows a character
			// count in ASCII mode and 0 in HEX mode.
			if(toolBarButton_ASCIIorHEX.Text=="ASCII")
			{
				toolBarButton_ASCIIorHEX.Text="HEX";
				toolBarButton_ASCIIorHEX.Pushed=true;
			}
			else
			{
				toolBarButton_ASCIIorHEX.Text="ASCII";
				toolBarButton_ASCIIorHEX.Pushed=false;
			}
		}
		//Установка/сброс режима автодобавления символа CR='\r' к строке, подлежащей отправке
		private void menuItem_Custom_Seance_IsCRAppend_Click(object sender, System.EventArgs e)
		{
			CRAppend_OnOff();
		}
		//метод переключения состояния для служебного добавления символа CarriageReturn '\r'=0x0D
		private void CRAppend_OnOff()
		{
			// The flag, the menu check and the toolbar text each toggle here, so all three stay in
			// step only while they start in agreement.
			bool_IsCRAppended=!bool_IsCRAppended;
			menuItem_Custom_Seance_IsCRAppend.Checked=!menuItem_Custom_Seance_IsCRAppend.Checked;
			// The toolbar text is the state test: "Add CarRet" means unpressed; after the toggle
			// it reads "No CarRet" and is shown pressed.
			if(toolBarButton_AddCR.Text=="Add CarRet") // если кнопка отжата, то
			{
				toolBarButton_AddCR.Text="No CarRet"; //меняем название кнопки
				toolBarButton_AddCR.Pushed=true; // нажимаем её
			}
			else
			{
				toolBarButton_AddCR.Text="Add CarRet"; // меняем название кнопки
				toolBarButton_AddCR.Pushed=false; // отпускаем её
			}
		}
		//Установка/сброс режима очистки командной строки при смене сеанса (отправка строки в COM-порт)
		private void menuItem_Custom_Seance_IsCommandLineCleared_Click(object sender, System.EventArgs e)
		{
			ClearTx_OnOff();
		}
		//метод переключения режима очистки строки ввода Tx после отправки
		private void ClearTx_OnOff()
		{
			// Same three-way toggle as CRAppend_OnOff: flag, menu check, and toolbar text as the
			// state test.
			bool_IsCommandLineCleared=!bool_IsCommandLineCleared;
			menuItem_Custom_Seance_IsCommandLineCleared.Checked=!menuItem_Custom_Seance_IsCommandLineCleared.Checked;
			if(toolBarButton_ClearTx.Text == "ClearTx") // если кнопка отжата, то
			{
				toolBarButton_ClearTx.Text="No ClearTx"; //меняем название кнопки
				toolBarButton_ClearTx.Pushed=true; //нажимаем кнопку
			}
			else
			{
				toolBarButton_ClearTx.Text="ClearTx";
				toolBarButton_ClearTx.Pushed=false;
			}
		}
		//показ небольшого окна ProgramDescription
		private void menuItem_Help_About_Click(object sender, System.EventArgs e)
		{
			// The version comes from Application.ProductVersion, which is read from the assembly's
			// product version.
			str_MessText="Программа CommPortControl версия "+ Application.ProductVersion+".\nРазработана в ЗАО \"Пример\". \nАдрес: 000000, Город, Примерная улица, дом 1.\n\tтел.\\факс: 000-00-00\n\te-mail: info@vendor.example";
			ValtevikMsgBoxCall.ShowMessage(str_MessText,"о программе");
		}
		//обработка щелчков по кнопкам на панели ToolBar
		private void toolBar_Main_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBarButton toolBarButton=e.Button;
			// Dispatch goes by the Tag strings set in the designer; a button whose Tag matches no
			// case does nothing.
			switch(toolBarButton.Tag.ToString())
			{
				case "ASCIIorHEX":
					HEXorASCII();// переключаем способ ввода и отображения сообщений (HEX<->ASCII)
					break;
				case "AddCR":
					CRAppend_OnOff(); // смена режима добавления CR к строке, подлежащей отправке
					break;
				case "ClearTx":
					ClearTx_OnOff(); // смена режима очистки строки ввода Tx после отправки
					break;
				case "Hide":
					// The toolbar event arguments are passed on as plain EventArgs; the hide
					// handler does not read them.
					menuItem_File_Hide_Click(sender, e); // скрываем окно без изменения параметров и содержимого
					break;
			}
		}
		//Порт, выбранный пользователем в списке, открывается вместо переданного главным окном
		//(выбор по умолчанию при загрузке окна имени порта не меняет)
		private void comboBox_Ports_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Runs only on a user's choice. While the port is open comboBox_Ports is disabled, so
			// the name cannot change under an open port.
			rs232_CommPort.PortName=comboBox_Ports.SelectedItem.ToString();
		}
		//Команда на открытие или закрытие порта
		private void button_PortOnOff_Click(object sender, System.EventArgs e)
		{
			PortOnOff();
		}
		//Открытие или закрытие порта
		public void PortOnOff()
		{
			//Если текст на кнопке ВКЛЮЧАЕТ порт - открываем порт
			if(str_OpenPort==button_PortOnOff.Text)
			{
				//Сообщение, если открыть порт не удалось
				str_MessText="Порт с выбранным номером и параметрами\nна данной машине:\n- или не существует,\n- или не поддерживает заданные Вами параметры,\n- или уже используется (открыт другим приложением).\n\nВнутреннее сообщение:\n";
				// Preset text; the outer catch appends the exception message to it.
				str_MessTitle="ComPort Отсутствие порта";
				try
				{
					// SelectedItem is null if the user typed into a combo box instead of picking an
					// item, and then the parse throws. That exception is caught by the outer catch
					// below, which shows its message.
					int int_BaudRate=int.Parse(comboBox_BaudRate.SelectedItem.ToString());
					// The texts of the selected items are the numbers themselves, e.g. "9600"
					// gives 9600 and "8" gives 8.
					int int_DataBits=int.Parse(comboBox_DataBits.SelectedItem.ToString());
					rs232_CommPort.BaudRate=int_BaudRate;
					rs232_CommPort.DataBits=int_DataBits;
					// The Parity enum order (None, Odd, Even, Mark, Space) differs from the list
					// order, so a lookup table is used instead of a cast: index 2 ("MARK") gives
					// Parity.Mark.
					rs232_CommPort.Parity=new Parity[] {Parity.None,Parity.Even,Parity.Mark,Parity.Odd,Parity.Space}[comboBox_Parity.SelectedIndex]; // в порядке списка чётности
					// "1" casts to StopBits.One and "2" to StopBits.Two, since those enum values
					// are 1 and 2.
					rs232_CommPort.StopBits=(StopBits)int.Parse(comboBox_StopBits.SelectedItem.ToString());
					// The list order matches Handshake values 0..2: "Нет" → None, "Xon/Xoff" →
					// XOnXOff, "Аппаратное" → RequestToSend.
					rs232_CommPort.Handshake=(Handshake)comboBox_StreamControl.SelectedIndex; // Нет, Xon/Xoff, Аппаратное
					// 100 ms applies only until the first send; TransmitTX sets ReadTimeout to
					// each call's answer time.
					rs232_CommPort.ReadTimeout=100;
					rs232_CommPort.WriteTimeout=100;
					// The line terminator is CR, the same character AppendCRIfNeeded adds to
					// outgoing lines.
					rs232_CommPort.NewLine="\r";
                   // вывести сообщение об ошибке открытия СОМ порта (на русском)
                    str_MessTitle = "Ошибка открытия СОМ порта";
					// Open failures are reported by the inner catches, and the port stays closed
					// with the button text and the controls in the closed state.
					try{rs232_CommPort.Open();} // Открытие COM-порта
					catch(InvalidOperationException exception)
					{str_MessText="Заданный порт уже открыт другой программой.\nСистемное сообщение:\n"+exception.Message;ValtevikMsgBoxCall.ShowError(str_MessText,str_MessTitle);}
					catch(ArgumentOutOfRangeException exception)
					{str_MessText="Один из параметров СОМ порта не поддерживается на данной машине.\nСистемное сообщение:\n"+exception.Message;ValtevikMsgBoxCall.ShowError(str_MessText,str_MessTitle);}
					catch(IOException exception)
					{str_MessText="СОМ порт находится в нерабочем состоянии.\nСистемное сообщение:\n"+exception.Message;ValtevikMsgBoxCall.ShowError(str_MessText,str_MessTitle);}
					catch(UnauthorizedAccessException exception)
					{str_MessText="Нет необходимых прав для открытия СОМ порта.\nСистемное сообщение:\n"+exception.Message;ValtevikMsgBoxCall.ShowError(str_MessText,str_MessTitle);}
					// This return leaves PortOnOff at once, so the focus change and
					// UpdateControlAccessTx at the end are skipped after a failed open.
					if(!rs232_CommPort.IsOpen) return; // причина уже показана
					// Bytes left from before the open are dropped, so the first answer holds only
					// new data.
					rs232_CommPort.DiscardInBuffer(); //Очистка входного буфера
					rs232_CommPort.DiscardOutBuffer();//Очистка выходного буфера
					// Switching the label is what makes the next PortOnOff call take the closing
					// branch.
					button_PortOnOff.Text=str_ClosePort; //изменяем кнопку на " Закрыть порт"
					//запрещаем менять параметры порта в открытом состоянии
					comboBox_Ports.Enabled=false;
					comboBox_BaudRate.Enabled=false;
					comboBox_Parity.Enabled=false;
					comboBox_StopBits.Enabled=false;
					comboBox_DataBits.Enabled=false;
					comboBox_StreamControl.Enabled=false;
					// Sending is enabled only when there is already text to send; TextChanged
					// handles later typing.
					if(textBox_BufferTX.Text.Length>0) // если в Tx есть текст, то
						button_TransmitTX.Enabled=true; // разрешаем отправку командной строки
				}
				catch(Exception exception) // сообщение, если открыть порт таки не удалось
				{
					str_MessText+=exception.Message;
					// Closing after a failure puts the port back in its closed state; the button
					// text was not yet switched, so it still offers to open.
					rs232_CommPort.Close();
					ValtevikMsgBoxCall.ShowError(str_MessText,str_MessTitle);
				}
                textBox_BufferTX.Focus();
			}
			else //закрытие порта
			{
				// The closing branch always runs Close and then resets the button and the combos,
				// whatever state the port was in.
				rs232_CommPort.Close(); //закрываем порт, если порт не залочен
				button_PortOnOff.Text=str_OpenPort; //изменяем кнопку на "открыть порт"
				//разрешаем менять параметры порта в закрытом состоянии
				comboBox_Ports.Enabled=true;
				comboBox_BaudRate.Enabled=true;
				comboBox_Parity.Enabled=true;
				comboBox_StopBits.Enabled=true;
				comboBox_DataBits.Enabled=true;
				comboBox_StreamControl.Enabled=true;
				// Single-line sending is disabled; the UpdateControlAccessTx call below also
				// disables batch sending, because the port is now closed.
				button_TransmitTX.Enabled=false;	//запрещаем посылать командную строку
			}
            // Runs after both branches (but not after the early return) to recompute the TX
            // history buttons against the new port state.
            UpdateControlAccessTx();
		}
		//Сообщение об изменении состояния вывода
		private void rs232_CommPort_PinChanged(object sender, SerialPinChangedEventArgs e)
		{
			// Any line change triggers this handler, but only CtsHolding is tested: CTS high
			// reports a restored link and CTS low closes the port.
			str_MessTitle="Существенное изменение состояния COM-порта";
				if(rs232_CommPort.CtsHolding) // если соединение восстановлено,то
				{
					str_MessText="Произошло восстановление соединения с COM-портом.";
					ValtevikMsgBoxCall.ShowMessage(str_MessText,str_MessTitle);
				}
				else
				{
					str_MessText="Произошло отсоединение от COM-порта.\nПрограмма должна быть закрыта.\n\nВосстановите нормальное соединение и запустите программу снова!!!";
					ValtevikMsgBoxCall.ShowError(str_MessText,str_MessTitle);
					rs232_CommPort.Close(); // закрываем порт, если порт не залочен
				}
		}
		//При вводе текста с клавиатуры контролируем его длину с целью не переполнить буфер ввода или не позволить ввести слишком много
		private void textBox_BufferTX_TextChanged(object sender, System.EventArgs e)
		{
			// An empty box needs no check; TransmitTX itself refuses an empty string.
			if(textBox_BufferTX.Text.Length==0) return;
			int int_LengthAllowed=16;
			// One character is kept for the CR AppendCRIfNeeded will add: with CR on, 15 is
			// allowed, and a 16th character shows the warning and disables sending.
			if(bool_IsCRAppended) int_LengthAllowed--;
			if(textBox_BufferTX.Text.Length>int_LengthAllowed)
			{
				button_TransmitTX.Enabled=false;
				str_MessText="Должно быть не более "+int_LengthAllowed.ToString()+" символов!\n\nВ поле ввода сейчас содержится "+textBox_BufferTX.Text.Length.ToString()+" символов";
				ValtevikMsgBoxCall.ShowWarning(str_MessText,"CommPort Контроль вводимых данных");
			}
			else
			{
				// A disabled comboBox_Ports means the port is open, so sending is re-enabled once
				// the length is back within the limit.
				if(!comboBox_Ports.Enabled) // если порт открыт, то
					button_TransmitTX.Enabled=true; // разрешаем отправку строки
			}
		}
		//Отправка строки ASCII или HEX
		private void button_TransmitTX_Click(object sender, System.EventArgs e)
		{
			// Allows 3000 ms for the answer; the text is sent as typed, with CR appended when the
			// mode is on.
			TransmitTX(AppendCRIfNeeded(textBox_BufferTX.Text),3000);
		}
		//Добавление CR=0x0D в конец строки,подлежащей отправке, если требуется
		private string AppendCRIfNeeded(string str_Command) // CR ='\r'
		{
			// Only appends; a command that already ends in "\r" gets a second one.
			if(bool_IsCRAppended) str_Command+="\r";
			return str_Command;
		}
		//Посылка очередной строки в COM (public для использования из сценариев)
		public bool TransmitTX(string str_Command, int int_MaxAnswerTime_ms)
		{
			// Returns false without touching the UI when the port is closed, so batch loops move
			// on without waiting.
			if(!(rs232_CommPort.IsOpen)) // если порт не открыт, то
				return false; // выходим из функции
			if(str_Command=="") // а если посылать ничего не надо, то
			{
				textBox_BufferTX.Focus(); // перемещаем фокус на поле ввода TX
				return false; // выходим из функции
			}
			dateTime_Start=DateTime.Now;//сохраняем "время входа" в функцию
			DateTime beginWaiting=DateTime.Now; // сохраняем "время входа в ожидание"
			// Waits for the previous exchange, polling every 1 ms and pumping messages so the
			// receive handler can clear the flag; after 4000 ms the flag is forced clear and the
			// send goes ahead.
			while(bool_IsBusy) // если есть ещё неотосланная строка, то
			{
				System.Threading.Thread.Sleep(1);//1 мсекунда
				System.Windows.Forms.Application.DoEvents();//ждём 1 мсекунду
				if((DateTime.Now-beginWaiting).TotalMilliseconds>4000) bool_IsBusy=false;
			}
			// DoEvents may have run a close command during the wait, so the open state is checked
			// again.
			if(!(rs232_CommPort.IsOpen)) // если порт закрыли во время ожидания, то
				return false; // выходим из функции
			rs232_CommPort.DiscardInBuffer(); // очищаем входной буфер
			str_Received=""; // и прежний ответ, чтобы ожидающие ответа на эту строку не приняли его за новый
			// Set only after the discard so a late receive from the previous exchange cannot clear
			// the flag for this one; the write failure path below clears it again.
			bool_IsBusy=true; // операции отправки и получения запущены
			try {rs232_CommPort.AsyncWriteLine(str_Command);} // посылаем временную строку
			catch {bool_IsBusy=false; return false;}
			// Shows the length including any CR: "AT\r" shows 3.
			textBox_Transmited.Text=str_Command.Length.ToString();
			// One trailing CR is removed before the line goes to history: "AT\r" is stored as
			// "AT", so a resend through AppendCRIfNeeded gets the CR back.
			string editedStr_Command=str_Command.EndsWith("\r")? str_Command.Substring(0, str_Command.Length-1) : str_Command;
			// During periodic repetition the same lines would be inserted on every cycle, so
			// history grows only on single sends, and only by a line it does not hold yet: Mono's
			// CheckedListBox checks equal lines together, so a checked line sent again would come
			// back checked and "Отправить отмеченные строки" would never end.
			if(!checkBox_IsRepeat.Checked && !checkedListBox_TxHistory.Items.Contains(editedStr_Command)) // если строка не повторная и новая, то
			{
				// The newest line goes to the top, like lines loaded from a file.
				checkedListBox_TxHistory.Items.Insert(0,editedStr_Command);// вставляем строку без добавления "CR" в начало  history TX
				button_CheckAllTx.Enabled=true; // разрешаем отметку всех строк в окне истории Tx по F6
				button_UnCheckAllTx.Enabled=true; // разрешаем снятие всех отметок в окне истории Tx по F5
				button_ClearTxHistory.Enabled=true; // разрешаем очистку окна истории Tx по F4
				UpdateControlAccessTx();//запуск регулировки
			}
			// A negative time means no answer is awaited: the flag is cleared at once, and
			// rs232_CommPort_event_DataTransmitted then starts no read if it arrives after this
			// point.
			if(int_MaxAnswerTime_ms<0) // если таймаут отрицательный, то
				bool_IsBusy=false; // разрешаем запускать новый обмен сразу
			else rs232_CommPort.ReadTimeout=int_MaxAnswerTime_ms;
			if(bool_IsCommandLineCleared)
			{
				textBox_BufferTX.Clear(); // очищаем временную строку
				button_TransmitTX.Enabled=false; // запрещаем отправку очищенной строки
			}
			textBox_BufferTX.Focus(); // помещаем фокус на поле ввода
			// The last answer is cleared so the next one shown belongs to this line.
			textBox_HistoryRX.Text="";// очистка строки приёма
			button_ClearRX.Enabled=false; // запрещаем ручную очистку строки приёма
			return true; // возвращаем положительный результат
		}
		//Выбор строки в истории TX
		private void checkedListBox_TxHistory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clicks change the checks (CheckOnClick), so the button states are recomputed on each
			// selection change.
			UpdateControlAccessTx();
		}
		//Регуляция доступности кнопок на вкладке TX
		private void UpdateControlAccessTx()
		{
			// Starts enabled and is disabled below when every line is already checked or the list
			// is empty.
			button_CheckAllTx.Enabled=true; // если история не пустая, то разрешаем сначала "Отметить все",
			if(checkedListBox_TxHistory.CheckedItems.Count>0) // если есть отметки, то
			{
				button_UnCheckAllTx.Enabled=true; // разрешать только "снять всё"
				button_ClearTxHistory.Enabled=true; // разрешать только "Удалить отмеченное"
				button_TransmitTXHistory.Enabled=true; // разрешать только "Отправить отмеченное"
				button_SaveCheckedTXHistory.Enabled=true; // разрешать только "Сохранить отмеченное"
				checkBox_IsRepeat.Enabled=true; // разрешаем периодическую отправку отмеченных строк
			}
			else // если нет отметок, то
			{
				button_UnCheckAllTx.Enabled=false; // запрещать "снять всё"
				button_ClearTxHistory.Enabled=false; // запрещать "Удалить отмеченное"
				button_TransmitTXHistory.Enabled=false; // запрещать "Отправить отмеченное"
				checkBox_IsRepeat.Enabled=false; // приостановить периодическую отправку отмеченных строк
				button_SaveCheckedTXHistory.Enabled=false; // запрещаем сохранение отмеченных строк
			}
			// With an empty list both counts are 0, so this also disables check-all; the next
			// block then disables everything else.
			if(checkedListBox_TxHistory.CheckedItems.Count==checkedListBox_TxHistory.Items.Count) // если отмечены все
				button_CheckAllTx.Enabled=false; // запрещать "отметить всё"
			if(checkedListBox_TxHistory.Items.Count==0) // если нет строк вообще
			{
				button_CheckAllTx.Enabled=false; // запрещать "отметить всё"
				button_UnCheckAllTx.Enabled=false; // запрещать "снять всё"
				button_ClearTxHistory.Enabled=false; // запрещать "Удалить отмеченное"
				button_TransmitTXHistory.Enabled=false; // запрещать "Отправить отмеченное"
				button_SaveCheckedTXHistory.Enabled=false; // запрещаем сохранение отмеченных строк
				checkBox_IsRepeat.Enabled=false; // запрещаем периодическую отправку отмеченных строк
			}
			// The port state limits only sending; saving, deleting and checking remain available
			// while the port is closed.
			if(!(rs232_CommPort.IsOpen))// если порт закрыт, то
				button_TransmitTXHistory.Enabled=false; // запрещать "Отправить отмеченное"
		}
		//Отметка всех строк в окне истории Tx по кнопке или по F6
		private void button_CheckAllTx_Click(object sender, System.EventArgs e)
		{
			// The empty case is guarded here, although the loop below would do nothing anyway.
			if(checkedListBox_TxHistory.Items.Count<1) // если в истории нет строк, то
				return; // выходим из процедуры
			for(int i=0;i<checkedListBox_TxHistory.Items.Count;i++) // отмечаем все строки в истории Tx
				checkedListBox_TxHistory.SetItemChecked(i,true);
			UpdateControlAccessTx();
		}
		//Снятие отметок со всех строк в окне истории Tx по кнопке или по F5
		private void button_UnCheckAllTx_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<checkedListBox_TxHistory.Items.Count;i++) // снимаем все отметки в истории Tx
				checkedListBox_TxHistory.SetItemChecked(i,false);
			UpdateControlAccessTx(); // вносим изменения в регулировку видимости и доступности кнопок интерфейса
		}
		//Удаление строк, отмеченных в окне истории Tx по F4
		private void button_ClearTxHistory_Click(object sender, System.EventArgs e)
		{
			// Removes one checked line per pass and restarts from index 0, because RemoveAt shifts
			// later indices; n checked lines take n passes.
			while(checkedListBox_TxHistory.CheckedItems.Count>0)	// удаляем все отмеченные строки окна истории TX
				for(int i=0;i<checkedListBox_TxHistory.Items.Count;i++)
				{
					if(checkedListBox_TxHistory.GetItemChecked(i))
					{								//	удаляем очередную
						checkedListBox_TxHistory.Items.RemoveAt(i); //	отмеченную строку
						break;
					}
				}
			UpdateControlAccessTx(); // вносим изменения в регулировку видимости и доступности кнопок интерфейса
			textBox_BufferTX.Focus(); // помещаем фокус ввода на строку TX
		}
		//Отправка строок по кнопке "Отправить отмеченное"
		private void button_TransmitTXHistory_Click(object sender, System.EventArgs e)
		{
			TransmitTXHistory();
		}
		//Отправка строк, отмеченных в Tx, без циклического возврата
		private void TransmitTXHistory()
		{
			// CheckedItems is re-read each iteration, so a check changed during a wait's DoEvents
			// alters which lines follow.
			for(int i=0;i<checkedListBox_TxHistory.CheckedItems.Count;i++) // посылаем все отмеченные строки окна истории TX
			{
				string CommandStr=AppendCRIfNeeded(checkedListBox_TxHistory.CheckedItems[i].ToString()); // добавляем [CR] в конец (если задано)
				// Waits only between lines: with 3 checked lines it sends 0, waits, sends 1,
				// waits, sends 2. A send that returns false skips the wait and goes to the next
				// line.
				if(TransmitTX(CommandStr,3000)&& i < (checkedListBox_TxHistory.CheckedItems.Count-1)) // если строка отправлена и она не последняя, то
					if(!(Waiting(CommandStr))) break; // если не дождались ответа, то выходим из функции
			}
		}
		//Организация 4 секундной паузы после отправки строки
		private bool Waiting(string str_Command)
		{
			// Polls every 10 ms with DoEvents, so the receive handler can clear bool_IsBusy while
			// this loop runs.
			DateTime beginWaiting=DateTime.Now; // сохраняем "время входа в ожидание"
			while(bool_IsBusy) // если есть ещё неотосланная строка, то
			{
				System.Threading.Thread.Sleep(10);//10 мсекунд
				System.Windows.Forms.Application.DoEvents();//ждём 10 мсекунд
				// Reaching the 4000 ms limit returns false, so the batch stops after a silent device.
				if((DateTime.Now-beginWaiting).TotalMilliseconds>4000) {bool_IsBusy=false; return false;} // join timeout
			}
			// The flag was cleared by the receive handler, so the next line may be sent.
			return true; // ответ получен
		}
		//Циклическая отправка строк, отмеченных в Tx
		private void checkBox_IsRepeat_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler runs the repeat loop inside the CheckedChanged event itself. It keeps
			// running until the box is unchecked or no line is checked, and that change can only
			// arrive through DoEvents in this loop or in the waits it calls. The period of
			// numericUpDown_Period, 200 ms to 100 s, is waited in short steps that pump messages,
			// so the window keeps working and a click to stop ends the wait.
			while( // цикл продолжается до тех пор,пока
				checkBox_IsRepeat.Checked && // будет разрешена отправка
				(checkedListBox_TxHistory.CheckedItems.Count>0) ) // и будут отмеченные строки
			{
				// The first batch goes out as soon as the box is checked; the period is counted
				// after the batch ends.
				TransmitTXHistory(); // отправляем отмеченный набор команд
				// The decimal period becomes whole milliseconds, e.g. 200 means the next batch
				// starts 200 ms after this one ends.
				DateTime dateTime_NextSending=DateTime.Now.AddMilliseconds(System.Convert.ToInt32(numericUpDown_Period.Value));
				while(checkBox_IsRepeat.Checked && DateTime.Now<dateTime_NextSending) // ждём период, не останавливая окно
				{
					System.Threading.Thread.Sleep(10);
					System.Windows.Forms.Application.DoEvents(); // предоставляем процессорное время Windows
				}
			}
		}
		//Сообщение об успешной отправке в текстовом поле
		private void rs232_CommPort_event_DataTransmitted(Rs232 Source, string str_WritingLine)
		{
			// When no exchange is pending, no read is started, e.g. after a timeout or a negative
			// answer time already cleared the flag.
			if(!bool_IsBusy) // если нет текущих обменов
				return; // выходим из обработчика
			// The read completes through event_DataReceived, and rs232_CommPort_event_DataReceived
			// clears bool_IsBusy. That is what ends the waits in TransmitTX and Waiting before
			// their 4 s limit.
			rs232_CommPort.AsyncReadLine();
		}
		//Сохранение отмеченных строк TX в файл
		private void SaveTx()
		{
			saveFileDialog_Menu.RestoreDirectory=true; // будет запоминать текущий каталог
			// The filter only narrows what the dialog lists; the EndsWith check below enforces the
			// suffix.
			saveFileDialog_Menu.Filter="Файлы с окончанием cmd.txt|*cmd.txt";
			while(saveFileDialog_Menu.ShowDialog()==DialogResult.OK)
				if(saveFileDialog_Menu.FileName.EndsWith("cmd.txt"))
				{
					string fileName=saveFileDialog_Menu.FileName;
					// File.CreateText overwrites an existing file of that name.
					using(StreamWriter streamWriter=File.CreateText(fileName))
					{
						// CheckedIndices go in ascending order, newest first. Loading the file
						// back through menuItem_File_Open_Click inserts each line at the top, so
						// lines saved as A, B return as B, A.
						foreach(int i in checkedListBox_TxHistory.CheckedIndices)
							streamWriter.WriteLine(checkedListBox_TxHistory.Items[i].ToString());
						streamWriter.Close();
					}
					break;
				}
				else // внесём "руководящее указание" при повторной попытке
					ValtevikMsgBoxCall.ShowWarning(str_MessTextFileNameTemplateBeg+"cmd.txt"+str_MessTextFileNameTemplateEnd,str_MessTextFileNameTemplateTitle);
		}
		//Сообщение об успешном приеме в текстовом поле
		private void rs232_CommPort_event_DataReceived(Rs232 Source, string str_ReceivedLine)
		{
			// Stays 0 in HEX mode, so textBox_Accepted then shows "0" whatever the line length.
			int int_LengthRX=0;// длина принятой посылки
			// Publishes the answer for callers polling str_Received.
			str_Received=str_ReceivedLine;
			textBox_HistoryRX.Text=str_ReceivedLine;
			if(menuItem_Custom_Input_ASCII.Checked) int_LengthRX=textBox_HistoryRX.Text.Length;
			// в поле Принято записываем число принятых символов
			textBox_Accepted.Text=int_LengthRX.ToString();
			// An empty answer is shown and still ends the exchange, but adds no history entry.
			if(textBox_HistoryRX.Text.Length>0) // если принята строка не длиной ноль, то
			{
				button_ClearRX.Enabled=true; // разрешаем очистку принятой строки кнопкой
				button_CheckAllRx.Enabled=true; // разрешаем отметку всех строк в окне истории Rx по F6
				button_UnCheckAllRx.Enabled=true; // разрешаем снятие всех отметок в окне истории Rx по F5
				button_ClearRxHistory.Enabled=true; // разрешаем очистку окна истории Rx по F4
				// CR is written as the visible marker "<cr>": "OK\r" is stored as "OK<cr>". The
				// newest answer goes to the top.
				checkedListBox_RxHistory.Items.Insert(0,textBox_HistoryRX.Text.Replace("\r","<cr>")); // записываем новую непустую принятую строку в начало истории Rx
				UpdateControlAccessRx();
			}
			// Bytes left after the line are dropped so they are not read as part of the next
			// answer.
			rs232_CommPort.DiscardInBuffer(); //очищаем порт от случайных символов
			// Clearing the flag is what ends the waits in TransmitTX and Waiting before their 4000
			// ms limit.
			bool_IsBusy=false; // обмен завершён; кнопка отправки "отперта"
		}
		//Отметка всех строк в окне истории Rx по кнопке или по F6
		private void button_CheckAllRx_Click(object sender, System.EventArgs e)
		{
    		// Same as button_CheckAllTx_Click, for the RX history.
    		if(checkedListBox_RxHistory.Items.Count<1) // если в истории нет строк, то
				return; // выходим из процедуры	
			for(int i=0;i<checkedListBox_RxHistory.Items.Count;i++) // отмечаем все строки в истории Rx
				checkedListBox_RxHistory.SetItemChecked(i,true);
			UpdateControlAccessRx();
		}
		//Снятие отметок со всех строк в окне истории Rx по кнопке или по F5
		private void button_UnCheckAllRx_Click(object sender, System.EventArgs e)
		{
			// Unchecking every line leaves only "Отметить все строки" enabled after the refresh.
			for(int i=0;i<checkedListBox_RxHistory.Items.Count;i++) // снимаем все отметки в истории Rx
				checkedListBox_RxHistory.SetItemChecked(i,false);
			UpdateControlAccessRx(); //вносим изменения в регулировку видимости и доступности кнопок. 
		}
		//Удаление строк, отмеченных в окне истории Rx по F4
		private void button_ClearRxHistory_Click(object sender, System.EventArgs e)
		{
			// One checked line is removed per pass, restarting at index 0 because removal shifts
			// later indices.
			while(checkedListBox_RxHistory.CheckedItems.Count>0) // удаляем все отмеченные строки окна истории Rx
				for(int i=0;i<checkedListBox_RxHistory.Items.Count;i++)
				{
					if(checkedListBox_RxHistory.GetItemChecked(i))
					{
						checkedListBox_RxHistory.Items.RemoveAt(i); // удаляем очередную отмеченную строку
						break;
					}
				}
			UpdateControlAccessRx(); //вносим изменения в регулировку видимости и доступности кнопок. 
		}
		//Очистка единственной строки приёма кнопкой "Очистить"
		private void button_ClearRX_Click(object sender, System.EventArgs e)
		{
			textBox_HistoryRX.Clear(); // очищаем строку приёма данных из порта
			// The counter is emptied to "", unlike the "0" FormMain_Load puts there.
			textBox_Accepted.Text=""; // очищаем счётчик принятых данных
			// Discarding requires an open port, hence the check.
			if(rs232_CommPort.IsOpen) rs232_CommPort.DiscardInBuffer(); // очищаем входной буфер открытого порта
			button_ClearRX.Enabled=false; // запрещаем ручную очистку строки приёма
		}
		//Выбор строки в истории RX
		private void checkedListBox_RxHistory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControlAccessRx(); //вносим изменения в регулировку видимости и доступности кнопок.
		}
		//Регуляция доступности кнопок на вкладке RX
		private void UpdateControlAccessRx()
		{
			// Same rules as UpdateControlAccessTx without the send and repeat controls; RX history
			// does not depend on the port state.
			button_CheckAllRx.Enabled=true; // если история не пустая, то разрешаем сначала "Отметить все",
			if(checkedListBox_RxHistory.CheckedItems.Count>0) // если есть отметки, то
			{
				button_UnCheckAllRx.Enabled=true; // разрешать только "снять всё"
				button_ClearRxHistory.Enabled=true; // разрешать только "Удалить отмеченное"
				button_SaveCheckedRXHistory.Enabled=true; // разрешать только "Сохранить отмеченное"
			}
			else // если нет отметок, то
			{
				button_UnCheckAllRx.Enabled=false; // запрещать "снять всё"
				button_ClearRxHistory.Enabled=false; // запрещать "Удалить отмеченное"
				button_SaveCheckedRXHistory.Enabled=false; // запрещаем сохранение отмеченных строк
			}
			// With an empty list both counts are 0, so this also disables check-all.
			if(checkedListBox_RxHistory.CheckedItems.Count==checkedListBox_RxHistory.Items.Count) // если отмечены все
				button_CheckAllRx.Enabled=false; // запрещать "отметить всё"
			if(checkedListBox_RxHistory.Items.Count==0) // если нет строк вообще
			{
				button_CheckAllRx.Enabled=false; // запрещать "отметить всё"
				button_UnCheckAllRx.Enabled=false; // запрещать "снять всё"
				button_ClearRxHistory.Enabled=false; // запрещать "Удалить отмеченное"
				button_SaveCheckedRXHistory.Enabled=false; // запрещаем сохранение отмеченных строк
			}
		}
		//Сохранение отмеченных строк RX в файл
		private void SaveRx()
		{
			saveFileDialog_Menu.RestoreDirectory=true; // будет запоминать текущий каталог
			// Received lines use the "msg.txt" suffix so they cannot be loaded as command files,
			// which must end in "cmd.txt".
			saveFileDialog_Menu.Filter="Файлы с окончанием msg.txt|*msg.txt";
			while(saveFileDialog_Menu.ShowDialog()==DialogResult.OK)
				if(saveFileDialog_Menu.FileName.EndsWith("msg.txt"))
				{
					string fileName=saveFileDialog_Menu.FileName;
					// Overwrites an existing file; the lines keep their "<cr>" markers as shown in
					// the list.
					using(StreamWriter streamWriter=File.CreateText(fileName))
					{
						foreach(int i in checkedListBox_RxHistory.CheckedIndices)
							streamWriter.WriteLine(checkedListBox_RxHistory.Items[i].ToString());
						streamWriter.Close();
					}
					break;
				}
				else // внесём "руководящее указание" при повторной попытке
					ValtevikMsgBoxCall.ShowWarning(str_MessTextFileNameTemplateBeg+"msg.txt"+str_MessTextFileNameTemplateEnd,str_MessTextFileNameTemplateTitle);
		}
	}
}
