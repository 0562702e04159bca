/*
 * Contract for building one mail message step by step: InitEMail starts it, the Ajouter methods
 * add recipients and attachments from a path or a stream, and EnvoyerCourriel sends it.
 */
using System.IO;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IEmailWrapper
    {
        void InitEMail(string fromAddress, string subject, string body);
        void AjouterDestinataire(string destinataire);
        void AjouterCopieConforme(string copieConforme);
        void AjouterCopieCachee(string copieCachee);
        void AjouterPieceJointe(string cheminFichierPieceJointe);
        void AjouterPieceJointe(Stream contenuStream, string nom);
        void EnvoyerCourriel();
    }
}
