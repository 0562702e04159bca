/*
 * Reports no permission mode: GetPermissionMode returns null on every call.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Helpers.PermissionModeHelper
{
    [Bind]
    public class PermissionModeHelper : IPermissionModeHelper
    {
        public int? GetPermissionMode()
        {
            return null;
        }
    }
}
