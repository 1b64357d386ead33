// Stand-in for the tabbed MDI tab interface (Infragistics.Win.UltraWinTabs.ICustomMdiTab); built with the dock manager, which supplies its context menu type.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>An MDI child form that describes its own tab.</summary>
	public interface ICustomMdiTab
	{
		/// <summary>Adds the form's items to the tab's context menu.</summary>
		void InitializeMenu(ContextMenuManager menu);
		/// <summary>Resolves the appearance of the tab.</summary>
		void ResolveAppearance(TabState tabState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, ResolutionOrder resolutionOrder);
		/// <summary>Whether the tab shows a close button.</summary>
		bool AllowClose { get; }
		/// <summary>Whether the form is shown as a tab.</summary>
		bool IsMdiTab { get; set; }
		/// <summary>Closes the form.</summary>
		void Close();
		/// <summary>Width of the tab; -1 sizes it to its contents.</summary>
		int TabWidth { get; }
		/// <summary>Identity of the tab.</summary>
		object UniqueId { get; }
		/// <summary>Whether the tab is hot tracked.</summary>
		DefaultableBoolean HotTrack { get; }
		/// <summary>Text of the tab.</summary>
		string Text { get; }
		/// <summary>Tooltip of the tab.</summary>
		string ToolTip { get; }
		/// <summary>Whether the tab shows an image.</summary>
		bool HasTabImage { get; }
		/// <summary>Images of the tab.</summary>
		ImageList ImageList { get; }
		/// <summary>Transparent colour of the images.</summary>
		Color ImageTransparentColor { get; }
	}
}
