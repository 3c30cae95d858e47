/*
 * Shows a fixed closing message on the wizard's last page and has no input or logic of its own.
 */
using System;
using System.Windows.Forms;

namespace SIMSPhotoExport
{
	/// <summary>
	/// Last page of the wizard.
	/// </summary>
	public class photoFinish : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblFinish;

		public photoFinish()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblFinish = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblFinish
			// 
			this.lblFinish.Location = new System.Drawing.Point(16, 16);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(464, 120);
			this.lblFinish.Text = "The export is complete.\n\nPress Finish to log out and close the Photo Exporter.";
			// 
			// photoFinish
			// 
			this.Controls.Add(this.lblFinish);
			this.Name = "photoFinish";
			this.Size = new System.Drawing.Size(497, 308);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
