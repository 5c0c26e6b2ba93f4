/*
 * Keeps a journal of sent commands in a data table, shows it in a grid, and shows the current
 * row's fields and result in several forms above the grid. Add appends a row, and Upd fills the
 * detail panel from a row; Upd also asks the owning Form_SonPRG2 to describe the command and
 * writes that description and a type letter back into the row. Rows can be selected, deleted,
 * saved to XML, appended from XML, and replayed through the owner, with per-row pauses and a
 * cancel flag held on the owner. The owner must be a Form_SonPRG2, because several methods cast
 * Owner to it. Closing the window only hides it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SonPRG2M
{
	public class form_Journal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// The grid is bound to this view rather than to the table; it allows edits and deletes but
		/// offers no new-row line.
		/// </summary>
		private System.Data.DataView dataView_ForGrid;
		public System.Data.DataSet dataSet_Journal;
		/// <summary>
		/// Holds every journal row; its columns must stay the same as the ones built in
		/// button_Save_Click so that saved files load back into it.
		/// </summary>
		public System.Data.DataTable dataTable_Main;
		private System.Windows.Forms.DataGrid dataGrid_Journal;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_Journal;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Journal;
		private System.Windows.Forms.Button button_Load;
		private System.Windows.Forms.Button button_Save;
		private CR.Indikator ind_10;
		private CR.Indikator ind_9;
		private CR.Indikator ind_8;
		private CR.Indikator ind_7;
		private CR.Indikator ind_6;
		private CR.Indikator ind_5;
		private CR.Indikator ind_4;
		private CR.Indikator ind_3;
		private CR.Indikator ind_2;
		private CR.Indikator ind_1;
		private System.Windows.Forms.Label label_NumbersOfLights;
		private System.Windows.Forms.Label label_DecimResult;
		private System.Windows.Forms.CheckBox checkBox_Decimal;
		private System.Windows.Forms.Panel panel_Binary;
		private System.Windows.Forms.CheckBox checkBox_Binary;
		private System.Windows.Forms.Label label_DateTime;
		private System.Windows.Forms.Label label_TitleDateTime;
		private System.Windows.Forms.Label label_TitleNumber;
		private System.Windows.Forms.Label label_Mode;
		private System.Windows.Forms.Label label_TitleMode;
		private System.Windows.Forms.Label label_TitleData;
		private System.Windows.Forms.Label label_Number;
		private System.Windows.Forms.Label label_Data;
		private System.Windows.Forms.CheckBox checkBox_Hex;
		private System.Windows.Forms.Label label_HexResult;
		private System.Windows.Forms.Button button_SelectAll;
		private System.Windows.Forms.Button button_UnSelectAll;
		private System.Windows.Forms.Button button_ExecuteSelection;
		private System.Windows.Forms.CheckBox checkBox_Volts;
		private System.Windows.Forms.Label label_Volts;
		private System.Windows.Forms.Label label_Line;
		private System.Windows.Forms.Label label_TitleCurrRow;
		private System.Windows.Forms.Button button_InvertSelection;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Label label_CommandDescription;
		private System.Windows.Forms.Label label_Results;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.ToolTip toolTip_Journal;
		private CR.Indikator indikator_16;
		private CR.Indikator indikator_15;
		private CR.Indikator indikator_14;
		private CR.Indikator indikator_13;
		private CR.Indikator indikator_12;
		private CR.Indikator indikator_11;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// The column order built here is the order of values in Add's object array. The table
		/// style's MappingName must equal the table name "Main" for the grid to use these styles.
		/// ShowSelection expects GridColumnStyles[0] to be the Select check-box column.
		/// </summary>
		public form_Journal(System.Windows.Forms.Form form_Owner)
		{
			InitializeComponent();
			Owner = form_Owner;
			dataSet_Journal = new DataSet("Journal");
			dataTable_Main = dataSet_Journal.Tables.Add("Main");
			dataTable_Main.Columns.Add("Select", typeof(Boolean));
			dataTable_Main.Columns.Add("Time", typeof(string));
			dataTable_Main.Columns.Add("Number", typeof(byte));
			dataTable_Main.Columns.Add("Data", typeof(byte));
			dataTable_Main.Columns.Add("Mode", typeof(byte));
			dataTable_Main.Columns.Add("Result", typeof(string));
			dataTable_Main.Columns.Add("Description", typeof(string));
            // Pause holds seconds and may be null; the grid shows null as "0", and
            // button_ExecuteSelection_Click skips null pauses.
            dataTable_Main.Columns.Add("Pause", typeof(float));
            dataTable_Main.Columns.Add("Type", typeof(string));
			DataGridTableStyle GridForJournal = new DataGridTableStyle();
            GridForJournal.MappingName = "Main";
            DataGridBoolColumn FirstColumnStyle = new System.Windows.Forms.DataGridBoolColumn();
            FirstColumnStyle.AllowNull = false;
            FirstColumnStyle.HeaderText = "Выбрать";
            FirstColumnStyle.MappingName = "Select";
            FirstColumnStyle.ReadOnly = false;
            FirstColumnStyle.Width = 50;
            GridForJournal.GridColumnStyles.Add(FirstColumnStyle);
            DataGridTextBoxColumn columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            columnStyle.HeaderText = "Дата и время";
            columnStyle.MappingName = "Time";
            columnStyle.ReadOnly = true;
            columnStyle.Width = 115;
            GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            // "X2" shows Number as two hex digits, so 26 appears as "1A"; Upd and
            // button_ExecuteSelection_Click split these two digits apart.
            columnStyle.Format = "X2";
            columnStyle.HeaderText = "Номер";
            columnStyle.MappingName = "Number";
            columnStyle.ReadOnly = false;
            columnStyle.Width = 50;
            GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            // "X1" shows at least one hex digit; a value above 15, such as 26, still shows both
            // digits ("1A").
            columnStyle.Format = "X1";
            columnStyle.HeaderText = "Данные";
            columnStyle.MappingName = "Data";
            columnStyle.ReadOnly = false;
            columnStyle.Width = 50;
            GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            columnStyle.Format = "X1";
            columnStyle.HeaderText = "Режим";
            columnStyle.MappingName = "Mode";
            columnStyle.ReadOnly = false;
            columnStyle.Width = 50;
            GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            columnStyle.HeaderText = "Результат";
            columnStyle.MappingName = "Result";
            columnStyle.ReadOnly = true;
            columnStyle.Width = 70;
            GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            columnStyle.HeaderText = "Краткое описание команды";
            columnStyle.MappingName = "Description";
            columnStyle.ReadOnly = true;
            columnStyle.Width = 250;
            GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            columnStyle.Alignment = HorizontalAlignment.Left;
			columnStyle.HeaderText = "Пауза, сек";
			columnStyle.MappingName = "Pause";
            columnStyle.NullText = "0";
			columnStyle.ReadOnly = false;
			columnStyle.Width = 62;
			GridForJournal.GridColumnStyles.Add(columnStyle);
            columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            columnStyle.HeaderText = "Тип";
            columnStyle.MappingName = "Type";
            columnStyle.ReadOnly = true;
            columnStyle.Width = 17;
            GridForJournal.GridColumnStyles.Add(columnStyle);
			GridForJournal.RowHeaderWidth = 5;
			dataGrid_Journal.TableStyles.Add(GridForJournal);
			dataView_ForGrid = new DataView(dataTable_Main);
			dataView_ForGrid.AllowDelete = true;
			dataView_ForGrid.AllowEdit = true;
			// With AllowNew off, rows arrive only through Add or button_Load_Click.
			dataView_ForGrid.AllowNew = false;
			dataGrid_Journal.DataSource = dataView_ForGrid;
		}

		/// <summary>
		/// Result is stored as decimal text only for modes 10, 11 and 12; other modes store "---".
		/// Upd parses Result only for the same mode range, so the two range checks must stay equal.
		/// Pause starts at 0, and Type starts as "Н" until Upd replaces it. Description takes
		/// whatever label_CommandDescription shows at the time of the call.
		/// </summary>
		public void Add(byte byte_number, byte byte_data, byte byte_mode, ushort ushort_result)
		{
			AddRows(delegate { dataTable_Main.Rows.Add(new object[] { false, DateTime.Now.ToString(), 
				byte_number, byte_data, byte_mode, 
                9 < byte_mode && byte_mode < 13 ? ushort_result.ToString() : "---", 
                label_CommandDescription.Text,
                0, "Н" }); });
			// Moving the current row may already fire CurrentCellChanged and call Upd. The
			// explicit Upd call below makes sure the new row's description and type are filled in
			// either way.
			// Mono's DataGrid takes a current row only once it has a handle, which it gets when the
			// journal is first shown.
			if (dataGrid_Journal.IsHandleCreated)
				dataGrid_Journal.CurrentRowIndex = dataTable_Main.Rows.Count - 1;
			Upd(dataTable_Main.Rows[dataTable_Main.Rows.Count - 1]);
		}

		/// <summary>
		/// Mono's DataGrid, bound, fails on the first row of an empty table (its current cell stays
		/// locked after it), so rows that fill an empty journal are added while the grid is unbound.
		/// </summary>
		private void AddRows(MethodInvoker methodInvoker_Adding)
		{
			bool bool_Empty = dataTable_Main.Rows.Count == 0;
			if (bool_Empty)
				dataGrid_Journal.DataSource = null;
			// For a load, the delegate can add many rows at once. Only whether the table was empty
			// before the call decides whether the grid is unbound.
			methodInvoker_Adding();
			if (bool_Empty)
				dataGrid_Journal.DataSource = dataView_ForGrid;
		}

		/// <summary>
		/// Rows removed from the table are skipped. For any other row, Upd fills the labels, shows
		/// or hides the result views, and refreshes the row's Description and Type from the owner.
		/// A row edited in the grid therefore gets a new description when it is shown again.
		/// </summary>
		public void Upd(DataRow dataRow_Current)
		{
			if ( dataRow_Current.RowState == DataRowState.Detached ) return;
			label_DateTime.Text = dataRow_Current["Time"].ToString();
			label_Number.Text = ((byte) dataRow_Current["Number"]).ToString("X2");
			label_Data.Text = ((byte) dataRow_Current["Data"]).ToString("X1");
			label_Mode.Text = ((byte) dataRow_Current["Mode"]).ToString("X1");
			// Mode is read back from its decimal text; the range 10 to 12 matches the check in
			// Add.
			int int_Mode = int.Parse(dataRow_Current["Mode"].ToString(), System.Globalization.NumberStyles.Integer);
			if (9 < int_Mode && int_Mode < 13)
			{
				// Result must hold decimal text for rows in this mode range, including rows loaded
				// from a file; otherwise Parse throws.
				UInt16 uint16_Result = UInt16.Parse(dataRow_Current["Result"].ToString());
				// Indicators run from the most significant bit down: indikator_16 shows bit 15,
				// ind_1 shows bit 9 (0x200), and ind_10 shows bit 0. This matches the 15-to-0
				// numbering in label_NumbersOfLights. For example, 0x0201 lights only ind_1 and
				// ind_10.
				indikator_16.Active = (uint16_Result & 0x8000) == 0x8000;
				indikator_15.Active = (uint16_Result & 0x4000) == 0x4000;
				indikator_14.Active = (uint16_Result & 0x2000) == 0x2000;
				indikator_13.Active = (uint16_Result & 0x1000) == 0x1000;
				indikator_12.Active = (uint16_Result & 0x800) == 0x800;
				indikator_11.Active = (uint16_Result & 0x400) == 0x400;
				ind_1.Active = (uint16_Result & 0x200) == 0x200;
				ind_2.Active = (uint16_Result & 0x100) == 0x100;
				ind_3.Active = (uint16_Result & 0x80) == 0x80;
				ind_4.Active = (uint16_Result & 0x40) == 0x40;
				ind_5.Active = (uint16_Result & 0x20) == 0x20;
				ind_6.Active = (uint16_Result & 0x10) == 0x10;
				ind_7.Active = (uint16_Result & 0x8) == 0x8;
				ind_8.Active = (uint16_Result & 0x4) == 0x4;
				ind_9.Active = (uint16_Result & 0x2) == 0x2;
				ind_10.Active = (uint16_Result & 0x1) == 0x1;
				label_Results.Visible = true;
				checkBox_Binary.Visible = true;
				checkBox_Decimal.Visible = true;
				checkBox_Hex.Visible = true;
				checkBox_Volts.Visible = true;
				label_DecimResult.Text = uint16_Result.ToString();
				// "X2" pads to at least two hex digits: 5 shows as "05", and 419 shows as "1A3".
				label_HexResult.Text = uint16_Result.ToString("X2");
				// Scales the result as result / 256 * 5, rounded to two decimals. For example, 128
				// gives 2.5 and 77 gives 1.5 (1.50390625 rounded).
				float Voltage = (float) (uint16_Result) / 256 * 5;
				label_Volts.Text = Math.Round(Voltage,2).ToString();
				// Each view's visibility follows its check box; the CheckedChanged handlers keep
				// them in step afterwards.
				label_HexResult.Visible = checkBox_Hex.Checked;
				label_DecimResult.Visible = checkBox_Decimal.Checked;
				panel_Binary.Visible = checkBox_Binary.Checked;
				label_Volts.Visible = checkBox_Volts.Checked;
			}
			else
			{
				// The check boxes are hidden together with the views but keep their checked state
				// for the next row with a result.
				label_Results.Visible = false;
				panel_Binary.Visible = false;
				label_DecimResult.Visible = false;
				label_HexResult.Visible = false;
				label_Volts.Visible = false;
				checkBox_Binary.Visible = false;
				checkBox_Decimal.Visible = false;
				checkBox_Hex.Visible = false;
				checkBox_Volts.Visible = false;
			}
			// Splits the hex text of Number into two digits. "1A" gives 1 and 10, and "0F" gives 0
			// and 15. A one-character text gives 0 and that character.
			int int_NumbDecims = label_Number.Text.Length == 2 ? int.Parse(label_Number.Text[0].ToString(), System.Globalization.NumberStyles.HexNumber) : 0;
			int int_NumbUnits = label_Number.Text.Length == 2 ? int.Parse(label_Number.Text[1].ToString(), System.Globalization.NumberStyles.HexNumber) : int.Parse(label_Number.Text[0].ToString(), System.Globalization.NumberStyles.HexNumber);
			((Form_SonPRG2)Owner).RecognizeTheCommand(label_CommandDescription, int_NumbDecims, int_NumbUnits, int.Parse(label_Data.Text, System.Globalization.NumberStyles.HexNumber), int.Parse(label_Mode.Text, System.Globalization.NumberStyles.HexNumber));
            dataRow_Current["Description"] = label_CommandDescription.Text;
            // The letter depends only on whether the description contains the fragment "злучател".
            // button_ExecuteSelection_Click compares it with the owner's title to decide whether
            // to call RegimeUpdate.
            dataRow_Current["Type"] = label_CommandDescription.Text.Contains("злучател") ? "И" : "Д";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Results = new System.Windows.Forms.Label();
            this.label_CommandDescription = new System.Windows.Forms.Label();
            this.button_Delete = new System.Windows.Forms.Button();
            this.button_InvertSelection = new System.Windows.Forms.Button();
            this.label_TitleCurrRow = new System.Windows.Forms.Label();
            this.label_Line = new System.Windows.Forms.Label();
            this.button_ExecuteSelection = new System.Windows.Forms.Button();
            this.button_UnSelectAll = new System.Windows.Forms.Button();
            this.button_SelectAll = new System.Windows.Forms.Button();
            this.checkBox_Hex = new System.Windows.Forms.CheckBox();
            this.label_Data = new System.Windows.Forms.Label();
            this.label_Number = new System.Windows.Forms.Label();
            this.label_TitleData = new System.Windows.Forms.Label();
            this.label_TitleMode = new System.Windows.Forms.Label();
            this.label_Mode = new System.Windows.Forms.Label();
            this.label_TitleNumber = new System.Windows.Forms.Label();
            this.label_DateTime = new System.Windows.Forms.Label();
            this.checkBox_Decimal = new System.Windows.Forms.CheckBox();
            this.checkBox_Binary = new System.Windows.Forms.CheckBox();
            this.label_DecimResult = new System.Windows.Forms.Label();
            this.button_Load = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.panel_Binary = new System.Windows.Forms.Panel();
            this.label_NumbersOfLights = new System.Windows.Forms.Label();
            this.label_TitleDateTime = new System.Windows.Forms.Label();
            this.label_HexResult = new System.Windows.Forms.Label();
            this.checkBox_Volts = new System.Windows.Forms.CheckBox();
            this.label_Volts = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGrid_Journal = new System.Windows.Forms.DataGrid();
            this.saveFileDialog_Journal = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog_Journal = new System.Windows.Forms.OpenFileDialog();
            this.toolTip_Journal = new System.Windows.Forms.ToolTip(this.components);
            this.ind_10 = new CR.Indikator();
            this.ind_9 = new CR.Indikator();
            this.ind_8 = new CR.Indikator();
            this.ind_7 = new CR.Indikator();
            this.ind_6 = new CR.Indikator();
            this.ind_5 = new CR.Indikator();
            this.ind_4 = new CR.Indikator();
            this.ind_3 = new CR.Indikator();
            this.ind_2 = new CR.Indikator();
            this.ind_1 = new CR.Indikator();
            this.indikator_16 = new CR.Indikator();
            this.indikator_15 = new CR.Indikator();
            this.indikator_14 = new CR.Indikator();
            this.indikator_13 = new CR.Indikator();
            this.indikator_12 = new CR.Indikator();
            this.indikator_11 = new CR.Indikator();
            this.panel1.SuspendLayout();
            this.panel_Binary.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Journal)).BeginInit();
            this.SuspendLayout();
            // panel1
            this.panel1.Controls.Add(this.button_Cancel);
            this.panel1.Controls.Add(this.label_Results);
            this.panel1.Controls.Add(this.label_CommandDescription);
            this.panel1.Controls.Add(this.button_Delete);
            this.panel1.Controls.Add(this.button_InvertSelection);
            this.panel1.Controls.Add(this.label_TitleCurrRow);
            this.panel1.Controls.Add(this.label_Line);
            this.panel1.Controls.Add(this.button_ExecuteSelection);
            this.panel1.Controls.Add(this.button_UnSelectAll);
            this.panel1.Controls.Add(this.button_SelectAll);
            this.panel1.Controls.Add(this.checkBox_Hex);
            this.panel1.Controls.Add(this.label_Data);
            this.panel1.Controls.Add(this.label_Number);
            this.panel1.Controls.Add(this.label_TitleData);
            this.panel1.Controls.Add(this.label_TitleMode);
            this.panel1.Controls.Add(this.label_Mode);
            this.panel1.Controls.Add(this.label_TitleNumber);
            this.panel1.Controls.Add(this.label_DateTime);
            this.panel1.Controls.Add(this.checkBox_Decimal);
            this.panel1.Controls.Add(this.checkBox_Binary);
            this.panel1.Controls.Add(this.label_DecimResult);
            this.panel1.Controls.Add(this.button_Load);
            this.panel1.Controls.Add(this.button_Save);
            this.panel1.Controls.Add(this.panel_Binary);
            this.panel1.Controls.Add(this.label_TitleDateTime);
            this.panel1.Controls.Add(this.label_HexResult);
            this.panel1.Controls.Add(this.checkBox_Volts);
            this.panel1.Controls.Add(this.label_Volts);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(736, 192);
            this.panel1.TabIndex = 0;
            // button_Cancel
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_Cancel.ForeColor = System.Drawing.Color.Brown;
            this.button_Cancel.Location = new System.Drawing.Point(496, 168);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 33;
            this.button_Cancel.Text = "Отменить";
            this.toolTip_Journal.SetToolTip(this.button_Cancel, "Отменить исполнение выделенной группы команд");
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // label_Results
            this.label_Results.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Results.ForeColor = System.Drawing.Color.MediumBlue;
            this.label_Results.Location = new System.Drawing.Point(8, 128);
            this.label_Results.Name = "label_Results";
            this.label_Results.Size = new System.Drawing.Size(100, 23);
            this.label_Results.TabIndex = 32;
            this.label_Results.Text = "Результаты:";
            this.label_Results.Visible = false;
            // label_CommandDescription
            this.label_CommandDescription.Location = new System.Drawing.Point(8, 55);
            this.label_CommandDescription.Name = "label_CommandDescription";
            this.label_CommandDescription.Size = new System.Drawing.Size(720, 23);
            this.label_CommandDescription.TabIndex = 31;
            // button_Delete
            this.button_Delete.Location = new System.Drawing.Point(275, 168);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(75, 23);
            this.button_Delete.TabIndex = 30;
            this.button_Delete.Text = "Удалить";
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // button_InvertSelection
            this.button_InvertSelection.Location = new System.Drawing.Point(200, 168);
            this.button_InvertSelection.Name = "button_InvertSelection";
            this.button_InvertSelection.Size = new System.Drawing.Size(75, 23);
            this.button_InvertSelection.TabIndex = 29;
            this.button_InvertSelection.Text = "Обратить";
            this.button_InvertSelection.Click += new System.EventHandler(this.button_InvertSelection_Click);
            // label_TitleCurrRow
            this.label_TitleCurrRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label_TitleCurrRow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_TitleCurrRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_TitleCurrRow.Location = new System.Drawing.Point(0, 0);
            this.label_TitleCurrRow.Name = "label_TitleCurrRow";
            this.label_TitleCurrRow.Size = new System.Drawing.Size(736, 16);
            this.label_TitleCurrRow.TabIndex = 28;
            this.label_TitleCurrRow.Text = "Различные представления параметров текущей строки журнала:";
            // label_Line
            this.label_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Line.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label_Line.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Line.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Line.Location = new System.Drawing.Point(0, 152);
            this.label_Line.Name = "label_Line";
            this.label_Line.Size = new System.Drawing.Size(736, 16);
            this.label_Line.TabIndex = 27;
            this.label_Line.Text = "Операции со строками журнала:";
            // button_ExecuteSelection
            this.button_ExecuteSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_ExecuteSelection.ForeColor = System.Drawing.Color.Brown;
            this.button_ExecuteSelection.Location = new System.Drawing.Point(344, 168);
            this.button_ExecuteSelection.Name = "button_ExecuteSelection";
            this.button_ExecuteSelection.Size = new System.Drawing.Size(152, 23);
            this.button_ExecuteSelection.TabIndex = 26;
            this.button_ExecuteSelection.Text = "Выполнить выделенные";
            this.button_ExecuteSelection.Click += new System.EventHandler(this.button_ExecuteSelection_Click);
            // button_UnSelectAll
            this.button_UnSelectAll.Location = new System.Drawing.Point(88, 168);
            this.button_UnSelectAll.Name = "button_UnSelectAll";
            this.button_UnSelectAll.Size = new System.Drawing.Size(112, 23);
            this.button_UnSelectAll.TabIndex = 25;
            this.button_UnSelectAll.Text = "Снять выделения";
            this.button_UnSelectAll.Click += new System.EventHandler(this.button_UnSelectAll_Click);
            // button_SelectAll
            this.button_SelectAll.Location = new System.Drawing.Point(0, 168);
            this.button_SelectAll.Name = "button_SelectAll";
            this.button_SelectAll.Size = new System.Drawing.Size(88, 23);
            this.button_SelectAll.TabIndex = 24;
            this.button_SelectAll.Text = "Выделить всё";
            this.button_SelectAll.Click += new System.EventHandler(this.button_SelectAll_Click);
            // checkBox_Hex
            this.checkBox_Hex.Checked = true;
            this.checkBox_Hex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Hex.Location = new System.Drawing.Point(504, 128);
            this.checkBox_Hex.Name = "checkBox_Hex";
            this.checkBox_Hex.Size = new System.Drawing.Size(104, 24);
            this.checkBox_Hex.TabIndex = 23;
            this.checkBox_Hex.Text = "16-ричный код";
            this.checkBox_Hex.Visible = false;
            this.checkBox_Hex.CheckedChanged += new System.EventHandler(this.checkBox_Hex_CheckedChanged);
            // label_Data
            this.label_Data.BackColor = System.Drawing.Color.White;
            this.label_Data.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Data.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label_Data.ForeColor = System.Drawing.Color.Brown;
            this.label_Data.Location = new System.Drawing.Point(568, 24);
            this.label_Data.Name = "label_Data";
            this.label_Data.Size = new System.Drawing.Size(24, 23);
            this.label_Data.TabIndex = 22;
            this.label_Data.Text = "0";
            this.label_Data.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label_Number
            this.label_Number.BackColor = System.Drawing.Color.White;
            this.label_Number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Number.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label_Number.ForeColor = System.Drawing.Color.Brown;
            this.label_Number.Location = new System.Drawing.Point(432, 24);
            this.label_Number.Name = "label_Number";
            this.label_Number.Size = new System.Drawing.Size(48, 23);
            this.label_Number.TabIndex = 21;
            this.label_Number.Text = "0";
            this.label_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label_TitleData
            this.label_TitleData.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_TitleData.Location = new System.Drawing.Point(496, 24);
            this.label_TitleData.Name = "label_TitleData";
            this.label_TitleData.Size = new System.Drawing.Size(72, 23);
            this.label_TitleData.TabIndex = 20;
            this.label_TitleData.Text = "Данные:";
            // label_TitleMode
            this.label_TitleMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_TitleMode.Location = new System.Drawing.Point(616, 24);
            this.label_TitleMode.Name = "label_TitleMode";
            this.label_TitleMode.Size = new System.Drawing.Size(64, 23);
            this.label_TitleMode.TabIndex = 19;
            this.label_TitleMode.Text = "Режим:";
            // label_Mode
            this.label_Mode.BackColor = System.Drawing.Color.White;
            this.label_Mode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Mode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label_Mode.ForeColor = System.Drawing.Color.Brown;
            this.label_Mode.Location = new System.Drawing.Point(688, 24);
            this.label_Mode.Name = "label_Mode";
            this.label_Mode.Size = new System.Drawing.Size(24, 23);
            this.label_Mode.TabIndex = 18;
            this.label_Mode.Text = "0";
            this.label_Mode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label_TitleNumber
            this.label_TitleNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_TitleNumber.Location = new System.Drawing.Point(368, 24);
            this.label_TitleNumber.Name = "label_TitleNumber";
            this.label_TitleNumber.Size = new System.Drawing.Size(64, 23);
            this.label_TitleNumber.TabIndex = 17;
            this.label_TitleNumber.Text = "Номер:";
            // label_DateTime
            this.label_DateTime.BackColor = System.Drawing.Color.White;
            this.label_DateTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label_DateTime.ForeColor = System.Drawing.Color.Brown;
            this.label_DateTime.Location = new System.Drawing.Point(136, 24);
            this.label_DateTime.Name = "label_DateTime";
            this.label_DateTime.Size = new System.Drawing.Size(192, 23);
            this.label_DateTime.TabIndex = 16;
            this.label_DateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // checkBox_Decimal
            this.checkBox_Decimal.Checked = true;
            this.checkBox_Decimal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Decimal.Location = new System.Drawing.Point(392, 128);
            this.checkBox_Decimal.Name = "checkBox_Decimal";
            this.checkBox_Decimal.Size = new System.Drawing.Size(128, 24);
            this.checkBox_Decimal.TabIndex = 15;
            this.checkBox_Decimal.Text = "10-тичный код";
            this.checkBox_Decimal.Visible = false;
            this.checkBox_Decimal.CheckedChanged += new System.EventHandler(this.checkBox_Decimal_CheckedChanged);
            // checkBox_Binary
            this.checkBox_Binary.Checked = true;
            this.checkBox_Binary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Binary.Location = new System.Drawing.Point(144, 128);
            this.checkBox_Binary.Name = "checkBox_Binary";
            this.checkBox_Binary.Size = new System.Drawing.Size(104, 24);
            this.checkBox_Binary.TabIndex = 14;
            this.checkBox_Binary.Text = "2-ичный код";
            this.checkBox_Binary.Visible = false;
            this.checkBox_Binary.CheckedChanged += new System.EventHandler(this.checkBox_Binary_CheckedChanged);
            // label_DecimResult
            this.label_DecimResult.BackColor = System.Drawing.Color.White;
            this.label_DecimResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DecimResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_DecimResult.ForeColor = System.Drawing.Color.Brown;
            this.label_DecimResult.Location = new System.Drawing.Point(392, 80);
            this.label_DecimResult.Name = "label_DecimResult";
            this.label_DecimResult.Size = new System.Drawing.Size(112, 40);
            this.label_DecimResult.TabIndex = 13;
            this.label_DecimResult.Text = "0";
            this.label_DecimResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DecimResult.Visible = false;
            // button_Load
            this.button_Load.Location = new System.Drawing.Point(656, 168);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(80, 23);
            this.button_Load.TabIndex = 12;
            this.button_Load.Text = "Добавить...";
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // button_Save
            this.button_Save.Location = new System.Drawing.Point(576, 168);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(80, 23);
            this.button_Save.TabIndex = 11;
            this.button_Save.Text = "Сохранить...";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // panel_Binary
            this.panel_Binary.BackColor = System.Drawing.Color.White;
            this.panel_Binary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Binary.Controls.Add(this.label_NumbersOfLights);
            this.panel_Binary.Controls.Add(this.ind_10);
            this.panel_Binary.Controls.Add(this.ind_9);
            this.panel_Binary.Controls.Add(this.ind_8);
            this.panel_Binary.Controls.Add(this.ind_7);
            this.panel_Binary.Controls.Add(this.ind_6);
            this.panel_Binary.Controls.Add(this.ind_5);
            this.panel_Binary.Controls.Add(this.ind_4);
            this.panel_Binary.Controls.Add(this.ind_3);
            this.panel_Binary.Controls.Add(this.ind_2);
            this.panel_Binary.Controls.Add(this.ind_1);
            this.panel_Binary.Controls.Add(this.indikator_16);
            this.panel_Binary.Controls.Add(this.indikator_15);
            this.panel_Binary.Controls.Add(this.indikator_14);
            this.panel_Binary.Controls.Add(this.indikator_13);
            this.panel_Binary.Controls.Add(this.indikator_12);
            this.panel_Binary.Controls.Add(this.indikator_11);
            this.panel_Binary.Location = new System.Drawing.Point(8, 80);
            this.panel_Binary.Name = "panel_Binary";
            this.panel_Binary.Size = new System.Drawing.Size(384, 40);
            this.panel_Binary.TabIndex = 9;
            this.panel_Binary.Visible = false;
            // label_NumbersOfLights
            this.label_NumbersOfLights.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_NumbersOfLights.ForeColor = System.Drawing.Color.Navy;
            this.label_NumbersOfLights.Location = new System.Drawing.Point(5, 0);
            this.label_NumbersOfLights.Name = "label_NumbersOfLights";
            this.label_NumbersOfLights.Size = new System.Drawing.Size(376, 16);
            this.label_NumbersOfLights.TabIndex = 10;
            this.label_NumbersOfLights.Text = "15   14  13   12   11   10   9    8     7     6     5    4     3     2     1    0";
            // label_TitleDateTime
            this.label_TitleDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_TitleDateTime.Location = new System.Drawing.Point(16, 24);
            this.label_TitleDateTime.Name = "label_TitleDateTime";
            this.label_TitleDateTime.Size = new System.Drawing.Size(120, 23);
            this.label_TitleDateTime.TabIndex = 16;
            this.label_TitleDateTime.Text = "Дата и время:";
            // label_HexResult
            this.label_HexResult.BackColor = System.Drawing.Color.White;
            this.label_HexResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_HexResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_HexResult.ForeColor = System.Drawing.Color.Brown;
            this.label_HexResult.Location = new System.Drawing.Point(504, 80);
            this.label_HexResult.Name = "label_HexResult";
            this.label_HexResult.Size = new System.Drawing.Size(112, 40);
            this.label_HexResult.TabIndex = 13;
            this.label_HexResult.Text = "0";
            this.label_HexResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_HexResult.Visible = false;
            // checkBox_Volts
            this.checkBox_Volts.Checked = true;
            this.checkBox_Volts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Volts.Location = new System.Drawing.Point(624, 128);
            this.checkBox_Volts.Name = "checkBox_Volts";
            this.checkBox_Volts.Size = new System.Drawing.Size(104, 24);
            this.checkBox_Volts.TabIndex = 23;
            this.checkBox_Volts.Text = "вольты";
            this.checkBox_Volts.Visible = false;
            this.checkBox_Volts.CheckedChanged += new System.EventHandler(this.checkBox_Volts_CheckedChanged);
            // label_Volts
            this.label_Volts.BackColor = System.Drawing.Color.White;
            this.label_Volts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Volts.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Volts.ForeColor = System.Drawing.Color.Brown;
            this.label_Volts.Location = new System.Drawing.Point(616, 80);
            this.label_Volts.Name = "label_Volts";
            this.label_Volts.Size = new System.Drawing.Size(112, 40);
            this.label_Volts.TabIndex = 13;
            this.label_Volts.Text = "0";
            this.label_Volts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Volts.Visible = false;
            // panel3
            this.panel3.Controls.Add(this.dataGrid_Journal);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 192);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(736, 205);
            this.panel3.TabIndex = 1;
            // dataGrid_Journal
            this.dataGrid_Journal.CaptionText = "Журнал";
            this.dataGrid_Journal.DataMember = "";
            this.dataGrid_Journal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid_Journal.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid_Journal.Location = new System.Drawing.Point(0, 0);
            this.dataGrid_Journal.Name = "dataGrid_Journal";
            this.dataGrid_Journal.RowHeaderWidth = 17;
            this.dataGrid_Journal.Size = new System.Drawing.Size(736, 205);
            this.dataGrid_Journal.TabIndex = 0;
            this.dataGrid_Journal.CurrentCellChanged += new System.EventHandler(this.dataGrid_Journal_CurrentCellChanged);
            this.dataGrid_Journal.Click += new System.EventHandler(this.dataGrid_Journal_Click);
            // saveFileDialog_Journal
            this.saveFileDialog_Journal.DefaultExt = "xml";
            this.saveFileDialog_Journal.Filter = "XML Files|*.xml";
            this.saveFileDialog_Journal.Title = "Сохранение журнала";
            // openFileDialog_Journal
            this.openFileDialog_Journal.DefaultExt = "xml";
            this.openFileDialog_Journal.Filter = "XML Files|*.xml";
            // ind_10
            this.ind_10.Active = false;
            this.ind_10.BackColor = System.Drawing.Color.White;
            this.ind_10.Location = new System.Drawing.Point(365, 16);
            this.ind_10.Name = "ind_10";
            this.ind_10.Size = new System.Drawing.Size(16, 16);
            this.ind_10.TabIndex = 9;
            // ind_9
            this.ind_9.Active = false;
            this.ind_9.BackColor = System.Drawing.Color.White;
            this.ind_9.Location = new System.Drawing.Point(342, 16);
            this.ind_9.Name = "ind_9";
            this.ind_9.Size = new System.Drawing.Size(16, 16);
            this.ind_9.TabIndex = 8;
            // ind_8
            this.ind_8.Active = false;
            this.ind_8.BackColor = System.Drawing.Color.White;
            this.ind_8.Location = new System.Drawing.Point(320, 16);
            this.ind_8.Name = "ind_8";
            this.ind_8.Size = new System.Drawing.Size(16, 16);
            this.ind_8.TabIndex = 7;
            // ind_7
            this.ind_7.Active = false;
            this.ind_7.BackColor = System.Drawing.Color.White;
            this.ind_7.Location = new System.Drawing.Point(296, 16);
            this.ind_7.Name = "ind_7";
            this.ind_7.Size = new System.Drawing.Size(16, 16);
            this.ind_7.TabIndex = 6;
            // ind_6
            this.ind_6.Active = false;
            this.ind_6.BackColor = System.Drawing.Color.White;
            this.ind_6.Location = new System.Drawing.Point(272, 16);
            this.ind_6.Name = "ind_6";
            this.ind_6.Size = new System.Drawing.Size(16, 16);
            this.ind_6.TabIndex = 5;
            // ind_5
            this.ind_5.Active = false;
            this.ind_5.BackColor = System.Drawing.Color.White;
            this.ind_5.Location = new System.Drawing.Point(248, 16);
            this.ind_5.Name = "ind_5";
            this.ind_5.Size = new System.Drawing.Size(16, 16);
            this.ind_5.TabIndex = 4;
            // ind_4
            this.ind_4.Active = false;
            this.ind_4.BackColor = System.Drawing.Color.White;
            this.ind_4.Location = new System.Drawing.Point(224, 16);
            this.ind_4.Name = "ind_4";
            this.ind_4.Size = new System.Drawing.Size(16, 16);
            this.ind_4.TabIndex = 3;
            // ind_3
            this.ind_3.Active = false;
            this.ind_3.BackColor = System.Drawing.Color.White;
            this.ind_3.Location = new System.Drawing.Point(200, 16);
            this.ind_3.Name = "ind_3";
            this.ind_3.Size = new System.Drawing.Size(16, 16);
            this.ind_3.TabIndex = 2;
            // ind_2
            this.ind_2.Active = false;
            this.ind_2.BackColor = System.Drawing.Color.White;
            this.ind_2.Location = new System.Drawing.Point(176, 16);
            this.ind_2.Name = "ind_2";
            this.ind_2.Size = new System.Drawing.Size(16, 16);
            this.ind_2.TabIndex = 1;
            // ind_1
            this.ind_1.Active = false;
            this.ind_1.BackColor = System.Drawing.Color.White;
            this.ind_1.Location = new System.Drawing.Point(152, 16);
            this.ind_1.Name = "ind_1";
            this.ind_1.Size = new System.Drawing.Size(16, 16);
            this.ind_1.TabIndex = 0;
            // indikator_16
            this.indikator_16.Active = false;
            this.indikator_16.BackColor = System.Drawing.Color.White;
            this.indikator_16.Location = new System.Drawing.Point(8, 16);
            this.indikator_16.Name = "indikator_16";
            this.indikator_16.Size = new System.Drawing.Size(16, 16);
            this.indikator_16.TabIndex = 0;
            // indikator_15
            this.indikator_15.Active = false;
            this.indikator_15.BackColor = System.Drawing.Color.White;
            this.indikator_15.Location = new System.Drawing.Point(32, 16);
            this.indikator_15.Name = "indikator_15";
            this.indikator_15.Size = new System.Drawing.Size(16, 16);
            this.indikator_15.TabIndex = 0;
            // indikator_14
            this.indikator_14.Active = false;
            this.indikator_14.BackColor = System.Drawing.Color.White;
            this.indikator_14.Location = new System.Drawing.Point(56, 16);
            this.indikator_14.Name = "indikator_14";
            this.indikator_14.Size = new System.Drawing.Size(16, 16);
            this.indikator_14.TabIndex = 0;
            // indikator_13
            this.indikator_13.Active = false;
            this.indikator_13.BackColor = System.Drawing.Color.White;
            this.indikator_13.Location = new System.Drawing.Point(80, 16);
            this.indikator_13.Name = "indikator_13";
            this.indikator_13.Size = new System.Drawing.Size(16, 16);
            this.indikator_13.TabIndex = 0;
            // indikator_12
            this.indikator_12.Active = false;
            this.indikator_12.BackColor = System.Drawing.Color.White;
            this.indikator_12.Location = new System.Drawing.Point(104, 16);
            this.indikator_12.Name = "indikator_12";
            this.indikator_12.Size = new System.Drawing.Size(16, 16);
            this.indikator_12.TabIndex = 0;
            // indikator_11
            this.indikator_11.Active = false;
            this.indikator_11.BackColor = System.Drawing.Color.White;
            this.indikator_11.Location = new System.Drawing.Point(128, 16);
            this.indikator_11.Name = "indikator_11";
            this.indikator_11.Size = new System.Drawing.Size(16, 16);
            this.indikator_11.TabIndex = 0;
            // form_Journal
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(736, 397);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "form_Journal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Просмотр журнала";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.form_Journal_Closing);
            this.panel1.ResumeLayout(false);
            this.panel_Binary.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Journal)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void dataGrid_Journal_CurrentCellChanged(object sender, System.EventArgs e)
		{
			DataGridCell dataGridCell_Changed = dataGrid_Journal.CurrentCell;
			// The current row can point past the table, for example right after rows are deleted,
			// so only rows inside the table are shown. The row number counts in the grid's view,
			// which a click on a column header sorts.
			if ( (dataGridCell_Changed.RowNumber >= 0) && (dataGridCell_Changed.RowNumber < dataView_ForGrid.Count) )
				Upd(dataView_ForGrid[dataGrid_Journal.CurrentCell.RowNumber].Row);
		}

		/// <summary>
		/// Cancelling the close and hiding keeps the form and its table alive, so later Add calls
		/// and reopening still see earlier rows.
		/// </summary>
		private void form_Journal_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}

		/// <summary>
		/// Writes only the selected rows to the chosen file. They are copied by ItemArray into a
		/// fresh "Journal" data set with a "Main" table of the same columns, so button_Load_Click
		/// can read the file back into dataSet_Journal. The copied rows keep Select set to true.
		/// With nothing selected, the file holds no rows.
		/// </summary>
		private void button_Save_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialog_Journal.ShowDialog() == DialogResult.OK)
			{
				DataSet dataSet_Select = new DataSet("Journal");
				dataSet_Select.Tables.Add("Main");
				dataSet_Select.Tables["Main"].Columns.Add("Select", typeof(Boolean));
				dataSet_Select.Tables["Main"].Columns.Add("Time", typeof(string));
				dataSet_Select.Tables["Main"].Columns.Add("Number", typeof(byte));
				dataSet_Select.Tables["Main"].Columns.Add("Data", typeof(byte));
				dataSet_Select.Tables["Main"].Columns.Add("Mode", typeof(byte));
				dataSet_Select.Tables["Main"].Columns.Add("Result", typeof(string));
				dataSet_Select.Tables["Main"].Columns.Add("Description", typeof(string));
                dataSet_Select.Tables["Main"].Columns.Add("Pause", typeof(float));
                dataSet_Select.Tables["Main"].Columns.Add("Type", typeof(string));
                // The filter expression keeps rows whose Select column is true.
                DataRow[] mas_DataRow = dataTable_Main.Select("Select=true");
				foreach(DataRow row in mas_DataRow) 
					dataSet_Select.Tables["Main"].Rows.Add( row.ItemArray );
				dataSet_Select.WriteXml(saveFileDialog_Journal.FileName);
			}
		}

		/// <summary>
		/// Appends the file's rows to the current journal, because ReadXml fills the existing
		/// "Main" table and its columns. DTDs are ignored and no resolver is set, so the reader
		/// fetches no external resources. Loaded rows do not go through Upd, so their Description
		/// and Type stay as stored until a row becomes current.
		/// </summary>
		private void button_Load_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog_Journal.ShowDialog() == DialogResult.OK)
			{
				System.Xml.XmlReaderSettings settings_Xml = new System.Xml.XmlReaderSettings();
				settings_Xml.DtdProcessing = System.Xml.DtdProcessing.Ignore;
				settings_Xml.XmlResolver = null;
				using (System.Xml.XmlReader reader_Xml = System.Xml.XmlReader.Create(openFileDialog_Journal.FileName, settings_Xml))
					AddRows(delegate { dataSet_Journal.ReadXml(reader_Xml); });
			}
		}

		private void dataGrid_Journal_Click(object sender, System.EventArgs e)
		{
			DataGridCell dataGridCell_Changed = dataGrid_Journal.CurrentCell;
			if ( (dataGridCell_Changed.RowNumber >= 0) && (dataGridCell_Changed.RowNumber < dataTable_Main.Rows.Count) )
			{
                int i = dataGrid_Journal.CurrentCell.ColumnNumber;
			}
		}

		/// <summary>
		/// The four check-box handlers only switch visibility; the shown values come from the last
		/// Upd call.
		/// </summary>
		private void checkBox_Binary_CheckedChanged(object sender, System.EventArgs e)
		{
			panel_Binary.Visible = checkBox_Binary.Checked;
		}

		private void checkBox_Decimal_CheckedChanged(object sender, System.EventArgs e)
		{
			label_DecimResult.Visible = checkBox_Decimal.Checked;
		}

		private void checkBox_Hex_CheckedChanged(object sender, System.EventArgs e)
		{
			label_HexResult.Visible = checkBox_Hex.Checked;
		}

        private void checkBox_Volts_CheckedChanged(object sender, EventArgs e)
        {
            label_Volts.Visible = checkBox_Volts.Checked;
        }
        
        /// <summary>
        /// The view has no filter, so every row of the table is selected, not only the visible
        /// ones.
        /// </summary>
        private void button_SelectAll_Click(object sender, System.EventArgs e)
		{
            foreach (DataRow row in dataTable_Main.Rows)
                row["Select"] = true;
			ShowSelection();
		}

		private void button_UnSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow row in dataTable_Main.Rows)
				row["Select"] = false;
			ShowSelection();
		}

		private void button_InvertSelection_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow row in dataTable_Main.Rows)
				row["Select"] = !((bool) row["Select"]);
			ShowSelection();
		}

		// Mono's DataGrid repaints no row whose value is changed from code, and it keeps the check
		// box of the current row as it was when its edit began (moving to another row would write
		// that back), so the edit is dropped and the grid repainted.
		private void ShowSelection()
		{
			// EndEdit runs only when there is at least one row. Its last argument, true, aborts
			// the pending edit instead of committing it.
			if (dataTable_Main.Rows.Count > 0)
				dataGrid_Journal.EndEdit(dataGrid_Journal.TableStyles[0].GridColumnStyles[0], dataGrid_Journal.CurrentRowIndex, true);
			dataGrid_Journal.Invalidate();
		}

		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			// The selected rows are collected into an array first, so removing them does not
			// disturb the loop over the table's Rows.
			DataRow[] mas_DataRow = dataTable_Main.Select("Select=true");
			// Each removed row above the current one moves Mono's DataGrid to another row: it writes
			// back the check box it is editing and starts editing the row standing there then, so
			// that edit is dropped before and after the rows go.
			ShowSelection();
			foreach(DataRow row in mas_DataRow) 
				dataTable_Main.Rows.Remove(row);
			ShowSelection();
		}

		/// <summary>
		/// Replays the selected rows one at a time through the owner. Each row's Number (split into
		/// two hex digits), Data and Mode go into the owner's spin edits. RegimeUpdate may be
		/// called, then the detail panel is refreshed, and DoReBusCommand sends the command. The
		/// row's pause follows. The cancel flag is cleared first so an earlier cancel does not stop
		/// this run.
		/// </summary>
		private void button_ExecuteSelection_Click(object sender, System.EventArgs e)
		{
			DataRow[] mas_DataRow = dataTable_Main.Select("Select=true");
			((Form_SonPRG2) Owner).bool_IsCancel = false;
			foreach(DataRow row in mas_DataRow) 
			{
				// "X2" of a byte, for example 0x3F, gives "3F", which sets the two spin edits to 3
				// and 15.
				string strNumber = ((byte)row["Number"]).ToString("X2");
				if (strNumber.Length > 1)
				{
					((Form_SonPRG2) Owner).spinEdit_NumberDecims.Value = Convert.ToByte(strNumber[0].ToString(), 16);
					((Form_SonPRG2) Owner).spinEdit_NumberUnits.Value = Convert.ToByte(strNumber[1].ToString(), 16);
				}
				else
				{
					((Form_SonPRG2) Owner).spinEdit_NumberDecims.Value = 0;
					((Form_SonPRG2) Owner).spinEdit_NumberUnits.Value = Convert.ToByte(strNumber[0].ToString(), 16);
				}
				((Form_SonPRG2) Owner).spinEdit_Data.Value = (byte) row["Data"];
				((Form_SonPRG2) Owner).spinEdit_Mode.Value = (byte) row["Mode"];

                // Because && binds tighter than ||, RegimeUpdate is called when the row is "И" and
                // the owner shows the detector title, or when the row is "Д" and it does not.
                if (((string)row["Type"]) == "И" && ((Form_SonPRG2)Owner).Text == Form_SonPRG2.str_DetectorTitle ||
                    ((string)row["Type"]) == "Д" && ((Form_SonPRG2)Owner).Text != Form_SonPRG2.str_DetectorTitle)
                {
                    ((Form_SonPRG2)Owner).RegimeUpdate();
                }
				// Upd runs before the send, so the panel shows the row being executed and its
				// Description and Type are recomputed.
				Upd(row);
				((Form_SonPRG2) Owner).DoReBusCommand((byte)row["Number"], (byte)row["Data"], (byte)row["Mode"]);
				// Cancel is checked after each command has been sent and again after its pause. The
				// command on the current row always goes out, and any pause after it is skipped
				// once cancel is set.
				if (((Form_SonPRG2) Owner).bool_IsCancel) return;
				if (row["Pause"] != DBNull.Value)
				{
					float sleepSec = (float)row["Pause"];
					// Converts seconds to milliseconds with truncation: 0.5 gives 500, while
					// 0.0004 gives 0, so no sleep happens. Negative pauses are skipped the same
					// way.
					int int_Sleep = (int)(1000 * sleepSec);
					if (int_Sleep >= 1)
					{
						// Sleep blocks the UI thread for the whole pause. Application.DoEvents
						// runs only afterwards, so a Cancel click made during the pause is
						// processed then and stops the loop before the next row.
						System.Threading.Thread.Sleep(int_Sleep);
						Application.DoEvents();
						if (((Form_SonPRG2) Owner).bool_IsCancel) return;
					}
				}
			}
		}

		/// <summary>
		/// This handler only sets the owner's flag; the execute loop reads it after each send and
		/// after each pause.
		/// </summary>
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			((Form_SonPRG2) Owner).bool_IsCancel = true;
		}
	}
}
