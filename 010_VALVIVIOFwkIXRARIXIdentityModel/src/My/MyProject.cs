namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.My
{
    /// <summary>
    /// Accès à l'ordinateur courant, comme le module My.MyProject de VB.
    /// </summary>
    [Microsoft.VisualBasic.HideModuleName()]
    internal static class MyProject
    {
        private static readonly Microsoft.VisualBasic.Devices.Computer _computer = new Microsoft.VisualBasic.Devices.Computer();

        internal static Microsoft.VisualBasic.Devices.Computer Computer
        {
            get
            {
                return _computer;
            }
        }
    }
}
