/*
 * Shows publishing progress in a window that worker threads can update without touching its
 * controls. SetProgress stores the step text and both progress values under _progressUpdateMutex
 * and posts message 1024 (WM_USER) to the saved window handle. WndProc, on the UI thread, reads
 * those values under the same mutex and applies them to the label and bars. CloseDialog queues a
 * result in _dialogResult, which WndProc swaps out and assigns to DialogResult. HWNDAdaptor wraps
 * a raw window handle as an IWin32Window, for example to serve as a dialog owner.
 */
namespace PPT2VideoUI
{
    using System;
    using System.ComponentModel;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    internal class Marshaller
    {
    }

    public class HWNDAdaptor : IWin32Window
    {
        private IntPtr _hwnd;

        public HWNDAdaptor(IntPtr hwnd)
        {
            _hwnd = hwnd;
        }

        public virtual IntPtr Handle
        {
            get
            {
                return this._hwnd;
            }
        }
    }

    public class PublishProgressDialog : Form, IUIDialogNativeEventHandlerSupport
    {
        private readonly UIDialogNativeEventHandlerSupport _nativeEventHandlerSupport;
        /// <summary>
        /// Pending result from CloseDialog, or -1 for none; any thread may write it, and WndProc
        /// consumes it with Interlocked.Exchange.
        /// </summary>
        private int _dialogResult;
        private IntPtr _hwnd;
        /// <summary>
        /// Guards _currentStepText, _currentStepProgress and _totalProgress between the posting
        /// thread and the UI thread.
        /// </summary>
        private Mutex _progressUpdateMutex;
        private string _currentStepText;
        private int _currentStepProgress;
        private int _totalProgress;

        public PublishProgressDialog()
        {
            this._nativeEventHandlerSupport = new UIDialogNativeEventHandlerSupport(this);
            this._progressUpdateMutex = new Mutex();
            // Nothing pending until CloseDialog is called.
            this._dialogResult = -1;

            try
            {
                // If layout fails, the half-built form is disposed before the exception is
                // rethrown.
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Null text or -1 for a progress value leaves that part unchanged, so SetProgress(null,
        /// 40, -1) moves only the current-step bar to 40. Before the handle exists the values are
        /// stored but nothing is posted, so they appear only after a later call. Several calls made
        /// before the UI thread runs are coalesced, since WndProc reads only the latest stored
        /// values.
        /// </summary>
        public unsafe void SetProgress(string currentStepText, int currentStepProgress, int totalProgress)
        {
            using (new MutexAutoLocker(_progressUpdateMutex))
            {
                _currentStepText = currentStepText;

                _currentStepProgress = currentStepProgress;

                _totalProgress = totalProgress;


                if (_hwnd.ToPointer() == null)
                {
                    return;
                }

                WindowMessages.PostMessageW((HWND__*)_hwnd.ToPointer(), 1024u, 0, 0);

            }
        }

        /// <summary>
        /// No message is posted, so the result takes effect when the window next processes any
        /// message. Values above int.MaxValue wrap in the cast, and uint.MaxValue becomes -1, which
        /// queues nothing.
        /// </summary>
        public void CloseDialog(uint dialogResult)
        {
            System.Threading.Interlocked.Exchange(ref _dialogResult, (int)dialogResult);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this._progressUpdateMutex != null)
                        this._progressUpdateMutex.Dispose();

                    if (this.components != null)
                        this.components.Dispose();
                }
                finally
                {
                    // Placed in finally so the form is torn down even if disposing the mutex or
                    // components throws.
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
            return _nativeEventHandlerSupport.SubscribeEvent(eventName);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;

                // 512 is CS_NOCLOSE, which disables Close on the window menu.
                createParams.ClassStyle |= 512;

                return createParams;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // SetProgress posts to this handle from now on.
            _hwnd = this.Handle;

            base.OnHandleCreated(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1024)
            {
                using (new MutexAutoLocker(_progressUpdateMutex))
                {
                    _SetProgressDirectly(_currentStepText, _currentStepProgress, _totalProgress);
                }
            }

            // Runs for every message. Swapping in -1 makes each queued result apply once, and
            // assigning DialogResult closes a modal form.
            int result = Interlocked.Exchange(ref _dialogResult, -1);

            if (result != -1)
            {
                DialogResult = (DialogResult)result;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Called only from WndProc on the UI thread. The bars keep the ProgressBar default range
        /// of 0 to 100, and a Value outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        private void _SetProgressDirectly(string currentStepText, int currentStepProgress, int totalProgress)
        {
            if (currentStepText != null)
            {
                PublishCurrentStepProgressLabel.Text = currentStepText;
            }

            if (currentStepProgress != -1)
            {
                PublishCurrentStepProgressBar.Value = currentStepProgress;
            }

            if (totalProgress != -1)
            {
                PublishTotalProgressBar.Value = totalProgress;
            }
        }

        /// <summary>
        /// AcceptButton and CancelButton both point at the Cancel button, so Enter and Esc both
        /// cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.PublishCancelButton = new System.Windows.Forms.Button();
            this.PublishTotalProgressLabel = new System.Windows.Forms.Label();
            this.PublishTotalProgressBar = new System.Windows.Forms.ProgressBar();
            this.PublishCurrentStepProgressLabel = new System.Windows.Forms.Label();
            this.PublishCurrentStepProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // PublishCancelButton
            // 
            this.PublishCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.PublishCancelButton.Location = new System.Drawing.Point(260, 121);
            this.PublishCancelButton.Name = "PublishCancelButton";
            this.PublishCancelButton.Size = new System.Drawing.Size(72, 23);
            this.PublishCancelButton.TabIndex = 0;
            this.PublishCancelButton.Text = "Cancel";
            this.PublishCancelButton.UseVisualStyleBackColor = true;
            // 
            // PublishTotalProgressLabel
            // 
            this.PublishTotalProgressLabel.Location = new System.Drawing.Point(7, 59);
            this.PublishTotalProgressLabel.Name = "PublishTotalProgressLabel";
            this.PublishTotalProgressLabel.Size = new System.Drawing.Size(214, 13);
            this.PublishTotalProgressLabel.TabIndex = 12;
            this.PublishTotalProgressLabel.Text = "Total progress";
            // 
            // PublishTotalProgressBar
            // 
            this.PublishTotalProgressBar.Location = new System.Drawing.Point(10, 77);
            this.PublishTotalProgressBar.Name = "PublishTotalProgressBar";
            this.PublishTotalProgressBar.Size = new System.Drawing.Size(321, 23);
            this.PublishTotalProgressBar.Step = 1;
            this.PublishTotalProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.PublishTotalProgressBar.TabIndex = 11;
            // 
            // PublishCurrentStepProgressLabel
            // 
            this.PublishCurrentStepProgressLabel.Location = new System.Drawing.Point(7, 12);
            this.PublishCurrentStepProgressLabel.Name = "PublishCurrentStepProgressLabel";
            this.PublishCurrentStepProgressLabel.Size = new System.Drawing.Size(328, 13);
            this.PublishCurrentStepProgressLabel.TabIndex = 10;
            this.PublishCurrentStepProgressLabel.Text = "Capturing...";
            // 
            // PublishCurrentStepProgressBar
            // 
            this.PublishCurrentStepProgressBar.Location = new System.Drawing.Point(10, 30);
            this.PublishCurrentStepProgressBar.Name = "PublishCurrentStepProgressBar";
            this.PublishCurrentStepProgressBar.Size = new System.Drawing.Size(321, 17);
            this.PublishCurrentStepProgressBar.Step = 1;
            this.PublishCurrentStepProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.PublishCurrentStepProgressBar.TabIndex = 9;
            // 
            // PublishProgressDialog
            // 
            this.AcceptButton = this.PublishCancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.PublishCancelButton;
            this.ClientSize = new System.Drawing.Size(341, 154);
            this.Controls.Add(this.PublishTotalProgressLabel);
            this.Controls.Add(this.PublishTotalProgressBar);
            this.Controls.Add(this.PublishCurrentStepProgressLabel);
            this.Controls.Add(this.PublishCurrentStepProgressBar);
            this.Controls.Add(this.PublishCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PublishProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Publishing";
            this.ResumeLayout(false);

        }

        private Button PublishCancelButton;
        private Label PublishTotalProgressLabel;
        private ProgressBar PublishTotalProgressBar;
        private Label PublishCurrentStepProgressLabel;
        private ProgressBar PublishCurrentStepProgressBar;
        private Container components;
    }
}
