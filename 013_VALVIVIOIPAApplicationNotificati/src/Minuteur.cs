using System.Threading;

namespace VALVIVIO.IPA.Application.Notifications
{
    /// <summary>
    /// Demande la notification à chaque tic, rendu au fil de la form pour que la bulle s'affiche
    /// depuis l'icône. Un Timer de Windows Forms ne convient pas : sous Mono, il ne tique pas tant
    /// que la form principale n'est pas chargée, et celle-ci reste cachée.
    /// </summary>
    public class Minuteur
    {
        private readonly INotification _notification;
        private readonly SynchronizationContext _contexte;
        private Timer _timer;

        public Minuteur(INotification notification)
        {
            _notification = notification;
            _contexte = SynchronizationContext.Current;
        }

        /// <summary>
        /// L'intervalle est en millisecondes; le premier tic vient après un intervalle.
        /// </summary>
        public void DemarrerTimer(int intervalle)
        {
            _timer = new Timer(Tic, null, intervalle, intervalle);
        }

        private void Tic(object etat)
        {
            _contexte.Post(e => _notification.AfficherNotifPourTimer(), null);
        }
    }
}
