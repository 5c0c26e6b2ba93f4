/*
 * Fixed-size dialog holding a public product-name label, left without text here, above an OK
 * button that closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace SonPRG2M
{
	/// <summary>
	/// Окно сведений о программе.
	/// </summary>
	public class AboutBoxPwrSrc : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.Button okButton;

		public AboutBoxPwrSrc()
		{
			InitializeComponent();
		}

		#region Инициализация компонентов формы
		private void InitializeComponent()
		{
			this.labelProductName	= new System.Windows.Forms.Label();
			this.okButton			= new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProductName
			// 
			this.labelProductName.Location			= new System.Drawing.Point(12, 12);
			this.labelProductName.Name				= "labelProductName";
			this.labelProductName.Size				= new System.Drawing.Size(400, 48);
			this.labelProductName.TabIndex			= 0;
			this.labelProductName.TextAlign			= System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// okButton
			// 
			this.okButton.DialogResult				= System.Windows.Forms.DialogResult.OK;
			this.okButton.Location					= new System.Drawing.Point(172, 72);
			this.okButton.Name						= "okButton";
			this.okButton.Size						= new System.Drawing.Size(80, 24);
			this.okButton.TabIndex					= 1;
			this.okButton.Text						= "OK";
			// 
			// AboutBoxPwrSrc
			// 
			this.AcceptButton						= this.okButton;
			this.AutoScaleBaseSize					= new System.Drawing.Size(5, 13);
			this.ClientSize							= new System.Drawing.Size(424, 108);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.labelProductName);
			this.FormBorderStyle					= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox						= false;
			this.MinimizeBox						= false;
			this.Name								= "AboutBoxPwrSrc";
			this.StartPosition						= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text								= "О программе";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
