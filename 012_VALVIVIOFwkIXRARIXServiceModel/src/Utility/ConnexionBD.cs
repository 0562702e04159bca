/*
 * Reads the IXRARIX connection string from application configuration on every access and traces an
 * error when the entry is missing.
 */
using System;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility
{
	[Microsoft.VisualBasic.CompilerServices.StandardModule()]
	sealed class ConnexionBD
	{
		private const string nomConnexionStringIXRARIX = "IXRARIX";
		/// <summary>
		/// Holds the last value read successfully. When a later lookup fails, that earlier value is
		/// returned, or string.Empty if no value was ever read.
		/// </summary>
		private static string mConnectionStringNom = string.Empty;
		public static string ConnexionIXRARIX
		{
			get
			{
				try
				{
					mConnectionStringNom = System.Configuration.ConfigurationManager.ConnectionStrings[nomConnexionStringIXRARIX].ConnectionString;
				}
				catch (Exception ex)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
					Exception e = ex;
					Tracing.Erreur(System.Reflection.MethodBase.GetCurrentMethod().Name, e, "La section connexionString pour la base de données IXRARIX n'a pas été trouvé dans le fichier de confiugration. Aucune journalisation ne pourra être fait a l'IXRARIX.");
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}

				return mConnectionStringNom;
			}
		}
	}
}
