/*
 * A user control wrapping one doughnut chart. DoChart rebuilds the title and series from parallel
 * arrays of values and labels. Each paint of the chart area redraws the Annotation text over that
 * area.
 */
namespace norlero.View.Full
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using norlero;

	public class ucDoughnutChart : UserControl
	{
		private IContainer components;

		private Chart DoughnutChart;

		public string Annotation
		{
			get;
			set;
		}

		public ucDoughnutChart()
		{
			this.InitializeComponent();
			Link.LayoutConfig(this);
		}

		public void DoChart(string chartTitle, double[] values, string[] labels, string measureUnit)
		{
			try
			{
				// Entries past the shorter array are ignored. For example, 3 values and 2 labels
				// draw 2 slices.
				int count = Math.Min(values.Length, labels.Length);
				this.DoughnutChart.Series.Clear();
				this.DoughnutChart.Titles.Clear();
				this.DoughnutChart.Titles.Add(chartTitle.Trim());
				Series series = new Series()
				{
					ChartType = SeriesChartType.Doughnut
				};
				series.Points.Clear();
				DataPoint dataPoint = null;
				for (int i = 0; i < count; i++)
				{
					// The slice label is the value's share of the sum of the whole values array.
					// For example, values {30, 10} give 75.0% and 25.0%. The legend shows the
					// label, the raw value to one decimal and the unit, as in "A: 30.0GB".
					dataPoint = new DataPoint()
					{
						YValues = new double[] { values[i] },
						Label = string.Format("{0:P1}", values[i] / values.Sum()),
						LegendText = string.Format("{0}: {1:F1}{2}", labels[i], values[i], measureUnit)
					};
					series.Points.Add(dataPoint);
				}
				this.DoughnutChart.Series.Add(series);
			}
			catch (Exception ex)
			{
				// Any failure, such as a null argument, is only written to the console, and the
				// chart is left as far as it got, possibly already cleared.
				Console.WriteLine(ex.Message);
			}
		}

		private void DoughnutChart_PrePaint(object sender, ChartPaintEventArgs e)
		{
			if (e.ChartElement is ChartArea)
			{
				// Clearing first keeps a single annotation however often the area repaints.
				this.DoughnutChart.Annotations.Clear();
				TextAnnotation textAnn = new TextAnnotation();
				this.DoughnutChart.Annotations.Add(textAnn);
				textAnn.Text = this.Annotation;
				textAnn.Width = e.Position.Width;
				textAnn.Height = e.Position.Height;
				textAnn.X = e.Position.X;
				textAnn.Y = e.Position.Y;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.DoughnutChart = new Chart();
			((ISupportInitialize)this.DoughnutChart).BeginInit();
			base.SuspendLayout();
			ChartArea chartArea = new ChartArea()
			{
				Area3DStyle = { WallWidth = 0 },
				Name = "ChartArea1"
			};
			this.DoughnutChart.ChartAreas.Add(chartArea);
			this.DoughnutChart.Dock = DockStyle.Fill;
			Legend legend = new Legend()
			{
				Name = "Legend1"
			};
			this.DoughnutChart.Legends.Add(legend);
			this.DoughnutChart.Location = new System.Drawing.Point(0, 0);
			this.DoughnutChart.Margin = new Padding(0);
			this.DoughnutChart.Name = "DoughnutChart";
			this.DoughnutChart.Palette = ChartColorPalette.Pastel;
			Series series = new Series();
			DataPoint dataPoint = new DataPoint(0, 83);
			DataPoint dataPoint1 = new DataPoint(0, 50);
			series.ChartArea = "ChartArea1";
			series.ChartType = SeriesChartType.Doughnut;
			series.CustomProperties = "PieLineColor=Black";
			series.Legend = "Legend1";
			series.Name = "Series1";
			series.Points.Add(dataPoint);
			series.Points.Add(dataPoint1);
			series.XValueType = ChartValueType.Int32;
			this.DoughnutChart.Series.Add(series);
			this.DoughnutChart.Size = new Size(290, 293);
			this.DoughnutChart.TabIndex = 0;
			this.DoughnutChart.Text = "chart1";
			Title title = new Title()
			{
				BackImageAlignment = ChartImageAlignmentStyle.Center,
				Name = "Title1",
				Text = "title1"
			};
			this.DoughnutChart.Titles.Add(title);
			this.DoughnutChart.PrePaint += new EventHandler<ChartPaintEventArgs>(this.DoughnutChart_PrePaint);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.DoughnutChart);
			base.Name = "ucDoughnutChart";
			base.Size = new Size(290, 293);
			((ISupportInitialize)this.DoughnutChart).EndInit();
			base.ResumeLayout(false);
		}
	}
}
