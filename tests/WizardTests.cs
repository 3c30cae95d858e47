/*
 * Drives the PhotoExporter wizard by pressing its buttons and filling its page controls, then
 * checks the files it writes. Each test gets its own temp folder holding an ini file naming the
 * client directory under stubs, with windir pointed at that folder, and Dispose closes the form
 * and deletes it. The assembly turns off parallel runs because the environment variable is
 * process-wide.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrilaTia.DynamicBinder;
using SIMSPhotoExport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Drives the wizard as a user would, against the stand-in client and sample school in stubs/.
	/// </summary>
	public class WizardTests : IDisposable
	{
		private readonly string simsnet;
		private readonly string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly string output;
		private readonly PhotoExporter wizard = new PhotoExporter();

		public WizardTests()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the build output until a folder containing stubs appears; at the drive
			// root GetDirectoryName returns null and Path.Combine throws.
			while(!Directory.Exists(Path.Combine(root, "stubs")))
				root = Path.GetDirectoryName(root);
			simsnet = Path.Combine(root, "stubs", "simsnet");
			output = Path.Combine(temp, "out");
			Directory.CreateDirectory(temp);
			File.WriteAllText(Path.Combine(temp, "sims.ini"), "[Setup]\nSIMSDotNetDirectory=" + simsnet + "\n");
			// Puts the ini file written above where the Windows folder is looked up through this
			// variable.
			Environment.SetEnvironmentVariable("windir", temp);
			wizard.Show();
			// Lets the shown form handle pending messages before any button is pressed.
			Application.DoEvents();
		}

		public void Dispose()
		{
			wizard.Dispose();
			Directory.Delete(temp, true);
		}

		private void Press(string button)
		{
			((Button)wizard.Controls.Find(button, true).Single()).PerformClick();
			// Runs queued messages so page changes from the click finish before the next
			// assertion.
			Application.DoEvents();
		}

		private void LogIn()
		{
			Press("m_nextButton");
			// Next before logging in keeps the login page.
			Press("m_nextButton");
			Assert.NotNull(wizard.login.Parent);
			wizard.login.txtUsername.Text = "admin";
			wizard.login.txtPassword.Text = "letmein";
			wizard.login.btnLogin.PerformClick();
			// The visible done label is what this checks as proof that login succeeded.
			Assert.True(wizard.login.lblDone.Visible);
			Press("m_nextButton");
			wizard.mode.Path.Text = output;
		}

		private string[] Exported()
		{
			// Paths come back relative to output, with '/' separators and sorted, e.g.
			// out\Greenfield Academy\a.Jpeg becomes Greenfield Academy/a.Jpeg, so expectations
			// don't depend on separator or file system order.
			return Directory.GetFiles(output, "*", SearchOption.AllDirectories)
				.Select(f => f.Substring(output.Length + 1).Replace(Path.DirectorySeparatorChar, '/')).OrderBy(f => f).ToArray();
		}

		[Theory]
		[InlineData("Normal")]
		[InlineData("Fast")]
		public void ExportsCheckedGroupsIntoHierarchicalFolders(string mode)
		{
			LogIn();
			wizard.mode.Mode.SelectedItem = mode;
			wizard.mode.Hierarchical.Checked = true;
			Press("m_nextButton");

			TreeNode school = wizard.past.SelectedPeople.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Greenfield Academy", school.Text);
			Assert.Equal(new[] { "Lower School", "Upper School" }, school.Nodes.Cast<TreeNode>().Select(n => n.Text));
			TreeNode year7 = school.Nodes[0].Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Year 7", year7.Text);
			Assert.Equal(new[] { "7A", "7B" }, year7.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// Nodes[1] is 7B; 7A stays unchecked.
			year7.Nodes[1].Checked = true;
			// First group of the first year under Upper School, shown by the expected files to be
			// Year 10/10A.
			school.Nodes[1].Nodes[0].Nodes[0].Checked = true;

			Press("m_nextButton");
			Assert.True(wizard.exporting.Done.Visible);
			Assert.Equal(2, wizard.exporting.Progress.Value);
			// 7B's only student has no photo, and 7A is not checked.
			Assert.Equal(new[] {
				"Greenfield Academy/Upper School/Year 10/10A/Dev Evans.Jpeg",
				"Greenfield Academy/Upper School/Year 10/10A/Ella Fox.Jpeg" }, Exported());
		}

		[Fact]
		public void ExportsStampedStaffPhotosThenFinishLogsOut()
		{
			Assert.Equal("Photo Exporter (v.1.0.0)", wizard.Text);
			LogIn();
			// Back from the mode page returns to login even after logging in; the two presses
			// below return to the mode page.
			Press("m_backButton");
			Assert.NotNull(wizard.login.Parent);
			Press("m_nextButton");
			Press("m_nextButton");
			wizard.mode.Focus.SelectedItem = "Staff";
			wizard.mode.Filenames.SelectedItem = "{Surname}, {Forename}";
			wizard.mode.Format.SelectedIndex = 1;
			wizard.mode.Stamp.Checked = true;
			Press("m_nextButton");

			Assert.Equal(new[] { "Hall, Gina.Png" }, Exported());
			using(Bitmap source = new Bitmap(Path.Combine(simsnet, "photos", "gina.jpg")))
			using(Bitmap stamped = new Bitmap(Path.Combine(output, "Hall, Gina.Png")))
			{
				// Counts differing pixels between source photo and saved PNG: the stamp must
				// change at least 100, and at most a third, e.g. 30000 of a 300 by 300 image.
				int changed = 0;
				for(int x = 0; x < source.Width; x++)
					for(int y = 0; y < source.Height; y++)
						if(source.GetPixel(x, y) != stamped.GetPixel(x, y))
							changed++;
				Assert.InRange(changed, 100, source.Width * source.Height / 3);
			}

			Press("m_nextButton");
			Assert.NotNull(wizard.finish.Parent);
			Press("m_finishButton");
			// A fresh binder over the cache assembly reads its static CurrentDatabase, expected
			// null once Finish has logged out.
			Assert.Null(new AssemblyBinder(Path.Combine(simsnet, "cache.dll")).GetStaticField("SIMS.Entities.Cache", "CurrentDatabase"));
		}
	}
}
