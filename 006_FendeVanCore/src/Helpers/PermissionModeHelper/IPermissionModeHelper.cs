using System;

namespace FendeVan.Core.Helpers.PermissionModeHelper
{
    /// <summary>
    /// Resolves the permission mode the current logged in user has.
    /// </summary>
    public interface IPermissionModeHelper
    {
        /// <summary>
        /// Resolves the permission mode the current logged in user has.
        /// </summary>
        Nullable<Int32> GetPermissionMode();
    }
}
