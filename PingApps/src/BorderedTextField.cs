/*
 * A TextBox whose OnPaint override fills an inset rectangle with a vertical gradient and then
 * outlines it with a one-pixel border. The three colors are fields behind properties whose setters
 * call Invalidate, so a change is repainted without any further call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PingApps
{
    public class BorderedTextField : System.Windows.Forms.TextBox
    {

       
        #region Colors
        /// <summary>
        /// Border color. NormalColorA and NormalColorB are the top and bottom ends of the gradient.
        /// </summary>
        private Color _NormalBorderColor = Color.FromArgb(109, 197, 245);
        private Color _NormalColorA = Color.FromArgb(201, 244, 253);
        private Color _NormalColorB = Color.White;

        #endregion

        #region Public properties
        /// <summary>
        /// Description and Category only affect how the property is shown in the designer's
        /// property grid.
        /// </summary>
        [Description("The normal border color"), Category("ColorButton")]
        public Color NormalBorderColor
        {
            get { return _NormalBorderColor; }
            set
            {
                _NormalBorderColor = value;
                Invalidate();
            }
        }

        [Description("Normal color A"), Category("ColorButton")]
        public Color NormalColorA
        {
            get { return _NormalColorA; }
            set
            {
                _NormalColorA = value;
                Invalidate();
            }
        }

        [Description("Normal color B"), Category("ColorButton")]
        public Color NormalColorB
        {
            get { return _NormalColorB; }
            set
            {
                _NormalColorB = value;
                Invalidate();
            }
        }
        #endregion

        #region Overridden methods

        protected override void OnPaint(PaintEventArgs e)
        {
            // The rectangle is inset one pixel and narrowed by 3. A 100x20 client area gives
            // (1,1,97,17), so the outline covers pixels 1 to 98 across and 1 to 18 down, leaving a
            // one-pixel margin on each side. The client area must be wider and taller than 3
            // pixels, or the brush cannot be built.
            Rectangle rect = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 3);
            // The fill is drawn before the border, so the border sits on top of the gradient's
            // edge.
            using (LinearGradientBrush gb_colorA = new LinearGradientBrush(rect, _NormalColorA, _NormalColorB, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(gb_colorA, rect);
            using (Pen borderPen = new Pen(_NormalBorderColor, 1))
                e.Graphics.DrawRectangle(borderPen, rect);
        }
        #endregion
        #region IDisposable Implementation

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only on explicit disposal and only if it exists, then
            // lets TextBox release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        private System.ComponentModel.IContainer components = null;
    }


}
