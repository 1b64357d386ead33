/*
 * Presents an unpinned tab area control as a UI element and lays out one tab group element per tab
 * group along the strip. Border style, appearance and right-to-left layout come from the owning
 * dock manager, with fallbacks when there is none. PositionChildElements walks the tab area's
 * TabGroups in collection order. For each group it reuses that manager's existing element where it
 * can, sizes it to the group's required size, and moves past it plus an 11-pixel gap until the
 * space runs out.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The UI element for UnpinnedTabArea.
	/// </summary>
	public class UnpinnedTabAreaUIElement : ControlUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new UnpinnedTabAreaUIElement
		/// </summary>
		/// <param name="control">The associated control</param>
		/// <param name="dockManager">The owning dock manager</param>
		public UnpinnedTabAreaUIElement( UnpinnedTabArea control, UltraDockManager dockManager ) : base( control, dockManager )
		{
		}
		#endregion	//Constructor

		#region Properties

		#region Manager

		/// <summary>
		/// The Manager of the UnpinnedTabArea (UltraDockManager)
		/// </summary>
		public UltraDockManager Manager
		{
			get
			{
				// Null when the owning control is not an UltraDockManager, and the other members
				// check for that.
				return this.UltraControl as UltraDockManager;
			}
		}
		#endregion //Manager
		
		#region BorderStyle

		/// <summary>
		/// Overridden. The border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraDockManager manager = this.Manager;

				if (null == manager)
					return UIElementBorderStyle.None;

				return manager.BorderStyleUnpinnedTabAreaResolved;
			}
		}
		#endregion //BorderStyle

		#region TabArea

		/// <summary>
		/// The associated UnpinnedTabArea control.
		/// </summary>
		public UnpinnedTabArea TabArea
		{
			get
			{
				return (UnpinnedTabArea)this.Control;
			}
		}
		#endregion //TabArea

		#region UIRole
		
		/// <summary>
		/// Overridden. Returns the UIRole for the element.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.UltraWinDock.StyleUtils.GetRole( this.TabArea );
			}
		}
		#endregion //UIRole
		
		#endregion	//Properties
		
		#region Methods

		#region InitAppearance

		/// <summary>
		/// Sets the appearance of this element 
		/// </summary>
		/// <param name="appearance">AppearanceData to resolve</param>
		/// <param name="requestedProps">AppearancePropFlags to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
		{
			UltraDockManager dockManager = this.Manager;

			if (null != dockManager)
				dockManager.ResolveUnpinnedTabAreaAppearance(ref appearance, ref requestedProps, this.TabArea);

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions the child Tab Group elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The previous children are held here so that elements belonging to the same tab
			// manager can be reused while the new child list is built.
			UIElementsCollection oldChildren = this.ChildElements;
            this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			DockStyle ds = this.Control.Dock;

			// Strips docked on the right or bottom start 2 pixels further along the cross axis.
			// The rectangle's size is not reduced to match.
			if (ds == DockStyle.Right)
				rect.Offset( 2, 0 );
			else if (ds == DockStyle.Bottom)
				rect.Offset(0, 2);
			
			bool vertical = this.TabArea.IsVertical;

			Rectangle innerBounds = this.Manager.InnerUnpinnedTabAreaBounds;

			// Lines the first group up with the manager's inner tab area bounds along the strip.
			// Example: vertical, innerBounds.Top = 30 and Control.Top = 10 give (0, 20), so rect
			// moves down 20 pixels and loses 20 pixels of height.
			Point inflate;
			if (vertical)
				inflate = new Point( 0, innerBounds.Top - this.Control.Top );
			else
				inflate = new Point( innerBounds.Left - this.Control.Left, 0 );

			if (!inflate.IsEmpty)
			{
				rect.Offset(inflate);
				rect.Width  = rect.Width  - inflate.X;
				rect.Height = rect.Height - inflate.Y;
			}

			foreach (UnpinnedTabManager ti in this.TabArea.TabGroups)
			{
				// Layout stops at the first group that no longer fits, and later groups get no
				// element.
				if (rect.Width <= 0)
					break;

				if (rect.Height <= 0)
					break;

				// Looks for an existing TabGroupUIElement whose context is this manager. A new
				// element is created when none is found or when the one found belongs to a
				// different manager.
				UIElement element = UIElement.ExtractExistingElement( oldChildren,
					typeof( Infragistics.Win.UltraWinTabs.TabGroupUIElement ), true,
					ti ) as UIElement;

				if ( element == null ||
					(element is TabGroupUIElement && ((TabGroupUIElement)element).TabManager != ti))
				{
					element = ti.CreateTabAreaUIElement( this );
				}

				Size size = ti.GetRequiredSize();

				// The group is given exactly the size it asked for, whatever space is left in
				// rect.
				ti.AvailableSize = size;

				element.Rect = new Rectangle(rect.Location, size);

				this.ChildElements.Add( element );

				if (vertical)
				{
					// Example: a group 80 pixels tall advances the next group's Y by 91 pixels (80
					// plus an 11-pixel gap) and shrinks the remaining height by 91.
					rect.Y      = rect.Y + size.Height + 11;
					rect.Height = rect.Height - (size.Height + 11);
				}
				else
				{
					rect.X     = rect.X + size.Width + 11;
					rect.Width = rect.Width - (size.Width + 11);
				}
			}
		}
		#endregion //PositionChildElements

		#region RightToLeft

		/// <summary>
		/// Gets the value indicating whether the element's layout
		/// is right-to-left.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get
			{
				UnpinnedTabArea unpinnedTB = this.Control as UnpinnedTabArea;
				if (unpinnedTB == null)
					return this.Control.RightToLeft;

				UltraDockManager uDM = unpinnedTB.Manager;
				if (uDM == null)
					return this.Control.RightToLeft;

				// With a manager present, the result follows only the manager's resolved host
				// right-to-left layout setting, not the control's own property.
				if (uDM.IsHostRightToLeftLayoutResolved == false)
					return RightToLeft.No;

				return RightToLeft.Yes;
			}
		}
		#endregion //RightToLeft

		#endregion //Methods    
	}
}
