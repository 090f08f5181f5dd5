/*
 * Tests UltraName in two ways: as a separate mono process in console mode, and in-process through
 * its window. Each test gets a fresh random temp folder, removed afterward, whose files each
 * contain their own name. After renaming, the content shows which file each new name came from.
 * Console runs get a HOME inside that folder, so the values.xml the program writes lands there and
 * its trial date can be edited. Window tests reach private members by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using Torvarex.Ultraname;

namespace Tests
{
	[TestFixture, RequiresSTA, Timeout(60000)]
	public class UltraNameTests
	{
		private string folder;

		[SetUp]
		public void MakeFolder()
		{
			// GetRandomFileName gives each test its own folder. TearDown deletes it recursively,
			// files and all.
			folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
		}

		[TearDown]
		public void RemoveFolder()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Returns full paths in the order given and writes each file's name as its content.
		/// </summary>
		private string[] files(params string[] names)
		{
			string[] paths = new string[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				paths[i] = Path.Combine(folder, names[i]);
				File.WriteAllText(paths[i], names[i]);
			}
			return paths;
		}

		private string[] listed()
		{
			// Returns bare names in the file system's order, which is why the tests compare them
			// with AreEquivalent.
			return Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName);
		}

		/// <summary>
		/// Runs UltraName.exe as a user does, with a HOME of its own, and returns what it printed.
		/// </summary>
		private string run(string home, params string[] args)
		{
			// Each argument is quoted, so paths with spaces stay one argument. The path of the
			// assembly holding UltraName is the program to run.
			ProcessStartInfo start = new ProcessStartInfo("mono",
				"\"" + typeof(UltraName).Assembly.Location + "\" \"" + string.Join("\" \"", args) + "\"");
			start.UseShellExecute = false;
			// Input is redirected and closed at once, so any prompt reads end of input instead of
			// waiting.
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			// Setting environment variables requires UseShellExecute to be false.
			start.EnvironmentVariables["HOME"] = home;
			Process process = Process.Start(start);
			process.StandardInput.Close();
			// Output is read to the end before WaitForExit, so a full pipe cannot stall the child.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}

		[Test]
		public void ConsoleModeRenamesOnAFirstRun()
		{
			string home = Path.Combine(folder, "home");
			string[] paths = files("b.txt", "a.txt", "c.jpg");
			// Given b, a, c, the files are numbered in name order with two-digit counts. For
			// example, a.txt becomes prefix IMG, "_", trip, "-", 01, with extension png:
			// IMG_trip-01.png.
			string output = run(home, "-console", "-prefix", "IMG", "-presep", "_", "-basename", "trip",
				"-sufsep", "-", "-addcount", "2", "-extension", "png", paths[0], paths[1], paths[2]);
			StringAssert.Contains("a.txt -> IMG_trip-01.png", output);
			Assert.AreEqual("a.txt", File.ReadAllText(Path.Combine(folder, "IMG_trip-01.png")));
			Assert.AreEqual("b.txt", File.ReadAllText(Path.Combine(folder, "IMG_trip-02.png")));
			Assert.AreEqual("c.jpg", File.ReadAllText(Path.Combine(folder, "IMG_trip-03.png")));

			string[] config = Directory.GetFiles(home, "values.xml", SearchOption.AllDirectories);
			// The first run records today's date in yyyy-MM-dd form.
			StringAssert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), File.ReadAllText(config[0]));
		}

		[Test]
		public void TakenNameIsSkippedAndTheRestRenamed()
		{
			// a.txt becomes x_1.txt. b.txt would become x_2.txt, which already exists, so b.txt is
			// left alone.
			string[] paths = files("a.txt", "b.txt", "x_2.txt");
			string output = run(Path.Combine(folder, "home"), "-console", "-basename", "x", "-sufsep", "_", paths[0], paths[1]);
			StringAssert.Contains("Not renaming b.txt: x_2.txt is taken", output);
			CollectionAssert.AreEquivalent(new string[] { "x_1.txt", "b.txt", "x_2.txt" }, listed());
		}

		[Test]
		public void HelpPrintsTheSwitchesAndRenamesNothing()
		{
			string[] paths = files("a.txt");
			// Help is printed even though "-?" comes after other arguments, and the one file keeps
			// its name.
			string output = run(Path.Combine(folder, "home"), "-prefix", "p", paths[0], "-?");
			foreach (string option in new string[] { "-console", "-prefix", "-presep", "-basename", "-sufsep", "-addcount", "-extension", "/?" })
			{
				StringAssert.Contains(option, output);
			}
			CollectionAssert.AreEquivalent(new string[] { "a.txt" }, listed());
		}

		[Test]
		public void ExpiredTrialRenamesNothing()
		{
			string home = Path.Combine(folder, "home");
			string[] paths = files("a.txt");
			// A run with no files just creates values.xml.
			run(home, "-console");
			string config = Directory.GetFiles(home, "values.xml", SearchOption.AllDirectories)[0];
			// Moves the recorded first run back 31 days.
			string firstRun = DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd");
			File.WriteAllText(config, File.ReadAllText(config).Replace(DateTime.Today.ToString("yyyy-MM-dd"), firstRun));

			string output = run(home, "-console", "-prefix", "p", paths[0]);
			StringAssert.Contains("expired on", output);
			CollectionAssert.AreEquivalent(new string[] { "a.txt" }, listed());
		}

		[Test]
		public void WindowRenamesAfterGo()
		{
			string[] paths = files("a.txt", "b.txt");
			string title = null;
			// Scheduled before Main, which blocks while the window is open. The fields are set,
			// then Go is clicked.
			Forms.WhenShown<GUI>(null, delegate(GUI gui)
			{
				title = gui.Text;
				gui.textBox_prefix.Text = "new";
				gui.comboBox_prefixSeparator.Text = "-";
				gui.textBox_extension.Text = "md";
				gui.button_go.PerformClick();
			});
			// Main is private. The paths array is passed as its single args parameter, so a.txt
			// becomes new-a.md.
			MethodInfo main = typeof(UltraName).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			main.Invoke(null, new object[] { paths });
			StringAssert.StartsWith("UltraName ", title);
			CollectionAssert.AreEquivalent(new string[] { "new-a.md", "new-b.md" }, listed());
		}

		[Test]
		public void DropAddsSortedWithoutDuplicatesAndMinusRemovesSelected()
		{
			string[] paths = files("a.txt", "b.txt", "c.txt");
			// filesList is static and shared, so it is cleared first.
			UltraName.filesList.Clear();
			UltraName.filesList.Add(paths[1]);
			GUI gui = new GUI();
			gui.listBox_files.DataSource = UltraName.filesList;
			gui.Show();
			MethodInfo drop = typeof(GUI).GetMethod("GUI_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
			// c, a and b are dropped, with b already listed. The list must come out as a, b, c:
			// sorted, with no duplicate.
			DataObject data = new DataObject(DataFormats.FileDrop, new string[] { paths[2], paths[0], paths[1] });
			// Calls the private drop handler directly with synthetic event data.
			drop.Invoke(gui, new object[] { gui.listBox_files, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
			CollectionAssert.AreEqual(paths, UltraName.filesList);

			gui.listBox_files.ClearSelected();
			// Selects a and c; removing them leaves only b.
			gui.listBox_files.SetSelected(0, true);
			gui.listBox_files.SetSelected(2, true);
			gui.button_Remove.PerformClick();
			CollectionAssert.AreEqual(new string[] { paths[1] }, UltraName.filesList);
			gui.listBox_files.SetSelected(0, true);
			gui.button_Remove.PerformClick();
			Assert.IsEmpty(UltraName.filesList);
			gui.Close();
		}
	}
}
