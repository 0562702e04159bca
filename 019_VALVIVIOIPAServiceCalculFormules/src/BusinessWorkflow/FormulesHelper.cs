namespace VALVIVIO.IPA.Service.Calcul.Formules.BusinessWorkflow
{
	using System;
	using System.Collections.Generic;

	using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
	using VALVIVIO.IPA.Service.Calcul.Formules.BusinessEntities;
	using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow;

	/// <summary>
	/// Business Workflow
	/// </summary>
	/// <seealso cref="VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow.IFormulesHelper" />
	public class FormulesHelper : IFormulesHelper
	{
		/// <summary>
		/// The oli paymode annual
		/// </summary>
		public const int OliPaymodeAnnual = 1;

		/// <summary>
		/// The oli paymode monthly
		/// </summary>
		public const int OliPaymodeMnthly = 4;

		/// <summary>
		/// Nombre maximal d'iterations
		/// </summary>
		public const int NbMaxInteration = 1000;

		/// <summary>
		/// Code de la plateforme produit VU
		/// </summary>
		private const int PlateformeProduitVU = 1037400002;

		/// <summary>
		/// Calcul de l'IRR
		/// </summary>
		/// <param name="vectCashFlow">   The vect cash flow.</param>
		/// <param name="vectValeurFuture">  The vect valeur future.</param>	
		/// <param name="frequencePaiement">The frequence paiement.</param>
		/// <param name="dureeTotalIllustration">The duree.</param>
		/// <param name="plateformeProduit">  The plateforme.</param>	
		/// <param name="vectParticipationsVerseesEnEspece"> The  versees en espece.</param>
		/// <param name="dureePaiementAbrege">  The duree</param>
		/// <returns>Le retour de l'IRR</returns>
		public List<decimal> CalculIRR(List<decimal> vectCashFlow, List<decimal> vectValeurFuture, int frequencePaiement, int dureeTotalIllustration, int plateformeProduit, List<decimal> vectParticipationsVerseesEnEspece = null, int? dureePaiementAbrege = null)
		{
			// The caller's lists are copied first because the steps below overwrite future values
			// and cash flows in place by 1-based year index.
			var internalVectCashFlow = new List<decimal>();
			var internalVectValeurFuture = new List<decimal>();
			internalVectCashFlow.AddRange(vectCashFlow);
			internalVectValeurFuture.AddRange(vectValeurFuture);

			// For monthly payment the annual cash flow vector is replaced by a 12-per-year monthly
			// vector, so every later step must read it with the same frequency.
			internalVectCashFlow = InitialiserVectCashFlow(internalVectCashFlow, internalVectValeurFuture, frequencePaiement, dureeTotalIllustration, plateformeProduit, vectParticipationsVerseesEnEspece, dureePaiementAbrege);
			return EffectuerCalculTRI(internalVectCashFlow, vectParticipationsVerseesEnEspece, internalVectValeurFuture, frequencePaiement, dureeTotalIllustration);
		}

		/// <summary>
		/// /// The vect cash flow.
		/// </summary>
		/// <param name="vectCashFlow">   The vect cash flow.</param>
		/// <param name="vectValeurFuture">  The vect valeur future.</param>
		/// <param name="frequencePaiement">The frequence paiement.</param>
		/// <param name="dureeTotalIllustration">The duree total illustration.</param>
		/// <param name="plateformeProduit">The plateforme produit.</param>	
		/// <param name="vectParticipationsVerseesEnEspece"> The  versees en espece.</param>
		/// <param name="dureePaiementAbrege"> The duree  paiement abrege.</param>
		/// <returns>Les vecteurs initialise</returns>
		private static List<decimal> InitialiserVectCashFlow(List<decimal> vectCashFlow, List<decimal> vectValeurFuture, int frequencePaiement, int dureeTotalIllustration, int plateformeProduit, List<decimal> vectParticipationsVerseesEnEspece, int? dureePaiementAbrege)
		{
			List<decimal> vectCashFlowMensuel = new List<decimal>();
			// Years run from 1 to dureeTotalIllustration; a zero or negative duration leaves both
			// vectors unchanged and yields an empty IRR list.
			for (var iDureeIllustration = 1; iDureeIllustration <= dureeTotalIllustration; iDureeIllustration++)
			{
				InitialiserVecPrimeAnnuelleDuree(vectCashFlow, vectValeurFuture, frequencePaiement, plateformeProduit, vectParticipationsVerseesEnEspece, dureePaiementAbrege, iDureeIllustration, vectCashFlowMensuel);
			}

			// Only the monthly branch fills vectCashFlowMensuel; on annual payment it stays empty
			// and the updated annual vector is returned.
			if (frequencePaiement == OliPaymodeMnthly)
			{
				vectCashFlow = vectCashFlowMensuel;
			}
			return vectCashFlow;
		}

		/// <summary>
		/// Initialise les vecteurs
		/// </summary>
		/// <param name="vectCashFlow"> The vect cash flow.</param>
		/// <param name="vectValeurFuture">   The vect valeur future.</param>
		/// <param name="frequencePaiement">The  frequence paiement.</param>
		/// <param name="plateformeProduit"> The  plateforme produit.</param>
		/// <param name="vectParticipationsVerseesEnEspece">L'  versees en espece.</param>
		/// <param name="dureePaiementAbrege">  The duree paiement abrege.</param>
		/// <param name="iDureeIllustration">The i duree illustration.</param>
		/// <param name="vectCashFlowMensuel"> The vect cash flow mensuel.</param>
		private static void InitialiserVecPrimeAnnuelleDuree(List<decimal> vectCashFlow, List<decimal> vectValeurFuture, int frequencePaiement, int plateformeProduit, List<decimal> vectParticipationsVerseesEnEspece, int? dureePaiementAbrege, int iDureeIllustration, List<decimal> vectCashFlowMensuel)
		{
			var elementValeurFuture = GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration);
			var elementParticipationVersees = GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspece, iDureeIllustration);

			// Cash dividends of the year are added to the future value, so the value compared
			// against premiums includes what was paid out in cash.
			var montant = elementValeurFuture + elementParticipationVersees;

			GestionListeValeur.MettreAJourElement(vectValeurFuture, iDureeIllustration, montant);

			if (frequencePaiement == OliPaymodeMnthly)
			{
				BoucleInitialisationMensuelle(vectCashFlow, plateformeProduit, vectParticipationsVerseesEnEspece, dureePaiementAbrege, iDureeIllustration, vectCashFlowMensuel);
			}
			else
			{
				var elementCashFlow = GestionListeValeur.ObtenirElement(vectCashFlow, iDureeIllustration);
				// The annual premium is reduced by the previous year's cash dividend, read at
				// index year minus one; for year 1 that read returns 0.
				elementParticipationVersees = GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspece, iDureeIllustration - 1);

				montant = elementCashFlow - elementParticipationVersees;

				GestionListeValeur.MettreAJourElement(vectCashFlow, iDureeIllustration, montant);
			}
		}

		/// <summary>
		/// Boucle sur pour initialiser  les Vecteurs de Mensuel
		/// </summary>
		/// <param name="vectCashFlow">  The vect cash flow.</param>	
		/// <param name="plateformeProduit">The plateforme.</param>	
		/// <param name="vectParticipationsVerseesEnEspece">L' versees espece.</param>
		/// <param name="dureePaiementAbrege"> Le  paiement abrege.</param>	
		/// <param name="iDureeIllustration">duree  illustration actuelle.</param>
		/// <param name="vectCashFlowMensuel">  Le vect.</param>
		private static void BoucleInitialisationMensuelle(List<decimal> vectCashFlow, int plateformeProduit, List<decimal> vectParticipationsVerseesEnEspece, int? dureePaiementAbrege, int iDureeIllustration, List<decimal> vectCashFlowMensuel)
		{
			for (var iMois = 1; iMois <= 12; iMois++)
			{
				// Month index across the whole illustration: year 3, month 2 gives 2 + 2 * 12 =
				// 26.
				var dureeMensuelleEnCours = iMois + ((iDureeIllustration - 1) * 12);
				if (plateformeProduit == PlateformeProduitVU)
				{
					// On the VU platform the input vector is read as already monthly and is copied
					// month by month without change.
					var cashFlow = GestionListeValeur.ObtenirElement(vectCashFlow, dureeMensuelleEnCours);
					GestionListeValeur.MettreAJourElement(vectCashFlowMensuel, dureeMensuelleEnCours, cashFlow);
				}
				else
				{
					InitialisationMensuelleNonVU(vectCashFlow, vectParticipationsVerseesEnEspece, dureePaiementAbrege, iDureeIllustration, vectCashFlowMensuel, iMois, dureeMensuelleEnCours);
				}
			}
		}

		/// <summary>
		/// Si cheque different je vois Initialisation  les vecteurs de mensuel
		/// </summary>
		/// <param name="vectCashFlow">   The vect cash flow.</param>	
		/// <param name="vectParticipationsVerseesEnEspece">The vect espece.</param>
		/// <param name="dureePaiementAbrege">  The duree paiement.</param>
		/// <param name="iDureeIllustration">  The duree illustration.</param>		
		/// <param name="vectCashFlowMensuel">  The cash flow mensuel.</param>
		/// <param name="iMois">Le mois.</param>
		/// <param name="dureeMensuelleEnCours">  In durée mensuel.</param>
		private static void InitialisationMensuelleNonVU(List<decimal> vectCashFlow, List<decimal> vectParticipationsVerseesEnEspece, int? dureePaiementAbrege, int iDureeIllustration, List<decimal> vectCashFlowMensuel, int iMois, int dureeMensuelleEnCours)
		{
			if (iMois == 1)
			{
				InitialisationMensuelleNonVUMois1(vectCashFlow, vectParticipationsVerseesEnEspece, dureePaiementAbrege, iDureeIllustration, vectCashFlowMensuel, dureeMensuelleEnCours);
			}
			else
			{
				InitialisationMensuelleNonVuMoisPlusGrandQueUn(vectCashFlow, dureePaiementAbrege, iDureeIllustration, vectCashFlowMensuel, dureeMensuelleEnCours);
			}
		}

		/// <summary>
		/// Si le mois est 1 on Initialise  les vecteurs de mensuel
		/// </summary>
		/// <param name="vectCashFlow">  The vect cash flow.</param>
		/// <param name="vectParticipationsVerseesEnEspece"> The vect espece.</param>
		/// <param name="dureePaiementAbrege">The duree paiement.</param>
		/// <param name="iDureeIllustration">  The  illustration.</param>
		/// <param name="vectCashFlowMensuel"> the cash flow mensuel.</param>
		/// <param name="dureeMensuelleEnCours">  the duree  mensuel.</param>
		private static void InitialisationMensuelleNonVUMois1(List<decimal> vectCashFlow, List<decimal> vectParticipationsVerseesEnEspece, int? dureePaiementAbrege, int iDureeIllustration, List<decimal> vectCashFlowMensuel, int dureeMensuelleEnCours)
		{
			// From the abridged payment year onward the whole annual amount lands on month 1;
			// before it the amount is spread as one twelfth per month.
			if(dureePaiementAbrege != null && dureePaiementAbrege > 0 && iDureeIllustration >= dureePaiementAbrege)
			{
				var element = GestionListeValeur.ObtenirElement(vectCashFlow, iDureeIllustration) - GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspece, iDureeIllustration - 1);
				GestionListeValeur.MettreAJourElement(vectCashFlowMensuel, dureeMensuelleEnCours, element);
			}
			else
			{
				// Example: an annual premium of 1200 with a previous cash dividend of 50 gives
				// month 1 = 100 - 50 = 50.
				var element = GestionListeValeur.ObtenirElement(vectCashFlow, iDureeIllustration) / 12 - GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspece, iDureeIllustration - 1);
				GestionListeValeur.MettreAJourElement(vectCashFlowMensuel, dureeMensuelleEnCours, element);
			}
		}

		/// <summary>
		/// Si le mois etait plus grand que un on  met a jour les vectors de mensuel
		/// </summary>
		/// <param name="vectCashFlow">   The vect cash flow.</param>
		/// <param name="dureePaiementAbrege">The  paiement.</param>
		/// <param name="iDureeIllustration">The i duree illustration.</param>
		/// <param name="vectCashFlowMensuel">  the cash flow mensuel.</param>
		/// <param name="dureeMensuelleEnCours">  the duree en cours mensuel.</param>
		private static void InitialisationMensuelleNonVuMoisPlusGrandQueUn(List<decimal> vectCashFlow, int? dureePaiementAbrege, int iDureeIllustration, List<decimal> vectCashFlowMensuel, int dureeMensuelleEnCours)
		{
			// Once the abridged payment year is reached, months 2 to 12 carry nothing because
			// month 1 took the whole year.
			if(dureePaiementAbrege != null && dureePaiementAbrege > 0 && iDureeIllustration >= dureePaiementAbrege)
			{
				decimal element = 0;
				GestionListeValeur.MettreAJourElement(vectCashFlowMensuel, dureeMensuelleEnCours, element);
			}
			else
			{
				var element = GestionListeValeur.ObtenirElement(vectCashFlow, iDureeIllustration) / 12;
				GestionListeValeur.MettreAJourElement(vectCashFlowMensuel, dureeMensuelleEnCours, element);
			}
		}

		/// <summary>
		/// Effectuers the calcul tri.
		/// </summary>
		/// <param name="vectCashFlow">les vect de cashflow.</param>
		/// <param name="vectParticipationsVerseesEnEspece">N'input vect espece</param>
		/// <param name="vectValeurFuture">les vects future.</param>
		/// <param name="frequencePaiement">The frequence.</param>
		/// <param name="dureeTotalIllustration">The duree totale.</param>
		/// <returns>L'effectuation de calcul</returns>
		private List<decimal> EffectuerCalculTRI(List<decimal> vectCashFlow, List<decimal> vectParticipationsVerseesEnEspece, List<decimal> vectValeurFuture, int frequencePaiement, int dureeTotalIllustration)
		{
			var vectIRR = new List<decimal>();
			var internalVectCashFlowCumul = new List<decimal>();
			var internalVectParticipationsVerseesEnEspeceCumul = new List<decimal>(); 

			for (var iDureeIllustration = 1; iDureeIllustration <= dureeTotalIllustration; iDureeIllustration++)
			{
				// Cumulative totals are built year by year, so year n reads the running sum stored
				// at index n - 1 of the list appended so far.
				RetourVectsCumul vectCumul = ObtenirPrimeAnnuelleCumul(vectCashFlow, vectParticipationsVerseesEnEspece, internalVectCashFlowCumul, internalVectParticipationsVerseesEnEspeceCumul, iDureeIllustration, frequencePaiement);

				internalVectCashFlowCumul.Add(vectCumul.VectCashFlowCumulCourant);
				internalVectParticipationsVerseesEnEspeceCumul.Add(vectCumul.VectParticipationsVerseesEnEspeceCumulCourant);

				decimal irr;
				try
				{
					irr = CalcullIRRCourant(vectCashFlow, internalVectCashFlowCumul, internalVectParticipationsVerseesEnEspeceCumul, vectValeurFuture, frequencePaiement, iDureeIllustration);
				}
				catch (OverflowException)
				{
					irr = -99.99M;
				}

				// The percent value, rounded to two decimals, is turned back into a rate: 5.25
				// becomes 0.0525.
				irr = irr / 100;

				vectIRR.Add(irr);
			}

			return vectIRR;
		}

		/// <summary>
		/// Obtenir la prime Annuelle des vecteurs
		/// </summary>
		/// <param name="vectCashFlow">les vects de cashflow.</param>
		/// <param name="vectParticipationsVerseesEnEspece">Les versees en espece.</param>
		/// <param name="vectCashFlowCumul">les vect cash cumul.</param>
		/// <param name="vectParticipationsVerseesEnEspeceCumul">la participation verse espece </param>
		/// <param name="iDureeIllustration">La duree illustration.</param>
		/// <param name="frequencePaiement">La  fequence paiement.</param>
		/// <returns>La prime annuelle.</returns>
		private RetourVectsCumul ObtenirPrimeAnnuelleCumul(List<decimal> vectCashFlow, List<decimal> vectParticipationsVerseesEnEspece, List<decimal> vectCashFlowCumul, List<decimal> vectParticipationsVerseesEnEspeceCumul, int iDureeIllustration, int frequencePaiement)
		{
			var retourVectsCumul = new RetourVectsCumul();

			RetourPrimeEtParticipationVersee primeAnnuellePrimePVE = ObtenirPrimeAnnuelleDureeX(vectCashFlow, vectParticipationsVerseesEnEspece, iDureeIllustration, frequencePaiement);
			retourVectsCumul.VectCashFlowCumulCourant = primeAnnuellePrimePVE.PrimeAnnuelle + GestionListeValeur.ObtenirElement(vectCashFlowCumul, iDureeIllustration - 1);
			retourVectsCumul.VectParticipationsVerseesEnEspeceCumulCourant = primeAnnuellePrimePVE.PrimePVE + GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspeceCumul, iDureeIllustration - 1);
			return retourVectsCumul;
		}

		/// <summary>
		/// Obtenir la prime annuelle et PVE Ls for frequency
		/// </summary>
		/// <param name="vectCashFlow">Les vect cashflow.</param>
		/// <param name="vectParticipationsVerseesEnEspece">Les vect espece.</param>
		/// <param name="iDureeIllustration">La  duree illustration.</param>
		/// <param name="frequencePaiement">La  fequence paiement.</param>
		/// <returns>Les retour</returns>
		private RetourPrimeEtParticipationVersee ObtenirPrimeAnnuelleDureeX(List<decimal> vectCashFlow, List<decimal> vectParticipationsVerseesEnEspece, int iDureeIllustration, int frequencePaiement)
		{
			var primeAnnuellePrimePVE = new RetourPrimeEtParticipationVersee();
			primeAnnuellePrimePVE.PrimeAnnuelle = 0;
			primeAnnuellePrimePVE.PrimePVE = 0;
			if (frequencePaiement == OliPaymodeMnthly)
			{
				for (var iMois = 1; iMois <= 12; iMois++)
				{
					// Twelve monthly cash flows are summed to give the year's premium; year 2
					// reads monthly indexes 13 to 24.
					primeAnnuellePrimePVE.PrimeAnnuelle = primeAnnuellePrimePVE.PrimeAnnuelle + GestionListeValeur.ObtenirElement(vectCashFlow, ((iDureeIllustration - 1) * 12) + iMois);
				}
			}
			else
			{
				primeAnnuellePrimePVE.PrimeAnnuelle = GestionListeValeur.ObtenirElement(vectCashFlow, iDureeIllustration);
			}

			// The cash dividend is read for the same year here, whereas the cash flow adjustments
			// above use the previous year.
			primeAnnuellePrimePVE.PrimePVE = GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspece, iDureeIllustration);
			return primeAnnuellePrimePVE;
		}

		/// <summary>
		/// Calcul du IRR courant
		/// </summary>
		/// <param name="vectCashFlow">  les vect cashflow.</param>
		/// <param name="vectCashFlowCumul">les vect cumul.</param>
		/// <param name="vectParticipationsVerseesEnEspeceCumul">Les versees en espece</param>
		/// <param name="vectValeurFuture"> les vects future.</param>
		/// <param name="frequencePaiement">Les frequence paiement.</param>
		/// <param name="iDureeIllustration">La  duree illustration.</param>
		/// <returns>@IRR COURANT</returns>
		private decimal CalcullIRRCourant(List<decimal> vectCashFlow, List<decimal> vectCashFlowCumul, List<decimal> vectParticipationsVerseesEnEspeceCumul, List<decimal> vectValeurFuture, int frequencePaiement, int iDureeIllustration)
		{
			// When the future value of the year is zero, the year gets the floor of -99.99
			// percent.
			decimal irr = -99.99M;

			//on ne calcule le IRR que s'il y a une valeur future (s'il y a au moins une valeur future)
			if (GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration) != 0)
			{
				// First guess from a single-sum growth rate over n years: (FV + dividends) /
				// (premiums + dividends) = 2 over 10 years gives 2^(1/10) - 1, about 0.0718.
				decimal interetCible = (decimal)Math.Pow(Convert.ToDouble((GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration) + GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspeceCumul, iDureeIllustration - 1)) / (GestionListeValeur.ObtenirElement(vectCashFlowCumul, iDureeIllustration) + GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspeceCumul, iDureeIllustration - 1))), 1 / Convert.ToDouble(iDureeIllustration)) - 1;
				// Second starting point uses n/2 years, giving the secant method two distinct
				// rates; with a ratio of 2 over 10 years it is 2^(1/5) - 1, about 0.1487.
				decimal interetPourCalculDerivee = (decimal)Math.Pow(Convert.ToDouble((GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration) + GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspeceCumul, iDureeIllustration - 1)) / (GestionListeValeur.ObtenirElement(vectCashFlowCumul, iDureeIllustration) + GestionListeValeur.ObtenirElement(vectParticipationsVerseesEnEspeceCumul, iDureeIllustration - 1))), 1 / Convert.ToDouble(iDureeIllustration / 2.0)) - 1;
				decimal x0 = CalculValeurCibleXi(vectCashFlow, GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration), interetCible, frequencePaiement, iDureeIllustration);
				decimal x1 = CalculValeurCibleXi(vectCashFlow, GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration), interetPourCalculDerivee, frequencePaiement, iDureeIllustration);

				decimal interetCorrecteur = CalculerX1(vectCashFlow, x0, x1, interetCible, interetPourCalculDerivee, GestionListeValeur.ObtenirElement(vectValeurFuture, iDureeIllustration), frequencePaiement, iDureeIllustration);
				// x0 and x1 are the residuals at the two guesses; CalculerX1 takes them as
				// valeurCibleX0 and valeurCibleX1 with the rates after them.
				irr = ((interetCorrecteur) * 100).RoundExacte(2);

				// IRR valeur arrondie a deux chiffres decimals car l'application ne peut pas afficher plus de deux decimales de toute facon. On borne le resultat 
				// pour eviter un overflow.
				if (irr < -99.99M)
				{
					irr = -99.99M;
				}
				else if (irr > 999.99M)
				{
					irr = 999.99M;
				}
			}

			return irr;
		}

		/// <summary>
		/// Calcul la valeur cible de xi
		/// </summary>
		/// <param name="vectCashFlow">les vect cash flow.</param>
		/// <param name="valeurFuture"> La valeur future.</param>
		/// <param name="xi">Le parametre Xi.</param>
		/// <param name="frequencePaiement">Les frequence paiement.</param>
		/// <param name="iDureeIllustration">La duree illustration.</param>
		/// <returns>LA VALEUR CIBLE DE XI</returns>
		private decimal CalculValeurCibleXi(List<decimal> vectCashFlow, decimal valeurFuture, decimal xi, int frequencePaiement, int iDureeIllustration)
		{
			var valeurCible = 0M;

			for (var iDureeCourante = 1; iDureeCourante <= iDureeIllustration; iDureeCourante++)
			{
				valeurCible = ObtenirValeurCibleCourant(valeurCible, vectCashFlow, iDureeCourante, xi, frequencePaiement, iDureeIllustration);
			}

			valeurCible -= valeurFuture;
			return valeurCible;
		}

		/// <summary>
		/// /// Le calcul Calcul x1
		/// </summary>
		/// <param name="vectCashFlow">les vect cash flow.</param>
		/// <param name="valeurCibleX0">Valeur cible X0.</param>
		/// <param name="valeurCibleX1">Valeur cible X1.</param>
		/// <param name="x0">     le X0.</param>
		/// <param name="x1">     le X1.</param>
		/// <param name="valeurFuture">la valeur future.</param>
		/// <param name="frequencePaiement">la frequence paiement.</param>
		/// <param name="iDureeIllustration">la duree illustration.</param>
		/// <returns>ilteratif de Calcul des 1</returns>
		private decimal CalculerX1(List<decimal> vectCashFlow, decimal valeurCibleX0, decimal valeurCibleX1, decimal x0, decimal x1, decimal valeurFuture, int frequencePaiement, int iDureeIllustration)
		{
			// Secant iteration on rate: stops when the accumulated premiums miss the future value
			// by at most 0.001, or after NbMaxInteration steps with -99.99 returned.
			int i = 0;
			// Starts at -1 so the loop always runs at least once.
			decimal valeurCibleX2 = -1;
			while (Math.Abs(valeurCibleX2) > 0.001M)
			{
				i++;
				if (i > NbMaxInteration)
				{
					return -99.99M;
				}

				decimal xi = valeurCibleX1 - valeurCibleX0;

				// on s'eloigne de la valeur 0
				//  afin de s'assurer que l'on divisera pas par un nombre se rapprochant de la valeur "0"
				if (Math.Abs(xi) < 0.01M)
				{
					// The floor replaces any small difference with 0.01 of the same sign, so the
					// step keeps its direction near convergence.
					xi = xi < 0 ? -0.01M : 0.01M;
				}

				// Secant step: the new rate is where the line through the last two (rate,
				// residual) points crosses zero.
				decimal x2 = x1 - (valeurCibleX1 * (x1 - x0)) / xi;

				valeurCibleX2 = CalculValeurCibleXTemp(vectCashFlow, iDureeIllustration, x2, frequencePaiement) - valeurFuture;

				valeurCibleX0 = valeurCibleX1;
				valeurCibleX1 = valeurCibleX2;

				x0 = x1;
				x1 = x2;
			}

			return x1;
		}

		/// <summary>
		/// /// Effectuer la valeur cible Xtemp de calcul
		/// </summary>
		/// <param name="vectCashFlow">Les cash flow.</param>
		/// <param name="iDureeIllustration">la duree illustration.</param>
		/// <param name="interetCible">l'interet cible .</param>
		/// <param name="frequencePaiement">la frequence paiement.</param>
		/// <returns>LA VALEUR CIBLE</returns>
		private decimal CalculValeurCibleXTemp(List<decimal> vectCashFlow, int iDureeIllustration, decimal interetCible, int frequencePaiement)
		{
			decimal valeurCible = 0;
			for (var iDureeCourante = 1; iDureeCourante <= iDureeIllustration; iDureeCourante++)
			{
				valeurCible = ObtenirValeurCibleCourant(valeurCible, vectCashFlow, iDureeCourante, interetCible, frequencePaiement, iDureeIllustration);
			}

			return valeurCible;
		}

		/// <summary>
		/// Obtiens la valeur cible courante
		/// </summary>
		/// <param name="valeurCible">Valeur cible.</param>
		/// <param name="vectCashFlow">Le vectcashflow.</param>
		/// <param name="iDuree"> la duree.</param>
		/// <param name="interet">L'interet.</param>
		/// <param name="frequencePaiement">Le   la frequence paiement.</param>
		/// <param name="iDureeIllustration"> La duree illustration.</param>
		/// <returns>LA VALEUR CIBLE COURANTE</returns>
		private decimal ObtenirValeurCibleCourant(decimal valeurCible, List<decimal> vectCashFlow, int iDuree, decimal interet, int frequencePaiement, int iDureeIllustration)
		{
			switch (frequencePaiement)
			{
				case OliPaymodeAnnual:
					// Each annual premium accrues to the end of the year paid, so year 1 of a
					// 10-year span grows for 10 periods: (1 + i)^10.
					valeurCible += GestionListeValeur.ObtenirElement(vectCashFlow, iDuree) * (decimal)Math.Pow(Convert.ToDouble(1 + interet), iDureeIllustration + 1 - iDuree);
					break;

				case OliPaymodeMnthly:
					for (var iMois = 1; iMois <= 12; iMois++)
					{
						// A monthly premium accrues from its own month: month 7 of year 1 over 10
						// years grows for 10 - 6/12 = 9.5 years.
						valeurCible += GestionListeValeur.ObtenirElement(vectCashFlow, ((iDuree - 1) * 12) + iMois) * (decimal)Math.Pow(Convert.ToDouble(1 + interet), iDureeIllustration + 1 - iDuree - ((iMois - 1) / 12.0));
					}

					break;
			}

			return valeurCible;
		}
	}
}
