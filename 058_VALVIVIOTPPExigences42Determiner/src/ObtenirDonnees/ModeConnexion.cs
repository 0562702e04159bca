/*
 * Reports whether the connected mode is on by converting the TPP42ModeConnecteBD app setting with
 * the Visual Basic ToBoolean rules. For example, "True" or a non-zero number gives true. Any
 * exception during the lookup or the conversion returns false instead of propagating.
 */
using System;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees
{
    public class ModeConnexion : IModeConnexion
    {
        private readonly IConfigurationManager _configurationManager;
        private const string CleModeConnecteBD = "TPP42ModeConnecteBD";
        public ModeConnexion(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }
        public bool EstConnecte()
        {
            try
            {
                return Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(_configurationManager.AppSettings(CleModeConnecteBD));
            }
            catch(Exception)
            {
                return false;
            }

        }
    }
}
