using Xunit;

namespace Program.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void HiddenStringStandInDecodesNothing()
        {
            Assert.Equal("", a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(1));
        }
    }
}
