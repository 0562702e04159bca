using System;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// This class stores common information any entity tracked by Entity Framework
    /// can implement. It has to be inherited to get into database as a table.
    /// </summary>
    public class BaseEntity
    {
        /// <summary>
        /// Created Date by Core Table
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Modified Date by Core Table
        /// </summary>
        public DateTime ModifiedDate { get; set; }
    }
}
