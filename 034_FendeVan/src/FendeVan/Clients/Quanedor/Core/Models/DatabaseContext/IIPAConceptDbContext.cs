/*
 * Abstracts an Entity Framework 6 context over three entity sets, exposing its configuration and
 * both synchronous and asynchronous SaveChanges. Because it is IDisposable, whoever creates it
 * owns its lifetime.
 */
using VALVIVIO.IPA.Service.Core.Models.Models;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Models.DatabaseContext
{
    public interface IIPAConceptDbContext : IDisposable
    {
        IDbSet<IPACoquilleConcept> IPACoquilleConcept { get; set; }
        IDbSet<IPACoquilleComparaison> IPACoquilleComparaison { get; set; }
        IDbSet<IPAFichierConcept> IPAFichierConcept { get; set; }
        DbContextConfiguration Configuration { get; }

        int SaveChanges();
        Task<int> SaveChangesAsync();
    }
}
