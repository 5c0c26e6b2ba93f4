/*
 * Fixed dialog with a public explanatory label, a drop-down list restricted to its own items, and
 * an OK button returning DialogResult.OK; all three controls are public, so other code can fill
 * and read them.
 */
using System;
using System.Windows.Forms;

namespace SonPRG2M
{
	/// <summary>
	/// Выбор одного из устройств, обнаруженных при запуске на коммуникационных портах.
	/// </summary>
	public class ValtevikDevices : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox comboBox_ValtevikDevices;
		public System.Windows.Forms.Label label_ManyDevice;
		public System.Windows.Forms.Button button_OK;

		public ValtevikDevices()
		{
			InitializeComponent();
		}

		#region Инициализация компонентов формы
		private void InitializeComponent()
		{
			this.label_ManyDevice			= new System.Windows.Forms.Label();
			this.comboBox_ValtevikDevices	= new System.Windows.Forms.ComboBox();
			this.button_OK					= new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_ManyDevice
			// 
			this.label_ManyDevice.Location			= new System.Drawing.Point(12, 9);
			this.label_ManyDevice.Name				= "label_ManyDevice";
			this.label_ManyDevice.Size				= new System.Drawing.Size(400, 64);
			this.label_ManyDevice.TabIndex			= 0;
			this.label_ManyDevice.Text				= "К коммуникационным портам этого компьютера присоединено несколько устройств.\nВыберите устройство, с которым будет работать программа:";
			// 
			// comboBox_ValtevikDevices
			// 
			this.comboBox_ValtevikDevices.DropDownStyle	= System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_ValtevikDevices.Location		= new System.Drawing.Point(12, 80);
			this.comboBox_ValtevikDevices.Name			= "comboBox_ValtevikDevices";
			this.comboBox_ValtevikDevices.Size			= new System.Drawing.Size(400, 21);
			this.comboBox_ValtevikDevices.TabIndex		= 1;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult				= System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location					= new System.Drawing.Point(172, 112);
			this.button_OK.Name						= "button_OK";
			this.button_OK.Size						= new System.Drawing.Size(80, 32);
			this.button_OK.TabIndex					= 2;
			this.button_OK.Text						= "OK";
			// 
			// ValtevikDevices
			// 
			this.AcceptButton						= this.button_OK;
			this.AutoScaleBaseSize					= new System.Drawing.Size(5, 13);
			this.ClientSize							= new System.Drawing.Size(424, 156);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.comboBox_ValtevikDevices);
			this.Controls.Add(this.label_ManyDevice);
			this.FormBorderStyle					= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox						= false;
			this.MinimizeBox						= false;
			this.Name								= "ValtevikDevices";
			this.StartPosition						= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text								= "Выбор устройства";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
