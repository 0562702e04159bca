namespace VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent
{
	using System;
	using System.Collections.Generic;

	using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

	/// <summary>
	/// Gestion valeur de liste
	/// </summary>
	public static class GestionListeValeur
	{
		/// <summary>
		/// Obtenir l'element
		/// </summary>
		/// <param name="col">   Les colonnes.</param>
		/// <param name="iDuree">L'ojbet duree.</param>
		/// <returns>L element obtenu</returns>
		public static decimal ObtenirElement(this IColonne col, int iDuree = 1)
		{
			var element = 0M;
			if (col != null)
			{
				element = ObtenirElement(col.Elements, iDuree);
			}

			return element;
		}

		/// <summary>
		/// Obtenir la liste des valeurs
		/// </summary>
		/// <typeparam name="T">Type</typeparam>
		/// <param name="listeValeurs">La liste à obtenir</param>
		/// <param name="iDuree"> Le i duree.</param>
		/// <returns>Une liste de T</returns>
		public static T ObtenirElement<T>(this List<T> listeValeurs, int iDuree)
		{
			var output = default(T);
			if (listeValeurs != null)
			{
				// iDuree is 1-based; 0, negatives and indexes past the end return the default
				// value rather than throwing.
				var i = iDuree - 1;

				if (i >= 0 && listeValeurs.Count > i)
				{
					output = listeValeurs[i];
				}
			}

			return output;
		}

		/// <summary>
		/// Obtenir les element decimals
		/// </summary>
		/// <param name="listeValeurs">Liste des Valeurs.</param>
		/// <param name="iDuree">Une duree</param>
		/// <returns>Une Liste des  decimals</returns>
		public static decimal ObtenirElement(this List<decimal> listeValeurs, int iDuree)
		{
			// A null list or an index out of range reads as 0, which lets callers ask for year 0
			// or absent dividends without checks.
			var output = 0M;
			if (listeValeurs != null)
			{
				var i = iDuree - 1;

				if (i >= 0 && listeValeurs.Count > i)
				{
					output = listeValeurs[i];
				}
			}

			return output;
		}

		/// <summary>
		/// /// Mettre a jours les elements
		/// </summary>
		/// <param name="col">  la col.</param>
		/// <param name="iDuree">La duree.</param>
		/// <param name="valeur">la valeur.</param>
		public static void MettreAJourElement(IColonne col, int iDuree, decimal valeur)
		{
			if (col == null)
			{
				throw new ArgumentException();
			}

			MettreAJourElement(col.Elements, iDuree, valeur);
		}

		/// <summary>
		/// /// Mettre a jours les elements
		/// </summary>
		/// <param name="elements">Les element.</param>
		/// <param name="iDuree"> La duree.</param>
		/// <param name="valeur">La valeur.</param>
		public static void MettreAJourElement(List<decimal> elements, int iDuree, decimal valeur)
		{
			if (elements == null)
			{
				throw new ArgumentException();
			}

			var i = iDuree - 1;
			// Within the current count the value is overwritten; beyond it the list grows, filling
			// any gap with zeros.
			if (elements.Count > i)
			{
				elements[i] = valeur;
			}
			else
			{
				AjouterElement(elements, iDuree, valeur, 0);
			}
		}

		/// <summary>
		/// Ajouter les elements
		/// </summary>
		/// <typeparam name="T">Des types de variable.</typeparam>
		/// <param name="liste">les element de liste.</param>
		/// <param name="iDuree">la Duree.</param>
		/// <param name="valeur"> la Valeur.</param>
		/// <param name="valeurParDefault">La valeur par defaut.</param>
		/// <returns>Les element ajoutés</returns>
		public static T AjouterElement<T>(List<T> liste, int iDuree, T valeur, T valeurParDefault)
		{
			var i = iDuree - 1;

			// Appending exactly at the next index adds the value; a larger index first pads with
			// valeurParDefault up to the slot.
			if (liste != null && liste.Count == i)
			{
				liste.Add(valeur);
			}
			else if (i > liste.Count)
			{
				for (var iMois = liste.Count; iMois < i; iMois++)
				{
					liste.Add(valeurParDefault);
				}

				liste.Add(valeur);
			}
			else
			{
				throw new ArgumentOutOfRangeException();
			}

			return valeur;
		}
	}
}
