/*
 * Draws the separator between ribbon groups in the 2010 look. Its border style comes from
 * RibbonMetrics, and its two vertical border lines each fade from transparent at the top to the
 * border colour at the bottom. When styling applies, InitAppearance merges the style role first.
 * It then fills still-requested, unset properties from the colour table before the base class
 * resolves the rest.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Win.AppStyling;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class Office2010GroupSeparatorUIElement : RibbonGroupSeparatorUIElement
    {
        public Office2010GroupSeparatorUIElement(UIElement parent)
            : base(parent)
        {
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // The initial None is overwritten by the out parameter; the width that
                // RibbonMetrics also returns is not used here.
                UIElementBorderStyle borderStyle = UIElementBorderStyle.None; 

                int borderWidth;
                Ribbon.RibbonMetrics.GetGroupSeparatorWidthOffice2010(out borderWidth, out borderStyle);

                return borderStyle;
            }
        }

        /// <summary>
        /// Only the left and right sides have borders; DrawBorders paints exactly these two.
        /// </summary>
        public override Border3DSide BorderSides { get { return Border3DSide.Left | Border3DSide.Right; } }

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Rect.Right is exclusive, so the right line is drawn at Right - 1, the last column
            // inside the element. Example: X=10, Width=2 draws lines at x=10 and x=11.
            Rectangle rect = this.Rect;

            Point point1 = rect.Location;
            Point point2 = new Point(rect.Left, rect.Bottom);

            // The gradient runs from the top point to the bottom point, so each line fades in from
            // transparent at the top to BorderColor at the bottom.
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(point1, point2, Color.Transparent, drawParams.AppearanceData.BorderColor))
            {
                using (Pen gradientPen = new Pen(gradientBrush))
                {
                    drawParams.Graphics.DrawLine(gradientPen, point1, point2);
                }
            }

            point1 = new Point(rect.Right - 1, rect.Top);
            point2 = new Point(rect.Right - 1, rect.Bottom);

            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(point1, point2, Color.Transparent, drawParams.AppearanceData.BorderColor))
            {
                using (Pen gradientPen = new Pen(gradientBrush))
                {
                    drawParams.Graphics.DrawLine(gradientPen, point1, point2);
                }
            }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Context comes from UIElement
            Ribbon ribbon = this.GetContext(typeof(Ribbon)) as Ribbon;

            if (null != ribbon)
            {
                ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(ribbon.ToolbarsManager);

                // The role is applied once if the resolution order uses the style either before or
                // after.
                if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                {
                    this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                }
            }

            // A default is applied only when the property is still requested and the role has not
            // set it. Its flag is then cleared so the base class does not resolve it again.
            if (0 < ((long)requestedProps & (long)AppearancePropFlags.BackColor) &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Office2010ColorTable.Colors.RibbonGroupSeparatorLight;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 < ((long)requestedProps & (long)AppearancePropFlags.BackColor2) &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = Office2010ColorTable.Colors.RibbonGroupSeparatorDark;
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if (0 < ((long)requestedProps & (long)AppearancePropFlags.BackGradientStyle) &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if (0 < ((long)requestedProps & (long)AppearancePropFlags.BorderColor) &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = Office2010ColorTable.Colors.RibbonGroupSeparatorBorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // The base class receives only the properties left unresolved by the steps above.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
