/*
 * Tests of the single message screen, reached from the Process list (overview row 3) by choosing a
 * list row and pressing Enter. They check how its labels, image and text are filled, how Newer and
 * Older walk the list as it is filtered, and what the list shows when the screen is closed.
 */
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
    public class EventMessageTests
    {
        /// <summary>
        /// Row counts list rows from the newest message, so row 1 opens the last line fed.
        /// </summary>
        private static Pendant OpenProcessMessage(int row, params string[] lines)
        {
            Pendant pendant = new Pendant();
            pendant.Log(lines);
            EventLogTests.Open(pendant, 3);
            for (int i = 1; i < row; i++)
                pendant.Key(Keys.Down);
            pendant.Key(Keys.Enter);
            Assert.IsType<TpuWndEventMessage>(pendant.Top);
            return pendant;
        }

        [Fact]
        public void EnterShowsTheMessagesDetails()
        {
            Pendant pendant = OpenProcessMessage(1, "Process;Warning;20145;Low paint pressure;Pressure is low.<br/>Film may be thin.;Check the supply.<br/>Check the filters.");

            Assert.Equal("20145", pendant.Part("lblID").Text);
            // The detail time includes the year, unlike the list's MM-dd HH:mm:ss.
            Assert.Equal(pendant.Controller.EventLog.Domains[2].LastMessage.Time.ToString("yyyy-MM-dd HH:mm:ss"), pendant.Part("lblTime").Text);
            Assert.NotNull(Pendant.Ui(() => ((TpuPictureBox)pendant.Part("pbImage")).Image));
            Assert.Equal("Low paint pressure", pendant.Part("lblTitle").Text);
            // Each <br/> becomes a line break, and a blank line separates the description from the
            // actions.
            Assert.Equal("Pressure is low.\r\nFilm may be thin.\r\n\r\nCheck the supply.\r\nCheck the filters.", pendant.Part("tbDescription").Text);
            Assert.Equal("1 of 1", pendant.Title);
            Assert.False(pendant.Item("Newer").Enabled);
            Assert.False(pendant.Item("Older").Enabled);
        }

        [Fact]
        public void NewerAndOlderBrowseTheFilteredListAndStopAtItsEnds()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Process;Warning;1;First;d;a", "Process;Information;2;Second;d;a", "Process;Warning;3;Third;d;a", "Process;Warning;4;Fourth;d;a");
            EventLogTests.Open(pendant, 3);
            // Hiding information removes code 2 and leaves 4, 3, 1; Down then Enter opens the
            // second of these, code 3.
            pendant.Command("FilterInformation");
            pendant.Key(Keys.Down);
            pendant.Key(Keys.Enter);
            Assert.Equal("2 of 3", pendant.Title);
            Assert.Equal("3", pendant.Part("lblID").Text);

            // Older skips the hidden code 2 and lands on 1, the last of three, so Older is
            // disabled there.
            pendant.Command("Older");
            Assert.Equal("1", pendant.Part("lblID").Text);
            Assert.Equal("3 of 3", pendant.Title);
            Assert.False(pendant.Item("Older").Enabled);

            // Two Newer steps go from 1 to 3 to 4; at the newest message Newer is disabled and
            // Older is enabled again.
            pendant.Command("Newer");
            pendant.Command("Newer");
            Assert.Equal("4", pendant.Part("lblID").Text);
            Assert.Equal("1 of 3", pendant.Title);
            Assert.False(pendant.Item("Newer").Enabled);
            Assert.True(pendant.Item("Older").Enabled);
        }

        [Fact]
        public void ScrollKeysScrollALongDescription()
        {
            string text = string.Join("<br/>", Enumerable.Range(1, 40).Select(i => "Line " + i));
            Pendant pendant = OpenProcessMessage(1, "Process;Warning;20145;Long;" + text + ";a");
            // The screens are compared as PNG renderings, so a changed picture is what shows that
            // the description scrolled.
            string top = pendant.Picture("tbDescription");

            pendant.Key(Keys.Down);
            string down = pendant.Picture("tbDescription");
            Assert.NotEqual(top, down);
            pendant.Key(Keys.Up);
            Assert.Equal(top, pendant.Picture("tbDescription"));

            // PageDown shows neither the top view nor the one-line-down view.
            pendant.Key(Keys.PageDown);
            string page = pendant.Picture("tbDescription");
            Assert.NotEqual(top, page);
            Assert.NotEqual(down, page);
            pendant.Key(Keys.PageUp);
            Assert.Equal(top, pendant.Picture("tbDescription"));
        }

        [Fact]
        public void NewMessageIsNotedOnceAndCloseReturnsToTheLastMessageShown()
        {
            Pendant pendant = OpenProcessMessage(1, "Process;Warning;1;First;d;a", "Process;Warning;2;Second;d;a", "Process;Warning;3;Third;d;a");
            pendant.Command("Older");

            // Two new messages add the suffix once, not once for each message.
            pendant.Log("Process;Information;4;Fourth;d;a", "Process;Information;5;Fifth;d;a");
            Assert.Equal("2 of 3 - new message", pendant.Title);

            // Escape returns to the list that was not reloaded (3, 2, 1), with row 2 selected
            // because it holds the message shown last; the suffix and the enabled Update remain.
            pendant.Key(Keys.Escape);
            Assert.IsType<TpuWndEventLog>(pendant.Top);
            Assert.Equal(new[] { "3", "2", "1" }, pendant.Rows.Skip(1).Select(r => r.Split('|')[0]));
            Assert.Equal(2, pendant.Grid.Row);
            Assert.Equal("2 of 3 - new message", pendant.Title);
            Assert.True(pendant.Item("Update").Enabled);
        }
    }
}
