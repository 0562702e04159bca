/*
 * Holds option values for a graph that can hang off a policy, an annuity or a coverage. The three
 * owner ids are all nullable, so each link can be left unset.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    public class Graph
    {
        public int GraphId { get; set; }

        public int? PolicyId { get; set; }
        public int? AnnuityId { get; set; }
        public int? CoverageId { get; set; }

        public virtual Policy Policy { get; set; }
        public virtual Annuity Annuity { get; set; }
        public virtual Coverage Coverage { get; set; }

        public virtual ICollection<GraphGraphOption> GraphGraphOptions { get; set; }

        #region Default class and constructor
        /// <summary>
        /// GraphGraphOptions starts empty, so option values can be added to a new graph at once.
        /// </summary>
        public Graph()
        {
            GraphGraphOptions = new List<GraphGraphOption>();
        }
        #endregion
    }
}
