/*
 * Shows a fixed dialog after publishing, with two owner-drawn panels that act as action buttons,
 * plus a Close button. The static constructor loads shared bitmaps, fonts and colors, and fills a
 * paint-parameter array indexed by ButtonID; each instance then builds its controls. Mouse
 * handlers on both panels set hover and pressed flags and call Refresh, which runs _button_Paint.
 * That handler picks a ButtonState and the panel's parameters and hands them to _PaintButton,
 * which scales every offset by the factor recorded in ScaleControl. Panel clicks are re-raised as
 * public events, and the native event interface is forwarded to a
 * UIDialogNativeEventHandlerSupport helper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace PPT2VideoUI
{
    /// <summary>
    /// This dialog is displayed when publishing is successfully completed.
    /// </summary>
    public class PublishSuccessfulDialog : Form, IUIDialogNativeEventHandlerSupport
    {
        #region Data members
        #region Controls

        /// <summary>
        /// Helper that stores the native handler pointer and wires named events of this dialog to
        /// it; it is readonly and is created in the constructor before InitializeComponent.
        /// </summary>
        private readonly UIDialogNativeEventHandlerSupport _nativeEventHandlerSupport;
        private System.Windows.Forms.Button _closeButton;
        private System.Windows.Forms.Label _successfullyPublishedLabel;
        /// <summary>
        /// Panel painted by _button_Paint in place of a Button; its Click raises
        /// FirstButtonActionRequested.
        /// </summary>
        private Panel _1stButtonPanel;
        private Panel _2ndButtonPanel;
        private System.Windows.Forms.Label _chooseYourNextStepLabel;

        /// <summary>
        /// Shared by both panels and true between MouseDown and MouseUp; a panel only paints as
        /// Pressed when its own hover flag is also set.
        /// </summary>
        private bool _hoveredButtonClicked = false;
        /// <summary>
        /// Set on MouseEnter and cleared on MouseLeave of the first panel; the paint handler reads
        /// it to choose Hot over Normal.
        /// </summary>
        private bool _1stButtonHovered = false;
        private bool _2ndButtonHovered = false;

        /// <summary>
        /// Last scale factor passed to ScaleControl, e.g. (1.25, 1.25); _PaintButton multiplies
        /// every design-time offset and image size by it.
        /// </summary>
        private System.Drawing.SizeF _controlScaleFactors;
        #endregion Controls

        /// <summary>
        /// Indexes into _buttonsPaintParameters; the array length is MaxID + 1, so MaxID must stay
        /// equal to the highest index.
        /// </summary>
        private struct ButtonID
        {
            public static readonly Int32 YouTubeFirst;
            public static readonly Int32 YouTubeSecond;
            public static readonly Int32 MaxID;

            static ButtonID()
            {
                YouTubeSecond = 1;
                YouTubeFirst = 0;
                // With indexes 0 and 1, MaxID 1 gives an array of two entries.
                MaxID = 1;
            }
        };

        /// <summary>
        /// Paint state chosen by _button_Paint: Hot needs hover, and Pressed needs hover plus a
        /// held mouse button.
        /// </summary>
        private enum ButtonState
        {
            Normal = 0,
            Hot = 1,
            Pressed = 2
        };

        private static String _buttonFontName;
        private static float _buttonTextFontSize;
        private static Color _buttonMainTextColor;
        private static Color _buttonAuxTextColor;

        /// <summary>
        /// Design-time layout of one panel: an icon and up to two text lines, with offsets in
        /// unscaled pixels relative to the panel.
        /// </summary>
        public struct ButtonPaintParameters
        {
            public Bitmap Image;

            public int ImageX;
            public int ImageY;

            public String MainText;
            public int MainTextX;
            public int MainTextY;

            /// <summary>
            /// Second, gray text line; null means it is not drawn.
            /// </summary>
            public String AuxText;
            public int AuxTextX;
            public int AuxTextY;

            public ButtonPaintParameters(Bitmap image, int imageX, int imageY, 
                                         String mainText, int mainTextX, int mainTextY,
                                         String auxText, int auxTextX, int auxTextY)
            {
                Image = image;

                ImageX = imageX;
                ImageY = imageY;

                MainText = mainText;
                MainTextX = mainTextX;
                MainTextY = mainTextY;

                AuxText = auxText;
                AuxTextX = auxTextX;
                AuxTextY = auxTextY;
            }
        };

        #region Embedded resources

        private static Icon _dialogIcon;
        private static Bitmap _openInBrowserImage;
        private static Bitmap _saveOnComputerImage;
        private static Bitmap _backgroundImage;
        private static Bitmap _buttonHoveredImage;
        private static Bitmap _buttonClickedImage;

        /// <summary>
        /// Two entries, filled once in the static constructor and shared by every instance.
        /// </summary>
        private static ButtonPaintParameters[] _buttonsPaintParameters;
        #endregion Embedded resources

        private Container components = null;
        #endregion Data members

        #region IUIDialogNativeEventHandlerSupport interface implementation
        public virtual unsafe IUIDialogNativeEventHandler* NativeEventHandler
        {
            get
            {
                // The helper only stores this pointer; this dialog never releases it.
                return _nativeEventHandlerSupport.NativeEventHandler;
            }
            set
            {
                _nativeEventHandlerSupport.NativeEventHandler = value;
            }
        }

        /// <summary>
        /// Subscribes on event with given name.
        /// </summary>
        /// <param name="eventName">Name of the event to subscribe for, must begin from "on"</param>
        /// <returns>True if event has been successfully subscribed on, False otherwise.</returns>
        public virtual unsafe Boolean SubscribeEvent(Char* eventName)
        {
            // The helper drops the leading "on" and looks up a public instance event of this
            // dialog, so "onFormClosed" hooks FormClosed; it returns false when the prefix or the
            // event is missing.
            return _nativeEventHandlerSupport.SubscribeEvent(eventName);
        }
        #endregion IUIDialogNativeEventHandlerSupport interface implementation

        /// <summary>
        /// Event is risen when user has pressed 1st button (View on YouTube).
        /// </summary>
        public event EventHandler FirstButtonActionRequested;

        /// <summary>
        /// Event is risen when user has pressed 2nd button (Save).
        /// </summary>
        public event EventHandler SecondButtonActionRequested;

        //--------------------------------------------------------------------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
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
                // Placed in finally so the form's own cleanup still runs if disposing the
                // container throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Adjust this control after it being scaled.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Remember scaling factors from the base method.
            _controlScaleFactors = factor;
           
            // The factor is stored before the base call and replaced on each call, so only the
            // latest one is kept.
            base.ScaleControl(factor, specified);
        }

        #region Constructor
        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public PublishSuccessfulDialog()
        {
            // Created before InitializeComponent so the native event interface has its backing
            // object as soon as the dialog exists.
            _nativeEventHandlerSupport = new UIDialogNativeEventHandlerSupport(this);

            try
            {
                InitializeComponent();
            }
            catch
            {
                // A half-built dialog is disposed before the exception is rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes shared paint settings and resources of PublishSuccessfulDialog.
        /// </summary>
        static PublishSuccessfulDialog()
        {
            // Initialize descriptor for button paintning.
            {
                // Text font.
                _buttonFontName = "Segoe UI";
                // Size in points; it is used with _buttonFontName to build a new Font on every
                // button paint.
                _buttonTextFontSize = 9;

                // Button text color.
                _buttonMainTextColor = Color.FromArgb(255, 0, 0, 0);

                // Auxiliary text color (it's slightly gray).
                _buttonAuxTextColor = Color.FromArgb(255, 127, 127, 127);
            }

            // Load all internal images (bitmaps/icons).

            _dialogIcon = EmbeddedResources.GetIcon("SlideAlloyMultiResIcon");

            // Names must match entries in the embedded resource set read by EmbeddedResources.
            _openInBrowserImage = EmbeddedResources.GetBitmap("YouTube");
            _saveOnComputerImage = EmbeddedResources.GetBitmap("Computer");

            _backgroundImage     = EmbeddedResources.GetBitmap("PublishSuccessfulBackground");
            _buttonHoveredImage = EmbeddedResources.GetBitmap("PublishSuccessButtonHovered");
            _buttonClickedImage = EmbeddedResources.GetBitmap("PublishSuccessButtonClicked");

            // Button paint parameters. Indexes of this array are defined by ButtonID struct.
            _buttonsPaintParameters = new ButtonPaintParameters[ButtonID.MaxID + 1];

            // First panel: icon at (5,3), main text at (41,1) and the gray line below it at
            // (41,16), stacking two lines inside the 34-pixel-high panel.
            _buttonsPaintParameters[ButtonID.YouTubeFirst] = new ButtonPaintParameters(_openInBrowserImage, 5, 3, "View on YouTube", 41, 1, "using default web browser", 41, 16);

            // Second panel has one text line, placed lower at y 8 than the first panel's main
            // text, and AuxText is null.
            _buttonsPaintParameters[ButtonID.YouTubeSecond] = new ButtonPaintParameters(_saveOnComputerImage, 5, 5, "Save on computer", 42, 8, null, 0, 0);
        }
        #endregion Constructor

        #region Event handlers
        /// <summary>
        /// Processes "1st button clicked" event.
        /// </summary>
        private void _1stButton_Click(object sender, EventArgs args)
        {
            // Simply retranslate event.
            EventHandler handler = FirstButtonActionRequested;
            // Copying the delegate into a local first means an unsubscribe between the null check
            // and the call cannot leave a null to invoke.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Processes "2nd button clicked" event.
        /// </summary>
        private void _2ndButton_Click(object sender, EventArgs args)
        {
            // Simply retranslate event.
            EventHandler handler = SecondButtonActionRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// This method paints image and text on given panel. 
        /// </summary>
        /// <param name="graphics">Graphics to paint on</param>
        /// <param name="panel">Panel we're painting on, as well as its size and position</param>
        /// <param name="paintParameters">ButtonPaintParameters structure</param>
        /// <param name="state">Button state we should paint. It can be one of the following: 
        /// ButtonState.Normal, ButtonState.Hot, ButtonState.Pressed</param>
        private void _PaintButton(Graphics graphics, Panel panel, ValueType paintParameters, ButtonState state)
        {
            SolidBrush auxTextBrush = null;
            SolidBrush mainTextBrush = null;

            // Paint background image.
            Rectangle panelRectangle = panel.DisplayRectangle;
            // Normal draws no state image, so the dialog's background shows through the
            // transparent panel.
            if (state == ButtonState.Hot)
            {
                graphics.DrawImage(_buttonHoveredImage, panelRectangle);
            }
            else if (state == ButtonState.Pressed)
            {
                graphics.DrawImage(_buttonClickedImage, panelRectangle);
            }

            #region Paint colored image 
            {
                float controlScaleWidth  = _controlScaleFactors.Width;
                float controlScaleHeight = _controlScaleFactors.Height;

                // Unboxes a copy of the struct; _button_Paint always passes a boxed
                // ButtonPaintParameters here.
                ButtonPaintParameters parameters = (ButtonPaintParameters)paintParameters;

                Bitmap image = parameters.Image;

                // Scaled position, e.g. a factor of 1.25 turns ImageX 5 into 6.25 pixels.
                float imageX = controlScaleWidth * parameters.ImageX;
                float imageY = controlScaleHeight * parameters.ImageY;

                // The image size is scaled by the same factor so the icon keeps its place relative
                // to the text, e.g. a 32-pixel-wide image draws 40 wide at 1.25.
                float imageWidth = controlScaleWidth * image.Width;
                float imageHeight = controlScaleHeight * image.Height;

                graphics.DrawImage(image, imageX, imageY, imageWidth, imageHeight);
            }
            #endregion Paint colored image

            {
                float controlScaleWidth = _controlScaleFactors.Width;
                float controlScaleHeight = _controlScaleFactors.Height;

                ButtonPaintParameters parameters = (ButtonPaintParameters)paintParameters;
                // A new Font is built on each paint and released in the finally below, together
                // with the brushes.
                Font textFont = new Font(_buttonFontName, _buttonTextFontSize);
                try
                {
                    // Main text
                    {
                        // E.g. MainTextX 41 at a factor of 1.25 gives an offset of 51.25; the font
                        // size itself is not multiplied.
                        float mainTextOffsetX = controlScaleWidth * parameters.MainTextX;
                        float mainTextOffsetY = controlScaleHeight * parameters.MainTextY;

                        mainTextBrush = new SolidBrush(_buttonMainTextColor);

                        graphics.DrawString(parameters.MainText, textFont, mainTextBrush, mainTextOffsetX, mainTextOffsetY);
                    }

                    // Auxiliary text
                    if (parameters.AuxText != null)
                    {
                        float auxTextOffsetX = controlScaleWidth * parameters.AuxTextX;
                        float auxTextOffsetY = controlScaleHeight * parameters.AuxTextY;

                        auxTextBrush = new SolidBrush(_buttonAuxTextColor);

                        graphics.DrawString(parameters.AuxText, textFont, auxTextBrush, auxTextOffsetX, auxTextOffsetY);
                    }
                }
                finally
                {
                    mainTextBrush.Dispose();
                    // auxTextBrush stays null when the panel has no second line.
                    if (auxTextBrush != null)
                        auxTextBrush.Dispose();

                    textFont.Dispose(); 
                }
            }
        }

        /// <summary>
        /// Processes MouseEnter event.
        /// </summary>
        private void _button_MouseEnter(Object sender, EventArgs args)
        {
            // Redraw corresponding button (normal state will be automatically replaced with hovered state).
            {
                // Any sender other than the first panel is treated as the second; only these two
                // panels subscribe to this handler.
                if (sender == _1stButtonPanel)
                {
                    // The guard skips a repeat repaint when the flag is already set; Refresh
                    // repaints at once through _button_Paint.
                    if (_1stButtonHovered == false)
                    {
                        _1stButtonHovered = true;
                        _1stButtonPanel.Refresh();
                    }
                }
                else
                {
                    if (_2ndButtonHovered == false)
                    {
                        _2ndButtonHovered = true;
                        _2ndButtonPanel.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Processes MouseLeave event.
        /// </summary>
        private void _button_MouseLeave(Object sender, EventArgs args)
        {
            // Redraw corresponding button (hovered state will be automatically replaced with normal state).
            {
                // Mirrors MouseEnter: it clears the flag so the next paint falls back to Normal.
                if (sender == _1stButtonPanel)
                {
                    if (_1stButtonHovered)
                    {
                        _1stButtonHovered = false;
                        _1stButtonPanel.Refresh();
                    }
                }
                else
                {
                    if (_2ndButtonHovered)
                    {
                        _2ndButtonHovered = false;
                        _2ndButtonPanel.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Processes MouseDown event.
        /// </summary>
        private void _button_MouseDown(Object sender, MouseEventArgs args)
        {
            // Clicked state.
            _hoveredButtonClicked = true;

            // Redraw corresponding button (hovered state will be automatically replaced with clicked state).
            ((Control)sender).Refresh();
        }

        /// <summary>
        /// Processes MouseUp event.
        /// </summary>
        private void _button_MouseUp(Object sender, MouseEventArgs args)
        {
            // Normal (hovered) state.
            _hoveredButtonClicked = false;

            // Redraw corresponding button (clicked state will be automatically replaced with hovered state).
            ((Control)sender).Refresh();
        }

        /// <summary>
        /// Processes Paint event.
        /// </summary>
        private void _button_Paint(Object sender, PaintEventArgs args)
        {
            ButtonState hoverState;
            ValueType paintParameters;
            // Any sender other than the first panel reads the second panel's flag.
            bool buttonHovered = (sender == _1stButtonPanel) ? _1stButtonHovered : _2ndButtonHovered;

            // Get current button state and paint parameters.
            hoverState = ButtonState.Normal;
            // Pressed is reached only through Hot: if the mouse button is held while the pointer
            // is off the panel, the panel paints Normal.
            if (buttonHovered)
            {
                hoverState = ButtonState.Hot;
                if (_hoveredButtonClicked)
                {
                    hoverState = ButtonState.Pressed;
                }
            }

            // Stays null until one of the two branches matches; only the two panels are wired to
            // this handler.
            paintParameters = null;
            if (sender == _1stButtonPanel)
            {
                paintParameters = _buttonsPaintParameters[ButtonID.YouTubeFirst];
            }
            else if (sender == _2ndButtonPanel)
            {
                // ButtonID.YouTubeSecond holds the "Save on computer" parameters.
                paintParameters = _buttonsPaintParameters[ButtonID.YouTubeSecond];
            }

            // Paint corresponding button.
            _PaintButton(args.Graphics, (Panel)sender, paintParameters, hoverState);
        }
        #endregion Event handlers

        #region Control initialization
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // Creates all controls and initializes their properties.
            {
                _closeButton = new System.Windows.Forms.Button();
                _successfullyPublishedLabel = new System.Windows.Forms.Label();
                _1stButtonPanel = new System.Windows.Forms.Panel();
                _2ndButtonPanel = new System.Windows.Forms.Panel();
                _chooseYourNextStepLabel = new System.Windows.Forms.Label();
                this.SuspendLayout();
                // _closeButton
                //
                this._closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this._closeButton.Location = new System.Drawing.Point(233, 207);
                this._closeButton.Name = "CloseButton";
                this._closeButton.Size = new System.Drawing.Size(75, 23);
                this._closeButton.TabIndex = 0;
                this._closeButton.Text = "Close";
                this._closeButton.UseVisualStyleBackColor = true;
                // _successfullyPublishedLabel
                //
                this._successfullyPublishedLabel.BackColor = System.Drawing.Color.Transparent;
                this._successfullyPublishedLabel.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                this._successfullyPublishedLabel.ForeColor = System.Drawing.Color.FromArgb(31, 37, 116);
                this._successfullyPublishedLabel.Location = new System.Drawing.Point(17, 14);
                this._successfullyPublishedLabel.Name = "_successfullyPublishedLabel";
                this._successfullyPublishedLabel.Size = new System.Drawing.Size(288, 54);
                this._successfullyPublishedLabel.TabIndex = 1;
                this._successfullyPublishedLabel.Text = "The presentation has been published successfully.";
                // _1stButtonPanel
                //
                this._1stButtonPanel.BackColor = System.Drawing.Color.Transparent;
                this._1stButtonPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                this._1stButtonPanel.Location = new System.Drawing.Point(14, 91);
                this._1stButtonPanel.Name = "_1stButtonPanel";
                this._1stButtonPanel.Size = new System.Drawing.Size(266, 34);
                this._1stButtonPanel.TabIndex = 5;
                this._1stButtonPanel.Click += new System.EventHandler(this._1stButton_Click);
                this._1stButtonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._button_Paint);
                this._1stButtonPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this._button_MouseDown);
                this._1stButtonPanel.MouseEnter += new System.EventHandler(this._button_MouseEnter);
                this._1stButtonPanel.MouseLeave += new System.EventHandler(this._button_MouseLeave);
                this._1stButtonPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this._button_MouseUp);
                // _2ndButtonPanel
                //
                this._2ndButtonPanel.BackColor = System.Drawing.Color.Transparent;
                this._2ndButtonPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                this._2ndButtonPanel.Location = new System.Drawing.Point(14, 135);
                this._2ndButtonPanel.Name = "_2ndButtonPanel";
                this._2ndButtonPanel.Size = new System.Drawing.Size(266, 34);
                this._2ndButtonPanel.TabIndex = 6;
                this._2ndButtonPanel.Click += new System.EventHandler(this._2ndButton_Click);
                this._2ndButtonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._button_Paint);
                this._2ndButtonPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this._button_MouseDown);
                this._2ndButtonPanel.MouseEnter += new System.EventHandler(this._button_MouseEnter);
                this._2ndButtonPanel.MouseLeave += new System.EventHandler(this._button_MouseLeave);
                this._2ndButtonPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this._button_MouseUp);
                // _chooseYourNextStepLabel
                //
                this._chooseYourNextStepLabel.AutoSize = true;
                this._chooseYourNextStepLabel.BackColor = System.Drawing.Color.Transparent;
                this._chooseYourNextStepLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                this._chooseYourNextStepLabel.ForeColor = System.Drawing.Color.FromArgb(31, 37, 116);
                this._chooseYourNextStepLabel.Location = new System.Drawing.Point(23, 70);
                this._chooseYourNextStepLabel.Name = "_chooseYourNextStepLabel";
                this._chooseYourNextStepLabel.Size = new System.Drawing.Size(124, 15);
                this._chooseYourNextStepLabel.TabIndex = 7;
                this._chooseYourNextStepLabel.Text = "Choose your next step";
                this.AcceptButton = this._closeButton;
            }

            // Initializes the dialog.
            {
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                BackColor = System.Drawing.SystemColors.ControlLightLight;
                BackgroundImage = _backgroundImage;
                BackgroundImageLayout = ImageLayout.Stretch;
                CancelButton = _closeButton;
                ClientSize = new System.Drawing.Size(317, 239);
                Controls.Add(_chooseYourNextStepLabel);
                Controls.Add(_2ndButtonPanel);
                Controls.Add(_1stButtonPanel);
                Controls.Add(_successfullyPublishedLabel);
                Controls.Add(_closeButton);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                Icon = _dialogIcon;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "PublishSuccessfulDialog";
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterScreen;
                Text = "ixteNor River";
            }

            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Control initialization
    }
}
