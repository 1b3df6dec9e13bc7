/*
 * Tests of the pop-up an error brings up over the top screen: what it shows, that it stays until
 * acknowledged, how Suspend stops pop-ups until a mode line is fed, and that page keys scroll its
 * description.
 */
using DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
    public class EventPopupTests
    {
        [Fact]
        public void ErrorPopsUpOverTheScreenUntilAcknowledged()
        {
            Pendant pendant = new Pendant();
            EventLogTests.Open(pendant, 2);
            // Notice and Warning lines leave the list on top; only an error pops up.
            pendant.Log("Program;Notice;1;Notice;d;a", "Program;Warning;2;Warning;d;a");
            Assert.IsType<TpuWndEventLog>(pendant.Top);

            pendant.Log("Program;Error;10090;Disk full;Less than 5 % free.;Remove old logs.");
            Assert.IsType<TpuWndEventPopup>(pendant.Top);
            Assert.Equal("10090", pendant.Part("lblID").Text);
            Assert.Equal("Disk full", pendant.Part("lblTitle").Text);
            Assert.Equal("Less than 5 % free.\r\n\r\nRemove old logs.", pendant.Part("tbDescription").Text);

            // A second error while the pop-up is open does not replace it, and Escape does not
            // close it.
            pendant.Log("Safety;Error;40012;Emergency stop;d;a");
            pendant.Key(Keys.Escape);
            Assert.IsType<TpuWndEventPopup>(pendant.Top);
            Assert.Equal("10090", pendant.Part("lblID").Text);

            // Acknowledge goes back to a list that now includes 10090, and the Safety error brings
            // up no pop-up of its own afterwards.
            pendant.Command("Acknowledge");
            Assert.IsType<TpuWndEventLog>(pendant.Top);
            Assert.Equal(new[] { "10090", "2", "1" }, pendant.Rows.Skip(1).Select(r => r.Split('|')[0]));
            pendant.Key(Keys.Escape);
            Assert.IsType<TpuWndEventOverview>(pendant.Top);
        }

        [Fact]
        public void SuspendStopsPopUpsUntilTheModeChanges()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Hardware;Error;30190;Drive unit fault;d;a");
            Control popup = pendant.Top;
            // Suspend closes the pop-up to the overview and clears its code label.
            pendant.Command("Suspend");
            Assert.IsType<TpuWndEventOverview>(pendant.Top);
            Assert.Equal("", Pendant.Ui(() => popup.Controls["lblID"].Text));

            pendant.Log("Hardware;Error;30191;Drive unit fault again;d;a");
            Assert.IsType<TpuWndEventOverview>(pendant.Top);

            // A mode line fed to the controller ends the suspension, so the next error pops up
            // again.
            pendant.Log("mode Auto", "Hardware;Error;30192;Drive unit fault once more;d;a");
            Assert.IsType<TpuWndEventPopup>(pendant.Top);
            Assert.Equal("30192", pendant.Part("lblID").Text);
        }

        [Fact]
        public void PageKeysScrollThePopUpsDescription()
        {
            Pendant pendant = new Pendant();
            // Forty numbers joined by <br/> make a description long enough to need scrolling.
            pendant.Log("Safety;Error;40012;Emergency stop;" + string.Join("<br/>", Enumerable.Range(1, 40)) + ";a");
            string top = pendant.Picture("tbDescription");

            pendant.Key(Keys.PageDown);
            Assert.NotEqual(top, pendant.Picture("tbDescription"));
            pendant.Key(Keys.PageUp);
            Assert.Equal(top, pendant.Picture("tbDescription"));
        }
    }
}
