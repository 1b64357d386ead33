using System;
using System.Text;
using Infragistics.Shared;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Provides data for the <see cref="TimeSpanEditor.ValidationError"/> event.
	/// </summary>
	public class TimeSpanEditorValidationErrorEventArgs : CancelEventArgs
	{
		#region Member Variables
		private TimeSpanEditorInvalidValueReason reason;
		/// <summary>
		/// Defaults to true so the editor shows a message box unless a handler opts out.
		/// </summary>
		private bool promptUser = true;
		/// <summary>
		/// Defaults to true so focus stays in the editor after a rejected entry unless a handler
		/// clears it.
		/// </summary>
		private bool retainFocus = true;
		private string messageBoxTitle = String.Empty;
		/// <summary>
		/// Hand is the default icon when no handler changes it.
		/// </summary>
		private MessageBoxIcon messageBoxIcon = MessageBoxIcon.Hand;              
		private string message = String.Empty;     
		private string invalidText = String.Empty;     

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the TimeSpanEditorValidationErrorEventArgs class.
		/// </summary>
		/// <param name="invalidText">The text that caused the validation error.</param>
		/// <param name="reason">Reason for the invalid text.</param>
		/// <param name="message">Message associated with this event.</param>
		public TimeSpanEditorValidationErrorEventArgs( string invalidText, TimeSpanEditorInvalidValueReason reason, string message )
		{
			// Stored as given; null is not replaced, so InvalidText and Message may return null.
			this.invalidText = invalidText;
			this.reason = reason;
			this.message = message;
		}

		#endregion Constructors

		#region Public Properties

		#region PromptUser

		/// <summary>
		/// Returns or sets whether to prompt the user with a message box displaying the <see cref="TimeSpanEditorValidationErrorEventArgs.Message"/>.
		/// </summary>
		public bool PromptUser
		{
			get
			{
				return this.promptUser;
			}
			set
			{
				this.promptUser = value;
			}
		}

		#endregion PromptUser

		#region RetainFocus

		/// <summary>
		/// Returns or sets whether to retain the focus in the editor.
		/// </summary>
		public bool RetainFocus
		{
			get
			{
				return this.retainFocus;
			}
			set
			{
				this.retainFocus = value;
			}
		}

		#endregion RetainFocus

		#region MessageBoxTitle

		/// <summary>
		/// Gets or sets the message box title.
		/// </summary>
		/// <value>The message box title.</value>        
		public string MessageBoxTitle
		{
			get
			{
				// A null or empty title falls back to the localized default resource string, so
				// setting "" restores the default; the getter never returns the raw empty value.
				return string.IsNullOrEmpty( this.messageBoxTitle ) ? SR.GetString( "TimeSpanEditorValidationErrorEventArgs_MessageBoxTitle" ) : messageBoxTitle;                
			}
			set
			{
				this.messageBoxTitle = value;
			}
		}

		#endregion MessageBoxTitle

		#region MessageBoxIcon

		/// <summary>
		/// Specifies the icon used by the message box window.
		/// </summary>
		public MessageBoxIcon MessageBoxIcon
		{
			get
			{
				return this.messageBoxIcon;
			}
			set
			{
				this.messageBoxIcon = value;
			}
		}

		#endregion MessageBoxIcon

		#region Message

		/// <summary>
		/// Returns or sets the message to display.
		/// </summary>
		/// <remarks>
		/// <p class="body">The editor determines the default message. If PromptUser is set to True, this is the message displayed to the user.</p>
		/// </remarks>
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				// Only used for display when PromptUser is true; no fallback is applied here,
				// unlike MessageBoxTitle.
				this.message = value;
			}
		}

		#endregion Message

		#region InvalidText

		/// <summary>
		/// Returns or sets the text that is invalid.
		/// </summary>
		public string InvalidText
		{
			get
			{
				return this.invalidText;
			}
			set
			{
				this.invalidText = value;
			}
		}

		#endregion InvalidText

		#region Reason

		/// <summary>
		/// Returns the reason for the validation failure.
		/// </summary>
		public TimeSpanEditorInvalidValueReason Reason
		{
			get
			{
				// Read-only: the reason is fixed at construction, while the text and message can
				// be replaced by handlers.
				return this.reason;
			}
		}

		#endregion Reason

		#endregion Public Properties
	}
}
