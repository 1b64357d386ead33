using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class of the designer editors that drop down a list of entries and store the one chosen.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( false )]
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		#region Private Vars

		private IWindowsFormsEditorService editorService;
		private bool cancelled;

		#endregion // Private Vars

		#region Base Class Overrides

		#region GetEditStyle
		/// <summary>
		/// The list drops down.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}
		#endregion // GetEditStyle

		#region EditValue
		/// <summary>
		/// Drops down the list of entries with the current one selected, and returns the entry chosen, or the value when none was.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if ( provider == null )
				return value;

			IWindowsFormsEditorService service = provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService;
			if ( service == null )
				return value;

			object currentEntry = value;
			object[] items = this.GetListItems( context, provider, value, ref currentEntry );

			using ( ListBox listbox = new ListBox() )
			{
				this.InitializeListBox( listbox );

				if ( items != null )
					listbox.Items.AddRange( items );

				if ( currentEntry != null )
					listbox.SelectedItem = currentEntry;

				listbox.Click += new EventHandler( this.OnListBoxClick );
				listbox.KeyDown += new KeyEventHandler( this.OnListBoxKeyDown );

				this.editorService = service;
				this.cancelled = false;
				try
				{
					service.DropDownControl( listbox );
				}
				finally
				{
					this.editorService = null;
				}

				if ( this.cancelled || listbox.SelectedIndex < 0 )
					return value;

				return this.ValidateEditItem( context, provider, value, listbox.SelectedItem );
			}
		}
		#endregion // EditValue

		#endregion // Base Class Overrides

		#region Protected Methods

		#region InitializeListBox
		/// <summary>
		/// Sets up the list box before the entries are added.
		/// </summary>
		/// <param name="listbox">The list box that drops down.</param>
		protected virtual void InitializeListBox( ListBox listbox )
		{
			listbox.BorderStyle = BorderStyle.None;
			listbox.IntegralHeight = true;
		}
		#endregion // InitializeListBox

		#region GetListItems
		/// <summary>
		/// Returns the entries of the list; currentEntry may be changed to the entry to select.
		/// </summary>
		protected abstract object[] GetListItems( ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry );
		#endregion // GetListItems

		#region ValidateEditItem
		/// <summary>
		/// Returns the value to store for the entry chosen.
		/// </summary>
		protected virtual object ValidateEditItem( ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry )
		{
			return selectedEntry;
		}
		#endregion // ValidateEditItem

		#endregion // Protected Methods

		#region Event Handlers

		private void OnListBoxClick( object sender, EventArgs e )
		{
			if ( this.editorService != null )
				this.editorService.CloseDropDown();
		}

		private void OnListBoxKeyDown( object sender, KeyEventArgs e )
		{
			if ( this.editorService == null )
				return;

			if ( e.KeyCode == Keys.Escape )
			{
				this.cancelled = true;
				this.editorService.CloseDropDown();
			}
			else if ( e.KeyCode == Keys.Enter )
			{
				this.editorService.CloseDropDown();
			}
		}

		#endregion // Event Handlers
	}
}
