/*
 * Offers the export options through drop-down lists, a folder text box and two check boxes, all
 * internal so other code in the assembly can read them. Each list starts on its first entry.
 */
using System;
using System.Windows.Forms;

namespace SIMSPhotoExport
{
	/// <summary>
	/// Options page: whose photos, how they are gathered, named, saved and where.
	/// </summary>
	public class photoMode : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// new hides Control.Focus(), so on this class Focus names the combo box, and the method is
		/// reached only through a base-class reference.
		/// </summary>
		internal new System.Windows.Forms.ComboBox Focus;
		internal System.Windows.Forms.ComboBox Mode;
		internal System.Windows.Forms.ComboBox Filenames;
		/// <summary>
		/// Its items are ImageFormat objects rather than text, so SelectedItem can be cast to
		/// ImageFormat directly.
		/// </summary>
		internal System.Windows.Forms.ComboBox Format;
		internal System.Windows.Forms.TextBox Path;
		internal System.Windows.Forms.CheckBox Stamp;
		internal System.Windows.Forms.CheckBox Hierarchical;
		private System.Windows.Forms.Label lblFocus;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.Label lblFilenames;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.Label lblPath;

		public photoMode()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Focus = new System.Windows.Forms.ComboBox();
			this.Mode = new System.Windows.Forms.ComboBox();
			this.Filenames = new System.Windows.Forms.ComboBox();
			this.Format = new System.Windows.Forms.ComboBox();
			this.Path = new System.Windows.Forms.TextBox();
			this.Stamp = new System.Windows.Forms.CheckBox();
			this.Hierarchical = new System.Windows.Forms.CheckBox();
			this.lblFocus = new System.Windows.Forms.Label();
			this.lblMode = new System.Windows.Forms.Label();
			this.lblFilenames = new System.Windows.Forms.Label();
			this.lblFormat = new System.Windows.Forms.Label();
			this.lblPath = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblFocus
			// 
			this.lblFocus.Location = new System.Drawing.Point(16, 20);
			this.lblFocus.Size = new System.Drawing.Size(112, 20);
			this.lblFocus.Text = "Export:";
			// 
			// Focus
			// 
			this.Focus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Focus.Items.AddRange(new object[] {
				"Student",
				"Staff"});
			this.Focus.Location = new System.Drawing.Point(136, 16);
			this.Focus.Name = "Focus";
			this.Focus.Size = new System.Drawing.Size(200, 21);
			this.Focus.TabIndex = 0;
			// 
			// lblMode
			// 
			this.lblMode.Location = new System.Drawing.Point(16, 52);
			this.lblMode.Size = new System.Drawing.Size(112, 20);
			this.lblMode.Text = "Mode:";
			// 
			// Mode
			// 
			this.Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Mode.Items.AddRange(new object[] {
				"Normal",
				"Fast"});
			this.Mode.Location = new System.Drawing.Point(136, 48);
			this.Mode.Name = "Mode";
			this.Mode.Size = new System.Drawing.Size(200, 21);
			this.Mode.TabIndex = 1;
			// 
			// lblFilenames
			// 
			this.lblFilenames.Location = new System.Drawing.Point(16, 84);
			this.lblFilenames.Size = new System.Drawing.Size(112, 20);
			this.lblFilenames.Text = "File names:";
			// 
			// Filenames
			// 
			this.Filenames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Filenames.Items.AddRange(new object[] {
				"{Forename} {Surname}",
				"{Surname}, {Forename}",
				"{Adno}"});
			this.Filenames.Location = new System.Drawing.Point(136, 80);
			this.Filenames.Name = "Filenames";
			this.Filenames.Size = new System.Drawing.Size(200, 21);
			this.Filenames.TabIndex = 2;
			// 
			// lblFormat
			// 
			this.lblFormat.Location = new System.Drawing.Point(16, 116);
			this.lblFormat.Size = new System.Drawing.Size(112, 20);
			this.lblFormat.Text = "Format:";
			// 
			// Format
			// 
			this.Format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Format.Items.AddRange(new object[] {
				System.Drawing.Imaging.ImageFormat.Jpeg,
				System.Drawing.Imaging.ImageFormat.Png,
				System.Drawing.Imaging.ImageFormat.Bmp});
			this.Format.Location = new System.Drawing.Point(136, 112);
			this.Format.Name = "Format";
			this.Format.Size = new System.Drawing.Size(200, 21);
			this.Format.TabIndex = 3;
			// 
			// lblPath
			// 
			this.lblPath.Location = new System.Drawing.Point(16, 148);
			this.lblPath.Size = new System.Drawing.Size(112, 20);
			this.lblPath.Text = "Save to folder:";
			// 
			// Path
			// 
			this.Path.Location = new System.Drawing.Point(136, 144);
			this.Path.Name = "Path";
			this.Path.Size = new System.Drawing.Size(344, 20);
			this.Path.TabIndex = 4;
			// 
			// Stamp
			// 
			this.Stamp.Location = new System.Drawing.Point(136, 180);
			this.Stamp.Name = "Stamp";
			this.Stamp.Size = new System.Drawing.Size(344, 20);
			this.Stamp.TabIndex = 5;
			this.Stamp.Text = "Stamp each photo with where it came from";
			// 
			// Hierarchical
			// 
			this.Hierarchical.Location = new System.Drawing.Point(136, 208);
			this.Hierarchical.Name = "Hierarchical";
			this.Hierarchical.Size = new System.Drawing.Size(344, 20);
			this.Hierarchical.TabIndex = 6;
			this.Hierarchical.Text = "Save students in school, tier, year and group folders";
			// 
			// photoMode
			// 
			this.Controls.Add(this.lblFocus);
			this.Controls.Add(this.Focus);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.Mode);
			this.Controls.Add(this.lblFilenames);
			this.Controls.Add(this.Filenames);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.Format);
			this.Controls.Add(this.lblPath);
			this.Controls.Add(this.Path);
			this.Controls.Add(this.Stamp);
			this.Controls.Add(this.Hierarchical);
			this.Name = "photoMode";
			this.Size = new System.Drawing.Size(497, 308);
			this.Focus.SelectedIndex = 0;
			this.Mode.SelectedIndex = 0;
			this.Filenames.SelectedIndex = 0;
			this.Format.SelectedIndex = 0;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
