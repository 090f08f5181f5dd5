/*
 * Drives the library's boxes through their public entry points and checks what they return. A
 * modal box blocks the test thread, so each test first schedules Forms.Press or Forms.WhenShown,
 * whose background thread waits for the box and acts on it on the box's own thread. Only then does
 * the test make the blocking call. Private state, such as NagManager's thread, is read by
 * reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calrizo.Common;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Windows Forms dialogs need an STA thread. The timeout ends a test whose box never closes.
	/// </summary>
	[TestFixture, RequiresSTA, Timeout(60000)]
	public class LibraryTests
	{
		[Test]
		public void MessageRockaBoxReturnsTheButtonPressed()
		{
			// The three arrays line up by index: green gives Yes and tip 1, yellow gives Cancel
			// and 0, red gives No and -1.
			string[] buttons = { "button_Green", "button_Yellow", "button_Red" };
			DialogResult[] answers = { DialogResult.Yes, DialogResult.Cancel, DialogResult.No };
			int[] tips = { 1, 0, -1 };
			for (int i = 0; i < buttons.Length; i++)
			{
				// The press is scheduled before the call that blocks. A new one is needed for each
				// box, because each background thread acts only once.
				Forms.Press<MessageRockaBox>(buttons[i]);
				Assert.AreEqual(answers[i], MessageRockaBox.Show("Go on?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
				Forms.Press<MessageRockaBox>(buttons[i]);
				Assert.AreEqual(tips[i], MessageRockaBox.TipOfTheDay("A tip"));
			}
		}

		[Test]
		public void BoxFadesInToItsMaxOpacity()
		{
			// Written on the box's thread and read only after Show returns, once the box has
			// closed.
			double opacity = 0;
			Forms.WhenShown<MessageRockaBox>(null, delegate(MessageRockaBox box)
			{
				opacity = box.Opacity;
				box.Close();
			});
			// Touched from another thread, the box throws, as under a debugger on Windows.
			Control.CheckForIllegalCrossThreadCalls = true;
			MessageRockaBox.Show("Faded in", "Fade", MessageBoxButtons.OK, MessageBoxIcon.None);
			// Set back afterward so the cross-thread check covers only this box.
			Control.CheckForIllegalCrossThreadCalls = false;
			// Find hands the box over only once Opacity has reached MAX_OPACITY, so the value read
			// is the full fade-in, expected to be 0.8.
			Assert.AreEqual(0.8, opacity, 0.01);
		}

		[Test]
		public void AlertClosesItselfAndReturnsFalse()
		{
			DateTime before = DateTime.Now;
			// A box that closes itself after its time returns false, and no sooner than one
			// second.
			Assert.IsFalse(AlertBox.Show("Closes by itself", "Alert", 2, TimeSpan.FromSeconds(1)));
			Assert.GreaterOrEqual((DateTime.Now - before).TotalSeconds, 1);
		}

		[Test]
		public void SecondAlertOpensAboveTheFirst()
		{
			// The first alert runs on its own thread for 8 seconds, so the test thread can open
			// others while it is still up.
			Thread first = new Thread(delegate() { AlertBox.Show("First", "Lower", TimeSpan.FromSeconds(8)); });
			first.Start();
			// Waits until the first alert has faded in; its position is what the others are
			// measured against.
			AlertBox lower = Forms.Find<AlertBox>("Lower");
			int secondTop = 0, secondLeft = 0;
			Forms.WhenShown<AlertBox>("Upper", delegate(AlertBox box)
			{
				secondTop = box.Top;
				secondLeft = box.Left;
				((Button)box.Controls["button_Red"]).PerformClick();
			});
			AlertBox.Show("Second", "Upper", TimeSpan.FromSeconds(4));
			// Closed before its time, the second box is counted off once: once its time has run
			// out, a third still opens above it.
			Thread.Sleep(1500);
			int thirdTop = 0;
			Forms.WhenShown<AlertBox>("Third", delegate(AlertBox box) { thirdTop = box.Top; });
			AlertBox.Show("Third", "Third", TimeSpan.FromSeconds(3));
			// Waits for the first alert to close itself, so no box outlives the test.
			first.Join();
			Assert.AreEqual(lower.Left, secondLeft);
			// Each alert sits 154 pixels above the one before it at the same Left. For example, a
			// first Top of 600 gives 446, then 292.
			Assert.AreEqual(lower.Top - 154, secondTop);
			Assert.AreEqual(secondTop - 154, thirdTop);
		}

		[Test]
		public void NagManagerShowsItsStringsUntilStopped()
		{
			NagManager.BeginNagging("Nag", new ArrayList(new string[] { "Register now", "Still waiting" }));
			AlertBox alert = Forms.Find<AlertBox>("Nag");
			// The first string is shown at once.
			Assert.AreEqual("Register now", alert.Controls["label_Message"].Text);
			NagManager.Stop();
			// thisThread is private and static, so it is read by reflection. Join returns false if
			// the thread still runs after 5 seconds.
			Thread nagThread = (Thread)typeof(NagManager).GetField("thisThread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.IsTrue(nagThread.Join(5000));
		}

		/// <summary>
		/// SetChecksum lets the test set a key before the checksum exists.
		/// </summary>
		class Licensed : ActivatedObject
		{
			public void SetChecksum()
			{
				ClassChecksum = 7919;
			}
		}

		[Test]
		public void ActivatedObjectRefusesBadKeys()
		{
			Licensed licensed = new Licensed();
			licensed.ActivationKey = "0123456789ABCDEF";
			Assert.AreEqual("CAN'T ACTIVATE UNLESS CHECKSUM IS SET FIRST", ActivatedObject.Licensee);
			Assert.IsFalse(ActivatedObject.Activated);

			licensed.SetChecksum();
			// An empty key, one a character short of the 16 above, and one ending in G instead of
			// F. Each key is also the assert message, which names the one that fails.
			foreach (string key in new string[] { "", "0123456789ABCDE", "0123456789ABCDEG" })
			{
				licensed.ActivationKey = key;
				Assert.AreEqual("INVALID ACTIVATION KEY", ActivatedObject.Licensee, key);
				Assert.IsFalse(ActivatedObject.Activated, key);
			}
		}

		class Strings : Internationalizer
		{
			protected override void initialize()
			{
				StringTableSize = 2;
				stringTable[0]["en"] = "Hello";
				stringTable[0]["tl"] = "Kumusta";
				stringTable[1]["en"] = "Goodbye";
			}
		}

		/// <summary>
		/// Never sets StringTableSize.
		/// </summary>
		class Unsized : Internationalizer
		{
			protected override void initialize()
			{
			}
		}

		[Test]
		public void InternationalizerFallsBackToEnglish()
		{
			Strings strings = new Strings();
			// In "tl", row 0 is Tagalog and row 1 falls back to English. The unknown "fr" reads
			// back as "en".
			strings.Language = "tl";
			Assert.AreEqual("Kumusta", strings.StringNumber(0));
			Assert.AreEqual("Goodbye", strings.StringNumber(1));
			strings.Language = "fr";
			Assert.AreEqual("en", strings.Language);
			Assert.AreEqual("Hello", strings.StringNumber(0));
			Assert.AreEqual("Programmer Did Not Set StringTableSize", new Unsized().StringNumber(0));
		}

		[Test]
		public void UninstallShowsThePromotionAndCompletes()
		{
			// Filled on the box's thread. The asserts rely on Uninstall returning only after Close
			// has been pressed.
			string title = null, message = null, link1 = null, link2 = null;
			Forms.WhenShown<PromotionBox>(null, delegate(PromotionBox box)
			{
				title = box.Controls["label_Title"].Text;
				message = box.Controls["label_Message"].Text;
				link1 = box.Controls["button_Link1"].Text;
				link2 = box.Controls["button_Link2"].Text;
				((Button)box.Controls["button_Close"]).PerformClick();
			});
			new InstallerPromotion().Uninstall(new Hashtable());
			Assert.AreEqual("Thank You", title);
			StringAssert.StartsWith("We hope you found", message);
			Assert.AreEqual("Download Cartography", link1);
			Assert.AreEqual("Download UltraName", link2);
		}
	}
}
