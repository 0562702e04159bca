using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Security.AccessControl;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 衝突物件
    /// </summary>
    public class ConflictObjectInfo
    {
        /// <summary>
        /// 物件類型
        /// </summary>
        public AttributeValueItem ObjectType { set; get; }

        /// <summary>
        /// 險種代號
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        /// <summary>
        /// Extension slot, filled with the generic OLifEExtension, whose members are read by name.
        /// </summary>
        public dynamic OLifEExtension { get; set; }

        /// <summary>
        /// ProductCode is not set here, so it keeps its type's default until it is assigned.
        /// </summary>
        public ConflictObjectInfo()
        {
            ObjectType = new AttributeValueItem();
            this.OLifEExtension = new OLifEExtension();
        }
    }

    /// <summary>
    /// 保險計劃（PCR）
    /// </summary>
    /// <remarks>
    /// 固定保險方案（CvgProduct）
    /// 額外保險方案（CvgOptProduct）
    /// </remarks>
    public class CoverageProduct : AttributeValueItem
    {
        /// <summary>
        /// 保險名稱（主約或附約名稱)
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 保險代號
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        /// <summary>
        /// 保險代號(縮寫)
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// 保費組成方式
        /// </summary>
        public AttributeValueItem IndicatorCode { get; set; }

        /// <summary>
        /// sbk_BenefitChanges設定
        /// </summary>
        //sbk_DBOptChanges 沒有 nunit 撈不到資料
        public AttributeValueItem DBOptChanges { set; get; }

        /// <summary>
        /// 性別限制
        /// </summary>
        public List<IssueGender> IssueGenderCC { set; get; }

        /// <summary>
        /// 有無分紅
        /// APP沒用到 但給他查efaml這包針對uinit test那邊寫CSharp
        /// </summary>
        public AttributeValueItem ParticipatingInd { set; get; }

        /// <summary>
        /// sbk_UnitComputationType 投資型 沒有 nunit 撈不到資料
        /// sbk_AmountType 傳統型
        /// 功能列限制
        /// </summary>
        public AttributeValueItem CovUnitType { set; get; }

        /// <summary>
        /// sbk_AmountChanges
        /// -1:amount 不能改
        /// 0:amount 可以改 但有限制
        /// 1:amount 可以改 而且無限制
        /// </summary>
        public AttributeValueItem CovAmountChanges { set; get; }

        /// <summary>
        /// sbk_DBOptChanges
        /// </summary>
        /// <remarks>-1=不可，0=可但需限制，1可且不需限制</remarks>
        public AttributeValueItem CovScope { get; set; }


        /// <summary>
        /// 被保人類別
        /// </summary>
        public AttributeValueItem LivesType { set; get; }

        /// <summary>
        /// （CoverageProduct）liv_multiLmtGrp
        /// （CoverageOption）liv_multiplicityLmtGrp
        /// </summary>
        public int MaxCovInstances { set; get; }

        /// <summary>
        /// 固定方案有此欄位
        /// 保額上限 對應到 BaseAmtLimit
        /// </summary>
        public int? MaxAmtOfBase { set; get; }

        /// <summary>
        /// 固定方案有此欄位
        /// 保額下限 對應到 BaseAmtLimit
        /// </summary>
        public int? MinAmtOfBase { set; get; }

        /// <summary>
        /// 滿期日對應年齡
        /// </summary>
        public int MaturityAge { set; get; }

        /// <summary>
        /// 滿期日的對應年期
        /// </summary>
        public int MaturityDuration { set; get; }

        /// <summary>
        /// 條款號碼
        /// </summary>
        public string FiledFormNumber { get; set; }

        /// <summary>
        /// 最高滿期日 歲或年期
        /// </summary>
        public AttributeValueItem MaturityAgeUse { set; get; }

        /// <summary>
        /// 主約種類
        /// </summary>
        public AttributeValueItem LifeCovTypeCode { set; get; }

        /// <summary>
        /// 目前主約＋附約的最高保額
        /// </summary>
        public Nullable<int> MaxAmtOfBasePlusAddOns { set; get; }

        /// <summary>
        /// 保障的年數(保單有效期間)
        /// </summary>
        public int? InitialPremRenewYrs { set; get; }

        /// <summary>
        /// 保單保證有效期
        /// </summary>
        public int? GuarInitRenewYrs { set; get; }

        /// <summary>
        /// 體況級別
        /// </summary>
        public List<UnderwritingClassProduct> UnderwritingClassProductList { set; get; }


        /// <summary>
        /// 核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// 可選定附加險
        /// </summary>
        public List<CovOptionProduct> CovOptionProductList { set; get; }

        /// <summary>
        /// 加費
        /// </summary>
        public SubstandardRating SubstandardRating { set; get; }

        /// <summary>
        /// 底下商品衝突的商品 其實就是顯示招攬條件限制的 key
        /// </summary>
        /// <example>
        /// key:Option_LA016
        /// value:額外增加保險
        /// </example>
        public List<ConflictObjectInfo> ConflictObjectInfoList { set; get; }


        /// <summary>
        /// No summary is given. Null means no fee was supplied.
        /// </summary>
        public int? PolFee { set; get; }

        /// <summary>
        /// 保額
        /// </summary>
        public DeathBenefitOptionInfo DeathBenefitOptionInfo { set; get; }

        /// <summary>
        /// Created in the constructor, so the participant details are never null on a fresh
        /// instance.
        /// </summary>
        public ParticipantProduct ParticipantProduct { set; get; }

        /// <summary>
        /// Hides the base member. The constructor stores the coverage-specific extension type,
        /// whose fields readers reach by name.
        /// </summary>
        new public dynamic OLifEExtension { get; set; }

        /// <summary>
        /// 最小的保額變更金額的減少額度
        /// </summary>
        public int? MinAmtDecrease { set; get; }

        /// <summary>
        /// 最小的保額變更金額的增加額度
        /// </summary>
        public int? MinAmtIncrease { set; get; }

        /// <summary>
        /// 最大的保額變更百分比增加額度
        /// </summary>
        public decimal? MaxPctIncrease { set; get; }

        /// <summary>
        /// 最小的保額變更百分比的增加額度
        /// </summary>
        public decimal? MinPctIncrease { set; get; }

        /// <summary>
        /// 最大的加費單位金額
        /// </summary>
        public decimal? MaxFlatExtra { set; get; }


        /// <summary>
        /// Every attribute holder and list is pre-created so nested reads and appends need no null
        /// checks. The scalar limits follow these rules: nullable ones are null when unset, and
        /// non-nullable ones such as MaxCovInstances, MaturityAge and MaturityDuration read as 0
        /// when unset.
        /// </summary>
        public CoverageProduct()
        {

            this.IndicatorCode = new AttributeValueItem();

            this.DBOptChanges = new AttributeValueItem();

            this.IssueGenderCC = new List<IssueGender>();

            this.ParticipatingInd = new AttributeValueItem();

            this.CovUnitType = new AttributeValueItem();

            this.CovAmountChanges = new AttributeValueItem();

            this.CovScope = new AttributeValueItem();

            this.LivesType = new AttributeValueItem();

            this.MaturityAgeUse = new AttributeValueItem();

            this.LifeCovTypeCode = new AttributeValueItem();

            // Underwriting classes, rider options, approvals and conflict entries all start as
            // empty lists, so an empty list means none were supplied.
            this.UnderwritingClassProductList = new List<UnderwritingClassProduct>();

            this.CovOptionProductList = new List<CovOptionProduct>();

            this.SubstandardRating = new SubstandardRating();

            this.JurisdictionApprovalList = new List<JurisdictionApproval>();

            this.ConflictObjectInfoList = new List<ConflictObjectInfo>();

            // This is the coverage-level extension type, not the generic OLifEExtension that most
            // other classes use.
            this.OLifEExtension = new Core.Models.ACORD2.Extensions.CoverageProductOLifEExtension();

            // The death benefit and participant children are built last. The order carries no
            // dependency, because each child is independent of the others.
            DeathBenefitOptionInfo = new DeathBenefitOptionInfo();

            this.ParticipantProduct = new ParticipantProduct();
        }
    }

    /// <summary>
    /// 附加保險商品選項
    /// </summary>
    public class CovOptionProduct : AttributeValueItem
    {
        /// <summary>
        /// 計畫名稱
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 險種代碼
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        /// <summary>
        /// 險種縮寫
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// 保額計算類型
        /// </summary>
        public AttributeValueItem CovUnitType { set; get; }

        /// <summary>
        /// 險種限制
        /// </summary>
        public AttributeValueItem CovScope { set; get; }

        /// <summary>
        /// 最大可附約數量
        /// </summary>
        public int MaxCovInstances { set; get; }

        /// <summary>
        /// 滿期年齡
        /// </summary>
        public Nullable<int> MaturityAge { set; get; }

        /// <summary>
        /// 期間
        /// </summary>
        public Nullable<int> MaturityDuration { set; get; }

        /// <summary>
        /// 最高體況
        /// </summary>
        public AttributeValueItem MaxTableRating { set; get; }

        /// <summary>
        /// 條款號碼
        /// </summary>
        public string FiledFormNumber { get; set; }

        /// <summary>
        /// 附約類的種類
        /// </summary>
        public AttributeValueItem LifeCovOptTypeCode { set; get; }

        /// <summary>
        /// 滿期日選項
        /// </summary>
        public AttributeValueItem MaturityAgeUse { set; get; }

        /// <summary>
        /// 保額條件類型
        /// </summary>
        public AttributeValueItem SelectionRule { set; get; }

        /// <summary>
        /// 保單有效期間
        /// </summary>
        public Nullable<int> InitialPremRenewYrs { set; get; }

        /// <summary>
        /// 保單保證有效期
        /// </summary>
        public Nullable<int> GuarInitRenewYrs { set; get; }

        /// <summary>
        /// 問題件
        /// </summary>
        public List<UnderwritingClassProduct> UnderwritingClassProductList { set; get; }

        /// <summary>
        /// 核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }

        /// <summary>
        /// 底下商品衝突的商品 其實就是顯示招攬條件限制的 key
        /// </summary>
        /// <example>
        /// key:Option_LA016
        /// value:額外增加保險
        /// </example>
        public List<ConflictObjectInfo> ConflictObjectInfoList { set; get; }

        /// <summary>
        /// Requisite:必要條件
        /// </summary>
        public List<RequisiteObjectInfo> RequisiteObjectInfoList { set; get; }

        /// <summary>
        /// Hides the inherited member. The constructor stores the rider-option extension type,
        /// whose fields readers reach by name.
        /// </summary>
        new public dynamic OLifEExtension { set; get; }

        /// <summary>
        /// 最高體況（下游的 service 會同時使用兩個欄位，CovOptionProduct 和 CoverageProduct）
        /// </summary>
        public AttributeValueItem MaxTableOnParent { get; set; }

        /// <summary>
        /// 單位限制：最大加費
        /// </summary>
        public Nullable<decimal> MaxFlatExtraOnParent { set; get; }


        /// <summary>
        /// MaturityAge, MaturityDuration, the renewal years and MaxFlatExtraOnParent are nullable
        /// and stay null when unset. MaxCovInstances is an int and reads as 0 when unset.
        /// </summary>
        public CovOptionProduct()
        {
            this.CovUnitType = new AttributeValueItem();
            this.CovScope = new AttributeValueItem();
            this.MaxTableRating = new AttributeValueItem();
            this.LifeCovOptTypeCode = new AttributeValueItem();
            this.MaturityAgeUse = new AttributeValueItem();
            this.SelectionRule = new AttributeValueItem();


            this.UnderwritingClassProductList = new List<UnderwritingClassProduct>();

            this.JurisdictionApprovalList = new List<JurisdictionApproval>();

            this.ConflictObjectInfoList = new List<ConflictObjectInfo>();

            // The requisite list starts empty, like the conflict list, so an empty list means
            // there are no prerequisites and no conflicts.
            this.RequisiteObjectInfoList = new List<RequisiteObjectInfo>();

            this.OLifEExtension = new Core.Models.ACORD2.Extensions.CovOptionProductOLifEExtension();

            // This pairs with MaxFlatExtraOnParent. Only the table-rating holder is pre-created.
            // The flat-extra limit stays null.
            this.MaxTableOnParent = new AttributeValueItem();
        }
    }

    /// <summary>
    /// 性別
    /// </summary>
    public class IssueGender : AttributeValueItem
    {
    }
}
