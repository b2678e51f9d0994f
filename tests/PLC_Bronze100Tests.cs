[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IxsaNor.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Linq;
	using System.Net.Sockets;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using IxsaNor.Stubs;
	using Xunit;

	public class PLC_Bronze100Tests
	{
		private static readonly string[] Macs = { "00-1B-00-00-00-01", "00-1B-00-00-00-02" };

		/// <summary>
		/// Shows the window beside a stand-in controller serving Macs and runs act on it. Each
		/// MessageBox shown meanwhile is closed and returned as "caption text".
		/// </summary>
		private static List<string> Run(Action<PLC_Bronze100> act)
		{
			List<string> shown = new List<string>();
			using (UdpClient controller = Bronze100.Serve(Convert.ToInt32(ConfigurationManager.AppSettings["PlcPort"]), Macs))
			using (PLC_Bronze100 form = new PLC_Bronze100())
			using (Timer timer = new Timer { Interval = 50 })
			{
				// The UI timer only ticks while a message loop runs, which a modal box provides,
				// so closing the box here lets act return. The text is read from the box type's
				// private msgbox_text field.
				timer.Tick += (sender, e) =>
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
					{
						shown.Add(box.Text + " " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						box.Close();
					}
				};
				form.Show();
				timer.Start();
				act(form);
			}
			return shown;
		}

		private static T Get<T>(PLC_Bronze100 form, string name)
		{
			return (T)typeof(PLC_Bronze100).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static void Raise(Control control, string handler, EventArgs e)
		{
			// Calls a protected On* method of Control, so the handlers wired to that event run
			// without real input.
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		private static void Curve(PLC_Bronze100 form, string button, string mac)
		{
			ListBox list = Get<ListBox>(form, "listBox_PLC");
			list.Items.Add(mac);
			list.SelectedIndex = 0;
			Get<Button>(form, button).PerformClick();
		}

		[Fact]
		public void CurveWithoutSelectedControllerIsRefused()
		{
			Assert.Equal(new[] { "ERROR 未选中设备" }, Run(form => Get<Button>(form, "button_McCurve").PerformClick()));
		}

		[Fact]
		public void WheelZoomsAroundTheCentreAndDoubleClickResets()
		{
			Run(form =>
			{
				Chart chart = Get<Chart>(form, "chart_OneMcCurve");
				for (int x = 0; x <= 100; x++)
				{
					chart.Series[0].Points.AddXY(x, x);
				}
				AxisScaleView view = chart.ChartAreas[0].AxisX.ScaleView;
				// Delta 120 is one notch in: the half-width of 50 about the centre 50 shrinks to
				// 50/1.1.
				Raise(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
				Assert.Equal(50 - 50 / 1.1, view.ViewMinimum, 9);
				Assert.Equal(50 + 50 / 1.1, view.ViewMaximum, 9);
				// Two notches out widen it by 1.1 each, from 50/1.1 to 50 to 55, giving -5..105,
				// beyond the data.
				Raise(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
				Raise(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
				Assert.Equal(-5, view.ViewMinimum, 9);
				Assert.Equal(105, view.ViewMaximum, 9);
				// Double-click drops every zoom, back to the full data range 0..100.
				Raise(chart, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal(0, view.ViewMinimum);
				Assert.Equal(100, view.ViewMaximum);
			});
		}

		[Fact]
		public void RecordsKeepTheirMarshalledSizes()
		{
			Assert.Equal(12, Marshal.SizeOf(typeof(Tcp_t)));
			Assert.Equal(80, Marshal.SizeOf(typeof(ECAT_SOEM_Device)));
			Assert.Equal(528, Marshal.SizeOf(typeof(PN_ECAT_MODBUS_4.ConfigParm_One)));
			// 2112 bytes is four ConfigParm_One records of 528 bytes each.
			Assert.Equal(2112, Marshal.SizeOf(typeof(PN_ECAT_MODBUS_4.ConfigParm)));
		}

		[Fact]
		public void SearchListsEachController()
		{
			Run(form =>
			{
				Get<Button>(form, "button_Search").PerformClick();
				// Replies arrive in no fixed order, hence the sort.
				Assert.Equal(Macs, Get<ListBox>(form, "listBox_PLC").Items.Cast<string>().OrderBy(mac => mac));
			});
		}

		[Fact]
		public void SingleAxisCurveIsFetchedInBatchesAndPlotted()
		{
			Assert.Equal(new[] { "SUCCESS 获取曲线成功" }, Run(form =>
			{
				Get<TextBox>(form, "textBox_OneMcCurve_S").Text = "10000";
				Curve(form, "button_McCurve", Macs[0]);
				DataPointCollection steps = Get<Chart>(form, "chart_OneMcCurve").Series[1].Points;
				Assert.Equal(10000, steps[steps.Count - 1].YValues[0]);
				string len = Get<TextBox>(form, "textBox_OneMcCurve_Len").Text;
				Assert.StartsWith("s: 10000", len);
				// One reply holds at most (1472-11)/12 = 121 records, so a larger section count
				// shows that several batches were joined. The default inputs plan 251 sections.
				Assert.True(int.Parse(Regex.Match(len, @"section: (\d+)").Groups[1].Value) > (1472 - 11) / 12, len);
			}));
		}

		[Fact]
		public void ThreeAxisCurveEndsEachAxisOnItsDistance()
		{
			Assert.Equal(new[] { "SUCCESS 获取曲线成功" }, Run(form =>
			{
				Get<TextBox>(form, "textBox_MgLineCurve_SX").Text = "3000";
				Get<TextBox>(form, "textBox_MgLineCurve_SY").Text = "-2000";
				Get<TextBox>(form, "textBox_MgLineCurve_SZ").Text = "500";
				Curve(form, "button_MgLineCurve", Macs[1]);
				Assert.StartsWith("s[0]: 3000  s[1]: -2000  s[2]: 500", Get<TextBox>(form, "textBox_MgLineCurve_Len").Text);
			}));
		}

		[Theory]
		[InlineData("00-1B-00-00-00-01", "0", "ERROR 曲线发生错误")]
		[InlineData("00-1B-00-00-00-09", "10000", "ERROR 获取曲线失败，请重试")]
		public void CurveFailuresAreReported(string mac, string s, string message)
		{
			Assert.Equal(new[] { message }, Run(form =>
			{
				Get<TextBox>(form, "textBox_OneMcCurve_S").Text = s;
				Curve(form, "button_McCurve", mac);
			}));
		}
	}
}
