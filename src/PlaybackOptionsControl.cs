using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Media;
using System.Windows.Forms;

namespace PPT2VideoUI
{
    /// <summary>
    /// This is a UI control that asks user a number of questions related to video playback.
    /// </summary>
    public partial class PlaybackOptionsControl : UserControl
    {
        private GroupBox _groupBox;
        private NumericUpDown SlideAutoAdvanceNumericUpDown;
        private Label _autoPlayOnClickAnimLabel;
        private Container components = null;

        private Decimal secondsToSpendOnEachSlide;
        private Form _parentForm = null;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PlaybackOptionsControl()
        {
            try
            {
                // Required for Win Form Designer support.
                InitializeComponent();

                // Place "seconds" textbox after localized label. This aligns in a nice manner irrespective
                // of a particular language and it's words order.
                var location = SlideAutoAdvanceNumericUpDown.Location;
                // Put the up/down box right after the label's right edge so the layout holds for
                // any translated label length. With the designer values the new X is 162 + 8 =
                // 170. The label is AutoSize, so its width follows the text.
                location.X = _autoPlayOnClickAnimLabel.Size.Width + _autoPlayOnClickAnimLabel.Location.X;
                SlideAutoAdvanceNumericUpDown.Location = location;

                // Take the starting value from the control (the designer sets 5), so the field
                // matches the box before the user touches it.
                secondsToSpendOnEachSlide = SlideAutoAdvanceNumericUpDown.Value;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Sets parent dialog for this control.
        /// </summary>
        /// <param name="form">Dialog, which this control is a child for.</param>
        public void SetParentForm(Form form)
        {
            // Unhook the old form first, so a control that is re-parented never gets Activated
            // from two forms.
            if (_parentForm != null)
                _parentForm.Activated -= _ParentDialog_Activated;
            _parentForm = form;
            // A null form only detaches; after that, no form's activation triggers a repaint.
            if (form != null)
                _parentForm.Activated += _ParentDialog_Activated;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disposable components are released only on an explicit Dispose, not from the
                // finalizer path.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                // The base control is disposed even if releasing the components throws.
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBox = new System.Windows.Forms.GroupBox();
            this.SlideAutoAdvanceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._autoPlayOnClickAnimLabel = new System.Windows.Forms.Label();
            this._groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SlideAutoAdvanceNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this.SlideAutoAdvanceNumericUpDown);
            this._groupBox.Controls.Add(this._autoPlayOnClickAnimLabel);
            this._groupBox.Location = new System.Drawing.Point(0, 0);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(348, 73);
            this._groupBox.TabIndex = 71;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Playback Options";
            // 
            // SlideAutoAdvanceNumericUpDown
            // 
            this.SlideAutoAdvanceNumericUpDown.DecimalPlaces = 1;
            this.SlideAutoAdvanceNumericUpDown.Location = new System.Drawing.Point(168, 18);
            this.SlideAutoAdvanceNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.SlideAutoAdvanceNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SlideAutoAdvanceNumericUpDown.Name = "SlideAutoAdvanceNumericUpDown";
            this.SlideAutoAdvanceNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.SlideAutoAdvanceNumericUpDown.TabIndex = 10;
            this.SlideAutoAdvanceNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SlideAutoAdvanceNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.SlideAutoAdvanceNumericUpDown.ValueChanged += new System.EventHandler(this._SlideAutoAdvanceNumericUpDown_ValueChanged);
            this.SlideAutoAdvanceNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._SlideAutoAdvanceNumericUpDown_KeyPress);
            this.SlideAutoAdvanceNumericUpDown.Leave += new System.EventHandler(this._SlideAutoAdvanceNumericUpDown_Leave);
            // 
            // _autoPlayOnClickAnimLabel
            // 
            this._autoPlayOnClickAnimLabel.AutoSize = true;
            this._autoPlayOnClickAnimLabel.Location = new System.Drawing.Point(8, 20);
            this._autoPlayOnClickAnimLabel.Name = "_autoPlayOnClickAnimLabel";
            this._autoPlayOnClickAnimLabel.Size = new System.Drawing.Size(162, 13);
            this._autoPlayOnClickAnimLabel.TabIndex = 2;
            this._autoPlayOnClickAnimLabel.Text = "Seconds to spend on each slide:";
            // 
            // PlaybackOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupBox);
            this.Name = "PlaybackOptionsControl";
            this.Size = new System.Drawing.Size(348, 73);
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SlideAutoAdvanceNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Event handlers

        private void _SlideAutoAdvanceNumericUpDown_KeyPress(object sender, KeyPressEventArgs args)
        {
            // Only the decimal separators and the minus sign are rewritten or blocked; every other
            // key goes to the up/down box unchanged.
            switch (args.KeyChar)
            {
                case '.':
                case ',':
                    {
                        // Use the number separator of the current locale instead of inputted one.
                        String separatorText = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        // An empty culture separator leaves the typed character as it was, so a
                        // separator is never replaced by nothing.
                        if (separatorText.Length > 0)
                            args.KeyChar = separatorText[0];
                    }
                    break;

                case '-':
                    // Don't allow negative values (for uniformity I didn't disable numeric up/down entirely
                    // on the entry time spend on each slide in seconds).
                    args.Handled = true;
                    SystemSounds.Beep.Play();
                    break;
            }
        }

        private void _SlideAutoAdvanceNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            secondsToSpendOnEachSlide = SlideAutoAdvanceNumericUpDown.Value;
        }

        private void _SlideAutoAdvanceNumericUpDown_Leave(object sender, EventArgs e)
        {
            // An emptied text box keeps showing nothing while Value keeps its last number. Forcing
            // a repaint shows that number again.
            if (SlideAutoAdvanceNumericUpDown.Text == String.Empty)
            {
                _ForceAutoAdvanceControlRepaint();
            }
        }

        // Sets a new value for SlideAutoAdvanceNumericUpDown control w/o triggering ValueChanged notification.
        private void _SetAutoAdvanceValueSilently(Decimal value)
        {
            // Detach the handler around the assignment so code changes never look like user edits.
            // Reattach exactly once so the handler is never added twice.
            SlideAutoAdvanceNumericUpDown.ValueChanged -= _SlideAutoAdvanceNumericUpDown_ValueChanged;
            SlideAutoAdvanceNumericUpDown.Value = value;
            SlideAutoAdvanceNumericUpDown.ValueChanged += _SlideAutoAdvanceNumericUpDown_ValueChanged;
        }

        private void _ParentDialog_Activated(Object sender, EventArgs e)
        {
            // Each time the parent dialog is activated, redraw the box so its text matches the
            // stored Value.
            _ForceAutoAdvanceControlRepaint();
        }
        #endregion Event handlers

        // Force control "recompose" (repaint and set focus to an embedded textbox control to change
        // its appearance to more neutral representation, which will, in contrast, have an appearance
        // of selected item).
        private void _ForceAutoAdvanceControlRepaint()
        {
            SlideAutoAdvanceNumericUpDown.ValueChanged -= _SlideAutoAdvanceNumericUpDown_ValueChanged;

            // Assigning the same Value again raises nothing and redraws nothing. Jumping to a
            // different bound and back forces the text to refresh.
            var savedValue = SlideAutoAdvanceNumericUpDown.Value;
            // When the value already sits at Maximum (3600), the detour uses Minimum (0.1)
            // instead, so the temporary value always differs from the saved one.
            var tempValue = (savedValue == SlideAutoAdvanceNumericUpDown.Maximum)
                                ? SlideAutoAdvanceNumericUpDown.Minimum : SlideAutoAdvanceNumericUpDown.Maximum;
            SlideAutoAdvanceNumericUpDown.Value = tempValue;
            SlideAutoAdvanceNumericUpDown.Value = savedValue;

            // Reattach only after both assignments, so neither temporary change fires
            // ValueChanged.
            SlideAutoAdvanceNumericUpDown.ValueChanged += _SlideAutoAdvanceNumericUpDown_ValueChanged;
        }
    }
}
