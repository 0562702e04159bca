using FendeVan.Core.Models;
using System;
using System.Threading;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Types.Enums;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    /// <summary>
    /// Assembleur de la classe de transfère de l'entitée des rapports.
    /// </summary>
    public class Rapport : Interface.Assembleur.IRapport
    {
        /// <summary>
        /// Methode qui convertie une entitée Model de la librarie FendeVan en entitée BusinessEntity.
        /// </summary>
        /// <param name="reportEntite"></param>
        /// <returns></returns>
        Interface.BusinessEntity.IRapport Interface.Assembleur.IRapport.AssemblerRapport(Report reportEntite)
        {
            // The report options always start empty here; AssemblerOptionRapport builds them one
            // at a time, and this method never fills them in. The connection id is always set to
            // the same fixed value.
            var rapport = new BusinessEntity.Rapport()
            {
                ReportId = reportEntite.ReportId,
                policyId = (int)reportEntite.PolicyId,
                connectionId = "connection1",
                Langue = Convertir(reportEntite.Language),
                ReportOptions = Enumerable.Empty<IPA.Service.Illustration.Interface.BusinessEntity.IOptionRapport>()
            };

            return rapport;
        }
        
        /// <summary>
        /// Méthode pour assemler une option d'un rapport.
        /// </summary>
        /// <param name="optionRapportEntite"></param>
        /// <returns></returns>
        public Interface.BusinessEntity.IOptionRapport AssemblerOptionRapport(ReportReportOption optionRapportEntite)
        {
            // Every IPA field is read through a cast to IPAReportOptionEx, so a ReportOption of
            // any other type throws InvalidCastException. A null ReportOption throws
            // NullReferenceException.
            var optionRapport = new BusinessEntity.OptionRapport()
            {
                ReportOptionId = optionRapportEntite.ReportOptionId,
                Value = optionRapportEntite.Value,
                DefaultValue = optionRapportEntite.ReportOption.DefaultValue,
                IsEditable = optionRapportEntite.ReportOption.IsEditable,
                ReportOptionKey = optionRapportEntite.ReportOption.ReportOptionKey,
                ReportOptionType = Convertir(optionRapportEntite.ReportOption.ReportOptionType),
                SortOrder = optionRapportEntite.ReportOption.SortOrder,
                Groupe = ((IPAReportOptionEx)optionRapportEntite.ReportOption).IPA_Groupe,
                Rapport = ((IPAReportOptionEx)optionRapportEntite.ReportOption).IPA_Rapport,
                RegleAffichage = ((IPAReportOptionEx)optionRapportEntite.ReportOption).RegleAffichage,
                TypeGroupe = ((IPAReportOptionEx)optionRapportEntite.ReportOption).IPA_TypeGroupe,
                EnregistreePrefUtil= ((IPAReportOptionEx)optionRapportEntite.ReportOption).EnregistreeDansPreferenceUtilisateur
            };

            return optionRapport;
        }

        /// <summary>
        /// Assemble la réponse de la méthode ObtenirNomRapport.
        /// </summary>
        /// <param name="nomRapport"></param>
        /// <returns></returns>
        public IObtenirNomRapportReponse AssemblerNomRapportReponse(string nomRapport)
        {
            return new ObtenirNomRapportReponse
            {
                NomRapport = nomRapport
            };
        }

        /// <summary>
        /// Conversion d'un type de langue
        /// </summary>
        /// <param name="langue"></param>
        /// <returns></returns>
        private Langue Convertir(Language? langue)
        {
            // With no language on the report, the current thread's UI culture decides. For
            // example, an "en-CA" culture gives Langue.Anglais.
            if (langue == null)
            {
                var culture = Thread.CurrentThread.CurrentUICulture;
                // Any culture other than English falls back to French, so "es" gives Langue.Francais.
                switch (culture.TwoLetterISOLanguageName.ToLower())
                {
                    case "en":
                        return Langue.Anglais;
                    case "fr":
                        return Langue.Francais;
                    default:
                        return Langue.Francais;
                }
            }
            
            // A language value that is neither En nor Fr also maps to French.
            switch (langue)
            {
                case Language.English:
                    return Langue.Anglais;
                case Language.French:
                    return Langue.Francais;
                default:
                    return Langue.Francais;
            }            
        }

        /// <summary>
        /// Conversion d'un type de champ
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType Convertir(FendeVan.Core.Infrastructure.Types.Enums.FieldType element)
        {
            // Number maps to the Nombre name of the target enum and Boolean to Boolean, the type
            // the report screen reads. Any
            // source type not listed here becomes ShortString, so a new source type is read as
            // text until it gets its own case.
            switch (element)
            {
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.ShortString:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.ShortString;
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.LongString:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.LongString;
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.ListSource:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.ListSource;
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.Number:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.Nombre;
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.Boolean:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.Boolean;
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.Date:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.Date;
                case FendeVan.Core.Infrastructure.Types.Enums.FieldType.Decimal:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.Decimal;
                default:
                    return FendeVan.Clients.Quanedor.Core.Types.Enums.FieldType.ShortString;
            }
        }
    }
}
