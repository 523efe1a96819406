/*
 * Shows a dialog for picking a video profile and editing its resolution and its video and audio
 * compression. It keeps no profile data of its own; it reports user actions through events.
 * Picking a profile, clicking Save As or Delete, changing any setting, and leaving a width or
 * height box each raise a matching event. Native code can hook in through the NativeEventHandler
 * pointer and SubscribeEvent, which both forward to one shared support object. Trackbar moves
 * refresh their percentage labels before the settings-changed event fires. The width and height
 * boxes refuse sign and separator keys, and they are redrawn when left blank or when the dialog
 * activates.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace PPT2VideoUI
{
    public class VideoProfilesConfigurationDialog : System.Windows.Forms.Form, IUIDialogNativeEventHandlerSupport
    {
        /// <summary>
        /// Receives this dialog at construction and holds the native handler pointer and the event
        /// subscriptions that the public unsafe members forward to.
        /// </summary>
        private readonly UIDialogNativeEventHandlerSupport _nativeEventHandlerSupport;

        /// <summary>
        /// Static, so every dialog instance shares the same two bitmaps, loaded once for the type.
        /// </summary>
        private static readonly System.Drawing.Bitmap _trashCan = EmbeddedResources.GetBitmap("TrashCan");
        private static readonly System.Drawing.Bitmap _floppy = EmbeddedResources.GetBitmap("Floppy");

        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Label VideoProfileLabel;
        private System.Windows.Forms.ComboBox VideoProfilesComboBox;
        private System.Windows.Forms.Label VideoQualityLabel;
        private System.Windows.Forms.Label AudioQualityLabel;
        private System.Windows.Forms.NumericUpDown VideoHeightNumericUpDown;
        private System.Windows.Forms.TrackBar AudioQialityTrackBar;
        private System.Windows.Forms.Label VideoQualitySmallSizeLabel;
        private System.Windows.Forms.Label VideoHighQualityLabel;
        private System.Windows.Forms.Label AudioHighQualityLabel;
        private System.Windows.Forms.Label AudioQualitySmallSizeLabel;
        private System.Windows.Forms.Button SaveAsButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.GroupBox GroupBox;
        private System.Windows.Forms.TrackBar VideoQualityTrackBar;
        private System.Windows.Forms.NumericUpDown VideoWidthNumericUpDown;
        private System.Windows.Forms.Label VideoResolutionLabel;
        private System.Windows.Forms.Label ResolutionXLabel;
        private System.Windows.Forms.CheckBox KeepAspectRatioCheckBox;
        private System.Windows.Forms.Label CurrentAudioQualityLabel;
        private System.Windows.Forms.Label CurrentVideoQualityLabel;
        private System.ComponentModel.IContainer components;

        public VideoProfilesConfigurationDialog()
        {
            _nativeEventHandlerSupport = new UIDialogNativeEventHandlerSupport(this);

            // Set only after every setup step succeeds. If InitializeComponent or a label fill
            // throws, the finally block disposes the half-built form before the exception
            // propagates.
            bool ok = false;

            try
            {
                InitializeComponent();

                SaveAsButton.Image = _floppy;
                RemoveButton.Image = _trashCan;

                // InitializeComponent sets each trackbar's Value to 50 before attaching
                // ValueChanged, so no handler has run yet. Without these calls the labels would
                // keep their "00 %" placeholder until the first move.
                DialogHelpers.FillController(VideoQualityTrackBar, CurrentVideoQualityLabel);
                DialogHelpers.FillController(AudioQialityTrackBar, CurrentAudioQualityLabel);

                ok = true;
            }
            finally
            {
                if (!ok)
                {
                    base.Dispose(true);
                }
            }
        }

        public virtual unsafe IUIDialogNativeEventHandler* NativeEventHandler
        {
            set { _nativeEventHandlerSupport.NativeEventHandler = value; }
            get { return _nativeEventHandlerSupport.NativeEventHandler; }
        }

        public virtual unsafe bool SubscribeEvent(char* eventName)
        {
            return _nativeEventHandlerSupport.SubscribeEvent(eventName);
        }

        public event System.EventHandler CurrentProfileChanged;
        protected void raise_CurrentProfileChanged(object sender, System.EventArgs args)
        {
            // Copies the delegate first so a handler removed between the null check and the call
            // cannot cause a null invocation. All five raise methods follow this pattern.
            var handler_CurrentProfileChanged = CurrentProfileChanged;
            if (handler_CurrentProfileChanged != null)
            {
                handler_CurrentProfileChanged(sender, args);
            }
        }

        public event System.EventHandler SaveCurrentProfileRequest;
        protected void raise_SaveCurrentProfileRequest(object sender, System.EventArgs args)
        {
            var handler_SaveCurrentProfileRequest = SaveCurrentProfileRequest;
            if (handler_SaveCurrentProfileRequest != null)
            {
                handler_SaveCurrentProfileRequest(sender, args);
            }
        }

        public event System.EventHandler RemoveCurrentProfileRequest;
        protected void raise_RemoveCurrentProfileRequest(object sender, System.EventArgs args)
        {
            var handler_RemoveCurrentProfileRequest = RemoveCurrentProfileRequest;
            if (handler_RemoveCurrentProfileRequest != null)
            {
                handler_RemoveCurrentProfileRequest(sender, args);
            }
        }

        public event System.EventHandler CurrentProfileSettingsChanged;
        protected void raise_CurrentProfileSettingsChanged(object sender, System.EventArgs args)
        {
            var handler_CurrentProfileSettingsChanged = CurrentProfileSettingsChanged;
            if (handler_CurrentProfileSettingsChanged != null)
            {
                handler_CurrentProfileSettingsChanged(sender, args);
            }
        }

        public event System.EventHandler ControlLostFocus;
        protected void raise_ControlLostFocus(object sender, System.EventArgs args)
        {
            var handler_ControlLostFocus = ControlLostFocus;
            if (handler_ControlLostFocus != null)
            {
                handler_ControlLostFocus(sender, args);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control gets its initial Value before its handlers are attached, so these
        /// assignments raise no events. Width ranges from 8 to 1920 and height from 8 to 1080, both
        /// in steps of 2. Both trackbars run from 0 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.VideoProfileLabel = new System.Windows.Forms.Label();
            this.VideoProfilesComboBox = new System.Windows.Forms.ComboBox();
            this.VideoQualityLabel = new System.Windows.Forms.Label();
            this.AudioQualityLabel = new System.Windows.Forms.Label();
            this.VideoHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AudioQialityTrackBar = new System.Windows.Forms.TrackBar();
            this.VideoQualitySmallSizeLabel = new System.Windows.Forms.Label();
            this.VideoHighQualityLabel = new System.Windows.Forms.Label();
            this.AudioHighQualityLabel = new System.Windows.Forms.Label();
            this.AudioQualitySmallSizeLabel = new System.Windows.Forms.Label();
            this.SaveAsButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.GroupBox = new System.Windows.Forms.GroupBox();
            this.CurrentAudioQualityLabel = new System.Windows.Forms.Label();
            this.VideoWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.VideoResolutionLabel = new System.Windows.Forms.Label();
            this.ResolutionXLabel = new System.Windows.Forms.Label();
            this.KeepAspectRatioCheckBox = new System.Windows.Forms.CheckBox();
            this.CurrentVideoQualityLabel = new System.Windows.Forms.Label();
            this.VideoQualityTrackBar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.VideoHeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioQialityTrackBar)).BeginInit();
            this.GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoQualityTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonOk
            // 
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(414, 247);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 50;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(495, 247);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 60;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // VideoProfileLabel
            // 
            this.VideoProfileLabel.AutoSize = true;
            this.VideoProfileLabel.Location = new System.Drawing.Point(13, 20);
            this.VideoProfileLabel.Name = "VideoProfileLabel";
            this.VideoProfileLabel.Size = new System.Drawing.Size(68, 13);
            this.VideoProfileLabel.TabIndex = 2;
            this.VideoProfileLabel.Text = "Video profile:";
            // 
            // VideoProfilesComboBox
            // 
            this.VideoProfilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VideoProfilesComboBox.FormattingEnabled = true;
            this.VideoProfilesComboBox.Location = new System.Drawing.Point(84, 16);
            this.VideoProfilesComboBox.Name = "VideoProfilesComboBox";
            this.VideoProfilesComboBox.Size = new System.Drawing.Size(329, 21);
            this.VideoProfilesComboBox.TabIndex = 10;
            this.VideoProfilesComboBox.SelectedIndexChanged += new System.EventHandler(this.VideoProfilesComboBox_SelectedIndexChanged);
            // 
            // VideoQualityLabel
            // 
            this.VideoQualityLabel.AutoSize = true;
            this.VideoQualityLabel.Location = new System.Drawing.Point(10, 81);
            this.VideoQualityLabel.Name = "VideoQualityLabel";
            this.VideoQualityLabel.Size = new System.Drawing.Size(99, 13);
            this.VideoQualityLabel.TabIndex = 9;
            this.VideoQualityLabel.Text = "Video compression:";
            // 
            // AudioQualityLabel
            // 
            this.AudioQualityLabel.AutoSize = true;
            this.AudioQualityLabel.Location = new System.Drawing.Point(10, 133);
            this.AudioQualityLabel.Name = "AudioQualityLabel";
            this.AudioQualityLabel.Size = new System.Drawing.Size(99, 13);
            this.AudioQualityLabel.TabIndex = 10;
            this.AudioQualityLabel.Text = "Audio compression:";
            // 
            // VideoHeightNumericUpDown
            // 
            this.VideoHeightNumericUpDown.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.VideoHeightNumericUpDown.Location = new System.Drawing.Point(199, 25);
            this.VideoHeightNumericUpDown.Maximum = new decimal(new int[] { 1080, 0, 0, 0 });
            this.VideoHeightNumericUpDown.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            this.VideoHeightNumericUpDown.Name = "VideoHeightNumericUpDown";
            this.VideoHeightNumericUpDown.Size = new System.Drawing.Size(61, 20);
            this.VideoHeightNumericUpDown.TabIndex = 20;
            this.VideoHeightNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.VideoHeightNumericUpDown.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.VideoHeightNumericUpDown.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.VideoHeightNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._VideoWidthOrHeightNumericUpDown_KeyPress);
            this.VideoHeightNumericUpDown.Leave += new System.EventHandler(this._VideoWidthOrHeightNumericUpDown_Leave);
            // 
            // AudioQialityTrackBar
            // 
            this.AudioQialityTrackBar.Location = new System.Drawing.Point(113, 130);
            this.AudioQialityTrackBar.Maximum = 100;
            this.AudioQialityTrackBar.Name = "AudioQialityTrackBar";
            this.AudioQialityTrackBar.Size = new System.Drawing.Size(425, 45);
            this.AudioQialityTrackBar.TabIndex = 50;
            this.AudioQialityTrackBar.TickFrequency = 5;
            this.AudioQialityTrackBar.Value = 50;
            this.AudioQialityTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // VideoQualitySmallSizeLabel
            // 
            this.VideoQualitySmallSizeLabel.AutoSize = true;
            this.VideoQualitySmallSizeLabel.Location = new System.Drawing.Point(118, 63);
            this.VideoQualitySmallSizeLabel.Name = "VideoQualitySmallSizeLabel";
            this.VideoQualitySmallSizeLabel.Size = new System.Drawing.Size(53, 13);
            this.VideoQualitySmallSizeLabel.TabIndex = 17;
            this.VideoQualitySmallSizeLabel.Text = "Small size";
            // 
            // VideoHighQualityLabel
            // 
            this.VideoHighQualityLabel.AutoSize = true;
            this.VideoHighQualityLabel.Location = new System.Drawing.Point(469, 63);
            this.VideoHighQualityLabel.Name = "VideoHighQualityLabel";
            this.VideoHighQualityLabel.Size = new System.Drawing.Size(62, 13);
            this.VideoHighQualityLabel.TabIndex = 18;
            this.VideoHighQualityLabel.Text = "High quality";
            // 
            // AudioHighQualityLabel
            // 
            this.AudioHighQualityLabel.AutoSize = true;
            this.AudioHighQualityLabel.Location = new System.Drawing.Point(469, 113);
            this.AudioHighQualityLabel.Name = "AudioHighQualityLabel";
            this.AudioHighQualityLabel.Size = new System.Drawing.Size(62, 13);
            this.AudioHighQualityLabel.TabIndex = 20;
            this.AudioHighQualityLabel.Text = "High quality";
            // 
            // AudioQualitySmallSizeLabel
            // 
            this.AudioQualitySmallSizeLabel.AutoSize = true;
            this.AudioQualitySmallSizeLabel.Location = new System.Drawing.Point(118, 113);
            this.AudioQualitySmallSizeLabel.Name = "AudioQualitySmallSizeLabel";
            this.AudioQualitySmallSizeLabel.Size = new System.Drawing.Size(53, 13);
            this.AudioQualitySmallSizeLabel.TabIndex = 19;
            this.AudioQualitySmallSizeLabel.Text = "Small size";
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveAsButton.Location = new System.Drawing.Point(420, 15);
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.Size = new System.Drawing.Size(81, 23);
            this.SaveAsButton.TabIndex = 20;
            this.SaveAsButton.Text = "Save As...";
            this.SaveAsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SaveAsButton.UseVisualStyleBackColor = true;
            this.SaveAsButton.Click += new System.EventHandler(this.SaveAsButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveButton.Location = new System.Drawing.Point(504, 15);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(66, 23);
            this.RemoveButton.TabIndex = 30;
            this.RemoveButton.Text = "Delete";
            this.RemoveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // GroupBox
            // 
            this.GroupBox.Controls.Add(this.CurrentAudioQualityLabel);
            this.GroupBox.Controls.Add(this.AudioHighQualityLabel);
            this.GroupBox.Controls.Add(this.AudioQualitySmallSizeLabel);
            this.GroupBox.Controls.Add(this.VideoWidthNumericUpDown);
            this.GroupBox.Controls.Add(this.VideoResolutionLabel);
            this.GroupBox.Controls.Add(this.ResolutionXLabel);
            this.GroupBox.Controls.Add(this.KeepAspectRatioCheckBox);
            this.GroupBox.Controls.Add(this.CurrentVideoQualityLabel);
            this.GroupBox.Controls.Add(this.VideoQualityTrackBar);
            this.GroupBox.Controls.Add(this.VideoHighQualityLabel);
            this.GroupBox.Controls.Add(this.VideoQualityLabel);
            this.GroupBox.Controls.Add(this.AudioQualityLabel);
            this.GroupBox.Controls.Add(this.VideoQualitySmallSizeLabel);
            this.GroupBox.Controls.Add(this.VideoHeightNumericUpDown);
            this.GroupBox.Controls.Add(this.AudioQialityTrackBar);
            this.GroupBox.Location = new System.Drawing.Point(15, 48);
            this.GroupBox.Name = "GroupBox";
            this.GroupBox.Size = new System.Drawing.Size(554, 179);
            this.GroupBox.TabIndex = 40;
            this.GroupBox.TabStop = false;
            this.GroupBox.Text = "Settings";
            // 
            // CurrentAudioQualityLabel
            // 
            this.CurrentAudioQualityLabel.AutoSize = true;
            this.CurrentAudioQualityLabel.Location = new System.Drawing.Point(305, 113);
            this.CurrentAudioQualityLabel.Name = "CurrentAudioQualityLabel";
            this.CurrentAudioQualityLabel.Size = new System.Drawing.Size(30, 13);
            this.CurrentAudioQualityLabel.TabIndex = 53;
            this.CurrentAudioQualityLabel.Text = "00 %";
            // 
            // VideoWidthNumericUpDown
            // 
            this.VideoWidthNumericUpDown.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.VideoWidthNumericUpDown.Location = new System.Drawing.Point(121, 25);
            this.VideoWidthNumericUpDown.Maximum = new decimal(new int[] { 1920, 0, 0, 0 });
            this.VideoWidthNumericUpDown.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            this.VideoWidthNumericUpDown.Name = "VideoWidthNumericUpDown";
            this.VideoWidthNumericUpDown.Size = new System.Drawing.Size(61, 20);
            this.VideoWidthNumericUpDown.TabIndex = 10;
            this.VideoWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.VideoWidthNumericUpDown.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.VideoWidthNumericUpDown.ValueChanged += new System.EventHandler(this.ValueChanged);
            this.VideoWidthNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._VideoWidthOrHeightNumericUpDown_KeyPress);
            this.VideoWidthNumericUpDown.Leave += new System.EventHandler(this._VideoWidthOrHeightNumericUpDown_Leave);
            // 
            // VideoResolutionLabel
            // 
            this.VideoResolutionLabel.AutoSize = true;
            this.VideoResolutionLabel.Location = new System.Drawing.Point(10, 27);
            this.VideoResolutionLabel.Name = "VideoResolutionLabel";
            this.VideoResolutionLabel.Size = new System.Drawing.Size(85, 13);
            this.VideoResolutionLabel.TabIndex = 131;
            this.VideoResolutionLabel.Text = "Video resolution:";
            // 
            // ResolutionXLabel
            // 
            this.ResolutionXLabel.AutoSize = true;
            this.ResolutionXLabel.Location = new System.Drawing.Point(186, 27);
            this.ResolutionXLabel.Name = "ResolutionXLabel";
            this.ResolutionXLabel.Size = new System.Drawing.Size(12, 13);
            this.ResolutionXLabel.TabIndex = 133;
            this.ResolutionXLabel.Text = "x";
            // 
            // KeepAspectRatioCheckBox
            // 
            this.KeepAspectRatioCheckBox.AutoSize = true;
            this.KeepAspectRatioCheckBox.Checked = true;
            this.KeepAspectRatioCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.KeepAspectRatioCheckBox.Enabled = false;
            this.KeepAspectRatioCheckBox.Location = new System.Drawing.Point(284, 26);
            this.KeepAspectRatioCheckBox.Name = "KeepAspectRatioCheckBox";
            this.KeepAspectRatioCheckBox.Size = new System.Drawing.Size(124, 17);
            this.KeepAspectRatioCheckBox.TabIndex = 30;
            this.KeepAspectRatioCheckBox.Text = "Maintain aspect ratio";
            this.KeepAspectRatioCheckBox.UseVisualStyleBackColor = true;
            this.KeepAspectRatioCheckBox.Visible = false;
            this.KeepAspectRatioCheckBox.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // CurrentVideoQualityLabel
            // 
            this.CurrentVideoQualityLabel.AutoSize = true;
            this.CurrentVideoQualityLabel.Location = new System.Drawing.Point(305, 63);
            this.CurrentVideoQualityLabel.Name = "CurrentVideoQualityLabel";
            this.CurrentVideoQualityLabel.Size = new System.Drawing.Size(30, 13);
            this.CurrentVideoQualityLabel.TabIndex = 52;
            this.CurrentVideoQualityLabel.Text = "00 %";
            // 
            // VideoQualityTrackBar
            // 
            this.VideoQualityTrackBar.Location = new System.Drawing.Point(113, 79);
            this.VideoQualityTrackBar.Maximum = 100;
            this.VideoQualityTrackBar.Name = "VideoQualityTrackBar";
            this.VideoQualityTrackBar.Size = new System.Drawing.Size(425, 45);
            this.VideoQualityTrackBar.TabIndex = 40;
            this.VideoQualityTrackBar.TickFrequency = 5;
            this.VideoQualityTrackBar.Value = 50;
            this.VideoQualityTrackBar.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // VideoProfilesConfigurationDialog
            // 
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(580, 280);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.SaveAsButton);
            this.Controls.Add(this.VideoProfilesComboBox);
            this.Controls.Add(this.VideoProfileLabel);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.GroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoProfilesConfigurationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profile Configuration";
            this.Activated += new System.EventHandler(this._VideoProfilesConfigurationDialog_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.VideoHeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioQialityTrackBar)).EndInit();
            this.GroupBox.ResumeLayout(false);
            this.GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoQualityTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void VideoProfilesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            raise_CurrentProfileChanged(this, EventArgs.Empty);
        }

        private void SaveAsButton_Click(object sender, System.EventArgs e)
        {
            raise_SaveCurrentProfileRequest(this, EventArgs.Empty);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            raise_RemoveCurrentProfileRequest(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles width, height, both trackbars and the checkbox. Only the trackbars have labels
        /// to refresh. The original sender is passed on so subscribers can tell which control
        /// changed.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (sender == VideoQualityTrackBar)
            {
                DialogHelpers.FillController(VideoQualityTrackBar, CurrentVideoQualityLabel);
            }
            else if (sender == AudioQialityTrackBar)
            {
                DialogHelpers.FillController(AudioQialityTrackBar, CurrentAudioQualityLabel);
            }

            raise_CurrentProfileSettingsChanged(sender, e);
        }

        private void _VideoWidthOrHeightNumericUpDown_Leave(object sender, EventArgs e)
        {
            // An empty Text means the user cleared the box while Value still holds the last
            // number, so a repaint puts that number back on screen. ControlLostFocus is raised
            // either way.
            if (((NumericUpDown)sender).Text == string.Empty)
            {
                this._ForceWidthOrHeightControlRepaint((NumericUpDown)sender);
            }

            raise_ControlLostFocus(sender, e);
        }

        private void _ForceWidthOrHeightControlRepaint(NumericUpDown control)
        {
            // Unhooked so the temporary values below do not reach subscribers as settings changes.
            control.ValueChanged -= ValueChanged;
            decimal cur = control.Value;
            // Picks a value different from the current one so that restoring it is a real change
            // that redraws the text. For example, width 1920 equals Maximum, so it goes to 8 and
            // back; width 640 goes to 1920 and back.
            decimal opposite = control.Maximum == cur ? control.Minimum : control.Maximum;
            control.Value = opposite;
            control.Value = opposite;
            control.Value = cur;
            control.ResumeLayout();
            control.ValueChanged += ValueChanged;
        }

        /// <summary>
        /// Runs on every activation and redraws both resolution boxes with their current values.
        /// </summary>
        private void _VideoProfilesConfigurationDialog_Activated(object sender, EventArgs e)
        {
            this._ForceWidthOrHeightControlRepaint(VideoWidthNumericUpDown);
            this._ForceWidthOrHeightControlRepaint(VideoHeightNumericUpDown);
        }

        private void _VideoWidthOrHeightNumericUpDown_KeyPress(object sender, KeyPressEventArgs args)
        {
            // A minus, period or comma is swallowed with a beep, so those characters never reach
            // the width or height text; every other key passes through unchanged.
            switch (args.KeyChar)
            {
                case '-':
                case '.':
                case ',':
                    SystemSounds.Beep.Play();
                    args.Handled = true;
                    break;
            }
        }
    }
}
