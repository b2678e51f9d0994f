// Stand-in for System.Windows.Forms.DataVisualization, which Mono does not implement (it throws
// NotImplementedException as soon as a ChartArea or Series is added). Only the members that the
// program calls: each series is drawn as a plain polyline, and ScaleView keeps the X view, its
// zooms and their reset. Built in by src/IxsaNor.csproj where the OS is not Windows.
namespace System.Windows.Forms.DataVisualization.Charting
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Linq;

	public enum SeriesChartType
	{
		FastLine
	}

	public class Chart : Control
	{
		private static readonly Color[] palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown };

		public Chart()
		{
			this.DoubleBuffered = true;
			this.ChartAreas = new ChartElementCollection<ChartArea>(this);
			this.Series = new ChartElementCollection<Series>(this);
		}

		public ChartElementCollection<ChartArea> ChartAreas { get; private set; }

		public ChartElementCollection<Series> Series { get; private set; }

		internal IEnumerable<DataPoint> AllPoints
		{
			get { return this.Series.SelectMany(s => s.Points); }
		}

		// Mono sends the wheel to the focused control: a click on the chart focuses it.
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle plot = new Rectangle(10, 10, this.Width - 20, this.Height - 20);
			e.Graphics.DrawRectangle(Pens.Gray, plot);
			AxisScaleView view = this.ChartAreas[0].AxisX.ScaleView;
			double xMin = view.ViewMinimum, xMax = view.ViewMaximum;
			List<DataPoint>[] shown = this.Series.Select(s => s.Points.Where(p => p.XValue >= xMin && p.XValue <= xMax).ToList()).ToArray();
			List<double> ys = shown.SelectMany(points => points).Select(p => p.YValues[0]).ToList();
			if (ys.Count == 0 || xMax <= xMin)
			{
				return;
			}
			double yMin = ys.Min(), yMax = ys.Max();
			double yRange = yMax > yMin ? yMax - yMin : 1.0;
			for (int i = 0; i < shown.Length; i++)
			{
				PointF[] line = shown[i].Select(p => new PointF(
					(float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
					(float)(plot.Bottom - (p.YValues[0] - yMin) / yRange * plot.Height))).ToArray();
				if (line.Length > 1)
				{
					using (Pen pen = new Pen(palette[i % palette.Length]))
					{
						e.Graphics.DrawLines(pen, line);
					}
				}
			}
		}
	}

	/// <summary>
	/// The chart's areas or series: adding one ties it to the chart.
	/// </summary>
	public class ChartElementCollection<T> : Collection<T> where T : ChartElement
	{
		private readonly Chart chart;

		internal ChartElementCollection(Chart chart)
		{
			this.chart = chart;
		}

		protected override void InsertItem(int index, T item)
		{
			item.Chart = this.chart;
			base.InsertItem(index, item);
			this.chart.Invalidate();
		}
	}

	public abstract class ChartElement
	{
		public string Name { get; set; }

		internal Chart Chart { get; set; }
	}

	public class ChartArea : ChartElement
	{
		public ChartArea()
		{
			this.AxisX = new Axis(this);
		}

		public Axis AxisX { get; private set; }
	}

	public class Axis
	{
		internal Axis(ChartArea area)
		{
			this.ScaleView = new AxisScaleView(area);
		}

		public AxisScaleView ScaleView { get; private set; }
	}

	/// <summary>
	/// The visible X range: the range of all points until zoomed, else the last zoom. Each zoom is
	/// kept, so that a reset can step back over some of them, or over all with 0.
	/// </summary>
	public class AxisScaleView
	{
		private readonly ChartArea area;
		private readonly List<double[]> views = new List<double[]>();

		internal AxisScaleView(ChartArea area)
		{
			this.area = area;
		}

		public double ViewMinimum
		{
			get { return this.views.Count > 0 ? this.views.Last()[0] : this.area.Chart.AllPoints.Select(p => p.XValue).DefaultIfEmpty().Min(); }
		}

		public double ViewMaximum
		{
			get { return this.views.Count > 0 ? this.views.Last()[1] : this.area.Chart.AllPoints.Select(p => p.XValue).DefaultIfEmpty().Max(); }
		}

		public void Zoom(double viewStart, double viewEnd)
		{
			this.views.Add(new double[] { viewStart, viewEnd });
			this.area.Chart.Invalidate();
		}

		public void ZoomReset(int numberOfViews)
		{
			int keep = numberOfViews > 0 ? Math.Max(0, this.views.Count - numberOfViews) : 0;
			this.views.RemoveRange(keep, this.views.Count - keep);
			this.area.Chart.Invalidate();
		}
	}

	public class Series : ChartElement
	{
		public Series()
		{
			this.Points = new DataPointCollection(this);
		}

		public SeriesChartType ChartType { get; set; }

		public DataPointCollection Points { get; private set; }
	}

	public class DataPointCollection : Collection<DataPoint>
	{
		private readonly Series series;

		internal DataPointCollection(Series series)
		{
			this.series = series;
		}

		public void AddXY(double xValue, double yValue)
		{
			this.Add(new DataPoint { XValue = xValue, YValues = new double[] { yValue } });
			this.series.Chart.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.series.Chart.Invalidate();
		}
	}

	public class DataPoint
	{
		public double XValue { get; set; }

		public double[] YValues { get; set; }
	}
}
