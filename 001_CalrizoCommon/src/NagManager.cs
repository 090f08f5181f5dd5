/*
 * Runs NagThread on a separate thread, using a title and message list kept in static fields, and
 * stops it by clearing running and aborting the thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;
using System.Threading;
using System.Collections;

namespace Calrizo.Common
{
	public partial class NagManager
	{
		private static bool running;
		private static ArrayList NagStrings;
		private static string title;
		private static TimeSpan DELAY;
		private static Thread thisThread;

		public static void BeginNagging(string NewTitle, ArrayList NewNagStrings)
		{
			running = true;
			NagStrings = NewNagStrings;
			title = NewTitle;
			thisThread = new Thread(new ThreadStart(NagThread));
			thisThread.Start();
		}
		public static void Stop()
		{
			running = false;
			// Exceptions from Abort are swallowed, including the null reference raised if Stop
			// runs before BeginNagging.
			try
			{
				thisThread.Abort();
			}
			catch
			{
			}
		}
	}
}
