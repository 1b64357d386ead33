/*
 * Root UI element of the description box, laying out and bordering three stacked text blocks for
 * the selected item. Each time it is dirtied, PositionChildElements discards the old children and
 * builds header, body and second body elements from the form's SelectedItemDescriptionInfo. When
 * there is no selection, the box stays empty. The geometry is shared: RectInsideBorders insets
 * Rect by 7 pixels on every side, and the content starts 6 pixels further in. DrawBorders adds a
 * solid line one pixel outside RectInsideBorders before the normal borders. Appearance and
 * RightToLeft are delegated to the owning NavigatorDescriptionBox.
 */
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorDescriptionBoxUIElement : ControlUIElementBase
	{
		#region Private Members

		/// <summary>
		/// Used twice: as the gap between Rect and the border, and again between the border and the
		/// content.
		/// </summary>
		private const int OUTER_LABEL_PADDING = 6;
		/// <summary>
		/// Added above and below the header font height to get the header block's height.
		/// </summary>
		private const int INNER_HEADER_PADDING = 2;

		#endregion Private Members

		#region Constructor

		public NavigatorDescriptionBoxUIElement(NavigatorDescriptionBox control)	
			: base( control, control.DockManager )
		{
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Draws a solid ring at RectInsideBorders inflated by 1, which is Rect inset by 6 pixels,
		/// before the regular borders are drawn on top.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// First draw the border lines with the extra pixel all around.
			//
			drawParams.DrawBorders(UIElementBorderStyle.Solid, Border3DSide.All, 
				Rectangle.Inflate( this.RectInsideBorders, 1, 1 )) ;

			// Then draw the regular rendered ultra panel border elements.
			//
			base.DrawBorders( ref drawParams );
		}

		#endregion Methods

		#region Base Class Overrides

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// The box's layered resolution runs first, so its values win over the base element's
			// defaults.
			this.DescriptionBox.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// Children are rebuilt from scratch each time, so old blocks for a previous item never
			// remain.
			this.ChildElements.Clear();

			NavigatorForm navigatorForm = this.DescriptionBox.NavigatorForm;
			NavigatorItemDescriptionInfo info = navigatorForm.SelectedItemDescriptionInfo;

			if( info == null )
			{
				// With no selected item the box draws only its background and border.
				return;
			}

			Rectangle contentRectangle = Rectangle.Inflate(this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING);

			// Create the header and establish an initial rectangle for it.
			//
			NavigatorDescriptionBoxImageAndTextUIElement textImageElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Header, navigatorForm.ImageForHeaderText, info.HeaderText);

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			// Only font data is requested, just enough to measure the header's height.
			this.DescriptionBox.NavigatorForm.ResolveItemDescriptionAppearance(ref appData, ref flags, NavigatorDescriptionType.Header);

			Font headerFont = appData.CreateFont(this.DescriptionBox.Font);
			// CreateFont returns a new font only when the appearance specifies one; otherwise the
			// control's own font is borrowed.
			bool fontFromAppData = (headerFont != null);

			if (!fontFromAppData)
				headerFont = this.DescriptionBox.Font;

			// For example, a font height of 13 gives a header block 17 pixels tall.
			int headerHeight = headerFont.Height + INNER_HEADER_PADDING * 2;

			// Only the font created here is disposed; the borrowed control font must stay alive.
			if (fontFromAppData)
				headerFont.Dispose();

			textImageElement.Rect = new Rectangle(contentRectangle.Location, new Size(contentRectangle.Width, headerHeight));
			this.ChildElements.Add(textImageElement);

			// Create the body base and establish an initial rectangle for it.
			//
			NavigatorDescriptionBoxImageAndTextUIElement textImageBodyElement = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body, null, info.BodyText);

			int remainingHeight = contentRectangle.Height - headerHeight;
			// Integer division, so for a content height of 174 and a header of 17 the remaining
			// 157 pixels give the first body 78.
			int body1Height = remainingHeight / 2;

			// The first body block starts at the header's bottom edge, so the blocks stack without
			// gaps.
			textImageBodyElement.Rect = new Rectangle(new Point(textImageElement.Rect.Left, textImageElement.Rect.Bottom), new Size(contentRectangle.Width, body1Height));
			this.ChildElements.Add(textImageBodyElement);

			// Create the second body base and establish an initial rectangle for it.
			//
			NavigatorDescriptionBoxImageAndTextUIElement textImageBody2Element = new NavigatorDescriptionBoxImageAndTextUIElement(this, NavigatorDescriptionType.Body2, null, info.BodyText2);

			// Takes the rest of the height, so the odd pixel lost by halving goes here: 174 minus
			// (17 plus 78) gives 79.
			int body2Height = contentRectangle.Height - ( headerHeight + body1Height );
			textImageBody2Element.Rect = new Rectangle(new Point(textImageBodyElement.Rect.Left, textImageBodyElement.Rect.Bottom), new Size(contentRectangle.Width, body2Height));
			this.ChildElements.Add(textImageBody2Element);
		}

		public override Rectangle RectInsideBorders
		{
			get
			{
                // The extra pixel leaves room for the solid border line drawn just outside this
                // rectangle.
                return Rectangle.Inflate(this.Rect, -( OUTER_LABEL_PADDING + 1 ) , -( OUTER_LABEL_PADDING + 1 ));
			}
		}

		#endregion PositionChildElements

		public override UIRole UIRole
		{
			get
			{
				UltraDockManager manager = this.DescriptionBox.DockManager;

				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.NavigatorItemDescArea);
			}
		} 
		#endregion Base Class Overrides

		#region Private Properties

		private NavigatorDescriptionBox DescriptionBox
		{
			get
			{
				// Null if the element is ever hosted by a control that is not a
				// NavigatorDescriptionBox.
				return this.Control as NavigatorDescriptionBox;
			}
		} 

		#endregion Private Properties

		#region Overrides

		public override RightToLeft RightToLeft
		{
			get 
			{
				// Follows the host control's setting so text direction matches the navigator form.
				return this.Control.RightToLeft;
			}
		}

		#endregion // Overrides
	}
}
