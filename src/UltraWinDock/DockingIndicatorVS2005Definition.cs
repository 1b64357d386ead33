using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Geometry, images and hit testing of the docking indicators in the VisualStudio2005 style.
	/// </summary>
	internal class DockingIndicatorVS2005Definition
	{
		#region Private Members

		private static readonly DockingIndicatorVS2005Definition instance = new DockingIndicatorVS2005Definition();

		private DockingIndicatorImageCache imageCache = new DockingIndicatorImageCache();

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Protected, so outside code reaches this style through Instance.
		/// </summary>
		protected DockingIndicatorVS2005Definition()
		{
		}

		#endregion Constructor

		#region Instance

		/// <summary>
		/// Returns the only instance of this class.
		/// </summary>
		public static DockingIndicatorVS2005Definition Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Returns the definition for the given indicator style.
		/// </summary>
		internal static DockingIndicatorVS2005Definition FromStyle(DragIndicatorStyle style)
		{
			if (style == DragIndicatorStyle.VisualStudio2008XP || style == DragIndicatorStyle.VisualStudio2008Vista)
				return DockingIndicatorVS2008XPDefinition.Instance;

			return instance;
		}

		#endregion Instance

		#region Center indicator geometry

		/// <summary>
		/// Start of the centre column of the centre indicator.
		/// </summary>
		protected virtual int CenterIndicatorHCenterPortionStart
		{
			get { return 29; }
		}

		/// <summary>
		/// Start of the right column of the centre indicator.
		/// </summary>
		protected virtual int CenterIndicatorHRightPortionStart
		{
			get { return 59; }
		}

		/// <summary>
		/// Width of the centre indicator image.
		/// </summary>
		protected virtual int CenterIndicatorHImageEnd
		{
			get { return 88; }
		}

		/// <summary>
		/// Start of the middle row of the centre indicator.
		/// </summary>
		protected virtual int CenterIndicatorVMiddlePortionStart
		{
			get { return 29; }
		}

		/// <summary>
		/// Start of the bottom row of the centre indicator.
		/// </summary>
		protected virtual int CenterIndicatorVBottomPortionStart
		{
			get { return 59; }
		}

		/// <summary>
		/// Height of the centre indicator image.
		/// </summary>
		protected virtual int CenterIndicatorVImageEnd
		{
			get { return 88; }
		}

		/// <summary>
		/// Size of an edge indicator.
		/// </summary>
		internal virtual Size EdgeIndicatorSize
		{
			get { return new Size(this.CenterIndicatorHCenterPortionStart, this.CenterIndicatorVMiddlePortionStart); }
		}

		/// <summary>
		/// Size of the form of an indicator at the given position.
		/// </summary>
		internal Size GetIndicatorSize(DockingIndicatorPosition position)
		{
			if (position == DockingIndicatorPosition.Center)
				return new Size(this.CenterIndicatorHImageEnd, this.CenterIndicatorVImageEnd);

			return this.EdgeIndicatorSize;
		}

		/// <summary>
		/// Returns the rectangle of one cell of the 3x3 grid of the centre indicator.
		/// </summary>
		internal Rectangle GetCenterIndictorPortionRect(CenterIndicatorHPortion hPortion, CenterIndicatorVPortion vPortion)
		{
			int left, right, top, bottom;

			switch (hPortion)
			{
				case CenterIndicatorHPortion.Left:
					left = 0;
					right = this.CenterIndicatorHCenterPortionStart;
					break;
				case CenterIndicatorHPortion.Center:
					left = this.CenterIndicatorHCenterPortionStart;
					right = this.CenterIndicatorHRightPortionStart;
					break;
				default:
					left = this.CenterIndicatorHRightPortionStart;
					right = this.CenterIndicatorHImageEnd;
					break;
			}

			switch (vPortion)
			{
				case CenterIndicatorVPortion.Top:
					top = 0;
					bottom = this.CenterIndicatorVMiddlePortionStart;
					break;
				case CenterIndicatorVPortion.Middle:
					top = this.CenterIndicatorVMiddlePortionStart;
					bottom = this.CenterIndicatorVBottomPortionStart;
					break;
				default:
					top = this.CenterIndicatorVBottomPortionStart;
					bottom = this.CenterIndicatorVImageEnd;
					break;
			}

			return Rectangle.FromLTRB(left, top, right, bottom);
		}

		#endregion Center indicator geometry

		#region Images

		/// <summary>
		/// Creates the image of an indicator portion.
		/// </summary>
		protected virtual Bitmap CreateDisplayImage(DockingIndicatorPortion portion, bool isActive)
		{
			string state = isActive ? "Active" : "Normal";

			return Utilities.CreateImageFromResource(string.Format("Graphics.DockingIndicator_{0}_{1}.png", portion, state));
		}

		/// <summary>
		/// Returns the cached image shown by an indicator at the given position.
		/// </summary>
		internal Bitmap GetDisplayImage(DockingIndicatorPosition position)
		{
			return this.GetDisplayImage(position, false);
		}

		internal Bitmap GetDisplayImage(DockingIndicatorPosition position, bool isActive)
		{
			return this.imageCache.GetImage(PositionToPortion(position), isActive, new CreateImageCallback(this.CreateDisplayImage));
		}

		private static DockingIndicatorPortion PositionToPortion(DockingIndicatorPosition position)
		{
			switch (position)
			{
				case DockingIndicatorPosition.Left:
					return DockingIndicatorPortion.Left;
				case DockingIndicatorPosition.Right:
					return DockingIndicatorPortion.Right;
				case DockingIndicatorPosition.Top:
					return DockingIndicatorPortion.Top;
				case DockingIndicatorPosition.Bottom:
					return DockingIndicatorPortion.Bottom;
				default:
					return DockingIndicatorPortion.Center;
			}
		}

		#endregion Images

		#region Region and alpha map

		/// <summary>
		/// Returns the region of the indicator form, or null for a rectangular form.
		/// </summary>
		public virtual Region CreateIndicatorRegion(DockingIndicatorFormUntrusted form)
		{
			if (form.Position != DockingIndicatorPosition.Center)
				return null;

			int hStart = this.CenterIndicatorHCenterPortionStart;
			int hEnd = this.CenterIndicatorHRightPortionStart;
			int vStart = this.CenterIndicatorVMiddlePortionStart;
			int vEnd = this.CenterIndicatorVBottomPortionStart;

			Region region = new Region(Rectangle.FromLTRB(hStart, 0, hEnd, this.CenterIndicatorVImageEnd));
			region.Union(Rectangle.FromLTRB(0, vStart, this.CenterIndicatorHImageEnd, vEnd));

			return region;
		}

		/// <summary>
		/// Draws the alpha mask of the indicator: opaque over the target under the mouse.
		/// </summary>
		public virtual void DrawAlphaMap(DockingIndicatorFormUntrusted form, Graphics graphics)
		{
			DockTarget target = this.GetDockTarget(form);

			graphics.Clear(Color.FromArgb(191, Color.Black));

			if (target == DockTarget.None)
				return;

			if (form.Position != DockingIndicatorPosition.Center)
			{
				graphics.Clear(Color.Black);
				return;
			}

			Rectangle rect = Rectangle.Empty;

			switch (target)
			{
				case DockTarget.DockLeft:
					rect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Middle);
					break;
				case DockTarget.DockRight:
					rect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Middle);
					break;
				case DockTarget.DockTop:
					rect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Top);
					break;
				case DockTarget.DockBottom:
					rect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Bottom);
					break;
				case DockTarget.TabbedOrMdiChildren:
				case DockTarget.DockInSplitPane:
					rect = this.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Middle);
					break;
			}

			if (!rect.IsEmpty)
				graphics.FillRectangle(Brushes.Black, rect);
		}

		/// <summary>
		/// Returns true if the indicators are drawn with per-pixel transparency.
		/// </summary>
		public virtual bool SupportsTransparency
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 5; }
		}

		#endregion Region and alpha map

		#region GetDockTarget

		/// <summary>
		/// Returns the target under the mouse for the given indicator form.
		/// </summary>
		internal DockTarget GetDockTarget(DockingIndicatorFormUntrusted form)
		{
			if (form == null || !form.Visible)
				return DockTarget.None;

			Point pt = form.PointToClient(form.Manager.CurrentMousePosition);

			return this.GetDockTarget(form.Position, pt);
		}

		/// <summary>
		/// Returns the target at a point in the client area of an indicator at the given position.
		/// </summary>
		internal DockTarget GetDockTarget(DockingIndicatorPosition position, Point pt)
		{
			Size size = this.GetIndicatorSize(position);

			if (pt.X < 0 || pt.Y < 0 || pt.X >= size.Width || pt.Y >= size.Height)
				return DockTarget.None;

			switch (position)
			{
				case DockingIndicatorPosition.Left:
					return DockTarget.Left;
				case DockingIndicatorPosition.Right:
					return DockTarget.Right;
				case DockingIndicatorPosition.Top:
					return DockTarget.Top;
				case DockingIndicatorPosition.Bottom:
					return DockTarget.Bottom;
			}

			CenterIndicatorHPortion[] hPortions = { CenterIndicatorHPortion.Left, CenterIndicatorHPortion.Center, CenterIndicatorHPortion.Right };
			CenterIndicatorVPortion[] vPortions = { CenterIndicatorVPortion.Top, CenterIndicatorVPortion.Middle, CenterIndicatorVPortion.Bottom };

			foreach (CenterIndicatorHPortion h in hPortions)
			{
				foreach (CenterIndicatorVPortion v in vPortions)
				{
					if (!this.GetCenterIndictorPortionRect(h, v).Contains(pt))
						continue;

					if (h == CenterIndicatorHPortion.Center && v == CenterIndicatorVPortion.Top)
						return DockTarget.DockTop;

					if (h == CenterIndicatorHPortion.Center && v == CenterIndicatorVPortion.Bottom)
						return DockTarget.DockBottom;

					if (h == CenterIndicatorHPortion.Left && v == CenterIndicatorVPortion.Middle)
						return DockTarget.DockLeft;

					if (h == CenterIndicatorHPortion.Right && v == CenterIndicatorVPortion.Middle)
						return DockTarget.DockRight;

					if (h == CenterIndicatorHPortion.Center && v == CenterIndicatorVPortion.Middle)
						return DockTarget.TabbedOrMdiChildren;

					return DockTarget.None;
				}
			}

			return DockTarget.None;
		}

		#endregion GetDockTarget
	}
}
