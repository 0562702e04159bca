/*
 * A serializable holder for one requirement's details: a type string and two flags, which start as
 * null and false and are read and set through plain properties.
 */
using System;

namespace VALVIVIO.TPP.Exigences.Commun
{
    [Serializable()]
    public class DetailsExigence
    {
        private string _Type = null;
        private bool _NiveauPolice;
        private bool _Interne;

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public bool NiveauPolice
        {
            get { return _NiveauPolice; }
            set { _NiveauPolice = value; }
        }
        public bool Interne
        {
            get { return _Interne; }
            set { _Interne = value; }
        }
    }
}
