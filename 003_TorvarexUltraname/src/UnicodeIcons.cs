namespace Torvarex.Common.UnicodeIcons
{
	/// <summary>
	/// Marks console lines with Unicode signs.
	/// </summary>
	public class UnicodeIcons
	{
		/// <summary>
		/// Returns the message behind a warning sign.
		/// </summary>
		public static string WarnNotice(string message)
		{
			return "\u26A0 " + message;
		}
	}
}
