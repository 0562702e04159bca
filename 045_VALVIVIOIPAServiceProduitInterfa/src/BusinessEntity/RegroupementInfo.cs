/*
 * A mutable row linking a protection code to a grouping code and an integer protection-type code.
 */
#region using directives

using System;

#endregion using directives

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
	public class RegroupementInfo
	{
		#region Properties

		#region CodeRegroupement - Integer

		public int CodeRegroupement { get; set; }

		#endregion CodeRegroupement - Integer

		#region CodeProtection - String

		public String CodeProtection { get; set; }

		#endregion CodeProtection - String

		#region CodeTypeProtection - Integer

		/// <summary>
		/// Held as an int rather than the CoverageLivesType enum used in ITypeProtectionInfo.
		/// </summary>
		public int CodeTypeProtection { get; set; }

		#endregion CodeTypeProtection - Integer

		#endregion Properties
	} // Class: end
} // Namespace: end
