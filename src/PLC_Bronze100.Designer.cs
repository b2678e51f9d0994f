namespace IxsaNor
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	partial class PLC_Bronze100
	{
		private void InitializeComponent()
		{
			this.listBox_PLC = new ListBox();
			this.button_Search = new Button();
			this.label_OneMcCurve = new Label();
			this.comboBox_OneMcCurve_Type = new ComboBox();
			this.textBox_OneMcCurve_S = new TextBox();
			this.textBox_OneMcCurve_VStart = new TextBox();
			this.textBox_OneMcCurve_VConst = new TextBox();
			this.textBox_OneMcCurve_VEnd = new TextBox();
			this.textBox_OneMcCurve_Acce = new TextBox();
			this.textBox_OneMcCurve_Dece = new TextBox();
			this.textBox_OneMcCurve_Jerk = new TextBox();
			this.button_McCurve = new Button();
			this.textBox_OneMcCurve_Len = new TextBox();
			this.chart_OneMcCurve = new Chart();
			this.label_MgLineCurve = new Label();
			this.comboBox_MgLineCurve_Type = new ComboBox();
			this.textBox_MgLineCurve_SX = new TextBox();
			this.textBox_MgLineCurve_SY = new TextBox();
			this.textBox_MgLineCurve_SZ = new TextBox();
			this.textBox_MgLineCurve_VX = new TextBox();
			this.textBox_MgLineCurve_VY = new TextBox();
			this.textBox_MgLineCurve_VZ = new TextBox();
			this.textBox_MgLineCurve_VConst = new TextBox();
			this.textBox_MgLineCurve_VEnd = new TextBox();
			this.textBox_MgLineCurve_Acce = new TextBox();
			this.textBox_MgLineCurve_Dece = new TextBox();
			this.textBox_MgLineCurve_Jerk = new TextBox();
			this.textBox_MgLineCurve_RatioX = new TextBox();
			this.textBox_MgLineCurve_RatioY = new TextBox();
			this.textBox_MgLineCurve_RatioZ = new TextBox();
			this.button_MgLineCurve = new Button();
			this.textBox_MgLineCurve_Len = new TextBox();
			this.chart_MgLineCurve = new Chart();
			this.SuspendLayout();
			// 
			// listBox_PLC
			// 
			this.listBox_PLC.Bounds = new Rectangle(12, 12, 180, 300);
			// 
			// button_Search
			// 
			this.button_Search.Bounds = new Rectangle(12, 318, 180, 26);
			this.button_Search.Text = "搜索设备";
			this.button_Search.Click += new System.EventHandler(this.Button_SearchClick);
			// 
			// label_OneMcCurve
			// 
			this.label_OneMcCurve.AutoSize = true;
			this.label_OneMcCurve.Location = new Point(205, 12);
			this.label_OneMcCurve.Text = "单轴曲线：类型 / S / VStart / VConst / VEnd / Acce / Dece / Jerk";
			// 
			// comboBox_OneMcCurve_Type
			// 
			this.comboBox_OneMcCurve_Type.Bounds = new Rectangle(205, 32, 90, 21);
			this.comboBox_OneMcCurve_Type.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_OneMcCurve_Type.Items.AddRange(new object[] { "T型曲线", "S型曲线" });
			this.comboBox_OneMcCurve_Type.SelectedIndex = 0;
			// 
			// textBox_OneMcCurve_S
			// 
			this.textBox_OneMcCurve_S.Bounds = new Rectangle(300, 32, 70, 21);
			this.textBox_OneMcCurve_S.Text = "10000";
			// 
			// textBox_OneMcCurve_VStart
			// 
			this.textBox_OneMcCurve_VStart.Bounds = new Rectangle(375, 32, 70, 21);
			this.textBox_OneMcCurve_VStart.Text = "100";
			// 
			// textBox_OneMcCurve_VConst
			// 
			this.textBox_OneMcCurve_VConst.Bounds = new Rectangle(450, 32, 70, 21);
			this.textBox_OneMcCurve_VConst.Text = "5000";
			// 
			// textBox_OneMcCurve_VEnd
			// 
			this.textBox_OneMcCurve_VEnd.Bounds = new Rectangle(525, 32, 70, 21);
			this.textBox_OneMcCurve_VEnd.Text = "100";
			// 
			// textBox_OneMcCurve_Acce
			// 
			this.textBox_OneMcCurve_Acce.Bounds = new Rectangle(600, 32, 70, 21);
			this.textBox_OneMcCurve_Acce.Text = "20000";
			// 
			// textBox_OneMcCurve_Dece
			// 
			this.textBox_OneMcCurve_Dece.Bounds = new Rectangle(675, 32, 70, 21);
			this.textBox_OneMcCurve_Dece.Text = "20000";
			// 
			// textBox_OneMcCurve_Jerk
			// 
			this.textBox_OneMcCurve_Jerk.Bounds = new Rectangle(750, 32, 70, 21);
			this.textBox_OneMcCurve_Jerk.Text = "100000";
			// 
			// button_McCurve
			// 
			this.button_McCurve.Bounds = new Rectangle(205, 60, 110, 26);
			this.button_McCurve.Text = "获取单轴曲线";
			this.button_McCurve.Click += new System.EventHandler(this.Button_McCurveClick);
			// 
			// textBox_OneMcCurve_Len
			// 
			this.textBox_OneMcCurve_Len.Bounds = new Rectangle(320, 62, 945, 21);
			this.textBox_OneMcCurve_Len.ReadOnly = true;
			// 
			// chart_OneMcCurve
			// 
			this.chart_OneMcCurve.Bounds = new Rectangle(205, 92, 1060, 300);
			this.chart_OneMcCurve.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
			this.chart_OneMcCurve.Series.Add(new Series { Name = "速度", ChartType = SeriesChartType.FastLine });
			this.chart_OneMcCurve.Series.Add(new Series { Name = "步数", ChartType = SeriesChartType.FastLine });
			this.chart_OneMcCurve.MouseWheel += new MouseEventHandler(this.chart_Curve_MouseWheel);
			this.chart_OneMcCurve.DoubleClick += new System.EventHandler(this.Chart_CurveDoubleClick);
			// 
			// label_MgLineCurve
			// 
			this.label_MgLineCurve.AutoSize = true;
			this.label_MgLineCurve.Location = new Point(205, 404);
			this.label_MgLineCurve.Text = "三轴直线曲线：类型 / SX / SY / SZ / VX / VY / VZ / VConst / VEnd / Acce / Dece / Jerk / RatioX / RatioY / RatioZ";
			// 
			// comboBox_MgLineCurve_Type
			// 
			this.comboBox_MgLineCurve_Type.Bounds = new Rectangle(205, 424, 90, 21);
			this.comboBox_MgLineCurve_Type.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_MgLineCurve_Type.Items.AddRange(new object[] { "T型曲线", "S型曲线" });
			this.comboBox_MgLineCurve_Type.SelectedIndex = 0;
			// 
			// textBox_MgLineCurve_SX
			// 
			this.textBox_MgLineCurve_SX.Bounds = new Rectangle(300, 424, 64, 21);
			this.textBox_MgLineCurve_SX.Text = "3000";
			// 
			// textBox_MgLineCurve_SY
			// 
			this.textBox_MgLineCurve_SY.Bounds = new Rectangle(369, 424, 64, 21);
			this.textBox_MgLineCurve_SY.Text = "-2000";
			// 
			// textBox_MgLineCurve_SZ
			// 
			this.textBox_MgLineCurve_SZ.Bounds = new Rectangle(438, 424, 64, 21);
			this.textBox_MgLineCurve_SZ.Text = "500";
			// 
			// textBox_MgLineCurve_VX
			// 
			this.textBox_MgLineCurve_VX.Bounds = new Rectangle(507, 424, 64, 21);
			this.textBox_MgLineCurve_VX.Text = "60";
			// 
			// textBox_MgLineCurve_VY
			// 
			this.textBox_MgLineCurve_VY.Bounds = new Rectangle(576, 424, 64, 21);
			this.textBox_MgLineCurve_VY.Text = "40";
			// 
			// textBox_MgLineCurve_VZ
			// 
			this.textBox_MgLineCurve_VZ.Bounds = new Rectangle(645, 424, 64, 21);
			this.textBox_MgLineCurve_VZ.Text = "10";
			// 
			// textBox_MgLineCurve_VConst
			// 
			this.textBox_MgLineCurve_VConst.Bounds = new Rectangle(714, 424, 64, 21);
			this.textBox_MgLineCurve_VConst.Text = "5000";
			// 
			// textBox_MgLineCurve_VEnd
			// 
			this.textBox_MgLineCurve_VEnd.Bounds = new Rectangle(783, 424, 64, 21);
			this.textBox_MgLineCurve_VEnd.Text = "100";
			// 
			// textBox_MgLineCurve_Acce
			// 
			this.textBox_MgLineCurve_Acce.Bounds = new Rectangle(852, 424, 64, 21);
			this.textBox_MgLineCurve_Acce.Text = "20000";
			// 
			// textBox_MgLineCurve_Dece
			// 
			this.textBox_MgLineCurve_Dece.Bounds = new Rectangle(921, 424, 64, 21);
			this.textBox_MgLineCurve_Dece.Text = "20000";
			// 
			// textBox_MgLineCurve_Jerk
			// 
			this.textBox_MgLineCurve_Jerk.Bounds = new Rectangle(990, 424, 64, 21);
			this.textBox_MgLineCurve_Jerk.Text = "100000";
			// 
			// textBox_MgLineCurve_RatioX
			// 
			this.textBox_MgLineCurve_RatioX.Bounds = new Rectangle(1059, 424, 64, 21);
			this.textBox_MgLineCurve_RatioX.Text = "1";
			// 
			// textBox_MgLineCurve_RatioY
			// 
			this.textBox_MgLineCurve_RatioY.Bounds = new Rectangle(1128, 424, 64, 21);
			this.textBox_MgLineCurve_RatioY.Text = "1";
			// 
			// textBox_MgLineCurve_RatioZ
			// 
			this.textBox_MgLineCurve_RatioZ.Bounds = new Rectangle(1197, 424, 64, 21);
			this.textBox_MgLineCurve_RatioZ.Text = "1";
			// 
			// button_MgLineCurve
			// 
			this.button_MgLineCurve.Bounds = new Rectangle(205, 452, 110, 26);
			this.button_MgLineCurve.Text = "获取三轴曲线";
			this.button_MgLineCurve.Click += new System.EventHandler(this.Button_MgLineCurveClick);
			// 
			// textBox_MgLineCurve_Len
			// 
			this.textBox_MgLineCurve_Len.Bounds = new Rectangle(320, 454, 945, 21);
			this.textBox_MgLineCurve_Len.ReadOnly = true;
			// 
			// chart_MgLineCurve
			// 
			this.chart_MgLineCurve.Bounds = new Rectangle(205, 484, 1060, 364);
			this.chart_MgLineCurve.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
			this.chart_MgLineCurve.Series.Add(new Series { Name = "速度X", ChartType = SeriesChartType.FastLine });
			this.chart_MgLineCurve.Series.Add(new Series { Name = "速度Y", ChartType = SeriesChartType.FastLine });
			this.chart_MgLineCurve.Series.Add(new Series { Name = "速度Z", ChartType = SeriesChartType.FastLine });
			this.chart_MgLineCurve.Series.Add(new Series { Name = "位置X", ChartType = SeriesChartType.FastLine });
			this.chart_MgLineCurve.Series.Add(new Series { Name = "位置Y", ChartType = SeriesChartType.FastLine });
			this.chart_MgLineCurve.Series.Add(new Series { Name = "位置Z", ChartType = SeriesChartType.FastLine });
			// 
			// PLC_Bronze100
			// 
			this.ClientSize = new Size(1280, 860);
			this.Controls.AddRange(new Control[]
			{
				this.listBox_PLC,
				this.button_Search,
				this.label_OneMcCurve,
				this.comboBox_OneMcCurve_Type,
				this.textBox_OneMcCurve_S,
				this.textBox_OneMcCurve_VStart,
				this.textBox_OneMcCurve_VConst,
				this.textBox_OneMcCurve_VEnd,
				this.textBox_OneMcCurve_Acce,
				this.textBox_OneMcCurve_Dece,
				this.textBox_OneMcCurve_Jerk,
				this.button_McCurve,
				this.textBox_OneMcCurve_Len,
				this.chart_OneMcCurve,
				this.label_MgLineCurve,
				this.comboBox_MgLineCurve_Type,
				this.textBox_MgLineCurve_SX,
				this.textBox_MgLineCurve_SY,
				this.textBox_MgLineCurve_SZ,
				this.textBox_MgLineCurve_VX,
				this.textBox_MgLineCurve_VY,
				this.textBox_MgLineCurve_VZ,
				this.textBox_MgLineCurve_VConst,
				this.textBox_MgLineCurve_VEnd,
				this.textBox_MgLineCurve_Acce,
				this.textBox_MgLineCurve_Dece,
				this.textBox_MgLineCurve_Jerk,
				this.textBox_MgLineCurve_RatioX,
				this.textBox_MgLineCurve_RatioY,
				this.textBox_MgLineCurve_RatioZ,
				this.button_MgLineCurve,
				this.textBox_MgLineCurve_Len,
				this.chart_MgLineCurve
			});
			this.Text = "PLC_Bronze100";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ListBox listBox_PLC;
		private Button button_Search;
		private Label label_OneMcCurve;
		private ComboBox comboBox_OneMcCurve_Type;
		private TextBox textBox_OneMcCurve_S;
		private TextBox textBox_OneMcCurve_VStart;
		private TextBox textBox_OneMcCurve_VConst;
		private TextBox textBox_OneMcCurve_VEnd;
		private TextBox textBox_OneMcCurve_Acce;
		private TextBox textBox_OneMcCurve_Dece;
		private TextBox textBox_OneMcCurve_Jerk;
		private Button button_McCurve;
		private TextBox textBox_OneMcCurve_Len;
		private Chart chart_OneMcCurve;
		private Label label_MgLineCurve;
		private ComboBox comboBox_MgLineCurve_Type;
		private TextBox textBox_MgLineCurve_SX;
		private TextBox textBox_MgLineCurve_SY;
		private TextBox textBox_MgLineCurve_SZ;
		private TextBox textBox_MgLineCurve_VX;
		private TextBox textBox_MgLineCurve_VY;
		private TextBox textBox_MgLineCurve_VZ;
		private TextBox textBox_MgLineCurve_VConst;
		private TextBox textBox_MgLineCurve_VEnd;
		private TextBox textBox_MgLineCurve_Acce;
		private TextBox textBox_MgLineCurve_Dece;
		private TextBox textBox_MgLineCurve_Jerk;
		private TextBox textBox_MgLineCurve_RatioX;
		private TextBox textBox_MgLineCurve_RatioY;
		private TextBox textBox_MgLineCurve_RatioZ;
		private Button button_MgLineCurve;
		private TextBox textBox_MgLineCurve_Len;
		private Chart chart_MgLineCurve;
	}
}
