/*
 * Works out, for each insured in a request, the requirement codes triggered by their coverages,
 * and collects the ones flagged as policy-level in a single list on the response. The entry point
 * validates the request and maps its values into the XPert value holder. Each insured's coverages
 * are then grouped by protection type with their amounts summed, and each coverage is run through
 * an age-and-amount lookup and a rule-expression evaluator. The collected codes are made distinct
 * and reduced by parent/child relations. Each code then goes to the insured's list or the policy
 * list.
 */
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.ExigenceSelection;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.RelationExigence;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes;
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Affaire
{

    public class ReglesExigencesBw : IReglesExigencesBw
    {
        /// <summary>
        /// Holds mapped state for every step: request values are mapped into it once, coverage
        /// values before each coverage's lookups, and the same instance is handed to the
        /// rule-expression evaluator.
        /// </summary>
        private readonly IValeursXPert _valeursXPert;
        private readonly IReqtsAgeAndAmount _reqtsAgeAndAmount;
        private readonly IReqtsRuleExpressions _reqtsRuleExpression;
        private readonly IExigencesSelection _exigencesSelection;
        private readonly IValidateurRequete _validateurRequete;
        private readonly IRelationsExigence _relationExigence;

        public ReglesExigencesBw(IValeursXPert valeursXPert, IReqtsAgeAndAmount reqtsAgeAndAmount, IReqtsRuleExpressions reqtsRuleExpression,
                                         IExigencesSelection exigencesSelection, IValidateurRequete validateurRequete, IRelationsExigence relationExigence)
        {
            _valeursXPert = valeursXPert;
            _reqtsAgeAndAmount = reqtsAgeAndAmount;
            _reqtsRuleExpression = reqtsRuleExpression;
            _exigencesSelection = exigencesSelection;
            _validateurRequete = validateurRequete;
            _relationExigence = relationExigence;
        }

        /// <summary>
        /// Validation runs first so an empty request is rejected before anything is mapped; the
        /// request mapping must come before ObtenirReponse because later steps read XPert values
        /// from this same holder.
        /// </summary>
        public ObtenirReglesExigencesResponse ObtenirReglesExigences(ObtenirReglesExigencesRequest request)
        {
            _validateurRequete.ValiderRequeteNonVide(request);

            _valeursXPert.MapperValeursRequest(request);

            return ObtenirReponse(request);
        }
        private ObtenirReglesExigencesResponse ObtenirReponse(ObtenirReglesExigencesRequest request)
        {
            // Only Systeme, LigneAffaire and Reseau move on to the rule lookups; they are copied
            // once and shared by all insureds.
            RequeteInfosDTO requeteInfos = InitRequeteInfos(request);
            // The police list is created here, before any insured is processed, so policy-level
            // requirements from all insureds build up in the same list.
            ObtenirReglesExigencesResponse response = InitResponse();
            InsererListeAssuresReponse(request.Assures, requeteInfos, response);
            return response;
        }
        private RequeteInfosDTO InitRequeteInfos(ObtenirReglesExigencesRequest request)
        {
            return new RequeteInfosDTO()
            {
                Systeme = request.Systeme,
                LigneAffaire = request.LigneAffaire,
                Reseau = request.Reseau
            };
        }
        private ObtenirReglesExigencesResponse InitResponse()
        {
            return new ObtenirReglesExigencesResponse()
            {
                Assures = new List<ExigencesAssure>(),
                Police = InitPolice()
            };
        }
        private Police InitPolice()
        {
            return new Police() { Exigences = new List<Exigence>() };
        }

        private void InsererListeAssuresReponse(List<InfoCouvertureAssure> assures, RequeteInfosDTO requeteInfos, ObtenirReglesExigencesResponse response)
        {
            // Insureds are handled in request order, and each one gets an ExigencesAssure even
            // when its list is empty; this order decides which entry is kept first for a
            // policy-level code.
            foreach (InfoCouvertureAssure assure in assures)
            {
                List<Exigence> listeExigencesAssure = ObtenirListeExigencesAssure(assure, requeteInfos, response);
                response.Assures.Add(new ExigencesAssure
                {
                    Identifiant = assure.Identifiant,
                    Exigences = listeExigencesAssure
                });
            }
        }
        private List<Exigence> ObtenirListeExigencesAssure(InfoCouvertureAssure assure, RequeteInfosDTO requeteInfos, ObtenirReglesExigencesResponse response)
        {
            // The summed amounts are written back onto the request's own Couverture objects, so
            // the caller's coverages are changed by this call.
            List<Couverture> listeCouverturesUniques = CombinerCriteresExigences(assure.Couvertures);
            List<CodesExigence> listeReqtsTotal = ObtenirListeReqtsTotal(requeteInfos, assure.Age, listeCouverturesUniques);
            return CreerListeExigencesReponse(listeReqtsTotal, response);
        }
        /// <summary>
        /// Groups coverages by TypeProtection, sums Montant in each group, and gives every coverage
        /// in the group that total. No coverage is removed, so the result has as many entries as
        /// the input, listed group by group. Example: VIE 100000, VIE 50000, INV 2000 become VIE
        /// 150000, VIE 150000, INV 2000.
        /// </summary>
        public List<Couverture> CombinerCriteresExigences(List<Couverture> listeCouvertures)
        {
            Dictionary<string, List<Couverture>> listeTmp = ObtenirListeTmp(listeCouvertures);

            AdditionnerMontantsDeMemeType(listeTmp);

            return CreerListeCouvertAvecAdditionMontants(listeTmp);
        }
        private Dictionary<string, List<Couverture>> ObtenirListeTmp(List<Couverture> listeCouvertures)
        {
            var listeTmp = new Dictionary<string, List<Couverture>>();
            AssignerTypesProtectionAvecCouverture(listeCouvertures, listeTmp);
            return listeTmp;
        }
        private void AssignerTypesProtectionAvecCouverture(List<Couverture> listeCouvertures, Dictionary<string, List<Couverture>> listeTmp)
        {
            foreach (Couverture couv in listeCouvertures)
            {
                // A protection type gets its list the first time it is seen, so coverages keep
                // their input order within each group.
                if (!listeTmp.ContainsKey(couv.TypeProtection))
                {
                    listeTmp.Add(couv.TypeProtection, new List<Couverture>());
                }
                listeTmp[couv.TypeProtection].Add(couv);
            }
        }
        private void AdditionnerMontantsDeMemeType(Dictionary<string, List<Couverture>> listeTmp)
        {
            foreach (string cle in listeTmp.Keys)
            {
                // The whole group is totalled before any amount is overwritten; assigning while
                // summing would add totals that had already replaced the original amounts.
                double additionMontants = ObtenirAdditionMontants(listeTmp[cle]);
                AssignerAdditionMontants(additionMontants, listeTmp[cle]);
            }
        }

        private double ObtenirAdditionMontants(List<Couverture> listeCouvertures)
        {
            double addition = 0;
            foreach (Couverture couv in listeCouvertures)
            {
                addition += couv.Montant;
            }
            return addition;
        }

        private void AssignerAdditionMontants(double additionMontants, List<Couverture> listeCouvertures)
        {
            foreach (Couverture couv in listeCouvertures)
            {
                // Only the Couverture objects are changed, not the dictionary, so writing here
                // while iterating over Keys is allowed.
                couv.Montant = additionMontants;
            }
        }

        private List<Couverture> CreerListeCouvertAvecAdditionMontants(Dictionary<string, List<Couverture>> listeTmp)
        {
            var listeCouverture = new List<Couverture>();
            AjouterCouverturesDeListeTmp(listeTmp, listeCouverture);
            return listeCouverture;
        }

        private void AjouterCouverturesDeListeTmp(Dictionary<string, List<Couverture>> listeTmp, List<Couverture> listeCouverture)
        {
            foreach (string cle in listeTmp.Keys)
            {
                foreach (Couverture couv in listeTmp[cle])
                {
                    listeCouverture.Add(couv);
                }
            }
        }

        private List<CodesExigence> ObtenirListeReqtsTotal(RequeteInfosDTO requeteInfos, int ageAssure, List<Couverture> listeCouverturesUniques)
        {
            List<CodesExigence> listesReqtsTotal = ObtenirListeExigencesAssure(requeteInfos, ageAssure, listeCouverturesUniques);
            // Coverages in one group share type and total, so they can yield the same codes;
            // Distinct removes repeats using CodesExigence's own equality before the parent/child
            // relation step runs on the smaller list.
            listesReqtsTotal = listesReqtsTotal.Distinct().ToList();
            listesReqtsTotal = _relationExigence.EliminerDoublonsParentEnfant(listesReqtsTotal);
            return listesReqtsTotal;
        }
        private List<CodesExigence> ObtenirListeExigencesAssure(RequeteInfosDTO requeteInfos, int age, List<Couverture> listeCouverturesUniques)
        {
            var listeReqtsTotal = new List<CodesExigence>();
            foreach (Couverture couverture in listeCouverturesUniques)
            {
                listeReqtsTotal.AddRange(ObtenirListeReqtsCouverture(couverture, age, requeteInfos));
            }
            return listeReqtsTotal;
        }
        private List<CodesExigence> ObtenirListeReqtsCouverture(Couverture couverture, int age, RequeteInfosDTO requeteInfos)
        {
            // The double amount becomes a decimal for the lookups; a NaN or out-of-range double
            // makes this explicit cast throw OverflowException.
            var ageMontant = new AgeMontantDTO
            {
                Age = age,
                Montant = (decimal)couverture.Montant
            };
            // Maps this coverage's values into the shared holder, so the chart name, request type
            // and plan code read in ObtenirToutesLesExigences are read after this coverage's
            // mapping.
            _valeursXPert.MapperValeursCouverture(requeteInfos.Systeme, couverture);
            return ObtenirToutesLesExigences(couverture.TypeProtection, requeteInfos, ageMontant);
        }
        private List<CodesExigence> ObtenirToutesLesExigences(string typeProtection, RequeteInfosDTO requeteInfos, AgeMontantDTO ageMontant)
        {
            var listeExigences = new List<CodesExigence>();
            InputReqtsAgeAndAmountDTO inputReqtsAgeAndAmount = CreerInputReqtsAgeAndAmountDTO(ageMontant);
            // Age-and-amount results come first, then rule-expression results; the two are joined
            // here without any filtering.
            listeExigences.AddRange(_reqtsAgeAndAmount.ObtenirReqts(inputReqtsAgeAndAmount));

            InputReqtsRuleExpressionDTO inputReqtsRuleExpression = CreerInputReqtsRuleExpression(typeProtection, requeteInfos, ageMontant);
            // The evaluator gets the holder itself rather than values copied out of it, so it
            // works from the same mapped state.
            listeExigences.AddRange(_reqtsRuleExpression.ObtenirReqtsValides(_valeursXPert, inputReqtsRuleExpression));
            return listeExigences;
        }
        private InputReqtsAgeAndAmountDTO CreerInputReqtsAgeAndAmountDTO(AgeMontantDTO ageMontant)
        {
            return new InputReqtsAgeAndAmountDTO
            {
                ChartNameXPert = _valeursXPert.ObtenirValeurXPert(ConstantesExigences.CategoriesAMapper.Chart_Name)?.ToString(),
                TypeDemandeXPert = _valeursXPert.ObtenirValeurXPert(ConstantesExigences.CategoriesAMapper.Type_Demande)?.ToString(),
                PlanCodeXPert = _valeursXPert.ObtenirValeurXPert(ConstantesExigences.CategoriesAMapper.Plan_Code)?.ToString(),
                AgeMontant = ageMontant
            };
        }
        private InputReqtsRuleExpressionDTO CreerInputReqtsRuleExpression(string typeProtection, RequeteInfosDTO requeteInfos, AgeMontantDTO ageMontant)
        {
            return new InputReqtsRuleExpressionDTO
            {
                TypeProtection = typeProtection,
                AgeMontant = ageMontant,
                RequeteInfos = requeteInfos
            };
        }
        private List<Exigence> CreerListeExigencesReponse(List<CodesExigence> listeReqtsTotal, ObtenirReglesExigencesResponse response)
        {
            var listeExigence = new List<Exigence>();
            foreach (CodesExigence reqt in listeReqtsTotal)
            {
                AjouterExigence(listeExigence, response, reqt);
            }
            return listeExigence;
        }
        private void AjouterExigence(List<Exigence> listeExigence, ObtenirReglesExigencesResponse response, CodesExigence reqt)
        {
            // The selection details for each code decide whether it belongs to the policy or to
            // the insured, and supply its type and internal flag.
            DetailsExigence exigence = _exigencesSelection.ObtenirDetailsExigenceSelection(reqt.CodeVALVIVIO);
            if (exigence.NiveauPolice)
            {
                // Policy-level codes go to the shared response list and are left out of the
                // insured's own list.
                AjouterExigenceNiveauPolice(response.Police.Exigences, reqt, exigence.Type, exigence.Interne);
            }
            else
            {
                AjouterExigenceNiveauAssure(listeExigence, reqt, exigence.Type, exigence.Interne);
            }
        }
        /// <summary>
        /// Deduplicated by CodeVALVIVIO only, so the first occurrence in request order wins, across
        /// all insureds. A later entry with the same code but a different CodeAcord is dropped.
        /// </summary>
        private void AjouterExigenceNiveauPolice(List<Exigence> liste, CodesExigence reqt, string type, bool interne)
        {
            if (!VerifierExigenceDejaPresente(liste, reqt))
            {
                liste.Add(new Exigence
                {
                    CodeExigenceVALVIVIO = reqt.CodeVALVIVIO,
                    CodeExigenceAcord = reqt.CodeAcord,
                    TypeExigence = type,
                    ExigenceInterne = interne
                });
            }
        }
        private void AjouterExigenceNiveauAssure(List<Exigence> liste, CodesExigence reqt, string type, bool interne)
        {
            // No presence check is done here: the codes were already made distinct in
            // ObtenirListeReqtsTotal, and each insured gets a new list.
            liste.Add(new Exigence
            {
                CodeExigenceVALVIVIO = reqt.CodeVALVIVIO,
                CodeExigenceAcord = reqt.CodeAcord,
                TypeExigence = type,
                ExigenceInterne = interne
            });
        }

        private bool VerifierExigenceDejaPresente(List<Exigence> liste, CodesExigence reqt)
        {
            foreach (Exigence ex in liste)
            {
                // A linear scan with string equality, so the match is case-sensitive and takes one
                // pass over the policy list for every policy-level code added.
                if (ex.CodeExigenceVALVIVIO == reqt.CodeVALVIVIO)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
