/*
 * A TableLayoutPanel that paints a linear gradient over its standard background, running from
 * TopColor to BottomColor in the direction set by GradientMode. All three values are plain fields
 * behind properties, and they are read only in OnPaintBackground.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using System.Drawing.Text;
namespace PingApps
{
    public class CustomTableLayoutPanel : System.Windows.Forms.TableLayoutPanel
    {
        

        /// <summary>
        /// Default gradient ends. With the vertical mode below, the top color is at the top edge
        /// and the bottom color is at the bottom edge.
        /// </summary>
        private Color topColor = System.Drawing.Color.FromArgb(196, 229, 248);
        private Color bottomColor = System.Drawing.Color.FromArgb(156, 190, 215);
        private LinearGradientMode mode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
     

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }



        public CustomTableLayoutPanel()
        {
          
        }

       

        /// <summary>
        /// These setters store the value without calling Invalidate, so a change shows only when
        /// the panel is next repainted.
        /// </summary>
        public LinearGradientMode GradientMode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }
        public Color TopColor
        {
            get
            {
                return topColor;
            }
            set
            {
                topColor = value;
            }
        }
        public Color BottomColor
        {
            get
            {
                return bottomColor;
            }
            set
            {
                bottomColor = value;
            }
        }


        protected override void OnPaintBackground(PaintEventArgs e)
        {

            //绘制背景
            base.OnPaintBackground(e);
            // The base background has already been painted at this point, and the gradient then
            // covers the whole control, so BackColor ends up painted over.
            Graphics g = e.Graphics;
            // The brush and the fill share the full control size, so the end colors fall exactly
            // on the edges. A zero Width or Height leaves no rectangle to build the brush from.
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), topColor, bottomColor, mode))//创建背景色
                g.FillRectangle(brush, rect);
        }


      
    }
}
