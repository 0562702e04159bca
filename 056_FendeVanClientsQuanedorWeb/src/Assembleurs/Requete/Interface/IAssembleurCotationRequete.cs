/*
 * Contract for building cotation request objects. The two Obtenir methods take only a policy id,
 * while the two Modifier methods take a FieldChangeInputModel carrying the changed field.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface
{
    public interface IAssembleurCotationRequete
    {
        IObtenirCotationSpecialeRequete AssemblerObtenirCotationSpecialeRequete(int policeId);
        IModifierCotationRequete AssemblerModifierCotationRequete(FieldChangeInputModel fieldChangeModel);
        /// <summary>
        /// Takes the same input as AssemblerModifierCotationRequete but yields the police-level
        /// special request type, so one field change can feed either request.
        /// </summary>
        IModifierCotationSpecialePoliceRequete AssemblerModifierCotationSpecialePoliceRequete(FieldChangeInputModel fieldChangeModel);
        IObtenirCotationSpecialePoliceRequete AssemblerObtenirCotationSpecialePoliceRequete(int policeId);
    }
}
