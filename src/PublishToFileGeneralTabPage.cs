/*
 * A Windows Forms tab page that collects a video profile, an output file name and folder, a slide
 * range and playback options, and passes the profile-configuration and folder-browse actions to
 * subscribers through two events. The file name box is guarded twice: KeyPress drops forbidden
 * characters as they are typed, and TextChanged catches pasted or assigned text by restoring the
 * last valid value. Both paths show a balloon tooltip and play a sound, and the tooltip is hidden
 * on the next accepted key, on leaving the box, or when the parent form moves.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Media;

namespace PPT2VideoUI
{


public class PublishToFileGeneralTabPage : UserControl, IUIDialogNativeEventHandlerSupport
{
    #region Events

    public event EventHandler VideoProfilesConfigurationRequest;


    public event BrowseOutputFolderEventHandler BrowseOutputFolderRequest;

    protected void raise_VideoProfilesConfigurationRequest(object sender, EventArgs args) {
        // The handler is copied to a local first, so a subscriber removed between the null check
        // and the call cannot cause a null invocation.
        EventHandler handler = this.VideoProfilesConfigurationRequest;
        if (handler != null) {
            handler(sender, args);
        }
    }

    protected void raise_BrowseOutputFolderRequest(object sender, BrowseOutputFolderEventArgs args) {
        BrowseOutputFolderEventHandler handler = this.BrowseOutputFolderRequest;
        if (handler != null) {
            handler(sender, args);
        }
    }
    #endregion

    #region Public Fields


        public System.Windows.Forms.Button LocalFileBrowseButton;

        public System.Windows.Forms.TextBox LocalFileFolderTextBox;

        public System.Windows.Forms.TextBox LocalFileNameTextBox;

    #endregion

    #region Interface Implementation


    public virtual unsafe IUIDialogNativeEventHandler* NativeEventHandler {
        get { return _nativeEventHandlerSupport.NativeEventHandler; }
        set { _nativeEventHandlerSupport.NativeEventHandler = value; }
    }


    public virtual unsafe bool SubscribeEvent(char* eventName) {
        return _nativeEventHandlerSupport.SubscribeEvent(eventName);
    }

    #endregion

    #region Fields

    /// <summary>
    /// Both KeyPress and TextChanged check against this set, and the tooltip message in
    /// _ShowToolTip lists the same characters by hand, so the two must be changed together.
    /// </summary>
    private static char[] _invalidFileNameChars = {
                                                     '<',
                                                     '>',
                                                     '|',
                                                     '?',
                                                     '*',
                                                     '\\',
                                                     '/',
                                                     ':',
                                                     '"'
                                                 };
    private readonly UIDialogNativeEventHandlerSupport _nativeEventHandlerSupport;
    private FolderBrowserDialog _folderBrowserDialog;
    private GroupBox SlideRangeGroupBox;
    private RadioButton SelectedSlidesRadioButton;
    private RadioButton AllSlidesRadioButton;
    private Label LocalFileFolderLabel;
    private Label LocalFileNameLabel;
    private Button LocalFileVideoProfileConfigureButton;
    private ComboBox LocalFileVideoProfileComboBox;
    private Label LocalFileVideoProfileLabel;
    private ToolTip forbiddenCharsToolTip;
    private PlaybackOptionsControl playbackOptions;
    private IContainer components;
    /// <summary>
    /// Stays null until the first text change with no forbidden character, and serves as the value
    /// restored when bad text appears.
    /// </summary>
    private string _mostRecentValidFileName = null;
    private SizeF _controlScaleFactors;
    /// <summary>
    /// Ensures the parent form's Move handler is attached once, however many times the tooltip is
    /// shown.
    /// </summary>
    private bool _parentDialogMoveHandlerSet = false;
    #endregion

    #region Properties

    #endregion

    #region Methods

    public PublishToFileGeneralTabPage() {
        this._nativeEventHandlerSupport = new UIDialogNativeEventHandlerSupport(this);

        // If designer setup throws, the partly built control is disposed before the exception is
        // rethrown.
        try {
            this.InitializeComponent();
        }
        catch {
            base.Dispose(true);
            throw;
        }
    }

    /// <summary>
    /// Records the factor passed in during auto-scaling before the base class rescales the child
    /// controls.
    /// </summary>
    protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
        _controlScaleFactors = factor;
        base.ScaleControl(factor, specified);
    }

    private void InitializeComponent() {
        this.components = new Container();
        this.SlideRangeGroupBox = new GroupBox();
        this.SelectedSlidesRadioButton = new RadioButton();
        this.AllSlidesRadioButton = new RadioButton();
        this.LocalFileBrowseButton = new Button();

        this.LocalFileFolderLabel = new Label();

        this.LocalFileFolderTextBox = new TextBox();

        this.LocalFileNameLabel = new Label();

        this.LocalFileNameTextBox = new TextBox();

        this.LocalFileVideoProfileConfigureButton = new Button();

        this.LocalFileVideoProfileComboBox = new ComboBox();

        this.LocalFileVideoProfileLabel = new Label();
        this.forbiddenCharsToolTip = new ToolTip(this.components);
        this.playbackOptions = new PlaybackOptionsControl();
        this.SlideRangeGroupBox.SuspendLayout();
        this.SuspendLayout();

        this.SlideRangeGroupBox.Controls.Add(this.SelectedSlidesRadioButton);

        this.SlideRangeGroupBox.Controls.Add(this.AllSlidesRadioButton);
        this.SlideRangeGroupBox.Location = new Point(15, 107);
        this.SlideRangeGroupBox.Name = "SlideRangeGroupBox";
        this.SlideRangeGroupBox.Size = new Size(197, 73);
        this.SlideRangeGroupBox.TabIndex = 60;
        this.SlideRangeGroupBox.TabStop = false;
        this.SlideRangeGroupBox.Text = "Slide Range";

        this.SelectedSlidesRadioButton.AutoSize = true;
        this.SelectedSlidesRadioButton.Location = new Point(12, 43);
        this.SelectedSlidesRadioButton.Name = "SelectedSlidesRadioButton";
        this.SelectedSlidesRadioButton.Size = new Size(140, 17);
        this.SelectedSlidesRadioButton.TabIndex = 20;
        this.SelectedSlidesRadioButton.Text = "Selected slides (0 slides)";
        this.SelectedSlidesRadioButton.UseVisualStyleBackColor = true;

        this.AllSlidesRadioButton.AutoSize = true;
        this.AllSlidesRadioButton.Checked = true;
        this.AllSlidesRadioButton.Location = new Point(12, 18);
        this.AllSlidesRadioButton.Name = "AllSlidesRadioButton";
        this.AllSlidesRadioButton.Size = new Size(65, 17);
        this.AllSlidesRadioButton.TabIndex = 10;
        this.AllSlidesRadioButton.TabStop = true;
        this.AllSlidesRadioButton.Text = "All slides";
        this.AllSlidesRadioButton.UseVisualStyleBackColor = true;

        this.LocalFileBrowseButton.Location = new Point(482, 75);
        this.LocalFileBrowseButton.Name = "LocalFileBrowseButton";
        this.LocalFileBrowseButton.Size = new Size(86, 23);
        this.LocalFileBrowseButton.TabIndex = 50;
        this.LocalFileBrowseButton.Text = "Browse...";
        this.LocalFileBrowseButton.UseVisualStyleBackColor = true;
        this.LocalFileBrowseButton.Click += this.LocalFileBrowseButton_Click;

        this.LocalFileFolderLabel.AutoSize = true;
        this.LocalFileFolderLabel.Location = new Point(15, 81);
        this.LocalFileFolderLabel.Name = "LocalFileFolderLabel";
        this.LocalFileFolderLabel.Size = new Size(39, 13);
        this.LocalFileFolderLabel.TabIndex = 21;
        this.LocalFileFolderLabel.Text = "Folder:";

        this.LocalFileFolderTextBox.Location = new Point(86, 77);
        this.LocalFileFolderTextBox.Name = "LocalFileFolderTextBox";
        this.LocalFileFolderTextBox.Size = new Size(389, 20);
        this.LocalFileFolderTextBox.TabIndex = 40;

        this.LocalFileNameLabel.AutoSize = true;
        this.LocalFileNameLabel.Location = new Point(15, 49);
        this.LocalFileNameLabel.Name = "LocalFileNameLabel";
        this.LocalFileNameLabel.Size = new Size(55, 13);
        this.LocalFileNameLabel.TabIndex = 19;
        this.LocalFileNameLabel.Text = "File name:";

        this.LocalFileNameTextBox.Location = new Point(86, 46);
        this.LocalFileNameTextBox.Name = "LocalFileNameTextBox";
        this.LocalFileNameTextBox.Size = new Size(480, 20);
        this.LocalFileNameTextBox.TabIndex = 30;
        this.LocalFileNameTextBox.TextChanged += this.LocalFileNameTextBox_TextChanged;
        this.LocalFileNameTextBox.KeyPress += this.LocalFileNameTextBox_KeyPress;
        this.LocalFileNameTextBox.Leave += this.LocalFileNameTextBox_Leave;

        this.LocalFileVideoProfileConfigureButton.Location = new Point(389, 13);
        this.LocalFileVideoProfileConfigureButton.Name = "LocalFileVideoProfileConfigureButton";
        this.LocalFileVideoProfileConfigureButton.Size = new Size(86, 23);
        this.LocalFileVideoProfileConfigureButton.TabIndex = 20;
        this.LocalFileVideoProfileConfigureButton.Text = "Configure...";
        this.LocalFileVideoProfileConfigureButton.UseVisualStyleBackColor = true;
        this.LocalFileVideoProfileConfigureButton.Click += this.LocalFileVideoProfileConfigureButton_Click;

        this.LocalFileVideoProfileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.LocalFileVideoProfileComboBox.FormattingEnabled = true;
        this.LocalFileVideoProfileComboBox.Location = new Point(86, 14);
        this.LocalFileVideoProfileComboBox.Name = "LocalFileVideoProfileComboBox";
        this.LocalFileVideoProfileComboBox.Size = new Size(296, 21);
        this.LocalFileVideoProfileComboBox.TabIndex = 10;

        this.LocalFileVideoProfileLabel.AutoSize = true;
        this.LocalFileVideoProfileLabel.Location = new Point(15, 18);
        this.LocalFileVideoProfileLabel.Name = "LocalFileVideoProfileLabel";
        this.LocalFileVideoProfileLabel.Size = new Size(68, 13);
        this.LocalFileVideoProfileLabel.TabIndex = 15;
        this.LocalFileVideoProfileLabel.Text = "Video profile:";

        this.playbackOptions.Location = new Point(220, 107);
        this.playbackOptions.Name = "playbackOptions";
        this.playbackOptions.Size = new Size(348, 73);
        this.playbackOptions.TabIndex = 70;

        this.forbiddenCharsToolTip.AutomaticDelay = 100;
        this.forbiddenCharsToolTip.IsBalloon = true;

        this.AutoScaleDimensions = new SizeF(6, 13);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Transparent;
        this.Controls.Add(this.SlideRangeGroupBox);
        this.Controls.Add(this.playbackOptions);
        this.Controls.Add(this.LocalFileBrowseButton);
        this.Controls.Add(this.LocalFileFolderLabel);
        this.Controls.Add(this.LocalFileFolderTextBox);
        this.Controls.Add(this.LocalFileNameLabel);
        this.Controls.Add(this.LocalFileNameTextBox);
        this.Controls.Add(this.LocalFileVideoProfileConfigureButton);
        this.Controls.Add(this.LocalFileVideoProfileComboBox);
        this.Controls.Add(this.LocalFileVideoProfileLabel);
        this.Name = "PublishToFileGeneralTabPage";
        this.Size = new Size(584, 403);
        this.ParentChanged += this._PublishToFileGeneralTabPage_ParentChanged;
        this.SlideRangeGroupBox.ResumeLayout(false);
        this.SlideRangeGroupBox.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #region Private Methods

    private void _ShowToolTip() {
        // The subscription is made on the first warning, when the control already sits in a form,
        // and the flag stops each later warning from adding another handler.
        if (!this._parentDialogMoveHandlerSet) {
            this._parentDialogMoveHandlerSet = true;
            this.ParentForm.Move += this._ParentDialog_Move;
        }

        string message = "The field can't contain any of the following characters:\r\n<>|?*\\/:\"";
        // Hiding first lets a repeated warning show again at the offset (20, -52) from the text
        // box.
        this._HideToolTip();
        this.forbiddenCharsToolTip.Show(message, this.LocalFileNameTextBox, 20, -52);
        SystemSounds.Exclamation.Play();
    }


    private void _HideToolTip() {
        this.forbiddenCharsToolTip.Hide(this.LocalFileNameTextBox);
    }


    private void LocalFileBrowseButton_Click(object sender, EventArgs args) {
        var eventArgs = new BrowseOutputFolderEventArgs();

        this.raise_BrowseOutputFolderRequest(this, eventArgs);

        // A null FolderName means no handler supplied a folder, so the current folder text is
        // kept.
        if (eventArgs.FolderName != null) {
            this.LocalFileFolderTextBox.Text = eventArgs.FolderName;
        }
    }


    private void LocalFileVideoProfileConfigureButton_Click(object sender, EventArgs args) {
        this.raise_VideoProfilesConfigurationRequest(this, System.EventArgs.Empty);
    }


    private void LocalFileNameTextBox_TextChanged(object sender, EventArgs e) {

        // Assigning Text here raises TextChanged again. The restored value has no forbidden
        // character, so that second pass only records it as valid. For example, with "talk"
        // stored, pasting "a:b" reverts the box to "talk". If nothing valid was stored yet, the
        // box is cleared, and "" becomes the stored value.
        if (((TextBox) sender).Text.IndexOfAny(_invalidFileNameChars) != -1) {
            if (this._mostRecentValidFileName == null) {
                ((TextBox) sender).Text = "";
            }
            else {
                ((TextBox) sender).Text = this._mostRecentValidFileName;
            }

            this._ShowToolTip();
        }
        else {
            this._mostRecentValidFileName = ((TextBox) sender).Text;
        }
    }

    private void LocalFileNameTextBox_KeyPress(object sender, KeyPressEventArgs e) {
        // Array.IndexOf returns -1 when the key is absent; any match sets Handled so the character
        // never reaches the box.
        if (Array.IndexOf(_invalidFileNameChars, e.KeyChar) != -1) {
            e.Handled = true;
            this._ShowToolTip();
        }
        else {
            // Any accepted key, including Backspace, clears a warning left from an earlier
            // rejected key.
            this._HideToolTip();
        }
    }

    private void LocalFileNameTextBox_Leave(object sender, EventArgs e) {
        this._HideToolTip();
    }

    /// <summary>
    /// Hides any open warning tooltip whenever the dialog is moved.
    /// </summary>
    private void _ParentDialog_Move(object sender, EventArgs e) {
        this._HideToolTip();
    }

    private void _PublishToFileGeneralTabPage_ParentChanged(object sender, EventArgs e) {
        // Runs on every reparenting, so the playback options always get the current ParentForm,
        // which can be null when the page is detached.
        this.playbackOptions.SetParentForm(this.ParentForm);
    }
    #endregion

    #endregion


    protected override void Dispose(bool disposing) {
        try
        {
            // The designer container owns the tooltip, so disposing it releases that too, and the
            // finally block always runs the base disposal.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
}
}
