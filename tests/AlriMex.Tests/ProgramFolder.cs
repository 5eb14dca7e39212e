using System.IO;
using System.Windows.Forms;
using Xunit;

// The forms share files in the program folder, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program reads and writes its data files in Application.StartupPath, which under the test
/// host is the host's folder, not the test output. Prepare copies the data files that the build
/// puts beside AlriMex.dll there afresh, so every test starts from the shipped files.
/// </summary>
static class ProgramFolder
{
	public static string Prepare()
	{
		string from = System.AppDomain.CurrentDomain.BaseDirectory;
		string to = Application.StartupPath;
		foreach (string pattern in new[] { "*.xml", "*.ico", "*.bmp" })
			foreach (string file in Directory.GetFiles(from, pattern))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
		File.Delete(Path.Combine(to, "Config.xml"));
		Directory.CreateDirectory(Path.Combine(to, "XML"));
		Directory.CreateDirectory(Path.Combine(to, "XMLUNFIRED"));
		return to;
	}
}
