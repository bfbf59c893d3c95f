using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's windows share static state (BrowserForm.activeForm receives the crawler's pages),
// so tests that open them run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorbeRen.Tests
{
	// Drives a window of the program as a user would: the window is created and shown on an STA
	// thread, message boxes are answered (and their texts kept), other modal dialogs are handed to
	// the test, and waits keep the message loop running.
	public sealed class FormHarness
	{
		private static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)?.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
		private readonly HashSet<Form> seen = new HashSet<Form>();

		// The texts of the message boxes shown so far, caption first.
		public readonly List<string> Messages = new List<string>();

		// How message boxes are answered.
		public DialogResult Answer = DialogResult.Yes;

		// Called once for each other dialog shown modally, to fill it in and close it.
		public Action<Form> OnDialog = dialog => dialog.DialogResult = DialogResult.Cancel;

		public static void Run<T>(Func<T> create, Action<T, FormHarness> steps) where T : Form
		{
			Sta.Run(delegate
			{
				FormHarness harness = new FormHarness();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
				timer.Tick += delegate
				{
					harness.AnswerDialogs();
				};
				timer.Start();
				T form = create();
				try
				{
					form.Show();
					harness.Pump(300);
					steps(form, harness);
				}
				finally
				{
					timer.Stop();
					form.Dispose();
				}
			});
		}

		private void AnswerDialogs()
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (!dialog.Modal || !seen.Add(dialog))
				{
					continue;
				}
				if (dialog.GetType().DeclaringType == typeof(MessageBox))
				{
					Messages.Add(dialog.Text + ": " + MessageText?.GetValue(dialog));
					dialog.DialogResult = Answer;
				}
				else
				{
					OnDialog(dialog);
				}
			}
		}

		private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		// Fills in a file dialog as a user does: types the path and presses Open or Save.
		public static void Choose(Form dialog, string path)
		{
			All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
		}

		// Fills in a folder dialog as a user does: opens the folders of the path in its tree, from
		// the file system's root, selects the last and presses OK.
		public static void ChooseFolder(Form dialog, string path)
		{
			TreeView tree = All(dialog).OfType<TreeView>().First();
			TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "My Computer");
			node.Expand();
			node = node.Nodes.Cast<TreeNode>().First(n => (string)n.GetType().GetProperty("RealPath").GetValue(n) == "/");
			foreach (string folder in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				node.Expand();
				node = node.Nodes.Cast<TreeNode>().First(n => n.Text == folder);
			}
			tree.SelectedNode = node;
			All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick();
		}

		public void Pump(int milliseconds)
		{
			DateTime until = DateTime.UtcNow.AddMilliseconds(milliseconds);
			while (DateTime.UtcNow < until)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public bool WaitUntil(Func<bool> condition, int seconds)
		{
			DateTime until = DateTime.UtcNow.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.UtcNow > until)
				{
					return false;
				}
				Pump(100);
			}
			return true;
		}
	}
}
