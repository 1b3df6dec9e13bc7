using System.Linq;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsEveryDomainWithItsCountAndLatestTime()
        {
            Pendant pendant = new Pendant();
            pendant.Log("Process;Information;20031;Color change done;d;a", "Process;Warning;20145;Low paint pressure;d;a",
                "Safety;Warning;40120;Booth door open;d;a");

            string[] rows = pendant.Rows;
            Assert.Equal("Category|Messages|Latest", rows[0]);
            Assert.Equal(new[] { "Common", "Program", "Process", "Hardware", "Safety", "Communication" },
                rows.Skip(1).Select(r => r.Split('|')[0]));
            Assert.Equal(new[] { "0", "0", "2", "0", "1", "0" }, rows.Skip(1).Select(r => r.Split('|')[1]));
            Assert.Matches(@"^\d\d-\d\d \d\d:\d\d:\d\d$", rows[3].Split('|')[2]);
            Assert.Equal(1, pendant.Grid.Row);
        }
    }
}
