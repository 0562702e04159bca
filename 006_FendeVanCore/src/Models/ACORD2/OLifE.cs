/*
 * Holds the party, policy product and form instance lists under a TXLifeResponse; the constructor
 * starts all three empty, so callers can add without null checks.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    public class OLifE
    {
        public List<Party> PartyList { get; set; }

        /// <summary>
        /// 保險方案
        /// </summary>
        public List<PolicyProduct> PolicyProductList { set; get; }

        /// <summary>
        /// 犧牲保費保險文件資訊
        /// </summary>
        public List<FormInstance> FormInstanceList { set; get; }

        public OLifE()
        {
            this.PartyList = new List<Party>();

            this.PolicyProductList = new List<PolicyProduct>();

            this.FormInstanceList = new List<FormInstance>();
        }
    }

}
