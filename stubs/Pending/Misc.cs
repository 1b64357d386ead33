// Pending stand-ins that the misc area needs from another area before that area is merged: the tab framework's
// namespace (owned by the dock area), imported by the tab control's role and the list view's resources.
namespace Infragistics.Win.UltraWinTabs { }
