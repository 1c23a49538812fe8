using System.IO;

namespace DorvaVo
{
	public class clsFileHelper
	{
		/// <summary>
		/// true, wenn das Verzeichnis vorhanden ist; mit create wird es vorher angelegt
		/// </summary>
		public bool CheckDirectoryExists(string path, bool create)
		{
			if (!Directory.Exists(path) && create)
			{
				Directory.CreateDirectory(path);
			}
			return Directory.Exists(path);
		}

		/// <summary>
		/// Kopiert alle Dateien eines Verzeichnisses in ein anderes (vorhandene werden überschrieben)
		/// </summary>
		public bool CopyFilesFromTo(string from, string to)
		{
			try
			{
				CheckDirectoryExists(to, true);
				foreach (string file in Directory.GetFiles(from))
				{
					File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
				}
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}
	}
}
