using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Models;
using VALVIVIO.IPA.Service.Core.Models.Models.Calcul;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses
{
    /// <summary>
    /// The Quanedor calculation results: the core's, and the calculation's Illustration reply read
    /// under the keys the Quanedor data provider, case summary and results page read: each value of
    /// a coverage under its name and the coverage's id ("PrimeAnnuelle_Coverage_12"), the global
    /// values under their names, a rider's totals under their name and its type
    /// ("PrimeAnnuelleTotaleAvenant_1037448601"), the messages under "Messages", and the global
    /// projection: its column names under "ProjectionsGlobales", each column's values under its name.
    /// </summary>
    public class BaseResponse : FendeVan.Core.Engines.Illustration.Responses.BaseResponse
    {
        private const string ProjectionsGlobales = "ProjectionsGlobales";

        public BaseResponse(IResponseParser parseMathValues) : base(parseMathValues)
        {
        }

        public override CalcResponse BuildResponse(XDocument illustrationResponse)
        {
            var response = base.BuildResponse(illustrationResponse);
            var illustration = illustrationResponse.Root;
            if (illustration == null || illustration.Name != "Illustration")
            {
                return response;
            }

            foreach (var couverture in illustration.Elements("Couvertures").Elements("Couverture"))
            {
                AjouterValeurs(response, couverture.Elements(), "_" + (string)couverture.Attribute("CouvertureID"));
            }

            var valeursGlobales = illustration.Elements("ValeursGlobales");
            AjouterValeurs(response, valeursGlobales.Elements(), string.Empty);
            foreach (var avenant in valeursGlobales.Elements(Constantes.ValeursGlobalesAvenants).Elements(Constantes.ValeursGlobalesAvenant))
            {
                AjouterValeurs(response, avenant.Elements(), "_" + (string)avenant.Attribute(Constantes.ValeursGlobalesAvenantTypeAvenant));
            }

            // Projections are in the reply only when they were calculated.
            var projectionGlobale = illustration.Element("ProjectionGlobale");
            if (projectionGlobale != null)
            {
                var colonnes = projectionGlobale.Elements("Colonnes").Elements("Colonne").ToList();
                Ajouter(response, ProjectionsGlobales, colonnes.Select(c => (string)c.Attribute("NomColonne")).ToList());
                foreach (var colonne in colonnes)
                {
                    Ajouter(response, (string)colonne.Attribute("NomColonne"), colonne.Elements("Valeurs").Elements("Valeur")
                        .Select(v => decimal.Parse(v.Value, NumberStyles.Float, CultureInfo.InvariantCulture)).ToList());
                }
            }

            var messages = illustration.Element(Constantes.Messages);
            if (messages != null)
            {
                Ajouter(response, Constantes.Messages, new Messages
                {
                    ListeMessage = messages.Elements("Message").Select(m => new Message
                    {
                        NoMessage = (string)m.Element("NoMessage"),
                        Severite = (string)m.Element("Severite"),
                        IdProtection = (string)m.Element("IdProtection"),
                        Parametres = m.Elements("Parametres").Elements("Parametre").Select(p => (object)p.Value).ToList()
                    }).ToList()
                });
            }

            return response;
        }

        /// <summary>
        /// Each value (an element with no child element) under its name and the suffix: an integer
        /// as an int, another number as a decimal, anything else as its text.
        /// </summary>
        private static void AjouterValeurs(CalcResponse response, IEnumerable<XElement> elements, string suffixe)
        {
            foreach (var element in elements.Where(e => !e.HasElements))
            {
                int entier;
                decimal nombre;
                if (int.TryParse(element.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out entier))
                {
                    Ajouter(response, element.Name.LocalName + suffixe, entier);
                }
                else if (decimal.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out nombre))
                {
                    Ajouter(response, element.Name.LocalName + suffixe, nombre);
                }
                else
                {
                    Ajouter(response, element.Name.LocalName + suffixe, element.Value);
                }
            }
        }

        private static void Ajouter<T>(CalcResponse response, string cle, T valeur)
        {
            response.Results[cle] = new CalcResponseResultValue { TypeOfValue = typeof(T), Value = valeur };
        }
    }
}
