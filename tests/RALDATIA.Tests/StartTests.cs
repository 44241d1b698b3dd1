using System.IO;
using App.Start;
using Xunit;

namespace RALDATIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void UnknownJobPrintsUsageAndExitsWithTwo()
        {
            StringWriter output = new StringWriter();
            Assert.Equal(2, Program.Run(new[] { "no-such-job" }, output));
            Assert.StartsWith("usage: App.exe JOB", output.ToString());
        }
    }
}
