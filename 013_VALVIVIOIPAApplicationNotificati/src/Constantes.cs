/*
 * Holds the shared constants used by the notification code and the tray form. They cover the timer
 * settings, the desktop executable name appended to the install path, and the registry key paths
 * and value names read under HKCU and HKLM.
 */
namespace VALVIVIO.IPA.Application.Notifications
{
    public class Constantes
    {
        public const int TimerInterval = 1800;
        /// <summary>
        /// This is the hour of day added to today's midnight in AAtteintMomentAEffectuerAction, so
        /// 12 makes the check pass from noon onward.
        /// </summary>
        public const int TimerHeureAEffectuerAction = 12;

        public const string NomApplicationModeLocal = "VALVIVIO.IPA.Desktop.exe";

        public const string RegistreRepertoireCleIllustration = @"Software\Illustration";
        public const string RegistreRepertoireCleNotifications = @"Software\Quanedor\Notifications";

        /// <summary>
        /// The 64-bit view is searched under this Wow6432Node path first, and the path without it
        /// is tried after that.
        /// </summary>
        public const string RegistreRouteCleInstallationIllustration = @"SOFTWARE\Wow6432Node\Quanedor\Illustration";
        public const string RegistreRouteCleInstallationIllustration32 = @"SOFTWARE\Quanedor\Illustration";

        public const string RegistreDateDerniereNotif = @"DateDernierAffichageNotification";
        public const string RegistreModeLocalPathInstallation = @"InstallPath";
        public const string RegistreDateSoftLimit = @"DesktopTokenSoftLimit";
        public const string RegistreDateHardLimit = @"DesktopTokenHardLimit";
        public const string RegistreAfficherNotification = @"AfficherNotification";
    }
}
