/*
 * Drives a native margin engine from a Windows Forms window and shows its output in an embedded
 * web browser. The user loads risk parameter files, then position files, then calculates margins
 * into a results file, and XSLT stylesheets turn the results XML into HTML or CSV reports. Four
 * flags on the form (parameters loaded, positions loaded, margins calculated, a report ticked)
 * drive updateMenu, which decides what may run next. lockDown freezes the UI during each load,
 * calculation, report run or page load, and m_stop carries a Stop click to the engine's progress
 * callback or to the report loop. The browser keeps its own back and forward lists, favourites and
 * home page. Settings are restored at start-up and saved when the form closes.
 */
namespace margui
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    /// <summary>
    /// All state lives on this one form instance: engine flags, folder paths, the stop flag and
    /// both history lists. Engine calls block the UI thread, and Application.DoEvents is what lets
    /// a Stop click through while they run.
    /// </summary>
    public class mainForm : Form
    {
        // Constants.
        // Define warning return code: Return code for success with warnings
        private const long ICE_WRN_SuccessWithWarnings = 1L;

        // External function, reset the number of warnings registered by the risk model.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_ResetWarningCount();

        // External function, load risk parameters.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_LoadParameters(string parameterFile, Boolean lazyLoad);

        // External function, unload risk parameters.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_UnloadParameters();

        // External function, load positions.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_LoadPositions(string positionsFile, Boolean ignoreMissingStrikes, Boolean deltaSplitAllocation, Boolean resultsByPositionFile);

        // External function, releases one, and only one, position set.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_UnloadPositions();

        // External function, calculate margins.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_CalculateMargins(string resultsFile, Boolean outputDetail, Boolean findNearestStrike, string debugPositionsFile, Boolean applyWFPRCap, int threadCount);

        // External function, open the log file.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_OpenLogFile(string logFile);

        // External function, close the log file.
        [DllImport("SysaRex.dll")]
        private static extern int ICE_CloseLogFile();

        // External function, get the last log message.
        [DllImport("SysaRex.dll")]
        private static extern IntPtr ICE_GetLastLogMessage(int positionSetId);

        // External function, set the warning threshold, beyond which processing is aborted.
        [DllImport("SysaRex.dll")]
        private static extern void ICE_SetWarningThreshold(int warningThreshold);

        // External function, get the version of the risk model.
        [DllImport("SysaRex.dll")]
        private static extern IntPtr ICE_GetVersionString();

        // External function, register a progress callback function with the DLL.
        [DllImport("SysaRex.dll")]
        private static extern void ICE_RegisterProgressCallback(NotifyProgressCallback progressCallback);

        // File and folder locations.
        private string m_systemRoot;
        /// <summary>
        /// Folder under the start-up working directory that holds the bundled pages (home, help,
        /// log) and the report stylesheets. The constructor sets it with a trailing backslash.
        /// </summary>
        private string m_systemPath;
        /// <summary>
        /// The Documents folder plus a program subfolder, or the working directory when Documents
        /// is not available. It always ends in a backslash and is the parent of the reports and
        /// data folders.
        /// </summary>
        private string m_userPath;
        /// <summary>
        /// Ends in a backslash once the constructor has run. Generated reports, the log page and
        /// the engine log are all written here.
        /// </summary>
        private string m_reportsPath;
        /// <summary>
        /// Ends in a backslash once the constructor has run. It is the starting folder for every
        /// file dialog and the folder that holds the results and preprocessed-positions files.
        /// </summary>
        private string m_dataPath;
        /// <summary>
        /// Data folder plus the name typed in the results-file box, with no extension. The engine
        /// receives it exactly as built, while report generation reads it with .xml appended.
        /// </summary>
        private string m_resultsFile;
        /// <summary>
        /// Passed to the engine as the debug positions file only when Output Allocated Positions is
        /// checked. Otherwise an empty string goes in its place.
        /// </summary>
        private string m_ppfFile;
        /// <summary>
        /// Base path with no extension, opened as the engine log around each call. At start-up the
        /// constructor treats the .xml and .bak files beside it as the previous log and its backup.
        /// </summary>
        private string m_logFile;

        // Flags indicating the presence of the Parameter and PositionSet Objects.
        private bool m_parametersLoaded = false;
        /// <summary>
        /// Calculation is enabled only when both flags are true. Positions can be loaded only after
        /// parameters, because updateMenu ties the load-positions items to m_parametersLoaded.
        /// </summary>
        private bool m_positionsLoaded = false;

        // Stop variable, polled by the progress callback and report generation.
        private int m_stop;

        // Internal flag, so that history information is only added at the appropriate times.
        private bool m_addToHistory;

        // Internal flag, indicating whether a report has been selected for viewing.
        private bool m_reportsSelected;

        // Status flag, indicating whether margins have been calculated.
        private bool m_marginsCalculated;

        // Status flag, indicating whether a navigation event is in progress.
        private bool m_navigating;

        // References to the locations of the highest level folders.
        private string m_homePage = m_resetHome;
        /// <summary>
        /// A file name relative to the system folder. The Quick Guide item opens it as a file URL.
        /// </summary>
        private string m_helpPage = "help.htm";

        // Default home page setting.
        private const string m_resetHome = "home.htm";

        // Default warning threshold.
        private long m_warningThreshold = 200L;

        // Application title.
        private string m_appTitle = "Kestrel Risk Model";

        // Flag, indicating whether the log file has been refreshed.
        private bool m_refreshedLog = false;

        // file name constants
        private const string m_iceSpanDll = "SysaRex.dll";

        // callback instance
        private NotifyProgressCallback m_progressCallback;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Four commands share this one dialog. Each sets the title, filter, folder, multiselect
        /// and file name before showing it, so no choice carries over from one command to the next.
        /// </summary>
        private OpenFileDialog openFileDialog1;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadRiskParametersToolStripMenuItem;
        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar progressBar1;
        private ToolStripStatusLabel statusInfo;
        private ToolStripMenuItem loadPositionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem removePositionsToolStripMenuItem;
        private ToolStripMenuItem removePositionsAndParametersToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem usingIceSpanToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem marginToolStripMenuItem;
        private ToolStripMenuItem calculateToolStripMenuItem;
        private ToolStripMenuItem stopProcessingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// The constructor replaces the designer's string Tag with a ToolStripMenuItem. Its Text
        /// holds the current page's title and its Tag holds the page's URL, and the history code
        /// reads and rewrites both.
        /// </summary>
        private WebBrowser webBrowser1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripForwardButton;
        private ToolStripTextBox toolStripUrl;
        private ToolStripDropDownButton loadToolStripDropDownButton;
        private ToolStripMenuItem loadRiskParametersToolStripMenuItem1;
        private ToolStripMenuItem loadPositionsToolStripMenuItem1;
        private ToolStripButton toolStripStopButton;
        private ToolStripButton toolStripCalculateButton;
        private ToolStripButton toolStripReportButton;
        private ToolStripButton reloadToolStripButton;
        private ToolStripButton homeToolStripButton;
        /// <summary>
        /// Toolbar copy of the View &gt; Reports list, with the same tags. DisableReportViews and
        /// GenerateReports update both lists together.
        /// </summary>
        private ToolStripDropDownButton reportsViewToolStripDropDownButton;
        private ToolStripMenuItem viewSmgReportToolStripMenuItem;
        private ToolStripMenuItem viewSccReportToolStripMenuItem;
        /// <summary>
        /// Its drop-down items form the back history, newest at index 0. Each item is named Back
        /// and tagged with its URL.
        /// </summary>
        private ToolStripDropDownButton toolStripBListDropDownButton;
        private ToolStripButton toolStripBackButton;
        /// <summary>
        /// Its drop-down items form the forward history, the nearest page at index 0. NavigateTo
        /// empties it whenever the user goes to a new page.
        /// </summary>
        private ToolStripDropDownButton toolStripFListDropDownButton;
        private ToolStripMenuItem viewCctReportToolStripMenuItem;
        private ToolStripMenuItem viewSscReportToolStripMenuItem;
        private ToolStripMenuItem viewIscReportToolStripMenuItem;
        private ToolStripMenuItem viewPdcReportToolStripMenuItem;
        private ToolStripMenuItem viewEgdReportToolStripMenuItem;
        private ToolStripMenuItem viewIcsReportToolStripMenuItem;
        private ToolStripMenuItem viewSsrReportToolStripMenuItem;
        private ToolStripMenuItem viewSvlReportToolStripMenuItem;
        private ToolStripMenuItem viewOvlReportToolStripMenuItem;
        private ToolStripMenuItem favouritesToolStripMenuItem;
        private ToolStripMenuItem iCEClearEuropeToolStripMenuItem;
        private ToolStripMenuItem downloadEuropeRiskParametersToolStripMenuItem;
        private ToolStripMenuItem addFavouriteToolStripMenuItem;
        private ToolStripMenuItem removeFavouriteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem resultsFileToolStripMenuItem;
        private ToolStripMenuItem viewResultsFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        /// <summary>
        /// Holds only the results file name, with no folder or extension. A change takes effect
        /// when the box loses focus.
        /// </summary>
        private ToolStripTextBox resultsFileTextBox;
        private ToolStripMenuItem homePageToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem backToolStripMenuItem;
        private ToolStripMenuItem forwardToolStripMenuItem;
        private ToolStripMenuItem homeToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem warningsToolStripMenuItem;
        /// <summary>
        /// Holds the warning threshold as text. It is committed to the engine when the box loses
        /// focus.
        /// </summary>
        private ToolStripTextBox warningsTextBox;
        private ToolStripMenuItem logFileToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator11;
        /// <summary>
        /// Its view entries carry the same tags as the report-generation items. GenerateReports
        /// finds the entry to re-enable by comparing these tags.
        /// </summary>
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem viewSmgReportMenuItem;
        private ToolStripMenuItem viewSccReportMenuItem;
        private ToolStripMenuItem viewSsrReportMenuItem;
        private ToolStripMenuItem viewSvlReportMenuItem;
        private ToolStripMenuItem viewOvlReportMenuItem;
        private ToolStripMenuItem viewCctReportMenuItem;
        private ToolStripMenuItem viewSscReportMenuItem;
        private ToolStripMenuItem viewIscReportMenuItem;
        private ToolStripMenuItem viewPdcReportMenuItem;
        private ToolStripMenuItem viewIcsReportMenuItem;
        private ToolStripMenuItem viewEgdReportMenuItem;
        /// <summary>
        /// Its checkable children carry a report tag such as smg or scc. Every loop over this list
        /// skips untagged entries: the two generate commands, the separators and the custom-report
        /// command.
        /// </summary>
        private ToolStripMenuItem reportGenerationToolStripMenuItem;
        private ToolStripMenuItem generateAllToolStripMenuItem;
        private ToolStripMenuItem generateSelectedReportsToolStripMenuItem;
        private ToolStripMenuItem summaryByMargToolStripMenuItem;
        private ToolStripMenuItem summaryByCombinedContractToolStripMenuItem;
        private ToolStripMenuItem summaryScanningRiskToolStripMenuItem;
        private ToolStripMenuItem summaryValueLossesToolStripMenuItem;
        private ToolStripMenuItem seriesValueLossesToolStripMenuItem;
        private ToolStripMenuItem combinedContractTierDetailsToolStripMenuItem;
        private ToolStripMenuItem strategySpreadChargeDetailsToolStripMenuItem;
        private ToolStripMenuItem intermonthSpreadChargeDetailsToolStripMenuItem;
        private ToolStripMenuItem promptDateChargeDetailsToolStripMenuItem;
        private ToolStripMenuItem intercontractSpreadCreditDetailsToolStripMenuItem;
        private ToolStripMenuItem expiryGroupDeltaDetailsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem generateCustomReportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem setToCurrentPageToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem nearestStriketoolStripMenuItem;
        private ToolStripMenuItem deltaSplitAllocationToolStripMenuItem;
        private ToolStripMenuItem SPANArrayFormatsToolStripMenuItem;
        private ToolStripMenuItem userGuideToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem valueLossesCSVToolStripMenuItem;
        private ToolStripMenuItem outputPreprocessedPositionsToolStripMenuItem;
        private ToolStripMenuItem applyWFPRCapToolStripMenuItem;
        private ToolStripMenuItem downloadUSRiskParametersToolStripMenuItem;
        private ToolStripMenuItem downloadSingaporeRiskParametersToolStripMenuItem;
        private ToolStripMenuItem downloadNetherlandsRiskParametersToolStripMenuItem;
        private ToolStripMenuItem downloadEuropeLiffeRiskParametersToolStripMenuItem;
        private ToolStripMenuItem iCEClearUSToolStripMenuItem;
        private ToolStripMenuItem iCEClearSingaporeToolStripMenuItem;
        private ToolStripMenuItem iCEClearNetherlandsToolStripMenuItem;

        /// <summary>
        /// Signature the engine calls with progress. The handler's int result is the pending stop
        /// request.
        /// </summary>
        public delegate int NotifyProgressCallback(int id, int count, int maximum);

        /// <summary>
        /// Moves the progress bar to count, then pumps messages so a Stop click can be handled
        /// mid-run. count is assigned without scaling, so it must lie in the bar's range, 0 to 100
        /// by default.
        /// </summary>
        private int ProgressCallbackHandler(int id, int count, int maximum)
        {
            progressBar1.Value = count;

            // While the engine is still inside its call, this lets clicks and repaints through. It
            // is how a Stop click reaches stopToolStripMenuItem_Click and sets m_stop to 1.
            Application.DoEvents();

            // The request is read and cleared in one step, so it is handed over once. If m_stop is
            // 1, this call returns 1 and the next call returns 0.
            int stopRequest = m_stop;
            if (stopRequest != 0) m_stop = 0;

            return stopRequest;
        }

        #region Hook

        // Flag, does the hook exist.
        int m_hookHandle = 0;

        /// <summary>
        /// Hook procedure signature, using plain int parameters and result.
        /// </summary>
        public delegate int HookProc(int code, int wparam, int lparam);

        /// <summary>
        /// Holds the delegate passed to SetWindowsHookEx. Without this reference the garbage
        /// collector could free it while Windows still calls the hook.
        /// </summary>
        HookProc m_callback = null;

        /// <summary>
        /// Returns the handle of the window with keyboard focus in this thread's queue, or zero if
        /// there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetFocus();

        /// <summary>
        /// Installed once in the constructor as a keyboard hook on the UI thread only.
        /// mainForm_FormClosing removes it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowsHookEx(int hookType, HookProc callback, int instance, int threadID);

        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(int hookHandle, int code, int wparam, int lparam);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(int hookHandle);

        [DllImport("user32.dll")]
        public static extern int GetKeyState(int vKey);

        // keyboard hook constants
        private const int WH_KEYBOARD = 2;
        /// <summary>
        /// Only this code means wparam and lparam describe a keystroke. Any other code goes
        /// straight to the next hook.
        /// </summary>
        private const int HC_ACTION = 0;

        /// <summary>
        /// Virtual-key code of F5, compared against wparam.
        /// </summary>
        private const int F5 = 0x74;

        /// <summary>
        /// For WH_KEYBOARD, wparam is the virtual-key code and lparam the key-state flags; bit 31
        /// is set when the key is released. An F5 press on this thread reaches the refresh
        /// handler once, whichever control has focus, the embedded browser included, unless the
        /// window is locked down.
        /// </summary>
        public int Proc(int code, int wparam, int lparam)
        {
            // intercept keyboard events

            if (code == HC_ACTION)
            {
                switch (wparam)
                {
                    case F5:
                        // reloadToolStripButton.Enabled doubles as the lock signal: lockDown
                        // clears it and updateMenu sets it again.
                        if (lparam >= 0 && reloadToolStripButton.Enabled)
                        {
                            // Passing null sender and args is fine because the refresh handler
                            // reads neither.
                            refreshToolStripMenuItem_Click(null, null);
                        }

                        // F5 is not passed on, so the menu's F5 shortcut does not refresh again.
                        return 1;
                }
            }

            // Chain to the next hook so other hooks and the focused control still receive any
            // other key.
            return CallNextHookEx(m_hookHandle, code, wparam, lparam);
        }
        
        #endregion

        /// <summary>
        /// Shows the engine's most recent log message, with the return code, in both the status bar
        /// and a message box. For example, a message "Bad record" with code 3 shows "Bad record
        /// (Code: 3)".
        /// </summary>
        private void ProcessError(long returnCode)
        {
            // Always asks for position set 0. Callers run this after the log file is closed, so
            // the message comes from the engine itself, not from the log file.
            IntPtr ptr = ICE_GetLastLogMessage(0);

            // Reads the native text as ANSI. A zero pointer gives null, which joins into the text
            // as nothing.
            string message = Marshal.PtrToStringAnsi(ptr);

            statusInfo.Text = message + " (Code: " + returnCode + ")";

            MessageBox.Show(statusInfo.Text, "Kestrel Risk Model");
        }

        /// <summary>
        /// Returns false only for an XmlException, a stylesheet error (XsltException) or a file
        /// that cannot be read or written (IOException), after showing it. Any other exception goes
        /// to the caller. The reader and the writer are closed either way. The reader's resolver is
        /// cleared, so external references in the XML are not fetched. A null writer encoding
        /// means UTF-8 output.
        /// </summary>
        public static bool Transform(string pathToXml, string pathToXsl, string output)
        {
            bool transformOk = true;
            try
            {
                // A new compiled transform is built on every call, so a stylesheet edited on disk
                // takes effect the next time a report is generated.
                XslCompiledTransform xsltDoc = new XslCompiledTransform();

                // Load the stylesheet.
                xsltDoc.Load(pathToXsl);

                // Create the XmlReader object.
                using (XmlTextReader reader = new XmlTextReader(new StreamReader(pathToXml)))
                using (XmlTextWriter wr = new XmlTextWriter(output, null))
                {
                    reader.XmlResolver = null;

                    // Transform the file.
                    xsltDoc.Transform(reader, null, wr);
                }
            }
            catch(Exception xe) when (xe is XmlException || xe is XsltException || xe is IOException)
            {
                MessageBox.Show("The following error occurred while generating the report: \n\n" + xe.Message, "Kestrel Risk Model");
                // Writes the full exception, stack trace included, to the console as well as the
                // short message shown to the user.
                Console.WriteLine("Exception: {0}", xe.ToString());

                transformOk = false;
            }

            return transformOk;
        }

        #region File Validation

        /// <summary>
        /// Accepts the file only if its first line starts with 10R, 10,R or 10,"R". Otherwise it
        /// shows a message and returns false. An empty file gives an empty header, which matches
        /// none of the three, so it is rejected.
        /// </summary>
        private bool ValidateRiskParameterFile(string filename)
        {
            bool riskParameterFile = true;

            string header = GetHeader(filename);

            // Tests are tried in order. For example, a header of 10,R,... fails the first test and
            // passes the second.
            if (SafeSubstring(header, 0, 3) != "10R" && SafeSubstring(header, 0, 4) != "10,R" && SafeSubstring(header, 0, 6) != "10,\"R\"")
            {
                riskParameterFile = false;

                MessageBox.Show("File is not a Risk Parameter File: " + filename, "Kestrel Risk Model");
            }

            return riskParameterFile;
        }

        /// <summary>
        /// Accepts a first line starting with H, P or S, or with 10P. Anything else, an empty file
        /// included, is rejected with a message. A file starting 10R fails all four tests.
        /// </summary>
        private bool ValidatePositionFile(string filename)
        {
            bool positionFile = true;

            string header = GetHeader(filename);

            // For example, a header of "Pos,..." passes on its first letter alone. Only the last
            // test looks at three characters.
            if (SafeSubstring(header, 0, 1) != "H" && SafeSubstring(header, 0, 1) != "P" && SafeSubstring(header, 0, 1) != "S" && SafeSubstring(header, 0, 3) != "10P")
            {
                positionFile = false;

                MessageBox.Show("File is not a Position File: " + filename, "Kestrel Risk Model");
            }

            return positionFile;
        }

        /// <summary>
        /// Returns the first length characters, or the whole string if it is shorter, so a short
        /// header never throws. For example, ("10", 0, 3) gives "10" and ("", 0, 3) gives "". The
        /// copy always begins at index 0, start only decides whether there is any copy at all, and
        /// str must not be null.
        /// </summary>
        private string SafeSubstring(string str, int start, int length)
        {
            string retVal = "";

            if (start < str.Length)
            {
                retVal = str.Substring(0, Math.Min(length, str.Length));
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Reads only the first line and returns "" for an empty file. A missing or locked file
        /// throws from the StreamReader constructor, and the load handlers do not catch that.
        /// </summary>
        private string GetHeader(string filename)
        {
            StreamReader stream = new StreamReader(filename);

            string firstLine = "";
            string lineValue = stream.ReadLine();
            if (lineValue != null)
            {
                firstLine = lineValue;
            }

            stream.Close();

            return firstLine;
        }

        /// <summary>
        /// Order matters here. InitializeComponent creates every control the later steps use, and
        /// RestoreSettings fills the boxes and sends the threshold to the engine. The folders are
        /// resolved after that, and only then is the home page opened and the F5 hook installed.
        /// </summary>
        public mainForm()
        {
            // Turns on everything for the first time
            InitializeComponent();

            this.Text = m_appTitle;

            // No report has been generated yet this session, so every tagged view entry starts
            // disabled.
            DisableReportViews();

            // Holds the current page for the navigation history. Its empty text marks the first
            // page, so it is given one: Mono's ToolStripMenuItem starts with a null text.
            webBrowser1.Tag = new ToolStripMenuItem("");

	        // Handle Events
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Resize += new System.EventHandler(this.mainForm_Resize);

            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);

            this.toolStripUrl.KeyDown += new KeyEventHandler(this.toolStripUrl_KeyDown);

            // Both boxes commit only on LostFocus. Typing alone changes neither the results path
            // nor the threshold.
            this.resultsFileTextBox.LostFocus += new System.EventHandler(resultsFileToolStripTextBox_LostFocus);
            this.warningsTextBox.LostFocus += new System.EventHandler(warningsTextBox_LostFocus);
            
            RestoreSettings();

            // subscribe to the progress callback event
            m_progressCallback = new NotifyProgressCallback(ProgressCallbackHandler);
            // The delegate is kept in a field so it stays alive for as long as native code may
            // call it.
            ICE_RegisterProgressCallback(m_progressCallback);

            // Relative to the working directory at start-up, not to the executable's folder. All
            // paths are built with backslashes.
            m_systemRoot = Directory.GetCurrentDirectory() + "\\";
            m_systemPath = m_systemRoot + "system\\";

            m_userPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // If Documents is unknown, the working directory is used as-is, with no program
            // subfolder. Otherwise, for a Documents path D:\Docs, the result is D:\Docs\ plus the
            // program subfolder and a backslash.
            if (m_userPath == null || (m_userPath != null && m_userPath == ""))
            {
                m_userPath = m_systemRoot;
            }
            else
            {
                if (!m_userPath.EndsWith("\\"))
                {
                    m_userPath += "\\";
                }

                m_userPath += "Kestrel Risk Model\\";
            }

            m_reportsPath = m_userPath + "reports";
            m_logFile = m_reportsPath + "\\islog";
            m_dataPath = m_userPath + "data";

            // The first time the reports folder is created, the logo is copied in from
            // reports\logo.jpg under the working directory. File.Copy throws if that source is
            // missing.
            if (!Directory.Exists(m_reportsPath))
            {
                Directory.CreateDirectory(m_reportsPath);

                if (Directory.Exists(m_reportsPath))
                {
                    // The trailing backslash is added only after the existence checks, because
                    // later code appends file names to the path directly.
                    m_reportsPath += "\\";

                    // copy the logo across.
                    File.Copy("reports\\logo.jpg", m_reportsPath + "logo.jpg");
                }
                else
                {
                    m_reportsPath = m_systemRoot + "reports\\";
                }
            }
            else
            {
                m_reportsPath += "\\";
            }

            if (!Directory.Exists(m_dataPath))
            {
                Directory.CreateDirectory(m_dataPath);

                if (Directory.Exists(m_dataPath))
                {
                    m_dataPath += "\\";
                }
                else
                {
                    m_dataPath = m_systemRoot + "data\\";
                }
            }
            else
            {
                m_dataPath += "\\";
            }

            // RestoreSettings ran before the data folder was known, so the results path is built
            // again here from the name in the results-file box. The name has no extension.
            m_resultsFile = m_dataPath + resultsFileTextBox.Text;
            // The preprocessed positions file always goes to the data folder under this fixed
            // name.
            m_ppfFile = m_dataPath + "ppf.csv";

            // Keeps one generation of log. The old backup is deleted first because File.Copy
            // without overwrite throws if the target exists. The last session's log then becomes
            // the backup and is removed, so no log .xml is left from before.
            if (File.Exists(m_logFile + ".bak"))
            {
                File.Delete(m_logFile + ".bak");
            }

            if (File.Exists(m_logFile + ".xml"))
            {
                File.Copy(m_logFile + ".xml", m_logFile + ".bak");
                File.Delete(m_logFile + ".xml");
            }

            // The history holder's text is still empty, so DocumentCompleted records this first
            // page as current without adding anything to the back list.
            homeToolStripButton_Click(null, null);

            // add a keyboard hook

            if (m_hookHandle == 0)
            {
                m_callback = new HookProc(Proc);

                // AppDomain.GetCurrentThreadId supplies the native thread id that a thread-local
                // hook needs, and module handle 0 is accepted for such a hook. If the hook fails,
                // m_hookHandle stays 0 and F5 reaches only the Refresh menu shortcut.
                m_hookHandle = SetWindowsHookEx(WH_KEYBOARD, m_callback, 0, AppDomain.GetCurrentThreadId());
            }
        }

        /// <summary>
        /// Sets the home page back to the bundled relative name. The setting reaches disk at the
        /// Save in mainForm_FormClosing.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_homePage = m_resetHome;

            margui.Properties.Settings.Default.HomePageSetting = m_homePage;
        }

        private void setToCurrentPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_homePage = webBrowser1.Url.ToString();

            margui.Properties.Settings.Default.HomePageSetting = m_homePage;
        }

        private void warningsTextBox_LostFocus(object sender, EventArgs e)
        {
            // Text that is not a whole number in Int32 range gives way to the threshold in force,
            // so that only a number is saved.
            int threshold;
            if (!Int32.TryParse(warningsTextBox.Text, out threshold))
            {
                warningsTextBox.Text = m_warningThreshold.ToString();
            }

            // For example, with 200 in force, typing abc restores "200". Typing 350 saves "350"
            // and sends 350 to the engine. A negative number passes TryParse and is sent as typed.
            margui.Properties.Settings.Default.WarningsSetting = warningsTextBox.Text;
            m_warningThreshold = Int32.Parse(warningsTextBox.Text);

            ICE_SetWarningThreshold((int)m_warningThreshold);
        }

        /// <summary>
        /// The name is taken exactly as typed. For example, "run1" makes reports read run1.xml in
        /// the data folder.
        /// </summary>
        private void resultsFileToolStripTextBox_LostFocus(object sender, EventArgs e)
        {
            margui.Properties.Settings.Default.ResultsFileSetting = resultsFileTextBox.Text;
            m_resultsFile = m_dataPath + resultsFileTextBox.Text;
        }

        /// <summary>
        /// Saves the window state and bounds, and flushes every setting changed during the session,
        /// since the menu handlers only set values in memory.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save application state
            margui.Properties.Settings.Default.MyState = this.WindowState;

            if (this.WindowState == FormWindowState.Normal)
            {
                // Save current size and location
                margui.Properties.Settings.Default.MySize = this.Size;
                margui.Properties.Settings.Default.MyLoc = this.Location;
            }
            else
            {
                // Save the RestoreBounds if the form is minimized or maximized!
                margui.Properties.Settings.Default.MySize = this.RestoreBounds.Size;
                margui.Properties.Settings.Default.MyLoc = this.RestoreBounds.Location;
            }

            margui.Properties.Settings.Default.Save();

            // remove a hook

            UnhookWindowsHookEx(m_hookHandle);

            // Reset to 0 so that nothing treats the removed hook as still installed.
            m_hookHandle = 0;
        }

        /// <summary>
        /// The whole body runs inside one try, so the first failure skips every step after it. For
        /// example, a stored threshold of "abc" makes Int32.Parse throw, and the option checks,
        /// report ticks, favourites and window bounds are left at their designer values.
        /// </summary>
        private void RestoreSettings()
        {
            try
            {
                string[] cmds = Environment.GetCommandLineArgs();
                string option = "IMP";

                // Only the first argument is read. With no argument the option defaults to IMP,
                // which leaves the import decision to the stored flag.
                if (cmds.Length > 1)
                {
                    option = cmds[1];
                }

                // If the "not impored settings" option is set, mark it down and save it to be used on the next load.
                if (option == "NOIMP")
                {
                    margui.Properties.Settings.Default.InheritedPreviousSettings = true;
                    margui.Properties.Settings.Default.Save();
                }

                // If this is the first time the programme has run, import settings from the previous version if they exist.
                if (!margui.Properties.Settings.Default.InheritedPreviousSettings)
                {
                    // GetPreviousVersion returns the value saved by the latest earlier version of
                    // the application, or null if there is none. Each setting is copied only when
                    // one exists.
                    if (margui.Properties.Settings.Default.GetPreviousVersion("HomePageSetting") != null)
                    {
                        margui.Properties.Settings.Default.HomePageSetting = (string)margui.Properties.Settings.Default.GetPreviousVersion("HomePageSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("ResultsFileSetting") != null)
                    {
                        margui.Properties.Settings.Default.ResultsFileSetting = (string)margui.Properties.Settings.Default.GetPreviousVersion("ResultsFileSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("ReportsSetting") != null)
                    {
                        margui.Properties.Settings.Default.ReportsSetting = (string)margui.Properties.Settings.Default.GetPreviousVersion("ReportsSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("WarningsSetting") != null)
                    {
                        margui.Properties.Settings.Default.WarningsSetting = (string)margui.Properties.Settings.Default.GetPreviousVersion("WarningsSetting");
                    }
                    
                    if (margui.Properties.Settings.Default.GetPreviousVersion("FavouritesSetting") != null)
                    {
                        margui.Properties.Settings.Default.FavouritesSetting = (string)margui.Properties.Settings.Default.GetPreviousVersion("FavouritesSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("UseNearestStrikeSetting") != null)
                    {
                        margui.Properties.Settings.Default.UseNearestStrikeSetting = (bool)margui.Properties.Settings.Default.GetPreviousVersion("UseNearestStrikeSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("OutputAllocPositionsSetting") != null)
                    {
                        margui.Properties.Settings.Default.OutputAllocPositionsSetting = (bool)margui.Properties.Settings.Default.GetPreviousVersion("OutputAllocPositionsSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("DeltaSplitAllocationSetting") != null)
                    {
                        margui.Properties.Settings.Default.DeltaSplitAllocationSetting = (bool)margui.Properties.Settings.Default.GetPreviousVersion("DeltaSplitAllocationSetting");
                    }

                    if (margui.Properties.Settings.Default.GetPreviousVersion("ApplyWFPRCapSetting") != null)
                    {
                        margui.Properties.Settings.Default.ApplyWFPRCapSetting = (bool)margui.Properties.Settings.Default.GetPreviousVersion("ApplyWFPRCapSetting");
                    }

                    // Store the fact that we've successfully imported the settings
                    margui.Properties.Settings.Default.InheritedPreviousSettings = true;

                    // Save our settings settings now - we are not depending on defaults!
                    margui.Properties.Settings.Default.Save();
                }

                // Import base settings.
                resultsFileTextBox.Text = margui.Properties.Settings.Default.ResultsFileSetting;
                m_resultsFile = m_dataPath + resultsFileTextBox.Text;

                m_homePage = margui.Properties.Settings.Default.HomePageSetting;

                warningsTextBox.Text = margui.Properties.Settings.Default.WarningsSetting;
                // The stored threshold is passed to the engine at once. A non-numeric value
                // throws and ends the restore.
                m_warningThreshold = Int32.Parse(warningsTextBox.Text);
                ICE_SetWarningThreshold((int)m_warningThreshold);

                // Restores the four processing options that later calculations and position loads
                // pass to the engine.
                nearestStriketoolStripMenuItem.Checked = margui.Properties.Settings.Default.UseNearestStrikeSetting;
                outputPreprocessedPositionsToolStripMenuItem.Checked = margui.Properties.Settings.Default.OutputAllocPositionsSetting;
                deltaSplitAllocationToolStripMenuItem.Checked = margui.Properties.Settings.Default.DeltaSplitAllocationSetting;
                applyWFPRCapToolStripMenuItem.Checked = margui.Properties.Settings.Default.ApplyWFPRCapSetting;

                // Reports
                for (int i = 0; i < reportGenerationToolStripMenuItem.DropDownItems.Count; i++)
                {
                    // Untagged entries (generate commands, separators, custom report) are skipped.
                    if (reportGenerationToolStripMenuItem.DropDownItems[i].Tag != null)
                    {
                        string reportName = reportGenerationToolStripMenuItem.DropDownItems[i].Tag.ToString();

                        // If the report is selected. The saved tags are space-separated, and a
                        // whole tag is matched, so "vl" does not match "svl" or "ovl".
                        if ((" " + margui.Properties.Settings.Default.ReportsSetting + " ").IndexOf(" " + reportName + " ") >= 0)
                        {
                            ((ToolStripMenuItem)reportGenerationToolStripMenuItem.DropDownItems[i]).Checked = true;
                            // m_reportsSelected starts false and is only ever set to true here, so
                            // one matching tag is enough to enable Generate Selected Reports.
                            m_reportsSelected = true;
                        }
                        else
                        {
                            ((ToolStripMenuItem)reportGenerationToolStripMenuItem.DropDownItems[i]).Checked = false;
                        }
                    }
                }

                // Favourites
                string[] favs = margui.Properties.Settings.Default.FavouritesSetting.Split(';');

                // Empty pieces from a leading, trailing or doubled semicolon are skipped. For
                // example, "a;;b" adds a and b.
                foreach (string fav in favs)
                {
                    if (fav != null && fav != "")
                    {
                        AddFavourite(fav);
                    }
                }

                // The form is put in Normal state first so that Size and Location set the restored
                // bounds. The saved state, maximised for instance, is then applied over them.
                this.WindowState = FormWindowState.Normal;
                this.Size = margui.Properties.Settings.Default.MySize;
                // A form placed at the default location ignores a location given before it is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = margui.Properties.Settings.Default.MyLoc;
                this.WindowState = margui.Properties.Settings.Default.MyState;
            }
            catch (Exception e)
            {
                MessageBox.Show("The following error occurred while importing settngs: \n\n" + e.Message, "Kestrel Risk Model");
            }
        }

        /// <summary>
        /// Searches every folder beneath the named folder in local application data for a subfolder
        /// whose name matches version, used as a search pattern. Returns the first match, or null
        /// when the folder or a match is missing.
        /// </summary>
        private string FindPreviousSettings(string directory, string version)
        {
            // Establish the path
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            path += "\\" + directory;

            // Test that the directory exists
            if (Directory.Exists(path))
            {
                // Shoud return you the path of the previous version of the application
                string[] paths = Directory.GetDirectories(path, version, SearchOption.AllDirectories);

                if (paths != null && paths.Length > 0)
                {
                    return paths[0];
                }
            }

            // Shouldn't happen, but if we got here then we failed
            return null;
        }

        /// <summary>
        /// Runs when a page finishes loading. The holder in webBrowser1.Tag still describes the
        /// previous page: it is pushed onto the back list, then rewritten for the new page. The
        /// push happens only for navigations started with addToHistory true, and never when the URL
        /// is unchanged, so a reload does not add a duplicate entry.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Handle scripting errors
            ((WebBrowser)sender).Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
            
            // Get the last web browser page
            ToolStripDropDownItem item = (ToolStripMenuItem)webBrowser1.Tag;

            if (m_addToHistory)
            {
                if (item.Text.Length > 0)
                {
                    // Both values are compared as strings. Equal strings mean the same page was
                    // loaded again.
                    if (item.Tag.ToString() != webBrowser1.Url.ToString())
                    {
                        ToolStripDropDownItem newItem = new ToolStripMenuItem();
                        newItem.Name = "Back";
                        newItem.Text = item.Text;
                        newItem.Tag = item.Tag;
                        newItem.Click += new System.EventHandler(this.newItem_Click);

                        toolStripBListDropDownButton.DropDownItems.Insert(0, newItem);

                        backToolStripMenuItem.Enabled = true;
                        toolStripBackButton.Enabled = true;
                        toolStripBackButton.ToolTipText = "Go to " + item.Text;

                        // The outgoing entry keeps the old title. From here on, the holder takes
                        // the new page's title, or its URL if the title is empty.
                        if (webBrowser1.DocumentTitle != "")
                        {
                            item.Text = webBrowser1.DocumentTitle;
                        }
                        else
                        {
                            item.Text = webBrowser1.Url.ToString();
                        }

                        item.Tag = webBrowser1.Url.ToString();
                    }
                }
                else
                {
                    // If the first page has no title, the holder's text stays empty. The next page
                    // is then treated as first again, and nothing is pushed for it.
                    item.Text = webBrowser1.DocumentTitle;
                    item.Tag = webBrowser1.Url.ToString();
                }
            }

            toolStripUrl.Text = webBrowser1.Url.ToString();

            string title = webBrowser1.DocumentTitle;

            // An empty title falls back to the URL. The bundled home page's own title is dropped,
            // leaving just the application name in the caption.
            if (title == "")
            {
                title = webBrowser1.Url.ToString();
            }
            else if (title == "SysaRex HOME")
            {
                title = "";
            }

            // Set title
            if (title != "")
                this.Text = m_appTitle + " [" + title + "]";
            else
                this.Text = m_appTitle;
            
            // A Stopped status left by the stop handler is kept rather than overwritten with Done.
            if (statusInfo.Text != "Stopped")
            {
                statusInfo.Text = "Done";
            }

            // Clearing the flag and calling updateMenu undoes the lockDown made when the
            // navigation began.
            m_navigating = false;

            updateMenu();

            // After a refresh of the log page, the body is scrolled by 2000000 pixels. The browser
            // clamps that to the end, so the newest entries show, and clearing the flag means
            // ordinary visits start at the top.
            if (webBrowser1.Url.ToString().Contains("log.htm") && m_refreshedLog)
            {
                webBrowser1.Document.Body.ScrollTop = 2000000;
                m_refreshedLog = false;
            }
        }

        void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Ignore the error and suppress the error dialog box.
            e.Handled = true;
        }

        /// <summary>
        /// Jumps to a history entry and moves entries between the two lists. Going back to B from D
        /// with back list [C, B, A]: D goes to the forward list, C follows it, and B is removed.
        /// That leaves back [A] and forward [C, D], and B is loaded. Going forward mirrors this.
        /// </summary>
        private void newItem_Click(System.Object sender, System.EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            // Add Dropdown Item
            if (menuItem.Name == "Back")
            {
                // Add to the Forward Item
                ToolStripDropDownItem newItem = new ToolStripMenuItem();
                newItem.Name = "Forward";

                if (webBrowser1.DocumentTitle != "")
                {
                    newItem.Text = webBrowser1.DocumentTitle;
                }
                else
                {
                    newItem.Text = webBrowser1.Url.ToString();
                }

                newItem.Tag = webBrowser1.Url.ToString();
                newItem.Click += new System.EventHandler(this.newItem_Click);
                toolStripFListDropDownButton.DropDownItems.Insert(0, newItem);

                // Remove from the Back Item
                while (toolStripBListDropDownButton.DropDownItems[0].Tag != menuItem.Tag)
                {
                    // Add all to the Forward Item
                    ToolStripDropDownItem newItem1 = new ToolStripMenuItem();
                    newItem1.Name = "Forward";
                    newItem1.Text = toolStripBListDropDownButton.DropDownItems[0].Text;
                    newItem1.Tag = toolStripBListDropDownButton.DropDownItems[0].Tag;
                    newItem1.Click += new System.EventHandler(this.newItem_Click);
                    toolStripFListDropDownButton.DropDownItems.Insert(0, newItem1);

                    toolStripBListDropDownButton.DropDownItems.RemoveAt(0);
                }

                // Remove the actual Back Item
                toolStripBListDropDownButton.DropDownItems.RemoveAt(0);
            }
            else
            {
                // Add to the Back Item
                ToolStripDropDownItem newItem = new ToolStripMenuItem();
                newItem.Name = "Back";

                if (webBrowser1.DocumentTitle != "")
                {
                    newItem.Text = webBrowser1.DocumentTitle;
                }
                else
                {
                    newItem.Text = webBrowser1.Url.ToString();
                }

                newItem.Tag = webBrowser1.Url.ToString();
                newItem.Click += new System.EventHandler(this.newItem_Click);
                toolStripBListDropDownButton.DropDownItems.Insert(0, newItem);

                // Remove from the Forward Item
                while (toolStripFListDropDownButton.DropDownItems[0].Tag != menuItem.Tag)
                {
                    // Add all to the back Item
                    ToolStripDropDownItem newItem1 = new ToolStripMenuItem();
                    newItem1.Name = "Back";
                    newItem1.Text = toolStripFListDropDownButton.DropDownItems[0].Text;
                    newItem1.Tag = toolStripFListDropDownButton.DropDownItems[0].Tag;
                    newItem1.Click += new System.EventHandler(this.newItem_Click);
                    toolStripBListDropDownButton.DropDownItems.Insert(0, newItem1);

                    toolStripFListDropDownButton.DropDownItems.RemoveAt(0);
                }

                // Remove the actual Forward Item
                toolStripFListDropDownButton.DropDownItems.RemoveAt(0);
            }

            // Runs before loading because it depends only on the two lists, not on the page.
            EnableBackForwardButtons();

            // addToHistory is false so DocumentCompleted does not push again. The holder in
            // webBrowser1.Tag therefore still describes the page just left, and NavigateTo repairs
            // it.
            SwitchTo(menuItem.Tag.ToString(),false);
        }

        /// <summary>
        /// Sets both buttons purely from the two lists, so it is safe to call after any change to
        /// them. The tooltip names the index-0 entry, the one a plain Back or Forward click opens.
        /// </summary>
        private void EnableBackForwardButtons()
        {
            if (toolStripBListDropDownButton.DropDownItems.Count == 0)
            {
                backToolStripMenuItem.Enabled = false;
                toolStripBackButton.Enabled = false;
                toolStripBackButton.ToolTipText = "Go Back";
            }
            else
            {
                backToolStripMenuItem.Enabled = true;
                toolStripBackButton.Enabled = true;
                toolStripBackButton.ToolTipText = "Go to " + toolStripBListDropDownButton.DropDownItems[0].Text;
            }

            if (toolStripFListDropDownButton.DropDownItems.Count == 0)
            {
                forwardToolStripMenuItem.Enabled = false;
                toolStripForwardButton.Enabled = false;
                toolStripForwardButton.ToolTipText = "Go Forward";
            }
            else
            {
                forwardToolStripMenuItem.Enabled = true;
                toolStripForwardButton.Enabled = true;
                toolStripForwardButton.ToolTipText = "Go to " + toolStripFListDropDownButton.DropDownItems[0].Text;
            }
        }

        private void backToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Index 0 is the nearest back entry. This command is enabled only while the list is
            // non-empty, which keeps the index valid.
            newItem_Click(toolStripBListDropDownButton.DropDownItems[0], null);
        }

        private void toolStripBackButton_Click(object sender, System.EventArgs e)
        {
            backToolStripMenuItem_Click(sender, e);
        }

        private void forwardToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Index 0 is the nearest forward entry. The same enable rule keeps this index valid.
            newItem_Click(toolStripFListDropDownButton.DropDownItems[0], null);
        }

        private void toolStripForwardButton_Click(object sender, System.EventArgs e)
        {
            forwardToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Reloads by navigating to the current URL again with addToHistory false, so history is
        /// untouched. A page must already have loaded, since Url is read unchecked.
        /// </summary>
        private void refreshToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Flag that the log has been refreshed, so that it can be scrolled to the bottom.
            if (webBrowser1.Url.ToString().Contains("log.htm"))
            {
                m_refreshedLog = true;
            }

            SwitchTo(webBrowser1.Url.ToString(), false);

            this.Refresh();
        }

        private void reloadToolStripButton_Click(object sender, System.EventArgs e)
        {
            refreshToolStripMenuItem_Click(sender, e);
        }

        private void homeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (m_homePage.Contains("//")) // An external page.
            {
                NavigateTo(m_homePage, true);
            }
            else
            {
                NavigateTo("file://" + m_systemPath + m_homePage, true);
            }

            statusInfo.Text = "";
        }

        private void homeToolStripButton_Click(object sender, System.EventArgs e)
        {
            homeToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Handles every user-started navigation. It checks that a local target file exists, clears
        /// the forward history, locks the UI and starts loading, and DocumentCompleted finishes the
        /// work.
        /// </summary>
        private void NavigateTo(string url,bool addToHistory)
        {
            UriBuilder uriBuilder = new UriBuilder(url);

            // For an address on this machine, the file at LocalPath must exist. Otherwise a
            // message is shown and the method returns before any history, flag or menu changes.
            if (uriBuilder.Uri.IsLoopback)
            {
                if (!File.Exists(uriBuilder.Uri.LocalPath))
                {
                    MessageBox.Show("Cannot load URL: " + url, "Kestrel Risk Model");

                    return;
                }
            }

            // Set before loading begins and read in DocumentCompleted once the page arrives.
            m_addToHistory = addToHistory;

            // Opening a new page discards forward history, as a browser does. After a back or
            // forward jump the holder still describes an older page (SwitchTo passes false), so it
            // is rewritten from the browser before the new page pushes it onto the back list.
            if (toolStripFListDropDownButton.DropDownItems.Count > 0)
            {
                toolStripFListDropDownButton.DropDownItems.Clear();

                forwardToolStripMenuItem.Enabled = false;
                toolStripForwardButton.Enabled = false;
                toolStripForwardButton.ToolTipText = "Go Forward";

                ToolStripMenuItem last = (ToolStripMenuItem)webBrowser1.Tag;
                last.Text = webBrowser1.DocumentTitle;
                last.Tag = webBrowser1.Url.ToString();
            }

            lockDown();  // Stop the user from doing other things while transversing to a new page

            // While this flag is set, Stop cancels the browser rather than signalling the engine.
            m_navigating = true;

            statusInfo.Text = "Loading " + url;

            webBrowser1.Navigate(url);
        }

        /// <summary>
        /// Like NavigateTo, but without the file check and without touching the forward list.
        /// Refresh and history jumps use it because they manage the lists themselves.
        /// </summary>
        private void SwitchTo(string url, bool addToHistory)
        {
            m_addToHistory = addToHistory;

            lockDown();  // Stop the user from doing other things while transversing to a new page

            m_navigating = true;

            statusInfo.Text = "Loading " + url;
            webBrowser1.Navigate(url);
        }

        private void toolStripUrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return navigates, and the text is used as typed.
            if (e.KeyData == Keys.Return)
            {
                NavigateTo(toolStripUrl.Text,true);
            }
        }

        private void mainForm_Resize(Object sender, EventArgs e)
        {
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            // Runs after the constructor's first navigation has locked the menus, so the menus are
            // usable before that page finishes loading.
            updateMenu();            
        }

        /// <summary>
        /// Loads each chosen file into the engine in turn, each after a header check and within its
        /// own log session. Any load clears m_marginsCalculated. The flag set by the last engine
        /// call wins: if the first of two files succeeds and the second returns 5,
        /// m_parametersLoaded ends false.
        /// </summary>
        private void loadRiskParametersToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            openFileDialog1.InitialDirectory = m_dataPath;
            openFileDialog1.Multiselect = true;
            openFileDialog1.Title = "Load Risk Parameter Files(s)";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Risk Parameter Files (*.dat;*.sp*;*.csv)|*.dat;*.sp*;*.csv|All Files (*.*)|*.*";
            // Cancelling the dialog changes nothing, and the menus stay as they were.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (String fileToOpen in openFileDialog1.FileNames)
                {
                    if (ValidateRiskParameterFile(fileToOpen))
                    {
                        statusInfo.Text = "Loading " + fileToOpen;
                        lockDown();
                        // Repaints the status text and the locked menus before the blocking engine
                        // call.
                        this.Refresh();

                        // Resetting the count means warnings from earlier work do not count toward
                        // the threshold for this file.
                        ICE_ResetWarningCount();
                        ICE_OpenLogFile(m_logFile);
                        long returnCode = ICE_LoadParameters(fileToOpen, true);
                        ICE_CloseLogFile();

                        // 0 is success. ICE_WRN_SuccessWithWarnings (1) counts as loaded but still
                        // shows the message. Any other code marks parameters as not loaded.
                        if (returnCode != 0)
                        {
                            if (returnCode == ICE_WRN_SuccessWithWarnings)
                            {
                                m_parametersLoaded = true;
                                m_marginsCalculated = false;
                            }
                            else
                            {
                                m_parametersLoaded = false;
                                m_marginsCalculated = false;
                            }

                            ProcessError(returnCode);
                        }
                        else
                        {
                            statusInfo.Text = "";
                            m_parametersLoaded = true;
                            m_marginsCalculated = false;
                        }
                    }
                }

                // Done once after all files. updateMenu also ends the lockDown that each file
                // began.
                progressBar1.Value = 0;

                updateMenu();
            }
        }

        private void loadRiskParametersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            loadRiskParametersToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Follows the same flow as the parameter load. The delta split option is passed, while
        /// ignoreMissingStrikes and resultsByPositionFile are always false. A failing code other
        /// than the warnings code leaves both flags as they were, so positions loaded earlier still
        /// count as loaded.
        /// </summary>
        private void loadPositionsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            openFileDialog1.InitialDirectory = m_dataPath;
            openFileDialog1.Multiselect = true;
            openFileDialog1.Title = "Load Position Files(s)";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Position Files (*.csv)|*.csv|All Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (String fileToOpen in openFileDialog1.FileNames)
                {
                    if (ValidatePositionFile(fileToOpen))
                    {
                        statusInfo.Text = "Loading " + fileToOpen;
                        lockDown();
                        this.Refresh();

                        ICE_ResetWarningCount();
                        ICE_OpenLogFile(m_logFile);
                        // The delta split choice is read here, so changing it affects only
                        // positions loaded afterwards.
                        long returnCode = ICE_LoadPositions(fileToOpen, false, deltaSplitAllocationToolStripMenuItem.Checked, false);
                        ICE_CloseLogFile();

                        if (returnCode != 0)
                        {
                            if (returnCode == ICE_WRN_SuccessWithWarnings)
                            {
                                m_positionsLoaded = true;
                                m_marginsCalculated = false;
                            }

                            ProcessError(returnCode);
                        }
                        else
                        {
                            statusInfo.Text = "";
                            m_positionsLoaded = true;
                            m_marginsCalculated = false;
                        }
                    }
                }

                progressBar1.Value = 0;

                updateMenu();
            }
        }

        private void loadPositionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            loadPositionsToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Clears both flags, and disables the report views so reports tied to the unloaded
        /// positions are not opened from the menus. The report files stay on disk.
        /// </summary>
        private void removePositionsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            ICE_ResetWarningCount();
            ICE_UnloadPositions();

            m_positionsLoaded = false;
            m_marginsCalculated = false;            
            
            DisableReportViews();

            updateMenu();
        }

        /// <summary>
        /// Positions are unloaded before parameters, and all three flags end false.
        /// </summary>
        private void removePositionsAndParametersToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            ICE_ResetWarningCount();
            ICE_UnloadPositions();
            m_positionsLoaded = false;

            ICE_UnloadParameters();
            m_parametersLoaded = false;

            m_marginsCalculated = false;

            DisableReportViews();

            updateMenu();
        }

        /// <summary>
        /// Runs the engine over the loaded positions, writing results to m_resultsFile with detail
        /// output on and one thread. A Stop click during the run reaches the engine through the
        /// progress callback.
        /// </summary>
        private void calculateToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            statusInfo.Text = "Calculating margins ...";
            lockDown();
            this.Refresh();

            ICE_ResetWarningCount();
            ICE_OpenLogFile(m_logFile);

            // An empty string asks for no preprocessed positions file. The ppf path is passed only
            // when its option is checked.
            string ppfFile = "";
            if (outputPreprocessedPositionsToolStripMenuItem.Checked)
            {
                ppfFile = m_ppfFile;
            }

            // For example, a results box of "results" passes the data folder's "results" here.
            // GenerateReports later reads results.xml from the same folder.
            long returnCode = ICE_CalculateMargins(m_resultsFile, true, nearestStriketoolStripMenuItem.Checked, ppfFile, applyWFPRCapToolStripMenuItem.Checked, 1);
            ICE_CloseLogFile();

            // A run that wrote new results, with or without warnings, disables the report views,
            // so no report of an earlier calculation stays viewable.
            if (returnCode != 0)
            {
                if (returnCode == ICE_WRN_SuccessWithWarnings)
                {
                    m_marginsCalculated = true;
                    DisableReportViews();
                }

                // A failing code other than the warnings code leaves m_marginsCalculated and the
                // report views as they were.
                ProcessError(returnCode);
            }
            else
            {
                statusInfo.Text = "";
                m_marginsCalculated = true;
                DisableReportViews();
            }

            progressBar1.Value = 0;

            updateMenu();
        }

        private void toolStripCalculateButton_Click(object sender, System.EventArgs e)
        {
            calculateToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// One command for two jobs. During a page load it stops the browser and unlocks the menus
        /// at once. Otherwise it sets m_stop, which the progress callback passes to the engine or
        /// GenerateReports checks between reports.
        /// </summary>
        private void stopToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (m_navigating)
            {
                webBrowser1.Stop();

                m_navigating = false;

                statusInfo.Text = "Stopped";

                updateMenu();

                this.Refresh();
            }
            else
            {
                m_stop = 1;
            }
        }

        private void stopProcessingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stopToolStripMenuItem_Click(sender, e);
        }

        private void toolStripStopButton_Click(object sender, System.EventArgs e)
        {
            stopToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Disables everything that could start another load, calculation, report run or
        /// navigation, and enables only the three stop controls. Each caller later calls
        /// updateMenu, or for navigation relies on DocumentCompleted or Stop to do so.
        /// </summary>
        void lockDown()
        {
            loadToolStripDropDownButton.Enabled = false;
            loadRiskParametersToolStripMenuItem.Enabled = false;
            loadPositionsToolStripMenuItem.Enabled = false;
            removeToolStripMenuItem.Enabled = false;
            editToolStripMenuItem.Enabled = false;
            viewToolStripMenuItem.Enabled = false;
            toolStripBackButton.Enabled = false;
            toolStripForwardButton.Enabled = false;
            reloadToolStripButton.Enabled = false;
            homeToolStripButton.Enabled = false;
            toolStripUrl.Enabled = false;
            toolStripReportButton.Enabled = false;
            marginToolStripMenuItem.Enabled = false;
            favouritesToolStripMenuItem.Enabled = false; 
            helpToolStripMenuItem.Enabled = false;
            toolStripCalculateButton.Enabled = false;
            reportsViewToolStripDropDownButton.Enabled = false;

            stopToolStripMenuItem.Enabled = true;
            toolStripStopButton.Enabled = true;
            stopProcessingToolStripMenuItem.Enabled = true;

            resultsFileToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Recomputes enabled states from the flags. Loading positions needs parameters,
        /// calculating needs both, Generate All needs calculated margins, and Generate Selected
        /// also needs a ticked report. The remove item's caption names what it will unload; with
        /// nothing loaded, it keeps its old caption and is disabled anyway.
        /// </summary>
        void updateMenu()
        {
            // Make toolbuttons available
            loadToolStripDropDownButton.Enabled = true;
            loadRiskParametersToolStripMenuItem.Enabled = true;
            loadRiskParametersToolStripMenuItem1.Enabled = true;
            loadPositionsToolStripMenuItem.Enabled = m_parametersLoaded;
            loadPositionsToolStripMenuItem1.Enabled = m_parametersLoaded;

            if (m_parametersLoaded && m_positionsLoaded)
            {
                removePositionsAndParametersToolStripMenuItem.Text = "&Risk Parameters and Positions";
            }
            else if (m_parametersLoaded && !m_positionsLoaded)
            {
                removePositionsAndParametersToolStripMenuItem.Text = "&Risk Parameters";
            }

            removeToolStripMenuItem.Enabled = (m_parametersLoaded || m_positionsLoaded);
            removePositionsAndParametersToolStripMenuItem.Enabled = m_parametersLoaded;
            removePositionsToolStripMenuItem.Enabled = m_positionsLoaded;
            editToolStripMenuItem.Enabled = true;
            viewToolStripMenuItem.Enabled = true;

            EnableBackForwardButtons();
            reloadToolStripButton.Enabled = true;
            homeToolStripButton.Enabled = true;
            toolStripUrl.Enabled = true;
            marginToolStripMenuItem.Enabled = true;
            favouritesToolStripMenuItem.Enabled = true;
            helpToolStripMenuItem.Enabled = true;
            calculateToolStripMenuItem.Enabled = (m_parametersLoaded && m_positionsLoaded);
            toolStripCalculateButton.Enabled = calculateToolStripMenuItem.Enabled;

            generateSelectedReportsToolStripMenuItem.Enabled = m_reportsSelected && m_marginsCalculated;
            generateAllToolStripMenuItem.Enabled = m_marginsCalculated;
            toolStripReportButton.Enabled = generateSelectedReportsToolStripMenuItem.Enabled;
            reportsViewToolStripDropDownButton.Enabled = true;

            stopToolStripMenuItem.Enabled = false;
            toolStripStopButton.Enabled = false;
            stopProcessingToolStripMenuItem.Enabled = false;

            resultsFileToolStripMenuItem.Enabled = true;
        }

        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Runs after a report item's check flips (CheckOnClick). It reopens the Margin and Report
        /// Generation menus so several reports can be ticked in one visit, then rebuilds
        /// m_reportsSelected and the saved list from every check.
        /// </summary>
        private void reportSelected()
        {
            marginToolStripMenuItem.ShowDropDown();
            reportGenerationToolStripMenuItem.ShowDropDown();
            m_reportsSelected = false;
            string reportList = "";

            for (int i = 0; i < reportGenerationToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (reportGenerationToolStripMenuItem.DropDownItems[i].Tag != null)
                {
                    if (((ToolStripMenuItem)reportGenerationToolStripMenuItem.DropDownItems[i]).Checked)
                    {
                        m_reportsSelected = true;
                        // Each tag is followed by a space, for example "smg ovl ". RestoreSettings
                        // matches whole tags in this string.
                        reportList += reportGenerationToolStripMenuItem.DropDownItems[i].Tag.ToString() + " ";
                    }
                }
            }

            margui.Properties.Settings.Default.ReportsSetting = reportList;

            updateMenu();
        }

        private void summaryByMargToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void summaryByCombinedContractToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void summaryScanningRiskToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void summaryValueLossesToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void optionValueLossesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reportSelected();
        }

        private void combinedContractTierDetailsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void strategySpreadChargeDetailsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void intermonthSpreadChargeDetailsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void promptDateChargeDetailsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void intercontractSpreadCreditDetailsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void expiryGroupDeltaDetailsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void valueLossesCSVToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            reportSelected();
        }

        private void generateAllToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            GenerateReports(true);
        }

        private void generateSelectedReportsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            GenerateReports(false);
        }

        private void toolStripReportButton_Click(object sender, System.EventArgs e)
        {
            generateSelectedReportsToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Report pages are opened by plain path. NavigateTo refuses any file that has not been
        /// generated yet.
        /// </summary>
        private void viewSmgReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "smg.htm", true);
        }

        private void viewSmgReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewSmgReportMenuItem_Click(sender, e);
        }

        private void viewSccReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "scc.htm", true);
        }

        private void viewSccReportToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            viewSccReportMenuItem_Click(sender, e);
        }

        private void viewSsrReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "ssr.htm", true);
        }

        private void viewSsrReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewSsrReportMenuItem_Click(sender, e);
        }

        private void viewSscReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "ssc.htm", true);
        }

        private void viewSscReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewSscReportMenuItem_Click(sender, e);
        }

        private void viewSvlReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "svl.htm", true);
        }

        private void viewSvlReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewSvlReportMenuItem_Click(sender, e);
        }

        private void viewOvlReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "ovl.htm", true);
        }

        private void viewOvlReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewOvlReportMenuItem_Click(sender, e);
        }

        private void viewCctReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "cct.htm", true);
        }

        private void viewCctReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewCctReportMenuItem_Click(sender, e);
        }

        private void viewIscReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "isc.htm", true);
        }

        private void viewIscReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewIscReportMenuItem_Click(sender, e);
        }

        private void viewPdcReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "pdc.htm", true);
        }

        private void viewPdcReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewPdcReportMenuItem_Click(sender, e);
        }

        private void viewIcsReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "ics.htm", true);
        }

        private void viewIcsReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewIcsReportMenuItem_Click(sender, e);
        }

        private void viewEgdReportMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo(m_reportsPath + "egd.htm", true);
        }

        private void viewEgdReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            viewEgdReportMenuItem_Click(sender, e);
        }

        private void iCEClearEuropeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // External pages open inside the embedded browser and join the history like any other
            // page.
            NavigateTo("https://www.riskportal.example/clearing_eu.jhtml", true);
        }

        private void downloadEuropeRiskParametersToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-eu/risk-management#energy-risk-model-files", true);
        }

        private void downloadEuropeLiffeRiskParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-eu/risk-management#liffe-risk-model-files", true);
        }

        private void iCEClearUSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-us", true);
        }

        private void downloadUSRiskParametersToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            NavigateTo(" https://www.riskportal.example/clearing-us/risk-management#risk-model-files", true);
        }

        private void iCEClearSingaporeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-sg", true);
        }

        private void downloadSingaporeRiskParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-sg/risk-management#risk-model-files", true);
        }

        private void iCEClearNetherlandsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-nl", true);
        }

        private void downloadNetherlandsRiskParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://www.riskportal.example/clearing-nl/risk-management#risk-model-files-nl", true);
        }

        private void SPANArrayFormatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("https://community.riskportal.example/docs/DOC-1100", true);
        }

        /// <summary>
        /// Disables every tagged entry in both report lists, menu and toolbar. GenerateReports
        /// re-enables entries as their reports are written.
        /// </summary>
        private void DisableReportViews()
        {
            for (int i = 0; i < reportsToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (reportsToolStripMenuItem.DropDownItems[i].Tag != null)
                {
                    reportsToolStripMenuItem.DropDownItems[i].Enabled = false;
                }
            }

            for (int i = 0; i < reportsViewToolStripDropDownButton.DropDownItems.Count; i++)
            {
                if (reportsViewToolStripDropDownButton.DropDownItems[i].Tag != null)
                {
                    reportsViewToolStripDropDownButton.DropDownItems[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Transforms the results XML into each ticked report, or every tagged report, re-enabling
        /// view entries as it goes. m_stop is cleared first so an old request does not cancel this
        /// run.
        /// </summary>
        private void GenerateReports(bool allReports)
        {
            DisableReportViews();

            lockDown();

            m_stop = 0;

            // Cycle through the report menu items.
            for (int i = 0; i < reportGenerationToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (reportGenerationToolStripMenuItem.DropDownItems[i].Tag != null)
                {
                    string reportName = reportGenerationToolStripMenuItem.DropDownItems[i].Tag.ToString();

                    // The single | is a non-short-circuit OR on bools, which gives the same result
                    // as || here.
                    if (((ToolStripMenuItem)reportGenerationToolStripMenuItem.DropDownItems[i]).Checked | allReports)
                    {
                        // Messages are pumped and m_stop checked before each report, so Stop ends
                        // the run between reports, never during one.
                        Application.DoEvents();

                        if (m_stop == 1)
                        {
                            break;
                        }

                        statusInfo.Text = "Generating report: " + reportName;
                        this.Refresh();

                        string extension = ".htm";

                        // vl is the only report written as CSV. It has no view entry, so the loops
                        // below find no entry by its name.
                        if (reportName == "vl")
                        {
                            extension = ".csv";
                        }

                        string reportFilename = reportName + extension;

                        // Reports read the results file that the results-file box names. Each tag
                        // needs a stylesheet named <tag>.xslt in the system folder. The return
                        // value is not checked, so the view entry is enabled even when the
                        // transform failed.
                        Transform(m_resultsFile + ".xml", m_systemPath + reportName + ".xslt", m_reportsPath + reportFilename);

                        // Each pass enables exactly one entry: the first whose tag matches or, in
                        // generate-all mode, the first still disabled. Both lists follow the
                        // generation order, so in generate-all mode the views fill in from the
                        // top.
                        for (int j = 0; j < reportsToolStripMenuItem.DropDownItems.Count; j++)
                        {

                            if (reportsToolStripMenuItem.DropDownItems[j].Tag != null)
                            {
                                if (reportsToolStripMenuItem.DropDownItems[j].Tag.ToString() == reportName ||
                                    (allReports && !reportsToolStripMenuItem.DropDownItems[j].Enabled))
                                {
                                    reportsToolStripMenuItem.DropDownItems[j].Enabled = true;
                                    break;
                                }
                            }
                        }

                        for (int j = 0; j < reportsViewToolStripDropDownButton.DropDownItems.Count; j++)
                        {

                            if (reportsViewToolStripDropDownButton.DropDownItems[j].Tag != null)
                            {
                                if (reportsViewToolStripDropDownButton.DropDownItems[j].Tag.ToString() == reportName ||
                                    (allReports && !reportsViewToolStripDropDownButton.DropDownItems[j].Enabled))
                                {
                                    reportsViewToolStripDropDownButton.DropDownItems[j].Enabled = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            updateMenu();

            // The stop flag is cleared once it has been reported, so it does not stop the next
            // engine call.
            if (m_stop == 1)
            {
                statusInfo.Text = "Report Generation interrupted by user";

                // Cleared once reported, so the next engine call is not stopped by it.
                m_stop = 0;
            }
            else
            {
                statusInfo.Text = "";
            }
        }

        /// <summary>
        /// Adds the current URL and rewrites the saved list. Adding the same URL twice gives two
        /// entries with the same name.
        /// </summary>
        private void addFavouriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddFavourite(webBrowser1.Url.ToString());

            RegenerateFavSettings();
        }

        /// <summary>
        /// Each favourite becomes two items with the URL as name, text and tag: one under
        /// Favourites to open it, one under Remove Favourite to delete it. RegenerateFavSettings
        /// reads only the remove list, so the two lists must stay in step.
        /// </summary>
        private void AddFavourite(string url)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = url;
            item.Text = url;
            item.Tag = url;
            item.Click += new System.EventHandler(this.favourite_Click);

            favouritesToolStripMenuItem.DropDownItems.Add(item);

            ToolStripMenuItem item1 = new ToolStripMenuItem();
            item1.Name = url;
            item1.Text = url;
            item1.Tag = url;
            item1.Click += new System.EventHandler(this.removeFavourite_Click);

            removeFavouriteToolStripMenuItem.DropDownItems.Add(item1);
        }

        /// <summary>
        /// Both lists are searched by name, and RemoveByKey takes the first item in each whose name
        /// is this URL.
        /// </summary>
        void removeFavourite_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            favouritesToolStripMenuItem.DropDownItems.RemoveByKey(menuItem.Name);
            removeFavouriteToolStripMenuItem.DropDownItems.RemoveByKey(menuItem.Name);

            RegenerateFavSettings();
        }

        /// <summary>
        /// Joins the remove-list texts with semicolons. For example, favourites a and b are saved
        /// as "a;b", which RestoreSettings splits apart again.
        /// </summary>
        private void RegenerateFavSettings()
        {
            string favString = "";
            margui.Properties.Settings.Default.FavouritesSetting = "";

            for (int i = 0; i < removeFavouriteToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (i > 0)
                {
                    favString += ";";
                }

                favString += removeFavouriteToolStripMenuItem.DropDownItems[i].Text;
            }

            margui.Properties.Settings.Default.FavouritesSetting = favString;
        }

        private void favourite_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            NavigateTo(menuItem.Tag.ToString(), true);
        }

        /// <summary>
        /// Opens the chosen XML in the browser, using the plain file path as the address.
        /// </summary>
        private void viewResultsFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = m_dataPath;
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "View Results File";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Result Files (*.xml)|*.xml|All Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                NavigateTo(openFileDialog1.FileName, true);
            }
        }

        /// <summary>
        /// Acts on the control with keyboard focus. The URL, results and warnings boxes host a
        /// TextBox, so a focused box resolves to a TextBoxBase. A null result means no managed
        /// control has focus, and nothing happens.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TextBoxBase txtControl=(TextBoxBase)GetControlWithFocus();

            if (txtControl != null)
            {
                txtControl.Cut();
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TextBoxBase txtControl = (TextBoxBase)GetControlWithFocus();

            if (txtControl != null)
            {
                txtControl.Copy();
            }
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TextBoxBase txtControl = (TextBoxBase)GetControlWithFocus();

            if (txtControl != null)
            {
                txtControl.Paste();
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TextBoxBase txtControl = (TextBoxBase)GetControlWithFocus();

            if (txtControl != null)
            {
                txtControl.SelectAll();
            }
        }

        //This method uses the GetFocus API to obtain the handle (hWnd)
        //of the control with focus.  If there is a control with focus,
        //FromHandle is called to get its .NET control reference.
        Control GetControlWithFocus()
        {
            // FromHandle returns null for a handle that belongs to no .NET control.
            Control c = null;
            //Get the handle (hWnd) to the control with the focus
            IntPtr hWnd=GetFocus();
            if (hWnd != IntPtr.Zero)
            {
                //Get the .NET control from the handle
                c = Control.FromHandle(hWnd);
            }
            return c;
        }

        private void aboutToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The engine's version text is read as ANSI and shown in a box that does not block the
            // main window.
            AboutBox1 ab = new AboutBox1(Marshal.PtrToStringAnsi(ICE_GetVersionString()));
            ab.Show();
        }

        private void contentsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            NavigateTo("file://" + m_systemPath + m_helpPage, true);
        }

        /// <summary>
        /// The first time, the log page and its stylesheet are copied from the system folder into
        /// the reports folder, next to the engine log, and the copy is opened. Files already there
        /// are kept, so later edits to the system versions are not picked up.
        /// </summary>
        private void logFileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!File.Exists(m_reportsPath + "log.htm"))
            {
                File.Copy(m_systemPath + "log.htm", m_reportsPath + "log.htm");
            }

            if (!File.Exists(m_reportsPath + "log.xslt"))
            {
                File.Copy(m_systemPath + "log.xslt", m_reportsPath + "log.xslt");
            }

            NavigateTo("file://" + m_reportsPath + "log.htm", true);
        }

        /// <summary>
        /// Opens the online guide through the shell's default handler, not the embedded browser. If
        /// that throws, the address is shown so it can be opened by hand.
        /// </summary>
        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.riskportal.example/publicdocs/clearing_eu/risk_model_tool_user_guide.pdf");
            }
            catch (Exception)
            {
                MessageBox.Show("There has been an error attempting to display the user guide.\r\r" +
                    "https://www.riskportal.example/publicdocs/clearing_eu/risk_model_tool_user_guide.pdf", "Kestrel Risk Model");
            }
        }

        /// <summary>
        /// Applies any chosen stylesheet to the current results XML and writes the output to the
        /// reports folder under the stylesheet's name. For example, mine.xsl gives mine.htm, which
        /// is opened only if Transform succeeds.
        /// </summary>
        private void generateCustomReportToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            openFileDialog1.InitialDirectory = m_dataPath;
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Select Custom Report XSL";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "XSL Files (*.xsl)|*.xsl|All Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileName = Path.GetFileNameWithoutExtension(openFileDialog1.FileName);

                if(Transform(m_resultsFile + ".xml", openFileDialog1.FileName, m_reportsPath + fileName + ".htm"))
                {
                    NavigateTo(m_reportsPath + fileName + ".htm", true);
                }
            }
        }

        /// <summary>
        /// Flipped by hand because CheckOnClick is off for this item. The state is stored in
        /// settings and read at the next calculation.
        /// </summary>
        private void nearestStriketoolStripMenuItem_Click(object sender, EventArgs e)
        {
            nearestStriketoolStripMenuItem.Checked = !(nearestStriketoolStripMenuItem.Checked);

            margui.Properties.Settings.Default.UseNearestStrikeSetting = nearestStriketoolStripMenuItem.Checked;
        }

        /// <summary>
        /// The state is stored in settings and read at the next position load, not at calculation.
        /// </summary>
        private void deltaSplitAllocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deltaSplitAllocationToolStripMenuItem.Checked = !(deltaSplitAllocationToolStripMenuItem.Checked);

            margui.Properties.Settings.Default.DeltaSplitAllocationSetting = deltaSplitAllocationToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Read at the next calculation to decide whether the ppf path is passed.
        /// </summary>
        private void outputPreprocessedPositionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            outputPreprocessedPositionsToolStripMenuItem.Checked = !(outputPreprocessedPositionsToolStripMenuItem.Checked);

            margui.Properties.Settings.Default.OutputAllocPositionsSetting = outputPreprocessedPositionsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Read at the next calculation and passed to the engine as applyWFPRCap.
        /// </summary>
        private void applyWFPRCapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            applyWFPRCapToolStripMenuItem.Checked = !(applyWFPRCapToolStripMenuItem.Checked);

            margui.Properties.Settings.Default.ApplyWFPRCapSetting = applyWFPRCapToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadRiskParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePositionsAndParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportGenerationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateSelectedReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.summaryByMargToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryByCombinedContractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryScanningRiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryValueLossesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seriesValueLossesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.combinedContractTierDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.strategySpreadChargeDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intermonthSpreadChargeDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.promptDateChargeDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intercontractSpreadCreditDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expiryGroupDeltaDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.valueLossesCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.generateCustomReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSmgReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSccReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSsrReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSvlReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewOvlReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCctReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSscReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewIscReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewPdcReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewIcsReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewEgdReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.favouritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFavouriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFavouriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setToCurrentPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.iCEClearEuropeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadEuropeRiskParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadEuropeLiffeRiskParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadUSRiskParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadSingaporeRiskParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadNetherlandsRiskParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SPANArrayFormatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopProcessingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.resultsFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewResultsFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.resultsFileTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.warningsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.warningsTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.nearestStriketoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deltaSplitAllocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputPreprocessedPositionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyWFPRCapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usingIceSpanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.loadToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.loadRiskParametersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPositionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCalculateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripStopButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripReportButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.reportsViewToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.viewSmgReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSccReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSsrReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSvlReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewOvlReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCctReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSscReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewIscReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewPdcReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewIcsReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewEgdReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBackButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripBListDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripForwardButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripFListDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.reloadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.homeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripUrl = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.iCEClearUSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iCEClearSingaporeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iCEClearNetherlandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.marginToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.favouritesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(892, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadRiskParametersToolStripMenuItem,
            this.loadPositionsToolStripMenuItem,
            this.toolStripSeparator1,
            this.removeToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // loadRiskParametersToolStripMenuItem
            // 
            this.loadRiskParametersToolStripMenuItem.Name = "loadRiskParametersToolStripMenuItem";
            this.loadRiskParametersToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.loadRiskParametersToolStripMenuItem.Text = "Load &Risk Parameters";
            this.loadRiskParametersToolStripMenuItem.Click += new System.EventHandler(this.loadRiskParametersToolStripMenuItem_Click);
            // 
            // loadPositionsToolStripMenuItem
            // 
            this.loadPositionsToolStripMenuItem.Name = "loadPositionsToolStripMenuItem";
            this.loadPositionsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.loadPositionsToolStripMenuItem.Text = "Load &Positions";
            this.loadPositionsToolStripMenuItem.Click += new System.EventHandler(this.loadPositionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removePositionsAndParametersToolStripMenuItem,
            this.removePositionsToolStripMenuItem});
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.removeToolStripMenuItem.Text = "R&emove";
            // 
            // removePositionsAndParametersToolStripMenuItem
            // 
            this.removePositionsAndParametersToolStripMenuItem.Name = "removePositionsAndParametersToolStripMenuItem";
            this.removePositionsAndParametersToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.removePositionsAndParametersToolStripMenuItem.Text = "Positions and Parameters";
            this.removePositionsAndParametersToolStripMenuItem.Click += new System.EventHandler(this.removePositionsAndParametersToolStripMenuItem_Click);
            // 
            // removePositionsToolStripMenuItem
            // 
            this.removePositionsToolStripMenuItem.Name = "removePositionsToolStripMenuItem";
            this.removePositionsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.removePositionsToolStripMenuItem.Text = "&Positions";
            this.removePositionsToolStripMenuItem.Click += new System.EventHandler(this.removePositionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(183, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator5,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripMenuItem.Image")));
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.Image")));
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(161, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // marginToolStripMenuItem
            // 
            this.marginToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calculateToolStripMenuItem,
            this.reportGenerationToolStripMenuItem});
            this.marginToolStripMenuItem.Name = "marginToolStripMenuItem";
            this.marginToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.marginToolStripMenuItem.Text = "&Margin";
            // 
            // calculateToolStripMenuItem
            // 
            this.calculateToolStripMenuItem.Name = "calculateToolStripMenuItem";
            this.calculateToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.calculateToolStripMenuItem.Text = "&Calculate";
            this.calculateToolStripMenuItem.Click += new System.EventHandler(this.calculateToolStripMenuItem_Click);
            // 
            // reportGenerationToolStripMenuItem
            // 
            this.reportGenerationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateAllToolStripMenuItem,
            this.generateSelectedReportsToolStripMenuItem,
            this.toolStripSeparator7,
            this.summaryByMargToolStripMenuItem,
            this.summaryByCombinedContractToolStripMenuItem,
            this.summaryScanningRiskToolStripMenuItem,
            this.summaryValueLossesToolStripMenuItem,
            this.seriesValueLossesToolStripMenuItem,
            this.combinedContractTierDetailsToolStripMenuItem,
            this.strategySpreadChargeDetailsToolStripMenuItem,
            this.intermonthSpreadChargeDetailsToolStripMenuItem,
            this.promptDateChargeDetailsToolStripMenuItem,
            this.intercontractSpreadCreditDetailsToolStripMenuItem,
            this.expiryGroupDeltaDetailsToolStripMenuItem,
            this.toolStripSeparator14,
            this.valueLossesCSVToolStripMenuItem,
            this.toolStripSeparator8,
            this.generateCustomReportToolStripMenuItem});
            this.reportGenerationToolStripMenuItem.Name = "reportGenerationToolStripMenuItem";
            this.reportGenerationToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.reportGenerationToolStripMenuItem.Text = "&Report Generation";
            // 
            // generateAllToolStripMenuItem
            // 
            this.generateAllToolStripMenuItem.Name = "generateAllToolStripMenuItem";
            this.generateAllToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.generateAllToolStripMenuItem.Text = "Generate &All";
            this.generateAllToolStripMenuItem.Click += new System.EventHandler(this.generateAllToolStripMenuItem_Click);
            // 
            // generateSelectedReportsToolStripMenuItem
            // 
            this.generateSelectedReportsToolStripMenuItem.Name = "generateSelectedReportsToolStripMenuItem";
            this.generateSelectedReportsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.generateSelectedReportsToolStripMenuItem.Text = "Generate &Selected Reports";
            this.generateSelectedReportsToolStripMenuItem.Click += new System.EventHandler(this.generateSelectedReportsToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(251, 6);
            // 
            // summaryByMargToolStripMenuItem
            // 
            this.summaryByMargToolStripMenuItem.CheckOnClick = true;
            this.summaryByMargToolStripMenuItem.DoubleClickEnabled = true;
            this.summaryByMargToolStripMenuItem.Name = "summaryByMargToolStripMenuItem";
            this.summaryByMargToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.summaryByMargToolStripMenuItem.Tag = "smg";
            this.summaryByMargToolStripMenuItem.Text = "Summary By Margin Group";
            this.summaryByMargToolStripMenuItem.Click += new System.EventHandler(this.summaryByMargToolStripMenuItem_Click);
            // 
            // summaryByCombinedContractToolStripMenuItem
            // 
            this.summaryByCombinedContractToolStripMenuItem.CheckOnClick = true;
            this.summaryByCombinedContractToolStripMenuItem.Name = "summaryByCombinedContractToolStripMenuItem";
            this.summaryByCombinedContractToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.summaryByCombinedContractToolStripMenuItem.Tag = "scc";
            this.summaryByCombinedContractToolStripMenuItem.Text = "Summary By Combined Contract";
            this.summaryByCombinedContractToolStripMenuItem.Click += new System.EventHandler(this.summaryByCombinedContractToolStripMenuItem_Click);
            // 
            // summaryScanningRiskToolStripMenuItem
            // 
            this.summaryScanningRiskToolStripMenuItem.CheckOnClick = true;
            this.summaryScanningRiskToolStripMenuItem.Name = "summaryScanningRiskToolStripMenuItem";
            this.summaryScanningRiskToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.summaryScanningRiskToolStripMenuItem.Tag = "ssr";
            this.summaryScanningRiskToolStripMenuItem.Text = "Summary Scanning Risk";
            this.summaryScanningRiskToolStripMenuItem.Click += new System.EventHandler(this.summaryScanningRiskToolStripMenuItem_Click);
            // 
            // summaryValueLossesToolStripMenuItem
            // 
            this.summaryValueLossesToolStripMenuItem.CheckOnClick = true;
            this.summaryValueLossesToolStripMenuItem.Name = "summaryValueLossesToolStripMenuItem";
            this.summaryValueLossesToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.summaryValueLossesToolStripMenuItem.Tag = "svl";
            this.summaryValueLossesToolStripMenuItem.Text = "Summary Value Losses";
            this.summaryValueLossesToolStripMenuItem.Click += new System.EventHandler(this.summaryValueLossesToolStripMenuItem_Click);
            // 
            // seriesValueLossesToolStripMenuItem
            // 
            this.seriesValueLossesToolStripMenuItem.CheckOnClick = true;
            this.seriesValueLossesToolStripMenuItem.Name = "seriesValueLossesToolStripMenuItem";
            this.seriesValueLossesToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.seriesValueLossesToolStripMenuItem.Tag = "ovl";
            this.seriesValueLossesToolStripMenuItem.Text = "Series Value Losses";
            this.seriesValueLossesToolStripMenuItem.Click += new System.EventHandler(this.optionValueLossesToolStripMenuItem_Click);
            // 
            // combinedContractTierDetailsToolStripMenuItem
            // 
            this.combinedContractTierDetailsToolStripMenuItem.CheckOnClick = true;
            this.combinedContractTierDetailsToolStripMenuItem.Name = "combinedContractTierDetailsToolStripMenuItem";
            this.combinedContractTierDetailsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.combinedContractTierDetailsToolStripMenuItem.Tag = "cct";
            this.combinedContractTierDetailsToolStripMenuItem.Text = "Combined Contract Tier Details";
            this.combinedContractTierDetailsToolStripMenuItem.Click += new System.EventHandler(this.combinedContractTierDetailsToolStripMenuItem_Click);
            // 
            // strategySpreadChargeDetailsToolStripMenuItem
            // 
            this.strategySpreadChargeDetailsToolStripMenuItem.CheckOnClick = true;
            this.strategySpreadChargeDetailsToolStripMenuItem.Name = "strategySpreadChargeDetailsToolStripMenuItem";
            this.strategySpreadChargeDetailsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.strategySpreadChargeDetailsToolStripMenuItem.Tag = "ssc";
            this.strategySpreadChargeDetailsToolStripMenuItem.Text = "Strategy Spread Charge Details";
            this.strategySpreadChargeDetailsToolStripMenuItem.Click += new System.EventHandler(this.strategySpreadChargeDetailsToolStripMenuItem_Click);
            // 
            // intermonthSpreadChargeDetailsToolStripMenuItem
            // 
            this.intermonthSpreadChargeDetailsToolStripMenuItem.CheckOnClick = true;
            this.intermonthSpreadChargeDetailsToolStripMenuItem.Name = "intermonthSpreadChargeDetailsToolStripMenuItem";
            this.intermonthSpreadChargeDetailsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.intermonthSpreadChargeDetailsToolStripMenuItem.Tag = "isc";
            this.intermonthSpreadChargeDetailsToolStripMenuItem.Text = "Intermonth Spread Charge Details";
            this.intermonthSpreadChargeDetailsToolStripMenuItem.Click += new System.EventHandler(this.intermonthSpreadChargeDetailsToolStripMenuItem_Click);
            // 
            // promptDateChargeDetailsToolStripMenuItem
            // 
            this.promptDateChargeDetailsToolStripMenuItem.CheckOnClick = true;
            this.promptDateChargeDetailsToolStripMenuItem.Name = "promptDateChargeDetailsToolStripMenuItem";
            this.promptDateChargeDetailsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.promptDateChargeDetailsToolStripMenuItem.Tag = "pdc";
            this.promptDateChargeDetailsToolStripMenuItem.Text = "Prompt Date Charge Details";
            this.promptDateChargeDetailsToolStripMenuItem.Click += new System.EventHandler(this.promptDateChargeDetailsToolStripMenuItem_Click);
            // 
            // intercontractSpreadCreditDetailsToolStripMenuItem
            // 
            this.intercontractSpreadCreditDetailsToolStripMenuItem.CheckOnClick = true;
            this.intercontractSpreadCreditDetailsToolStripMenuItem.Name = "intercontractSpreadCreditDetailsToolStripMenuItem";
            this.intercontractSpreadCreditDetailsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.intercontractSpreadCreditDetailsToolStripMenuItem.Tag = "ics";
            this.intercontractSpreadCreditDetailsToolStripMenuItem.Text = "Intercontract Spread Credit Details";
            this.intercontractSpreadCreditDetailsToolStripMenuItem.Click += new System.EventHandler(this.intercontractSpreadCreditDetailsToolStripMenuItem_Click);
            // 
            // expiryGroupDeltaDetailsToolStripMenuItem
            // 
            this.expiryGroupDeltaDetailsToolStripMenuItem.CheckOnClick = true;
            this.expiryGroupDeltaDetailsToolStripMenuItem.Name = "expiryGroupDeltaDetailsToolStripMenuItem";
            this.expiryGroupDeltaDetailsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.expiryGroupDeltaDetailsToolStripMenuItem.Tag = "egd";
            this.expiryGroupDeltaDetailsToolStripMenuItem.Text = "Expiry Group Delta Details";
            this.expiryGroupDeltaDetailsToolStripMenuItem.Click += new System.EventHandler(this.expiryGroupDeltaDetailsToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(251, 6);
            // 
            // valueLossesCSVToolStripMenuItem
            // 
            this.valueLossesCSVToolStripMenuItem.CheckOnClick = true;
            this.valueLossesCSVToolStripMenuItem.DoubleClickEnabled = true;
            this.valueLossesCSVToolStripMenuItem.Name = "valueLossesCSVToolStripMenuItem";
            this.valueLossesCSVToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.valueLossesCSVToolStripMenuItem.Tag = "vl";
            this.valueLossesCSVToolStripMenuItem.Text = "Value Losses CSV";
            this.valueLossesCSVToolStripMenuItem.Click += new System.EventHandler(this.valueLossesCSVToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(251, 6);
            // 
            // generateCustomReportToolStripMenuItem
            // 
            this.generateCustomReportToolStripMenuItem.Name = "generateCustomReportToolStripMenuItem";
            this.generateCustomReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.generateCustomReportToolStripMenuItem.Text = "Generate &Custom Report ...";
            this.generateCustomReportToolStripMenuItem.Click += new System.EventHandler(this.generateCustomReportToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backToolStripMenuItem,
            this.forwardToolStripMenuItem,
            this.homeToolStripMenuItem,
            this.toolStripSeparator4,
            this.stopToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.toolStripSeparator11,
            this.reportsToolStripMenuItem,
            this.logFileToolStripMenuItem1});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // backToolStripMenuItem
            // 
            this.backToolStripMenuItem.Enabled = false;
            this.backToolStripMenuItem.Name = "backToolStripMenuItem";
            this.backToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.backToolStripMenuItem.Text = "&Back";
            this.backToolStripMenuItem.Click += new System.EventHandler(this.backToolStripMenuItem_Click);
            // 
            // forwardToolStripMenuItem
            // 
            this.forwardToolStripMenuItem.Enabled = false;
            this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            this.forwardToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.forwardToolStripMenuItem.Text = "&Forward";
            this.forwardToolStripMenuItem.Click += new System.EventHandler(this.forwardToolStripMenuItem_Click);
            // 
            // homeToolStripMenuItem
            // 
            this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
            this.homeToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.homeToolStripMenuItem.Text = "&Home";
            this.homeToolStripMenuItem.Click += new System.EventHandler(this.homeToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(129, 6);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Enabled = false;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(129, 6);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewSmgReportMenuItem,
            this.viewSccReportMenuItem,
            this.viewSsrReportMenuItem,
            this.viewSvlReportMenuItem,
            this.viewOvlReportMenuItem,
            this.viewCctReportMenuItem,
            this.viewSscReportMenuItem,
            this.viewIscReportMenuItem,
            this.viewPdcReportMenuItem,
            this.viewIcsReportMenuItem,
            this.viewEgdReportMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.reportsToolStripMenuItem.Text = "&Reports";
            // 
            // viewSmgReportMenuItem
            // 
            this.viewSmgReportMenuItem.Name = "viewSmgReportMenuItem";
            this.viewSmgReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSmgReportMenuItem.Tag = "smg";
            this.viewSmgReportMenuItem.Text = "Summary By Margin Group";
            this.viewSmgReportMenuItem.Click += new System.EventHandler(this.viewSmgReportMenuItem_Click);
            // 
            // viewSccReportMenuItem
            // 
            this.viewSccReportMenuItem.Name = "viewSccReportMenuItem";
            this.viewSccReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSccReportMenuItem.Tag = "scc";
            this.viewSccReportMenuItem.Text = "Summary By Combined Contract";
            this.viewSccReportMenuItem.Click += new System.EventHandler(this.viewSccReportMenuItem_Click);
            // 
            // viewSsrReportMenuItem
            // 
            this.viewSsrReportMenuItem.Name = "viewSsrReportMenuItem";
            this.viewSsrReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSsrReportMenuItem.Tag = "ssr";
            this.viewSsrReportMenuItem.Text = "Summary Scanning Risk";
            this.viewSsrReportMenuItem.Click += new System.EventHandler(this.viewSsrReportMenuItem_Click);
            // 
            // viewSvlReportMenuItem
            // 
            this.viewSvlReportMenuItem.Name = "viewSvlReportMenuItem";
            this.viewSvlReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSvlReportMenuItem.Tag = "svl";
            this.viewSvlReportMenuItem.Text = "Summary Value Losses";
            this.viewSvlReportMenuItem.Click += new System.EventHandler(this.viewSvlReportMenuItem_Click);
            // 
            // viewOvlReportMenuItem
            // 
            this.viewOvlReportMenuItem.Name = "viewOvlReportMenuItem";
            this.viewOvlReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewOvlReportMenuItem.Tag = "ovl";
            this.viewOvlReportMenuItem.Text = "Series Value Losses";
            this.viewOvlReportMenuItem.Click += new System.EventHandler(this.viewOvlReportMenuItem_Click);
            // 
            // viewCctReportMenuItem
            // 
            this.viewCctReportMenuItem.Name = "viewCctReportMenuItem";
            this.viewCctReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewCctReportMenuItem.Tag = "cct";
            this.viewCctReportMenuItem.Text = "Combined Contract Tier Details";
            this.viewCctReportMenuItem.Click += new System.EventHandler(this.viewCctReportMenuItem_Click);
            // 
            // viewSscReportMenuItem
            // 
            this.viewSscReportMenuItem.Name = "viewSscReportMenuItem";
            this.viewSscReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSscReportMenuItem.Tag = "ssc";
            this.viewSscReportMenuItem.Text = "Strategy Spread Charge Details";
            this.viewSscReportMenuItem.Click += new System.EventHandler(this.viewSscReportMenuItem_Click);
            // 
            // viewIscReportMenuItem
            // 
            this.viewIscReportMenuItem.Name = "viewIscReportMenuItem";
            this.viewIscReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewIscReportMenuItem.Tag = "isc";
            this.viewIscReportMenuItem.Text = "Intermonth Spread Charge Details";
            this.viewIscReportMenuItem.Click += new System.EventHandler(this.viewIscReportMenuItem_Click);
            // 
            // viewPdcReportMenuItem
            // 
            this.viewPdcReportMenuItem.Name = "viewPdcReportMenuItem";
            this.viewPdcReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewPdcReportMenuItem.Tag = "pdc";
            this.viewPdcReportMenuItem.Text = "Prompt Date Charge Details";
            this.viewPdcReportMenuItem.Click += new System.EventHandler(this.viewPdcReportMenuItem_Click);
            // 
            // viewIcsReportMenuItem
            // 
            this.viewIcsReportMenuItem.Name = "viewIcsReportMenuItem";
            this.viewIcsReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewIcsReportMenuItem.Tag = "ics";
            this.viewIcsReportMenuItem.Text = "Intercontract Spread Credit Details";
            this.viewIcsReportMenuItem.Click += new System.EventHandler(this.viewIcsReportMenuItem_Click);
            // 
            // viewEgdReportMenuItem
            // 
            this.viewEgdReportMenuItem.Name = "viewEgdReportMenuItem";
            this.viewEgdReportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewEgdReportMenuItem.Tag = "egd";
            this.viewEgdReportMenuItem.Text = "Expiry Group Delta Details";
            this.viewEgdReportMenuItem.Click += new System.EventHandler(this.viewEgdReportMenuItem_Click);
            // 
            // logFileToolStripMenuItem1
            // 
            this.logFileToolStripMenuItem1.Name = "logFileToolStripMenuItem1";
            this.logFileToolStripMenuItem1.Size = new System.Drawing.Size(132, 22);
            this.logFileToolStripMenuItem1.Text = "&Log File";
            this.logFileToolStripMenuItem1.Click += new System.EventHandler(this.logFileToolStripMenuItem1_Click);
            // 
            // favouritesToolStripMenuItem
            // 
            this.favouritesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFavouriteToolStripMenuItem,
            this.removeFavouriteToolStripMenuItem,
            this.homePageToolStripMenuItem,
            this.toolStripSeparator12,
            this.iCEClearEuropeToolStripMenuItem,
            this.downloadEuropeRiskParametersToolStripMenuItem,
            this.downloadEuropeLiffeRiskParametersToolStripMenuItem,
            this.iCEClearUSToolStripMenuItem,
            this.downloadUSRiskParametersToolStripMenuItem,
            this.iCEClearSingaporeToolStripMenuItem,
            this.downloadSingaporeRiskParametersToolStripMenuItem,
            this.iCEClearNetherlandsToolStripMenuItem,
            this.downloadNetherlandsRiskParametersToolStripMenuItem,
            this.SPANArrayFormatsToolStripMenuItem});
            this.favouritesToolStripMenuItem.Name = "favouritesToolStripMenuItem";
            this.favouritesToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.favouritesToolStripMenuItem.Text = "&Favourites";
            // 
            // addFavouriteToolStripMenuItem
            // 
            this.addFavouriteToolStripMenuItem.Name = "addFavouriteToolStripMenuItem";
            this.addFavouriteToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.addFavouriteToolStripMenuItem.Text = "&Add Favourite";
            this.addFavouriteToolStripMenuItem.Click += new System.EventHandler(this.addFavouriteToolStripMenuItem_Click);
            // 
            // removeFavouriteToolStripMenuItem
            // 
            this.removeFavouriteToolStripMenuItem.Name = "removeFavouriteToolStripMenuItem";
            this.removeFavouriteToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.removeFavouriteToolStripMenuItem.Text = "&Remove Favourite";
            // 
            // homePageToolStripMenuItem
            // 
            this.homePageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setToCurrentPageToolStripMenuItem,
            this.resetToolStripMenuItem});
            this.homePageToolStripMenuItem.Name = "homePageToolStripMenuItem";
            this.homePageToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.homePageToolStripMenuItem.Text = "&Home Page";
            // 
            // setToCurrentPageToolStripMenuItem
            // 
            this.setToCurrentPageToolStripMenuItem.Name = "setToCurrentPageToolStripMenuItem";
            this.setToCurrentPageToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.setToCurrentPageToolStripMenuItem.Text = "&Set to Current Page";
            this.setToCurrentPageToolStripMenuItem.Click += new System.EventHandler(this.setToCurrentPageToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.resetToolStripMenuItem.Text = "&Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(279, 6);
            // 
            // iCEClearEuropeToolStripMenuItem
            // 
            this.iCEClearEuropeToolStripMenuItem.Name = "iCEClearEuropeToolStripMenuItem";
            this.iCEClearEuropeToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iCEClearEuropeToolStripMenuItem.Text = "Kestrel Clearing EU";
            this.iCEClearEuropeToolStripMenuItem.Click += new System.EventHandler(this.iCEClearEuropeToolStripMenuItem_Click);
            // 
            // downloadEuropeRiskParametersToolStripMenuItem
            // 
            this.downloadEuropeRiskParametersToolStripMenuItem.Name = "downloadEuropeRiskParametersToolStripMenuItem";
            this.downloadEuropeRiskParametersToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.downloadEuropeRiskParametersToolStripMenuItem.Text = "Kestrel Clearing EU Energy Risk Arrays";
            this.downloadEuropeRiskParametersToolStripMenuItem.Click += new System.EventHandler(this.downloadEuropeRiskParametersToolStripMenuItem_Click_1);
            // 
            // downloadEuropeLiffeRiskParametersToolStripMenuItem
            // 
            this.downloadEuropeLiffeRiskParametersToolStripMenuItem.Name = "downloadEuropeLiffeRiskParametersToolStripMenuItem";
            this.downloadEuropeLiffeRiskParametersToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.downloadEuropeLiffeRiskParametersToolStripMenuItem.Text = "Kestrel Clearing EU F&&S Risk Arrays";
            this.downloadEuropeLiffeRiskParametersToolStripMenuItem.Click += new System.EventHandler(this.downloadEuropeLiffeRiskParametersToolStripMenuItem_Click);
            // 
            // downloadUSRiskParametersToolStripMenuItem
            // 
            this.downloadUSRiskParametersToolStripMenuItem.Name = "downloadUSRiskParametersToolStripMenuItem";
            this.downloadUSRiskParametersToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.downloadUSRiskParametersToolStripMenuItem.Text = "Kestrel Clearing US Risk Arrays";
            this.downloadUSRiskParametersToolStripMenuItem.Click += new System.EventHandler(this.downloadUSRiskParametersToolStripMenuItem_Click_1);
            // 
            // downloadSingaporeRiskParametersToolStripMenuItem
            // 
            this.downloadSingaporeRiskParametersToolStripMenuItem.Name = "downloadSingaporeRiskParametersToolStripMenuItem";
            this.downloadSingaporeRiskParametersToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.downloadSingaporeRiskParametersToolStripMenuItem.Text = "Kestrel Clearing SG Risk Arrays";
            this.downloadSingaporeRiskParametersToolStripMenuItem.Click += new System.EventHandler(this.downloadSingaporeRiskParametersToolStripMenuItem_Click);
            // 
            // downloadNetherlandsRiskParametersToolStripMenuItem
            // 
            this.downloadNetherlandsRiskParametersToolStripMenuItem.Name = "downloadNetherlandsRiskParametersToolStripMenuItem";
            this.downloadNetherlandsRiskParametersToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.downloadNetherlandsRiskParametersToolStripMenuItem.Text = "Kestrel Clearing NL Risk Arrays";
            this.downloadNetherlandsRiskParametersToolStripMenuItem.Click += new System.EventHandler(this.downloadNetherlandsRiskParametersToolStripMenuItem_Click);
            // 
            // SPANArrayFormatsToolStripMenuItem
            // 
            this.SPANArrayFormatsToolStripMenuItem.Name = "SPANArrayFormatsToolStripMenuItem";
            this.SPANArrayFormatsToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.SPANArrayFormatsToolStripMenuItem.Text = "Risk Array Format Specification";
            this.SPANArrayFormatsToolStripMenuItem.Click += new System.EventHandler(this.SPANArrayFormatsToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stopProcessingToolStripMenuItem,
            this.toolStripSeparator2,
            this.resultsFileToolStripMenuItem,
            this.warningsToolStripMenuItem,
            this.toolStripSeparator10,
            this.nearestStriketoolStripMenuItem,
            this.deltaSplitAllocationToolStripMenuItem,
            this.outputPreprocessedPositionsToolStripMenuItem,
            this.applyWFPRCapToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // stopProcessingToolStripMenuItem
            // 
            this.stopProcessingToolStripMenuItem.Enabled = false;
            this.stopProcessingToolStripMenuItem.Name = "stopProcessingToolStripMenuItem";
            this.stopProcessingToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.stopProcessingToolStripMenuItem.Text = "&Stop Processing";
            this.stopProcessingToolStripMenuItem.Click += new System.EventHandler(this.stopProcessingToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(213, 6);
            // 
            // resultsFileToolStripMenuItem
            // 
            this.resultsFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewResultsFileToolStripMenuItem,
            this.toolStripSeparator13,
            this.resultsFileTextBox});
            this.resultsFileToolStripMenuItem.Name = "resultsFileToolStripMenuItem";
            this.resultsFileToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.resultsFileToolStripMenuItem.Text = "&Results File";
            // 
            // viewResultsFileToolStripMenuItem
            // 
            this.viewResultsFileToolStripMenuItem.Name = "viewResultsFileToolStripMenuItem";
            this.viewResultsFileToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.viewResultsFileToolStripMenuItem.Text = "&View Results File ...";
            this.viewResultsFileToolStripMenuItem.Click += new System.EventHandler(this.viewResultsFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(169, 6);
            // 
            // resultsFileTextBox
            // 
            this.resultsFileTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultsFileTextBox.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.resultsFileTextBox.Name = "resultsFileTextBox";
            this.resultsFileTextBox.Size = new System.Drawing.Size(100, 21);
            this.resultsFileTextBox.Text = "results";
            // 
            // warningsToolStripMenuItem
            // 
            this.warningsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.warningsTextBox});
            this.warningsToolStripMenuItem.Name = "warningsToolStripMenuItem";
            this.warningsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.warningsToolStripMenuItem.Text = "&Warning Threshold";
            // 
            // warningsTextBox
            // 
            this.warningsTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.warningsTextBox.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.warningsTextBox.Name = "warningsTextBox";
            this.warningsTextBox.Size = new System.Drawing.Size(100, 21);
            this.warningsTextBox.Text = "200";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(213, 6);
            // 
            // nearestStriketoolStripMenuItem
            // 
            this.nearestStriketoolStripMenuItem.Name = "nearestStriketoolStripMenuItem";
            this.nearestStriketoolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.nearestStriketoolStripMenuItem.Text = "Use Nearest Strike";
            this.nearestStriketoolStripMenuItem.Click += new System.EventHandler(this.nearestStriketoolStripMenuItem_Click);
            // 
            // deltaSplitAllocationToolStripMenuItem
            // 
            this.deltaSplitAllocationToolStripMenuItem.Checked = true;
            this.deltaSplitAllocationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deltaSplitAllocationToolStripMenuItem.Name = "deltaSplitAllocationToolStripMenuItem";
            this.deltaSplitAllocationToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.deltaSplitAllocationToolStripMenuItem.Text = "Delta Split Allocation";
            this.deltaSplitAllocationToolStripMenuItem.Click += new System.EventHandler(this.deltaSplitAllocationToolStripMenuItem_Click);
            // 
            // outputPreprocessedPositionsToolStripMenuItem
            // 
            this.outputPreprocessedPositionsToolStripMenuItem.Name = "outputPreprocessedPositionsToolStripMenuItem";
            this.outputPreprocessedPositionsToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.outputPreprocessedPositionsToolStripMenuItem.Text = "Output Allocated Positions";
            this.outputPreprocessedPositionsToolStripMenuItem.Click += new System.EventHandler(this.outputPreprocessedPositionsToolStripMenuItem_Click);
            // 
            // applyWFPRCapToolStripMenuItem
            // 
            this.applyWFPRCapToolStripMenuItem.Checked = true;
            this.applyWFPRCapToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.applyWFPRCapToolStripMenuItem.Name = "applyWFPRCapToolStripMenuItem";
            this.applyWFPRCapToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.applyWFPRCapToolStripMenuItem.Text = "Apply WFPR Cap";
            this.applyWFPRCapToolStripMenuItem.Click += new System.EventHandler(this.applyWFPRCapToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usingIceSpanToolStripMenuItem,
            this.userGuideToolStripMenuItem,
            this.toolStripSeparator6,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // usingIceSpanToolStripMenuItem
            // 
            this.usingIceSpanToolStripMenuItem.Name = "usingIceSpanToolStripMenuItem";
            this.usingIceSpanToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.usingIceSpanToolStripMenuItem.Text = "&Quick Guide";
            this.usingIceSpanToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.userGuideToolStripMenuItem.Text = "&Full User Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(197, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.aboutToolStripMenuItem.Text = "&About Kestrel Risk Model ...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripDropDownButton,
            this.toolStripCalculateButton,
            this.toolStripStopButton,
            this.toolStripReportButton,
            this.toolStripSeparator9,
            this.reportsViewToolStripDropDownButton,
            this.toolStripBackButton,
            this.toolStripBListDropDownButton,
            this.toolStripForwardButton,
            this.toolStripFListDropDownButton,
            this.reloadToolStripButton,
            this.homeToolStripButton,
            this.toolStripUrl});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(892, 31);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // loadToolStripDropDownButton
            // 
            this.loadToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loadToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadRiskParametersToolStripMenuItem1,
            this.loadPositionsToolStripMenuItem1});
            this.loadToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("loadToolStripDropDownButton.Image")));
            this.loadToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.loadToolStripDropDownButton.Name = "loadToolStripDropDownButton";
            this.loadToolStripDropDownButton.Size = new System.Drawing.Size(37, 28);
            this.loadToolStripDropDownButton.Text = "toolStripDropDownButton1";
            this.loadToolStripDropDownButton.ToolTipText = "Load Parameters and Positions";
            // 
            // loadRiskParametersToolStripMenuItem1
            // 
            this.loadRiskParametersToolStripMenuItem1.Name = "loadRiskParametersToolStripMenuItem1";
            this.loadRiskParametersToolStripMenuItem1.Size = new System.Drawing.Size(186, 22);
            this.loadRiskParametersToolStripMenuItem1.Text = "Load Risk Parameters";
            this.loadRiskParametersToolStripMenuItem1.Click += new System.EventHandler(this.loadRiskParametersToolStripMenuItem1_Click);
            // 
            // loadPositionsToolStripMenuItem1
            // 
            this.loadPositionsToolStripMenuItem1.Name = "loadPositionsToolStripMenuItem1";
            this.loadPositionsToolStripMenuItem1.Size = new System.Drawing.Size(186, 22);
            this.loadPositionsToolStripMenuItem1.Text = "Load Positions";
            this.loadPositionsToolStripMenuItem1.Click += new System.EventHandler(this.loadPositionsToolStripMenuItem1_Click);
            // 
            // toolStripCalculateButton
            // 
            this.toolStripCalculateButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCalculateButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCalculateButton.Image")));
            this.toolStripCalculateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCalculateButton.Name = "toolStripCalculateButton";
            this.toolStripCalculateButton.Size = new System.Drawing.Size(28, 28);
            this.toolStripCalculateButton.Text = "toolStripButton3";
            this.toolStripCalculateButton.ToolTipText = "Calculate Margins";
            this.toolStripCalculateButton.Click += new System.EventHandler(this.toolStripCalculateButton_Click);
            // 
            // toolStripStopButton
            // 
            this.toolStripStopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStopButton.Enabled = false;
            this.toolStripStopButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStopButton.Image")));
            this.toolStripStopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripStopButton.Name = "toolStripStopButton";
            this.toolStripStopButton.Size = new System.Drawing.Size(28, 28);
            this.toolStripStopButton.Text = "toolStripButton3";
            this.toolStripStopButton.ToolTipText = "Stop Processing";
            this.toolStripStopButton.Click += new System.EventHandler(this.toolStripStopButton_Click);
            // 
            // toolStripReportButton
            // 
            this.toolStripReportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripReportButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripReportButton.Image")));
            this.toolStripReportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripReportButton.Name = "toolStripReportButton";
            this.toolStripReportButton.Size = new System.Drawing.Size(28, 28);
            this.toolStripReportButton.Text = "toolStripButton3";
            this.toolStripReportButton.ToolTipText = "Generate Selected Reports";
            this.toolStripReportButton.Click += new System.EventHandler(this.toolStripReportButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 31);
            // 
            // reportsViewToolStripDropDownButton
            // 
            this.reportsViewToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.reportsViewToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewSmgReportToolStripMenuItem,
            this.viewSccReportToolStripMenuItem,
            this.viewSsrReportToolStripMenuItem,
            this.viewSvlReportToolStripMenuItem,
            this.viewOvlReportToolStripMenuItem,
            this.viewCctReportToolStripMenuItem,
            this.viewSscReportToolStripMenuItem,
            this.viewIscReportToolStripMenuItem,
            this.viewPdcReportToolStripMenuItem,
            this.viewIcsReportToolStripMenuItem,
            this.viewEgdReportToolStripMenuItem});
            this.reportsViewToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("reportsViewToolStripDropDownButton.Image")));
            this.reportsViewToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reportsViewToolStripDropDownButton.Name = "reportsViewToolStripDropDownButton";
            this.reportsViewToolStripDropDownButton.Size = new System.Drawing.Size(37, 28);
            this.reportsViewToolStripDropDownButton.Text = "toolStripDropDownButton2";
            this.reportsViewToolStripDropDownButton.ToolTipText = "View Reports";
            // 
            // viewSmgReportToolStripMenuItem
            // 
            this.viewSmgReportToolStripMenuItem.Name = "viewSmgReportToolStripMenuItem";
            this.viewSmgReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSmgReportToolStripMenuItem.Tag = "smg";
            this.viewSmgReportToolStripMenuItem.Text = "Summary By Margin Group";
            this.viewSmgReportToolStripMenuItem.Click += new System.EventHandler(this.viewSmgReportToolStripMenuItem_Click);
            // 
            // viewSccReportToolStripMenuItem
            // 
            this.viewSccReportToolStripMenuItem.Name = "viewSccReportToolStripMenuItem";
            this.viewSccReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSccReportToolStripMenuItem.Tag = "scc";
            this.viewSccReportToolStripMenuItem.Text = "Summary By Combined Contract";
            this.viewSccReportToolStripMenuItem.Click += new System.EventHandler(this.viewSccReportToolStripMenuItem1_Click);
            // 
            // viewSsrReportToolStripMenuItem
            // 
            this.viewSsrReportToolStripMenuItem.Name = "viewSsrReportToolStripMenuItem";
            this.viewSsrReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSsrReportToolStripMenuItem.Tag = "ssr";
            this.viewSsrReportToolStripMenuItem.Text = "Summary Scanning Risk";
            this.viewSsrReportToolStripMenuItem.Click += new System.EventHandler(this.viewSsrReportToolStripMenuItem_Click);
            // 
            // viewSvlReportToolStripMenuItem
            // 
            this.viewSvlReportToolStripMenuItem.Name = "viewSvlReportToolStripMenuItem";
            this.viewSvlReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSvlReportToolStripMenuItem.Tag = "svl";
            this.viewSvlReportToolStripMenuItem.Text = "Summary Value Losses";
            this.viewSvlReportToolStripMenuItem.Click += new System.EventHandler(this.viewSvlReportToolStripMenuItem_Click);
            // 
            // viewOvlReportToolStripMenuItem
            // 
            this.viewOvlReportToolStripMenuItem.Name = "viewOvlReportToolStripMenuItem";
            this.viewOvlReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewOvlReportToolStripMenuItem.Tag = "ovl";
            this.viewOvlReportToolStripMenuItem.Text = "Series Value Losses";
            this.viewOvlReportToolStripMenuItem.Click += new System.EventHandler(this.viewOvlReportToolStripMenuItem_Click);
            // 
            // viewCctReportToolStripMenuItem
            // 
            this.viewCctReportToolStripMenuItem.Name = "viewCctReportToolStripMenuItem";
            this.viewCctReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewCctReportToolStripMenuItem.Tag = "cct";
            this.viewCctReportToolStripMenuItem.Text = "Combined Contract Tier Details";
            this.viewCctReportToolStripMenuItem.Click += new System.EventHandler(this.viewCctReportToolStripMenuItem_Click);
            // 
            // viewSscReportToolStripMenuItem
            // 
            this.viewSscReportToolStripMenuItem.Name = "viewSscReportToolStripMenuItem";
            this.viewSscReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewSscReportToolStripMenuItem.Tag = "ssc";
            this.viewSscReportToolStripMenuItem.Text = "Strategy Spread Charge Details";
            this.viewSscReportToolStripMenuItem.Click += new System.EventHandler(this.viewSscReportToolStripMenuItem_Click);
            // 
            // viewIscReportToolStripMenuItem
            // 
            this.viewIscReportToolStripMenuItem.Name = "viewIscReportToolStripMenuItem";
            this.viewIscReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewIscReportToolStripMenuItem.Tag = "isc";
            this.viewIscReportToolStripMenuItem.Text = "Intermonth Spread Charge Details";
            this.viewIscReportToolStripMenuItem.Click += new System.EventHandler(this.viewIscReportToolStripMenuItem_Click);
            // 
            // viewPdcReportToolStripMenuItem
            // 
            this.viewPdcReportToolStripMenuItem.Name = "viewPdcReportToolStripMenuItem";
            this.viewPdcReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewPdcReportToolStripMenuItem.Tag = "pdc";
            this.viewPdcReportToolStripMenuItem.Text = "Prompt Date Charge Details";
            this.viewPdcReportToolStripMenuItem.Click += new System.EventHandler(this.viewPdcReportToolStripMenuItem_Click);
            // 
            // viewIcsReportToolStripMenuItem
            // 
            this.viewIcsReportToolStripMenuItem.Name = "viewIcsReportToolStripMenuItem";
            this.viewIcsReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewIcsReportToolStripMenuItem.Tag = "ics";
            this.viewIcsReportToolStripMenuItem.Text = "Intercontract Spread Credit Details";
            this.viewIcsReportToolStripMenuItem.Click += new System.EventHandler(this.viewIcsReportToolStripMenuItem_Click);
            // 
            // viewEgdReportToolStripMenuItem
            // 
            this.viewEgdReportToolStripMenuItem.Name = "viewEgdReportToolStripMenuItem";
            this.viewEgdReportToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.viewEgdReportToolStripMenuItem.Tag = "egd";
            this.viewEgdReportToolStripMenuItem.Text = "Expiry Group Delta Details";
            this.viewEgdReportToolStripMenuItem.Click += new System.EventHandler(this.viewEgdReportToolStripMenuItem_Click);
            // 
            // toolStripBackButton
            // 
            this.toolStripBackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBackButton.Enabled = false;
            this.toolStripBackButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBackButton.Image")));
            this.toolStripBackButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBackButton.Name = "toolStripBackButton";
            this.toolStripBackButton.Size = new System.Drawing.Size(28, 28);
            this.toolStripBackButton.Text = "toolStripButton1";
            this.toolStripBackButton.ToolTipText = "Go Back";
            this.toolStripBackButton.Click += new System.EventHandler(this.toolStripBackButton_Click);
            // 
            // toolStripBListDropDownButton
            // 
            this.toolStripBListDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripBListDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBListDropDownButton.Image")));
            this.toolStripBListDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBListDropDownButton.Name = "toolStripBListDropDownButton";
            this.toolStripBListDropDownButton.Size = new System.Drawing.Size(13, 28);
            this.toolStripBListDropDownButton.Text = "toolStripDropDownButton3";
            this.toolStripBListDropDownButton.ToolTipText = "Back List";
            // 
            // toolStripForwardButton
            // 
            this.toolStripForwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripForwardButton.Enabled = false;
            this.toolStripForwardButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripForwardButton.Image")));
            this.toolStripForwardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripForwardButton.Name = "toolStripForwardButton";
            this.toolStripForwardButton.Size = new System.Drawing.Size(28, 28);
            this.toolStripForwardButton.Text = "toolStripForwardButton";
            this.toolStripForwardButton.ToolTipText = "Go Forward";
            this.toolStripForwardButton.Click += new System.EventHandler(this.toolStripForwardButton_Click);
            // 
            // toolStripFListDropDownButton
            // 
            this.toolStripFListDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripFListDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripFListDropDownButton.Image")));
            this.toolStripFListDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripFListDropDownButton.Name = "toolStripFListDropDownButton";
            this.toolStripFListDropDownButton.Size = new System.Drawing.Size(13, 28);
            this.toolStripFListDropDownButton.Text = "toolStripDropDownButton2";
            this.toolStripFListDropDownButton.ToolTipText = "Forward List";
            // 
            // reloadToolStripButton
            // 
            this.reloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.reloadToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("reloadToolStripButton.Image")));
            this.reloadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reloadToolStripButton.Name = "reloadToolStripButton";
            this.reloadToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.reloadToolStripButton.Text = "toolStripReloadButton";
            this.reloadToolStripButton.ToolTipText = "Refresh";
            this.reloadToolStripButton.Click += new System.EventHandler(this.reloadToolStripButton_Click);
            // 
            // homeToolStripButton
            // 
            this.homeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.homeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("homeToolStripButton.Image")));
            this.homeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.homeToolStripButton.Name = "homeToolStripButton";
            this.homeToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.homeToolStripButton.Text = "toolStripHomeButton";
            this.homeToolStripButton.ToolTipText = "Home";
            this.homeToolStripButton.Click += new System.EventHandler(this.homeToolStripButton_Click);
            // 
            // toolStripUrl
            // 
            this.toolStripUrl.Name = "toolStripUrl";
            this.toolStripUrl.Size = new System.Drawing.Size(450, 31);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar1,
            this.statusInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 352);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(892, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // statusInfo
            // 
            this.statusInfo.Name = "statusInfo";
            this.statusInfo.Size = new System.Drawing.Size(775, 17);
            this.statusInfo.Spring = true;
            this.statusInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 55);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(892, 297);
            this.webBrowser1.TabIndex = 4;
            this.webBrowser1.Tag = "22";
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // iCEClearUSToolStripMenuItem
            // 
            this.iCEClearUSToolStripMenuItem.Name = "iCEClearUSToolStripMenuItem";
            this.iCEClearUSToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iCEClearUSToolStripMenuItem.Text = "Kestrel Clearing US";
            this.iCEClearUSToolStripMenuItem.Click += new System.EventHandler(this.iCEClearUSToolStripMenuItem_Click);
            // 
            // iCEClearSingaporeToolStripMenuItem
            // 
            this.iCEClearSingaporeToolStripMenuItem.Name = "iCEClearSingaporeToolStripMenuItem";
            this.iCEClearSingaporeToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iCEClearSingaporeToolStripMenuItem.Text = "Kestrel Clearing SG";
            this.iCEClearSingaporeToolStripMenuItem.Click += new System.EventHandler(this.iCEClearSingaporeToolStripMenuItem_Click);
            // 
            // iCEClearNetherlandsToolStripMenuItem
            // 
            this.iCEClearNetherlandsToolStripMenuItem.Name = "iCEClearNetherlandsToolStripMenuItem";
            this.iCEClearNetherlandsToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.iCEClearNetherlandsToolStripMenuItem.Text = "Kestrel Clearing NL";
            this.iCEClearNetherlandsToolStripMenuItem.Click += new System.EventHandler(this.iCEClearNetherlandsToolStripMenuItem_Click);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 374);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainForm";
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
