namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
	/// <summary>
	/// Holds count limits on insured persons and on protections, each paired with a flag saying
	/// whether that limit has been reached. The flags are plain settable values, so nothing here
	/// keeps them in step with the counts; whoever sets a count must also set its flag.
	/// </summary>
	public interface ILimites
	{
		#region NbreAssureMinAtteint - NbreAssureMinAtteint

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbreAssureMinAtteint
		/// </summary>
		bool NbreAssureMinAtteint { get; set; }

		#endregion NbreAssureMinAtteint - NbreAssureMinAtteint

		#region NbreAssureMaxAtteint - NbreAssureMaxAtteint

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbreAssureMaxAtteint
		/// </summary>
		bool NbreAssureMaxAtteint { get; set; }

		#endregion NbreAssureMaxAtteint - NbreAssureMaxAtteint

		#region NbrMinimumProtectionAtteint - NbrMinimumProtectionAtteint

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbrMinimumProtectionAtteint
		/// </summary>
		bool NbrMinimumProtectionAtteint { get; set; }

		#endregion NbrMinimumProtectionAtteint - NbrMinimumProtectionAtteint

		#region NbrMaximumProtectionAtteint - NbrMaximumProtectionAtteint

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbrMaximumProtectionAtteint
		/// </summary>
		bool NbrMaximumProtectionAtteint { get; set; }

		#endregion NbrMaximumProtectionAtteint - NbrMaximumProtectionAtteint

		#region NbreAssureMin - NbreAssureMin

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbreAssureMin
		/// </summary>
		int NbreAssureMin { get; set; }

		#endregion NbreAssureMin - NbreAssureMin

		#region NbreAssureMax - NbreAssureMax

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbreAssureMax
		/// </summary>
		int NbreAssureMax { get; set; }

		#endregion NbreAssureMax - NbreAssureMax

		#region NbrMinimumProtection - NbrMinimumProtection

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbrMinimumProtection
		/// </summary>
		int NbrMinimumProtection { get; set; }

		#endregion NbrMinimumProtection - NbrMinimumProtection

		#region NbrMaximumProtection - NbrMaximumProtection

		/// <summary>
		///     Obtient ou définit la valeur indiquant NbrMaximumProtection
		/// </summary>
		int NbrMaximumProtection { get; set; }

		#endregion NbrMaximumProtection - NbrMaximumProtection
	}
}
