namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Repésente une requeteXml exploitable par la chaine de responsabilité
    /// </summary>
    public interface IRequeteXML
    {

        /// <summary>
        /// Document xml en entier
        /// </summary>
        string requete { get; set; }

        /// <summary>
        /// Méthode permettant d'extraire la valeur d'un élément/attribut à l'aide d'un chemin Xpath
        /// </summary>
        /// <param name="nomElement"></param>
        /// <param name="nomAttribut"></param>
        /// <returns></returns>
        string GetValeur(string nomElement, string nomAttribut = null, int index = 1);
    }
}
