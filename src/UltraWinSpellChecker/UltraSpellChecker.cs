namespace Infragistics.Win.UltraWinSpellChecker
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Xml.Serialization;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.FormattedLinkLabel;
    using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;
    using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// Represents a spelling checker.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// Unless otherwise specified in your license agreement, only one
    /// <b>UltraSpellChecker</b> component should be used on any given form.
    /// </para>
    /// <para class="body">
    /// If you want to check spelling for a multi-line <see cref="TextBox"/> control, set the
    /// <see cref="TextBox.AcceptsReturn"/> and <see cref="TextBoxBase.Multiline"/> properties to
    /// <b>True</b>.
    /// </para>
    /// <para class="body">
    /// <b>Note: </b>You cannot put the <see cref="UltraSpellChecker"/> component in a container
    /// control like a <see cref="Panel"/>.
    /// </para>
    /// </remarks>
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    [ToolboxBitmap(typeof(UltraSpellChecker), "ToolboxBitmaps.CLR2.UltraSpellChecker.png")]
    [Designer("Infragistics.Win.UltraWinSpellChecker.Design.UltraSpellCheckerDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [ProvideProperty("SpellCheckerSettings", typeof(Control))]
    [DefaultProperty("Mode")]
    [DefaultEvent("SpellChecking")]
    [Infragistics.Shared.LocalizedDescription("LD__P_UltraSpellChecker")]
    [Infragistics.Shared.ComponentName("UltraSpellChecker")]
    [ComVisible(false)]
    public class UltraSpellChecker : UltraStylableComponent, IExtenderProvider, ISupportInitialize, IUltraSpellChecker, IUltraLicensedComponent
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraSpellChecker"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public UltraSpellChecker()
        {
            try
            {
                // A FileNotFoundException during validation is swallowed, leaving license null.
                // Construction continues either way.
                this.license = LicenseManager.Validate(typeof(UltraSpellChecker), this) as UltraLicense;
            }
            catch (FileNotFoundException) { }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraSpellChecker"/> class.
        /// </summary>
        /// <param name="container">Container control.</param>
        /// <exception cref="System.ObjectDisposedException">
        /// The container control is disposed.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public UltraSpellChecker(IContainer container)
            : this()
        {
            // A null container is allowed, and the component is then simply not sited.
            if (container != null)
                container.Add(this);
        }
        #endregion //Constructors

        #region Constants

        private const SpellCheckingMode DEFAULT_Mode = SpellCheckingMode.DialogOnValidatingAndAsYouType;
        private const bool DEFAULT_ShowDialogsModal = true;
        /// <summary>
        /// These are static readonly rather than const because Color cannot be a constant.
        /// </summary>
        internal static readonly Color DEFAULT_UnderlineSpellingErrorColorResolved = Color.Red;
        internal const UnderlineErrorsStyle DEFAULT_UnderlineSpellingErrorStyleResolved = UnderlineErrorsStyle.Squiggle;
        private const int DEFAULT_UnderlineYOffset = 0;
        private const string DEFAULT_UserDictionary = null;
        private const string DEFAULT_Dictionary = null;

        #endregion //Constants

        #region Private Vars

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SpellCheckingMode mode = DEFAULT_Mode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showDialogsModal = DEFAULT_ShowDialogsModal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SpellOptions spellOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Color underlineSpellingErrorColor = Color.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UnderlineErrorsStyle underlineSpellingErrorStyle = UnderlineErrorsStyle.Default;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string userDictionary = DEFAULT_UserDictionary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dictionary = DEFAULT_Dictionary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IgnoredWordsCollection ignoredWords;
        /// <summary>
        /// Maps each extended control to its SpellCheckerSettings.
        /// </summary>
        private Hashtable spellCheckedControls = new Hashtable();
        private SpellChecker spellChecker;
        private UltraLicense license;
        /// <summary>
        /// Maps each underlying target to its ISpellCheckTarget implementation.
        /// </summary>
        private Hashtable targets = new Hashtable();
        /// <summary>
        /// Uses the same keys as targets and maps each one to its AsYouTypeManager.
        /// </summary>
        private Hashtable asYouTypeManagers = new Hashtable();
        private SpellCheckerEventManager eventManager;
        /// <summary>
        /// Holds underlying targets that were attached only for a modeless ShowSpellCheck dialog.
        /// </summary>
        private List<object> targetsToRemoveOnSpellCheckClose = new List<object>();
        private ContainerControl containingControl;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool initializing = false;
        internal bool isDisposing = false;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        private int underlineVerticalOffset = DEFAULT_UnderlineYOffset;
        /// <summary>
        /// Holds at most one open modeless dialog per target implementation.
        /// </summary>
        private Dictionary<ISpellCheckTarget, SpellCheckDialogBase> modelessDialogs = new Dictionary<ISpellCheckTarget, SpellCheckDialogBase>();

        #endregion //Private Variables

        #region Private Static Vars

        /// <summary>
        /// Shared by every instance, this maps each control to the single checker whose settings
        /// enable it.
        /// </summary>
        private static Hashtable enabledControls = new Hashtable();

        #endregion //Private Static Vars

        #region Events

        #region NoErrorsFound
        /// <summary>
        /// Fires when no errors are found while a form is being spell-checked.
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_NoErrorsFound")]
        public event NoErrorsFoundEventHandler NoErrorsFound
        {
            add { this.Events.AddHandler(EVENT_NOERRORSFOUND, value); }
            remove { this.Events.RemoveHandler(EVENT_NOERRORSFOUND, value); }
        }
        #endregion //NoErrorsFound

        #region SpellCheckDialogClosed
        /// <summary>
        /// Occurs after a SpellCheck dialog box is closed.
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_SpellCheckDialogClosed")]
        public event SpellCheckDialogClosedEventHandler SpellCheckDialogClosed
        {
            add { this.Events.AddHandler(EVENT_SPELLCHECKDIALOGCLOSED, value); }
            remove { this.Events.RemoveHandler(EVENT_SPELLCHECKDIALOGCLOSED, value); }
        }
        #endregion //SpellCheckDialogClosed

        #region SpellCheckDialogOpening
        /// <summary>
        /// Occurs before the <see cref="SpellCheckDialog"/> is opened (not while it is closing).
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_SpellCheckDialogOpening")]
        public event SpellCheckDialogOpeningEventHandler SpellCheckDialogOpening
        {
            add { this.Events.AddHandler(EVENT_SPELLCHECKDIALOGOPENING, value); }
            remove { this.Events.RemoveHandler(EVENT_SPELLCHECKDIALOGOPENING, value); }
        }
        #endregion //SpellCheckDialogOpening

        #region SpellChecked
        /// <summary>
        /// Occurs after the spell checker has finished checking the spelling of a
        /// block of text.
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_SpellChecked")]
        public event SpellCheckedEventHandler SpellChecked
        {
            add { this.Events.AddHandler(EVENT_SPELLCHECKED, value); }
            remove { this.Events.RemoveHandler(EVENT_SPELLCHECKED, value); }
        }
        #endregion //SpellChecked

        #region SpellChecking
        /// <summary>
        /// Occurs before the spell checker has checked the spelling of a block of text.
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_SpellChecking")]
        public event SpellCheckingEventHandler SpellChecking
        {
            add { this.Events.AddHandler(EVENT_SPELLCHECKING, value); }
            remove { this.Events.RemoveHandler(EVENT_SPELLCHECKING, value); }
        }
        #endregion //SpellChecking

        #region SpellError
        /// <summary>
        /// Occurs when an error is encountered during a spell-check operation.
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_SpellError")]
        public event SpellErrorEventHandler SpellError
        {
            add { this.Events.AddHandler(EVENT_SPELLERROR, value); }
            remove { this.Events.RemoveHandler(EVENT_SPELLERROR, value); }
        }
        #endregion //SpellError

        #region WordCorrected
        /// <summary>
        /// Occurs after a spelling error is changed through a 
        /// suggestion in the spell check dialog form, or from the context menu.
        /// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_WordCorrected")]
        public event WordCorrectedEventHandler WordCorrected
        {
            add { this.Events.AddHandler(EVENT_WORDCORRECTED, value); }
            remove { this.Events.RemoveHandler(EVENT_WORDCORRECTED, value); }
        }
        #endregion //WordCorrected

        #region Events Ids

        /// <summary>
        /// These objects serve only as identity keys into the Events list.
        /// </summary>
        private static readonly object EVENT_NOERRORSFOUND                  = new object();
        private static readonly object EVENT_SPELLCHECKDIALOGCLOSED         = new object();
        private static readonly object EVENT_SPELLCHECKDIALOGOPENING        = new object();
        private static readonly object EVENT_SPELLCHECKED                   = new object();
        private static readonly object EVENT_SPELLCHECKING                  = new object();
        private static readonly object EVENT_SPELLERROR                     = new object();
        private static readonly object EVENT_WORDCORRECTED                  = new object();

        #endregion //Events Ids

        #endregion //Events

        #region Properties

        #region Protected Properties

        #region ContainingControl

        /// <summary>
        /// Gets or sets the form that is used by the component to open a <see cref="SpellCheckDialog"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ContainerControl ContainingControl
        {
            get
            {
                return this.containingControl; ;
            }

            set
            {
                if (value == this.containingControl)
                    return;

                this.containingControl = value;
            }
        }

        /// <summary>
        /// Called by the designer serializer to see if the property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeContainingControl()
        {
            return this.containingControl != null;
        }

        #endregion ContainingControl

        #region IgnoredWords

        /// <summary>
        /// The words being ignored by the spell checker.
        /// </summary>
        protected internal IgnoredWordsCollection IgnoredWords
        {
            get
            {
                if (this.ignoredWords == null)
                    this.ignoredWords = new IgnoredWordsCollection();

                return this.ignoredWords;
            }
        }

        #endregion //IgnoredWords

        #region SubObjectPropChangeHandler

        /// <summary>
        /// Handler for sub object property change notifications.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }
        #endregion //SubObjectPropChangeHandler

        #endregion //Protected Properties

        #region Private Properties

        #region SpellChecker

        private SpellChecker SpellChecker
        {
            get
            {
                // The engine is created on first use, so reading Dictionary, UserDictionary,
                // TextBoundary or any check path creates it.
                if (this.spellChecker == null)
                {
                    // The field is assigned before ApplySpellOptions runs, and ApplySpellOptions
                    // reads this property. In the reverse order the getter would recurse without
                    // end.
                    this.spellChecker = (SpellChecker)this.CreateSpellCheckerEngine();
                    this.ApplySpellOptions();
                }

                return this.spellChecker;
            }
        }

        #endregion //SpellChecker

        #region DesignerHost

        internal IDesignerHost DesignerHost
        {
            // Returns null when the component is not sited in a designer.
            get { return this.GetService(typeof(IDesignerHost)) as IDesignerHost; }
        }

        #endregion //DesignerHost

        #region IsInDesignMode

        /// <summary>
        /// Returns True if the component is currently in design mode.
        /// </summary>
        internal bool IsInDesignMode
        {
            get
            {
                return this.DesignMode;
            }
        }

        #endregion IsInDesignMode

        #region TextBoundary

        internal AdvancedTextBoundary TextBoundary
        {
            // Reading this property creates the engine if needed.
            get { return this.SpellChecker.TextBoundary; }
        }

        #endregion //TextBoundary

        #endregion //Private Properties

        #region Public Properties

        #region EventManager

        /// <summary>
        /// Returns the object that enables, disables and tracks the events of the component.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SpellCheckerEventManager EventManager
        {
            get
            {
                if (this.eventManager == null)
                    this.eventManager = new SpellCheckerEventManager(this);

                return this.eventManager;
            }
        }

        #endregion //EventManager

        #region Behavior
        /// <summary>
        /// When <b>True</b>, a <see cref="SpellCheckDialog"/> opens automatically in modal mode when a
        /// validation condition occurs.  If this is <b>False</b>, the spell check dialog is opened in
        /// modeless mode.  When a modeless spell check dialog is open, it is not necessary (or possible)
        /// to spell-check other spell checker targets while the dialog is open; the other targets are
        /// automatically spell-checked using AsYouType behavior.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_ShowDialogsModal")]
        [DefaultValue(DEFAULT_ShowDialogsModal)]
        public bool ShowDialogsModal
        {
            get { return this.showDialogsModal; }
            set 
            {
                // This value is read only when a Validating or Leave event fires. A change affects
                // the next dialog, not one that is already open.
                if ( this.showDialogsModal != value )
                {
                    this.showDialogsModal = value;

                    this.NotifyPropChange( PropertyIds.ShowDialogsModal );
                }
            }
        }

        /// <summary>
        /// Gets or sets the component that acts as a container for the component.
        /// </summary>
        public override ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                base.Site = value;

                // If this is being set for design time, then we need to resolve the containing control
                //
                if (value != null && value.DesignMode)
                    this.containingControl = this.GetContainingControl();
            }
        }

        #region Dictionary

        /// <summary>
        /// Language dictionary used by the spell checker.
        /// </summary>
        /// <remarks>
        /// <para class="noteAlert">
        /// <b>Note: </b> The language dictionary file name must end with ".lex".
        /// </para>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_Dictionary")]
        [DefaultValue(DEFAULT_Dictionary)]
        [Editor("Infragistics.Win.UltraWinSpellChecker.Design.DictionaryEditor, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string Dictionary
        {
            get { return this.dictionary; }
            set
            {
                if (dictionary != value)
                {
                    this.dictionary = value;
                    // Null or an empty string clears the engine's dictionary file. Any other value
                    // is passed to a new DictFile. Reading SpellChecker here creates the engine if
                    // it does not exist yet.
                    if (string.IsNullOrEmpty(this.dictionary))
                        this.SpellChecker.DictFile = null;
                    else
                        this.SpellChecker.DictFile = new DictFile(this.dictionary);
                    // Rechecking only has an effect in as-you-type mode. Otherwise the new
                    // dictionary is used by the next check.
                    this.RecheckAllControls();
                    this.NotifyPropChange(PropertyIds.Dictionary);
                }
            }
        }
        #endregion //Dictionary                   

        #region Mode

        /// <summary>
        /// The spell checker behavior.
        /// </summary>
        /// <remarks>
        /// The default value is <b>DialogOnValidatingAndAsYouType</b>.
        /// </remarks>
        /// <seealso cref="UnderlineSpellingErrorColor"/>
        /// <seealso cref="UnderlineSpellingErrorStyle"/>
        /// <seealso cref="UnderlineVerticalOffset"/>
        /// <seealso cref="ShowDialogsModal"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_Mode")]
        [DefaultValue(DEFAULT_Mode)]
        public SpellCheckingMode Mode
        {
            get { return this.mode; }
            set
            {
                if (this.mode != value)
                {
                    this.mode = value;

                    // The new mode is applied at once to every attached target: as-you-type is
                    // toggled, and Validating or Leave hooks are added or removed.
                    this.ApplyCurrentMode();

                    this.NotifyPropChange(PropertyIds.Mode);
                }
            }
        }
        #endregion //Mode

        #region SpellOptions

        /// <summary>
        /// The options that control spell checking.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_SpellOptions")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SpellOptions SpellOptions
        {
            get
            {
                if (this.spellOptions == null)
                {
                    this.spellOptions = new SpellOptions();
                    // The handler is subscribed once, when the options object is created. Later
                    // option changes reach OnSubObjectPropChanged, which reconfigures the engine
                    // and rechecks.
                    this.spellOptions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.spellOptions;
            }            
        }

        /// <summary>
        /// Called by the designer serializer to see if the SpellOptions property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSpellOptions()
        {
            // Reading SpellOptions creates the options object if it does not exist yet.
            bool returnValue = this.SpellOptions.ShouldSerialize();
            return returnValue;
        }

        /// <summary>
        /// Resets SpellOptions to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSpellOptions()
        {
            // If the options were never created, the defaults still stand and there is nothing to
            // reset.
            if ( this.spellOptions != null )
                this.spellOptions.Reset();
        }

        #endregion //SpellOptions

        #region UnderlineSpellingErrorColor

        /// <summary>
        /// Color of underline for misspelled words.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_UnderlineSpellingErrorColor")]
        public System.Drawing.Color UnderlineSpellingErrorColor
        {
            get
            {
                return this.underlineSpellingErrorColor;
            }

            set
            {
                if (this.underlineSpellingErrorColor != value)
                {
                    // Cached style values are dirtied before the change so the Resolved properties
                    // read fresh values afterwards.
                    StyleUtils.DirtyCachedPropertyVals(this);

                    this.underlineSpellingErrorColor = value;

                    this.NotifyPropChange(PropertyIds.UnderlineSpellingErrorColor);;
                }
            }
        }

        /// <summary>
        /// Called by the designer serializer to see if the UnderlineSpellingErrorColor property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeUnderlineSpellingErrorColor()
        {
            // Color.Empty is the unset value, so only an explicitly chosen color is serialized.
            return this.underlineSpellingErrorColor != Color.Empty;
        }

        /// <summary>
        /// Resests the UnderlineSpellingErrorColor property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetUnderlineSpellingErrorColor()
        {
            // The reset goes through the property so the change notification is raised.
            if (this.underlineSpellingErrorColor != Color.Empty)
                this.UnderlineSpellingErrorColor = Color.Empty;
        }

        /// <summary>
        /// Returns the resolved color for spelling error underlines.
        /// </summary>
        [Browsable(false)]
        public Color UnderlineSpellingErrorColorResolved
        {
            get
            {
                // first check to see if use style props info.
                ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this );
                
                Color color = Color.Empty;

                // Precedence is: a style value read before control info, then this component's own
                // property, then a style value read after, then red. For example, if style-after
                // gives Blue and the property is Color.Empty, the result is Blue. If the property
                // is Green, Green wins over Blue. With nothing set anywhere, the result is Red.
                if ( resOrder.UseStyleBefore || resOrder.UseStyleAfter )
                {
                    color = (Color)StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.UnderlineSpellingErrorColor, Color.Empty, Color.Empty, Color.Empty );

                    // Color.Empty from the style means not set, so resolution falls through to the
                    // next source.
                    if(resOrder.UseStyleBefore && color != Color.Empty)
                        return color;
                }

                if ( resOrder.UseControlInfo && this.UnderlineSpellingErrorColor != Color.Empty )
                    return this.UnderlineSpellingErrorColor;

                if ( resOrder.UseStyleAfter && color != Color.Empty)
                    return color;

                return DEFAULT_UnderlineSpellingErrorColorResolved;
            }
        }

        #endregion //UnderlineSpellingErrorColor

        #region UnderlineSpellingErrorStyle

        /// <summary>
        /// Squiggly line or solid line for indicating misspelled words.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_UnderlineSpellingErrorStyle")]
        [DefaultValue(UnderlineErrorsStyle.Default)]
        public UnderlineErrorsStyle UnderlineSpellingErrorStyle
        {
            get
            {
                return this.underlineSpellingErrorStyle;
            }

            set
            {
                if(this.underlineSpellingErrorStyle != value)
                {
                    StyleUtils.DirtyCachedPropertyVals(this);

                    this.underlineSpellingErrorStyle = value;
                    this.NotifyPropChange(PropertyIds.UnderlineSpellingErrorStyle);
                }
            }
        }


        /// <summary>
        /// Returns the resolved appearance for spelling error underlines.
        /// </summary>
        [Browsable(false)]
        public UnderlineErrorsStyle UnderlineSpellingErrorStyleResolved
        {
            get
            {
                // first check to see if use style props info.
                ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this );

                UnderlineErrorsStyle style = UnderlineErrorsStyle.Default;

                // This uses the same precedence as the color. Default counts as not set, and the
                // final fallback is Squiggle.
                if ( resOrder.UseStyleBefore || resOrder.UseStyleAfter )
                {
                    style = (UnderlineErrorsStyle)StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.UnderlineSpellingErrorStyle, UnderlineErrorsStyle.Default, UnderlineErrorsStyle.Default, UnderlineErrorsStyle.Default );

                    if(resOrder.UseStyleBefore && style != UnderlineErrorsStyle.Default)
                        return style;
                }

                if ( resOrder.UseControlInfo && this.UnderlineSpellingErrorStyle != UnderlineErrorsStyle.Default )
                    return this.UnderlineSpellingErrorStyle;

                if ( resOrder.UseStyleAfter && style != UnderlineErrorsStyle.Default )
                    return style;

                return DEFAULT_UnderlineSpellingErrorStyleResolved;
            }
        }

        #endregion //UnderlineErrorsStyle

        #region UserDictionary

        /// <summary>
        /// Dictionary words. Words added to the user dictionary are never shown as spelling errors.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_UserDictionary")]
        [DefaultValue(DEFAULT_UserDictionary)]
        [Editor("Infragistics.Win.UltraWinSpellChecker.Design.UserDictionaryEditor, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string UserDictionary
        {
            get { return this.userDictionary; }
            set
            {
                if ( this.userDictionary != value )
                {
                    this.userDictionary = value;

                    // The value is passed through unchanged, including null.
                    // AddWordToUserDictionary and RemoveWordFromUserDictionary throw while the
                    // field is null.
                    this.SpellChecker.SetUserDictionary( this.userDictionary );

                    this.NotifyPropChange( PropertyIds.UserDictionary );

                    // The recheck runs after the engine has the new user dictionary, so the
                    // underlines reflect it.
                    this.RecheckAllControls();
                }
            }
        }
        #endregion UserDictionary 

        #region UnderlineVerticalOffset

        /// <summary>
        /// Vertical offset for underlining misspelled words.
        /// </summary>
        /// <remarks>
        /// The default value is 0.
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraSpellChecker_P_UnderlineVerticalOffset")]
        [DefaultValue(DEFAULT_UnderlineYOffset)]
        public int UnderlineVerticalOffset
        {
            get { return this.underlineVerticalOffset; }
            set
            {   
                // There is no range check, so negative offsets are stored as given.
                if(value != this.underlineVerticalOffset)
                {
                    this.underlineVerticalOffset = value;
                    this.NotifyPropChange(PropertyIds.UnderlineVerticalOffset);
                }
            }
        }


        /// <summary>
        /// Called by the designer serializer to see if the UnderlineVerticalOffset property needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeUnderlineVerticalOffset()
        {
            return this.underlineVerticalOffset != DEFAULT_UnderlineYOffset;
        }

        /// <summary>
        /// Resests the UnderlineVerticalOffset property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetUnderlineVerticalOffset()
        {
            this.UnderlineVerticalOffset = DEFAULT_UnderlineYOffset;
        }

        #endregion //UnderlineVerticalOffset

        #endregion //Behavior

        #endregion //Public Properties

        #endregion //Properties

        #region Public Methods

        #region AddWordToUserDictionary

        /// <summary>
        /// Adds the specified word to the user dictionary.
        /// </summary>
        /// <param name="word">Word to add to the dictionary.</param>
        /// <returns>True if the word was added to the dictionary,
        /// false otherwise.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="word"/> is null or empty or contains characters that are not 
        /// letters or digits.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// There are no user dictionaries attached with this spell checker.
        /// </exception>
        public bool AddWordToUserDictionary(string word)
        {
            // The word is validated before the dictionary check, so a bad word throws
            // ArgumentException even when no user dictionary is set.
            EnsureTextIsSingleWord(word, "word");

            // A null user dictionary throws here rather than letting the engine handle the call.
            if (this.userDictionary == null)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_1"));

            if (SpellChecker.AddWord(word))
            {
                // After an add, only the underlines for this exact word need to go. Removing a
                // word instead needs a full recheck, because the word may now be wrong in any
                // control.
                RemoveAllUnderlinedErrorsForWord(word);
                return true;
            }

            return false;
        }


        #endregion //AddWordToUserDictionary

        #region CheckText
        /// <summary>
        /// Checks spelling in the specified text.
        /// </summary>
        /// <param name="text">Text to spell-check.</param>
        /// <returns>A Collection of misspelled words.</returns>
        /// <seealso cref="CheckWord"/>
        public ErrorCollection CheckText(string text)
        {
            return this.CheckTextSubString(text, 0, text.Length, null);
        }
        #endregion //CheckText

        #region CheckWord

        /// <summary>
        /// Checks spelling of the specified word.
        /// </summary>
        /// <param name="word">Word to spell-check.</param>
        /// <returns>True if the word is spelled correctly.</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="word"/> is null or empty or contains characters that are not 
        /// letters or digits.
        /// </exception>
        /// <seealso cref="CheckText"/>
        public WordCheckResult CheckWord(string word)
        {
            EnsureTextIsSingleWord(word, "word");

            ErrorCollection errors = this.CheckText(word);

            // Only the first error is reported, even when the engine finds more than one.
            if (errors.Count == 0)
                return new WordCheckResult(true, null);
            else
                return new WordCheckResult(false, errors[0]);
        }

        #endregion //CheckWord

        #region GetErrorAtPoint

        /// <summary>
        /// Returns the spelling error, if any, at the specified point.
        /// </summary>
        /// <param name="spellCheckTarget">Spell check target.</param>
        /// <param name="location">Point of interest.</param>
        /// <returns>Spelling error, or null if no spelling error exists at the specified location.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="spellCheckTarget"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="spellCheckTarget"/> is not xa valid spell check target.
        /// </exception>
        /// <seealso cref="ShowSpellCheck(System.Windows.Forms.Form,object)"/>
        /// <seealso cref="ShowSpellCheck(object)"/>
        public Error GetErrorAtPoint(object spellCheckTarget, System.Drawing.Point location)
        {
            // Underlines exist only in as-you-type mode, so without it no point ever has an error.
            if ((this.mode & SpellCheckingMode.AsYouType) == 0)
                return null;

            // A null target stays null here, and the Hashtable indexer below then throws
            // ArgumentNullException.
            spellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

            // The Hashtable indexer returns null for a target that is not attached.
            AsYouTypeManager manager = (AsYouTypeManager)asYouTypeManagers[spellCheckTarget];
            if (manager == null)
                return null;
            UnderlinedError uError = manager.GetErrorAtPoint(location);
            if (uError == null)
                return null;
            return uError.Error;
        }

        #endregion //GetErrorAtPoint

        #region IgnoreAll

        /// <summary>
        /// Instructs the spell checker to ignore all spelling errors with the specified word.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// All spelling errors with the specified word will be ignored by spell checker.  The
        /// spell checker will not show the <see cref="SpellCheckForm"/> for any spelling errors
        /// with the specified word.  This list of ignored words is cleared each time the spell
        /// checker is created, which is when a <see cref="SpellCheckForm"/> is shown.  The spell
        /// checker is destroyed (so the ignored words list is cleared) when the <see cref="SpellCheckForm"/>
        /// is closed.
        /// </para>
        /// <para class="body">
        /// If the <see cref="SpellCheckForm"/> is open, new spell checks happen automatically in
        /// bacground.  This causes an existing spelling error to be updated (cleared or recalculated
        /// suggestions), or a new spelling error appears if the text contains multiple occurences
        /// of the word.
        /// </para>
        /// </remarks>
        /// <param name="word">Word to ignore.</param>
        /// <returns>True if the word was added to the list of words to ignore, false otherwise.</returns>
        public bool IgnoreAll(string word)
		{
            EnsureTextIsSingleWord(word, "word");

            // Underlines are cleared only when Add reports true. The word is also filtered out of
            // every later check in CheckTextSubString.
            if (this.IgnoredWords.Add(word))
			{
				RemoveAllUnderlinedErrorsForWord(word);

                return true;
            }

            return false;
        }
		#endregion //IgnoreAll

        #region IgnoreError

        /// <summary>
        /// Instructs the spell checker to ignore the specified error.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The specified error will be ignored by the spell checker if the spell checker is still showing
        /// the error.  The spell
        /// checker will not show the <see cref="SpellCheckForm"/> for the specified error.  The list of 
        /// ignored errors is cleared each time the spell
        /// checker is created, which is when a <see cref="SpellCheckForm"/> is shown.  The spell
        /// checker is destroyed (so the ignored words list is cleared) when the <see cref="SpellCheckForm"/>
        /// is closed.
        /// </para>
        /// <para class="body">
        /// If the <see cref="SpellCheckForm"/> is open, new spell checks happen automatically in
        /// bacground.  This causes an existing spelling error to be updated (cleared or recalculated
        /// suggestions), or a new spelling error appears if the text contains multiple occurences
        /// of the word.
        /// </para>
        /// </remarks>
        /// <param name="spellCheckTarget">Spell check target.</param>
        /// <param name="error">Error to ignore.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="spellCheckTarget"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="spellCheckTarget"/> is not xa valid spell check target.
        /// </exception>
        public void IgnoreError(object spellCheckTarget, Error error)
        {
            spellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

            // For a target that is not attached, the call silently does nothing.
            if (!this.asYouTypeManagers.ContainsKey(spellCheckTarget))
                return;

            AsYouTypeManager manager = (AsYouTypeManager)asYouTypeManagers[spellCheckTarget];
            manager.IgnoreError(error);
        }

        #endregion //IgnoreError

        #region RemoveWordFromUserDictionary
        /// <summary>
        /// Removes the specified word from the user dictionary.
        /// </summary>
        /// <param name="word">Word to remove from the dictionary.</param>
        /// <returns>True if the word was removed, false if the dictionary doesn't contain the word.</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="word"/> is null or empty or contains characters that are not 
        /// letters or digits.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// There are no user dictionaries attached with this spell checker.
        /// </exception>
        public bool RemoveWordFromUserDictionary(string word)
        {
            EnsureTextIsSingleWord(word, "word");

            if (this.userDictionary == null)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_1"));

            if (SpellChecker.RemoveWord(word))
            {
                // The removed word may now be misspelled anywhere, so every as-you-type control is
                // rechecked.
                RecheckAllControls();
				return true;
            }

            return false;
        }
        #endregion //RemoveWordFromUserDictionary

        #region ShowSpellCheck

        /// <summary>
        /// Shows the <see cref="SpellCheckForm"/> with the specified form as its parent, 
        /// and automatically checks spelling of the specified target.  If this method is called
        /// after <see cref="ShowSpellCheck(System.Windows.Forms.Form,Object)"/> has already been called and the 
        /// form is still open, this method calls that method to reactivate the already open spell
        /// check dialog.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This method returns null if no spelling errors are found, and a <see cref="Infragistics.Win.UltraWinSpellChecker.SpellCheckForm"/> instance otherwise.</p>
        /// </remarks>
        /// <param name="owner">Owner form for the spell check dialog.</param>
        /// <param name="spellCheckTarget">Target of the spell checker, similar to what you would pass to the
        /// <see cref="Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker.ShowSpellCheckDialog(object)"/> method.</param>
        /// <returns>The <see cref="Infragistics.Win.UltraWinSpellChecker.SpellCheckForm"/> that was shown.</returns>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="spellCheckTarget"/> is an <see cref="EmbeddableEditorBase"/> control that is in edit mode and not always in edit mode.
        /// </exception>
        public Form ShowSpellCheck(Form owner, object spellCheckTarget)
        {
            spellCheckTarget = GetUnderlyingSpellCheckTarget(spellCheckTarget);

            EmbeddableEditorBase editor = spellCheckTarget as EmbeddableEditorBase;
            // An embeddable editor that is currently editing is accepted only when it is always in
            // edit mode. Otherwise this throws before anything is attached.
            if (editor != null && editor.ElementBeingEdited != null && editor.ElementBeingEdited.IsEditorAlwaysInEditMode == false)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_2"));

            // A target that was not attached before this call is attached only for this dialog. It
            // is recorded here and detached when the dialog closes, or at once when no errors are
            // found.
            if (!targets.ContainsKey(spellCheckTarget))
                targetsToRemoveOnSpellCheckClose.Add(spellCheckTarget);

            // Passing false keeps a temporary target from picking up the current mode's Validating
            // or Leave hook.
            ISpellCheckTarget stImplementation = this.ResolveSpellCheckTargetImplementation(spellCheckTarget, false);

            if (stImplementation.Control.IsDisposed)
                throw new ObjectDisposedException(SR.GetString("LE_ObjectDisposedException_1"));

            SpellCheckDialogBase dialog;

            // if called with the same target after the dialog has already been displayed, just re-activate the dialog
            if (this.modelessDialogs.ContainsKey(stImplementation))
            {
                // The table is keyed by the implementation, so a second call for the same target
                // reactivates the open dialog. No second dialog is created and the opening event
                // is not raised again.
                dialog = this.modelessDialogs[stImplementation];
                dialog.Activate();
                return dialog;
            }

            if (owner == null)
                owner = stImplementation.Control.FindForm();

            // The resolve above always adds the target to targets, so GetErrors returns a
            // collection here, never null.
            ErrorCollection errors = GetErrors(spellCheckTarget);
            if (errors.Count > 0)
            {
                SpellCheckDialogOpeningEventArgs e = new SpellCheckDialogOpeningEventArgs(this, spellCheckTarget);
                // SpellCheckDialogOpening handlers may cancel. The dialog shown comes from
                // e.SpellCheckDialog.
                OnSpellCheckDialogOpening(e);

                if (e.Cancel == false)
                {
                    dialog = e.SpellCheckDialog;
                    dialog.SetErrors(errors);
                    dialog.Owner = owner;
                    dialog.WordCorrected += new WordCorrectedEventHandler(spellCheckDialog_WordCorrected);
                    dialog.Closed += new EventHandler(spellCheckDialog_Closed);
                    // While a modeless dialog is open for this control, its Validating or Leave
                    // handler is removed. Leaving the field then does not post a second dialog.
                    // spellCheckDialog_Closed hooks the handler again.
                    this.UnhookValidatingEvent(stImplementation.Control);
                    // This entry is removed in spellCheckDialog_Closed. Until then, calls for this
                    // target reactivate this dialog.
                    this.modelessDialogs.Add(stImplementation, dialog);
                    dialog.Show();
                    return dialog;
                }
                else
                {
                    if (e.spellCheckDialog != null)
                        e.spellCheckDialog.Dispose();

                    // A target attached only for this dialog is detached when the opening is
                    // cancelled.
                    if (this.targetsToRemoveOnSpellCheckClose.Contains(spellCheckTarget))
                    {
                        this.RemoveSpellCheckTargetImplementation(spellCheckTarget);
                        this.targetsToRemoveOnSpellCheckClose.Remove(spellCheckTarget);
                    }
                }
            }
            else
            {
                // With no errors the dialog is never shown. A temporary target is therefore
                // detached here rather than in spellCheckDialog_Closed.
                if (this.targetsToRemoveOnSpellCheckClose.Contains(spellCheckTarget))
                {
                    this.RemoveSpellCheckTargetImplementation(spellCheckTarget);
                    this.targetsToRemoveOnSpellCheckClose.Remove(spellCheckTarget);
                }

                OnNoErrorsFound(new NoErrorsFoundEventArgs(spellCheckTarget));
            }

            // Null is returned both when there were no errors and when the opening event was
            // cancelled.
            return null;
        }

        /// <summary>
        /// Shows the <see cref="SpellCheckForm"/>, and automatically checks spelling 
        /// of the specified target. If this method is called
        /// after <see cref="ShowSpellCheck(System.Windows.Forms.Form,Object)"/> has already been called and the 
        /// form is still open, this method calls that method to reactivate the already open spell
        /// check dialog.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This method returns null if no spelling errors are found, and a <see cref="Infragistics.Win.UltraWinSpellChecker.SpellCheckForm"/> instance otherwise.</p>
        /// </remarks>
        /// <param name="spellCheckTarget">Target of the spell checker, similar to what you would pass to the
        /// <see cref="Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker.ShowSpellCheckDialog(object)"/> method.</param>
        /// <returns>The <see cref="Infragistics.Win.UltraWinSpellChecker.SpellCheckForm"/> that was shown.</returns>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="spellCheckTarget"/> is an <see cref="EmbeddableEditorBase"/> control that is in edit mode and not always in edit mode.
        /// </exception>
        public Form ShowSpellCheck(object spellCheckTarget)
        {
            return this.ShowSpellCheck(null, spellCheckTarget);
        }
        #endregion //ShowSpellCheck

        #region ShowSpellCheckDialog

        /// <summary>
        /// Shows the <see cref="SpellCheckDialog"/> with the specified window as its parent, 
        /// and automatically checks spelling of the specified spell check target.
        /// </summary>
        /// <param name="owner">Owner window for the spell check dialog.</param>
        /// <param name="spellCheckTarget">Spell check target.</param>
        /// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="spellCheckTarget"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="spellCheckTarget"/> is not xa valid spell check target.
        /// </exception>
        public DialogResult ShowSpellCheckDialog(IWin32Window owner, object spellCheckTarget)
        {
            // cache the target since the spellcheck dialog might be asyncronous and 
            // we may want to remove the target after the dialog has closed if it was
            // not already attached
            object originalTarget = spellCheckTarget;

            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            // This is recorded before resolving, because resolving attaches the target. True means
            // the target is attached only for this call and is detached at the end.
            bool attachTarget = this.targets.ContainsKey(underlyingSpellCheckTarget) ? false : true;

            // Passing false means a temporary target gets no Validating or Leave hook.
            ISpellCheckTarget stImplementation = this.ResolveSpellCheckTargetImplementation(spellCheckTarget, false);

            if (stImplementation.Control.IsDisposed)
                throw new ObjectDisposedException(SR.GetString("LE_ObjectDisposedException_1"));

            string originalText = stImplementation.Text;

            if (owner == null)
                owner = stImplementation.Control.FindForm();

            ErrorCollection errors = GetErrors(spellCheckTarget);


            // retVal stays None when there were no errors or the opening was cancelled.
            DialogResult retVal = System.Windows.Forms.DialogResult.None;

            if (errors.Count > 0)
            {
                SpellCheckDialogOpeningEventArgs e = new SpellCheckDialogOpeningEventArgs(this, spellCheckTarget);
                OnSpellCheckDialogOpening(e);

                if (e.Cancel == false)
                {
                    SpellCheckDialogBase dialog = e.SpellCheckDialog;

                    dialog.SetErrors(errors);

                    // ShowDialog blocks until the dialog closes. The finally removes the
                    // WordCorrected handler even if ShowDialog throws, so the dialog stops
                    // forwarding corrections to this checker either way.
                    try
                    {
                        dialog.WordCorrected += new WordCorrectedEventHandler(spellCheckDialog_WordCorrected);
                        retVal = dialog.ShowDialog(owner);
                    }
                    finally
                    {
                        dialog.WordCorrected -= new WordCorrectedEventHandler(spellCheckDialog_WordCorrected);
                    }

                    // SpellCheckDialogClosed is raised only when the dialog was actually shown. A
                    // cancelled opening goes straight to disposal.
                    this.OnSpellCheckDialogClosed(new SpellCheckDialogClosedEventArgs(retVal, dialog, spellCheckTarget));
                }

                // This method owns the modal dialog and disposes it whether it was shown or
                // cancelled. The modeless path leaves disposal to spellCheckDialog_Closed.
                if (e.spellCheckDialog != null)
                    e.spellCheckDialog.Dispose();
            }
            else
                OnNoErrorsFound(new NoErrorsFoundEventArgs(spellCheckTarget));

            // The target is detached using the caller's original object.
            // RemoveSpellCheckTargetImplementation maps it to the underlying key again.
            if ( attachTarget )
                this.RemoveSpellCheckTargetImplementation(originalTarget);

            return retVal;
        }

        /// <summary>
        /// Shows the <see cref="SpellCheckDialog"/> and automatically checks spelling 
        /// of the specified spell check target.
        /// </summary>
        /// <param name="spellCheckTarget">Spell check target.</param>
        /// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="spellCheckTarget"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="spellCheckTarget"/> is not xa valid spell check target.
        /// </exception>
        public DialogResult ShowSpellCheckDialog(object spellCheckTarget)
        {
            return this.ShowSpellCheckDialog(null, spellCheckTarget);
        }
        #endregion //ShowSpellCheckDialog

        #endregion //Public Methods

        #region Private Methods

        #region ApplyCurrentMode

        private void ApplyCurrentMode()
        {
            foreach (object target in this.targets.Keys)
                this.ApplyCurrentModeForTarget(target);
        }

        private void ApplyCurrentModeForTarget(object spellCheckTarget)
        {
            this.ApplyModeForTarget(spellCheckTarget, this.mode);
        }

        private void ApplyModeForTarget(object spellCheckTarget, SpellCheckingMode spellCheckingMode)
        {
            object underlyingTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            // The cast assumes the target already has a manager. Every caller passes a target that
            // is already in targets.
            AsYouTypeManager manager = (AsYouTypeManager)this.asYouTypeManagers[underlyingTarget];
            // Only the AsYouType bit decides this, whatever the DialogOnValidating bit is.
            manager.Enabled = (spellCheckingMode & SpellCheckingMode.AsYouType) != 0;

            EmbeddableEditorBase editor = underlyingTarget as EmbeddableEditorBase;
            // Validating and Leave hooks apply only to non-editor targets and to editors that are
            // always in edit mode. Other editors get their dialog from OnExitEditMode.
            if(editor == null || ( editor.ElementBeingEdited != null && editor.ElementBeingEdited.IsEditorAlwaysInEditMode ) )
            {
                // The target is already attached whenever this runs, so this resolve returns the
                // existing implementation.
                ISpellCheckTarget stImplementation = this.ResolveSpellCheckTargetImplementation(spellCheckTarget);
                if ((spellCheckingMode & SpellCheckingMode.DialogOnValidating) == 0)
                    this.UnhookValidatingEvent(stImplementation.Control);
                else
                {
                    this.UnhookValidatingEvent(stImplementation.Control);
                    this.HookValidatingEvent(stImplementation.Control);
                }
            }
        }

        #endregion //ApplyCurrentMode

        #region ApplySpellOptions

        private void ApplySpellOptions()
        {
            this.SpellChecker.SetAllowCapitalizedWords(this.SpellOptions.AllowCapitalizedWords);
            this.SpellChecker.AllowCaseInsensitiveSuggestions = this.SpellOptions.AllowCaseInsensitiveSuggestions;
            this.SpellChecker.AllowMixedCase = this.SpellOptions.AllowMixedCase;
            this.SpellChecker.AllowWordsWithDigits = this.SpellOptions.AllowWordsWithDigits;
            this.SpellChecker.AllowXML = this.SpellOptions.AllowXml;
            this.SpellChecker.CheckCompoundWords = this.SpellOptions.CheckCompoundWords;
            this.SpellChecker.CheckHyphenatedText = this.SpellOptions.CheckHyphenatedText;
            this.SpellChecker.SetConsiderationRange(this.SpellOptions.ConsiderationRange);
            this.SpellChecker.SetIncludeUserDictionaryInSuggestions(this.SpellOptions.IncludeUserDictionaryInSuggestions);
            this.SpellChecker.LanguageParser = this.SpellOptions.LanguageParser;
            this.SpellChecker.SetSeparateHyphenWords(this.SpellOptions.SeparateHyphenWords);
            this.SpellChecker.SplitWordThreshold = this.SpellOptions.SplitWordThreshold;
            this.SpellChecker.SetSuggestionsMethod(this.SpellOptions.SuggestionMethod);
            this.SpellChecker.SuggestSplitWords = this.SpellOptions.SuggestSplitWords;
        }

        #endregion //ApplySpellOptions

        #region CheckTextSubstring

        private ErrorCollection CheckTextSubString(string text, int startIndex, int length, object spellCheckTarget)
        {
            SpellCheckingEventArgs e = new SpellCheckingEventArgs(text, startIndex, length, spellCheckTarget);
            // Handlers can cancel. The result is then an empty collection, and SpellChecked is not
            // raised.
            OnSpellChecking(e);

            if (e.Cancel)
                return new ErrorCollection();

            string subString = text;

            // Only a real sub-range is cut out, and the length is clipped at the end of the text.
            // For "hello world" (11 characters), start 6 with length 10 gives "world".
            if (startIndex != 0 || length != text.Length)
            {
                if (startIndex + length >= text.Length)
                    subString = text.Substring(startIndex);
                else
                    subString = text.Substring(startIndex, length);
            }

            SpellChecker spellChecker = this.SpellChecker;

            // Check runs under a lock on the engine instance, so two Check calls on this engine do
            // not overlap.
            lock (spellChecker)
            {
                this.SpellChecker.Check(subString);
            }

            ErrorCollection errors = new ErrorCollection();
            BadWord badWord;
            while ((badWord = this.SpellChecker.NextBadWord()) != null)
            {
                // Ignored words are dropped here, so every check path respects IgnoreAll.
                // Positions are shifted back into whole-text coordinates: a bad word at 0 in
                // "world" is reported at 6.
                if (!this.IgnoredWords.Contains(badWord.Word))
                    errors.Add(new Error(badWord.Word, badWord.StartPosition + startIndex, this, ErrorType.Spelling));
            }

            this.OnSpellChecked(new SpellCheckedEventArgs(text, startIndex, length, errors, spellCheckTarget));

            return errors;
        }
        #endregion //CheckTextSubstring

        #region CreateTextBoxSpellCheckTarget
        private ISpellCheckTarget CreateTextBoxSpellCheckTarget(TextBoxBase textBox)
        {
            // In design mode only the safe wrappers are used so that editing in-place
            // text boxes does not re-parent the child control.
            //
            if ( this.IsInDesignMode )
                return CreateSafeTextBoxSpellCheckTargetHelper(textBox);

            // If building the full wrapper raises SecurityException, the safe wrappers are used
            // instead.
            try
            {
                return CreateTextBoxSpellCheckTargetHelper(textBox);
            }
            catch (SecurityException)
            {
                return CreateSafeTextBoxSpellCheckTargetHelper(textBox);
            }
        }

        /// <summary>
        /// Only RichTextBox and TextBox are supported. Any other TextBoxBase throws
        /// InvalidOperationException.
        /// </summary>
        private static ISpellCheckTarget CreateSafeTextBoxSpellCheckTargetHelper(TextBoxBase textBox)
        {
            RichTextBox rtb = textBox as RichTextBox;
            if (rtb != null)
                return new SafeRichTextBoxWrapper(rtb);

            TextBox tb = textBox as TextBox;
            if (tb != null)
                return new SafeTextBoxWrapper(tb);

            throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_3"));
        }

        private static ISpellCheckTarget CreateTextBoxSpellCheckTargetHelper(TextBoxBase textBox)
        {
            RichTextBox rtb = textBox as RichTextBox;
            if (rtb != null)
            {
                RichTextBoxWrapper w = new RichTextBoxWrapper();
                w.AssignRichTextBox(rtb);
                return w;
            }

            TextBox tb = textBox as TextBox;
            if (tb != null)
            {
                TextBoxWrapper w = new TextBoxWrapper();
                w.AssignTextBox(tb);
                return w;
            }

            throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_3"));
        }
        #endregion //CreateTextBoxSpellCheckTarget

        #region Designer Related

        private ContainerControl GetContainingControl()
        {
            IDesignerHost host = this.DesignerHost;
            if (null != host)
            {
                if (null != host.Container &&
                    host.Container.Components.Count > 0)
                {
                    // This returns the first component in the designer container, or null when
                    // there is none or it is not a ContainerControl.
                    return host.Container.Components[0] as ContainerControl;
                }
            }

            return null;
        }

        #endregion //Designer Related

        #region GetUnderlyingSpellCheckTarget
        private object GetUnderlyingSpellCheckTarget(object spellCheckTarget)
        {
            // An EmbeddableTextBox hosted by an editor maps to that editor, so both share one key.
            // Without an owning editor the text box is its own key.
            EmbeddableTextBox etb = spellCheckTarget as EmbeddableTextBox;
            if (etb != null)
            {
                EmbeddableUIElementBase owningElement = ((IEmbeddedControl)etb).OwningElement as EmbeddableUIElementBase;
                if (owningElement != null)
                {
                    EmbeddableEditorBase editor = owningElement.Editor;
                    if (editor != null)
                        return editor;
                }

                return etb;
            }

            // Resolving one of these controls moves keyboard focus to it when it is not already in
            // edit mode. Every lookup in this class goes through this method, so any lookup can
            // change focus.
            TextEditorControlBase winEditorControlBase = spellCheckTarget as TextEditorControlBase;

            if (winEditorControlBase != null)
            {
                // make sure the control is in edit mode by giving it the focus
                if (!winEditorControlBase.IsInEditMode)
                    winEditorControlBase.Focus();

                return winEditorControlBase.Editor;
            }

            UltraFormattedTextEditor frmTextEditor = spellCheckTarget as UltraFormattedTextEditor;
            if( frmTextEditor != null )
            {
                // make sure the control is in edit mode by giving it the focus
                if( !frmTextEditor.IsInEditMode )
                    frmTextEditor.Focus();

                return frmTextEditor.EditInfo.Editor;
            }

            // Any other object is used as its own key.
            return spellCheckTarget;
        }
        #endregion //GetUnderlyingSpellCheckTarget

        #region EnsureTextIsSingleWord 

        internal static void EnsureTextIsSingleWord(string text, string argumentName)
		{
			if (text == null || text.Length == 0)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_1"), argumentName);

			// Leading and trailing whitespace is tolerated, but inner whitespace fails the check
			// below.
			string trimmedText = text.Trim();

			for (int n = 0; n < trimmedText.Length; n++)
			{
				char c = trimmedText[n];

				// Letters, digits, '-' and the apostrophe are allowed. "well-known" and "don't"
				// pass, while "two words" and "a,b" throw.
				if (Char.IsLetterOrDigit(c) == false && c != '-' && c != '\'')
					throw new ArgumentException(SR.GetString("LE_ArgumentException_2"), argumentName);
			}
		}
		#endregion //EnsureTextIsSingleWord

		#region HookValidatingEvent

		private void HookValidatingEvent(Control control)
        {
            // CausesValidationChanged is hooked so the Validating/Leave pair can be swapped when
            // the property changes. UnhookValidatingEvent depends on that, because it removes the
            // handler that matches the current value.
            control.CausesValidationChanged += new EventHandler(this.spellCheckTarget_CausesValidationChanged);

            // Validating is used when the control causes validation, and Leave when it does not.
            if (control.CausesValidation)
                control.Validating += new CancelEventHandler(this.spellCheckTarget_Validating);
            else
                control.Leave += new EventHandler(this.spellCheckTarget_Leave);
        }

        #endregion //HookValidatingEvent

        #region OnSpellCheckTargetValidating

        private void OnSpellCheckTargetValidating(object sender)
        {
            // The mode is read when the event fires, not when the hook was added.
            if ((this.mode & SpellCheckingMode.DialogOnValidating) == 0)
                return;

            // The modal dialog runs synchronously inside the Validating or Leave handler. The
            // modeless dialog is posted to run later.
            if (this.showDialogsModal)
                this.ShowSpellCheckDialog(sender);
            else
                this.ShowSpellCheckInternal(sender);
        }

        #endregion //OnSpellCheckTargetValidating

        #region RecheckAllControls

        private void RecheckAllControls()
        {
            if ((this.mode & SpellCheckingMode.AsYouType) == 0)
                return;

            foreach (AsYouTypeManager manager in this.asYouTypeManagers.Values)
                manager.RecheckAllText();
        }

        #endregion //RecheckAllControls

        #region RemoveAllUnderlinedErrorsForWord

        private void RemoveAllUnderlinedErrorsForWord(string word)
        {
            if ((this.mode & SpellCheckingMode.AsYouType) == 0)
                return;

            foreach (AsYouTypeManager manager in this.asYouTypeManagers.Values)
            {
                // Updates are batched so the manager redraws once per control.
                manager.BeginUpdate();

                // Iterating over a copy lets entries be removed from the live list inside the
                // loop.
                foreach (UnderlinedError underlinedError in new ArrayList(manager.UnderlinedErrors))
                {
                    // The comparison is ordinal and case-sensitive, so "Teh" and "teh" are
                    // different words here.
                    if (underlinedError.Error.CheckedWord == word)
                        manager.UnderlinedErrors.Remove(underlinedError);
                }

                manager.EndUpdate();
            }
        }

        #endregion //RemoveAllUnderlinedErrorsForWord

        #region RemoveSpellCheckTargetImplementation

        private void RemoveSpellCheckTargetImplementation(object spellCheckTarget)
        {
            object underlyingTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

            // Detaching a target that is not attached is a no-op.
            if (!this.targets.ContainsKey(underlyingTarget))
                return;

            ISpellCheckTarget stImplementation = (ISpellCheckTarget)this.targets[underlyingTarget];
            stImplementation.Control.Disposed -= new EventHandler(this.control_Disposed);

            // Mode is reset to None while the target is still in targets and asYouTypeManagers.
            // ApplyModeForTarget looks up the manager and resolves the implementation by key. If
            // the entries were removed first, the manager lookup would come back null and the
            // resolve would attach a fresh target.
            this.ApplyModeForTarget(spellCheckTarget, SpellCheckingMode.None);
            this.targets.Remove(underlyingTarget);

            if (this.asYouTypeManagers.ContainsKey(underlyingTarget))
            {
                AsYouTypeManager manager = (AsYouTypeManager)this.asYouTypeManagers[underlyingTarget];
                // Only managers created by this checker are disposed. Any other manager is only
                // dropped from the table.
                if (manager.CreatedInternally)
                    manager.Dispose();

                this.asYouTypeManagers.Remove(underlyingTarget);
            }
        }

        #endregion //RemoveSpellCheckTargetImplementation

		#region OnEnterEditMode
        /// <summary>
        /// Called when an embeddable editor enters edit mode.
        /// </summary>
        /// <param name="editor">Editor entering edit mode.</param>
        protected virtual void OnEnterEditMode(EmbeddableEditorBase editor)
        {
            if (editor == null)
                throw new ArgumentNullException("editor");

            // This is subscribed on every entry into edit mode. editor_AfterExitEditMode
            // unsubscribes and detaches, so an editor target lives only while it is editing.
            editor.AfterExitEditMode += new EventHandler(this.editor_AfterExitEditMode);

            // The current mode is applied, so an always-in-edit-mode editor gets its Validating or
            // Leave hook here.
            this.ResolveSpellCheckTargetImplementation(editor);
        }

        void IUltraSpellChecker.OnEnterEditMode(EmbeddableEditorBase editor)
        {
            this.OnEnterEditMode(editor);
        }
		#endregion //OnEnterEditMode

		#region OnExitEditMode
        /// <summary>
        /// Called when an embeddable editor exits edit mode.
        /// </summary>
        /// <param name="editor">Editor exiting edit mode.</param>
        /// <param name="forceExit">True if the exit is forced.</param>
        /// <param name="applyChanges">True if the changes are applied.</param>
        protected void OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges)
        {
            if (editor == null)
                throw new ArgumentNullException("editor");

            // Don't go through this code if we are disposing because we may have already
            // disposed of the target at some point, but referencing it in the code below,
            // could have been recreated (say in a subsequent paint) and we should not be
            // creating a new instance of a SpellCheckTarget.
            //
            if (this.isDisposing)
                return;

            // Forced exits, discarded changes, and modes without DialogOnValidating skip the
            // dialog.
            if ( forceExit || false == applyChanges || (this.mode & SpellCheckingMode.DialogOnValidating) == 0 )
                return;

            // The dialog here is always modal, whatever ShowDialogsModal says.
            this.ShowSpellCheckDialog(editor);
        }

        void IUltraSpellChecker.OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges)
        {
            this.OnExitEditMode(editor, forceExit, applyChanges);
        }
		#endregion //OnExitEditMode

		#region OnNoErrorsFound
		/// <summary>
		/// Called when no spelling errors are found.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnNoErrorsFound(NoErrorsFoundEventArgs e)
		{
			// The lookup yields null when there are no subscribers.
			NoErrorsFoundEventHandler handler = (NoErrorsFoundEventHandler)Events[EVENT_NOERRORSFOUND];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnNoErrorsFound

		#region OnSpellCheckDialogClosed
		/// <summary>
		/// Called after a spell check dialog is closed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnSpellCheckDialogClosed(SpellCheckDialogClosedEventArgs e)
		{
			SpellCheckDialogClosedEventHandler handler = (SpellCheckDialogClosedEventHandler)Events[EVENT_SPELLCHECKDIALOGCLOSED];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellCheckDialogClosed

		#region OnSpellCheckDialogOpening
		/// <summary>
		/// Called before a spell check dialog is opened.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnSpellCheckDialogOpening(SpellCheckDialogOpeningEventArgs e)
		{
			SpellCheckDialogOpeningEventHandler handler = (SpellCheckDialogOpeningEventHandler)Events[EVENT_SPELLCHECKDIALOGOPENING];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellCheckDialogOpening

		#region OnSpellChecked
		/// <summary>
		/// Called when spell checking a block of text is over.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnSpellChecked(SpellCheckedEventArgs e)
		{
			SpellCheckedEventHandler handler = (SpellCheckedEventHandler)Events[EVENT_SPELLCHECKED];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellChecked

		#region OnSpellChecking
		/// <summary>
		/// Called when spell checking a block of text is started.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnSpellChecking(SpellCheckingEventArgs e)
		{
			SpellCheckingEventHandler handler = (SpellCheckingEventHandler)Events[EVENT_SPELLCHECKING];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellChecking

		#region OnSpellError
		/// <summary>
		/// Called when an error occurs during spell-check.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnSpellError(SpellErrorEventArgs e)
		{
			SpellErrorEventHandler handler = (SpellErrorEventHandler)Events[EVENT_SPELLERROR];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellError

		#region OnWordCorrected
		/// <summary>
		/// Called when an error is corrected.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnWordCorrected(WordCorrectedEventArgs e)
		{
			WordCorrectedEventHandler handler = (WordCorrectedEventHandler)Events[EVENT_WORDCORRECTED];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnWordCorrected

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on one of the sub-objects has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change notification, including the child object that originated the notification.</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Only SpellOptions changes reconfigure the engine. ApplySpellOptions reads
			// SpellChecker, which creates the engine if needed.
			if (propChangeInfo.Source == this.SpellOptions)
			{
				this.ApplySpellOptions();
				this.RecheckAllControls();
			}

			// Always bubble changes notifications that come from child objects.
			this.NotifyPropChange(propChangeInfo.PropId, propChangeInfo);
		}

		#endregion //OnSubObjectPropChanged  

		#region ShowSpellCheckAsynch

		private delegate void ShowSpellCheckAsynchInvoker(object sender, ISpellCheckTarget spellCheckTargetImplementation);

		private void ShowSpellCheckAsynch(object sender, ISpellCheckTarget spellCheckTargetImplementation)
		{
			// The control may have been disposed between the post and this call.
			if (spellCheckTargetImplementation.Control.IsDisposed)
				return;

			this.ShowSpellCheck(sender);
		}

		#endregion //ShowSpellCheckAsynch
        
		#region ShowSpellCheckInternal

		private void ShowSpellCheckInternal(object sender)
		{
			ISpellCheckTarget stImplementation = this.ResolveSpellCheckTargetImplementation(sender);

			// BeginInvoke needs a window handle. If the handle is not created yet, nothing is
			// shown.
			if (stImplementation.Control.IsHandleCreated && stImplementation.Control.IsDisposed == false)
			{
				// Posting defers ShowSpellCheck until the current event handler has returned and
				// the message loop runs.
				stImplementation.Control.BeginInvoke(
					new ShowSpellCheckAsynchInvoker(this.ShowSpellCheckAsynch),
					new object[] { sender, stImplementation });
			}
		}

		#endregion //ShowSpellCheckInternal     

		#region UnhookValidatingEvent

		private void UnhookValidatingEvent(Control control)
        {
            // This mirrors HookValidatingEvent and picks the handler by the current
            // CausesValidation value. Removing a delegate that was never added does nothing.
            control.CausesValidationChanged -= new EventHandler(this.spellCheckTarget_CausesValidationChanged);

            if (control.CausesValidation)
                control.Validating -= new CancelEventHandler(this.spellCheckTarget_Validating);
            else
                control.Leave -= new EventHandler(this.spellCheckTarget_Leave);
        }

        #endregion //UnhookValidatingEvent

        #region GetContextMenuItemsAt

        MenuItemDefinition[] IUltraSpellChecker.GetContextMenuItemsAt(object spellCheckTarget, System.Drawing.Point location)
        {
            // The context menu shows at most 5 top-level entries, with the rest in a submenu.
            return this.GetContextMenuItemsAt(spellCheckTarget, location, 5, true);
        }

        private MenuItemDefinition[] GetContextMenuItemsAt(object spellCheckTarget, System.Drawing.Point location, int maxTopLevelItems, bool createSubmenus)
        {
            Error error = this.GetErrorAtPoint(spellCheckTarget, location);

            // The result is null, not an empty array, when there is no spelling error at the point
            // or it has no suggestions.
            if (error == null || error.Type != ErrorType.Spelling || error.Suggestions == null)
                return null;

            ArrayList menuItems = new ArrayList();
            foreach (string suggestion in error.Suggestions)
                menuItems.Add(new SpellCheckMenuItemDefinition(suggestion, error, this, spellCheckTarget));

            if (menuItems.Count == 0)
                return null;

            // A cap of 0 or less means no limit. With 8 suggestions, a cap of 5 and submenus,
            // there are 4 top-level items plus a "more suggestions" item holding the other 4.
            if (maxTopLevelItems > 0 && menuItems.Count > maxTopLevelItems)
            {
                // leave room for the submenu item
                if (createSubmenus)
                    maxTopLevelItems--;

                ArrayList overflowItems = new ArrayList();
                for (int i = maxTopLevelItems; i < menuItems.Count; i++)
                    overflowItems.Add(menuItems[i]);

                // Without submenus, the overflow beyond the cap is discarded.
                menuItems.RemoveRange(maxTopLevelItems, menuItems.Count - maxTopLevelItems);

                if (createSubmenus)
                {
                    SpellCheckSubMenuItemDefinition moreSuggestionsItem = new SpellCheckSubMenuItemDefinition(SR.GetString("SpellCheckerContextSubMenuItem_MoreSuggestions"));
                    moreSuggestionsItem.SubMenuItems = (MenuItemDefinition[])overflowItems.ToArray(typeof(MenuItemDefinition));
                    menuItems.Add(moreSuggestionsItem);
                }
            }

            return (MenuItemDefinition[])menuItems.ToArray(typeof(MenuItemDefinition));
        }

        #endregion //GetContextMenuItemsAt

        #endregion //Private Methods

        #region Methods

        #region Protected Methods

        #region CreateSpellCheckDialog

        /// <summary>
        /// Creates the SpellCheckDialog.
        /// </summary>
        /// <param name="spellCheckTarget">Spell check target.</param>
        /// <returns>The dialog used to check the spelling of the target.</returns>
        protected internal virtual SpellCheckDialogBase CreateSpellCheckDialog(object spellCheckTarget)
        {
            SpellCheckForm form = new SpellCheckForm(this, spellCheckTarget);
			// Styling is copied when the dialog is created. DirtyStylableElements updates dialogs
			// that are already open.
			form.UseAppStyling = this.ComponentRole.Enabled;
			form.StyleSetName = this.ComponentRole.StyleSetName;

            return form;
        }
        #endregion //CreateSpellCheckDialog

        #region CreateSpellCheckerEngine

        internal ICheckerEngine CreateSpellCheckerEngine()
        {
            return new SpellChecker();
        }

        #endregion //CreateSpellChecker

        #region CreateSpellCheckTargetImplementation

        /// <summary>
        /// Creates a spell check target of the appropriate type for the specified target.
        /// </summary>
        /// <param name="spellCheckTarget">Spell check target.</param>
        /// <returns>Spell check target implementation object.</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="spellCheckTarget"/> is not xa valid spell check target.
        /// </exception>
        protected virtual ISpellCheckTarget CreateSpellCheckTargetImplementation(object spellCheckTarget)
        {
            // An object that already implements ISpellCheckTarget is used as it is, before any
            // text box test.
            ISpellCheckTarget wrapper = spellCheckTarget as ISpellCheckTarget;
            if (wrapper != null)
                return wrapper;

            IProvideTextBox textBoxProvider = spellCheckTarget as IProvideTextBox;
            if (textBoxProvider != null)
                return CreateTextBoxSpellCheckTarget(textBoxProvider.TextBox);

            TextBoxBase textBox = spellCheckTarget as TextBoxBase;
            if (textBox != null)
                return CreateTextBoxSpellCheckTarget(textBox);

            EmbeddableEditorBase editor = spellCheckTarget as EmbeddableEditorBase;
            if (editor != null)
            {
                // Editors must support spell checking and be in edit mode, or this throws
                // InvalidOperationException.
                if (editor.SupportsSpellChecking == false)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_4"));

                if (!editor.IsInEditMode)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_5"));

                // The editor's own target is resolved in turn, which can again be a text box or a
                // wrapper.
                return this.CreateSpellCheckTargetImplementation(editor.GetSpellCheckTarget());
            }

            // This recurses only when the mapping produced a different object, so the recursion
            // ends. Anything else throws ArgumentException.
            object unSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            if (spellCheckTarget != unSpellCheckTarget)
                return CreateSpellCheckTargetImplementation(unSpellCheckTarget);
            
            throw new System.ArgumentException(SR.GetString("LE_ArgumentException_3"), "spellCheckTarget");
        }
        #endregion //CreateSpellCheckTargetImplementation

        #region CreateAsYouTypeManager
        internal protected virtual AsYouTypeManager CreateAsYouTypeManager(object spellCheckTarget)
        {
            return new AsYouTypeManager(this, spellCheckTarget, true);
        }
        #endregion //CreateAsYouTypeManager

        #region OnBeginInit

        /// <summary>
        /// Called when BeginInit is called.
        /// </summary>
        protected virtual void OnBeginInit()
        {
            this.initializing = true;
        }
        #endregion //OnBeginInit

        #region OnEndInit

        /// <summary>
        /// Called when EndInit is called.
        /// </summary>
        protected virtual void OnEndInit()
        {
            this.initializing = false;          
        }

        #endregion //OnEndInit

        #endregion //Protected Methods

        #region Internal Methods

        #region CheckNewText

        internal ErrorCollection CheckNewText(string newText, TextChangeInfo changeInfo, object spellCheckTarget)
        {      
            // EndChangeIndex is inclusive, so a start of 3 and an end of 7 gives a length of 5.
            return this.CheckTextSubString(newText, changeInfo.StartChangeIndex, changeInfo.EndChangeIndex - changeInfo.StartChangeIndex + 1, spellCheckTarget);
        }
		#endregion //CheckNewText
        
        #region DirtyStylableElements
        internal void DirtyStylableElements()
        {
            // Open modeless dialogs take on the current styling, and every manager redraws its
            // underlines.
            foreach (SpellCheckDialogBase dlg in this.modelessDialogs.Values)
            {
                dlg.Invalidate();
                dlg.UseAppStyling = this.ComponentRole.Enabled;
				dlg.StyleSetName = this.ComponentRole.StyleSetName;
            }

            foreach (AsYouTypeManager atm in this.asYouTypeManagers.Values)
                atm.Refresh();
        }
        #endregion //DirtyStylableElements
        
        #region DrawErrors

        void IUltraSpellChecker.DrawErrors(object spellCheckTarget, ref UIElementDrawParams drawParams)
        {
            spellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            if (!this.asYouTypeManagers.ContainsKey(spellCheckTarget))
                return;

            AsYouTypeManager manager = (AsYouTypeManager)asYouTypeManagers[spellCheckTarget];
            manager.DrawErrors(ref drawParams);
        }

        #endregion //DrawErrors

        #region FireEvent
        internal void FireEvent(SpellCheckerEventIds id, System.EventArgs e)
        {
            // The EventManager can suppress an event. When it does, the in-progress count is left
            // unchanged.
            if (!this.EventManager.CanFireEvent(id))
                return;

            // The count is always balanced by the finally below, even if a handler throws.
            this.EventManager.IncrementInProgress(id);

            try
            {
                switch (id)
                {
                    case SpellCheckerEventIds.NoErrorsFound:
                        this.OnNoErrorsFound((NoErrorsFoundEventArgs)e);
                        break;
                    case SpellCheckerEventIds.SpellCheckDialogClosed:
                        this.OnSpellCheckDialogClosed((SpellCheckDialogClosedEventArgs)e);
                        break;
                    case SpellCheckerEventIds.SpellCheckDialogOpening:
                        this.OnSpellCheckDialogOpening((SpellCheckDialogOpeningEventArgs)e);
                        break;
                    case SpellCheckerEventIds.SpellChecked:
                        this.OnSpellChecked((SpellCheckedEventArgs)e);
                        break;
                    case SpellCheckerEventIds.SpellChecking:
                        this.OnSpellChecking((SpellCheckingEventArgs)e);
                        break;
                    case SpellCheckerEventIds.SpellError:
                        this.OnSpellError((SpellErrorEventArgs)e);
                        break;
                    case SpellCheckerEventIds.WordCorrected:
                        this.OnWordCorrected((WordCorrectedEventArgs)e);
                        break;
                }
            }
            finally
            {
                this.EventManager.DecrementInProgress(id);
            }
        }
        #endregion //FireEvent
        
        #region GetErrors
        internal ErrorCollection GetErrors(object spellCheckTarget)
        {	
            spellCheckTarget = this.GetUnderlyingSpellCheckTarget( spellCheckTarget );

			// The result is null for a target that is not attached.
			if (!this.targets.ContainsKey(spellCheckTarget))
				return null;

			ISpellCheckTarget stImplementation = (ISpellCheckTarget)this.targets[spellCheckTarget];

			// if there is no underling asyoutypemanager or it's disabled, spell check entire text and
			// return errors
			if (!this.asYouTypeManagers.ContainsKey( spellCheckTarget ))
 				return this.CheckText(stImplementation.Text);
  
			AsYouTypeManager manager = (AsYouTypeManager)this.asYouTypeManagers[spellCheckTarget];
			// With a disabled manager, the whole text is checked afresh instead of using
			// underlines.
			if (!manager.Enabled) 
				return this.CheckText(stImplementation.Text);
 			
			// otherwise, get underlined errors from the atm and return them in an error collection
			manager.SpellCheckNewText( true );

			// After SpellCheckNewText(true) runs, the manager's current underlines become the
			// result, each wrapped in a new Error.
			ErrorCollection underlinedErrors = new ErrorCollection();
			foreach (UnderlinedError error in manager.UnderlinedErrors)
				underlinedErrors.Add(new Error(error.Error));

			return underlinedErrors;
        }
        #endregion //GetErrors

        #region NotifyEnabledChanged
        internal void NotifyEnabledChanged(SpellCheckerSettings settings)
        {
            // A snapshot is taken because SetSpellCheckerSettings removes and re-adds entries in
            // spellCheckedControls.
            foreach (DictionaryEntry entry in new ArrayList(this.spellCheckedControls).ToArray(typeof(DictionaryEntry)))
            {
                // Reference comparison is used. Each control that uses these settings is
                // registered again, so Enabled is reapplied.
                if (entry.Value == settings)
                    this.SetSpellCheckerSettings((Control)entry.Key, settings);
            }
        }
        #endregion //NotifyEnabledChanged

        #region RecheckText
        internal void RecheckText(object spellCheckTarget, int startIndex, int endIndex)
        {
			spellCheckTarget = this.GetUnderlyingSpellCheckTarget( spellCheckTarget );

			// For a target that is not attached, the call silently does nothing.
			if (!this.asYouTypeManagers.ContainsKey( spellCheckTarget ))
				return;
    
			AsYouTypeManager manager = (AsYouTypeManager)asYouTypeManagers[spellCheckTarget];
 			manager.RecheckText(startIndex, endIndex);
        }
        #endregion //RecheckText

        #region ResolveSpellCheckTargetImplementation

        internal ISpellCheckTarget ResolveSpellCheckTargetImplementation(object spellCheckTarget)
        {
            return this.ResolveSpellCheckTargetImplementation(spellCheckTarget, true);
        }

        internal ISpellCheckTarget ResolveSpellCheckTargetImplementation(object spellCheckTarget, bool applyModeIfCreated)
        {
            // Every table in this class is keyed by the underlying target. A TextEditorControlBase
            // and its Editor share one entry, and so do an EmbeddableTextBox and its owning
            // editor.
            spellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            if (this.targets.ContainsKey(spellCheckTarget))
				return (ISpellCheckTarget)this.targets[spellCheckTarget];

            // The implementation and the manager are both built before either table is touched. If
            // CreateSpellCheckTargetImplementation throws for an unsupported object, nothing is
            // stored. After that, targets and asYouTypeManagers gain the same key together, and
            // other methods rely on every attached target having a manager.
            ISpellCheckTarget stImplementation = this.CreateSpellCheckTargetImplementation(spellCheckTarget);
            this.targets.Add(spellCheckTarget, stImplementation );
            this.asYouTypeManagers.Add(spellCheckTarget, this.CreateAsYouTypeManager(spellCheckTarget));
			
			// Callers that attach a target only for the life of one dialog pass false. Those
			// targets get no Validating or Leave hook from the current mode.
			if (applyModeIfCreated)
				this.ApplyCurrentModeForTarget(spellCheckTarget);
               
            // This lets control_Disposed detach the target when its control goes away.
            // RemoveSpellCheckTargetImplementation removes the handler again.
            stImplementation.Control.Disposed += new EventHandler(this.control_Disposed);
            return stImplementation;
        }
        #endregion //ResolveSpellCheckTargetImplementation

        #region UndoIgnoreAll

        internal void UndoIgnoreAll(string word)
		{
			// Undoing an ignore can bring underlines back anywhere, so every control is rechecked,
			// and only when the word was actually removed.
			if (this.IgnoredWords.Remove(word))
				this.RecheckAllControls();
        }
		#endregion //UndoIgnoreAll

		#region FindSuggestions

		// this method uses our internal dictionaries to find suggestions to the error passed in
		internal SuggestionCollection FindSuggestions(Error error)
		{
			ArrayList suggestions = this.SpellChecker.FindSuggestions(error.CheckedWord);
			return new SuggestionCollection(suggestions);
		}
		#endregion //FindSuggestions
        
		#region ComponentRole

		/// <summary>
		/// This creates the <see cref="ComponentRole"/> object for <see cref="UltraSpellChecker"/> Component.
		/// </summary>
		/// <returns>The component role of the spell checker.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraSpellCheckerRole(this);
		}

		#endregion //ComponentRole

        #endregion //Internal Methods

        #endregion //Methods

        #region Event Handlers

        #region control_Disposed

        private void control_Disposed(object sender, System.EventArgs e)
        {
            // A snapshot is taken because detaching changes targets.
            foreach (DictionaryEntry entry in new ArrayList(this.targets).ToArray(typeof(DictionaryEntry)))
            {
                object stImplementation = entry.Value;
                Control textBox = ((ISpellCheckTarget)stImplementation).Control;

                if (textBox == sender)
                {
                    // Controls registered through settings are cleared with
                    // SetSpellCheckerSettings(null), which accepts disposed controls. Editors are
                    // only detached.
                    if (entry.Key is Control)
                        this.SetSpellCheckerSettings((Control)entry.Key, null);
                    else
                        this.RemoveSpellCheckTargetImplementation(entry.Key);

                    // Only the first target whose control matches is handled.
                    break;
                }
            }
        }

        #endregion //control_Disposed

        private void editor_AfterExitEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if (editor != null)
            {
                // The editor's target is detached on every exit from edit mode and must be
                // resolved again on the next entry.
                this.RemoveSpellCheckTargetImplementation(editor);
                editor.AfterExitEditMode -= new EventHandler(this.editor_AfterExitEditMode);
            }
        }

        #region spellCheckDialog_Closed
        private void spellCheckDialog_Closed(object sender, EventArgs e)
        {
            SpellCheckDialogBase dialog = sender as SpellCheckDialogBase;
            if (dialog != null)
            {
                // From here on, a call for this target opens a new dialog.
                this.modelessDialogs.Remove(dialog.SpellCheckTargetImplementation);
                
                // This restores the hook that ShowSpellCheck removed while the dialog was open.
                this.HookValidatingEvent(dialog.SpellCheckTargetImplementation.Control);

                dialog.Closed -= new EventHandler(this.spellCheckDialog_Closed);
                dialog.WordCorrected -= new WordCorrectedEventHandler(this.spellCheckDialog_WordCorrected);

                // Closed handlers run before the dialog is disposed, so they can still read it.
                this.OnSpellCheckDialogClosed(new SpellCheckDialogClosedEventArgs(dialog.DialogResult, dialog, dialog.SpellCheckTarget));
                dialog.Dispose();

                // The list holds underlying targets, so the lookup uses the mapped object.
                object spellCheckTarget = this.GetUnderlyingSpellCheckTarget(dialog.SpellCheckTarget);
                if (this.targetsToRemoveOnSpellCheckClose.Contains(spellCheckTarget))
                {
                    this.RemoveSpellCheckTargetImplementation(dialog.SpellCheckTarget);
                    this.targetsToRemoveOnSpellCheckClose.Remove(spellCheckTarget);
                }
            }
        }
        #endregion //spellCheckDialog_Closed

        #region spellCheckDialog_WordCorrected
        private void spellCheckDialog_WordCorrected(object sender, WordCorrectedEventArgs e)
        {
            // This path also bypasses FireEvent, so EventManager does not gate dialog corrections.
            this.OnWordCorrected(e);
        }
        #endregion //spellCheckDialog_WordCorrected

		#region spellCheckTarget_CausesValidationChanged

		private void spellCheckTarget_CausesValidationChanged(object sender, System.EventArgs e)
		{
			Control control = sender as Control;
			if ( null != control )
			{
				// Remove the handler that was hooked for the previous value; HookValidatingEvent
				// hooks the one for the new value.
				if (control.CausesValidation)
					control.Leave -= new System.EventHandler(this.spellCheckTarget_Leave);
				else
					control.Validating -= new CancelEventHandler(this.spellCheckTarget_Validating);

				// The handler is removed before HookValidatingEvent adds it back, so it stays
				// attached only once.
				control.CausesValidationChanged -= new System.EventHandler(this.spellCheckTarget_CausesValidationChanged);
				this.HookValidatingEvent(control);
			}
		}

		#endregion //spellCheckTarget_CausesValidationChanged

        #region spellCheckTarget_Leave

		// The Leave event is used if the underlying control has CausesValidation set to false.
		//
		private void spellCheckTarget_Leave( object sender, System.EventArgs e )
		{
			this.OnSpellCheckTargetValidating( sender );
		}

		#endregion // spellCheckTarget_Leave

        #region spellCheckTarget_Validating

        private void spellCheckTarget_Validating(object sender, CancelEventArgs e)
        {
            this.OnSpellCheckTargetValidating(sender);
        }
        #endregion //spellCheckTarget_Validating

		#region IExtenderProvider implementation
        /// <summary>
        /// Returns a value indicating whether the UltraSpellChecker can extend any control.
        /// </summary>
        /// <param name="extendee">The object to check.</param>
        /// <returns>True if the UltraSpellChecker can extend the specified object, otherwise false.</returns>
        bool IExtenderProvider.CanExtend(object extendee)
		{
			// Only text boxes, text box providers and ISpellCheckTarget objects get the extender
			// property. Editors are attached through edit mode instead.
			if (extendee is TextBoxBase ||
				extendee is IProvideTextBox ||
				extendee is ISpellCheckTarget)
				return true;

			return false;
		}
        #endregion //IExtenderProvider implementation

		#region SpellCheckerSettings
        
		#region GetSpellCheckerSettings
		/// <summary>
		/// Returns the SpellCheckerSettings for the specifed control, or creates one if one doesn't already exist.
		/// </summary>
        /// <param name="control">Control whose settings are to be returned.</param>
		/// <returns>SpellCheckerSettings object; creates a new one if one doesn't exist.</returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="control"/> is null.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="control"/> is not a valid spell checker target.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="control"/> is disposed.
		/// </exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SpellCheckerSettings GetSpellCheckerSettings(System.Windows.Forms.Control control)
        {
			if (control == null)
				throw new ArgumentNullException( "control" );

            if (!((IExtenderProvider)this).CanExtend(control))
				throw new ArgumentException( SR.GetString("LE_ArgumentException_4"), "control" );

			if (control.IsDisposed)
				throw new ArgumentException( SR.GetString("LE_ArgumentException_5"), "control" );
 
			// The first call creates default settings and registers them, which attaches the
			// control if those settings report Enabled.
			if (!spellCheckedControls.ContainsKey(control))
                this.SetSpellCheckerSettings( control, new SpellCheckerSettings( this ) );
                            
            return (SpellCheckerSettings)spellCheckedControls[control];
        }
        #endregion //GetSpellCheckerSettings
        
		#region SetSpellCheckerSettings
        /// <summary>
        /// Sets the SpellCheckerSettings for the specified control.  If null is passed in, the SpellCheckerSettings object is removed.
        /// </summary>
        /// <param name="control">Control whose settings are to be set.</param>
        /// <param name="spellCheckerSettings">SpellCheckerSettings object to associate with the control.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="control"/> is null.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="control"/> is not a valid spell checker target.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="control"/> is disposed.
		/// </exception>
		public void SetSpellCheckerSettings( Control control, SpellCheckerSettings spellCheckerSettings )
		{
			if ( control == null )
				throw new ArgumentNullException( "control" );

			if ( !( (IExtenderProvider)this ).CanExtend( control ) )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_4"), "control" );

			// A disposed control is accepted only when the settings are being cleared.
			// control_Disposed relies on that.
			if ( control.IsDisposed && spellCheckerSettings != null )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_5"), "control" );

			// disassociate from the old settings
			if ( spellCheckedControls.ContainsKey( control ) )
				spellCheckedControls.Remove( control );

			// since the settings are being reset, the targets should be as well regardless
			// of whether or not the spellCheckerSettings are null
			RemoveSpellCheckTargetImplementation( control );

			// enabledControls is shared by all instances, so an entry is removed only when this
			// checker owns it.
			if ( enabledControls.ContainsKey( control ) && enabledControls[control] == this )
				enabledControls.Remove( control );
        
			// associate with the new settings if non-null
			if ( spellCheckerSettings != null )
			{
				// The settings object is rebound to this checker, even if it came from another
				// one.
				spellCheckerSettings.spellChecker = this;
				spellCheckedControls.Add(control, spellCheckerSettings);

				if ( spellCheckerSettings.Enabled )
				{
					// Any entry left at this point belongs to another checker. That checker's
					// settings are disabled and its entry replaced, so each control is enabled in
					// at most one checker per process.
					if ( enabledControls.ContainsKey( control ) )
					{
						UltraSpellChecker checker = (UltraSpellChecker)enabledControls[control];
						checker.GetSpellCheckerSettings( control ).Enabled = false;
						enabledControls.Remove( control );
					}

					// Attaching here applies the current mode to the control.
					ResolveSpellCheckTargetImplementation( control );
					enabledControls.Add( control, this );
				}
			}
		}
        #endregion // SetSpellCheckerSettings 
        
		#region Serialize Methods

		#region ShouldSerializeSpellCheckerSettings

		/// <summary>
        /// Called by the designerserializer.
        /// </summary>
        /// <param name="control">Control whose settings are checked.</param>
        /// <returns>True if the settings of the control need to be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpellCheckerSettings(System.Windows.Forms.Control control)
        {
            if ( control == null )
                return false;

            if ( !this.spellCheckedControls.ContainsKey( control ) )
                return false;

            SpellCheckerSettings settings = (SpellCheckerSettings)this.spellCheckedControls[control];

            if ( settings == null )
                return false;

            return settings.ShouldSerialize();
        }
        #endregion //ShouldSerializeSpellCheckerSettings

        #region ResetSpellCheckerSettings
        /// <summary>
        /// Resets the spell checker settings to its default value.
        /// </summary>
        /// <param name="control">Control whose settings are to be reset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSpellCheckerSettings(System.Windows.Forms.Control control)
        {
            if ( control == null )
                return;

            if ( ! this.spellCheckedControls.ContainsKey( control ) )
                return;

			SpellCheckerSettings settings = (SpellCheckerSettings)this.spellCheckedControls[control];
			
			if ( settings == null )
				return;

			settings.Reset();
        }
		#endregion //ResetSpellCheckerSettings

		#endregion //Serialize Methods

        #endregion //SpellCheckerSettings
 
		#region About
		[DesignOnly( true )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedCategory( "LC_Design" ), ParenthesizePropertyName( true )]
		[Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription( "LD_UltraSpellChecker_P_About" )]
		public object About
		{
			get
			{
				// The value is always null. The property exists only to show the about editor in
				// the designer.
				return null;
			}
		}
		#endregion //About

        #region IsLicensed

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }
        #endregion //IsLicensed

        #region BeginInit
        /// <summary>
        /// Notifies the <see cref="UltraSpellChecker"/> that initlization is about to begin.  
        /// This method should be called when dynamically creating and setting up an UltraSpellChecker.
        /// </summary>
        /// <seealso cref="EndInit"/>
        public virtual void BeginInit()
        {
            this.OnBeginInit();
        }
        #endregion //BeginInit

        #region EndInit

        /// <summary>
        /// Notifies the <see cref="UltraSpellChecker"/> that initlization is about to end.  This
        /// method should be called when dynamically creating and setting up a UltraSpellChecker.
        /// </summary>
        /// <seealso cref="BeginInit"/>
        public virtual void EndInit()
        {
            this.OnEndInit();           
        }
        #endregion //EndInit
        #endregion //Event Handlers

        #region Dispose
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="UltraSpellChecker"/> and optionally releases the managed resources. 
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        [SuppressMessage("Infragistics.CodeAnalysis", "IG0001:Dispose code added by Infragistics",
                    Justification = "Dispose method contains Infragistics code")]
        protected override void Dispose(bool disposing)
        {
            // The flag is set before teardown so OnExitEditMode returns early while targets are
            // being removed.
            this.isDisposing = true;

            if(disposing)
            {
                if (this.spellOptions != null)
                    this.spellOptions.Dispose();                

                foreach (AsYouTypeManager manager in this.asYouTypeManagers.Values)
                {
                    // Only dispose the AsYouTypeManagers that were created by the spell checker itself.
                    if(manager.CreatedInternally)
						manager.Dispose();
                }

                // copy the targets first since removing a target modifies the targets
                // while enumerating through it
				ArrayList targetsToRemove = new ArrayList();

				// Keys are copied first because detaching changes targets.
				foreach ( object target in this.targets.Keys )
					targetsToRemove.Add( target );

				foreach ( object target in targetsToRemove )
					this.RemoveSpellCheckTargetImplementation( target );

				// enabledControls is static. This checker's entries are removed so other checkers
				// can enable those controls.
				ArrayList enabledControlsToRemove = new ArrayList();

				foreach ( object control in enabledControls.Keys )
					enabledControlsToRemove.Add( control );

                foreach (object control in enabledControlsToRemove)
                    if ( enabledControls[control] == this )
						enabledControls.Remove( control );

				// The engine exists only if something used it.
				if ( this.spellChecker != null )
					this.spellChecker.Dispose();

				this.containingControl = null;
			}

			base.Dispose( disposing );
		}
		#endregion //Dispose      

        #region SpellCheckMenuItemDefinition

        private class SpellCheckMenuItemDefinition : MenuItemDefinition
        {
            private Error error;
            private UltraSpellChecker spellChecker;
            private object spellCheckTarget;
            private string suggestedWord;

            public SpellCheckMenuItemDefinition(string suggestedWord, Error error, UltraSpellChecker spellChecker, object spellCheckTarget)
            {
                this.error = error;
                this.spellChecker = spellChecker;
                this.spellCheckTarget = spellCheckTarget;
                this.suggestedWord = suggestedWord;
                this.DisplayText = suggestedWord;
            }

            public override void OnClick()
            {
                // Resolving here may attach the target if it was detached since the menu was
                // built.
                ISpellCheckTarget stImplementation = this.spellChecker.ResolveSpellCheckTargetImplementation(this.spellCheckTarget);
                if (stImplementation != null)
                {
                    // EndIndex is inclusive, so a start of 4 and an end of 8 replaces 5
                    // characters.
                    stImplementation.Replace(this.error.StartIndex, 1 + this.error.EndIndex - this.error.StartIndex, this.suggestedWord);

                    WordCorrectedEventArgs e = new WordCorrectedEventArgs(this.error.CheckedWord, this.suggestedWord, WordCorrectionSource.ContextMenu, this.spellCheckTarget);
                    // The event goes through OnWordCorrected directly rather than FireEvent, so
                    // EventManager does not gate it.
                    this.spellChecker.OnWordCorrected(e);
                }
            }
        }

        #endregion //SpellCheckMenuItemDefinition

        #region SpellCheckSubMenuItemDefinition

        private class SpellCheckSubMenuItemDefinition : MenuItemDefinition
        {
            public SpellCheckSubMenuItemDefinition(string submenuDisplayText)
            {
                this.DisplayText = submenuDisplayText;
            }

            /// <summary>
            /// Clicking does nothing. The item exists only to carry SubMenuItems.
            /// </summary>
            public override void OnClick()
            {
            }
        }

        #endregion //SpellCheckSubMenuItemDefinition
	}		
}
