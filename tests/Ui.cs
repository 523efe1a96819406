using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono wants one UI thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches private controls by their Name and raises their protected On... methods, as a host
/// or a user's click would.
/// </summary>
internal static class Ui
{
    public static T Find<T>(Control root, string name) where T : Control
    {
        return (T)root.Controls.Find(name, true)[0];
    }

    public static void Raise(Control control, string method, EventArgs args)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
            new[] { args.GetType() }, null).Invoke(control, new object[] { args });
    }
}
