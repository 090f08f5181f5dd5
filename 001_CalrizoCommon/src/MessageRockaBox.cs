using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;

namespace Calrizo.Common
{
	public class MessageRockaBox : Calrizo.Common.RockaBox
	{
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label_Message;
		private System.Windows.Forms.Button button_Green;
		private System.Windows.Forms.Button button_Red;
		private System.Windows.Forms.Button button_Yellow;
		private System.Windows.Forms.PictureBox pictureBox_Logo;
		private System.Windows.Forms.PictureBox pictureBox_IconHelp;
		private System.Windows.Forms.PictureBox pictureBox_IconStop;
		private System.Windows.Forms.PictureBox pictureBox_IconWarning;
		private System.Windows.Forms.PictureBox pictureBox_IconInformation;
		private System.Windows.Forms.PictureBox pictureBox_IconHand;
		private System.Windows.Forms.PictureBox pictureBox_IconExclaimation;
		private System.Windows.Forms.PictureBox pictureBox_IconAsterisk;
		private System.Windows.Forms.PictureBox pictureBox_IconError;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Code read by Show after the form closes: green 1, yellow 0, red -1. It stays 0 if the
		/// form closes any other way.
		/// </summary>
		private int result = 0;

		/// <summary>
		/// Private, so forms are only created through the static Show methods. The skin is applied
		/// after InitializeComponent because the designer code sets its own BackgroundImage and a
		/// Purple TransparencyKey that would otherwise replace it. Using the top-left pixel's
		/// colour as both the bitmap's transparent colour and the form's key makes every pixel of
		/// that colour see-through.
		/// </summary>
		private MessageRockaBox()
		{
			MAX_OPACITY = 0.8;
			InitializeComponent();
			Bitmap bmpBorder = new Bitmap(Assembly.GetExecutingAssembly().
				GetManifestResourceStream("Common.MessageRockaBox.png"));
			bmpBorder.MakeTransparent(bmpBorder.GetPixel(0,0));
			BackgroundImage = bmpBorder;
			this.TransparencyKey = bmpBorder.GetPixel(0,0);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageRockaBox));
			this.label_Title = new System.Windows.Forms.Label();
			this.pictureBox_Logo = new System.Windows.Forms.PictureBox();
			this.label_Message = new System.Windows.Forms.Label();
			this.button_Green = new System.Windows.Forms.Button();
			this.button_Red = new System.Windows.Forms.Button();
			this.button_Yellow = new System.Windows.Forms.Button();
			this.pictureBox_IconHelp = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconStop = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconWarning = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconInformation = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconHand = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconExclaimation = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconAsterisk = new System.Windows.Forms.PictureBox();
			this.pictureBox_IconError = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label_Title
			// 
			this.label_Title.BackColor = System.Drawing.Color.Transparent;
			this.label_Title.Font = new System.Drawing.Font("Impact", 42F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_Title.ForeColor = System.Drawing.Color.Navy;
			this.label_Title.Location = new System.Drawing.Point(40, 64);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(368, 64);
			this.label_Title.TabIndex = 0;
			this.label_Title.Text = "Title";
			this.label_Title.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseUp);
			this.label_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseMove);
			this.label_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseDown);
			// 
			// pictureBox_Logo
			// 
			this.pictureBox_Logo.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_Logo.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_Logo.Image")));
			this.pictureBox_Logo.Location = new System.Drawing.Point(416, 16);
			this.pictureBox_Logo.Name = "pictureBox_Logo";
			this.pictureBox_Logo.Size = new System.Drawing.Size(152, 144);
			this.pictureBox_Logo.TabIndex = 1;
			this.pictureBox_Logo.TabStop = false;
			this.pictureBox_Logo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseUp);
			this.pictureBox_Logo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseMove);
			this.pictureBox_Logo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseDown);
			// 
			// label_Message
			// 
			this.label_Message.BackColor = System.Drawing.Color.Transparent;
			this.label_Message.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_Message.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.label_Message.Location = new System.Drawing.Point(96, 160);
			this.label_Message.Name = "label_Message";
			this.label_Message.Size = new System.Drawing.Size(440, 104);
			this.label_Message.TabIndex = 2;
			this.label_Message.Text = "This label will display to the user the message that the programmer wants to conv" +
				"ey!";
			this.label_Message.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseUp);
			this.label_Message.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseMove);
			this.label_Message.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseDown);
			// 
			// button_Green
			// 
			this.button_Green.BackColor = System.Drawing.Color.SlateGray;
			this.button_Green.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Green.BackgroundImage")));
			this.button_Green.Font = new System.Drawing.Font("Impact", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Green.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.button_Green.Image = ((System.Drawing.Image)(resources.GetObject("button_Green.Image")));
			this.button_Green.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Green.Location = new System.Drawing.Point(400, 264);
			this.button_Green.Name = "button_Green";
			this.button_Green.Size = new System.Drawing.Size(136, 24);
			this.button_Green.TabIndex = 3;
			this.button_Green.Text = "GREEN";
			this.button_Green.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Green.Click += new System.EventHandler(this.button_Green_Click);
			// 
			// button_Red
			// 
			this.button_Red.BackColor = System.Drawing.Color.SlateGray;
			this.button_Red.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Red.BackgroundImage")));
			this.button_Red.Font = new System.Drawing.Font("Impact", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Red.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.button_Red.Image = ((System.Drawing.Image)(resources.GetObject("button_Red.Image")));
			this.button_Red.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Red.Location = new System.Drawing.Point(56, 264);
			this.button_Red.Name = "button_Red";
			this.button_Red.Size = new System.Drawing.Size(136, 24);
			this.button_Red.TabIndex = 4;
			this.button_Red.Text = "RED";
			this.button_Red.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Red.Visible = false;
			this.button_Red.Click += new System.EventHandler(this.button_Red_Click);
			// 
			// button_Yellow
			// 
			this.button_Yellow.BackColor = System.Drawing.Color.SlateGray;
			this.button_Yellow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Yellow.BackgroundImage")));
			this.button_Yellow.Font = new System.Drawing.Font("Impact", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Yellow.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.button_Yellow.Image = ((System.Drawing.Image)(resources.GetObject("button_Yellow.Image")));
			this.button_Yellow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Yellow.Location = new System.Drawing.Point(232, 264);
			this.button_Yellow.Name = "button_Yellow";
			this.button_Yellow.Size = new System.Drawing.Size(136, 24);
			this.button_Yellow.TabIndex = 5;
			this.button_Yellow.Text = "YELLOW";
			this.button_Yellow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_Yellow.Visible = false;
			this.button_Yellow.Click += new System.EventHandler(this.button_Yellow_Click);
			// 
			// pictureBox_IconHelp
			// 
			this.pictureBox_IconHelp.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconHelp.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconHelp.Image")));
			this.pictureBox_IconHelp.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconHelp.Name = "pictureBox_IconHelp";
			this.pictureBox_IconHelp.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconHelp.TabIndex = 6;
			this.pictureBox_IconHelp.TabStop = false;
			this.pictureBox_IconHelp.Visible = false;
			this.pictureBox_IconHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseUp);
			this.pictureBox_IconHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseMove);
			this.pictureBox_IconHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseDown);
			// 
			// pictureBox_IconStop
			// 
			this.pictureBox_IconStop.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconStop.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconStop.Image")));
			this.pictureBox_IconStop.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconStop.Name = "pictureBox_IconStop";
			this.pictureBox_IconStop.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconStop.TabIndex = 7;
			this.pictureBox_IconStop.TabStop = false;
			this.pictureBox_IconStop.Visible = false;
			// 
			// pictureBox_IconWarning
			// 
			this.pictureBox_IconWarning.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconWarning.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconWarning.Image")));
			this.pictureBox_IconWarning.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconWarning.Name = "pictureBox_IconWarning";
			this.pictureBox_IconWarning.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconWarning.TabIndex = 8;
			this.pictureBox_IconWarning.TabStop = false;
			this.pictureBox_IconWarning.Visible = false;
			// 
			// pictureBox_IconInformation
			// 
			this.pictureBox_IconInformation.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconInformation.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconInformation.Image")));
			this.pictureBox_IconInformation.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconInformation.Name = "pictureBox_IconInformation";
			this.pictureBox_IconInformation.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconInformation.TabIndex = 9;
			this.pictureBox_IconInformation.TabStop = false;
			this.pictureBox_IconInformation.Visible = false;
			// 
			// pictureBox_IconHand
			// 
			this.pictureBox_IconHand.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconHand.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconHand.Image")));
			this.pictureBox_IconHand.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconHand.Name = "pictureBox_IconHand";
			this.pictureBox_IconHand.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconHand.TabIndex = 10;
			this.pictureBox_IconHand.TabStop = false;
			this.pictureBox_IconHand.Visible = false;
			// 
			// pictureBox_IconExclaimation
			// 
			this.pictureBox_IconExclaimation.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconExclaimation.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconExclaimation.Image")));
			this.pictureBox_IconExclaimation.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconExclaimation.Name = "pictureBox_IconExclaimation";
			this.pictureBox_IconExclaimation.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconExclaimation.TabIndex = 11;
			this.pictureBox_IconExclaimation.TabStop = false;
			this.pictureBox_IconExclaimation.Visible = false;
			// 
			// pictureBox_IconAsterisk
			// 
			this.pictureBox_IconAsterisk.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconAsterisk.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconAsterisk.Image")));
			this.pictureBox_IconAsterisk.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconAsterisk.Name = "pictureBox_IconAsterisk";
			this.pictureBox_IconAsterisk.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconAsterisk.TabIndex = 12;
			this.pictureBox_IconAsterisk.TabStop = false;
			this.pictureBox_IconAsterisk.Visible = false;
			// 
			// pictureBox_IconError
			// 
			this.pictureBox_IconError.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_IconError.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox_IconError.Image")));
			this.pictureBox_IconError.Location = new System.Drawing.Point(16, 160);
			this.pictureBox_IconError.Name = "pictureBox_IconError";
			this.pictureBox_IconError.Size = new System.Drawing.Size(64, 64);
			this.pictureBox_IconError.TabIndex = 13;
			this.pictureBox_IconError.TabStop = false;
			this.pictureBox_IconError.Visible = false;
			// 
			// MessageRockaBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(578, 304);
			this.Controls.Add(this.pictureBox_IconError);
			this.Controls.Add(this.pictureBox_IconAsterisk);
			this.Controls.Add(this.pictureBox_IconExclaimation);
			this.Controls.Add(this.pictureBox_IconHand);
			this.Controls.Add(this.pictureBox_IconInformation);
			this.Controls.Add(this.pictureBox_IconWarning);
			this.Controls.Add(this.pictureBox_IconStop);
			this.Controls.Add(this.pictureBox_IconHelp);
			this.Controls.Add(this.button_Yellow);
			this.Controls.Add(this.button_Red);
			this.Controls.Add(this.button_Green);
			this.Controls.Add(this.label_Message);
			this.Controls.Add(this.pictureBox_Logo);
			this.Controls.Add(this.label_Title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MessageRockaBox";
			this.Opacity = 0;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MessageRockaBox";
			this.TransparencyKey = System.Drawing.Color.Purple;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RockaBox_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the raw button code. Empty text leaves red and yellow hidden, while green is
		/// always visible and keeps its caption GREEN when given empty text. A null string throws
		/// on Length. Non-modal calls return before any click, so they yield 0.
		/// </summary>
		private static int Show(string message, string title, bool isModal, MessageBoxIcon iconSelection, string redButton, string yellowButton, string greenButton)
		{
			MessageRockaBox theRockaBox = new MessageRockaBox();
			theRockaBox.label_Title.Text = title;
			theRockaBox.Text = title;
			theRockaBox.label_Message.Text = message;

			if (redButton.Length>0)
			{
				theRockaBox.button_Red.Text = redButton;
				theRockaBox.button_Red.Visible = true;
			}
			if (yellowButton.Length>0)
			{
				theRockaBox.button_Yellow.Text = yellowButton;
				theRockaBox.button_Yellow.Visible = true;
			}
			if (greenButton.Length>0)
			{
				theRockaBox.button_Green.Text = greenButton;
			}
			// Hand and Stop share Error's enum value, Exclamation shares Warning's and Asterisk
			// shares Information's, so these cases cover every icon except None, which shows no
			// icon.
			switch (iconSelection)
			{
				case MessageBoxIcon.Error:
					theRockaBox.pictureBox_IconStop.Visible = true;
					break;
				case MessageBoxIcon.Information:
					theRockaBox.pictureBox_IconInformation.Visible = true;
					break;
				case MessageBoxIcon.Question:
					theRockaBox.pictureBox_IconHelp.Visible = true;
					break;
				case MessageBoxIcon.Warning:
					theRockaBox.pictureBox_IconWarning.Visible = true;
					break;
			}
			if (isModal)
			{
				theRockaBox.ShowDialog();
				theRockaBox.Dispose();
			}
			else
			{
				theRockaBox.Show();
			}
			return theRockaBox.result;
		}

		/// <summary>
		/// Returns the raw code: 1 for Next Tip, 0 for Done or any other close, -1 for Stop Showing
		/// Tips.
		/// </summary>
		public static int TipOfTheDay(string message)
		{
			return Show(message, "Tip of the Day", true,
				MessageBoxIcon.Information, "Stop Showing Tips", "Done", "Next Tip");
		}

		public static DialogResult Show(string message, string title, bool isModal, MessageBoxButtons buttonSelection, MessageBoxIcon iconSelection)
		{
			switch (buttonSelection)
			{
				case MessageBoxButtons.OK:
					Show(message, title, isModal, iconSelection, "", "", "OK");
					return DialogResult.OK;
				case MessageBoxButtons.YesNo:
					int theResult = Show(message, title, isModal, iconSelection, "No", "", "Yes");
					// Only 1 counts as Yes, so a 0 from a window closed without a button, or shown
					// non-modally, maps to No.
					if (theResult == 1)
						return DialogResult.Yes;
					return DialogResult.No;
				case MessageBoxButtons.OKCancel:
					theResult = Show(message, title, isModal, iconSelection, "Cancel", "", "OK");
					if (theResult == 1)
						return DialogResult.OK;
					return DialogResult.Cancel;
				// Red is No and yellow is Cancel, so closing the window without a button (code 0)
				// counts as Cancel.
				case MessageBoxButtons.YesNoCancel:
					theResult = Show(message, title, isModal, iconSelection, "No", "Cancel", "Yes");
					if (theResult == -1)
						return DialogResult.No;
					if (theResult == 0)
						return DialogResult.Cancel;
					return DialogResult.Yes;
				case MessageBoxButtons.RetryCancel:
					theResult = Show(message, title, isModal, iconSelection, "Cancel", "", "Retry");
					if (theResult == 1)
						return DialogResult.Retry;
					return DialogResult.Cancel;
				// Closing without a button gives 0, which maps to Ignore here.
				case MessageBoxButtons.AbortRetryIgnore:
					theResult = Show(message, title, isModal, iconSelection, "Abort", "Ignore", "Retry");
					if (theResult == -1)
						return DialogResult.Abort;
					if (theResult == 0)
						return DialogResult.Ignore;
					return DialogResult.Retry;
				default:
					Show(message, title, isModal, iconSelection, "", "", "OK");
					return DialogResult.OK;
			}
		}

		/// <summary>
		/// Always modal, so the result reflects the button clicked.
		/// </summary>
		public static DialogResult Show(string message, string title, MessageBoxButtons buttonSelection, MessageBoxIcon iconSelection)
		{
			return Show(message, title, true, buttonSelection, iconSelection);
		}

		private void button_Green_Click(object sender, System.EventArgs e)
		{
			this.result = 1;
			this.Close();
		}

		private void button_Yellow_Click(object sender, System.EventArgs e)
		{
			this.result = 0;
			this.Close();
		}

		private void button_Red_Click(object sender, System.EventArgs e)
		{
			this.result = -1;
			this.Close();
		}
	}
}
