using System;
using System.Windows.Forms;

namespace PPT2VideoUI
{
    /// <summary>
    /// Small helpers shared by the dialogs.
    /// </summary>
    internal static class DialogHelpers
    {
        /// <summary>
        /// Shows the slider's value in the label as "N %".
        /// </summary>
        public static void FillController(TrackBar trackBar, Label label)
        {
            label.Text = String.Format("{0} %", trackBar.Value);
        }
    }
}
