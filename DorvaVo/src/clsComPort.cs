using System.IO.Ports;

namespace DorvaVo
{
	public class clsComPort
	{
		public string[] _aComPorts = new string[0];

		/// <summary>
		/// Liest die seriellen Schnittstellen des Systems; true, wenn es welche gibt
		/// </summary>
		public bool GetAvailableComPorts()
		{
			_aComPorts = SerialPort.GetPortNames();
			return _aComPorts.Length > 0;
		}
	}
}
