/*
 * A date picker that paints itself: OnPaint fills the client area with BackColor, or with
 * BackDisabledColor when disabled, writes Text in black at the top left, and draws a combo-box
 * drop-down button at the right edge.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
namespace cry_manage
{
    class BCDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        private Color _backDisabledColor;
        public BCDateTimePicker()
        {
            // UserPaint makes the control call OnPaint instead of drawing natively, so the colors
            // below take effect.
            this.SetStyle(ControlStyles.UserPaint, true);
            _backDisabledColor = Color.FromKnownColor(KnownColor.Control);
        }
        [System.ComponentModel.Browsable(true)]
        public override Color BackColor
        {
            get => base.BackColor;
            set => base.BackColor = value;
        }
        [System.ComponentModel.Description("The background color of the component when disabled")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public Color BackDisabledColor
        {
            get => _backDisabledColor;
            set => _backDisabledColor = value;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A fixed 17 by 16 button area at the right edge; for a client width of 120 it starts
            // at x = 103.
            Rectangle rect = new Rectangle(this.ClientRectangle.Width - 17, 0, 17, 16);
            Brush brush;
            ComboBoxState state;
            if (this.Enabled)
            {
                brush = new SolidBrush(BackColor);
                state = ComboBoxState.Normal;
            }
            else
            {
                brush = new SolidBrush(_backDisabledColor);
                state = ComboBoxState.Disabled;
            }
            g.FillRectangle(brush, 0, 0, ClientRectangle.Width, ClientRectangle.Height);
            g.DrawString(Text, Font, Brushes.Black, 0, 2);
            ComboBoxRenderer.DrawDropDownButton(g, rect, state);
            // The brush is made on each paint, so it is freed here; Brushes.Black is shared and
            // left alone.
            brush.Dispose();
        }
    }
}
