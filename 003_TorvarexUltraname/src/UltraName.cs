using System;
using System.Collections;
using System.Reflection;

namespace Torvarex.Ultraname
{
	class UltraName
	{
		/// <summary>
		/// Being a const, this value is fixed when the program is built and cannot be changed at
		/// run time.
		/// </summary>
		internal const bool REGISTERED = false;
		/// <summary>
		/// MaxValue means no expiry date is in force until something assigns a real one.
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
		
		/// <summary>
		/// The assembly name doubles as the caption for message boxes.
		/// </summary>
		internal static string titleString = Assembly.GetExecutingAssembly().GetName().Name;
		private static string versionString = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		
		private static bool usingGUI = true;
		internal static bool workOrdered = true;
		/// <summary>
		/// This is the one shared list of full paths. The GUI adds to and removes from it directly,
		/// and it keeps no duplicates.
		/// </summary>
		internal static ArrayList filesList = new ArrayList();
		private static bool require_enter = false;
	}
}
