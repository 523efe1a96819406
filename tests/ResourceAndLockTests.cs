using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PPT2VideoUI;
using Xunit;

public class ResourceAndLockTests
{
    [Fact]
    public void MutexIsReleasedOnlyByTheLockerThatTookIt()
    {
        using (var mutex = new Mutex())
        {
            var locker = new MutexAutoLocker(mutex);
            Assert.True(locker.Locked);
            locker.Dispose();
            locker.Dispose();
            Assert.False(locker.Locked);

            var held = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            var holder = new Thread(() =>
            {
                using (new MutexAutoLocker(mutex))
                {
                    held.Set();
                    done.Wait();
                }
            });
            holder.Start();
            held.Wait();
            var timedOut = new MutexAutoLocker(mutex, 10);
            Assert.False(timedOut.Locked);
            timedOut.Dispose();
            done.Set();
            holder.Join();

            using (var again = new MutexAutoLocker(mutex, 1000))
            {
                Assert.True(again.Locked);
            }
        }
    }

    [Fact]
    public void ResourcesComeBackByNameAndType()
    {
        Assert.NotNull(EmbeddedResources.GetIcon("SlideAlloyMultiResIcon"));
        Assert.NotNull(EmbeddedResources.GetBitmap("TrashCan"));
        Assert.Throws<System.InvalidCastException>(() => EmbeddedResources.GetIcon("Floppy"));
    }

    [Fact]
    public void MovingASliderUpdatesItsPercentLabel()
    {
        using (var dialog = new VideoProfilesConfigurationDialog())
        {
            var slider = (TrackBar)dialog.Controls.Find("VideoQualityTrackBar", true)[0];
            var label = dialog.Controls.Find("CurrentVideoQualityLabel", true)[0];
            Assert.Equal("50 %", label.Text);

            slider.Value = 73;

            Assert.Equal("73 %", label.Text);
        }
    }
}
