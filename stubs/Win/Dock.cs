// Stand-ins for the Win framework pieces that only the dock manager uses: docking areas, mouse and keyboard routing, parent chain tracking, colour tables, application settings, message box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region Docking areas

	/// <summary>Position of a docking area in the z-order of its parent.</summary>
	public enum DockingAreaPosition
	{
		/// <summary>In front of the other controls.</summary>
		Front
	}

	/// <summary>A control docked on a form edge with a priority among the other docked areas.</summary>
	public interface IDockingArea
	{
		/// <summary>Priority of the area; higher priorities dock nearer the edge.</summary>
		int PriorityLevel { get; }
	}

	/// <summary>A docking area with a z-order position.</summary>
	public interface IDockingAreaEx : IDockingArea
	{
		/// <summary>Position of the area.</summary>
		DockingAreaPosition Position { get; }
	}

	/// <summary>Keeps the parents whose docking areas are ordered by priority.</summary>
	public static class DockingAreaManager
	{
		private static readonly List<ContainerControl> parents = new List<ContainerControl>();

		/// <summary>Returns the priority of a docking area control, 0 for other controls.</summary>
		public static int GetPriorityLevel(Control control)
		{
			IDockingArea area = control as IDockingArea;

			return area != null ? area.PriorityLevel : 0;
		}

		/// <summary>Registers a parent of docking areas.</summary>
		public static void RegisterDockingAreaParent(ContainerControl parent)
		{
			if (parent != null && !parents.Contains(parent))
				parents.Add(parent);
		}

		/// <summary>Removes a parent of docking areas.</summary>
		public static void UnregisterDockingAreaParent(ContainerControl parent)
		{
			parents.Remove(parent);
		}
	}

	#endregion //Docking areas

	#region IReceiveMouseMessage

	/// <summary>Receives the mouse messages of another control while it has the capture.</summary>
	public interface IReceiveMouseMessage
	{
		/// <summary>A mouse button was pressed.</summary>
		void MouseDown(MouseEventArgs e);
		/// <summary>The mouse moved.</summary>
		void MouseMove(MouseEventArgs e);
		/// <summary>A mouse button was released.</summary>
		void MouseUp(MouseEventArgs e);
		/// <summary>A mouse button was double clicked.</summary>
		void DoubleClick(MouseEventArgs e);
	}

	#endregion //IReceiveMouseMessage

	#region IOwnedFormToolbarsShouldDeactivateActiveTool

	/// <summary>An owned form that says whether showing it ends the active tool of a toolbar.</summary>
	public interface IOwnedFormToolbarsShouldDeactivateActiveTool
	{
		/// <summary>True if the active tool is deactivated.</summary>
		bool ShouldDeactivateActiveTool { get; }
	}

	#endregion //IOwnedFormToolbarsShouldDeactivateActiveTool

	#region ControlParentManager

	/// <summary>Watches the parent chain of a control and raises events when it changes.</summary>
	public partial class ControlParentManager : IDisposable
	{
		private Control control;
		private List<Control> chain = new List<Control>();
		private Form form;

		/// <summary>Occurs when a parent in the chain changes.</summary>
		public event ControlEventHandler ParentChainChanged;

		/// <summary>Occurs when the visibility of a control in the chain changes.</summary>
		public event ControlEventHandler ParentChainVisibleChanged;

		/// <summary>Occurs when the form of the chain is activated or deactivated.</summary>
		public event EventHandler ParentChainActivationChanged;

		/// <summary>Starts watching the parent chain of the control.</summary>
		public void Initialize(Control control)
		{
			this.Unhook();
			this.control = control;
			this.Hook();
		}

		private void Hook()
		{
			for (Control c = this.control; c != null; c = c.Parent)
			{
				c.ParentChanged += new EventHandler(this.OnParentChanged);
				c.VisibleChanged += new EventHandler(this.OnVisibleChanged);
				this.chain.Add(c);
			}

			this.form = this.control != null ? this.control.FindForm() : null;

			if (this.form != null)
			{
				this.form.Activated += new EventHandler(this.OnActivationChanged);
				this.form.Deactivate += new EventHandler(this.OnActivationChanged);
			}
		}

		private void Unhook()
		{
			foreach (Control c in this.chain)
			{
				c.ParentChanged -= new EventHandler(this.OnParentChanged);
				c.VisibleChanged -= new EventHandler(this.OnVisibleChanged);
			}

			this.chain.Clear();

			if (this.form != null)
			{
				this.form.Activated -= new EventHandler(this.OnActivationChanged);
				this.form.Deactivate -= new EventHandler(this.OnActivationChanged);
				this.form = null;
			}
		}

		private void OnParentChanged(object sender, EventArgs e)
		{
			this.Unhook();
			this.Hook();

			if (this.ParentChainChanged != null)
				this.ParentChainChanged(this, new ControlEventArgs((Control)sender));
		}

		private void OnVisibleChanged(object sender, EventArgs e)
		{
			if (this.ParentChainVisibleChanged != null)
				this.ParentChainVisibleChanged(this, new ControlEventArgs((Control)sender));
		}

		private void OnActivationChanged(object sender, EventArgs e)
		{
			if (this.ParentChainActivationChanged != null)
				this.ParentChainActivationChanged(this, e);
		}

		/// <summary>Stops watching.</summary>
		public void Dispose()
		{
			this.Unhook();
			this.control = null;
		}
	}

	#endregion //ControlParentManager

	#region KeyboardHookManager

	/// <summary>Kind of keyboard message.</summary>
	public enum KeyHookEventType
	{
		/// <summary>A key was pressed.</summary>
		KeyDown,
		/// <summary>A key was released.</summary>
		KeyUp
	}

	/// <summary>Data of a keyboard message seen by the <see cref="KeyboardHookManager"/>.</summary>
	public class KeyHookEventArgs : KeyEventArgs
	{
		private KeyHookEventType eventType;

		/// <summary>Creates the event data.</summary>
		public KeyHookEventArgs(KeyHookEventType eventType, Keys keyData) : base(keyData)
		{
			this.eventType = eventType;
		}

		/// <summary>Kind of message.</summary>
		public KeyHookEventType EventType
		{
			get { return this.eventType; }
		}
	}

	/// <summary>Handler of the <see cref="KeyboardHookManager.KeyHook"/> event.</summary>
	public delegate void KeyHookEventHandler(object sender, KeyHookEventArgs e);

	/// <summary>Raises an event for the keyboard messages of the application, through a message filter.</summary>
	public static class KeyboardHookManager
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int WM_SYSKEYUP = 0x105;

		private static KeyHookEventHandler keyHook;
		private static KeyFilter filter;

		/// <summary>Occurs for every key message of the application.</summary>
		public static event KeyHookEventHandler KeyHook
		{
			add
			{
				keyHook += value;

				if (filter == null)
				{
					filter = new KeyFilter();
					Application.AddMessageFilter(filter);
				}
			}
			remove
			{
				keyHook -= value;

				if (keyHook == null && filter != null)
				{
					Application.RemoveMessageFilter(filter);
					filter = null;
				}
			}
		}

		private class KeyFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				KeyHookEventHandler handler = keyHook;

				if (handler == null)
					return false;

				switch (m.Msg)
				{
					case WM_KEYDOWN:
					case WM_SYSKEYDOWN:
						handler(null, new KeyHookEventArgs(KeyHookEventType.KeyDown, (Keys)(int)m.WParam | Control.ModifierKeys));
						break;
					case WM_KEYUP:
					case WM_SYSKEYUP:
						handler(null, new KeyHookEventArgs(KeyHookEventType.KeyUp, (Keys)(int)m.WParam | Control.ModifierKeys));
						break;
				}

				return false;
			}
		}
	}

	#endregion //KeyboardHookManager

	#region Enums

	/// <summary>How text is drawn.</summary>
	public enum TextRenderingMode
	{
		/// <summary>The default of the control.</summary>
		Default
	}

	/// <summary>Side a glow is drawn from.</summary>
	public enum GlowOrientation
	{
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right
	}

	#endregion //Enums

	#region Colour tables

	/// <summary>Named colours of a visual style, taken from the system colours.</summary>
	public class MicrosoftColorTable
	{
		internal MicrosoftColorTable()
		{
		}

		/// <summary>Border of a tool.</summary>
		public Color ToolBorder { get { return SystemColors.ControlDark; } }
		/// <summary>Light end of a label gradient.</summary>
		public Color OutlookNavPaneLabelItemGradientLight { get { return SystemColors.ControlLightLight; } }
		/// <summary>Light end of the tab area gradient.</summary>
		public Color DockManagerTabAreaGradientLight { get { return SystemColors.ControlLight; } }
		/// <summary>Dark end of the tab area gradient.</summary>
		public Color DockManagerTabAreaGradientDark { get { return SystemColors.Control; } }
		/// <summary>Back colour of a hot tracked item.</summary>
		public Color ToolboxItemHotTrackingBackColor { get { return SystemColors.HotTrack; } }
		/// <summary>Caption button of the active caption.</summary>
		public Color DockManagerActiveCaptionButtonActive { get { return SystemColors.GradientActiveCaption; } }
		/// <summary>Border of a caption button of the active caption.</summary>
		public Color DockManagerActiveCaptionButtonActiveBorder { get { return SystemColors.ActiveBorder; } }
		/// <summary>Pressed caption button of the active caption.</summary>
		public Color DockManagerActiveCaptionButtonPressed { get { return SystemColors.ActiveCaption; } }
		/// <summary>Border of a pressed caption button of the active caption.</summary>
		public Color DockManagerActiveCaptionButtonPressedBorder { get { return SystemColors.ActiveBorder; } }
		/// <summary>Caption button.</summary>
		public Color DockManagerCaptionButtonActive { get { return SystemColors.ControlLight; } }
		/// <summary>Border of a caption button.</summary>
		public Color DockManagerCaptionButtonActiveBorder { get { return SystemColors.ControlDark; } }
		/// <summary>Border of a tab.</summary>
		public Color TabBorderColor { get { return SystemColors.ControlDark; } }
		/// <summary>Back colour of the tab header area.</summary>
		public Color TabHeaderAreaBackColor { get { return SystemColors.Control; } }
		/// <summary>Glow of a hot tracked tab.</summary>
		public Color TabNonSelectedHotTrackedGlowColor { get { return SystemColors.HotTrack; } }
	}

	/// <summary>Colours of the Office 2003 style.</summary>
	public static class Office2003ColorTable
	{
		private static readonly MicrosoftColorTable colors = new MicrosoftColorTable();

		/// <summary>The colours.</summary>
		public static MicrosoftColorTable Colors { get { return colors; } }
	}

	/// <summary>Colours of the Visual Studio 2005 style.</summary>
	public static class VisualStudio2005ColorTable
	{
		private static readonly MicrosoftColorTable colors = new MicrosoftColorTable();

		/// <summary>The colours.</summary>
		public static MicrosoftColorTable Colors { get { return colors; } }
	}

	/// <summary>Colours of the Visual Studio 2008 style.</summary>
	public static class VisualStudio2008ColorTable
	{
		private static readonly MicrosoftColorTable colors = new MicrosoftColorTable();

		/// <summary>The colours.</summary>
		public static MicrosoftColorTable Colors { get { return colors; } }
	}

	/// <summary>Colour schemes of the Office 2007 style.</summary>
	public enum Office2007ColorScheme
	{
		/// <summary>Blue</summary>
		Blue,
		/// <summary>Black</summary>
		Black,
		/// <summary>Silver</summary>
		Silver
	}

	/// <summary>Colours of the Office 2007 style and its colour scheme.</summary>
	public static class Office2007ColorTable
	{
		private static readonly MicrosoftColorTable colors = new MicrosoftColorTable();
		private static Office2007ColorScheme colorScheme = Office2007ColorScheme.Blue;

		/// <summary>Occurs when the colour scheme changes.</summary>
		public static event EventHandler ColorSchemeChanged;

		/// <summary>The colours.</summary>
		public static MicrosoftColorTable Colors { get { return colors; } }

		/// <summary>The colour scheme.</summary>
		public static Office2007ColorScheme ColorScheme
		{
			get { return colorScheme; }
			set
			{
				if (value == colorScheme)
					return;

				colorScheme = value;

				if (ColorSchemeChanged != null)
					ColorSchemeChanged(null, EventArgs.Empty);
			}
		}

		/// <summary>The colour scheme in use.</summary>
		public static Office2007ColorScheme ColorSchemeResolved
		{
			get { return colorScheme; }
		}
	}

	#endregion //Colour tables

	#region UltraApplicationSettingsBase

	/// <summary>Application settings of a component, kept under a settings key.</summary>
	public abstract class UltraApplicationSettingsBase : ApplicationSettingsBase
	{
		/// <summary>Creates the settings of the owner under the key.</summary>
		protected UltraApplicationSettingsBase(IComponent owner, string settingsKey) : base(settingsKey ?? string.Empty)
		{
		}
	}

	#endregion //UltraApplicationSettingsBase
}

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>Shows message boxes.</summary>
	public static class UltraMessageBoxManager
	{
		/// <summary>Shows a message box owned by the control.</summary>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
