/*
 * Draws a round indicator lamp: a black disc with an inner disc filled by the brush for the
 * current state. The graphics object is created once in the constructor and reused. Drawing goes
 * through it both from the Paint handler and directly from the Active setter, which redraws at
 * once instead of waiting for a paint message. Dispose releases that graphics object and the three
 * brushes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CR
{
    public class Indikator : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        private Graphics graphics_This;
        private SolidBrush brushBlack;
        private SolidBrush brushInactive;
        private SolidBrush brushActive;
        
        private bool boolActive;
        public bool Active
        {
            get
            {
                return boolActive;
            }
            set
            {
                boolActive = value;
                // Redraws immediately through the stored graphics rather than invalidating the
                // control.
                Repaint();
            }
        }

        public Indikator()
        {
            InitializeComponent();

            // Held for the control's whole lifetime and released only in Dispose.
            graphics_This = this.CreateGraphics();
            brushBlack = new SolidBrush(Color.Black);
            brushInactive = new SolidBrush(Color.Black);
            brushActive = new SolidBrush(Color.Red);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                graphics_This.Dispose();
                brushBlack.Dispose();
                brushInactive.Dispose();
                brushActive.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.Name = "Indikator";
            this.Size = new System.Drawing.Size(32, 32);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Indikator_Paint);
        }

        private void Indikator_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Repaint();
        }

        private void Repaint()
        {
            float border=2.0f;
            float double_border=2.0f*border;
            // The inner disc is inset by border on every side, so a 32 by 32 control gives a
            // rectangle at (2,2) of 28 by 28, leaving a 2-pixel black ring.
            RectangleF rec=new RectangleF(new PointF(border,border),new SizeF((this.Width-double_border),(this.Height-double_border)));
            graphics_This.IntersectClip(graphics_This.ClipBounds);
            graphics_This.FillEllipse(brushBlack,0,0,this.Width,this.Height);
            // The active state shows red inside the ring and the inactive state shows solid black.
            if(Active)
                graphics_This.FillEllipse(brushActive,rec);
            else
                graphics_This.FillEllipse(brushInactive,rec);
        }
    }
}
