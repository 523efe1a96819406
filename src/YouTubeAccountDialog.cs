/*
 * Collects an email, a password and a save-password choice for signing in to a YouTube account,
 * and closes with OK from Sign In or Cancel from Cancel. The two link labels' click handlers
 * forward to the raise_ methods. Those methods fire AccountCreationRequested or
 * PasswordRecoveryRequested for whatever code subscribed. Native event handling is delegated to
 * UIDialogNativeEventHandlerSupport.
 */
namespace PPT2VideoUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class YouTubeAccountDialog : Form, IUIDialogNativeEventHandlerSupport
    {
        private System.Windows.Forms.Button SignInButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.TextBox EmailTextBox;
        private System.Windows.Forms.Label EmailLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.CheckBox SavePasswordCheckBox;
        private System.Windows.Forms.LinkLabel CreateNewAccountLinkLabel;
        private System.Windows.Forms.LinkLabel ForgotPasswordLinkLabel;
        private System.ComponentModel.Container components;
        private readonly UIDialogNativeEventHandlerSupport _nativeEventHandlerSupport;

        /// <summary>
        /// Raised when the sign-up link is clicked, with the link label as sender.
        /// </summary>
        public event EventHandler AccountCreationRequested;

        /// <summary>
        /// Raised when the forgot-password link is clicked, with the link label as sender.
        /// </summary>
        public event EventHandler PasswordRecoveryRequested;

        public YouTubeAccountDialog()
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
                    base.Dispose(true);
                }

                return;
            }

            base.Dispose(false);
        }

        [SpecialName]
        protected void raise_AccountCreationRequested(object sender, EventArgs args)
        {
            // The delegate is copied first so a handler removed on another thread between the null
            // check and the call cannot cause a null invocation. With no subscribers the click is
            // ignored.
            var handler = this.AccountCreationRequested;

            if (handler != null)
                handler(sender, args);
        }

        [SpecialName]
        protected void raise_PasswordRecoveryRequested(object sender, EventArgs args)
        {
            var handler = this.PasswordRecoveryRequested;

            if (handler != null)
                handler(sender, args);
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
        /// Tab order runs email, sign-up link, password, save-password box, forgot-password link,
        /// Sign In, then Cancel (10 to 70). Enter presses Sign In and Esc presses Cancel. The
        /// password is masked and limited to 128 characters, and the email to 256.
        /// </summary>
        private void InitializeComponent()
        {
            this.SignInButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.EmailTextBox = new System.Windows.Forms.TextBox();
            this.EmailLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.SavePasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.CreateNewAccountLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ForgotPasswordLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // SignInButton
            // 
            this.SignInButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SignInButton.Location = new System.Drawing.Point(192, 131);
            this.SignInButton.Name = "SignInButton";
            this.SignInButton.Size = new System.Drawing.Size(87, 25);
            this.SignInButton.TabIndex = 60;
            this.SignInButton.Text = "Sign In";
            this.SignInButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(285, 131);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(87, 25);
            this._cancelButton.TabIndex = 70;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // EmailTextBox
            // 
            this.EmailTextBox.Location = new System.Drawing.Point(66, 15);
            this.EmailTextBox.MaxLength = 256;
            this.EmailTextBox.Name = "EmailTextBox";
            this.EmailTextBox.Size = new System.Drawing.Size(305, 20);
            this.EmailTextBox.TabIndex = 10;
            // 
            // EmailLabel
            // 
            this.EmailLabel.AutoSize = true;
            this.EmailLabel.Location = new System.Drawing.Point(28, 18);
            this.EmailLabel.Name = "EmailLabel";
            this.EmailLabel.Size = new System.Drawing.Size(35, 13);
            this.EmailLabel.TabIndex = 3;
            this.EmailLabel.Text = "Email:";
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(7, 72);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.PasswordLabel.TabIndex = 4;
            this.PasswordLabel.Text = "Password:";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(66, 69);
            this.PasswordTextBox.MaxLength = 128;
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '●';
            this.PasswordTextBox.Size = new System.Drawing.Size(305, 20);
            this.PasswordTextBox.TabIndex = 30;
            // 
            // SavePasswordCheckBox
            // 
            this.SavePasswordCheckBox.AutoSize = true;
            this.SavePasswordCheckBox.Location = new System.Drawing.Point(66, 96);
            this.SavePasswordCheckBox.Name = "SavePasswordCheckBox";
            this.SavePasswordCheckBox.Size = new System.Drawing.Size(99, 17);
            this.SavePasswordCheckBox.TabIndex = 40;
            this.SavePasswordCheckBox.Text = "Save password";
            this.SavePasswordCheckBox.UseVisualStyleBackColor = true;
            // 
            // CreateNewAccountLinkLabel
            // 
            this.CreateNewAccountLinkLabel.AutoSize = true;
            this.CreateNewAccountLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.CreateNewAccountLinkLabel.LinkColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.CreateNewAccountLinkLabel.Location = new System.Drawing.Point(236, 43);
            this.CreateNewAccountLinkLabel.Name = "CreateNewAccountLinkLabel";
            this.CreateNewAccountLinkLabel.Size = new System.Drawing.Size(132, 13);
            this.CreateNewAccountLinkLabel.TabIndex = 20;
            this.CreateNewAccountLinkLabel.TabStop = true;
            this.CreateNewAccountLinkLabel.Text = "Sign up for a new account";
            this.CreateNewAccountLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CreateNewAccountLinkLabel.Click += new System.EventHandler(this._createNewAccountLinkLabel_Click);
            // 
            // ForgotPasswordLinkLabel
            // 
            this.ForgotPasswordLinkLabel.AutoSize = true;
            this.ForgotPasswordLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ForgotPasswordLinkLabel.LinkColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.ForgotPasswordLinkLabel.Location = new System.Drawing.Point(254, 97);
            this.ForgotPasswordLinkLabel.Name = "ForgotPasswordLinkLabel";
            this.ForgotPasswordLinkLabel.Size = new System.Drawing.Size(114, 13);
            this.ForgotPasswordLinkLabel.TabIndex = 50;
            this.ForgotPasswordLinkLabel.TabStop = true;
            this.ForgotPasswordLinkLabel.Text = "Forgot your password?";
            this.ForgotPasswordLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ForgotPasswordLinkLabel.Click += new System.EventHandler(this._forgotPasswordLinkLabel_Click);
            // 
            // YouTubeAccountDialog
            // 
            this.AcceptButton = this.SignInButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(382, 166);
            this.Controls.Add(this.ForgotPasswordLinkLabel);
            this.Controls.Add(this.CreateNewAccountLinkLabel);
            this.Controls.Add(this.SavePasswordCheckBox);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.EmailLabel);
            this.Controls.Add(this.EmailTextBox);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this.SignInButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YouTubeAccountDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YouTube Account";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Passes the sender and args through unchanged.
        /// </summary>
        private void _createNewAccountLinkLabel_Click(object sender, EventArgs args)
        {
            this.raise_AccountCreationRequested(sender, args);
        }

        private void _forgotPasswordLinkLabel_Click(object sender, EventArgs args)
        {
            this.raise_PasswordRecoveryRequested(sender, args);
        }
    }
}
