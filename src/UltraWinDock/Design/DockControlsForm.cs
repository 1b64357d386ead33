/*
 * Shows the controls passed in as a reorderable list, excluding non-controls and DockControlBase
 * instances, next to two combos for the docked location and child pane style. ProcessDockRequest
 * turns that state into one DockAreaPane holding a DockableControlPane per list item, in list
 * order, and adds it to the manager's DockAreas. OK does nothing itself, so the caller reads the
 * form after it closes. The combos are only filled in the Load handler, so ProcessDockRequest
 * needs the form to have been shown first: unboxing a null SelectedItem to an enum throws.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinDock.Design
{
    /// <summary>
    /// Summary description for DockControlsForm.
    /// </summary>
    public class DockControlsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox comboDockedLocation;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelDockedLocation;
        private System.Windows.Forms.Label labelSelectedControls;
        private DockControlsForm.ButtonWithoutFocus buttonUp;
        private DockControlsForm.ButtonWithoutFocus buttonDown;
        private System.Windows.Forms.Label labelGroupType;
        private System.Windows.Forms.ComboBox comboChildPaneStyle;
        private System.Windows.Forms.ListView listViewControls;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Supplied by the constructor and read by InitializeListView, so a null manager keeps OK
        /// disabled.
        /// </summary>
        private UltraDockManager manager = null;

        public DockControlsForm( UltraDockManager manager, ICollection controls )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.manager = manager;
            // Must follow the manager assignment, since InitializeListView uses this.manager to
            // enable OK.
            this.InitializeListView( controls );

			this.InitializeLocalizedCaptions();

			Utilities.PositionDialogButtons( "DockControlsFormButtonSize", new Button[] {this.buttonCancel, this.buttonOk} );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( DockControlsForm ) );
			this.listViewControls = new System.Windows.Forms.ListView();
			this.comboDockedLocation = new System.Windows.Forms.ComboBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelDockedLocation = new System.Windows.Forms.Label();
			this.labelSelectedControls = new System.Windows.Forms.Label();
			this.buttonUp = new DockControlsForm.ButtonWithoutFocus();
			this.buttonDown = new DockControlsForm.ButtonWithoutFocus();
			this.labelGroupType = new System.Windows.Forms.Label();
			this.comboChildPaneStyle = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// listViewControls
			// 
			this.listViewControls.Anchor = ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.listViewControls.LabelEdit = true;
			this.listViewControls.Location = new System.Drawing.Point( 8, 24 );
			this.listViewControls.MultiSelect = false;
			this.listViewControls.Name = "listViewControls";
			this.listViewControls.Size = new System.Drawing.Size( 274, 88 );
			this.listViewControls.TabIndex = 1;
			this.listViewControls.View = System.Windows.Forms.View.List;
			this.listViewControls.SelectedIndexChanged += new System.EventHandler( this.listViewControls_SelectedIndexChanged );
			// 
			// comboDockedLocation
			// 
			this.comboDockedLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDockedLocation.Location = new System.Drawing.Point( 112, 120 );
			this.comboDockedLocation.Name = "comboDockedLocation";
			this.comboDockedLocation.Size = new System.Drawing.Size( 200, 21 );
			this.comboDockedLocation.TabIndex = 5;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point( 160, 176 );
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size( 72, 24 );
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "&OK";
			this.buttonOk.Click += new System.EventHandler( this.buttonOk_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 240, 176 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 72, 24 );
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "&Cancel";
			// 
			// labelDockedLocation
			// 
			this.labelDockedLocation.AutoSize = true;
			this.labelDockedLocation.Location = new System.Drawing.Point( 8, 122 );
			this.labelDockedLocation.Name = "labelDockedLocation";
			this.labelDockedLocation.Size = new System.Drawing.Size( 103, 13 );
			this.labelDockedLocation.TabIndex = 4;
			this.labelDockedLocation.Text = "DockArea Location:";
			// 
			// labelSelectedControls
			// 
			this.labelSelectedControls.AutoSize = true;
			this.labelSelectedControls.Location = new System.Drawing.Point( 8, 8 );
			this.labelSelectedControls.Name = "labelSelectedControls";
			this.labelSelectedControls.Size = new System.Drawing.Size( 97, 13 );
			this.labelSelectedControls.TabIndex = 0;
			this.labelSelectedControls.Text = "Selected Controls:";
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.buttonUp.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonUp.Image" ) ) );
			this.buttonUp.Location = new System.Drawing.Point( 288, 40 );
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size( 24, 24 );
			this.buttonUp.TabIndex = 2;
			this.buttonUp.Click += new System.EventHandler( this.buttonUp_Click );
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.buttonDown.Image = ( (System.Drawing.Image)( resources.GetObject( "buttonDown.Image" ) ) );
			this.buttonDown.Location = new System.Drawing.Point( 288, 72 );
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size( 24, 24 );
			this.buttonDown.TabIndex = 3;
			this.buttonDown.Click += new System.EventHandler( this.buttonDown_Click );
			// 
			// labelGroupType
			// 
			this.labelGroupType.AutoSize = true;
			this.labelGroupType.Location = new System.Drawing.Point( 8, 148 );
			this.labelGroupType.Name = "labelGroupType";
			this.labelGroupType.Size = new System.Drawing.Size( 91, 13 );
			this.labelGroupType.TabIndex = 6;
			this.labelGroupType.Text = "Child Pane Style:";
			// 
			// comboChildPaneStyle
			// 
			this.comboChildPaneStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboChildPaneStyle.Location = new System.Drawing.Point( 112, 144 );
			this.comboChildPaneStyle.Name = "comboChildPaneStyle";
			this.comboChildPaneStyle.Size = new System.Drawing.Size( 200, 21 );
			this.comboChildPaneStyle.TabIndex = 7;
			// 
			// DockControlsForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size( 322, 206 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.comboChildPaneStyle,
																		   this.labelGroupType,
																		   this.labelSelectedControls,
																		   this.labelDockedLocation,
																		   this.buttonDown,
																		   this.buttonUp,
																		   this.buttonCancel,
																		   this.buttonOk,
																		   this.comboDockedLocation,
																		   this.listViewControls} );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DockControlsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New DockArea";
			this.Load += new System.EventHandler( this.DockControlsForm_Load );
			this.ResumeLayout( false );

		}
		#region Methods
		private void DockControlsForm_Load( object sender, EventArgs e )
		{
			// Each combo starts on the given default value: DockedLeft for the location,
			// VerticalSplit for the pane style.
			this.InitializeCombo( this.comboDockedLocation, DockedLocation.DockedLeft );
			this.InitializeCombo( this.comboChildPaneStyle, ChildPaneStyle.VerticalSplit );

			// sort the combos
			this.SortCombo( this.comboChildPaneStyle );
			this.SortCombo( this.comboDockedLocation );
		}

		/// <summary>
		/// Turning on Sorted reorders the items by their display text and can move the selection,
		/// so the selected item is saved first and restored afterwards, keeping the default chosen
		/// in InitializeCombo.
		/// </summary>
		private void SortCombo( ComboBox combo )
		{
			object currentItem = combo.SelectedItem;
			combo.Sorted = true;
			combo.SelectedItem = currentItem;
		}

		/// <summary>
		/// Adds one boxed enum value per name that Enum.GetNames returns for the default's type and
		/// selects the one equal to the default. Two names sharing one value parse to the same
		/// value, so the later of them ends up selected.
		/// </summary>
		private void InitializeCombo( ComboBox cbo, Enum defaultEnum )
		{
            if ( null == cbo )
            {
                return;
            }

			Type enumType = defaultEnum.GetType( );

			cbo.Items.Clear( );
			string[] strNames = Enum.GetNames( enumType );
            foreach (string name in strNames)
			{
                object item = Enum.Parse( enumType, name );

				int m_Item = cbo.Items.Add( item );
				if(defaultEnum.Equals( item ))
					cbo.SelectedIndex = m_Item;
			}
		}

		private void InitializeListView( ICollection controls )
		{
			if ( controls != null )
			{
				foreach ( object item in controls )
				{
					Control control = item as Control;

					// Items that are not controls, and dock controls themselves, are skipped.
					if ( null != control && ! ( control is DockControlBase ) )
					{
                        // A sited control shows its site name, otherwise its Name; the Tag keeps
                        // the control itself for ProcessDockRequest.
                        string text = ( null == control.Site ) ? control.Name : control.Site.Name;
						ListViewItem items = new ListViewItem( text );
						items.Tag = control;
						this.listViewControls.Items.Add( items );
					}
				}
			}

			this.UpdateUpDownButtonStates( );
			// A null or filtered-empty collection leaves the list empty and OK disabled.
			this.buttonOk.Enabled = 0 < this.listViewControls.Items.Count && null != this.manager;
		}
		#endregion //Methods	
		#region Eventhandlers
		private void buttonOk_Click( object sender, System.EventArgs e )
		{
			// Do not dispose the dialog as we need to be able to pull info from
			// it later. In this case the only info we need is the controls.
		}

		internal void ProcessDockRequest( )
		{
			DockedLocation location = ( DockedLocation )this.comboDockedLocation.SelectedItem;
			DockAreaPane dock = new DockAreaPane( location );
			dock.ChildPaneStyle = ( ChildPaneStyle )this.comboChildPaneStyle.SelectedItem;
			foreach ( ListViewItem item in this.listViewControls.Items )
			{
				// LabelEdit is on, so item.Text may be a name the user edited, and it becomes the
				// pane's text.
				DockableControlPane pane = new DockableControlPane( null, item.Text, item.Tag as Control );
				dock.Panes.Add( pane );
			}

			if ( location == DockedLocation.Floating )
				dock.FloatingLocation = MousePosition;

			manager.DockAreas.Add( dock );
		}

		private void listViewControls_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.UpdateUpDownButtonStates( );
		}

		/// <summary>
		/// With three items, selecting index 0 enables only Down, index 2 only Up, and index 1
		/// both.
		/// </summary>
		private void UpdateUpDownButtonStates( )
		{
			if ( 0 == this.listViewControls.SelectedIndices.Count )
			{
				this.buttonDown.Enabled = this.buttonUp.Enabled = false;
			}
			else
			{
				int index = this.listViewControls.SelectedIndices[ 0 ];
				this.buttonUp.Enabled = 0 < index;
				this.buttonDown.Enabled = index < this.listViewControls.Items.Count - 1;
			}
		}
		private void buttonUp_Click( object sender, System.EventArgs e )
		{
			this.MoveSelectedItem( this.listViewControls, true );

		}

		private void buttonDown_Click( object sender, System.EventArgs e )
		{
			this.MoveSelectedItem( this.listViewControls, false );
		}
		#endregion //Eventhandlers


		#region "Subclasses"
        /// <summary>
        /// Turning off Selectable keeps the button from taking focus when clicked, so the list view
        /// keeps its selection and can be moved repeatedly.
        /// </summary>
        [ToolboxItem(false)]
        internal class ButtonWithoutFocus : System.Windows.Forms.Button
        {
            public ButtonWithoutFocus() : base()
            {
                this.SetStyle( ControlStyles.Selectable, false);
            }
        }
		#endregion //Subclasses

		#region "Helper methods"
		private void MoveSelectedItem( ListView listView, bool up )
		{
			// Verify that its a ListView and that it has at least
			// one item selected.
			ListView listViewMoving = listView as ListView;
			if (listViewMoving == null ||
				listViewMoving.SelectedItems.Count == 0)
				return;

			// Now that we're guaranteed to have a selected item, 
			// get the index of the selection
			int index = listViewMoving.SelectedIndices[0];
							
			// get the item to be moved
			ListViewItem itemMoving = listViewMoving.SelectedItems[0];

			// Adjust the index so that we know where the item
			// should moved to
			if (up)
				--index;
			else
				++index;

			// Clamp the index to make sure its within range
			index = Math.Max(0, Math.Min(index, listViewMoving.Items.Count - 1));

			listViewMoving.Items.Remove(itemMoving);
			listViewMoving.Items.Insert(index, itemMoving);
		}

		/// <summary>
		/// Gets any localized values and assigns them to the proper properties.
		/// </summary>
		private void InitializeLocalizedCaptions()
		{
			this.buttonCancel.Text		= Infragistics.Shared.an.GetString("DockControlsDlgCancel");
			this.buttonOk.Text			= Infragistics.Shared.an.GetString("DockControlsDlgOK");
			this.labelDockedLocation.Text = Infragistics.Shared.an.GetString("DockControlsDlgDockedLocation");
			this.labelSelectedControls.Text = Infragistics.Shared.an.GetString("DockControlsDlgSelectedControls");
			this.labelGroupType.Text	= Infragistics.Shared.an.GetString("DockControlsDlgGroupType");
			this.Text					= Infragistics.Shared.an.GetString("DockControlsDlgTitle");

		}
		#endregion //"Helper methods"
	}
}
