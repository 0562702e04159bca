/*
 * Carries the ABF details passed to CreerIllustrationPourABF: a matching reference, an optional
 * ABF number, source and paid transits, an origin code, and client information.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class InformationABFRequete
    {
        public string NumeroReferenceAppariement { get; set; }

        public Nullable<int> NumeroABF { get; set; }

        public string TransitSource { get; set; }

        public string TransitRemunere { get; set; }

        public string CodeOrigineCapsil { get; set; }

        public List<IInfoClient> Clients { get; set; }
    }
}
