/*
 * Serves localized strings from an array of per-language dictionaries. The base constructor
 * registers the language codes and then calls initialize. That call runs before the subclass
 * constructor body, so initialize must set StringTableSize and fill the entries itself.
 * StringNumber looks an entry up in the selected language and falls back to "en".
 */
using System.Resources;
using System.Collections.Specialized;

namespace Calrizo.Common
{
	public abstract class Internationalizer
	{
		protected StringDictionary[] stringTable;
		private const string defaultLanguage = "en";
		private StringDictionary languageList = new StringDictionary();
		private string languageInUse = "en";
		
		protected Internationalizer()
		{
			languageList.Add(defaultLanguage, "English"); 
			languageList.Add("tl", "Tagalog"); 

			this.initialize();
		}

		public StringDictionary LanguageList { get { return languageList; } }
		protected int StringTableSize { set 
										{	stringTable = new StringDictionary[value];
											
											for (int which = 0; which < value; ++which)
											{
												stringTable[which] = new StringDictionary();
											}
										} }
		public string Language 
		{ 
			get { return languageInUse; }
			set 
			{ 
				// An unregistered code, such as "fr", selects "en" instead of throwing.
				if (languageList.ContainsKey(value) == true)
				{
					languageInUse = value; 
				}
				else
				{
					languageInUse = defaultLanguage;
				}
			} 
		}
		public string StringNumber(int which)
		{
			string tempString = "ERROR: Did not set string";
			// An index out of range, or a table not yet sized, lands in the catch. A language
			// missing from one entry returns null, which triggers the "en" retry.
			try
			{
				tempString = stringTable[which][languageInUse];

				if(tempString == null)
				{
					tempString = stringTable[which][defaultLanguage];
				}
			}
			catch
			{
				return "Programmer Did Not Set StringTableSize";
			}
			return tempString;
		}

		protected abstract void initialize();
	}
}
