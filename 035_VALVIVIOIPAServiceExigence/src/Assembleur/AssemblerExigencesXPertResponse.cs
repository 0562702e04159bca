/*
 * Flattens a rules-service response into an IExigencesReply with two lists: requirements tied to
 * one insured, and global ones. AssemblerRetour reads the TPP42 proxy types returned to
 * ServiceTPP, and AssemblerRetourLocal reads the contract Response types returned to
 * ServiceTPPLocal. Apart from the types, the two bodies are the same, so any routing change must
 * be made in both. Insured groups are read before the policy, so global entries from groups come
 * ahead of policy entries. A null Assures, Police or Exigences collection is skipped.
 */
#region

using VALVIVIO.IPA.Service.Exigence.BusinessEntity;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;
using TPP42;

#endregion

namespace VALVIVIO.IPA.Service.Exigence.Assembleur
{
    /// <summary>
    /// assembleur pour le retour de l'appel au service TPP
    /// </summary>
    public class AssemblerExigencesXPertResponse
    {
        /// <summary>
        /// Assemble le retour reçu par le service TPP en objet IPA
        /// </summary>
        /// <param name="retour">reponse de TPP</param>
        /// <returns>Reponse de XPert en objet IPA</returns>
        public IExigencesReply AssemblerRetour(ObtenirReglesExigencesResponse retour)
        {
            // Entries are only appended, never merged or deduplicated, so the same code coming
            // from two groups appears twice.
            IExigencesReply result = new ExigencesReply();

            // With no Assures, only the policy's requirements can reach the reply.
            if (retour.Assures != null)
            {
                foreach (ExigencesAssure group in retour.Assures)
                {
                    // A group without Exigences adds nothing, even if it has an identifier.
                    if (group.Exigences != null)
                    {
                        // Routing rule: a non-empty Identifiant sends the group to the insured
                        // list, and a null or "" one sends it to the global list. For example,
                        // {Identifiant "A1", 2 requirements} plus {Identifiant "", 1 requirement}
                        // give 2 insured entries tagged A1 and 1 global entry.
                        if (!string.IsNullOrEmpty(group.Identifiant))
                        {
                            //Cette portion sera utilisée pour les exigences après la selection
                            foreach (TPP42.Exigence exigences in group.Exigences)
                            {
                                // CodeAcord is copied as it arrives;
                                // AssemblerObtenirExigencesReply later runs it through
                                // Convert.ToInt32. IdentifiantAssure comes from the enclosing
                                // group, not from the requirement.
                                result.ListeExigencesXPertAssure.Add(new ExigenceXPertAssure()
                                {
                                    CodeExigence = exigences.CodeExigenceVALVIVIO,
                                    CodeAcord = exigences.CodeExigenceAcord,
                                    TypeExigence = exigences.TypeExigence,
                                    IdentifiantAssure = group.Identifiant,
                                    ExigenceInterne = exigences.ExigenceInterne
                                });
                            }
                        }
                        else
                        {
                            //Cette portion sera utilisée pour les exigences avant la selection
                            foreach (TPP42.Exigence exigences in group.Exigences)
                            {
                                // The fields are the same as in the insured branch, minus the
                                // identifier, since these entries belong to no insured.
                                result.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale()
                                {
                                    CodeExigence = exigences.CodeExigenceVALVIVIO,
                                    CodeAcord = exigences.CodeExigenceAcord,
                                    TypeExigence = exigences.TypeExigence,
                                    ExigenceInterne = exigences.ExigenceInterne
                                });
                            }
                        }
                    }
                }
            }

            // The policy is read after all groups, and its requirements always go to the global
            // list; in the example above, one policy requirement would become the second global
            // entry.
            if (retour.Police != null)
            {
                if (retour.Police.Exigences != null)
                {
                    foreach (TPP42.Exigence exigences in retour.Police.Exigences)
                    {
                        result.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale()
                        {
                            CodeExigence = exigences.CodeExigenceVALVIVIO,
                            CodeAcord = exigences.CodeExigenceAcord,
                            TypeExigence = exigences.TypeExigence,
                            ExigenceInterne = exigences.ExigenceInterne
                        });
                    }
                }
            }
            // CodeRetour and Message are not set here; both lists may come back empty.
            return result;
        }

        /// <summary>
        /// Assemble le retour reçu par le service TPP en objet IPA
        /// </summary>
        /// <param name="retour">reponse de TPP</param>
        /// <returns>Reponse de XPert en objet IPA</returns>
        public IExigencesReply AssemblerRetourLocal(VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.ObtenirReglesExigencesResponse retour)
        {
            // Mirror of AssemblerRetour for the contract Response types; full names are needed
            // because TPP42 is imported and uses the same short names.
            IExigencesReply result = new ExigencesReply();

            if (retour.Assures != null)
            {
                foreach (VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.ExigencesAssure group in retour.Assures)
                {
                    if (group.Exigences != null)
                    {
                        // Same rule as in AssemblerRetour: a non-empty Identifiant goes to the
                        // insured list, and a null or empty one goes to the global list.
                        if (!string.IsNullOrEmpty(group.Identifiant))
                        {
                            //Cette portion sera utilisée pour les exigences après la selection
                            foreach (VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.Exigence exigences in group.Exigences)
                            {
                                result.ListeExigencesXPertAssure.Add(new ExigenceXPertAssure()
                                {
                                    CodeExigence = exigences.CodeExigenceVALVIVIO,
                                    CodeAcord = exigences.CodeExigenceAcord,
                                    TypeExigence = exigences.TypeExigence,
                                    IdentifiantAssure = group.Identifiant,
                                    ExigenceInterne = exigences.ExigenceInterne
                                });
                            }
                        }
                        else
                        {
                            //Cette portion sera utilisée pour les exigences avant la selection
                            foreach (VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.Exigence exigences in group.Exigences)
                            {
                                // The fields copied are the same as in the insured branch, minus
                                // the identifier.
                                result.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale()
                                {
                                    CodeExigence = exigences.CodeExigenceVALVIVIO,
                                    CodeAcord = exigences.CodeExigenceAcord,
                                    TypeExigence = exigences.TypeExigence,
                                    ExigenceInterne = exigences.ExigenceInterne
                                });
                            }
                        }
                    }
                }
            }

            // The policy comes after the groups here too, so both methods give the same entry
            // order.
            if (retour.Police != null)
            {
                if (retour.Police.Exigences != null)
                {
                    foreach (VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response.Exigence exigences in retour.Police.Exigences)
                    {
                        result.ListeExigencesXPertGlobale.Add(new ExigenceXPertGlobale()
                        {
                            CodeExigence = exigences.CodeExigenceVALVIVIO,
                            CodeAcord = exigences.CodeExigenceAcord,
                            TypeExigence = exigences.TypeExigence,
                            ExigenceInterne = exigences.ExigenceInterne
                        });
                    }
                }
            }
            // The reply is returned without a CodeRetour or Message, as in AssemblerRetour.
            return result;
        }
    }
}
