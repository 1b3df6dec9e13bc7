/*
 * Tests of a domain's message list screen, driven through Pendant: each test feeds event lines of
 * the form domain;type;code;title;description;actions, opens a domain from the overview by its row
 * and reads back grid rows, the shell title and menu item states. Overview rows run Common,
 * Program, Process, Hardware, Safety, Communication from row 1, so row 3 is Process and row 5
 * Safety. The message and pop-up tests reach a list through Open too.
 */
using DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
    public class EventLogTests
    {
        /// <summary>Opens the domain in the overview's row.</summary>
        internal static void Open(Pendant pendant, int row)
        {
            // Relies on the overview starting with row 1 selected; row 3, for example, takes two
            // Down presses before Enter.
            for (int i = 1; i < row; i++)
                pendant.Key(Keys.Down);
            pendant.Key(Keys.Enter);
            Assert.IsType<TpuWndEventLog>(pendant.Top);
        }

        /// <summary>
        /// Skips the header row and keeps the first cell, the event code, of each message row.
        /// </summary>
        private static string[] Codes(Pendant pendant) => pendant.Rows.Skip(1).Select(r => r.Split('|')[0]).ToArray();

        [Fact]
        public void ListShowsTheLatestFiftyNewestFirstOrAllMessages()
        {
            Pendant pendant = new Pendant();
            pendant.Log(Enumerable.Range(1, 54).Select(i => "Process;Information;" + i + ";Step " + i + ";d;a")
                .Concat(new[] { "Process;Warning;55;Low paint pressure;d;a" }).ToArray());
            Open(pendant, 3);

            // There are 55 Process messages but only 50 rows plus the header, because by default
            // only the newest fifty are listed.
            Assert.Equal(51, pendant.Rows.Length);
            Assert.Equal("Code|Title|Date and time", pendant.Rows[0]);
            Assert.Equal(new[] { "55", "54" }, Codes(pendant).Take(2));
            Assert.Equal("55|Low paint pressure|" + pendant.Controller.EventLog.Domains[2].LastMessage.Time.ToString("MM-dd HH:mm:ss"), pendant.Rows[1]);
            // The column 0 image is 1 for row 1, the warning, and 0 for row 2, an information.
            Assert.Equal(new[] { 1, 0 }, new[] { 1, 2 }.Select(r => pendant.Grid.Items[0, r].ImageIndex));
            Assert.Equal("1 of 50", pendant.Title);
            pendant.Key(Keys.Down);
            Assert.Equal("2 of 50", pendant.Title);

            // AllMsgs switches between the newest fifty and all messages; a second call goes back
            // to fifty.
            pendant.Command("AllMsgs");
            Assert.Equal(56, pendant.Rows.Length);
            Assert.Equal("1", Codes(pendant).Last());
            Assert.Equal("1 of 55", pendant.Title);

            pendant.Command("AllMsgs");
            Assert.Equal(51, pendant.Rows.Length);
            Assert.Equal("1 of 50", pendant.Title);
            Assert.Equal(3, Pendant.Ui(() => pendant.Grid.ImageList.Images.Count));
        }

        [Fact]
        public void FiltersToggleTheirTypeAndCheckMark()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Safety;Error;40012;Emergency stop;d;a");
            // The error pops up over the overview, and Acknowledge closes it so that Open works on
            // the overview again.
            pendant.Command("Acknowledge");
            // Notice is another name for Information, so 40201 is hidden by FilterInformation
            // below.
            pendant.Log("Safety;Warning;40120;Booth door open;d;a", "Safety;Notice;40201;Ventilation running;d;a");
            Open(pendant, 5);
            Assert.Equal(new[] { "40201", "40120", "40012" }, Codes(pendant));

            // Each filter command flips its type's visibility and its item's Selected mark
            // together.
            pendant.Command("FilterError");
            Assert.Equal(new[] { "40201", "40120" }, Codes(pendant));
            Assert.False(pendant.Item("FilterError").Selected);
            Assert.True(pendant.Item("FilterWarning").Selected);

            pendant.Command("FilterWarning");
            pendant.Command("FilterInformation");
            Assert.Empty(Codes(pendant));
            // With every type hidden the list is empty and the title counter is blank rather than
            // "0 of 0".
            Assert.Equal("", pendant.Title);

            pendant.Command("FilterError");
            Assert.Equal(new[] { "40012" }, Codes(pendant));
            Assert.True(pendant.Item("FilterError").Selected);
        }

        [Fact]
        public void NewMessageEnablesUpdateWhichReloadsTheList()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Program;Information;10010;Program loaded;d;a");
            Open(pendant, 2);
            Assert.False(pendant.Item("Update").Enabled);

            // The new message is not put into the list: the title gets a suffix and Update is
            // enabled, while the rows stay as they were.
            pendant.Log("Program;Warning;10052;Program stopped;d;a");
            Assert.Equal("1 of 1 - new message", pendant.Title);
            Assert.True(pendant.Item("Update").Enabled);
            Assert.Equal(new[] { "10010" }, Codes(pendant));

            pendant.Command("Update");
            Assert.Equal(new[] { "10052", "10010" }, Codes(pendant));
            Assert.Equal("1 of 2", pendant.Title);
            Assert.False(pendant.Item("Update").Enabled);
        }

        [Fact]
        public void ClearEmptiesTheDomainOnYesOnly()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Hardware;Warning;30077;Motor temperature high;d;a", "Common;Information;10002;Controller started;d;a");
            Open(pendant, 4);

            // No leaves the Hardware list as it was; Yes empties only that domain in the
            // controller, and Common keeps its message.
            pendant.Answer("Clear", "No");
            Assert.Equal(new[] { "30077" }, Codes(pendant));

            pendant.Answer("Clear", "Yes");
            Assert.Empty(Codes(pendant));
            Assert.Equal(0, pendant.Controller.EventLog.Domains[3].MessageCount);
            Assert.Equal(1, pendant.Controller.EventLog.Domains[0].MessageCount);
            Assert.Equal("", pendant.Status);
        }

        [Fact]
        public void DomainWithoutMessagesShowsAnEmptyListThatOpensNothing()
        {
            Pendant pendant = new Pendant();
            // Row 6 is Communication, which was fed nothing.
            Open(pendant, 6);
            Assert.Equal(new[] { "Code|Title|Date and time" }, pendant.Rows);
            // Enter on an empty list opens no message screen.
            pendant.Key(Keys.Enter);
            Assert.IsType<TpuWndEventLog>(pendant.Top);
        }
    }
}
