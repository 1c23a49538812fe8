using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace DorvaVo
{
	/// <summary>
	/// SNTP-Client (RFC 4330): fragt einen Zeitserver über UDP 123 und stellt auf Wunsch die
	/// PC-Uhr nach.
	/// </summary>
	public class clsSNTPClient
	{
		private string host;

		/// <summary>
		/// Abweichung der PC-Uhr von der Serverzeit bei der letzten Abfrage
		/// </summary>
		public TimeSpan LocalClockOffset;

		private static readonly DateTime ntpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public clsSNTPClient(string host)
		{
			this.host = host;
		}

		/// <summary>
		/// Fragt den Server; ohne Antwort innerhalb von timeout ms wird eine Ausnahme geworfen.
		/// Mit updateSystemTime wird die PC-Uhr gestellt, wenn sie eine Sekunde oder mehr abweicht
		/// (der Fernabschlag rechnet in ganzen Sekunden).
		/// </summary>
		public void Connect(int timeout, bool updateSystemTime)
		{
			byte[] data = new byte[48];
			data[0] = 0x1B; // LI 0, Version 3, Modus 3 (Client)

			using (UdpClient udp = new UdpClient())
			{
				udp.Client.ReceiveTimeout = timeout;
				udp.Connect(host, 123);
				DateTime sent = DateTime.UtcNow;
				WriteTimestamp(data, 40, sent);
				udp.Send(data, data.Length);
				IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
				data = udp.Receive(ref ep);
				DateTime received = DateTime.UtcNow;

				if (data.Length < 48 || (data[0] & 0x07) != 4)
				{
					throw new Exception("SNTP: keine gültige Antwort von " + host);
				}
				DateTime serverReceive = ReadTimestamp(data, 32);
				DateTime serverTransmit = ReadTimestamp(data, 40);
				LocalClockOffset = TimeSpan.FromTicks(((serverReceive - sent) + (serverTransmit - received)).Ticks / 2);
			}

			if (updateSystemTime && Math.Abs(LocalClockOffset.TotalSeconds) >= 1)
			{
				SetTime(DateTime.UtcNow + LocalClockOffset);
			}
		}

		private static void SetTime(DateTime utc)
		{
			MainForm.SYSTEMTIME st = new MainForm.SYSTEMTIME();
			st.wYear = (ushort)utc.Year;
			st.wMonth = (ushort)utc.Month;
			st.wDayOfWeek = (ushort)utc.DayOfWeek;
			st.wDay = (ushort)utc.Day;
			st.wHour = (ushort)utc.Hour;
			st.wMinute = (ushort)utc.Minute;
			st.wSecond = (ushort)utc.Second;
			st.wMilliseconds = (ushort)utc.Millisecond;
			if (MainForm.SetSystemTime(ref st) == 0)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		private static DateTime ReadTimestamp(byte[] data, int offset)
		{
			ulong seconds = (ulong)data[offset] << 24 | (ulong)data[offset + 1] << 16 | (ulong)data[offset + 2] << 8 | data[offset + 3];
			ulong fraction = (ulong)data[offset + 4] << 24 | (ulong)data[offset + 5] << 16 | (ulong)data[offset + 6] << 8 | data[offset + 7];
			return ntpEpoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + (fraction * TimeSpan.TicksPerSecond >> 32)));
		}

		private static void WriteTimestamp(byte[] data, int offset, DateTime utc)
		{
			long ticks = (utc - ntpEpoch).Ticks;
			ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
			ulong fraction = ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
			for (int i = 0; i < 4; i++)
			{
				data[offset + i] = (byte)(seconds >> (24 - 8 * i));
				data[offset + 4 + i] = (byte)(fraction >> (24 - 8 * i));
			}
		}
	}
}
