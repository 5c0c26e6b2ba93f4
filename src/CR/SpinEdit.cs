/*
 * A small composite control: a black label sits behind a hexadecimal NumericUpDown that shows one
 * digit, and Value reads and writes that spinner directly. The spinner's range is one wider than
 * 0..F at each end, so the change handler can turn a step past either end into a wrap-around
 * before it raises OnValueChange.
 */
namespace CR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SpinEdit : UserControl
    {
        public Label labelShape;
        public NumericUpDown numUpDown;
        private Container components;

        [Category("Appearance"), Description("Заданное значение переключателя")]
        public decimal Value
        {
            get
            {
                return this.numUpDown.Value;
            }

            set
            {
                this.numUpDown.Value = value;
            }
        }

        [Category("Action"), Description("Изменение заданного значения переключателя")]
        public event ValueChangeEventHandler OnValueChange;

        public SpinEdit()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelShape = new System.Windows.Forms.Label();
            this.numUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // labelShape
            // 
            this.labelShape.BackColor = System.Drawing.Color.Black;
            this.labelShape.Location = new System.Drawing.Point(0, 0);
            this.labelShape.Name = "labelShape";
            this.labelShape.Size = new System.Drawing.Size(56, 32);
            this.labelShape.TabIndex = 0;
            // 
            // numUpDown
            // 
            this.numUpDown.AllowDrop = true;
            this.numUpDown.BackColor = System.Drawing.Color.DarkGreen;
            this.numUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numUpDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numUpDown.ForeColor = System.Drawing.Color.White;
            this.numUpDown.Hexadecimal = true;
            this.numUpDown.Location = new System.Drawing.Point(8, 3);
            this.numUpDown.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numUpDown.Name = "numUpDown";
            this.numUpDown.Size = new System.Drawing.Size(40, 26);
            this.numUpDown.TabIndex = 1;
            this.numUpDown.TabStop = false;
            this.numUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUpDown.ValueChanged += new System.EventHandler(this.numUpDown_ValueChanged);
            this.numUpDown.Enter += new System.EventHandler(this.numUpDown_Enter);
            // 
            // SpinEdit
            // 
            this.Controls.Add(this.numUpDown);
            this.Controls.Add(this.labelShape);
            this.Name = "SpinEdit";
            this.Size = new System.Drawing.Size(56, 32);
            this.Enter += new System.EventHandler(this.SpinEdit_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Minimum -1 and Maximum 16 exist only so the arrows can step one past each end: -1
        /// becomes 15 and 16 becomes 0. Setting Value here raises ValueChanged again, so on a wrap
        /// subscribers receive OnValueChange twice, first for the wrapped value.
        /// </summary>
        private void numUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.numUpDown.Value == -1)
            {
                this.numUpDown.Value = 0xF;
            }
            else if (this.numUpDown.Value == 0x10)
            {
                this.numUpDown.Value = 0;
            }
            if (OnValueChange != null)
            {
                OnValueChange.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Entering the control passes focus to the spinner, which in turn selects its digit.
        /// </summary>
        private void SpinEdit_Enter(object sender, EventArgs e)
        {
            this.numUpDown.Focus();
        }

        private void numUpDown_Enter(object sender, EventArgs e)
        {
            // Selects the single hex digit so that typing replaces it.
            this.numUpDown.Select(0, 1);
        }


        public delegate void ValueChangeEventHandler(object Sender, EventArgs EvAr);
    }
}
