using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinStatusBar.Design
{
    /// <summary>
    /// Type converter used for Selection of a Control in displaying status panel Control style
    /// </summary>
	#region ControlPanelInfoConverter declaration
    public class PanelControlConverter : ReferenceConverter
	#endregion //ControlPanelInfoConverter declaration
	{   
        #region Constructor
        /// <summary>
        /// Constructor gets the type of reference which need to convert
        /// </summary>
        /// <param name="type">Type of the reference to convert</param>
        public PanelControlConverter(Type type)
            : base(type)
        {

        }

        #endregion


		#region ControlPanelInfoConverter.IsValueAllowed

        /// <summary>
        /// Determines whether the specified value may be assigned to the status panel.
        /// </summary>
        /// <param name="context">The context to search</param>
        /// <param name="value">Object value</param>
        /// <returns>true if the value is allowed, otherwise false</returns>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			// if value is null return true
			if (value == null)
				return true;

            // return false if value is not control 
            Control cvalue = value as Control;
            // Components that are not controls are never offered.
            if (cvalue == null)
                return false;

            // return false if context is null 
			if (context == null)
				return false;

            // Get the UltraStatusPanel instance
            UltraStatusPanel ctx = context.Instance as UltraStatusPanel;
            // A panel not yet attached to a status bar has no parent chain to check, so every
            // control is refused until it is attached.
            if (ctx == null || ctx.UltraStatusBar == null )
                return false;

            // check for richtextbox if style is charector position else control container
			PanelStyle panelStyle = ctx.Style;
			switch ( panelStyle )
			{
				case PanelStyle.CharacterPosition:
					// Only RichTextBox or a derived type passes, since "is" matches subclasses.
					return ( value is RichTextBox );
				case PanelStyle.ControlContainer:
                    // cannot be a form type
					if ( value is Form )
						return false;
					
					// cannot be the StatusBar itself.
					if (value == ctx.UltraStatusBar)
						return false;
					
					// cannot be a parent of the StatusBar.
					Control parent = ctx.UltraStatusBar.Parent;
					// Walk every ancestor up to the top-level control, since hosting any of them
					// inside the bar would make a control a child of its own descendant.
					while (parent != null)
					{
						if (value == parent)
							return false;
						parent = parent.Parent;
					}
					// A control that passed every container check falls through to be accepted.
					break;
			}
			// Styles other than the two above accept any control.
			return true;
		}//end IsValueAllowed
		#endregion //ControlPanelInfoConverter.IsValueAllowed
    }//end PanelControlConverter
}//end namespace Infragistics.Win.UltraWinStatusBar.Design
