/*
 * Empty result of deleting obsolete projection columns; it carries no fields.
 */
namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    public class SupprimerColonnesProjectionsObsoletesReponse
    {
    }
}
