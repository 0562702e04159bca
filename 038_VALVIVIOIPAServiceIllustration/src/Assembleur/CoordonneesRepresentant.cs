/*
 * Maps a representative's business card to and from the contact business entity, field by field.
 * The first method builds a new entity from a card; the second writes an entity's values onto a
 * card the caller supplies and returns that same instance, so the caller loads the card first and
 * then overlays it.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    public class CoordonneesRepresentant : ICoordonneesRepresentant
    {
        public Interface.BusinessEntity.ICoordonneesRepresentant AssemblerCoordonneesRepresentant(FendeVan.Clients.Quanedor.Core.Models.IPABusinessCardEx businessCard)
        {
            // Address, designation, network and financial-centre values come from the card's IPA_
            // columns; the ids are copied as they are and are not resolved to names here.
            var representant = new BusinessEntity.CoordonneesRepresentant()
            {
                Id = businessCard.BusinessCardId,
                AgentId = businessCard.AgentId,
                Prenom = businessCard.FirstName,
                Nom = businessCard.LastName,
                Titre = businessCard.Title,
                TelephoneBureau = businessCard.BusinessPhone,
                TelephoneBureauExtension = businessCard.BusinessPhoneExt,
                Cellulaire = businessCard.CellPhone,
                Compagnie = businessCard.Company,
                Courriel = businessCard.Email,
                Fax = businessCard.Fax,
                AdresseLigne1 = businessCard.IPA_AdresseLigne1,
                AdresseLigne2 = businessCard.IPA_AdresseLigne2,
                CodePostal = businessCard.IPA_CodePostal,
                CodeProvince = businessCard.IPA_CodeProvince,
                Ville = businessCard.IPA_Ville,
                DesignationProfessionnelleId = businessCard.IPA_DesignationProId,
                ReseauId = businessCard.IPA_ReseauId,
                CentreFinancierId = businessCard.IPA_CentreFinancierId
            };
            return representant;
        }

        /// <summary>
        /// Every listed field is overwritten with the entity's value, so a field left empty on the
        /// entity is emptied on the card, while card fields not listed here keep their loaded
        /// values.
        /// </summary>
        public FendeVan.Clients.Quanedor.Core.Models.IPABusinessCardEx AssemblerCoordonneesRepresentantVersBusinessCard(Interface.BusinessEntity.ICoordonneesRepresentant representant, FendeVan.Clients.Quanedor.Core.Models.IPABusinessCardEx businessCard)
        {
            businessCard.BusinessCardId = representant.Id;
            // The entity's AgentId is nullable; reading Value throws InvalidOperationException
            // when it is empty, so an entity without an agent cannot be mapped back.
            businessCard.AgentId = representant.AgentId.Value;
            businessCard.FirstName = representant.Prenom;
            businessCard.LastName = representant.Nom;
            businessCard.Title = representant.Titre;
            businessCard.BusinessPhone = representant.TelephoneBureau;
            businessCard.BusinessPhoneExt = representant.TelephoneBureauExtension;
            businessCard.CellPhone = representant.Cellulaire;
            businessCard.Company = representant.Compagnie;
            businessCard.Email = representant.Courriel;
            businessCard.Fax = representant.Fax;
            businessCard.IPA_AdresseLigne1 = representant.AdresseLigne1;
            businessCard.IPA_AdresseLigne2 = representant.AdresseLigne2;
            businessCard.IPA_CodePostal = representant.CodePostal;
            businessCard.IPA_CodeProvince = representant.CodeProvince;
            businessCard.IPA_Ville = representant.Ville;
            businessCard.IPA_DesignationProId = representant.DesignationProfessionnelleId;
            businessCard.IPA_ReseauId = representant.ReseauId;
            businessCard.IPA_CentreFinancierId = representant.CentreFinancierId;

            return businessCard;
        }
    }
}
