using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Constants
{
    /// <summary>
    /// Nouvelles constante pour différencier les messages de validation s'affichant 
    /// tel que légilatif dans notre logique web.  
    /// </summary>
    public static class ValidationMessageTypes
    {
        // IE delivery 15.66 fait référence à ne.web.mvc helpers ValidationMessageType constants
        // C'est pas file, car les constantes sont loupés par le build lors de la création du package
        // Delivery 15.66 introduit des nouvelles constantes.  Il fallait aussi me resynchroniser avec la nouvelle ForwardAction
        // qui inclut un paramètre IgnoreallValidationMessage
        /// <summary>
        /// Pour signifier une erreur.
        /// </summary>
        public static readonly ValidationMessageType Error = (ValidationMessageType)0;
        /// <summary>
        /// Values are cast from integers, so they must line up with the ValidationMessageType enum
        /// numbering: 0 error, 1 value change, 2 special rating error.
        /// </summary>
        public static readonly ValidationMessageType ValueChange = (ValidationMessageType)1;  
        public static readonly ValidationMessageType ErreurCotationSpeciale = (ValidationMessageType)2;
    }
}
