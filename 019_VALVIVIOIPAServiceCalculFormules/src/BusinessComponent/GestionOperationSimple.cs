namespace VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent
{
	using System;

	using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;

	/// <summary>
	/// Gestion des operations simples
	/// </summary>
	/// <seealso cref="VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent.IGestionOperationSimple" />
	public class GestionOperationSimple : IGestionOperationSimple
	{
		/// <summary>
		/// Additionner des nombres
		/// </summary>
		/// <param name="valeur1">La premiere valeur</param>
		/// <param name="valeur2">La deuxieme valeur</param>
		/// <returns>Resultat Additionner</returns>
		public decimal Additionner(decimal valeur1, decimal valeur2)
		{
			// Decimal arithmetic throws OverflowException when a result falls outside the decimal
			// range.
			return valeur1 + valeur2;
		}

		/// <summary>
		/// Soustraire  des valeurs
		/// </summary>
		/// <param name="valeur1">La premiere valeur</param>
		/// <param name="valeur2">La deuxieme valeur</param>
		/// <returns>Resultat Soustraire</returns>
		public decimal Soustraire(decimal valeur1, decimal valeur2)
		{
			return valeur1 - valeur2;
		}

		/// <summary>
		/// Multiplier des valeurs
		/// </summary>
		/// <param name="valeur1">La premiere valeur</param>
		/// <param name="valeur2">La deuxieme valeur</param>
		/// <returns>Resultat Multiplier</returns>
		public decimal Multiplier(decimal valeur1, decimal valeur2)
		{
			return valeur1 * valeur2;
		}

		/// <summary>
		/// Diviser les valeurs
		/// </summary>
		/// <param name="valeur1">La premiere valeur</param>
		/// <param name="valeur2">La deuxieme valeur</param>
		/// <returns>Resultat Diviser</returns>
		public decimal Diviser(decimal valeur1, decimal valeur2)
		{
			// A zero divisor throws DivideByZeroException.
			return valeur1 / valeur2;
		}

		/// <summary>
		/// Calcul le minimum des valeurs
		/// </summary>
		/// <param name="valeur1">La premiere valeur</param>
		/// <param name="valeur2">La deuxieme valeur</param>
		/// <returns>Minimum Minimum</returns>
		public decimal Minimum(decimal valeur1, decimal valeur2)
		{
			return Math.Min(valeur1, valeur2);
		}

		/// <summary>
		/// Calcul le maximum des valeurs
		/// </summary>
		/// <param name="valeur1">La premiere valeur</param>
		/// <param name="valeur2">La deuxieme valeur</param>
		/// <returns> Maximum</returns>
		public decimal Maximum(decimal valeur1, decimal valeur2)
		{
			return Math.Max(valeur1, valeur2);
		}
	}
}
