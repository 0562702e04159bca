using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Xml.XPath;

namespace VALVIVIO.IPA.Service.Calcul.Utilitaires
{
    /// <summary>
    /// Classe utilitaire permettant de simplifier l'utilisation des XPath contre un document XML.
    /// </summary>
    public static class XPath
    {
        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud donné via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Chaine de caractères représentant la valeur d'un nœud.</returns>
        public static string ObtenirValeur(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            // A missing node throws ArgumentException; an existing empty node returns an empty
            // string.
            return XPath.ObtenirNoeud(navigator, expressionRecherchee).Value;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Chaine de caractères représentant la valeur d'un nœud si celui-ci existe. Dans le cas où il est nul, la valeur par défaut est retournée.</returns>
        public static string ObtenirValeur(XPathNavigator navigator, XPathExpression expressionRecherchee, string valeurDefault)
        {
            var valeurRetournee = valeurDefault;
            var noeud = XPath.ObtenirNoeud(navigator, expressionRecherchee, false);
            if (noeud != null)
            {
                valeurRetournee = noeud.Value;
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur de type date d'un nœud via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Valeur du nœud convertie en date.</returns>
        /// <exception cref="DataException" />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Capture de l'Exception génèrique pour pouvoir retourner une DataException.")]
        public static DateTime ObtenirValeurAsDatetime(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            try
            {
                // ValueAsDateTime parses the text as an XML Schema date, not in the current
                // culture; a FormatException is rewrapped with the expression text, while a
                // missing node still surfaces as the ArgumentException from ObtenirNoeud.
                return XPath.ObtenirNoeud(navigator, expressionRecherchee).ValueAsDateTime;
            }
            catch (FormatException e)
            {
                throw new DataException(expressionRecherchee.Expression, e);
            }
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur numérique d'un nœud via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Valeur du nœud convertie en nombre réel.</returns>
        /// <exception cref="DataException" />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Capture de l'Exception génèrique pour pouvoir retourner une DataException.")]
        public static double ObtenirValeurAsDouble(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            try
            {
                // ValueAsDouble uses XML Schema number rules, so a comma decimal separator throws
                // here, unlike the decimal overload with a default value.
                return XPath.ObtenirNoeud(navigator, expressionRecherchee).ValueAsDouble;
            }
            catch (FormatException e)
            {
                throw new DataException(expressionRecherchee.Expression, e);
            }
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur entière d'un nœud via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Valeur du nœud convertie en entier.</returns>
        /// <exception cref="DataException" />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Capture de l'Exception génèrique pour pouvoir retourner une DataException.")]
        public static int ObtenirValeurAsInt(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            try
            {
                // Only a FormatException is turned into a DataException; other conversion failures
                // propagate unchanged.
                return XPath.ObtenirNoeud(navigator, expressionRecherchee).ValueAsInt;
            }
            catch (FormatException e)
            {
                throw new DataException(expressionRecherchee.Expression, e);
            }
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur booléenne d'un nœud via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Valeur du nœud convertie en booléen.</returns>
        /// <exception cref="DataException" />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Capture de l'Exception génèrique pour pouvoir retourner une DataException.")]
        public static bool ObtenirValeurAsBoolean(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            try
            {
                // XML Schema boolean accepts "true", "false", "1" and "0"; any other text ends up
                // as a DataException.
                return XPath.ObtenirNoeud(navigator, expressionRecherchee).ValueAsBoolean;
            }
            catch (FormatException e)
            {
                throw new DataException(expressionRecherchee.Expression, e);
            }
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Valeur du nœud si celui-ci existe. Dans le cas où il est nul, la valeur par défaut est retournée.</returns>
        /// <exception cref="DataException" />
        public static DateTime ObtenirValeurAsDatetime(XPathNavigator navigator, XPathExpression expressionRecherchee, DateTime valeurDefault)
        {
            DateTime valeurRetournee = valeurDefault;
            // The node is looked up a second time by the typed call, so the default applies only
            // when the node is absent; an empty or malformed value still throws.
            if (XPath.ObtenirNoeud(navigator, expressionRecherchee, false) != null)
            {
                valeurRetournee = XPath.ObtenirValeurAsDatetime(navigator, expressionRecherchee);
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Valeur du nœud si celui-ci existe et n'est pas vide. Sinon, la valeur par défaut est retournée.</returns>
        /// <exception cref="DataException" />
        public static double ObtenirValeurAsDouble(XPathNavigator navigator, XPathExpression expressionRecherchee, double valeurDefault)
        {
            double valeurRetournee = valeurDefault;
            var noeud = XPath.ObtenirNoeud(navigator, expressionRecherchee, false);
            // Unlike the other overloads with a default value, an existing but empty node also
            // falls back to the default here.
            if (noeud != null && !string.IsNullOrEmpty(noeud.Value))
            {
                valeurRetournee = XPath.ObtenirValeurAsDouble(navigator, expressionRecherchee);
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur décimale d'un nœud via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Valeur du nœud convertie en décimal.</returns>
        /// <exception cref="DataException" />
        public static decimal ObtenirValeurAsDecimal(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            // Goes through double, so the decimal carries double precision; Convert.ToDecimal
            // throws OverflowException for values beyond decimal range.
            return Convert.ToDecimal(XPath.ObtenirValeurAsDouble(navigator, expressionRecherchee));
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Valeur du nœud si celui-ci existe. Dans le cas où il est nul, la valeur par défaut est retournée.</returns>
        /// <exception cref="FormatException" />
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Pas de type spécifique sur les spécifications techniques fournit pour traiter la condition (format interne avec les Anglophones).")]
        public static decimal ObtenirValeurAsDecimal(XPathNavigator navigator, XPathExpression expressionRecherchee, decimal valeurDefault)
        {
            decimal valeurRetournee = valeurDefault;
            XPathNavigator noeud = XPath.ObtenirNoeud(navigator, expressionRecherchee, false);
            if (noeud != null)
            {
                // Commas are turned into dots before an invariant parse, so "12,5" gives 12.5; but
                // a value with thousands groupings such as "1,234.5" becomes "1.234.5" and throws
                // FormatException, which is not wrapped in DataException, and an empty node also
                // throws.
                valeurRetournee = Convert.ToDecimal(double.Parse(noeud.Value.Replace(',', '.'), CultureInfo.InvariantCulture));
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Valeur du nœud si celui-ci existe. Dans le cas où il est nul, la valeur par défaut est retournée.</returns>
        /// <exception cref="DataException" />
        public static int ObtenirValeurAsInt(XPathNavigator navigator, XPathExpression expressionRecherchee, int valeurDefault)
        {
            var valeurRetournee = valeurDefault;
            var noeud = XPath.ObtenirNoeud(navigator, expressionRecherchee, false);
            if (noeud != null)
            {
                // An empty existing node is not treated as absent, so it fails the integer
                // conversion and throws instead of returning the default.
                valeurRetournee = XPath.ObtenirValeurAsInt(navigator, expressionRecherchee);
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Valeur du nœud si celui-ci existe. Dans le cas où il est nul, la valeur par défaut est retournée.</returns>
        /// <exception cref="DataException" />
        public static int? ObtenirValeurAsInt(XPathNavigator navigator, XPathExpression expressionRecherchee, int? valeurDefault)
        {
            int? valeurRetournee = valeurDefault;
            var noeud = XPath.ObtenirNoeud(navigator, expressionRecherchee, false);
            if (noeud != null)
            {
                // The default, which may be null, is returned only when the node is absent; an
                // existing node always yields a value.
                valeurRetournee = XPath.ObtenirValeurAsInt(navigator, expressionRecherchee);
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'une valeur d'un nœud via une expression Xpath en spécifiant une valeur par défaut.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <param name="valeurDefault">Valeur retournée par défaut.</param>
        /// <returns>Valeur du nœud si celui-ci existe. Dans le cas où il est nul, la valeur par défaut est retournée.</returns>
        /// <exception cref="DataException" />
        public static bool ObtenirValeurAsBoolean(XPathNavigator navigator, XPathExpression expressionRecherchee, bool valeurDefault)
        {
            bool valeurRetournee = valeurDefault;
            var noeud = XPath.ObtenirNoeud(navigator, expressionRecherchee, false);
            if (noeud != null)
            {
                // An existing node is always converted, so an empty value throws instead of
                // returning the default.
                valeurRetournee = XPath.ObtenirValeurAsBoolean(navigator, expressionRecherchee);
            }
            return valeurRetournee;
        }

        /// <summary>
        /// Méthode permettant l'obtention d'un nœud via une expression Xpath.
        /// Contrairement à la méthode <see cref="XPath.ObtenirNoeud(XPathNavigator, XPathExpression, bool)">ObtenirNoeud(XPathNavigator, XPathExpression, bool)</see> 
        /// cette dernière lève une exception <see cref="ArgumentException"/> si le nœud recherché est inexistant.
        /// La spécification d'un nœud non obligatoire se fait grâce à la méthode <see cref="XPath.ObtenirNoeud(XPathNavigator, XPathExpression, bool)">ObtenirNoeud(XPathNavigator, XPathExpression, bool)</see>
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud dont on recherche une valeur.</param>
        /// <returns>Un nœud XPath (<see cref="XPathNavigator"/>).</returns>
        /// <exception cref="ArgumentException">Exception spécifiant que le noeud spécifié n'existe pas.</exception>
        public static XPathNavigator ObtenirNoeud(XPathNavigator navigator, XPathExpression expressionRecherchee)
        {
            return XPath.ObtenirNoeud(navigator, expressionRecherchee, true);
        }

        /// <summary>
        /// Méthode permettant l'obtention d'un nœud via une expression Xpath.
        /// </summary>
        /// <param name="navigator">Navigateur XPath de base.</param>
        /// <param name="expressionRecherchee">Expression Xpath du nœud recherché.</param>
        /// <param name="noeudObligatoire">Spécifie si le nœud recherché est obligatoire (si non, aucune exception n'est levée et un yeud null est retourné)</param>
        /// <returns>Un noeud XPath (<see cref="XPathNavigator"/>).</returns>
        /// <exception cref="ArgumentException">Exception spécifiant que le noeud spécifié n'existe pas.</exception>
        public static XPathNavigator ObtenirNoeud(XPathNavigator navigator, XPathExpression expressionRecherchee, bool noeudObligatoire)
        {
            // SelectSingleNode evaluates the expression relative to the navigator's current
            // position, so a relative expression depends on where the caller has moved the
            // navigator.
            var noeud = navigator.SelectSingleNode(expressionRecherchee);
            if (noeud == null)
            {
                // The path of the current node is built before the required check, so it is
                // computed on every miss, even when the node is optional and nothing is thrown.
                var cheminNoeudCourant = ObtenirCheminNavXPath(navigator);
                if (noeudObligatoire)
                {
                    // The message joins the current node's path with the expression, e.g. "Noeud
                    // absent : Contrat/Police[2]/" followed by the expression text; the expression
                    // alone is passed as the parameter name.
                    throw new ArgumentException("Noeud absent : " + cheminNoeudCourant + expressionRecherchee.Expression, expressionRecherchee.Expression);
                }
            }
            return noeud;
        }

        /// <summary>
        /// Retourne le chemin XPath du nœud en cours
        /// </summary>
        /// <param name="navigator">Noeud courant.</param>
        /// <returns>String avec le chemin de l'élément courant.</returns>
        [SuppressMessage("Microsoft.Security", "CA2102:CatchNonClsCompliantExceptionsInGeneralHandlers", Justification = "Le Debug.Assert est utilisé juste pour indiquer que le code ne se comporte pas comme prévu (bogue dans le calcul du chemin)")]
        private static string ObtenirCheminNavXPath(XPathNavigator navigator)
        {
            var cheminCourant = new StringBuilder();
            var listeNomNoeuds = new System.Collections.Generic.Stack<string>();

            // A clone is walked up to the root so the caller's navigator keeps its position.
            var navClone = navigator.Clone();
            do
            {
                // A second clone is passed because the sibling scan moves the navigator it
                // receives; moving navClone itself would break the parent walk.
                var position = XPath.ObtenirPositionNoeudCourant(navClone.Clone());
                if (position != -1)
                {
                    // The bracketed number is a zero-based sibling index, e.g. the third sibling
                    // gives "Police[2]". This is not the one-based XPath position syntax, so the
                    // path is for reading in messages and is not meant to be re-evaluated.
                    listeNomNoeuds.Push(navClone.Name + "[" + position + "]");
                }
                else
                {
                    // A node with no siblings, which always includes the root, is pushed without
                    // an index.
                    listeNomNoeuds.Push(navClone.Name);
                }
            }
            while (navClone.MoveToParent());

            // Names were pushed from the current node up to the root, so popping yields root-first
            // order; every segment, including the last, is followed by "/" so the expression can
            // be appended directly.
            while (listeNomNoeuds.Count != 0)
            {
                cheminCourant.Append(listeNomNoeuds.Pop()).Append("/");
            }

            return cheminCourant.ToString();
        }

        /// <summary>
        /// Méthode pour tenter d'obtenir l'index du noeud dans la liste des noeuds de même niveau
        /// </summary>
        /// <param name="navCourant">Noeud actuel.</param>
        /// <returns>Index du noeud actuel : 0 pour le 1er, -1 si le noeud est unique (aucun frère/sœur).</returns>
        private static int ObtenirPositionNoeudCourant(XPathNavigator navCourant)
        {
            var position = -1;
            // MoveToPrevious and MoveToNext count every sibling node regardless of name or kind,
            // so the index can differ from the position among same-named elements.
            if (navCourant.MoveToPrevious())
            {
                position = 0;
                do // parcourir les noeuds de même niveau précédents
                {
                    // Each successful move back adds one, e.g. two preceding siblings give 2.
                    position++; // incrémenter l'index au fur et à mesure
                }
                while (navCourant.MoveToPrevious());
            }
            else
            {
                // With no previous sibling, index 0 is used only if a following sibling exists; a
                // lone node keeps -1.
                if (navCourant.MoveToNext())
                {
                    position = 0; // premier noeud de ce niveau
                }
            }
            return position;
        }
    }
}
