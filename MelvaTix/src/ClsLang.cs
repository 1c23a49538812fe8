/*
 * Holds the updater's user-facing texts as public fields, English by default, which the
 * constructor overwrites with German ones. Callers build one instance from the language code and
 * read the fields. sDownProzent is a format string that needs three arguments, in the order
 * loaded, total, percent.
 */
namespace MelvaTix
{
	/// <summary>
	/// Texte des Updaters in der Sprache, die DorvaVo als letzten Parameter übergibt.
	/// Deutsch und Englisch; jede andere Sprache bekommt die englischen Texte.
	/// </summary>
	public class ClsLang
	{
		public string sCheckSolrozaServer = "Checking connection to the SOLROZA server ...";
		public string sCheckSolrozaServerErr = "The SOLROZA server does not answer. Please try again later.";
		public string sCheckSolrozaServerOk = "Connection to the SOLROZA server: OK";
		public string sBeenden = "Exit";
		public string sNeueVersion = "New version";
		public string sVersionsDatum = "Release date";
		// {0} geladen, {1} gesamt, {2} Prozent
		public string sDownProzent = "{0} of {1} downloaded ({2} %)";
		public string sFehler = "Error";
		public string sDownloadOk = "Download complete.";
		public string sStarteSetup = "Starting setup ...";
		public string sDownloadErr = "The download failed.";
		public string sStarteSetupErr = "The setup could not be started.";

		public ClsLang(string language)
		{
			// Ordinal, case-sensitive comparison: only exactly "DE" switches the texts, while
			// "de", null or an empty string all keep the English field initialisers.
			if (language != "DE")
			{
				return;
			}
			sCheckSolrozaServer = "Verbindung zum SOLROZA-Server wird geprüft ...";
			sCheckSolrozaServerErr = "Der SOLROZA-Server antwortet nicht. Bitte versuchen Sie es später erneut.";
			sCheckSolrozaServerOk = "Verbindung zum SOLROZA-Server: OK";
			sBeenden = "Beenden";
			sNeueVersion = "Neue Version";
			sVersionsDatum = "Versionsdatum";
			// Keeps the three placeholders of the English text in the same order, so one
			// string.Format call with three arguments works for both languages.
			sDownProzent = "{0} von {1} geladen ({2} %)";
			sFehler = "Fehler";
			sDownloadOk = "Download abgeschlossen.";
			sStarteSetup = "Setup wird gestartet ...";
			sDownloadErr = "Der Download ist fehlgeschlagen.";
			sStarteSetupErr = "Das Setup konnte nicht gestartet werden.";
		}
	}
}
