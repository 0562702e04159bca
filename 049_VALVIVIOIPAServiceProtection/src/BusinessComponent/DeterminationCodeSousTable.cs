/*
 * Builds the two fixed-width sub-table codes returned as St1 and St2 for a coverage, choosing the
 * logic by product family. Health and dental requests get whole preset codes from the family
 * situation, the first insured's type, the child-count code and the discount flag. Disability
 * requests read the product's CIA definitions, which give a type letter and a 1-based sub-table
 * number and position, and write single characters at those positions. Riders first take their
 * parent coverage's codes through a recursive call, then overlay rider-specific characters. Every
 * helper mutates the same char[][] in place, and slots left unset ('\0') come out as spaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;  
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;
using CoverageProductCode = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class DeterminationCodeSousTable : IDeterminationCodeSousTable
    {
        private readonly IObtenirRenseignementsProfessionnels _obtenirRenseignementsProfessionnels;
        private readonly IProduitGarantie _produitGarantie;
        private readonly IProduitPolice _serviceProduitPolice;
        /// <summary>
        /// St1 is two characters and St2 is three; InitialiserCodeSousTable sizes its arrays from
        /// this, and the rider code copies and pads to these lengths.
        /// </summary>
        private static readonly int[] LongueursCodeSousTable = { 2, 3 };
        private readonly char[] CodeST2SoinsSanteRMC = "095".ToCharArray();
        private readonly char[] CodeST2SoinsSanteRC = "RC".ToCharArray();
        private readonly char[] CodeST2SoinsSante1C = "1C".ToCharArray();
        private readonly char[] CodeST2SoinsSante3C = "3C".ToCharArray();

        /// <summary>
        /// The professional-information service supplies the occupation class, the policy product
        /// service supplies the CIA definitions, and the coverage guarantee service is used only
        /// for the sub-table copy rule in DeterminerCodesSousTableAvenantsSoloSalaire.
        /// </summary>
        public DeterminationCodeSousTable(IProduitPolice serviceProduitPolice, IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels, IProduitGarantie produitGarantie)
        {
            _serviceProduitPolice = serviceProduitPolice;
            _obtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;
            _produitGarantie = produitGarantie;
        }

        /// <summary>
        /// Determiner le code sous table 1 et 2
        /// </summary>
        public ReponseService<DeterminerCodeSousTableReponse> DeterminerCodesSousTable(DeterminerCodeSousTableRequete requete)
        {
            // Any family not matched by the switch keeps these blank arrays, so the response is
            // St1 "  " and St2 "   ".
            char[][] codesSousTable = InitialiserCodeSousTable();

            switch (requete.Famille)
            {
                case PolicyProductType.SoinMedicauxDentaires:
                    codesSousTable = DeterminerCodesSousTablePlateformeSoinsMedicauxDentaires(requete);
                    break;
                case PolicyProductType.ProtectionIncapaciteTemporaireCourteDuree:
                case PolicyProductType.ProtectionIncapaciteTemporaireLongueDuree:
                case PolicyProductType.ProtectionIncapaciteProtectionMedicale:
                    codesSousTable = DeterminerCodesSousTablePlateformeInvalidite(requete);
                    break;

            }

            // Unset '\0' slots become spaces, so a St2 with only position 2 set to 'E' is returned
            // as " E ".
            return new ReponseService<DeterminerCodeSousTableReponse>()
            {
                EstSucces = true,
                Donnees = new DeterminerCodeSousTableReponse()
                {
                    St1 = new string(codesSousTable[0]).Replace('\0', ' '),
                    St2 = new string(codesSousTable[1]).Replace('\0', ' ')
                }
            };
        }

        private char[][] DeterminerCodesSousTablePlateformeInvalidite(DeterminerCodeSousTableRequete requete)
        {

            var couvertureEnCourDeTraitement = requete.Protection;
            var codesSousTable = InitialiserCodeSousTable();
            // Only Donnees is read from the response; the occupation class comes from here.
            ReponseObtenirRenseignementsProfessionnels renseignementProfessionnel = _obtenirRenseignementsProfessionnels.Obtenir(couvertureEnCourDeTraitement.PolicyId, null).Donnees;

            var reponseObjetDefinition = _serviceProduitPolice.ObtenirProduit(couvertureEnCourDeTraitement.Policy.PolicyProductCode, requete.Famille);
            // Each CIA definition carries a type letter, a 1-based sub-table number and a 1-based
            // position, which the helpers use to index codesSousTable.
            List<IPADefinitionCIA> listeIpaDefinitionCia = ((IPAPolicyProductOLifEExtension)reponseObjetDefinition.Donnees.OLifEExtension).IPAInvalidite.IPAListeIPADefinitionCIA;

            // Principal coverages are filled directly. A rider is filled only on policy product
            // "1037400004" and when it is neither Student nor Fps; any other rider keeps both
            // codes blank.
            if (couvertureEnCourDeTraitement.CoverageType == CoverageType.Coverage)
            {
                DeterminerCodesSousTableProtectionPrincipale(couvertureEnCourDeTraitement, renseignementProfessionnel, listeIpaDefinitionCia, codesSousTable);
            }
            else if (couvertureEnCourDeTraitement.Policy.PolicyProductCode == "1037400004" && couvertureEnCourDeTraitement.ProductCode != CoverageProductCode.Student && couvertureEnCourDeTraitement.ProductCode != CoverageProductCode.Fps)
            {
                DeterminerCodesSousTableAvenant(requete, codesSousTable, renseignementProfessionnel, listeIpaDefinitionCia, couvertureEnCourDeTraitement);
            }

            return codesSousTable;
        }

        public void DeterminerCodesSousTableProtectionPrincipale(IPACoverageEx couvertureEnCourDeTraitement, ReponseObtenirRenseignementsProfessionnels renseignementProfessionnels, List<IPADefinitionCIA> listeIpaDefinitionCia, char[][] codesSousTable)
        {
            // FirstOrDefault lets a product lack any of these definitions, and the matching
            // character is then simply left unset.
            var definitionCiaIndemnisation = listeIpaDefinitionCia.FirstOrDefault(x => x.Attributes.IPATypeCIA == "I");
            var definitionCiaAttente = listeIpaDefinitionCia.FirstOrDefault(x => x.Attributes.IPATypeCIA == "A");
            var definitionCiaClasse = listeIpaDefinitionCia.FirstOrDefault(x => x.Attributes.IPATypeCIA == "C");

            // Only the first character of the period or class string is written. A definition with
            // sub-table 2 and position 1 writes into codesSousTable[1][0].
            if (definitionCiaIndemnisation != null)
                codesSousTable[definitionCiaIndemnisation.Attributes.IPANumeroSousTable - 1][definitionCiaIndemnisation.Attributes.IPAPositionSousTable - 1] = couvertureEnCourDeTraitement.PeriodeIndemnisation[0];

            if (definitionCiaAttente != null)
                codesSousTable[definitionCiaAttente.Attributes.IPANumeroSousTable - 1][definitionCiaAttente.Attributes.IPAPositionSousTable - 1] = couvertureEnCourDeTraitement.PeriodeAttente[0];

            if (definitionCiaClasse != null)
                codesSousTable[definitionCiaClasse.Attributes.IPANumeroSousTable - 1][definitionCiaClasse.Attributes.IPAPositionSousTable - 1] = renseignementProfessionnels.ClasseFinaleCalculs[0];
        }

        public void DeterminerCodesSousTableAvenant(DeterminerCodeSousTableRequete requete, char[][] codesSousTable, ReponseObtenirRenseignementsProfessionnels renseignementProfessionnels, List<IPADefinitionCIA> listeIpaDefinitionCia, IPACoverageEx couvertureEnCourDeTraitement)
        {
            // Recurses with the parent as the coverage and the grandparent as its parent. A parent
            // of type Coverage therefore goes through
            // DeterminerCodesSousTableProtectionPrincipale.
            var reponseParent = DeterminerCodesSousTable(new DeterminerCodeSousTableRequete() { Protection = requete.ProtectionParent, ProtectionParent = (IPACoverageEx)requete.ProtectionParent.ParentCoverage, Famille = requete.Famille });
            // The parent's codes are copied first so the overlays below replace only the positions
            // they target. Blank slots arrive here as spaces, not '\0'.
            Array.Copy(reponseParent.Donnees.St1.ToCharArray(), codesSousTable[0], LongueursCodeSousTable[0]);
            Array.Copy(reponseParent.Donnees.St2.ToCharArray(), codesSousTable[1], LongueursCodeSousTable[1]);

            // This must run before the solo-salary step, which tests codesSousTable[1][1] after
            // these overlays.
            DeterminerCodesSousTableAvenantTypeOption(requete, codesSousTable, renseignementProfessionnels, listeIpaDefinitionCia);

            DeterminerCodesSousTableAvenantsSoloSalaire(requete, codesSousTable, renseignementProfessionnels.ClasseProfession);
        }

        public void DeterminerCodesSousTableAvenantTypeOption(DeterminerCodeSousTableRequete requete, char[][] codesSousTable, ReponseObtenirRenseignementsProfessionnels renseignementProfessionnels, List<IPADefinitionCIA> listeIpaDefinitionCia)
        {
            var couvertureEnCourDeTraitement = requete.Protection;
            var couvertureParent = requete.ProtectionParent;

            if (CoverageProductCode.AvenantsIP.Contains(couvertureEnCourDeTraitement.ProductCode))
            {
                // First throws InvalidOperationException when there is no "C" definition or no
                // code entry matching the final class. Unlike the principal path, these lookups
                // are mandatory.
                var capsilCapsi = listeIpaDefinitionCia.First(x => x.Attributes.IPATypeCIA == "C").IPAListeIPACodeCIA.First(x => x.Attributes.IPACodeCapsil == renseignementProfessionnels.ClasseFinaleCalculs).Attributes.IPAValeurCapsil_IP;
                var definitionCiaCapsila = listeIpaDefinitionCia.First(x => x.Attributes.IPATypeCIA == "P");

                // The "P" definition gives where the class-derived IP value goes; only its first
                // character is used.
                codesSousTable[definitionCiaCapsila.Attributes.IPANumeroSousTable - 1][definitionCiaCapsila.Attributes.IPAPositionSousTable - 1] = capsilCapsi[0];

                // Valeur du choix de la protection principale est au cas / position 1 de la sous table de son avenant
                codesSousTable[1][0] = '2';
            }

            else if (CoverageProductCode.AvenantsPPPH.Contains(couvertureEnCourDeTraitement.ProductCode))
            {
                string valeurPeriodeProlongation = couvertureEnCourDeTraitement.PeriodeProlongation;

                // The extension period and the parent's indemnity period are compared by their
                // Sequence in their definitions' code lists. Either lookup throws if the value is
                // not listed.
                var sequencePeriodeProlongationAvenant = listeIpaDefinitionCia.First(x => x.Attributes.IPATypeCIA == "H").IPAListeIPACodeCIA.First(x => x.Attributes.IPACodeCapsil == couvertureEnCourDeTraitement.PeriodeProlongation).Attributes.Sequence;
                var sequencePeriodeIndemnisationParent = listeIpaDefinitionCia.First(x => x.Attributes.IPATypeCIA == "I").IPAListeIPACodeCIA.First(x => x.Attributes.IPACodeCapsil == couvertureParent.PeriodeIndemnisation).Attributes.Sequence;
                var tablePeriodeProlongation = listeIpaDefinitionCia.First(x => x.Attributes.IPATypeCIA == "H").Attributes.IPANumeroSousTable - 1;

                // When the extension sequence exceeds the parent indemnity sequence, the parent's
                // indemnity period replaces the extension. With extension "X" (sequence 4) and
                // parent "Y" (sequence 2), the value becomes "Y", then "YY" after the append
                // below.
                if (sequencePeriodeProlongationAvenant > sequencePeriodeIndemnisationParent)
                {
                    valeurPeriodeProlongation = couvertureParent.PeriodeIndemnisation;
                }
                // The parent's indemnity period is always appended. With the sequence of "X" not
                // greater than that of "Y", the result is "XY".
                valeurPeriodeProlongation += couvertureParent.PeriodeIndemnisation;

                // avenants DPP - PPPH
                var longueurCodeSousTable = LongueursCodeSousTable[tablePeriodeProlongation];
                // PadRight and ToCharArray(0, length) make the value exactly the sub-table's
                // length. "XY" in St2 becomes "XY ", and a longer value is cut. The whole
                // sub-table is replaced, including anything copied from the parent.
                var newValue = valeurPeriodeProlongation.PadRight(longueurCodeSousTable);
                Array.Copy(newValue.ToCharArray(0, longueurCodeSousTable), codesSousTable[tablePeriodeProlongation], longueurCodeSousTable);
            }
        }

        public void DeterminerCodesSousTableAvenantsSoloSalaire(DeterminerCodeSousTableRequete requete, char[][] codesSousTable, string classeProfession)
        {
            // Both adjustments apply only to the short-term disability family.
            if (requete.Famille == PolicyProductType.ProtectionIncapaciteTemporaireCourteDuree)
            {
                // Classes "A" and "B" are tested first. Because of short-circuiting,
                // classeProfession[0] is read only for other classes.
                if ((CoverageProductCode.AvenantsIP.Contains(requete.Protection.ProductCode)
                    || CoverageProductCode.AvenantsIR.Contains(requete.Protection.ProductCode))
                    && (classeProfession == "A" || classeProfession == "B" || classeProfession[0] == '2')
                    && codesSousTable[1][1] == 'F')
                {
                    // Replaces 'F' with 'E' at St2 position 2 only when 'F' is already there, so
                    // running this twice gives the same result.
                    codesSousTable[1][1] = 'E';
                }

                if (CoverageProductCode.AvenantsIR.Contains(requete.Protection.ProductCode) || CoverageProductCode.AvenantsCV.Contains(requete.Protection.ProductCode))
                {
                    // The product code "1037400004" is passed as-is with the rider code and the
                    // special-rating flag. The result says which sub-table position is copied to
                    // which, both 1-based.
                    var methodeGestionSousTable = _produitGarantie.ObtenirIPAGarantieComp("1037400004", requete.Protection.ProductCode, requete.Protection.EstCotationSpeciale).Donnees.IPAMethodeGestionSousTable;
                    // This runs after the 'F'-to-'E' change, so a source of St2 position 2 copies
                    // the updated character.
                    codesSousTable[methodeGestionSousTable.Attributes.IPANumeroSousTableDestination - 1][methodeGestionSousTable.Attributes.IPAPositionSousTableDestination - 1] = codesSousTable[methodeGestionSousTable.Attributes.IPANumeroSousTableSource - 1][methodeGestionSousTable.Attributes.IPAPositionSousTableSource - 1];
                }
            }
        }

        /// <summary>
        /// Each of sub-tables 1 and 2 is decided separately, and a helper that matches no case
        /// leaves its sub-table blank.
        /// </summary>
        public char[][] DeterminerCodesSousTablePlateformeSoinsMedicauxDentaires(DeterminerCodeSousTableRequete requete)
        {
            char[][] codesSousTable = InitialiserCodeSousTable();
            DeterminerCodeSousTable1SoinsMedicauxDentaires(codesSousTable, requete);
            DeterminerCodeSousTable2SoinsMedicauxDentaires(codesSousTable, requete);
            
            return codesSousTable;
        }

        public void DeterminerCodeSousTable1SoinsMedicauxDentaires(char[][] codesSousTable, DeterminerCodeSousTableRequete requete)
        {
            // The policy is cast to IPAPolicyEx to read the family situation, which may be null; a
            // null fails both comparisons below.
            int? situationFamiliale = ((IPAPolicyEx)requete.Protection.Policy).SituationFamiliale;

            // Only the first insured coverage's type is used, and First throws when the list is
            // empty.
            var policyHolderInsuredType = requete.Protection.InsuredCoverages.First().InsuredType;

            // Situation 2 or 3 counts only with a first insured of type TitulaireOption or
            // Courtier. This case takes priority over the child case.
            bool estTypeSouscripteurConjointCourtier = (situationFamiliale == 2 || situationFamiliale == 3) && (policyHolderInsuredType == InsuredType.TitulaireOption || policyHolderInsuredType == InsuredType.Courtier);

            // Cas couple marié-union libre
            if (estTypeSouscripteurConjointCourtier)
            {
                // The whole St1 array is replaced, not individual positions.
                codesSousTable[0] = CodeST2SoinsSanteRC;
            }

            // Cas Monoparentale ou monoparentale mixte
            else if (policyHolderInsuredType == InsuredType.Child)
            {
                // Only child-count codes 1 and 3 set a value; any other code leaves St1 blank.
                if (requete.CodeNbreEnfants == 1)
                {
                    codesSousTable[0] = CodeST2SoinsSante1C;
                }
                else if (requete.CodeNbreEnfants == 3)
                {
                    codesSousTable[0] = CodeST2SoinsSante3C;
                }
            }
        }

        public void DeterminerCodeSousTable2SoinsMedicauxDentaires(char[][] codesSousTable, DeterminerCodeSousTableRequete requete)
        {
            bool? priseEnComptePlansSoinsDentaires = ((IPAPolicyEx)requete.Protection.Policy).AppliquerRabais;

            // A null or false discount flag leaves St2 blank; only true sets the three-character
            // code.
            if (priseEnComptePlansSoinsDentaires.HasValue && priseEnComptePlansSoinsDentaires.Value)
            {
                codesSousTable[1] = CodeST2SoinsSanteRMC;
            }
        }

        /// <summary>
        /// Libère les valeurs précédentes et retourne un tableau vide pour accueillir de nouvelles valeurs
        /// </summary>
        private char[][] InitialiserCodeSousTable()
        {
            // New char arrays are filled with '\0', which DeterminerCodesSousTable later turns
            // into spaces. Each call returns fresh arrays, so the recursive parent lookup cannot
            // share state with the caller's arrays.
            var codesSousTable = new char[LongueursCodeSousTable.Length][];

            for (var i = 0; i < LongueursCodeSousTable.Length; i++)
            {
                codesSousTable[i] = new char[LongueursCodeSousTable[i]];
            }

            return codesSousTable;
        }
    }
}
