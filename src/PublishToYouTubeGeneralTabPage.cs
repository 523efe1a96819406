/*
 * A WinForms user control lays out the general tab for publishing to YouTube: account sign-in,
 * video profile, title and description, category, permission, slide range and playback options.
 * User gestures become three public events, so the host decides what sign-in, sign-out and profile
 * configuration actually do. Clicking either account link, or pressing a plain Space on it, picks
 * sign-in or sign-out by which link sent the gesture. When the account name text changes, the
 * sign-out link moves so it sits just after the measured name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace PPT2VideoUI
{
	public class PublishToYouTubeGeneralTabPage : UserControl
	{
		/// <summary>
		/// Backing delegate for YouTubeSignInRequested; it stays null until a handler subscribes.
		/// </summary>
		private EventHandler youTubeSignInRequestedHandler;

		private EventHandler youTubeSignOutRequestedHandler;

		private EventHandler videoProfilesConfigurationRequestHandler;

		private Label YouTubeAccountLabel;

		private GroupBox SlideRangeGroupBox;

		private RadioButton SelectedSlidesRadioButton;

		private RadioButton AllSlidesRadioButton;

		private Button YouTubeVideoProfileConfigureButton;

		private ComboBox YouTubeVideoProfileComboBox;

		private Label YouTubeVideoProfileLabel;

		private LinkLabel YouTubeSignInLinkLabel;

		private Label SecondsLabel;

		private Label YouTubeVideoInfoTitleLabel;

		private TextBox YouTubeVideoInfoTitleTextBox;

		private Label YouTubeVideoInfoDescrLabel;

		private TextBox YouTubeVideoInfoDescrEditBox;

		private Label YouTubeVideoInfoCategoryLabel;

		private ComboBox YouTubeVideoInfoCategoryComboBox;

		private Label YouTubeVideoInfoPrivacyLabel;

		private ComboBox YouTubeVideoInfoPrivacyComboBox;

		private GroupBox YouTubeVideoInfoGroupBox;

		private Label YouTubeAccountNameLabel;

		private PictureBox YouTubeAccountPictureBox;

		private Panel YouTubeAccountPanel;

		private PlaybackOptionsControl playbackOptions;

		/// <summary>
		/// Holds the most recent factor that form auto-scaling passed to ScaleControl.
		/// </summary>
		private SizeF _controlScaleFactors;

		private LinkLabel YouTubeSignOutLinkLabel;

		/// <summary>
		/// Released by DisposeComponents when it is non-null.
		/// </summary>
		private Container components;

		public PublishToYouTubeGeneralTabPage()
		{
			try
			{
				InitializeComponent();
			}
			catch
			{
				// If building the child controls throws, the partly built control is disposed
				// first, then the same exception propagates unchanged.
				base.Dispose(true);
				throw;
			}
		}

		public event EventHandler YouTubeSignInRequested
		{
			// Synchronized locks on the instance, so two threads subscribing at once cannot both
			// read the old delegate and lose one handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				youTubeSignInRequestedHandler = (EventHandler)Delegate.Combine(youTubeSignInRequestedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				youTubeSignInRequestedHandler = (EventHandler)Delegate.Remove(youTubeSignInRequestedHandler, value);
			}
		}

		public event EventHandler YouTubeSignOutRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				youTubeSignOutRequestedHandler = (EventHandler)Delegate.Combine(youTubeSignOutRequestedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				youTubeSignOutRequestedHandler = (EventHandler)Delegate.Remove(youTubeSignOutRequestedHandler, value);
			}
		}

		public event EventHandler VideoProfilesConfigurationRequest
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				videoProfilesConfigurationRequestHandler = (EventHandler)Delegate.Combine(videoProfilesConfigurationRequestHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				videoProfilesConfigurationRequestHandler = (EventHandler)Delegate.Remove(videoProfilesConfigurationRequestHandler, value);
			}
		}

		[SpecialName]
		protected void raise_YouTubeSignInRequested(object sender, EventArgs args)
		{
			// Copying to a local first means a handler removed between the null check and the call
			// cannot cause a null invocation.
			EventHandler eventHandler = youTubeSignInRequestedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, args);
			}
		}

		[SpecialName]
		protected void raise_YouTubeSignOutRequested(object sender, EventArgs args)
		{
			EventHandler eventHandler = youTubeSignOutRequestedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, args);
			}
		}

		[SpecialName]
		protected void raise_VideoProfilesConfigurationRequest(object sender, EventArgs args)
		{
			EventHandler eventHandler = videoProfilesConfigurationRequestHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, args);
			}
		}

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			// The factor is stored before base scaling runs, so it is already set while the base
			// call scales the control.
			_controlScaleFactors = factor;
			base.ScaleControl(factor, specified);
		}

		/// <summary>
		/// Layout is suspended on the containers while the properties are set and resumed at the
		/// end, so the layout pass runs once rather than after every change.
		/// </summary>
		private void InitializeComponent()
		{
			YouTubeAccountLabel = new Label();
			SecondsLabel = new Label();
			SlideRangeGroupBox = new GroupBox();
			SelectedSlidesRadioButton = new RadioButton();
			AllSlidesRadioButton = new RadioButton();
			YouTubeVideoProfileConfigureButton = new Button();
			YouTubeVideoProfileComboBox = new ComboBox();
			YouTubeVideoProfileLabel = new Label();
			YouTubeSignInLinkLabel = new LinkLabel();
			YouTubeVideoInfoTitleLabel = new Label();
			YouTubeVideoInfoTitleTextBox = new TextBox();
			YouTubeVideoInfoDescrLabel = new Label();
			YouTubeVideoInfoDescrEditBox = new TextBox();
			YouTubeVideoInfoCategoryLabel = new Label();
			YouTubeVideoInfoCategoryComboBox = new ComboBox();
			YouTubeVideoInfoPrivacyLabel = new Label();
			YouTubeVideoInfoPrivacyComboBox = new ComboBox();
			YouTubeVideoInfoGroupBox = new GroupBox();
			YouTubeAccountNameLabel = new Label();
			YouTubeAccountPictureBox = new PictureBox();
			YouTubeAccountPanel = new Panel();
			YouTubeSignOutLinkLabel = new LinkLabel();
			playbackOptions = new PlaybackOptionsControl();
			SlideRangeGroupBox.SuspendLayout();
			YouTubeVideoInfoGroupBox.SuspendLayout();
			((ISupportInitialize)YouTubeAccountPictureBox).BeginInit();
			YouTubeAccountPanel.SuspendLayout();
			SuspendLayout();
			YouTubeAccountLabel.AutoSize = true;
			YouTubeAccountLabel.Location = new Point(11, 16);
			YouTubeAccountLabel.Name = "YouTubeAccountLabel";
			YouTubeAccountLabel.Size = new Size(50, 13);
			YouTubeAccountLabel.TabIndex = 20;
			YouTubeAccountLabel.Text = "Account:";
			SecondsLabel.Location = new Point(0, 0);
			SecondsLabel.Name = "SecondsLabel";
			SecondsLabel.Size = new Size(100, 23);
			SecondsLabel.TabIndex = 0;
			SlideRangeGroupBox.Controls.Add(SelectedSlidesRadioButton);
			SlideRangeGroupBox.Controls.Add(AllSlidesRadioButton);
			SlideRangeGroupBox.Location = new Point(14, 287);
			SlideRangeGroupBox.Name = "SlideRangeGroupBox";
			SlideRangeGroupBox.Size = new Size(197, 73);
			SlideRangeGroupBox.TabIndex = 60;
			SlideRangeGroupBox.TabStop = false;
			SlideRangeGroupBox.Text = "Slide Range";
			SelectedSlidesRadioButton.AutoSize = true;
			SelectedSlidesRadioButton.Location = new Point(12, 43);
			SelectedSlidesRadioButton.Name = "SelectedSlidesRadioButton";
			SelectedSlidesRadioButton.Size = new Size(140, 17);
			SelectedSlidesRadioButton.TabIndex = 1;
			SelectedSlidesRadioButton.Text = "Selected slides (0 slides)";
			SelectedSlidesRadioButton.UseVisualStyleBackColor = true;
			AllSlidesRadioButton.AutoSize = true;
			AllSlidesRadioButton.Checked = true;
			AllSlidesRadioButton.Location = new Point(12, 18);
			AllSlidesRadioButton.Name = "AllSlidesRadioButton";
			AllSlidesRadioButton.Size = new Size(65, 17);
			AllSlidesRadioButton.TabIndex = 0;
			AllSlidesRadioButton.TabStop = true;
			AllSlidesRadioButton.Text = "All slides";
			AllSlidesRadioButton.UseVisualStyleBackColor = true;
			YouTubeVideoProfileConfigureButton.Location = new Point(389, 47);
			YouTubeVideoProfileConfigureButton.Name = "YouTubeVideoProfileConfigureButton";
			YouTubeVideoProfileConfigureButton.Size = new Size(86, 23);
			YouTubeVideoProfileConfigureButton.TabIndex = 40;
			YouTubeVideoProfileConfigureButton.Text = "Configure...";
			YouTubeVideoProfileConfigureButton.UseVisualStyleBackColor = true;
			YouTubeVideoProfileConfigureButton.Click += YouTubeVideoProfileConfigureButton_Click;
			YouTubeVideoProfileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			YouTubeVideoProfileComboBox.FormattingEnabled = true;
			YouTubeVideoProfileComboBox.Location = new Point(90, 48);
			YouTubeVideoProfileComboBox.Name = "YouTubeVideoProfileComboBox";
			YouTubeVideoProfileComboBox.Size = new Size(292, 21);
			YouTubeVideoProfileComboBox.TabIndex = 30;
			YouTubeVideoProfileLabel.AutoSize = true;
			YouTubeVideoProfileLabel.Location = new Point(11, 51);
			YouTubeVideoProfileLabel.Name = "YouTubeVideoProfileLabel";
			YouTubeVideoProfileLabel.Size = new Size(68, 13);
			YouTubeVideoProfileLabel.TabIndex = 14;
			YouTubeVideoProfileLabel.Text = "Video profile:";
			YouTubeSignInLinkLabel.AutoSize = true;
			YouTubeSignInLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
			YouTubeSignInLinkLabel.Location = new Point(87, 16);
			YouTubeSignInLinkLabel.Name = "YouTubeSignInLinkLabel";
			YouTubeSignInLinkLabel.Size = new Size(40, 13);
			YouTubeSignInLinkLabel.TabIndex = 10;
			YouTubeSignInLinkLabel.TabStop = true;
			YouTubeSignInLinkLabel.Text = "Sign In";
			YouTubeSignInLinkLabel.LinkClicked += _YouTubeSignInOutLinkLabel_LinkClicked;
			YouTubeSignInLinkLabel.PreviewKeyDown += _YouTubeSignInOutLinkLabel_PreviewKeyDown;
			YouTubeVideoInfoTitleLabel.AutoSize = true;
			YouTubeVideoInfoTitleLabel.Location = new Point(8, 24);
			YouTubeVideoInfoTitleLabel.Name = "YouTubeVideoInfoTitleLabel";
			YouTubeVideoInfoTitleLabel.Size = new Size(30, 13);
			YouTubeVideoInfoTitleLabel.TabIndex = 0;
			YouTubeVideoInfoTitleLabel.Text = "Title:";
			YouTubeVideoInfoTitleTextBox.Location = new Point(75, 21);
			YouTubeVideoInfoTitleTextBox.MaxLength = 100;
			YouTubeVideoInfoTitleTextBox.Name = "YouTubeVideoInfoTitleTextBox";
			YouTubeVideoInfoTitleTextBox.Size = new Size(466, 20);
			YouTubeVideoInfoTitleTextBox.TabIndex = 10;
			YouTubeVideoInfoTitleTextBox.KeyPress += _YouTubeTitleAndDescrEditBox_KeyPress;
			YouTubeVideoInfoDescrLabel.AutoSize = true;
			YouTubeVideoInfoDescrLabel.Location = new Point(8, 55);
			YouTubeVideoInfoDescrLabel.Name = "YouTubeVideoInfoDescrLabel";
			YouTubeVideoInfoDescrLabel.Size = new Size(63, 13);
			YouTubeVideoInfoDescrLabel.TabIndex = 8;
			YouTubeVideoInfoDescrLabel.Text = "Description:";
			YouTubeVideoInfoDescrEditBox.AcceptsReturn = true;
			YouTubeVideoInfoDescrEditBox.Location = new Point(75, 52);
			YouTubeVideoInfoDescrEditBox.MaxLength = 5000;
			YouTubeVideoInfoDescrEditBox.Multiline = true;
			YouTubeVideoInfoDescrEditBox.Name = "YouTubeVideoInfoDescrEditBox";
			YouTubeVideoInfoDescrEditBox.ScrollBars = ScrollBars.Vertical;
			YouTubeVideoInfoDescrEditBox.Size = new Size(466, 72);
			YouTubeVideoInfoDescrEditBox.TabIndex = 20;
			YouTubeVideoInfoDescrEditBox.KeyPress += _YouTubeTitleAndDescrEditBox_KeyPress;
			YouTubeVideoInfoCategoryLabel.AutoSize = true;
			YouTubeVideoInfoCategoryLabel.Location = new Point(9, 138);
			YouTubeVideoInfoCategoryLabel.Name = "YouTubeVideoInfoCategoryLabel";
			YouTubeVideoInfoCategoryLabel.Size = new Size(52, 13);
			YouTubeVideoInfoCategoryLabel.TabIndex = 10;
			YouTubeVideoInfoCategoryLabel.Text = "Category:";
			YouTubeVideoInfoCategoryComboBox.BackColor = SystemColors.Window;
			YouTubeVideoInfoCategoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			YouTubeVideoInfoCategoryComboBox.FormattingEnabled = true;
			YouTubeVideoInfoCategoryComboBox.Location = new Point(75, 135);
			YouTubeVideoInfoCategoryComboBox.Name = "YouTubeVideoInfoCategoryComboBox";
			YouTubeVideoInfoCategoryComboBox.Size = new Size(250, 21);
			YouTubeVideoInfoCategoryComboBox.TabIndex = 30;
			YouTubeVideoInfoPrivacyLabel.AutoSize = true;
			YouTubeVideoInfoPrivacyLabel.Location = new Point(9, 171);
			YouTubeVideoInfoPrivacyLabel.Name = "YouTubeVideoInfoPrivacyLabel";
			YouTubeVideoInfoPrivacyLabel.Size = new Size(60, 13);
			YouTubeVideoInfoPrivacyLabel.TabIndex = 12;
			YouTubeVideoInfoPrivacyLabel.Text = "Permission:";
			YouTubeVideoInfoPrivacyComboBox.BackColor = SystemColors.Window;
			YouTubeVideoInfoPrivacyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			YouTubeVideoInfoPrivacyComboBox.FormattingEnabled = true;
			YouTubeVideoInfoPrivacyComboBox.Location = new Point(75, 167);
			YouTubeVideoInfoPrivacyComboBox.Name = "YouTubeVideoInfoPrivacyComboBox";
			YouTubeVideoInfoPrivacyComboBox.Size = new Size(250, 21);
			YouTubeVideoInfoPrivacyComboBox.TabIndex = 40;
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoPrivacyComboBox);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoPrivacyLabel);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoCategoryComboBox);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoCategoryLabel);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoDescrEditBox);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoDescrLabel);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoTitleTextBox);
			YouTubeVideoInfoGroupBox.Controls.Add(YouTubeVideoInfoTitleLabel);
			YouTubeVideoInfoGroupBox.Location = new Point(15, 77);
			YouTubeVideoInfoGroupBox.Name = "YouTubeVideoInfoGroupBox";
			YouTubeVideoInfoGroupBox.Size = new Size(553, 201);
			YouTubeVideoInfoGroupBox.TabIndex = 50;
			YouTubeVideoInfoGroupBox.TabStop = false;
			YouTubeVideoInfoGroupBox.Text = "Video Information";
			YouTubeAccountNameLabel.AutoEllipsis = true;
			YouTubeAccountNameLabel.BackColor = Color.Transparent;
			YouTubeAccountNameLabel.Location = new Point(33, 7);
			YouTubeAccountNameLabel.Name = "YouTubeAccountNameLabel";
			YouTubeAccountNameLabel.Size = new Size(378, 13);
			YouTubeAccountNameLabel.TabIndex = 0;
			YouTubeAccountNameLabel.Text = "Test String";
			YouTubeAccountNameLabel.TextChanged += _YouTubeAccountNameLabel_TextChanged;
			YouTubeAccountPictureBox.BorderStyle = BorderStyle.FixedSingle;
			YouTubeAccountPictureBox.Location = new Point(0, 0);
			YouTubeAccountPictureBox.Name = "YouTubeAccountPictureBox";
			YouTubeAccountPictureBox.Size = new Size(27, 27);
			YouTubeAccountPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			YouTubeAccountPictureBox.TabIndex = 13;
			YouTubeAccountPictureBox.TabStop = false;
			YouTubeAccountPictureBox.Visible = false;
			YouTubeAccountPanel.Controls.Add(YouTubeSignOutLinkLabel);
			YouTubeAccountPanel.Controls.Add(YouTubeAccountPictureBox);
			YouTubeAccountPanel.Controls.Add(YouTubeAccountNameLabel);
			YouTubeAccountPanel.Location = new Point(90, 9);
			YouTubeAccountPanel.Name = "YouTubeAccountPanel";
			YouTubeAccountPanel.Size = new Size(478, 27);
			YouTubeAccountPanel.TabIndex = 21;
			YouTubeSignOutLinkLabel.AutoSize = true;
			YouTubeSignOutLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
			YouTubeSignOutLinkLabel.Location = new Point(252, 7);
			YouTubeSignOutLinkLabel.Name = "YouTubeSignOutLinkLabel";
			YouTubeSignOutLinkLabel.Size = new Size(48, 13);
			YouTubeSignOutLinkLabel.TabIndex = 21;
			YouTubeSignOutLinkLabel.TabStop = true;
			YouTubeSignOutLinkLabel.Text = "Sign Out";
			YouTubeSignOutLinkLabel.Visible = false;
			YouTubeSignOutLinkLabel.LinkClicked += _YouTubeSignInOutLinkLabel_LinkClicked;
			YouTubeSignOutLinkLabel.PreviewKeyDown += _YouTubeSignInOutLinkLabel_PreviewKeyDown;
			playbackOptions.Location = new Point(220, 287);
			playbackOptions.Name = "playbackOptions";
			playbackOptions.Size = new Size(348, 73);
			playbackOptions.TabIndex = 70;
			AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			base.Controls.Add(YouTubeSignInLinkLabel);
			base.Controls.Add(YouTubeAccountLabel);
			base.Controls.Add(SlideRangeGroupBox);
			base.Controls.Add(playbackOptions);
			base.Controls.Add(YouTubeVideoInfoGroupBox);
			base.Controls.Add(YouTubeVideoProfileConfigureButton);
			base.Controls.Add(YouTubeVideoProfileComboBox);
			base.Controls.Add(YouTubeVideoProfileLabel);
			base.Controls.Add(YouTubeAccountPanel);
			base.Name = "PublishToYouTubeGeneralTabPage";
			base.Size = new Size(582, 401);
			ParentChanged += _PublishToYouTubeGeneralTabPage_ParentChanged;
			SlideRangeGroupBox.ResumeLayout(performLayout: false);
			SlideRangeGroupBox.PerformLayout();
			YouTubeVideoInfoGroupBox.ResumeLayout(performLayout: false);
			YouTubeVideoInfoGroupBox.PerformLayout();
			((ISupportInitialize)YouTubeAccountPictureBox).EndInit();
			YouTubeAccountPanel.ResumeLayout(performLayout: false);
			YouTubeAccountPanel.PerformLayout();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}

		private void YouTubeVideoProfileConfigureButton_Click(object sender, EventArgs e)
		{
			// The control itself is the sender, so subscribers never see the inner button.
			raise_VideoProfilesConfigurationRequest(this, EventArgs.Empty);
		}

		private void _YouTubeSignInOutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
		{
			// Both links share this handler, and any sender other than the sign-in link is treated
			// as sign-out.
			if (sender == YouTubeSignInLinkLabel)
			{
				raise_YouTubeSignInRequested(this, EventArgs.Empty);
			}
			else
			{
				raise_YouTubeSignOutRequested(this, EventArgs.Empty);
			}
		}

		private void _YouTubeAccountNameLabel_TextChanged(object sender, EventArgs e)
		{
			using Graphics graphics = YouTubeAccountNameLabel.CreateGraphics();
			graphics.PageUnit = GraphicsUnit.Pixel;
			// Four pixels are taken off the width as a margin; with the label's width of 378, the
			// text is measured inside 374 pixels.
			SizeF layoutArea = new SizeF(YouTubeAccountNameLabel.Width - 4, YouTubeAccountNameLabel.Height);
			using StringFormat genericTypographic = StringFormat.GenericTypographic;
			// Ellipsis trimming caps the measured width for long names, so the link's offset
			// cannot exceed the label's width.
			genericTypographic.Trimming = StringTrimming.EllipsisCharacter;
			SizeF textSize = graphics.MeasureString(YouTubeAccountNameLabel.Text, YouTubeAccountNameLabel.Font, layoutArea, genericTypographic);
			int textWidth = (int)textSize.Width;
			Point location = YouTubeAccountNameLabel.Location;
			// Example: with the label at X 33 and a name measuring 120 pixels, the sign-out link
			// goes to X 177 (33 + 120 + 24), keeping Y 7.
			location.X += textWidth + 24;
			YouTubeSignOutLinkLabel.Location = location;
		}

		private void _PublishToYouTubeGeneralTabPage_ParentChanged(object sender, EventArgs e)
		{
			// This runs on every re-parenting, so playback options always get the current form,
			// which may be null while the control is detached.
			playbackOptions.SetParentForm(ParentForm);
		}

		private void _YouTubeSignInOutLinkLabel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs args)
		{
			// Only Space with no Shift, Ctrl or Alt counts, so for example Shift+Space does
			// nothing; it raises the same event as a click.
			if (args.KeyCode == Keys.Space && !args.Shift && !args.Control && !args.Alt)
			{
				if (sender == YouTubeSignInLinkLabel)
				{
					raise_YouTubeSignInRequested(this, EventArgs.Empty);
				}
				else
				{
					raise_YouTubeSignOutRequested(this, EventArgs.Empty);
				}
			}
		}

		private void _YouTubeTitleAndDescrEditBox_KeyPress(object sender, KeyPressEventArgs args)
		{
			if (args.KeyChar == '<' || args.KeyChar == '>')
			{
				SystemSounds.Exclamation.Play();
				// Marking the key handled keeps '<' or '>' out of the title and description text,
				// and the beep tells the user it was refused.
				args.Handled = true;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					// The finally block makes the base control dispose even if releasing the
					// components throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
