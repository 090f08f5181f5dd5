using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Threading; 

namespace Calrizo.Common
{
	public class AlertBox : Common.RockaBox
	{
		#region Private Members
		#region UI Members
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label_Message;
		private System.Windows.Forms.Button button_Red;

		private System.ComponentModel.Container components = null;
		#endregion

		/* whether the user wants to quit or not */
		private bool result = false;
		
		/* We're going to show the alert box for this amount of time */
		private TimeSpan TimeShown = DEFAULT_TIMESPAN;

		private const int NORMAL_WIDTH = 225;
		private const int NORMAL_HEIGHT = 154;

		/* A default length of time to display the AlertBox */
		private static readonly TimeSpan DEFAULT_TIMESPAN = new TimeSpan(0, 0, 5);
		
		/* Store of coordianates where the first message box will pop up */
		private static int DEFAULT_X;
		private static int DEFAULT_Y;
		private static readonly int LEFT;
		private static readonly int TOP;

		/* Keep track of where to show subsequent Alerts - should be recircled to default */
		private static int CURRENT_X;
		private static int CURRENT_Y;

		/* Keeps track of number of AlertBoxes */
		private static int AlertCount;
		#endregion
		#region Private Methods
		/* The first box sits in the bottom right corner of the primary screen's working area */
		static AlertBox()
		{
			// Positions are fixed once from the primary screen's working area; later screen
			// changes are not picked up.
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			LEFT = area.Left;
			TOP = area.Top;
			DEFAULT_X = area.Right - NORMAL_WIDTH;
			DEFAULT_Y = area.Bottom - NORMAL_HEIGHT;
			CURRENT_X = DEFAULT_X;
			CURRENT_Y = DEFAULT_Y;
		}

		/// <summary>
		/// Constructs an Alert Box with no text or title
		/// Shown for a default amount of time
		/// </summary>
		private AlertBox(int style) 
		{
			#region UI Setup Code
			// Any style other than 1 to 3 keeps the style 0 image.
			string mapResource = "AlertBox_style0.png";

			// Set before the form loads, so the fade-in stops at 70% opacity.
			this.MAX_OPACITY = 0.7;
			InitializeComponent();

			switch(style)
			{
				case 1:
					mapResource = "AlertBox_Style1.png";
					break;
				case 2:
					mapResource = "AlertBox_style2.png";
					break;
				case 3:
					mapResource = "AlertBox_style3.png";
					break;
			}

			Bitmap map = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Common." + mapResource));
			// The colour of the top-left pixel marks the see-through part of the style image.
			map.MakeTransparent(map.GetPixel(0,0));
			this.BackgroundImage = map;
			this.TransparencyKey = map.GetPixel(0,0);
			#endregion
		}

		#region AlertBox UI Code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(AlertBox));
			this.label_Title = new System.Windows.Forms.Label();
			this.label_Message = new System.Windows.Forms.Label();
			this.button_Red = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Title
			// 
			this.label_Title.BackColor = System.Drawing.Color.Transparent;
			this.label_Title.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_Title.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.label_Title.Location = new System.Drawing.Point(24, 13);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(144, 24);
			this.label_Title.TabIndex = 0;
			this.label_Title.Text = "Title";
			this.label_Title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertBox_MouseDown);
			// 
			// label_Message
			// 
			this.label_Message.BackColor = System.Drawing.Color.Transparent;
			this.label_Message.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_Message.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.label_Message.Location = new System.Drawing.Point(24, 59);
			this.label_Message.Name = "label_Message";
			this.label_Message.Size = new System.Drawing.Size(168, 79);
			this.label_Message.TabIndex = 2;
			this.label_Message.Text = "This label will display to the user the message that the programmer wants to conv" +
				"ey!";
			this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label_Message.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertBox_MouseDown);
			// 
			// button_Red
			// 
			this.button_Red.BackColor = System.Drawing.Color.Transparent;
			this.button_Red.Font = new System.Drawing.Font("Impact", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Red.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.button_Red.Image = ((System.Drawing.Image)(resources.GetObject("button_Red.Image")));
			this.button_Red.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button_Red.Location = new System.Drawing.Point(175, 18);
			this.button_Red.Name = "button_Red";
			this.button_Red.Size = new System.Drawing.Size(26, 23);
			this.button_Red.TabIndex = 4;
			this.button_Red.Click += new System.EventHandler(this.button_Red_Click);
			// 
			// AlertBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(220, 153);
			this.Controls.Add(this.button_Red);
			this.Controls.Add(this.label_Message);
			this.Controls.Add(this.label_Title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AlertBox";
			this.Opacity = 0;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MessageRockaBox";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.Purple;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlertBox_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region CountDown
		private static void CountDown()
		{
			// Slots reset to the first corner only once every shown box has counted itself off;
			// the floor of 0 keeps extra calls from going negative.
			AlertCount -= 1;
			if(AlertCount<1)
			{
				AlertCount = 0;
				CURRENT_X = DEFAULT_X;
				CURRENT_Y = DEFAULT_Y;
			}
		}
		#endregion
		
		#region Events
		private void button_Red_Click(object sender, System.EventArgs e)
		{
			// The red button means dismissed; a click anywhere else on the box returns true.
			this.result = false;
			CountDown();

			this.Close();
		}

		private void AlertBox_MouseDown(object sender, MouseEventArgs args)
		{
			this.result = true;
			CountDown();
	
			this.Close();
		}
		#endregion

		/* This is ran in a separate thread */
		public void DelayedClose()
		{
			Thread.Sleep(TimeShown);

			// Closed on its own thread, and only while shown: a box clicked closed is hidden and
			// counted off already, or its window, which BeginInvoke needs, is gone. While another
			// box is shown modally, Mono disables this one and then ignores Close; a dialog result
			// ends its ShowDialog all the same.
			try
			{
				this.BeginInvoke(new MethodInvoker(delegate
				{
					if (this.Visible)
					{
						this.result = false;
						CountDown();
						this.DialogResult = DialogResult.Cancel;
					}
				}));
			}
			catch (InvalidOperationException)
			{
			}
		}
		#endregion

		#region Public Member Functions
		/// <summary>
		/// Displays a message box with a given message and title
		/// Shown for a given amount of time
		/// </summary>
		/// <param name="message">Message displayed</param>
		/// <param name="title">Title of the message box</param>
		/// <param name="style">Style of the message box background</param>
		/// <param name="time_shown">The amount of time this box will be shown</param>
		/// <returns>true if the user clicked the box, false otherwise</returns>
		public new static bool Show(string message, string title, int style, TimeSpan time_shown)
		{
			AlertBox boxy = new AlertBox(style);
			boxy.label_Title.Text = title;
			boxy.Text = title;
			boxy.label_Message.Text = message;
			boxy.TimeShown = time_shown;

			// Boxes stack upward from the corner, then wrap one column left. With a 1024x768
			// working area at the origin, boxes go at Y 614, 460, 306 and 152; the next Y, -2, is
			// above the top, so it returns to 614 at X 574.
			boxy.Top = CURRENT_Y;
			boxy.Left = CURRENT_X;
			AlertCount++;

			CURRENT_Y -= AlertBox.NORMAL_HEIGHT;

			if(CURRENT_Y < TOP)
			{
				CURRENT_Y = DEFAULT_Y;
				CURRENT_X -= NORMAL_WIDTH;
				// Once a column would pass the left edge, placement starts over at the first
				// corner, overlapping earlier boxes.
				if(CURRENT_X<LEFT) CURRENT_X = DEFAULT_X;
			}

			// The timer starts before ShowDialog, which blocks this caller until the box closes by
			// click or timeout.
			new Thread(new ThreadStart(boxy.DelayedClose)).Start();

			boxy.ShowDialog();
			boxy.Dispose();

			// result is a plain field, still readable after Dispose.
			return boxy.result;
		}

		/// <summary>
		/// Displays a message box with a given message and title
		/// Shown for a default amount of time
		/// </summary>
		/// <param name="message">Message displayed</param>
		/// <param name="title">Title of the message box</param>
		/// <param name="style">Style of the message box background</param>
		/// <returns>true if the user clicked the box, false otherwise</returns>
		public new static bool Show(string message, string title, int style)
		{
			return AlertBox.Show(message, title, style, DEFAULT_TIMESPAN);
		}

		/// <summary>
		/// Displays a message box with a given message and title
		/// Shown for a given amount of time
		/// </summary>
		/// <param name="message">Message displayed</param>
		/// <param name="title">Title of the message box</param>
		/// <param name="time_shown">The amount of time this box will be shown</param>
		/// <returns>true if the user clicked the box, false otherwise</returns>
		public new static bool Show(string message, string title, TimeSpan time_shown)
		{
			return AlertBox.Show(message, title, 0, time_shown);
		}

		/// <summary>
		/// Displays a message box with a given message and title
		/// Shown for a default amount of time
		/// </summary>
		/// <param name="message">Message displayed</param>
		/// <param name="title">Title of the message box</param>
		/// <returns>true if the user clicked the box, false otherwise</returns>
		public new static bool Show(string message, string title)
		{
			return AlertBox.Show(message, title, 0);
		}
		#endregion
	}
}
