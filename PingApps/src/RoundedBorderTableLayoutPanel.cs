/*
 * A TableLayoutPanel whose shape is cut to a rectangle with optionally rounded corners, with an
 * optional two-colour gradient fill. OnPaint builds one closed GraphicsPath around the control's
 * edges, putting in a corner arc wherever the matching Round flag is set. It assigns that path as
 * the control's Region, so painting and mouse input stop at that outline. Corner flags, sizes,
 * colours and gradient settings are plain fields read on each paint, so a change shows at the next
 * repaint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


namespace PingApps
{
    class RoundedBorderTableLayoutPanel : TableLayoutPanel
    {
        public RoundedBorderTableLayoutPanel()
        {
            // UserPaint routes painting through OnPaint, AllPaintingInWmPaint skips a separate
            // background erase, and OptimizedDoubleBuffer draws off-screen to avoid flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Both gradient colours start as the back colour, so an enabled gradient is flat until
            // they are set.
            topColor = this.BackColor;
            bottomColor = this.BackColor;
        }

        bool topLeftRound = true;
        bool topRightRound = true;
        bool bottomLeftRound = true;
        bool bottomRightRound = true;

        /// <summary>
        /// Each value is used both as the side of the square the corner arc is drawn in and as the
        /// length cut from the two edges beside that corner.
        /// </summary>
        short topLeftCircleRadius = 10;
        short topRightCircleRadius = 10;
        short bottomLeftCircleRadius = 10;
        short bottomRightCircleRadius = 10;

        /// <summary>
        /// Off by default, so only the base painting shows inside the shape.
        /// </summary>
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

            int panelHeight = this.Height;
            int panelWidth = this.Width;

            int leftLineStartX = 0;
            int leftLineStartY = 0;

            int leftLineEndX = 0;
            int leftLineEndY = this.Height;

            int bottomLineStartX = 0;
            int bottomLineStartY = this.Height;

            int bottomLineEndX = this.Width;
            int bottomLineEndY = this.Height;

            int rightLineStartX = this.Width;
            int rightLineStartY = this.Height;

            int rightLineEndX = this.Width;
            int rightLineEndY = 0;

            int topLineStartX = this.Width;
            int topLineStartY = 0;

            int topLineEndX = 0;
            int topLineEndY = 0;

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // Shortens the straight edges: with a width of 200 and top corners of 10, the top edge
            // runs from x 190 to x 10.
            if (topLeftRound)
            { leftLineStartY = topLeftCircleRadius; topLineEndX = topLeftCircleRadius; }
            if (bottomLeftRound)
            { leftLineEndY = panelHeight - bottomLeftCircleRadius; bottomLineStartX = bottomLeftCircleRadius; }
            if (bottomRightRound)
            { bottomLineEndX = this.Width - bottomRightCircleRadius; rightLineStartY = this.Height - bottomRightCircleRadius; }
            if (topRightRound)
            { rightLineEndY = topRightCircleRadius; topLineStartX = this.Width - topRightCircleRadius; }


            // GDI+ angles run clockwise from the positive x axis, so a negative sweep turns the
            // other way. This arc goes from the top of its square (-90) to its left side (-180).
            if (topLeftRound)
                path.AddArc(new Rectangle(0, 0, topLeftCircleRadius, topLeftCircleRadius), -90, -90);
            // The path runs anticlockwise: left edge down, bottom edge right, right edge up, top
            // edge left. Each new segment is joined to the end of the previous one.
            path.AddLine(new Point(leftLineStartX, leftLineStartY), new Point(leftLineEndX, leftLineEndY));
            if (bottomLeftRound)
                path.AddArc(new Rectangle(0, panelHeight - bottomLeftCircleRadius, bottomLeftCircleRadius, bottomLeftCircleRadius), 180, -90);
            path.AddLine(new Point(bottomLineStartX, bottomLineStartY), new Point(bottomLineEndX, bottomLineEndY));
            if (this.bottomRightRound)
                path.AddArc(new Rectangle(panelWidth - bottomRightCircleRadius, panelHeight - bottomRightCircleRadius, bottomRightCircleRadius, bottomRightCircleRadius), -270, -90);
            path.AddLine(new Point(rightLineStartX, rightLineStartY), new Point(rightLineEndX, rightLineEndY));
            if (topRightRound)
                path.AddArc(panelWidth - topRightCircleRadius, 0, topRightCircleRadius, topRightCircleRadius, 0, -90);
            path.AddLine(new Point(topLineStartX, topLineStartY), new Point(topLineEndX, topLineEndY));
            // Closing the figure joins the top edge's end back to the start of the first segment.
            path.CloseFigure();
            // Parts of the control outside the path are neither painted nor given mouse input.
            this.Region = new System.Drawing.Region(path);

            // The gradient is drawn after base.OnPaint over the whole client rectangle, and the
            // Region keeps it inside the outline.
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

        }

    }
}
