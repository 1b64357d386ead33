/*
 * Decides in the designer which controls may be chosen for a status panel's control reference,
 * based on the panel's style. Null is accepted. A value is rejected when it isn't a Control or
 * when the context instance isn't a panel that belongs to a status bar.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinStatusBar.Design
{
	/// <summary>
	/// Converter that limits which controls can be assigned to a panel.
	/// </summary>
	public class PanelControlConverter: ReferenceConverter
	{
		public PanelControlConverter(Type type)
			:base(type)
		{
		}

		/// <summary>
		/// Determines whether a particular control instance is valid for a
		/// PanelControl.
		/// </summary>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value) 
		{
			// Null is always valid
			if (value == null)
				return true;

			Control control = value as Control;

			if (control == null)
				return false;

			if (context == null)
				return false;

			// Ensure this event handler is on a panel control...
			UltraStatusPanel panel = context.Instance as UltraStatusPanel;

			if ( panel == null || panel.UltraStatusBar == null )
				return false;

            PanelStyle panelStyle = panel.Style;

            // CharacterPosition panels accept only a RichTextBox. ControlContainer panels reject
            // forms, the status bar itself and any of its ancestors, because an ancestor can't be
            // hosted inside its own descendant. Every other style accepts any control.
            switch (panelStyle)
            {
                case PanelStyle.CharacterPosition:
                    return control is RichTextBox;

                case PanelStyle.ControlContainer:

                    // Don't allow a form to be selected.
					if (control is System.Windows.Forms.Form)
	                    return false;

                    // If its the statusbar itself, then dont allow it
                    if ( control == panel.UltraStatusBar )
                        return false;

                    // If it's the parent of the clientarea, then dont allow it
                    Control parent = panel.UltraStatusBar.Parent;
                    while ( parent != null )
                    {
                        if ( control == parent )
                            return false;

                        parent = parent.Parent;
                    }

                    return true;
            }

            return true;
		}

	}
}
