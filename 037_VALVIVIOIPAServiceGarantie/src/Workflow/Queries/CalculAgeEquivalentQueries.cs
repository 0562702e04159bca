/*
 * Answers an equivalent-age query. The handler copies the request into an Illustration, asks the
 * business component for the product name, passes the Illustration to the workflow's
 * ObtenirAgeEquivalent, and maps the returned AssureEquivalent into a response. HandleAsync and
 * Handle run the same steps, so the request can be dispatched either way. Any exception during
 * mapping or calculation is caught and produces a response whose Age, Sexe and StatutFumeur are
 * null, so callers check for nulls rather than catch an exception.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Garantie.BusinessWorkflow;
using VALVIVIO.IPA.Service.Garantie.Types;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Garantie.Workflow.Queries
{
    using VALVIVIO.IPA.Service.Garantie.Entities;  // inside: VALVIVIO.IPA.Service.Illustration (a namespace) would hide Entities.Illustration
    public class CalculAgeEquivQuery : IAsyncRequest<CalculAgeEquivResponse>
    {
        public int CodeProduit;
        public CoverageLivesType TypeProtection;
        public List<CalculAgeEquivQueryAssure> ListeInfosAssure;

        /// <summary>
        /// Starting with an empty list lets a query with no insured map without a
        /// NullReferenceException.
        /// </summary>
        public CalculAgeEquivQuery()
        {
            ListeInfosAssure = new List<CalculAgeEquivQueryAssure>();
        }
    }

    public class CalculAgeEquivQueryAssure
    {
        /// <summary>
        /// Sent as an integer and cast to Enums.Sexe during mapping.
        /// </summary>
        public Int32 Sexe;
        public Int32 Age;
        public Boolean StatutFumeur;
    }

    public class CalculAgeEquivQueryHandler : IAsyncRequestHandler<CalculAgeEquivQuery, CalculAgeEquivResponse>, IRequestHandler<CalculAgeEquivQuery, CalculAgeEquivResponse>
    {
        private IAgeEquivalent _ageEquivalentBW;
        private BusinessComponent.IAgeEquivalent _ageEquivalentBC;

        /// <summary>
        /// Both collaborators are created here and kept for the lifetime of the handler.
        /// </summary>
        public CalculAgeEquivQueryHandler()
        {
            _ageEquivalentBW = new AgeEquivalent();
            _ageEquivalentBC = new BusinessComponent.AgeEquivalent();
        }

        [Logging]
        public async Task<CalculAgeEquivResponse> HandleAsync(CalculAgeEquivQuery requete)
        {           
            CalculAgeEquivResponse reponse;
            try
            {
                // Mapping runs inside the try, so a failure in ObtenirNomProduit also ends in the
                // null response.
                Illustration infosIllustration = MapperInfosCalculAgeEquiv(requete);
                reponse = MapperReponseCalculAgeEquivalent(_ageEquivalentBW.ObtenirAgeEquivalent(infosIllustration));
            }
            catch (Exception)
            {
                // The exception is not rethrown, and CodeRetour keeps its default value.
                reponse = new CalculAgeEquivResponse();
                reponse.Age = null;
                reponse.Sexe = null;
                reponse.StatutFumeur = null;
            }

            return reponse;
        }

        private Illustration MapperInfosCalculAgeEquiv(CalculAgeEquivQuery requete)
        {
            Illustration infosIllustration = new Illustration();
            infosIllustration.CodePlanProtection = requete.CodeProduit;
            // The product name is looked up from the numeric code before the calculation runs.
            infosIllustration.NomProduit = _ageEquivalentBC.ObtenirNomProduit(requete.CodeProduit);
            infosIllustration.TypeProtection = requete.TypeProtection;

            // One Assure is added for each request entry, kept in request order.
            infosIllustration.ListeAssure = new List<Assure>();
            Assure infosAssure;
            foreach (CalculAgeEquivQueryAssure assure in requete.ListeInfosAssure)
            {
                infosAssure = new Assure();
                infosAssure.Age = assure.Age;
                infosAssure.Sexe = (Enums.Sexe)assure.Sexe;
                infosAssure.StatutFumeur = assure.StatutFumeur;
                infosIllustration.ListeAssure.Add(infosAssure);
            }

            return infosIllustration;
        }

        private static CalculAgeEquivResponse MapperReponseCalculAgeEquivalent(AssureEquivalent infosAssureEquivalent)
        {
            CalculAgeEquivResponse reponse = new CalculAgeEquivResponse();

            // A null or empty codeMessage counts as success. Any message leaves Age and Sexe null.
            if (String.IsNullOrEmpty(infosAssureEquivalent.codeMessage))
            {
                reponse.Age = infosAssureEquivalent.Age;
                reponse.Sexe = (Int32)infosAssureEquivalent.Sexe;
                reponse.StatutFumeur = infosAssureEquivalent.StatutFumeur;
            }
            else
            {
                reponse.Age = null;
                reponse.Sexe = null;
                reponse.Sexe = null;
            }

            return reponse;
        }

        /// <summary>
        /// The synchronous twin of HandleAsync, with the same mapping and error handling, so a
        /// change to one needs the same change in the other.
        /// </summary>
        public CalculAgeEquivResponse Handle(CalculAgeEquivQuery requete)
        {
            CalculAgeEquivResponse reponse;
            try
            {
                Illustration infosIllustration = MapperInfosCalculAgeEquiv(requete);
                reponse = MapperReponseCalculAgeEquivalent(_ageEquivalentBW.ObtenirAgeEquivalent(infosIllustration));
            }
            catch (Exception)
            {
                reponse = new CalculAgeEquivResponse();
                reponse.Age = null;
                reponse.Sexe = null;
                reponse.StatutFumeur = null;
            }

            return reponse;
        }
    }

    public class CalculAgeEquivResponse : QueryResponse
    {
        public string Message;
        /// <summary>
        /// Starts as AucuneErreur, and the handler shown here never assigns it.
        /// </summary>
        public Enums.CodeRetour CodeRetour = Enums.CodeRetour.AucuneErreur;
        public Int32? Age;
        public Int32? Sexe;
        public Boolean? StatutFumeur;
    }

}
