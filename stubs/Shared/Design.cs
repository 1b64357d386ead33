// Stand-in for the shared framework's design-time pieces (property pages, resource attributes) and colour helper.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// A description given by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class ResDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>Creates the attribute for the key.</summary>
		public ResDescriptionAttribute(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// Names the property page tab of a component by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ResPropertyTabCaptionAttribute : Attribute
	{
		/// <summary>Creates the attribute.</summary>
		public ResPropertyTabCaptionAttribute(string key, Type pageType)
		{
		}
	}

	/// <summary>
	/// Marks a component as superseded.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class InfragisticsObsoleteAttribute : Attribute
	{
		/// <summary>Creates the attribute.</summary>
		public InfragisticsObsoleteAttribute(string name)
		{
		}
	}

	/// <summary>
	/// A property page of a component's designer.
	/// </summary>
	public partial class UltraPropertyPageBase : UserControl
	{
		/// <summary>Fills the page from the object.</summary>
		public virtual void InitializeControl(object baseObject)
		{
		}

		/// <summary>Applies the changes made on the page.</summary>
		public virtual void ApplyChanges()
		{
		}

		/// <summary>Drops the changes made on the page.</summary>
		public virtual void CancelChanges()
		{
		}
	}

	/// <summary>
	/// The property grid of a property page.
	/// </summary>
	public class UltraPropPagePropertyGrid : PropertyGrid
	{
		/// <summary>Shows the object.</summary>
		public void Initialize(object selectedObject)
		{
			this.SelectedObject = selectedObject;
		}
	}

	/// <summary>
	/// Colour helpers.
	/// </summary>
	public static class XPItemColor
	{
		/// <summary>The colour of the hue (degrees), lightness and saturation (0 to 1).</summary>
		public static Color ColorFromHLS(float hue, float lightness, float saturation)
		{
			lightness = Math.Max(0f, Math.Min(1f, lightness));
			saturation = Math.Max(0f, Math.Min(1f, saturation));

			if (saturation == 0f)
			{
				int grey = (int)Math.Round(lightness * 255f);
				return Color.FromArgb(grey, grey, grey);
			}

			float q = lightness < 0.5f ? lightness * (1f + saturation) : lightness + saturation - lightness * saturation;
			float p = 2f * lightness - q;
			float h = (hue % 360f) / 360f;

			return Color.FromArgb(
				ToByte(HueToRgb(p, q, h + 1f / 3f)),
				ToByte(HueToRgb(p, q, h)),
				ToByte(HueToRgb(p, q, h - 1f / 3f)));
		}

		private static float HueToRgb(float p, float q, float t)
		{
			if (t < 0f)
				t += 1f;
			if (t > 1f)
				t -= 1f;
			if (t < 1f / 6f)
				return p + (q - p) * 6f * t;
			if (t < 0.5f)
				return q;
			if (t < 2f / 3f)
				return p + (q - p) * (2f / 3f - t) * 6f;
			return p;
		}

		private static int ToByte(float value)
		{
			return Math.Max(0, Math.Min(255, (int)Math.Round(value * 255f)));
		}
	}
}
