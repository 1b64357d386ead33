#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc.UltraWinNavigationBar;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region UltraNavigationBarAction

	/// <summary>
	/// Actions of the <see cref="UltraNavigationBar"/> that keys can be mapped to.
	/// </summary>
	public enum UltraNavigationBarAction
	{
		/// <summary>Selects the parent of the selected location.</summary>
		NavigateToParentLocation = 0,

		/// <summary>Selects the root location.</summary>
		NavigateToRootLocation = 1,
	}

	#endregion //UltraNavigationBarAction

	#region UltraNavigationBarStates

	/// <summary>
	/// States of the <see cref="UltraNavigationBar"/> that key action mappings depend on.
	/// </summary>
	[Flags]
	public enum UltraNavigationBarStates
	{
		/// <summary>No state.</summary>
		None = 0,

		/// <summary>The root location is the selected location.</summary>
		RootLocationSelected = 0x1,
	}

	#endregion //UltraNavigationBarStates

	#region UltraNavigationBarApplicationStylingRole

	/// <summary>
	/// The parts of the <see cref="UltraNavigationBar"/> that have a styling role.
	/// </summary>
	public enum UltraNavigationBarApplicationStylingRole
	{
		/// <summary>The area that shows the image of the selected location.</summary>
		NavigationBarSelectedLocationImageArea = 0,
	}

	#endregion //UltraNavigationBarApplicationStylingRole

	#region UltraNavigationBar

	/// <summary>
	/// A bar that shows a location within a tree of locations and navigates within it.
	/// </summary>
	public class UltraNavigationBar : UltraControlBase, IUltraControl
	{
		#region Constants

		internal static readonly Size DEFAULT_ImageSize = new Size(16, 16);

		#endregion //Constants

		#region Private Members

		private UltraNavigationBarRootLocation rootLocation;
		private UltraNavigationBarLocation selectedLocation;
		private UltraNavigationBarKeyActionMappings keyActionMappings;
		private UltraNavigationBarUIElement controlElement;
		private NavigationBarAppearanceManager appearanceManager;
		private Appearance appearance;
		private Size imageSize = Size.Empty;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a navigation bar whose root location is selected.
		/// </summary>
		public UltraNavigationBar()
		{
			this.rootLocation = new UltraNavigationBarRootLocation(this);
			this.selectedLocation = this.rootLocation;
			this.SetStyle(ControlStyles.Selectable, true);
		}

		#endregion //Constructor

		#region Properties

		#region RootLocation

		/// <summary>
		/// Returns the location at the root of the location tree.
		/// </summary>
		public UltraNavigationBarRootLocation RootLocation
		{
			get { return this.rootLocation; }
		}

		#endregion //RootLocation

		#region SelectedLocation

		/// <summary>
		/// Gets or sets the location shown by the bar; null selects the root location.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraNavigationBarLocation SelectedLocation
		{
			get { return this.selectedLocation; }
			set
			{
				if (value == null)
					value = this.rootLocation;

				if (value.GetNavigationBar() != this)
					throw new ArgumentException(Shared.SR.GetString("UltraNavigationBar_Exception_LocationNotInBar"), "value");

				if (value == this.selectedLocation)
					return;

				this.selectedLocation = value;
				this.DirtyChildElements();
			}
		}

		#endregion //SelectedLocation

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the bar.
		/// </summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				this.DirtyChildElements();
			}
		}

		internal bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		#endregion //Appearance

		#region ImageSize

		/// <summary>
		/// Gets or sets the size of the location images; empty means the default size.
		/// </summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				if (value == this.imageSize)
					return;

				this.imageSize = value;
				this.DirtyChildElements();
			}
		}

		internal Size ImageSizeResolved
		{
			get { return this.imageSize.IsEmpty ? DEFAULT_ImageSize : this.imageSize; }
		}

		#endregion //ImageSize

		#region SelectedLocationImage

		internal Image SelectedLocationImage
		{
			get
			{
				Image image = this.selectedLocation.Image;
				if (image == null && this.HasAppearance)
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image;
					this.appearance.MergeData(ref appData, ref flags);
					image = appData.GetImage(null);
				}
				return image;
			}
		}

		#endregion //SelectedLocationImage

		#region AppearanceManager

		internal NavigationBarAppearanceManager AppearanceManager
		{
			get
			{
				if (this.appearanceManager == null)
					this.appearanceManager = new NavigationBarAppearanceManager(this);
				return this.appearanceManager;
			}
		}

		#endregion //AppearanceManager

		#region KeyActionMappings

		/// <summary>
		/// Returns the mappings of keys to the bar's actions.
		/// </summary>
		public UltraNavigationBarKeyActionMappings KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = new UltraNavigationBarKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		#endregion //KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Returns the state of the bar that key action mappings are checked against.
		/// </summary>
		[Browsable(false)]
		public UltraNavigationBarStates CurrentState
		{
			get
			{
				UltraNavigationBarStates state = UltraNavigationBarStates.None;
				if (this.selectedLocation.IsRootLocation)
					state |= UltraNavigationBarStates.RootLocationSelected;
				return state;
			}
		}

		#endregion //CurrentState

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the bar.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraNavigationBarUIElement(this);
				return this.controlElement;
			}
		}

		internal UltraNavigationBarUIElement MainUIElement
		{
			get { return (UltraNavigationBarUIElement)this.ControlUIElement; }
		}

		#endregion //ControlUIElement

		#endregion //Properties

		#region Methods

		#region PerformAction

		/// <summary>
		/// Performs the action; returns false when the bar's state does not allow it.
		/// </summary>
		public bool PerformAction(UltraNavigationBarAction action)
		{
			switch (action)
			{
				case UltraNavigationBarAction.NavigateToParentLocation:
					if (this.selectedLocation.Parent == null)
						return false;
					this.SelectedLocation = this.selectedLocation.Parent;
					return true;
				case UltraNavigationBarAction.NavigateToRootLocation:
					if (this.selectedLocation == this.rootLocation)
						return false;
					this.SelectedLocation = this.rootLocation;
					return true;
			}
			return false;
		}

		#endregion //PerformAction

		#region OnKeyDown

		/// <summary>
		/// Performs the action that the key is mapped to in the bar's current state.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Handled)
				return;

			KeyActionMappingBase mapping = this.KeyActionMappings.GetMatchingMapping(e.KeyCode,
				(long)this.CurrentState, KeyActionMappingBase.GetSpecialKeys(e.KeyData));

			if (mapping != null)
				e.Handled = this.PerformAction((UltraNavigationBarAction)mapping.ActionCode);
		}

		#endregion //OnKeyDown

		#region DirtyChildElements

		internal void DirtyChildElements()
		{
			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		#endregion //DirtyChildElements

		#endregion //Methods
	}

	#endregion //UltraNavigationBar

	#region UltraNavigationBarLocation

	/// <summary>
	/// A location within the location tree of an <see cref="UltraNavigationBar"/>.
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class UltraNavigationBarLocation
	{
		#region Constants

		internal const string NetworkPrefix = @"\\";

		#endregion //Constants

		#region Private Members

		private string key = string.Empty;
		private string text = string.Empty;
		private Image image;
		private bool visible = true;
		private UltraNavigationBarLocation parent;
		private UltraNavigationBarLocationsCollection locations;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a location that belongs to no bar yet.
		/// </summary>
		protected internal UltraNavigationBarLocation()
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets or sets a value that identifies this location.
		/// </summary>
		public virtual string Key
		{
			get { return this.key; }
			set
			{
				if (value == null)
					value = string.Empty;

				if (value.StartsWith(NetworkPrefix) && !this.CanStartWithNetworkPrefix)
					throw new ArgumentException(Shared.SR.GetString("UltraNavigationBarLocation_Exception_NetworkPrefix"), "value");

				this.key = value;
			}
		}

		/// <summary>
		/// Gets or sets the text shown for this location.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value == null ? string.Empty : value;
				this.NotifyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the image shown for this location.
		/// </summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				this.NotifyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the associated object is visible within the navigation bar.
		/// </summary>
		public virtual bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		/// <summary>
		/// Gets a value that indicates whether the associated object is selected within the navigation bar.
		/// </summary>
		public virtual bool IsSelected
		{
			get
			{
				UltraNavigationBar navBar = this.GetNavigationBar();
				return navBar != null && navBar.SelectedLocation == this;
			}
		}

		/// <summary>
		/// Returns the location that contains this one, or null for the root.
		/// </summary>
		public UltraNavigationBarLocation Parent
		{
			get { return this.parent; }
		}

		/// <summary>
		/// Returns the locations contained in this one.
		/// </summary>
		public UltraNavigationBarLocationsCollection Locations
		{
			get
			{
				if (this.locations == null)
					this.locations = new UltraNavigationBarLocationsCollection(this);
				return this.locations;
			}
		}

		internal virtual bool IsRootLocation
		{
			get { return false; }
		}

		internal virtual bool CanStartWithNetworkPrefix
		{
			get { return false; }
		}

		#endregion //Properties

		#region Methods

		internal virtual UltraNavigationBar GetNavigationBar()
		{
			return this.parent == null ? null : this.parent.GetNavigationBar();
		}

		internal void InitParent(UltraNavigationBarLocation parent)
		{
			this.parent = parent;
		}

		private void NotifyChanged()
		{
			UltraNavigationBar navBar = this.GetNavigationBar();
			if (navBar != null && navBar.SelectedLocation == this)
				navBar.DirtyChildElements();
		}

		#endregion //Methods
	}

	#endregion //UltraNavigationBarLocation

	#region UltraNavigationBarLocationsCollection

	/// <summary>
	/// The locations contained in a location.
	/// </summary>
	public class UltraNavigationBarLocationsCollection : IEnumerable
	{
		private UltraNavigationBarLocation owner;
		private ArrayList list = new ArrayList();

		internal UltraNavigationBarLocationsCollection(UltraNavigationBarLocation owner)
		{
			this.owner = owner;
		}

		/// <summary>Adds a location with the key and text.</summary>
		public UltraNavigationBarLocation Add(string key, string text)
		{
			UltraNavigationBarLocation location = new UltraNavigationBarLocation();
			location.Key = key;
			location.Text = text;
			location.InitParent(this.owner);
			this.list.Add(location);
			return location;
		}

		/// <summary>Enumerates the locations.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}

	#endregion //UltraNavigationBarLocationsCollection

	#region UltraNavigationBarKeyActionMappings

	/// <summary>
	/// The key action mappings of an <see cref="UltraNavigationBar"/>.
	/// </summary>
	public class UltraNavigationBarKeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Creates the collection with the default mappings.
		/// </summary>
		public UltraNavigationBarKeyActionMappings()
		{
			this.LoadDefaultMappings();
		}

		/// <summary>The mapping at the index.</summary>
		public UltraNavigationBarKeyActionMapping this[int index]
		{
			get { return (UltraNavigationBarKeyActionMapping)this.GetItem(index); }
		}

		/// <summary>Adds a mapping.</summary>
		public int Add(UltraNavigationBarKeyActionMapping mapping)
		{
			return this.InternalAdd(mapping);
		}

		/// <summary>Replaces the mappings with the default ones.</summary>
		public void LoadDefaultMappings()
		{
			this.Clear();

			this.Add(new UltraNavigationBarKeyActionMapping(Keys.Back, UltraNavigationBarAction.NavigateToParentLocation,
				UltraNavigationBarStates.RootLocationSelected, UltraNavigationBarStates.None, SpecialKeys.All, 0));
			this.Add(new UltraNavigationBarKeyActionMapping(Keys.Home, UltraNavigationBarAction.NavigateToRootLocation,
				UltraNavigationBarStates.RootLocationSelected, UltraNavigationBarStates.None, SpecialKeys.Shift | SpecialKeys.Ctrl, SpecialKeys.Alt));
		}
	}

	#endregion //UltraNavigationBarKeyActionMappings

	#region UltraNavigationBarUIElement

	/// <summary>
	/// The main element of an <see cref="UltraNavigationBar"/>: the selected location's image area followed by its text.
	/// </summary>
	public class UltraNavigationBarUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of the bar.
		/// </summary>
		public UltraNavigationBarUIElement(UltraNavigationBar navigationBar)
			: base(navigationBar, navigationBar)
		{
		}

		/// <summary>
		/// Returns the bar the element belongs to.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		/// <summary>
		/// The bar has a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// Places the selected location's image area at the left and its text in the rest.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			UltraNavigationBar navBar = this.NavigationBar;
			Rectangle workRect = this.RectInsideBorders;
			Margins imgPadding = NavigationBarMetrics.ImagePadding;

			SelectedLocationImageAreaUIElement imageArea = UIElement.ExtractExistingElement(oldElements, typeof(SelectedLocationImageAreaUIElement), true) as SelectedLocationImageAreaUIElement;
			if (imageArea == null)
				imageArea = new SelectedLocationImageAreaUIElement(this);

			imageArea.DirtyChildElements(false);
			Rectangle imageAreaRect = workRect;
			imageAreaRect.Width = Math.Min(workRect.Width, navBar.ImageSizeResolved.Width + imgPadding.Width + 2);
			imageArea.Rect = imageAreaRect;
			this.ChildElements.Add(imageArea);

			Rectangle textRect = workRect;
			textRect.X = imageAreaRect.Right;
			textRect.Width = Math.Max(0, workRect.Right - textRect.X);

			TextUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			if (textElement == null)
				textElement = new TextUIElement(this, navBar.SelectedLocation.Text);
			else
				textElement.Text = navBar.SelectedLocation.Text;

			textElement.Rect = textRect;
			this.ChildElements.Add(textElement);
		}

		/// <summary>
		/// Resolves the appearance of the bar.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navBar = this.NavigationBar;
			if (navBar != null)
				navBar.AppearanceManager.ResolveControlAppearance(ref appearance, ref requestedProps, ControlUIState.Normal);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}

	#endregion //UltraNavigationBarUIElement

	#region NavigationBarBorderedAreaUIElementBase

	/// <summary>
	/// Base of the bordered areas within the main element of an <see cref="UltraNavigationBar"/>.
	/// </summary>
	public abstract class NavigationBarBorderedAreaUIElementBase : UIElement
	{
		/// <summary>
		/// Creates the area within the bar's main element.
		/// </summary>
		protected NavigationBarBorderedAreaUIElementBase(UltraNavigationBarUIElement parentElement)
			: base(parentElement)
		{
		}

		internal abstract UltraNavigationBarApplicationStylingRole RoleId { get; }

		/// <summary>
		/// Returns the bar the area belongs to.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		/// <summary>
		/// The areas have a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}
	}

	#endregion //NavigationBarBorderedAreaUIElementBase

	#region NavigationBarImageUIElement

	/// <summary>
	/// Shows an image of the navigation bar at a given size.
	/// </summary>
	public class NavigationBarImageUIElement : UIElement
	{
		private Image image;
		private Size imageSize;

		/// <summary>
		/// Creates the element for the image shown at the size.
		/// </summary>
		public NavigationBarImageUIElement(UIElement parent, Image image, Size imageSize)
			: base(parent)
		{
			this.Initialize(image, imageSize);
		}

		/// <summary>
		/// Sets the image and the size it is shown at.
		/// </summary>
		public void Initialize(Image image, Size imageSize)
		{
			this.image = image;
			this.imageSize = imageSize;
		}

		/// <summary>The image.</summary>
		public Image Image
		{
			get { return this.image; }
		}

		/// <summary>
		/// Draws the image centred in the element at its size.
		/// </summary>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			if (this.image == null)
				return;

			Rectangle rect = this.Rect;
			Rectangle imageRect = new Rectangle(
				rect.X + (rect.Width - this.imageSize.Width) / 2,
				rect.Y + (rect.Height - this.imageSize.Height) / 2,
				this.imageSize.Width, this.imageSize.Height);

			drawParams.Graphics.DrawImage(this.image, imageRect);
		}
	}

	#endregion //NavigationBarImageUIElement
}

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	#region NavigationBarMetrics

	/// <summary>
	/// Fixed measures of the navigation bar's layout.
	/// </summary>
	internal static class NavigationBarMetrics
	{
		private static readonly Margins imagePadding = new Margins(2, 2, 2, 2);

		/// <summary>The space around a location image.</summary>
		internal static Margins ImagePadding
		{
			get { return imagePadding; }
		}
	}

	#endregion //NavigationBarMetrics

	#region NavigationBarUtilities

	/// <summary>
	/// Helpers of the navigation bar.
	/// </summary>
	internal static class NavigationBarUtilities
	{
		/// <summary>
		/// Drawing helpers.
		/// </summary>
		internal static class Draw
		{
			/// <summary>
			/// Places the rectangle within the container by the alignments; Default aligns left and middle.
			/// </summary>
			internal static void AdjustRect(ref Rectangle rect, Rectangle container, HAlign hAlign, VAlign vAlign)
			{
				switch (hAlign)
				{
					case HAlign.Center:
						rect.X = container.X + (container.Width - rect.Width) / 2;
						break;
					case HAlign.Right:
						rect.X = container.Right - rect.Width;
						break;
					default:
						rect.X = container.X;
						break;
				}

				switch (vAlign)
				{
					case VAlign.Top:
						rect.Y = container.Y;
						break;
					case VAlign.Bottom:
						rect.Y = container.Bottom - rect.Height;
						break;
					default:
						rect.Y = container.Y + (container.Height - rect.Height) / 2;
						break;
				}
			}
		}
	}

	#endregion //NavigationBarUtilities

	#region NavigationBarAppearanceManager

	/// <summary>
	/// Resolves the appearances of the navigation bar.
	/// </summary>
	internal class NavigationBarAppearanceManager
	{
		private UltraNavigationBar navigationBar;

		internal NavigationBarAppearanceManager(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>
		/// Resolves the requested properties of the bar itself in the state: first the bar's appearance, then the defaults.
		/// </summary>
		internal void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, ControlUIState state)
		{
			if (this.navigationBar.HasAppearance)
				this.navigationBar.Appearance.MergeData(ref appData, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
			{
				appData.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0)
			{
				appData.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appData.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}
	}

	#endregion //NavigationBarAppearanceManager
}
