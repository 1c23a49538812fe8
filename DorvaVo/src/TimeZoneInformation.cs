/*
 * Managed mirrors of the Win32 time zone structures for P/Invoke; sequential layout, Unicode
 * strings and fixed inline sizes keep field order and offsets identical to the native layout.
 */
using System.Runtime.InteropServices;

namespace DorvaVo
{
	/// <summary>
	/// Win32 TIME_ZONE_INFORMATION
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TimeZoneInformation
	{
		/// <summary>
		/// Minutes, with UTC = local time + Bias.
		/// </summary>
		public int Bias;
		/// <summary>
		/// Inline 32-char buffer including the terminator; longer names are truncated.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string StandardName;
		public MainForm.SYSTEMTIME StandardDate;
		public int StandardBias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string DaylightName;
		public MainForm.SYSTEMTIME DaylightDate;
		public int DaylightBias;
	}

	/// <summary>
	/// Win32 DYNAMIC_TIME_ZONE_INFORMATION
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct DynamicTimeZoneInformation
	{
		public int Bias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string StandardName;
		public MainForm.SYSTEMTIME StandardDate;
		public int StandardBias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string DaylightName;
		public MainForm.SYSTEMTIME DaylightDate;
		public int DaylightBias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string TimeZoneKeyName;
		/// <summary>
		/// One byte (native BOOLEAN), not the default four-byte BOOL, which would shift the layout.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool DynamicDaylightTimeDisabled;
	}
}
