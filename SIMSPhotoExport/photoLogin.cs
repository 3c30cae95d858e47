/*
 * Collects a user name and a masked password. Pressing Login passes both texts, untrimmed, to the
 * callback that SetLoginCallback stored last. The lblDone label starts hidden and is left for the
 * owner to show.
 */
using System;
using System.Windows.Forms;

namespace SIMSPhotoExport
{
	/// <summary>
	/// Called with the typed credentials when the Login button is pressed.
	/// </summary>
	public delegate void LoginCallback(string Username, string Password);

	/// <summary>
	/// Login page: the user name and password are handed to the callback that the wizard sets.
	/// </summary>
	public class photoLogin : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.GroupBox loginBox;
		private System.Windows.Forms.Label lblUsername;
		internal System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.Label lblPassword;
		internal System.Windows.Forms.TextBox txtPassword;
		internal System.Windows.Forms.Button btnLogin;
		internal System.Windows.Forms.Label lblDone;
		private LoginCallback callback;

		public photoLogin()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.loginBox = new System.Windows.Forms.GroupBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnLogin = new System.Windows.Forms.Button();
			this.lblDone = new System.Windows.Forms.Label();
			this.loginBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// loginBox
			// 
			this.loginBox.Controls.Add(this.lblUsername);
			this.loginBox.Controls.Add(this.txtUsername);
			this.loginBox.Controls.Add(this.lblPassword);
			this.loginBox.Controls.Add(this.txtPassword);
			this.loginBox.Location = new System.Drawing.Point(16, 16);
			this.loginBox.Name = "loginBox";
			this.loginBox.Size = new System.Drawing.Size(464, 96);
			this.loginBox.TabIndex = 0;
			this.loginBox.TabStop = false;
			this.loginBox.Text = "Login";
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(16, 28);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(96, 20);
			this.lblUsername.Text = "User name:";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(120, 24);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(200, 20);
			this.txtUsername.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(16, 60);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(96, 20);
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(120, 56);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(200, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// btnLogin
			// 
			this.btnLogin.Location = new System.Drawing.Point(376, 120);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(104, 23);
			this.btnLogin.TabIndex = 3;
			this.btnLogin.Text = "Login";
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// lblDone
			// 
			this.lblDone.Location = new System.Drawing.Point(16, 160);
			this.lblDone.Name = "lblDone";
			this.lblDone.Size = new System.Drawing.Size(464, 20);
			this.lblDone.Text = "Logged in. Press Next to continue.";
			this.lblDone.Visible = false;
			// 
			// photoLogin
			// 
			this.Controls.Add(this.loginBox);
			this.Controls.Add(this.btnLogin);
			this.Controls.Add(this.lblDone);
			this.Name = "photoLogin";
			this.Size = new System.Drawing.Size(497, 308);
			this.loginBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the method that the Login button calls.
		/// </summary>
		public void SetLoginCallback(LoginCallback callback)
		{
			this.callback = callback;
		}

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			// With no callback set, a click does nothing, so SetLoginCallback must be called
			// before the page is used.
			if(this.callback != null)
				this.callback(this.txtUsername.Text, this.txtPassword.Text);
		}
	}
}
