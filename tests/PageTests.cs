using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using PPT2VideoUI;
using Xunit;

public class PageTests
{
    [Fact]
    public void FilePageGuardsTheNameAndAnswersItsRequests()
    {
        using (var form = new Form())
        {
            var page = new PublishToFileGeneralTabPage();
            form.Controls.Add(page);
            form.Show();
            var raised = new List<string>();
            string folder = null;
            page.BrowseOutputFolderRequest += (sender, args) => args.FolderName = folder;
            page.VideoProfilesConfigurationRequest += (sender, args) => raised.Add("configure");

            page.LocalFileNameTextBox.Text = "talk";
            page.LocalFileNameTextBox.Text = "ta<lk";
            Assert.Equal("talk", page.LocalFileNameTextBox.Text);

            folder = "/tmp/videos";
            page.LocalFileBrowseButton.PerformClick();
            Assert.Equal("/tmp/videos", page.LocalFileFolderTextBox.Text);
            folder = null;
            page.LocalFileBrowseButton.PerformClick();
            Assert.Equal("/tmp/videos", page.LocalFileFolderTextBox.Text);

            Ui.Find<Button>(page, "LocalFileVideoProfileConfigureButton").PerformClick();
            Assert.Equal(new[] { "configure" }, raised);
        }
    }

    [Fact]
    public void YouTubePageRaisesSignInAndOutAndDropsAngleBrackets()
    {
        using (var form = new Form())
        {
            var page = new PublishToYouTubeGeneralTabPage();
            form.Controls.Add(page);
            var raised = new List<string>();
            page.YouTubeSignInRequested += (sender, args) => raised.Add("in");
            page.YouTubeSignOutRequested += (sender, args) => raised.Add("out");

            foreach (var name in new[] { "YouTubeSignInLinkLabel", "YouTubeSignOutLinkLabel" })
            {
                var link = Ui.Find<LinkLabel>(page, name);
                Ui.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            }
            var typed = new KeyPressEventArgs('<');
            Ui.Raise(Ui.Find<TextBox>(page, "YouTubeVideoInfoTitleTextBox"), "OnKeyPress", typed);

            Assert.Equal(new[] { "in", "out" }, raised);
            Assert.True(typed.Handled);
        }
    }

    [Fact]
    public void PlaybackSecondsTakeNoMinusAndTheCulturesSeparator()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            using (var options = new PlaybackOptionsControl())
            {
                var seconds = Ui.Find<NumericUpDown>(options, "SlideAutoAdvanceNumericUpDown");
                var minus = new KeyPressEventArgs('-');
                var dot = new KeyPressEventArgs('.');
                Ui.Raise(seconds, "OnKeyPress", minus);
                Ui.Raise(seconds, "OnKeyPress", dot);

                Assert.True(minus.Handled);
                Assert.False(dot.Handled);
                Assert.Equal(',', dot.KeyChar);
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
