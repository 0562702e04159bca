/*
 * Registers three maps from IPAEntreprise to view models in the shared Store, mostly copying
 * IPA_-prefixed source properties onto their plain-named targets. Configure relies on
 * AutoMapperConfiguration having set Store first, because every map is added to it. The
 * EntrepriseViewModel map also builds a list of legal-form type codes with their labels, sorted by
 * label text. The PreneurViewModel map treats the company name as the person's name and skips
 * fields a company lacks.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public class EntrepriseMapper
    {
        public static void Configure()
        {
            CreateMapEntrepriseViewModel();
            CreateMapPreneurEntrepriseViewModel();
            CreateMapPreneurViewModel();
        }

        private static void CreateMapEntrepriseViewModel()
        {
            // ListeTypeRaisonSociale is ignored here because it has no source member; AfterMap
            // fills it once the other members are copied.
            AutoMapperConfiguration.Store.CreateMap<IPAEntreprise, EntrepriseViewModel>()
                .ForMember(dest => dest.EntrepriseId, opt => opt.MapFrom(src => src.IPA_EntrepriseId))
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.IPA_PolicyId))
                .ForMember(dest => dest.RaisonSocialeNom, opt => opt.MapFrom(src => src.IPA_RaisonSocialeNom))
                .ForMember(dest => dest.TypeRaisonSociale, opt => opt.MapFrom(src => src.IPA_TypeRaisonSociale))
                .ForMember(dest => dest.EstPreneur, opt => opt.MapFrom(src => src.IPA_EstPreneur))
                .ForMember(dest => dest.ListeTypeRaisonSociale, opt => opt.Ignore())
                .AfterMap((src, dest) =>
                {
                    // The code-to-label dictionary is rebuilt on every map call, so each
                    // destination gets its own instance read from the current label resources.
                    var dicoTypeRaisonSoc = new Dictionary<string, string>();
                    dicoTypeRaisonSoc.Add("0", Properties.Labels.preneur_type_0);
                    dicoTypeRaisonSoc.Add("1", Properties.Labels.preneur_type_1);
                    dicoTypeRaisonSoc.Add("2", Properties.Labels.preneur_type_2);
                    dicoTypeRaisonSoc.Add("3", Properties.Labels.preneur_type_3);
                    dicoTypeRaisonSoc.Add("10", Properties.Labels.preneur_type_10);
                    dicoTypeRaisonSoc.Add("12", Properties.Labels.preneur_type_12);
                    dicoTypeRaisonSoc.Add("16", Properties.Labels.preneur_type_16);
                    dicoTypeRaisonSoc.Add("23", Properties.Labels.preneur_type_23);
                    dicoTypeRaisonSoc.Add("27", Properties.Labels.preneur_type_27);

                    // Entries are ordered by label text, not by code, so if the label for "10"
                    // sorts before the label for "0", code "10" comes first.
                    var dicoTrie = from entry in dicoTypeRaisonSoc orderby entry.Value ascending select entry;
                    dest.ListeTypeRaisonSociale = dicoTrie.ToDictionary(s => s.Key, s => s.Value);
                });
        }

        private static void CreateMapPreneurEntrepriseViewModel()
        {
            // The same five members as the EntrepriseViewModel map, but without the type list.
            AutoMapperConfiguration.Store.CreateMap<IPAEntreprise, PreneurEntrepriseViewModel>()
                .ForMember(dest => dest.EntrepriseId, opt => opt.MapFrom(src => src.IPA_EntrepriseId))
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.IPA_PolicyId))
                .ForMember(dest => dest.RaisonSocialeNom, opt => opt.MapFrom(src => src.IPA_RaisonSocialeNom))
                .ForMember(dest => dest.TypeRaisonSociale, opt => opt.MapFrom(src => src.IPA_TypeRaisonSociale))
                .ForMember(dest => dest.EstPreneur, opt => opt.MapFrom(src => src.IPA_EstPreneur));
        }

        private static void CreateMapPreneurViewModel()
        {
            // Nom and NomAssurePreneur both receive the company name, while Age, DateNaissance,
            // PreneurId and Prenom are ignored and keep whatever the destination already holds.
            AutoMapperConfiguration.Store.CreateMap<IPAEntreprise, PreneurViewModel>()
                .ForMember(dest => dest.EstPreneur, opt => opt.MapFrom(src => src.IPA_EstPreneur))
                .ForMember(dest => dest.NomAssurePreneur, opt => opt.MapFrom(src => src.IPA_RaisonSocialeNom))
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.IPA_RaisonSocialeNom))
                .ForMember(dest => dest.Age, opt => opt.Ignore())
                .ForMember(dest => dest.DateNaissance, opt => opt.Ignore())
                .ForMember(dest => dest.PreneurId, opt => opt.Ignore())
                .ForMember(dest => dest.Prenom, opt => opt.Ignore());
        }
    }
}
