using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

	/// <summary>
	/// Runs a job that may open modal boxes, answers each with the given result, and returns the
	/// texts of the message boxes answered (Mono's message box keeps its text in msgbox_text).
	/// </summary>
	public static List<string> Answering(Action job, DialogResult answer = DialogResult.OK)
	{
		List<string> said = new List<string>();
		Timer t = new Timer();
		t.Interval = 100;
		t.Tick += delegate
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null)
					said.Add((string)text.GetValue(f));
				f.DialogResult = answer;
			}
		};
		t.Start();
		try { job(); } finally { t.Dispose(); }
		return said;
	}

	/// <summary>
	/// The output form that an input form's AutoDesign opened.
	/// </summary>
	public static T Opened<T>(Form input)
	{
		return (T)input.GetType().GetField("Out1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(input);
	}
}
