/*
 * Queries motion controllers over UDP and plots the motion curves they return. A background link
 * thread owns the socket and passes one frame at a time to and from the UI thread. It shares
 * sendBuffer, receiveBuffer and four volatile counters and flags with the UI thread. A handler
 * fills the request, raises the flags, polls receiveCount and then checks the reply with
 * checkPlcRespCmdMAC. The search handler fills listBox_PLC with MAC strings, which the curve
 * handlers later copy into their requests. Curves arrive in pages of sections that are gathered
 * until the controller marks the last page, then drawn as speed and cumulative position against
 * time.
 */
namespace IxsaNor
{
	using System;
	using System.Configuration;
	using System.Net;
	using System.Net.Sockets;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	
	public partial class PLC_Bronze100 : Form
	{
		/// <summary>
		/// Requests a single-axis curve page by page and charts it. The request holds the command
		/// at 14, the MAC at 15..20, a page flag at 21 and the type at 22. Bytes 23..28 are
		/// skipped, an Int64 distance sits at 29..36 and six doubles fill 37..84, so sendCount ends
		/// at 85. Values are written in BitConverter's machine byte order. Text that does not parse
		/// makes Convert throw, and nothing here catches it.
		/// </summary>
		private void Button_McCurveClick(object sender, EventArgs e)
		{
			if (this.listBox_PLC.SelectedItem == null)
			{
				MessageBox.Show("未选中设备", "ERROR");
			}
			else
			{
				this.sendBuffer[14] = Convert.ToByte(_CMD_XXX_XX._CMD_MAN2_GET_MC_CURVE);
				// The selected item is a MAC string such as "00-1A-2B-3C-4D-5E", 17 characters
				// long, the form Button_SearchClick stores.
				MyTool.getMacFromString(this.sendBuffer, 15, this.listBox_PLC.SelectedItem.ToString().Substring(0, 17));
				// checked makes any overflowing int or long arithmetic below throw instead of
				// wrapping.
				checked
				{
					int num = 21;
					// Byte 21 is the page flag; it is set again for each page inside the loop
					// below.
					this.sendBuffer[num] = 0;
					num++;
					byte[] array = this.sendBuffer;
					int num2 = num;
					num = num2 + 1;
					// A combo box with no selection has SelectedIndex -1, which Convert.ToByte
					// rejects with an OverflowException.
					array[num2] = Convert.ToByte(this.comboBox_OneMcCurve_Type.SelectedIndex);
					num += 6;
					byte[] array2 = BitConverter.GetBytes(Convert.ToInt64(this.textBox_OneMcCurve_S.Text));
					int i = 0;
					while (i < array2.Length)
					{
						byte[] array3 = this.sendBuffer;
						int num3 = num;
						num = num3 + 1;
						array3[num3] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_OneMcCurve_VStart.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array4 = this.sendBuffer;
						int num4 = num;
						num = num4 + 1;
						array4[num4] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_OneMcCurve_VConst.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array5 = this.sendBuffer;
						int num5 = num;
						num = num5 + 1;
						array5[num5] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_OneMcCurve_VEnd.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array6 = this.sendBuffer;
						int num6 = num;
						num = num6 + 1;
						array6[num6] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_OneMcCurve_Acce.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array7 = this.sendBuffer;
						int num7 = num;
						num = num7 + 1;
						array7[num7] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_OneMcCurve_Dece.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array8 = this.sendBuffer;
						int num8 = num;
						num = num8 + 1;
						array8[num8] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_OneMcCurve_Jerk.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array9 = this.sendBuffer;
						int num9 = num;
						num = num9 + 1;
						array9[num9] = array2[i];
						i++;
					}
					// Room for 1048576 sections gathered across all pages.
					double[] speeds = new double[1048576];
					uint[] steps = new uint[1048576];
					long sectionCount = 0L;
					for (;;)
					{
						// The first request carries 0 in byte 21 and every later one carries 1, so
						// the controller can tell a new curve from a continuation.
						if (sectionCount == 0L)
						{
							this.sendBuffer[21] = 0;
						}
						else
						{
							this.sendBuffer[21] = 1;
						}
						int j;
						// Each page gets up to four attempts; an attempt that times out or gets an
						// unmatched reply (resp 0) is sent again.
						for (j = 0; j <= 3; j++)
						{
							// Each attempt resets receiveCount to 0, so the wait ends only when
							// the link thread stores a new reply. The wait gives up after 1500
							// sleeps of at least 1 ms each.
							this.sendCount = num;
							this.sendFlag = 1;
							this.receiveCount = 0;
							this.receiveFlag = 1;
							int k = 0;
							while (this.receiveCount == 0)
							{
								System.Threading.Thread.Sleep(1);
								if (++k >= 1500)
								{
									break;
								}
							}
							// Clearing both flags stops the link thread from sending again or
							// overwriting receiveBuffer while it is parsed.
							this.sendFlag = 0;
							this.receiveFlag = 0;
							// resp 2 ends the handler without the failure message, because
							// checkPlcRespCmdMAC has already shown one.
							int resp = this.checkPlcRespCmdMAC();
							if (resp == 1)
							{
								// The reply has a status at 7, a section count n at 10, then n
								// records of 12 bytes from 11, each a double speed and a UInt32
								// step count. The check is against buffer capacity, so a page
								// holds at most 125 records (11 + 12 * 125 = 1511 ≤ 1514).
								if (sectionCount + this.receiveBuffer[10] > speeds.Length || 11 + 12 * this.receiveBuffer[10] > this.receiveBuffer.Length)
								{
									MessageBox.Show("曲线发生错误", "ERROR");
									return;
								}
								i = 0;
								while (i < this.receiveBuffer[10])
								{
									speeds[sectionCount + i] = BitConverter.ToDouble(this.receiveBuffer, 11 + 12 * i);
									steps[sectionCount + i] = BitConverter.ToUInt32(this.receiveBuffer, 19 + 12 * i);
									i++;
								}
								// Status 0 marks the last page; seven Int32 values (28 bytes)
								// follow its records and are only shown as text.
								if (this.receiveBuffer[7] == 0)
								{
									if (11 + 12 * this.receiveBuffer[10] + 28 > this.receiveBuffer.Length)
									{
										MessageBox.Show("曲线发生错误", "ERROR");
										return;
									}
									this.chart_OneMcCurve.Series[0].Points.Clear();
									this.chart_OneMcCurve.Series[1].Points.Clear();
									int num12 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10]);
									int num13 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] + 4);
									int num14 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] + 8);
									int num15 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] + 12);
									int num16 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] + 16);
									int num17 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] + 20);
									int num18 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] + 24);
									double time = 0.0;
									double stepTotal = 0.0;
									i = 0;
									// Each step becomes one point, and time advances by 1 / speed
									// per step. For example, a section with speed 1000 and 3 steps
									// adds points at 0, 0.001 and 0.002 with stepTotal 1, 2 and 3;
									// the next section starts at 0.003.
									while (i < sectionCount + this.receiveBuffer[10])
									{
										int step = 0;
										while (step < steps[i])
										{
											this.chart_OneMcCurve.Series[0].Points.AddXY(time, speeds[i]);
											stepTotal += 1.0;
											this.chart_OneMcCurve.Series[1].Points.AddXY(time, stepTotal);
											time += 1.0 / speeds[i];
											step++;
										}
										i++;
									}
									this.textBox_OneMcCurve_Len.Text = string.Concat(new object[]
									{
										"s: ",
										stepTotal,
										"  section: ",
										sectionCount + this.receiveBuffer[10],
										"  idxS0: ",
										num12,
										"  idxS1: ",
										num13,
										"  idxS2: ",
										num14,
										"  idxS3: ",
										num15,
										"  idxS4: ",
										num16,
										"  idxS5: ",
										num17,
										"  idxS6: ",
										num18
									});
									MessageBox.Show("获取曲线成功", "SUCCESS");
									return;
								}
								// Status 127 reports an error; any other nonzero status means more
								// pages follow.
								if (this.receiveBuffer[7] == 127)
								{
									MessageBox.Show("曲线发生错误", "ERROR");
									return;
								}
								// Adding this page's sections and leaving the retry loop keeps j
								// at 3 or less, so the outer loop asks for the next page.
								sectionCount += this.receiveBuffer[10];
								break;
							}
							else if (resp == 2)
							{
								return;
							}
						}
						// j reaches 4 only when all four attempts for a page failed.
						if (j > 3)
						{
							break;
						}
					}
					MessageBox.Show("获取曲线失败，请重试", "ERROR");
				}
			}
		}

		/// <summary>
		/// The mouse wheel zooms the X axis around the centre of the current view by a factor of
		/// 1.1. For example, a 0..100 view zooms in to about 4.55..95.45. Scrolling down zooms out
		/// by the same factor.
		/// </summary>
		private void chart_Curve_MouseWheel(object sender, MouseEventArgs e)
		{
			int delta = e.Delta;
			double factor = 1.1;
			Axis axisX = this.chart_OneMcCurve.ChartAreas[0].AxisX;
			double viewMinimum = axisX.ScaleView.ViewMinimum;
			double viewMaximum = axisX.ScaleView.ViewMaximum;
			double center = (viewMinimum + viewMaximum) / 2.0;
			double width = viewMaximum - viewMinimum;
			double zoomedWidth = width / factor;
			if (delta > 0)
			{
				axisX.ScaleView.Zoom(center - zoomedWidth / 2.0, center + zoomedWidth / 2.0);
				return;
			}
			axisX.ScaleView.Zoom(center - width * factor / 2.0, center + width * factor / 2.0);
		}

		/// <summary>
		/// ZoomReset(0) drops every zoom step and restores the full X range.
		/// </summary>
		private void Chart_CurveDoubleClick(object sender, EventArgs e)
		{
			this.chart_OneMcCurve.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
		}

		/// <summary>
		/// Requests a three-axis curve. After the header and type, the request holds fourteen
		/// doubles from byte 29: S X, Y, Z, V X, Y, Z, VConst, VEnd, Acce, Dece, Jerk and ratios X,
		/// Y, Z. This puts sendCount at 141. Paging, retries and status codes work as in
		/// Button_McCurveClick.
		/// </summary>
		private void Button_MgLineCurveClick(object sender, EventArgs e)
		{
			if (this.listBox_PLC.SelectedItem == null)
			{
				MessageBox.Show("未选中设备", "ERROR");
			}
			else
			{
				this.sendBuffer[14] = Convert.ToByte(_CMD_XXX_XX._CMD_MAN2_GET_MG_LINE_CURVE);
				MyTool.getMacFromString(this.sendBuffer, 15, this.listBox_PLC.SelectedItem.ToString().Substring(0, 17));
				checked
				{
					int num = 21;
					this.sendBuffer[num] = 0;
					num++;
					byte[] array = this.sendBuffer;
					int num2 = num;
					num = num2 + 1;
					array[num2] = Convert.ToByte(this.comboBox_MgLineCurve_Type.SelectedIndex);
					num += 6;
					byte[] array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_SX.Text));
					int i = 0;
					while (i < array2.Length)
					{
						byte[] array3 = this.sendBuffer;
						int num3 = num;
						num = num3 + 1;
						array3[num3] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_SY.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array4 = this.sendBuffer;
						int num4 = num;
						num = num4 + 1;
						array4[num4] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_SZ.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array5 = this.sendBuffer;
						int num5 = num;
						num = num5 + 1;
						array5[num5] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_VX.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array6 = this.sendBuffer;
						int num6 = num;
						num = num6 + 1;
						array6[num6] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_VY.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array7 = this.sendBuffer;
						int num7 = num;
						num = num7 + 1;
						array7[num7] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_VZ.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array8 = this.sendBuffer;
						int num8 = num;
						num = num8 + 1;
						array8[num8] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_VConst.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array9 = this.sendBuffer;
						int num9 = num;
						num = num9 + 1;
						array9[num9] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_VEnd.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array10 = this.sendBuffer;
						int num10 = num;
						num = num10 + 1;
						array10[num10] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_Acce.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array11 = this.sendBuffer;
						int num11 = num;
						num = num11 + 1;
						array11[num11] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_Dece.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array12 = this.sendBuffer;
						int num12 = num;
						num = num12 + 1;
						array12[num12] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_Jerk.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array13 = this.sendBuffer;
						int num13 = num;
						num = num13 + 1;
						array13[num13] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_RatioX.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array14 = this.sendBuffer;
						int num14 = num;
						num = num14 + 1;
						array14[num14] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_RatioY.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array15 = this.sendBuffer;
						int num15 = num;
						num = num15 + 1;
						array15[num15] = array2[i];
						i++;
					}
					array2 = BitConverter.GetBytes(Convert.ToDouble(this.textBox_MgLineCurve_RatioZ.Text));
					i = 0;
					while (i < array2.Length)
					{
						byte[] array16 = this.sendBuffer;
						int num16 = num;
						num = num16 + 1;
						array16[num16] = array2[i];
						i++;
					}
					// Indexed as [axis, section], with axes 0..2 taken in the order X, Y, Z.
					double[,] speeds = new double[3, 1048576];
					int[,] steps = new int[3, 1048576];
					long sectionCount = 0L;
					// The ratio texts already sent at the end of the request are parsed again here
					// to scale speeds and positions.
					double[] ratios = new double[]
					{
						Convert.ToDouble(this.textBox_MgLineCurve_RatioX.Text),
						Convert.ToDouble(this.textBox_MgLineCurve_RatioY.Text),
						Convert.ToDouble(this.textBox_MgLineCurve_RatioZ.Text)
					};
					for (;;)
					{
						if (sectionCount == 0L)
						{
							this.sendBuffer[21] = 0;
						}
						else
						{
							this.sendBuffer[21] = 1;
						}
						int j;
						for (j = 0; j <= 3; j++)
						{
							this.sendCount = num;
							this.sendFlag = 1;
							this.receiveCount = 0;
							this.receiveFlag = 1;
							int k = 0;
							while (this.receiveCount == 0)
							{
								System.Threading.Thread.Sleep(1);
								if (++k >= 1500)
								{
									break;
								}
							}
							this.sendFlag = 0;
							this.receiveFlag = 0;
							int resp = this.checkPlcRespCmdMAC();
							if (resp == 1)
							{
								// Each section has three 12-byte records, one per axis, each with
								// a signed Int32 step count. A page holds at most 41 sections (11
								// + 36 * 41 = 1487 ≤ 1514).
								if (sectionCount + this.receiveBuffer[10] > speeds.GetLength(1) || 11 + 12 * this.receiveBuffer[10] * 3 > this.receiveBuffer.Length)
								{
									MessageBox.Show("曲线发生错误", "ERROR");
									return;
								}
								i = 0;
								while (i < this.receiveBuffer[10])
								{
									for (int l = 0; l < 3; l++)
									{
										speeds[l, sectionCount + i] = BitConverter.ToDouble(this.receiveBuffer, 11 + 12 * (i * 3 + l));
										// Speeds are scaled by the axis ratio when stored, so the
										// plotted speed and the per-step time of 1 / speed both
										// use the scaled value.
										speeds[l, sectionCount + i] *= ratios[l];
										steps[l, sectionCount + i] = BitConverter.ToInt32(this.receiveBuffer, 19 + 12 * (i * 3 + l));
									}
									i++;
								}
								if (this.receiveBuffer[7] == 0)
								{
									if (11 + 12 * this.receiveBuffer[10] * 3 + 28 > this.receiveBuffer.Length)
									{
										MessageBox.Show("曲线发生错误", "ERROR");
										return;
									}
									// Series 0..2 hold speed per axis and series 3..5 hold
									// position, which is the step count times the ratio.
									for (i = 0; i < 6; i++)
									{
										this.chart_MgLineCurve.Series[i].Points.Clear();
									}
									int num19 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3);
									int num20 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3 + 4);
									int num21 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3 + 8);
									int num22 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3 + 12);
									int num23 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3 + 16);
									int num24 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3 + 20);
									int num25 = BitConverter.ToInt32(this.receiveBuffer, 11 + 12 * this.receiveBuffer[10] * 3 + 24);
									double[] stepTotals = new double[3];
									double sectionStart = 0.0;
									i = 0;
									// All axes of a section start at the same sectionStart and
									// advance their own times. The next section starts when the
									// slowest axis ends. Example: X runs 2 steps at scaled speed
									// 100 and ends 0.02 later, while Y runs 1 step at 10 and ends
									// 0.1 later. The next section therefore starts 0.1 after this
									// one.
									while (i < sectionCount + this.receiveBuffer[10])
									{
										double sectionEnd = 0.0;
										double[] times = new double[3];
										for (int l = 0; l < 3; l++)
										{
											times[l] = sectionStart;
											// An axis with 0 steps adds no points in this section
											// and ends at sectionStart.
											if (steps[l, i] > 0)
											{
												for (int m = 0; m < steps[l, i]; m++)
												{
													this.chart_MgLineCurve.Series[l].Points.AddXY(times[l], speeds[l, i]);
													stepTotals[l] += 1.0;
													this.chart_MgLineCurve.Series[3 + l].Points.AddXY(times[l], stepTotals[l] * ratios[l]);
													times[l] += 1.0 / speeds[l, i];
												}
											}
											else if (steps[l, i] < 0)
											{
												// A negative count plots the speed negated and
												// counts the position down, one point per step.
												for (int m = 0; m < -steps[l, i]; m++)
												{
													this.chart_MgLineCurve.Series[l].Points.AddXY(times[l], -speeds[l, i]);
													stepTotals[l] -= 1.0;
													this.chart_MgLineCurve.Series[3 + l].Points.AddXY(times[l], stepTotals[l] * ratios[l]);
													times[l] += 1.0 / speeds[l, i];
												}
											}
											if (times[l] > sectionEnd)
											{
												sectionEnd = times[l];
											}
										}
										sectionStart = sectionEnd;
										i++;
									}
									this.textBox_MgLineCurve_Len.Text = string.Concat(new object[]
									{
										"s[0]: ",
										stepTotals[0],
										"  s[1]: ",
										stepTotals[1],
										"  s[2]: ",
										stepTotals[2],
										"  section: ",
										sectionCount + this.receiveBuffer[10],
										"  idxS0: ",
										num19,
										"  idxS1: ",
										num20,
										"  idxS2: ",
										num21,
										"  idxS3: ",
										num22,
										"  idxS4: ",
										num23,
										"  idxS5: ",
										num24,
										"  idxS6: ",
										num25
									});
									MessageBox.Show("获取曲线成功", "SUCCESS");
									return;
								}
								if (this.receiveBuffer[7] == 127)
								{
									MessageBox.Show("曲线发生错误", "ERROR");
									return;
								}
								sectionCount += this.receiveBuffer[10];
								break;
							}
							else if (resp == 2)
							{
								return;
							}
						}
						if (j > 3)
						{
							break;
						}
					}
					MessageBox.Show("获取曲线失败，请重试", "ERROR");
				}
			}
		}

		/// <summary>
		/// Command codes of the controller link: byte 14 of a request, byte 0 of its reply.
		/// </summary>
		public enum _CMD_XXX_XX : byte
		{
			_CMD_SEARCH = 1,
			_CMD_MAN2_GET_MC_CURVE = 0x21,
			_CMD_MAN2_GET_MG_LINE_CURVE = 0x22
		}

		// One Ethernet frame each. The link thread sends sendBuffer[0..sendCount) while sendFlag is
		// 1, and fills receiveBuffer, setting receiveCount last, while receiveFlag is 1.
		private byte[] sendBuffer = new byte[1514];
		private byte[] receiveBuffer = new byte[1514];
		/// <summary>
		/// volatile makes each poll on one thread read the value the other thread last wrote, not a
		/// cached one.
		/// </summary>
		private volatile int sendCount;
		private volatile int sendFlag;
		private volatile int receiveCount;
		private volatile int receiveFlag;

		/// <summary>
		/// The link thread is a background thread, so it does not keep the process alive; its loop
		/// ends once the form is disposed.
		/// </summary>
		public PLC_Bronze100()
		{
			this.InitializeComponent();
			new System.Threading.Thread(this.linkThread) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Sends each request over UDP to the controllers' endpoint from App.config. A datagram that
		/// arrives while receiveFlag is 1 waits until receiveCount is 0; while it is 0 it is dropped.
		/// </summary>
		private void linkThread()
		{
			// Port 0 binds an ephemeral local port; EnableBroadcast lets the configured address be
			// a broadcast address.
			using (UdpClient udp = new UdpClient(0))
			{
				udp.EnableBroadcast = true;
				// PlcAddress and PlcPort are read once; a missing or malformed setting throws here
				// on the link thread.
				IPEndPoint plc = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["PlcAddress"]), Convert.ToInt32(ConfigurationManager.AppSettings["PlcPort"]));
				IPEndPoint from = null;
				while (!this.IsDisposed)
				{
					if (this.sendFlag == 1)
					{
						// Clearing sendFlag after the send means each request goes out as one
						// datagram and is not resent by this loop.
						udp.Send(this.sendBuffer, this.sendCount, plc);
						this.sendFlag = 0;
					}
					if (udp.Available > 0 && (this.receiveFlag == 0 || this.receiveCount == 0))
					{
						byte[] data = udp.Receive(ref from);
						if (this.receiveFlag == 1)
						{
							// A datagram longer than 1514 bytes is cut short in the copy, while
							// receiveCount still holds its full length.
							Array.Copy(data, this.receiveBuffer, Math.Min(data.Length, this.receiveBuffer.Length));
							this.receiveCount = data.Length;
						}
					}
					else
					{
						// Sleeping while idle keeps the loop from spinning a core.
						System.Threading.Thread.Sleep(1);
					}
				}
			}
		}

		/// <summary>
		/// 1: the reply carries the command and MAC that were sent. 2: the selected controller
		/// answered another command, which is reported here. 0: nothing usable arrived.
		/// </summary>
		private int checkPlcRespCmdMAC()
		{
			// Fewer than 7 bytes cannot hold the command and the MAC.
			if (this.receiveCount < 7)
			{
				return 0;
			}
			// Bytes 1..6 of the reply must match the MAC at 15..20 of the request. A reply from
			// another controller yields 0, so the caller tries again.
			for (int i = 1; i < 7; i++)
			{
				if (this.receiveBuffer[i] != this.sendBuffer[14 + i])
				{
					return 0;
				}
			}
			if (this.receiveBuffer[0] != this.sendBuffer[14])
			{
				MessageBox.Show("设备返回的命令不符", "ERROR");
				return 2;
			}
			return 1;
		}

		/// <summary>
		/// Asks every controller for its MAC and lists each one that answers within about a second.
		/// </summary>
		private void Button_SearchClick(object sender, EventArgs e)
		{
			// The search request is only bytes 0..20, the command and the broadcast MAC.
			// receiveCount and receiveFlag are set before sendFlag so that a reply arriving right
			// after the send is kept. The handler blocks the UI thread for the whole window of
			// about one second.
			this.listBox_PLC.Items.Clear();
			this.sendBuffer[14] = Convert.ToByte(_CMD_XXX_XX._CMD_SEARCH);
			MyTool.getMacFromString(this.sendBuffer, 15, "FF-FF-FF-FF-FF-FF");
			this.sendCount = 21;
			this.receiveCount = 0;
			this.receiveFlag = 1;
			this.sendFlag = 1;
			for (int k = 0; k < 1000; k++)
			{
				System.Threading.Thread.Sleep(1);
				if (this.receiveCount != 0)
				{
					// BitConverter.ToString gives "XX-XX-XX-XX-XX-XX", the 17-character form that
					// the curve handlers cut back out of the list item.
					string mac = BitConverter.ToString(this.receiveBuffer, 1, 6);
					// Replies with another command, shorter than 7 bytes, or from a MAC already
					// listed are skipped.
					if (this.receiveCount >= 7 && this.receiveBuffer[0] == this.sendBuffer[14] && !this.listBox_PLC.Items.Contains(mac))
					{
						this.listBox_PLC.Items.Add(mac);
					}
					// Resetting receiveCount lets the link thread deliver the next waiting
					// datagram.
					this.receiveCount = 0;
				}
			}
			// Clearing receiveFlag after the window makes the link thread drop later replies.
			this.receiveFlag = 0;
		}
	}
}
