#region using directives

using System;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

#endregion using directives

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
	/// <summary>
	/// Pairs a plan-code definition with the DateEffective and DateExpiration that bound it. Both
	/// dates are non-nullable, so an unset bound reads as DateTime.MinValue rather than as null.
	/// </summary>
	public class GestionCodePlanInfo
	{
		#region Properties

		#region IPAGestionCodePlan - IPAGestionCodePlan

		/// <summary>
		///     Obtient ou définit la valeur indiquant IPAGestionCodePlan
		/// </summary>
		public IPAGestionCodePlan IPAGestionCodePlan { get; set; }

		#endregion IPAGestionCodePlan - IPAGestionCodePlan

		#region DateEffective - DateEffective

		/// <summary>
		///     Obtient ou définit la valeur indiquant DateEffective
		/// </summary>
		public DateTime DateEffective { get; set; }

		#endregion DateEffective - DateEffective

		#region DateExpiration - DateExpiration

		/// <summary>
		///     Obtient ou définit la valeur indiquant DateExpiration
		/// </summary>
		public DateTime DateExpiration { get; set; }

		#endregion DateExpiration - DateExpiration

		#endregion Properties
	} // Class: end
} // Namespace: end
