/*
 * Tests the risk engine through the main window's menus: loading a risk parameter file and a
 * position file, calculating, and reading the results XML the run writes. The menus unlock in
 * order. Parameters enable Load Positions, positions enable Calculate, and a finished calculation
 * enables Generate All, while the Remove items lock them again, so the tests check Enabled after
 * each step. Warnings and errors reach the user as messages, many ending in "(Code: n)". The tests
 * check that text and whether the run goes on or ends.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace margui.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Walks a path such as "marginGroup=ACC1/combinedContract=OIL" and returns the named
        /// attribute of the last element reached. At each step it takes the first child with that
        /// element name whose key attribute equals the value; the key is "account" for marginGroup
        /// and "contract" for any other element. First throws when nothing matches, so a missing
        /// group fails the test.
        /// </summary>
        private static string Attribute(XElement results, string path, string name)
        {
            XElement element = results;
            foreach (string step in path.Split('/'))
            {
                string[] parts = step.Split('=');
                element = element.Elements(parts[0]).First(e => (string)e.Attribute(parts[0] == "marginGroup" ? "account" : "contract") == parts[1]);
            }
            return (string)element.Attribute(name);
        }

        [Fact]
        public void LoadAndCalculate_WritesEachMarginGroupsMargin()
        {
            using (Driver driver = new Driver())
            {
                // Load reads the standard parameter and position files, after which Calculate must
                // be enabled.
                driver.Load();
                Assert.True(driver.Item("calculateToolStripMenuItem").Enabled);

                driver.Click("calculateToolStripMenuItem");

                // A clean run gives no messages and leaves the results in the data folder.
                Assert.Empty(driver.Messages);
                XElement results = driver.Results();
                Assert.Equal("20261214", (string)results.Attribute("businessDate"));
                Assert.Equal("26.50", Attribute(results, "marginGroup=ACC1", "margin"));
                Assert.Equal("0.50", Attribute(results, "marginGroup=ACC1", "credit"));
                Assert.Equal("12.00", Attribute(results, "marginGroup=ACC1/combinedContract=OIL", "scanningRisk"));
                Assert.Equal("21.00", Attribute(results, "marginGroup=ACC1/combinedContract=OIL", "margin"));
                Assert.Equal("18.00", Attribute(results, "marginGroup=ACC2", "margin"));
                Assert.Equal("2", Attribute(results, "marginGroup=ACC2/combinedContract=GAS", "scenario"));
                Assert.True(driver.Item("generateAllToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void WrongHeader_IsRefusedWithoutCallingTheEngine()
        {
            using (Driver driver = new Driver())
            {
                // Keeps the engine's last message, which must stay the same after the click. That
                // shows the header check refuses the file before the engine is called.
                string before = driver.LastEngineMessage;

                // The header "99,X" does not mark a risk parameter file, so nothing is loaded and
                // Load Positions stays disabled.
                driver.Click("loadRiskParametersToolStripMenuItem", driver.Input("bad.csv", "99,X", Driver.Parameters[1]));

                Assert.Contains("File is not a Risk Parameter File: ", driver.Messages.Single());
                Assert.Equal(before, driver.LastEngineMessage);
                Assert.False(driver.Item("loadPositionsToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void PositionWithNoSeries_WarnsWithCode1_AndCalculateStillRuns()
        {
            using (Driver driver = new Driver())
            {
                // Appends a position whose series is not in the parameters. The load warns with
                // code 1 but still enables Calculate.
                driver.Load(Driver.Positions.Concat(new[] { "20,ACC1,OIL,202603,0,1" }).ToArray());

                Assert.Contains("No series for position", driver.Messages.Single());
                Assert.EndsWith("(Code: 1)", driver.Messages.Single());
                Assert.True(driver.Item("calculateToolStripMenuItem").Enabled);

                driver.Click("calculateToolStripMenuItem");

                // Calculating warns again that the position is left out. ACC1's margin keeps the
                // 26.50 of the run without it.
                Assert.EndsWith("it is left out (Code: 1)", driver.Messages.Last());
                Assert.Equal("26.50", Attribute(driver.Results(), "marginGroup=ACC1", "margin"));
                Assert.True(driver.Item("generateAllToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void UnreadableParameterLine_IsSkippedWithAWarning_AndTheRestLoads()
        {
            using (Driver driver = new Driver())
            {
                // The appended line has "x" where a number belongs. It comes seventh, so the
                // standard parameters take six lines, and only that line is skipped.
                driver.Load(Driver.Parameters.Concat(new[] { "20,OIL,202603,0,x" }).ToArray(), Driver.Positions);

                Assert.EndsWith("params.csv cannot be read and is skipped (Code: 1)", driver.Messages.Single());
                Assert.StartsWith("Line 7 of ", driver.Messages.Single());
                driver.Click("calculateToolStripMenuItem");
                // The other lines load normally, so ACC1's margin is the usual 26.50.
                Assert.Equal("26.50", Attribute(driver.Results(), "marginGroup=ACC1", "margin"));
            }
        }

        [Fact]
        public void Remove_DisablesCalculate_AndThenLoadingPositions()
        {
            using (Driver driver = new Driver())
            {
                driver.Load();

                // Removing positions disables Calculate but keeps Load Positions. Removing both
                // then disables Load Positions and the Remove menu itself.
                driver.Click("removePositionsToolStripMenuItem");

                Assert.False(driver.Item("calculateToolStripMenuItem").Enabled);
                Assert.True(driver.Item("loadPositionsToolStripMenuItem").Enabled);

                driver.Click("removePositionsAndParametersToolStripMenuItem");

                Assert.False(driver.Item("loadPositionsToolStripMenuItem").Enabled);
                Assert.False(driver.Item("removeToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void OutputAllocatedPositions_WritesPpfCsv()
        {
            using (Driver driver = new Driver())
            {
                driver.Load();
                // With this option ticked, the calculation also writes ppf.csv to the data folder,
                // four lines long and including the row for ACC2 GAS.
                driver.Click("outputPreprocessedPositionsToolStripMenuItem");

                driver.Click("calculateToolStripMenuItem");

                string[] lines = File.ReadAllLines(Path.Combine(Driver.DataPath, "ppf.csv"));
                Assert.Equal(4, lines.Length);
                Assert.Contains("ACC2,GAS,202601,0,0,3", lines);
            }
        }

        [Fact]
        public void StopDuringCalculation_EndsItWithItsMessage_AndWritesNoResults()
        {
            using (Driver driver = new Driver())
            {
                driver.Load();

                // The click on Stop waits in the message queue until the engine's progress
                // callback lets it through, while Calculate runs.
                driver.Form.BeginInvoke(new System.Action(() => driver.Item("toolStripStopButton").PerformClick()));
                // When Click returns, the engine must have ended with code 4 as its only message,
                // written no results file and left Generate All disabled.
                driver.Click("calculateToolStripMenuItem");

                Assert.Equal("Processing stopped by user (Code: 4)", driver.Messages.Single());
                Assert.False(File.Exists(Path.Combine(Driver.DataPath, "results.xml")));
                Assert.False(driver.Item("generateAllToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void WarningThreshold_EndsALoadThatPassesIt()
        {
            using (Driver driver = new Driver())
            {
                driver.Get<System.Windows.Forms.ToolStripTextBox>("warningsTextBox").Text = "0";
                // The threshold takes effect when LostFocus runs, just as for the results name.
                driver.Call("warningsTextBox_LostFocus", null, System.EventArgs.Empty);
                // Text that is no number leaves the threshold, and its setting, as they were.
                driver.Get<System.Windows.Forms.ToolStripTextBox>("warningsTextBox").Text = "none";
                driver.Call("warningsTextBox_LostFocus", null, System.EventArgs.Empty);
                Assert.Equal("0", driver.Get<System.Windows.Forms.ToolStripTextBox>("warningsTextBox").Text);
                Assert.Equal("0", Driver.Settings["WarningsSetting"]);

                // The one warning for the position with no series passes the threshold of 0. The
                // load ends and Calculate stays disabled.
                driver.Load(Driver.Positions.Concat(new[] { "20,ACC1,OIL,202603,0,1" }).ToArray());

                Assert.StartsWith("Warning threshold exceeded", driver.Messages.Single());
                Assert.False(driver.Item("calculateToolStripMenuItem").Enabled);
            }
        }
    }
}
