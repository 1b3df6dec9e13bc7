/*
 * Checks the overview the program shows at start when the controller is fed events as text: the
 * six domains in a fixed order, each with its message count and latest time, and row 1 selected.
 */
using DRAVEVIO.Robotics.Paint.TPU;
using System.Linq;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsEveryDomainWithTheCountAndLatestTimeOfTheEventsFed()
        {
            // The events given to the Pendant constructor are read as newline-separated lines when
            // the program starts.
            Pendant pendant = new Pendant("Process;Information;20031;Color change done;d;a\nProcess;Warning;20145;Low paint pressure;d;a\n" +
                "Safety;Warning;40120;Booth door open;d;a\n");

            string[] rows = pendant.Rows;
            Assert.Equal("Category|Messages|Latest", rows[0]);
            Assert.Equal(new[] { "Common", "Program", "Process", "Hardware", "Safety", "Communication" },
                rows.Skip(1).Select(r => r.Split('|')[0]));
            Assert.Equal(new[] { "0", "0", "2", "0", "1", "0" }, rows.Skip(1).Select(r => r.Split('|')[1]));
            Assert.Equal(TpuWindowBaseRobot.Controller.EventLog.Domains[2].LastMessage.Time.ToString("MM-dd HH:mm:ss"), rows[3].Split('|')[2]);
            Assert.Equal(1, pendant.Grid.Row);
        }
    }
}
