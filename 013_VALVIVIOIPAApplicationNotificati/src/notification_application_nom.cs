/*
 * Hidden form that hosts the tray icon and its context menu. The constructor builds the registry
 * and time helpers, wires the balloon click, and hands the icon to a Notification. It then syncs
 * the show/hide menu with the stored setting and starts a Minuteur with TimerInterval.
 * Double-clicking the icon, clicking the balloon or choosing the launch item all run
 * LancerIllustration. The two notification items act as a radio pair whose choice is saved as "1"
 * or "0".
 */
using VALVIVIO.IPA.Application.Notifications.Outils;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace VALVIVIO.IPA.Application.Notifications
{
    public partial class notification_application_nom : Form
    {

        private Notification _notification;
        private OutilTemps _outilTemps;
        private OutilRegistre _outilRegistre;

        public notification_application_nom()
        {
            InitializeComponent();
            _outilTemps = new OutilTemps();
            _outilRegistre = new OutilRegistre();
            // This must follow InitializeComponent, which creates the icon being subscribed to.
            notification_bulle_titre.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            _notification = new Notification(notification_bulle_titre, _outilTemps, _outilRegistre);
            Minuteur _minuteur = new Minuteur(_notification);
            var _laValeurRegistre = _outilRegistre.Lire(Constantes.RegistreRepertoireCleNotifications, Constantes.RegistreAfficherNotification);
            // Only an explicit "0" moves the check mark to the non item; otherwise the designer's
            // default of oui stays checked.
            if (_laValeurRegistre == "0")
            {
                contextuel_notif_afficher_oui.Checked = false;
                contextuel_notif_afficher_non.Checked = true;
            }
            _minuteur.DemarrerTimer(Constantes.TimerInterval);
        }

        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            LancerIllustration();
        }

        private void LancerIllustration(object sender, MouseEventArgs e)
        {
            LancerIllustration();
        }

        private void LancerIllustration()
        {
            // The installation is rechecked on every launch, which also refreshes icon visibility,
            // and nothing happens if the executable is gone.
            if (_notification.GererVisibiliteIconeCelonModeLocalInstalle())
            {
                // Process.Start throws if the executable cannot be started.
                Process.Start(_notification.ObtenirPathInstallationModeLocal() + Constantes.NomApplicationModeLocal);
            }
        }

        private void QuitterApplication(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        private void afficherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem contextuelSenderMenuItem = ((ToolStripMenuItem)sender);
            // Clicking the item that is already checked does nothing. Otherwise every submenu item
            // is unchecked before the sender is checked.
            if (contextuelSenderMenuItem.Checked == false)
            {
                foreach (ToolStripMenuItem contextuellMenuItem in contextuel_notifications.DropDownItems)
                {
                    contextuellMenuItem.Checked = false;
                }
                contextuelSenderMenuItem.Checked = true;
                // The choice is identified by the item's Name, and any item other than the non
                // item stores "1".
                if (contextuelSenderMenuItem.Name == "contextuel_notif_afficher_non")
                {
                    _outilRegistre.Ecrire(Constantes.RegistreRepertoireCleNotifications, Constantes.RegistreAfficherNotification, "0");
                }
                else
                {
                    _outilRegistre.Ecrire(Constantes.RegistreRepertoireCleNotifications, Constantes.RegistreAfficherNotification, "1");
                }
            }
        }

        protected override void SetVisibleCore(bool value)
        {                                    
            // Cacher la form au chargement initial en changeant la valeur à false
            // Il faut cacher la form, car la form doit se charger correctement mais ne pas afficher à l'utilisateur car il a juste l'icone de la systray
            // Une fois chargé, il y le CreateHandle() qui implique une variable value == true et par la suite SetVisibileCore est toujours true pour avoir la form de visible à l'utilisateur
            if (!this.IsHandleCreated)
            {
                value = false;
                CreateHandle();
            }
            base.SetVisibleCore(value);
        }

        private void menuIllustration_Click(object sender, EventArgs e)
        {
            LancerIllustration();
        }
    }
}
