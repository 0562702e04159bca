/*
 * Abstract base holding one identifier string, inherited by InfoCouvertureAssure and
 * ExigencesAssure; its protected constructor means only subclasses get instantiated.
 */
namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities
{
    public abstract class Assure
    {
        private string _Identifiant;

        protected Assure()
        {
        }

        public string Identifiant
        {
            get
            {
                return _Identifiant;
            }
            set
            {
                _Identifiant = value;
            }
        }
    }
}
