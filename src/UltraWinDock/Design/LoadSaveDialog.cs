/*
 * Lets the user load or save a dock manager's layout as XML or binary. Checking an action enables
 * the browse button, which opens an open or a save file dialog; that dialog's FileOk handler
 * copies the path into the read-only text box. UpdateEnabledState enables OK only once an action,
 * a format and a file name are all set. On OK, a FileStream is opened on that path and passed to
 * the manager's matching load or save method. A failure keeps the dialog open and shows the error,
 * and the stream is closed in every case.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Summary description for LoadSaveDialog.
	/// </summary>
	public class LoadSaveDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioActionLoad;
		private System.Windows.Forms.RadioButton radioActionSave;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Button buttonFileName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelSummary;
		private System.Windows.Forms.GroupBox groupBoxFormat;
		private System.Windows.Forms.RadioButton radioFormatXML;
		private System.Windows.Forms.RadioButton radioFormatBinary;
		private System.Windows.Forms.SaveFileDialog saveFileDockManager;
		private System.Windows.Forms.OpenFileDialog openFileDockManager;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.Label labelAction;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The layout source or target; buttonOk_Click calls its load and save methods.
		/// </summary>
		private UltraDockManager manager = null;

		public LoadSaveDialog( UltraDockManager manager )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.InitializeDialogStrings();
			this.manager = manager;
			Utilities.PositionDialogButtons( "LoadSaveDialogButtonSize", 
				new Button[] {this.buttonCancel, this.buttonOk} );

		}

		/// <summary>
		/// Initialize the localizable captions of the buttons
		/// </summary>
		private void InitializeDialogStrings() 
		{ 
			this.radioActionLoad.Text	= Shared.an.GetString("LoadSaveDlgLoad");
			this.radioActionSave.Text	= Shared.an.GetString("LoadSaveDlgSave");
			this.buttonCancel.Text		= Shared.an.GetString("LoadSaveDlgCancel");
			this.buttonOk.Text			= Shared.an.GetString("LoadSaveDlgOK");
			this.labelSummary.Text		= Shared.an.GetString("LoadSaveDlgSummary");
			this.groupBoxFormat.Text	= Shared.an.GetString("LoadSaveDlgFormat");
			this.radioFormatBinary.Text = Shared.an.GetString("LoadSaveDlgBinary");
			this.radioFormatXML.Text	= Shared.an.GetString("LoadSaveDlgXML");
			this.saveFileDockManager.Title = Shared.an.GetString("LoadSaveDlgSaveLayout");
			this.openFileDockManager.Title = Shared.an.GetString("LoadSaveDlgLoadLayout");
			this.labelFileName.Text		= Shared.an.GetString("LoadSaveDlgFilename");
			this.labelAction.Text		= Shared.an.GetString("LoadSaveDlgAction");
			this.Text					= Shared.an.GetString("LoadSaveDlgTitle");

			// Both file dialogs share one default extension and filter, so the files a save
			// produces match what the load dialog lists.
			this.openFileDockManager.DefaultExt = this.saveFileDockManager.DefaultExt = Shared.an.GetString("LoadSaveDlgFileDialogDefaultExt");
			this.openFileDockManager.Filter = this.saveFileDockManager.Filter = Shared.an.GetString("LoadSaveDlgFileDialogFilter");
			// These replace the titles assigned a few lines above, so these keys are the ones
			// shown.
			this.saveFileDockManager.Title = Shared.an.GetString("LoadSaveDlgFileDialogSaveTitle");
			this.openFileDockManager.Title = Shared.an.GetString("LoadSaveDlgFileDialogLoadTitle");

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
			this.radioActionLoad = new System.Windows.Forms.RadioButton();
			this.radioActionSave = new System.Windows.Forms.RadioButton();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.buttonFileName = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelSummary = new System.Windows.Forms.Label();
			this.groupBoxFormat = new System.Windows.Forms.GroupBox();
			this.radioFormatBinary = new System.Windows.Forms.RadioButton();
			this.radioFormatXML = new System.Windows.Forms.RadioButton();
			this.saveFileDockManager = new System.Windows.Forms.SaveFileDialog();
			this.openFileDockManager = new System.Windows.Forms.OpenFileDialog();
			this.labelFileName = new System.Windows.Forms.Label();
			this.labelAction = new System.Windows.Forms.Label();
			this.groupBoxFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioActionLoad
			// 
			this.radioActionLoad.Location = new System.Drawing.Point( 72, 48 );
			this.radioActionLoad.Name = "radioActionLoad";
			this.radioActionLoad.Size = new System.Drawing.Size( 72, 16 );
			this.radioActionLoad.TabIndex = 2;
			this.radioActionLoad.Text = "&Load";
			this.radioActionLoad.CheckedChanged += new System.EventHandler( this.ActionChanged );
			// 
			// radioActionSave
			// 
			this.radioActionSave.Location = new System.Drawing.Point( 160, 48 );
			this.radioActionSave.Name = "radioActionSave";
			this.radioActionSave.Size = new System.Drawing.Size( 72, 16 );
			this.radioActionSave.TabIndex = 3;
			this.radioActionSave.Text = "&Save";
			this.radioActionSave.CheckedChanged += new System.EventHandler( this.ActionChanged );
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.textBoxFileName.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileName.Location = new System.Drawing.Point( 72, 72 );
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.ReadOnly = true;
			this.textBoxFileName.Size = new System.Drawing.Size( 280, 20 );
			this.textBoxFileName.TabIndex = 5;
			this.textBoxFileName.Text = "";
			// 
			// buttonFileName
			// 
			this.buttonFileName.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.buttonFileName.Enabled = false;
			this.buttonFileName.Location = new System.Drawing.Point( 352, 72 );
			this.buttonFileName.Name = "buttonFileName";
			this.buttonFileName.Size = new System.Drawing.Size( 24, 20 );
			this.buttonFileName.TabIndex = 6;
			this.buttonFileName.Text = "...";
			this.buttonFileName.Click += new System.EventHandler( this.buttonFileName_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 296, 138 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 80, 24 );
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "&Cancel";
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point( 216, 138 );
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size( 80, 24 );
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "&OK";
			this.buttonOk.Click += new System.EventHandler( this.buttonOk_Click );
			// 
			// labelSummary
			// 
			this.labelSummary.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelSummary.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelSummary.Location = new System.Drawing.Point( 8, 8 );
			this.labelSummary.Name = "labelSummary";
			this.labelSummary.Size = new System.Drawing.Size( 368, 32 );
			this.labelSummary.TabIndex = 0;
			this.labelSummary.Text = "Use this dialog to save or load the UltraDockManager settings. The information ca" +
				"n be saved as Binary or XML (SOAP).";
			// 
			// groupBoxFormat
			// 
			this.groupBoxFormat.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right );
			this.groupBoxFormat.Controls.AddRange( new System.Windows.Forms.Control[] {
																						  this.radioFormatBinary,
																						  this.radioFormatXML} );
			this.groupBoxFormat.Location = new System.Drawing.Point( 8, 96 );
			this.groupBoxFormat.Name = "groupBoxFormat";
			this.groupBoxFormat.Size = new System.Drawing.Size( 368, 40 );
			this.groupBoxFormat.TabIndex = 7;
			this.groupBoxFormat.TabStop = false;
			this.groupBoxFormat.Text = "F&ormat";
			// 
			// radioFormatBinary
			// 
			this.radioFormatBinary.Location = new System.Drawing.Point( 120, 16 );
			this.radioFormatBinary.Name = "radioFormatBinary";
			this.radioFormatBinary.Size = new System.Drawing.Size( 88, 16 );
			this.radioFormatBinary.TabIndex = 1;
			this.radioFormatBinary.Text = "&Binary";
			this.radioFormatBinary.CheckedChanged += new System.EventHandler( this.FormatChanged );
			// 
			// radioFormatXML
			// 
			this.radioFormatXML.Location = new System.Drawing.Point( 16, 16 );
			this.radioFormatXML.Name = "radioFormatXML";
			this.radioFormatXML.Size = new System.Drawing.Size( 88, 16 );
			this.radioFormatXML.TabIndex = 0;
			this.radioFormatXML.Text = "&XML";
			this.radioFormatXML.CheckedChanged += new System.EventHandler( this.FormatChanged );
			// 
			// saveFileDockManager
			// 
			this.saveFileDockManager.DefaultExt = "udm";
			this.saveFileDockManager.Filter = "UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*";
			this.saveFileDockManager.Title = "Save UltraDockManager Layout";
			this.saveFileDockManager.FileOk += new System.ComponentModel.CancelEventHandler( this.saveFileDockManager_FileOk );
			// 
			// openFileDockManager
			// 
			this.openFileDockManager.DefaultExt = "udm";
			this.openFileDockManager.Filter = "UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*";
			this.openFileDockManager.Title = "Load UltraDockManager Layout";
			this.openFileDockManager.FileOk += new System.ComponentModel.CancelEventHandler( this.openFileDockManager_FileOk );
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point( 8, 75 );
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size( 56, 13 );
			this.labelFileName.TabIndex = 4;
			this.labelFileName.Text = "&FileName:";
			// 
			// labelAction
			// 
			this.labelAction.AutoSize = true;
			this.labelAction.Location = new System.Drawing.Point( 8, 48 );
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size( 39, 13 );
			this.labelAction.TabIndex = 1;
			this.labelAction.Text = "&Action:";
			// 
			// LoadSaveDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size( 384, 168 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.labelAction,
																		   this.labelFileName,
																		   this.groupBoxFormat,
																		   this.labelSummary,
																		   this.buttonCancel,
																		   this.buttonOk,
																		   this.buttonFileName,
																		   this.textBoxFileName,
																		   this.radioActionSave,
																		   this.radioActionLoad} );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadSaveDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load/Save UltraDockManager Layout";
			this.Load += new System.EventHandler( this.LoadSaveDialog_Load );
			this.groupBoxFormat.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion //Windows Form Designer generated code
		#region Eventhandlers
		private void ActionChanged( object sender, EventArgs e )
		{
			this.UpdateEnabledState( );
		}

		private void buttonFileName_Click( object sender, EventArgs e )
		{
			// The return value of ShowDialog is unused; the text box only changes in the FileOk
			// handlers, so cancelling keeps the previous name.
			if ( this.radioActionLoad.Checked )
			{
				this.openFileDockManager.ShowDialog( this );
			}
			else
			{
				this.saveFileDockManager.ShowDialog( this );
			}
		}

		#region Methods
		private void UpdateEnabledState( )
		{
			// hasFilename is true once either action is chosen, not when a name exists; the text
			// length test below covers the name.
			bool hasFilename = this.radioActionLoad.Checked || 
				this.radioActionSave.Checked;
			bool hasFormat = this.radioFormatBinary.Checked ||
				this.radioFormatXML.Checked;

			this.buttonFileName.Enabled = hasFilename;
			this.buttonOk.Enabled = hasFilename && hasFormat && 
				this.textBoxFileName.Text.Length > 0;
		}
		#endregion //Methods		

		private void LoadSaveDialog_Load(object sender, System.EventArgs e)
		{
			// Read-only text boxes otherwise take the control background color; this makes the box
			// look like a normal input field.
			this.textBoxFileName.BackColor = System.Drawing.SystemColors.Window;
		}

		private void FormatChanged( object sender, EventArgs e )
		{
			this.UpdateEnabledState( );
		}

		private void saveFileDockManager_FileOk( object sender, CancelEventArgs e )
		{
			this.textBoxFileName.Text = this.saveFileDockManager.FileName;
			this.UpdateEnabledState( );
		}

		private void openFileDockManager_FileOk( object sender, CancelEventArgs e )
		{
			this.textBoxFileName.Text = this.openFileDockManager.FileName;
			this.UpdateEnabledState( );
		}

		private void buttonOk_Click( object sender, System.EventArgs e )
		{
			// fs stays null if the FileStream constructor throws, which the finally block checks.
			FileStream fs = null; 
			string fName = this.textBoxFileName.Text;
			bool load = this.radioActionLoad.Checked;
			try
			{
				// OK requires one format to be checked, so false here means binary.
				bool xml = this.radioFormatXML.Checked;

				if ( load )
				{
					fs = new FileStream( fName, FileMode.Open, FileAccess.Read, FileShare.Read );
					if ( xml )
					{
						this.manager.LoadFromXML( fs );
					}
					else
					{
						this.manager.LoadFromBinary( fs );
					}
				}
				else
				{
					// FileMode.Create overwrites an existing file, and FileShare.None keeps it
					// locked while it is written.
					fs = new FileStream( fName, FileMode.Create, FileAccess.Write, FileShare.None );
					if ( xml )
					{
						this.manager.SaveAsXML( fs );
					}
					else
					{
						this.manager.SaveAsBinary( fs );
					}
					
				}
			}
			catch ( Exception ex )
			{
				// Only close if we were successful.
				//
				this.DialogResult = DialogResult.None;

				string msg, caption;
				
				if ( load )
				{
					msg = string.Format("An error occured while attempting to load the layout file ({0}). Exception Details:\n{1}", fName, ex.Message);
					caption = Shared.an.GetString("MsgLoadLayout");
				}
				else
				{
					msg = string.Format("An error occured while attempting to save the UltraDockManager layout to the specified file ({0}). Exception Details:\n{1}", fName, ex.Message);
					caption = Shared.an.GetString("MsgSaveLayout");
				}

				UltraMessageBoxManager.Show(this, msg, caption, 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// The stream is closed on success and on failure alike.
				if ( null != fs )
				{
					fs.Close( );
				}
			}
		}
		#endregion //Eventhandlers
	}
}
