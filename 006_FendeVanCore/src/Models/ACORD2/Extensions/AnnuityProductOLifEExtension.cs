/*
 * Wraps one annuity product configuration, which the constructor builds, so a new extension
 * already has an empty interest-rate list ready to fill.
 */
namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// 年金商品擴充
    /// </summary>
    public class AnnuityProductOLifEExtension
    {
        /// <summary>
        /// 年金商品配置
        /// </summary>
        public AnnuityProductConfiguration AnnuityProductConfiguration { set; get; }

        public AnnuityProductOLifEExtension()
        {
            this.AnnuityProductConfiguration = new AnnuityProductConfiguration();
        }

    }

}
