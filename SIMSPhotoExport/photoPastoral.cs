/*
 * Shows a check-box tree for picking registration groups. Its path separator is the platform's
 * directory separator, so a node's FullPath can be used directly as a relative folder path.
 */
using System;
using System.Windows.Forms;

namespace SIMSPhotoExport
{
	/// <summary>
	/// Pastoral page: the school's tiers, years and registration groups, checked to export.
	/// </summary>
	public class photoPastoral : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.TreeView SelectedPeople;
		private System.Windows.Forms.Label lblPastoral;

		public photoPastoral()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SelectedPeople = new System.Windows.Forms.TreeView();
			this.lblPastoral = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPastoral
			// 
			this.lblPastoral.Location = new System.Drawing.Point(16, 12);
			this.lblPastoral.Size = new System.Drawing.Size(464, 20);
			this.lblPastoral.Text = "Check the registration groups whose photos you want to export:";
			// 
			// SelectedPeople
			// 
			this.SelectedPeople.CheckBoxes = true;
			this.SelectedPeople.Location = new System.Drawing.Point(16, 36);
			this.SelectedPeople.Name = "SelectedPeople";
			this.SelectedPeople.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
			this.SelectedPeople.Size = new System.Drawing.Size(464, 260);
			this.SelectedPeople.TabIndex = 0;
			// 
			// photoPastoral
			// 
			this.Controls.Add(this.lblPastoral);
			this.Controls.Add(this.SelectedPeople);
			this.Name = "photoPastoral";
			this.Size = new System.Drawing.Size(497, 308);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
