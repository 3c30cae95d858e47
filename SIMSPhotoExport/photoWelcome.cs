/*
 * Shows a fixed introductory message on the wizard's first page and holds no input or logic.
 */
using System;
using System.Windows.Forms;

namespace SIMSPhotoExport
{
	/// <summary>
	/// First page of the wizard.
	/// </summary>
	public class photoWelcome : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblWelcome;

		public photoWelcome()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblWelcome = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWelcome
			// 
			this.lblWelcome.Location = new System.Drawing.Point(16, 16);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(464, 120);
			this.lblWelcome.Text = "Welcome to the Photo Exporter.\n\nThis wizard logs in to the school-records client and saves the photos of the students or staff you choose to a folder.\n\nPress Next to begin.";
			// 
			// photoWelcome
			// 
			this.Controls.Add(this.lblWelcome);
			this.Name = "photoWelcome";
			this.Size = new System.Drawing.Size(497, 308);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
