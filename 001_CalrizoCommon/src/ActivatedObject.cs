/*
 * Keeps one process-wide activation state in static fields, so every subclass instance shares it.
 * A subclass sets ClassChecksum first; then the ActivationKey setter on any instance decodes the
 * key into a licensee name and sets the activated flag. The static properties read that state
 * back.
 */
namespace Calrizo.Common
{
	public abstract class ActivatedObject
	{
		private static string ACTIVATION_FAILURE = "INVALID ACTIVATION KEY";

		internal static bool m_activated = false;
		internal static string m_licensee = "Not Activated";
		/// <summary>
		/// int.MinValue marks the checksum as unset, and the key setter will not decode anything
		/// until ClassChecksum replaces it.
		/// </summary>
		internal static int m_checksum = int.MinValue;

		/* To Activate */
		protected static int ClassChecksum
		{ set { m_checksum = value; } }

		public string ActivationKey 
		{
			set 
			{ 
				if (value.Length < 1) 
				{ 
					m_activated = false;
					m_licensee = ACTIVATION_FAILURE;
				} 
				else 
				{
					m_licensee = ""; 

					if(m_checksum == int.MinValue)
					{
						m_licensee = "CAN'T ACTIVATE UNLESS CHECKSUM IS SET FIRST";
					} 
					else 
					{
						string key = value; 
						long checkValue = long.MinValue;

						// Each licensee character takes 16 hex digits, so a key whose length is
						// not a multiple of 16 fails before decoding and leaves m_activated as it
						// was.
						if(key.Length%16 != 0) 
						{
							m_licensee = ACTIVATION_FAILURE;
						} 
						else 
						{
							// With checksum 3, the chunk 00000000000000C3 parses to 195, and 195/3
							// = 65 gives 'A'; integer division drops any remainder.
							for(int i = 0; i < key.Length; i+=16)
							{
								try 
								{
									// Advance through the key 16 chars at a time
									string sub = key.Substring(i, 16);
									// parse the hex value of the key
									checkValue = long.Parse(sub, System.Globalization.NumberStyles.HexNumber);
									// divide by the checksum to get the key's char
									char c = (char) (checkValue/m_checksum);
									m_licensee += c;
								}
								catch 
								{  // Parsing error
									// A chunk that is not hex, or a zero checksum, ends decoding
									// here without changing m_activated.
									m_licensee = ACTIVATION_FAILURE;
									return;
								}
							}
							m_activated = true; 
						}
					}
				}
			} 
		}

		/* Properties */
		public static string Licensee { get { return m_licensee; } }
		public static bool NotActivated { get { return !m_activated; } }
		public static bool Activated { get { return m_activated; } }

		/* Methods */
		protected ActivatedObject()
		{
		}
	}
}
