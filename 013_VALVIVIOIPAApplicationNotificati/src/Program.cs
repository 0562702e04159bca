using System;

namespace VALVIVIO.IPA.Application.Notifications
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée : la form reste cachée et ne montre que l'icône de la zone de notification.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new notification_application_nom());
        }
    }
}
