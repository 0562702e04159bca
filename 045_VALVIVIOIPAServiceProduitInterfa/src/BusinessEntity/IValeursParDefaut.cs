/*
 * Declares a holder for the default platform code as a settable string.
 */
namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
	public interface IValeursParDefaut
	{
		#region PlateformeParDefaut - String

		string PlateformeParDefaut { get; set; }

		#endregion PlateformeParDefaut - String
	}
}
