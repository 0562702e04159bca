/*
 * Holds the attributes cached for one resource: its physical name, three requirement flags, a list
 * of activity types and a journaling flag. RessourceAttributes fills the name and the three flags
 * from the database. TryGetRessource hands out these same instances rather than copies, so a
 * change made through a returned instance is seen by every later lookup until the next cache
 * refresh.
 */
using System.Collections.Generic;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Caching
{
    public class RessourceAttributesInfo
    {
        private string mNomPhysique;
        private bool mIndRequiertPTEIntranet;
        private bool mIndRequiertPTEExtranet;
        private bool mIndRequiertRelationProprietaire;
        private List<string> mListeTypeActivite;
        private bool mIndJournalisable;

        /// <summary>
        /// Only the name is set, to empty. The flags start false and ListeTypeActivite starts null,
        /// so callers must check it for null before use.
        /// </summary>
        public RessourceAttributesInfo()
        {
            mNomPhysique = string.Empty;
        }

        public string NomPhysique
        {
            get
            {
                return mNomPhysique;
            }
            set
            {
                mNomPhysique = value;
            }
        }

        public bool IndRequiertPTEIntranet
        {
            get
            {
                return mIndRequiertPTEIntranet;
            }
            set
            {
                mIndRequiertPTEIntranet = value;
            }
        }

        public bool IndRequiertPTEExtranet
        {
            get
            {
                return mIndRequiertPTEExtranet;
            }
            set
            {
                mIndRequiertPTEExtranet = value;
            }
        }



        public bool IndRequiertRelationProprietaire
        {
            get
            {
                return mIndRequiertRelationProprietaire;
            }
            set
            {
                mIndRequiertRelationProprietaire = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, not a copy, and it may return null.
        /// </summary>
        public List<string> ListeTypeActivite
        {
            get
            {
                return mListeTypeActivite;
            }
            set
            {
                mListeTypeActivite = value;
            }
        }

        /// <summary>
        /// Whether calls to this resource are written to the journal. Not filled by the cache
        /// load, so it stays false until set.
        /// </summary>
        public bool IndJournalisable
        {
            get
            {
                return mIndJournalisable;
            }
            set
            {
                mIndJournalisable = value;
            }
        }

        /// <summary>
        /// Builds a multi-line dump for tracing. It begins with a line break, writes one line each
        /// for the relation flag, the extranet flag, the intranet flag and the name, then one line
        /// per activity type when the list is not null. IndJournalisable is not included. Example:
        /// name "R" with all flags false and no list gives an empty first line, three lines ending
        /// "= False", then "NomPhysique = R".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sbContenu = new System.Text.StringBuilder();
            sbContenu.AppendLine();
            sbContenu.AppendFormat("IndRequietRelationPropriete = {0}", mIndRequiertRelationProprietaire);
            sbContenu.AppendLine();
            sbContenu.AppendFormat("IndRequiertPTEExtranet = {0}", mIndRequiertPTEExtranet);
            sbContenu.AppendLine();
            sbContenu.AppendFormat("IndRequiertPTEIntranet = {0}", mIndRequiertPTEIntranet);
            sbContenu.AppendLine();
            sbContenu.AppendFormat("NomPhysique = {0}", mNomPhysique);
            sbContenu.AppendLine();
            if (mListeTypeActivite != null)
            {
                foreach (string typeActivite in mListeTypeActivite)
                {
                    sbContenu.AppendFormat("TypeActivité = {0}", typeActivite);
                    sbContenu.AppendLine();
                }
            }

            return sbContenu.ToString();
        }
    }
}
