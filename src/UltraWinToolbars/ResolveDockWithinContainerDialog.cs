/*
 * Lets a developer resolve a toolbars manager that cannot dock within a form already holding
 * another manager's docking areas. On load, the list is filled from the designer host's container
 * with controls that pass UltraToolbarsManager.CanControlBeDockWithinContainer, with an UltraPanel
 * replaced by its client area. OK acts on the checked option: it leaves the result null, stores
 * the chosen control, or removes the manager from the container. Cancel always removes it. The
 * caller reads SelectedDockWithinContainer afterwards, and only OK sets it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Resources;

using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for ResolveDockWithinContainerDialog.
	/// </summary>
	public class ResolveDockWithinContainerDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox lstEligibleControls;
		private System.Windows.Forms.RadioButton opSetProperty;
		private System.Windows.Forms.RadioButton opDontSetProperty;
		private System.Windows.Forms.RadioButton opCancel;
		private System.Windows.Forms.Button cmdOK;
		/// <summary>
		/// The manager being added; it supplies the designer host and the site name shown in the
		/// cancel option.
		/// </summary>
		private UltraToolbarsManager	toolbarsManager;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label lblChoose;
		private System.Windows.Forms.CheckBox chDontShowDialogAgain;
		
		/// <summary>
		/// Null unless OK was pressed with the set option checked and a list item selected.
		/// </summary>
		private Control				selectedDockWithinContainer;

		internal ResolveDockWithinContainerDialog( UltraToolbarsManager toolbarsManager )
		{
			InitializeComponent();
			this.toolbarsManager = toolbarsManager;

			// Always create as a fixed dialog since otherwise it looks like the user can resize it
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResolveDockWithinContainerDialog));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblHeading = new System.Windows.Forms.Label();
			this.lstEligibleControls = new System.Windows.Forms.ListBox();
			this.lblChoose = new System.Windows.Forms.Label();
			this.opSetProperty = new System.Windows.Forms.RadioButton();
			this.opDontSetProperty = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.opCancel = new System.Windows.Forms.RadioButton();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.chDontShowDialogAgain = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lblHeading
			// 
			this.lblHeading.Location = new System.Drawing.Point(64, 16);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(360, 64);
			this.lblHeading.TabIndex = 0;
			this.lblHeading.Text = "The DockWithinContainer property of the UltraToolbarsManager component cannot be" +
				" set to the form because another UltraToolbarsManager component has already plac" +
				"ed its docking areas on the form.";
			// 
			// lstEligibleControls
			// 
			this.lstEligibleControls.Enabled = false;
			this.lstEligibleControls.Location = new System.Drawing.Point(104, 168);
			this.lstEligibleControls.Name = "lstEligibleControls";
			this.lstEligibleControls.Size = new System.Drawing.Size(296, 69);
			this.lstEligibleControls.TabIndex = 4;
			// 
			// lblChoose
			// 
			this.lblChoose.Location = new System.Drawing.Point(64, 96);
			this.lblChoose.Name = "lblChoose";
			this.lblChoose.Size = new System.Drawing.Size(344, 32);
			this.lblChoose.TabIndex = 1;
			this.lblChoose.Text = "Choose an option for setting the DockWithinContainer property:";
			// 
			// opSetProperty
			// 
			this.opSetProperty.Location = new System.Drawing.Point(88, 152);
			this.opSetProperty.Name = "opSetProperty";
			this.opSetProperty.Size = new System.Drawing.Size(336, 16);
			this.opSetProperty.TabIndex = 3;
			this.opSetProperty.Text = "Set the DockWithinContainer property to the following control:";
			this.opSetProperty.CheckedChanged += new System.EventHandler(this.opSetProperty_CheckedChanged);
			// 
			// opDontSetProperty
			// 
			this.opDontSetProperty.Checked = true;
			this.opDontSetProperty.Location = new System.Drawing.Point(88, 120);
			this.opDontSetProperty.Name = "opDontSetProperty";
			this.opDontSetProperty.Size = new System.Drawing.Size(320, 16);
			this.opDontSetProperty.TabIndex = 2;
			this.opDontSetProperty.TabStop = true;
			this.opDontSetProperty.Text = "Continue without setting the DockWithinContainer property";
			// 
			// label5
			// 
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Location = new System.Drawing.Point(64, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(352, 2);
			this.label5.TabIndex = 8;
			// 
			// opCancel
			// 
			this.opCancel.Location = new System.Drawing.Point(88, 251);
			this.opCancel.Name = "opCancel";
			this.opCancel.Size = new System.Drawing.Size(328, 32);
			this.opCancel.TabIndex = 5;
			this.opCancel.Text = "Cancel the creation of \'{0}\'";
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(352, 292);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 22);
			this.cmdOK.TabIndex = 7;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(480, 288);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.TabStop = false;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// chDontShowDialogAgain
			// 
			this.chDontShowDialogAgain.Location = new System.Drawing.Point(16, 296);
			this.chDontShowDialogAgain.Name = "chDontShowDialogAgain";
			this.chDontShowDialogAgain.Size = new System.Drawing.Size(216, 16);
			this.chDontShowDialogAgain.TabIndex = 6;
			this.chDontShowDialogAgain.Text = "Don\'t show me this dialog again";
			// 
			// ResolveDockWithinContainerDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(442, 322);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                this.chDontShowDialogAgain,
                                this.cmdCancel,
                                this.cmdOK,
                                this.opCancel,
                                this.label5,
                                this.opDontSetProperty,
                                this.opSetProperty,
                                this.lblChoose,
                                this.lstEligibleControls,
                                this.lblHeading,
                                this.pictureBox1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResolveDockWithinContainerDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Resolve DockWithinContainer Property";
			this.Load += new System.EventHandler(this.ResolveDockWithinContainerDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ControlWrapper

		/// <summary>
		/// List box item that holds a candidate control; the list box shows each item through
		/// ToString.
		/// </summary>
		private class ControlWrapper
		{
			private Control control;

			internal ControlWrapper( Control control )
			{
				this.control = control;
			}

			public override string ToString()
			{
				// Reads Site.Name without a null check, so every wrapped control must be sited.
				string text = this.control.Site.Name;

				UltraPanelClientArea clientArea = this.control as UltraPanelClientArea;
																
				// A panel's client area is prefixed with its parent's site name: a parent sited as
				// "p1" and an area sited as "a" give "p1.a".
				if ( clientArea != null )
				{
					System.Windows.Forms.Control parent = Utilities.GetParent(clientArea);

					if ( parent != null )
						text = parent.Site.Name + "." + text;
				}

				return text;
			}

			internal Control Control
			{
				get
				{
					return this.control;
				}
			}
		}

		#endregion ControlWrapper

		private void ResolveDockWithinContainerDialog_Load(object sender, System.EventArgs e)
		{			
			// Replaces the designer-set texts with resource strings before the list is built.
			InitializeDialogStrings();

			IDesignerHost designerHost = this.toolbarsManager.DesignerHost;

			// Eligible controls are listed only while the designer is not loading and has a
			// container; otherwise the list stays empty.
			if ( designerHost != null && 
				designerHost.Loading == false && 
				designerHost.Container != null )
			{
				for( int i = 0; i < designerHost.Container.Components.Count; i++ )
				{
					Control control = designerHost.Container.Components[i] as Control;

					// An UltraPanel is never offered itself; its client area is tested and listed
					// in its place.
					if ( control is UltraPanel )
						control = ((UltraPanel)control).ClientArea;

					if ( UltraToolbarsManager.CanControlBeDockWithinContainer( control, false) )
						this.lstEligibleControls.Items.Add( new ControlWrapper( control ) );
				}
			}

			// With no candidates, only the don't-set and cancel options remain usable. Otherwise
			// the first item is preselected, so choosing the set option always has a selection.
			if ( this.lstEligibleControls.Items.Count < 1)
				this.opSetProperty.Enabled = false;
			else
				this.lstEligibleControls.SelectedIndex = 0;
		}


		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if ( this.opDontSetProperty.Checked )
			{
				// Leave the DockWithinContainer property reference as it is.
			}
			else if ( this.opSetProperty.Checked )
			{
				// Set the DockWithinContainer property to the selected control.
				if ( this.lstEligibleControls.SelectedIndex > -1 )
				{
					// With the set option checked but no selection, the result stays null, the
					// same as leaving the property unset.
					ControlWrapper w = this.lstEligibleControls.Items[this.lstEligibleControls.SelectedIndex] as ControlWrapper;

					if ( w != null )
						this.selectedDockWithinContainer = w.Control;
				}
			}
			else if ( this.opCancel.Checked )
			{
				// Do NOT use the UltraToolbarsManager in the form.
				ProcessCancelOption();
			}

			// The form is hidden rather than disposed, so SelectedDockWithinContainer can still be
			// read afterwards.
			this.Hide();

			// Store the value of the 'dont show me this dialog again' checkbox.
			if ( this.chDontShowDialogAgain.Checked )
			{
				try
				{
					// The value is written only if the key already exists, because OpenSubKey
					// returns null and creates nothing. Any exception is swallowed, so a failed
					// save never blocks the dialog.
					string userKeyName = Registry.CurrentUser.Name;
					RegistryPermission registryPermission = new RegistryPermission( RegistryPermissionAccess.AllAccess, userKeyName );
					if (Utilities.CanAssert)
						registryPermission.Assert();
					using ( RegistryKey subKey = Registry.CurrentUser.OpenSubKey("Software\\Infragistics\\UltraWinToolbars", true) )
					{
						if ( subKey != null )
							subKey.SetValue("SuppressDockWithinContainerResolutionDialog", this.chDontShowDialogAgain.Checked);							
					}
				}
				catch
				{
				}
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel always removes the manager, whatever option is checked.
			ProcessCancelOption();
			this.Hide();
		}
		
		private void opSetProperty_CheckedChanged(object sender, System.EventArgs e)
		{
			// The list follows the set option, so it is enabled only while that option is checked.
			this.lstEligibleControls.Enabled = this.opSetProperty.Checked;
		}

		private void InitializeDialogStrings( )
		{
			// Initialize the dialog with strings from the Resources
			this.Text						= Shared.eb.GetString("ResolveDockWithinContainer_DialogTitle");
			this.lblHeading.Text			= Shared.eb.GetString("ResolveDockWithinContainer_Heading");					
			this.lblChoose.Text				= Shared.eb.GetString("ResolveDockWithinContainer_Choose");

			this.opDontSetProperty.Text		= Shared.eb.GetString("ResolveDockWithinContainer_DontSetProperty");
			this.opSetProperty.Text			= Shared.eb.GetString("ResolveDockWithinContainer_SetProperty");

			// The manager's site name fills the {0} placeholder of the cancel option's text.
			this.opCancel.Text				= Shared.eb.GetString("ResolveDockWithinContainer_CancelCreation",this.toolbarsManager.Site.Name);

			this.chDontShowDialogAgain.Text	= Shared.eb.GetString("ResolveDockWithinContainer_DontShowDialogAgain");           

		}

		/// <summary>
		/// Removes the manager from the designer container, after which it is no longer part of the
		/// form being designed.
		/// </summary>
		private void ProcessCancelOption( )
		{
			IDesignerHost designerHost = this.toolbarsManager.DesignerHost;

			if ( designerHost != null )
			{
				// Find the UltraToolbarsManager instance in the Host Container's component collection.
				for( int i = 0; i < designerHost.Container.Components.Count; i++ )
				{
					// Matches by reference and removes it at most once; if the manager is not in
					// the container, nothing happens.
					if ( designerHost.Container.Components[i] == this.toolbarsManager )
					{
						designerHost.Container.Remove( this.toolbarsManager );
						return;
					}
				}
			}
		}

		internal Control SelectedDockWithinContainer
		{
			get
			{
				return this.selectedDockWithinContainer;
			}
		}
	}
}
