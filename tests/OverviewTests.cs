/*
 * Tests of the domain overview screen: the count and latest-time cells of each domain as messages
 * arrive or are cleared, how a language change rebuilds it, and how Enter and Escape move between
 * it and a domain's list. Counts reads the second cell of every domain row. The language test
 * changes the shared ResourceManager and writes a strings file, so it puts English back and
 * deletes the file in finally, because the tests run one at a time in one process.
 */
using DRAVEVIO.Robotics.Paint.Resources;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
    public class OverviewTests
    {
        private static string[] Counts(Pendant pendant) => pendant.Rows.Skip(1).Select(r => r.Split('|')[1]).ToArray();

        [Fact]
        public void NewMessageUpdatesItsDomainsCountAndTime()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Hardware;Warning;30077;Motor temperature high;d;a");
            // Rows[4] is Hardware, the fourth domain row after the header.
            Assert.Equal("1", pendant.Rows[4].Split('|')[1]);

            pendant.Log("Hardware;Information;30001;Axis calibrated;d;a");
            Assert.Equal(new[] { "0", "0", "0", "2", "0", "0" }, Counts(pendant));
            // The latest cell shows the time of the domain's newest message as MM-dd HH:mm:ss.
            Assert.Equal(pendant.Controller.EventLog.Domains[3].LastMessage.Time.ToString("MM-dd HH:mm:ss"), pendant.Rows[4].Split('|')[2]);
        }

        [Fact]
        public void ClearLogsClearsEveryDomainOnYesOnly()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Common;Information;10002;Controller started;d;a", "Safety;Warning;40120;Booth door open;d;a");
            string[] before = pendant.Rows;

            pendant.Answer("ClearLogs", "No");
            Assert.Equal(before, pendant.Rows);
            Assert.Equal(2, pendant.Controller.EventLog.Domains.Sum(d => d.MessageCount));

            pendant.Answer("ClearLogs", "Yes");
            Assert.All(Counts(pendant), count => Assert.Equal("0", count));
            Assert.Equal(0, pendant.Controller.EventLog.Domains.Sum(d => d.MessageCount));
            // Clearing sets every count to zero, but the Safety row keeps its latest-time cell.
            Assert.Equal(before[5].Split('|')[2], pendant.Rows[5].Split('|')[2]);
        }

        [Fact]
        public void LanguageChangeRebuildsTheHeaderAndTheRowsComeBackOnTheNextInitialisation()
        {
            Pendant pendant = new Pendant();
            // Only Category and Messages are translated; Latest has no entry and stays in English.
            File.WriteAllText(TpuControlBase.ResourceFolder + "Strings.xx.txt", "Category=Kategorie\nMessages=Meldungen\n");
            try
            {
                ResourceManager.Instance.Language = new Language("xx");
                pendant.Settle();
                // After the switch only the rebuilt header is left, with no domain rows.
                Assert.Equal(new[] { "Kategorie|Meldungen|Latest" }, pendant.Rows);

                // A count update for a domain not in the grid changes nothing.
                pendant.Log("Process;Warning;20145;Low paint pressure;d;a");
                Assert.Equal(new[] { "Kategorie|Meldungen|Latest" }, pendant.Rows);

                // An error's pop-up covers the overview; acknowledging it initialises the overview again.
                pendant.Log("Process;Error;20210;Atomizer speed fault;d;a");
                pendant.Command("Acknowledge");
                Assert.IsType<TpuWndEventOverview>(pendant.Top);
                Assert.Equal(7, pendant.Rows.Length);
                // Process counts 2 because the warning logged while its row was missing was still
                // counted.
                Assert.Equal("Process|2", string.Join("|", pendant.Rows[3].Split('|').Take(2)));
            }
            finally
            {
                ResourceManager.Instance.Language = new Language("en");
                File.Delete(TpuControlBase.ResourceFolder + "Strings.xx.txt");
            }
        }

        [Fact]
        public void EnterOpensTheSelectedDomainAndCloseReturnsToTheSameRow()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Program;Information;10010;Program loaded;d;a");
            // Down moves from the first selected row 1 to row 2, Program.
            pendant.Key(Keys.Down);
            pendant.Key(Keys.Enter);

            TpuWndEventLog list = Assert.IsType<TpuWndEventLog>(pendant.Top);
            Assert.Equal("1 of 1", pendant.Title);
            // This message is logged while the list is on top, yet the overview's count shows 2 on
            // return.
            pendant.Log("Program;Warning;10052;Program stopped;d;a");

            pendant.Key(Keys.Escape);
            Assert.IsType<TpuWndEventOverview>(pendant.Top);
            Assert.Equal(2, pendant.Grid.Row);
            Assert.Equal("2", pendant.Rows[2].Split('|')[1]);
        }

        [Fact]
        public void EnterOnTheHeaderRowOpensNothing()
        {
            Pendant pendant = new Pendant();
            // Row 0 is the header, and Enter there opens no list.
            Pendant.Ui(() => pendant.Grid.Row = 0);
            pendant.Key(Keys.Enter);
            Assert.IsType<TpuWndEventOverview>(pendant.Top);
        }
    }
}
