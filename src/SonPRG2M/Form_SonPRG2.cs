/*
 * Composes a command from four spin edits (address high and low nibble, data, mode), describes it
 * in words on each change and sends it on "Пуск". The constructor picks a work regime from the
 * description CommPort.SelectionCommPort finds; if nothing matches, the regime stays Demo and Main
 * closes the form without running it. In ID0091 a command becomes register writes and polls
 * through ValtevikDevice and ComPortFormMain, and is logged to the journal. In ID0100 and ID01B1
 * it becomes a text frame on CommPort, and the reply is shown. Load reads the window position from
 * a parameter file and Dispose writes it back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Valtevik;
using CR;
using Valtevik.Forms;

namespace SonPRG2M
{
	public class Form_SonPRG2 : System.Windows.Forms.Form
	{
		#region Переменные программатора

		///
		/// Режимы работы программатора: Generator
		/// 
		public static string str_GeneratorTitle			= "Программатор \"Соната-ПРГ2\" для изделий типа СВ-45М (излучателей)";

		#region Константы
		/// <summary>
		/// The name is relative, so the file is read and written in the process's current
		/// directory. It holds only the X= and Y= lines of the window position.
		/// </summary>
		private const string str_ParamsFileName = "SonPRG2M.params.txt";
		/// <summary>
		/// Bus address used in every ValtevikDevice register call. Load sets it to 1. In ID0091
		/// with the port open, Load replaces it with the address GetVersionAndType reports, and
		/// falls back to 1 when that is 0.
		/// </summary>
		private byte byte_ValtevikDeviceAddress;
		/// <summary>
		/// Port object for the whole session. SelectionCommPort on it fills the device description,
		/// and ID0100 and ID01B1 send their frames through it. In ID0091 only its PortName is
		/// copied into the ComPortFormMain port.
		/// </summary>
		internal CommPort commPort_This;
		/// <summary>
		/// Load sets both start-up flags to true just before it tests them. The two start-mode menu
		/// items only flip them together with their check marks.
		/// </summary>
		private bool bool_PortOpenNeed;
		private bool bool_DeviceConnectNeed;
		/// <summary>
		/// Created only in ID0091. The journal menu handler and ShowJournal use it without a null
		/// test, so they assume that regime.
		/// </summary>
		private form_Journal form_Journal_New;
		/// <summary>
		/// Register access to the bridge. It holds comPortFormMain_Custom and must be given the new
		/// window whenever that window is created again.
		/// </summary>
		private ValtevikDevice valtevikDevice_Work;
		public bool bool_IsEscape = false;
		public bool bool_IsCancel = true;
		/// <summary>
		/// Scratch text and title shared by every message box in the form. Each use assigns both
		/// right before the call.
		/// </summary>
		private string str_MessText;
		private string str_MessTitle;
		/// <summary>
		/// Serial port window of regime ID0091 and null in every other regime. DoReBusCommand, the
		/// key handler and FormClosing test it for null.
		/// </summary>
		private ComPortFormMain	comPortFormMain_Custom;
		/// <summary>
		/// Keeps the designer text of label_TextDescription, taken in the constructor before that
		/// label is overwritten. RecognizeTheCommand shows it for every combination it does not
		/// recognise.
		/// </summary>
		private string			str_UnableCommMess;
		#endregion
		///
		/// Режим работы программатора в текущий момент
		///
		private WorkRegime CurrWorkRegime_= WorkRegime.Demo;
		/// <summary>
		/// Setting the regime also retitles the window (except in Demo) and sets the program label,
		/// so InitializeComponent must have run first. Only ID0100 shows the response labels and
		/// only Demo hides them; ID0091 and ID01B1 leave their visibility as it was.
		/// </summary>
		public WorkRegime CurrWorkRegime
		{
			get{return CurrWorkRegime_;}
			set
			{
				CurrWorkRegime_ = value;

				string str_ResponseKey = "";
				if(CurrWorkRegime_ != WorkRegime.Demo)
				{
					// Example: for ID01B1 the searched text is "01B1". Keys are scanned in the
					// dictionary's enumeration order, and the first key that contains the text
					// gives the title.
					foreach(string str_Response in CommPort.Response_Description.Keys)
					{
						// The regime is matched to a description key by four characters taken from
						// its enum name starting at index 2. If no key matches, str_ResponseKey stays ""
						// and the dictionary lookup below throws.
						if(str_Response.Contains(CurrWorkRegime_.ToString().Substring(2,4)))
						{
							str_ResponseKey = str_Response;
							break;
						}
					}
					this.Text = CommPort.Response_Description[str_ResponseKey];
				}
				switch (CurrWorkRegime_)
				{
					case WorkRegime.ID0091:
						label_ProgramName.Text = "SonPRG2_100";
						break;
					case WorkRegime.ID0100:
						label_ProgramName.Text = "SonPRG2_200";
						label_TitleResponse.Visible = true;
						label_Response.Visible = true;
						break;
							case WorkRegime.ID01B1:
								label_ProgramName.Text = "SonPRG2_300";
								break;

					case WorkRegime.Demo:
						label_ProgramName.Text = "SonPRG2_100";
						label_TitleResponse.Visible = false;
						label_Response.Visible = false;
						break;
				}
			}
		}
		#endregion


		#region Конструктор формы
		/// <summary>
		/// The order matters. Controls must exist before the label text is saved and before
		/// CurrWorkRegime is set, because the setter writes to labels. The regime then decides
		/// which communication objects are built.
		/// </summary>
		public Form_SonPRG2()
		{
			InitializeComponent();
			str_UnableCommMess = label_TextDescription.Text;

			// Создание и инициализация переменной CommPort и выбор режима работы программатора 
			commPort_This	= new CommPort();
			// Fills the static CommPort.str_DeviceDescription, from which the regime below is
			// chosen.
			commPort_This.SelectionCommPort();
			this.Text = CommPort.str_DeviceDescription;

			if(this.Text != "")
			{
				// The article substrings are tested in order and the first hit wins. Setting
				// CurrWorkRegime also replaces this.Text, and the else-if chain skips the
				// remaining tests, so the replaced text is never tested. A text that matches none
				// of them leaves the regime at its Demo start value.
				if(this.Text.Contains("40100"))
				{
					CurrWorkRegime	= WorkRegime.ID0091;
				}
				else if(this.Text.Contains("40103"))
				{
					CurrWorkRegime	= WorkRegime.ID0100;
				}

							else if(this.Text.Contains("30300"))
							{
								CurrWorkRegime	= WorkRegime.ID01B1;
							}

				if(CurrWorkRegime == WorkRegime.ID0100 || CurrWorkRegime == WorkRegime.ID01B1)
				{
					// Only the text-frame regimes call PortOnOff on commPort_This here.
					// FormClosing calls it again when that port is open.
					commPort_This.PortOnOff();
				}
			}
			else
			{
				// With no device description the title gets a fixed text and the constructor
				// stops, so no journal or port window is built. Main then sees Demo and closes the
				// form.
				this.Text				= "Коды операций \"Соната-ПРГ2\" (арт. 40100)";
				CurrWorkRegime			= WorkRegime.Demo;
				return;
			}

			// Only ID0091 gets the journal, the port window and the register interface. The port
			// window reuses the port name chosen by SelectionCommPort.
			if(CurrWorkRegime == WorkRegime.ID0091)
			{
				form_Journal_New		= new form_Journal(this);
				comPortFormMain_Custom	= new ComPortFormMain();
				valtevikDevice_Work			= new ValtevikDevice(comPortFormMain_Custom);
				comPortFormMain_Custom.rs232_CommPort.PortName	= commPort_This.PortName;
			}

			// Placeholder description. Load calls RecognizeTheCommand, which replaces it with the
			// description of the current spin values.
			label_TextDescription.ForeColor	= Color.DarkGreen;
			label_TextDescription.Text		= "Излучателю 01 шуметь с минимальной громкостью.";
 		}
		#endregion


		/// <summary>
		/// Runs after the constructor. It restores the window position, opens the ID0091 port and
		/// identifies the device, and finally describes the current spin values.
		/// </summary>
		private void Form_SonPRG2_Load(object sender, EventArgs e)
		{
			// Считывание из параметрического файла координат положения окна прибора на экране.
			if(File.Exists(str_ParamsFileName))
			{
				using (StreamReader streamReader = File.OpenText( str_ParamsFileName))
				{
					// Чтение строк и построенчое присваивание величин переменным формы
					string str_Line = "";
					int int_Left	= 0;
					int int_Top		= 0;
					// Lines without an X= or Y= prefix, such as the tag lines Dispose writes, are
					// skipped. A repeated key keeps its last value and a missing one leaves 0.
					// Example: "X=120" and "Y=40" put the window at (120, 40). int.Parse throws
					// FormatException on a non-numeric value.
					while ((str_Line = streamReader.ReadLine()) != null)
					{
						if(str_Line.StartsWith("X="))
						{
							int_Left = int.Parse(str_Line.Substring(2));
						}
						if(str_Line.StartsWith("Y="))
						{
							int_Top = int.Parse(str_Line.Substring(2));
						}
					}
					this.Location = new Point(int_Left, int_Top);
				}
			}

			// Открытие порта с параметрами по умолчанию (с контролем).
			bool_PortOpenNeed			= true;
			bool_DeviceConnectNeed		= true;

			// Only ID0091 opens a port here; the text-frame regimes opened theirs in the
			// constructor.
			if(bool_PortOpenNeed && CurrWorkRegime == WorkRegime.ID0091)
			{
				comPortFormMain_Custom.FormMain_Load();
				comPortFormMain_Custom.PortOnOff();
			}
			// Address detection is offered only while port opening is switched on, the same rule
			// the port menu handler keeps.
			menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Enabled		= bool_PortOpenNeed;
			menuItem_ValtevikDesign_StartMode_PortOpenNeed.Checked			= bool_PortOpenNeed;
			menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Checked		= bool_DeviceConnectNeed;

			// Default address 1. The text-frame regimes keep it, and ID0091 uses it until
			// detection replaces it.
			byte_ValtevikDeviceAddress = 1;
			if (bool_DeviceConnectNeed	&& CurrWorkRegime == WorkRegime.ID0091)
			{
				if(comPortFormMain_Custom.rs232_CommPort.IsOpen)
				{
					// The out parameter receives the address the device reports. 0 means no
					// answer, and the warning below then falls back to address 1.
					valtevikDevice_Work.GetVersionAndType(out byte_ValtevikDeviceAddress);
					if(byte_ValtevikDeviceAddress == 0)
					{
						str_MessText	= "Определить действительный адрес устройства не удалось!\n\n"
										+ "Коммуникационный порт с параметрами умолчания открыт,\n"
										+ "но устройство не ответило на запрос действительного адреса.\n\n"
										+ "Проверьте правильность подключения устройства \n"
										+ "к порту компьютера и источнику питания устройства.\n\n"
										+ "Формально номер устройства будет считаться равным 01.";
						str_MessTitle	= "SonPRG2 Отклонение от нормального режима работы";
						ValtevikMsgBoxCall.ShowWarning(str_MessText,str_MessTitle);
						byte_ValtevikDeviceAddress = 1;
					}
					// A firmware code other than "0091" gives an error box, but start-up goes on
					// and the form still opens.
					if(valtevikDevice_Work.str_ProgramID != "0091")
					{
						str_MessText	= "Присоединённое устройство имеет код прошивки\n" + valtevikDevice_Work.str_ProgramID
										+ "\nкоторый, возможно, не поддерживается данной программой.\n"
										+ "Программа предназначена для устройства \"Соната-ПРГ2\" (арт. 40100) с кодом прошивки 0091.";
						ValtevikMsgBoxCall.ShowError(str_MessText,"Неустранимая проблема");
					}
				}
				else
				{
					// The port did not open: only a warning is shown and the address stays 1.
					// Unless the port is opened later, every ID0091 "Пуск" shows the open-port
					// instruction instead of sending.
					str_MessText	= "Определить действительный адрес устройства\n"
									+ "\t\"Соната-ПРГ2\" (арт. 40100) \n"
									+ "пока невозможно, так как коммуникационный порт RS232\n"
									+ "с именем  СОМ1 и требуемыми параметрами открыть не удалось.\n\n"
									+ "Наиболее вероятные причины: \n"
									+ "1) коммуникационный порт СОМ1 уже открыт другим устройством.\n"
									+ "2) коммуникационный порт не поддерживает требуемые параметры:\n"
									+ "\tскорость (бит/с): 2400;\n"
									+ "\tбиты данных: 8;\n"
									+ "\tчётность: нет;\n"
									+ "\tстоповые биты: 1;\n"
									+ "\tуправление потоком: нет;\n\n"
									+ "Освободите порт СОМ1 и обеспечьте возможность установки перечисленных выше параметров.\n\n"
									+ "Закройте программу и после устранения вероятных причин отказа запустите её вновь.";
					str_MessTitle	= "SonPRG2 Отклонение от нормального режима работы";
					ValtevikMsgBoxCall.ShowWarning(str_MessText,str_MessTitle);
				}
			}
			// Called in every regime so that the description matches the spin values from the
			// start.
			RecognizeTheCommand();
		}


		#region Освобождение ресурсов
		///
		/// Запись в файл координат положения окна прибора на экране.
		///
		protected override void Dispose(bool disposing)
		{
			// The save does not depend on disposing. The old file is deleted first. If that
			// throws, a warning is shown and nothing is written, so the old file and its position
			// stay in place.
			bool bool_WriteNeed = true;
			if(File.Exists(str_ParamsFileName))
			{
				try
				{
					File.Delete(str_ParamsFileName);
				}
				catch (Exception exception)
				{
					str_MessText	= "Не удалось удалить устаревший файл с именем SonPRG2M.params.txt.\n\n"
									+ "Возможно, для удаления файла приложению нужно дать дополнительные права.\n"
									+ "или изменить атрибуты этого файла.\nИначе при каждом запуске программы этот файл придётся удалять администратору.\n\n"
									+ "Системное сообщение:\n" + exception.Message.ToString();
					str_MessTitle	= "SonPRG2 Отклонение от нормального сценария работы";
					ValtevikMsgBoxCall.ShowWarning(str_MessText,str_MessTitle);
					bool_WriteNeed	= false;
				}
			}
			if(bool_WriteNeed)
			{
				using (StreamWriter streamWriter = File.CreateText( str_ParamsFileName))
				{
					// Load ignores the tag lines and reads only X= and Y=. A window at (120, 40)
					// is written as <Location>, X=120, Y=40, </Location>.
					streamWriter.WriteLine("<Location>");
					// A minimized or maximized window keeps its place in RestoreBounds.
					Point point_Location = (this.WindowState == FormWindowState.Normal) ? this.Location : this.RestoreBounds.Location;
					streamWriter.WriteLine("X=" + point_Location.X.ToString());
					streamWriter.WriteLine("Y=" + point_Location.Y.ToString());
					streamWriter.WriteLine("</Location>");

				}
			}
			// Only the managed-dispose path releases the designer container, which owns the
			// tooltip.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Инициализация компонентов формы
		/// <summary>
		/// Designer container. The tooltip is created into it, and Dispose disposes it.
		/// </summary>
		private IContainer components;
		private PictureBox pictureBox1;
		private Label label_ProgramName;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private CR.Indikator indikator_Light;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label6;
		private ToolTip toolTip_ValtevikDesign;
		private ContextMenu contextMenu_ValtevikDesign;
		private MenuItem menuItem_JournalShowHide;
		public static string str_DetectorTitle			= "Программатор \"Соната-ПРГ2\" для изделий типа РД-45М (датчиков)";
		public SpinEdit spinEdit_Data;
		public SpinEdit spinEdit_Mode;
		public SpinEdit spinEdit_NumberUnits;
		public SpinEdit spinEdit_NumberDecims;
		protected Indikator indSample;
		private Label label_TitleDescription;
		private Label label_TextDescription;
		private MenuItem menuItem_CommPort;
		private MenuItem menuItem_ValtevikDevice;
		private MenuItem menuItem_DeviceType;
		public MenuItem menuItem_DeviceType_Generator;
		private MenuItem menuItem_Cancel;
		/// <summary>
		/// Caches of the last values written to bridge registers 10 (data) and 8 (mode).
		/// DoReBusCommand writes a register only when the new value differs from its cache. The
		/// start value 255 makes the first command write any value other than 255.
		/// </summary>
		private byte byte_Data_Old						= 255;
		private byte byte_Mode_Old						= 255;
		/// <summary>
		/// Set to 0xff before each wait for a result and then to the first result byte. The journal
		/// receives the combined 16-bit value instead.
		/// </summary>
		private byte byte_ResultYoungest				= 255;
		private MenuItem menuItem_ValtevikDesign_StartMode;
		private MenuItem menuItem_ValtevikDesign_StartMode_PortOpenNeed;
		private MenuItem menuItem_ValtevikDesign_StartMode_DeviceConnectNeed;
		private Label label_TitleResponse;
		private Label label_Response;
		private Panel panel_Response;
		/// <summary>
		/// Text that Address00Mess shows in brown when a renumbering would start from or produce
		/// address 00.
		/// </summary>
		private string str_Address00Mess				= " Использование адреса 00 ЗАПРЕЩЕНО!";
		private MenuItem menuItem_About;
		private MenuItem menuItem_Testing_R9;
		private PictureBox pictureBox2;
		/// <summary>
		/// Cache for register 9, the address byte, kept by the same write-when-changed rule as the
		/// caches of registers 8 and 10.
		/// </summary>
		private byte byte_ReBusDecNumber_Old			= 255;

		/// <summary>
		/// Designer code. All four spin edits share spinEdit_Mode_OnValueChange, so any change
		/// re-describes the command. KeyPreview lets the form's KeyDown see Shift+Esc before a
		/// focused control does. Of the context-menu items, only "О программе..." starts visible.
		/// </summary>
		private void InitializeComponent()
		{
			this.components					= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_SonPRG2));
			this.label_ProgramName			= new System.Windows.Forms.Label();
			this.panel1						= new System.Windows.Forms.Panel();
			this.label3						= new System.Windows.Forms.Label();
			this.indikator_Light			= new CR.Indikator();
			this.btnStart					= new System.Windows.Forms.Button();
			this.label2						= new System.Windows.Forms.Label();
			this.panel2						= new System.Windows.Forms.Panel();
			this.label4						= new System.Windows.Forms.Label();
			this.spinEdit_NumberUnits		= new CR.SpinEdit();
			this.spinEdit_NumberDecims		= new CR.SpinEdit();
			this.panel3						= new System.Windows.Forms.Panel();
			this.label5						= new System.Windows.Forms.Label();
			this.spinEdit_Data				= new CR.SpinEdit();
			this.panel4						= new System.Windows.Forms.Panel();
			this.label6						= new System.Windows.Forms.Label();
			this.spinEdit_Mode				= new CR.SpinEdit();
			this.contextMenu_ValtevikDesign		= new System.Windows.Forms.ContextMenu();
			this.menuItem_DeviceType		= new System.Windows.Forms.MenuItem();
			this.menuItem_DeviceType_Generator = new System.Windows.Forms.MenuItem();
			this.menuItem_ValtevikDesign_StartMode = new System.Windows.Forms.MenuItem();
			this.menuItem_ValtevikDesign_StartMode_PortOpenNeed = new System.Windows.Forms.MenuItem();
			this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed = new System.Windows.Forms.MenuItem();
			this.menuItem_JournalShowHide	= new System.Windows.Forms.MenuItem();
			this.menuItem_Cancel			= new System.Windows.Forms.MenuItem();
			this.menuItem_CommPort			= new System.Windows.Forms.MenuItem();
			this.menuItem_ValtevikDevice		= new System.Windows.Forms.MenuItem();
			this.menuItem_About				= new System.Windows.Forms.MenuItem();
			this.menuItem_Testing_R9		= new System.Windows.Forms.MenuItem();
			this.toolTip_ValtevikDesign			= new System.Windows.Forms.ToolTip(this.components);
			this.label_TitleDescription		= new System.Windows.Forms.Label();
			this.label_TextDescription		= new System.Windows.Forms.Label();
			this.pictureBox1				= new System.Windows.Forms.PictureBox();
			this.label_TitleResponse		= new System.Windows.Forms.Label();
			this.label_Response				= new System.Windows.Forms.Label();
			this.panel_Response				= new System.Windows.Forms.Panel();
			this.pictureBox2				= new System.Windows.Forms.PictureBox();
			this.indSample					= new CR.Indikator();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel_Response.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// label_ProgramName
			// 
			this.label_ProgramName.BackColor		= System.Drawing.Color.White;
			this.label_ProgramName.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_ProgramName.Font				= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_ProgramName.Location			= new System.Drawing.Point(24, 119);
			this.label_ProgramName.Name				= "label_ProgramName";
			this.label_ProgramName.Size				= new System.Drawing.Size(123, 24);
			this.label_ProgramName.TabIndex			= 2;
			this.label_ProgramName.Text				= "SonPRG2_100";
			this.label_ProgramName.TextAlign		= System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.indikator_Light);
			this.panel1.Controls.Add(this.btnStart);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location					= new System.Drawing.Point(168, 63);
			this.panel1.Name						= "panel1";
			this.panel1.Size						= new System.Drawing.Size(152, 88);
			this.panel1.TabIndex					= 13;
			// 
			// label3
			// 
			this.label3.Font						= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label3.Location					= new System.Drawing.Point(56, 55);
			this.label3.Name						= "label3";
			this.label3.Size						= new System.Drawing.Size(48, 23);
			this.label3.TabIndex					= 13;
			this.label3.Text						= "Пуск";
			// 
			// indikator_Light
			// 
			this.indikator_Light.Active				= false;
			this.indikator_Light.Location			= new System.Drawing.Point(103, 15);
			this.indikator_Light.Name				= "indikator_Light";
			this.indikator_Light.Size				= new System.Drawing.Size(25, 25);
			this.indikator_Light.TabIndex			= 12;
			this.indikator_Light.TabStop			= false;
			this.toolTip_ValtevikDesign.SetToolTip(this.indikator_Light, "Включённая лампочка сигнализирует о процессе выполнения команды");
			// 
			// btnStart
			// 
			this.btnStart.BackColor					= System.Drawing.Color.LimeGreen;
			this.btnStart.Location					= new System.Drawing.Point(31, 15);
			this.btnStart.Name						= "btnStart";
			this.btnStart.Size						= new System.Drawing.Size(48, 23);
			this.btnStart.TabIndex					= 11;
			this.btnStart.Text						= "Пуск";
			this.toolTip_ValtevikDesign.SetToolTip(this.btnStart, "Для выполнения команды нажмите на кнопку \"Пуск\"");
			this.btnStart.UseVisualStyleBackColor	= false;
			this.btnStart.Click						+= new System.EventHandler(this.btnStart_Click);
			// 
			// label2
			// 
			this.label2.BackColor					= System.Drawing.Color.Black;
			this.label2.Location					= new System.Drawing.Point(26, 10);
			this.label2.Name						= "label2";
			this.label2.Size						= new System.Drawing.Size(57, 32);
			this.label2.TabIndex					= 10;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.spinEdit_NumberUnits);
			this.panel2.Controls.Add(this.spinEdit_NumberDecims);
			this.panel2.Location					= new System.Drawing.Point(336, 63);
			this.panel2.Name						= "panel2";
			this.panel2.Size						= new System.Drawing.Size(160, 88);
			this.panel2.TabIndex					= 14;
			// 
			// label4
			// 
			this.label4.Font						= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label4.Location					= new System.Drawing.Point(52, 57);
			this.label4.Name						= "label4";
			this.label4.Size						= new System.Drawing.Size(64, 23);
			this.label4.TabIndex					= 13;
			this.label4.Text						= "Номер";
			// 
			// spinEdit_NumberUnits
			// 
			this.spinEdit_NumberUnits.Location		= new System.Drawing.Point(84, 9);
			this.spinEdit_NumberUnits.Name			= "spinEdit_NumberUnits";
			this.spinEdit_NumberUnits.Size			= new System.Drawing.Size(56, 32);
			this.spinEdit_NumberUnits.TabIndex		= 12;
			this.spinEdit_NumberUnits.Value			= new System.Decimal(new int[] {
																					   1,
																					   0,
																					   0,
																					   0});
			this.spinEdit_NumberUnits.OnValueChange += new CR.SpinEdit.ValueChangeEventHandler(this.spinEdit_Mode_OnValueChange);
			// 
			// spinEdit_NumberDecims
			// 
			this.spinEdit_NumberDecims.Location		= new System.Drawing.Point(20, 9);
			this.spinEdit_NumberDecims.Name			= "spinEdit_NumberDecims";
			this.spinEdit_NumberDecims.Size			= new System.Drawing.Size(56, 32);
			this.spinEdit_NumberDecims.TabIndex		= 11;
			this.spinEdit_NumberDecims.Value		= new System.Decimal(new int[] {
																					   0,
																					   0,
																					   0,
																					   0});
			this.spinEdit_NumberDecims.OnValueChange += new CR.SpinEdit.ValueChangeEventHandler(this.spinEdit_Mode_OnValueChange);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.spinEdit_Data);
			this.panel3.Location					= new System.Drawing.Point(512, 63);
			this.panel3.Name						= "panel3";
			this.panel3.Size						= new System.Drawing.Size(96, 88);
			this.panel3.TabIndex					= 15;
			// 
			// label5
			// 
			this.label5.Font						= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label5.Location					= new System.Drawing.Point(8, 57);
			this.label5.Name						= "label5";
			this.label5.Size						= new System.Drawing.Size(72, 23);
			this.label5.TabIndex					= 13;
			this.label5.Text						= "Данные";
			// 
			// spinEdit_Data
			// 
			this.spinEdit_Data.Location				= new System.Drawing.Point(16, 9);
			this.spinEdit_Data.Name					= "spinEdit_Data";
			this.spinEdit_Data.Size					= new System.Drawing.Size(56, 32);
			this.spinEdit_Data.TabIndex				= 12;
			this.spinEdit_Data.Value				= new System.Decimal(new int[] {
																					   0,
																					   0,
																					   0,
																					   0});
			this.spinEdit_Data.OnValueChange		+= new CR.SpinEdit.ValueChangeEventHandler(this.spinEdit_Mode_OnValueChange);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label6);
			this.panel4.Controls.Add(this.spinEdit_Mode);
			this.panel4.Location					= new System.Drawing.Point(624, 63);
			this.panel4.Name						= "panel4";
			this.panel4.Size						= new System.Drawing.Size(96, 88);
			this.panel4.TabIndex					= 16;
			// 
			// label6
			// 
			this.label6.Font						= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label6.Location					= new System.Drawing.Point(16, 57);
			this.label6.Name						= "label6";
			this.label6.Size						= new System.Drawing.Size(64, 23);
			this.label6.TabIndex					= 14;
			this.label6.Text						= "Режим";
			// 
			// spinEdit_Mode
			// 
			this.spinEdit_Mode.Location				= new System.Drawing.Point(16, 9);
			this.spinEdit_Mode.Name					= "spinEdit_Mode";
			this.spinEdit_Mode.Size					= new System.Drawing.Size(56, 32);
			this.spinEdit_Mode.TabIndex				= 13;
			this.spinEdit_Mode.Value				= new System.Decimal(new int[] {
																					   0,
																					   0,
																					   0,
																					   0});
			this.spinEdit_Mode.OnValueChange		+= new CR.SpinEdit.ValueChangeEventHandler(this.spinEdit_Mode_OnValueChange);
			// 
			// contextMenu_ValtevikDesign
			// 
			this.contextMenu_ValtevikDesign.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.menuItem_DeviceType,
																									this.menuItem_ValtevikDesign_StartMode,
																									this.menuItem_JournalShowHide,
																									this.menuItem_Cancel,
																									this.menuItem_CommPort,
																									this.menuItem_ValtevikDevice,
																									this.menuItem_About,
																									this.menuItem_Testing_R9});
			// 
			// menuItem_DeviceType
			// 
			this.menuItem_DeviceType.Index			= 0;
			this.menuItem_DeviceType.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.menuItem_DeviceType_Generator});
			this.menuItem_DeviceType.Text			= "&Тип изделия";
			this.menuItem_DeviceType.Visible		= false;
			// 
			// menuItem_DeviceType_Generator
			// 
			this.menuItem_DeviceType_Generator.Checked	= true;
			this.menuItem_DeviceType_Generator.Index	= 0;
			this.menuItem_DeviceType_Generator.RadioCheck = true;
			this.menuItem_DeviceType_Generator.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.menuItem_DeviceType_Generator.Text		= "излучатели (например С&В-45М)";
			this.menuItem_DeviceType_Generator.Click	+= new System.EventHandler(this.menuItem_DeviceType_Generator_Click);
			// 
			// menuItem_ValtevikDesign_StartMode
			// 
			this.menuItem_ValtevikDesign_StartMode.Index = 1;
			this.menuItem_ValtevikDesign_StartMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.menuItem_ValtevikDesign_StartMode_PortOpenNeed,
																										this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed});
			this.menuItem_ValtevikDesign_StartMode.Text = "&Режим запуска программы";
			this.menuItem_ValtevikDesign_StartMode.Visible = false;
			// 
			// menuItem_ValtevikDesign_StartMode_PortOpenNeed
			// 
			this.menuItem_ValtevikDesign_StartMode_PortOpenNeed.Checked = true;
			this.menuItem_ValtevikDesign_StartMode_PortOpenNeed.Index = 0;
			this.menuItem_ValtevikDesign_StartMode_PortOpenNeed.Text = "&Открыть порт с обычными настройками";
			this.menuItem_ValtevikDesign_StartMode_PortOpenNeed.Click += new System.EventHandler(this.menuItem_ValtevikDesign_StartMode_PortOpenNeed_Click);
			// 
			// menuItem_ValtevikDesign_StartMode_DeviceConnectNeed
			// 
			this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Checked = true;
			this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Index = 1;
			this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Text = "Определить &адрес подсоединённого изделия";
			this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Click += new System.EventHandler(this.menuItem_ValtevikDesign_StartMode_DeviceConnectNeed_Click);
			// 
			// menuItem_JournalShowHide
			// 
			this.menuItem_JournalShowHide.Index		= 2;
			this.menuItem_JournalShowHide.Shortcut	= System.Windows.Forms.Shortcut.CtrlJ;
			this.menuItem_JournalShowHide.Text		= "&Журнал";
			this.menuItem_JournalShowHide.Visible	= false;
			this.menuItem_JournalShowHide.Click		+= new System.EventHandler(this.menuItem_JournalShowHide_Click);
			// 
			// menuItem_Cancel
			// 
			this.menuItem_Cancel.Index				= 3;
			this.menuItem_Cancel.Shortcut			= System.Windows.Forms.Shortcut.CtrlQ;
			this.menuItem_Cancel.Text				= "&Отменить исполнение группы выделенных команд";
			this.menuItem_Cancel.Visible			= false;
			this.menuItem_Cancel.Click				+= new System.EventHandler(this.menuItem_Cancel_Click);
			// 
			// menuItem_CommPort
			// 
			this.menuItem_CommPort.Index			= 4;
			this.menuItem_CommPort.Shortcut			= System.Windows.Forms.Shortcut.CtrlM;
			this.menuItem_CommPort.Text				= "&Настройка порта RS-232...";
			this.menuItem_CommPort.Visible			= false;
			this.menuItem_CommPort.Click			+= new System.EventHandler(this.menuItem_CommPort_Click);
			// 
			// menuItem_ValtevikDevice
			// 
			this.menuItem_ValtevikDevice.Index			= 5;
			this.menuItem_ValtevikDevice.Shortcut		= System.Windows.Forms.Shortcut.CtrlA;
			this.menuItem_ValtevikDevice.Text			= "&ValtevikDevice интерфейс...";
			this.menuItem_ValtevikDevice.Visible		= false;
			this.menuItem_ValtevikDevice.Click			+= new System.EventHandler(this.menuItem_ValtevikDevice_Click);
			// 
			// menuItem_About
			// 
			this.menuItem_About.Index = 6;
			this.menuItem_About.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuItem_About.Text = "О программе...";
			this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
			// 
			// menuItem_Testing_R9
			// 
			this.menuItem_Testing_R9.Index			= 7;
			this.menuItem_Testing_R9.Shortcut		= System.Windows.Forms.Shortcut.CtrlR;
			this.menuItem_Testing_R9.Text			= "Тест работоспособности моста Рус232 - ReBus по R9";
			this.menuItem_Testing_R9.Visible		= false;
			this.menuItem_Testing_R9.Click			+= new System.EventHandler(this.menuItem_Testing_R9_Click);
			// 
			// label_TitleDescription
			// 
			this.label_TitleDescription.Font		= new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_TitleDescription.Location	= new System.Drawing.Point(344, 8);
			this.label_TitleDescription.Name		= "label_TitleDescription";
			this.label_TitleDescription.Size		= new System.Drawing.Size(384, 16);
			this.label_TitleDescription.TabIndex	= 18;
			this.label_TitleDescription.Text		= "Краткое описание набранной команды:";
			// 
			// label_TextDescription
			// 
			this.label_TextDescription.Font			= new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_TextDescription.ForeColor	= System.Drawing.Color.Brown;
			this.label_TextDescription.Location		= new System.Drawing.Point(304, 24);
			this.label_TextDescription.Name			= "label_TextDescription";
			this.label_TextDescription.Size			= new System.Drawing.Size(416, 32);
			this.label_TextDescription.TabIndex		= 19;
			this.label_TextDescription.Text			= "Этот набор параметров зарезервирован для новых команд.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(240, 40);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label_TitleResponse
			// 
			this.label_TitleResponse.Font			= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_TitleResponse.Location		= new System.Drawing.Point(13, 5);
			this.label_TitleResponse.Name			= "label_TitleResponse";
			this.label_TitleResponse.Size			= new System.Drawing.Size(64, 23);
			this.label_TitleResponse.TabIndex		= 13;
			this.label_TitleResponse.Text			= "Ответ:";
			this.label_TitleResponse.TextAlign		= System.Drawing.ContentAlignment.MiddleCenter;
			this.label_TitleResponse.Visible		= false;
			// 
			// label_Response
			// 
			this.label_Response.BackColor			= System.Drawing.Color.White;
			this.label_Response.Font				= new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_Response.ForeColor			= System.Drawing.Color.Black;
			this.label_Response.Location			= new System.Drawing.Point(130, 5);
			this.label_Response.Name				= "label_Response";
			this.label_Response.Size				= new System.Drawing.Size(56, 23);
			this.label_Response.TabIndex			= 13;
			this.label_Response.Text				= "ABCD";
			this.label_Response.TextAlign			= System.Drawing.ContentAlignment.MiddleCenter;
			this.label_Response.Visible				= false;
			// 
			// panel_Response
			// 
			this.panel_Response.Controls.Add(this.pictureBox2);
			this.panel_Response.Controls.Add(this.label_TitleResponse);
			this.panel_Response.Controls.Add(this.label_Response);
			this.panel_Response.Location			= new System.Drawing.Point(512, 147);
			this.panel_Response.Name				= "panel_Response";
			this.panel_Response.Size				= new System.Drawing.Size(208, 34);
			this.panel_Response.TabIndex			= 20;
			this.panel_Response.Visible				= false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor				= System.Drawing.Color.Gold;
			this.pictureBox2.Location				= new System.Drawing.Point(-38, -6);
			this.pictureBox2.Name					= "pictureBox2";
			this.pictureBox2.Size					= new System.Drawing.Size(246, 10);
			this.pictureBox2.TabIndex				= 21;
			this.pictureBox2.TabStop				= false;
			// 
			// indSample
			// 
			this.indSample.Active					= false;
			this.indSample.Location					= new System.Drawing.Point(100, 100);
			this.indSample.Name						= "indSample";
			this.indSample.Size						= new System.Drawing.Size(32, 32);
			this.indSample.TabIndex					= 0;
			// 
			// Form_SonPRG2
			// 
			this.AutoScaleBaseSize					= new System.Drawing.Size(5, 13);
			this.BackColor							= System.Drawing.Color.Ivory;
			this.ClientSize							= new System.Drawing.Size(736, 183);
			this.ContextMenu						= this.contextMenu_ValtevikDesign;
			this.Controls.Add(this.panel_Response);
			this.Controls.Add(this.label_TextDescription);
			this.Controls.Add(this.label_TitleDescription);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label_ProgramName);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle					= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon								= ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview							= true;
			this.MaximizeBox						= false;
			this.Name								= "Form_SonPRG2";
			this.Tag								= "";
			this.Text								= "Программатор \"Соната-ПРГ2\" (арт. 40100) для  генераторов-излучателей СА-65М, СВ-45М, СП-45М  ";
			this.toolTip_ValtevikDesign.SetToolTip(this, "Не всякий набор параметров определяет исполняемую команду!");
			this.Load								+= new System.EventHandler(this.Form_SonPRG2_Load);
			this.FormClosing						+= new System.Windows.Forms.FormClosingEventHandler(this.Form_SonPRG2_FormClosing);
			this.KeyDown							+= new System.Windows.Forms.KeyEventHandler(this.Form_SonPRG2_KeyDown);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel_Response.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region Основной метод программы
		/// <summary>
		/// Builds the form and runs the message loop only for a regime other than Demo. An
		/// exception that reaches the catch ends in one warning box and the program exits; one
		/// example is a missing description key thrown by the CurrWorkRegime setter during
		/// construction.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			try
			{
				Form_SonPRG2	 form_Main	= new Form_SonPRG2();
				if(form_Main.CurrWorkRegime != WorkRegime.Demo)
					Application.Run(form_Main);
				else
					form_Main.Close();
			}
			catch (Exception exception)
			{
				ValtevikMsgBoxCall.ShowWarning(		"Нарушена рекомендованная последовательность операций при выполнениии работы!"
												+ "\nСистемное сообщение:\n" + exception.Message,
												"Нарушена штатная последовательность операций");
			}
		}
		#endregion


		#region Обработка событий меню "Тип изделия"
		///
		/// Обработка события выбора пункта обратного контекстного меню "излучатели"
		/// 
		private void menuItem_DeviceType_Generator_Click(object sender, System.EventArgs e)
		{
			RegimeUpdate();
		}
		///
		/// Обработка события выбора пункта обратного контекстного меню "датчики".
		///
		private void menuItem_DeviceType_Detector_Click(object sender, System.EventArgs e)
		{
			RegimeUpdate();
		}
		///
		/// Обновление программы в связи в выбором нового режима работы
		/// 
		public void RegimeUpdate()
		{
			// Both device-type handlers come here. The flag toggles instead of being set. While it
			// is cleared, RecognizeTheCommand skips the emitter block, so in ID0091 the
			// description text stays as it was and only turns dark green.
			menuItem_DeviceType_Generator.Checked	= ! menuItem_DeviceType_Generator.Checked;
			RecognizeTheCommand();
		}
		#endregion


		///
		/// Обработка события выбора пункта обратного контекстного меню "Открыть коммуникационный порт с параметрами умолчания".
		///
		private void menuItem_ValtevikDesign_StartMode_PortOpenNeed_Click(object sender, System.EventArgs e)
		{
			// Keeps the flag equal to the check mark, and greys out address detection whenever
			// port opening is switched off.
			menuItem_ValtevikDesign_StartMode_PortOpenNeed.Checked	= ! menuItem_ValtevikDesign_StartMode_PortOpenNeed.Checked;
			bool_PortOpenNeed									= menuItem_ValtevikDesign_StartMode_PortOpenNeed.Checked;
			menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Enabled		= bool_PortOpenNeed;
		}


		///
		/// Обработка события выбора пункта обратного контекстного меню "Считать адрес присоединенного устройства".
		///
		private void menuItem_ValtevikDesign_StartMode_DeviceConnectNeed_Click(object sender, System.EventArgs e)
		{
			// Mirrors the check mark into the flag; Load is where the flag is read.
			menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Checked	= ! menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Checked;
			bool_DeviceConnectNeed									= menuItem_ValtevikDesign_StartMode_DeviceConnectNeed.Checked;
		}


		#region Обработка событий меню "Журнал"
		///
		/// Обработка события выбора пункта обратного контекстного меню "Журнал".
		/// 
		private void menuItem_JournalShowHide_Click(object sender, System.EventArgs e)
		{
			// Toggles the journal. When shown, it is placed at the form's left edge, 10 px below
			// the form's bottom. Example: Top 100 and Height 220 put the journal at Top 330.
			if(form_Journal_New.Visible)
			{
				form_Journal_New.Visible		= false;
			}
			else
			{
				form_Journal_New.Left			= this.Left;
				form_Journal_New.Top			= this.Top + this.Height + 10;
				form_Journal_New.Show();
			}
		}
		///
		/// Открытие журнала регистрации исполняемых команд
		/// 
		public void ShowJournal()
		{
			// Like the menu toggle, but it only shows the journal; a journal that is already
			// visible stays where it is.
			if(! form_Journal_New.Visible)
			{
				form_Journal_New.Left			= this.Left;
				form_Journal_New.Top			= this.Top + this.Height + 10;
				form_Journal_New.Show();
			}
		}
		#endregion


		#region Обработка событий меню "Отменить исполнение команд"
		private void menuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			bool_IsCancel = true;
		}
		#endregion


		#region Обработка событий пункта меню "Настроить порт RS232"
		///
		/// Обработка события выбора пункта обратного контекстного меню "Настроить порт RS232...".
		///
		private void menuItem_CommPort_Click(object sender, System.EventArgs e)
		{
			// Showing a form that was closed throws ObjectDisposedException, so a fresh one is
			// created, with the port name that the constructor copied, and handed on to the
			// register window that "Пуск" works through.
			try
			{
				comPortFormMain_Custom.Show();
			}
			catch(ObjectDisposedException)
			{
				comPortFormMain_Custom		= new ComPortFormMain();
				comPortFormMain_Custom.rs232_CommPort.PortName	= commPort_This.PortName;
				valtevikDevice_Work.comPortFormMain_Extra	= comPortFormMain_Custom;
				comPortFormMain_Custom.Show();
			}
		}
		#endregion


		#region Handler "R9 ТЕСТ работоспособности моста Рус232 - ReBus".
		///
		/// Обработка события выбора пункта обратного контекстного меню "Рус232 - ReBus.R9 Тест2: Ответ 09.
		///
		private void menuItem_ValtevikDevice_Click(object sender, System.EventArgs e)
		{
			// Toggles the visibility of the register interface window, which exists only in
			// ID0091.
			valtevikDevice_Work.Visible					= ! valtevikDevice_Work.Visible;
		}

		///
		/// Обработка события выбора пункта обратного контекстного меню "Тест работоспособности моста Рус232 - ReBus по R9".
		///
		private void menuItem_Testing_R9_Click(object sender, System.EventArgs e)
		{
			// Writes register 9 a hundred times with values whose two hex digits each run 0 to 9.
			// The value is i1 * 16 + i2, so i1 = 3, i2 = 7 gives 55, hex 37, and the run covers
			// 0x00 to 0x99 in that pattern. A failed write asks whether to stop; declining goes on
			// with the next value.
			if(comPortFormMain_Custom.rs232_CommPort.IsOpen)
			{
				indikator_Light.Active			= true;
				// The context menu is removed for the run, and the finally block restores it on
				// every exit.
				this.ContextMenu				= null;
				try
				{
				for (int int_i1=0; int_i1<10; int_i1++)
				{
					for (int int_i2=0; int_i2<10; int_i2++)
					{
						byte byte_RegisterValue	= (byte)(int_i1 * 16 + int_i2);
						// Cancelling returns at once. IsCanceled has already switched the lamp
						// off, and finally restores the menu.
						if(!valtevikDevice_Work.ReadWrite("M", byte_ValtevikDeviceAddress, 9, ref byte_RegisterValue ) && IsCanceled()) 
							return ;
					}
				}
				indikator_Light.Active = false;
				}
				finally
				{
					this.ContextMenu			= contextMenu_ValtevikDesign;
				}
			}
			else
			{
				// The port is closed, so the port window is shown along with the instruction.
				comPortFormMain_Custom.Show();
				str_MessText						= "Для исполнения этой команды необходимо открыть порт RS232.\n\n"
													+ "Воспользуйтесь командой контекстного меню \"Настройка порта RS232...\"";
				str_MessTitle						= "SonPRG2 Инструкции по работе с программой";
				ValtevikMsgBoxCall.ShowMessage(str_MessText,str_MessTitle);
			}
		}
		#endregion


		#region Обработка нажатий клавиш
		/// <summary>
		/// Shared handler of all four spin edits.
		/// </summary>
		private void spinEdit_Mode_OnValueChange(object Sender, EventArgs EvAr)
		{
			RecognizeTheCommand();
		}

		/// <summary>
		/// Обработка события "Нажатию клавиши пуск"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// The lamp serves as the busy flag. DoReBusCommand pumps messages with
			// Application.DoEvents while it waits, so a second click can arrive mid-command, and
			// this check turns it away.
			if(indikator_Light.Active)
			{
				str_MessText						=   "Для исполнения следующей команды необходимо дождаться исполнения предыдущей.";
				str_MessTitle						=   "SonPRG2 Инструкции по работе с программой";
				ValtevikMsgBoxCall.ShowMessage(str_MessText,str_MessTitle);
				return;
			}
			// Address byte from the two nibble spin edits: high 2 and low 5 give 2 * 16 + 5 = 37,
			// hex 25. A sum above 255 makes the decimal-to-byte cast throw OverflowException, and
			// so do data or mode values beyond a byte.
			byte byte_ReBusDecNumber	= (byte)(spinEdit_NumberDecims.Value * 16 + spinEdit_NumberUnits.Value);
			byte byte_Data				= (byte)spinEdit_Data.Value;
			byte byte_Mode				= (byte)spinEdit_Mode.Value;
			if (CurrWorkRegime == WorkRegime.ID0091)
			{
				DoReBusCommand(byte_ReBusDecNumber, byte_Data, byte_Mode);
			}
			else
			{
				// Frame text: the address as exactly two hex digits, data and mode as at least one
				// each. Example: address 37, data 3, mode 0 give "25", "3" and "0", sent as
				// "!2530". A data value of 16 or more would take two digits.
				string Address	= byte_ReBusDecNumber.ToString("X2");
				string Data		= byte_Data.ToString("X1");
				string Mode		= byte_Mode.ToString("X1");
				string Response	= "";

				DoReBus3Command(Address, Data, Mode, out Response);

				// An empty reply hides the response panel. This covers a closed port, a malformed
				// reply and a bare "*" followed by a carriage return alike.
				if(Response == "")
				{
					panel_Response.Visible = false;
					label_TitleResponse.Visible = false;
					label_Response.Visible = false;
					return;
				}
				// The panel and both labels are all shown here, because the designer starts the
				// panel hidden and the setter may have hidden the labels.
				panel_Response.Visible = true;
				label_TitleResponse.Visible	= true;
				label_Response.Visible		= true;
				label_Response.Text			= Response;

			}
		}



		#region Реализация отправки команд ReBus3
		/// <summary>
		/// Sends one text frame through commPort_This and returns the reply body. Response stays ""
		/// unless a well-formed reply arrives. The lamp is on only between the port check and the
		/// end.
		/// </summary>
		private void DoReBus3Command(string Address, string Data, string Mode, out string Response)
		{
			Response	= "";
			if(!commPort_This.IsOpen)
			{
				str_MessText						=   "Для исполнения команды должен быть открыт коммуникационный порт.";
				str_MessTitle						=   "SonPRG2 Инструкции по работе с программой";
				ValtevikMsgBoxCall.ShowMessage(str_MessText,str_MessTitle);
				return;
			}

			this.indikator_Light.Active = true;
			Waiting();
			// Waiting runs before and after sending. commPort_This.str_Received is then read as
			// the reply to this frame.
			commPort_This.TransmitTX("!" + Address + Data + Mode, 1000);
			Waiting();

			// A reply must start with "*" and end with a carriage return. Anything else is shown
			// in a warning and Response stays empty.
			if(	!commPort_This.str_Received.StartsWith("*") ||
				!commPort_This.str_Received.EndsWith("\r"))
			{
				ValtevikMsgBoxCall.ShowWarning(		"Получена строка\n" + commPort_This.str_Received + "\n"
													+ "не имеющая ожидаемого формата \n"
													+ "Ждали: \n'*'(от 0 до 4 Hex)'<cr>'",
													"Задумайся над этим...");
			}
			else
			{
				// Example: "*1A2B\r" becomes "1A2B"; the star is cut off and every carriage return
				// removed.
				Response			= commPort_This.str_Received.Substring(1);
				Response			= Response.Replace("\r","");
			}
			this.indikator_Light.Active = false;
		}

		private void Waiting()
		{
			// Every wait on the text-frame port uses the same argument of 4000.
			commPort_This.Waiting(4000);
		}
		#endregion



		#region Реализация отправки команд ReBus
		/// <summary>
		/// Runs one command through bridge registers in this order. Mode goes to register 8, number
		/// to 9 and data to 10, each only if it changed. It then waits for bit 0 of register 15 to
		/// clear and writes 1 there to start. For modes 10 to 12 it waits again and reads results
		/// from registers 11 and 12, and finally logs. Each return inside the try switches the lamp
		/// off, directly or through IsCanceled.
		/// </summary>
		public void DoReBusCommand(byte byte_ReBusDecNumber, byte byte_Data, byte byte_Mode)
		{
			// Outside ID0091 there is no port window, and the call does nothing.
			if(comPortFormMain_Custom == null)
				return;
			if(comPortFormMain_Custom.rs232_CommPort.IsOpen)
			{
				indikator_Light.Active			= true;
				// Removing the context menu blocks menu actions while the command runs. It is given
				// back when the command has ended, whichever way it ends.
				this.ContextMenu				= null;
				try
				{

				// Посылка в мост требуемого режима
				if(byte_Mode_Old != byte_Mode)
				{
					byte byte_ModeNew		= byte_Mode;
					// Processing stops only when the write fails and the user confirms
					// cancellation; if the user declines, the next step still runs. The value
					// counts as sent only after a write that went through, so a failed one is
					// sent again by the next "Пуск".
					if(valtevikDevice_Work.ReadWrite("M", byte_ValtevikDeviceAddress, 8, ref byte_ModeNew ))
						byte_Mode_Old		= byte_Mode;
					else if(IsCanceled()) 
						return ;
				}
				// Посылка в мост требуемого номера устройства
				if(byte_ReBusDecNumber_Old != byte_ReBusDecNumber)
				{
					// The number in register 9 follows the same write-then-cache rule as the mode
					// above.
					byte byte_ReBusDecNumberNew	= byte_ReBusDecNumber;
					if(valtevikDevice_Work.ReadWrite("M", byte_ValtevikDeviceAddress, 9, ref byte_ReBusDecNumberNew ))
						byte_ReBusDecNumber_Old	= byte_ReBusDecNumber;
					else if(IsCanceled()) 
						return ;
				}
				// Посылка в мост требуемого дополнительного параметра
				if(byte_Data_Old != byte_Data)
				{
					// The data in register 10 follows the same write-then-cache rule.
					byte byte_DataNew		= byte_Data;
					if(valtevikDevice_Work.ReadWrite("M", byte_ValtevikDeviceAddress, 10, ref byte_DataNew ))
						byte_Data_Old		= byte_Data;
					else if(IsCanceled())
						return ;
				}
				// Ожидание готовности моста и подача команды на запуск
				int int_i				= 0;
				byte byte_RegisterValue			= 1;
				// Busy wait. After the 1st to 4th busy reads it sleeps 100 ms and pumps messages;
				// on the 5th it asks the user. Yes sleeps 3 s and polls again; since int_i is
				// never reset, every further busy read asks again. No switches the lamp off and
				// returns without logging.
				while(true)
				{
					// Проверка готовности Моста
					byte_RegisterValue			= 1;
					// The read result is ignored here; byte_RegisterValue is reset to 1 before each
					// read so that a read that leaves it unchanged counts as busy.
					valtevikDevice_Work.ReadWrite("L", byte_ValtevikDeviceAddress, 15, ref byte_RegisterValue );
					// A clear bit 0 of register 15 means ready. For example, a read of 6 (binary
					// 110) counts as ready and 7 as busy.
					if((byte_RegisterValue & 1) == 0)
					{
						// Запуск на выполнение
						byte_RegisterValue			= 1;
						// Writing 1 to register 15 starts the command; the outcome of this write
						// is not checked.
						valtevikDevice_Work.ReadWrite("M", byte_ValtevikDeviceAddress, 15, ref byte_RegisterValue );
						break;
					}
					int_i++;
					if(int_i < 5)
					{	
						System.Threading.Thread.Sleep(100);
						Application.DoEvents();
					}
					else
					{
						str_MessText			= "Мост RS232 - устройства ReBus занят обработкой команд.\n\n"
												+ "Подождать ещё 3 секунды и повторить попытку запуска набранной команды (Yes)\n"
												+ "или отказаться от этой команды (No)?";
						str_MessTitle			= "SonPRG2.Start Информация о состоянии моста RS232 - устройства ReBus";
						if(ValtevikMsgBoxCall.ShowConfirm(str_MessText,str_MessTitle))
						{
							System.Threading.Thread.Sleep(3000);
							Application.DoEvents();
						}
						else
						{
							indikator_Light.Active	= false;
							return;
						}
					}
				}
				// Ожидание ответа и регистрация его результата и формата.
				byte_ResultYoungest		= 0xff;	
				// Both result bytes start at 0, so modes without a result log 0 and mode 10 logs
				// only its low byte.
				byte byte_Result0		= 0;	
				byte byte_Result1		= 0;	
				// Only modes 10, 11 and 12 have a result to wait for. The wait follows the same
				// five-try and three-second rule as the start wait.
				if(9 < byte_Mode && byte_Mode < 13)
				{
					int_i				= 0;
					while(true)
					{
						// Проверка готовности Моста
						byte_RegisterValue			= 1;
						valtevikDevice_Work.ReadWrite("L", byte_ValtevikDeviceAddress, 15, ref byte_RegisterValue );
						if((byte_RegisterValue & 1) == 0)
						{
							// Считывание результата и формата.
							valtevikDevice_Work.ReadWrite("L", byte_ValtevikDeviceAddress, 11, ref byte_Result0 );
							byte_ResultYoungest = byte_Result0;
							// The second result byte is read only for modes 11 and 12, so mode 10
							// yields a one-byte result.
							if(10 < byte_Mode)
								valtevikDevice_Work.ReadWrite("L", byte_ValtevikDeviceAddress, 12, ref byte_Result1 );
							break;
						}
						int_i++;
						if(int_i < 5)
						{	
							System.Threading.Thread.Sleep(100);
							Application.DoEvents();
						}
						else
						{
							str_MessText			= "Мост RS232 - устройства ReBus занят обработкой команд.\n\n"
													+ "Подождать ещё 3 секунды и повторить попытку запуска набранной команды (Yes)\n"
													+ "или отказаться от этой команды (No)?";
							str_MessTitle			= "SonPRG2.Start Информация о состоянии моста RS232 - устройства ReBus";
							if(ValtevikMsgBoxCall.ShowConfirm(str_MessText,str_MessTitle))
							{
								System.Threading.Thread.Sleep(3000);
								Application.DoEvents();
							}
							else
							{
								indikator_Light.Active	= false;
								return;
							}
						}
					}
				}

				// Register 12 gives the high byte: 0x12 and 0x34 give 0x12 * 256 + 0x34 = 0x1234,
				// which is 4660.
				ushort ushrt_Result			= (ushort)(byte_Result1 * 256 + byte_Result0);
				// Only this path logs; any earlier return leaves the journal unchanged.
				form_Journal_New.Add(byte_ReBusDecNumber, byte_Data, byte_Mode, ushrt_Result);
				indikator_Light.Active		= false;
				return;
				}
				finally
				{
					this.ContextMenu			= contextMenu_ValtevikDesign;
				}
			}
			else 
			{
				// The port is closed, so the port window is shown for opening it and nothing is
				// sent.
				comPortFormMain_Custom.Show();
				str_MessText			= "Для исполнения этой команды необходимо открыть порт RS232.\n\nВоспользуйтесь командой контекстного меню \"Настройка порта RS232...\"";
				str_MessTitle			= "SonPRG2 Инструкции по работе с программой";
				ValtevikMsgBoxCall.ShowMessage(str_MessText,str_MessTitle);
				return;
			}
		}
		#endregion


		#region Проверка отказа от продолжения команды
		///
		/// Проверка отказа от дальнейшего исполнении команды.
		///
		private bool IsCanceled()
		{
			// Yes switches the lamp off and returns true, so the caller returns. No returns false,
			// and the caller goes on with its next step.
			str_MessText			= "Прекратить дальнейшее исполнение текущей команды?";
			str_MessTitle			= "PRG2 Отклонение от нормального режима работы";
			if(ValtevikMsgBoxCall.ShowConfirm(str_MessText,str_MessTitle))
			{
				indikator_Light.Active = false;
				return true;
			}
			return false;
		}
		#endregion



		/// <summary>
		///  Открытие окна настройки порта при одновременном нажатии Shift+Esc
		/// </summary>
		private void Form_SonPRG2_KeyDown(object sender, KeyEventArgs e)
		{
			// The null test limits this to ID0091. ModifierKeys must equal Keys.Shift, so Shift
			// together with Ctrl or Alt does nothing.
			if(comPortFormMain_Custom != null)
				if(e.KeyCode == Keys.Escape && ModifierKeys == Keys.Shift)
				{
					// Окно, уже показанное (и видимое, и скрытое после Ctrl+M) или закрытое, показывается
					// (или создаётся вновь) как по Ctrl+M: диалог из такого окна Mono открывает выключенным.
					if(comPortFormMain_Custom.IsHandleCreated || comPortFormMain_Custom.IsDisposed)
						menuItem_CommPort_Click(sender, e);
					else
						comPortFormMain_Custom.ShowDialog(this);
				}
		}
		#endregion


		#region Освобождение ресурсов и портов
		private void Form_SonPRG2_FormClosing(object sender, FormClosingEventArgs e)
		{
			// In the text-frame regimes an open port goes to PortOnOff. Otherwise the port is
			// closed and disposed, with any exception swallowed so the form still closes. In the
			// other regimes the port window's port goes to PortOnOff if it is open.
			if(CurrWorkRegime == WorkRegime.ID0100 || CurrWorkRegime == WorkRegime.ID01B1)
			{
				if(commPort_This != null && commPort_This.IsOpen)
				{
					commPort_This.PortOnOff();
				}
				else
				{
					if(commPort_This != null)
					{
						try
						{
							commPort_This.Close();
							commPort_This.Dispose();
						}
						catch
						{
						}
					}
				}
			}
			else
			{
				if(comPortFormMain_Custom != null)
				{
					if(comPortFormMain_Custom.rs232_CommPort.IsOpen)
					{
						comPortFormMain_Custom.PortOnOff();
					}
				}
			}
		}
		#endregion


		#region Рекогносцировка команды по значениям параметров
		///
		/// Идентификация и опознание команды по набранным параметрам
		///
		public void RecognizeTheCommand(Label label_TextDescription, int int_NumberDecims, int int_NumberUnits, int int_Data, int int_Mode)
		{
			// Each call starts dark green, and only the branches that reject a combination switch
			// to brown, so the colour left after a call comes from that call.
			label_TextDescription.ForeColor					= Color.DarkGreen;
			string str_Number1;
			string str_Number2;
			string str_ReBusNumber;

			#region Команды кода прошивки в режиме "излучатели" для моделей СВ-45М, СП-45М, СА-65М
			// в случае режима работы с излучателями
			if(menuItem_DeviceType_Generator.Checked == true)
			{
				// Emitter commands serve ID0091 and Demo. Addresses print as two hex digits
				// because each nibble is formatted with X1, so high 1 and low 10 print as "1A".
				if(CurrWorkRegime == WorkRegime.ID0091 || CurrWorkRegime == WorkRegime.Demo)
				{
					switch (int_Mode)
					{
						case 0:																							// Недокументированная команда инициализации всех разъёмов
							// In mode 0, address 00 means every emitter. Data 0 is minimum volume,
							// and any other data is a volume code shown in hex.
							label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1");
							if(int_NumberDecims==0 && int_NumberUnits==0)
								label_TextDescription.Text =" Всем излучателям ";
							if(int_Data == 0)
								label_TextDescription.Text += " работать с минимальной громкостью.";
							else
								label_TextDescription.Text += " работать с кодом громкости " + int_Data.ToString("X1") + ".";
							break;
						case 5:																							// Установка кода тембра
							if(int_NumberDecims==0 && int_NumberUnits==0)
								label_TextDescription.Text =" Всем излучателям ";
							else
								label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1");
							label_TextDescription.Text += " работать с тембром номер " + int_Data.ToString("X1") + ".";
							break;
						case 6:																							// Общие для излучателей команды
							// Mode 6 uses data as a sub-command. Most sub-commands that target a
							// single emitter reject address 00.
							switch (int_Data)
							{
								case 0:																							// Постоянная посылка звукового сигнала
									label_TextDescription.Text = "Всем излучателям периодически излучать тон 3,5 кГц.";
									break;
								case 1:																							// Включить генератор данной секции
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателям со старшим разрядом номера, равным " + int_NumberDecims.ToString("X1") + " периодически излучать тон 3,5 кГц.";
									break;
								case 2:																							// Включить генератор данной секции
									if(int_NumberDecims==0 && int_NumberUnits==0)
										label_TextDescription.Text =" Всем излучателям ";
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1");
									label_TextDescription.Text += " периодически излучать тон 3,5 кГц.";
									break;
								case 3:																							// Остановить генератор во всех секциях
									label_TextDescription.Text = "Всем излучателям прекратить работу.";
									break;
								case 4:																							// Запустить генератор во всех секциях
									label_TextDescription.Text = "Всем излучателям излучать шум.";
									break;
								case 5:																							// Выключить генератор данной секции
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " прекратить работу.";
									break;
								case 6:																							// Включить генератор данной секции
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " возобновить работу.";
									break;
								case 7:																							// Понизить частоту ( последовательность примера №7)
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " понизить тон на 1/8 октавы.";
									break;
								case 8:																							// Повысить частоту ( последовательность примера №8)
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " повысить тон на 1/8 октавы.";
									break;
								case 9:																							// Установить частоту 250 Гц( последовательность примера №9)
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " излучать тон 250 Гц.";
									break;
								case 10:																							// Установить частоту 1 кГц( последовательность примера №10)
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " излучать тон 1 кГц.";
									break;
								case 11:																							// Установить частоту 4 кГц( последовательность примера №11)
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + " излучать тон 4 кГц.";
									break;
								default:
									label_TextDescription.ForeColor = Color.Brown;
									label_TextDescription.Text = str_UnableCommMess;
									break;
							}
							break;
						// Mode 7 keeps the high digit and takes data as the new low digit, so
						// number 23 with data 5 becomes 25. Mode 8 below does the opposite: 23
						// with data 5 becomes 53.
						case 7:																						// Команда изменения номера
							if(int_NumberDecims==0 && int_NumberUnits==0)
							{
								label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
								label_TextDescription.ForeColor = Color.Brown;
							}
							else
								label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1")
								+ " поменять свой номер на "+ int_NumberDecims.ToString("X1")+int_Data.ToString("X1") + ".";
							break;
						case 8:																						// Команда изменения номера
							if(int_NumberDecims==0 && int_NumberUnits==0)
							{
								label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
								label_TextDescription.ForeColor = Color.Brown;
							}
							else
								label_TextDescription.Text = "Излучателю " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1")
								+ " поменять свой номер на "+ int_Data.ToString("X1") + int_NumberUnits.ToString("X1") + ".";
							break;
						case 9:																						// Команда присвоения старшей разрядности номера
							switch (int_Data)
							{
								case 0:																							// Определить адрес нулевого разряда
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Всем излучателям присвоить номер " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1") + ".";
									break;
								case 1:																							// Определить адрес нулевого разряда
									if(int_NumberDecims==0 && int_NumberUnits==0)
									{
										label_TextDescription.Text = " Использование нулевого адреса ЗАПРЕЩЕНО!";
										label_TextDescription.ForeColor = Color.Brown;
									}
									else
										label_TextDescription.Text = "Всем излучателям с номером " + int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1")
											+ " поменять свой номер на случайный в диапазоне от 90 до 99.";
									break;
								default:
									label_TextDescription.ForeColor = Color.Brown;
									label_TextDescription.Text = str_UnableCommMess;
									break;
							}
							break;
						default:																						// Если других команд не опознали
							label_TextDescription.ForeColor = Color.Brown;
							label_TextDescription.Text = str_UnableCommMess;
							break;
					}
				}
			}
			#endregion


			#region Команды ReBus3
			// The text-frame regimes have their own table. str_ReBusNumber is the same two-digit
			// hex address, and "00" addresses every device where a command allows it.
			if(CurrWorkRegime == WorkRegime.ID0100 || CurrWorkRegime == WorkRegime.ID01B1)
			{
				str_Number1		= int_NumberDecims.ToString("X1");
				str_Number2		= int_NumberUnits.ToString("X1");
				str_ReBusNumber	= int_NumberDecims.ToString("X1") + int_NumberUnits.ToString("X1");

				#region Опрос устройства
				switch (int_Mode)
				{
					case 0:																							// Команды опроса устройства
						// Запрос кода состояния
						switch (int_Data)
						{
							case 0:
								label_TextDescription.Text	= "Запрос кода состояния по адресу " + str_ReBusNumber;
								break;
							case 1:
								label_TextDescription.Text	= "Запрос кода тревоги по адресу " + str_ReBusNumber;
								break;
							case 2:
								label_TextDescription.Text	= "Запрос кода тембра по адресу " + str_ReBusNumber;
								break;
							case 3:
								label_TextDescription.Text	= "Запрос кода громкости по адресу " + str_ReBusNumber;
								break;
							case 4:
								label_TextDescription.Text	= "Запрос кода модели по адресу " + str_ReBusNumber;
								break;
							default :
								UnableCommMess(label_TextDescription);
								break;
						}
						break;

					case 1:																							// Команды опроса устройств - TESTY
						// Запрос кода состояния
						switch (int_Data)
						{
							// Запрос флагов аварии элементов системы всех элементов сети
							case 0:
								// Polls of all addresses need address 00. Group polls need low
								// digit 0, and the high digit chooses the group of 16, so address
								// 30 polls 30 to 3F.
								if(str_ReBusNumber == "00")
									label_TextDescription.Text	= "Опрос флагов тревоги всех 255 адресов";
								else
									UnableCommMess(label_TextDescription);
								break;
							// Запрос флагов аварии элементов системы всех элементов сети
							case 1:
								if(str_Number2 == "0")
									label_TextDescription.Text	= "Опрос флагов тревоги 16 адресов со старшим нибблом адреса " + str_Number1;
								else
									UnableCommMess(label_TextDescription);
								break;
							// Запрос флагов тревоги всех элементов сети
							case 2:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text	= "Опрос флагов присутствия всех 255 адресов.";
								else
									UnableCommMess(label_TextDescription);
								break;
							// Запрос флагов тревоги всех элементов сети
							case 3:
								if(str_Number2 == "0")
									label_TextDescription.Text	= "Опрос флагов присутствия 16 адресов со старшим нибблом адреса " + str_Number1;
								else
									UnableCommMess(label_TextDescription);
								break;
							// Запрос кода модели
							case 4:
								label_TextDescription.Text	= "Запрос кода прошивки по адресу " + str_ReBusNumber;
								break;
							default :
								UnableCommMess(label_TextDescription);
								break;
						}
						break;
					// Установка кода тембра
					case 2:
						// Modes 2, 3 and 11 print data in decimal, unlike the hex digits
						// elsewhere, so data 12 shows as "12".
						if(str_ReBusNumber == "00")
							label_TextDescription.Text	= "Установка кода тембра " + int_Data + " всем генераторам";
						else
							label_TextDescription.Text	= "Установка кода тембра " + int_Data + " генератору по адресу " + str_ReBusNumber;
						break;

					// Установка кода громкости
					case 3:
						if(str_ReBusNumber == "00")
							label_TextDescription.Text	= "Установка кода громкости " + int_Data + " всем генераторам";
						else
							label_TextDescription.Text	= "Установка кода громкости " + int_Data + " генератору по адресу " + str_ReBusNumber;
						break;

					// Установка кода модели
					case 11:
						if(str_ReBusNumber == "00")
							label_TextDescription.Text	= "Установка кода модели " + int_Data + " всем генераторам";
						else
							label_TextDescription.Text	= "Установка кода модели " + int_Data + " генератору по адресу " + str_ReBusNumber;
						break;
					#endregion

					#region Команды установки номеров устройствам
					// Установить номер устройству со старшинством Mode
					case 12:
						// Mode 12 keeps the high digit and puts data in the low digit. Both
						// nibbles are non-negative, so the sum test rejects only a new address of
						// 00. Example: address 05 with data 0 would become 00 and is refused.
						if(str_ReBusNumber == "00")
							Address00Mess(label_TextDescription);
						else
						{
							if(int_NumberDecims + int_Data == 0)
								Address00Mess(label_TextDescription);
							else
								label_TextDescription.Text = "Устройству по адресу " + str_ReBusNumber + " поменять свой номер на "
									+ str_Number1 + int_Data.ToString("X1") + ".";
						}
						break;
					// Установить номер устройству со старшинством Data
					case 13:
						// Mode 13 keeps the low digit and puts data in the high digit, so address
						// 25 with data 7 becomes 75. Address 20 with data 0 would become 00 and is
						// refused.
						if(str_ReBusNumber == "00")
							Address00Mess(label_TextDescription);
						else
						{
							if(int_NumberUnits + int_Data == 0)
								Address00Mess(label_TextDescription);
							else
								label_TextDescription.Text = "Устройству по адресу " + str_ReBusNumber + " поменять свой номер на "
									+ int_Data.ToString("X1") + str_Number2 + ".";
						}
						break;
					// Команды присвоения номеров устройствам
					case 14:
						// Data 0 gives every device the dialled address. Data 1 moves devices to a
						// random number from 90 to 99. Data 15 reboots one device, or all devices
						// at 00.
						switch (int_Data)
						{
							// Присвоить устройству с произвольным номером номер Mode
							case 0:
								label_TextDescription.Text = "Всем устройствам присвоить адрес " + str_ReBusNumber + ".";
								break;
							// Присвоить устройству поменять старшинство номера на случаное
							case 1:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем устройствам поменять свой номер на случайный в диапазоне от 90 до 99.";
								else
									label_TextDescription.Text = "Всем устройствам по адресу " + str_ReBusNumber + " поменять свой номер на случайный в диапазоне от 90 до 99.";
								break;
							// Перезагрузка устройств по номеру
							case 15:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Перезагрузка всех устройств системы.";
								else
									label_TextDescription.Text = "Перезагрузка устройства по адресу " + str_ReBusNumber + ".";
								break;
							default :
								UnableCommMess(label_TextDescription);
								break;
						}
						break;
					#endregion

					#region Команды оперативного управления
					case 15:
						switch (int_Data)
						{
							// Перевести устройство в тестовый режим
							case 0:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем  устройствам перейти в тестовый режим.";
								else
									label_TextDescription.Text = "Устройству " + str_ReBusNumber + " перейти в тестовый режим.";
								break;
							// Прерывистый тон 4 кГц
							case 1:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем генераторам издавать прерывистый тон 4 кГц.";
								else
									label_TextDescription.Text = "Генератору " + str_ReBusNumber + " издавать прерывистый тон 4 кГц.";
								break;
							// Устройству запрещена работа
							case 2:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем  устройствам прекратить работу.";
								else
									label_TextDescription.Text = "Устройству " + str_ReBusNumber + " прекратить работу.";
								break;
							// Устройству разрешена работа
							case 3:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем  устройствам возобновить работу.";
								else
									label_TextDescription.Text = "Устройству " + str_ReBusNumber + " возобновить работу.";
								break;
							// Понизить тон
							case 4:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем генераторам понизить тон на 1/16 октавы.";
								else
									label_TextDescription.Text = "Генератору " + str_ReBusNumber + " понизить тон на 1/16 октавы.";
								break;
							// Повысить тон
							case 5:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем генераторам повысить тон на 1/8 октавы.";
								else
									label_TextDescription.Text = "Генератору " + str_ReBusNumber + " повысить тон на 1/8 октавы.";
								break;
							// Генерация тона 250 Гц
							case 6:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем генераторам генерировать тон 250 Гц.";
								else
									label_TextDescription.Text = "Генератору " + str_ReBusNumber + " генерировать тон 250 Гц.";
								break;
							// Генерация тона 1 кГц
							case 7:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем генераторам генерировать тон 1 кГц.";
								else
									label_TextDescription.Text = "Генератору " + str_ReBusNumber + " генерировать тон 1 кГц.";
								break;
							// Генерация тона 4 кГц
							case 8:
								if(str_ReBusNumber == "00")
									label_TextDescription.Text = "Всем генераторам генерировать тон 4 кГц.";
								else
									label_TextDescription.Text = "Генератору " + str_ReBusNumber + " генерировать тон 4 кГц.";
								break;
							default :
								UnableCommMess(label_TextDescription);
								break;
						}
						break;
					#endregion

					default :
						UnableCommMess(label_TextDescription);
						break;
				}
			}
			#endregion
		}


		#region Методы выдачи сообщений в поле описания команды
		/// <summary>
		/// Both helpers write into the label passed in and turn it brown, as the inline rejecting
		/// branches do.
		/// </summary>
		private void Address00Mess(Label label_TextDescription)
		{
			label_TextDescription.Text			= str_Address00Mess;
			label_TextDescription.ForeColor		= Color.Brown;
		}

		private void UnableCommMess(Label label_TextDescription)
		{
			label_TextDescription.Text			= str_UnableCommMess;
			label_TextDescription.ForeColor		= Color.Brown;
		}
		#endregion

		#region Методы работы с многосторонними параметрами
		/// <summary>
		/// Reads the four spin values, casts them to int and describes them in
		/// label_TextDescription. Load, RegimeUpdate and every spin change come through here.
		/// </summary>
		private void RecognizeTheCommand()
		{
			RecognizeTheCommand(
				label_TextDescription,
				(int)spinEdit_NumberDecims.Value,
				(int)spinEdit_NumberUnits.Value,
				(int)spinEdit_Data.Value,
				(int)spinEdit_Mode.Value);
		}
		#endregion
		#endregion


		#region Выдача справки о программе
		/// <summary>
		/// Builds a new about box on each call, copies the window title into its product label and
		/// caption, and shows it modally over this form.
		/// </summary>
		private void menuItem_About_Click(object sender, EventArgs e)
		{
			// Создание и настройка окна сведений о программе
			AboutBoxPwrSrc form_AboutBoxPwrSrc = new AboutBoxPwrSrc();
			form_AboutBoxPwrSrc.labelProductName.Text = this.Text;
			form_AboutBoxPwrSrc.Text		= "О программе " + form_AboutBoxPwrSrc.labelProductName.Text;
			form_AboutBoxPwrSrc.ShowDialog(this);
		}
		#endregion
	}
}
