using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Security.Permissions;

using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents a pane that hosts a dockable control.
	/// </summary>
	[Serializable()]
	public class DockableControlPane : DockablePaneBase, ISerializable
	{
		#region Private Members

		private DockableWindow container;
		private Control    control;
		private WeakReference oldControl;

		private const bool				PinnedDefault = true;
		private bool					pinned				= DockableControlPane.PinnedDefault;

		/// <summary>
		/// The static default is initialised before any instance, so this initialiser is safe even
		/// though the static field is declared below it.
		/// </summary>
		private Size					flyoutSize			= FlyoutSizeDefault;

		private Rectangle				originalControlBounds = Rectangle.Empty;

		// Used by serialization code.
		//
		private string					controlName;

		/// <summary>
		/// (-1, -1) marks a flyout size that was never set. ShouldSerializeFlyoutSize compares
		/// against it.
		/// </summary>
		private static readonly Size	FlyoutSizeDefault = new Size(-1, -1);

		private const bool	IsMdiChildDefault	= false;
		private bool		isMdiChild			= IsMdiChildDefault;
		private Icon		mdiChildIcon		= null;

		[NonSerialized()]
		private EventHandler containerEnterHandler;

        [NonSerialized()]
		private EventHandler containerLeaveHandler;

		[NonSerialized()]
		private EventHandler controlFocusChangeHandler;

        private bool enteredContainer;

        private bool lastIsInViewState;

        [NonSerialized()]
        private Control previousContainer;

		private bool isUnpinning;

		// When the pane is saved, the original index of the pane is written out.
		//
		private int serializedCtrlPaneIndex = -1;

		#endregion Private Members

		#region Constructor / Finalizer

		/// <summary>
		/// INTERNAL ONLY
		/// </summary>
		public DockableControlPane(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) :
			base(internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class.
		/// </summary>
		public DockableControlPane()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class.
		/// </summary>
		/// <param name="control">A <see cref="System.Windows.Forms.Control"/> that hosts the content of the pane.</param>
		public DockableControlPane(Control control) : this(string.Empty, control) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class.
		/// </summary>
		/// <param name="key">The unique key for the new pane.</param>
		public DockableControlPane(string key) : base(key) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class.
		/// </summary>
		/// <param name="key">The unique key for the new pane.</param>
		/// <param name="control">A <see cref="System.Windows.Forms.Control"/> that hosts the content of the pane.</param>
		public DockableControlPane(string key, Control control) : this(key, string.Empty, control) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class.
		/// </summary>
		/// <param name="key">The unique key for the new pane.</param>
		/// <param name="text">The text of the new pane.</param>
		public DockableControlPane(string key, string text) : base(key, text) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class.
		/// </summary>
		/// <param name="key">The unique key for the new pane.</param>
		/// <param name="text">The text of the new pane.</param>
		/// <param name="control">A <see cref="System.Windows.Forms.Control"/> that hosts the content of the pane.</param>
		public DockableControlPane(string key, string text, Control control) :
			base(key, text)
		{
			// No hooking happens here because there is no manager yet. The name and bounds are
			// recorded so the control can be found and restored later.
			this.control = control;

			if (control != null)
			{
				this.controlName = control.Name;
				this.originalControlBounds = control.Bounds;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class from serialized data.
		/// </summary>
		protected DockableControlPane(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
			// Entries are matched by name, so their order does not matter. Unknown names are
			// ignored, and absent entries keep the field initialisers' defaults.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;
				string entryName = entry.Name;

				switch(entryName)
				{
					case "ControlName":
						controlName = (string) Utils.DeserializeProperty(entry, typeof(string), controlName);
						break;
					case "FlyoutSize":
						flyoutSize = (Size) Utils.DeserializeProperty(entry, typeof(Size), FlyoutSize);
						break;
					case "OriginalControlBounds":
						originalControlBounds = (Rectangle) Utils.DeserializeProperty(entry, typeof(Rectangle), originalControlBounds);
						break;
					case "Pinned":
						pinned = (bool) Utils.DeserializeProperty(entry, typeof(bool), pinned);
						break;
					case "IsMdiChild":
						isMdiChild = (bool) Utils.DeserializeProperty(entry, typeof(bool), isMdiChild);
						break;
					case "MdiChildIcon":
						mdiChildIcon = (Icon) Utils.DeserializeProperty(entry, typeof(Icon), mdiChildIcon);
						break;
					case "ControlPaneIndex":
						serializedCtrlPaneIndex = (int)Utils.DeserializeProperty(entry, typeof(int), this.serializedCtrlPaneIndex);
						break;
				}
			}
		}
		#endregion Constructor / Finalizer

		#region Control

		/// <summary>
		/// Returns or sets the <see cref="System.Windows.Forms.Control"/> that represents the content of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockableControlPane_P_Control")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[MergableProperty(false)]
		[TypeConverterAttribute(typeof(ControlPaneControlConverter))]
		public Control Control
		{
			get 
			{
				// While a disposed control is remembered, it is returned even if it is no longer
				// in memory (then null). In that state the name lookup below never runs. Only the
				// setter clears this state.
				if (this.oldControl != null)
					return Utilities.GetWeakReferenceTarget(this.oldControl) as Control;

				// If the control has not been set, but there is still a controlName,
				// then find the control using the DockManager
				//
				if (this.control == null && this.controlName != null && this.Manager != null)
				{
					// The control is resolved lazily by name once a manager is available. On
					// success it is hooked, which can reparent it into the container.
					this.control = this.Manager.GetControlFromName(this.controlName, false);

					if (this.control != null)
					{
						this.controlName = control.Name;
						this.HookContainedControl();
					}
				}

				return this.control;
			}
			set
			{
				// The comparison goes through the getter, which may first resolve and hook the
				// control by name. Assigning the control the pane already holds is therefore a
				// no-op.
				if (value == this.Control)
					return;

				this.oldControl						= null;

				// The flag is set only if no caller has set it already, and cleared only by
				// whoever set it, so a nested assignment never ends an outer repositioning early.
				// Clearing the control (null) never sets it.
				bool isRepositioning				= null != value && false == this.IsBeingRepositioned;
				if ( isRepositioning )
					this.IsBeingRepositioned		= true;

				// This must run before the field is replaced. It reads this.Control to detach the
				// focus and dispose handlers and to reparent the outgoing control back out of the
				// container.
				this.UnhookContainedControl();					
				this.control						= value;

				if (value != null)
				{
					this.controlName				= value.Name;
					this.originalControlBounds		= value.Bounds;
				}
				else
				{
					this.controlName				= null;
					this.originalControlBounds		= Rectangle.Empty;
				}
				
				if ( isRepositioning )
					this.IsBeingRepositioned		= false;

				this.HookContainedControl();

				this.PropertyChanged(PropertyIds.Control);
			}
		}

		#endregion Control

		#region IsActive

		/// <summary>
		/// Returns true if the pane is the active pane for the owning <see cref="UltraDockManager"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property will return true for unpinned, visible window panes if they contain the active pane.</p>
		/// </remarks>
		/// <seealso cref="UltraDockManager.ActivePane"/>
		/// <seealso cref="DockablePaneBase.IsActive"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsActive
		{
			get 
			{
				Control pane = this.Control;
				if ( null == pane || pane.Disposing || null == this.Manager )
					return false;

				return this.Manager.IsActivePane( this );
			}
		}

		#endregion //IsActive

		#region IsURP

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override bool IsUnpinned
		{
			get { return false == this.Pinned; }
		}

		#endregion //IsURP

		#region IsVisible

		/// <summary>
		/// Returns true if the pane is visible.
		/// </summary>
		/// <remarks>
		/// <p class="body">A pane is considered visible if it is not closed and it's length and width are both greater than zero.</p>
		/// </remarks>
		/// <seealso cref="DockablePaneBase.IsVisible"/>
		/// <seealso cref="Closed"/>
		/// <seealso cref="Size.Width"/>
		/// <seealso cref="Size.Height"/>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsVisible
		{
			get 
			{
				DockableGroupPane parent = this.Parent;

				if (null == parent ||
					null == this.Manager ||
					this.Closed)
					return false;

				DockAreaPane ancestor = this.DockAreaPane;

				if (null == ancestor || ancestor.Closed)
					return false;

				// When docked, an unpinned pane lives in its flyout and an MDI child lives in its
				// MDI form, so neither counts as visible in the dock area. When floating, neither
				// condition applies.
				if (ancestor.DockedState == DockedState.Docked)
				{
					if (this.IsUnpinned || this.IsMdiChild)
						return false;
				}
				return this.IsAncestorClosed == false;
			}
		}
		#endregion IsVisible

		#region FlyoutSize

		/// <summary>
		/// Returns or sets the <see cref="System.Drawing.Size"/> of the pane when it is in the unpinned state.
		/// </summary>
		/// <remarks>
		/// <p class="body">The FlyoutSize is only used when the <see cref="Pinned"/> property is false and the pane is <see cref="IsFlyoutPaneDisplayed"/>.
		/// The FlyoutSize overrides the sizes specified in the <see cref="Size"/> and <see cref="ControlSize"/> properties.</p>
		/// </remarks>
		/// <seealso cref="IsFlyoutPaneDisplayed"/>
		/// <seealso cref="DockablePaneBase.Size"/>
		/// <seealso cref="DockablePaneBase.ControlSize"/>
		/// <seealso cref="ActualControlSize"/> 
		/// <seealso cref="ActualSize"/>
		/// <seealso cref="ResetFlyoutSize"/>
		/// <seealso cref="CaptionButtonDisplayStyle"/>
		[LocalizedDescription("LD_DockableControlPane_P_FlyoutSize")]
		[LocalizedCategory("LC_Appearance")]
		public Size FlyoutSize
		{
			get { return this.flyoutSize; }
			set
			{
				if (value == this.flyoutSize)
					return;

				this.InternalSetFlyoutSize(value);
				
				if (this.Manager != null)
					this.Manager.OnFlyoutSizeChanged(this);

				this.NotifyPropChange(PropertyIds.FlyoutSize);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FlyoutSize"/> property has been modified through programmatically or through the IDE.
		/// </summary>
		protected bool ShouldSerializeFlyoutSize()
		{
			return this.flyoutSize != DockableControlPane.FlyoutSizeDefault;
		}

		/// <summary>
		/// Resets the <see cref="FlyoutSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFlyoutSize()
		{
			this.FlyoutSize = DockableControlPane.FlyoutSizeDefault;
		}

		#endregion //FlyoutSize

		#region OriginalControlBounds

		/// <summary>
		/// Returns or sets the original bounds of the <see cref="Control"/> when it gets parented to the pane.
		/// </summary>
		[Browsable( false )]
		public Rectangle OriginalControlBounds
		{
			get { return this.originalControlBounds; }
			set { this.originalControlBounds = value; }
		}

		/// <summary>
		/// Returns true if the <see cref="OriginalControlBounds"/> property has been modified through programmatically or through the IDE.
		/// </summary>
		protected bool ShouldSerializeOriginalControlBounds()
		{
			// This depends on whether a control or a control name is present, not on the bounds
			// value. A pane that still has a name keeps its bounds even when they are empty.
			return null != this.control || null != this.controlName;
		}
		#endregion //OriginalControlBounds

		#region IsFlyoutPaneDisplayed

		/// <summary>
		/// Returns true if a pane is in the unpinned state and is currently displayed via a flyout window.
		/// </summary>
		[Browsable(false)]
		public bool IsFlyoutPaneDisplayed { get { return null == this.Manager ? false : this.Manager.IsFlyoutPane(this); } }

		#endregion //IsFlyoutPaneDisplayed

		#region Pinned

		/// <summary>
		/// Returns or sets a value that determines the pinned state.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Setting this property to true to makes the pane pinned within the dock area and will place the pane into a hidden window if
		/// it is currently unpinned. Setting to to false makes the pane not pinned within the dock area by placing it into an auto hide
		/// window within the <see cref="UltraDockManager"/>.
		/// </p>
		/// </remarks>
		/// <seealso cref="DockedState"/>
		/// <seealso cref="DockablePaneBase.Settings"/>
		/// <seealso cref="DockablePaneSettings.AllowDockBottom"/>
		/// <seealso cref="DockablePaneSettings.AllowDockLeft"/>
		/// <seealso cref="DockablePaneSettings.AllowDockRight"/>
		/// <seealso cref="DockablePaneSettings.AllowDockTop"></seealso>
		/// <seealso cref="IsFlyoutPaneDisplayed"/>
		[LocalizedDescription("LD_DockableControlPane_P_Pinned")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool Pinned
		{
			get { return this.pinned; }
			set
			{
				if (this.pinned == value)
					return;

				// Without a manager, only the field changes. The layout work done by Pin and Unpin
				// does not run here.
				if (this.Manager == null)
				{
					this.pinned = value;
				}
				else if (value)
					this.Pin();
				else
					this.Unpin();

			}
		}

		#endregion //Pinned

		#region IsMdiChild

		/// <summary>
		/// Determines whether the <see cref="Control"/> of the pane should be treated as an MDI child.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When this value returns true, the pane will be shown as a floating pane with no tab/caption.  The floating
		/// pane's form will be reparented to the <see cref="UltraDockManager.MdiParent"/> and will have the specified 
		/// <see cref="Control"/> parented within it.  The <see cref="Pinned"/> value will be ignored for the pane 
		/// since the panes will use the VS 2005 caption buttons to control the visibility.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DockableControlPane_P_IsMdiChild")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool IsMdiChild
		{
			// This masks the stored value. The field may still be true while the manager cannot
			// create MDI child forms.
			get
			{
				// Check whether the form supports mdi.
				// 
				if ( this.Manager != null && !this.Manager.CanCreateMdiChildForms )
					return false;

				return this.isMdiChild; 
			}
			set
			{
				// The comparison uses the masked getter. Setting true on a manager that cannot
				// host MDI children reaches the throw below instead of returning early.
				if (value == this.IsMdiChild)
					return;

				if (this.Manager == null)
				{
					this.isMdiChild = value;
				}
				else
				{
					if (!this.Manager.CanCreateMdiChildForms)
					{
						throw new NotSupportedException("The owning 'UltraDockManager' must be associated with a Form whose 'IsMdiContainer' is set to true");
					}

					// The stored value is what the manager reports, which may differ from the
					// requested value. The change notification below fires even without a manager.
					this.isMdiChild = this.Manager.ToggleMdiChildState(this, value);
				}

				this.NotifyPropChange(PropertyIds.IsMdiChild);
			}
		}

		/// <summary>
		/// If setting <see cref="IsMdiChild"/> to true, optionally specifies the <see cref="System.Drawing.Icon"/>
		/// for use within the mdi child's caption.
		/// </summary>
		[LocalizedDescription("LD_DockableControlPane_P_MdiChildIcon")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public Icon MdiChildIcon
		{
			get { return this.mdiChildIcon; }
			set
			{
				if (this.mdiChildIcon == value)
					return;

				this.mdiChildIcon = value;

				this.NotifyPropChange(PropertyIds.MdiChildIcon);
			}
		}

		#endregion //IsMdiChild

		#region IsInView

		/// <summary>
		/// Indicates whether this <see cref="DockablePaneBase"/> is currently visible within the owning <see cref="UltraDockManager"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">A pane will not be in view if one of the conditions is met:
		/// <ul>
		/// <li>The <see cref="DockablePaneBase.IsVisible "/>, <see cref="UltraDockManager.Visible"/> or <see cref="DockablePaneBase.Dock"/> properties return false.</li>
		/// <li>A tab group that contains the panel is not selected.</li>
		/// <li>The dock area containing the tab group is an automatically hidden dock area.</li>
		/// <li>The tab group or <see cref="DockAreaPane"/> is slid offscreen.</li>
		/// </ul>
		/// </p>
		/// </remarks>
		/// <seealso cref="DockablePaneBase.IsVisible"/>
		/// <seealso cref="UltraDockManager.Visible"/>
		/// <seealso cref="DockablePaneBase.Dock"/>
		/// <seealso cref="Closed"/>
		/// <seealso cref="DockablePaneBase.Size"/>
		/// <seealso cref="DockableGroupPane.IsSelected"/>
		/// <seealso cref="DockAreaPane.CurrentStateResolved"/>
		/// <seealso cref="DockableWindow.SlidingCtrlLeft"/>
		/// <seealso cref="DockableWindow.SlidingCtrlTop"/>
		/// <seealso cref="DockableWindow.SlidingCtrlRight"/>
		/// <seealso cref="DockableWindow.SlidingCtrlBottom"/>
		/// <seealso cref="DockAreaPane.SlidingCtrlLeft"/>
		/// <seealso cref="DockAreaPane.SlidingCtrlTop"/>
		/// <seealso cref="DockAreaPane.SlidingCtrlRight"/>
		/// <seealso cref="DockAreaPane.SlidingCtrlBottom"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInView { get { return this.IsInViewInternal; } }
		
		internal override void OnIsInViewChanged()
		{
			this.FireIsInViewEventIfNecessary();
		}

		internal void FireIsInViewEventIfNecessary()
		{
			UltraDockManager manager = this.Manager;

			// The event fires only when the in-view state differs from the last one fired. While
			// events are suspended, the stored state is not updated, so the first call after
			// resuming still reports the change. The state starts as false, so a pane that never
			// came into view never raises PaneHidden.
			if ( lastIsInViewState != IsInView && manager != null && !manager.AreIsInViewEventsSuspended )
			{
				this.lastIsInViewState = IsInView;

				if ( this.IsInView )
				{
					manager.FireEvent( DockManagerEventIds.PaneDisplayed, new PaneDisplayedEventArgs(this) );
				}
				else
				{
					manager.FireEvent( DockManagerEventIds.PaneHidden, new PaneHiddenEventArgs(this) );
				}
			}
		}

		internal override bool CalculateIsInView()
		{
			if (this.Manager == null || false == this.Manager.Visible )
				return false;

			// The MDI check comes before the unpinned check because an MDI child ignores Pinned.
			if ( this.IsMdiChild )
				return this.IsVisibleInMdiChild;

			if (this.IsUnpinned)
				return this.IsFlyoutPaneDisplayed;

			return base.CalculateIsInView();
		}
		
		#endregion //IsInView

		#region ActualMaximumSize

		/// <summary>
		/// Returns the <see cref="DockablePaneBase.MaximumSize"/> if the <see cref="DockablePaneBase.MaximumSize"/> is not null and  as resolved from the 
		/// default <see cref="P:DockablePaneController.Size"/> or the <see cref="P:System.Windows.Forms.Control.Size"/> of the <see cref="Control"/> if not for the 
		/// previously listed properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Using the <see cref="ActualMaximumSize"/> property will allow the caller to abstract the value they want to use for the maximum size regardless of 
		/// which of the three properties listed it may be set on.
		/// </p>
		/// </remarks>
		/// <seealso cref="DockablePaneBase.MaximumSize"/>
		/// <seealso cref="Control.MaximumSize"/>
		protected internal override Size ActualMaximumSize
		{
			get
			{
				// An explicitly set MaximumSize wins. Otherwise the control's value is used, and
				// the pane's own value is the fallback when there is no control.
				if (false == this.ShouldSerializeMaximumSize() &&
					this.Control != null)
					return this.Control.MaximumSize;

				return this.MaximumSize;
			}
		}
		#endregion //ActualMaximumSize

		#region ActualMinimumSize

		/// <summary>
		/// Returns the <see cref="DockablePaneBase.ActualMinimumSize"/> as resolved from the 
		/// <see cref="MinimumSize"/>, default <see cref="P:DockablePaneController.Size"/> or the <see cref="System.Windows.Forms.Control.MinimumSize"/> of the <see cref="Control"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Using the ActualMinimumSize will allow the caller to abstract the value they want to use for the minimum size regardless of 
		/// which of the three properties listed it may be set on.
		/// </p>
		/// </remarks>
		/// <seealso cref="MinimumSize"/>
		/// <seealso cref="Control.MinimumSize"/>
		protected internal override Size ActualMinimumSize
		{
			get
			{
				// An explicitly set MinimumSize wins. Otherwise the control's value is used.
				if (false == this.ShouldSerializeMinimumSize() &&
					this.Control != null)
					return this.Control.MinimumSize;

				return this.MinimumSize;
			}
		}

		#endregion //ActualMinimumSize

		#region ContainsFloatingDockAreaCaption

		internal bool ContainsFloatingDockAreaCaption
		{
			get
			{
				// The result is true only for a floating pane whose caption is not turned off,
				// where every split ancestor holds a single pane and no ancestor is a sliding
				// group. Tab groups are passed through, and the walk continues up the chain.
				if (this.DockedState != DockedState.Floating)
					return false;

				if (this.SettingsResolved.ShowCaption == DefaultableBoolean.False)
					return false;

				DockableGroupPane groupPaneParent = this.Parent;

				while (null != groupPaneParent)
				{
					switch (groupPaneParent.ChildPaneStyle)
					{
						case ChildPaneStyle.VerticalSplit:
						case ChildPaneStyle.HorizontalSplit:
							if (groupPaneParent.Panes.Count > 1)
								return false;

							break;

						case ChildPaneStyle.TabGroup:
							// No change. We don't know if it is in a floating anchor pane yet. Need to keep
							// going up the chain
							break;		
	
						case ChildPaneStyle.SlidingGroup:
							return false;
					}

					groupPaneParent = groupPaneParent.Parent;
				}

				return true;
			}
		}

		#endregion //ContainsFloatingDockAreaCaption

		#region Container

		internal DockableWindow Container
		{
			get { return this.container; }
			set
			{
				if (this.container == value)
					return;

				// Unhooking runs with the old container still set, so the control is reparented
				// out of it before the new container takes over.
				this.UnhookContainer();

				this.container = value;

				this.HookContainer();
				this.HookContainedControl();
			}
		}
		#endregion // Container
		
		#region ControlName

		internal string ControlName
		{
			get
			{
				Control control = this.Control;

				if (control != null)
				{
					// An empty site name falls back to the control's own Name.
					if (control.Site != null &&
						!string.IsNullOrEmpty(control.Site.Name))
						return control.Site.Name;
				
					return control.Name;
				}
				return this.controlName; 
			}
		}

		#endregion // ControlName

		#region ContainingControl
		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override DockControlBase ContainingControl
		{
			get { return this.Container; }
		}
		#endregion //ContainingControl


		#region IsUnpinning

		internal bool IsUnpinning
		{
			get { return this.isUnpinning; }
			set { this.isUnpinning = value; }
		}
		#endregion //IsUnpinning

		#region SerializedControlPaneIndex

		internal int SerializedControlPaneIndex
		{
			get { return this.serializedCtrlPaneIndex; }
		}
		#endregion //SerializedControlPaneIndex

		internal bool ShowInNavigator
		{
			get
			{
				// Check the Closed state first, and if we are closed, bail out as fast as we can.
				if (this.Manager == null || this.Closed || this.IsAncestorClosed ||
					this.DockAreaPane == null)
					return false;

				if (this.Parent == null)
					return false;

				if (this.IsMdiChild)
					return false;

				return true;
			}
		}

		#region UIRole
		/// <summary>
		/// Returns the UIRole from the AppStyling system associated with this control element.
		/// </summary>
		protected internal override UIRole UIRole
		{
			get 
			{ 
				return StyleUtils.GetRole(this.Manager, StyleUtils.Role.ControlPane);
			}
		}
		#endregion //UIRole

		#region UIRoleContentArea
		/// <summary>
		/// Returns the UIRole from the AppStyling system associated with this control element's content area.
		/// </summary>
		protected internal override UIRole UIRoleContentArea
		{
			get
			{
				return StyleUtils.GetRole(this.Manager, StyleUtils.Role.ControlPaneContent);
			}
		}
		#endregion //UIRoleContentArea

		#region Private Properties

		/// <summary>
		/// The handler is created once and cached so the same delegate instance is used for both +=
		/// and -=. The field is not serialized and is recreated on first use after deserialization.
		/// </summary>
		private EventHandler ContainerEnterHandler
		{
			get
			{
				if (this.containerEnterHandler == null)
					this.containerEnterHandler = new EventHandler(this.OnContainerEnter);

				return this.containerEnterHandler;
			}
		}

		private EventHandler ContainerLeaveHandler
		{
			get
			{
				if (this.containerLeaveHandler == null)
					this.containerLeaveHandler = new EventHandler(this.OnContainerLeave);

				return this.containerLeaveHandler;
			}
		}
		private EventHandler ControlFocusChangeHandler
		{
			get
			{
				if ( this.controlFocusChangeHandler == null )
					this.controlFocusChangeHandler = new EventHandler( this.OnControlFocusChanged );

				return this.controlFocusChangeHandler;
			}
		}
		#endregion //Private Properties

		#region Public Methods

		#region Activate

		/// <summary>
		/// Activates the pane if it is visible and enabled within the owning <see cref="UltraDockManager"/>.
		/// </summary>
		/// <seealso cref="IsVisible"/>
		/// <seealso cref="DockablePaneBase.Enabled"/>
		public override bool Activate()
		{
			if (null == this.Manager)
				return false;

			return this.Manager.ActivatePane(this, true);
		}

		#endregion // Activate

		#region Flyout

		/// <summary>
		/// Displays an unpinned pane in its flyout window and animates it into view if necessary.
		/// </summary>
		/// <remarks>
		/// Calling this method is the same as suing the overload taking a single boolean with a value of true.
		/// </remarks>
		public void Flyout()
		{
			this.Flyout(true, true);
		}

		/// <summary>
		/// Displays an unpinned pane in its flyout window and optionally animates it into view.
		/// </summary>
		/// <param name="slide">Specify true if you want the pane to be animated into view as it is slid onto the screen.</param>
		public void Flyout(bool slide)
		{
			this.Flyout(slide, true);
		}

		/// <summary>
		/// Displays an unpinned pane in its flyout window and optionally animates it into view and optionally activate the pane.
		/// </summary>
		/// <param name="slide">Specify true if you want the pane to be animated into view as it is slid onto the screen.</param>
		/// <param name="activate">Specifiy false if you want the flyout pane to be displayed without giving it input focus.</param>
		public virtual void Flyout(bool slide, bool activate)
		{
			// The Pinned check comes first, so a pinned pane without a manager reports the pinned
			// error.
			if (this.Pinned)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_1"));

			if (this.Manager == null)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_2"));

			this.Manager.ShowFlyoutPane(this, activate, slide);
		}

		#endregion //Flyout

		#region GetObjectData

		/// <summary>
		/// Serializes the pane.
		/// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// ControlName prefers the designer site name, so the name written here can differ from
			// Control.Name.
			if ( null != this.ControlName )
				Utils.SerializeProperty( info, "ControlName", this.ControlName );

			if ( this.ShouldSerializeFlyoutSize() )
				Utils.SerializeProperty( info, "FlyoutSize", this.flyoutSize );

			if ( this.ShouldSerializeOriginalControlBounds() )
				Utils.SerializeProperty( info, "OriginalControlBounds", this.originalControlBounds );

			// Only non-default values are written: Pinned when false and IsMdiChild when true.
			// These come from the fields, so a stored IsMdiChild is written even when the getter
			// masks it.
			if ( false == this.pinned )
				Utils.SerializeProperty( info, "Pinned", this.pinned );
			
			if ( this.isMdiChild )
				Utils.SerializeProperty( info, "IsMdiChild", this.isMdiChild );

			if ( null != this.mdiChildIcon )
				Utils.SerializeProperty( info, "MdiChildIcon", this.mdiChildIcon );

			// Write out the original location of the pane, so that a pane that was automatically
			// hidden can be restored to its exact position when it is loaded.
			//
			if (this.Manager != null)
				Utils.SerializeProperty(info, "ControlPaneIndex", this.Manager.ControlPanes.IndexOf(this));
		}

		#endregion //GetObjectData

		#region Reset

		/// <summary>
		/// Resets the <see cref="Control"/>, <see cref="Pinned"/>, <see cref="FlyoutSize"/>, <see cref="IsMdiChild"/>
		/// and <see cref="MdiChildIcon"/> properties to its default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void Reset()
		{
			base.Reset();

			this.Control		= null;
			this.Pinned			= DockableControlPane.PinnedDefault;
			this.FlyoutSize		= DockableControlPane.FlyoutSizeDefault;
			this.IsMdiChild		= DockableControlPane.IsMdiChildDefault;
			this.MdiChildIcon	= null;
		}

		#endregion Reset

		#region Pin

		/// <summary>
		/// Pins the pane within the dock area and causes it to be displayed in its learned size and location.
		/// </summary>
		public override void Pin()
		{
			// Activation is captured before base.Pin so focus can be restored at the end if
			// pinning moved it away.
			bool isActive	= this.IsActive;
			base.Pin();

			if (this.Manager != null)
				this.Manager.PinPane(this);

			this.pinned = true;

			// Add the tab as well, since just setting the visible state of the pane is
			// not good enough.
			//
			DockableGroupPane paneParent = this.Parent;
			// The tab is added only if it is missing, which keeps the parent's tab collection free
			// of duplicates.
			if ( null != paneParent && ! paneParent.TabInfo.Tabs.Contains( this.Tab ) )
				paneParent.TabInfo.Tabs.Add( this.Tab );

			this.VerifyIsInViewState( );

			// We don't want to call show unless the pane is explicitly closed.
			//
			if (false == this.Closed)
				this.Show();

			// We need to resync the pane sizes on the pane parent.
			if ( null != paneParent )
			{
				// Pane sizes are resynchronised before the UI elements are verified, so the
				// elements are rebuilt against the new sizes.
				paneParent.SyncPaneSize( );
				
				DockControlBase sycnhingControl = paneParent.ContainingControl;

				if ( null != sycnhingControl )
				{
					UIElement controlUIElement = ((IUltraControlElement)sycnhingControl).MainUIElement;
					if ( null != controlUIElement )
						controlUIElement.VerifyChildElements( );
				}
			}

			// Move the focus to the pane if it was active.
			//
			if ( isActive )
				this.Activate( );

			this.NotifyPropChange( PropertyIds.Pinned );
		}
		#endregion // Pin

		#region Unpin

		/// <summary>
		/// Causes the pane to unpin within the dock area and be redisplayed within its flyout window.
		/// </summary>
		public override void Unpin()
		{
			base.Unpin();

			// An MDI child ignores Pinned and cannot be unpinned.
			if (this.IsMdiChild)
				throw new NotSupportedException("A pane whose 'IsMdiChild' is true cannot be unpinned.");

			if (this.Manager != null)
				this.Manager.UnpinPane(this);

			this.pinned = false;

			this.VerifyIsInViewState();

			this.NotifyPropChange( PropertyIds.Pinned );
		}
		#endregion //Unpin

		#region ToString

		/// <summary>
		/// Returns the result of combining any of the following values:
		/// <ul>
		///		<li>The name of the <see cref="Control"/> if one has been set on the pane.</li>
		///		<li>The DockableControlPaneUnpinnedState resource value if the <see cref="Pinned"/> value
		///			is false.</li>
		///		<li>The <see cref="DockablePaneBase.Key"/> value if a value has been specified for it.</li>
		/// </ul>
		/// </summary>
		public override string ToString()
		{
			bool isUnpinned = !this.Pinned;
			// An empty key counts as no key.
			bool hasKey = null != this.Key && this.Key.Length > 0;
			Control control = this.Control;
			// This is true whenever a control is present. The text uses Control.Name, not the
			// site-preferring ControlName.
			bool hasControlName = control != null;
			string unpinned = string.Empty;

			if (isUnpinned)
				unpinned = SR.GetString("DockableControlPaneUnpinnedState");

			if (hasControlName && isUnpinned && hasKey)
				return string.Format("DockableControlPane ({0}) - {1} [{2}]", control.Name, this.Key, unpinned);

			if (hasControlName && hasKey)
				return string.Format("DockableControlPane ({0}) - {1}", control.Name, this.Key);

			if (hasControlName && isUnpinned)
				return string.Format("DockableControlPane ({0}) [{1}]", control.Name, unpinned);

			if (hasKey && isUnpinned)
				return string.Format("DockableControlPane - {0} [{1}]", this.Key, unpinned);

			if (hasControlName)
				return string.Format("DockableControlPane ({0})", control.Name);

			if (isUnpinned)
				return string.Format("DockableControlPane [{0}]", unpinned);

			return "DockableControlPane";
		}
		#endregion //ToString

		#endregion Public Methods

		#region Internal Methods

		#region InitControl

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InitControl(UltraDockManager manager)
		{
			// Re-initialising with the current manager does nothing, which avoids hooking the
			// control a second time.
			if (manager == this.Manager)
				return;

			base.InitControl(manager);

			// A floating pane cannot be unpinned or an MDI child. Manager is already the new
			// manager at this point, so Pinned goes through Pin(). isMdiChild is cleared on the
			// field directly, with no ToggleMdiChildState call and no change notification.
			if (null != this.DockAreaPane && this.DockedState == DockedState.Floating)
			{
				// Floating panes are always pinned.
				this.Pinned = true;

				this.isMdiChild = false;
			}

			if (null != this.Manager)
				this.HookContainedControl();
			else
				this.UnhookContainedControl();

			// IsActive returns false when Manager is null, so Manager is never null when this line
			// runs.
			if (this.IsActive)
				this.Manager.NotifyPossibleActivePaneChange();
		}
		#endregion //InitControl
		
		#region CanParent

		/// <summary>
		/// Determines if the specified pane can be parented by this pane.
		/// </summary>
		protected internal override bool CanParent(DockablePaneBase pane)
		{
			// A control pane is always a leaf and never parents other panes.
			return false;
		}
		#endregion //CanParent

		#region DirtyUIElement

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void DirtyUIElement()
		{
			base.DirtyUIElement();

			IUltraControlElement control =  this.Container;

			if (control != null && control.MainUIElement != null)
				control.MainUIElement.DirtyChildElements(true);
		}
		#endregion //DirtyUIElement

		#region InvalidateUIElement

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InvalidateUIElement()
		{
			base.InvalidateUIElement();

			IUltraControlElement control =  this.Container;

			if (control != null && control.MainUIElement != null)
				control.MainUIElement.Invalidate();
		}
		#endregion //InvalidateUIElement

		#region HideControls

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void HideControls()
		{
			// We don't want to hide an unpinned pane when it is being unpinned.
			if (this.Container != null && this.Pinned)
			{
				if (null != this.Manager && this.Manager.HideDockableWindowsNotInView)
				{
					// Only pinned panes are hidden here. An unpinned pane's container is left
					// alone while it is being unpinned.
					this.Manager.SetControlVisibility(this.Container, false);
				}
				else
				{
					// Move it off the screen so it doesn't draw empty caption UI where stuff used to live.
					this.Container.Left = -10000;
				}
			}
		}
		#endregion //HideControls

		#region CreateNewCtrl

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override DockablePaneBase CreateNewPane()
		{
			return new DockableControlPane();
		}
		#endregion //CreateNewCtrl

		#region InitializeFrom

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
		{
			if (categories == PropertyCategories.None)
				return;

			base.InitializeFrom(source, categories);

			DockableControlPane control = source as DockableControlPane;

			if (null == control)
				return;

			// Only General properties are copied. The control itself, IsMdiChild and MdiChildIcon
			// are not. The name comes from ControlName, so it may be a site name, and the control
			// is found by it later. Pinned is copied to the field without calling Pin or Unpin.
			if ((categories & PropertyCategories.General) != 0)
			{
				this.controlName				= control.ControlName;

				this.flyoutSize					= control.FlyoutSize;
				this.originalControlBounds		= control.originalControlBounds;
				this.pinned						= control.Pinned;
			}
		}
		#endregion //InitializeFrom

		#region InitializePinnedState
		/// <summary>
		/// This sets the field only, with no manager calls and no change notification.
		/// </summary>
		internal void InitializePinnedState(bool pinnedState)
		{
			this.pinned = pinnedState;
		}
		#endregion //InitializePinnedState

		#region InternalSetFlyoutSize
		/// <summary>
		/// This sets the field only. Unlike the FlyoutSize setter, it does not notify the manager
		/// or raise a property change.
		/// </summary>
		internal void InternalSetFlyoutSize(Size newFlyoutSize)
		{
			this.flyoutSize = newFlyoutSize;
		}
		#endregion //InternalSetFlyoutSize

		#endregion Internal Methods

		#region Private Methods

		#region OnControlFocusChanged

		private void OnControlFocusChanged( object sender, EventArgs e )
		{
			if ( null != this.Manager )
				this.Manager.NotifyPossibleActivePaneChange();
		}
		#endregion //OnControlFocusChanged

		#region OnContainerEnter

		private void OnContainerEnter(object sender, EventArgs e)
		{
			this.enteredContainer		= true;
			// Entering respects PreventPaneSelectionOnFocus, but leaving always notifies, so
			// losing focus is never missed.
			if (this.Manager != null && !this.Manager.PreventPaneSelectionOnFocus)
				this.Manager.NotifyPossibleActivePaneChange();
		}

		#endregion // OnContainerEnter

		#region OnContainerLeave

		private void OnContainerLeave(object sender, EventArgs e)
		{
			this.enteredContainer = false;
			if (this.Manager != null)
				this.Manager.NotifyPossibleActivePaneChange();
		}
		#endregion //OnContainerLeave

		#region HookContainer

		private void HookContainer()
		{
			if (null == this.container)
				return;

			// Enter and Leave are not hooked in design mode. UnhookContainer uses the same test
			// when detaching.
			if (null == this.Manager || false == this.Manager.IsDesignMode)
			{
				this.container.Enter		+= this.ContainerEnterHandler;
				this.container.Leave		+= this.ContainerLeaveHandler;
			}

			this.container.ControlPane	= this;
		}
		#endregion //HookContainer

		#region UnhookContainer

		private void UnhookContainer()
		{
			if (null == this.container)
				return;

			if (null == this.Manager || false == this.Manager.IsDesignMode)
			{
				this.container.Enter		-= this.ContainerEnterHandler;
				this.container.Leave		-= this.ContainerLeaveHandler;
			}

			// The contained control is moved out while this container is still referenced.
			this.UnhookContainedControl();			

			if (null != this.container)
				this.container.ControlPane	= null;
		}
		#endregion //UnhookContainer

		#region PropertyChanged

		/// <summary>
		/// Internal only
		/// </summary>
		protected override void PropertyChanged(PropertyIds propId)
		{
			switch (propId)
			{
				case PropertyIds.Closed:
					Control containerControl = this.Container;
					// An MDI child's container visibility is not driven by Closed here.
					if (null != containerControl && !this.IsMdiChild)
					{
						if (this.Manager != null)
							this.Manager.SetControlVisibility(containerControl, this.IsVisible);
						else
							containerControl.Visible = this.IsVisible;
					}

					// Closing a pane forces it pinned, and unpinning a closed pane reopens it
					// (Pinned case below). The two cases do not loop: re-pinning leaves Pinned
					// true, and reopening leaves Closed false.
					if ( this.Closed )
					{
						// If the pane is closed then make it not unpinned.
						//
						this.Pinned = true;
					}
					break;

				case PropertyIds.Pinned:
					if (!this.Pinned && this.Closed)
					{
						// Need to show the side panes.
						this.Closed = false;
					}
					break;
			}

			base.PropertyChanged(propId);
		}
		#endregion // PropertyChanged

		#region HookContainedControl

		private void HookContainedControl()
		{
			Control hostControl				= this.Control;
			UltraDockManager manager		= this.Manager;

			if ( hostControl != null && manager != null )
			{
                // Should only do this when we need to.
                if (this.Container != null && Utilities.GetParent(hostControl) != this.Container)
                {
					Control existingParent		= Utilities.GetParent(hostControl);

					// Only a non-dock parent is remembered. Unhooking then returns the control to
					// where the user placed it rather than to an intermediate dock window. If
					// nothing was remembered, the control goes to the manager's host control.
					if (false == existingParent is DockControlBase)
						this.previousContainer	= existingParent;


					manager.ReparentControl(hostControl, this.Container);

					if (this.IsActive)
						manager.NotifyPossibleActivePaneChange();
				}

				if ( !manager.IsDesignMode )
				{
					hostControl.GotFocus			-= this.ControlFocusChangeHandler;
					hostControl.LostFocus			-= this.ControlFocusChangeHandler;
					hostControl.Disposed			-= new EventHandler( this.OnControlDisposed );
					hostControl.GotFocus			+= this.ControlFocusChangeHandler;
					hostControl.LostFocus			+= this.ControlFocusChangeHandler;
					hostControl.Disposed			+= new EventHandler( this.OnControlDisposed );
				}
			}
		}
		#endregion //HookContainedControl

		#region UnhookContainedControl

		private void UnhookContainedControl()
		{
			Control		hostControl					= this.Control;
			UltraDockManager manager				= this.Manager;

			if ( hostControl != null )
			{
				if ( null == manager || ! manager.IsDesignMode )
				{
					hostControl.GotFocus			-= this.ControlFocusChangeHandler;
					hostControl.LostFocus			-= this.ControlFocusChangeHandler;
					// A new delegate for the same instance method and target compares equal, so
					// this removes the handler added in HookContainedControl.
					hostControl.Disposed			-= new EventHandler( this.OnControlDisposed );
				}

				// If the control is disposed, then don't try to unparent it from the container.
				//
				if ( null != manager && ! hostControl.IsDisposed && ! hostControl.Disposing )
				{
					// A pinned down pane should be parented back into the original control
					// when the manager is being disposed of, so that it doesn't stay parented
					// to a disposed of container.
					//
					if ( ! manager.IsDisposing || manager.IsDesignMode )
					{
						if (null != this.previousContainer)
							manager.ReparentControl(hostControl, this.previousContainer);
						else
							manager.ReparentControl(hostControl, manager.HostControl);

						// restore the original bounds
						//
						if(false == this.originalControlBounds.IsEmpty &&
							false == manager.IsLoadingFromStream)
						{
							hostControl.Bounds = this.originalControlBounds;
						}

					}
				} // if dock manager is not null.
			}
		}
		#endregion //UnhookContainedControl

		#region OnControlDisposed

		private void OnControlDisposed(object sender, EventArgs e)
		{
			if (this.control != null)
			{
				// The pane keeps only a weak reference to a disposed control, so it does not keep
				// that control alive. Until the control is collected, the Control getter still
				// returns it, and the lookup by name stays off.
				this.oldControl = new WeakReference(this.control);
				this.control = null;
			}
            // The control can be disposed while the pane should stay, e.g. while the
            // manager itself is being disposed.
            //
			if (null != this.Manager && false == this.Manager.IsDisposing)
				this.Manager.ControlPanes.Remove(this);
		}
		#endregion //OnControlDisposed

		#endregion Private Methods

		#region Internal Properties

        #region EnteredContainer

        internal bool EnteredContainer
        {
            get
            {
                return this.enteredContainer;
            }
        }
        #endregion //EnteredContainer

        #region ContainsFocus

        internal bool ContainsFocus
		{
			get
			{
				if (this.container != null)
					return this.container.ContainsFocus;

				return false;
			}
		}

		#endregion // ContainsFocus

		#endregion // Internal Properties

		#region ISerializable Members

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwarding to the virtual method makes subclass overrides apply to the interface
			// call too.
			this.GetObjectData(info, context);
		}

		#endregion ISerializable Members

	}
}
