namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.RessourceAuthorization
{
	/// <summary>
	/// Interface definissant les méthodes que les classes de filtrage
	/// des hrefs doivent utiliser
	/// </summary>
	public interface IRessourceAuthorizationRule
	{

		/// <summary>
		/// Ressource de la règle actuelle
		/// </summary>
		string Ressource { get; }

		/// <summary>
		/// Renvoi le statut de la régle (autorisé ou non)
		/// </summary>
		bool IsAuthorized { get; }

		/// <summary>
		/// Priorité de la règle actuelle
		/// </summary>
		int Priority { get; }

		/// <summary>
		/// Méthode renvoyant le résultat du match passif
		/// </summary>
		int PassiveMatchingRule(string path);

		/// <summary>
		/// Méthode renvoyant le match actif
		/// </summary>
		IRessourceAuthorizationRule ActiveMatchingRule(string path);
	}
}
