/*
 * Supplies column-name correspondence tables, each an ICorrespondanceColonnes whose Obtenir turns
 * a source column key into an output column name. One class passes every key through unchanged.
 * Each other class holds its own private static dictionary, built once per type and shared by all
 * its instances, and answers by plain lookup. The boolean result tells whether a key is listed: a
 * miss returns false with valeur null, and the pass-through class never returns false.
 */
#region Usings

using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using System.Collections.Generic;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
{
	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class AucuneCorrespondanceColonne : ICorrespondanceColonnes
	{
		/// <summary>
		/// Identity mapping: every key comes back as itself with true, so nothing is renamed or
		/// rejected.
		/// </summary>
		public bool Obtenir(string clef, out string valeur)
		{
			valeur = clef;
			return true;
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieAE : ICorrespondanceColonnes
	{
		/// <summary>
		/// Keys use the default case-sensitive ordinal comparer, and a duplicate key in an
		/// initializer like this one would throw when the type is first initialised. Besides the
		/// year, age, duration and premium entries shared with most tables, this one renames
		/// DateFinPrimes to DateFinPaiementCouverture and maps its own modal premium key to
		/// PrimeAE.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"DateFinPrimes","DateFinPaiementCouverture"},
			{"DateExpiration","DateExpiration"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssurance","MontantAssurance"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleAECumulAnnuelParCouv","PrimeAE"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};

		/// <summary>
		/// Worked example: Obtenir("AgePlusUn") returns true with "Age", while Obtenir("Age")
		/// returns false with null, because only source keys are looked up. A null clef makes
		/// TryGetValue throw ArgumentNullException.
		/// </summary>
		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieVieTemporaire : ICorrespondanceColonnes
	{

		/// <summary>
		/// Uses MontantAssuranceVie as the amount key and adds SurprimeTotale, but has no date
		/// entries and no coverage-specific premium key.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssuranceVie","MontantAssurance"},
			{"SurprimeTotaleModCumulAnnuelParCouv","SurprimeTotale"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"},
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieParticipant : ICorrespondanceColonnes
	{

		/// <summary>
		/// Twelve entries: beyond the SortieVieTemporaire set it keeps SupplementAssurance,
		/// AssuranceLibereeGarantie and ValeurRachatEnPctPrimeCumulative under their own names. It
		/// also renames MontantAssuranceVieGaranti to MontantAssuranceBaseGaranti and
		/// ValeurRachatGarantieAffichage to ValeurRachatGarantie.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssuranceVie","MontantAssurance"},
			{"SupplementAssurance","SupplementAssurance"},
			{"MontantAssuranceVieGaranti","MontantAssuranceBaseGaranti"},
			{"SurprimeTotaleModCumulAnnuelParCouv","SurprimeTotale"},
			{"ValeurRachatGarantieAffichage","ValeurRachatGarantie"},
			{"AssuranceLibereeGarantie","AssuranceLibereeGarantie"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"},
			{"ValeurRachatEnPctPrimeCumulative","ValeurRachatEnPctPrimeCumulative"}
		};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieViePermanent : ICorrespondanceColonnes
	{
		/// <summary>
		/// The SortieParticipant table without SupplementAssurance and MontantAssuranceVieGaranti,
		/// so those two keys return false here.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssuranceVie","MontantAssurance"},
			{"SurprimeTotaleModCumulAnnuelParCouv","SurprimeTotale"},
			{"ValeurRachatGarantieAffichage","ValeurRachatGarantie"},
			{"AssuranceLibereeGarantie","AssuranceLibereeGarantie"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"},
			{"ValeurRachatEnPctPrimeCumulative","ValeurRachatEnPctPrimeCumulative"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieEPI : ICorrespondanceColonnes
	{
		/// <summary>
		/// Keeps MontantAssuranceEPI under its own name instead of mapping it to MontantAssurance,
		/// maps its modal premium key to PrimeEPI, and has no DateFinPrimes or DateExpiration
		/// entry.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssuranceEPI","MontantAssuranceEPI"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleEPICumulAnnuelParCouv","PrimeEPI"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieFRE : ICorrespondanceColonnes
	{
		/// <summary>
		/// Same nine-entry layout as SortieGarantieAE, with PrimeModaleFRECumulAnnuelParCouv mapped
		/// to PrimeFRE.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"DateFinPrimes","DateFinPaiementCouverture"},
			{"DateExpiration","DateExpiration"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssurance","MontantAssurance"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleFRECumulAnnuelParCouv","PrimeFRE"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};


		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieFR : ICorrespondanceColonnes
	{
		/// <summary>
		/// Differs from the FRE table only in its premium key: matching is exact, so
		/// "PrimeModaleFRECumulAnnuelParCouv" misses here and only
		/// "PrimeModaleFRCumulAnnuelParCouv" yields PrimeFR.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"DateFinPrimes","DateFinPaiementCouverture"},
			{"DateExpiration","DateExpiration"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssurance","MontantAssurance"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleFRCumulAnnuelParCouv","PrimeFR"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};
		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieAC : ICorrespondanceColonnes
	{
		/// <summary>
		/// Same nine-entry layout, with the AC modal premium key mapped to PrimeAC.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"DateFinPrimes","DateFinPaiementCouverture"},
			{"DateExpiration","DateExpiration"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssurance","MontantAssurance"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleACCumulAnnuelParCouv","PrimeAC"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieGAE : ICorrespondanceColonnes
	{
		/// <summary>
		/// Same nine-entry layout, with PrimeModaleGAECumulAnnuelParCouv mapped to PrimeGAE.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"DateFinPrimes","DateFinPaiementCouverture"},
			{"DateExpiration","DateExpiration"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssurance","MontantAssurance"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleGAECumulAnnuelParCouv","PrimeGAE"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieGarantieGA : ICorrespondanceColonnes
	{
		/// <summary>
		/// Like the GAE table but keyed on PrimeModaleGACumulAnnuelParCouv; the two premium keys
		/// differ by one letter and never match each other.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"DateFinPrimes","DateFinPaiementCouverture"},
			{"DateExpiration","DateExpiration"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssurance","MontantAssurance"},
			{"PrimeModaleCumulAnnuelParCouv","PrimeAnnuelleVersee"},
			{"PrimeModaleGACumulAnnuelParCouv","PrimeGA"},
			{"PrimeCumulativeCumulAnnuelParCouv","PrimeVerseeCumulative"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieMGLieeGAVGRP : ICorrespondanceColonnes
	{
		/// <summary>
		/// Works on the ...ParCouvLiee keys: MontantAssuranceMGLiee becomes MontantAssuranceMG and
		/// PrimeModaleCumulAnnuelParCouvLiee becomes PrimeTotale. It adds MontantGAV as GAV and the
		/// GAV modal premium as PrimeGAV. It has no cumulative-premium entry, so
		/// PrimeCumulativeCumulAnnuelParCouvLiee returns false here.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssuranceMGLiee","MontantAssuranceMG"},
			{"MontantGAV","GAV"},
			{"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
			{"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
			{"PrimeModaleCumulAnnuelBaseGRPParCouvLiee","PrimeBaseGRP" },
			{"PrimeModaleGAVCumulAnnuelParCouv","PrimeGAV"},
			{"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}

	/// <summary>
	/// Correspondances permettant de récupérer un IAssemblyLine depuis un retour de calcul GAE.
	/// </summary>
	public class SortieMGLieeGMGEGRP : ICorrespondanceColonnes
	{
		/// <summary>
		/// Differs from SortieMGLieeGAVGRP by dropping MontantGAV, using the GMGE modal premium key
		/// for PrimeGMGE, and adding PrimeCumulativeCumulAnnuelParCouvLiee as
		/// PrimeVerseeCumulative.
		/// </summary>
		private static readonly Dictionary<string, string> _dict = new Dictionary<string, string>()
		{
			{"Annee","Annee"},
			{"AgePlusUn","Age"},
			{"Duree","Duree"},
			{"MontantAssuranceMGLiee","MontantAssuranceMG"},
			{"RemboursementDesPrimesParCouvLiee","RemboursementDesPrimes"},
			{"PourcentageRemboursementPrimesParCouvLiee","PourcentageRemboursementPrimes"},
			{"PrimeModaleCumulAnnuelBaseGRPParCouvLiee","PrimeBaseGRP" },
			{"PrimeModaleGMGECumulAnnuelParCouv","PrimeGMGE"},
			{"PrimeModaleCumulAnnuelParCouvLiee","PrimeTotale"},
			{"PrimeCumulativeCumulAnnuelParCouvLiee","PrimeVerseeCumulative"}
	};

		public bool Obtenir(string clef, out string valeur)
		{
			return _dict.TryGetValue(clef, out valeur);
		}
	}
}
