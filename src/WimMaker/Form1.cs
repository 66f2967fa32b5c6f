/*
 * Builds command lines for an external imaging tool from the capture, apply and export tabs, runs
 * the tool on a worker thread and streams its output into the log box. Each action checks its
 * inputs, stores the command in toolArguments, enables outputTimer and starts RunTool on a new
 * thread. RunTool gets the executable path from fileHelper.releasefile(toolId), starts the process
 * with standard output and standard error redirected, and sets toolFinished once it exits. The
 * output callbacks append lines to the static outputBuffer under outputLock. Every 500 ms the
 * timer copies that buffer, redraws the whole log, and stops itself after the run ends and every
 * counted line has been shown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WimMaker
{
    /// <summary>
    /// The form owns the whole run state, and one run at a time shares its fields with the worker
    /// thread and the output callbacks.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Replaced by a new builder at the start of each run in RunTool; it stays null until the
        /// first run gets that far, and OutputTimer_Tick returns early while it is null.
        /// </summary>
        private static  StringBuilder outputBuffer;

        /// <summary>
        /// Parameterless delegate used with Control.Invoke to move log updates from the worker
        /// thread onto the UI thread.
        /// </summary>
        private delegate void UiUpdateHandler();

        /// <summary>
        /// Number of non-empty lines received in the current run; RunTool resets it to 0, and the
        /// output callbacks increment it under outputLock.
        /// </summary>
        private static int outputLineCount;

        /// <summary>
        /// Guards outputBuffer and outputLineCount together, so the timer's snapshot of the count
        /// always matches the text it copies.
        /// </summary>
        private static readonly object outputLock = new object();

        /// <summary>
        /// Stays 0 until a tool radio button is checked; CheckToolSelected accepts only 6, 7, 8, 81
        /// and 999. The value 999 selects the second argument layout, which starts with
        /// toolPathPrefix, and decodes output with Encoding.Default.
        /// </summary>
        private int toolId;

        /// <summary>
        /// Set false at the start of a run and by IsToolIdle when it finds a matching process; set
        /// true by RunTool after the process exits. The timer needs it to tell "waiting" from
        /// "done".
        /// </summary>
        private bool toolFinished;

        /// <summary>
        /// Line count the timer last drew. It is compared with outputLineCount to decide whether a
        /// redraw is needed.
        /// </summary>
        private int shownLineCount;

        /// <summary>
        /// Mirrors captureOptionCheckBox; Capture_Click reads it.
        /// </summary>
        private bool captureOptionEnabled;

        /// <summary>
        /// Mirrors applyOptionCheckBox; Export_Click reads it.
        /// </summary>
        private bool applyOptionEnabled;

        /// <summary>
        /// Command line for the next run. It is written on the UI thread before the worker thread
        /// starts, and RunTool reads it there.
        /// </summary>
        private string toolArguments;

        /// <summary>
        /// Snapshot of the output buffer, encoded with Encoding.Default under the lock and decoded
        /// again outside it.
        /// </summary>
        private byte[] outputBytes;

        /// <summary>
        /// Mode fragment inserted into capture commands; the mode radio buttons replace it.
        /// </summary>
        private string modeValue;

        /// <summary>
        /// Application.StartupPath placed between two lookup strings; it is used only in the tool
        /// 999 layouts.
        /// </summary>
        private string toolPathPrefix;

        /// <summary>
        /// Starts at 1. Export_Click and Apply_Click overwrite it from imageIndexTextBox, and it
        /// keeps its last value when that box is empty.
        /// </summary>
        private int imageIndex;

        private releasefileClass fileHelper;

        private IContainer components;

        private Panel mainPanel;

        private GroupBox captureGroup;

        private GroupBox settingsGroup;

        private RadioButton toolRadio8;

        private RadioButton toolRadio7;

        private RadioButton toolRadio6;

        private GroupBox captureOptionsGroup;

        private CheckBox captureOptionCheckBox;

        private TextBox captureNameTextBox;

        private TextBox outputFileTextBox;

        private TextBox sourceDirTextBox;

        private Label captureNameLabel;

        private Label outputFileLabel;

        private Label sourceDirLabel;

        private GroupBox logGroup;

        private Button runFileButton;

        private Button captureButton;

        private Button toolsButton;

        private FolderBrowserDialog folderBrowserDialog;

        private SaveFileDialog saveFileDialog;

        private Button browseOutputButton;

        private Button browseSourceButton;

        private ContextMenuStrip logMenu;

        private ToolStripMenuItem clearLogMenuItem;

        private RichTextBox logBox;

        private OpenFileDialog openFileDialog;

        private Button launchButton;

        private Button exportButton;

        private System.Windows.Forms.Timer outputTimer;

        private RadioButton toolRadio81;

        private RadioButton toolRadio999;

        private TabControl tabControl;

        private TabPage captureTab;

        private TabPage applyTab;

        private GroupBox toolGroup;

        private GroupBox applyGroup;

        private Button browseTargetButton;

        private TextBox exportNameTextBox;

        private Label targetDirLabel;

        private TextBox imageFileTextBox;

        private Label imageFileLabel;

        private TextBox targetDirTextBox;

        private Label exportNameLabel;

        private RadioButton modeRadio3;

        private RadioButton modeRadio2;

        private Label modeLabel;

        private RadioButton modeRadio1;

        private Button browseImageButton;

        private Button applyButton;

        private CheckBox applyOptionCheckBox;

        private CheckBox cleanTargetCheckBox;

        private TabPage advancedTab;

        private GroupBox advancedGroup;

        private Label advancedNoteLabel;

        private CheckBox advancedOption2CheckBox;

        private CheckBox advancedOption1CheckBox;

        private TextBox configFileTextBox;

        private Button browseConfigButton;

        private CheckBox configFileCheckBox;

        private TextBox imageIndexTextBox;

        private Label imageIndexLabel;

        private Label nameHintLabel;

        /// <summary>
        /// modeValue is set here to the same string ModeRadio1 sets, because InitializeComponent
        /// checks modeRadio1 before it attaches the handler, so that handler never fires for the
        /// default choice.
        /// </summary>
        public Form1()
        {
            toolArguments = string.Empty;
            modeValue = StringPool.StringLookup.Get(0);
            toolPathPrefix = StringPool.StringLookup.Get(10) + Application.StartupPath + StringPool.StringLookup.Get(36);
            imageIndex = 1;
            fileHelper = new releasefileClass();
            InitializeComponent();
        }

        /// <summary>
        /// Opens Form2 modally; this form waits until it closes.
        /// </summary>
        private void ToolsButton_Click(object sender, EventArgs e)
        {
            new Form2().ShowDialog();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears everything, including output of a run in progress; the next timer tick that sees
        /// new lines redraws the full buffer.
        /// </summary>
        private void ClearLog_Click(object sender, EventArgs e)
        {
            logBox.Text = "";
        }

        /// <summary>
        /// Opens at the current source path if there is one, otherwise at the My Computer root; an
        /// empty selection leaves the box unchanged.
        /// </summary>
        private void BrowseSourceDir_Click(object sender, EventArgs e)
        {
            if (sourceDirTextBox.Text != "")
            {
                folderBrowserDialog.SelectedPath = sourceDirTextBox.Text;
            }
            else
            {
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            }
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath;
                if (selectedPath != "")
                {
                    sourceDirTextBox.Text = selectedPath;
                }
            }
        }

        /// <summary>
        /// The box is read-only, so this dialog is the only way to set the output path.
        /// </summary>
        private void BrowseOutputFile_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                outputFileTextBox.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Copies the check state into captureOptionEnabled, which Capture_Click reads instead of
        /// the control.
        /// </summary>
        private void CaptureOption_CheckedChanged(object sender, EventArgs e)
        {
            if (captureOptionCheckBox.Checked)
            {
                captureOptionEnabled = true;
            }
            else
            {
                captureOptionEnabled = false;
            }
        }

        /// <summary>
        /// Only the button that becomes checked writes toolId; the event from the button being
        /// unchecked changes nothing, so toolId follows the checked button.
        /// </summary>
        private void ToolRadio6_CheckedChanged(object sender, EventArgs e)
        {
            if (toolRadio6.Checked)
            {
                toolId = 6;
            }
        }

        private void ToolRadio7_CheckedChanged(object sender, EventArgs e)
        {
            if (toolRadio7.Checked)
            {
                toolId = 7;
            }
        }

        private void ToolRadio8_CheckedChanged(object sender, EventArgs e)
        {
            if (toolRadio8.Checked)
            {
                toolId = 8;
            }
        }

        private void ToolRadio81_CheckedChanged(object sender, EventArgs e)
        {
            if (toolRadio81.Checked)
            {
                toolId = 81;
            }
        }

        private void ToolRadio999_CheckedChanged(object sender, EventArgs e)
        {
            if (toolRadio999.Checked)
            {
                toolId = 999;
            }
        }

        /// <summary>
        /// Shows a message box and returns false when no valid tool is chosen, for example while
        /// toolId is still 0 after startup; every action that starts the tool calls it first.
        /// </summary>
        private bool CheckToolSelected()
        {
            if (toolId != 6 && toolId != 7 && toolId != 8 && toolId != 81 && toolId != 999)
            {
                MessageBox.Show(StringPool.StringLookup.Get(84), StringPool.StringLookup.Get(112));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes every double-quote character, so "a\"b" becomes "ab"; a null input is returned
        /// unchanged.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value == null ? value : value.Replace("\"", "");
        }

        /// <summary>
        /// Checks the source directory, then the output file, then the tool, and shows a message
        /// box for the first that fails. It builds two command strings side by side: text for tools
        /// 6, 7, 8 and 81, and prefixedArgs for tool 999. Only one of them becomes toolArguments.
        /// </summary>
        private void Capture_Click(object sender, EventArgs e)
        {
            if (sourceDirTextBox.Text.Trim() == "" || sourceDirTextBox.Text.Trim() == string.Empty || sourceDirTextBox.Text == null)
            {
                MessageBox.Show(StringPool.StringLookup.Get(132), StringPool.StringLookup.Get(112));
            }
            else if (outputFileTextBox.Text.Trim() == "" || outputFileTextBox.Text.Trim() == string.Empty || outputFileTextBox.Text == null)
            {
                MessageBox.Show(StringPool.StringLookup.Get(150), StringPool.StringLookup.Get(112));
            }
            else if (CheckToolSelected())
            {
                string text = string.Empty;
                // The 999 layout starts with the tool path prefix; the other layout starts empty.
                string prefixedArgs = toolPathPrefix + StringPool.StringLookup.Get(176);
                if (captureOptionEnabled)
                {
                    text += StringPool.StringLookup.Get(210);
                    prefixedArgs += StringPool.StringLookup.Get(226);
                }
                text = text + StringPool.StringLookup.Get(250) + modeValue + StringPool.StringLookup.Get(276);
                prefixedArgs = prefixedArgs + StringPool.StringLookup.Get(298) + modeValue;
                // The two layouts take the paths in opposite order: text puts the source before
                // the output file, and prefixedArgs puts the output file before the source.
                text = text + StringPool.StringLookup.Get(324) + sourceDirTextBox.Text.Trim() + StringPool.StringLookup.Get(332) + outputFileTextBox.Text.Trim() + StringPool.StringLookup.Get(342);
                prefixedArgs = prefixedArgs + StringPool.StringLookup.Get(348) + outputFileTextBox.Text.Trim() + StringPool.StringLookup.Get(378) + sourceDirTextBox.Text.Trim() + StringPool.StringLookup.Get(342);
                string imageName;
                // With no name entered, the name is a lookup prefix plus Random.Next(1, 99), whose
                // upper bound is exclusive, so the number runs from 1 to 98; a draw of 42 gives
                // the prefix followed by "42".
                if (captureNameTextBox.Text.Trim() == "" || captureNameTextBox.Text.Trim() == string.Empty || captureNameTextBox.Text == null)
                {
                    Random random = new Random();
                    imageName = StringPool.StringLookup.Get(412) + random.Next(1, 99);
                }
                else
                {
                    imageName = StripQuotes(captureNameTextBox.Text.Trim());
                }
                // The same name goes into each layout twice, with different surrounding pieces.
                text = text + StringPool.StringLookup.Get(324) + imageName + StringPool.StringLookup.Get(342);
                prefixedArgs = prefixedArgs + StringPool.StringLookup.Get(422) + imageName + StringPool.StringLookup.Get(342);
                text = text + StringPool.StringLookup.Get(324) + imageName + StringPool.StringLookup.Get(442);
                prefixedArgs = prefixedArgs + StringPool.StringLookup.Get(486) + imageName + StringPool.StringLookup.Get(520);
                // A configuration file is added only when its box is checked and a path has been
                // chosen.
                if (configFileCheckBox.Checked && !string.IsNullOrEmpty(configFileTextBox.Text.Trim()))
                {
                    text = text + StringPool.StringLookup.Get(566) + configFileTextBox.Text.Trim() + StringPool.StringLookup.Get(342);
                    prefixedArgs = prefixedArgs + StringPool.StringLookup.Get(590) + configFileTextBox.Text.Trim() + StringPool.StringLookup.Get(342);
                }
                if (advancedOption1CheckBox.Checked)
                {
                    text += StringPool.StringLookup.Get(622);
                    prefixedArgs += StringPool.StringLookup.Get(640);
                }
                if (advancedOption2CheckBox.Checked)
                {
                    text += StringPool.StringLookup.Get(676);
                    prefixedArgs += StringPool.StringLookup.Get(696);
                }
                // The choice between the two strings uses the toolId current at click time; a
                // later radio change does not affect this run.
                if (toolId == 999)
                {
                    toolArguments = prefixedArgs;
                }
                else
                {
                    toolArguments = text;
                }
                // The timer starts polling before the thread exists, so its waiting branch shows
                // activity while RunTool checks for other processes.
                outputTimer.Enabled = true;
                new Thread(RunTool).Start();
            }
        }

        /// <summary>
        /// Builds a command that runs the tool on one chosen file. The 999 layout wraps the path in
        /// toolPathPrefix and a lookup prefix; the other layout starts from a fixed lookup string.
        /// Only the 999 branch trims the file name.
        /// </summary>
        private void RunWithFile_Click(object sender, EventArgs e)
        {
            if (CheckToolSelected())
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string text = string.Empty;
                    if (toolId == 999)
                    {
                        text = toolPathPrefix + StringPool.StringLookup.Get(716) + openFileDialog.FileName.Trim() + StringPool.StringLookup.Get(342);
                    }
                    else
                    {
                        text = StringPool.StringLookup.Get(776);
                        text = text + StringPool.StringLookup.Get(324) + openFileDialog.FileName + StringPool.StringLookup.Get(342);
                    }
                    toolArguments = text;
                    outputTimer.Enabled = true;
                    new Thread(RunTool).Start();
                }
            }
        }

        /// <summary>
        /// For tool 999 this only writes the tool's path and file version to the log and runs
        /// nothing. For the other tools it needs an existing image file and a non-empty export
        /// name, and it starts only after the user confirms with OK. Failed checks go to the log,
        /// not to a message box.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            if (CheckToolSelected())
            {
                if (toolId == 999)
                {
                    // releasefile is called twice, once for the logged path and once for the
                    // version lookup.
                    WriteLog(StringPool.StringLookup.Get(792) + Environment.NewLine + StringPool.StringLookup.Get(818) + fileHelper.releasefile(toolId) + Environment.NewLine + GetFileVersionLine(fileHelper.releasefile(toolId)) + Environment.NewLine + StringPool.StringLookup.Get(828));
                }
                else if (string.IsNullOrEmpty(imageFileTextBox.Text.Trim()) || !File.Exists(imageFileTextBox.Text.Trim()))
                {
                    WriteLog(StringPool.StringLookup.Get(872));
                }
                else if (string.IsNullOrEmpty(exportNameTextBox.Text.Trim()))
                {
                    WriteLog(StringPool.StringLookup.Get(902));
                }
                else if (MessageBox.Show(StringPool.StringLookup.Get(946) + exportNameTextBox.Text + StringPool.StringLookup.Get(980), StringPool.StringLookup.Get(112), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    string text = string.Empty;
                    // An empty index box leaves imageIndex at its previous value rather than
                    // resetting it to 1.
                    if (!string.IsNullOrEmpty(imageIndexTextBox.Text.Trim()))
                    {
                        // Zero, and a pasted value that is no number or too long for one, fall
                        // back to index 1.
                        imageIndex = ((int.TryParse(imageIndexTextBox.Text.Trim(), out int index) && index > 0) ? index : 1);
                    }
                    if (applyOptionEnabled)
                    {
                        text += StringPool.StringLookup.Get(210);
                    }
                    if (advancedOption1CheckBox.Checked)
                    {
                        text += StringPool.StringLookup.Get(622);
                    }
                    text += StringPool.StringLookup.Get(776);
                    // The export name is used untrimmed, with its double quotes removed, in two
                    // places in the command.
                    text = text + StringPool.StringLookup.Get(324) + imageFileTextBox.Text.Trim() + StringPool.StringLookup.Get(988) + imageIndex + StringPool.StringLookup.Get(324) + StripQuotes(exportNameTextBox.Text) + StringPool.StringLookup.Get(332) + StripQuotes(exportNameTextBox.Text) + StringPool.StringLookup.Get(996);
                    toolArguments = text;
                    outputTimer.Enabled = true;
                    new Thread(RunTool).Start();
                }
            }
        }

        /// <summary>
        /// Runs on its own thread. It refuses to start while IsToolIdle reports a matching process,
        /// then checks the tool through fileHelper, and only then resets the counters and launches
        /// the process. It blocks until the tool exits.
        /// </summary>
        private void RunTool()
        {
            if (!IsToolIdle())
            {
                MessageBox.Show(StringPool.StringLookup.Get(1044), StringPool.StringLookup.Get(1070));
                return;
            }
            try
            {
                // The path from releasefile is enclosed on both sides by the same lookup string
                // that closes values in the argument builders.
                string fileName = StringPool.StringLookup.Get(342) + fileHelper.releasefile(toolId) + StringPool.StringLookup.Get(342);
                // When this check fails, EndRunWithLog stops the timer, so the waiting indicator
                // does not keep running.
                if (!fileHelper.IsImageToolExs(toolId))
                {
                    EndRunWithLog(StringPool.StringLookup.Get(1088));
                    return;
                }
                // The counters are reset before the process starts, so the timer's comparisons
                // start from zero for this run.
                toolFinished = false;
                outputLineCount = 0;
                shownLineCount = 0;
                ProcessStartInfo start = new ProcessStartInfo(fileName, toolArguments);
                
                Process process = new Process();
                process.StartInfo = start;
                // Redirecting the streams requires UseShellExecute to be false, and CreateNoWindow
                // keeps a console window from appearing.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                // A new buffer for each run, so the timer shows only this run's output.
                outputBuffer = new StringBuilder("");
                // Both streams feed the same handler, so error and normal lines appear interleaved
                // in the order they arrive.
                process.OutputDataReceived += OnOutputDataReceived;
                process.ErrorDataReceived += OnOutputDataReceived;
                process.Start();
                // Standard output and standard error are both read asynchronously line by line
                // into the same buffer, so neither pipe can fill and block the tool.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // The worker thread waits here; toolFinished becomes true only after the exit and
                // Close, which the timer's final branch depends on.
                process.WaitForExit();
                process.Close();
                toolFinished = true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed Process.Start, ends the run the same way as a
                // failed check: the timer stops and the message is logged.
                EndRunWithLog(ex.Message);
            }
        }

        /// <summary>
        /// Called from the worker thread when a run ends without starting or finishing the tool;
        /// stops the timer and writes the entry on the UI thread.
        /// </summary>
        private void EndRunWithLog(string message)
        {
            // Invoke blocks the worker until the UI thread has run the delegate.
            logBox.Invoke((UiUpdateHandler)delegate
            {
                outputTimer.Enabled = false;
                WriteLog(message);
            });
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread; it only touches the static counter and
        /// buffer, under outputLock, which the timer also takes to read them on the UI thread.
        /// </summary>
        private static void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Empty lines, and the null that marks the end of a stream, are skipped and not
            // counted, so a run that prints only blank lines keeps outputLineCount at 0.
            if (!string.IsNullOrEmpty(e.Data))
            {
                lock (outputLock)
                {
                    outputLineCount++;
                    outputBuffer.Append(Environment.NewLine + e.Data);
                }
            }
        }

        /// <summary>
        /// Called from the timer tick, which already runs on the UI thread, so the Invoke executes
        /// synchronously there; LogLineWriter carries the text and the form into the delegate.
        /// </summary>
        private void ShowOutput(string text)
        {
            LogLineWriter writer = new LogLineWriter();
            writer.line = text;
            writer.owner = this;
            UiUpdateHandler value = writer.AppendToLog;
            logBox.Invoke(value);
        }

        /// <summary>
        /// Runs on the UI thread every 500 ms while enabled. It has three cases: new lines to draw,
        /// nothing yet while the tool runs, and run finished with everything drawn.
        /// </summary>
        private void OutputTimer_Tick(object sender, EventArgs e)
        {
            if (outputBuffer == null)
            {
                return;
            }
            // This comparison reads the counter without the lock; the lock is taken only to copy a
            // consistent count and buffer.
            if (outputLineCount > shownLineCount)
            {
                int lineCount;
                lock (outputLock)
                {
                    lineCount = outputLineCount;
                    // The whole buffer is copied each time, so every redraw shows all output so
                    // far rather than only the new lines.
                    outputBytes = Encoding.Default.GetBytes(outputBuffer.ToString());
                }
                // Tool 999 output is decoded with the same Encoding.Default used to encode it; the
                // other tools decode the bytes with the encoding named by the lookup string.
                if (toolId == 999)
                {
                    ShowOutput(Encoding.Default.GetString(outputBytes));
                }
                else
                {
                    ShowOutput(Encoding.GetEncoding(StringPool.StringLookup.Get(1148)).GetString(outputBytes));
                }
                // Marks the lines in the shown text as shown; the next tick only redraws if the
                // callback has counted more lines since.
                shownLineCount = lineCount;
            }
            else if (outputLineCount == 0 && !toolFinished)
            {
                // Once the waiting marks push the text past 30 characters the box is cleared, so
                // the indicator starts again instead of growing.
                if (logBox.TextLength > 30)
                {
                    logBox.ResetText();
                }
                logBox.AppendText(StringPool.StringLookup.Get(1162));
            }
            else if (toolFinished && shownLineCount == outputLineCount)
            {
                // Also reached when a run prints nothing: with both counts at 0 and toolFinished
                // true, the first two branches fail and this footer is written. It matches the
                // closing block of WriteLog.
                logBox.AppendText(Environment.NewLine + StringPool.StringLookup.Get(1170));
                logBox.AppendText(Environment.NewLine + StringPool.StringLookup.Get(1238));
                logBox.AppendText(Environment.NewLine + DateTime.Now);
                logBox.AppendText(Environment.NewLine + StringPool.StringLookup.Get(1170));
                logBox.ScrollToCaret();
                outputTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Scans all running processes for a name that starts with the lookup string, ignoring
        /// case. A match returns false at once and clears toolFinished. Otherwise result is set
        /// true on each non-matching process, so an empty process list returns false.
        /// </summary>
        private bool IsToolIdle()
        {
            bool result = false;
            Process[] processes = Process.GetProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                if (processes[i].ProcessName.StartsWith(StringPool.StringLookup.Get(1282), StringComparison.OrdinalIgnoreCase))
                {
                    toolFinished = false;
                    result = false;
                    break;
                }
                if (processes[i].ProcessName.StartsWith(StringPool.StringLookup.Get(1282), StringComparison.OrdinalIgnoreCase))
                {
                    toolFinished = false;
                    result = false;
                    break;
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Starts the program at a fixed lookup path if that file exists, otherwise writes a log
        /// entry; any exception from the check or the start is ignored.
        /// </summary>
        private void Launch_Click(object sender, EventArgs e)
        {
            try
            {
                if (!File.Exists(StringPool.StringLookup.Get(1298)))
                {
                    WriteLog(StringPool.StringLookup.Get(1348));
                }
                else
                {
                    Process.Start(StringPool.StringLookup.Get(1298));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ModeRadio1 sets the same value the constructor uses as the default.
        /// </summary>
        private void ModeRadio1_CheckedChanged(object sender, EventArgs e)
        {
            if (modeRadio1.Checked)
            {
                modeValue = StringPool.StringLookup.Get(0);
            }
        }

        private void ModeRadio2_CheckedChanged(object sender, EventArgs e)
        {
            if (modeRadio2.Checked)
            {
                modeValue = StringPool.StringLookup.Get(1392);
            }
        }

        private void ModeRadio3_CheckedChanged(object sender, EventArgs e)
        {
            if (modeRadio3.Checked)
            {
                modeValue = StringPool.StringLookup.Get(1404);
            }
        }

        /// <summary>
        /// Choosing an image unchecks applyOptionCheckBox, and its handler then clears
        /// applyOptionEnabled; this dialog is shared with RunWithFile_Click.
        /// </summary>
        private void BrowseImageFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                imageFileTextBox.Text = openFileDialog.FileName;
                applyOptionCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Unlike the source browser, SelectedPath is not preset here, so the dialog opens wherever
        /// it was last left.
        /// </summary>
        private void BrowseTargetDir_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath;
                if (selectedPath != "")
                {
                    targetDirTextBox.Text = selectedPath;
                }
            }
        }

        /// <summary>
        /// Copies the check state into applyOptionEnabled, which Export_Click reads.
        /// </summary>
        private void ApplyOption_CheckedChanged(object sender, EventArgs e)
        {
            if (applyOptionCheckBox.Checked)
            {
                applyOptionEnabled = true;
            }
            else
            {
                applyOptionEnabled = false;
            }
        }

        /// <summary>
        /// Needs an existing image file and an existing target directory, and logs the first check
        /// that fails. It may empty the target, then builds the command in one of two layouts and
        /// starts RunTool.
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            if (CheckToolSelected())
            {
                if (string.IsNullOrEmpty(imageFileTextBox.Text.Trim()) || !File.Exists(imageFileTextBox.Text.Trim()))
                {
                    WriteLog(StringPool.StringLookup.Get(872));
                }
                else if (string.IsNullOrEmpty(targetDirTextBox.Text.Trim()) || !Directory.Exists(targetDirTextBox.Text.Trim()))
                {
                    WriteLog(StringPool.StringLookup.Get(1416));
                }
                else
                {
                    // The target directory is emptied before the tool starts, and only when the
                    // checks that RunTool makes before starting it pass.
                    if (cleanTargetCheckBox.Checked && IsToolIdle() && File.Exists(fileHelper.releasefile(toolId)) && fileHelper.IsImageToolExs(toolId))
                    {
                        // DeleteDir runs on the UI thread, so the form waits until the directory
                        // has been emptied.
                        fileHelper.DeleteDir(targetDirTextBox.Text.Trim());
                    }
                    string text = string.Empty;
                    if (!string.IsNullOrEmpty(imageIndexTextBox.Text.Trim()))
                    {
                        // Parsed the same way as in Export_Click: anything that is not a positive
                        // int gives 1.
                        imageIndex = ((int.TryParse(imageIndexTextBox.Text.Trim(), out int index) && index > 0) ? index : 1);
                    }
                    // In the 999 layout the advanced option pieces follow the target directory; in
                    // the other layout they come before the image and index pieces.
                    if (toolId == 999)
                    {
                        text = string.Concat(toolPathPrefix, StringPool.StringLookup.Get(1442), imageFileTextBox.Text.Trim(), StringPool.StringLookup.Get(1498), imageIndex, StringPool.StringLookup.Get(1520), targetDirTextBox.Text.Trim(), StringPool.StringLookup.Get(342));
                        if (advancedOption1CheckBox.Checked)
                        {
                            text += StringPool.StringLookup.Get(640);
                        }
                        if (advancedOption2CheckBox.Checked)
                        {
                            text += StringPool.StringLookup.Get(696);
                        }
                    }
                    else
                    {
                        if (advancedOption1CheckBox.Checked)
                        {
                            text += StringPool.StringLookup.Get(622);
                        }
                        if (advancedOption2CheckBox.Checked)
                        {
                            text += StringPool.StringLookup.Get(676);
                        }
                        text = string.Concat(text, StringPool.StringLookup.Get(1548), imageFileTextBox.Text.Trim(), StringPool.StringLookup.Get(988), imageIndex, StringPool.StringLookup.Get(324), targetDirTextBox.Text.Trim(), StringPool.StringLookup.Get(342));
                    }
                    toolArguments = text;
                    outputTimer.Enabled = true;
                    new Thread(RunTool).Start();
                }
            }
        }

        /// <summary>
        /// Returns a lookup label plus the file version, or an empty string for a blank path or any
        /// exception. A null path fails at Trim, a missing file fails in GetVersionInfo, and a file
        /// without a version resource fails at ToString on the null FileVersion; all three are
        /// caught and give an empty string.
        /// </summary>
        private string GetFileVersionLine(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path.Trim()))
                {
                    return StringPool.StringLookup.Get(1570) + FileVersionInfo.GetVersionInfo(path).FileVersion.ToString();
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Must run on the UI thread; worker code reaches it through EndRunWithLog. It appends the
        /// message, then a block of separator, lookup line, current time and separator, then
        /// scrolls to the end.
        /// </summary>
        private void WriteLog(string message)
        {
            logBox.AppendText(Environment.NewLine + message);
            logBox.AppendText(Environment.NewLine + StringPool.StringLookup.Get(1170));
            logBox.AppendText(Environment.NewLine + StringPool.StringLookup.Get(1238));
            logBox.AppendText(Environment.NewLine + DateTime.Now);
            logBox.AppendText(Environment.NewLine + StringPool.StringLookup.Get(1170) + Environment.NewLine);
            logBox.ScrollToCaret();
        }

        /// <summary>
        /// Runs only when the box becomes checked. It refuses an empty target or one shorter than 4
        /// characters, so "C:\" (3 characters) is refused and "D:\a" passes. Otherwise it asks for
        /// confirmation with Cancel as the default button. Unchecking from inside re-enters this
        /// handler, but then the Checked test fails and it returns.
        /// </summary>
        private void CleanTarget_CheckedChanged(object sender, EventArgs e)
        {
            if (cleanTargetCheckBox.Checked)
            {
                if (string.IsNullOrEmpty(targetDirTextBox.Text.Trim()))
                {
                    WriteLog(StringPool.StringLookup.Get(1580));
                    cleanTargetCheckBox.Checked = false;
                }
                else if (targetDirTextBox.Text.Trim().Length < 4)
                {
                    WriteLog(StringPool.StringLookup.Get(1608));
                    cleanTargetCheckBox.Checked = false;
                }
                else if (MessageBox.Show(targetDirTextBox.Text + StringPool.StringLookup.Get(1646), StringPool.StringLookup.Get(1730), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    cleanTargetCheckBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Uses a new dialog each time with its own filter and title; the chosen path is trimmed
        /// before it is stored.
        /// </summary>
        private void BrowseConfigFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog configDialog = new OpenFileDialog();
            configDialog.Filter = StringPool.StringLookup.Get(1766);
            configDialog.Title = StringPool.StringLookup.Get(1792);
            if (configDialog.ShowDialog() == DialogResult.OK)
            {
                configFileTextBox.Text = configDialog.FileName.Trim();
            }
        }

        /// <summary>
        /// This filter sees typed keys only; pasted text still gets in, and the TryParse fallback
        /// to 1 handles it.
        /// </summary>
        private void ImageIndexTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only backspace and the digits 0 to 9 are accepted as typed keys.
            if (e.KeyChar != '\b' && (e.KeyChar < '0' || e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposing components also disposes the timer and the context menu, which were created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, suspends layout while it sets positions and texts from lookup
        /// strings, wires the event handlers and resumes layout. Each radio handler is attached
        /// after its Checked value is set, so the defaults fire no events. The timer gets its 500
        /// ms interval here, and equal minimum and maximum sizes with no maximize box keep the
        /// window at 535 by 622.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            mainPanel = new Panel();
            settingsGroup = new GroupBox();
            toolGroup = new GroupBox();
            toolRadio6 = new RadioButton();
            toolRadio7 = new RadioButton();
            toolRadio999 = new RadioButton();
            toolRadio8 = new RadioButton();
            toolRadio81 = new RadioButton();
            tabControl = new TabControl();
            captureTab = new TabPage();
            captureGroup = new GroupBox();
            nameHintLabel = new Label();
            launchButton = new Button();
            browseOutputButton = new Button();
            browseSourceButton = new Button();
            runFileButton = new Button();
            captureButton = new Button();
            toolsButton = new Button();
            captureOptionsGroup = new GroupBox();
            modeRadio3 = new RadioButton();
            modeRadio2 = new RadioButton();
            modeLabel = new Label();
            modeRadio1 = new RadioButton();
            captureOptionCheckBox = new CheckBox();
            captureNameTextBox = new TextBox();
            outputFileTextBox = new TextBox();
            sourceDirTextBox = new TextBox();
            captureNameLabel = new Label();
            outputFileLabel = new Label();
            sourceDirLabel = new Label();
            applyTab = new TabPage();
            applyGroup = new GroupBox();
            imageIndexTextBox = new TextBox();
            exportButton = new Button();
            imageIndexLabel = new Label();
            cleanTargetCheckBox = new CheckBox();
            applyOptionCheckBox = new CheckBox();
            applyButton = new Button();
            imageFileTextBox = new TextBox();
            exportNameTextBox = new TextBox();
            targetDirTextBox = new TextBox();
            browseImageButton = new Button();
            browseTargetButton = new Button();
            targetDirLabel = new Label();
            imageFileLabel = new Label();
            exportNameLabel = new Label();
            advancedTab = new TabPage();
            advancedGroup = new GroupBox();
            configFileTextBox = new TextBox();
            browseConfigButton = new Button();
            configFileCheckBox = new CheckBox();
            advancedNoteLabel = new Label();
            advancedOption2CheckBox = new CheckBox();
            advancedOption1CheckBox = new CheckBox();
            logGroup = new GroupBox();
            logBox = new RichTextBox();
            logMenu = new ContextMenuStrip(components);
            clearLogMenuItem = new ToolStripMenuItem();
            folderBrowserDialog = new FolderBrowserDialog();
            saveFileDialog = new SaveFileDialog();
            openFileDialog = new OpenFileDialog();
            outputTimer = new System.Windows.Forms.Timer(components);
            mainPanel.SuspendLayout();
            settingsGroup.SuspendLayout();
            toolGroup.SuspendLayout();
            tabControl.SuspendLayout();
            captureTab.SuspendLayout();
            captureGroup.SuspendLayout();
            captureOptionsGroup.SuspendLayout();
            applyTab.SuspendLayout();
            applyGroup.SuspendLayout();
            advancedTab.SuspendLayout();
            advancedGroup.SuspendLayout();
            logGroup.SuspendLayout();
            logMenu.SuspendLayout();
            base.SuspendLayout();
            mainPanel.BackColor = SystemColors.Control;
            mainPanel.Controls.Add(settingsGroup);
            mainPanel.Controls.Add(logGroup);
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 0);
            mainPanel.Name = StringPool.StringLookup.Get(1812);
            mainPanel.Size = new Size(519, 583);
            mainPanel.TabIndex = 0;
            settingsGroup.BackColor = SystemColors.Control;
            settingsGroup.Controls.Add(toolGroup);
            settingsGroup.Controls.Add(tabControl);
            settingsGroup.Location = new Point(9, 3);
            settingsGroup.Name = StringPool.StringLookup.Get(1828);
            settingsGroup.Size = new Size(498, 325);
            settingsGroup.TabIndex = 7;
            settingsGroup.TabStop = false;
            toolGroup.BackColor = SystemColors.Control;
            toolGroup.Controls.Add(toolRadio6);
            toolGroup.Controls.Add(toolRadio7);
            toolGroup.Controls.Add(toolRadio999);
            toolGroup.Controls.Add(toolRadio8);
            toolGroup.Controls.Add(toolRadio81);
            toolGroup.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolGroup.Location = new Point(6, 15);
            toolGroup.Name = StringPool.StringLookup.Get(1862);
            toolGroup.Size = new Size(484, 47);
            toolGroup.TabIndex = 1;
            toolGroup.TabStop = false;
            toolGroup.Text = StringPool.StringLookup.Get(1884);
            toolRadio6.AutoSize = true;
            toolRadio6.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolRadio6.Location = new Point(8, 20);
            toolRadio6.Name = StringPool.StringLookup.Get(1904);
            toolRadio6.Size = new Size(80, 21);
            toolRadio6.TabIndex = 0;
            toolRadio6.Text = StringPool.StringLookup.Get(1936);
            toolRadio6.UseVisualStyleBackColor = true;
            toolRadio6.CheckedChanged += ToolRadio6_CheckedChanged;
            toolRadio7.AutoSize = true;
            toolRadio7.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolRadio7.Location = new Point(91, 20);
            toolRadio7.Name = StringPool.StringLookup.Get(1958);
            toolRadio7.Size = new Size(80, 21);
            toolRadio7.TabIndex = 1;
            toolRadio7.Text = StringPool.StringLookup.Get(1990);
            toolRadio7.UseVisualStyleBackColor = true;
            toolRadio7.CheckedChanged += ToolRadio7_CheckedChanged;
            toolRadio999.AutoSize = true;
            toolRadio999.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolRadio999.Location = new Point(340, 20);
            toolRadio999.Name = StringPool.StringLookup.Get(2012);
            toolRadio999.Size = new Size(142, 21);
            toolRadio999.TabIndex = 4;
            toolRadio999.Text = StringPool.StringLookup.Get(2046);
            toolRadio999.UseVisualStyleBackColor = true;
            toolRadio999.CheckedChanged += ToolRadio999_CheckedChanged;
            toolRadio8.AutoSize = true;
            toolRadio8.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolRadio8.Location = new Point(174, 20);
            toolRadio8.Name = StringPool.StringLookup.Get(2072);
            toolRadio8.Size = new Size(80, 21);
            toolRadio8.TabIndex = 2;
            toolRadio8.Text = StringPool.StringLookup.Get(2104);
            toolRadio8.UseVisualStyleBackColor = true;
            toolRadio8.CheckedChanged += ToolRadio8_CheckedChanged;
            toolRadio81.AutoSize = true;
            toolRadio81.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolRadio81.Location = new Point(257, 20);
            toolRadio81.Name = StringPool.StringLookup.Get(2126);
            toolRadio81.Size = new Size(80, 21);
            toolRadio81.TabIndex = 3;
            toolRadio81.Text = StringPool.StringLookup.Get(2160);
            toolRadio81.UseVisualStyleBackColor = true;
            toolRadio81.CheckedChanged += ToolRadio81_CheckedChanged;
            tabControl.Controls.Add(captureTab);
            tabControl.Controls.Add(applyTab);
            tabControl.Controls.Add(advancedTab);
            tabControl.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            tabControl.Location = new Point(6, 68);
            tabControl.Name = StringPool.StringLookup.Get(2182);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(484, 251);
            tabControl.TabIndex = 15;
            captureTab.Controls.Add(captureGroup);
            captureTab.Location = new Point(4, 26);
            captureTab.Name = StringPool.StringLookup.Get(2208);
            captureTab.Padding = new Padding(3);
            captureTab.Size = new Size(476, 221);
            captureTab.TabIndex = 0;
            captureTab.Text = StringPool.StringLookup.Get(2228);
            captureTab.UseVisualStyleBackColor = true;
            captureGroup.Controls.Add(nameHintLabel);
            captureGroup.Controls.Add(launchButton);
            captureGroup.Controls.Add(browseOutputButton);
            captureGroup.Controls.Add(browseSourceButton);
            captureGroup.Controls.Add(runFileButton);
            captureGroup.Controls.Add(captureButton);
            captureGroup.Controls.Add(toolsButton);
            captureGroup.Controls.Add(captureOptionsGroup);
            captureGroup.Controls.Add(captureNameTextBox);
            captureGroup.Controls.Add(outputFileTextBox);
            captureGroup.Controls.Add(sourceDirTextBox);
            captureGroup.Controls.Add(captureNameLabel);
            captureGroup.Controls.Add(outputFileLabel);
            captureGroup.Controls.Add(sourceDirLabel);
            captureGroup.Location = new Point(3, 6);
            captureGroup.Name = StringPool.StringLookup.Get(2242);
            captureGroup.Size = new Size(467, 210);
            captureGroup.TabIndex = 0;
            captureGroup.TabStop = false;
            nameHintLabel.AutoSize = true;
            nameHintLabel.Location = new Point(402, 91);
            nameHintLabel.Name = StringPool.StringLookup.Get(2264);
            nameHintLabel.Size = new Size(40, 17);
            nameHintLabel.TabIndex = 14;
            nameHintLabel.Text = StringPool.StringLookup.Get(2282);
            launchButton.Location = new Point(84, 176);
            launchButton.Name = StringPool.StringLookup.Get(2294);
            launchButton.Size = new Size(67, 23);
            launchButton.TabIndex = 13;
            launchButton.Text = StringPool.StringLookup.Get(2320);
            launchButton.UseVisualStyleBackColor = true;
            launchButton.Click += Launch_Click;
            browseOutputButton.Location = new Point(402, 53);
            browseOutputButton.Name = StringPool.StringLookup.Get(2332);
            browseOutputButton.Size = new Size(47, 23);
            browseOutputButton.TabIndex = 12;
            browseOutputButton.Text = StringPool.StringLookup.Get(2352);
            browseOutputButton.UseVisualStyleBackColor = true;
            browseOutputButton.Click += BrowseOutputFile_Click;
            browseSourceButton.Location = new Point(402, 18);
            browseSourceButton.Name = StringPool.StringLookup.Get(2362);
            browseSourceButton.Size = new Size(47, 23);
            browseSourceButton.TabIndex = 11;
            browseSourceButton.Text = StringPool.StringLookup.Get(2352);
            browseSourceButton.UseVisualStyleBackColor = true;
            browseSourceButton.Click += BrowseSourceDir_Click;
            runFileButton.Location = new Point(370, 176);
            runFileButton.Name = StringPool.StringLookup.Get(2386);
            runFileButton.Size = new Size(79, 23);
            runFileButton.TabIndex = 10;
            runFileButton.Text = StringPool.StringLookup.Get(2412);
            runFileButton.UseVisualStyleBackColor = true;
            runFileButton.Click += RunWithFile_Click;
            captureButton.Location = new Point(286, 176);
            captureButton.Name = StringPool.StringLookup.Get(2426);
            captureButton.Size = new Size(67, 23);
            captureButton.TabIndex = 9;
            captureButton.Text = StringPool.StringLookup.Get(2442);
            captureButton.UseVisualStyleBackColor = true;
            captureButton.Click += Capture_Click;
            toolsButton.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            toolsButton.Location = new Point(6, 176);
            toolsButton.Name = StringPool.StringLookup.Get(2450);
            toolsButton.Size = new Size(67, 23);
            toolsButton.TabIndex = 8;
            toolsButton.Text = StringPool.StringLookup.Get(2472);
            toolsButton.UseVisualStyleBackColor = true;
            toolsButton.Click += ToolsButton_Click;
            captureOptionsGroup.Controls.Add(modeRadio3);
            captureOptionsGroup.Controls.Add(modeRadio2);
            captureOptionsGroup.Controls.Add(modeLabel);
            captureOptionsGroup.Controls.Add(modeRadio1);
            captureOptionsGroup.Controls.Add(captureOptionCheckBox);
            captureOptionsGroup.Location = new Point(11, 115);
            captureOptionsGroup.Name = StringPool.StringLookup.Get(2480);
            captureOptionsGroup.Size = new Size(438, 48);
            captureOptionsGroup.TabIndex = 6;
            captureOptionsGroup.TabStop = false;
            captureOptionsGroup.Text = StringPool.StringLookup.Get(2502);
            modeRadio3.AutoSize = true;
            modeRadio3.Location = new Point(368, 25);
            modeRadio3.Name = StringPool.StringLookup.Get(2510);
            modeRadio3.Size = new Size(62, 21);
            modeRadio3.TabIndex = 4;
            modeRadio3.Text = StringPool.StringLookup.Get(2544);
            modeRadio3.UseVisualStyleBackColor = true;
            modeRadio3.CheckedChanged += ModeRadio3_CheckedChanged;
            modeRadio2.AutoSize = true;
            modeRadio2.Location = new Point(315, 25);
            modeRadio2.Name = StringPool.StringLookup.Get(2554);
            modeRadio2.Size = new Size(50, 21);
            modeRadio2.TabIndex = 3;
            modeRadio2.Text = StringPool.StringLookup.Get(2588);
            modeRadio2.UseVisualStyleBackColor = true;
            modeRadio2.CheckedChanged += ModeRadio2_CheckedChanged;
            modeLabel.AutoSize = true;
            modeLabel.Location = new Point(192, 26);
            modeLabel.Name = StringPool.StringLookup.Get(2596);
            modeLabel.Size = new Size(68, 17);
            modeLabel.TabIndex = 2;
            modeLabel.Text = StringPool.StringLookup.Get(2612);
            modeRadio1.AutoSize = true;
            modeRadio1.Checked = true;
            modeRadio1.Location = new Point(262, 24);
            modeRadio1.Name = StringPool.StringLookup.Get(2626);
            modeRadio1.Size = new Size(50, 21);
            modeRadio1.TabIndex = 1;
            modeRadio1.TabStop = true;
            modeRadio1.Text = StringPool.StringLookup.Get(2658);
            modeRadio1.UseVisualStyleBackColor = true;
            modeRadio1.CheckedChanged += ModeRadio1_CheckedChanged;
            captureOptionCheckBox.AutoSize = true;
            captureOptionCheckBox.Location = new Point(6, 24);
            captureOptionCheckBox.Name = StringPool.StringLookup.Get(2666);
            captureOptionCheckBox.Size = new Size(189, 21);
            captureOptionCheckBox.TabIndex = 0;
            captureOptionCheckBox.Text = StringPool.StringLookup.Get(2688);
            captureOptionCheckBox.UseVisualStyleBackColor = true;
            captureOptionCheckBox.CheckedChanged += CaptureOption_CheckedChanged;
            captureNameTextBox.Location = new Point(84, 88);
            captureNameTextBox.Name = StringPool.StringLookup.Get(2722);
            captureNameTextBox.Size = new Size(312, 23);
            captureNameTextBox.TabIndex = 5;
            outputFileTextBox.BackColor = SystemColors.Window;
            outputFileTextBox.Location = new Point(84, 53);
            outputFileTextBox.Name = StringPool.StringLookup.Get(2740);
            outputFileTextBox.ReadOnly = true;
            outputFileTextBox.Size = new Size(312, 23);
            outputFileTextBox.TabIndex = 4;
            sourceDirTextBox.BackColor = SystemColors.Window;
            sourceDirTextBox.Location = new Point(84, 18);
            sourceDirTextBox.Name = StringPool.StringLookup.Get(2758);
            sourceDirTextBox.ReadOnly = true;
            sourceDirTextBox.Size = new Size(312, 23);
            sourceDirTextBox.TabIndex = 3;
            captureNameLabel.AutoSize = true;
            captureNameLabel.Location = new Point(13, 91);
            captureNameLabel.Name = StringPool.StringLookup.Get(2780);
            captureNameLabel.Size = new Size(72, 17);
            captureNameLabel.TabIndex = 2;
            captureNameLabel.Text = StringPool.StringLookup.Get(2796);
            outputFileLabel.AutoSize = true;
            outputFileLabel.Location = new Point(13, 56);
            outputFileLabel.Name = StringPool.StringLookup.Get(2812);
            outputFileLabel.Size = new Size(72, 17);
            outputFileLabel.TabIndex = 1;
            outputFileLabel.Text = StringPool.StringLookup.Get(2828);
            sourceDirLabel.AutoSize = true;
            sourceDirLabel.Location = new Point(13, 21);
            sourceDirLabel.Name = StringPool.StringLookup.Get(2844);
            sourceDirLabel.Size = new Size(44, 17);
            sourceDirLabel.TabIndex = 0;
            sourceDirLabel.Text = StringPool.StringLookup.Get(2860);
            applyTab.Controls.Add(applyGroup);
            applyTab.Location = new Point(4, 26);
            applyTab.Name = StringPool.StringLookup.Get(2870);
            applyTab.Padding = new Padding(3);
            applyTab.Size = new Size(476, 221);
            applyTab.TabIndex = 1;
            applyTab.Text = StringPool.StringLookup.Get(2890);
            applyTab.UseVisualStyleBackColor = true;
            applyGroup.Controls.Add(imageIndexTextBox);
            applyGroup.Controls.Add(exportButton);
            applyGroup.Controls.Add(imageIndexLabel);
            applyGroup.Controls.Add(cleanTargetCheckBox);
            applyGroup.Controls.Add(applyOptionCheckBox);
            applyGroup.Controls.Add(applyButton);
            applyGroup.Controls.Add(imageFileTextBox);
            applyGroup.Controls.Add(exportNameTextBox);
            applyGroup.Controls.Add(targetDirTextBox);
            applyGroup.Controls.Add(browseImageButton);
            applyGroup.Controls.Add(browseTargetButton);
            applyGroup.Controls.Add(targetDirLabel);
            applyGroup.Controls.Add(imageFileLabel);
            applyGroup.Controls.Add(exportNameLabel);
            applyGroup.Location = new Point(3, 6);
            applyGroup.Name = StringPool.StringLookup.Get(2908);
            applyGroup.Size = new Size(462, 210);
            applyGroup.TabIndex = 17;
            applyGroup.TabStop = false;
            imageIndexTextBox.Location = new Point(233, 168);
            imageIndexTextBox.Name = StringPool.StringLookup.Get(2930);
            imageIndexTextBox.Size = new Size(40, 23);
            imageIndexTextBox.TabIndex = 26;
            imageIndexTextBox.Text = StringPool.StringLookup.Get(2956);
            imageIndexTextBox.KeyPress += ImageIndexTextBox_KeyPress;
            exportButton.Location = new Point(296, 168);
            exportButton.Name = StringPool.StringLookup.Get(2962);
            exportButton.Size = new Size(47, 23);
            exportButton.TabIndex = 14;
            exportButton.Text = StringPool.StringLookup.Get(2990);
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += Export_Click;
            imageIndexLabel.AutoSize = true;
            imageIndexLabel.Location = new Point(159, 171);
            imageIndexLabel.Name = StringPool.StringLookup.Get(2998);
            imageIndexLabel.Size = new Size(68, 17);
            imageIndexLabel.TabIndex = 25;
            imageIndexLabel.Text = StringPool.StringLookup.Get(3014);
            cleanTargetCheckBox.AutoSize = true;
            cleanTargetCheckBox.Location = new Point(16, 170);
            cleanTargetCheckBox.Name = StringPool.StringLookup.Get(3028);
            cleanTargetCheckBox.Size = new Size(123, 21);
            cleanTargetCheckBox.TabIndex = 24;
            cleanTargetCheckBox.Text = StringPool.StringLookup.Get(3058);
            cleanTargetCheckBox.UseVisualStyleBackColor = true;
            cleanTargetCheckBox.CheckedChanged += CleanTarget_CheckedChanged;
            applyOptionCheckBox.AutoSize = true;
            applyOptionCheckBox.Location = new Point(17, 139);
            applyOptionCheckBox.Name = StringPool.StringLookup.Get(3078);
            applyOptionCheckBox.Size = new Size(189, 21);
            applyOptionCheckBox.TabIndex = 22;
            applyOptionCheckBox.Text = StringPool.StringLookup.Get(2688);
            applyOptionCheckBox.UseVisualStyleBackColor = true;
            applyOptionCheckBox.CheckedChanged += ApplyOption_CheckedChanged;
            applyButton.Location = new Point(349, 168);
            applyButton.Name = StringPool.StringLookup.Get(3100);
            applyButton.Size = new Size(47, 23);
            applyButton.TabIndex = 23;
            applyButton.Text = StringPool.StringLookup.Get(3122);
            applyButton.UseVisualStyleBackColor = true;
            applyButton.Click += Apply_Click;
            imageFileTextBox.BackColor = SystemColors.Window;
            imageFileTextBox.Location = new Point(84, 18);
            imageFileTextBox.Name = StringPool.StringLookup.Get(3130);
            imageFileTextBox.ReadOnly = true;
            imageFileTextBox.Size = new Size(312, 23);
            imageFileTextBox.TabIndex = 18;
            exportNameTextBox.Location = new Point(84, 88);
            exportNameTextBox.Name = StringPool.StringLookup.Get(3154);
            exportNameTextBox.Size = new Size(312, 23);
            exportNameTextBox.TabIndex = 20;
            targetDirTextBox.BackColor = SystemColors.Window;
            targetDirTextBox.Location = new Point(84, 53);
            targetDirTextBox.Name = StringPool.StringLookup.Get(3178);
            targetDirTextBox.ReadOnly = true;
            targetDirTextBox.Size = new Size(312, 23);
            targetDirTextBox.TabIndex = 16;
            browseImageButton.Location = new Point(402, 18);
            browseImageButton.Name = StringPool.StringLookup.Get(3206);
            browseImageButton.Size = new Size(47, 23);
            browseImageButton.TabIndex = 12;
            browseImageButton.Text = StringPool.StringLookup.Get(2352);
            browseImageButton.UseVisualStyleBackColor = true;
            browseImageButton.Click += BrowseImageFile_Click;
            browseTargetButton.Location = new Point(402, 53);
            browseTargetButton.Name = StringPool.StringLookup.Get(3230);
            browseTargetButton.Size = new Size(47, 23);
            browseTargetButton.TabIndex = 21;
            browseTargetButton.Text = StringPool.StringLookup.Get(2352);
            browseTargetButton.UseVisualStyleBackColor = true;
            browseTargetButton.Click += BrowseTargetDir_Click;
            targetDirLabel.AutoSize = true;
            targetDirLabel.Location = new Point(13, 56);
            targetDirLabel.Name = StringPool.StringLookup.Get(3260);
            targetDirLabel.Size = new Size(72, 17);
            targetDirLabel.TabIndex = 19;
            targetDirLabel.Text = StringPool.StringLookup.Get(3276);
            imageFileLabel.AutoSize = true;
            imageFileLabel.Location = new Point(13, 21);
            imageFileLabel.Name = StringPool.StringLookup.Get(3292);
            imageFileLabel.Size = new Size(60, 17);
            imageFileLabel.TabIndex = 17;
            imageFileLabel.Text = StringPool.StringLookup.Get(3308);
            exportNameLabel.AutoSize = true;
            exportNameLabel.Location = new Point(13, 91);
            exportNameLabel.Name = StringPool.StringLookup.Get(3322);
            exportNameLabel.Size = new Size(72, 17);
            exportNameLabel.TabIndex = 15;
            exportNameLabel.Text = StringPool.StringLookup.Get(2796);
            advancedTab.Controls.Add(advancedGroup);
            advancedTab.Location = new Point(4, 26);
            advancedTab.Name = StringPool.StringLookup.Get(3338);
            advancedTab.Padding = new Padding(3);
            advancedTab.Size = new Size(476, 221);
            advancedTab.TabIndex = 2;
            advancedTab.Text = StringPool.StringLookup.Get(3358);
            advancedTab.UseVisualStyleBackColor = true;
            advancedGroup.Controls.Add(configFileTextBox);
            advancedGroup.Controls.Add(browseConfigButton);
            advancedGroup.Controls.Add(configFileCheckBox);
            advancedGroup.Controls.Add(advancedNoteLabel);
            advancedGroup.Controls.Add(advancedOption2CheckBox);
            advancedGroup.Controls.Add(advancedOption1CheckBox);
            advancedGroup.Location = new Point(3, 6);
            advancedGroup.Name = StringPool.StringLookup.Get(3370);
            advancedGroup.Size = new Size(467, 210);
            advancedGroup.TabIndex = 1;
            advancedGroup.TabStop = false;
            configFileTextBox.BackColor = SystemColors.Window;
            configFileTextBox.Location = new Point(195, 75);
            configFileTextBox.Name = StringPool.StringLookup.Get(3392);
            configFileTextBox.ReadOnly = true;
            configFileTextBox.Size = new Size(135, 23);
            configFileTextBox.TabIndex = 6;
            browseConfigButton.Location = new Point(336, 75);
            browseConfigButton.Name = StringPool.StringLookup.Get(3422);
            browseConfigButton.Size = new Size(28, 23);
            browseConfigButton.TabIndex = 5;
            browseConfigButton.Text = StringPool.StringLookup.Get(2352);
            browseConfigButton.UseVisualStyleBackColor = true;
            browseConfigButton.Click += BrowseConfigFile_Click;
            configFileCheckBox.AutoSize = true;
            configFileCheckBox.Location = new Point(24, 77);
            configFileCheckBox.Name = StringPool.StringLookup.Get(3454);
            configFileCheckBox.Size = new Size(172, 21);
            configFileCheckBox.TabIndex = 4;
            configFileCheckBox.Text = StringPool.StringLookup.Get(3486);
            configFileCheckBox.UseVisualStyleBackColor = true;
            advancedNoteLabel.AutoSize = true;
            advancedNoteLabel.Location = new Point(24, 177);
            advancedNoteLabel.Name = StringPool.StringLookup.Get(3524);
            advancedNoteLabel.Size = new Size(188, 17);
            advancedNoteLabel.TabIndex = 3;
            advancedNoteLabel.Text = StringPool.StringLookup.Get(3540);
            advancedOption2CheckBox.AutoSize = true;
            advancedOption2CheckBox.Location = new Point(24, 49);
            advancedOption2CheckBox.Name = StringPool.StringLookup.Get(3574);
            advancedOption2CheckBox.Size = new Size(284, 21);
            advancedOption2CheckBox.TabIndex = 2;
            advancedOption2CheckBox.Text = StringPool.StringLookup.Get(3606);
            advancedOption2CheckBox.UseVisualStyleBackColor = true;
            advancedOption1CheckBox.AutoSize = true;
            advancedOption1CheckBox.Location = new Point(24, 22);
            advancedOption1CheckBox.Name = StringPool.StringLookup.Get(3662);
            advancedOption1CheckBox.Size = new Size(189, 21);
            advancedOption1CheckBox.TabIndex = 0;
            advancedOption1CheckBox.Text = StringPool.StringLookup.Get(3692);
            advancedOption1CheckBox.UseVisualStyleBackColor = true;
            logGroup.Controls.Add(logBox);
            logGroup.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            logGroup.Location = new Point(9, 335);
            logGroup.Name = StringPool.StringLookup.Get(3730);
            logGroup.Size = new Size(498, 236);
            logGroup.TabIndex = 1;
            logGroup.TabStop = false;
            logGroup.Text = StringPool.StringLookup.Get(3752);
            logBox.BackColor = SystemColors.Window;
            logBox.BorderStyle = BorderStyle.None;
            logBox.ContextMenuStrip = logMenu;
            logBox.Location = new Point(6, 17);
            logBox.Name = StringPool.StringLookup.Get(3764);
            logBox.ReadOnly = true;
            logBox.Size = new Size(475, 210);
            logBox.TabIndex = 0;
            logBox.Text = "";
            logMenu.Font = new Font(StringPool.StringLookup.Get(1850), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            logMenu.Items.AddRange(new ToolStripItem[]
            {
                clearLogMenuItem
            });
            logMenu.Name = StringPool.StringLookup.Get(3804);
            logMenu.RenderMode = ToolStripRenderMode.System;
            logMenu.Size = new Size(125, 26);
            clearLogMenuItem.Name = StringPool.StringLookup.Get(3842);
            clearLogMenuItem.Size = new Size(124, 22);
            clearLogMenuItem.Text = StringPool.StringLookup.Get(3882);
            clearLogMenuItem.Click += ClearLog_Click;
            folderBrowserDialog.Description = StringPool.StringLookup.Get(3894);
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            saveFileDialog.Filter = StringPool.StringLookup.Get(3932);
            saveFileDialog.Title = StringPool.StringLookup.Get(3958);
            openFileDialog.Filter = StringPool.StringLookup.Get(3932);
            openFileDialog.Title = StringPool.StringLookup.Get(3974);
            outputTimer.Interval = 500;
            outputTimer.Tick += OutputTimer_Tick;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(519, 583);
            base.Controls.Add(mainPanel);
            base.Icon = (Icon)resources.GetObject(StringPool.StringLookup.Get(3996));
            base.MaximizeBox = false;
            MaximumSize = new Size(535, 622);
            MinimumSize = new Size(535, 622);
            base.Name = StringPool.StringLookup.Get(4020);
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringPool.StringLookup.Get(4034);
            base.Load += Form1_Load;
            mainPanel.ResumeLayout(false);
            settingsGroup.ResumeLayout(false);
            toolGroup.ResumeLayout(false);
            toolGroup.PerformLayout();
            tabControl.ResumeLayout(false);
            captureTab.ResumeLayout(false);
            captureGroup.ResumeLayout(false);
            captureGroup.PerformLayout();
            captureOptionsGroup.ResumeLayout(false);
            captureOptionsGroup.PerformLayout();
            applyTab.ResumeLayout(false);
            applyGroup.ResumeLayout(false);
            applyGroup.PerformLayout();
            advancedTab.ResumeLayout(false);
            advancedGroup.ResumeLayout(false);
            advancedGroup.PerformLayout();
            logGroup.ResumeLayout(false);
            logMenu.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Holds the text and the owning form for one redraw, so AppendToLog can run as a
        /// parameterless UiUpdateHandler.
        /// </summary>
        private sealed class LogLineWriter
        {
            public string line;

            public Form1 owner;

            /// <summary>
            /// Replaces the whole log text with the line plus a newline rather than appending, so
            /// earlier WriteLog entries disappear on each redraw. Whitespace-only text is ignored.
            /// The caret is then moved to the end and scrolled into view.
            /// </summary>
            internal void AppendToLog()
            {
                if (line.Trim() != "" && line.Trim() != string.Empty)
                {
                    owner.logBox.Text = line + Environment.NewLine;
                    owner.logBox.Select(owner.logBox.TextLength, 0);
                    owner.logBox.ScrollToCaret();
                }
            }
        }
    }
}
