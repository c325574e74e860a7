/*
 * Drives the main window's tab views, its owner-drawn trees and panels, dragging the window by its
 * heading, the graph reveal animation, the poll settings popup and the outside links. The tab
 * handlers set tabSelectionIndex, swap the highlighted tab icons and raise the chosen panel with
 * SetChildIndex(…, 0). treeView1_AfterSelect later reads tabSelectionIndex and the shared index
 * field to run that tab's job for the picked host. While timer2 is enabled, Web_Response_Click,
 * treeView1_AfterSelect and treeView1_MouseDown leave the current view as it is. The view-graph
 * handlers create graphTimer, and its ticks in onAnimationEvent grow GraphPanel to full size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using ChartDirector;
using PdfSharp;

namespace PingApps
{
	public partial class MainForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// The common start of the Ping, Trace and DNS tabs: the settings panel closes, web
		/// response polling stops and the tab's image shows it selected.
		/// </summary>
		private void selectTab(int tab)
		{
			settingsPanelVisibilty();
			// treeView1_AfterSelect reads tabSelectionIndex to choose the work for a newly picked
			// host: 1 runs a trace, 2 runs a DNS lookup and 3 fills the web response box. 0 is the
			// ping tab.
			tabSelectionIndex = tab;
			killWebResponseThread();
			// Each condition shows the select-state icon only for the tab whose number was passed.
			// The web response icon is always reset here because tab 3 sets its own icons in
			// Web_Response_Click.
			pingHeadingLabel.Image = tab == 0 ? global::PingApps.Properties.Resources.ping_tool_select_20x20 : global::PingApps.Properties.Resources.ping_tool_20x20;
			traceDetailsLabel.Image = tab == 1 ? global::PingApps.Properties.Resources.response_time_select_20x20 : global::PingApps.Properties.Resources.response_time_20x20;
			dnsLabelImage.Image = tab == 2 ? global::PingApps.Properties.Resources.dns_select_20x20 : global::PingApps.Properties.Resources.dns_20x20;
			webResponseLabelImage.Image = global::PingApps.Properties.Resources.trace_route_20x20;
		}

		private void Ping_Tool_Click(Object sender, EventArgs e)
		{
			selectTab(0);
			pingPanel.Visible = true;
			// Index 0 in the form's Controls collection is the front of the z-order, so this puts
			// pingPanel in front of the form's other child controls.
			this.Controls.SetChildIndex(pingPanel, 0);
		}

		private void Trace_Route_Click(Object sender, EventArgs e)
		{
			selectTab(1);
			trace_cmb.Text = "";
			commonTableLayoutPanel.Visible = true;
			// The trace, DNS and web response views are siblings inside WebResponsePanel. Moving
			// one to index 0 brings it in front of the others, and commonTableLayoutPanel is then
			// raised over the ping panel.
			WebResponsePanel.Controls.SetChildIndex(TraceTableLayoutPanel, 0);
			this.Controls.SetChildIndex(commonTableLayoutPanel, 0);
		}

		private void Dns_Lookup_Click(Object sender, EventArgs e)
		{
			selectTab(2);
			DnsHostTextBox.Text = "";
			WebResponseHostLabel.Text = "";
			TabSelectionLabel.Text = "";
			// The DNS and web response tabs share this label and button. This tab sets the
			// host-name caption and "Get", and Web_Response_Click sets "WebSite :" and "Start".
			DnsLabel.Text = "Host Name :";
			DnsRecordButton.Text = "Get";
			commonTableLayoutPanel.Visible = true;
			WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
			// DnsPanel holds both the DNS details view and WebsiteMainTableLayoutPanel, so the DNS
			// tab raises dnsDetailsPanel and the web response tab raises the other one.
			DnsPanel.Controls.SetChildIndex(dnsDetailsPanel, 0);
			dnsDetailsPanel.Visible = true;
			this.Controls.SetChildIndex(commonTableLayoutPanel, 0);
		}

		private void Web_Response_Click(Object sender, EventArgs e)
			{

				settingsPanelVisibilty();

			tabSelectionIndex = 3;

				
			// A web response run is in progress while timer2 is enabled. In that case the click
			// only records tab 3 and leaves the panels, labels and host box untouched, so the
			// running view stays on screen.
			if(timer2 != null && timer2.Enabled)
				{

					
				}
			else
				{
				pingHeadingLabel.Image = global::PingApps.Properties.Resources.ping_tool_20x20;
				traceDetailsLabel.Image = global::PingApps.Properties.Resources.response_time_20x20;
				dnsLabelImage.Image = global::PingApps.Properties.Resources.dns_20x20;
				webResponseLabelImage.Image = global::PingApps.Properties.Resources.trace_route_select_20x20;
				trace_cmb.Text = "";
				DnsHostTextBox.Text = "";
				WebResponseHostLabel.Text = "";
				TabSelectionLabel.Text = "Please click Start to monitor WebResponse";

				DnsLabel.Text = "WebSite :";
				commonTableLayoutPanel.Visible = true;
				DnsRecordButton.Text = "Start";
				WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
				DnsPanel.Controls.SetChildIndex(WebsiteMainTableLayoutPanel, 0);
					this.Controls.SetChildIndex(commonTableLayoutPanel, 0);
				// A graph from an earlier run is hidden, and its date and response_values are set
				// to null, so a new Start begins with an empty series.
				if(WebsiteMetrics != null || (timer2 != null && timer2.Enabled))
					{
						hideResponseGraph();

						date = null;
						response_values = null;

						ResponseGraphWinChartViewer.Visible = false;
					}
					

				// index holds the position of the host last chosen in treeView1, as set in
				// treeView1_AfterSelect. -1 is treated as "no host chosen yet".
				if(index != -1)
					{
						// treeView1.Nodes[0] is the header row and its children are the hosts. A
						// child count of zero means the list is empty, so nothing goes into the
						// host box.
						if(treeView1.Nodes[0].Nodes.Count != 0)
							{
								DnsHostTextBox.Text = treeView1.SelectedNode.Text;
								WebResponseHostLabel.Text = "";
							}
						else 
							{
								
								ResponseGraphWinChartViewer.Visible = false;
								WebResponseHostLabel.Text = "";

							}
					}
				else
					{
						if(treeView1.Nodes[0].Nodes.Count != 0)
							{
								// With no earlier choice, the first host is selected. That
								// selection raises treeView1_AfterSelect, which sees
								// tabSelectionIndex already at 3 and index at -1, and so also
								// fills the host box and resets the label text.
								treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
								DnsHostTextBox.Text = treeView1.SelectedNode.Text;

							}
						else
							{
								ResponseGraphWinChartViewer.Visible = false;
								WebResponseHostLabel.Text = "";

							}
					}

			}
		}


		/// <summary>
		/// Each tick grows GraphPanel upward by 50 pixels: the height rises by 50 while the top
		/// edge moves up by 50, so the bottom edge stays put. The timer that drives it is created
		/// in the view-graph handlers with AutoReset off and a 1 ms interval, and raises Elapsed on
		/// the window's thread.
		/// </summary>
		private void onAnimationEvent(object source, System.Timers.ElapsedEventArgs e)
			{
			
				// count is 0 on the first tick and 1 on the second, so this reordering runs once,
				// on the second tick. It brings GraphPanel over panel2 and the ping view while the
				// panel grows.
				if(count == 1)
					{
						panel2.BringToFront();
						this.Controls.SetChildIndex(pingPanel, 1);
						GraphPanel.BringToFront();
					}
				start_time = DateTime.Now;
				count++;



				GraphPanel.Location = new Point(1, location_height);
				GraphPanel.MinimumSize = new Size(GraphPanel.Width, size_height);
				GraphPanel.Size = new Size(GraphPanel.Width, size_height);
				// Only the first tick comes after the 1 ms start delay. From here on, AutoReset is
				// on, so ticks repeat every 70 ms until the end test below stops them.
				graphTimer.Interval = 70;
				// The new values are used on the next tick. From the 376 start in
				// viewGraphLabel_LinkClicked_1, the ticks draw heights 0, 50, 100, 150 and 200 at
				// tops 376, 326, 276, 226 and 176.
				size_height += 50;
				location_height -= 50;
				graphTimer.AutoReset = true;
				// From the start in viewGraphLabel_LinkClicked_1, all three tests become true
				// together on the fifth tick: count 5, top 126 and height 250.
				// viewGraphLabel_Click starts the top at GraphPanel.Height, and the count test
				// still ends the animation on the fifth tick.
				if (count == 5 || location_height == 126 || size_height == 250)
				{
					panel2.BringToFront();
					// The last step does not keep the last grown size. It snaps the panel to its
					// full 714 by 376 size at y 80, then stops and closes the timer and hides
					// pingPanel, so only the graph view remains.
					GraphPanel.Location = new Point(1, 80);
					GraphPanel.MinimumSize = new Size(714, 376);
					GraphPanel.Size = new Size(714, 376);
					graphTimer.AutoReset = false;
					graphTimer.Enabled = false;
					graphTimer.Stop();
					graphTimer.Close();
					this.Controls.SetChildIndex(GraphPanel, 0);
					pingPanel.Visible = false;
					viewGraphTextLabel.Enabled = true;
					return;

				}
			
			}

		private void viewGraphLabel_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The label stays disabled while the animation runs and is re-enabled in the final
			// step of onAnimationEvent, or at once when there is no graph to show. This keeps a
			// second click from starting another timer.
			viewGraphTextLabel.Enabled = false;
			// graphPlotted decides whether there is anything to show. Without it, a message asks
			// the user to start pinging first and the label is enabled again at once.
			if(graphPlotted)
				{
					count = 0;
				graphTimer = new System.Timers.Timer();
				// Without SynchronizingObject, Elapsed would be raised on a thread-pool thread.
				// onAnimationEvent moves and resizes controls directly, so it must run on the
				// form's thread.
				graphTimer.SynchronizingObject = this;
				// These start values match the end test in onAnimationEvent: five 50-pixel steps
				// take the top from 376 to 126 and the height from 0 to 250.
				location_height = 376;
				original_height = 376;
				size_height = 0;
				graphTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.onAnimationEvent);
				// With AutoReset off, only one tick is scheduled here. onAnimationEvent turns
				// AutoReset on and sets the 70 ms period for the ticks that follow.
				graphTimer.AutoReset = false;

				graphTimer.Interval = 1;
				graphTimer.Start();
			}
			else
				{
					custommessagebox.ShowBox("Ping started for all host then click view Graph ");
					viewGraphTextLabel.Enabled = true;

				}
		}

		/// <summary>
		/// While isMouseDown is set, moves the window by the cursor's offset from curPos. Both
		/// branches add the signed difference, e.g. curPos.X 10 and e.X 25 move Left right by 15,
		/// and e.X 4 moves it left by 6.
		/// </summary>
		private void TopHeadingPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if(isMouseDown == true)
			{
				if(e.X  > curPos.X)
				{
					this.Left = this.Left + (e.X - curPos.X);
				}
				else
				{
					this.Left = this.Left - (curPos.X - e.X);
				}

				if(e.Y  > curPos.Y)
				{
					this.Top = this.Top + (e.Y - curPos.Y);
				}
				else
				{
					this.Top = this.Top - (curPos.Y - e.Y);
				}
			}
		}

		private void TopHeadingPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				{
					// Releasing the mouse capture and sending a non-client left-button press on
					// the caption makes Windows run its own window drag, as if the title bar had
					// been pressed.
					ReleaseCapture();
					SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
				}
		}

		private void TopHeadingPanel_Resize(object sender, EventArgs e)
		{
			// Repaints the whole form so the border drawn in MainForm_Paint follows the new size.
			this.Invalidate();
		}
		
		/// <summary>
		/// Owner-draws every row of treeView1. Each visible row gets a background band across the
		/// form width. A row whose tag contains "root" becomes a grey gradient header with a
		/// separator at y 26. Host rows get a highlight when selected and their name, possibly
		/// shortened.
		/// </summary>
		private void treeView1_DrawNode(object sender,
										DrawTreeNodeEventArgs e)
			{
				e.DrawDefault = false;
				System.Windows.Forms.TreeNode node = e.Node;
				Graphics gp = e.Graphics;
				Color c1 = Color.FromArgb(0, 0, 0);
				// A node whose bounds are empty, such as one under a collapsed parent, is skipped
				// before anything is painted.
				if (e.Node.Bounds.IsEmpty) return;
				Rectangle r1 = new Rectangle
					(0, e.Node.Bounds.Y,
							this.Width - 1, e.Node.Bounds.Height-1);
				e.Graphics.FillRectangle(nodeBackgroundBrush, r1);

				// Any tag that contains "root" after trimming gets the header look. Every node
				// needs a non-null Tag here, because ToString is called on it.
				if (node.Tag.ToString().Trim().IndexOf("root") != -1)
				{
					Rectangle rootBounds = e.Bounds;
					LinearGradientBrush branchBrush =
						new LinearGradientBrush(rootBounds,
						Color.FromArgb(251, 251, 251),
						Color.FromArgb(226, 226, 226),
						LinearGradientMode.Vertical);
                    // The gradient is filled 26 pixels tall and 5 pixels wider than the tree, so
                    // it covers the whole header strip rather than just the node's text bounds.
                    e.Graphics.FillRectangle(branchBrush, rootBounds.X,
						rootBounds.Y, treeView1.Width + 5, 26);
					branchBrush.Dispose();
					using (Pen linePen = new Pen(Color.FromArgb(230, 230, 230),1))
						gp.DrawLine(linePen, new Point(0,26), new Point(treeviewPanel.Width+ 2,26));
					gp.DrawString(e.Node.Text, e.Node.TreeView.Font,
						Brushes.Black,
						rootBounds.X, rootBounds.Y + 6);
				}
				else
				{
					Rectangle branchBounds = e.Bounds;

					System.Diagnostics.Debug.WriteLine("Node Bounds :: " + e.Bounds);
					Font font = new Font("Microsoft Sans Serif", 8.25f);
					
					if (e.Node.IsSelected)
					{
						// The selection highlight is filled before the text so the name is drawn
						// on top of it.
						gp.FillRectangle(selectedNodeBrush, branchBounds);
					}

					// Names over 26 characters are drawn as their first 15 plus "..." (18
					// characters), and the full name goes into the tooltip. Node.Text keeps the
					// full name for the trace and the lookup that read it.
					string hostText = e.Node.Text;
					if (hostText.Length > 26)
					{
						e.Node.ToolTipText = hostText;
						hostText = hostText.Substring(0, 15) + "...";
					}
					using (SolidBrush textBrush = new SolidBrush(c1))
						gp.DrawString(hostText, font, 
						    textBrush,
							branchBounds.X + 20, branchBounds.Y + 6);
					font.Dispose();
				}


			}

		#region setSelectedNode
		/// <summary>
		/// Runs the current tab's job for a newly selected host. Selections made while timer2 is
		/// enabled do nothing here.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{

			if(timer2 != null && timer2.Enabled)
				{
					
					
				}
			else
				{


			
					// Selecting the header row jumps back to the host last chosen. That
					// reassignment raises this handler again, and the second call returns at the
					// index check below because the index already matches.
					if (treeView1.SelectedNode.Tag.Equals("root"))
					{
			
						if (index != -1 && treeView1.Nodes[0].Nodes.Count != 0)
						{
							treeView1.SelectedNode = treeView1.Nodes[0].Nodes[index];
						}
					}
					else
					{
						// Picking the host that is already shown returns early, so its trace or
						// lookup is not run a second time.
						if (treeView1.SelectedNode.Tag.Equals("root") || index == treeView1.SelectedNode.Index)
						{
							return;
						}
						// killAllThreads is called before index moves to the new host and before
						// the new host's trace or lookup starts below.
						killAllThreads();
						treeView1.SelectedNode.BackColor = System.Drawing.Color.Empty;
						// index is the host's position among the header's children.
						// Web_Response_Click and the header redirect above both read it.
						index = treeView1.SelectedNode.Index;
			
						// Tab 1 shows the loading panel and starts a trace for the host name. Tab
						// 2 starts a DNS lookup. Tab 3 only puts the name in the web response box
						// and waits for Start.
						if (tabSelectionIndex == 1)
						{
							trace_cmb.Text = "";
							this.Controls.SetChildIndex(commonTableLayoutPanel, 0);
							// The loading panel is brought to the front of WebResponsePanel and
							// given its caption before the trace begins.
							WebResponsePanel.Controls.SetChildIndex(LoadingIconPanel, 0);
							loadingLabel.Text = "Fetching Trace details";
							clearTraceTable();
							getTraceDetails(treeView1.SelectedNode.Text);
						}
						else if (tabSelectionIndex == 2)
						{
							DnsHostTextBox.Text = "";
							WebResponsePanel.Controls.SetChildIndex(LoadingIconPanel, 0);
							invokeDnsLookupDetails(treeView1.SelectedNode.Text);
			
						}
						else if(tabSelectionIndex == 3)
							{
								DnsHostTextBox.Text = treeView1.SelectedNode.Text;
								ResponseGraphWinChartViewer.Visible = false;
								WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
								
								WebResponseHostLabel.Text = "";
								TabSelectionLabel.Text = "Please click Start to monitor WebResponse";
							}
					}
			}
		}
		#endregion

        
		public void hideResponseGraph()
		{
			ResponseGraphWinChartViewer.Visible = false;
		}

        private void DnsPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
            // Both light grey lines take DnsPanel.Location as their origin: a horizontal one 37
            // pixels below it and a vertical one running down the left side.
            gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), new Point(DnsPanel.Location.X, DnsPanel.Location.Y+37), new Point(DnsPanel.Width-1, DnsPanel.Location.Y + 37));
			gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), new Point(DnsPanel.Location.X, DnsPanel.Location.Y+37), new Point(DnsPanel.Location.X, DnsPanel.Height - 1));
        }

        private void NSRecordPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
        }

		private void Soapanel_Paint(object sender, PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics gp = e.Graphics;
		}

		private void mxrecordpanel_Paint(object sender, PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics gp = e.Graphics;
		}

		private void TxtRecordPanel_Paint(object sender, PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics gp = e.Graphics;
		}

        /// <summary>
        /// Draws a 2-pixel grey frame around the form, which is the window's visible border.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
			gp.DrawRectangle(new Pen(Color.FromArgb(127, 127, 127), 2), 0, 0, this.Width, this.Height - 1);
        }


        private void dnslookupheadingmainpanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
			gp.DrawRectangle(new Pen(Color.FromArgb(200, 200, 200), 1), dnslookupheadingpanel.ClientRectangle.X, dnslookupheadingpanel.ClientRectangle.Y, dnslookupheadingpanel.Width, dnslookupheadingpanel.Height - 1);
        }

        private void TraceHeadingTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
            gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), new Point(0, TraceHeadingTableLayoutPanel.Height - 1), new Point(TraceHeadingTableLayoutPanel.Width + 2, TraceHeadingTableLayoutPanel.Height - 1));
        }

		private void roundedBorderPanel2_Paint(object sender, PaintEventArgs e)
		{

		}

		private void treeviewPanel_Paint(object sender, PaintEventArgs e)
		{
			Graphics gp = e.Graphics;
			// The separator sits at y 37, under the tree's heading area.
			gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), new Point(0,37), new Point(treeviewPanel.Width+ 2,37));
		}

        private void TraceTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
			gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), new Point(TraceTableLayoutPanel.Location.X, TraceTableLayoutPanel.Location.Y + 37), new Point(TraceTableLayoutPanel.Location.X, TraceTableLayoutPanel.Height));
        }

        private void AddTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
			gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), new Point(AddTableLayoutPanel.Location.X, AddTableLayoutPanel.Height - 1), new Point(AddTableLayoutPanel.Width, AddTableLayoutPanel.Height - 1));
        }

        private void EventTableLayoutPanel_Paint_1(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;
			gp.DrawLine(new Pen(Color.FromArgb(200, 200, 200), 1), new Point(EventTableLayoutPanel.Location.X, EventTableLayoutPanel.Location.Y - 1), new Point(EventTableLayoutPanel.Width - 1, EventTableLayoutPanel.Location.Y - 1));

        }
       
		private void WebResponseHeadingPanel_Paint(object sender, PaintEventArgs e)
		{
			Graphics gp = e.Graphics;

			
			// Uses the same light-to-darker vertical grey gradient as the tree header rows, with a
			// separator along the panel's bottom edge.
			LinearGradientBrush brush =
				new LinearGradientBrush(WebResponseHeadingPanel.ClientRectangle,
				Color.FromArgb(251, 251, 251),
				Color.FromArgb(226, 226, 226),
				LinearGradientMode.Vertical);

			e.Graphics.FillRectangle(brush, WebResponseHeadingPanel.Location.X-1,WebResponseHeadingPanel.Location.Y ,WebResponseHeadingPanel.Width +1, WebResponseHeadingPanel.Height -1);
			gp.DrawLine(new Pen(Color.FromArgb(230, 230, 230), 1), WebResponseHeadingPanel.ClientRectangle.X, WebResponseHeadingPanel.Height- 1, WebResponseHeadingPanel.Width, WebResponseHeadingPanel.Height - 1);
			
		}

		#region Ping HostName
		/// <summary>
		/// Owner-draws PingTreeView. Host rows get a faint separator above them and a name
		/// shortened the same way as in treeView1_DrawNode, drawn 12 pixels in. The header row is a
		/// 25-pixel gradient with the fixed caption "HostName" and a refresh icon.
		/// </summary>
		private void PingTreeView_DrawNode(object sender,
									DrawTreeNodeEventArgs e)
		{
			e.DrawDefault = false;

			System.Windows.Forms.TreeNode node = e.Node;
			Graphics gp = e.Graphics;
			Color c1 = Color.FromArgb(0, 0, 0);
			Rectangle r1 = new Rectangle
				(0, e.Node.Bounds.Y,
						this.Width - 1, e.Node.Bounds.Height - 1);
			
			e.Graphics.FillRectangle(nodeBackgroundBrush, r1);

			// The test here is the reverse of treeView1_DrawNode: a tag without "root" marks a
			// host row, and the tag is not trimmed first.
			if (node.Tag.ToString().IndexOf("root") == -1)
			{
				Rectangle branchBounds = e.Bounds;
				string hostText = e.Node.Text;
				if (hostText.Length > 26)
				{
					e.Node.ToolTipText = hostText;
					hostText = hostText.Substring(0, 15) + "...";
				}

				Font hostFont = new Font("Microsoft Sans Serif",8.25f);
				using (Pen linePen = new Pen(Color.FromArgb(239, 239, 239), 1))
					gp.DrawLine(linePen, new Point(branchBounds.X, branchBounds.Y), new Point(PingTreeView.Width + 2, branchBounds.Y));
				gp.DrawString(hostText, hostFont
						,
					Brushes.Black,
					branchBounds.X + 12, branchBounds.Y + 5);
				hostFont.Dispose();
			}
			else
			{
				Rectangle rootBounds = e.Bounds;
				Rectangle newBounds = new Rectangle(new Point(rootBounds.X, rootBounds.Y), new Size(treeView1.Width, 25));
				Font font = new Font("Microsoft Sans Serif", 9.00f);
				LinearGradientBrush branchBrush =
					new LinearGradientBrush(newBounds,
					Color.FromArgb(251, 251, 251),
					Color.FromArgb(226, 226, 226),
					LinearGradientMode.Vertical);
                e.Graphics.FillRectangle((branchBrush), rootBounds.X,
                    rootBounds.Y, PingTreeView.Width+5, 25);
				branchBrush.Dispose();
                
				gp.DrawString("HostName", font, 
						Brushes.Black,
					rootBounds.X+2, rootBounds.Y + 4);
				font.Dispose();
                
				// The icon's x offset of 130 must stay in step with the hit range checked in
				// PingTreeView_MouseClick.
				gp.DrawImage(global::PingApps.Properties.Resources.refresh_icon_20x20, new Point(rootBounds.X + 130, rootBounds.Y + 4));
			}
		}
		#endregion Ping HostName

		private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
		{

		}

        private void pingHeadingTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics gp = e.Graphics;


			LinearGradientBrush brush =
				new LinearGradientBrush(pingHeadingTableLayoutPanel.ClientRectangle,
				Color.FromArgb(251, 251, 251),
				Color.FromArgb(226, 226, 226),
				LinearGradientMode.Vertical);
				
            // The gradient fill stops one pixel short of the bottom, so the last pixel row keeps
            // the panel's own background.
            e.Graphics.FillRectangle((brush), 0, pingHeadingTableLayoutPanel.Location.Y, pingHeadingTableLayoutPanel.Width, pingHeadingTableLayoutPanel.Height - 1);
            
        }

		private void DnsRecordButton_MouseHover(object sender, EventArgs e)
		{
			// Hovering flips the button's gradient to a darker top. Leaving or releasing the mouse
			// restores the lighter top.
			DnsRecordButton.TopColor = Color.FromArgb(210, 210, 201);
			DnsRecordButton.BottomColor = Color.FromArgb(249, 249, 249);
		}

		private void DnsRecordButton_MouseLeave(object sender, EventArgs e)
		{
			DnsRecordButton.TopColor = Color.FromArgb(249, 249, 249);
			DnsRecordButton.BottomColor = Color.FromArgb(210, 210, 201);
		}

		private void DnsRecordButton_MouseUp(object sender, MouseEventArgs e)
		{
			DnsRecordButton.TopColor = Color.FromArgb(249, 249, 249);
			DnsRecordButton.BottomColor = Color.FromArgb(210, 210, 201);
		}

		private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A left click selects the node under the pointer only when its x is strictly
				// between sampleSize and 50, so the left part of a row also selects it.
				if (e.Location.X < 50 && e.Location.X > sampleSize)
				{
					treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
				}
			}
		}
        
        private void backLabel_Click(object sender, EventArgs e)
        {
		    pingPanel.Visible=true;
		    this.Controls.SetChildIndex(pingPanel, 0);
        }

		/// <summary>
		/// Starts the same animation as viewGraphLabel_LinkClicked_1, but with no graphPlotted
		/// check and no disabling of the label. The start top is GraphPanel.Height rather than 376,
		/// so the end may come only from the count test.
		/// </summary>
		private void viewGraphLabel_Click(object sender, EventArgs e)
		{
			count=0;
				graphTimer = new System.Timers.Timer();
				graphTimer.SynchronizingObject = this;
				location_height = GraphPanel.Height;
				original_height = GraphPanel.Height;
				size_height = 0;
				graphTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.onAnimationEvent);
				graphTimer.AutoReset = false;

				graphTimer.Interval = 1;
				graphTimer.Start();
		}

		private void feedbackLabel_Click(object sender, EventArgs e)
		{
			try 
			{
				// If no program can be started for the link, Process.Start throws Win32Exception,
				// and the message gives the support address instead.
				System.Diagnostics.Process.Start("http://www.pingvendor.example/free-ping-tool/feedback.html");
			}
			catch(System.ComponentModel.Win32Exception)
			{
				custommessagebox.ShowBox("Error in launching the browser \r\n Please send your feedback to freetools-support@pingvendor.example");
			}
		}

		private void pictureBox3_Click(object sender, EventArgs e)
		{

		}

		private void borderedTextField1_TextChanged(object sender, EventArgs e)
		{

		}

		private void TopHeadingPanel_Paint(object sender, PaintEventArgs e)
		{

		}

		private void headingTableLayoutPanel_Paint(object sender, PaintEventArgs e)
		{

		}

		private void communityLabel_Click(object sender, EventArgs e)
		{
			try
			{
				// A Win32Exception from Process.Start means no browser could be launched, and only
				// a short notice is shown.
				System.Diagnostics.Process.Start("https://community.pingvendor.example/?plink=ping");
			}
			catch(System.ComponentModel.Win32Exception)
			{
				custommessagebox.ShowBox("Error in launching the browser");
			}
		}

		private void IpAddressTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			// Stripes the table: rows count from 0, so even rows, including the first, are white
			// and odd rows are light grey. The four CellPaint handlers below repeat the same rule.
			if (e.Row % 2 == 0)
				e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
			else
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245, 245, 245)), e.CellBounds);
		}

		private void NameServerTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			if (e.Row % 2 == 0)
				e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
			else
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245, 245, 245)), e.CellBounds);
		}

		private void mxtableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			if (e.Row % 2 == 0)
				e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
			else
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245, 245, 245)), e.CellBounds);
		}

		private void soarecordtableLayoutPanel2_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			if (e.Row % 2 == 0)
				e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
			else
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245, 245, 245)), e.CellBounds);
		}

		private void TxtRecordTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{
			if (e.Row % 2 == 0)
				e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
			else
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245, 245, 245)), e.CellBounds);
		}

		private void supportLabel_MouseHover(object sender, EventArgs e)
		{

		}

		private void supportLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try 
			{
				// The mailto link opens the default mail client with the subject filled in. A
				// Win32Exception means none could be started.
				System.Diagnostics.Process.Start("mailto:freetools-support@pingvendor.example?subject=Free Ping Tool Support");
			}
			catch(System.ComponentModel.Win32Exception)
			{
				custommessagebox.ShowBox("Error in launching the mail client \r\n Please send your support to freetools-support@pingvendor.example");
			}
		}

		private void PingTreeView_DoubleClick(object sender, EventArgs e)
		{
			// A double click clears canExpand, so the next BeforeExpand on PingTreeView is
			// cancelled. That handler then sets the flag back, so only one expand is blocked.
			canExpand = false;
		}
		private void PingTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (!canExpand)
			{
				e.Cancel = true;
			}
			canExpand = true;
		}

		private void viewGraphTextLabel_Enter(object sender, EventArgs e)
		{

		}

		private void PingTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			// Collapsing goes ahead only while canCollapse is set. This handler never changes the
			// flag.
			if (!canCollapse)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Same offset-based move as TopHeadingPanel_MouseMove, for drags that start on the heading
		/// label.
		/// </summary>
		private void headingLabel_MouseMove(object sender, MouseEventArgs e)
		{
			if (isMouseDown == true)
			{
				if (e.X > curPos.X)
				{
					this.Left = this.Left + (e.X - curPos.X);
				}
				else
				{
					this.Left = this.Left - (curPos.X - e.X);
				}

				if (e.Y > curPos.Y)
				{
					this.Top = this.Top + (e.Y - curPos.Y);
				}
				else
				{
					this.Top = this.Top - (curPos.Y - e.Y);
				}
			}
		}

		private void headingLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// Same native caption drag as TopHeadingPanel_MouseDown, so the label does not block
			// moving the window.
			if (e.Button == MouseButtons.Left)
			{
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
			}
		}

		private void headingLabel_Resize(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            try
            {
                System.Diagnostics.Process.Start("http://www.pingvendor.example/free-ping-tool/feedback.html");
            }
            catch (System.ComponentModel.Win32Exception)
            {
                custommessagebox.ShowBox("Error in launching the browser \r\n Please send your feedback to freetools-support@pingvendor.example");
            }
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
			try 
			{
				System.Diagnostics.Process.Start("http://www.pingvendor.example/network-monitoring/?plink=ping");
			}
			catch(System.ComponentModel.Win32Exception )
			{
                custommessagebox.ShowBox("Error in launching the browser");			
			}
		}

		private void PingTreeView_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Clicks between x 130 and 151 of the root row land on the refresh icon drawn there.
				if (e.Location.X > 130 && e.Location.X < 151 && e.Location.Y < PingTreeView.Nodes[0].Bounds.Bottom)
				{
					// When timer1 is running, a refresh resets pingCount and hostgraphCount and
					// calls threadInvoke. It then restarts timer1 with a 1 ms interval so its next
					// tick comes almost at once, and starts chartupdatetimer. When timer1 is
					// stopped and the grid has rows, the user is asked to press Start first.
					if(timer1.Enabled)
					{
						pingCount = 0;
						hostgraphCount = 0;
						threadInvoke();
						timer1.Interval = 1;
						timer1.Start();
						chartupdatetimer.Start();
					}
					else
					{
						if (dataGridView1.RowCount > 0)
						{
							custommessagebox.ShowBox("Please press the start button and\r\n click the Refresh button");
						}
					}
				}
			}
		}
		

		private void settings_Click(object sender, EventArgs e)
		{
			// Toggles the poll settings popup. It is brought to the front before being shown so it
			// opens over the other controls, and sent to the back when hidden.
			if (panel5.Visible)
			{
				panel5.Visible = false;
				panel5.SendToBack();
			}
			else
			{
				panel5.BringToFront();
				panel5.Visible = true;
			}
		}

		private void pollCancel_Click(object sender, EventArgs e)
		{     
            // Cancel puts the spin boxes back to the saved PingPollValue and httpPoll, dropping
            // any unsaved edits.
            numericUpDown2.Value = PingPollValue;
            numericUpDown3.Value = httpPoll;
			panel5.Visible = false;
			panel5.SendToBack();
		}

		private void pollClose_Click(object sender, EventArgs e)
		{
			panel5.Visible = false;
			panel5.SendToBack();	
		}

		private void panel5_Paint(object sender, PaintEventArgs e)
		{
			Graphics gp = e.Graphics;
			Pen pn = new Pen(Color.FromArgb(150, 150, 150), 1);
			gp.DrawLine(pn, new Point(0, 0), new Point(panel5.Width-1, 0));
			gp.DrawLine(pn, new Point(0, 0), new Point(0, panel5.Height-1));
			gp.DrawLine(pn, new Point(0, panel5.Height-1), new Point(panel5.Width-1, panel5.Height-1));
			gp.DrawLine(pn, new Point(panel5.Width-1, panel5.Height-1), new Point(panel5.Width-1, 0));
			pn = new Pen(Color.FromArgb(240, 240, 235), 1);
				
			// A lighter inner line at y 98 separates the two groups of settings inside the popup's
			// border.
			gp.DrawLine(pn, new Point(1, 98), new Point(panel5.Width-2, 98));
		}

		private void pollButton_Click(object sender, EventArgs e)
		{
            // Decimal.ToInt32 truncates toward zero, so a value of 5.9 would be saved as 5. The
            // saved values are what pollCancel_Click restores later.
            PingPollValue = Decimal.ToInt32(numericUpDown2.Value);
            httpPoll = Decimal.ToInt32(numericUpDown3.Value);
            numericUpDown2.Value = PingPollValue;
            panel5.Visible = false;
            panel5.SendToBack();
		}

		/// <summary>
		/// While timer2 is running, a press on any node shows a message asking to stop the web
		/// response first. Presses on empty space return without one.
		/// </summary>
		private void treeView1_MouseDown(object sender, MouseEventArgs e)
		{
			if(timer2 != null)
				{
			if(timer2.Enabled)
				{

					TreeViewHitTestInfo hitTestInfo = treeView1.HitTest(e.X, e.Y);

					if(hitTestInfo.Node != null)
						{
							custommessagebox.ShowBox("\rPlease stop the web response \n\r and select the next instance ");
							treeView1.SelectedNode = treeView1.SelectedNode;
						}
					else
						{
							return;
						}
				}
					}
		}

        private void numericUpDown2_Leave(object sender, EventArgs e)
        {
			// When the box's entered text, read from Controls[1], is empty on leaving focus, the
			// text is set to "5" and Value to Minimum, so the box never stays blank.
			if(numericUpDown2.Controls[1].Text == string.Empty)
				{
					numericUpDown2.Controls[1].Text = "5";
					numericUpDown2.Value = numericUpDown2.Minimum;
		
				}
        }

        private void numericUpDown3_Leave(object sender, EventArgs e)
        {
			// Same rule as numericUpDown2_Leave, with "10" written back as the text and Value set
			// to Minimum.
			if(numericUpDown3.Controls[1].Text == string.Empty)
				{
					numericUpDown3.Controls[1].Text = "10";
					numericUpDown3.Value = numericUpDown3.Minimum;
		
				}
        }
	}
}
