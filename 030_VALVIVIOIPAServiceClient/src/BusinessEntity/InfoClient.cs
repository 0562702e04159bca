/*
 * Holds one insured client's identity, policy links, smoking status, birth date and two stored age
 * values as plain settable properties. Nothing here computes the ages. Only Sexe checks its input,
 * and NomComplet builds a display name from the name parts.
 */
using System;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Client.BusinessEntity
{
    public class InfoClient : IInfoClient
    {
        private string _sexe;

        public int InsuredId { get; set; }

        public int ParticipantId { get; set; }

        public int PolicyId { get; set; }

        public string Prenom { get; set; }

        public string Nom { get; set; }

        public string Initiale { get; set; }

        public string Sexe
        {
            get => _sexe;
            set
            {
                // Null, empty or whitespace values are stored as is; any other string must exactly
                // match a member name of SexeAbrg, or a plain Exception is thrown and the previous
                // value stays.
                if (!string.IsNullOrWhiteSpace(value) && !Enum.IsDefined(typeof(SexeAbrg), value))
                {
                    throw new Exception("La propriété 'Sexe' accepte uniquement les valeurs 'M' et 'F'.");
                }
                _sexe = value;
            }
        }

        public bool? EstFumeur { get; set; }

        public DateTime? DateNaissance { get; set; }

        public int Age { get; set; }

        public int AgePlusProche { get; set; }

        public bool EstPreneur { get; set; }

        public IPAUnderwritingClassType classePreferentiel { get; set; }

        public string NomComplet
        {
            get
            {
                // Example: Prenom "P", Initiale "I", Nom "N" gives "P I. N". A null or empty
                // Initiale gives "P N", but a whitespace one still adds the period.
                if (string.IsNullOrEmpty(Initiale))
                {
                    return $"{Prenom} {Nom}";
                }
                return $"{Prenom} {Initiale}. {Nom}";
            }
        }
    }
}
