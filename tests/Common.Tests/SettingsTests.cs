/*
 * Checks the settings' default values before any write, then checks that repeated writes keep one
 * Setting row per key.
 */
using Xunit;

namespace Common.Tests
{
    public class SettingsTests : DatabaseTest
    {
        [Fact]
        public void ReadsDefaultsThenSavesByInsertAndUpdate()
        {
            Assert.Equal(string.Empty, Settings.CompanyName);
            Assert.Equal("http://service-host.example", Settings.WebServiceUrl);

            Settings.CompanyName = "Clean Co";
            Settings.WebServiceUrl = "http://localhost/service";
            Settings.CompanyName = "Clean Co Ltd";

            Assert.Equal("Clean Co Ltd", Settings.CompanyName);
            Assert.Equal("http://localhost/service", Settings.WebServiceUrl);
            // Three writes touch two keys, so the second CompanyName write must update its row
            // rather than add one.
            Assert.Equal(2L, Execute("SELECT COUNT(*) FROM Setting"));
        }
    }
}
