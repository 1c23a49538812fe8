namespace DorvaVo
{
	/// <summary>
	/// Eine Flugkategorie: "R" Vereinsflug, "N" Nationalflug / Sonstiges, mit ihrem Text
	/// </summary>
	public class clsCategory
	{
		public string kategorie;
		public string text;
	}
}
