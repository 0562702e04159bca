namespace VALVIVIO.IPA.Service.Calcul.Formules.BusinessEntities
{
	/// <summary>
	/// Retour vetsCumul
	/// </summary>
	public class RetourVectsCumul
	{
		/// <summary>
		/// Gets or sets le cumul courant du vecteur Cash flow 
		/// </summary>
		public decimal VectCashFlowCumulCourant { get; set; }

		/// <summary>
		/// Gets or sets le cumul courant de la paticipation versee en espece
		/// </summary>
		public decimal VectParticipationsVerseesEnEspeceCumulCourant { get; set; }
	}
}
