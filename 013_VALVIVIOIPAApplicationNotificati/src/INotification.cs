/*
 * Defines the contract for the tray notification logic: the gating checks, the balloon display,
 * the icon visibility and the lookup of the desktop install path.
 */
namespace VALVIVIO.IPA.Application.Notifications
{
    public interface INotification
    {
        bool PeutAfficherNotif();
        bool AfficherNotification();
        void AfficherNotifPourTimer();
        bool AAtteintMomentAEffectuerAction();
        bool EstEntreSoftEtHardLimit();
        bool GererVisibiliteIconeCelonModeLocalInstalle();
        bool ADejaEteAfficheAujourdhui();
        void AfficherBallon();
        string ObtenirPathInstallationModeLocal();
    }
}
