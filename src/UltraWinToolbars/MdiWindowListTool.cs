/*
 * Provides a toolbar list tool whose items are built on demand from the visible child forms of the
 * MDI container reached through the toolbars manager's form. Its public methods apply layout,
 * minimize and close operations to that container. Six per-command display styles live in a nested
 * props object stored in an extra shared-props slot, so every instance of the tool reads and
 * writes the same values; their setters check modifiability, validate and raise change
 * notifications. Saving writes only the root tool's non-default styles, while loading stages them
 * in a separate holder that Initialize moves into the shared slot. A type converter lets designers
 * recreate the tool from its key, and a small request class carries the arguments of a drop-down
 * that is posted later.
 */
#region Using Directives

using System.Drawing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Security.Permissions;

using Infragistics.Win.AppStyling;
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using Directives

using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinToolbars
{
    #region MdiWindowListTool

    /// <summary>
    /// <p class="body">Specialize version of list tool type that presents a list of windows currently open in an MDI application. In addition a window layout items are provided that can be used to control the layout of the MDI windows.</p>
    /// </summary>
    /// <remarks>
    /// <p class="body">This class presents a <seealso cref="ListTool.ListToolItems"/> collection which is a collection of open MDI child forms. Calling <seealso cref="RefreshWindowList"/> will update the tool's items collection, e.g. you may need to call this method if one window is closed or a new instance is opened by some code other than the end user.</p>
    /// </remarks>
    /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
    /// <seealso cref="ListTool"/>
    /// <seealso cref="UltraToolbarsManager"/>
    /// <seealso cref="ToolsCollection"/>
    /// <seealso cref="ToolBase"/>
    /// <seealso cref="ToolBase.SharedProps"/>
    [Serializable]
    [TypeConverter(typeof(MdiWindowListToolConverter))]
	public class MdiWindowListTool : ListTool, ISerializable
	{
        #region MdiWindowListToolConverter

		/// <summary>
		/// Type converter for <see cref="MdiWindowListTool"/>
		/// </summary>
		/// <seealso cref="MdiWindowListTool"/>
		/// <seealso cref="ListTool.ListToolConverter"/>
		/// <seealso cref="ToolConverter"/>
		public class MdiWindowListToolConverter : ExpandableObjectConverter
		{
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">Provides information about the context containing the source object</param>
            /// <param name="destinationType">The <see cref="Type"/> to convert to.</param>
            /// <returns>True if the conversion is supported.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Designer code generation asks for an InstanceDescriptor, so that conversion is
				// reported as supported; every other type is left to the expandable-object
				// behaviour.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				// Any destination other than InstanceDescriptor gets the base converter's answer,
				// which keeps the property grid's expandable display working.
				return base.CanConvertTo (context, destinationType);
			}

            /// <summary>
            /// Converts the given value object from the specified type.
            /// </summary>
            /// <param name="context">Provides information about the context containing the source object</param>
            /// <param name="culture">Info about the language/culture being translated</param>
            /// <param name="value">The source object to convert</param>
            /// <param name="destinationType">The <see cref="Type"/> to convert to.</param>
            /// <returns>True if the conversion is supported.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// Only the InstanceDescriptor case is handled here; it lets generated designer
				// code rebuild the tool through a constructor call.
				if (destinationType ==  typeof(InstanceDescriptor))
				{
					// Looks up the public single-string constructor, which takes the tool's key
					// and runs no further setup.
					ConstructorInfo ci = typeof(MdiWindowListTool).GetConstructor( new Type[]{ typeof(string) } );

					// The value is assumed to be this tool type, because the converter is attached
					// to it through the TypeConverter attribute.
					MdiWindowListTool tool = (MdiWindowListTool)value;

					// Passing false marks the descriptor as incomplete, so the designer serializer
					// still writes the tool's other properties after the constructor call that
					// takes only the key.
					return new InstanceDescriptor(ci, new object[]{tool.Key}, false );
				}

				// Every other destination falls through to the base expandable-object conversion.
				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion //MdiWindowListToolConverter	
        
        #region MdiWindowListToolExtraSharedProps

        /// <summary>
        /// Holds the six command display styles as one unit so they can sit in a single extra
        /// shared-props slot. Every field starts at DisplayOnMenuAndDialog, the value that
        /// ShouldSerialize and Reset treat as the default. The same class also serves as the
        /// staging holder that the deserialization constructor fills.
        /// </summary>
        private class MdiWindowListToolExtraSharedProps : SubObjectBase
        {
            #region Member Variables
            /// <summary>
            /// The tool that each setter asks for modification permission and whose change
            /// notifications it raises. For an instance tool this is the root tool that
            /// ExtraSharedProps passes in.
            /// </summary>
            private MdiWindowListTool owningTool;

            /// <summary>
            /// Internal so that Initialize and InitializeFrom can copy values straight in,
            /// bypassing the setter's modifiability check, validation and notification.
            /// </summary>
            internal MdiWindowListCommandDisplayStyle displayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            internal MdiWindowListCommandDisplayStyle displayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
            #endregion //Member Variables

            #region Constructor
            /// <summary>
            /// Nothing is validated here. owningTool may be null if ExtraSharedProps finds a root
            /// tool that is not of this type, and in that case the first changing setter fails on
            /// it.
            /// </summary>
            internal MdiWindowListToolExtraSharedProps(MdiWindowListTool owningTool)
            {
                this.owningTool = owningTool;
            }
            #endregion //Constructor

            #region DisplayArrangeIconsCommand
            internal MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
            {
                get
                {
                    return this.displayArrangeIconsCommand;
                }
                set
                {
                    // Assigning the current value returns at once, so it never calls
                    // VerifyCanBeModified, never validates and raises no notification.
                    if (value != this.displayArrangeIconsCommand)
                    {
                        // The modifiability check comes before the enum check, so a locked tool
                        // refuses even an invalid value with its own error rather than an enum
                        // error.
                        owningTool.VerifyCanBeModified();

                        // Enum.IsDefined rejects numeric values that have no named member, for
                        // example a cast integer outside the declared range. Each property uses
                        // its own resource key for the message.
                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_22"));

                        // The field is assigned only after both checks pass, so a thrown exception
                        // leaves the old value in place.
                        this.displayArrangeIconsCommand = value;

                        // The notification goes through the owning tool, which for shared props is
                        // the root, so listeners hear about it once whichever instance set the
                        // value.
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayArrangeIconsCommand);
                    }
                }
            }
            #endregion //DisplayArrangeIconsCommand 

            #region DisplayCascadeCommand
            /// <summary>
            /// Cascade command style; the setter follows the same order as above: unchanged value
            /// returns, then the modifiability check, the enum check, the store and the
            /// notification.
            /// </summary>
            internal MdiWindowListCommandDisplayStyle DisplayCascadeCommand
            {
                get
                {
                    return this.displayCascadeCommand;
                }
                set
                {
                    if (value != this.displayCascadeCommand)
                    {
                        owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_23"));

                        this.displayCascadeCommand = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayCascadeCommand);
                    }
                }
            }
            #endregion //DisplayCascadeCommand

            #region DisplayCloseWindowsCommand
            /// <summary>
            /// Close Windows command style. Unlike the other five, HasVisibleMenuCommands still
            /// consults it when the manager is in tabbed MDI mode.
            /// </summary>
            internal MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
            {
                get
                {
                    return this.displayCloseWindowsCommand;
                }
                set
                {
                    if (value != this.displayCloseWindowsCommand)
                    {
                        owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_24"));

                        this.displayCloseWindowsCommand = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayCloseWindowsCommand);
                    }
                }
            }
            #endregion //DisplayCloseWindowsCommand

            #region DisplayTileHorizontalCommand
            /// <summary>
            /// Tile Horizontal command style, guarded and announced the same way as the others.
            /// </summary>
            internal MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
            {
                get
                {
                    return this.displayTileHorizontalCommand;
                }
                set
                {
                    if (value != this.displayTileHorizontalCommand)
                    {
                        owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_25"));

                        this.displayTileHorizontalCommand = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayTileHorizontalCommand);
                    }
                }
            }
            #endregion //DisplayTileHorizontalCommand 

            #region DisplayTileVerticalCommand
            /// <summary>
            /// Tile Vertical command style, guarded and announced the same way as the others.
            /// </summary>
            internal MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
            {
                get
                {
                    return this.displayTileVerticalCommand;
                }
                set
                {
                    if (value != this.displayTileVerticalCommand)
                    {
                        owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_26"));

                        this.displayTileVerticalCommand = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayTileVerticalCommand);
                    }
                }
            }
            #endregion //DisplayTileVerticalCommand

            #region DisplayMinimizeCommand

            /// <summary>
            /// Returns or sets a value indicating whether the mdi window's Minimize command is displayed as a menu command and on the list drop down.
            /// </summary>
            /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
            internal MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
            {
                get
                {
                    return this.displayMinimizeCommand;
                }
                set
                {
                    // The Minimize style also feeds the menu visibility check in
                    // HasVisibleMenuCommands, but it is ignored there in tabbed MDI mode.
                    if (value != this.displayMinimizeCommand)
                    {
                        owningTool.VerifyCanBeModified();

                        if (!Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value))
                            throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_27"));

                        this.displayMinimizeCommand = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayMinimizeCommand);
                    }
                }
            }
            #endregion //DisplayMinimizeCommand 
        }
        #endregion //MdiWindowListToolExtraSharedProps

        #region Base Class Overrides

        #region Clone

        /// <summary>
        /// Creates a copy of the tool.
        /// </summary>
        /// <param name="cloneNewInstance">Specifies if a new instance of the tool should be created when cloning</param>
        /// <returns>A new instance of the cloned tool.</returns> 
        /// <seealso cref="ToolBase.InitializeFrom"/>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // The clone gets the same key, so it refers to the same logical tool in the tools
            // collection.
            MdiWindowListTool clone = new MdiWindowListTool(this.Key);
            // InitializeFrom copies the display styles only when cloneNewInstance is false; with
            // true, the clone keeps whatever its own shared-props slot yields.
            clone.InitializeFrom(this, cloneNewInstance);
            return clone;
        }
        #endregion Clone

        #region DefaultMoreItemsText

        /// <summary>
        /// Returns the default 'more' text
        /// </summary>
        protected internal override string DefaultMoreItemsText
        {
            // Text for the list's overflow entry, taken from a localized resource and not stored
            // on the tool.
            get { return SR.GetString("MoreWindowsPrompt"); }
        }
        #endregion DefaultMoreItemsText

        #region DoDefaultActionForItem

		/// <summary>
		/// Peforms the default action for the tool. Called when the tool instance is invoked.
		/// </summary>
		/// <param name="itemIndex">Index of item (in drop-down list) that was clicked</param>
        // We need to activate the window.
        //
        internal override void DoDefaultActionForItem(int itemIndex)
        {
            // If the list is empty, refresh it so the item can be resolved
            // and clear it again afterwards.
            //
            bool clean = this.ListToolItems.Count == 0;

                // An empty list means nothing has been built since the last clear, so the index
                // passed in could not map to an item without a refresh first.
                if (clean)
                    this.RefreshWindowList();

                // The base action runs first, against the freshly built list when a refresh just
                // happened.
                base.DoDefaultActionForItem(itemIndex);

			    // Bounds and type are checked because the index may be -1 or stale, and an item's
			    // Value may not be a Form.
			    if (itemIndex > - 1 && itemIndex < this.ListToolItems.Count && this.ListToolItems[itemIndex].Value is Form)
			    {
				    // The item's Value is the child form that RefreshWindowList stored.
				    Form form = (Form)this.ListToolItems[itemIndex].Value;
                    
                    // Just because we were maximized before doesn't mean we should maximize the form
                    // we are activating. 
                    //
                    if (form.WindowState == FormWindowState.Minimized)
                    {
                        // A minimized form is restored to Normal unless the check below asks for
                        // Maximized.
                        FormWindowState goToWindowState = FormWindowState.Normal;
                        
                        // if the form to be activated is an mdi child, we should find out what the
                        // most recently activated form was and see if it is maximized - if so, we
                        // should display this child maximized
                        //
                        if (form.IsMdiChild)
                        {
                            // ActiveMdiChild is the form that is active before this one is
                            // restored.
                            Form activeChild = form.ParentForm.ActiveMdiChild;

                            // Example: if child A is maximized and active and the user picks
                            // minimized child B, B opens maximized. If B itself is the active
                            // child, or nothing is active, B opens as Normal.
                            if (activeChild != null && form != activeChild && activeChild.WindowState == FormWindowState.Maximized)
                                goToWindowState = FormWindowState.Maximized;
                        }

                        // Setting WindowState on a minimized form restores it; forms that are not
                        // minimized take the activation branch below instead.
                        form.WindowState = goToWindowState;
                    }
                    else
					    ToolbarsManagerUtilities.ActivateForm(form);
			    }

                // Clearing again returns the list to empty, so the next empty-list check triggers
                // another fresh build instead of reusing stale entries.
                if (clean)
                    this.ListToolItems.ClearHelper(false);
        }
        #endregion

        #region GetObjectData

		/// <summary>
		/// Used to serialize the tool
		/// </summary>
		/// <param name="info">An System.Runtime.Serialization.SerializationInfo object containing serialized object data.</param>
		/// <param name="context">A System.Runtime.Serialization.StreamingContext object containing the source of the serialized stream associated with the new Exception object.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base data is written first; each style below is added only when its ShouldSerialize
			// check passes.
			base.GetObjectData(info, context);

            // A style is written only for the root tool and only when it differs from
            // DisplayOnMenuAndDialog, so a default layout stores none of these six entries.
            if (this.ShouldSerializeDisplayArrangeIconsCommand())
                Utils.SerializeProperty(info, "DisplayArrangeIconsCommand", this.DisplayArrangeIconsCommand);

            if (this.ShouldSerializeDisplayCascadeCommand())
                Utils.SerializeProperty(info, "DisplayCascadeCommand", this.DisplayCascadeCommand);

            if (this.ShouldSerializeDisplayCloseWindowsCommand())
                Utils.SerializeProperty(info, "DisplayCloseWindowsCommand", this.DisplayCloseWindowsCommand);

            if (this.ShouldSerializeDisplayMinimizeCommand())
                Utils.SerializeProperty(info, "DisplayMinimizeCommand", this.DisplayMinimizeCommand);

            if (this.ShouldSerializeDisplayTileHorizontalCommand())
                Utils.SerializeProperty(info, "DisplayTileHorizontalCommand", this.DisplayTileHorizontalCommand);

            if (this.ShouldSerializeDisplayTileVerticalCommand())
                Utils.SerializeProperty(info, "DisplayTileVerticalCommand", this.DisplayTileVerticalCommand);
		}
		#endregion //GetObjectData

        #region Initialize
        /// <summary>
        /// Initializes the tool.
        /// </summary>
        /// <param name="parentCollection">The collection to which this tool belongs.</param>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
            // Base initialization runs first so that the shared-props slots are ready before
            // ExtraSharedProps is read below.
            base.Initialize(parentCollection);

            // Apply any deserialized values to the extra shared props.
            //
            if (this.serializedProps != null)
            {
                // The fields are written directly, so restoring from a saved layout skips
                // VerifyCanBeModified and raises no change notifications.
                this.ExtraSharedProps.displayArrangeIconsCommand = this.serializedProps.displayArrangeIconsCommand;
                this.ExtraSharedProps.displayCascadeCommand = this.serializedProps.displayCascadeCommand;
                this.ExtraSharedProps.displayCloseWindowsCommand = this.serializedProps.displayCloseWindowsCommand;
                this.ExtraSharedProps.displayMinimizeCommand = this.serializedProps.displayMinimizeCommand;
                this.ExtraSharedProps.displayTileHorizontalCommand = this.serializedProps.displayTileHorizontalCommand;
                this.ExtraSharedProps.displayTileVerticalCommand = this.serializedProps.displayTileVerticalCommand;

                // The staging holder is dropped after one use, so a later Initialize call does not
                // apply stale loaded values again.
                this.serializedProps = null;
            }
        }
        #endregion

        #region InitializeFrom

        /// <summary>
		/// Initializes the tool from another.
		/// </summary>
		/// <param name="sourceTool">The tool instance from which to initialize</param>
		/// <param name="cloneNewInstance">Specifies if a new tool is being cloned.</param>
		/// <seealso cref="Tool.Clone"/>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            // The base copies the common list-tool state; the six styles are handled here.
            base.InitializeFrom(sourceTool, cloneNewInstance);

            MdiWindowListTool tool = sourceTool as MdiWindowListTool;

            // A source of another tool type, or cloneNewInstance set to true, leaves the styles
            // untouched.
            if (!cloneNewInstance && tool != null)
            {
                this.ExtraSharedProps.displayArrangeIconsCommand = tool.ExtraSharedProps.DisplayArrangeIconsCommand;
                this.ExtraSharedProps.displayCascadeCommand = tool.ExtraSharedProps.DisplayCascadeCommand;
                this.ExtraSharedProps.displayCloseWindowsCommand = tool.ExtraSharedProps.DisplayCloseWindowsCommand;
                this.ExtraSharedProps.displayMinimizeCommand = tool.ExtraSharedProps.DisplayMinimizeCommand;
                this.ExtraSharedProps.displayTileHorizontalCommand = tool.ExtraSharedProps.DisplayTileHorizontalCommand;
                this.ExtraSharedProps.displayTileVerticalCommand = tool.ExtraSharedProps.DisplayTileVerticalCommand;
            }
        }
        #endregion //InitializeFrom	

        #region ShouldSerializeListToolItems
        /// <summary>
        /// Called during serialization to determine if the ListToolItems should be serialized
        /// </summary>
        /// <returns>True if the ListToolItems should be serialized</returns>
        // We shouldn't load/save any list tool items.
        //
        protected override bool ShouldSerializeListToolItems()
        {
            // Items are rebuilt from the live MDI children whenever they are needed, so none are
            // written to saved layouts.
            return false;
        }
        #endregion //ShouldSerializeIListToolItems
		#endregion //Base Class Overrides

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="MdiWindowListTool"/> with a specified key.
		/// </summary>
		/// <param name="key">Unique key that identifies the ButtonTool</param>
		public MdiWindowListTool (string key) : base (key)
		{
		}

		#region ISerializable Implementation


        /// <summary>
        /// Constructor used when deserializing.
        /// </summary>
        /// <param name="info">Serialization info used to populate this instance.</param>
        /// <param name="context">Serialization context for this item.</param>
		protected MdiWindowListTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// locate the following properties by name in case future versions of this class sorts them
			SerializationInfoEnumerator e = info.GetEnumerator();
			// Entries are matched by name rather than read in a fixed order; entries this switch
			// does not recognize are skipped.
			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				// Each recognized name stores its value in the SerializedProps staging holder,
				// because Initialize has not yet run and has not set up the shared slot.
				switch (entry.Name)
				{
					case "DisplayArrangeIconsCommand":
                        // DeserializeProperty receives the entry, the target enum type and the
                        // currently staged value, which begins as DisplayOnMenuAndDialog.
                        this.SerializedProps.displayArrangeIconsCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayArrangeIconsCommand);
						break;
					case "DisplayCascadeCommand":
                        this.SerializedProps.displayCascadeCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayCascadeCommand);
						break;
					case "DisplayCloseWindowsCommand":
                        this.SerializedProps.displayCloseWindowsCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayCloseWindowsCommand);
						break;

					case "DisplayMinimizeCommand":
                        this.SerializedProps.displayMinimizeCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayMinimizeCommand);
						break;
					case "DisplayTileHorizontalCommand":
                        this.SerializedProps.displayTileHorizontalCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayTileHorizontalCommand);
						break;
					case "DisplayTileVerticalCommand":
                        this.SerializedProps.displayTileVerticalCommand = (MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayTileVerticalCommand);
						break;
				}
			}
		}

        /// <summary>
        /// Used to serialize the tool
        /// </summary>
        /// <param name="info">Serialization info to populate.</param>
        /// <param name="context">Serialization context for this item.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The explicit interface method forwards to the protected override, so both entry
            // points write the same data.
            this.GetObjectData(info, context);
        }
		#endregion //ISerializable Implementation

		#endregion Constructors

        #region Properties

        #region Public

        #region DisplayArrangeIconsCommand

        /// <summary>
        /// Returns or sets a value indicating whether the mdi window's Arrange Icons command is displayed as a menu command and on the list drop down.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
        /// <remarks>
        /// <p class="body">Use this property to control whether the command instructing the Mdi parent form to arrange its icons can be invoked by the end user via a menu command and/or via the drop-down list. You may also show or hide these commands on the toolbar.</p>
        /// </remarks>
        /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
        /// <seealso cref="DisplayCascadeCommand"/>
        /// <seealso cref="DisplayCloseWindowsCommand"/>
        /// <seealso cref="DisplayTileHorizontalCommand"/>
        /// <seealso cref="DisplayTileVerticalCommand"/>
        /// <seealso cref="ListTool.SharedProps"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase.Visible"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ToolsCollection"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayArrangeIconsCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
        {
            // The getter reads from the shared props object, which is the one stored for the root
            // tool when this is an instance.
            get
            {
                return this.ExtraSharedProps.DisplayArrangeIconsCommand;
            }
            set
            {
                // The setter hands off to the shared props setter, so the check, validation and
                // notification happen there, and every instance sharing the slot sees the new
                // value.
                this.ExtraSharedProps.DisplayArrangeIconsCommand = value;
            }
        }

        /// <summary>
        /// Returns whether the value of DisplayArrangeIconsCommand should be serialized.
        /// </summary>
        /// <returns>True if the value should be serialized for the root tool; otherwise a reference property is serialized.</returns>
        protected bool ShouldSerializeDisplayArrangeIconsCommand()
        {
            // Instance tools return false so that only the root tool saves the value; an
            // equal-to-default value is also skipped. Example: a root tool set to DisplayOnMenu
            // returns true.
            return this.IsRootTool && this.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Resets the value of the DisplayArrangeIconsCommand property to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDisplayArrangeIconsCommand()
        {
            // Resetting goes through the public setter, so a real change still passes
            // VerifyCanBeModified and raises a notification.
            this.DisplayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //DisplayArrangeIconsCommand

        #region DisplayCascadeCommand
        /// <summary>
        /// Returns or sets a value indicating whether the mdi window's Cascade command is displayed as a menu command and on the list drop down.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
        /// <remarks>
        /// <p class="body">Use this property to control whether the command instructing the Mdi parent form to cascade its windows can be invoked by the end user via a menu command and/or via the drop-down list. You may also show or hide these commands on the toolbar.</p>
        /// </remarks>
        /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
        /// <seealso cref="DisplayArrangeIconsCommand"/>
        /// <seealso cref="DisplayCloseWindowsCommand"/>
        /// <seealso cref="DisplayTileHorizontalCommand"/>
        /// <seealso cref="DisplayTileVerticalCommand"/>
        /// <seealso cref="ListTool.SharedProps"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase.Visible"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ToolsCollection"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayCascadeCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayCascadeCommand
        {
            get
            {
                // Same path as DisplayArrangeIconsCommand: read from the shared props held in the
                // tool's extra slot.
                return this.ExtraSharedProps.DisplayCascadeCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayCascadeCommand = value;
            }
        }

        /// <summary>
        /// Returns whether the value of DisplayCascadeCommand should be serialized.
        /// </summary>
        /// <returns>True if the value should be serialized for the root tool; otherwise a reference property is serialized.</returns>
        protected bool ShouldSerializeDisplayCascadeCommand()
        {
            // Root tool and non-default value only, matching the condition GetObjectData uses.
            return this.IsRootTool && this.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Resets the value of the DisplayCascadeCommand property to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDisplayCascadeCommand()
        {
            // Reset uses the setter, so resetting an unchanged default is a no-op with no
            // notification.
            this.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //DisplayCascadeCommand

        #region DisplayCloseWindowsCommand
        /// <summary>
        /// Returns or sets a value indicating whether the mdi window's Close Windows command is displayed as a menu command and on the list drop down.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
        /// <remarks>
        /// <p class="body">Use this property to control whether the command instructing the Mdi parent form to close all of its windows can be invoked by the end user via a menu command and/or via the drop-down list. You may also show or hide these commands on the toolbar.</p>
        /// </remarks>
        /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
        /// <seealso cref="DisplayArrangeIconsCommand"/>
        /// <seealso cref="DisplayCascadeCommand"/>
        /// <seealso cref="DisplayTileHorizontalCommand"/>
        /// <seealso cref="DisplayTileVerticalCommand"/>
        /// <seealso cref="ListTool.SharedProps"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase.Visible"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ToolsCollection"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayCloseWindowsCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
        {
            get
            {
                // Reads the Close Windows style from the shared props slot.
                return this.ExtraSharedProps.DisplayCloseWindowsCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayCloseWindowsCommand = value;
            }
        }

        /// <summary>
        /// Returns whether the value of DisplayCloseWindowsCommand should be serialized.
        /// </summary>
        /// <returns>True if the value should be serialized for the root tool; otherwise a reference property is serialized.</returns>
        protected bool ShouldSerializeDisplayCloseWindowsCommand()
        {
            // Root tool and non-default value only.
            return this.IsRootTool && this.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Resets the value of the DisplayCloseWindowsCommand property to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDisplayCloseWindowsCommand()
        {
            this.DisplayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //DisplayCloseWindowsCommand

        #region DisplayMinimizeCommand

        /// <summary>
        /// Returns or sets a value indicating whether the mdi window's Minimize command is displayed as a menu command and on the list drop down.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayMinimizeCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
        {
            get
            {
                // Reads the Minimize style from the shared props slot.
                return this.ExtraSharedProps.DisplayMinimizeCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayMinimizeCommand = value;
            }
        }

        /// <summary>
        /// Returns whether the value of DisplayMinimizeCommand should be serialized.
        /// </summary>
        /// <returns>True if the value should be serialized for the root tool; otherwise a reference property is serialized.</returns>
        protected bool ShouldSerializeDisplayMinimizeCommand()
        {
            // Root tool and non-default value only.
            return this.IsRootTool && this.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Resets the value of the DisplayMinimizeCommand property to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDisplayMinimizeCommand()
        {
            this.DisplayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //DisplayMinimizeCommand

        #region DisplayTileHorizontalCommand
        /// <summary>
        /// Returns or sets a value indicating whether the mdi window's Tile Horizontal command is displayed as a menu command and on the list drop down.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
        /// <remarks>
        /// <p class="body">Use this property to control whether the command instructing the Mdi parent form to tile its windows horizontally can be invoked by the end user via a menu command and/or via the drop-down list. You may also show or hide these commands on the toolbar.</p>
        /// </remarks>
        /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
        /// <seealso cref="DisplayArrangeIconsCommand"/>
        /// <seealso cref="DisplayCascadeCommand"/>
        /// <seealso cref="DisplayCloseWindowsCommand"/>
        /// <seealso cref="DisplayTileVerticalCommand"/>
        /// <seealso cref="ListTool.SharedProps"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase.Visible"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ToolsCollection"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileHorizontalCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
        {
            get
            {
                // Reads the Tile Horizontal style from the shared props slot.
                return this.ExtraSharedProps.DisplayTileHorizontalCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayTileHorizontalCommand = value;
            }
        }

        /// <summary>
        /// Returns whether the value of DisplayTileHorizontalCommand should be serialized.
        /// </summary>
        /// <returns>True if the value should be serialized for the root tool; otherwise a reference property is serialized.</returns>
        protected bool ShouldSerializeDisplayTileHorizontalCommand()
        {
            // Root tool and non-default value only.
            return this.IsRootTool && this.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Resets the value of the DisplayTileHorizontalCommand property to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDisplayTileHorizontalCommand()
        {
            this.DisplayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //DisplayTileHorizontalCommand

        #region DisplayTileVerticalCommand
        /// <summary>
        /// Returns or sets a value indicating whether the mdi window's Tile Vertical command is displayed as a menu command and on the list drop down.
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"><b>InvalidEnumArgumentException</b> is thrown if the <i><b>value</b></i> specified is not a valid <see cref="MdiWindowListCommandDisplayStyle"/>.</exception>
        /// <remarks>
        /// <p class="body">Use this property to control whether the command instructing the Mdi parent form to tile its windows vertically can be invoked by the end user via a menu command and/or via the drop-down list. You may also show or hide these commands on the toolbar.</p>
        /// </remarks>
        /// <seealso cref="MdiWindowListCommandDisplayStyle"/>
        /// <seealso cref="DisplayArrangeIconsCommand"/>
        /// <seealso cref="DisplayCascadeCommand"/>
        /// <seealso cref="DisplayCloseWindowsCommand"/>
        /// <seealso cref="DisplayTileHorizontalCommand"/>
        /// <seealso cref="ListTool.SharedProps"/>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase.Visible"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.ToolsCollection"/>
        /// <seealso cref="T:Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
        [LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileVerticalCommand")]
        [LocalizedCategory("LC_Appearance")]
        public MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
        {
            get
            {
                // Reads the Tile Vertical style from the shared props slot.
                return this.ExtraSharedProps.DisplayTileVerticalCommand;
            }
            set
            {
                this.ExtraSharedProps.DisplayTileVerticalCommand = value;
            }
        }

        /// <summary>
        /// Returns whether the value of DisplayTileVerticalCommand should be serialized.
        /// </summary>
        /// <returns>True if the value should be serialized for the root tool; otherwise a reference property is serialized.</returns>
        protected bool ShouldSerializeDisplayTileVerticalCommand()
        {
            // Root tool and non-default value only.
            return this.IsRootTool && this.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }

        /// <summary>
        /// Resets the value of the DisplayTileVerticalCommand property to its default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDisplayTileVerticalCommand()
        {
            this.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //DisplayTileVerticalCommand

        #region MdiContainerForm
        /// <summary>
        /// Returns the mdi container form (form with <see cref="System.Windows.Forms.Form.IsMdiContainer"/> set to true) associated with the tool.
        /// </summary>
        /// <returns>The parent form of the mdi child forms.</returns>
        /// <remarks>
        /// <p class="body">This mdi container form is the form to which the window list tool's verbs are applied by default.</p>
        /// <p class="body">The value of the MdiFormParent implies the owning form of the toolbars manager is an mdi child.</p>
        /// </remarks>
        // We attempt to find the form via the FindForm method on the toolbars manager.
        //
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Form MdiContainerForm
		{
			get
			{
                // The public accessor demands permission to handle all windows before handing out
                // the form; internal callers use MdiContainerFormInternal and skip this demand.
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                uiPermission.Demand();

				// The result is cached by the internal property, so repeated reads do not search
				// again.
				return this.MdiContainerFormInternal;
			}
		}

        /// <summary>
        /// Resolves the container once: the toolbars manager's form itself if it is an MDI
        /// container, or otherwise that form's MdiParent. The result, null included, is cached in
        /// mdiContainerForm and mdiContainerFormChecked.
        /// </summary>
        internal Form MdiContainerFormInternal
        {
            get
            {
                // Once the flag is set, the stored result is returned, even when it is null.
                if (this.mdiContainerFormChecked)
                    return this.mdiContainerForm;

                // The manager's own form is the starting point; if it returns null, the cached
                // container stays null.
                Form form = this.ToolbarsManager.FindForm();

                if (form != null)
                {
                    // When the manager sits on the container form itself, that form is the target
                    // of every layout command.
                    if (form.IsMdiContainer)
                    {
                        this.mdiContainerForm = form;
                    }
                    else
                    {
                        // Reading MdiParent can throw when permission is lacking; the catch below
                        // then leaves the container null, and that null is still cached.
                        try
                        {
                            UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

                            // The assert is made only when Utilities.CanAssert allows it;
                            // otherwise the read relies on the caller's own permissions.
                            if (Utilities.CanAssert)
                                permission.Assert();

                            // For a manager placed on an MDI child form, the commands act on that
                            // child's parent container.
                            this.mdiContainerForm = form.MdiParent;
                        }
                        catch (Exception)
                        {
                            // we can't get the mdi parent.
                        }
                    }
                }

                // The flag is set even when the search found nothing, so a null result is cached
                // as well.
                this.mdiContainerFormChecked = true;

                return this.mdiContainerForm;
            }
        }
        #endregion //MdiContainerForm

        #region SelectedItemIndex
        /// <summary>
        /// Returns or sets the index of the currently selected item when the list tool is dropped down.
        /// </summary>
        /// <value>An integer value representing the index of the currently selected item.</value>
        /// <exception cref="ArgumentOutOfRangeException"><b>ArgumentOutOfRangeException</b> is thrown if the <i><b>value</b></i> specified is either &lt; -1 or &gt; number of items in the <see cref="ListTool.ListToolItems"/> collection
        /// minus 1.</exception>
        /// <remarks>
        /// <p class="body">This property indicates the list tool item which corresponds to the MDI form that is currently active. If no MDI form is considered active, this value will be -1.</p>
        /// <p class="body">Setting the property to a non-negative value will activate the MDI form corresponding to the list item at the given index.</p>
        /// </remarks>
        /// <seealso cref="ListTool.ListToolItems"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int SelectedItemIndex
		{
			// Instead of a stored index, the selection is derived from whichever item's form is
			// the container's active MDI child.
			get 
			{
				// find which item has the selected index.
				foreach(ListToolItem item in this.ListToolItems)
				{
					// Item values are the forms stored by RefreshWindowList, so this matches by
					// reference; the first match's Index is returned.
					if (item.Value == this.MdiContainerFormInternal.ActiveMdiChild)
						return item.Index;
				}

				// -1 means either no child is active or the active child is not in the current
				// list, for example because it is hidden.
				return -1;
			}
			set
			{
				// Setting goes through the base list tool; per the remarks, a non-negative value
				// activates the matching form.
				base.SelectedItemIndex = value;
			}
		}

		#endregion //SelectedItemIndex 

        #endregion //Public
	
        #region Internal
        
        #region HasVisibleMenuCommands
        /// <summary>
        /// Returns whether the mdi window manipulation tools should be visible based on current state.
        /// </summary>
        internal bool HasVisibleMenuCommands
        {
            get
            {
                // Tabbed MDI is detected only when the tool is tied to a manager in a control;
                // otherwise the layout commands are judged normally.
                bool isTabbedMdi = this.ToolbarsManagerInControl != null && this.ToolbarsManagerInControl.IsTabbedMdi;

                // In tabbed mode the Arrange Icons, Cascade, Minimize and Tile styles are ignored.
                // Outside it, any one of them being on a menu is enough to return true.
                if (!isTabbedMdi &&
                    (IsVisibleOnMenu(this.DisplayArrangeIconsCommand) ||
                    IsVisibleOnMenu(this.DisplayCascadeCommand) ||
                    IsVisibleOnMenu(this.DisplayMinimizeCommand) ||
                    IsVisibleOnMenu(this.DisplayTileHorizontalCommand) ||
                    IsVisibleOnMenu(this.DisplayTileVerticalCommand)))
                    return true;

                // Close Windows counts in both modes. Example: in tabbed mode with every style at
                // DisplayOnMenuAndDialog, the result is true only because of this line.
                return IsVisibleOnMenu(this.DisplayCloseWindowsCommand);
            }
        }
        #endregion //HasVisibleMenuCommands	
    
        #region IsListItemsCollectionReadOnly

        /// <summary>
        /// Overriden. Returns true. The <see cref="ListTool.ListToolItems"/> collection is a readonly collection.
        /// </summary>
        protected internal override bool IsListItemsCollectionReadOnly
        {
            get
            {
                // Items mirror the open forms, so the collection reports itself read-only to
                // callers and designers.
                return true;
            }
        }
        #endregion //IsListItemsCollectionReadOnly

        #region SerializedProps
        /// <summary>
        /// Stays null unless deserialization stages values; Initialize copies them into the shared
        /// props and then clears it.
        /// </summary>
        private MdiWindowListToolExtraSharedProps serializedProps;

		/// <summary>
		/// Created on first access, so only the deserialization constructor brings it into being.
		/// </summary>
		private MdiWindowListToolExtraSharedProps SerializedProps
		{
			get
			{
				// The holder is created with this tool as its owner, but its fields are written
				// directly, so its setters are not used.
				if (null == this.serializedProps)
					this.serializedProps = new MdiWindowListToolExtraSharedProps(this);

				return this.serializedProps;
			}
		} 
        #endregion //SerializedProps
        
        #endregion //Internal

        #region Private

        #region ExtraSharedProps

        /// <summary>
        /// Finds this tool's display-style object in its own extra shared-props slot, creating and
        /// storing it the first time it is needed.
        /// </summary>
        private MdiWindowListToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                // The slot index is the base class's count, which is the one extra slot this class
                // adds in ExtraSharedPropsCount. Example: a base count of 2 means index 2 and a
                // total of 3.
                MdiWindowListToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as MdiWindowListToolExtraSharedProps;

                if (extraSharedProps == null)
                {
                    // When SharedProps has a root tool, the new object is owned by that root, so
                    // checks and notifications go through it. A root tool of another type makes
                    // the owner null.
                    if (this.SharedProps.RootTool != null)
                        extraSharedProps = new MdiWindowListToolExtraSharedProps(this.SharedProps.RootTool as MdiWindowListTool);
                    else
                        extraSharedProps = new MdiWindowListToolExtraSharedProps(this);

                    // The object is stored right away, so later reads through the same shared
                    // props return this instance instead of building another.
                    this.SetExtraSharedProps(extraSharedProps, base.ExtraSharedPropsCount);
                }

                return extraSharedProps;
            }
        }
        #endregion //ExtraSharedProps	
        
        #region ExtraSharedPropsCount
        /// <summary>
        /// Returns the base count plus one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                // Reserves one slot beyond the base class's slots for the display-style object.
                return base.ExtraSharedPropsCount + 1;
            }
        }
        #endregion //ExtraSharedPropsCount
        
        #region IsVisibleOnMenu
        /// <summary>
        /// Both menu-bearing styles count as visible on menus; any other member, such as one
        /// limited to the dialog, counts as hidden here.
        /// </summary>
        private static bool IsVisibleOnMenu(MdiWindowListCommandDisplayStyle displayStyle)
        {
            return displayStyle == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                displayStyle == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        }
        #endregion //IsVisibleOnMenu	

        #region UIRoleOnMenus
        /// <summary>
        /// Returns the <see cref="T:Infragistics.Win.AppStyling.UIRole"/> used when displaying the list. The <see cref="T:Infragistics.Win.AppStyling.StyleUtils.Role.MenuItemMdiWindowListItem"/> role is returned. 
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                // The role is looked up through the manager in the control, so styling follows
                // that manager's application style.
                return Infragistics.Win.AppStyling.StyleUtils.GetRole(this.ToolbarsManagerInControl, Infragistics.Win.AppStyling.StyleUtils.Role.MenuItemMdiWindowListItem);
            }
        }
        #endregion //UIRoleOnMenus
        #endregion //Private

        #endregion //Properties

	    #region Methods

		#region Public

		#region ArrangeIcons
		/// <summary>
		/// Arranges the minimized forms within the Mdi container form.
		/// </summary>
		/// <remarks>
        /// <p class="body">This method will apply the <see cref="Form.LayoutMdi"/> method to the <see cref="MdiContainerForm"/> using the <see cref="MdiLayout.ArrangeIcons"/> parameter.</p>
		/// </remarks>
		/// <seealso cref="MdiContainerForm"/>
        /// <seealso cref="MdiLayout"/>
        /// <seealso cref="CascadeWindows"/>
        /// <seealso cref="CloseAllWindows"/>
        /// <seealso cref="MinimizeAllWindows"/>
        /// <seealso cref="TileWindowsHorizontally"/>
        /// <seealso cref="TileWindowsVertically"/>
		public void ArrangeIcons ()
		{
            // All layout commands use the cached container and do nothing when it was not found.
            Form mdiCont = this.MdiContainerFormInternal;

			// Arranges the icons of minimized children, as described by MdiLayout.ArrangeIcons in
			// Windows Forms.
			if (mdiCont != null)
				mdiCont.LayoutMdi(MdiLayout.ArrangeIcons);
		}

		#endregion //ArrangeIcons

		#region CascadeWindows
		/// <summary>
		/// Arranges the forms within the Mdi container form so that they overlap one another.
		/// </summary>
		/// <remarks>
        /// <p class="body">This method will apply the <see cref="Form.LayoutMdi"/> method to the <see cref="MdiContainerForm"/> using the <see cref="MdiLayout.Cascade"/> parameter.</p>
		/// </remarks>
		/// <seealso cref="MdiContainerForm"/>
        /// <seealso cref="MdiLayout"/>
        /// <seealso cref="ArrangeIcons"/>
        /// <seealso cref="CloseAllWindows"/>
        /// <seealso cref="MinimizeAllWindows"/>
        /// <seealso cref="TileWindowsHorizontally"/>
        /// <seealso cref="TileWindowsVertically"/>
		public void CascadeWindows ()
		{
            // With no container this is a silent no-op, like the other layout methods.
            Form form = this.MdiContainerFormInternal;

			if (form != null)
				form.LayoutMdi(MdiLayout.Cascade);
		}

		#endregion //CascadeWindows

		#region CloseAllWindows
		/// <summary>
		/// Closes all visible windows in the Mdi container form.
		/// </summary>
        /// <remarks>
        /// <p class="body">This method will close all of the visible <see cref="MdiChildren"/> of the <see cref="MdiContainerForm"/>. Because each child form may cancel the close, not all of the forms may actually close. In addition, any <see cref="Form.FormClosing"/>=&gt;<see cref="Form.FormClosed"/> event listeners will be invoked as would occur for calling the close method in code.</p>
        /// </remarks>
		public void CloseAllWindows ()
		{
            Form mdiCont = this.MdiContainerFormInternal;

			if (mdiCont != null)
			{
				// MdiChildren hands back an array, so closing forms inside the loop does not
				// change what is being walked.
				Form[] childForms = mdiCont.MdiChildren;

				// Hidden children are left open, and any child may cancel its own Close.
				foreach(Form child in childForms)
				{
					// initially only close visible windows
					if (child.Visible)
						child.Close();
				}

                // since any mdi child may have handled the tool's InitializeListTool
                // we need to make sure the collection is populated once they are all
                // closed.
                //
                this.ListToolItems.ClearHelper(false);
			}
		}
		#endregion //CloseAllWindows

		#region MinimizeAllWindows
		/// <summary>
		/// Minimizes the sheets
		/// </summary>
		public void MinimizeAllWindows ()
		{
            // With no container this does nothing.
            Form form = this.MdiContainerFormInternal;

			if (form != null)
			{
				// Works from an array of the children; only visible ones are minimized, hidden
				// ones keep their state.
				Form[] childForms = form.MdiChildren;

				foreach(Form child in childForms)
				{
					// only minimize visible windows
					if (child.Visible)
						child.WindowState = FormWindowState.Minimized;
				}
			}
		}


		#endregion //MinimizeAllWindows

		#region RefreshWindowList

		/// <summary>
		/// Populates the list tool items collection from the Mdi forms.
		/// </summary>
		/// <remarks>
        /// <p class="body">This method is automatically invoked when the drop down list is either dropped down or is the subject of an immediate paint invocation.</p>
        /// <p class="note"><b>Note: </b>The text of each item is derived from the <see cref="Form.Text"/> of the <see cref="Form"/> instance and reflects a common order. E.g. the first item is starts with "&amp;1 " where the first "&amp;" is used to denote an accellerator key. Any ampersands in the <see cref="Form.Text"/> are escaped so that they appear as intended when the list item appears on screen.</p>
		/// </remarks>
		public void RefreshWindowList ()
		{
			// The list is cleared even when no container exists, so in that case the tool ends up
			// empty.
			this.ListToolItems.ClearHelper(false);

            // The cached container is used; if it was null when first checked, the list stays
            // empty.
            Form mdicont = this.MdiContainerFormInternal;

            // This is only populated when the item is dropped down.
            //
            if (mdicont != null)
            {
                // Items follow the order of MdiChildren, and positions are counted over all
                // children, hidden ones included.
                Form[] childForms = mdicont.MdiChildren;

                // The regex is built only when there are children. It finds a single ampersand
                // that has a non-ampersand character (or the start of the text) before it and a
                // non-ampersand character after it.
                Regex regex = childForms.Length > 0
                    ? new Regex("(?<start>^|[^&])\\&(?<end>[^&])")
                    : null;

                // i counts every child, so hidden forms leave gaps in the numbers. Example: if
                // child 2 is hidden, the visible ones read "&1", "&3" and so on.
                for (int i = 0; i < childForms.Length; i++)
                {
                    Form childForm = childForms[i];

                    // initially only add visible forms.
                    if (!childForm.Visible)
                        continue;

                    // A new item is built for each visible child; the earlier clear guarantees
                    // there are no duplicates.
                    ListToolItem item = new ListToolItem();
                    // Example: "Save & Exit" becomes "Save && Exit", so the menu shows one literal
                    // ampersand instead of an underlined accelerator; an existing "&&" is left as
                    // it is.
                    String formText = regex.Replace(childForm.Text, "${start}&&${end}"); ;

                    // replace the single ampersand with a double ampersand to 
                    // display then properly
                    //
                    // Set the accelerator index.
                    //
                    if (i < 9)
                        item.Text = String.Format("&{0} {1}", (i + 1), formText);
                    else if (i == 9)
                        item.Text = String.Format("1&0 {0}", formText);
                    else
                        item.Text = String.Format("{0} {1}", (i + 1), formText);

                    // The form itself is stored as the value, and SelectedItemIndex and
                    // DoDefaultActionForItem compare against it.
                    item.Value = childForm;

                    // The value returned by AddHelper for the active child is passed to
                    // SetSelectedItemIndex with false, and other children are simply appended.
                    if (mdicont.ActiveMdiChild == childForm)
                        SetSelectedItemIndex(this.ListToolItems.AddHelper(item), false);
                    else
                        this.ListToolItems.AddHelper(item);
                }
            }
		}

		#endregion //RefreshWindowList

		#region TileWindowsHorizontally
		/// <summary>
		/// Arranges all child forms in the tile layout, with windows stretching horizontally from the top border to the bottom border of the mdi parent form`s client area.
		/// </summary>
        /// <seealso cref="MdiLayout"/>
        /// <seealso cref="ArrangeIcons"/>
        /// <seealso cref="CascadeWindows"/>
        /// <seealso cref="CloseAllWindows"/>
        /// <seealso cref="MinimizeAllWindows"/>
        /// <seealso cref="TileWindowsVertically"/>
		public void TileWindowsHorizontally ()
		{
            // With no container this does nothing.
            Form form = this.MdiContainerFormInternal;

			if (form != null)
				form.LayoutMdi(MdiLayout.TileHorizontal);
		}

		#endregion //TileWindowsHorizontally

		#region TileWindowsVertically
		/// <summary>
		/// Arranges all child windows in a tile layout, with child windows stretching vertically from the top to the bottom borders of the mdi parent form`s client area.
		/// </summary>
        /// <seealso cref="MdiLayout"/>
        /// <seealso cref="ArrangeIcons"/>
        /// <seealso cref="CascadeWindows"/>
        /// <seealso cref="CloseAllWindows"/>
        /// <seealso cref="MinimizeAllWindows"/>
        /// <seealso cref="TileWindowsHorizontally"/>
		public void TileWindowsVertically ()
		{
            // With no container this does nothing.
            Form form = this.MdiContainerFormInternal;

			if (form != null)
				form.LayoutMdi(MdiLayout.TileVertical);
		}
		#endregion //TileWindowsVertically

		#endregion //Public

		#endregion //Methods

		#region Private Variables

		/// <summary>
		/// Cached result of MdiContainerFormInternal; it may stay null when no container was found.
		/// </summary>
		private Form mdiContainerForm;
		/// <summary>
		/// Set after the first lookup whatever its result, so the cached form, null included, is
		/// reused from then on.
		/// </summary>
		private bool mdiContainerFormChecked;

		#endregion //Private Variables
    }
    #endregion MdiWindowListTool
    
    #region DropDownRequest
    // We don't want to allow dropdown to happen immediately if RefreshWindowList
    // still needs to be called, so we support a generic mechanism for delaying the dropdown.
    //
    internal class DropDownRequest
    {
        // these are passed to the MenuAgentBase.PostToolbarListDropDown method which, in turn, 
        // passes them to ToolBase.OnToolbarListDropDown
        internal MenuAgentBase menuAgent;
        /// <summary>
        /// The control that owns the drop-down, stored exactly as it was passed in.
        /// </summary>
        internal Control owningControl;
        internal Point point;
        internal Rectangle exclusionRect;
        internal DropDownPosition dropDownPosition;
        internal bool closeIfAlreadyOpen;
        internal bool alignRight;
        internal bool autocloseDropdown;
        internal SplitMonitorAction splitMonitorAction;
        internal bool showMiniToolbar;

        /// <summary>
        /// Each argument is stored unchanged in the matching field, with no checks, so later code
        /// can replay the drop-down with the same settings.
        /// </summary>
        internal DropDownRequest(
            MenuAgentBase menuAgent,
            Control owningControl,
            Point point,
            Rectangle exclusionRect,
            DropDownPosition dropDownPosition,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            SplitMonitorAction splitMonitorAction,
            bool showMiniToolbar)
        {
            // Only field assignments happen here; the request does nothing until some other code
            // reads these fields.
            this.menuAgent = menuAgent;
            this.owningControl = owningControl;
            this.point = point;
            this.exclusionRect = exclusionRect;
            this.dropDownPosition = dropDownPosition;
            this.closeIfAlreadyOpen = closeIfAlreadyOpen;
            this.alignRight = alignRight;
            this.autocloseDropdown = autocloseDropdown;
            this.splitMonitorAction = splitMonitorAction;
            this.showMiniToolbar = showMiniToolbar;
        }
    }
    #endregion // DropDownRequest
}
