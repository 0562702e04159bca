using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Shared.Infrastructure
{
    /// <summary>
    /// Schemas an eApp save can read from or write to.
    /// </summary>
    public enum EAppSchemaName
    {
        /// <summary>
        /// Common is 0, the default for an unset field.
        /// </summary>
        Common,

        /// <summary>
        /// The 'Snapshot' Schema contains all Portfolios that are directly associated with an eApp.
        /// These are all Portfolios that cannot be selected from the Portfolio List.  
        /// </summary>
        Snapshot
    }
}
