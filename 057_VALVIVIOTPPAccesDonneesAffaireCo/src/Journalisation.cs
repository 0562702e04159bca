#pragma warning disable VBNET_CS_COMPLEXITY_1
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exceptions.Commun.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// One log entry per HTTP request: request and reply text, their times, accumulated exception
    /// traces and a problem flag. Instances come only from Instance, since the constructor is
    /// private.
    /// </summary>
    [Serializable]
    public class Journalisation
    {
        private const string mAttachmentDataDebut = "<AttachmentData>";

        private const string mAttachmentDataFin = "</AttachmentData>";
        private const string mDocumentContentDebut = "<DocumentContent>";
        private const string mDocumentContentFin = "</DocumentContent>";
        private const string mDocumentRemplace = "(...Removed {0} bytes...)";
        private const string mDocumentDejaRemplace = "(...Removed";

        #region Champs

        #region Journalisation

        /// <summary>
        /// Keyed by HttpContext so concurrent requests each get their own entry. EnregistrerJournal
        /// removes the key, so a request that never calls it leaves its entry here.
        /// </summary>
        private static Dictionary<HttpContext, Journalisation> mInstances;

        /// <summary>
        /// Shared entry used when there is no HttpContext, for example outside a web request. Every
        /// such caller gets this same object.
        /// </summary>
        private static Journalisation mInstance;

        private string mNoIdentifiant;
        private string mTraceException;
        private DateTime mDateHeureRequest;
        private string mIdClient;
        private string mCaseId;
        private char mProbleme;
        private string mDonneesRequest;
        private DateTime mDateHeureReply;
        private string mDonneesReply;

        /// <summary>
        /// Guards the creation of, lookups in and removals from mInstances.
        /// </summary>
        private static object mLock = new object();

        #endregion Journalisation

        #endregion Champs

        #region Constructeur

        #region Journalisation

        [XmlIgnore]
        public static Journalisation Instance
        {
            get
            {
                // The lock makes the check-then-add on mInstances atomic, so two calls for the
                // same context cannot both add and make Add throw on a duplicate key.
                lock (mLock)
                {
                    if (mInstances == null)
                    {
                        // mInstances n'existe pas, on instancie

                        mInstances = new Dictionary<HttpContext, Journalisation>();
                    }

                    // HttpContext.Current is null on threads started by this class, such as the
                    // save thread, so code there reaches the shared mInstance and not the
                    // request's own entry.
                    HttpContext httpContextEnCours = HttpContext.Current;

                    Journalisation reponse;
                    if (httpContextEnCours == null)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new Journalisation();
                        }
                        reponse = mInstance;
                    }
                    else if (!mInstances.ContainsKey(httpContextEnCours))
                    {
                        reponse = new Journalisation();
                        mInstances.Add(httpContextEnCours, reponse);
                    }
                    else
                    {
                        // l'instance du httpcontext était déjà présente

                        reponse = mInstances[httpContextEnCours];
                    }

                    return reponse;
                }
            }
        }

        #endregion Journalisation

        #endregion Constructeur

        #region Accesseurs

        #region Journalisation

        /// <summary>
        /// Numéro d'idientifiant correspond au services web dans son ensemble
        /// (exemple Le dossier d'application et l'historique de nouvelle application
        /// sont deux des services dans le même service web, ils auront le même numéro d'identifiant)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string IdClient
        {
            get
            {
                return mIdClient;
            }
            set
            {
                mIdClient = value;
            }
        }

        /// <summary>
        /// Case ID servant à tracer la exceptions par l'application TPP
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string CaseId
        {
            get
            {
                return mCaseId;
            }
            set
            {
                mCaseId = value;
            }
        }

        /// <summary>
        /// Indique si la requête a eu une problématique lors de son traitement
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public char Probleme
        {
            get
            {
                return mProbleme;
            }
            set
            {
                mProbleme = value;
            }
        }

        /// <summary>
        /// Numéro d'idientifiant correspond au services web dans son ensemble
        /// (exemple Le dossier d'application et l'historique de nouvelle application
        /// sont deux des services dans le même service web, ils auront le même numéro d'identifiant)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string NoIdentifiant
        {
            get
            {
                return mNoIdentifiant;
            }
            set
            {
                mNoIdentifiant = value;
            }
        }

        /// <summary>
        /// Données associées à la requête
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [XmlIgnore]
        public string DonneesRequest
        {
            get
            {
                return mDonneesRequest;
            }
        }

        /// <summary>
        /// Données associées à la requête
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [XmlElement("DonneesRequest")]
        public XmlCDataSection DonneesRequestCData
        {
            get
            {
                // The text is wrapped in CDATA so serialized requests and replies, which are XML
                // themselves, are kept as raw text rather than escaped.
                return new XmlDocument().CreateCDataSection(mDonneesRequest);
            }
            set
            {
                // XmlSerializer only writes properties that have a setter, so a setter is needed
                // here; it throws because the log is only ever written, never read back.
                throw new NotSupportedException("NE DOIT PAS ÊTRE APPELÉ DIRECTEMENT");
            }
        }

        /// <summary>
        /// Date et heure de la requête
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateHeureRequest
        {
            get
            {
                return mDateHeureRequest;
            }
            set
            {
                mDateHeureRequest = value;
            }
        }

        /// <summary>
        /// Donnée de réponse
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [XmlIgnore]
        public string DonneesReply
        {
            get
            {
                return mDonneesReply;
            }
        }

        /// <summary>
        /// Donnée de réponse
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [XmlElement("DonneesReply")]
        public XmlCDataSection DonneesReplyCData
        {
            get
            {
                return new XmlDocument().CreateCDataSection(mDonneesReply);
            }
            set
            {
                throw new NotSupportedException("NE DOIT PAS ÊTRE APPELÉ DIRECTEMENT");
            }
        }

        /// <summary>
        /// Date et heure de la réponse
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateHeureReply
        {
            get
            {
                return mDateHeureReply;
            }
            set
            {
                mDateHeureReply = value;
            }
        }

        /// <summary>
        /// Traces des exceptions accumulées dans la requête
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string TraceException
        {
            get
            {
                return mTraceException;
            }
            set
            {
                // Same pattern: the setter exists only so XmlSerializer writes the property, and
                // the trace can only grow through AjouterException.
                throw new NotSupportedException("NE DOIT PAS ÊTRE APPELÉ DIRECTEMENT");
            }
        }

        #endregion Journalisation

        #endregion Accesseurs

        #region Méthodes

        #region Journalisation

        /// <summary>
        /// Ajout une exception à la requête
        /// </summary>
        /// <param name="exception"></param>
        /// <remarks></remarks>
        public void AjouterException(Exception exception)
        {
            // Any added exception marks the entry as a problem, which forces EnregistrerJournal to
            // save it even when logging is turned off for this NoIdentifiant.
            Probleme = 'O';
            StringBuilder exceptionString = new StringBuilder(mTraceException);

            exceptionString.Append(exception.ToString()).Append(Environment.NewLine);
            // StackTrace is null for an exception that was never thrown, and Append then adds
            // nothing. The same holds for the inner exception below.
            exceptionString.Append(exception.StackTrace).Append(Environment.NewLine);

            if (exception.InnerException != null)
            {
                exceptionString.Append("--InnerException : ").Append(Environment.NewLine);
                exceptionString.Append(exception.InnerException.ToString()).Append(Environment.NewLine);
                exceptionString.Append(exception.InnerException.StackTrace).Append(Environment.NewLine);
            }

            mTraceException = exceptionString.ToString();
        }

        /// <summary>
        /// Ajout une réponse à la donnée de la requête
        /// </summary>
        /// <param name="reply"></param>
        /// <remarks></remarks>
        public void AjouterReply(object reply)
        {
            StringBuilder donneesReply = new StringBuilder(mDonneesReply);
            // Each call overwrites the reply time, so after several replies it holds the time of
            // the last one.
            DateHeureReply = DateTime.Now;
            string replyString;

            if (!(reply is string))
            {
                // Non-string replies are serialized to XML without a declaration, so several
                // replies can be appended into one text block.
                replyString = Utilitaires.SerialiserInstanceObjet(reply, true);
            }
            else
            {
                replyString = Convert.ToString(reply);
            }

            donneesReply.Append(replyString).Append(Environment.NewLine);

            mDonneesReply = donneesReply.ToString();
        }

        /// <summary>
        /// Ajout une requête aux données de la requête
        /// </summary>
        /// <param name="request"></param>
        /// <remarks></remarks>
        public void AjouterRequest(object request)
        {
            StringBuilder donneesRequest = new StringBuilder(mDonneesRequest);

            // Only the first request sets the time, so later calls keep the time the request
            // started.
            if (DateHeureRequest.Equals(DateTime.MinValue))
            {
                DateHeureRequest = DateTime.Now;
            }

            string requestString;
            if (!(request is string))
            {
                requestString = Utilitaires.SerialiserInstanceObjet(request, true);
            }
            else
            {
                requestString = Convert.ToString(request);
            }

            donneesRequest.Append(requestString).Append(Environment.NewLine);

            mDonneesRequest = donneesRequest.ToString();
        }

        /// <summary>
        /// Enregistre le journal de transaction en cours
        /// </summary>
        public void EnregistrerJournal()
        {
            try
            {
                // Saves when the setting ActivationJournal_<NoIdentifiant> is "true", or whenever
                // a problem was recorded. A missing setting converts to false; any other text
                // makes Convert throw, which goes to the catch.
                if (Convert.ToBoolean(ConfigurationManager.AppSettings[$"ActivationJournal_{NoIdentifiant}"]) || mProbleme.Equals('O'))
                {
                    // The save runs on its own thread so the web request is not held up by file or
                    // database work. IsBackground is false, so the process waits for the save to
                    // finish before it shuts down.
                    Thread threadEnregistrementJournal = new Thread(EnregistrerJournalRunnable) { IsBackground = false };
                    threadEnregistrementJournal.Start();
                }
            }
            catch (Exception ex)
            {
                Utilitaires.JournaliserException(ex);
            }
            finally
            {
                // On retire la journalisation des listes en cours

                HttpContext httpContextEnCours = HttpContext.Current;
                // The entry is removed even if starting the save failed. The save thread keeps its
                // own reference to this object, so removing it here does not cancel the save.
                if (httpContextEnCours != null)
                {
                    lock (mLock)
                    {
                        mInstances.Remove(httpContextEnCours);
                    }
                }
            }
        }

        /// <summary>
        /// Effacer le journal de transaction
        /// </summary>
        public void EffacerJournal()
        {
            // Resets to the same state the constructor sets, except that request and reply text
            // become empty strings here, while the constructor leaves them null.
            mNoIdentifiant = "Defaut";
            mTraceException = "";
            mDateHeureRequest = DateTime.MinValue;
            mProbleme = 'N';
            mDonneesRequest = "";
            mDateHeureReply = DateTime.MinValue;
            mDonneesReply = "";
        }

        #endregion Journalisation

        #endregion Méthodes

        #region Procédures

        #region Journalisation

        /// <summary>
        /// Constructeur protégé par défaut
        /// </summary>
        /// <remarks></remarks>
        private Journalisation()
        {
            mNoIdentifiant = "Defaut";
            mTraceException = "";
            mDateHeureRequest = DateTime.MinValue;
            mProbleme = 'N';
            mDateHeureReply = DateTime.MinValue;
        }

        /// <summary>
        /// Méthode de runnable pour la méthode EnregistrerJournal qui sera lancé dans un thread car asynchrone.
        /// On désire pas bloquer le thread utilisant le webservice pour l'enregistrement dans un fichier ou en BD.
        /// </summary>
        private void EnregistrerJournalRunnable()
        {
            try
            {
                // Accepted values are "fichier", "bd" and "mixte", compared with case. Any other
                // value saves nothing. A missing value makes Equals throw, which ends in the
                // catch.
                string typeJournal = ConfigurationManager.AppSettings["TypeJournal"];

                //On retire les requettes pour les requettes GET
                //Pour que le journal soit moins volumineux

                bool journalSupprimerDocumentPUT = Convert.ToBoolean(ConfigurationManager.AppSettings["JournalSupprimerDocumentPUT"]);
                // A missing setting converts to false, so by default documents are kept in full.
                bool journalSupprimerDocumentGET = Convert.ToBoolean(ConfigurationManager.AppSettings["JournalSupprimerDocumentGET"]);

                if (journalSupprimerDocumentPUT)
                {
                    //Scan vers TPP & VUI

                    RetirerDocumentContent(ref mDonneesRequest);
                    // Requests have both DocumentContent and AttachmentData removed. Replies below
                    // only have DocumentContent removed.
                    RetirerAttachmentData(ref mDonneesRequest);
                }

                if (journalSupprimerDocumentGET)
                {
                    //TPP vers Scan & VUI

                    RetirerDocumentContent(ref mDonneesReply);
                }

                //Si on n'a pas de réponse ou on a pas de date de réponse, on met tout de suite le temps courant
                //Sinon on aura une date de 1911 dans la BD qui peut foutre la visibilité dans le BIRT

                if (string.IsNullOrEmpty(DonneesReply) || DateTime.Compare(DateHeureReply, DateTime.MinValue) == 0)
                {
                    // Also runs when there is no reply text at all, so the saved reply time is
                    // never DateTime.MinValue.
                    DateHeureReply = DateTime.Now;
                }

                if (typeJournal.Equals("fichier"))
                {
                    EnregistrerFichier();
                }
                else if (typeJournal.Equals("bd"))
                {
                    EnregistrerBD();
                }
                else if (typeJournal.Equals("mixte"))
                {
                    EnregistrerFichier();
                    EnregistrerBD();
                }

                // Clears these after saving; request and reply text are kept.
                IdClient = null;
                CaseId = null;
                mTraceException = null;
            }
            catch (Exception ex)
            {
                Utilitaires.JournaliserException(ex);
            }
        }

        /// <summary>
        /// Enregistre l'instance de la requêtes en cours.
        /// L'enregistrement va se faire dans un fichier XML
        /// </summary>
        private void EnregistrerFichier()
        {
            // Vérifie que le répertoire est renseigné correctement dans le webconfig
            string depotFichier = ConfigurationManager.AppSettings["DepotFichierJournal"];
            if (depotFichier == null)
            {
                // Only a missing setting is caught here. The value is joined directly to the date
                // folders, so it must end with a path separator.
                throw new TPPException(19995, "DepotFichierJournal");
            }

            // On construit le chemin pour le répertoire du fichier.
            depotFichier = depotFichier + DateTime.Now.ToString("yyyyMM") + "\\" + DateTime.Now.ToString("dd") + "\\";
            // Example: with the setting "D:\\Journal\\" on 5 March 2024 the file goes in
            // D:\\Journal\\202403\\05\\ and is named <NoIdentifiant>_<ticks>.xml. Ticks keep names
            // unique for saves at different instants.
            string nomFichier = depotFichier + mNoIdentifiant + "_" + Convert.ToString(DateTime.Now.Ticks) + ".xml";


            // Créer le répertoire s'il n'existe pas
            if (!Directory.Exists(depotFichier))
            {
                Directory.CreateDirectory(depotFichier);
            }

            // Exporte la journalisation courante dans un fichier.
            XmlSerializer serializer = new XmlSerializer(typeof(Journalisation));

            using (FileStream fileWriter = new FileStream(nomFichier, FileMode.Create))
            {
                serializer.Serialize(fileWriter, this);
            }
        }

        /// <summary>
        /// Enregistre l'instance de la requêtes en cours.
        /// L'enregistrement va se faire dans une base de données
        /// </summary>
        private void EnregistrerBD()
        {
            // The number of days to keep comes from JournalNBJoursConservation_<NoIdentifiant>. A
            // missing setting converts to 0.
            int journalNbJoursConservation = Convert.ToInt32(ConfigurationManager.AppSettings[$"JournalNBJoursConservation_{NoIdentifiant}"]);

            AccesDonnees.JournalisationAccesDonnees donnee = new AccesDonnees.JournalisationAccesDonnees(NoIdentifiant);
            donnee.AjouterJournal(this);
            // Old entries are purged after each insert, so the purge runs once for every saved
            // entry.
            donnee.EpurerJournal(journalNbJoursConservation, NoIdentifiant);
        }

        /// <summary>
        /// Retire le content du documents pour la réponse
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        private void RetirerDocumentContent(ref string rDocumentContent)
        {
            // Replaces each document body with a size note, keeping the start and end tags, which
            // shrinks the log.
            if (!string.IsNullOrEmpty(rDocumentContent))
            {
                // The search restarts one character after the current start tag. The replacement
                // only shortens text after that position, so the next search still finds the
                // following tag.
                for (int positionCourante = rDocumentContent.IndexOf(mDocumentContentDebut); positionCourante >= 0; positionCourante = rDocumentContent.IndexOf(mDocumentContentDebut, positionCourante + 1))
                {
                    // If a start tag has no matching end tag, positionFin is -1, the length is negative
                    // and Substring throws. That exception ends the save and is logged by
                    // EnregistrerJournalRunnable.
                    int positionFin = rDocumentContent.IndexOf(mDocumentContentFin, positionCourante);

                    // This length includes the start tag, so the reported size counts the tag's 17
                    // characters as well.
                    int longueurDocumentContent = positionFin - positionCourante;

                    // Exclure le retrait pour des données déjà retirées et non condensée ce seraient ( <DocumentContent>(...Removed 209,773 bytes...)</DocumentContent> )
                    if (!rDocumentContent.Substring(positionCourante, longueurDocumentContent).Contains(mDocumentDejaRemplace))
                    {
                        // 0.75 est un coef. pour évaluer la grosseur en byte à partir du nombre de chars

                        rDocumentContent = rDocumentContent.Substring(0, positionCourante + mDocumentContentDebut.Length) + String.Format(mDocumentRemplace, Convert.ToInt64((positionFin - positionCourante) * 0.75)) + rDocumentContent.Substring(positionFin);
                    }
                }
            }
        }

        /// <summary>
        /// Same shortening as RetirerDocumentContent, applied to AttachmentData elements.
        /// </summary>
        private void RetirerAttachmentData(ref string rAttachmentData)
        {
            if (string.IsNullOrEmpty(rAttachmentData))
            {
                return;
            }

            for (int positionCourante = rAttachmentData.IndexOf(mAttachmentDataDebut); positionCourante >= 0; positionCourante = rAttachmentData.IndexOf(mAttachmentDataDebut, positionCourante + 1))
            {
                int positionFin = rAttachmentData.IndexOf(mAttachmentDataFin, positionCourante);

                int longueurDocumentContent = positionFin - positionCourante;

                // Exclure le retrait pour des données déjà retirées et non condensée ce seraient ( <DocumentContent>(...Removed 209,773 bytes...)</DocumentContent> )
                if (!rAttachmentData.Substring(positionCourante, longueurDocumentContent).Contains(mDocumentDejaRemplace))
                {
                    // 0.75 est un coef. pour évaluer la grosseur en byte à partir du nombre de chars

                    rAttachmentData = rAttachmentData.Substring(0, positionCourante + mAttachmentDataDebut.Length) + String.Format(mDocumentRemplace, Convert.ToInt64((positionFin - positionCourante) * 0.75)) + rAttachmentData.Substring(positionFin);
                }
            }
        }

        #endregion Journalisation

        #endregion Procédures
    }
}
