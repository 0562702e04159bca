/*
 * Reads and writes two tables, IPACoquilleConcept and IPACoquilleComparaison, through contexts
 * from an injected factory, and works out which record ids a caller must fetch to catch up. The
 * two ...DerniereMAJ methods summarise a table as its newest DateDerniereMAJ and the number of
 * rows that carry it. ObtenirMiseAJourConcept compares the caller's own summary with these and
 * returns the ids to download. ObtenirConcept returns one record by id. MettreAJourConcept and
 * MettreAJourComparaison update an existing row through the context, or, when the id is absent,
 * insert it with raw SQL that keeps the given identity value. The read methods catch every
 * exception and report it through EstSucces; the others let exceptions propagate.
 */
using VALVIVIO.IPA.UpdateConcept.BusinessEntity;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity;
using VALVIVIO.IPA.UpdateConcept.DatabaseContext;
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Xml.Serialization;
using System.Data.SqlClient;


namespace VALVIVIO.IPA.UpdateConcept.BusinessComponent
{
    public class UpdateConcept : IUpdateConcept
    {
        /// <summary>
        /// Every public method and helper calls Get() inside its own using block, so no context
        /// outlives a call or is shared between calls.
        /// </summary>
        private readonly IConceptDbContextFactory _conceptFactory;
        /// <summary>
        /// Used only by the raw SQL insert helpers, which open their own SqlConnection outside any
        /// context from the factory.
        /// </summary>
        private string _chaineConnexion;

        public UpdateConcept(IConceptDbContextFactory conceptFactory)
        {
            _conceptFactory = conceptFactory;
            // Read once at construction; a missing "FendeVan" entry makes the constructor
            // throw.
            _chaineConnexion = ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString;
        }

        /// <summary>
        /// Picks the table from requete.TypeConcept: Concept reads IPACoquilleConcept, and any
        /// other value reads IPACoquilleComparaison. Only one of the two response properties is
        /// set; an unknown id leaves it null while EstSucces stays true. Any exception, including
        /// one from a null requete, is caught and sets EstSucces to false, with Donnees still
        /// holding the empty response.
        /// </summary>
        public ReponseService<ObtenirConceptReponse> ObtenirConcept(ObtenirConceptRequete requete)
        {
            var estSucces = true;
            var reponse = new ObtenirConceptReponse();

            try
            {
                using (var context = _conceptFactory.Get())
                {
                    if (requete.TypeConcept == TypeConcept.Concept)
                    {
                        // With AsNoTracking, the returned entity is not tracked for changes, so
                        // nothing read here is saved back.
                        reponse.CoquilleConcept = context.IPACoquilleConcept
                                                            .AsNoTracking()
                                                            .FirstOrDefault(x => x.IdCoquilleConcept == requete.IdCoquille);
                    }
                    else
                    {
                        reponse.CoquilleComparaison = context.IPACoquilleComparaison
                                                                .AsNoTracking()
                                                                .FirstOrDefault(x => x.IdCoquilleComparaison == requete.IdCoquille);
                    }
                }
            }
            catch (Exception)
            {
                estSucces = false;
            }

            var reponseRequete = new ReponseService<ObtenirConceptReponse>()
            {
                EstSucces = estSucces,
                Donnees = reponse
            };

            return reponseRequete;
        }

        /// <summary>
        /// Summarises the comparison table as its newest DateDerniereMAJ and the number of rows
        /// that share exactly that value; rows with EstSupprime set are counted too. Example: rows
        /// dated 10:00, 12:00 and 12:00 give 12:00 and 2. An empty table keeps the defaults
        /// DateTime.MinValue and 0; an exception keeps them too and sets EstSucces to false.
        /// </summary>
        public ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirComparaisonDerniereMAJ()
        {
            var estSucces = true;
            var reponse = new ObtenirStrategieDerniereMAJReponse()
            {
                DateDerniereModification = DateTime.MinValue,
                NombreStrategie = 0
            };

            try
            {
                using (var context = _conceptFactory.Get())
                {
                    var comparaison = context.IPACoquilleComparaison
                                            .AsNoTracking()
                                            .OrderByDescending(x => x.DateDerniereMAJ)
                                            .FirstOrDefault();

                    if (comparaison != null)
                    {
                        reponse.DateDerniereModification = comparaison.DateDerniereMAJ;
                        // ToList loads every row of the table before Count runs in memory, and the
                        // equality test compares exact DateTime values with no tolerance.
                        reponse.NombreStrategie = context.IPACoquilleComparaison.ToList().Count(x => x.DateDerniereMAJ == comparaison.DateDerniereMAJ);
                    }
                }
            }
            catch (Exception)
            {
                estSucces = false;
            }

            var reponseRequete = new ReponseService<ObtenirStrategieDerniereMAJReponse>()
            {
                EstSucces = estSucces,
                Donnees = reponse
            };

            return reponseRequete;
        }

        /// <summary>
        /// Same summary as ObtenirComparaisonDerniereMAJ, computed over the concept table.
        /// </summary>
        public ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirConceptDerniereMAJ()
        {
            var estSucces = true;
            var reponse = new ObtenirStrategieDerniereMAJReponse()
            {
                DateDerniereModification = DateTime.MinValue,
                NombreStrategie = 0
            };

            try
            {
                using (var context = _conceptFactory.Get())
                {
                    var concept = context.IPACoquilleConcept
                                        .AsNoTracking()
                                        .OrderByDescending(x => x.DateDerniereMAJ)
                                        .FirstOrDefault();

                    if (concept != null)
                    {
                        reponse.DateDerniereModification = concept.DateDerniereMAJ;
                        reponse.NombreStrategie = context.IPACoquilleConcept.ToList().Count(x => x.DateDerniereMAJ == concept.DateDerniereMAJ);
                    }
                }
            }
            catch (Exception)
            {
                estSucces = false;
            }

            var reponseRequete = new ReponseService<ObtenirStrategieDerniereMAJReponse>()
            {
                EstSucces = estSucces,
                Donnees = reponse
            };

            return reponseRequete;
        }
        /// <summary>
        /// Compares the caller's own summaries in requete (a date and a count per table) with this
        /// database's summaries, and returns for each table the ids the caller should fetch. The
        /// EstSucces flags of the two summaries are not read, so a failed summary feeds MinValue
        /// and 0 into the comparison. EstSucces is always true here; exceptions from the id helpers
        /// are not caught and reach the caller.
        /// </summary>
        public ReponseService<ObtenirMiseAJourConceptReponse> ObtenirMiseAJourConcept(ObtenirMiseAJourConceptRequete requete)
        {
            var reponseConcept = ObtenirConceptDerniereMAJ();
            var reponseComparaison = ObtenirComparaisonDerniereMAJ();

            var reponse = new ObtenirMiseAJourConceptReponse();

            reponse.ListeIdConcept = ObtenirListeIdConceptAMettreAJour(requete.DateDerniereModificationConcept, requete.NombreStrategieConcept, reponseConcept.Donnees.DateDerniereModification, reponseConcept.Donnees.NombreStrategie);
            reponse.ListeIdComparaison = ObtenirListeIdComparaisonAMettreAJour(requete.DateDerniereModificationComparaison, requete.NombreStrategieComparaison, reponseComparaison.Donnees.DateDerniereModification, reponseComparaison.Donnees.NombreStrategie);

            var reponseRequete = new ReponseService<ObtenirMiseAJourConceptReponse>()
            {
                EstSucces = true,
                Donnees = reponse
            };

            return reponseRequete;
        }

        /// <summary>
        /// Decides which concept ids the caller lacks; the Local values come from the caller and
        /// the Web values from this database. Same date and same count gives an empty list. Same
        /// date with a different count resends every row at or after that date. If the dates differ
        /// and this database has exactly nbStrategieLocal rows at dateLocal, the caller's batch is
        /// complete and only newer rows are sent; otherwise the dateLocal batch is sent again as
        /// well.
        /// </summary>
        private List<int> ObtenirListeIdConceptAMettreAJour(DateTime dateLocal, int nbStrategieLocal, DateTime dateWeb, int nbStrategieWeb)
        {
            var liste = new List<int>();
            using (var context = _conceptFactory.Get())
            {
                if (dateLocal == dateWeb && nbStrategieLocal != nbStrategieWeb)
                {
                    liste = context.IPACoquilleConcept.AsNoTracking().Where(x => x.DateDerniereMAJ >= dateLocal).Select(x => x.IdCoquilleConcept).ToList();
                }
                else if (dateLocal != dateWeb)
                {
                    // Example: the caller reports 12:00 with 2 rows, and this database holds three
                    // rows at 12:00 and one at 14:00. The count here is 3, not 2, so the else
                    // branch returns all four ids; had the caller reported 3, only the 14:00 id
                    // would be returned.
                    var nbStrategie = context.IPACoquilleConcept.ToList().Count(x => x.DateDerniereMAJ == dateLocal);
                    if (nbStrategie == nbStrategieLocal)
                    {
                        liste = context.IPACoquilleConcept.AsNoTracking().Where(x => x.DateDerniereMAJ > dateLocal).Select(x => x.IdCoquilleConcept).ToList();
                    }
                    else
                    {
                        liste = context.IPACoquilleConcept.AsNoTracking().Where(x => x.DateDerniereMAJ >= dateLocal).Select(x => x.IdCoquilleConcept).ToList();
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Mirrors ObtenirListeIdConceptAMettreAJour branch for branch, over the comparison table
        /// and its IdCoquilleComparaison key.
        /// </summary>
        private List<int> ObtenirListeIdComparaisonAMettreAJour(DateTime dateLocal, int nbStrategieLocal, DateTime dateWeb, int nbStrategieWeb)
        {
            var liste = new List<int>();
            using (var context = _conceptFactory.Get())
            {
                if (dateLocal == dateWeb && nbStrategieLocal != nbStrategieWeb)
                {
                    liste = context.IPACoquilleComparaison.AsNoTracking().Where(x => x.DateDerniereMAJ >= dateLocal).Select(x => x.IdCoquilleComparaison).ToList();
                }
                else if (dateLocal != dateWeb)
                {
                    var nbStrategie = context.IPACoquilleComparaison.ToList().Count(x => x.DateDerniereMAJ == dateLocal);
                    if (nbStrategie == nbStrategieLocal)
                    {
                        liste = context.IPACoquilleComparaison.AsNoTracking().Where(x => x.DateDerniereMAJ > dateLocal).Select(x => x.IdCoquilleComparaison).ToList();
                    }
                    else
                    {
                        liste = context.IPACoquilleComparaison.AsNoTracking().Where(x => x.DateDerniereMAJ >= dateLocal).Select(x => x.IdCoquilleComparaison).ToList();
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Insert-or-update keyed on IdCoquilleConcept. The lookup omits AsNoTracking, so the row
        /// it finds is tracked and SaveChanges writes the assignments below; the key itself is
        /// never reassigned. A missing row is inserted by AjouterConceptBD on a separate
        /// connection, and in that case this context gives SaveChanges nothing to write. Exceptions
        /// are not caught.
        /// </summary>
        public void MettreAJourConcept(IPACoquilleConcept coquille)
        {
            using (var context = _conceptFactory.Get())
            {
                var coquilleDb = context.IPACoquilleConcept.FirstOrDefault(x => x.IdCoquilleConcept == coquille.IdCoquilleConcept);
                if (coquilleDb == null)
                {
                    AjouterConceptBD(coquille);
                }
                else
                {
                    coquilleDb.DateDerniereMAJ = coquille.DateDerniereMAJ;
                    coquilleDb.Empreinte = coquille.Empreinte;
                    coquilleDb.EstSupprime = coquille.EstSupprime;
                    coquilleDb.Fichier = coquille.Fichier;
                    coquilleDb.Description = coquille.Description;
                    coquilleDb.Nom = coquille.Nom;
                    coquilleDb.CodeLangue = coquille.CodeLangue;
                    coquilleDb.Marche = coquille.Marche;
                    coquilleDb.CalculsRequis = coquille.CalculsRequis;
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Same insert-or-update as MettreAJourConcept, for comparison rows. Only Nom,
        /// DateDerniereMAJ, Empreinte, EstSupprime and Fichier are copied onto an existing row;
        /// CodeLangue is written only when the row is inserted.
        /// </summary>
        public void MettreAJourComparaison(IPACoquilleComparaison coquille)
        {
            using (var context = _conceptFactory.Get())
            {
                var coquilleDb = context.IPACoquilleComparaison.FirstOrDefault(x => x.IdCoquilleComparaison == coquille.IdCoquilleComparaison);
                if (coquilleDb == null)
                {
                    AjouterComparaisonBD(coquille);
                }
                else
                {
                    coquilleDb.Nom = coquille.Nom;
                    coquilleDb.DateDerniereMAJ = coquille.DateDerniereMAJ;
                    coquilleDb.Empreinte = coquille.Empreinte;
                    coquilleDb.EstSupprime = coquille.EstSupprime;
                    coquilleDb.Fichier = coquille.Fichier;
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Inserts a concept row with the caller's IdCoquilleConcept instead of a generated
        /// identity. The three statements go in one batch on one connection because IDENTITY_INSERT
        /// applies to the session, and SQL Server allows it ON for only one table per session,
        /// which is why it is turned OFF at the end.
        /// </summary>
        private void AjouterConceptBD(IPACoquilleConcept coquille)
        {
            using (SqlConnection conn = new SqlConnection(_chaineConnexion))
            {
                SqlCommand command = new SqlCommand(@"SET IDENTITY_INSERT Concept.IEBT1014_CoquilleConcept ON;" +
                    @"INSERT INTO Concept.IEBT1014_CoquilleConcept (IdCoquilleConcept,CodeLangue,Marche,CalculsRequis,Fichier,DateDerniereMAJ,Nom,EstSupprime,Empreinte,Description) 
                                                    VALUES (@IDCOQUILLE,@LANGUE,@MARCHE, @CALCULREQUIS, @FICHIER, @DATEMAJ, @NOM, @SUPPRIME, @EMPREINTE,@DESCRIPTION);" +
                     @"SET IDENTITY_INSERT Concept.IEBT1014_CoquilleConcept OFF;", conn);
                command.Parameters.Add("@IDCOQUILLE", System.Data.SqlDbType.Int).Value = coquille.IdCoquilleConcept;
                command.Parameters.Add("@LANGUE", System.Data.SqlDbType.NVarChar).Value = coquille.CodeLangue;
                command.Parameters.Add("@MARCHE", System.Data.SqlDbType.NVarChar).Value = coquille.Marche;
                command.Parameters.Add("@CALCULREQUIS", System.Data.SqlDbType.NVarChar).Value = coquille.CalculsRequis;
                command.Parameters.Add("@FICHIER", System.Data.SqlDbType.VarBinary).Value = coquille.Fichier;
                command.Parameters.Add("@DESCRIPTION", System.Data.SqlDbType.NVarChar).Value = coquille.Description;
                command.Parameters.Add("@DATEMAJ", System.Data.SqlDbType.DateTime).Value = coquille.DateDerniereMAJ;
                command.Parameters.Add("@NOM", System.Data.SqlDbType.NVarChar).Value = coquille.Nom;
                command.Parameters.Add("@SUPPRIME", System.Data.SqlDbType.NVarChar).Value = coquille.EstSupprime;
                command.Parameters.Add("@EMPREINTE", System.Data.SqlDbType.NVarChar).Value = coquille.Empreinte;
                // Must run after every parameter is added and before execution: SqlClient treats a
                // parameter whose Value is null as not supplied, so any property left null would
                // otherwise make the insert fail.
                AjusterParametreNulle(command.Parameters);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }
        /// <summary>
        /// Comparison-table counterpart of AjouterConceptBD; besides the id, it inserts only
        /// CodeLangue, Fichier, DateDerniereMAJ, Nom, EstSupprime and Empreinte.
        /// </summary>
        private void AjouterComparaisonBD(IPACoquilleComparaison coquille)
        {
            using (SqlConnection conn = new SqlConnection(_chaineConnexion))
            {
                SqlCommand command = new SqlCommand(@"SET IDENTITY_INSERT Concept.IEBT1015_CoquilleComparaison ON;" +
                    @"INSERT INTO Concept.IEBT1015_CoquilleComparaison (IdCoquilleComparaison,CodeLangue,Fichier, DateDerniereMAJ,Nom,EstSupprime,Empreinte) 
                                                    VALUES (@IDCOQUILLE,@LANGUE, @FICHIER, @DATEMAJ, @NOM, @SUPPRIME, @EMPREINTE);" +
                     @"SET IDENTITY_INSERT Concept.IEBT1015_CoquilleComparaison OFF;", conn);
                command.Parameters.Add("@IDCOQUILLE", System.Data.SqlDbType.Int).Value = coquille.IdCoquilleComparaison;
                command.Parameters.Add("@LANGUE", System.Data.SqlDbType.NVarChar).Value = coquille.CodeLangue;
                command.Parameters.Add("@FICHIER", System.Data.SqlDbType.VarBinary).Value = coquille.Fichier;
                command.Parameters.Add("@DATEMAJ", System.Data.SqlDbType.DateTime).Value = coquille.DateDerniereMAJ;
                command.Parameters.Add("@NOM", System.Data.SqlDbType.NVarChar).Value = coquille.Nom;
                command.Parameters.Add("@SUPPRIME", System.Data.SqlDbType.NVarChar).Value = coquille.EstSupprime;
                command.Parameters.Add("@EMPREINTE", System.Data.SqlDbType.NVarChar).Value = coquille.Empreinte;
                AjusterParametreNulle(command.Parameters);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }
        /// <summary>
        /// Replaces each null Value with DBNull.Value in place. Other values, including ones
        /// already set to DBNull, are left as they are, and an empty collection does nothing.
        /// </summary>
        private void AjusterParametreNulle(SqlParameterCollection listeParametres)
        {
            foreach(System.Data.IDataParameter param in listeParametres)
            {
                if (param.Value == null)
                    param.Value = DBNull.Value;
            }
        }
    }
}
