using System;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
	/// <summary>
	/// Default values for a platform, one per product code and protection type. SubType is the only
	/// nullable member; every other value type falls back to its default when left unset.
	/// </summary>
	public interface IValeurParDefautPlateforme
	{
		/// <summary>
		/// The casing of this member name is part of the contract, so implementers must keep it
		/// exactly as written.
		/// </summary>
		CoverageType typeProtection { get; set; }
		#region CoverageProductCodeEnum - CoverageProductCodeEnum

		/// <summary>
		///     Obtient ou définit la valeur indiquant CodeProduit
		/// </summary>
		CoverageProductCode CodeProduit { get; set; }

		#endregion CoverageProductCodeEnum - CoverageProductCodeEnum

		#region ShorName - String

		/// <summary>
		///     Obtient ou définit la valeur indiquant ShorName
		/// </summary>
		string ShorName { get; set; }

		#endregion ShorName - String

		#region TeneurEnum - TeneurEnum

		/// <summary>
		///     Obtient ou définit la valeur indiquant CoverageLivesType
		/// </summary>
		CoverageLivesType CoverageLivesType { get; set; }

		#endregion TeneurEnum - TeneurEnum

		#region InitialGuaranteedPremiumPeriod - Integer

		/// <summary>
		///     Obtient ou définit la valeur indiquant InitialGuaranteedPremiumPeriod
		/// </summary>
		int InitialGuaranteedPremiumPeriod { get; set; }

		#endregion InitialGuaranteedPremiumPeriod - Integer

		#region LevelTermPeriod - Integer

		/// <summary>
		///     Obtient ou définit la valeur indiquant LevelTermPeriod
		/// </summary>
		int LevelTermPeriod { get; set; }

		#endregion LevelTermPeriod - Integer

		#region typeTransaction - CaseTransactionType

		/// <summary>
		///     Obtient ou définit la valeur indiquant typeTransaction
		/// </summary>
		CaseTransactionType typeTransaction { get; set; }

		#endregion typeTransaction - CaseTransactionType

		#region SubTypeCaseTransactionSubType - CaseTransactionSubType?

		/// <summary>
		///     Obtient ou définit la valeur indiquant SubType
		/// </summary>
		CaseTransactionSubType? SubType { get; set; }

		#endregion SubTypeCaseTransactionSubType - CaseTransactionSubType?

		#region Amount - decimal

		/// <summary>
		///     Obtient ou définit la valeur indiquant Amount
		/// </summary>
		decimal Amount { get; set; }

		#endregion Amount - decimal

		#region MnemonicStartAge - MnemonicAge

		/// <summary>
		///     Obtient ou définit la valeur indiquant MnemonicStartAge
		/// </summary>
		MnemonicAge MnemonicStartAge { get; set; }

		#endregion MnemonicStartAge - MnemonicAge

		#region MnemonicEndAge - MnemonicAge

		/// <summary>
		///     Obtient ou définit la valeur indiquant MnemonicEndAge
		/// </summary>
		MnemonicAge MnemonicEndAge { get; set; }

		#endregion MnemonicEndAge - MnemonicAge

		#region RenewalProtectionBenefit - Boolean

		/// <summary>
		///     Obtient ou définit la valeur indiquant RenewalProtectionBenefit
		/// </summary>
		bool RenewalProtectionBenefit { get; set; }

		#endregion RenewalProtectionBenefit - Boolean

		#region EarlyCoverageTermination - Boolean

		/// <summary>
		///     Obtient ou définit la valeur indiquant EarlyCoverageTermination
		/// </summary>
		bool EarlyCoverageTermination { get; set; }

		#endregion EarlyCoverageTermination - Boolean

		#region IPA_OffrePreferentielle - Boolean

		/// <summary>
		///     Obtient ou définit la valeur indiquant IPA_OffrePreferentielle
		/// </summary>
		bool IPA_OffrePreferentielle { get; set; }

		#endregion IPA_OffrePreferentielle - Boolean
	}
}
