/*
 * Tests report generation from a results file. A helper runs a real calculation, which unlocks the
 * report menus, then overwrites results.xml with a small hand-built tree whose values are easy to
 * find in the output. The tests check which .htm files appear and that each report's View entry in
 * the Reports menu matches the one in the toolbar drop-down. They also check that Stop and
 * failures leave the menus usable and that no file under the user's folder stays open afterwards.
 * Custom XSL reports, the log view and the results-file view are covered as well.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace margui.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Each tag is the Tag of a report's View item and the base name of its .htm file.
        /// GenerateSelected compares the enabled tags in this order.
        /// </summary>
        private static readonly string[] Tags = { "smg", "scc", "ssr", "svl", "ovl", "cct", "ssc", "isc", "pdc", "ics", "egd" };

        /// <summary>
        /// Adds sixteen valueLoss children, scenarios 1 to 16, each valued first + scenario with
        /// two decimals; first = 200 gives 201.00, 202.00 and so on up to 216.00. It returns the
        /// parent so calls can nest inside XElement constructors.
        /// </summary>
        private static XElement ValueLosses(XElement parent, int first)
        {
            parent.Add(Enumerable.Range(1, 16).Select(s => new XElement("valueLoss", new XAttribute("scenario", s), new XAttribute("value", (first + s).ToString("0.00")))));
            return parent;
        }

        /// <summary>
        /// Calculates, so that reports can be generated, then puts a results file of the test's
        /// own in place of the engine's.
        /// </summary>
        private static Driver Calculated()
        {
            // Generating reports needs a finished calculation, so a real one runs before its
            // results file is replaced.
            Driver driver = new Driver();
            driver.Load();
            driver.Click("calculateToolStripMenuItem");

            // One margin group M1 holds contract C1, with one expiry group, two series and an
            // intercontract credit between C1 and C2. The business date 20270105 differs from the
            // engine's 20261214, so the reports show they read this file.
            new XElement("results", new XAttribute("businessDate", "20270105"),
                new XElement("marginGroup", new XAttribute("account", "M1"), new XAttribute("margin", "123.45"), new XAttribute("credit", "1.50"),
                    ValueLosses(new XElement("combinedContract", new XAttribute("contract", "C1"), new XAttribute("margin", "124.95"),
                        new XAttribute("scanningRisk", "100.00"), new XAttribute("scenario", "7"), new XAttribute("strategyCharge", "5.00"),
                        new XElement("expiryGroup", new XAttribute("expiry", "202701"), new XAttribute("delta", "4.00")),
                        ValueLosses(new XElement("series", new XAttribute("expiry", "202701"), new XAttribute("strike", "50"), new XAttribute("quantity", "4.00")), 100),
                        ValueLosses(new XElement("series", new XAttribute("expiry", "202702"), new XAttribute("strike", "60"), new XAttribute("quantity", "-2.00")), 200)), 0),
                    new XElement("intercontractCredit", new XAttribute("contractA", "C1"), new XAttribute("contractB", "C2"), new XAttribute("credit", "1.50"))))
                .Save(Path.Combine(Driver.DataPath, "results.xml"));
            return driver;
        }

        private static string Report(string name)
        {
            return File.ReadAllText(Path.Combine(Driver.ReportsPath, name));
        }

        private static bool ViewEnabled(Driver driver, string tag)
        {
            // Each tag must match exactly one item in each menu, or Single throws. The menu and
            // toolbar items must also agree on Enabled.
            bool menu = driver.Get<ToolStripMenuItem>("reportsToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(item => (string)item.Tag == tag).Enabled;
            bool toolbar = driver.Get<ToolStripDropDownButton>("reportsViewToolStripDropDownButton").DropDownItems.Cast<ToolStripItem>().Single(item => (string)item.Tag == tag).Enabled;
            Assert.Equal(menu, toolbar);
            return menu;
        }

        /// <summary>
        /// Calls the C library's readlink, used below on the process's own /proc file descriptor
        /// entries.
        /// </summary>
        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>The files under the user's folder that the process holds open.</summary>
        private static string[] OpenFiles()
        {
            byte[] buffer = new byte[4096];
            // Each /proc/self/fd entry is a link to an open file. readlink writes its target
            // without a terminator and returns the length, or -1 on error, which Math.Max turns
            // into an empty string. The shared buffer is decoded at once for each entry, and only
            // paths under the user's folder are kept.
            return Directory.GetFileSystemEntries("/proc/self/fd").Select(fd => Encoding.UTF8.GetString(buffer, 0, Math.Max(0, readlink(fd, buffer, buffer.Length))))
                .Where(path => path.StartsWith(Driver.UserPath)).ToArray();
        }

        [Fact]
        public void GenerateSelected_WritesTheTickedReports_AndEnablesOnlyTheirViews()
        {
            using (Driver driver = Calculated())
            {
                // Both report ticks start off, so these clicks turn them on. The report button
                // then generates only the ticked reports.
                driver.Click("summaryByMargToolStripMenuItem");
                driver.Click("summaryScanningRiskToolStripMenuItem");

                driver.Click("toolStripReportButton");

                Assert.Contains("<td>123.45</td>", Report("smg.htm"));
                Assert.Contains("<td>100.00</td><td>7</td>", Report("ssr.htm"));
                // Apart from XML files, the reports folder must hold just the two reports and the
                // logo they use.
                Assert.Equal(new[] { "logo.jpg", "smg.htm", "ssr.htm" }, Directory.GetFiles(Driver.ReportsPath, "*.*").Where(name => !name.EndsWith(".xml")).Select(Path.GetFileName).OrderBy(name => name));
                Assert.Equal(new[] { "smg", "ssr" }, Tags.Where(tag => ViewEnabled(driver, tag)));
            }
        }

        [Fact]
        public void GenerateAll_WritesEveryReport_AndEnablesEveryView()
        {
            using (Driver driver = Calculated())
            {
                driver.Click("generateAllToolStripMenuItem");

                // Every report carries the hand-built business date, which proves it read the
                // replaced results file.
                Assert.All(Tags, tag => Assert.Contains("Business date: 20270105", Report(tag + ".htm")));
                string[] csv = File.ReadAllLines(Path.Combine(Driver.ReportsPath, "vl.csv"));
                Assert.Equal(3, csv.Length);
                // Three lines are written, and the third belongs to the second series. Its first
                // seven fields are the account, contract, expiry, strike and quantity, then the
                // value losses 200+1 and 200+2.
                Assert.Equal("M1,C1,202702,60,-2.00,201.00,202.00", string.Join(",", csv[2].Split(',').Take(7)));
                Assert.All(Tags, tag => Assert.True(ViewEnabled(driver, tag)));
            }
        }

        [Fact]
        public void StopDuringReports_EndsThem_AndTheNextCalculationStillRuns()
        {
            using (Driver driver = Calculated())
            {
                // Stop is queued before the click and is handled while the reports run. The status
                // shows the interruption, and the first report is never written.
                driver.Form.BeginInvoke(new Action(() => driver.Item("toolStripStopButton").PerformClick()));
                driver.Click("generateAllToolStripMenuItem");

                Assert.Equal("Report Generation interrupted by user", driver.Get<ToolStripStatusLabel>("statusInfo").Text);
                Assert.False(File.Exists(Path.Combine(Driver.ReportsPath, "smg.htm")));

                // A calculation must still run cleanly afterwards and replace the hand-built
                // results with the engine's, dated 20261214.
                driver.Click("calculateToolStripMenuItem");

                Assert.Empty(driver.Messages);
                Assert.Equal("20261214", (string)driver.Results().Attribute("businessDate"));
            }
        }

        [Fact]
        public void ReportsLeaveNoFileOpen_AndMissingResultsShowTheErrorAndUnlockTheMenus()
        {
            using (Driver driver = Calculated())
            {
                driver.Click("generateAllToolStripMenuItem");
                // After a full generation, no file under the user's folder may stay open.
                Assert.Empty(OpenFiles());

                // A results file cut short fails the report part way.
                File.WriteAllText(Path.Combine(Driver.DataPath, "results.xml"), "<results businessDate='20270105'><marginGroup");
                driver.Click("summaryByMargToolStripMenuItem");
                // The report fails on the cut-short file with exactly one message, and no file is
                // left open even after the failure.
                driver.Click("toolStripReportButton");
                Assert.StartsWith("The following error occurred while generating the report", driver.Messages.Single());
                Assert.Empty(OpenFiles());

                File.Delete(Path.Combine(Driver.DataPath, "results.xml"));
                // With no results file at all, the report fails again, and the menus are unlocked
                // once more: Calculate is enabled and Stop disabled.
                driver.Click("toolStripReportButton");

                Assert.StartsWith("The following error occurred while generating the report", driver.Messages.Last());
                Assert.True(driver.Item("toolStripCalculateButton").Enabled);
                Assert.False(driver.Item("toolStripStopButton").Enabled);
            }
        }

        [Fact]
        public void ViewingAGeneratedReport_ShowsItsTitleAndValues()
        {
            using (Driver driver = Calculated())
            {
                driver.Click("generateAllToolStripMenuItem");

                driver.Click("viewIcsReportToolStripMenuItem");

                Assert.Equal("Kestrel Risk Model [Intercontract Spread Credit Details]", driver.Form.Text);
                // The caption takes the report's title, and the page text gives the row's cells
                // separated by tabs.
                Assert.Contains("M1\tC1\tC2\t", driver.Page);
            }
        }

        [Fact]
        public void CustomReport_AppliesTheUsersStylesheet_AndOpensTheResult()
        {
            using (Driver driver = Calculated())
            {
                // The stylesheet prints the first margin group's margin, and the output file is
                // named after it: mine.xsl gives mine.htm in the reports folder, which is then
                // opened.
                string stylesheet = driver.Input("mine.xsl",
                    "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>",
                    "<xsl:template match='/'><html><head><title>Mine</title></head><body>Margin <xsl:value-of select='results/marginGroup/@margin'/></body></html></xsl:template>",
                    "</xsl:stylesheet>");

                driver.Click("generateCustomReportToolStripMenuItem", stylesheet);

                Assert.Equal("Margin 123.45", driver.Page);
                Assert.Equal("Kestrel Risk Model [Mine]", driver.Form.Text);
                Assert.True(File.Exists(Path.Combine(Driver.ReportsPath, "mine.htm")));
            }
        }

        [Fact]
        public void CustomReport_WithABrokenStylesheet_ShowsTheErrorAndOpensNothing()
        {
            using (Driver driver = Calculated())
            {
                string page = driver.Page;

                // The undeclared prefix makes the stylesheet fail. The error is shown, the page
                // stays as it was and no output file is written.
                driver.Click("generateCustomReportToolStripMenuItem", driver.Input("broken.xsl",
                    "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>",
                    "<xsl:template match='/'><xsl:value-of select='undeclared:margin'/></xsl:template>",
                    "</xsl:stylesheet>"));

                Assert.StartsWith("The following error occurred while generating the report", driver.Messages.Single());
                Assert.Equal(page, driver.Page);
                Assert.False(File.Exists(Path.Combine(Driver.ReportsPath, "broken.htm")));
            }
        }

        [Fact]
        public void LogView_ShowsTheEngineLog_AndRefreshShowsNewEntriesAtTheEnd()
        {
            using (Driver driver = new Driver())
            {
                driver.Click("loadRiskParametersToolStripMenuItem", driver.Input("params.csv", Driver.Parameters));

                // The log view shows entries with tab-separated fields including the level. The
                // last entry names the loaded file and the counts it read.
                driver.Click("logFileToolStripMenuItem1");

                Assert.EndsWith("\tinfo\tLoaded risk parameter file " + Path.Combine(Driver.InputPath, "params.csv") + ": 3 series, 1 combined contract rates, 1 intercontract spreads", driver.Page);

                driver.Click("loadPositionsToolStripMenuItem", driver.Input("positions.csv", Driver.Positions));
                // Refresh reads the log again. The newest entry must come last, with the caret
                // moved to the start of the view's last line.
                driver.Click("refreshToolStripMenuItem");

                Assert.EndsWith("Loaded position file " + Path.Combine(Driver.InputPath, "positions.csv") + ": 4 positions", driver.Page);
                TextBox view = driver.Get<TextBox>("webBrowser1");
                Assert.Equal(view.GetFirstCharIndexFromLine(view.Lines.Length - 1), view.SelectionStart);
            }
        }

        [Fact]
        public void ViewResultsFile_OpensTheChosenResults()
        {
            using (Driver driver = Calculated())
            {
                // The chosen file's path appears in the URL box, and the page shows the raw XML
                // with its attributes.
                driver.Click("viewResultsFileToolStripMenuItem", Path.Combine(Driver.DataPath, "results.xml"));

                Assert.EndsWith("/data/results.xml", driver.Get<ToolStripTextBox>("toolStripUrl").Text);
                Assert.Contains("account=\"M1\"", driver.Page);
            }
        }
    }
}
