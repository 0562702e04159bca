using System;
using System.Globalization;
using Microsoft.Win32;
using VALVIVIO.IPA.Application.Notifications;
using VALVIVIO.IPA.Application.Notifications.Outils;
using Xunit;

namespace Notifications.Tests
{
    /// <summary>
    /// Écrit les limites du jeton dans le registre (celui de Mono ici) comme le fait le poste, puis
    /// remet les valeurs trouvées avant le test.
    /// </summary>
    public class LimitesJetonTests : IDisposable
    {
        private const string Format = "dd/M/yyyy hh:mm:ss tt";
        private readonly OutilRegistre _outilRegistre = new OutilRegistre();
        private readonly string _softAvant;
        private readonly string _hardAvant;

        public LimitesJetonTests()
        {
            _softAvant = _outilRegistre.Lire(Constantes.RegistreRepertoireCleIllustration, Constantes.RegistreDateSoftLimit);
            _hardAvant = _outilRegistre.Lire(Constantes.RegistreRepertoireCleIllustration, Constantes.RegistreDateHardLimit);
        }

        public void Dispose()
        {
            Remettre(Constantes.RegistreDateSoftLimit, _softAvant);
            Remettre(Constantes.RegistreDateHardLimit, _hardAvant);
        }

        private void Remettre(string nomCle, string valeur)
        {
            if (valeur != null)
                _outilRegistre.Ecrire(Constantes.RegistreRepertoireCleIllustration, nomCle, valeur);
            else
                Registry.CurrentUser.CreateSubKey(Constantes.RegistreRepertoireCleIllustration).DeleteValue(nomCle, false);
        }

        /// <summary>
        /// Le poste écrit la limite en UTC; midi local du jour voulu reste ce jour-là une fois
        /// ramené en heure locale.
        /// </summary>
        private void EcrireLimite(string nomCle, int? joursDepuisAujourdhui)
        {
            if (joursDepuisAujourdhui == null)
                Remettre(nomCle, null);
            else
                _outilRegistre.Ecrire(Constantes.RegistreRepertoireCleIllustration, nomCle,
                    DateTime.Today.AddDays(joursDepuisAujourdhui.Value).AddHours(12).ToUniversalTime().ToString(Format, CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData(-3, 5, true, 5)]        // soft limit passée : rappel, 5 jours avant la hard limit
        [InlineData(-10, -2, false, -1)]    // hard limit passée : plus de rappel
        [InlineData(null, null, false, -1)] // aucune limite écrite
        public void Le_rappel_suit_les_limites_du_jeton(int? soft, int? hard, bool rappel, int joursAvantHardLimit)
        {
            EcrireLimite(Constantes.RegistreDateSoftLimit, soft);
            EcrireLimite(Constantes.RegistreDateHardLimit, hard);
            var notification = new Notification(null, new OutilTemps(), _outilRegistre);

            Assert.Equal(rappel, notification.EstEntreSoftEtHardLimit());
            Assert.Equal(joursAvantHardLimit, notification.ObtenirLeNombreDeJoursAvantLeHardLimit());
        }
    }
}
