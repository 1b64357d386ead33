/*
 * Carries the state needed while resolving a caption button's appearance: the current resolution
 * phase, the UI roles of the button and its owner, the active and pressed flags, MDI maximized
 * state, the system button id and the button style. Values are fixed by the constructor or copied
 * from a tool's phase info, and afterwards only the phase can change, through SetPhase. Because it
 * is a struct, each copy keeps its own phase.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Win;

    using Infragistics.Shared;

    using Infragistics.Win.AppStyling;

    /// <summary>
    /// Struct information about the UIElementAppearanceResolver Phase.
    /// </summary>
    internal struct ResolveCaptionButtonAppearancePhaseInfo
    {
        private CaptionButtonAppearanceResolutionPhase phase;
        private UIRole uiRole;
        private UIRole ownerUIRole;
        private bool drawAsActive;
        private bool drawAsPressed;
        private bool isActiveTool;
        private bool isMaximizedMdiChild;
        private SystemButtonId menuId;
        private UIElementButtonStyle buttonStyle;
        /// <summary>
        /// Every new instance starts in the Initial phase, and callers move it forward with
        /// SetPhase.
        /// </summary>
        internal ResolveCaptionButtonAppearancePhaseInfo(UIRole uiRole, UIRole ownerUIRole, bool drawAsActive, bool drawAsPressed, bool isActiveTool, bool isMaximizedMdiChild, SystemButtonId menuId, UIElementButtonStyle buttonStyle)
        {
            this.phase = CaptionButtonAppearanceResolutionPhase.Initial;
            this.drawAsActive = drawAsActive;
            this.drawAsPressed = drawAsPressed;
            this.uiRole = uiRole;
            this.ownerUIRole = ownerUIRole;
            this.isActiveTool = isActiveTool;
            this.isMaximizedMdiChild = isMaximizedMdiChild;
            this.menuId = menuId;
            this.buttonStyle = buttonStyle;
        }

        /// <summary>
        /// Takes the roles and the active and pressed flags from the tool's phase info, always sets
        /// IsActiveTool to false, then carries the tool's current phase over.
        /// </summary>
        internal static ResolveCaptionButtonAppearancePhaseInfo FromResolveAppearancePhaseInfo(ToolBase.ResolveAppearancePhaseInfo phaseInfo, bool isMaximizedMdiChild, SystemButtonId menuID, UIElementButtonStyle buttonStyle)
        {
            ResolveCaptionButtonAppearancePhaseInfo newInfo = new ResolveCaptionButtonAppearancePhaseInfo(phaseInfo.UIRole,
                phaseInfo.OwnerUIRole,
                phaseInfo.DrawAsActive,
                phaseInfo.DrawAsPressed, 
                false, 
                isMaximizedMdiChild, 
                menuID,
                buttonStyle);
            // The phase is converted by its numeric enum value, not by name.
            newInfo.SetPhase((CaptionButtonAppearanceResolutionPhase)phaseInfo.Phase);
            return newInfo;
        }


        /// <summary>
        /// Because this is a struct, calling it on a copy leaves the original's phase unchanged.
        /// </summary>
        internal void SetPhase(CaptionButtonAppearanceResolutionPhase phase)
        {
            this.phase = phase;
        }

        public CaptionButtonAppearanceResolutionPhase Phase { get { return this.phase; } }
        public UIRole UIRole { get { return this.uiRole; } }
        public UIRole OwnerUIRole { get { return this.ownerUIRole; } }
        public bool DrawAsActive { get { return this.drawAsActive; } }
        public bool DrawAsPressed { get { return this.drawAsPressed; } }
        public bool IsActiveTool { get { return this.isActiveTool; } }
        public bool IsMaximizedMdiChild { get { return this.isMaximizedMdiChild; } }
        public SystemButtonId MenuId { get { return this.menuId; } }
        public UIElementButtonStyle ButtonStyle { get { return this.buttonStyle; } }
    }
}
