namespace IxsaNor
{
	using System;

	public static class MyTool
	{
		/// <summary>
		/// Writes the six bytes of a MAC string such as 00-1B-00-00-00-01 into buffer at offset.
		/// </summary>
		public static void getMacFromString(byte[] buffer, int offset, string mac)
		{
			string[] parts = mac.Split('-');
			for (int i = 0; i < 6; i++)
			{
				buffer[offset + i] = Convert.ToByte(parts[i], 16);
			}
		}
	}
}
