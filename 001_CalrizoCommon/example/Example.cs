/*
 * Runs one call into the Calrizo.Common library, picked by the first command-line argument, and
 * prints what it returns. The second argument is the text or value for that call. The nested
 * Product and Strings classes supply the checksum and string table that the activation and
 * language calls need.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace Calrizo.Common.Example
{
	/// <summary>
	/// Calls each box and helper of the Calrizo.Common library from its arguments and prints
	/// what came back.
	/// </summary>
	class Example
	{
		class Product : ActivatedObject
		{
			public Product()
			{
				// The checksum is set in the constructor, so it is already in place when the
				// "activate" case assigns a key. The tests show that a key set without a checksum
				// is refused.
				ClassChecksum = 7919;
			}
		}

		class Strings : Internationalizer
		{
			protected override void initialize()
			{
				// The size is set before any row is indexed. Row 1 has no "tl" entry, so in
				// Tagalog it falls back to "Goodbye".
				StringTableSize = 2;
				stringTable[0]["en"] = "Hello";
				stringTable[0]["tl"] = "Kumusta";
				stringTable[1]["en"] = "Goodbye";
			}
		}

		[STAThread]
		static void Main(string[] args)
		{
			// A missing argument becomes an empty string, so running with no arguments reaches the
			// usage text.
			string command = args.Length > 0 ? args[0] : "";
			string text = args.Length > 1 ? args[1] : "";
			switch (command)
			{
				case "message":
					Console.WriteLine(MessageRockaBox.Show(text, "Example", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
					break;
				case "tip":
					Console.WriteLine(MessageRockaBox.TipOfTheDay(text));
					break;
				case "alert":
					// STYLE defaults to 0. A non-numeric STYLE or SECONDS makes Parse throw.
					int style = args.Length > 2 ? int.Parse(args[2]) : 0;
					Console.WriteLine(args.Length > 3
						? AlertBox.Show(text, "Example", style, TimeSpan.FromSeconds(double.Parse(args[3])))
						: AlertBox.Show(text, "Example", style));
					break;
				case "nag":
					// Every argument from index 2 on becomes a nag string, so "nag 5 A B" nags
					// with A and B.
					NagManager.BeginNagging("Example", new ArrayList(args).GetRange(2, args.Length - 2));
					Thread.Sleep(TimeSpan.FromSeconds(double.Parse(text)));
					NagManager.Stop();
					break;
				case "activate":
					new Product().ActivationKey = text;
					// Activated and Licensee are static, so they report the key just given to a
					// Product that is then discarded.
					Console.WriteLine("Activated: " + ActivatedObject.Activated);
					Console.WriteLine("Licensee: " + ActivatedObject.Licensee);
					break;
				case "language":
					Strings strings = new Strings();
					strings.Language = text;
					Console.WriteLine(strings.Language + ": " + strings.StringNumber(0) + ", " + strings.StringNumber(1));
					break;
				case "uninstall":
					new InstallerPromotion().Uninstall(new Hashtable());
					Console.WriteLine("Uninstall complete");
					break;
				default:
					Console.WriteLine("Usage: mono Example.exe message TEXT | tip TEXT | alert TEXT [STYLE] [SECONDS]");
					Console.WriteLine("       | nag SECONDS TEXT... | activate KEY | language CODE | uninstall");
					break;
			}
		}
	}
}
