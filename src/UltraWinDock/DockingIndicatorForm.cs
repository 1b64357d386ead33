/*
 * Shows one borderless docking indicator form while a pane is dragged, and reports which drop
 * target lies under the mouse. Size, clipping region, images and hit testing all come from the
 * definition chosen by the dock manager's indicator style. On each ProcessMouseMove the form maps
 * the manager's current mouse position into client coordinates, asks the definition for the
 * target, and repaints only when that target changes. Painting uses the definition's image when
 * there is one, otherwise plain rectangles with the active target highlighted.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	#region DockingIndicatorFormUntrusted

	/// <summary>
	/// Form that shows one docking indicator while a pane is dragged.
	/// </summary>
	internal class DockingIndicatorFormUntrusted : Form
	{
		#region Private Members

		private DockingIndicatorManager manager;
		private DockingIndicatorPosition position;
		/// <summary>
		/// Starts at None, so the first move onto a target repaints, and later moves within the
		/// same target do not.
		/// </summary>
		private DockTarget lastDockTarget = DockTarget.None;

		#endregion Private Members

		#region Constructor

		internal DockingIndicatorFormUntrusted(DockingIndicatorManager manager, DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicator)
		{
			this.manager = manager;
			this.position = position;

			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.ControlBox = false;
			// With these styles all drawing goes through OnPaint into an off-screen buffer, so a
			// repaint on each target change replaces the whole surface at once.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);

			// With the VS2005 values a centre indicator is 88 by 88 and an edge indicator is 29 by
			// 29.
			this.ClientSize = this.Definition.GetIndicatorSize(position);

			// The VS2005 definition returns null for edge positions, which keeps them rectangular,
			// and a plus shape for the centre, which hides the four corner cells.
			Region region = this.Definition.CreateIndicatorRegion(this);

			if (region != null)
				this.Region = region;
		}

		#endregion Constructor

		#region Properties

		internal DockingIndicatorManager Manager
		{
			get { return this.manager; }
		}

		internal DockingIndicatorPosition Position
		{
			get { return this.position; }
		}

		internal bool IsCenterIndicator
		{
			get { return this.position == DockingIndicatorPosition.Center; }
		}

		internal DockingIndicatorVS2005Definition Definition
		{
			get
			{
				// The definition is looked up again on every access, so it follows the current
				// resolved style; without a manager or dock manager it falls back to the VS2005
				// instance.
				UltraDockManager dockManager = this.manager != null ? this.manager.DockManager : null;

				if (dockManager == null)
					return DockingIndicatorVS2005Definition.Instance;

				return DockingIndicatorVS2005Definition.FromStyle(dockManager.DragIndicatorStyleResolved);
			}
		}

		internal DockTarget DockTarget
		{
			get
			{
				// A hidden indicator always reports None, so it never claims a drop.
				if (!this.Visible)
					return DockTarget.None;

				Point pt = this.PointToClient(this.manager.CurrentMousePosition);

				// For example, the client point (40, 10) on the centre form lies in column 29 to
				// 59 and row 0 to 29, giving DockTop.
				return this.Definition.GetDockTarget(this.position, pt);
			}
		}

		/// <summary>
		/// The indicator never takes the focus.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#endregion Properties

		#region Methods

		internal void ProcessMouseMove()
		{
			DockTarget target = this.DockTarget;

			// Returning early avoids a repaint on every mouse move within the same target.
			if (target == this.lastDockTarget)
				return;

			this.lastDockTarget = target;
			this.OnDockTargetChanged();
		}

		/// <summary>
		/// Called when the target under the mouse changes; redraws the indicator.
		/// </summary>
		protected virtual void OnDockTargetChanged()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Draws the indicator image, with the target under the mouse highlighted.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.DrawIndicator(e.Graphics);
		}

		internal void DrawIndicator(Graphics graphics)
		{
			graphics.Clear(SystemColors.Control);

			// This flag only selects the image variant; centre cells are highlighted one by one in
			// DrawCell.
			bool isActive = this.DockTarget != DockTarget.None;
			Bitmap image = this.Definition.GetDisplayImage(this.position, isActive);

			if (image != null)
			{
				graphics.DrawImage(image, 0, 0, image.Width, image.Height);
				return;
			}

			Rectangle rect = new Rectangle(Point.Empty, this.ClientSize);
			// DrawRectangle covers one pixel more than the width and height, so a 29 by 29 border
			// is drawn from 0 to 28 and stays inside the client area.
			rect.Width--;
			rect.Height--;

			if (this.IsCenterIndicator)
			{
				DockingIndicatorVS2005Definition definition = this.Definition;

				this.DrawCell(graphics, definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Top), DockTarget.DockTop);
				this.DrawCell(graphics, definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Bottom), DockTarget.DockBottom);
				this.DrawCell(graphics, definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Middle), DockTarget.DockLeft);
				this.DrawCell(graphics, definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Middle), DockTarget.DockRight);
				this.DrawCell(graphics, definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Middle), DockTarget.TabbedOrMdiChildren);
			}
			else
			{
				graphics.FillRectangle(isActive ? SystemBrushes.Highlight : SystemBrushes.ControlLight, rect);
				graphics.DrawRectangle(SystemPens.ControlDark, rect);
			}
		}

		private void DrawCell(Graphics graphics, Rectangle rect, DockTarget target)
		{
			// For the centre cell, 29 to 59 becomes width 29, so its border ends at 58 and does
			// not overlap the right cell starting at 59.
			rect.Width--;
			rect.Height--;

			graphics.FillRectangle(this.DockTarget == target ? SystemBrushes.Highlight : SystemBrushes.ControlLight, rect);
			graphics.DrawRectangle(SystemPens.ControlDark, rect);
		}

		#endregion Methods
	}

	#endregion //DockingIndicatorFormUntrusted

	#region DockingIndicatorForm

	/// <summary>
	/// Docking indicator form drawn as a layered window when the code may call into the system.
	/// </summary>
	internal class DockingIndicatorForm : DockingIndicatorFormUntrusted
	{
		internal DockingIndicatorForm(DockingIndicatorManager manager, DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicator)
			: base(manager, position, centerIndicator)
		{
			// The form stays fully opaque unless both transparency and layered windows are
			// available.
			if (this.Definition.SupportsTransparency && UltraDockManager.AreLayeredWindowsSupported)
				this.Opacity = 0.9;
		}
	}

	#endregion //DockingIndicatorForm
}
