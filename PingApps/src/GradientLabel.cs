using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PingApps
{
    /// <summary>
    /// A label that paints a linear gradient behind its text. Gradient painting is on by default,
    /// with both colours set to the back colour.
    /// </summary>
    public class GradientLabel : Label
    {
        public GradientLabel()
        {
            topColor = this.BackColor;
            bottomColor = this.BackColor;
            mode = LinearGradientMode.Vertical;
        }

        //<summary>
        //Determines the direction of blend in the gradient
        //</summary> 

        LinearGradientMode mode;
        //<summary>
        //Top gradient color property
        //</summary> 
        Color topColor;
        //<summary>
        //Bottom gradient color property
        //</summary> 
        Color bottomColor;

        /// <summary>
        /// Gets or Sets the Gradient Mode of the control
        /// </summary>
        public LinearGradientMode GradientMode
        {
            get { return mode; }
            set { mode = value; }
        }

        bool gradientEnabled = true;

        public bool GradientEnabled
        {
            get { return gradientEnabled; }
            set { gradientEnabled = value; }
        }

        public Color TopColor
        {
            get { return topColor; }
            set { topColor = value; }
        }

        public Color BottomColor
        {
            get { return bottomColor; }
            set { bottomColor = value; }
        }

        //<summary>
        //Overrides the base paint background, and draws a gradient
        //</summary> 
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The gradient is painted in the background stage, so the label's text is still drawn
            // on top of it.
            base.OnPaintBackground(e);
            if (gradientEnabled == true)
            {
                Graphics g = e.Graphics;

                //the area that we want 
                Rectangle fillRect = new Rectangle(0, 0, this.Width, this.Height);

                //this is the gradient brush 
                LinearGradientBrush lgBrush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), topColor, bottomColor, mode);

                //now we just paint the range that we've specified 
                g.FillRectangle(lgBrush, fillRect);
                lgBrush.Dispose();
            }
        }

    }
}
