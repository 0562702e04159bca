/*
 * Response with a personalised-deposit flag and the initial deposit amount as a decimal.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class EnregistrerDepotsPersoReponse : Interface.BusinessEntity.Reponse.IEnregistrerDepotsPersoReponse
    {
        public bool IndicateurDepotPerso { get; set; }

        public decimal MontantDepotInitial { get; set; }
    }
}
