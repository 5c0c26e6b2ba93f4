/*
 * A window that sends text commands to one addressed device through the serial port of a shared
 * port window (ComPortFormMain), then parses the replies and shows them. Each instance keeps one
 * device address. A static counter and a static address list, shared by every instance, give out
 * starting addresses and refuse a change to an address another form holds. Commands are ASCII
 * strings ending in a carriage return, sent with TransmitTX. Replies are read from the port
 * window's str_Received text, which Waiting polls while pumping UI messages and which is emptied
 * after each exchange. Handlers disable this form's command buttons with StartCommand and
 * re-enable them with FinishCommand, and the "only current device" check box ties the address
 * spinners to the form's own address.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Valtevik.Forms;

namespace SonPRG2M
{
	public class ValtevikDevice : System.Windows.Forms.Form
	{
		#region Fields:
		
		/// <summary>
		/// Shared by every instance: holds the address of each form not yet disposed, boxed as
		/// byte, including this form's own. The DeviceAddress setter checks it to refuse an address
		/// that is already taken.
		/// </summary>
		private static ArrayList arrayList_DeviceAddresses = new ArrayList();
		/// <summary>
		/// Set by GetVersionAndType to the version text followed by the type text from a valid
		/// reply; for example, version "12" and type "07" give "1207". It keeps its last value when
		/// a later request fails.
		/// </summary>
		public string str_ProgramID = "";
		/// <summary>
		/// The port window whose TransmitTX sends every command and whose str_Received and
		/// bool_IsBusy this form reads and clears. It must be set before any handler runs, since
		/// each handler first reads its port.
		/// </summary>
		public ComPortFormMain comPortFormMain_Extra;
		/// <summary>
		/// Written by GetVersionAndType with the address parsed from the last valid reply.
		/// </summary>
		public byte byte_CurrentAddress;
		/// <summary>
		/// The last command string built; Waiting quotes it in its timeout message.
		/// </summary>
		private string str_Command = "";
		
		private static string str_PortNeeded = "Для выполнения этой операции необходимо настроить и открыть \nкоммуникационный порт RS232!";
		string str_MessText;
		string str_MessTitle;
		private static string str_MessTitleWarning = "ValtevikDevice Предупреждение";
		private NumericUpDown numericUpDown_WatchAddress;

		/// <summary>
		/// Number of instances constructed and not yet disposed. The constructor takes its
		/// incremented value as the starting address, and Load suggests one more than it as the
		/// next new address.
		/// </summary>
		private static byte byte_DeviceCount = 0;
		// The port of the port window the form works through, which its owner may replace.
		Rs232 rs232_CommPort { get { return comPortFormMain_Extra.rs232_CommPort; } }
		/// <summary>
		/// The address this form works with. SetAddress changes it only after the device confirms,
		/// while GetVersionAndType overwrites it directly when address 00 was queried.
		/// </summary>
		private byte byte_DeviceAddress;
		internal GroupBox groupBox1;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private NumericUpDown numericUpDown_NewAddress;
		private Button button_SetNewAddress;
		private Label label5;
		private Label label6;
		private Button button_SetAllDefault;
		private Button button_GetVersionAndType;
		private NumericUpDown numericUpDown_RegisterBits;
		private Button button_SetData;
		private Button button_InvertXOr;
		private Button button_Set0And;
		private Button button_Set1Or;
		private NumericUpDown numericUpDown_RegisterNumberForRead;
		private Button button_ReadRegister;
		private Label label_NoDeviceWithAddress;
		private NumericUpDown numericUpDown_NoDeviceWithAddress;
		private Label label_DeviceAddress;
		private NumericUpDown numericUpDown_DeviceAddress;
		private NumericUpDown numericUpDown_ChangeAddress;
		private Label label_ChangeAddress;
		private NumericUpDown numericUpDown_RegisterNumberForChange;
		private ContextMenu contextMenu_ValtevikDevice;
		private MenuItem menuItem_Hide;
		internal Panel panel_Result_Controls;
		private Panel panel_Result_Modify;
		private Panel panel_Result_Read;
		private Label label_NewAddress;
		#region Refreshed controls in order to show results of commands
		internal TextBox textBox_DeviceType;
				
		internal TextBox textBox_ProgVersion;
		private TextBox textBox_NewAddress;
		private TextBox textBox_RegValue;
		private Label label_RegValue;
		private TextBox textBox_Modified;
		private Label label_Retuned_Type;
		private Label label_Retuned_Version;
		private Label label_ModificationResult;
		#endregion Refreshed controls in order to show results of commands
		private TextBox textBox_WatchAddress;
		private Label label_Retuned_Address;
		private ToolTip toolTip_ValtevikDevice;
		private Label label_HexFormat;
		private CheckBox checkBox_OnlyCurrentDevice;
		private System.ComponentModel.IContainer components;
		#endregion Fields:
		
		public ValtevikDevice(ComPortFormMain comPortFormMain_ExtraIn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The first form gets address 1, the second gets 2, and so on. This is set on the
			// field directly, so it is not sent to the device; it is taken in the shared address
			// list until Dispose.
			++byte_DeviceCount;
			this.byte_DeviceAddress = byte_DeviceCount;
			arrayList_DeviceAddresses.Add( this.byte_DeviceAddress );
			this.comPortFormMain_Extra = comPortFormMain_ExtraIn;
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			
			// Released after the base dispose, so the address becomes free for the DeviceAddress
			// setter of any other form.
			--byte_DeviceCount;
			arrayList_DeviceAddresses.Remove( this.byte_DeviceAddress );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel_Result_Controls = new System.Windows.Forms.Panel();
			this.label_NewAddress = new System.Windows.Forms.Label();
			this.textBox_DeviceType = new System.Windows.Forms.TextBox();
			this.label_Retuned_Type = new System.Windows.Forms.Label();
			this.textBox_ProgVersion = new System.Windows.Forms.TextBox();
			this.label_Retuned_Version = new System.Windows.Forms.Label();
			this.textBox_NewAddress = new System.Windows.Forms.TextBox();
			this.textBox_WatchAddress = new System.Windows.Forms.TextBox();
			this.label_Retuned_Address = new System.Windows.Forms.Label();
			this.button_SetAllDefault = new System.Windows.Forms.Button();
			this.button_GetVersionAndType = new System.Windows.Forms.Button();
			this.numericUpDown_NewAddress = new System.Windows.Forms.NumericUpDown();
			this.button_SetNewAddress = new System.Windows.Forms.Button();
			this.numericUpDown_WatchAddress = new System.Windows.Forms.NumericUpDown();
			this.label_NoDeviceWithAddress = new System.Windows.Forms.Label();
			this.numericUpDown_NoDeviceWithAddress = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel_Result_Modify = new System.Windows.Forms.Panel();
			this.textBox_Modified = new System.Windows.Forms.TextBox();
			this.label_ModificationResult = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDown_RegisterNumberForChange = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_RegisterBits = new System.Windows.Forms.NumericUpDown();
			this.button_SetData = new System.Windows.Forms.Button();
			this.button_InvertXOr = new System.Windows.Forms.Button();
			this.button_Set0And = new System.Windows.Forms.Button();
			this.button_Set1Or = new System.Windows.Forms.Button();
			this.numericUpDown_ChangeAddress = new System.Windows.Forms.NumericUpDown();
			this.label_ChangeAddress = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel_Result_Read = new System.Windows.Forms.Panel();
			this.textBox_RegValue = new System.Windows.Forms.TextBox();
			this.label_RegValue = new System.Windows.Forms.Label();
			this.label_DeviceAddress = new System.Windows.Forms.Label();
			this.numericUpDown_RegisterNumberForRead = new System.Windows.Forms.NumericUpDown();
			this.button_ReadRegister = new System.Windows.Forms.Button();
			this.numericUpDown_DeviceAddress = new System.Windows.Forms.NumericUpDown();
			this.contextMenu_ValtevikDevice = new System.Windows.Forms.ContextMenu();
			this.menuItem_Hide = new System.Windows.Forms.MenuItem();
			this.toolTip_ValtevikDevice = new System.Windows.Forms.ToolTip(this.components);
			this.label_HexFormat = new System.Windows.Forms.Label();
			this.checkBox_OnlyCurrentDevice = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.panel_Result_Controls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NewAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WatchAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NoDeviceWithAddress)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.panel_Result_Modify.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RegisterNumberForChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RegisterBits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ChangeAddress)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.panel_Result_Read.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RegisterNumberForRead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DeviceAddress)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel_Result_Controls);
			this.groupBox1.Controls.Add(this.button_SetAllDefault);
			this.groupBox1.Controls.Add(this.button_GetVersionAndType);
			this.groupBox1.Controls.Add(this.numericUpDown_NewAddress);
			this.groupBox1.Controls.Add(this.button_SetNewAddress);
			this.groupBox1.Controls.Add(this.numericUpDown_WatchAddress);
			this.groupBox1.Controls.Add(this.label_NoDeviceWithAddress);
			this.groupBox1.Controls.Add(this.numericUpDown_NoDeviceWithAddress);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(776, 136);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Команды управления адресуемым устройством:";
			// 
			// panel_Result_Controls
			// 
			this.panel_Result_Controls.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel_Result_Controls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Result_Controls.Controls.Add(this.label_NewAddress);
			this.panel_Result_Controls.Controls.Add(this.textBox_DeviceType);
			this.panel_Result_Controls.Controls.Add(this.label_Retuned_Type);
			this.panel_Result_Controls.Controls.Add(this.textBox_ProgVersion);
			this.panel_Result_Controls.Controls.Add(this.label_Retuned_Version);
			this.panel_Result_Controls.Controls.Add(this.textBox_NewAddress);
			this.panel_Result_Controls.Controls.Add(this.textBox_WatchAddress);
			this.panel_Result_Controls.Controls.Add(this.label_Retuned_Address);
			this.panel_Result_Controls.Location = new System.Drawing.Point(456, 16);
			this.panel_Result_Controls.Name = "panel_Result_Controls";
			this.panel_Result_Controls.Size = new System.Drawing.Size(312, 112);
			this.panel_Result_Controls.TabIndex = 11;
			// 
			// label_NewAddress
			// 
			this.label_NewAddress.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_NewAddress.ForeColor = System.Drawing.Color.MediumBlue;
			this.label_NewAddress.Location = new System.Drawing.Point(128, 8);
			this.label_NewAddress.Name = "label_NewAddress";
			this.label_NewAddress.Size = new System.Drawing.Size(136, 23);
			this.label_NewAddress.TabIndex = 17;
			this.label_NewAddress.Text = "Присвоенный адрес:";
			this.label_NewAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_DeviceType
			// 
			this.textBox_DeviceType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_DeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_DeviceType.Location = new System.Drawing.Point(272, 80);
			this.textBox_DeviceType.MaxLength = 2;
			this.textBox_DeviceType.Name = "textBox_DeviceType";
			this.textBox_DeviceType.ReadOnly = true;
			this.textBox_DeviceType.Size = new System.Drawing.Size(24, 20);
			this.textBox_DeviceType.TabIndex = 16;
			this.textBox_DeviceType.TabStop = false;
			this.textBox_DeviceType.Text = "00";
			this.textBox_DeviceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip_ValtevikDevice.SetToolTip(this.textBox_DeviceType, "Тип ответившего устройства");
			// 
			// label_Retuned_Type
			// 
			this.label_Retuned_Type.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_Retuned_Type.ForeColor = System.Drawing.Color.MediumBlue;
			this.label_Retuned_Type.Location = new System.Drawing.Point(168, 80);
			this.label_Retuned_Type.Name = "label_Retuned_Type";
			this.label_Retuned_Type.Size = new System.Drawing.Size(104, 23);
			this.label_Retuned_Type.TabIndex = 15;
			this.label_Retuned_Type.Text = "и тип устройства:";
			this.label_Retuned_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_ProgVersion
			// 
			this.textBox_ProgVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_ProgVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_ProgVersion.Location = new System.Drawing.Point(136, 80);
			this.textBox_ProgVersion.MaxLength = 2;
			this.textBox_ProgVersion.Name = "textBox_ProgVersion";
			this.textBox_ProgVersion.ReadOnly = true;
			this.textBox_ProgVersion.Size = new System.Drawing.Size(24, 20);
			this.textBox_ProgVersion.TabIndex = 13;
			this.textBox_ProgVersion.TabStop = false;
			this.textBox_ProgVersion.Text = "00";
			this.textBox_ProgVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip_ValtevikDevice.SetToolTip(this.textBox_ProgVersion, "Версия программы ответившего устройства");
			// 
			// label_Retuned_Version
			// 
			this.label_Retuned_Version.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_Retuned_Version.ForeColor = System.Drawing.Color.MediumBlue;
			this.label_Retuned_Version.Location = new System.Drawing.Point(80, 80);
			this.label_Retuned_Version.Name = "label_Retuned_Version";
			this.label_Retuned_Version.Size = new System.Drawing.Size(48, 23);
			this.label_Retuned_Version.TabIndex = 12;
			this.label_Retuned_Version.Text = "версия:";
			this.label_Retuned_Version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_NewAddress
			// 
			this.textBox_NewAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_NewAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_NewAddress.ForeColor = System.Drawing.Color.MediumBlue;
			this.textBox_NewAddress.Location = new System.Drawing.Point(272, 8);
			this.textBox_NewAddress.MaxLength = 2;
			this.textBox_NewAddress.Name = "textBox_NewAddress";
			this.textBox_NewAddress.ReadOnly = true;
			this.textBox_NewAddress.Size = new System.Drawing.Size(24, 20);
			this.textBox_NewAddress.TabIndex = 14;
			this.textBox_NewAddress.TabStop = false;
			this.textBox_NewAddress.Text = "00";
			this.textBox_NewAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip_ValtevikDevice.SetToolTip(this.textBox_NewAddress, "Результат операции присвоения нового адреса");
			// 
			// textBox_WatchAddress
			// 
			this.textBox_WatchAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_WatchAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_WatchAddress.ForeColor = System.Drawing.Color.MediumBlue;
			this.textBox_WatchAddress.Location = new System.Drawing.Point(272, 48);
			this.textBox_WatchAddress.MaxLength = 2;
			this.textBox_WatchAddress.Name = "textBox_WatchAddress";
			this.textBox_WatchAddress.ReadOnly = true;
			this.textBox_WatchAddress.Size = new System.Drawing.Size(24, 20);
			this.textBox_WatchAddress.TabIndex = 14;
			this.textBox_WatchAddress.TabStop = false;
			this.textBox_WatchAddress.Text = "00";
			this.textBox_WatchAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip_ValtevikDevice.SetToolTip(this.textBox_WatchAddress, "Действительный адрес ответившего устройства");
			// 
			// label_Retuned_Address
			// 
			this.label_Retuned_Address.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_Retuned_Address.ForeColor = System.Drawing.Color.MediumBlue;
			this.label_Retuned_Address.Location = new System.Drawing.Point(16, 32);
			this.label_Retuned_Address.Name = "label_Retuned_Address";
			this.label_Retuned_Address.Size = new System.Drawing.Size(248, 32);
			this.label_Retuned_Address.TabIndex = 17;
			this.label_Retuned_Address.Text = "Переданные в результате запроса - адрес:";
			this.label_Retuned_Address.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// button_SetAllDefault
			// 
			this.button_SetAllDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_SetAllDefault.ForeColor = System.Drawing.Color.Maroon;
			this.button_SetAllDefault.Location = new System.Drawing.Point(8, 80);
			this.button_SetAllDefault.Name = "button_SetAllDefault";
			this.button_SetAllDefault.Size = new System.Drawing.Size(392, 48);
			this.button_SetAllDefault.TabIndex = 3;
			this.button_SetAllDefault.Text = "Установить все параметры в значения \"по умолчанию\"                       кроме" +
				" параметров устройства с адресом:";
			this.button_SetAllDefault.Click += new System.EventHandler(this.button_SetAllDefault_Click);
			// 
			// button_GetVersionAndType
			// 
			this.button_GetVersionAndType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_GetVersionAndType.ForeColor = System.Drawing.Color.Maroon;
			this.button_GetVersionAndType.Location = new System.Drawing.Point(8, 48);
			this.button_GetVersionAndType.Name = "button_GetVersionAndType";
			this.button_GetVersionAndType.Size = new System.Drawing.Size(392, 23);
			this.button_GetVersionAndType.TabIndex = 2;
			this.button_GetVersionAndType.Text = "Передать версию программы, адрес и тип устройства с адресом:";
			this.toolTip_ValtevikDevice.SetToolTip(this.button_GetVersionAndType, "Введите справа номер опрашиваемого устройства");
			this.button_GetVersionAndType.Click += new System.EventHandler(this.button_GetVersionAndType_Click);
			// 
			// numericUpDown_NewAddress
			// 
			this.numericUpDown_NewAddress.Hexadecimal = true;
			this.numericUpDown_NewAddress.Location = new System.Drawing.Point(408, 18);
			this.numericUpDown_NewAddress.Maximum = new decimal(new int[] {
																			  255,
																			  0,
																			  0,
																			  0});
			this.numericUpDown_NewAddress.Minimum = new decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.numericUpDown_NewAddress.Name = "numericUpDown_NewAddress";
			this.numericUpDown_NewAddress.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_NewAddress.TabIndex = 1;
			this.numericUpDown_NewAddress.Value = new decimal(new int[] {
																		   2,
																		   0,
																		   0,
																		   0});
			// 
			// button_SetNewAddress
			// 
			this.button_SetNewAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_SetNewAddress.ForeColor = System.Drawing.Color.Maroon;
			this.button_SetNewAddress.Location = new System.Drawing.Point(8, 16);
			this.button_SetNewAddress.Name = "button_SetNewAddress";
			this.button_SetNewAddress.Size = new System.Drawing.Size(392, 23);
			this.button_SetNewAddress.TabIndex = 0;
			this.button_SetNewAddress.Text = "Присвоить устройству следующий адрес (номер):";
			this.toolTip_ValtevikDevice.SetToolTip(this.button_SetNewAddress, "Справа введите номер, который нужно присвоить подсоединённому устройству");
			this.button_SetNewAddress.Click += new System.EventHandler(this.button_SetNewAddress_Click);
			// 
			// numericUpDown_WatchAddress
			// 
			this.numericUpDown_WatchAddress.Hexadecimal = true;
			this.numericUpDown_WatchAddress.Location = new System.Drawing.Point(408, 50);
			this.numericUpDown_WatchAddress.Maximum = new decimal(new int[] {
																				255,
																				0,
																				0,
																				0});
			this.numericUpDown_WatchAddress.Name = "numericUpDown_WatchAddress";
			this.numericUpDown_WatchAddress.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_WatchAddress.TabIndex = 1;
			this.numericUpDown_WatchAddress.Value = new decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			// 
			// label_NoDeviceWithAddress
			// 
			this.label_NoDeviceWithAddress.Location = new System.Drawing.Point(168, 104);
			this.label_NoDeviceWithAddress.Name = "label_NoDeviceWithAddress";
			this.label_NoDeviceWithAddress.Size = new System.Drawing.Size(232, 23);
			this.label_NoDeviceWithAddress.TabIndex = 6;
			this.label_NoDeviceWithAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDown_NoDeviceWithAddress
			// 
			this.numericUpDown_NoDeviceWithAddress.Hexadecimal = true;
			this.numericUpDown_NoDeviceWithAddress.Location = new System.Drawing.Point(408, 92);
			this.numericUpDown_NoDeviceWithAddress.Maximum = new decimal(new int[] {
																					   255,
																					   0,
																					   0,
																					   0});
			this.numericUpDown_NoDeviceWithAddress.Name = "numericUpDown_NoDeviceWithAddress";
			this.numericUpDown_NoDeviceWithAddress.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_NoDeviceWithAddress.TabIndex = 1;
			this.toolTip_ValtevikDevice.SetToolTip(this.numericUpDown_NoDeviceWithAddress, "Введите номер устройства (отличный от 0), параметры которого нужно оставить неи" +
				"зменными");
			this.numericUpDown_NoDeviceWithAddress.Value = new decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel_Result_Modify);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.numericUpDown_RegisterNumberForChange);
			this.groupBox2.Controls.Add(this.numericUpDown_RegisterBits);
			this.groupBox2.Controls.Add(this.button_SetData);
			this.groupBox2.Controls.Add(this.button_InvertXOr);
			this.groupBox2.Controls.Add(this.button_Set0And);
			this.groupBox2.Controls.Add(this.button_Set1Or);
			this.groupBox2.Controls.Add(this.numericUpDown_ChangeAddress);
			this.groupBox2.Controls.Add(this.label_ChangeAddress);
			this.groupBox2.Location = new System.Drawing.Point(0, 144);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(776, 112);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Команды передачи данных адресуемому устройству:";
			// 
			// panel_Result_Modify
			// 
			this.panel_Result_Modify.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel_Result_Modify.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Result_Modify.Controls.Add(this.textBox_Modified);
			this.panel_Result_Modify.Controls.Add(this.label_ModificationResult);
			this.panel_Result_Modify.Location = new System.Drawing.Point(456, 16);
			this.panel_Result_Modify.Name = "panel_Result_Modify";
			this.panel_Result_Modify.Size = new System.Drawing.Size(312, 88);
			this.panel_Result_Modify.TabIndex = 14;
			// 
			// textBox_Modified
			// 
			this.textBox_Modified.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_Modified.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_Modified.Location = new System.Drawing.Point(272, 34);
			this.textBox_Modified.MaxLength = 2;
			this.textBox_Modified.Name = "textBox_Modified";
			this.textBox_Modified.ReadOnly = true;
			this.textBox_Modified.Size = new System.Drawing.Size(24, 20);
			this.textBox_Modified.TabIndex = 14;
			this.textBox_Modified.TabStop = false;
			this.textBox_Modified.Text = "00";
			this.textBox_Modified.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip_ValtevikDevice.SetToolTip(this.textBox_Modified, "Результат записи или логической операции");
			// 
			// label_ModificationResult
			// 
			this.label_ModificationResult.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_ModificationResult.ForeColor = System.Drawing.Color.MediumBlue;
			this.label_ModificationResult.Location = new System.Drawing.Point(8, 24);
			this.label_ModificationResult.Name = "label_ModificationResult";
			this.label_ModificationResult.Size = new System.Drawing.Size(248, 31);
			this.label_ModificationResult.TabIndex = 13;
			this.label_ModificationResult.Text = "Результат модификации указанного регистра    в 16-тиричном виде:";
			this.label_ModificationResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(368, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 23);
			this.label6.TabIndex = 13;
			this.label6.Text = "биты";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(256, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 23);
			this.label5.TabIndex = 12;
			this.label5.Text = "В регистре";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown_RegisterNumberForChange
			// 
			this.numericUpDown_RegisterNumberForChange.Hexadecimal = true;
			this.numericUpDown_RegisterNumberForChange.Location = new System.Drawing.Point(328, 19);
			this.numericUpDown_RegisterNumberForChange.Maximum = new decimal(new int[] {
																						   15,
																						   0,
																						   0,
																						   0});
			this.numericUpDown_RegisterNumberForChange.Name = "numericUpDown_RegisterNumberForChange";
			this.numericUpDown_RegisterNumberForChange.Size = new System.Drawing.Size(32, 20);
			this.numericUpDown_RegisterNumberForChange.TabIndex = 8;
			this.toolTip_ValtevikDevice.SetToolTip(this.numericUpDown_RegisterNumberForChange, "Введите номер модифицируемого регистра");
			// 
			// numericUpDown_RegisterBits
			// 
			this.numericUpDown_RegisterBits.Hexadecimal = true;
			this.numericUpDown_RegisterBits.Location = new System.Drawing.Point(408, 19);
			this.numericUpDown_RegisterBits.Maximum = new decimal(new int[] {
																				255,
																				0,
																				0,
																				0});
			this.numericUpDown_RegisterBits.Name = "numericUpDown_RegisterBits";
			this.numericUpDown_RegisterBits.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_RegisterBits.TabIndex = 4;
			this.toolTip_ValtevikDevice.SetToolTip(this.numericUpDown_RegisterBits, "Введите 16-ричное число, которое нужно записать в указанный регистр или использ" +
				"овать как операнд в логической операции с содержимым регистра");
			// 
			// button_SetData
			// 
			this.button_SetData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_SetData.ForeColor = System.Drawing.Color.Maroon;
			this.button_SetData.Location = new System.Drawing.Point(8, 48);
			this.button_SetData.Name = "button_SetData";
			this.button_SetData.Size = new System.Drawing.Size(392, 23);
			this.button_SetData.TabIndex = 3;
			this.button_SetData.Tag = "M";
			this.button_SetData.Text = "записать в указанный регистр указанные биты как данные";
			this.button_SetData.Click += new System.EventHandler(this.ChangeData);
			// 
			// button_InvertXOr
			// 
			this.button_InvertXOr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_InvertXOr.ForeColor = System.Drawing.Color.Maroon;
			this.button_InvertXOr.Location = new System.Drawing.Point(272, 80);
			this.button_InvertXOr.Name = "button_InvertXOr";
			this.button_InvertXOr.Size = new System.Drawing.Size(128, 23);
			this.button_InvertXOr.TabIndex = 2;
			this.button_InvertXOr.Tag = "X";
			this.button_InvertXOr.Text = "инвертировать (XOR)";
			this.button_InvertXOr.Click += new System.EventHandler(this.ChangeData);
			// 
			// button_Set0And
			// 
			this.button_Set0And.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Set0And.ForeColor = System.Drawing.Color.Maroon;
			this.button_Set0And.Location = new System.Drawing.Point(140, 80);
			this.button_Set0And.Name = "button_Set0And";
			this.button_Set0And.Size = new System.Drawing.Size(128, 23);
			this.button_Set0And.TabIndex = 1;
			this.button_Set0And.Tag = "C";
			this.button_Set0And.Text = "наложить (AND)";
			this.button_Set0And.Click += new System.EventHandler(this.ChangeData);
			// 
			// button_Set1Or
			// 
			this.button_Set1Or.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Set1Or.ForeColor = System.Drawing.Color.Maroon;
			this.button_Set1Or.Location = new System.Drawing.Point(8, 80);
			this.button_Set1Or.Name = "button_Set1Or";
			this.button_Set1Or.Size = new System.Drawing.Size(128, 23);
			this.button_Set1Or.TabIndex = 0;
			this.button_Set1Or.Tag = "S";
			this.button_Set1Or.Text = "объединить (OR)";
			this.button_Set1Or.Click += new System.EventHandler(this.ChangeData);
			// 
			// numericUpDown_ChangeAddress
			// 
			this.numericUpDown_ChangeAddress.Hexadecimal = true;
			this.numericUpDown_ChangeAddress.Location = new System.Drawing.Point(208, 19);
			this.numericUpDown_ChangeAddress.Maximum = new decimal(new int[] {
																				 255,
																				 0,
																				 0,
																				 0});
			this.numericUpDown_ChangeAddress.Name = "numericUpDown_ChangeAddress";
			this.numericUpDown_ChangeAddress.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_ChangeAddress.TabIndex = 4;
			this.toolTip_ValtevikDevice.SetToolTip(this.numericUpDown_ChangeAddress, "Введите номер устройства с модифицируемым регистром");
			this.numericUpDown_ChangeAddress.Value = new decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			// 
			// label_ChangeAddress
			// 
			this.label_ChangeAddress.Location = new System.Drawing.Point(8, 16);
			this.label_ChangeAddress.Name = "label_ChangeAddress";
			this.label_ChangeAddress.Size = new System.Drawing.Size(208, 23);
			this.label_ChangeAddress.TabIndex = 13;
			this.label_ChangeAddress.Text = "Адрес модифицируемого устройства:";
			this.label_ChangeAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.panel_Result_Read);
			this.groupBox3.Controls.Add(this.label_DeviceAddress);
			this.groupBox3.Controls.Add(this.numericUpDown_RegisterNumberForRead);
			this.groupBox3.Controls.Add(this.button_ReadRegister);
			this.groupBox3.Controls.Add(this.numericUpDown_DeviceAddress);
			this.groupBox3.Location = new System.Drawing.Point(0, 264);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(776, 56);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Команды приёма данных от адресуемого устройства:";
			// 
			// panel_Result_Read
			// 
			this.panel_Result_Read.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel_Result_Read.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel_Result_Read.Controls.Add(this.textBox_RegValue);
			this.panel_Result_Read.Controls.Add(this.label_RegValue);
			this.panel_Result_Read.Location = new System.Drawing.Point(456, 10);
			this.panel_Result_Read.Name = "panel_Result_Read";
			this.panel_Result_Read.Size = new System.Drawing.Size(312, 40);
			this.panel_Result_Read.TabIndex = 5;
			// 
			// textBox_RegValue
			// 
			this.textBox_RegValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_RegValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBox_RegValue.Location = new System.Drawing.Point(272, 8);
			this.textBox_RegValue.MaxLength = 2;
			this.textBox_RegValue.Name = "textBox_RegValue";
			this.textBox_RegValue.ReadOnly = true;
			this.textBox_RegValue.Size = new System.Drawing.Size(24, 20);
			this.textBox_RegValue.TabIndex = 13;
			this.textBox_RegValue.TabStop = false;
			this.textBox_RegValue.Text = "00";
			this.textBox_RegValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label_RegValue
			// 
			this.label_RegValue.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_RegValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.label_RegValue.Location = new System.Drawing.Point(56, 8);
			this.label_RegValue.Name = "label_RegValue";
			this.label_RegValue.Size = new System.Drawing.Size(208, 23);
			this.label_RegValue.TabIndex = 12;
			this.label_RegValue.Text = "Результат чтения в 16-тиричном виде:";
			this.label_RegValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_DeviceAddress
			// 
			this.label_DeviceAddress.Location = new System.Drawing.Point(264, 24);
			this.label_DeviceAddress.Name = "label_DeviceAddress";
			this.label_DeviceAddress.Size = new System.Drawing.Size(128, 23);
			this.label_DeviceAddress.TabIndex = 4;
			this.label_DeviceAddress.Text = "устройства с адресом";
			this.label_DeviceAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDown_RegisterNumberForRead
			// 
			this.numericUpDown_RegisterNumberForRead.Hexadecimal = true;
			this.numericUpDown_RegisterNumberForRead.Location = new System.Drawing.Point(224, 24);
			this.numericUpDown_RegisterNumberForRead.Maximum = new decimal(new int[] {
																						 15,
																						 0,
																						 0,
																						 0});
			this.numericUpDown_RegisterNumberForRead.Name = "numericUpDown_RegisterNumberForRead";
			this.numericUpDown_RegisterNumberForRead.Size = new System.Drawing.Size(32, 20);
			this.numericUpDown_RegisterNumberForRead.TabIndex = 1;
			this.toolTip_ValtevikDevice.SetToolTip(this.numericUpDown_RegisterNumberForRead, "Введите номер регистра, содержимое которого нужно прочитать");
			// 
			// button_ReadRegister
			// 
			this.button_ReadRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_ReadRegister.ForeColor = System.Drawing.Color.Maroon;
			this.button_ReadRegister.Location = new System.Drawing.Point(8, 24);
			this.button_ReadRegister.Name = "button_ReadRegister";
			this.button_ReadRegister.Size = new System.Drawing.Size(208, 23);
			this.button_ReadRegister.TabIndex = 0;
			this.button_ReadRegister.Tag = "L";
			this.button_ReadRegister.Text = "Прочитать содержимое регистра";
			this.button_ReadRegister.Click += new System.EventHandler(this.ChangeData);
			// 
			// numericUpDown_DeviceAddress
			// 
			this.numericUpDown_DeviceAddress.Hexadecimal = true;
			this.numericUpDown_DeviceAddress.Location = new System.Drawing.Point(408, 24);
			this.numericUpDown_DeviceAddress.Maximum = new decimal(new int[] {
																				 255,
																				 0,
																				 0,
																				 0});
			this.numericUpDown_DeviceAddress.Minimum = new decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.numericUpDown_DeviceAddress.Name = "numericUpDown_DeviceAddress";
			this.numericUpDown_DeviceAddress.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown_DeviceAddress.TabIndex = 1;
			this.toolTip_ValtevikDevice.SetToolTip(this.numericUpDown_DeviceAddress, "Введите номер устройства (1...255), регистр которого нужно прочитать");
			this.numericUpDown_DeviceAddress.Value = new decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			// 
			// contextMenu_ValtevikDevice
			// 
			this.contextMenu_ValtevikDevice.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.menuItem_Hide});
			// 
			// menuItem_Hide
			// 
			this.menuItem_Hide.Index = 0;
			this.menuItem_Hide.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuItem_Hide.Text = "Скрыть окно";
			this.menuItem_Hide.Click += new System.EventHandler(this.menuItem_Hide_Click);
			// 
			// label_HexFormat
			// 
			this.label_HexFormat.BackColor = System.Drawing.SystemColors.Info;
			this.label_HexFormat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_HexFormat.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label_HexFormat.Location = new System.Drawing.Point(0, 344);
			this.label_HexFormat.Name = "label_HexFormat";
			this.label_HexFormat.Size = new System.Drawing.Size(776, 23);
			this.label_HexFormat.TabIndex = 3;
			this.label_HexFormat.Text = "Все параметры команд вводятся и отображаются в 16-тиричном виде.";
			// 
			// checkBox_OnlyCurrentDevice
			// 
			this.checkBox_OnlyCurrentDevice.Checked = true;
			this.checkBox_OnlyCurrentDevice.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OnlyCurrentDevice.Location = new System.Drawing.Point(8, 320);
			this.checkBox_OnlyCurrentDevice.Name = "checkBox_OnlyCurrentDevice";
			this.checkBox_OnlyCurrentDevice.Size = new System.Drawing.Size(632, 24);
			this.checkBox_OnlyCurrentDevice.TabIndex = 4;
			this.checkBox_OnlyCurrentDevice.Text = "работать только с одним устройством, адрес которого получен в результате запроса" +
				" или задан по умолчанию.";
			this.checkBox_OnlyCurrentDevice.CheckedChanged += new System.EventHandler(this.checkBox_OnlyCurrentDevice_CheckedChanged);
			// 
			// ValtevikDevice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(774, 363);
			this.Controls.Add(this.checkBox_OnlyCurrentDevice);
			this.Controls.Add(this.label_HexFormat);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "ValtevikDevice";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ValtevikDevice";
			this.Load += new System.EventHandler(this.ValtevikDevice_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ValtevikDevice_Closing);
			this.groupBox1.ResumeLayout(false);
			this.panel_Result_Controls.ResumeLayout(false);
			this.panel_Result_Controls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NewAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WatchAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NoDeviceWithAddress)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.panel_Result_Modify.ResumeLayout(false);
			this.panel_Result_Modify.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RegisterNumberForChange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RegisterBits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ChangeAddress)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.panel_Result_Read.ResumeLayout(false);
			this.panel_Result_Read.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RegisterNumberForRead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DeviceAddress)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		/// <summary>
		/// Sets the title from the address and hides every result label and box until a command
		/// fills it. It then re-syncs the address spinners with the check box, which starts
		/// checked.
		/// </summary>
		private void ValtevikDevice_Load(object sender, System.EventArgs e)
		{
			this.Text = "ValtevikDevice Адрес = " + this.DeviceAddress.ToString("X2");
			// With three forms open, byte_DeviceCount is 3, so the new-address spinner shows 4.
			numericUpDown_NewAddress.Value = byte_DeviceCount + 1;
			textBox_ProgVersion.Text = "";
			textBox_DeviceType.Text = "";
			textBox_NewAddress.Visible = false;
			label_NewAddress.Visible = false;
			label_Retuned_Address.Visible = false;
			textBox_WatchAddress.Visible = false;
			label_Retuned_Version.Visible = false;
			textBox_ProgVersion.Visible = false;
			label_Retuned_Type.Visible = false;
			textBox_DeviceType.Visible = false;
			label_ModificationResult.Visible = false;
			textBox_Modified.Visible = false;
			label_RegValue.Visible = false;
			textBox_RegValue.Visible = false;

			OnlyCurrentDevice_CheckedChanged();
		}

		#region Methods

		/// <summary>
		/// Disables the eight command buttons so that a click cannot start a second command from
		/// this form while Waiting pumps messages. Every handler that calls this calls
		/// FinishCommand before it returns.
		/// </summary>
		private void StartCommand() 
		{
			this.button_SetNewAddress.Enabled = false;
			this.button_GetVersionAndType.Enabled = false;
			this.button_SetAllDefault.Enabled = false;
			this.button_SetData.Enabled = false;
			this.button_Set1Or.Enabled = false;
			this.button_Set0And.Enabled = false;
			this.button_InvertXOr.Enabled = false;
			this.button_ReadRegister.Enabled = false;
				
		}

		private void FinishCommand()
		{			
			this.button_SetNewAddress.Enabled = true;
			this.button_GetVersionAndType.Enabled = true;
			this.button_SetAllDefault.Enabled = true;
			this.button_SetData.Enabled = true;
			this.button_Set1Or.Enabled = true;
			this.button_Set0And.Enabled = true;
			this.button_InvertXOr.Enabled = true;
			this.button_ReadRegister.Enabled = true;

		}

		/// <summary>
		/// Assigns a new address in two steps. First it sends the "#00R0M" command carrying the new
		/// address and reads no reply. Then it assigns DeviceAddress, whose setter refuses an
		/// address held by any form and otherwise sends the "$00" command through SetAddress. The
		/// result box shows DeviceAddress as it stands afterwards, so it shows the old address when
		/// the second step was refused or failed.
		/// </summary>
		private void button_SetNewAddress_Click(object sender, System.EventArgs e)
		{
			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return;
			} 
			else 
			{
				
				byte byte_NewAddress;
				byte_NewAddress = (byte)this.numericUpDown_NewAddress.Value;
				// Compared only with this form's own address. An address held by another form is
				// caught later by the DeviceAddress setter, after the first command has already
				// been sent.
				if ( byte_NewAddress == this.byte_DeviceAddress ) 
				{
					str_MessText = "Подсоединённое устройство уже имеет этот адрес.";
					str_MessTitle = "ValtevikDevice Команда бессмысленна";
					ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
					return; 
				}
			
				str_MessText = "При выполнении команды присвоения нового адреса устройству на шине ReBus "
					+ "\nнеобходимо убедиться в присоединении только одного моста RS-232/ReBus к открытому Вами порту RS-232 (COM1 или COM2)."
					+ "\n\n\t\tПродолжить исполнение команды?"
					+ "\n\nВНИМАНИЕ: Последствия исполнения этой команды при подсоединении к порту RS-232 (COM1 или COM2)"
					+ "\nнескольких мостов RS-232/ReBus для используемой аппаратуры непредсказуемы... " 
					+ "\n\t";
				str_MessTitle = "CommPortForm    ###--->>> Последнее предупреждение! <<<---###";
				if ( !ValtevikMsgBoxCall.ShowConfirm( str_MessText , str_MessTitle) )
				{
					return;
				}
				Button button = (Button)sender;
				StartCommand();
				textBox_NewAddress.Visible = false;
				label_NewAddress.Visible = false;
				// Laid out like a ReadWrite write command: address 00, register 0, type M and the
				// new address in two hex digits, e.g. "#00R0M05\r" for address 5. The -1 is also
				// what ReadWrite passes for address 00, where it waits for no reply.
				comPortFormMain_Extra.TransmitTX ( "#00" + "R0" + "M" + byte_NewAddress.ToString("X2") + "\r", -1 );
				DeviceAddress = (byte)this.numericUpDown_NewAddress.Value;
				
				textBox_NewAddress.Text = DeviceAddress.ToString("X2");
				textBox_NewAddress.ForeColor = Color.MediumBlue;
				textBox_NewAddress.Visible = true;
				label_NewAddress.Visible = true;
				// Moves the address spinners to the new address when the check box is set.
				OnlyCurrentDevice_CheckedChanged();
				FinishCommand();
				button.Focus();
			}
		}		

		/// <summary>
		/// Sends "$00" plus the address in two hex digits. It accepts the change only if the reply
		/// has no '?', has a carriage return three characters after its last '!', and carries the
		/// requested address between them. Example: for address 0A the command is "$000A\r", and
		/// the reply "!0A\r" passes because '!' is at 0, the carriage return is at 3 and "0A"
		/// parses to 10.
		/// </summary>
		protected void SetAddress ( byte byte_Address )
		{

			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return;
			}
			else
			{

				str_Command = "$00" + byte_Address.ToString("X2") + "\r";		

				str_MessTitle = "ValtevikDevice Адрес устройства не изменён";
				// The reply text and the port's input buffer are emptied before sending, so
				// Waiting sees only what arrives for this command.
				comPortFormMain_Extra.str_Received = "";
				comPortFormMain_Extra.rs232_CommPort.DiscardInBuffer();
				if ( comPortFormMain_Extra.TransmitTX( str_Command, 3000 ) == true )
				{
				
					if ( !Waiting() ) 
						return;

					int int_Question = comPortFormMain_Extra.str_Received.LastIndexOf("?");
					int int_Symbol = comPortFormMain_Extra.str_Received.LastIndexOf("!");
					int int_CarrReturn = comPortFormMain_Extra.str_Received.LastIndexOf("\r");
					string str_ReceivedAddress = "00";
					// If no '!' with two characters after it is found, "00" is parsed, and two
					// characters that are not hex give 0. That matches the request only when the
					// requested address is 00.
					if ( int_Symbol >= 0 && int_Symbol+3 <= comPortFormMain_Extra.str_Received.Length ) 
						str_ReceivedAddress = comPortFormMain_Extra.str_Received.Substring ( int_Symbol+1 , 2 );
					byte byte_ReceivedAddress;
					byte.TryParse( str_ReceivedAddress, System.Globalization.NumberStyles.HexNumber, null, out byte_ReceivedAddress ); 
				
					// Only the last '?', '!' and carriage return are used, so earlier text in the
					// reply is ignored. A '?' anywhere in the reply fails the check.
					if ( ( int_Question < 0 ) && ( (int_CarrReturn - int_Symbol) == 3 ) && ( byte_ReceivedAddress == byte_Address ) )
					{
						// On success the shared list swaps the old address for the new one. The
						// spinner for the next new address then moves one on, wrapping from FF to
						// 01.
						arrayList_DeviceAddresses.Remove( this.byte_DeviceAddress );
						arrayList_DeviceAddresses.Add( byte_Address );
						this.byte_DeviceAddress = byte_Address;
						this.Text = "ValtevikDevice Адрес = " + this.DeviceAddress.ToString("X2");
						this.numericUpDown_NewAddress.Value = (byte_Address == 255 ? 1 : byte_Address+1);
					
					}
					else
					{
						str_MessText = "Команда изменения адреса устройства выполнена ошибочно, так как\n"
							+ ( (int_CarrReturn - int_Symbol) != 3 ? "формат ответа не соответствует ожидаемому." : "" )
							+ ( byte_ReceivedAddress != byte_Address ? "присвоенный номер не равен заданному." : "" )
							+ ( int_Question >= 0 ? "устройство не поняло команду." : "" )
							+ "\nДля дополнительного анализа приводится строка ответа="
							+ comPortFormMain_Extra.str_Received;
						ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
					}

				}
				else
				{
					str_MessText = "Команда не прошла в установленном порядке через порт!";						
					ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );					
				}
				// Emptied after a reply or a failed send; a wait stopped by the user returns
				// before this.
				comPortFormMain_Extra.str_Received = "";		
			}
				
		}


		/// <summary>
		/// Hides the old result and queries the address in the watch spinner through
		/// GetVersionAndType. It shows the address, version and type boxes only when a nonzero
		/// address came back, so a device that answers with address 00 is reported the same way as
		/// no answer.
		/// </summary>
		private void button_GetVersionAndType_Click(object sender, System.EventArgs e)
		{
			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return;
			} 
			else 
			{
				Button button = (Button)sender;
				StartCommand();
				label_Retuned_Address.Visible = false;
				textBox_WatchAddress.Visible = false;
				label_Retuned_Version.Visible = false;
				textBox_ProgVersion.Visible = false;
				label_Retuned_Type.Visible = false;
				textBox_DeviceType.Visible = false;
				// An output of 0 means no valid answer was parsed.
				byte byte_ReceivedAddress;
				GetVersionAndType( out byte_ReceivedAddress );
				if (byte_ReceivedAddress != 0)
				{
					label_Retuned_Address.Visible = true;
					textBox_WatchAddress.Visible = true;
					label_Retuned_Version.Visible = true;
					textBox_ProgVersion.Visible = true;
					label_Retuned_Type.Visible = true;
					textBox_DeviceType.Visible = true;
				}
				else
				{
					str_MessText = "Ответ на запрос не поступил в заданное время.\nВероятно, устройство с запрошенным Вами номером = " + numericUpDown_WatchAddress.Value.ToString() + "\nне подсоединено к коммуникационному порту.";
					str_MessTitle = "ValtevikDevice Запрос версии программы и типа устройства";
					ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
				}
				FinishCommand();
				button.Focus();
			}			
		}

		
		/// <summary>
		/// Sends "$" + watch address + "SN\r" and reads the reply relative to its last '!': the
		/// address at offsets 1–2, the version at 5–6, the type at 7–8 and the carriage return at
		/// 9; offsets 3–4 are not read. The out value stays 0 on any failure. Every failure except
		/// a stopped wait shows a warning.
		/// </summary>
		public void GetVersionAndType( out byte byte_CurrentAddressOut )
		{
			byte_CurrentAddressOut = 0;
			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return;
			} 
		
			
			textBox_ProgVersion.Text = "";
			textBox_DeviceType.Text = "";
			byte byte_WatchAddress = (byte)this.numericUpDown_WatchAddress.Value;
			string str_WatchAddress = byte_WatchAddress.ToString("X2");
			str_Command = "$" + str_WatchAddress + "SN" + "\r";
			str_MessTitle = "ValtevikDevice Версия программы и тип устройства не определены";
				
			int int_Question = -1, int_Symbol = -1, int_CarrReturn = -1;
			if ( comPortFormMain_Extra.TransmitTX( str_Command, 3000 ) == true )
			{

				if ( !Waiting() )
					return;

				bool bool_AnswerIsCorrect = false;
				// Ten characters is the length of a bare reply: '!', eight characters and the
				// carriage return.
				if ( comPortFormMain_Extra.str_Received.Length >= 10 )
				{
					int_Question = comPortFormMain_Extra.str_Received.LastIndexOf("?");
					int_Symbol = comPortFormMain_Extra.str_Received.LastIndexOf("!");
					int_CarrReturn = comPortFormMain_Extra.str_Received.LastIndexOf("\r");
					if ( int_Question<0 && int_Symbol>=0 && (int_CarrReturn - int_Symbol) == 9 )
					{
						string str_ReceivedAddress = "";
						try
						{
							str_ReceivedAddress = comPortFormMain_Extra.str_Received.Substring ( int_Symbol+1 , 2 );
							// This sets the byte_CurrentAddress field, not a local. If parsing
							// fails, the warning below ends the request with no address.
							byte_CurrentAddress = byte.Parse( str_ReceivedAddress, System.Globalization.NumberStyles.HexNumber );
						}
						catch (Exception exception)
						{
							ValtevikMsgBoxCall.ShowWarning ( "Ошибка в формате принимаемой строки\n"
								+ "Получена строка:\n" + str_ReceivedAddress + "\nСистемное сообщение:\n" + exception.Message, 
								"Ошибка при формировании ответа микросхемы");
							comPortFormMain_Extra.str_Received = "";
							return;
						}
						byte_CurrentAddressOut = byte_CurrentAddress;
						textBox_WatchAddress.Text = str_ReceivedAddress;						
						textBox_ProgVersion.Text = comPortFormMain_Extra.str_Received.Substring (int_Symbol+5 , 2);
						textBox_DeviceType.Text = comPortFormMain_Extra.str_Received.Substring (int_Symbol+7 , 2);
						str_ProgramID = textBox_ProgVersion.Text + textBox_DeviceType.Text;
						// When address 00 was queried, the form takes the replied address into its
						// field directly, without going through the shared address list or
						// updating the title.
						if ( str_WatchAddress == "00" )
						{
							this.byte_DeviceAddress = byte_CurrentAddress;
						}
						// With the check box set, this moves the spinners to the address just
						// stored.
						OnlyCurrentDevice_CheckedChanged();
						bool_AnswerIsCorrect = true;
					}
				}
				if ( !bool_AnswerIsCorrect )
				{
					str_MessText = "Запрос версии программы и типа устройства в GetVersionAndType выполнен ошибочно, так как\n"
						+ ( (int_CarrReturn - int_Symbol) != 9 || int_Symbol<0 ? "формат ответа не соответствует ожидаемому." : "" )
						+ ( int_Question >= 0 ? "устройство приняло, но не смогло выполнить команду (\"не поняло\" её)." : "" )
						+ ( comPortFormMain_Extra.str_Received.Length < 10 ? "строка короче ожидаемой" : "" )					
						+ "\nДля дополнительного анализа приводится строка ответа="
						+ comPortFormMain_Extra.str_Received
						+ "\nДлина строки = " + comPortFormMain_Extra.str_Received.Length.ToString();
					ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
				}
			
			}
			else
			{
				str_MessText = "Запрос версии программы и типа устройства не прошёл через порт заданным образом!";						
				ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle ); 
			}
			comPortFormMain_Extra.str_Received = "";

		}

		/// <summary>
		/// Polls the reply text every 100 ms for up to 4 s, pumping UI messages so the port's
		/// receive handling can fill it. On timeout it returns false if the user confirms stopping,
		/// else it waits another 4 s.
		/// </summary>
		private bool Waiting()
		{
			int  DurationMilliSec = 4000;
			DateTime dateTime_Begin = DateTime.Now;
			while ( comPortFormMain_Extra.str_Received == "" )
			{
				System.Threading.Thread.Sleep(100);
				System.Windows.Forms.Application.DoEvents();
				if ( (DateTime.Now - dateTime_Begin).TotalMilliseconds > DurationMilliSec )
				{
					str_MessText = "В течение " + (DurationMilliSec/1000f).ToString() 
						+ " секунд не было получено контрольного ответа.\n\n"
						+ "Команда " + str_Command 
						+ " не была исполнена должным образом.\n\n"
						+ "Возможные причины:\n"
						+ "\tустройство отключено,\n"
						+ "\tимеет иной адрес,\n"
						+ "\tне смогло сформировать ответ в указанное время.\n\n" 
						+ "Прекратить ожидание ответа (рекомендуется)?";
					str_MessTitle = "ValtevikDevice Отклонение от нормального режима работы";
					if ( ValtevikMsgBoxCall.ShowConfirm( str_MessText, str_MessTitle ) ) 
					{
						// Flips bool_IsBusy instead of setting a fixed value, so the result
						// depends on its value before the wait.
						comPortFormMain_Extra.bool_IsBusy = !comPortFormMain_Extra.bool_IsBusy;
						return false;
					}
					// Declining starts a fresh 4 s window from now.
					dateTime_Begin = DateTime.Now;
				}
			}
			return true;
		}
		/// <summary>
		/// Sends "$" + the spinner's address + "SR\r" and parses no reply. It then waits while the
		/// port window reports itself busy, for at most 1000 passes of a 10 ms sleep, about 10 s
		/// plus message handling. The wait runs even after a failed send, and the reply text is
		/// emptied afterwards.
		/// </summary>
		private void button_SetAllDefault_Click(object sender, System.EventArgs e)
		{
			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return;
			} 
			else 
			{
				Button button = (Button)sender;
				StartCommand();
				byte byte_NoDeviceWithAddress = (byte)this.numericUpDown_NoDeviceWithAddress.Value;
				string str_NoDeviceWithAddress = byte_NoDeviceWithAddress.ToString("X2");
				str_Command = "$" + str_NoDeviceWithAddress + "SR" + "\r";
				if ( !comPortFormMain_Extra.TransmitTX ( str_Command, -1 ) )
				{
					str_MessText = "Восстановление всех параметров устройств в значения умолчания не выполнено!";
					str_MessTitle = "ValtevikDevice Параметры не восстановлены";
					ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
				}
				int int_Count = 0;
				while ( comPortFormMain_Extra.bool_IsBusy && int_Count<1000 )
				{
					int_Count++;
					System.Threading.Thread.Sleep(10);
					System.Windows.Forms.Application.DoEvents();
				}
				comPortFormMain_Extra.str_Received = "";
				FinishCommand();
				button.Focus();
			}			
			
		}

		/// <summary>
		/// Shared click handler for the five data buttons. Each button's Tag is the type letter
		/// sent: "M" for write, "S" for OR, "C" for AND, "X" for XOR and "L" for read, matching the
		/// button texts. A read takes its address and register from the read spinners. The others
		/// take them from the change spinners and send the bits spinner as data.
		/// </summary>
		private void ChangeData(object sender, System.EventArgs e)
		{
			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return;
			} 
			else 
			{
				Button button = (Button)sender;
				StartCommand();
				string str_TypeSymbol = button.Tag.ToString();
				bool bool_IsReadOperation = (str_TypeSymbol == "L");
				if (bool_IsReadOperation)
				{
					label_RegValue.Visible = false;
					textBox_RegValue.Visible = false;
				}
				else
				{
					label_ModificationResult.Visible = false;
					textBox_Modified.Visible = false;
				}
				// For a read, the data byte is first loaded with the device address. It is
				// replaced only if ReadWrite parses a valid reply; on failure the result stays
				// hidden.
				byte byte_Data = ( bool_IsReadOperation ? 
					(byte)this.numericUpDown_DeviceAddress.Value : (byte)this.numericUpDown_RegisterBits.Value);
				byte byte_CommandAddress =  ( bool_IsReadOperation ? 
					(byte)this.numericUpDown_DeviceAddress.Value : (byte)this.numericUpDown_ChangeAddress.Value);
				bool bool_IsDone = ReadWrite( str_TypeSymbol, 
					byte_CommandAddress, 
					( bool_IsReadOperation ? 
					(byte)this.numericUpDown_RegisterNumberForRead.Value : (byte)this.numericUpDown_RegisterNumberForChange.Value ), 
					ref byte_Data );
				// The box is always written. After a failed command it gets the value passed in,
				// unchanged, and stays hidden by the check below.
				if (bool_IsReadOperation)
				{
					textBox_RegValue.Text = byte_Data.ToString("X2");
				}
				else
				{
					textBox_Modified.Text = byte_Data.ToString("X2");
				}
				// For address 00, ReadWrite reports success without reading a reply, so no result
				// is shown in that case either.
				if (bool_IsDone && byte_CommandAddress != 0)
				{
					if (bool_IsReadOperation)
					{
						label_RegValue.Visible = true;
						textBox_RegValue.Visible = true;
					}
					else
					{
						label_ModificationResult.Visible = true;
						textBox_Modified.Visible = true;
					}
				}

				FinishCommand();
				button.Focus();
			}
		}

		
		/// <summary>
		/// Builds "&amp;" for a read or "#" otherwise, then the address in two hex digits, 'R', the
		/// register in one hex digit and the type letter; non-reads add the data in two hex digits;
		/// a carriage return ends it. Example: OR with 3C into register A of device 05 sends
		/// "#05RAS3C\r", and reading register 2 of device 01 sends "&amp;01R2L\r". The parameter
		/// byte_DeviceAddress hides the field of the same name, so this method never changes the
		/// form's own address.
		/// </summary>
		public bool ReadWrite ( string str_TypeSymbol, byte byte_DeviceAddress, byte byte_Register, ref byte byte_Data ) 
		{
			bool bool_ExecutionIsSuccessful = false;
			if( !rs232_CommPort.IsOpen ) 
			{
				ValtevikMsgBoxCall.ShowWarning( str_PortNeeded , str_MessTitleWarning );
				return bool_ExecutionIsSuccessful;
			} 
			
			
			string str_GetOrChange = (str_TypeSymbol == "L" ? "прочитать" : "изменить" );
			string str_GotOrChanged = (str_TypeSymbol == "L" ? "прочитано" : "изменено" );
			string str_ToWrite = (str_TypeSymbol == "L" ? "" : byte_Data.ToString("X2") );


			str_Command = (str_TypeSymbol == "L" ? "&" : "#") + byte_DeviceAddress.ToString("X2") + "R" + byte_Register.ToString("X1") + str_TypeSymbol + str_ToWrite + "\r";			


			int int_Question = -1, int_Symbol = -1, int_R = -1, int_CarrReturn = -1;
			// For address 00 no reply is awaited, and the call succeeds as soon as the send does.
			// Other addresses pass 3000 and go through Waiting.
			if ( comPortFormMain_Extra.TransmitTX ( str_Command, (byte_DeviceAddress == 0) ? -1 : 3000 ) == true )
			{

				if ( byte_DeviceAddress == 0 )
				{
					bool_ExecutionIsSuccessful = true;
				}
				else if ( Waiting() )
				{
					if (comPortFormMain_Extra.str_Received.Length >= 9)
					{
						int_Question = comPortFormMain_Extra.str_Received.LastIndexOf("?");
						int_Symbol = comPortFormMain_Extra.str_Received.LastIndexOf("!");
						int_R = comPortFormMain_Extra.str_Received.LastIndexOf("R");
						int_CarrReturn = comPortFormMain_Extra.str_Received.LastIndexOf("\r");
						// If there is no 'R', this reads index 1, so a reply of 9 or more
						// characters is still needed; an 'R' in the last two places gives "".
						string str_RorL = ( int_R+2 < comPortFormMain_Extra.str_Received.Length ) ? comPortFormMain_Extra.str_Received.Substring ( int_R+2 , 1 ) : "";
						byte byte_Received;
						// Relative to its last '!', the reply must have 'R' at offset 3, the sent
						// type letter at 5, two hex data digits at 6–7 and the carriage return at
						// 8, with no '?' anywhere. For example, "!05RAS3C\r" passes and sets
						// byte_Data to 0x3C. Only a passing reply changes byte_Data.
						if ( int_Question<0 && int_Symbol>=0 && str_RorL == str_TypeSymbol && (int_R - int_Symbol) == 3 && (int_CarrReturn - int_Symbol) == 8 
							&& byte.TryParse( comPortFormMain_Extra.str_Received.Substring (int_Symbol+6 , 2), System.Globalization.NumberStyles.HexNumber, null, out byte_Received ) )
						{
							byte_Data = byte_Received;
							bool_ExecutionIsSuccessful = true;
						}
					}
					if ( !bool_ExecutionIsSuccessful )
					{
						str_MessText = "Содержимое заданного регистра R=" + byte_Register.ToString("X1") + "\nзаданного устройства с адресом=" 
							+  byte_DeviceAddress.ToString("X2") + "\n" + str_GetOrChange + " не удалось!"
							+ "\nПричина:\n" 
							+ ( int_Symbol < 0 || (int_R - int_Symbol) != 3 || (int_CarrReturn - int_Symbol) != 8 ? "формат ответа не соответствует заданному;" : "" )
							+ ( int_Question >= 0 ? "\nустройство приняло, но не смогло выполнить команду (\"не поняло\" её)." : "" )
							+ ( comPortFormMain_Extra.str_Received.Length < 9 ? "строка короче ожидаемой" : "" )
							+ "\n\nДля дополнительного анализа \nприводится полученная строка ответа=" 
							+ comPortFormMain_Extra.str_Received
							+ "\nДлина строки = " + comPortFormMain_Extra.str_Received.Length.ToString();
						str_MessTitle = "ValtevikDevice Содержимое регистра " + str_GetOrChange + " не удалось";
						ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
					}
				}
				
			}
			else
			{
				str_MessText = "Содержимое заданного регистра R=" + byte_Register.ToString("X1") + "\nзаданного устройства с адресом=" 
					+  byte_DeviceAddress.ToString("X2")  + " " + str_GetOrChange + " не удалось!";
				str_MessTitle = "ValtevikDevice Содержимое регистра не " + str_GotOrChanged;
				ValtevikMsgBoxCall.ShowWarning( str_MessText , str_MessTitle );
			}
			// The reply text and the port's input buffer are emptied on every path that reached
			// the send, whether it succeeded or not.
			comPortFormMain_Extra.str_Received = "";
			comPortFormMain_Extra.rs232_CommPort.DiscardInBuffer();
			return bool_ExecutionIsSuccessful;
		}

		
		/// <summary>
		/// The setter never assigns the field itself. It refuses an address already in the shared
		/// list, showing every taken address in a warning, and otherwise hands the value to
		/// SetAddress, which changes the field only after the device confirms. This form's own
		/// address is in the list, so assigning it again is refused. The lock is held for the whole
		/// exchange with the device, including its dialogs and waits.
		/// </summary>
		public byte DeviceAddress 
		{
			get
			{
				return byte_DeviceAddress;
			}
			set
			{
				lock ( arrayList_DeviceAddresses.SyncRoot ) 
				{
					if ( arrayList_DeviceAddresses.Contains(value) ) 
					{
						string str_Mess;
						str_Mess = "Устройство с предложенным адресом " + value.ToString("X2")  
							+ "\nуже есть в системе!"
							+ "\n\tСистемой заняты следующие адреса:\n";
						int int_Count = 0;
						foreach (byte byteAddress in arrayList_DeviceAddresses ) 
						{
							int_Count++;
							str_Mess += byteAddress.ToString("X2");
							if ( int_Count < arrayList_DeviceAddresses.Count) 
							{
								str_Mess += ", ";
							}
						}
						ValtevikMsgBoxCall.ShowWarning( str_Mess , "ValtevikDevice Недопустимый адрес устройства" );
					} 
					else 
					{
						SetAddress( value ); 
					}
				}
			}
		}

		private void checkBox_OnlyCurrentDevice_CheckedChanged(object sender, System.EventArgs e)
		{
			OnlyCurrentDevice_CheckedChanged();
		}

		/// <summary>
		/// When checked, copies DeviceAddress into the four address spinners and locks them;
		/// unchecking only unlocks them and keeps their values. DeviceAddress must be between 1 and
		/// 255 here, since the read spinner's Minimum is 1 and NumericUpDown.Value throws on a
		/// value outside its range.
		/// </summary>
		private void OnlyCurrentDevice_CheckedChanged()
		{
			if ( checkBox_OnlyCurrentDevice.Checked )
			{
				this.numericUpDown_WatchAddress.Value = DeviceAddress;
				this.numericUpDown_WatchAddress.Enabled = false;
				this.numericUpDown_NoDeviceWithAddress.Value = DeviceAddress;
				this.numericUpDown_NoDeviceWithAddress.Enabled = false;
				this.numericUpDown_ChangeAddress.Value = DeviceAddress;
				this.numericUpDown_ChangeAddress.Enabled = false;
				this.numericUpDown_DeviceAddress.Value = DeviceAddress;
				this.numericUpDown_DeviceAddress.Enabled = false;
			}
			else
			{
				this.numericUpDown_WatchAddress.Enabled = true;
				this.numericUpDown_NoDeviceWithAddress.Enabled = true;
				this.numericUpDown_ChangeAddress.Enabled = true;
				this.numericUpDown_DeviceAddress.Enabled = true;
			}
		}
		#endregion Methods		

		/// <summary>
		/// Cancels every close and hides the form instead. The form, its entry in the shared
		/// address list and its share of the counter therefore stay until Dispose.
		/// </summary>
		private void ValtevikDevice_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
		}

		/// <summary>
		/// Hides without disposing, the same way closing does.
		/// </summary>
		private void menuItem_Hide_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}
	}
}
