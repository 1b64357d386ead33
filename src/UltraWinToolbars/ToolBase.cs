/*
 * The base of every tool. A root tool and the instances cloned from it share one SharedProps
 * object; the tool types keep their own shared values in extra slots of it. Change notifications
 * and modification checks go through the tool. A tool finds its toolbars manager through the tools
 * collection it belongs to, or through its root tool.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.AppStyling;

	#region ToolBase

	/// <summary>
	/// Abstract base class of the tools of an <see cref="UltraToolbarsManager"/>.
	/// </summary>
	[Serializable]
	public abstract class ToolBase : SubObjectBase, ISerializable
	{
		#region Member Variables

		private string key;
		private SharedProps sharedProps;

		[NonSerialized]
		private ToolsCollectionBase parentCollection;

		[NonSerialized]
		private AccessibleObject accessibilityObject;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new tool with the specified key; the tool is its own root tool.
		/// </summary>
		protected ToolBase(string key)
		{
			this.key = key;
			this.sharedProps = new SharedProps(this);
		}

		/// <summary>
		/// Constructor used when deserializing.
		/// </summary>
		protected ToolBase(SerializationInfo info, StreamingContext context)
		{
			this.sharedProps = new SharedProps(this);

			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.key = (string)Utils.DeserializeProperty(entry, typeof(string), this.key);
						break;
					case "Enabled":
						this.sharedProps.Enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.sharedProps.Enabled);
						break;
					case "Visible":
						this.sharedProps.Visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.sharedProps.Visible);
						break;
				}
			}
		}

		#endregion //Constructors

		#region Properties

		#region Key

		/// <summary>
		/// The key that identifies the tool.
		/// </summary>
		public string Key
		{
			get { return this.key; }
		}

		#endregion //Key

		#region SharedProps

		/// <summary>
		/// The properties shared by the root tool and all of its instances.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SharedProps SharedProps
		{
			get { return this.sharedProps; }
		}

		#endregion //SharedProps

		#region IsRootTool

		/// <summary>
		/// Returns true if this tool is the root tool of its shared props.
		/// </summary>
		[Browsable(false)]
		public bool IsRootTool
		{
			get { return this.sharedProps.RootTool == this; }
		}

		#endregion //IsRootTool

		#region ExtraSharedPropsCount

		/// <summary>
		/// The number of extra shared-props slots the tool type uses.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual int ExtraSharedPropsCount
		{
			get { return 0; }
		}

		#endregion //ExtraSharedPropsCount

		#region ParentCollection

		/// <summary>
		/// The tools collection the tool belongs to, or null.
		/// </summary>
		internal ToolsCollectionBase ParentCollection
		{
			get { return this.parentCollection; }
		}

		#endregion //ParentCollection

		#region ToolbarsManager

		/// <summary>
		/// The toolbars manager the tool belongs to, or null.
		/// </summary>
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if (this.parentCollection != null)
					return this.parentCollection.ToolbarsManager;

				if (!this.IsRootTool && this.sharedProps.RootTool != null)
					return this.sharedProps.RootTool.ToolbarsManager;

				return null;
			}
		}

		#endregion //ToolbarsManager

		#region ToolbarsManagerInControl

		/// <summary>
		/// The toolbars manager of the control in which the tool is shown; a tool is shown only by its own manager.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManagerInControl
		{
			get { return this.ToolbarsManager; }
		}

		#endregion //ToolbarsManagerInControl

		#region ToolBeingDisplayed

		/// <summary>
		/// The tool instance that is displayed for this tool: the tool itself.
		/// </summary>
		internal ToolBase ToolBeingDisplayed
		{
			get { return this; }
		}

		#endregion //ToolBeingDisplayed

		#region EnabledResolved

		/// <summary>
		/// Returns true if the tool is enabled.
		/// </summary>
		internal bool EnabledResolved
		{
			get { return this.sharedProps.Enabled; }
		}

		#endregion //EnabledResolved

		#region VisibleResolved

		/// <summary>
		/// Returns true if the tool is visible.
		/// </summary>
		internal bool VisibleResolved
		{
			get { return this.sharedProps.Visible; }
		}

		#endregion //VisibleResolved

		#region UIRoleOnMenus

		/// <summary>
		/// The role used when the tool is displayed on a menu; a tool type without a role of its own returns null.
		/// </summary>
		[Browsable(false)]
		public virtual UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		#endregion //UIRoleOnMenus

		#region AccessibilityObject

		/// <summary>
		/// The accessible object that represents the tool.
		/// </summary>
		[Browsable(false)]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibilityObject == null)
					this.accessibilityObject = new ToolAccessibleObject(this);

				return this.accessibilityObject;
			}
		}

		#endregion //AccessibilityObject

		#endregion //Properties

		#region Methods

		#region Clone

		/// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		protected internal abstract ToolBase Clone(bool cloneNewInstance);

		#endregion //Clone

		#region Initialize

		/// <summary>
		/// Initializes the tool when it is added to a tools collection.
		/// </summary>
		protected internal virtual void Initialize(ToolsCollectionBase parentCollection)
		{
			this.parentCollection = parentCollection;
		}

		#endregion //Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes the tool from another. A new instance shares the source's shared props; a copy gets their values.
		/// </summary>
		protected internal virtual void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			if (cloneNewInstance)
			{
				this.sharedProps = sourceTool.sharedProps;
			}
			else
			{
				this.sharedProps.Enabled = sourceTool.sharedProps.Enabled;
				this.sharedProps.Visible = sourceTool.sharedProps.Visible;
			}
		}

		#endregion //InitializeFrom

		#region GetExtraSharedProps

		/// <summary>
		/// Returns the object in an extra shared-props slot.
		/// </summary>
		internal object GetExtraSharedProps(int index)
		{
			return this.sharedProps.GetExtraSharedProps(index);
		}

		#endregion //GetExtraSharedProps

		#region SetExtraSharedProps

		/// <summary>
		/// Stores an object in an extra shared-props slot.
		/// </summary>
		internal void SetExtraSharedProps(object extraSharedProps, int index)
		{
			this.sharedProps.SetExtraSharedProps(extraSharedProps, index, this.ExtraSharedPropsCount);
		}

		#endregion //SetExtraSharedProps

		#region VerifyCanBeModified

		/// <summary>
		/// Throws if the tool can no longer be modified because it has been disposed.
		/// </summary>
		internal void VerifyCanBeModified()
		{
			if (this.Disposed)
				throw new ObjectDisposedException(this.key);
		}

		#endregion //VerifyCanBeModified

		#region CallNotifyPropChange

		/// <summary>
		/// Raises the change notification of a property of the tool.
		/// </summary>
		internal void CallNotifyPropChange(PropertyIds propId)
		{
			this.NotifyPropChange(propId);
		}

		#endregion //CallNotifyPropChange

		#region GetObjectData

		/// <summary>
		/// Used to serialize the tool.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Key", this.key);

			if (this.IsRootTool && !this.sharedProps.Enabled)
				Utils.SerializeProperty(info, "Enabled", false);

			if (this.IsRootTool && !this.sharedProps.Visible)
				Utils.SerializeProperty(info, "Visible", false);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#endregion //Methods

		#region ResolveAppearancePhaseInfo

		/// <summary>
		/// The roles and states used while the appearance of a tool is resolved.
		/// </summary>
		internal struct ResolveAppearancePhaseInfo
		{
			/// <summary>The role of the tool.</summary>
			internal UIRole UIRole;

			/// <summary>The role of the tool's owner.</summary>
			internal UIRole OwnerUIRole;

			/// <summary>True if the tool is drawn as active.</summary>
			internal bool DrawAsActive;

			/// <summary>True if the tool is drawn as pressed.</summary>
			internal bool DrawAsPressed;

			/// <summary>The phase reached.</summary>
			internal CaptionButtonAppearanceResolutionPhase Phase;
		}

		#endregion //ResolveAppearancePhaseInfo

		#region ToolAccessibleObject

		/// <summary>
		/// Accessible object of a tool.
		/// </summary>
		private class ToolAccessibleObject : AccessibleObject
		{
			private ToolBase tool;

			internal ToolAccessibleObject(ToolBase tool)
			{
				this.tool = tool;
			}

			public override string Name
			{
				get { return this.tool.Key; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.MenuItem; }
			}

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if (!this.tool.EnabledResolved)
						states |= AccessibleStates.Unavailable;

					if (!this.tool.VisibleResolved)
						states |= AccessibleStates.Invisible;

					return states;
				}
			}
		}

		#endregion //ToolAccessibleObject
	}

	#endregion //ToolBase

	#region SharedProps

	/// <summary>
	/// The properties shared by a root tool and its instances.
	/// </summary>
	public class SharedProps : SubObjectBase
	{
		#region Member Variables

		private const bool DEFAULT_Enabled = true;
		private const bool DEFAULT_Visible = true;

		private ToolBase rootTool;
		private bool enabled = DEFAULT_Enabled;
		private bool visible = DEFAULT_Visible;
		private object[] extraSharedProps;

		#endregion //Member Variables

		#region Constructor

		internal SharedProps(ToolBase rootTool)
		{
			this.rootTool = rootTool;
		}

		#endregion //Constructor

		#region RootTool

		/// <summary>
		/// The root tool of these shared props.
		/// </summary>
		[Browsable(false)]
		public ToolBase RootTool
		{
			get { return this.rootTool; }
		}

		#endregion //RootTool

		#region Enabled

		/// <summary>
		/// Determines whether the tool is enabled.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (value != this.enabled)
				{
					this.enabled = value;
					this.NotifyPropChange(PropertyIds.Enabled);
				}
			}
		}

		#endregion //Enabled

		#region Visible

		/// <summary>
		/// Determines whether the tool is visible.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value != this.visible)
				{
					this.visible = value;
					this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

		#endregion //Visible

		#region ExtraSharedProps

		/// <summary>
		/// Returns the object in an extra slot, or null if the slot is empty.
		/// </summary>
		internal object GetExtraSharedProps(int index)
		{
			if (this.extraSharedProps == null || index >= this.extraSharedProps.Length)
				return null;

			return this.extraSharedProps[index];
		}

		/// <summary>
		/// Stores an object in an extra slot; the slots grow to the count the tool type uses.
		/// </summary>
		internal void SetExtraSharedProps(object value, int index, int count)
		{
			if (index < 0 || index >= count)
				throw new ArgumentOutOfRangeException("index");

			if (this.extraSharedProps == null || this.extraSharedProps.Length < count)
			{
				object[] slots = new object[count];

				if (this.extraSharedProps != null)
					this.extraSharedProps.CopyTo(slots, 0);

				this.extraSharedProps = slots;
			}

			this.extraSharedProps[index] = value;
		}

		#endregion //ExtraSharedProps
	}

	#endregion //SharedProps
}
