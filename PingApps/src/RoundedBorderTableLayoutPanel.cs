using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


namespace PingApps
{
    /// <summary>
    /// A table layout panel whose corners can each be rounded separately, with an optional gradient
    /// fill; the control's Region is clipped to match.
    /// </summary>
    class RoundedBorderTableLayoutPanel : TableLayoutPanel
    {
        public RoundedBorderTableLayoutPanel()
        {
            // Owner painting with double buffering is required, because OnPaint replaces the
            // Region and paints the whole client area.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Both gradient colours start as the back colour, so turning on the gradient without
            // setting any colours looks unchanged.
            topColor = this.BackColor;
            bottomColor = this.BackColor;
        }

        bool topLeftRound = true;
        bool topRightRound = true;
        bool bottomLeftRound = true;
        bool bottomRightRound = true;

        /// <summary>
        /// Each radius is used as the width and height of the bounding square of its arc, so the
        /// curve a corner actually gets is half this value.
        /// </summary>
        short topLeftCircleRadius = 10;
        short topRightCircleRadius = 10;
        short bottomLeftCircleRadius = 10;
        short bottomRightCircleRadius = 10;

        bool gradientModeEnabled = false;
        LinearGradientMode gradientMode= LinearGradientMode.Vertical;

        public bool GradientModeEnabled
        {
            get { return gradientModeEnabled; }
            set { gradientModeEnabled = value; }
        }
        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; }
        }

        Color topColor;
        Color bottomColor;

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

        public short TopLeftCircleRadius
        {
            get { return topLeftCircleRadius; }
            set { topLeftCircleRadius = value; }
        }
        public short TopRightCircleRadius
        {
            get { return topRightCircleRadius; }
            set { topRightCircleRadius = value; }
        }
        public short BottomLeftCircleRadius
        {
            get { return bottomLeftCircleRadius; }
            set { bottomLeftCircleRadius = value; }
        }
        public short BottomRightCircleRadius
        {
            get { return bottomRightCircleRadius; }
            set { bottomRightCircleRadius = value; }
        }

        public bool TopLeftRound
        {
            get { return topLeftRound; }
            set { topLeftRound = value; }
        }
        public bool TopRightRound
        {
            get { return topRightRound; }
            set { topRightRound = value; }
        }
        public bool BottomLeftRound
        {
            get { return bottomLeftRound; }
            set { bottomLeftRound = value; }
        }
        public bool BottomRightRound
        {
            get { return bottomRightRound; }
            set { bottomRightRound = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            System.Drawing.Pen blackPen = new System.Drawing.Pen(Color.Black);

            // p1x holds the height and p1y the width; the arc rectangles below depend on this
            // swapped naming.
            int p1x = this.Height;
            int p1y = this.Width;

            int p2x = 0;
            int p2y = 0;

            int p3x = 0;
            int p3y = this.Height;

            int p4x = 0;
            int p4y = this.Height;

            int p5x = this.Width;
            int p5y = this.Height;

            int p6x = this.Width;
            int p6y = this.Height;

            int p7x = this.Width;
            int p7y = 0;

            int p8x = this.Width;
            int p8y = 0;

            int p9x = 0;
            int p9y = 0;

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // With rounding off, a corner's points stay at the exact corner, and the joining lines
            // meet there.
            if (topLeftRound)
            { p2y = topLeftCircleRadius; p9x = topLeftCircleRadius; }
            if (bottomLeftRound)
            { p3y = p1x - bottomLeftCircleRadius; p4x = bottomLeftCircleRadius; }
            if (bottomRightRound)
            { p5x = this.Width - bottomRightCircleRadius; p6y = this.Height - bottomRightCircleRadius; }
            if (topRightRound)
            { p7y = topRightCircleRadius; p8x = this.Width - topRightCircleRadius; }


            // The outline is traced counter-clockwise, starting at the top left: left edge,
            // bottom, right edge, top. Each arc is followed by the straight edge to the next
            // corner.
            if (topLeftRound)
                path.AddArc(new Rectangle(0, 0, topLeftCircleRadius, topLeftCircleRadius), -90, -90);
            path.AddLine(new Point(p2x, p2y), new Point(p3x, p3y));
            if (bottomLeftRound)
                path.AddArc(new Rectangle(0, p1x - bottomLeftCircleRadius, bottomLeftCircleRadius, bottomLeftCircleRadius), 180, -90);
            path.AddLine(new Point(p4x, p4y), new Point(p5x, p5y));
            if (this.bottomRightRound)
                path.AddArc(new Rectangle(p1y - bottomRightCircleRadius, p1x - bottomRightCircleRadius, bottomRightCircleRadius, bottomRightCircleRadius), -270, -90);
            path.AddLine(new Point(p6x, p6y), new Point(p7x, p7y));
            if (topRightRound)
                path.AddArc(p1y - topRightCircleRadius, 0, topRightCircleRadius, topRightCircleRadius, 0, -90);
            path.AddLine(new Point(p8x, p8y), new Point(p9x, p9y));
            path.CloseFigure();
            // Every paint replaces the Region, so size and radius changes take effect on the next
            // repaint without any extra handling.
            this.Region = new System.Drawing.Region(path);

            // The gradient covers the full client rectangle and is drawn after base.OnPaint, so it
            // paints over the background; the Region clips it to the rounded outline.
            if (gradientModeEnabled == true)
            {
                //the area that we want 
                Rectangle fillRect = new Rectangle(0, 0, this.Width, this.Height);

                //this is the gradient brush 
                LinearGradientBrush lgBrush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), topColor, bottomColor, gradientMode);

                g.FillRectangle(lgBrush, fillRect);
                lgBrush.Dispose();
            }
            path.Dispose();
            blackPen.Dispose();

        }

    }
}
