/*
 * Builds the one fault that service code returns for an internal error: a generic FaultException
 * carrying an ApplicationException, a French reason text and a sender fault code wrapping a custom
 * subcode built from the two constants below.
 */
namespace VALVIVIO.Fwk.IXRARIX.ServiceModel
{
	class FaultExceptionHelper
	{

		public const string IEDANamespace = "http://services.example/infrastructure/ieda/2010";
		public const string ErreurInterneFaultCodeName = "ErreurInterne";

		/// <summary>
		/// The private constructor blocks instances; every member is static or const.
		/// </summary>
		private FaultExceptionHelper()
		{

		}

		internal static System.ServiceModel.FaultException createErreurInterne()
		{
			return new System.ServiceModel.FaultException<System.ApplicationException>(new System.ApplicationException("Erreur interne. Veuillez contacter votre administrateur pour plus de détails."),
																					   new System.ServiceModel.FaultReason("Erreur interne. Veuillez contacter votre administrateur pour plus de détails."),
																					   System.ServiceModel.FaultCode.CreateSenderFaultCode(new System.ServiceModel.FaultCode(ErreurInterneFaultCodeName, IEDANamespace)));
		}

	}

}
