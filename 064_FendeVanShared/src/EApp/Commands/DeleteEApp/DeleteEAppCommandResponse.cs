/*
 * Empty reply type for the delete request; it carries no fields.
 */
namespace FendeVan.Shared.EApp.Commands.DeleteEApp
{
    public class DeleteEAppCommandResponse
    {

    }
}
