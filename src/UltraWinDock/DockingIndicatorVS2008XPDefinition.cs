using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	internal class DockingIndicatorVS2008XPDefinition :
		DockingIndicatorVS2005Definition
	{
		/// <summary>
		/// The single instance of this class
		/// </summary>
		private static readonly DockingIndicatorVS2008XPDefinition instance =
			new DockingIndicatorVS2008XPDefinition();

		/// <summary>
		/// Protected, so outside code reaches this style through Instance and subclasses can still
		/// derive from it.
		/// </summary>
		protected DockingIndicatorVS2008XPDefinition()
		{
		}

		/// <summary>
		/// This method is overridden to return the new images
		/// for the center portions of the indicators
		/// </summary>
		protected override System.Drawing.Bitmap CreateDisplayImage(
			DockingIndicatorPortion portion, bool isActive)
		{
			// The centre guide has its own image in this style, so isActive is ignored for it.
			// The outer guides keep their own arrow images from the base definition.
			switch (portion)
			{
				case DockingIndicatorPortion.Center:
					return Utilities.CreateImageFromResource("Graphics.DockingIndicator_Center_Normal_vs2008_XP.png");
				default:
					return base.CreateDisplayImage(portion, isActive);
			}
		}

		/// <summary>
		/// This method is overridden to return the new image for the center portion
		/// </summary>
		public override System.Drawing.Region CreateIndicatorRegion(DockingIndicatorFormUntrusted form)
		{
			// Only the centre guide gets a shaped region. Any other position returns null.
			if (form.Position != DockingIndicatorPosition.Center)
				return null;

			Bitmap bmp = this.GetDisplayImage(form.Position);

			if (null == bmp)
				return null;

			// Color.Empty is passed as the colour to leave out of the region built from the
			// bitmap.
			return ImageManager.CreateBitmapRegion(bmp, Color.Empty);
		}

		/// <summary>
		/// This method is overridden to use the correct dimensions
		/// for the center portion
		/// </summary>
		public override void DrawAlphaMap(DockingIndicatorFormUntrusted form, Graphics graphics)
		{
			DockTarget target = this.GetDockTarget(form);

			// Starts the whole mask at alpha 191 of 255, a partly opaque black. Every branch below
			// either leaves it there, raises it to fully opaque black or returns.
			graphics.Clear(Color.FromArgb(191, Color.Black));

			// if we are not doing the center display then get out
			//
			if (form.Position != DockingIndicatorPosition.Center)
			{
				// An outer guide has one target, so the whole guide turns solid black when hovered
				// and stays at alpha 191 otherwise.
				if (target != DockTarget.None)
					graphics.Clear(Color.Black);

				return;
			}

			switch (target)
			{
				case DockTarget.DockLeft:
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Middle));
					break;

				case DockTarget.DockRight:
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Middle));
					break;

				case DockTarget.DockBottom:
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Bottom));
					break;

				case DockTarget.DockTop:
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Top));
					break;

				// Docking into the split pane blacks out the four corner cells and the middle cell
				// together, not just one side.
				case DockTarget.DockInSplitPane:
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Top));
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Left, CenterIndicatorVPortion.Bottom));
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Top));
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Bottom));
					graphics.FillRectangle(
						Brushes.Black, this.GetCenterIndictorPortionRect(
						CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Middle));
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Indicates whether transparency is supported based on the windows release
		/// </summary>
		public override bool SupportsTransparency
		{
			get
			{
				// Since ClearType uses alpha, we must always support transparency because we use alpha to determine what areas to draw in.
				return true;
			}
		}

		/// <summary>
		/// Returns the only instance of this class
		/// </summary>
		public static DockingIndicatorVS2008XPDefinition Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// These bounds split the centre image into a 3x3 grid. With starts at 30 and 59 and an end
		/// at 89 on both axes, the cells are 30, 29 and 30 pixels wide and tall.
		/// </summary>
		protected override int CenterIndicatorHCenterPortionStart
		{ get { return 30; } }

		protected override int CenterIndicatorHImageEnd
		{ get { return 89; } }

		protected override int CenterIndicatorHRightPortionStart
		{ get { return 59; } }

		protected override int CenterIndicatorVBottomPortionStart
		{ get { return 59; } }

		protected override int CenterIndicatorVImageEnd
		{ get { return 89; } }

		protected override int CenterIndicatorVMiddlePortionStart
		{ get { return 30; } }
	}
}
