/*
 * Reads networks with their names, financial centres and professional designations, each with
 * their names, from the Live schema without tracking. It hands them to the network assembler,
 * either all of them or one by id.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Properties;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration
    {
        public ReponseService<IEnumerable<IReseau>> ObtenirReseaux(IObtenirReseauxRequete requete)
        {
            ReponseService<IEnumerable<IReseau>> reponse = new ReponseService<IEnumerable<IReseau>>();

            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Every network is loaded with its three related sets, so the assembler needs no
                // further query.
                var reseaux = contexteBD.IPAReseau.AsNoTracking().Include(i => i.IPAReseauNom).Include(i => i.IPACentresFinanciers.Select(s => s.IPACentreFinanciersNoms)).Include(i => i.IPADesignationsPros.Select(s => s.IPADesignationsProNoms)).ToList();

                reponse.EstSucces = true;
                reponse.Donnees = _assembleurReseau.AssemblerReseaux(reseaux);
                return reponse;
            }
        }

        public ReponseService<IReseau> ObtenirReseau(IObtenirReseauRequete requete)
        {
            // A null request is refused with a ServiceException before any context opens.
            if (requete == null)
                throw new ServiceException(Resources.journal_0003);

            ReponseService<IReseau> reponse = new ReponseService<IReseau>();

            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // First throws when no network has the requested ReseauId.
                var reseau = contexteBD.IPAReseau.AsNoTracking().Include(i => i.IPAReseauNom).Include(i => i.IPACentresFinanciers.Select(s => s.IPACentreFinanciersNoms)).Include(i => i.IPADesignationsPros.Select(s => s.IPADesignationsProNoms)).First(s => s.IPA_ReseauId == requete.ReseauId);

                reponse.EstSucces = true;
                // Success is set only once the network is found; failures surface as exceptions.
                reponse.Donnees = _assembleurReseau.AssemblerReseau(reseau);
                return reponse;
            }
        }
    }
}
