/*
 * Prompts for a name under which to save the current profile and closes with OK or Cancel. The OK
 * button starts disabled, and the text box's TextChanged handler enables it only while the box
 * holds text. Native event handling is delegated to UIDialogNativeEventHandlerSupport.
 */
namespace PPT2VideoUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class SaveVideoProfileDialog : Form, IUIDialogNativeEventHandlerSupport
    {
        private Label ProfileNameLabel;
        private TextBox ProfileNameTextBox;
        private Button ButtonOK;
        private Button ButtonCancel;
        private Container components;
        private readonly UIDialogNativeEventHandlerSupport _nativeEventHandlerSupport;

        public SaveVideoProfileDialog()
        {
            this._nativeEventHandlerSupport = new UIDialogNativeEventHandlerSupport(this);

            try
            {
                this.InitializeComponent();
            }
            catch
            {
                // Disposes the partially built form before rethrowing a layout failure.
                base.Dispose(true);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                        this.components.Dispose();
                }
                finally
                {
                    // Runs even if disposing components throws, so the form itself is always torn
                    // down.
                    base.Dispose(true);
                }

                return;
            }

            base.Dispose(false);
        }

        public virtual unsafe IUIDialogNativeEventHandler* NativeEventHandler
        {
            get
            {
                return this._nativeEventHandlerSupport.NativeEventHandler;
            }

            set
            {
                this._nativeEventHandlerSupport.NativeEventHandler = value;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SubscribeEvent(char* eventName)
        {
            return this._nativeEventHandlerSupport.SubscribeEvent(eventName);
        }

        /// <summary>
        /// No AcceptButton is set, so Enter does not press OK, while Esc presses Cancel through
        /// CancelButton. The name is capped at 120 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.ProfileNameLabel = new Label();
            this.ProfileNameTextBox = new TextBox();
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();

            //
            // ProfileNameLabel
            //
            this.ProfileNameLabel.AutoSize = true;
            this.ProfileNameLabel.Location = new System.Drawing.Point(10, 15);
            this.ProfileNameLabel.Name = "ProfileNameLabel";
            this.ProfileNameLabel.Size = new System.Drawing.Size(68, 13);
            this.ProfileNameLabel.TabIndex = 0;
            this.ProfileNameLabel.Text = "Profile name:";

            //
            // ProfileNameTextBox
            //
            this.ProfileNameTextBox.Location = new System.Drawing.Point(12, 34);
            this.ProfileNameTextBox.MaxLength = 120;
            this.ProfileNameTextBox.Name = "ProfileNameTextBox";
            this.ProfileNameTextBox.Size = new System.Drawing.Size(263, 20);
            this.ProfileNameTextBox.TabIndex = 1;
            this.ProfileNameTextBox.TextChanged += new System.EventHandler(this.ProfileNameTextBox_TextChanged);

            //
            // ButtonOK
            //
            this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Enabled = false;
            this.ButtonOK.Location = new System.Drawing.Point(120, 72);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;

            //
            // ButtonCancel
            //
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(200, 72);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;

            //
            // SaveVideoProfileDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(283, 104);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ProfileNameTextBox);
            this.Controls.Add(this.ProfileNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveVideoProfileDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Save Current Profile";

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ProfileNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Any character counts, so a name made only of spaces still enables OK.
            this.ButtonOK.Enabled = this.ProfileNameTextBox.TextLength > 0;
        }
    }
}
