/*
 * Provides an installer that setup tools run with the assembly. Installing adds nothing to the
 * standard steps, while uninstalling first shows a promotional dialog and then performs the
 * standard removal. The dialog is wrapped so that removal still happens even if showing it fails.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Reflection;

namespace Calrizo.Common
{
	/// <summary>
	/// RunInstaller(true) lets installer tools such as InstallUtil find and run this class when
	/// they scan the assembly.
	/// </summary>
	[RunInstaller(true)]
	public class InstallerPromotion : Installer
	{
		public InstallerPromotion()
		{
		}
		
		/// <summary>
		/// base.Install does all the work and records state in stateSaver for later rollback or
		/// uninstall.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
		}

		public override void Uninstall(IDictionary savedState)
		{
            // Any exception from the dialog is caught and ignored, and the finally block runs
            // base.Uninstall whether or not the dialog succeeded.
            try
            {
                // GetManifestResourceStream returns null if no embedded resource matches that
                // name. The %0D%0A sequences are URL-encoded CR LF pairs that put line breaks into
                // the mail bodies.
                PromotionBox.Show("Thank You",

                    "We hope you found this component of Collectioneer to be useful.  " +
                    "Both currently available components are available by clicking one of the buttons to the right.  " +
                    "Please take a moment to tell a friend about Calrizo Software, or to tell us what you think.  " +
                    "Visit http://vendor-site.example and watch as the Collectioneer line of products grows!",

                    Assembly.GetExecutingAssembly().GetManifestResourceStream("Promotions.collectioneer 320.gif"),
                    true,
                    "Download Cartography", "http://vendor-site.example/downloads/cartography",
                    "Download UltraName", "http://vendor-site.example/downloads/ultraname",
                    "your_friends@email.address.here?subject=Calrizo Software&body="
                          + "Greetings!  I've just tried a Collectioneer product from Calrizo Software and I thought you might like to see it yourself."
                          + "%0D%0A%0D%0A" + "Please visit http://vendor-site.example and take a look!",
                    "info@vendor-site.example?subject=Feedback on Collectioneer&body=" +
                    "Software:  " + "%0D%0A%0D%0A" +
                    "Version:  " + "3.0" + "%0D%0A%0D%0A%0D%0A" +
                    "Comments:  "
                );
            }
            catch
            {
            }
            finally
            {
                // Performs the actual removal using the state saved at install time.
                base.Uninstall(savedState);
            }
        }
	}
}
