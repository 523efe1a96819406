using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using PPT2VideoUI;
using Xunit;

public class DialogTests
{
    [Fact]
    public void ProgressFromAWorkerReachesTheDialogUntilCloseDialogEndsIt()
    {
        using (var dialog = new PublishProgressDialog())
        {
            var label = Ui.Find<Label>(dialog, "PublishCurrentStepProgressLabel");
            var shown = new AutoResetEvent(false);
            label.TextChanged += (sender, args) => shown.Set();
            var closed = new ManualResetEvent(false);
            dialog.FormClosed += (sender, args) => closed.Set();
            dialog.Shown += (sender, args) => new Thread(() =>
            {
                for (int step = 1; step <= 3; step++)
                {
                    dialog.SetProgress("Step " + step, step * 30, step * 20);
                    shown.WaitOne(5000);
                }
                dialog.CloseDialog((uint)DialogResult.Retry);
                dialog.SetProgress(null, -1, -1);
                if (!closed.WaitOne(5000))
                {
                    dialog.BeginInvoke((MethodInvoker)(() => dialog.DialogResult = DialogResult.Abort));
                }
            }).Start();

            Assert.Equal(DialogResult.Retry, dialog.ShowDialog());
            Assert.Equal("Step 3", label.Text);
            Assert.Equal(90, Ui.Find<ProgressBar>(dialog, "PublishCurrentStepProgressBar").Value);
            Assert.Equal(60, Ui.Find<ProgressBar>(dialog, "PublishTotalProgressBar").Value);
        }
    }

    [Fact]
    public void EachSuccessPanelRaisesItsOwnEvent()
    {
        using (var dialog = new PublishSuccessfulDialog())
        {
            var raised = new List<string>();
            dialog.FirstButtonActionRequested += (sender, args) => raised.Add("first");
            dialog.SecondButtonActionRequested += (sender, args) => raised.Add("second");

            Ui.Raise(Ui.Find<Panel>(dialog, "_2ndButtonPanel"), "OnClick", EventArgs.Empty);
            Ui.Raise(Ui.Find<Panel>(dialog, "_1stButtonPanel"), "OnClick", EventArgs.Empty);

            Assert.Equal(new[] { "second", "first" }, raised);
        }
    }

    [Fact]
    public void ProfilesDialogRaisesItsRequests()
    {
        using (var dialog = new VideoProfilesConfigurationDialog())
        {
            var raised = new List<string>();
            dialog.SaveCurrentProfileRequest += (sender, args) => raised.Add("save");
            dialog.RemoveCurrentProfileRequest += (sender, args) => raised.Add("remove");
            dialog.CurrentProfileChanged += (sender, args) => raised.Add("changed");
            dialog.ControlLostFocus += (sender, args) => raised.Add(((Control)sender).Name);
            var profiles = Ui.Find<ComboBox>(dialog, "VideoProfilesComboBox");
            profiles.Items.Add(new IntegerListBoxItem("HD", 1));
            dialog.Show();

            Ui.Find<Button>(dialog, "SaveAsButton").PerformClick();
            Ui.Find<Button>(dialog, "RemoveButton").PerformClick();
            profiles.SelectedIndex = 0;
            Ui.Raise(Ui.Find<NumericUpDown>(dialog, "VideoWidthNumericUpDown"), "OnLeave", EventArgs.Empty);

            Assert.Equal(new[] { "save", "remove", "changed", "VideoWidthNumericUpDown" }, raised);
        }
    }

    [Fact]
    public void SaveProfileOkIsEnabledOnlyWithAName()
    {
        using (var dialog = new SaveVideoProfileDialog())
        {
            var name = Ui.Find<TextBox>(dialog, "ProfileNameTextBox");
            var ok = Ui.Find<Button>(dialog, "ButtonOK");

            name.Text = "Web";
            Assert.True(ok.Enabled);
            name.Text = "";
            Assert.False(ok.Enabled);
        }
    }

    [Fact]
    public void AccountLinksRaiseTheirRequests()
    {
        using (var dialog = new YouTubeAccountDialog())
        {
            var raised = new List<string>();
            dialog.AccountCreationRequested += (sender, args) => raised.Add("create");
            dialog.PasswordRecoveryRequested += (sender, args) => raised.Add("recover");

            Ui.Raise(Ui.Find<LinkLabel>(dialog, "CreateNewAccountLinkLabel"), "OnClick", EventArgs.Empty);
            Ui.Raise(Ui.Find<LinkLabel>(dialog, "ForgotPasswordLinkLabel"), "OnClick", EventArgs.Empty);

            Assert.Equal(new[] { "create", "recover" }, raised);
        }
    }
}
