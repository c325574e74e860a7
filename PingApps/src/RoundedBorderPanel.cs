/*
 * A Panel that gives itself rounded corners by building a closed outline path in OnPaint and
 * assigning it as the control's Region, which clips the control to that shape. Per-corner flags
 * choose which corners are rounded, and per-corner short values size each arc. When the gradient
 * flag is set, the same paint pass also fills an inset rectangle with a TopColor-to-BottomColor
 * gradient and outlines it. All settings take effect at the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PingApps
{
    public class RoundedBorderPanel : System.Windows.Forms.Panel
    {

      

        #region Colors
        /// <summary>
        /// Pen color of the outline drawn in OnPaint. It is used only when the gradient is enabled.
        /// </summary>
        private Color _NormalBorderColor = Color.FromArgb(245, 245, 245);
        private Color NormalBorderColor = Color.FromArgb(225, 225, 225);


        #endregion

        /// <summary>
        /// Both gradient ends start as the current BackColor, so enabling the gradient without
        /// setting colors gives a flat fill.
        /// </summary>
        public RoundedBorderPanel()
        {
            topColor = this.BackColor;
            bottomColor = this.BackColor;
        }

        #region Public properties

        #region Paint Method
        /// <summary>
        /// A false flag leaves that corner square: its arc is skipped and the two adjacent edges
        /// run all the way to the corner point.
        /// </summary>
        private bool topLeftRound = true;
        private bool topRightRound = true;
        private bool bottomLeftRound = true;
        private bool bottomRightRound=true;
        /// <summary>
        /// Each value is the side of the arc's bounding square, so 10 gives a curve of radius 5.
        /// The adjacent straight edges still start 10 pixels from the corner.
        /// </summary>
        private short topLeftCircleRadius=10;
        private short topRightCircleRadius=10;
        private short bottomLeftCircleRadius=10;
        private short bottomRightCircleRadius=10;
        /// <summary>
        /// When false, OnPaint only reshapes the control and draws neither the fill nor the
        /// outline.
        /// </summary>
        private bool gradientModeEnabled = false;
        private LinearGradientMode gradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        private Color topColor;

        private Color bottomColor;

        /// <summary>
        /// Like every setter in this class, it stores the value without calling Invalidate, so the
        /// change shows at the next repaint.
        /// </summary>
        public bool GradientModeEnabled
        {
            get
            {
                return gradientModeEnabled;
            }
            set
            {
                gradientModeEnabled = value;
            }
        }
        public LinearGradientMode GradientMode
        {
            get
            {
                return gradientMode;
            }
            set
            {
                gradientMode = value;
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

        public short TopLeftCircleRadius
        {
            get
            {
                return topLeftCircleRadius;
            }
            set
            {
                topLeftCircleRadius = value;
            }
        }
        public short TopRightCircleRadius
        {
            get
            {
                return topRightCircleRadius;
            }
            set
            {
                topRightCircleRadius = value;
            }
        }
        public short BottomLeftCircleRadius
        {
            get
            {
                return bottomLeftCircleRadius;
            }
            set
            {
                bottomLeftCircleRadius = value;
            }
        }
        public short BottomRightCircleRadius
        {
            get
            {
                return bottomRightCircleRadius;
            }
            set
            {
                bottomRightCircleRadius = value;
            }
        }

        public bool TopLeftRound
        {
            get
            {
                return topLeftRound;
            }
            set
            {
                topLeftRound = value;
            }
        }
        public bool TopRightRound
        {
            get
            {
                return topRightRound;
            }
            set
            {
                topRightRound = value;
            }
        }
        public bool BottomLeftRound
        {
            get
            {
                return bottomLeftRound;
            }
            set
            {
                bottomLeftRound = value;
            }
        }
        public bool BottomRightRound
        {
            get
            {
                return bottomRightRound;
            }
            set
            {
                bottomRightRound = value;
            }
        }
        #endregion

        #endregion


        #region Overridden methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int panelHeight = this.Height;
            int panelWidth = this.Width;
            // The default endpoints trace the full rectangle counterclockwise: the left edge
            // downward, the bottom edge rightward, the right edge upward and the top edge
            // leftward. The corners sit at Width and Height rather than Width-1 and Height-1.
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

            GraphicsPath gp = new GraphicsPath();
            
            // Each rounded corner pulls in the ends of its two adjacent edges by its radius. For
            // example, Width 200 with a top-right radius of 10 ends the right edge at y 10 and
            // starts the top edge at x 190.
            if(topLeftRound)
            {
                leftLineStartY = topLeftCircleRadius;
                topLineEndX = topLeftCircleRadius;
                
                }
            if(bottomLeftRound)
            {
                leftLineEndY = panelHeight- bottomLeftCircleRadius;
                bottomLineStartX = bottomLeftCircleRadius;
               }
            if (bottomRightRound)
            {
                bottomLineEndX = this.Width - bottomRightCircleRadius;
                rightLineStartY = this.Height - bottomRightCircleRadius;
            }
            if(topRightRound)
            {
                rightLineEndY = topRightCircleRadius;
                topLineStartX = this.Width - topRightCircleRadius;

            }
            if (topLeftRound)
            {
                // Angles run clockwise from the x axis, and a negative sweep goes
                // counterclockwise. With a radius of 10, this arc runs from the top point (5,0) to
                // the left point (0,5), and the path adds the straight joint down to the left
                // edge's start at (0,10).
                gp.AddArc(new Rectangle(0, 0, topLeftCircleRadius, topLeftCircleRadius), -90, -90);
            }
            gp.AddLine(new Point(leftLineStartX, leftLineStartY), new Point(leftLineEndX, leftLineEndY));
            if (bottomLeftRound)
            {
                // Runs from 180 degrees, the square's left point, to 90 degrees, its bottom point,
                // continuing the counterclockwise trace.
                gp.AddArc(new Rectangle(0, panelHeight - bottomLeftCircleRadius, bottomLeftCircleRadius, bottomLeftCircleRadius), 180, -90);
            }
            gp.AddLine(new Point(bottomLineStartX, bottomLineStartY), new Point(bottomLineEndX, bottomLineEndY));
            if (bottomRightRound)
            {
                // -270 points the same way as 90, so this arc runs from the bottom point of its
                // square to the right point.
                gp.AddArc(new Rectangle(panelWidth - bottomRightCircleRadius, panelHeight - bottomRightCircleRadius, bottomRightCircleRadius, bottomRightCircleRadius), -270, -90);
            }
            gp.AddLine(new Point(rightLineStartX, rightLineStartY), new Point(rightLineEndX, rightLineEndY));
            if(topRightRound)
            {
                // Runs from the right point (0 degrees) to the top point (-90 degrees) of the
                // top-right square.
                gp.AddArc(panelWidth - topRightCircleRadius, 0, topRightCircleRadius, topRightCircleRadius, 0, -90);
            }
            gp.AddLine(new Point(topLineStartX, topLineStartY), new Point(topLineEndX, topLineEndY));
            // Closing the figure joins the top edge's end back to the start of the first arc.
            gp.CloseFigure();
            
         
            // The Region is rebuilt on every paint, so the shape follows whatever size the control
            // has when it paints.
            this.Region = new Region(gp);
            if(gradientModeEnabled)
            {
                // The same one-pixel inset as a border rectangle: a 100x50 panel gives
                // (1,1,97,47).
                Rectangle rect = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 3);
                // The brush spans the whole control rather than the inset rectangle, so the
                // gradient's end colors fall at the control's edges.
                LinearGradientBrush gb_colorA = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), topColor, bottomColor, gradientMode);
                e.Graphics.FillRectangle(gb_colorA, rect);
                gb_colorA.Dispose();

                // The outline is a plain rectangle. Near the rounded corners it lies outside the
                // Region and is not visible there.
                using (Pen borderPen = new Pen(_NormalBorderColor, 1))
                    e.Graphics.DrawRectangle(borderPen, rect);
            }
            gp.Dispose();
                      
               
         
            
        }
        #endregion


        #region IDisposable Implementation

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal and only if it exists,
            // then lets Panel release its own resources.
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
