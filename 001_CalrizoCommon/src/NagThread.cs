using System;
using System.Threading;

namespace Calrizo.Common
{
	public partial class NagManager
	{
		static NagManager()
		{
			DELAY = new TimeSpan(0, 1, 0);
		}

		/* Shows the strings in turn, cycling, the first at once and each next one after DELAY */
		private static void NagThread()
		{
			for (int which = 0; running; which = (which + 1) % NagStrings.Count)
			{
				AlertBox.Show((string)NagStrings[which], title);
				Thread.Sleep(DELAY);
			}
		}
	}
}
