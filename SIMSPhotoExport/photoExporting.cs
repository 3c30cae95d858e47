/*
 * Holds the export page's photo box, activity text, progress bar and a Done label that starts
 * hidden; they are internal so that code elsewhere in the assembly can fill them in.
 */
using System;
using System.Windows.Forms;

namespace SIMSPhotoExport
{
	/// <summary>
	/// Exporting page: the person and photo being saved, and the progress of the export.
	/// </summary>
	public class photoExporting : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.Label Activity;
		internal System.Windows.Forms.PictureBox Photo;
		internal System.Windows.Forms.ProgressBar Progress;
		internal System.Windows.Forms.Label Done;

		public photoExporting()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Activity = new System.Windows.Forms.Label();
			this.Photo = new System.Windows.Forms.PictureBox();
			this.Progress = new System.Windows.Forms.ProgressBar();
			this.Done = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Photo
			// 
			this.Photo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Photo.Location = new System.Drawing.Point(16, 16);
			this.Photo.Name = "Photo";
			this.Photo.Size = new System.Drawing.Size(150, 180);
			this.Photo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// Activity
			// 
			this.Activity.Location = new System.Drawing.Point(184, 16);
			this.Activity.Name = "Activity";
			this.Activity.Size = new System.Drawing.Size(296, 40);
			// 
			// Progress
			// 
			this.Progress.Location = new System.Drawing.Point(16, 216);
			this.Progress.Name = "Progress";
			this.Progress.Size = new System.Drawing.Size(464, 23);
			// 
			// Done
			// 
			this.Done.Location = new System.Drawing.Point(16, 252);
			this.Done.Name = "Done";
			this.Done.Size = new System.Drawing.Size(464, 20);
			this.Done.Text = "Done. Press Next to continue.";
			this.Done.Visible = false;
			// 
			// photoExporting
			// 
			this.Controls.Add(this.Photo);
			this.Controls.Add(this.Activity);
			this.Controls.Add(this.Progress);
			this.Controls.Add(this.Done);
			this.Name = "photoExporting";
			this.Size = new System.Drawing.Size(497, 308);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
