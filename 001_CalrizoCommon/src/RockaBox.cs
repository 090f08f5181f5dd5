/*
 * Form base that fades itself in after loading and fades out while closing. On load, a new thread
 * waits FADE_DELAY and then marshals fadeIn onto the form's thread. Closing runs fadeOut before
 * the form goes away. Both fades move opacity in steps of 0.1, with about 200 ms between steps,
 * capped at MAX_OPACITY. The three mouse handlers share XDiff and YDiff as the drag offset.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Calrizo.Common
{
	public class RockaBox : System.Windows.Forms.Form
	{
		private const int FADE_DELAY = 300;	// millisecond

		private readonly TimeSpan FADESTEP = new TimeSpan(0, 0, 0, 0, 200);

		public double MAX_OPACITY = 1.0;

		/// <summary>
		/// -1 means no drag is in progress. A left press stores where the cursor sits inside the
		/// form.
		/// </summary>
		private int XDiff = -1;
		private int YDiff = -1;

		public RockaBox()
		{
			this.Load += new EventHandler(this.MainWindow_Loaded);
			this.Closing += new CancelEventHandler(this.MainWindow_Closing);
		}

		private void fadeWait()
		{
			// Loops in 1 ms sleeps until FADESTEP has passed, keeping the calling thread blocked
			// for the whole wait.
			DateTime before = DateTime.Now;
			DateTime after = before + FADESTEP;
			while( DateTime.Now < after)
			{
				Thread.Sleep(1);
			}
		}

		public void fadeOut()
		{
			// Starts from MAX_OPACITY rather than the current opacity, so a form closed partway
			// through fading in jumps up before fading.
			this.Opacity = MAX_OPACITY;

			while(this.Opacity > 0)
			{
				fadeWait();
				this.Opacity -= 0.1;
			}
		}

		public void fadeIn()
		{
			this.Opacity = 0;

			while(this.Opacity < MAX_OPACITY)///For each opacity change towards full opacity do the following:
			{
				fadeWait();
				// Math.Min clamps the last step. With MAX_OPACITY 0.7, opacity climbs by 0.1 and
				// ends at exactly 0.7 instead of overshooting.
				this.Opacity = Math.Min(this.Opacity + 0.1, MAX_OPACITY);
			}
		}

		protected void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			fadeOut();

		}

		protected void MainWindow_Loaded(object sender, EventArgs e)
		{
			new Thread(new ThreadStart(DelayedFadeIn)).Start();
		}

		public void DelayedFadeIn()
		{
			Thread.Sleep(RockaBox.FADE_DELAY);
			// The form fades in on its own thread, as it fades out.
			this.BeginInvoke(new MethodInvoker(fadeIn));
		}

		protected void RockaBox_MouseDown(object sender, MouseEventArgs args)
		{
			if(XDiff < 0 && args.Button == MouseButtons.Left)
			{
				XDiff = args.X;
				YDiff = args.Y;
			}
		}

		protected void RockaBox_MouseUp(object sender, MouseEventArgs args)
		{
			if(args.Button == MouseButtons.Left)
			{
				XDiff = -1;
				YDiff = -1;
			}
		}

		protected void RockaBox_MouseMove(object sender, MouseEventArgs args)
		{
			if(XDiff >= 0 && args.Button == MouseButtons.Left)
			{
				// Grabbed at (10,5), a move event at (14,5) shifts the form 4 px right, which puts
				// the grab point back under the cursor.
				Left += args.X - XDiff;
				Top += args.Y - YDiff;
			}
		}
	}
}
