/*
 * Builds a borderless promotion form that is only created through the static Show. Show fills in
 * the texts and stores each button's target, a URL or a mailto address, in the button's Tag. The
 * two download buttons, Tell a Friend and Feedback share one click handler, which passes that Tag
 * to Process.Start. Mouse down, up and move events on the form and on every child control go to
 * the inherited RockaBox handlers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Calrizo.Common
{
	/// <summary>
	/// A box that promotes other products: a title, a message, an image, two download buttons,
	/// a tell-a-friend and a feedback button that open mail, and a button that closes it.
	/// </summary>
	public class PromotionBox : Calrizo.Common.RockaBox
	{
		private Label label_Title = new Label();
		private Label label_Message = new Label();
		private PictureBox pictureBox_Image = new PictureBox();
		private Button button_Link1 = new Button();
		private Button button_Link2 = new Button();
		private Button button_TellAFriend = new Button();
		private Button button_Feedback = new Button();
		private Button button_Close = new Button();

		/// <summary>
		/// Private, so the only instances are the ones Show creates and fills.
		/// </summary>
		private PromotionBox()
		{
			this.SuspendLayout();
			this.label_Title.Name = "label_Title";
			this.label_Title.Font = new Font("Impact", 24F);
			this.label_Title.ForeColor = Color.Navy;
			this.label_Title.SetBounds(16, 8, 528, 48);
			this.label_Message.Name = "label_Message";
			this.label_Message.Font = new Font("Arial Narrow", 10F, FontStyle.Bold);
			this.label_Message.SetBounds(184, 64, 192, 200);
			this.pictureBox_Image.Name = "pictureBox_Image";
			this.pictureBox_Image.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox_Image.SetBounds(16, 64, 160, 200);
			// One handler serves four buttons; they differ only in the Tag that Show gives each.
			EventHandler open = new EventHandler(this.button_Open_Click);
			this.addButton(this.button_Link1, "button_Link1", 384, 64, open);
			this.addButton(this.button_Link2, "button_Link2", 384, 96, open);
			// addButton leaves Text empty. Fixed captions are set here, and the link captions come
			// from Show.
			this.addButton(this.button_TellAFriend, "button_TellAFriend", 16, 272, open);
			this.button_TellAFriend.Text = "Tell a Friend";
			this.addButton(this.button_Feedback, "button_Feedback", 184, 272, open);
			this.button_Feedback.Text = "Feedback";
			this.addButton(this.button_Close, "button_Close", 384, 272, new EventHandler(this.button_Close_Click));
			this.button_Close.Text = "Close";
			// The labels and image join the buttons already added, so the loop below reaches every
			// child. Otherwise a press on a child would never reach the form's handlers.
			this.Controls.AddRange(new Control[] { this.label_Title, this.label_Message, this.pictureBox_Image });
			foreach (Control control in this.Controls)
			{
				control.MouseDown += new MouseEventHandler(this.RockaBox_MouseDown);
				control.MouseUp += new MouseEventHandler(this.RockaBox_MouseUp);
				control.MouseMove += new MouseEventHandler(this.RockaBox_MouseMove);
			}
			this.BackColor = Color.White;
			this.ClientSize = new Size(560, 312);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Opacity = 0;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.MouseDown += new MouseEventHandler(this.RockaBox_MouseDown);
			this.MouseUp += new MouseEventHandler(this.RockaBox_MouseUp);
			this.MouseMove += new MouseEventHandler(this.RockaBox_MouseMove);
			// Passing false skips an immediate layout pass; every control is placed by SetBounds
			// anyway.
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Gives every button the same 160 by 24 size and colour and adds it to Controls, where the
		/// mouse-hook loop will find it.
		/// </summary>
		private void addButton(Button button, string name, int x, int y, EventHandler click)
		{
			button.Name = name;
			button.BackColor = Color.SlateGray;
			button.SetBounds(x, y, 160, 24);
			button.Click += click;
			this.Controls.Add(button);
		}

		/// <summary>
		/// Shows the box; the buttons open url1, url2, and mail to friendMail and feedbackMail.
		/// </summary>
		public static void Show(string title, string message, Stream image, bool modal,
			string text1, string url1, string text2, string url2, string friendMail, string feedbackMail)
		{
			PromotionBox box = new PromotionBox();
			box.Text = title;
			box.label_Title.Text = title;
			box.label_Message.Text = message;
			// With a null stream the picture box stays empty. A stream that is not an image makes
			// Image.FromStream throw.
			if (image != null)
			{
				box.pictureBox_Image.Image = Image.FromStream(image);
			}
			box.button_Link1.Text = text1;
			box.button_Link1.Tag = url1;
			box.button_Link2.Text = text2;
			box.button_Link2.Tag = url2;
			// The address is prefixed with "mailto:", so Process.Start opens a new mail to it. A
			// null address gives plain "mailto:".
			box.button_TellAFriend.Tag = "mailto:" + friendMail;
			box.button_Feedback.Tag = "mailto:" + feedbackMail;

			// A modal box blocks the caller until it closes. A modeless one returns at once and
			// stays open.
			if (modal)
			{
				box.ShowDialog();
			}
			else
			{
				box.Show();
			}
		}

		private void button_Open_Click(object sender, EventArgs e)
		{
			// Whatever Process.Start throws, such as for a target with no handler, is caught and
			// shown as an error box titled with this box's text.
			string target = (string)((Button)sender).Tag;
			try
			{
				Process.Start(target);
			}
			catch
			{
				MessageBox.Show("Could not open " + target, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void button_Close_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
