/*
 * Pairs a column name with its values, held as an untyped object.
 */
namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    public class ColonneValeur
    {
        public string NomColonne { get; set; }
        public object Valeurs { get; set; }
    }
}
