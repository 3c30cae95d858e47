/*
 * Runs a wizard that loads the SIMS .Net assemblies through late binding, logs in, and writes
 * student or staff photos to disk. The Next handler drives the page order: leaving the welcome
 * page runs Bind, the login page calls DoLogin through a callback that sets loggedIn, and the mode
 * page either builds a pastoral tree for picking registration groups or exports at once. doExport
 * chooses students or staff by the text of the selected focus item. Students flow through
 * recursiveExport and parseStudentPhoto, staff through exportStaff, and both end in savePhoto. The
 * binder fields set by Bind and DoLogin are read by every later step, so those two must have run
 * before any export.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaTia.DynamicBinder;

namespace SIMSPhotoExport
{
	/// <summary>
	/// Wizard form whose pages are built in the constructor and switched by their type name in the
	/// Next and Back handlers.
	/// </summary>
	public class PhotoExporter : WizardLib.AbstractWizard
	{
		internal SIMSPhotoExport.photoWelcome welcome;
		internal SIMSPhotoExport.photoLogin login;
		internal SIMSPhotoExport.photoMode mode;
		internal SIMSPhotoExport.photoPastoral past;
		internal SIMSPhotoExport.photoExporting exporting;
		internal SIMSPhotoExport.photoFinish finish;
		/// <summary>
		/// Each binder is null until Bind runs from the welcome page's Next, and Bind runs again on
		/// every pass through that page.
		/// </summary>
		private PrilaTia.DynamicBinder.AssemblyBinder Cache;
		private PrilaTia.DynamicBinder.AssemblyBinder Login;
		private PrilaTia.DynamicBinder.AssemblyBinder Student;
		private PrilaTia.DynamicBinder.AssemblyBinder SchoolOrg;
		private PrilaTia.DynamicBinder.AssemblyBinder SchoolOrgEntities;
		private PrilaTia.DynamicBinder.AssemblyBinder EmployeeProc;
		private PrilaTia.DynamicBinder.AssemblyBinder EmployeeEnt;
		/// <summary>
		/// Set by DoLogin; LoginInstance is also what the Cancel and Finish handlers log out
		/// through.
		/// </summary>
		private PrilaTia.DynamicBinder.InstanceBinder StudentBrowser;
		private PrilaTia.DynamicBinder.InstanceBinder LoginInstance;

		private static void commandLineExecution(string args)
		{
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Becomes true only after every call in DoLogin has succeeded; the Next handler will not
		/// leave the login page while it is false.
		/// </summary>
		private bool loggedIn = false;

		public PhotoExporter()
		{
			// The pages are created after InitializeComponent, and the Load handler shows the
			// first one.
			InitializeComponent();

			welcome = new SIMSPhotoExport.photoWelcome();
			login = new SIMSPhotoExport.photoLogin();
			mode = new SIMSPhotoExport.photoMode();
			past = new SIMSPhotoExport.photoPastoral();
			exporting = new SIMSPhotoExport.photoExporting();
			finish = new SIMSPhotoExport.photoFinish();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// m_backButton
			// 
			this.m_backButton.Name = "m_backButton";
			this.m_backButton.Click += new System.EventHandler(this.m_backButton_Click);
			// 
			// m_nextButton
			// 
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.Click += new System.EventHandler(this.m_nextButton_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
			// 
			// m_finishButton
			// 
			this.m_finishButton.Name = "m_finishButton";
			this.m_finishButton.Click += new System.EventHandler(this.m_finishButton_Click);
			// 
			// m_separator
			// 
			this.m_separator.Name = "m_separator";
			// 
			// PhotoExporter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(497, 360);
			this.Name = "PhotoExporter";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.PhotoExporter_Load);
			this.ResumeLayout(false);

		}
		#endregion



		private void PhotoExporter_Load(object sender, System.EventArgs e)
		{
			SetCurrentPage(welcome);
			string[] ver = Application.ProductVersion.Split(".".ToCharArray());
			string id = ver[0]+"."+ver[1]+"."+ver[2];
			this.Text="Photo Exporter (v."+id+")";
			SetAvailableButtons(WizardButtons.cancel);
		}

		/// <summary>
		/// Handed to the login page as its callback. The controls are disabled and repainted first,
		/// because the login calls block the UI thread and a second click must not start another
		/// login.
		/// </summary>
		private void DoLogin(string Username,string Password)
		{
			try
			{
				login.btnLogin.Enabled=false;
				login.btnLogin.Text="Please Wait...";
				login.loginBox.Enabled=false;
				login.btnLogin.Refresh();
				
				LoginInstance = Login.CreateInstance ("SIMS.Processes.Login");
				// The signature returned here is passed straight into Init together with the same
				// credentials.
				object GUID = LoginInstance.CallMethod("GetDatabaseSignature",new object[]{Username,Password,"TPA1",true});
				LoginInstance.CallMethod ("Init", new object[]{GUID,Username,Password});
				StudentBrowser	= Student.CreateInstance ("SIMS.Processes.StudentBrowseProcess");
				
				login.lblDone.Visible=true;
				SetAvailableButtons(WizardButtons.cancel);
				login.btnLogin.Text="Login";

				// After login, a new DatabaseMode instance is set on the object held in the
				// cache's CurrentDatabase static field.
				InstanceBinder currentDB = new PrilaTia.DynamicBinder.InstanceBinder (Cache.GetStaticField ("SIMS.Entities.Cache","CurrentDatabase"));
				InstanceBinder databaseMode = Cache.CreateInstance ("SIMS.Entities.DatabaseMode");
				currentDB.SetProperty ("DatabaseMode",databaseMode.BoundInstance);

				loggedIn=true;
			}
			catch(Exception ex)
			{
 				// Shows the inner exception's message when there is one, otherwise the exception's
 				// own, then re-enables the controls so the user can try again while loggedIn stays
 				// false.
 				MessageBox.Show("Login Failed. Please check your username and password, and that you have a valid 'connect.ini'.\n\nThe Internal Error was: "+(ex.InnerException==null ? ex.Message : ex.InnerException.Message) , "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				login.btnLogin.Enabled=true;
				login.loginBox.Enabled=true;
				login.btnLogin.Text="Login";
			}
		}

		/// <summary>
		/// Reads SIMSDotNetDirectory from the Setup section of sims.ini in the Windows directory,
		/// binds each assembly from that folder, and points the cache's ConnectINIDirectoryLocation
		/// at the same folder. Any failure shows a message and exits.
		/// </summary>
		private void Bind()
		{
			try
			{
				string simsIni = System.IO.Path.Combine(Environment.GetEnvironmentVariable("windir"),"sims.ini");
				string netDir = ManagedINI.INIManager.ReadKey("Setup","SIMSDotNetDirectory",simsIni);
				
				Cache = new AssemblyBinder (System.IO.Path.Combine(netDir , "cache.dll"));
				Login = new AssemblyBinder (System.IO.Path.Combine(netDir , "loginprocesses.dll"));
				Student = new  AssemblyBinder (System.IO.Path.Combine(netDir , "student processes.dll"));
				SchoolOrg = new  AssemblyBinder (System.IO.Path.Combine(netDir , "SchoolOrganiserProcesses.dll"));
				SchoolOrgEntities = new  AssemblyBinder (System.IO.Path.Combine(netDir , "SchoolOrganiserEntities.dll"));
				EmployeeProc = new  AssemblyBinder (System.IO.Path.Combine(netDir , "EmployeeProcesses.dll"));
				EmployeeEnt = new  AssemblyBinder (System.IO.Path.Combine(netDir , "EmployeeEntities.dll"));
				Cache.SetStaticField("SIMS.Entities.Cache","ConnectINIDirectoryLocation",netDir);
			}
			catch(Exception)
			{
				MessageBox.Show("An error has occured binding to SIMS .Net. Please ensure you have a valid 'sims.ini' in your Windows Directory, and that SIMS .net is installed.","Initial Binding Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}
		}

		/// <summary>
		/// Advances the wizard according to the page shown now, setting the buttons each page
		/// allows.
		/// </summary>
		private void m_nextButton_Click(object sender, System.EventArgs e)
		{
			switch(this.current.GetType().Name)
			{
				case "photoWelcome":
					Bind();
					login.SetLoginCallback(new LoginCallback(DoLogin));
					SetCurrentPage(login);
					SetAvailableButtons(WizardButtons.cancel | WizardButtons.back | WizardButtons.next);
					// Next stays on under these flags, but on the login page it leads on only once
					// the login callback has logged the user in.
					if(loggedIn)
					{
						// When a login has already succeeded, Next is turned off on the login
						// page.
						SetAvailableButtons(WizardButtons.cancel | WizardButtons.back);
						return;
					}

					break;
				case "photoLogin":
					if(!loggedIn)
						break;
					SetCurrentPage(mode);
					SetAvailableButtons(WizardButtons.cancel | WizardButtons.back);
					break;
				case "photoMode":
					
					// Index 0 leads to the pastoral tree for choosing groups; any other index
					// skips it and exports at once.
					if(mode.Focus.SelectedIndex==0)
					{
						accumulatePastoralTree();
						SetCurrentPage(past);
						SetAvailableButtons(WizardButtons.cancel | WizardButtons.back | WizardButtons.next);
						
					}
					else
					{
						SetCurrentPage(exporting);
						SetAvailableButtons(WizardButtons.cancel | WizardButtons.back | WizardButtons.next | WizardButtons.export);
						// Repaints the exporting page before the export, which runs on the UI
						// thread and blocks painting until it ends.
						this.Refresh();
						doExport();
						exporting.Done.Visible=true;
						SetAvailableButtons(WizardButtons.cancel);
					}
					break;
				// Exports the groups checked in the pastoral tree.
				case "photoPastoral":
					SetCurrentPage(exporting);
					SetAvailableButtons(WizardButtons.cancel | WizardButtons.next);
					this.Refresh();
					doExport();
					SetAvailableButtons(WizardButtons.cancel);
					break;
				case "photoExporting":
					SetCurrentPage(finish);
					SetAvailableButtons(WizardButtons.finish);
					break;
				default:
					MessageBox.Show("The next button leads to an undefined page. This is an internal error, and shouldn't have happened. Please contact PrilaTia","Internal Page Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					break;
			}
		}

		[STAThread]
		private static void Main()
		{		
			Application.Run(new PhotoExporter());
		}

		/// <summary>
		/// values[0] is the forename, values[1] the surname and an optional values[2] the admission
		/// number. With "{Surname}_{Forename}" and "Ann", "Lee" the result is "Lee_Ann". Staff
		/// calls pass two values, so an {Adno} token stays in their names as literal text.
		/// </summary>
		private string filenameReplacement(string nameFormat,params string[] values)
		{
			string filename = nameFormat;

			filename = filename.Replace("{Surname}",values[1]);
			filename = filename.Replace("{Forename}",values[0]);
			if(values.Length>2)
				filename=filename.Replace("{Adno}",values[2]);
			
			return filename;
		}

		private void m_cancelButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A failed logout is ignored, including the case where no login has happened yet,
				// so Cancel still reaches Application.Exit.
				LoginInstance.CallMethod("Logout");
			}catch(Exception){}
			Application.Exit();
		}

		private void doExport()
		{
			// The choice rests on the text of the selected focus item; any text other than
			// "Student" or "Staff" shows an error and exits.
			switch(mode.Focus.Items[mode.Focus.SelectedIndex].ToString())
			{
				case "Student":
					exportStudents();
					break;
				case "Staff":
					exportStaff();
					break;
				default:
					MessageBox.Show("Unknown Focus. Please inform PrilaTia of this error. Application Exiting.","Internal Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					Application.Exit();
					break;
			}
			exporting.Done.Visible=true;
		}

		/// <summary>
		/// Counts checked nodes whose Tag type name matches and does not look below them; any other
		/// node is searched recursively. For a year with three groups, two of them checked, the
		/// result is 2, which matches the one progress step parseStudentPhoto adds per exported
		/// group.
		/// </summary>
		private int countTerminalNodes(TreeNode node,string typeName)
		{
			int retVal=0;
			foreach(TreeNode tn in node.Nodes)
			{
				if(tn.Tag.GetType().Name==typeName && tn.Checked)
					retVal++;
				else
					retVal+=countTerminalNodes(tn,typeName);
			}

			return retVal;
		}

		/// <summary>
		/// A null image is skipped, with nothing shown or saved. Otherwise the image is stamped if
		/// asked, its folder is created when missing, and the person and image are shown before
		/// saving in the format chosen on the mode page.
		/// </summary>
		private void savePhoto(Image image, string Filename,string Person)
		{
			if(image!=null)
			{
				if(mode.Stamp.Checked && image!=null)
					image = stampImage(image);
			
				string ph = System.IO.Path.GetDirectoryName (Filename);
			
				if(!System.IO.Directory.Exists(ph))
					System.IO.Directory.CreateDirectory(ph);

				exporting.Activity.Text = Person;
				exporting.Photo.Image=image;
				exporting.Refresh();
				
				image.Save(Filename,(System.Drawing.Imaging.ImageFormat)mode.Format.Items[mode.Format.SelectedIndex]);
				
			}
		}

		private Image stampImage(Image i)
		{
			// Draws two translucent white lines (alpha 70) onto the image itself and returns the
			// same object. The font starts at 15 points and shrinks one point at a time until the
			// first line fits within 90% of the width. Below 4 points it throws.
			Graphics g = Graphics.FromImage(i);
			
			System.Drawing.Drawing2D.Matrix	matrix = g.Transform;
			matrix.RotateAt(0.0f, new PointF(i.Width/2,i.Height/2), System.Drawing.Drawing2D.MatrixOrder.Append); // Set up rotation matrix
			g.Transform=matrix;
				
			string message = "Exported from";
			string message2 = "SIMS .Net";
				
			SolidBrush sb = new SolidBrush(Color.FromArgb(70,255,255,255));
			Font font = new Font("Comic Sans MS",15,FontStyle.Bold);
				
			float xPos2;	// X position of the centred second line
			// Only the first line is measured for fit.
			while((xPos2=g.MeasureString(message,font).Width)>i.Width*0.9)
			{
				if(font.Size-1 < 4)
					throw new Exception("Branding Text could not fit on photo.");
				Font smaller = new Font("Comic Sans MS",font.Size-1,FontStyle.Bold);
				font.Dispose();
				font = smaller;
			}
			// xPos2 holds the measured width of the first line when the loop ends, so this turns it
			// into a left offset that centres the line. xPos2 is then reused as the centred offset
			// of the second line. For example, a 200px wide photo with a 150px line gives an
			// offset of 25.
			float xPos = (i.Width - xPos2)/2;
			xPos2 = (i.Width - g.MeasureString(message2,font).Width)/2;
				
			// Both lines start two-thirds down the photo, with the second 18 pixels lower; a 300
			// pixel tall photo puts them at 200 and 218.
			float yPos = (i.Height) / 1.5f ;
			float yPos2 = ((i.Height) / 1.5f) + 18;
											
												
			g.DrawString(message, 
				font, 
				sb, 
				new RectangleF(new PointF(xPos,yPos),new SizeF(i.Size.Width,i.Size.Height)));
			g.DrawString(message2, 
				font, 
				sb, 
				new RectangleF(new PointF(xPos2,yPos2),new SizeF(i.Size.Width,i.Size.Height)));
			font.Dispose();
			sb.Dispose();
			g.Dispose();
			
			return i;
		}


		/// <summary>
		/// Builds a school, tier, year and registration group tree from the year group setup loaded
		/// for now, storing each bound object in its node's Tag so the export can find groups by
		/// Tag type name. The tree is cleared first so revisiting the page does not duplicate
		/// nodes.
		/// </summary>
		private void accumulatePastoralTree()
		{
			try
			{
				
				InstanceBinder pastoral = SchoolOrg.CreateInstance("SIMS.Processes.YearGroupsSetup");
				pastoral.CallMethod("Load",new object[]{DateTime.Now});
	
				past.SelectedPeople.Nodes.Clear();

				InstanceBinder school = new PrilaTia.DynamicBinder.InstanceBinder (Cache.GetStaticField ("SIMS.Entities.Cache","CurrentSchool"));
				TreeNode schoolNode = new TreeNode(school.GetProperty("SchoolName").ToString());
				past.SelectedPeople.Nodes.Add(schoolNode);

				foreach(object o in (System.Collections.IEnumerable)pastoral.GetProperty("Tiers"))
				{
					InstanceBinder pt = new InstanceBinder(o);
					TreeNode ptNode = new TreeNode(pt.GetProperty("Description").ToString());

					
					foreach(object py in (System.Collections.IEnumerable)pt.GetProperty("PastoralYears"))
					{
						InstanceBinder pyInst = new InstanceBinder(py);
						TreeNode pyNode = new TreeNode(py.ToString());

						// Slashes are swapped out because, in hierarchical mode, node.FullPath
						// becomes part of the file path and a slash would add folder levels.
						pyNode.Text=pyNode.Text.Replace("\\"," + ");
						pyNode.Text=pyNode.Text.Replace("/"," + ");
						
						foreach(object rg in (System.Collections.IEnumerable)pyInst.GetProperty("RegistrationGroups"))
						{
							InstanceBinder rgInst = new InstanceBinder(rg);
							TreeNode rgNode = new TreeNode(rgInst.GetProperty("Description").ToString().Replace("/",", "));
							rgNode.Tag=rg;
							pyNode.Nodes.Add(rgNode);

						}						
						pyNode.Tag=py;
						ptNode.Nodes.Add(pyNode);
					}
					ptNode.Tag=o;
					schoolNode.Nodes.Add(ptNode);
						
				
				}
			}
			catch(Exception)
			{
				MessageBox.Show("An error occured accumulating the Pastoral Tree. Please contact PrilaTia.\nThe Application will now exit to prevent Data Loss.","Internal Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
				Application.Exit();
			}
		}

		private void exportStudents()
		{
			// The progress maximum is the number of checked groups, since the bar moves once per
			// group.
			exporting.Progress.Maximum = countTerminalNodes(past.SelectedPeople.Nodes[0],"RegistrationGroup");
			recursiveExport(past.SelectedPeople.Nodes[0]);
		}

		private void exportStaff()
		{
			// Loads every employee with wildcard filters, sets the progress maximum to their count
			// and steps once per employee. Files go straight into the chosen folder with no
			// hierarchy.
			InstanceBinder be = EmployeeProc.CreateInstance("SIMS.Processes.BrowseEmployee");
			System.Type ft = EmployeeProc.GetEnum("SIMS.Processes.EmployeeFilter");
			be.CallMethod("Load",new object[]{System.Enum.Parse( ft, "All" ), "%","%","%","%","%",true, System.DateTime.Now});
			InstanceBinder emps = new InstanceBinder(be.GetProperty("Employees"));
			exporting.Progress.Maximum=(int)emps.GetProperty("Count");
			foreach(object o in (System.Collections.IEnumerable)emps.BoundInstance)
			{
				InstanceBinder em = new InstanceBinder(o);
				string name = filenameReplacement(mode.Filenames.Items[mode.Filenames.SelectedIndex].ToString(),(string)em.GetProperty("Forename"),(string)em.GetProperty("Surname"));
				savePhoto((Image)em.GetProperty("Photo"), createPhotoPath(name),name);
				exporting.Progress.Value+=1;
			}
		}

		/// <summary>
		/// A checked registration group is exported and its children are not visited; every other
		/// node passes the call down to its children. The root has a null Tag, which the first test
		/// allows for.
		/// </summary>
		private void recursiveExport(TreeNode node)
		{
			if(node.Tag!=null && node.Tag.GetType().Name == "RegistrationGroup" && node.Checked)
			{
				object collection;
				// "Normal" loads each member in full; any other mode uses one browse query per
				// group.
				if(mode.Mode.Items[mode.Mode.SelectedIndex].ToString()=="Normal")
				{
					exporting.Activity.Text="<Enumerating Group>";
					collection=getStudentsByMembershipNormal(node);
				}
				else
				{
					collection=getStudentsByMembershipFast(node);
				}
				parseStudentPhoto(node,collection);
			}
			else
			{
				foreach(TreeNode tn in node.Nodes)
				{
					recursiveExport(tn);
				}
			}
			
		}

		/// <summary>
		/// Loads the group's memberships, then loads read-only student information once per member
		/// to obtain each Student object, so the work grows with the group's size.
		/// </summary>
		private object getStudentsByMembershipNormal(TreeNode node)
		{
			InstanceBinder baseCollection = SchoolOrgEntities.CreateInstance("SIMS.Entities.BaseGroupCollection");
			ArrayList students = new ArrayList();
			InstanceBinder memberships = SchoolOrg.CreateInstance("SIMS.Processes.MaintainPastoralMemberships",DateTime.Now);
			memberships.CallMethod("Load",node.Tag,baseCollection.BoundInstance);
			foreach(object o in (System.Collections.IEnumerable)memberships.GetProperty("AllMemberships"))
			{
				InstanceBinder member = new InstanceBinder(o);
				
				InstanceBinder student = Student.CreateInstance("SIMS.Processes.EditStudentInformationReadOnly");
				student.CallMethod("Load",member.GetProperty("StudentSummary"),System.DateTime.Now);

				students.Add(student.GetProperty("Student"));
			}

			return students;
		}

		private object getStudentsByMembershipFast(TreeNode node)
		{
			InstanceBinder group = new InstanceBinder(node.Tag);
			InstanceBinder sbp = Student.CreateInstance("SIMS.Processes.StudentBrowseProcess");
			// Asks for on-roll students whose group matches this group's Description, with "%"
			// wildcards in the other filters.
			return sbp.CallMethod("GetStudents","On Roll","%","%",group.GetProperty("Description"),"%","%","%",DateTime.Now,true);
		}

		/// <summary>
		/// With a folder of "Photos", a name of "Lee_Ann" and the Jpeg format, the result is
		/// "Photos\Lee_Ann.Jpeg", because ImageFormat's ToString gives the format name.
		/// </summary>
		private string createPhotoPath(string name)
		{
			string original = System.IO.Path.Combine(mode.Path.Text,name);
			return original+"."+((System.Drawing.Imaging.ImageFormat)mode.Format.Items[mode.Format.SelectedIndex]).ToString();
		}

		/// <summary>
		/// Builds each student's path from the chosen folder, the node's FullPath in hierarchical
		/// mode, the formatted name and the format extension. The on-screen label uses
		/// ChosenFullName rather than the file name.
		/// </summary>
		private void parseStudentPhoto(TreeNode node,object col)
		{
			string path="";
			foreach(object o in (System.Collections.IEnumerable)col)
			{
				InstanceBinder student = new InstanceBinder(o);
				string name = filenameReplacement(mode.Filenames.Items[mode.Filenames.SelectedIndex].ToString(),(string)student.GetProperty("Forename"),(string)student.GetProperty("Surname"),(string)student.GetProperty("AdmissionNumber"));
				path=mode.Path.Text;
				if(mode.Hierarchical.Checked)
					path = System.IO.Path.Combine(path,node.FullPath);
				path = System.IO.Path.Combine(path,name);
				
				
				string ChosenName = student.GetProperty("ChosenFullName").ToString();
				Image photo = (Image)student.GetProperty("Photo");
				path=path+"."+((System.Drawing.Imaging.ImageFormat)mode.Format.Items[mode.Format.SelectedIndex]).ToString();
				savePhoto(photo,path,ChosenName);
				
			}
			// Progress moves once per group, not per student, to match countTerminalNodes.
			exporting.Progress.Value+=1;
			exporting.Activity.Text="(Finished)\n";
		}

		/// <summary>
		/// Moves back one page according to the page shown now, and sets the buttons for that page.
		/// </summary>
		private void m_backButton_Click(object sender, System.EventArgs e)
		{
			switch(this.current.GetType().Name)
			{
				case "photoLogin":
					SetCurrentPage(welcome);
					SetAvailableButtons(WizardButtons.cancel);
					break;
				case "photoMode":
					SetCurrentPage(login);
					SetAvailableButtons(WizardButtons.cancel | WizardButtons.back);
					break;
				case "photoPastoral":
					SetCurrentPage(mode);
					SetAvailableButtons(WizardButtons.cancel | WizardButtons.back);
					break;
				case "photoExporting":
					SetCurrentPage(finish);
					SetAvailableButtons(WizardButtons.cancel | WizardButtons.back | WizardButtons.next | WizardButtons.export | WizardButtons.finish);
					break;
				default:
					MessageBox.Show("The next button leads to an undefined page. This is an internal error, and shouldn't have happened. Please contact PrilaTia","Internal Page Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					Application.Exit();
					break;
			}
		}

		/// <summary>
		/// Logs out, ignoring any failure, then exits the application.
		/// </summary>
		private void m_finishButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				LoginInstance.CallMethod("Logout");
			}catch(Exception){}
			Application.Exit();
		}
	}
}
