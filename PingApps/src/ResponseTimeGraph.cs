using System;

// Import ChartDirector namespaces
using ChartDirector;

namespace PingApps
{
    /// <summary>
    /// Builds a stacked area chart of the per-sample timings and puts the rendered image into the
    /// given viewer.
    /// </summary>
    class ResponseTimeGraph
    {
        DateTime[] dates;
        double[] responses;
        double[] redirection;
        double[] tcpConnection;


        /// <summary>
        /// The arrays are stored as references and charted at once. Each should have one value per
        /// timestamp in date_time, and the arrays must be in the same order.
        /// </summary>
        public ResponseTimeGraph(WinChartViewer viewer,DateTime[] date_time, double[] responses, double[] tcpConnection, double[] redirection)
        {
            this.dates = date_time;
            this.responses = responses;
            this.redirection = redirection;
            this.tcpConnection = tcpConnection;
            createChart(viewer);
        }

        public void createChart(WinChartViewer viewer)
        {
            // Register the charting library licence
            Chart.setLicenseCode("YOUR-CHARTDIRECTOR-LICENSE-CODE");

            // XY chart creation...

            // Create a XYChart object of size 550 x 300 pixels
            XYChart c = new XYChart(550, 300, 0xffffff, 0xfffffff, 0);
            // The plot area ends at x 525, inside the 550 pixels, so the last sample and its label show.
            c.setPlotArea(55, 15, 470, 235, 0xffffff, -1, -0x1000000, 0xffffff);
          
            // Create a legend below the plot area, using 8pt Microsoft Sans Serif font
            LegendBox legend = c.addLegend(75, 275, false, "Microsoft Sans Serif", 8);
            // In ChartDirector, -0x1000000 (0xFF000000) is the transparent color, so the legend
            // has no background fill.
            legend.setBackground(-0x1000000);
          
            c.yAxis().setTitle("ResponseTime(ms)", "Arial", 8);
            c.xAxis().setTickDensity(75, 15);
            c.xAxis().setColors(0xcccccc);
            c.yAxis().setColors(0xcccccc);
            c.xAxis().setWidth(1);
            c.yAxis().setWidth(1);
            // The timestamps are category labels, not a time scale, so points are spaced evenly
            // whatever the real gaps between samples.
            c.xAxis().setLabelFormat("{value|hh:nn:ss}");
            c.xAxis().setLabels(dates);
            // With Stack, each data set is drawn on top of the previous one. The top line is
            // connection plus redirection plus response time, and the order of the addDataSet
            // calls sets the layer order from bottom to top.
            AreaLayer layer = c.addAreaLayer2(Chart.Stack);
            layer.addDataSet(tcpConnection, 0xbaf9fc, "TcpConnectionTime");
            // These colors replace the ones passed to addDataSet. The -1 edge and shadow arguments
            // leave those at their defaults.
            layer.getDataSet(0).setDataColor(0x99d9e0, 0x99d9e0, -1, -1);

            layer.addDataSet(redirection, 0xff8080, "RedirectionTime");
            layer.getDataSet(1).setDataColor(0x8cb2d8, 0x8cb2d8, -1, -1);

            layer.addDataSet(responses, 0x8cb2d8, "ResponseTime");
            layer.getDataSet(2).setDataColor(0xb2ffb2 , 0xb2ffb2, -1, -1);


            // Output the chart
            viewer.Image = c.makeImage();
            
        }
    }
}
