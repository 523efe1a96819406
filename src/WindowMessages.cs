using System;
using System.Windows.Forms;

/// <summary>
/// Window-message helpers that the dialogs call in place of user32.
/// </summary>
internal static class WindowMessages
{
    /// <summary>
    /// Queues a message for the window with the given handle and returns at once. The message
    /// reaches that window's WndProc later, on its own UI thread.
    /// </summary>
    /// <returns>Nonzero when the message was posted, 0 when no control has that handle.</returns>
    internal static unsafe Int32 PostMessageW(HWND__* hwnd, UInt32 message, UInt32 wParam, Int32 lParam)
    {
        IntPtr handle = new IntPtr(hwnd);
        Control control = Control.FromHandle(handle);
        if (control == null)
        {
            return 0;
        }

        control.BeginInvoke((MethodInvoker)delegate
        {
            Message m = Message.Create(handle, (int)message, new IntPtr(wParam), new IntPtr(lParam));
            control.WindowTarget.OnMessage(ref m);
        });
        return 1;
    }
}
