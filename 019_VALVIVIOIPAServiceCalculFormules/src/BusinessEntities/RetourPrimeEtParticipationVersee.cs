namespace VALVIVIO.IPA.Service.Calcul.Formules.BusinessEntities
{
	/// <summary>
	/// La retour prime et participation versee
	/// </summary>
	public class RetourPrimeEtParticipationVersee
	{
		/// <summary>
		/// Gets or sets la prime annuelle
		/// </summary>
		public decimal PrimeAnnuelle { get; set; }

		/// <summary>
		/// Gets or sets la participation versee en espece
		/// </summary>
		public decimal PrimePVE { get; set; }
	}
}
