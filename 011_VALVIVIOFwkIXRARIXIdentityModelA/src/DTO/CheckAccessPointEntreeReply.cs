/*
 * Holds the result of an entry point access check: whether access is granted and a mode code. The
 * constructor sets nothing, so the values stay false and null until assigned.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.DTO
{
    public class CheckAccessPointEntreeReply
    {
        private bool _AccesAutorise;
        private string _CodeModeAcces;

        public CheckAccessPointEntreeReply()
        {
            // vide
        }

        public bool AccesAutorise
        {
            get { return _AccesAutorise; }
            set { _AccesAutorise = value; }
        }

        public string CodeModeAcces
        {
            get { return _CodeModeAcces; }
            set { _CodeModeAcces = value; }
        }
    }
}
