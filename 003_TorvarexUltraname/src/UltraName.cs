/*
 * Builds rename settings and the shared filesList from command-line switches and file paths. With
 * -console it renames once. Otherwise it loops: it shows GUI filled with the last settings, reads
 * the options back after GO, renames, clears the list, and repeats while "rename more" is checked.
 * Before any renaming, an unregistered copy stores its first-run date in the current user's
 * registry, and rename refuses to work after 30 days. Any skipped file sets require_enter, so the
 * console waits for Enter at exit.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Torvarex.Common.UnicodeIcons;

namespace Torvarex.Ultraname
{
	class UltraName
	{
		/// <summary>
		/// Because this is constant false, checkTrial always runs and the expiry label is always
		/// set.
		/// </summary>
		internal const bool REGISTERED = false;
		/// <summary>
		/// Stays MaxValue until checkTrial sets it; with MaxValue, rename never stops for expiry.
		/// </summary>
		internal static DateTime expirationDate = DateTime.MaxValue;
		private static string reg_key = @"SOFTWARE\Torvarex\UltraName";  //UltraName key, which is sub-key
		private static string reg_value = @"CONFIG"; //in Torvarex key.
		
		private const string SWITCH_consoleMode = "-console";
		
		private const string SWITCH_prefix = "-prefix";
		private const string SWITCH_baseName = "-basename";
		private const string SWITCH_addCount = "-addcount";
		private const string SWITCH_extension = "-extension";
		private const string SWITCH_preSep = "-presep";
		private const string SWITCH_sufSep = "-sufsep";
		private const string SWITCH_help1 = "-h";
		private const string SWITCH_help2 = "-?";
		private const string SWITCH_help3 = "/?";
		
		internal static string titleString = Assembly.GetExecutingAssembly().GetName().Name;
		private static string versionString = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		
		private static bool usingGUI = true;
		/// <summary>
		/// Set by GUI's GO button; the GUI loop resets it to false before each pass.
		/// </summary>
		internal static bool workOrdered = true;
		/// <summary>
		/// Holds full paths without duplicates, kept sorted; GUI adds to and removes from it
		/// directly.
		/// </summary>
		internal static ArrayList filesList = new ArrayList();
		/// <summary>
		/// Set when rename skips a file, so the warnings stay on screen until Enter is pressed.
		/// </summary>
		private static bool require_enter = false;

		[STAThread]
		static void Main(string[] args)
		{
			string prefix = "", preSep = "", baseName = "", sufSep = "", extension = "";
			bool addCount = false;
			int digits = 0;

			for (int i = 0; i < args.Length; i++)
			{
				// Switches match exactly and case-sensitively; any other argument is taken as a
				// file path.
				switch (args[i])
				{
					case SWITCH_consoleMode: usingGUI = false; break;
					// args[++i] takes the next argument as the value; a value switch in last
					// position throws IndexOutOfRangeException.
					case SWITCH_prefix: prefix = args[++i]; break;
					case SWITCH_preSep: preSep = args[++i]; break;
					case SWITCH_baseName: baseName = args[++i]; break;
					case SWITCH_sufSep: sufSep = args[++i]; break;
					case SWITCH_extension: extension = args[++i]; break;
					case SWITCH_addCount:
						addCount = true;
						// A value that is not a number throws FormatException here.
						digits = int.Parse(args[++i]);
						break;
					case SWITCH_help1:
					case SWITCH_help2:
					case SWITCH_help3:
						printUsage();
						return;
					default:
						// Relative paths become absolute against the current directory, so
						// duplicate checks match the full paths that GUI adds.
						string file = Path.GetFullPath(args[i]);
						if (filesList.Contains(file))
						{
							Console.WriteLine(UnicodeIcons.WarnNotice("Not adding duplicate filename " + Path.GetFileName(file) + " to the list"));
						}
						else
						{
							filesList.Add(file);
						}
						break;
				}
			}
			filesList.Sort();

			if (!REGISTERED)
			{
				checkTrial();
			}

			if (!usingGUI)
			{
				rename(prefix, preSep, baseName, sufSep, addCount, digits, extension);
			}
			else
			{
				GUI gui;
				do
				{
					// Cleared so that closing the window without GO ends the loop.
					workOrdered = false;
					gui = new GUI();
					gui.Text = titleString + " " + versionString;
					gui.listBox_files.DataSource = filesList;
					gui.textBox_prefix.Text = prefix;
					gui.comboBox_prefixSeparator.Text = preSep;
					gui.textBox_baseName.Text = baseName;
					gui.comboBox_suffixSeparator.Text = sufSep;
					gui.checkBox_addCount.Checked = addCount;
					// A digits value of 0 shows as an empty box.
					gui.comboBox_numDigits.Text = digits > 0 ? digits.ToString() : "";
					gui.textBox_extension.Text = extension;
					if (!REGISTERED)
					{
						gui.label_expirationDate.Text = "Expires " + expirationDate.ToShortDateString();
					}
					// Blocks until the form closes, either through GO or by the user closing it.
					gui.ShowDialog();
					if (!workOrdered)
					{
						break;
					}

					prefix = gui.textBox_prefix.Text;
					preSep = gui.comboBox_prefixSeparator.Text;
					baseName = gui.textBox_baseName.Text;
					sufSep = gui.comboBox_suffixSeparator.Text;
					addCount = gui.checkBox_addCount.Checked;
					// Empty or invalid text leaves digits at 0, so rename uses the minimum width.
					int.TryParse(gui.comboBox_numDigits.Text, out digits);
					extension = gui.textBox_extension.Text;
					rename(prefix, preSep, baseName, sufSep, addCount, digits, extension);
					// The next pass starts with an empty list but keeps the last options.
					filesList.Clear();
				} while (gui.checkBox_renameMore.Checked);
			}

			if (require_enter)
			{
				Console.WriteLine("Press Enter to end.");
				Console.ReadLine();
			}
		}

		private static void printUsage()
		{
			Console.WriteLine(titleString + " " + versionString);
			Console.WriteLine("Usage: mono " + titleString + ".exe [switches] [files]");
			Console.WriteLine("  " + SWITCH_consoleMode + "          rename without opening the window");
			Console.WriteLine("  " + SWITCH_prefix + " TEXT      put TEXT before every name");
			Console.WriteLine("  " + SWITCH_preSep + " SEP       separate the prefix from the name with SEP");
			Console.WriteLine("  " + SWITCH_baseName + " TEXT    give every file the base name TEXT (adds the count)");
			Console.WriteLine("  " + SWITCH_sufSep + " SEP       separate the name from the count with SEP");
			Console.WriteLine("  " + SWITCH_addCount + " N       add a count suffix of at least N digits");
			Console.WriteLine("  " + SWITCH_extension + " EXT    give every file the extension EXT");
			Console.WriteLine("  " + SWITCH_help1 + ", " + SWITCH_help2 + ", " + SWITCH_help3 + "        print this help");
		}

		/// <summary>
		/// The first run of an unregistered copy is kept in the registry; the trial ends 30 days
		/// later.
		/// </summary>
		private static void checkTrial()
		{
			// Opens the key, or creates it on the first run.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(reg_key);
			string firstRun = (string)key.GetValue(reg_value);
			if (firstRun == null)
			{
				// The fixed invariant format lets ParseExact read the value back under any
				// culture.
				firstRun = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				key.SetValue(reg_value, firstRun);
			}
			key.Close();
			// If the first run was on day D, the expiry is midnight at the start of day D+30, and
			// rename refuses once DateTime.Now passes it.
			expirationDate = DateTime.ParseExact(firstRun, "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(30);
		}

		/// <summary>
		/// Renames the files in filesList's order, each in its own folder.
		/// </summary>
		private static void rename(string prefix, string preSep, string baseName, string sufSep,
			bool addCount, int digits, string extension)
		{
			if (DateTime.Now > expirationDate)
			{
				string expired = "This trial copy of " + titleString + " expired on " + expirationDate.ToShortDateString() + ".";
				if (usingGUI)
				{
					MessageBox.Show(expired, titleString, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					Console.WriteLine(expired);
				}
				return;
			}

			// Never fewer digits than it takes to count all the files.
			digits = Math.Max(digits, filesList.Count.ToString().Length);
			// i moves on even for skipped files, so each count stays tied to the file's position
			// in the sorted list.
			for (int i = 0; i < filesList.Count; i++)
			{
				string file = (string)filesList[i];
				string name = prefix.Length > 0 ? prefix + preSep : "";
				name += baseName.Length > 0 ? baseName : Path.GetFileNameWithoutExtension(file);
				// A fixed base name forces the count, because otherwise every file would get the
				// same name.
				if (addCount || baseName.Length > 0)
				{
					// Example: 120 files, digits 2, sufSep "_". The width becomes "120".Length =
					// 3, so the first file gets "_001".
					name += sufSep + (i + 1).ToString().PadLeft(digits, '0');
				}
				// GetExtension includes the dot and the user may type ".txt" or "txt"; trimming
				// makes both give one dot, and an empty extension gives no dot.
				string ext = (extension.Length > 0 ? extension : Path.GetExtension(file)).TrimStart('.');
				if (ext.Length > 0)
				{
					name += "." + ext;
				}
				// The new name stays in the file's own folder.
				string newFile = Path.Combine(Path.GetDirectoryName(file), name);
				bool found = File.Exists(file);

				// Skips the file if the source is gone or the target name exists, since File.Move
				// throws IOException when the destination already exists.
				if (!found || File.Exists(newFile))
				{
					Console.WriteLine(UnicodeIcons.WarnNotice("Not renaming " + Path.GetFileName(file) + ": "
						+ (found ? name + " is taken" : "no such file")));
					require_enter = true;
				}
				else
				{
					File.Move(file, newFile);
					Console.WriteLine(Path.GetFileName(file) + " -> " + name);
				}
			}
		}
	}
}
