// Stand-ins for small shared pieces of the Win framework: enumerator base, key action mapping base, event data,
// owner interfaces and enums used across the areas.
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region DisposableObjectEnumeratorBase

	/// <summary>
	/// An enumerator over a collection that can be disposed.
	/// </summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private IEnumerable collection;
		private IEnumerator enumerator;

		/// <summary>Creates the enumerator over the collection.</summary>
		protected DisposableObjectEnumeratorBase(IEnumerable collection)
		{
			this.collection = collection;
		}

		private IEnumerator Inner
		{
			get
			{
				if (this.enumerator == null)
				{
					ArrayList items = new ArrayList();
					Infragistics.Shared.SubObjectsCollectionBase subObjects = this.collection as Infragistics.Shared.SubObjectsCollectionBase;
					IEnumerable source = subObjects != null ? subObjects.All : this.collection;
					if (source != null)
					{
						foreach (object item in source)
							items.Add(item);
					}
					this.enumerator = items.GetEnumerator();
				}
				return this.enumerator;
			}
		}

		object IEnumerator.Current
		{
			get { return this.Inner.Current; }
		}

		/// <summary>Moves to the next item.</summary>
		public bool MoveNext()
		{
			return this.Inner.MoveNext();
		}

		/// <summary>Moves before the first item.</summary>
		public void Reset()
		{
			this.enumerator = null;
		}

		/// <summary>Releases the collection.</summary>
		public void Dispose()
		{
			this.collection = null;
			this.enumerator = null;
		}
	}

	#endregion //DisposableObjectEnumeratorBase

	#region KeyActionMappingBase

	/// <summary>
	/// Special keys that must or must not be down for a key action.
	/// </summary>
	[Flags]
	public enum SpecialKeys
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Alt.</summary>
		Alt = 1,
		/// <summary>Control.</summary>
		Ctrl = 2,
		/// <summary>Shift.</summary>
		Shift = 4,
		/// <summary>Every special key.</summary>
		All = Alt | Ctrl | Shift,
	}

	/// <summary>
	/// Maps a key, in some states of a control, to an action.
	/// </summary>
	public abstract partial class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		/// <summary>Creates the mapping.</summary>
		protected KeyActionMappingBase(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		/// <summary>The action.</summary>
		public Enum ActionCode
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		/// <summary>States in which the mapping does not apply.</summary>
		public long StateDisallowed
		{
			get { return this.stateDisallowed; }
			set { this.stateDisallowed = value; }
		}

		/// <summary>States that must all be present.</summary>
		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}
	}

	#endregion //KeyActionMappingBase

	#region Event data and interfaces

	/// <summary>
	/// Event data naming an element.
	/// </summary>
	public class UIElementEventArgs : EventArgs
	{
		private UIElement element;

		/// <summary>The element.</summary>
		public UIElement Element
		{
			get { return this.element; }
		}
	}

	/// <summary>
	/// Event data of a property change of a component.
	/// </summary>
	public class PropertyChangedEventArgs : Infragistics.Shared.PropertyChangedEventArgs
	{
		/// <summary>Creates the event data.</summary>
		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
			: base(changeInfo)
		{
		}
	}

	/// <summary>
	/// Handles a property change of a component.
	/// </summary>
	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>
	/// An object that gives an image list.
	/// </summary>
	public interface IImageListProvider
	{
		/// <summary>The image list.</summary>
		ImageList ImageList { get; }
	}

	/// <summary>
	/// A form owned by a control.
	/// </summary>
	public interface IOwnedForm
	{
		/// <summary>The owning control.</summary>
		Control Owner { get; }
	}

	#endregion //Event data and interfaces

	#region Enums

	/// <summary>
	/// An integer that can also be left to its default.
	/// </summary>
	[Serializable]
	public struct DefaultableInteger
	{
		private int value;
		private bool isSet;

		/// <summary>Creates the set value.</summary>
		public DefaultableInteger(int value)
		{
			this.value = value;
			this.isSet = true;
		}

		/// <summary>The value left to its default.</summary>
		public static DefaultableInteger Default
		{
			get { return new DefaultableInteger(); }
		}

		/// <summary>The set value.</summary>
		public static implicit operator DefaultableInteger(int value)
		{
			return new DefaultableInteger(value);
		}

		/// <summary>True when both are default or hold the same value.</summary>
		public static bool operator ==(DefaultableInteger a, DefaultableInteger b)
		{
			return a.isSet == b.isSet && (!a.isSet || a.value == b.value);
		}

		/// <summary>False when both are default or hold the same value.</summary>
		public static bool operator !=(DefaultableInteger a, DefaultableInteger b)
		{
			return !(a == b);
		}

		/// <summary>True when the object is an equal DefaultableInteger.</summary>
		public override bool Equals(object obj)
		{
			return obj is DefaultableInteger && this == (DefaultableInteger)obj;
		}

		/// <summary>A hash of the value.</summary>
		public override int GetHashCode()
		{
			return this.isSet ? this.value : int.MinValue;
		}

		/// <summary>The value, or "Default".</summary>
		public override string ToString()
		{
			return this.isSet ? this.value.ToString(System.Globalization.CultureInfo.CurrentCulture) : "Default";
		}
	}

	/// <summary>
	/// The display style of embeddable elements.
	/// </summary>
	public enum EmbeddableElementDisplayStyle
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>Standard.</summary>
		Standard,
		/// <summary>Office 2000 look.</summary>
		Office2000,
		/// <summary>Office XP look.</summary>
		OfficeXP,
		/// <summary>Office 2003 look.</summary>
		Office2003,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>Office 2007 look.</summary>
		Office2007,
		/// <summary>Windows Vista look.</summary>
		WindowsVista,
		/// <summary>Scenic ribbon look.</summary>
		ScenicRibbon,
		/// <summary>Office 2010 look.</summary>
		Office2010,
		/// <summary>Office 2013 look.</summary>
		Office2013,
	}

	#endregion //Enums
}

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// An item placed by a layout manager.
	/// </summary>
	public interface ILayoutItem
	{
		/// <summary>True when the item takes space.</summary>
		bool IsVisible { get; }

		/// <summary>The smallest size of the item.</summary>
		System.Drawing.Size MinimumSize { get; }

		/// <summary>The size the item prefers.</summary>
		System.Drawing.Size PreferredSize { get; }
	}
}

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Tells whether touch metrics are used for a control.
	/// </summary>
	public static class TouchProviderManager
	{
		/// <summary>False: touch metrics are not used.</summary>
		public static bool AreTouchMetricsEnabled(Control control)
		{
			return false;
		}
	}
}

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The kinds of touch element sizes.
	/// </summary>
	public enum TouchElementSizes
	{
		/// <summary>An element used now and then.</summary>
		InfrequentUse = 0,
	}

	/// <summary>
	/// Touch sizing helpers.
	/// </summary>
	public static class TouchUtilities
	{
		/// <summary>Empty: touch metrics are not used.</summary>
		public static System.Drawing.Size GetTouchElementSize(Control control, TouchElementSizes size)
		{
			return System.Drawing.Size.Empty;
		}
	}
}
