/*
 * Drives the main window's built-in browser and the settings around it through a Driver, which
 * clicks menu items by name and can restart the program. The browser tests follow history, the URL
 * box, refresh, home, stop, favourites, the home page and the Edit menu. The remaining tests cover
 * tool options, report ticks and window placement. Many tests restart the program part way
 * through, which shows that a change was saved and read back on the next start rather than only
 * kept in memory. Each test's Driver sits in a using block, so it is disposed even when an
 * assertion fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace margui.Tests
{
    public class BrowserTests
    {
        /// <summary>
        /// Returns the item texts of a drop-down button in display order, so the back and forward
        /// history lists can be compared as whole arrays.
        /// </summary>
        private static string[] Titles(Driver driver, string list)
        {
            return driver.Get<ToolStripDropDownButton>(list).DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        }

        /// <summary>
        /// Enters an address as a user would: it fills the URL box, then calls the box's private
        /// KeyDown handler by name with Return instead of sending a real key press.
        /// </summary>
        private static void EnterUrl(Driver driver, string url)
        {
            driver.Get<ToolStripTextBox>("toolStripUrl").Text = url;
            driver.Do(() => driver.Call("toolStripUrl_KeyDown", null, new KeyEventArgs(Keys.Return)));
        }

        [Fact]
        public void History_MovesBackAndForward_AndANewPageClearsForward()
        {
            using (Driver driver = new Driver())
            {
                // Opening the guide pushes the start page onto the back list, so that list holds
                // exactly one entry and the Back tooltip names it.
                driver.Click("usingIceSpanToolStripMenuItem");
                Assert.Equal("Kestrel Risk Model [Quick Guide]", driver.Form.Text);
                Assert.Equal(new[] { "SysaRex HOME" }, Titles(driver, "toolStripBListDropDownButton"));
                Assert.Equal("Go to SysaRex HOME", driver.Item("toolStripBackButton").ToolTipText);

                // Going back moves that entry across: the back list empties and the guide becomes
                // the only forward entry.
                driver.Click("toolStripBackButton");
                Assert.Equal("Kestrel Risk Model", driver.Form.Text);
                Assert.Empty(Titles(driver, "toolStripBListDropDownButton"));
                Assert.Equal(new[] { "Quick Guide" }, Titles(driver, "toolStripFListDropDownButton"));
                Assert.Equal("Go to Quick Guide", driver.Item("toolStripForwardButton").ToolTipText);

                // Going forward moves the guide back off the forward list, and the start page
                // returns to the back list.
                driver.Click("forwardToolStripMenuItem");
                Assert.Equal("Kestrel Risk Model [Quick Guide]", driver.Form.Text);
                Assert.Equal(new[] { "SysaRex HOME" }, Titles(driver, "toolStripBListDropDownButton"));

                // From the start page, entering a new address must drop the forward entry and
                // disable Forward, while the start page is kept as the one back entry.
                driver.Click("backToolStripMenuItem");
                EnterUrl(driver, driver.Input("page.htm", "<title>Mine</title>Text"));
                Assert.Empty(Titles(driver, "toolStripFListDropDownButton"));
                Assert.False(driver.Item("toolStripForwardButton").Enabled);
                Assert.Equal(new[] { "SysaRex HOME" }, Titles(driver, "toolStripBListDropDownButton"));
            }
        }

        [Fact]
        public void UrlBox_OpensALocalPath_AndRefusesAMissingFile()
        {
            using (Driver driver = new Driver())
            {
                // Only the body's text is expected as the page: the title goes to the caption, the
                // style and script contents are dropped, and the entity &amp; is decoded, giving
                // "One & two".
                EnterUrl(driver, driver.Input("page.htm", "<html><head><title>Mine</title><style>p {}</style></head><body><p>One &amp; two</p><script>x()</script></body></html>"));
                Assert.Equal("Kestrel Risk Model [Mine]", driver.Form.Text);
                Assert.Equal("One & two", driver.Page);

                // A file address that does not exist gives exactly one message and leaves both the
                // caption and the page showing the last good page.
                EnterUrl(driver, "file:///nowhere/missing.htm");
                Assert.Equal("Cannot load URL: file:///nowhere/missing.htm", driver.Messages.Single());
                Assert.Equal("Kestrel Risk Model [Mine]", driver.Form.Text);
                Assert.Equal("One & two", driver.Page);
            }
        }

        [Fact]
        public void RefreshReloads_HomeGoesHome_AndStopRestoresTheMenus()
        {
            using (Driver driver = new Driver())
            {
                string page = driver.Input("page.htm", "<title>Mine</title>Before");
                EnterUrl(driver, page);
                // The file is rewritten after it has been opened, so F5 can show "After" only if
                // it reads the file again.
                File.WriteAllText(page, "<title>Mine</title>After");

                driver.Press(Keys.F5);
                Assert.Equal("After", driver.Page);

                // The start page is recognised by its "Load Risk Parameters" text.
                driver.Click("homeToolStripButton");
                Assert.Contains("Load Risk Parameters", driver.Page);

                // The guide is clicked directly and not waited for, so navigation is still under
                // way: Load Risk Parameters stays disabled until Stop ends it. Stop then
                // re-enables that item, disables itself and sets the status to "Stopped".
                driver.Item("usingIceSpanToolStripMenuItem").PerformClick();
                Assert.False(driver.Item("loadRiskParametersToolStripMenuItem").Enabled);
                driver.Click("stopToolStripMenuItem");
                Assert.True(driver.Item("loadRiskParametersToolStripMenuItem").Enabled);
                Assert.False(driver.Item("stopToolStripMenuItem").Enabled);
                Assert.Equal("Stopped", driver.Get<ToolStripStatusLabel>("statusInfo").Text);
                Assert.Contains("Load Risk Parameters", driver.Page);
            }
        }

        [Fact]
        public void Favourites_AddOpenAndRemove_AndSurviveARestart()
        {
            using (Driver driver = new Driver())
            {
                driver.Click("usingIceSpanToolStripMenuItem");
                // The current address is also the name under which the favourite's item is looked
                // up in both the Favourites and the Remove menus.
                string url = driver.Get<ToolStripTextBox>("toolStripUrl").Text;
                driver.Click("addFavouriteToolStripMenuItem");
                driver.Click("homeToolStripMenuItem");

                // After the restart the favourite must come from the reloaded menu. PerformClick
                // is not waited for, so WaitForPage runs before the caption is checked.
                driver.Restart();
                ToolStripMenuItem favourites = driver.Get<ToolStripMenuItem>("favouritesToolStripMenuItem");
                ToolStripMenuItem remove = driver.Get<ToolStripMenuItem>("removeFavouriteToolStripMenuItem");
                favourites.DropDownItems[url].PerformClick();
                driver.WaitForPage();
                Assert.Equal("Kestrel Risk Model [Quick Guide]", driver.Form.Text);

                // Removing through the Remove submenu takes the entry out of both submenus. The
                // string indexer of DropDownItems returns null when no item has that name, which
                // is what Assert.Null relies on.
                remove.DropDownItems[url].PerformClick();
                Assert.Null(favourites.DropDownItems[url]);
                Assert.Null(remove.DropDownItems[url]);

                // A second restart shows that the removal was saved as well.
                driver.Restart();
                Assert.Null(driver.Get<ToolStripMenuItem>("favouritesToolStripMenuItem").DropDownItems[url]);
            }
        }

        [Fact]
        public void HomePage_SetToCurrentPage_AndReset_SurviveARestart()
        {
            using (Driver driver = new Driver())
            {
                driver.Click("usingIceSpanToolStripMenuItem");
                // The guide becomes the home page. Going back first gives Home somewhere to move
                // away from.
                driver.Click("setToCurrentPageToolStripMenuItem");
                driver.Click("backToolStripMenuItem");

                driver.Click("homeToolStripMenuItem");
                Assert.Equal("Kestrel Risk Model [Quick Guide]", driver.Form.Text);

                // The program opens at its home page on start, so the caption shows the guide
                // again after the restart.
                driver.Restart();
                Assert.Equal("Kestrel Risk Model [Quick Guide]", driver.Form.Text);

                // Reset restores the default home page, which the next start shows with the plain
                // caption.
                driver.Click("resetToolStripMenuItem");
                driver.Restart();
                Assert.Equal("Kestrel Risk Model", driver.Form.Text);
            }
        }

        [Fact]
        public void EditMenu_ActsOnTheFocusedTextBox()
        {
            using (Driver driver = new Driver())
            {
                // Works on the TextBox inside the URL box. The box must really hold focus before
                // the Edit menu can act on it, so Driver.Pump waits until Focused is true.
                TextBox box = driver.Get<ToolStripTextBox>("toolStripUrl").TextBox;
                string url = box.Text;
                driver.Form.Activate();
                box.Focus();
                Driver.Pump(() => box.Focused);

                driver.Click("selectAllToolStripMenuItem");
                Assert.Equal(url.Length, box.SelectionLength);

                // Cutting with Ctrl+X empties the box and leaves the text on the clipboard, which
                // is why Paste brings the full address back.
                driver.Press(Keys.Control | Keys.X);
                Assert.Equal("", box.Text);

                driver.Click("pasteToolStripMenuItem");
                Assert.Equal(url, box.Text);

                driver.Press(Keys.Control | Keys.A);
                driver.Click("copyToolStripMenuItem");
                // Copy after Ctrl+A must put the whole address on the system clipboard.
                Assert.Equal(url, Clipboard.GetText());
            }
        }

        [Fact]
        public void ToolOptions_ReachTheEngine()
        {
            using (Driver driver = new Driver())
            {
                // The results name takes effect when the box's LostFocus handler runs, so the
                // handler is called by name after the text is set.
                driver.Get<ToolStripTextBox>("resultsFileTextBox").Text = "other";
                driver.Call("resultsFileToolStripTextBox_LostFocus", null, EventArgs.Empty);
                // Each click toggles a tick. The results file then reports nearest strike on and
                // both delta split allocation and the WFPR cap off, so these last two start out
                // ticked.
                driver.Click("nearestStriketoolStripMenuItem");
                driver.Click("deltaSplitAllocationToolStripMenuItem");
                driver.Click("applyWFPRCapToolStripMenuItem");

                // Appends an ACC2 GAS position to the standard positions. The run is expected to
                // give exactly one message and to write the results to other.xml, which is the
                // typed name plus .xml in the data folder.
                driver.Load(Driver.Positions.Concat(new[] { "20,ACC2,GAS,202601,0.4,1" }).ToArray());
                driver.Click("calculateToolStripMenuItem");

                Assert.Single(driver.Messages);
                XElement results = XElement.Load(Path.Combine(Driver.DataPath, "other.xml"));
                Assert.Equal("true", (string)results.Attribute("nearestStrike"));
                Assert.Equal("false", (string)results.Attribute("deltaSplitAllocation"));
                Assert.Equal("false", (string)results.Attribute("wfprCap"));
                Assert.Equal("24.00", (string)results.Elements("marginGroup").Last().Attribute("margin"));
            }
        }

        [Fact]
        public void ToolSettingsAndReportTicks_SurviveARestart()
        {
            using (Driver driver = new Driver())
            {
                driver.Get<ToolStripTextBox>("resultsFileTextBox").Text = "other";
                driver.Call("resultsFileToolStripTextBox_LostFocus", null, EventArgs.Empty);
                // A threshold of 0 lets a single warning end a load, which the end of this test
                // relies on.
                driver.Get<ToolStripTextBox>("warningsTextBox").Text = "0";
                driver.Call("warningsTextBox_LostFocus", null, EventArgs.Empty);
                driver.Click("nearestStriketoolStripMenuItem");
                // Clicking an unticked item ticks it. Output preprocessed positions and the expiry
                // group delta details report start unticked, and the WFPR cap starts ticked.
                driver.Click("outputPreprocessedPositionsToolStripMenuItem");
                driver.Click("applyWFPRCapToolStripMenuItem");
                driver.Click("expiryGroupDeltaDetailsToolStripMenuItem");

                driver.Restart();

                Assert.Equal("other", driver.Get<ToolStripTextBox>("resultsFileTextBox").Text);
                Assert.Equal("0", driver.Get<ToolStripTextBox>("warningsTextBox").Text);
                Assert.True(driver.Get<ToolStripMenuItem>("nearestStriketoolStripMenuItem").Checked);
                Assert.True(driver.Get<ToolStripMenuItem>("outputPreprocessedPositionsToolStripMenuItem").Checked);
                // Delta split allocation was not clicked and keeps its default tick. The
                // summary-by-margin report tick was not clicked either and stays off.
                Assert.True(driver.Get<ToolStripMenuItem>("deltaSplitAllocationToolStripMenuItem").Checked);
                Assert.False(driver.Get<ToolStripMenuItem>("applyWFPRCapToolStripMenuItem").Checked);
                Assert.True(driver.Get<ToolStripMenuItem>("expiryGroupDeltaDetailsToolStripMenuItem").Checked);
                Assert.False(driver.Get<ToolStripMenuItem>("summaryByMargToolStripMenuItem").Checked);

                // The saved results name and threshold are the ones in force.
                driver.Load();
                driver.Click("calculateToolStripMenuItem");
                driver.Click("toolStripReportButton");
                // Results now go to other.xml, so results.xml must not be written.
                Assert.False(File.Exists(Path.Combine(Driver.DataPath, "results.xml")));
                // Only the saved expiry group delta report tick is in force, and that report is
                // written with the engine's business date.
                Assert.Contains("Business date: 20261214", File.ReadAllText(Path.Combine(Driver.ReportsPath, "egd.htm")));
                // The extra position has no series, so its one warning passes the saved threshold
                // of 0 and ends the load.
                driver.Click("loadPositionsToolStripMenuItem", driver.Input("more.csv", "10P,20261214", "20,ACC1,OIL,202603,0,1"));
                Assert.StartsWith("Warning threshold exceeded", driver.Messages.Single());
            }
        }

        [Fact]
        public void Window_SizeLocationAndState_AreRestoredOnTheNextStart()
        {
            using (Driver driver = new Driver())
            {
                // The window's bounds are set and the program restarted, and the next start must
                // place the window at exactly the same rectangle.
                driver.Form.Bounds = new Rectangle(30, 40, 700, 300);
                driver.Restart();
                Assert.Equal(new Rectangle(30, 40, 700, 300), driver.Form.Bounds);

                // The state saved by a window closed maximized.
                driver.Form.Close();
                // The value is written after Close, so anything saved while the form closes comes
                // first and this is the value the restart reads.
                Driver.Settings["MyState"] = FormWindowState.Maximized;
                Driver.Settings.Save();
                driver.Restart();
                Assert.Equal(FormWindowState.Maximized, driver.StartState);
            }
        }

        [Fact]
        public void FavouriteLinks_NameTheAddressTheyCannotReach_AndTheUserGuideNamesItsAddress()
        {
            using (Driver driver = new Driver())
            {
                // A link to an outside address puts that address in the URL box and the caption,
                // but shows a page saying it cannot be shown.
                driver.Click("downloadUSRiskParametersToolStripMenuItem");
                Assert.Equal("https://www.riskportal.example/clearing-us/risk-management#risk-model-files", driver.Get<ToolStripTextBox>("toolStripUrl").Text);
                Assert.Contains("https://www.riskportal.example/clearing-us/risk-management#risk-model-files cannot be shown", driver.Page);
                Assert.Equal("Kestrel Risk Model [https://www.riskportal.example/clearing-us/risk-management#risk-model-files]", driver.Form.Text);

                driver.Click("userGuideToolStripMenuItem");
                // The user guide item gives exactly one message, which ends with the guide's
                // address.
                Assert.EndsWith("https://www.riskportal.example/publicdocs/clearing_eu/risk_model_tool_user_guide.pdf", driver.Messages.Single());
            }
        }

        [Fact]
        public void Exit_ClosesTheProgram()
        {
            using (Driver driver = new Driver())
            {
                driver.Click("exitToolStripMenuItem");

                // Exit must close the form and dispose it.
                Assert.True(driver.Form.IsDisposed);
            }
        }
    }
}
