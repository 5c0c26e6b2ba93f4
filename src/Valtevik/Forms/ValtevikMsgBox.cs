/*
 * Defines a message form that sizes itself to its text and paints that text beside a 48×48 type
 * icon, above a bottom-docked button panel. Setting MsgText measures the string in Arial 10 with
 * the form's own Graphics and resizes the form to fit. The Paint handler can fill the background
 * and then draws the text in the measured box. buttons_Width must be set before MsgText, because
 * the minimum width is applied only in that setter.
 */
namespace Valtevik.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;

    public class ValtevikMsgBox : Form
    {
        public ImageList imageList_Main;
        public PictureBox pictureBox_Type;
        public Panel panel_Buttons;
        public Panel panel_Centered;
        public string MsgText
        {
            get { return str_MsgText; }
            set
            { 
                str_MsgText = value;
                // Text wraps at the primary screen's working-area width. 72 is the text's left
                // offset past the icon and 36 adds margins, so a 300×40 text gives a 408×148 form,
                // widened to buttons_Width + 20 when that is larger.
                sizeF = graphics_ValtevikMsgBox.MeasureString(str_MsgText, font_MsgText, Screen.PrimaryScreen.WorkingArea.Width);
                this.Width = 72 + 36 + (int)sizeF.Width;
                this.Height = 72 + 36 + (int)sizeF.Height;
                if (this.Width < buttons_Width + 20) this.Width = buttons_Width + 20;
            }
        }
        private string str_MsgText = "";
        private Font font_MsgText;
        private SizeF sizeF;
        public bool bool_PaintIsNeeded;
        public Brush brush_Main;
        public Graphics graphics_ValtevikMsgBox;
        public int buttons_Width;
        private System.ComponentModel.IContainer components;

        public ValtevikMsgBox()
        {
            InitializeComponent();
            // The Graphics is created here so MsgText can measure text before the form is shown.
            // It is kept for the form's lifetime and released in Dispose.
            graphics_ValtevikMsgBox = this.CreateGraphics();
            font_MsgText = new Font("Arial", 10.0f);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                graphics_ValtevikMsgBox.Dispose();
                font_MsgText.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ValtevikMsgBox));
            this.pictureBox_Type = new System.Windows.Forms.PictureBox();
            this.imageList_Main = new System.Windows.Forms.ImageList(this.components);
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.panel_Centered = new System.Windows.Forms.Panel();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Type
            // 
            this.pictureBox_Type.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Type.Location = new System.Drawing.Point(16, 16);
            this.pictureBox_Type.Name = "pictureBox_Type";
            this.pictureBox_Type.Size = new System.Drawing.Size(48, 48);
            this.pictureBox_Type.TabIndex = 0;
            this.pictureBox_Type.TabStop = false;
            // 
            // imageList_Main
            // 
            this.imageList_Main.ImageSize = new System.Drawing.Size(48, 48);
            this.imageList_Main.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Main.ImageStream")));
            this.imageList_Main.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.BackColor = System.Drawing.Color.Transparent;
            this.panel_Buttons.Controls.Add(this.panel_Centered);
            this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Buttons.Location = new System.Drawing.Point(0, 104);
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(456, 32);
            this.panel_Buttons.TabIndex = 1;
            // 
            // panel_Centered
            // 
            this.panel_Centered.Location = new System.Drawing.Point(0, 0);
            this.panel_Centered.Name = "panel_Centered";
            this.panel_Centered.Size = new System.Drawing.Size(16, 32);
            this.panel_Centered.TabIndex = 0;
            // 
            // ValtevikMsgBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(456, 136);
            this.Controls.Add(this.panel_Buttons);
            this.Controls.Add(this.pictureBox_Type);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValtevikMsgBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ValtevikMsgBox";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ValtevikMsgBoxForm_Paint);
            this.panel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region =========  Event Handling === 
        private void ValtevikMsgBoxForm_Paint(object sender, PaintEventArgs e)
        {
            // The background is filled only when bool_PaintIsNeeded and brush_Main are both set.
            // The text is always drawn at x 88, y 16 inside the measured size.
            if (bool_PaintIsNeeded && brush_Main != null)
            {
                e.Graphics.FillRectangle(brush_Main, e.ClipRectangle);
            }
            e.Graphics.DrawString(str_MsgText, font_MsgText, Brushes.Black, new RectangleF(new PointF(72 + 16, 16), sizeF));
        }
        #endregion

  }
}
