/*
 * A single allow or deny rule for one resource path, matched against a requested path in two ways.
 * ActiveMatchingRule does an exact case-insensitive comparison. PassiveMatchingRule does a
 * segment-by-segment prefix match that scores how many leading segments of the rule coincide with
 * the request. The score is stored in Priority so the caller can sort matching rules afterwards;
 * Priority reads -1 until a passive match has run.
 */
using System.Text.RegularExpressions;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.RessourceAuthorization
{
    public class RessourceAuthorizationRule : IRessourceAuthorizationRule
    {
        private string mRessource;
        private bool mIsAuthorized;
        private int mPriority;
        /// <summary>
        /// These strip leading and trailing whitespace and slashes, and each rule compiles its own
        /// pair.
        /// </summary>
        private readonly Regex CleanLeading;
        private readonly Regex CleanTrailing;
        
        private const string I_AM_ROOT = "~/";
        private const char SLASH_CHAR = '/';
        
        public RessourceAuthorizationRule()
        {
            mPriority = -1;
            CleanLeading = new Regex("^[\\s\\/]+", RegexOptions.Compiled);
            CleanTrailing = new Regex("[\\s\\/]+$", RegexOptions.RightToLeft | RegexOptions.Compiled);            
        }

        public RessourceAuthorizationRule(string ressource, bool isAuthorized)
        {
            mPriority = -1;
            CleanLeading = new Regex("^[\\s\\/]+", RegexOptions.Compiled);
            CleanTrailing = new Regex("[\\s\\/]+$", RegexOptions.RightToLeft | RegexOptions.Compiled);
            mRessource = ressource;
            mIsAuthorized = isAuthorized;
        }

        public virtual bool IsAuthorized
        {
            get
            {
                return mIsAuthorized;
            }
        }

        public virtual int Priority
        {
            get
            {
                return mPriority;
            }
        }

        public virtual string Ressource
        {
            get
            {
                return mRessource;
            }
        }

        // Cette méthode permet de déterminer le nombre de segemnt identique en partant de la racine.
        // Elle sert à trouver le segement le plus proche de la ressource demandée.
        // L'algorithme utilisé n'est pas très complexe mais
        // trouve le segment le plus proche directement sur les chaînes de caractères.
        public virtual int PassiveMatchingRule(string path)
        {
            string lSourcePath, lTargetPath;
            int i, j, lCount; 
            int[] lPathSeparator=null;
            
            // The root rule matches any path with the lowest score, 0, so any other matching rule,
            // which scores at least 1, outranks it.
            if (mRessource == I_AM_ROOT)
            {
                mPriority = 0;
                return mPriority;
            }

            lSourcePath = TrimPath(path);
            lTargetPath = TrimPath(mRessource);

            // A rule longer than the request can't be a prefix of it.
            if (lTargetPath.Length > lSourcePath.Length)
            {
                mPriority = -1;
                return mPriority;
            }

            // When the rule is shorter, the request must continue with a slash right after it, so
            // rule api matches api/clients but not apis.
            if (lTargetPath.Length < lSourcePath.Length)
                if (lSourcePath[lTargetPath.Length] != SLASH_CHAR)
                {
                    mPriority = -1;
                    return mPriority;
                }

            // This collects the index of every slash in the rule, plus its length as a final
            // sentinel. The array is sized j - i + 2, enough for every slash between the first and
            // last one plus the sentinel.
            i = lTargetPath.IndexOf(SLASH_CHAR);

            if (i == -1)
            {
                lPathSeparator = new int[] { lTargetPath.Length };
                lCount = 0;
            }
            else
            {
                j = lTargetPath.LastIndexOf(SLASH_CHAR);
                lCount = j - i;
                lPathSeparator = new int[lCount + 2];
                lCount = 0;
                for (int _i = i; _i < j + 1; _i++)
                    if (lTargetPath[_i] == SLASH_CHAR)
                    {
                        lPathSeparator[lCount] = _i;
                        lCount++;
                    }
                lPathSeparator[lCount] = lTargetPath.Length;
            }

            int lPathSepareCount = lCount + 1;
            int lsourcebeginIndex = 0;
            int lsourcelength = 0;

            // Each rule segment is compared case-insensitively with the same span of the request.
            // Example: rule /api/Clients/ and request api/clients/42 trim to api/Clients and
            // api/clients/42. The separators are {3, 11}, segments api and Clients both match, and
            // the score is 2.
            for (int _j = 0; _j <= lPathSepareCount - 1; _j++)
            {
                lsourcelength = lPathSeparator[_j] - lsourcebeginIndex;
                if (lsourcebeginIndex > 0)
                    if (lSourcePath[lsourcebeginIndex - 1] != SLASH_CHAR)
                    {
                        mPriority = -1;
                        return mPriority;
                    }

                if (string.Compare(lTargetPath, lsourcebeginIndex, lSourcePath, lsourcebeginIndex, lsourcelength, true) != 0)
                {
                    mPriority = -1;
                    return mPriority;
                }
                
                lsourcebeginIndex = lsourcebeginIndex + lsourcelength + 1;
            }

            mPriority = lPathSepareCount;
            return lPathSepareCount;
        }

        public virtual string TrimPath(string source)
        {
            // A null source makes Regex.Replace throw, so both the rule's resource and the
            // requested path must be set.
            source = CleanLeading.Replace(source, "", 1);
            source = CleanTrailing.Replace(source, "", 1);

            return source;
        }

        public virtual IRessourceAuthorizationRule ActiveMatchingRule(string path)
        {
            // The untrimmed strings are compared, so api and /api/ don't match here, unlike in
            // passive mode.
            if (string.Compare(mRessource, path, true) == 0)
                return this;
            else
                return null;
        }
    }
}
