#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlAction

	/// <summary>
	/// Actions of a tab control that keys can be mapped to.
	/// </summary>
	public enum UltraTabControlAction
	{
		/// <summary>Selects the next tab.</summary>
		SelectNextTab = 0,

		/// <summary>Selects the previous tab.</summary>
		SelectPreviousTab = 1,
	}

	#endregion //UltraTabControlAction

	#region UltraTabControlStates

	/// <summary>
	/// States of a tab control that key action mappings depend on.
	/// </summary>
	[Flags]
	public enum UltraTabControlStates
	{
		/// <summary>No state.</summary>
		None = 0,

		/// <summary>The first tab is selected.</summary>
		FirstTabSelected = 0x1,

		/// <summary>The last tab is selected.</summary>
		LastTabSelected = 0x2,
	}

	#endregion //UltraTabControlStates

	#region UltraTabControlBase

	/// <summary>
	/// Base of the tab controls: their styling role and their key action mappings.
	/// </summary>
	public abstract class UltraTabControlBase : UltraControlBase, ISupportAppStyling
	{
		#region Private Members

		private WinTabRole componentRole;
		private UltraTabControlKeyActionMappings keyActionMappings;
		private UltraTabControlUIElement controlElement;

		#endregion //Private Members

		#region Properties

		internal abstract StyleUtils.ComponentType ComponentType { get; }

		/// <summary>
		/// Returns the styling role of the control.
		/// </summary>
		[Browsable(false)]
		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = new WinTabRole(this, this.ComponentType);
				return this.componentRole;
			}
		}

		/// <summary>
		/// Returns the mappings of keys to the control's actions.
		/// </summary>
		public UltraTabControlKeyActionMappings KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = new UltraTabControlKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraTabControlUIElement(this);
				return this.controlElement;
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Lays the control out and paints it again after its application style changed.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		#endregion //Methods
	}

	#endregion //UltraTabControlBase

	#region UltraTabControl

	/// <summary>
	/// A tab control.
	/// </summary>
	public class UltraTabControl : UltraTabControlBase
	{
		internal override StyleUtils.ComponentType ComponentType
		{
			get { return StyleUtils.ComponentType.TabControl; }
		}
	}

	#endregion //UltraTabControl

	#region UltraTabStripControl

	/// <summary>
	/// A strip of tabs.
	/// </summary>
	public class UltraTabStripControl : UltraTabControlBase
	{
		internal override StyleUtils.ComponentType ComponentType
		{
			get { return StyleUtils.ComponentType.TabStripControl; }
		}
	}

	#endregion //UltraTabStripControl

	#region UltraTabControlKeyActionMappings

	/// <summary>
	/// The key action mappings of a tab control.
	/// </summary>
	public class UltraTabControlKeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Creates the collection with the default mappings.
		/// </summary>
		public UltraTabControlKeyActionMappings()
		{
			this.LoadDefaultMappings();
		}

		/// <summary>The mapping at the index.</summary>
		public UltraTabControlKeyActionMapping this[int index]
		{
			get { return (UltraTabControlKeyActionMapping)this.GetItem(index); }
		}

		/// <summary>Adds a mapping.</summary>
		public int Add(UltraTabControlKeyActionMapping mapping)
		{
			return this.InternalAdd(mapping);
		}

		/// <summary>Replaces the mappings with the default ones.</summary>
		public void LoadDefaultMappings()
		{
			this.Clear();

			this.Add(new UltraTabControlKeyActionMapping(Keys.Tab, UltraTabControlAction.SelectNextTab,
				UltraTabControlStates.LastTabSelected, UltraTabControlStates.None, SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl));
			this.Add(new UltraTabControlKeyActionMapping(Keys.Tab, UltraTabControlAction.SelectPreviousTab,
				UltraTabControlStates.FirstTabSelected, UltraTabControlStates.None, SpecialKeys.Alt, SpecialKeys.Ctrl | SpecialKeys.Shift));
		}
	}

	#endregion //UltraTabControlKeyActionMappings

	#region UltraTabControlUIElement

	/// <summary>
	/// The main element of a tab control.
	/// </summary>
	public class UltraTabControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of the control.
		/// </summary>
		public UltraTabControlUIElement(UltraTabControlBase control)
			: base(control, control)
		{
		}

		/// <summary>
		/// The control has a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}
	}

	#endregion //UltraTabControlUIElement
}
