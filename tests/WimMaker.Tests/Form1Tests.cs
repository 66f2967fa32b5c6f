/*
 * Drives the main window through reflection on its private controls and handlers. It checks that
 * each action either writes a log entry containing a line that parses as a date, or leaves the
 * tool unstarted. Each test gets a freshly shown Form1 from the constructor and closes it in
 * Dispose. The assembly attribute turns off parallel test runs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WimMaker.Tests
{
	public class Form1Tests : IDisposable
	{
		private readonly Form1 form = new Form1();

		public Form1Tests()
		{
			form.Show();
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
		}

		private T Field<T>(string name)
		{
			// Throws NullReferenceException when no private instance field has this name, so
			// renaming a control in Form1 makes these tests fail loudly.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private string Log => Field<RichTextBox>("logBox").Text;

		/// <summary>
		/// True when any log line, once trimmed, parses as a DateTime; this detects a timestamped
		/// entry without depending on message text.
		/// </summary>
		private bool LogHasStamp => Log.Split('\n').Any(line => DateTime.TryParse(line.Trim(), out _));

		private void ShowApplyTab()
		{
			Field<TabControl>("tabControl").SelectedTab = Field<TabPage>("applyTab");
		}

		[Fact]
		public void MainWindowOpens()
		{
			Assert.True(form.Visible);
			Assert.Equal(3, Field<TabControl>("tabControl").TabCount);
		}

		[Fact]
		public void AboutDialogOpens()
		{
			using (Form2 about = new Form2())
			{
				about.Show();
				Assert.True(about.Visible);
			}
		}

		[Fact]
		public void LaunchWithoutItsProgramLogsStampedEntry()
		{
			Field<Button>("launchButton").PerformClick();
			Assert.True(LogHasStamp);
		}

		[Fact]
		public void ClearLogMenuItemEmptiesLog()
		{
			Field<RichTextBox>("logBox").Text = "entry";
			Field<ToolStripMenuItem>("clearLogMenuItem").PerformClick();
			Assert.Equal(string.Empty, Log);
		}

		[Fact]
		public void ImageIndexTakesDigitsAndBackspaceOnly()
		{
			MethodInfo keyPress = typeof(Form1).GetMethod("ImageIndexTextBox_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
			// Calls the handler directly with a null sender and reports whether it set Handled,
			// meaning the key was refused.
			Func<char, bool> refused = key =>
			{
				KeyPressEventArgs args = new KeyPressEventArgs(key);
				keyPress.Invoke(form, new object[] { null, args });
				return args.Handled;
			};
			Assert.False(refused('0'));
			Assert.False(refused('9'));
			Assert.False(refused('\b'));
			Assert.True(refused('a'));
			// '/' and ':' sit just below and above the digits in ASCII, so these two probe the
			// edges of the accepted range.
			Assert.True(refused('/'));
			Assert.True(refused(':'));
		}

		[Fact]
		public void CleanTargetWithoutTargetFolderLogsAndUnticks()
		{
			ShowApplyTab();
			CheckBox cleanTarget = Field<CheckBox>("cleanTargetCheckBox");
			cleanTarget.Checked = true;
			Assert.False(cleanTarget.Checked);
			Assert.True(LogHasStamp);
		}

		[Fact]
		public void ApplyWithoutImageFileLogsAndStartsNoTool()
		{
			ShowApplyTab();
			Field<RadioButton>("toolRadio6").Checked = true;
			Field<Button>("applyButton").PerformClick();
			Assert.True(LogHasStamp);
			// A disabled output timer is taken as the sign that no tool process was started.
			Assert.False(Field<Timer>("outputTimer").Enabled);
		}

		[Fact]
		public void RenameWithSystemDismLogsDismPathAndVersion()
		{
			// With the string pool's stand-in the DISM lookup reads the values under the
			// machine key's root, so a value there names the tool that the entry reports.
			string dism = typeof(Form1).Assembly.Location;
			Registry.LocalMachine.SetValue("WimMakerTests", dism);
			try
			{
				ShowApplyTab();
				Field<RadioButton>("toolRadio999").Checked = true;
				Field<Button>("exportButton").PerformClick();
			}
			finally
			{
				// Removed in finally so a failing click cannot leave the test value behind;
				// writing to this key needs administrative rights.
				Registry.LocalMachine.DeleteValue("WimMakerTests");
			}
			Assert.Contains(dism, Log);
			Assert.Contains(FileVersionInfo.GetVersionInfo(dism).FileVersion, Log);
			Assert.True(LogHasStamp);
		}
	}
}
