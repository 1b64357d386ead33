#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region ISplitterOwner

	/// <summary>
	/// The owner of a <see cref="SplitterButtonUIElement"/>: a splitter that collapses and expands.
	/// </summary>
	public interface ISplitterOwner
	{
		/// <summary>The side of its container that the splitter is docked to.</summary>
		DockStyle SplitterDock { get; }

		/// <summary>Whether the splitter is collapsed.</summary>
		bool Collapsed { get; }

		/// <summary>The style of the splitter button.</summary>
		UIElementButtonStyle SplitterButtonStyle { get; }

		/// <summary>Collapses the splitter when expanded and expands it when collapsed.</summary>
		void Toggle();

		/// <summary>Resolves the appearance of the splitter button in the button state.</summary>
		void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState);

		/// <summary>The styling role of the splitter button.</summary>
		UIRole SplitterButtonElementUIRole { get; }
	}

	#endregion //ISplitterOwner

	#region UltraSplitter

	/// <summary>
	/// A splitter docked to a side of its container, with a button that collapses and expands the control
	/// docked before it on the same side.
	/// </summary>
	public class UltraSplitter : UltraControlBase, ISplitterOwner, IUltraControl
	{
		#region Constants

		internal const int DEFAULT_Thickness = 6;
		internal const int DEFAULT_ButtonExtent = 50;
		internal const UIElementButtonStyle DEFAULT_ButtonStyle = UIElementButtonStyle.Default;

		#endregion //Constants

		#region Private Members

		private UltraSplitterUIElement controlElement;
		private bool collapsed;
		private Control collapsedControl;
		private UIElementButtonStyle buttonStyle = DEFAULT_ButtonStyle;
		private UIRole buttonUIRole;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a splitter docked to the left.
		/// </summary>
		public UltraSplitter()
		{
			this.Dock = DockStyle.Left;
			this.Size = new Size(DEFAULT_Thickness, DEFAULT_Thickness);
		}

		#endregion //Constructor

		#region Properties

		#region Collapsed

		/// <summary>
		/// Gets or sets whether the control docked before the splitter on the same side is hidden.
		/// </summary>
		[DefaultValue(false)]
		public bool Collapsed
		{
			get { return this.collapsed; }
			set
			{
				if (value == this.collapsed)
					return;

				if (value)
				{
					Control target = this.FindSplitTarget();
					if (target == null)
						return;

					this.collapsedControl = target;
					target.Visible = false;
				}
				else if (this.collapsedControl != null)
				{
					this.collapsedControl.Visible = true;
					this.collapsedControl = null;
				}

				this.collapsed = value;

				if (this.controlElement != null)
					this.controlElement.DirtyChildElements();
				this.Invalidate();
			}
		}

		#endregion //Collapsed

		#region ButtonStyle

		/// <summary>
		/// Gets or sets the style of the splitter button.
		/// </summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				this.buttonStyle = value;
				this.Invalidate();
			}
		}

		#endregion //ButtonStyle

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the splitter.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraSplitterUIElement(this);
				return this.controlElement;
			}
		}

		internal UltraSplitterUIElement MainUIElement
		{
			get { return (UltraSplitterUIElement)this.ControlUIElement; }
		}

		#endregion //ControlUIElement

		#endregion //Properties

		#region Methods

		#region Toggle

		/// <summary>
		/// Collapses the splitter when expanded and expands it when collapsed.
		/// </summary>
		public void Toggle()
		{
			this.Collapsed = !this.Collapsed;
		}

		#endregion //Toggle

		#region FindSplitTarget

		// Docking lays the controls out from the last in the collection to the first, so the
		// control next to the splitter on its side is the first one after it with the same dock.
		private Control FindSplitTarget()
		{
			Control parent = this.Parent;
			if (parent == null)
				return null;

			Control.ControlCollection controls = parent.Controls;
			for (int i = controls.GetChildIndex(this) + 1; i < controls.Count; i++)
			{
				Control control = controls[i];
				if (control.Dock == this.Dock)
					return control;
			}

			return null;
		}

		#endregion //FindSplitTarget

		#region OnDockChanged

		/// <summary>
		/// Lays the button out again for the new side.
		/// </summary>
		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);

			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();
		}

		#endregion //OnDockChanged

		#endregion //Methods

		#region ISplitterOwner Members

		DockStyle ISplitterOwner.SplitterDock
		{
			get { return this.Dock; }
		}

		UIElementButtonStyle ISplitterOwner.SplitterButtonStyle
		{
			get { return this.buttonStyle; }
		}

		void ISplitterOwner.ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = buttonState == UIElementButtonState.Hot
					? SystemColors.ControlLight : SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		UIRole ISplitterOwner.SplitterButtonElementUIRole
		{
			get
			{
				if (this.buttonUIRole == null)
					this.buttonUIRole = new UIRole("SplitterButton");
				return this.buttonUIRole;
			}
		}

		#endregion //ISplitterOwner Members
	}

	#endregion //UltraSplitter

	#region UltraSplitterUIElement

	/// <summary>
	/// The main element of an <see cref="UltraSplitter"/>: holds the splitter button in its middle.
	/// </summary>
	public class UltraSplitterUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of the splitter.
		/// </summary>
		public UltraSplitterUIElement(UltraSplitter splitter)
			: base(splitter, splitter)
		{
		}

		/// <summary>
		/// Returns the splitter the element belongs to.
		/// </summary>
		public UltraSplitter Splitter
		{
			get { return this.Control as UltraSplitter; }
		}

		/// <summary>
		/// Centres the splitter button along the splitter.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			UltraSplitter splitter = this.Splitter;

			SplitterButtonUIElement button = UIElement.ExtractExistingElement(oldElements, typeof(SplitterButtonUIElement), true) as SplitterButtonUIElement;
			if (button == null)
				button = new SplitterButtonUIElement(this, splitter);
			else
				button.Initialize(splitter);

			Rectangle rect = this.RectInsideBorders;
			Rectangle buttonRect = rect;
			if (splitter.Dock == DockStyle.Top || splitter.Dock == DockStyle.Bottom)
			{
				buttonRect.Width = Math.Min(rect.Width, UltraSplitter.DEFAULT_ButtonExtent);
				buttonRect.X = rect.X + (rect.Width - buttonRect.Width) / 2;
			}
			else
			{
				buttonRect.Height = Math.Min(rect.Height, UltraSplitter.DEFAULT_ButtonExtent);
				buttonRect.Y = rect.Y + (rect.Height - buttonRect.Height) / 2;
			}

			button.Rect = buttonRect;
			this.ChildElements.Add(button);
		}
	}

	#endregion //UltraSplitterUIElement
}
