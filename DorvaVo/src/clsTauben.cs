namespace DorvaVo
{
	/// <summary>
	/// Eine Taube aus dem Uhrenstreifen
	/// </summary>
	public class clsTauben
	{
		public string rfg;
		public string einrfg;
		public string ring;
		public string el;
		public string ankunft;
		public string signatur;
		public string status;
		public string teamUngarn;
	}
}
