// Stand-in for Bronze100 motion controllers (a device), to try and test the PC tool without one.
// It serves the given MACs over UDP on 127.0.0.1 and computes every reply from the request: the
// search, and the single-axis and three-axis curves, planned as a plain trapezoid (curve type and
// jerk unused) and sent in batches of at most 1,472 bytes.
// Use: mono Bronze100.exe [port [MAC ...]]
namespace IxsaNor.Stubs
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using CMD = IxsaNor.PLC_Bronze100._CMD_XXX_XX;

	public static class Bronze100
	{
		private const int MaxReply = 1472;

		// Steps in each section of a ramp.
		private const long RampSteps = 5;

		public static void Main(string[] args)
		{
			// The default port is PlcPort in src/App.config.
			int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 6100;
			string[] macs = args.Length > 1 ? args.Skip(1).ToArray() : new string[] { "00-1B-00-00-00-01", "00-1B-00-00-00-02" };
			Serve(port, macs);
			Console.WriteLine("Bronze100 stand-in on 127.0.0.1:" + port + ": " + string.Join(", ", macs));
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		}

		/// <summary>
		/// Answers requests on a background thread until the returned client is closed.
		/// </summary>
		public static UdpClient Serve(int port, string[] macs)
		{
			UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
			Dictionary<string, Queue<byte[]>> batches = new Dictionary<string, Queue<byte[]>>();
			new System.Threading.Thread(() =>
			{
				IPEndPoint from = null;
				try
				{
					while (true)
					{
						byte[] request = udp.Receive(ref from);
						string to = BitConverter.ToString(request, 15, 6);
						foreach (string mac in macs.Where(m => m == to || to == "FF-FF-FF-FF-FF-FF"))
						{
							byte[] reply = Reply(request, mac, batches);
							if (reply != null)
							{
								udp.Send(reply, reply.Length, from);
							}
						}
					}
				}
				catch (ObjectDisposedException)
				{
				}
				catch (SocketException)
				{
				}
			}) { IsBackground = true }.Start();
			return udp;
		}

		private static byte[] Reply(byte[] request, string mac, Dictionary<string, Queue<byte[]>> batches)
		{
			CMD cmd = (CMD)request[14];
			if (cmd == CMD._CMD_SEARCH)
			{
				return Frame(request[14], mac, 0, 0, 0);
			}
			if (cmd != CMD._CMD_MAN2_GET_MC_CURVE && cmd != CMD._CMD_MAN2_GET_MG_LINE_CURVE)
			{
				return null;
			}
			if (request[21] == 0)
			{
				batches[mac] = cmd == CMD._CMD_MAN2_GET_MC_CURVE ? OneAxis(request, mac) : ThreeAxes(request, mac);
			}
			Queue<byte[]> queue;
			if (!batches.TryGetValue(mac, out queue) || queue == null || queue.Count == 0)
			{
				return Frame(request[14], mac, 127, 0, 0);
			}
			return queue.Dequeue();
		}

		private static Queue<byte[]> OneAxis(byte[] request, string mac)
		{
			double[] p = Parameters(request, 37, 6);
			int[] phases = new int[7];
			List<double[]> sections = Trapezoid(BitConverter.ToInt64(request, 29), p[0], p[1], p[2], p[3], p[4], phases);
			return sections == null ? null : Batches(request[14], mac, sections, 1, phases);
		}

		/// <summary>
		/// Plans the path (SX, SY, SZ) and shares each section's steps out over the axes in
		/// proportion, rounded on the running total, so that each axis ends on its S.
		/// </summary>
		private static Queue<byte[]> ThreeAxes(byte[] request, string mac)
		{
			double[] p = Parameters(request, 29, 14);
			double length = Math.Sqrt(p[0] * p[0] + p[1] * p[1] + p[2] * p[2]);
			int[] phases = new int[7];
			long total = (long)Math.Round(length);
			List<double[]> path = Trapezoid(total, Math.Sqrt(p[3] * p[3] + p[4] * p[4] + p[5] * p[5]), p[6], p[7], p[8], p[9], phases);
			if (path == null)
			{
				return null;
			}
			List<double[]> records = new List<double[]>();
			long done = 0;
			long[] reached = new long[3];
			foreach (double[] section in path)
			{
				done += (long)section[1];
				for (int l = 0; l < 3; l++)
				{
					long target = (long)Math.Round(p[l] * done / total);
					records.Add(new double[] { section[0] * Math.Abs(p[l]) / length, target - reached[l] });
					reached[l] = target;
				}
			}
			return Batches(request[14], mac, records, 3, phases);
		}

		private static double[] Parameters(byte[] request, int offset, int count)
		{
			return Enumerable.Range(0, count).Select(i => BitConverter.ToDouble(request, offset + 8 * i)).ToArray();
		}

		/// <summary>
		/// Sections {speed, steps} from v0 up to vc at a, then down at d to v1, with a lower peak
		/// where s is too short; null where it cannot be planned. Phases gets the section index at
		/// which each of the seven phases starts; an empty phase takes the next one's.
		/// </summary>
		private static List<double[]> Trapezoid(long s, double v0, double vc, double v1, double a, double d, int[] phases)
		{
			if (s <= 0 || v0 <= 0 || vc <= 0 || v1 <= 0 || a <= 0 || d <= 0)
			{
				return null;
			}
			double vp = Math.Min(vc, Math.Sqrt((2 * a * d * s + d * v0 * v0 + a * v1 * v1) / (a + d)));
			v0 = Math.Min(v0, vp);
			v1 = Math.Min(v1, vp);
			long up = (long)((vp * vp - v0 * v0) / (2 * a));
			long down = Math.Min(s - up, (long)((vp * vp - v1 * v1) / (2 * d)));
			List<double[]> sections = new List<double[]>();
			for (long x = 0; x < up; x += RampSteps)
			{
				long n = Math.Min(RampSteps, up - x);
				sections.Add(new double[] { Math.Sqrt(v0 * v0 + a * (2 * x + n)), n });
			}
			phases[2] = phases[3] = sections.Count;
			if (s - up - down > 0)
			{
				sections.Add(new double[] { vp, s - up - down });
			}
			phases[4] = phases[5] = sections.Count;
			for (long x = down; x > 0; x -= RampSteps)
			{
				long n = Math.Min(RampSteps, x);
				sections.Add(new double[] { Math.Sqrt(v1 * v1 + d * (2 * x - n)), n });
			}
			phases[6] = sections.Count;
			return sections;
		}

		/// <summary>
		/// Replies of records {speed, steps}, axes records a section; the last with status 0 and
		/// the phase indices.
		/// </summary>
		private static Queue<byte[]> Batches(byte cmd, string mac, List<double[]> records, int axes, int[] phases)
		{
			Queue<byte[]> queue = new Queue<byte[]>();
			int sections = records.Count / axes;
			int most = (MaxReply - 11 - 28) / (12 * axes);
			for (int first = 0; first < sections; first += most)
			{
				int n = Math.Min(most, sections - first);
				bool last = first + n == sections;
				byte[] frame = Frame(cmd, mac, (byte)(last ? 0 : 1), n, 12 * n * axes + (last ? 28 : 0));
				for (int r = 0; r < n * axes; r++)
				{
					BitConverter.GetBytes(records[first * axes + r][0]).CopyTo(frame, 11 + 12 * r);
					BitConverter.GetBytes((int)records[first * axes + r][1]).CopyTo(frame, 19 + 12 * r);
				}
				for (int i = 0; last && i < 7; i++)
				{
					BitConverter.GetBytes(phases[i]).CopyTo(frame, 11 + 12 * n * axes + 4 * i);
				}
				queue.Enqueue(frame);
			}
			return queue;
		}

		private static byte[] Frame(byte cmd, string mac, byte status, int count, int size)
		{
			byte[] frame = new byte[11 + size];
			frame[0] = cmd;
			MyTool.getMacFromString(frame, 1, mac);
			frame[7] = status;
			frame[10] = (byte)count;
			return frame;
		}
	}
}
