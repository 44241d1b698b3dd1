/*
 * Checks that an unknown job name makes the start print its usage and exit with 2.
 */
using Xunit;

namespace RALDATIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void UnknownJobPrintsUsageAndExitsWithTwo()
        {
            string output;
            Assert.Equal(2, TestPaths.RunJob(out output, "no-such-job"));
            Assert.StartsWith("usage: App.exe JOB", output);
        }
    }
}
