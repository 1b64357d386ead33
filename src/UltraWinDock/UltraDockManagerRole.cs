using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The AppStyling component role of an <see cref="UltraDockManager"/>.
	/// </summary>
	internal class UltraDockManagerRole : ComponentRole
	{
		internal UltraDockManagerRole(UltraDockManager manager) : base(manager, StyleUtils.UltraDockManagerRoleName)
		{
		}

		/// <summary>
		/// Returns the names of the dock manager's roles.
		/// </summary>
		protected override string[] GetRoleNames()
		{
			return StyleUtils.GetRoleNames();
		}
	}
}
