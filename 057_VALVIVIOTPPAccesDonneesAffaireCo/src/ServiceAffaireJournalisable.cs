/*
 * Decorates a ServiceAffaireBase<T>, running the wrapped service. In a finally block it writes a
 * journal entry through the Journalisation singleton with xmlRequest, the reply and the wrapped
 * service's UniteTraitement, so xmlRequest must be set before Executer. On failure the exception
 * goes to the journal and to Utilitaires.JournaliserException. A wrapped service implementing
 * ServiceAffaireAvecReponse<S, T> then supplies a fallback reply built from default(S).
 */
using System;
using System.Linq;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.Affaire;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public class ServiceAffaireJournalisable<T, S> : ServiceAffaireBase<T>
    {
        private ServiceAffaireBase<T> ServiceAffaireDecore;
        private readonly Journalisation Journal;
        public string xmlRequest;
        T xmlReply;

        public ServiceAffaireJournalisable(ServiceAffaireBase<T> ServiceAffaireDecore) : base("ServiceJournalisation")
        {
            Journal = Journalisation.Instance;
            this.ServiceAffaireDecore = ServiceAffaireDecore;
        }

        public override T Executer()
        {
            try
            {
                xmlReply = ServiceAffaireDecore.Executer();
                return xmlReply;
            }
            catch (Exception ex)
            {
                Journal.AjouterException(ex);

                Utilitaires.JournaliserException(ex);

                // On ajoute cette gestion pour permettre de retourner une reponse au service faisant l'appel (sinon le service plante)
                if ((from interfaceType in ServiceAffaireDecore.GetType().GetInterfaces() select interfaceType).Contains(typeof(ServiceAffaireAvecReponse<S, T>)))
                {
                    ServiceAffaireAvecReponse<S, T> serv = (ServiceAffaireAvecReponse<S, T>)ServiceAffaireDecore;

                    xmlReply = serv.ConstruireReponse(default(S));

                    return xmlReply;
                }
            }
            finally
            {
                Journal.EffacerJournal();//On efface le journal avant de commencer
                Journal.AjouterRequest(xmlRequest);
                Journal.AjouterReply(xmlReply);
                Journal.NoIdentifiant = ServiceAffaireDecore.UniteTraitement;
                Journal.EnregistrerJournal();//A la toute fin on enregistre le journal!
            }

            // Reached only after an exception when no fallback reply can be built.
            return default(T);
            }
        }
    }
