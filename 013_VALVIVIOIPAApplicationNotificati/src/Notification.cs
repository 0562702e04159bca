/*
 * Decides whether to show a tray balloon about the desktop token limits, and shows it. The timer
 * path enters through AfficherNotifPourTimer, which calls AfficherNotification. That method
 * checks, in order, that the desktop executable exists (setting icon visibility as it goes), that
 * notifications are enabled, that today lies between the soft and hard limits, and that no balloon
 * was shown today. It then records today and calls AfficherBallon. Per-user settings go through
 * IOutilRegistre under HKCU, while the install path is read directly from HKLM.
 */
using VALVIVIO.IPA.Application.Notifications.Outils;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace VALVIVIO.IPA.Application.Notifications
{
    public class Notification : INotification
    {
        private NotifyIcon _iconeNotification;
        private IOutilTemps _outilTemps;
        private IOutilRegistre _outilRegistre;
        /// <summary>
        /// This is true until the first AfficherNotifPourTimer call, so one check happens at
        /// startup even before the action hour.
        /// </summary>
        private bool _ouvertureApplication;

        public Notification(NotifyIcon iconeNotification, IOutilTemps outilTemps, IOutilRegistre outilRegistre)
        {
            _iconeNotification = iconeNotification;
            _outilTemps = outilTemps;
            _outilRegistre = outilRegistre;
            _ouvertureApplication = true;
        }

        public void AfficherNotifPourTimer()
        {
            if (AAtteintMomentAEffectuerAction() || _ouvertureApplication == true)
            {
                AfficherNotification();
                // The flag is cleared even when AfficherNotification declines, so later calls wait
                // for the action hour.
                _ouvertureApplication = false;
            }
        }

        public bool AAtteintMomentAEffectuerAction()
        {
            // Compares the injected clock with noon of the system's current day. The result is
            // true for the rest of the day, for example at 15:00 but not at 11:59.
            return _outilTemps.Now >= DateTime.Today.AddHours(Constantes.TimerHeureAEffectuerAction) ? true : false;
        }

        public virtual bool GererVisibiliteIconeCelonModeLocalInstalle()
        {
            string pathInstallation = ObtenirPathInstallationModeLocal();
            // The path is joined to the executable name with no separator inserted, so the
            // registry value must end with one. An empty path counts as not installed.
            bool estModeLocalInstalle = !string.IsNullOrEmpty(pathInstallation) && File.Exists(pathInstallation + Constantes.NomApplicationModeLocal);
            // Side effect: the tray icon is hidden whenever the executable is absent, and this
            // runs on every AfficherNotification and every launch attempt.
            _iconeNotification.Visible = estModeLocalInstalle;
            return estModeLocalInstalle;
        }

        public string ObtenirPathInstallationModeLocal()
        {
            string valeurRegistrePathModeLocal = string.Empty;

            // Performs up to three lookups and stops at the first non-empty result: the
            // Wow6432Node path in the 64-bit view, the plain path in the 64-bit view, then the
            // plain path in the 32-bit view. Returns an empty string when none of them holds
            // InstallPath.
            valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry64, Constantes.RegistreRouteCleInstallationIllustration);
            if (string.IsNullOrEmpty(valeurRegistrePathModeLocal))
            {
                valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry64, Constantes.RegistreRouteCleInstallationIllustration32);
            }
            if (string.IsNullOrEmpty(valeurRegistrePathModeLocal))
            {
                valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry32, Constantes.RegistreRouteCleInstallationIllustration32);
            }

            return valeurRegistrePathModeLocal;
        }

        /// <summary>
        /// Returns the incoming value unchanged when the subkey is missing. If the subkey exists
        /// without InstallPath, Convert.ToString(null) gives an empty string.
        /// </summary>
        private static string ObtenirValeurRegistrePathModeLocal(string valeurRegistrePathModeLocal, RegistryView typeRegistre, string RegistreRouteCleInstallationIllustration)
        {
            RegistryKey baseKeyIllustrationLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, typeRegistre);
            baseKeyIllustrationLocalMachine = baseKeyIllustrationLocalMachine.OpenSubKey(RegistreRouteCleInstallationIllustration);
            if (baseKeyIllustrationLocalMachine != null)
                valeurRegistrePathModeLocal = Convert.ToString(baseKeyIllustrationLocalMachine.GetValue(Constantes.RegistreModeLocalPathInstallation));
            return valeurRegistrePathModeLocal;
        }

        public virtual bool EstEntreSoftEtHardLimit()
        {
            string valeurRegistreSoftLimit = _outilRegistre.Lire(Constantes.RegistreRepertoireCleIllustration, Constantes.RegistreDateSoftLimit);
            string valeurRegistreHardLimit = _outilRegistre.Lire(Constantes.RegistreRepertoireCleIllustration, Constantes.RegistreDateHardLimit);

            if (!string.IsNullOrEmpty(valeurRegistreSoftLimit) && !string.IsNullOrEmpty(valeurRegistreHardLimit))
            {
                // Both limits are compared by local calendar date, inclusive at both ends.
                // ParseExact throws if a stored value does not match the format.
                if (DateTime.Today >= ObtenirDateLimitEnLocalTime(valeurRegistreSoftLimit).Date)
                {
                    if (DateTime.Today <= ObtenirDateLimitEnLocalTime(valeurRegistreHardLimit).Date)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the whole days from today to the hard limit's local date. It returns -1 when the
        /// value is missing or the hard limit is today or past. For example, a hard limit three
        /// days ahead gives 3, and the hard limit day itself gives -1.
        /// </summary>
        public int ObtenirLeNombreDeJoursAvantLeHardLimit()
        {
            string valeurRegistreHardLimit = _outilRegistre.Lire(Constantes.RegistreRepertoireCleIllustration, Constantes.RegistreDateHardLimit);
            if (!string.IsNullOrEmpty(valeurRegistreHardLimit))
            {
                DateTime hardLimitEnlocalTime = ObtenirDateLimitEnLocalTime(valeurRegistreHardLimit);
                if (DateTime.Today < hardLimitEnlocalTime.Date)
                {
                    return (int)(hardLimitEnlocalTime.Date.Subtract(DateTime.Today)).TotalDays;
                }
            }

            return -1;
        }
        private static DateTime ObtenirDateLimitEnLocalTime(string valeurRegistreHardLimit)
        {
            // The stored text is treated as UTC and converted to local time, so near midnight the
            // local date can differ from the stored one.
            return DateTime.SpecifyKind(DateTime.ParseExact(valeurRegistreHardLimit, "dd/M/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture), DateTimeKind.Utc).ToLocalTime();
        }
        public virtual bool ADejaEteAfficheAujourdhui()
        {
            string valeurRegistreDerniereNotif = _outilRegistre.Lire(Constantes.RegistreRepertoireCleNotifications, Constantes.RegistreDateDerniereNotif);
            if (string.IsNullOrEmpty(valeurRegistreDerniereNotif))
                return false;

            // Parsed as local time, unlike the limits, which matches how AfficherNotification
            // writes this value.
            DateTime dateNotif = DateTime.ParseExact(valeurRegistreDerniereNotif, "dd/M/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
            return dateNotif.Date == DateTime.Today ? true : false;
        }

        public virtual bool PeutAfficherNotif()
        {
            string queDoisJeAffiche = _outilRegistre.Lire(Constantes.RegistreRepertoireCleNotifications, Constantes.RegistreAfficherNotification);
            // Only the exact string "1" enables notifications; a missing value or any other text
            // disables them.
            if (queDoisJeAffiche == "1")
            {
                return true;
            }

            return false;
        }

        public bool AfficherNotification()
        {
            // The installation check runs first so that icon visibility is always updated. The
            // remaining checks short-circuit, stopping the registry reads at the first failing
            // condition.
            if (GererVisibiliteIconeCelonModeLocalInstalle() && PeutAfficherNotif() && EstEntreSoftEtHardLimit() && !ADejaEteAfficheAujourdhui())
            {
                // Stores today's midnight in the same invariant format that
                // ADejaEteAfficheAujourdhui parses, so a second call on the same day is refused.
                _outilRegistre.Ecrire(Constantes.RegistreRepertoireCleNotifications, Constantes.RegistreDateDerniereNotif, DateTime.Today.ToString("dd/M/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture));
                AfficherBallon();
                return true;
            }
            return false;
        }
        public virtual void AfficherBallon()
        {
            // Message strings are looked up in the resources attached to the Label type.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Label));
            string messageNotif = string.Empty;
            int nombreDeJourAvantHardLimit = ObtenirLeNombreDeJoursAvantLeHardLimit();
            // A negative count means the hard limit day has been reached or the value is missing,
            // so the error message replaces the day-count message.
            if (nombreDeJourAvantHardLimit < 0)
            {
                messageNotif = resources.GetString("message.AUT0002");
                _iconeNotification.BalloonTipIcon = ToolTipIcon.Error;
            }
            else
            {
                messageNotif = string.Format(resources.GetString("message.AUT0001"), nombreDeJourAvantHardLimit.ToString());
                _iconeNotification.BalloonTipIcon = ToolTipIcon.Info; 
            }
            _iconeNotification.BalloonTipTitle = resources.GetString("notification_bulle_titre");
            _iconeNotification.BalloonTipText = messageNotif;            
            // The timeout argument is in milliseconds.
            _iconeNotification.ShowBalloonTip(180000);
        }
    }
}
