/*
 * Carries a savings update: a policy id, a list of field-name and value pairs whose values are
 * untyped objects, and a flag for calls made from custom deposits.
 */
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class MettreAJourEpargneNomValeur
    {
        public ChampMiseAJourEpargne NomChamps { get; set; }
        public Object Valeur { get; set; }
    }

    public class MettreAJourEpargneRequete
    {
        public int PoliceId { get; set; }
        public List<MettreAJourEpargneNomValeur> Champs { get; set; }
        public bool EstAppelerParDepotPersonnalise { get; set; }
    }
}
