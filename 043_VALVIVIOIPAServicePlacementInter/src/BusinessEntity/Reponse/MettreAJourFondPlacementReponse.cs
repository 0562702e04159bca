/*
 * Holds no members, so MettreAJourFondPlacement reports its outcome only through the
 * ReponseService wrapper.
 */
namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse
{
    public class MettreAJourFondPlacementReponse
    {

    }
}
