using System.Reflection;

namespace DorvaVo
{
	/// <summary>
	/// Version, Produktname und Build-Nummer des Programms
	/// </summary>
	public class clsGetAssemblyInfo
	{
		public string _asVersion;
		public string _asProduct;
		public string _asBuildNr;

		public clsGetAssemblyInfo()
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			System.Version v = asm.GetName().Version;
			_asVersion = v.ToString();
			_asBuildNr = v.Build.ToString();
			object[] attr = asm.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			_asProduct = attr.Length > 0 ? ((AssemblyProductAttribute)attr[0]).Product : "";
		}
	}
}
