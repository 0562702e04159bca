using VALVIVIO.IPA.Calculation.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;
using System.Collections.Generic;
using System.Linq;
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    /// <summary>
    /// Builds projection-wide total columns from the per-coverage columns of each coverage. Every
    /// method appends its result to context.Tableau, so calling a method twice stores a duplicate
    /// column.
    /// </summary>
    public class CalculColonneProjGlobale : ICalculColonneProjGlobale
    {
        /// <summary>
        /// Sums the yearly premiums of health and medical expense coverages, year by year, from
        /// year 1 to FinProjectionIllustration.
        /// </summary>
        public IColonne PrimeAnnuelleTotaleBaseSante(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Récupérer les colonnes PrimeAnnuelle dans le contexte crée et stockée dans les couvertures
            IColonne[] colInfo =
                couvertures
                    .Select(couv => couv.DonneesCouvCourante)
                    .Where(d => d.FamilleProtection == TypeProtection.Sante_Frais_Medicaux)
                    .Select(x => x.TableauColonne)
                    .SelectMany(x => x.ColonneElements).Where(x => x.Id == "PrimeAnnuelle")
                    .ToArray();

            // Créer nouvelle colonne
            IColonne colPrimeAnnuelleTotale = Colonne.Creer(dureeMaximale, "PrimeAnnuelleTotaleBaseSante");

            // Calcule et stocke la somme des primes annual pour toutes les couvertures
            // dans la nouvelle colonne
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                // Each matching column is added once, so a coverage holding several PrimeAnnuelle
                // columns counts all of them. With no health coverage, every year sums to zero.
                colPrimeAnnuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeAnnuelleTotale);
            return colPrimeAnnuelleTotale;
        }


        /// <summary>
        /// Builds running premium totals from colPrimeTotal over the projection. colPrimeTotal is
        /// read through GestionListeValeur.ObtenirElement for every year up to
        /// FinProjectionIllustration.
        /// </summary>
        public IColonne PrimeCumulativeTotale(IColonne colPrimeTotal, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Créer nouvelle colonne
            IColonne colPrimeCumulativeTotale = IPA.Service.Calcul.BusinessEntities.Colonne.Creer("PrimeCumulativeTotale");

            // Doit commencer à la première année
            for (int i = 1; i <= dureeMaximale; i++)
            {
                // Où i est la première année on renvoie la même valeur de ColPrimeTotal
                if (i == 1)
                {
                    // The column starts with year 1 unchanged. For example, yearly totals of 100,
                    // 100 and 120 give 100, 200 and 320.
                    colPrimeCumulativeTotale.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeTotal, 1));
                }
                else
                {
                    // Pour les i suivants on fait la somme des élements de ColPrimeTotal de la durée en cours
                    // avec ceux de la durée précédente
                    colPrimeCumulativeTotale.Elements.Add(GestionListeValeur.ObtenirElement(colPrimeTotal, i) + GestionListeValeur.ObtenirElement(colPrimeCumulativeTotale, i - 1));
                }
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeCumulativeTotale);
            return colPrimeCumulativeTotale;
        }

        /// <summary>
        /// Sums the monthly premiums of all coverages, whatever their family, for the first year
        /// only.
        /// </summary>
        public IColonne PrimeMensuelleTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = 1;

            // Créer nouvelle colonne
            IColonne colPrimeMensuelleTotale = Colonne.Creer(dureeMaximale, "PrimeMensuelleTotale");

            // This query is deferred, so it runs again each time Sum is called. The columns are
            // summed only for year 1, because dureeMaximale is fixed at 1 here.
            var colInfo = from x in couvertures
                          from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                          where y.Id == "PrimeMensuelle"
                          select y;

            // Calcule et stocke la somme des primes mensuelles
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                colPrimeMensuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeMensuelleTotale);
            return colPrimeMensuelleTotale;
        }


        /// <summary>
        /// Cette fonction permet d'ajouter la prime mensuelle totale par type de produit dans le context.
        /// </summary>
        /// <param name="couvertures">les couvertures associées au contrat en cours.</param>
        /// <param name="context">Objet de type IProjectionGlobaleContext contenant les informations nécessaire pour effectuer cette fonction.</param>
        /// <code>
        /// La fonction permet generer une colonne par type de produit contenant toutes les primes mensuelles.
        /// Par example :
        /// si on a le type de produit numéro 2, la colonne generée contiendra les primes mensuelles des couvertures ayant ce type de produit.
        /// </code>
        /// <returns>IColonne</returns>
        public IEnumerable<IColonne> PrimeMensuelleTotaleAvenant(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Every per-type column covers the full projection, unlike PrimeMensuelleTotale, which
            // holds only year 1.
            var dureeMaximale = context.Durees.FinProjectionIllustration;
            var listColumns = new List<IColonne>();
            // On filtre les couvertures d'épargne, hors assurances temporaires, ayant un type de produit
            var codeTypesProduits = couvertures
                                    .Where(x => x.DonneesCouvCourante.FamilleProtection == TypeProtection.Epargne &&
                                                x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Assurance_temporaire.ToString() &&
                                                x.DonneesCouvCourante.CodeProduit != ProduitsDisponible.Assurance_temporaire_Dotale.ToString() &&
                                                x.DonneesCouvCourante.CodeTypeProduit > 0)
                                    .GroupBy(x => x.DonneesCouvCourante.CodeTypeProduit)
                                    .Select(x => x.First().DonneesCouvCourante.CodeTypeProduit);
            // Pour chacun des types de produit, il faut générer une colonne avec le même type de prime
            foreach (var codeTypeProduit in codeTypesProduits)
            {
                // Every column here shares the same Id, and the product type code is what tells
                // them apart. A lookup by Id alone would find any one of them.
                var colPrimeMensuelleTotale = Colonne.Creer(dureeMaximale, "PrimeMensuelleTotaleAvenant", codeTypeProduit);
                // This matches coverages on the product type code alone. The savings family and
                // product filters above only decide which codes get a column.
                var colInfo = from x in couvertures
                              from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                              where x.DonneesCouvCourante.CodeTypeProduit.Equals(codeTypeProduit) && y.Id == "PrimeMensuelle"
                              select y;

                // On calcule la somme des primes
                for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
                {
                    colPrimeMensuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
                // On stocke les primes dans notre liste qui sera retournée
                listColumns.Add(colPrimeMensuelleTotale);
            }
            // On stocke dans le context les différentes colonnes créées
            if (listColumns.Count > 0)
            {
                context.Tableau.ColonneElements.AddRange(listColumns);
            }
            return listColumns;
        }

        /// <summary>
        /// Same as the yearly health total, but built from the PrimeMensuelle columns of health and
        /// medical expense coverages.
        /// </summary>
        public IColonne PrimeMensuelleTotaleBaseSante(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // Créer nouvelle colonne
            IColonne colPrimeMensuelleTotale = Colonne.Creer(dureeMaximale, "PrimeMensuelleTotaleBaseSante");

            // Récupérer les colonnes PrimeMensuelle
            var colInfo = from x in couvertures
                          from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                          where x.DonneesCouvCourante.FamilleProtection == TypeProtection.Sante_Frais_Medicaux && y.Id == "PrimeMensuelle"
                          select y;

            // Calcule et stocke la somme des primes mensuelles
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                colPrimeMensuelleTotale.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colPrimeMensuelleTotale);
            return colPrimeMensuelleTotale;
        }


        /// <summary>
        /// Cette fonction permet de calculer la réserve théorique totale pour toutes les couvertures et de l'intégrer dans le contexte
        /// </summary>
        /// <param name="couvertures">List des couvertures</param>
        /// <param name="context">Context pour la projection</param>
        /// <returns>Colonne de Réserve théorique total pour toutes les couvertures</returns>
        public IColonne ReserveTheoriqueTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;

            // This stays null when no coverage has a ReserveTheoriqueCouverture column. In that
            // case the table gets no total column, so callers must handle a null result.
            IColonne colReserveTheoriqueTotale = null;

            // Liste des colonnes de réserve théorique total par couverture
            IColonne[] colInfos =
                    couvertures
                        .Select(x => x.DonneesCouvCourante.TableauColonne)
                        .SelectMany(x => x.ColonneElements)
                        .Where(x => x.Id == "ReserveTheoriqueCouverture")
                        .ToArray();

            // Si on a au moins une colonne de réserve théorique contenuant Id avec "ReserveTheoriqueCouverture"
            if (colInfos.Any())
            {
                // on crée une colonne pour la réserve théorique total
                colReserveTheoriqueTotale = Colonne.Creer("ReserveTheoriqueTotale");
                // Unlike the other totals, this column is created without a length, and its
                // elements come only from these Add calls.
                for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
                {
                    // pour chaque durée on calcule la somme des réserves théoriques
                    colReserveTheoriqueTotale.Elements.Add(colInfos.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
                }
                // Ajouter la nouvelle colonne dans le context
                context.Tableau.ColonneElements.Add(colReserveTheoriqueTotale);
            }
            return colReserveTheoriqueTotale;
        }


        /// <summary>
        /// Sums the SurprimeTotaleAnCouv columns of all coverages for each year. A year where no
        /// coverage has such a column gives zero.
        /// </summary>
        public IColonne SurprimeAnnuelleTotale(IEnumerable<ICouverture> couvertures, IProjectionGlobaleContext context)
        {
            // Obtenir les durées
            int dureeMaximale = context.Durees.FinProjectionIllustration;
            // Créer nouvelle colonne
            IColonne colSurprimeAnnuelle = Colonne.Creer(dureeMaximale, "SurprimeAnnuelleTotale");
            // On récupère les colonne(s) contenant l'ID SurprimeTotaleAnCouv
            var colInfo = from x in couvertures
                          from y in x.DonneesCouvCourante.TableauColonne.ColonneElements
                          where y.Id == "SurprimeTotaleAnCouv"
                          select y;

            // Calcule et stocke la somme des surprimes annuelles pour toutes les couvertures
            // dans la nouvelle colonne
            for (int iDuree = 1; iDuree <= dureeMaximale; iDuree++)
            {
                colSurprimeAnnuelle.Elements.Add(colInfo.Sum(x => GestionListeValeur.ObtenirElement(x, iDuree)));
            }

            // Ajouter la nouvelle colonne dans le contexte
            context.Tableau.ColonneElements.Add(colSurprimeAnnuelle);
            return colSurprimeAnnuelle;
        }
    }
}
