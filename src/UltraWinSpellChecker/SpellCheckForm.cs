/*
 * A spell-check dialog built on SpellCheckDialogBase that shows the current misspelled word inside
 * its surrounding text, lists the suggestions, and passes button clicks to base-class actions such
 * as ignore, change, add to dictionary and undo. Each time the base reports a new current error,
 * and once on load, UpdateDisplayForCurrentError clears the controls and rebuilds the context
 * label from three measuring helpers, which find the sentence start, the leading text and the
 * trailing text. Active and deactive states switch which buttons work, and the UndoContext events
 * keep the Undo button and the Close caption in step with the undo history.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Dialog for performing spell checking.
	/// </summary>
	internal class SpellCheckForm : SpellCheckDialogBase
	{
		private Infragistics.Win.Misc.UltraLabel lbChangeTo;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbChangeTo;
		private Infragistics.Win.Misc.UltraLabel lbSuggestions;
		private Infragistics.Win.Misc.UltraButton btIgnoreOnce;
		private Infragistics.Win.Misc.UltraButton btIgnoreAll;
		private Infragistics.Win.Misc.UltraButton btAddToDictionary;
		private Infragistics.Win.Misc.UltraButton btChangeAll;
		private Infragistics.Win.Misc.UltraButton btChange;
		private Infragistics.Win.Misc.UltraButton btClose;
		private Infragistics.Win.Misc.UltraButton btUndo;
		private Infragistics.Win.UltraWinListView.UltraListView lvSuggestions;
		private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel fllErrorContext;
		private Infragistics.Win.Misc.UltraGroupBox gbBackground;
		/// <summary>
		/// lbErrorsFound1 is a child of lbErrorsFound2, which has 1,1 padding, a different text
		/// color and a style set named for a drop shadow; both labels receive the same localized
		/// heading text.
		/// </summary>
		private Infragistics.Win.Misc.UltraLabel lbErrorsFound1;
		private Infragistics.Win.Misc.UltraLabel lbErrorsFound2;
		/// <summary>
		/// Each holder panel ends exactly where its field begins (145 + 28 = 173 for tbChangeTo,
		/// 195 + 44 = 239 for lvSuggestions), so the bottom-docked, auto-sized label inside it sits
		/// directly above that field.
		/// </summary>
		private System.Windows.Forms.Panel pnlLbSuggestionsHolder;
		private System.Windows.Forms.Panel pnlLbChangeToHolder;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// InitializeComponent must run first, because the handlers, texts and accessibility
		/// settings below all use the controls it creates.
		/// </summary>
		public SpellCheckForm( UltraSpellChecker spellChecker, object spellCheckTarget )
			: base( spellCheckTarget, spellChecker )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			
			// Attach event handlers
			//
			this.UndoContext.UndoActionCompleted += new EventHandler( this.undoContext_UndoActionCompleted );
			this.UndoContext.Undone += new EventHandler( this.undoContext_Undone );
			
			// Update state
			//
			this.btAddToDictionary.Visible = ( this.SpellChecker.UserDictionary != null ) && 
				( this.SpellChecker.UserDictionary != string.Empty );
			this.btUndo.Enabled = this.UndoContext.CanUndo;

			// Set localized texts
			//
			#region Localize
			this.lbErrorsFound1.Text		= Shared.SR.GetString( "LS_SpellCheckForm_lbErrorsFound" ); 
			this.lbErrorsFound2.Text		= Shared.SR.GetString( "LS_SpellCheckForm_lbErrorsFound" ); 
			this.lbChangeTo.Text			= Shared.SR.GetString( "LS_SpellCheckForm_lbChangeTo" ); 
			this.lbSuggestions.Text			= Shared.SR.GetString( "LS_SpellCheckForm_lbSuggestions" ); 
			this.btIgnoreOnce.Text			= Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreOnce_1" ); 
			this.btIgnoreAll.Text			= Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreAll" ); 
			this.btAddToDictionary.Text		= Shared.SR.GetString( "LS_SpellCheckForm_btAddToDictionary" ); 
			this.btChangeAll.Text			= Shared.SR.GetString( "LS_SpellCheckForm_btChangeAll" ); 
			this.btChange.Text				= Shared.SR.GetString( "LS_SpellCheckForm_btChange" ); 
			this.btClose.Text				= Shared.SR.GetString( "LS_SpellCheckForm_btClose_1" ); 
			this.btUndo.Text				= Shared.SR.GetString( "LS_SpellCheckForm_btUndo" ); 
			this.Text						= Shared.SR.GetString( "LS_SpellCheckForm" ); 
			#endregion //Localize

			#region AccessibilityStuff
			// Accessible names copy the localized visible texts, so this block has to run after
			// the localization block.
			this.tbChangeTo.AccessibleName = this.lbChangeTo.Text;
			this.tbChangeTo.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_lbChangeTo_AccessibleDescription" );
			this.lvSuggestions.AccessibleName = this.lbSuggestions.Text;
			this.lvSuggestions.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_lbSuggestions_AccessibleDescription" );
			this.btIgnoreOnce.AccessibleName = this.btIgnoreOnce.Text;
			this.btIgnoreOnce.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreOnce_1_AccessibleDescription" );
			this.btIgnoreAll.AccessibleName = this.btIgnoreAll.Text;
			this.btIgnoreAll.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreAll_AccessibleDescription" );
			this.btAddToDictionary.AccessibleName = this.btAddToDictionary.Text;
			this.btAddToDictionary.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btAddToDictionary_AccessibleDescription" );
			this.btChangeAll.AccessibleName = this.btChangeAll.Text;
			this.btChangeAll.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btChangeAll_AccessibleDescription" );
			this.btChange.AccessibleName = this.btChange.Text;
			this.btChange.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btChange_AccessibleDescription" );
			this.btClose.AccessibleName = this.btClose.Text;
			this.btClose.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btClose_1_AccessibleDescription" );
			this.btUndo.AccessibleName = this.btUndo.Text;
			this.btUndo.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btUndo_AccessibleDescription" );
			this.AccessibleName = this.Text;
			this.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_AccessibleDescription" );
			#endregion //AccessibilityStuff
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.components != null )
				{
					this.components.Dispose();

					// Detach event handlers
					//
					this.UndoContext.UndoActionCompleted -= new EventHandler( this.undoContext_UndoActionCompleted );
					this.UndoContext.Undone -= new EventHandler( this.undoContext_Undone );
				}
			}
			base.Dispose( disposing );
		}

		#region Overrides

		/// <summary>
		/// Restores the first variant of the Ignore Once and Close captions and re-enables the
		/// action buttons that EnterDeactiveState turned off.
		/// </summary>
		protected override void EnterActiveState()
		{
			base.EnterActiveState();

			// Update controls based on active state
			//
			btIgnoreOnce.Text = Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreOnce_1" );
			btIgnoreOnce.AccessibleName = this.btIgnoreOnce.Text;
			btIgnoreOnce.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreOnce_1_AccessibleDescription" );
			btIgnoreAll.Enabled = true;
			btAddToDictionary.Enabled = true;
			btChange.Enabled = true;
			btChangeAll.Enabled = true;
			btClose.Text = Shared.SR.GetString( "LS_SpellCheckForm_btClose_1" );
			btClose.AccessibleName = this.btClose.Text;
			btClose.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btClose_1_AccessibleDescription" );
			// Undo follows the undo context every time the dialog enters the active state.
			btUndo.Enabled = this.UndoContext.CanUndo;
		}

		/// <summary>
		/// Only Ignore Once, relabelled with its second variant, and Close stay usable;
		/// btIgnoreOnce_Click then returns the dialog to the active state instead of ignoring an
		/// error.
		/// </summary>
		protected override void EnterDeactiveState()
		{
			base.EnterDeactiveState();

			// Update controls based on active state
			//
			btIgnoreOnce.Text = Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreOnce_2" );
			btIgnoreOnce.AccessibleName = this.btIgnoreOnce.Text;
			btIgnoreOnce.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btIgnoreOnce_2_AccessibleDescription" );
			btIgnoreAll.Enabled = false;
			btAddToDictionary.Enabled = false;
			btChange.Enabled = false;
			btChangeAll.Enabled = false;
			btUndo.Enabled = false;
        }


        /// <summary>
        /// These are the three controls that InitializeComponent gives their own StyleSetName.
        /// </summary>
        internal override Control[] GetControlToNotSyncStyleSetName()
        {
            return new Control[] { this.lbErrorsFound1, this.lbErrorsFound2, this.gbBackground };
        }

        /// <summary>
        /// A close that set no result, for example through the title-bar close box, is reported as
        /// Cancel, the same result btClose carries.
        /// </summary>
        protected override void OnClosed( EventArgs e )
		{
			if ( this.DialogResult == DialogResult.None )
				this.DialogResult = DialogResult.Cancel;

			base.OnClosed( e );
		}

		protected override void OnCurrentErrorIndexChanged()
		{
			this.UpdateDisplayForCurrentError();
		}

		/// <summary>
		/// The first display runs after base.OnLoad, so the context label already has the size that
		/// the measuring helpers depend on.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			this.UpdateDisplayForCurrentError();
		}

		#endregion // Overrides

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpellCheckForm));
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.lbErrorsFound1 = new Infragistics.Win.Misc.UltraLabel();
            this.lbChangeTo = new Infragistics.Win.Misc.UltraLabel();
            this.tbChangeTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbSuggestions = new Infragistics.Win.Misc.UltraLabel();
            this.btIgnoreOnce = new Infragistics.Win.Misc.UltraButton();
            this.btIgnoreAll = new Infragistics.Win.Misc.UltraButton();
            this.btAddToDictionary = new Infragistics.Win.Misc.UltraButton();
            this.btChangeAll = new Infragistics.Win.Misc.UltraButton();
            this.btChange = new Infragistics.Win.Misc.UltraButton();
            this.btClose = new Infragistics.Win.Misc.UltraButton();
            this.btUndo = new Infragistics.Win.Misc.UltraButton();
            this.lvSuggestions = new Infragistics.Win.UltraWinListView.UltraListView();
            this.fllErrorContext = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.gbBackground = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlLbSuggestionsHolder = new System.Windows.Forms.Panel();
            this.lbErrorsFound2 = new Infragistics.Win.Misc.UltraLabel();
            this.pnlLbChangeToHolder = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tbChangeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSuggestions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackground)).BeginInit();
            this.gbBackground.SuspendLayout();
            this.pnlLbSuggestionsHolder.SuspendLayout();
            this.lbErrorsFound2.SuspendLayout();
            this.pnlLbChangeToHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbErrorsFound1
            // 
            this.lbErrorsFound1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.FontData.Name = "Trebuchet MS";
            appearance18.FontData.SizeInPoints = 14F;
            appearance18.ForeColor = System.Drawing.Color.White;
            this.lbErrorsFound1.Appearance = appearance18;
            this.lbErrorsFound1.Location = new System.Drawing.Point(0, 0);
            this.lbErrorsFound1.Name = "lbErrorsFound1";
            this.lbErrorsFound1.Size = new System.Drawing.Size(312, 32);
            this.lbErrorsFound1.StyleSetName = "SpellCheckDialog";
            this.lbErrorsFound1.TabIndex = 10;
            this.lbErrorsFound1.Text = "Spelling Errors Found";
            // 
            // lbChangeTo
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
            this.lbChangeTo.Appearance = appearance9;
            this.lbChangeTo.AutoSize = true;
            this.lbChangeTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbChangeTo.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbChangeTo.Location = new System.Drawing.Point(0, 28);
            this.lbChangeTo.Name = "lbChangeTo";
            this.lbChangeTo.Size = new System.Drawing.Size(222, 0);
            this.lbChangeTo.TabIndex = 11;
            // 
            // tbChangeTo
            // 
            this.tbChangeTo.AcceptsReturn = true;
            this.tbChangeTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.tbChangeTo.Appearance = appearance12;
            this.tbChangeTo.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.tbChangeTo.Location = new System.Drawing.Point(8, 173);
            this.tbChangeTo.Name = "tbChangeTo";
            this.tbChangeTo.Size = new System.Drawing.Size(222, 19);
            this.tbChangeTo.TabIndex = 1;
            this.tbChangeTo.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tbChangeTo.TextChanged += new System.EventHandler(this.tbChangeTo_TextChanged);
            // 
            // lbSuggestions
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
            this.lbSuggestions.Appearance = appearance16;
            this.lbSuggestions.AutoSize = true;
            this.lbSuggestions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbSuggestions.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.lbSuggestions.Location = new System.Drawing.Point(0, 44);
            this.lbSuggestions.Name = "lbSuggestions";
            this.lbSuggestions.Size = new System.Drawing.Size(224, 0);
            this.lbSuggestions.TabIndex = 12;
            // 
            // btIgnoreOnce
            // 
            this.btIgnoreOnce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            this.btIgnoreOnce.Appearance = appearance1;
            this.btIgnoreOnce.Location = new System.Drawing.Point(239, 57);
            this.btIgnoreOnce.Name = "btIgnoreOnce";
            this.btIgnoreOnce.Size = new System.Drawing.Size(112, 23);
            this.btIgnoreOnce.TabIndex = 2;
            this.btIgnoreOnce.Click += new System.EventHandler(this.btIgnoreOnce_Click);
            // 
            // btIgnoreAll
            // 
            this.btIgnoreAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            this.btIgnoreAll.Appearance = appearance2;
            this.btIgnoreAll.Location = new System.Drawing.Point(239, 81);
            this.btIgnoreAll.Name = "btIgnoreAll";
            this.btIgnoreAll.Size = new System.Drawing.Size(112, 23);
            this.btIgnoreAll.TabIndex = 3;
            this.btIgnoreAll.Click += new System.EventHandler(this.btIgnoreAll_Click);
            // 
            // btAddToDictionary
            // 
            this.btAddToDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.btAddToDictionary.Appearance = appearance3;
            this.btAddToDictionary.Location = new System.Drawing.Point(239, 105);
            this.btAddToDictionary.Name = "btAddToDictionary";
            this.btAddToDictionary.Size = new System.Drawing.Size(112, 23);
            this.btAddToDictionary.TabIndex = 4;
            this.btAddToDictionary.Click += new System.EventHandler(this.btAddToDictionary_Click);
            // 
            // btChangeAll
            // 
            this.btChangeAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.btChangeAll.Appearance = appearance4;
            this.btChangeAll.Enabled = false;
            this.btChangeAll.Location = new System.Drawing.Point(239, 195);
            this.btChangeAll.Name = "btChangeAll";
            this.btChangeAll.Size = new System.Drawing.Size(112, 23);
            this.btChangeAll.TabIndex = 6;
            this.btChangeAll.Click += new System.EventHandler(this.btChangeAll_Click);
            // 
            // btChange
            // 
            this.btChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            this.btChange.Appearance = appearance5;
            this.btChange.Enabled = false;
            this.btChange.Location = new System.Drawing.Point(239, 171);
            this.btChange.Name = "btChange";
            this.btChange.Size = new System.Drawing.Size(112, 23);
            this.btChange.TabIndex = 5;
            this.btChange.Click += new System.EventHandler(this.btChange_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            this.btClose.Appearance = appearance7;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(239, 341);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(112, 23);
            this.btClose.TabIndex = 8;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btUndo
            // 
            this.btUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.btUndo.Appearance = appearance8;
            this.btUndo.Location = new System.Drawing.Point(123, 341);
            this.btUndo.Name = "btUndo";
            this.btUndo.Size = new System.Drawing.Size(112, 23);
            this.btUndo.TabIndex = 7;
            this.btUndo.Click += new System.EventHandler(this.btUndo_Click);
            // 
            // lvSuggestions
            // 
            this.lvSuggestions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            appearance10.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.lvSuggestions.Appearance = appearance10;
            this.lvSuggestions.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lvSuggestions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.lvSuggestions.ItemSettings.HideSelection = false;
            this.lvSuggestions.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.lvSuggestions.Location = new System.Drawing.Point(8, 239);
            this.lvSuggestions.Name = "lvSuggestions";
            appearance11.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.lvSuggestions.ScrollBarLook.Appearance = appearance11;
            this.lvSuggestions.Size = new System.Drawing.Size(342, 96);
            this.lvSuggestions.TabIndex = 0;
            this.lvSuggestions.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.lvSuggestions.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.lvSuggestions.ViewSettingsList.MultiColumn = false;
            this.lvSuggestions.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvSuggestions_ItemDoubleClick);
            this.lvSuggestions.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.lvSuggestions_ItemSelectionChanged);
            // 
            // fllErrorContext
            // 
            this.fllErrorContext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.fllErrorContext.Appearance = appearance13;
            this.fllErrorContext.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.fllErrorContext.Location = new System.Drawing.Point(8, 57);
            this.fllErrorContext.Name = "fllErrorContext";
            this.fllErrorContext.Size = new System.Drawing.Size(222, 88);
            this.fllErrorContext.TabIndex = 13;
            this.fllErrorContext.TabStop = true;
            this.fllErrorContext.Value = null;
            // 
            // gbBackground
            // 
            appearance14.ImageBackground = ((System.Drawing.Bitmap)(resources.GetObject("appearance15.ImageBackground")));
            appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.gbBackground.Appearance = appearance14;
            this.gbBackground.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.gbBackground.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lbErrorsFound2,
																					this.fllErrorContext,
																					this.lvSuggestions,
																					this.btClose,
																					this.btIgnoreAll,
																					this.btIgnoreOnce,
																					this.pnlLbSuggestionsHolder,
																					this.tbChangeTo,
																					this.pnlLbChangeToHolder,
																					this.btAddToDictionary,
																					this.btChangeAll,
																					this.btChange,
																					this.btUndo});
            this.gbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBackground.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.gbBackground.Name = "gbBackground";
            this.gbBackground.Size = new System.Drawing.Size(358, 368);
            this.gbBackground.StyleSetName = "SpellCheckDialog";
            this.gbBackground.TabIndex = 14;
            // 
            // pnlLbSuggestionsHolder
            // 
            this.pnlLbSuggestionsHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLbSuggestionsHolder.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbSuggestionsHolder.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.lbSuggestions});
            this.pnlLbSuggestionsHolder.Location = new System.Drawing.Point(6, 195);
            this.pnlLbSuggestionsHolder.Name = "pnlLbSuggestionsHolder";
            this.pnlLbSuggestionsHolder.Size = new System.Drawing.Size(224, 44);
            this.pnlLbSuggestionsHolder.TabIndex = 17;
            // 
            // lbErrorsFound2
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.FontData.Name = "Trebuchet MS";
            appearance17.FontData.SizeInPoints = 14F;
            appearance17.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(62)), ((System.Byte)(130)), ((System.Byte)(177)));
            this.lbErrorsFound2.Appearance = appearance17;
            this.lbErrorsFound2.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.lbErrorsFound1});
            this.lbErrorsFound2.Location = new System.Drawing.Point(8, 12);
            this.lbErrorsFound2.Name = "lbErrorsFound2";
            this.lbErrorsFound2.Padding = new System.Drawing.Size(1, 1);
            this.lbErrorsFound2.Size = new System.Drawing.Size(312, 32);
            this.lbErrorsFound2.StyleSetName = "SpellCheckDialog_DropShadow";
            this.lbErrorsFound2.TabIndex = 16;
            this.lbErrorsFound2.Text = "Spelling Errors Found";
            // 
            // pnlLbChangeToHolder
            // 
            this.pnlLbChangeToHolder.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbChangeToHolder.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.lbChangeTo});
            this.pnlLbChangeToHolder.Location = new System.Drawing.Point(8, 145);
            this.pnlLbChangeToHolder.Name = "pnlLbChangeToHolder";
            this.pnlLbChangeToHolder.Size = new System.Drawing.Size(222, 28);
            this.pnlLbChangeToHolder.TabIndex = 18;
            // 
            // SpellCheckForm
            // 
            this.AcceptButton = this.btIgnoreOnce;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(358, 368);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbBackground});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpellCheckForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.tbChangeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvSuggestions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackground)).EndInit();
            this.gbBackground.ResumeLayout(false);
            this.pnlLbSuggestionsHolder.ResumeLayout(false);
            this.pnlLbSuggestionsHolder.PerformLayout();
            this.lbErrorsFound2.ResumeLayout(false);
            this.pnlLbChangeToHolder.ResumeLayout(false);
            this.pnlLbChangeToHolder.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		#region Helpers

		/// <summary>
		/// Walks forward one character at a time from just past the error. It stops after a
		/// sentence-end character, which is kept, or when the text from startContextIndex plus
		/// "..." wraps taller than the label, in which case it trims back to the last whitespace or
		/// symbol and sets printEllipsis. Example: for "Teh cat sat." with the error at 0..2,
		/// endContextIndex is 3 and the loop stops at '.' (index 11) with length 9, giving " cat
		/// sat.". If the error ends the text, the length comes out as 0.
		/// </summary>
		private void GetContextEndAndLength( Graphics grfx, Font font, int errorLastCharIndex, int startContextIndex, 
			out int endContextIndex, out int endContextLength, out bool printEllipsis )
		{
			printEllipsis = false;
			endContextLength = 1;
			endContextIndex = errorLastCharIndex + 1;
			int lastWordEnd = endContextIndex;

			// The condition keeps the examined character, at endContextIndex + endContextLength -
			// 1, inside the string.
			while ( endContextIndex + endContextLength <= this.SpellCheckedText.Length )
			{
				char currentChar = this.SpellCheckedText[ endContextIndex + endContextLength - 1 ];

				// Need to keep track of where the last word ended in case the string is larger than can fit in the
				// context area.
				//
				if ( Char.IsWhiteSpace(currentChar) || Char.IsSymbol(currentChar) )
					lastWordEnd = endContextIndex + endContextLength - 1;

				// Complete the sentence first
				//
				if ( IsSentenceEndChar(currentChar) )
					break;

				// Check if needs ellipsis
				//
				SizeF measuredSize = grfx.MeasureString( this.SpellCheckedText.Substring(
					startContextIndex, endContextIndex + endContextLength - startContextIndex) + "...", font,
					this.fllErrorContext.Width );
				if ( measuredSize.Height > this.fllErrorContext.Height )
				{
					// The context is too long to fit completely in the context area, so display an ellipsis and stop
					// before the last whitespace, so we don't pick up a fraction of a word
					//
					endContextLength = lastWordEnd - endContextIndex;
					printEllipsis = true;
					break;
				}

				endContextLength++;
			}

			// The sentence has ended, or reached the end of the string,
			// so just finish it up.
			//
			if ( endContextIndex + endContextLength >= this.SpellCheckedText.Length )
				endContextLength = this.SpellCheckedText.Length - endContextIndex;
		}

		/// <summary>
		/// Walks backward from the character before the error and grows a leading context that
		/// always ends right before the error (startContextIndex + startContextLength ==
		/// errorFirstCharIndex throughout). It stops at a sentence-end character or once that text
		/// is wider than half of the label width left after the bold error word. It then cuts to
		/// just after the last whitespace or symbol seen, so no partial word is shown. If no such
		/// break was seen, the result is empty.
		/// </summary>
		private void GetContextStartAndLength( Error errorInstance, Graphics grfx, Font font, Font boldFont, 
			int sentenceStart, int errorFirstCharIndex, out int startContextIndex, out int startContextLength )
		{
			startContextLength = 1;
			SizeF size = grfx.MeasureString( errorInstance.CheckedWord, boldFont );

			float maxContextTextLength = fllErrorContext.Width - size.Width;
			float halfMaxContextTextWidth = maxContextTextLength / 2;
			int currentIndex = errorFirstCharIndex - 1;
			int wordStartIndex = currentIndex;
			startContextIndex = currentIndex;

			// Because of the strict comparison, the character at sentenceStart is never examined
			// here; UpdateErrorContextLabel may widen back to it afterwards.
			while ( startContextIndex > sentenceStart )
			{
				char currentChar = this.SpellCheckedText[ startContextIndex ];

				if ( Char.IsWhiteSpace(currentChar) || Char.IsSymbol(currentChar) )
					wordStartIndex = startContextIndex;

				// Stop at the end of the previous sentence or once the maximum allowable measured width is exceeded
				//
				bool stop = IsSentenceEndChar(currentChar);
				if ( !stop )
				{
					size = grfx.MeasureString( this.SpellCheckedText.Substring(startContextIndex, startContextLength), font );
					stop = size.Width > halfMaxContextTextWidth;
				}

				if ( stop )
				{
					// Example: index 5, length 10, wordStartIndex 7 gives length 10 - 3 = 7 and
					// index 8, still ending at 14.
					startContextLength = startContextLength - ( wordStartIndex - startContextIndex + 1 );
					startContextIndex = wordStartIndex + 1;
					break;
				}

				startContextIndex--;
				startContextLength++;
			}

			// This happens only for an error at index 0, where currentIndex starts at -1. The
			// result is index 0 and length 0.
			if ( startContextIndex < 0 )
			{
				startContextLength += startContextIndex;
				startContextIndex = 0;
			}
		}

		/// <summary>
		/// Finds the nearest sentence-end character before the error and returns the first
		/// non-whitespace character after it. Example: in "Hi. A teh" with the error at 6, the '.'
		/// is found at 2, and index 4 ('A') is returned. Index 0 is never tested, so a text without
		/// an earlier break, or one whose only break is at 0, yields 0.
		/// </summary>
		private int GetStartOfSentenceContainingChar( int errorFirstCharIndex )
		{
			for ( int i = errorFirstCharIndex - 1; i > 0; i-- )
			{
				if ( IsSentenceEndChar( this.SpellCheckedText[i] ) )
				{
					char currentChar;

					// Walk forward until the first non-whitespace char
					//
					for ( int j = i + 1; j < errorFirstCharIndex; j++ )
					{
						currentChar = this.SpellCheckedText[j];
						if ( !Char.IsWhiteSpace(currentChar) )
							return j;
					}

					// In this case, all of the chars were whitespace, so just return errorFirstCharIndex
					//
					return errorFirstCharIndex;
				}
			}

			// In this case, we are at the first sentence.
			return 0;
		}

		/// <summary>
		/// A semicolon also counts as a sentence break for context purposes.
		/// </summary>
		private static bool IsSentenceEndChar( char c )
		{
			return c == '.' || c == ';' || c == '!' || c == '?';
		}

		/// <summary>
		/// The label's Value is parsed as markup, so the text must be escaped. '&amp;' is replaced
		/// first so the entities added by the later replacements are not escaped a second time.
		/// </summary>
		private static string ModifyStringForLinkLabel( string original )
		{
			return original
				.Replace( "&", "&amp;" )
				.Replace( "<", "&lt;" )
				.Replace( ">", "&gt;" );
		}

		/// <summary>
		/// The list is emptied and the Change box blanked before the new error is shown. An empty
		/// Change box makes tbChangeTo_TextChanged disable Change and Change All.
		/// </summary>
		private void UpdateDisplayForCurrentError()
		{
			this.tbChangeTo.Text = string.Empty;
			this.lvSuggestions.Items.Clear();

			// This assumes Errors has an entry at CurrentErrorIndex.
			Error error = this.Errors[this.CurrentErrorIndex];
			this.UpdateErrorContextLabel();
			this.SpellCheckTargetImplementation.EnsureCharacterInView( error.StartIndex );

			foreach ( string suggestion in error.Suggestions )
			{
				this.lvSuggestions.Items.Add( "", suggestion );
			}

			if ( this.lvSuggestions.Items.Count > 0 )
			{
				// The first suggestion is selected, made active and focused, so Enter or a
				// double-click acts on it right away.
				this.lvSuggestions.SelectedItems.Add( lvSuggestions.Items[0] );
				this.lvSuggestions.ActiveItem = lvSuggestions.Items[0];
				this.lvSuggestions.Focus();
			}
		}

		/// <summary>
		/// Builds the markup for fllErrorContext: the leading text, the error word in bold red, the
		/// trailing text and an optional localized ellipsis. Measurements use a Graphics object
		/// from the label itself and that label's resolved font, so the layout matches what is
		/// drawn.
		/// </summary>
		private void UpdateErrorContextLabel()
		{
			Error error = this.Errors[this.CurrentErrorIndex];
			Graphics grfx = this.fllErrorContext.CreateGraphics();
			try
			{
				// Get font info from label
				//
				AppearanceData data = new AppearanceData();
				AppearancePropFlags flag = AppearancePropFlags.FontData;
				this.fllErrorContext.ResolveAppearance( ref data, ref flag );
				Font labelFont = data.CreateFont( this.fllErrorContext.Font );
				// When no font is created, the control's own Font is used and is not disposed,
				// because the control still owns it.
				bool disposeOfFont = true;
				if ( labelFont == null )
				{
					labelFont = this.fllErrorContext.Font;
					disposeOfFont = false;
				}
				// The error word is measured in bold because it is drawn bold.
				Font boldLabelFont = new Font( labelFont, FontStyle.Bold );
				try
				{
					// Get info
					//
					int startOfSentenceIndex = this.GetStartOfSentenceContainingChar( error.StartIndex );
					int startContextIndex;
					int startContextLength;
					this.GetContextStartAndLength( error, grfx, labelFont, boldLabelFont, startOfSentenceIndex, 
						error.StartIndex, out startContextIndex, out startContextLength );
					int endContextIndex;
					int endContextLength;
					bool printEllipsis;
					this.GetContextEndAndLength(grfx, labelFont, error.EndIndex, startContextIndex, out endContextIndex, out endContextLength, out printEllipsis);

					// This may end up adding text that extends past the context area, so chop it down if we don't need it anyway.
					string textBetweenSentenceStartAndErrorStart = this.SpellCheckedText.Substring( startOfSentenceIndex, endContextIndex + endContextLength - startOfSentenceIndex );
					SizeF measuredSize = grfx.MeasureString( textBetweenSentenceStartAndErrorStart, labelFont, this.fllErrorContext.Width );
					if ( measuredSize.Height <= this.fllErrorContext.Height )
					{
						// When the whole sentence fits, the leading context is widened back to its
						// start while keeping its end fixed. Example: index 10 and length 5 with
						// the sentence starting at 4 becomes index 4 and length 11.
						startContextLength -= startOfSentenceIndex - startContextIndex;
						startContextIndex = startOfSentenceIndex;
					}

					// Do it
					//
					this.fllErrorContext.Value = string.Format ( CultureInfo.CurrentCulture, "{0}<B><FONT color=\"red\">{1}</FONT></B>{2}{3}",
									ModifyStringForLinkLabel( this.SpellCheckedText.Substring( startContextIndex, startContextLength ) ) ,
									ModifyStringForLinkLabel( error.CheckedWord ),
									ModifyStringForLinkLabel( this.SpellCheckedText.Substring( endContextIndex, endContextLength ) ),
									printEllipsis ? Shared.SR.GetString("LS_SpellCheckForm_Ellipsis") : string.Empty );
				}
				finally
				{
					boldLabelFont.Dispose();
				}
				if ( disposeOfFont )
					labelFont.Dispose();
			}
			finally
			{
				grfx.Dispose();
			}
		}

		#endregion // Helpers

		#region Event handlers

		private void btAddToDictionary_Click(object sender, EventArgs e)
		{
			this.AddCurrentErrorToUserDictionary();
		}

		private void btChange_Click(object sender, EventArgs e)
		{
			// The second argument reports whether a suggestion is currently selected in the list.
			this.ChangeCurrentError( this.tbChangeTo.Text, this.lvSuggestions.SelectedItems.Count != 0 );
        }

		private void btChangeAll_Click(object sender, EventArgs e)
		{
			this.ChangeAllMatchingCurrentError( this.tbChangeTo.Text, this.lvSuggestions.SelectedItems.Count != 0 );
        }

		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btIgnoreAll_Click(object sender, EventArgs e)
		{
			this.IgnoreAllMatchingCurrentError();
		}

		private void btIgnoreOnce_Click(object sender, EventArgs e)
		{
			// In the deactive state this button has been relabelled and restarts checking instead
			// of ignoring an error.
			if ( !this.IsActive )
				this.EnterActiveState();
			else
				this.IgnoreCurrentError();
		}

		private void btUndo_Click(object sender, EventArgs e)
		{
			this.UndoContext.Undo();
		}

		private void lvSuggestions_ItemDoubleClick( object sender, Infragistics.Win.UltraWinListView.ItemDoubleClickEventArgs e )
		{
			this.btChange.PerformClick();
		}

		private void lvSuggestions_ItemSelectionChanged( object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs e )
		{
			if ( e.SelectedItems.Count == 0 )
				return;

			// Copies the selected suggestion into the Change box. When the selection becomes
			// empty, the typed text is left as it is.
			this.tbChangeTo.Text = e.SelectedItems[0].Text;
		}

		/// <summary>
		/// Enables Change and Change All only when the text differs from the checked word and is
		/// not blank, so "teh" against "teh" or "   " disables both. It then moves the list
		/// selection to the suggestion that exactly matches the text, or clears the selection when
		/// none matches. This is skipped when the selection already matches the text.
		/// </summary>
		private void tbChangeTo_TextChanged(object sender, EventArgs e)
		{
			if ( this.Errors.Count == 0 )
				return;

			bool changeEnabled;
			this.btChangeAll.Enabled = this.btChange.Enabled = changeEnabled =
				( this.tbChangeTo.Text != this.Errors[this.CurrentErrorIndex].CheckedWord) && 
				( this.tbChangeTo.Text.Trim().Length != 0 );

			if ( ( this.lvSuggestions.SelectedItems.Count == 0 ) || 
				( this.tbChangeTo.Text != this.lvSuggestions.SelectedItems[0].Text) )
			{
				bool foundMatch = false;
				foreach ( UltraWinListView.UltraListViewItem suggestionItem in this.lvSuggestions.Items )
				{
					if ( suggestionItem.Text == this.tbChangeTo.Text )
					{
						foundMatch = true;

						// Only toggle this if we're not in an update already.
						bool wasUpdating = !this.lvSuggestions.IsUpdating;
						if ( wasUpdating )
							this.lvSuggestions.BeginUpdate();
						this.lvSuggestions.SelectedItems.Clear();
						this.lvSuggestions.SelectedItems.Add( suggestionItem );
						suggestionItem.BringIntoView();
						if ( wasUpdating )
							this.lvSuggestions.EndUpdate();
						break;
					}
				}

				if ( !foundMatch )
				{
					this.lvSuggestions.SelectedItems.Clear();
				}
			}
		}

		private void undoContext_UndoActionCompleted( object sender, EventArgs e )
		{
			// After each recorded action, Undo follows CanUndo and Close switches to its second
			// caption variant.
			this.btUndo.Enabled = this.UndoContext.CanUndo;
			this.btClose.Text = Shared.SR.GetString( "LS_SpellCheckForm_btClose_2" );
			this.btClose.AccessibleName = this.btClose.Text;
			this.btClose.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btClose_2_AccessibleDescription" );
        }

		private void undoContext_Undone( object sender, EventArgs e )
		{
			// Redisplays whatever error is current after the undo. Once nothing is left to undo,
			// Close returns to its first caption variant.
			this.UpdateDisplayForCurrentError();
			this.btUndo.Enabled = this.UndoContext.CanUndo;
			if ( !this.UndoContext.CanUndo )
			{
				this.btClose.Text = Shared.SR.GetString( "LS_SpellCheckForm_btClose_1" );
				this.btClose.AccessibleName = this.btClose.Text;
				this.btClose.AccessibleDescription = Shared.SR.GetString( "LS_SpellCheckForm_btClose_1_AccessibleDescription" );
			}
		}

		#endregion // Event handlers
	} // SpellCheckForm
}
