using System;
using System.Threading;
using System.Windows.Forms;
using Calrizo.Common;

namespace Tests
{
	/// <summary>
	/// Acts on a box that the code under test shows modally, from a thread of its own.
	/// </summary>
	static class Forms
	{
		/// <summary>
		/// An open form of type T with this text (any text where null), once a RockaBox has faded
		/// in; after ten seconds, one that has not, or null.
		/// </summary>
		public static T Find<T>(string text) where T : Form
		{
			T found = null;
			for (int tries = 0; tries < 100; tries++)
			{
				try
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form is T && (text == null || form.Text == text))
						{
							found = (T)form;
							RockaBox box = form as RockaBox;
							if (box == null || box.Opacity >= box.MAX_OPACITY)
							{
								return found;
							}
						}
					}
				}
				catch (InvalidOperationException)
				{
					// another thread opened or closed a form meanwhile
				}
				Thread.Sleep(100);
			}
			return found;
		}

		/// <summary>
		/// Once a T is shown, runs act on it on the form's own thread.
		/// </summary>
		public static void WhenShown<T>(string text, Action<T> act) where T : Form
		{
			Thread thread = new Thread(delegate()
			{
				T form = Find<T>(text);
				if (form != null)
				{
					form.Invoke(act, form);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		public static void Press<T>(string button) where T : Form
		{
			WhenShown<T>(null, delegate(T form) { ((Button)form.Controls[button]).PerformClick(); });
		}
	}
}
