/*
 * Gives shared access to the rules context. The context is loaded through the injected loader on
 * the first read of Context, and that cached instance is returned afterwards.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees
{
    public class DonneesRegles : IDonneesRegles
    {
        private IContextDonneesRegles _context;
        private readonly IChargementDonneesRegles _chargementDonneesRegles;

        public DonneesRegles(IChargementDonneesRegles chargementDonneesRegles)
        {
            this._chargementDonneesRegles = chargementDonneesRegles;
        }

        public IContextDonneesRegles Context
        {
            get
            {
                // Nothing is loaded in the constructor, so load errors surface on the first
                // access.
                if (_context == null)
                    _context = _chargementDonneesRegles.ChargerContext();
                return _context;
            }
        }

    }
}
