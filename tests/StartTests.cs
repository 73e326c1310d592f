/*
 * Each test drives the main form through a Driver: one checks the start state (title, home page
 * address, enabled menu items, no messages), the other opens About and looks for the engine text
 * in a label.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace margui.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensOnTheHomePageWithOnlyLoadingEnabled()
        {
            using (Driver driver = new Driver())
            {
                Assert.Equal("Kestrel Risk Model", driver.Form.Text);
                // The address is checked at both ends: it must be a local file URL and must point
                // at the system home page.
                Assert.StartsWith("file:///", driver.Get<ToolStripTextBox>("toolStripUrl").Text);
                Assert.EndsWith("/system/home.htm", driver.Get<ToolStripTextBox>("toolStripUrl").Text);
                Assert.Contains("Load Risk Parameters", driver.Page);
                Assert.True(driver.Item("loadRiskParametersToolStripMenuItem").Enabled);
                Assert.False(driver.Item("loadPositionsToolStripMenuItem").Enabled);
                Assert.False(driver.Item("calculateToolStripMenuItem").Enabled);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void About_ShowsTheEngineVersion()
        {
            using (Driver driver = new Driver())
            {
                driver.Click("aboutToolStripMenuItem");

                // Single fails the test unless exactly one About box is open.
                AboutBox1 about = Application.OpenForms.OfType<AboutBox1>().Single();
                Assert.Contains(about.Controls.OfType<Label>(), label => label.Text.Contains("SysaRex stand-in"));
                // Closes the About box before the using block disposes the driver.
                about.Close();
            }
        }
    }
}
