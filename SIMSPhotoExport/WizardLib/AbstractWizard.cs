/*
 * Lays out a fixed-size dialog with a page panel, a separator line and four navigation buttons,
 * and gives derived wizards two calls: SetCurrentPage swaps the control shown in the panel, and
 * SetAvailableButtons turns the buttons on and off from a set of flags.
 */
using System;
using System.Windows.Forms;

namespace WizardLib
{
	/// <summary>
	/// Base window of a wizard: a page area above a line and the Back, Next, Finish and Cancel
	/// buttons. The derived form hooks the buttons' clicks and moves between its pages.
	/// </summary>
	public abstract class AbstractWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// The buttons that a page allows. Back, Cancel and Finish follow their own flags; Next
		/// stays enabled unless Finish is given. There is no Export button.
		/// </summary>
		[Flags]
		public enum WizardButtons
		{
			cancel = 1,
			back = 2,
			next = 4,
			export = 8,
			finish = 16
		}

		protected System.Windows.Forms.Button m_backButton;
		protected System.Windows.Forms.Button m_nextButton;
		protected System.Windows.Forms.Button m_cancelButton;
		protected System.Windows.Forms.Button m_finishButton;
		protected System.Windows.Forms.Label m_separator;
		protected System.Windows.Forms.Panel m_pagePanel;

		/// <summary>
		/// The page shown.
		/// </summary>
		protected System.Windows.Forms.Control current;

		protected AbstractWizard()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_backButton = new System.Windows.Forms.Button();
			this.m_nextButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_finishButton = new System.Windows.Forms.Button();
			this.m_separator = new System.Windows.Forms.Label();
			this.m_pagePanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// m_backButton
			// 
			this.m_backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_backButton.Location = new System.Drawing.Point(168, 326);
			this.m_backButton.Size = new System.Drawing.Size(75, 23);
			this.m_backButton.TabIndex = 1;
			this.m_backButton.Text = "< &Back";
			// 
			// m_nextButton
			// 
			this.m_nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_nextButton.Location = new System.Drawing.Point(248, 326);
			this.m_nextButton.Size = new System.Drawing.Size(75, 23);
			this.m_nextButton.TabIndex = 2;
			this.m_nextButton.Text = "&Next >";
			// 
			// m_finishButton
			// 
			this.m_finishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_finishButton.Location = new System.Drawing.Point(331, 326);
			this.m_finishButton.Size = new System.Drawing.Size(75, 23);
			this.m_finishButton.TabIndex = 3;
			this.m_finishButton.Text = "&Finish";
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cancelButton.Location = new System.Drawing.Point(412, 326);
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 4;
			this.m_cancelButton.Text = "Cancel";
			// 
			// m_separator
			// 
			this.m_separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_separator.Location = new System.Drawing.Point(8, 314);
			this.m_separator.Size = new System.Drawing.Size(481, 2);
			// 
			// m_pagePanel
			// 
			this.m_pagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_pagePanel.Location = new System.Drawing.Point(0, 0);
			this.m_pagePanel.Name = "m_pagePanel";
			this.m_pagePanel.Size = new System.Drawing.Size(497, 308);
			this.m_pagePanel.TabIndex = 0;
			// 
			// AbstractWizard
			// 
			this.ClientSize = new System.Drawing.Size(497, 360);
			this.Controls.Add(this.m_pagePanel);
			this.Controls.Add(this.m_separator);
			this.Controls.Add(this.m_backButton);
			this.Controls.Add(this.m_nextButton);
			this.Controls.Add(this.m_finishButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the page in the page area in place of the one before.
		/// </summary>
		protected void SetCurrentPage(System.Windows.Forms.Control page)
		{
			// Clearing first keeps one page in the panel at a time; the old page is only removed,
			// not disposed, so it can be shown again later.
			this.m_pagePanel.Controls.Clear();
			// Fill stretches the page over the whole panel, whatever size the page was designed
			// at.
			page.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pagePanel.Controls.Add(page);
			this.current = page;
		}

		/// <summary>
		/// Only the back, cancel and finish flags are read; for example back | next (6) enables
		/// Back and Next and disables Cancel and Finish, while finish alone (16) enables Finish and
		/// disables the other three.
		/// </summary>
		protected void SetAvailableButtons(WizardButtons buttons)
		{
			this.m_backButton.Enabled = (buttons & WizardButtons.back) != 0;
			this.m_cancelButton.Enabled = (buttons & WizardButtons.cancel) != 0;
			this.m_finishButton.Enabled = (buttons & WizardButtons.finish) != 0;
			this.m_nextButton.Enabled = (buttons & WizardButtons.finish) == 0;
		}
	}
}
