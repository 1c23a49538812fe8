// Stand-in for the programs the vendor server hands out (setup.exe, the support tool
// TeamViewerQS_de-idcbqbvtx7.exe): it only records that it ran, under which name and with
// which arguments, one line in the file named by STANDIN_RECORD (default ~/standin-runs.log).
using System;
using System.IO;

static class ProgramStandIn
{
	static void Main(string[] args)
	{
		string record = Environment.GetEnvironmentVariable("STANDIN_RECORD");
		if (string.IsNullOrEmpty(record))
		{
			record = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "standin-runs.log");
		}
		string name = Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		File.AppendAllText(record, name + "\t" + string.Join(" ", args) + Environment.NewLine);
	}
}
