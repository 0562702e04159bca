/*
 * Collects audit data for one service call and writes it as one serialized Journal row. The
 * constructors capture the time, the host DNS name, the first entry point's key, type and id, the
 * activity id from the SOAP message, and a confirmation number. Callers then fill Inputs, Outputs,
 * ReturnValue, Exception, Messages and the return codes through the properties. SaveJournal copies
 * all of this into a Journal, adds the caller's claims, serializes the result and inserts it. It
 * does so only when the call has a claims principal and its action is registered as journalizable.
 * Errors while saving are traced and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Claims;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Caching;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using IXRARIXHeader = VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Journalisation;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility;
using Microsoft.VisualBasic.CompilerServices;


namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Journalisation
{
	public class JournalManager
	{
		private string mServiceNamespace;
		private string mOperationName;
		private string mNumeroConfirmation;
		private System.DateTime mDateHeureUTCSoumission;
		private object[] mInputs;
		private object[] mOutputs;
		private object mReturnValue;
		private string mException;
		private System.Guid mActivityID;
		private string mNumeroCleSysteme;
		private string mCodeTypePE;
		private int? mIdSysteme;
		private List<string> mMessages;
		private string mMachineDnsName;
		/// <summary>
		/// Request message kept so that ExtractActivityIdFromMessage can read its headers; the
		/// constructor assigns it before making that call.
		/// </summary>
		private Message msoapMessage;
		private string mSource;
		private string mCodeRetour;
		private string mCodeRetourApplicatif;

		/// <summary>
		/// Return-code strings for CodeRetour and CodeRetourApplicatif. The two families share
		/// values: "0" means success in one and service rendered in the other, and "1" means access
		/// denied or application error.
		/// </summary>
		public class CodeRetourValue
		{
			public const string Reussi = "0";
			public const string AccessDenied = "1";
			public const string ErreurIXRARIX = "99";
			public const string ErreurApplicativeServiceRendu = "0";
			public const string ErreurApplicativeErreur = "1";
		}

		/// <summary>
		/// JournalContext.Attach calls this constructor. Dns.GetHostEntry does a name lookup, and
		/// an unresolvable machine name throws, which makes construction fail.
		/// </summary>
		public JournalManager(string serviceNamespace, string OperationName, Message soapMessage)
		{
			mMessages = new List<string>();
			mSource = "T";
			mCodeRetour = CodeRetourValue.Reussi;
			mCodeRetourApplicatif = CodeRetourValue.ErreurApplicativeServiceRendu;
			var vRandomStringGenerator = new RandomStringGenerator();
			var vPointEntreeCollection = PointEntreeCollection.Get();
			mMachineDnsName = Dns.GetHostEntry(Environment.MachineName).HostName;
			mDateHeureUTCSoumission = DateTime.UtcNow;
			mOperationName = OperationName;
			mServiceNamespace = serviceNamespace;

			if (vPointEntreeCollection.Count > 0)
			{
				// Only the first entry point is used. When there is none, the key, type and id
				// stay null.
				mNumeroCleSysteme = vPointEntreeCollection[0].CleSysteme;
				mCodeTypePE = vPointEntreeCollection[0].TypePointEntree;
				mIdSysteme = System.Convert.ToInt32(vPointEntreeCollection[0].IdSysteme);
			}

			msoapMessage = soapMessage;
			mActivityID = ExtractActivityIdFromMessage();
			mCodeRetour = CodeRetourValue.Reussi;
			mCodeRetourApplicatif = CodeRetourValue.ErreurApplicativeServiceRendu;
			// A non-empty confirmation number from the incoming header is kept; a null or empty
			// one is replaced by a generated random string.
			mNumeroConfirmation = string.IsNullOrEmpty(IXRARIXHeader.NumeroConfirmation.Get()) ? vRandomStringGenerator.Generate() : IXRARIXHeader.NumeroConfirmation.Get();
		}

		/// <summary>
		/// For use without a request message: the service namespace is empty and the activity id is
		/// Guid.Empty rather than read from headers.
		/// </summary>
		public JournalManager(string OperationName)
		{
			mMessages = new List<string>();
			mSource = "T";
			mCodeRetour = CodeRetourValue.Reussi;
			mCodeRetourApplicatif = CodeRetourValue.ErreurApplicativeServiceRendu;
			var vRandomStringGenerator = new RandomStringGenerator();
			var vPointEntreeCollection = PointEntreeCollection.Get();
			mMachineDnsName = Dns.GetHostEntry(Environment.MachineName).HostName;
			mDateHeureUTCSoumission = DateTime.UtcNow;
			mOperationName = OperationName;
			mServiceNamespace = string.Empty;

			if (vPointEntreeCollection.Count > 0)
			{
				mNumeroCleSysteme = vPointEntreeCollection[0].CleSysteme;
				mCodeTypePE = vPointEntreeCollection[0].TypePointEntree;
				mIdSysteme = System.Convert.ToInt32(vPointEntreeCollection[0].IdSysteme);
			}

			mActivityID = Guid.Empty;
			mCodeRetour = CodeRetour;
			mCodeRetourApplicatif = CodeRetourValue.ErreurApplicativeServiceRendu;
			mNumeroConfirmation = string.IsNullOrEmpty(IXRARIXHeader.NumeroConfirmation.Get()) ? vRandomStringGenerator.Generate() : IXRARIXHeader.NumeroConfirmation.Get();
		}

		public string MachineDnsName {
			get { return mMachineDnsName; }
			set { mMachineDnsName = value; }
		}
		public Guid ActivityID {
			get { return mActivityID; }
			set { mActivityID = value; }
		}
		public System.DateTime DateHeureUTCSoumission {
			get { return mDateHeureUTCSoumission; }
			set { mDateHeureUTCSoumission = value; }
		}

		public string NumeroConfirmation {
			get { return mNumeroConfirmation; }
			set { mNumeroConfirmation = value; }
		}
		public string ServiceNamespace {
			get { return mServiceNamespace; }
			set { mServiceNamespace = value; }
		}
		public string CodeRetour {
			get { return mCodeRetour; }
			set { mCodeRetour = value; }
		}
		public string CodeRetourApplicatif {
			get { return mCodeRetourApplicatif; }
			set { mCodeRetourApplicatif = value; }
		}
		public string OperationName {
			get { return mOperationName; }
			set { mOperationName = value; }
		}
		public string NumeroCleSysteme {
			get { return mNumeroCleSysteme; }
			set { mNumeroCleSysteme = value; }
		}
		public string CodeTypePE {
			get { return mCodeTypePE; }
			set { mCodeTypePE = value; }
		}
		public int? IdSysteme {
			get { return mIdSysteme; }
			set { mIdSysteme = value; }
		}
		public object[] Inputs {
			get { return mInputs; }
			set { mInputs = value; }
		}
		public List<string> Messages {
			get { return mMessages; }
			set { mMessages = value; }
		}
		public object[] Outputs {
			get { return mOutputs; }
			set { mOutputs = value; }
		}
		public object ReturnValue {
			get { return mReturnValue; }
			set { mReturnValue = value; }
		}
		public string Source {
			get { return mSource; }
			set { mSource = value; }
		}
		public string Exception {
			get { return mException; }
			set { mException = value; }
		}

		/// <summary>
		/// Must run while the call's OperationContext is current. Outside a call
		/// OperationContext.Current is null, the resulting exception is caught and traced, and no
		/// row is written.
		/// </summary>
		public void SaveJournal()
		{
			SqlConnection conn = null;
			SqlCommand commandInsert = null;
			var vStream = new MemoryStream();
			XmlWriter vWriter = null;
			var vJournal = new Journal();
			RessourceAttributesInfo vRessourceAttributesInfo = null;
			var vSqlInsertCommand = new System.Text.StringBuilder();

			try
			{
				if (System.ServiceModel.OperationContext.Current.ClaimsPrincipal != null)
				{
					// The incoming action is the lookup key. An action with no resource
					// attributes, or with IndJournalisable false, produces no row and no error.
					if (RessourceAttributes.TryGetRessource(System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.Action, ref vRessourceAttributesInfo))
					{
						if (vRessourceAttributesInfo.IndJournalisable)
						{
							// Only the first identity's claims are copied; other identities on the
							// principal are ignored.
							if ((System.ServiceModel.OperationContext.Current.ClaimsPrincipal.Identity != null) && (System.ServiceModel.OperationContext.Current.ClaimsPrincipal.Identities.First().Claims.Count() != 0))
							{
								foreach (Claim vClaim in System.ServiceModel.OperationContext.Current.ClaimsPrincipal.Identities.First().Claims)
								{
									vJournal.Claims.Add(new SerializableClaim(vClaim.Type, vClaim.Value, vClaim.ValueType, vClaim.Issuer, vClaim.OriginalIssuer));
								}
							}

							vJournal.ActivityID = mActivityID;
							vJournal.DateHeureUTCSoumission = mDateHeureUTCSoumission;
							vJournal.Exception = mException;
							vJournal.MachineDnsName = mMachineDnsName;
							vJournal.NumeroConfirmation = mNumeroConfirmation;
							vJournal.NumeroCleSysteme = mNumeroCleSysteme;
							vJournal.CodeTypePE = mCodeTypePE;
							vJournal.IdSysteme = mIdSysteme;
							vJournal.OperationName = mOperationName;
							vJournal.ServiceNamespace = mServiceNamespace;
							vJournal.Source = mSource;
							vJournal.CodeRetour = mCodeRetour;
							// The list reference is shared, not copied, so the Journal and the
							// manager hold the same Messages list.
							vJournal.Messages = mMessages;
							vJournal.CodeRetourApplicatif = mCodeRetourApplicatif;

							//Serialize inputs object

							if (mInputs != null)
							{
								// Each non-null argument is serialized by a DataContractSerializer
								// for its runtime type into its own XML string. Null entries are
								// skipped, so two arguments with the second null give one Inputs
								// item.
								for (int i = 0, loopTo = mInputs.Length - 1; i <= loopTo; i++)
								{
									if (mInputs[i] != null)
									{
										var vStringWriter = new StringWriter();
										vWriter = XmlWriter.Create(vStringWriter);
										new DataContractSerializer(mInputs[i].GetType()).WriteObject(vWriter, mInputs[i]);
										vWriter.Flush();
										vJournal.Inputs.Add(vStringWriter.ToString());
										vWriter.Close();
										vStringWriter.Close();
									}
								}
							}

							//Serialize outputs object

							if (mOutputs != null)
							{
								// Outputs get the same per-item serialization as the inputs above,
								// with null entries skipped.
								for (int i = 0, loopTo1 = mOutputs.Length - 1; i <= loopTo1; i++)
								{
									if (mOutputs[i] != null)
									{
										var vStringWriter = new StringWriter();
										vWriter = XmlWriter.Create(vStringWriter);
										new DataContractSerializer(mOutputs[i].GetType()).WriteObject(vWriter, mOutputs[i]);
										vWriter.Flush();
										vJournal.Outputs.Add(vStringWriter.ToString());
										vWriter.Close();
										vStringWriter.Close();
									}
								}
							}

							//Serialize ReturnValue

							if (mReturnValue != null)
							{
								var vStringWriter = new StringWriter();
								vWriter = XmlWriter.Create(vStringWriter);
								new DataContractSerializer(mReturnValue.GetType()).WriteObject(vWriter, mReturnValue);
								vWriter.Flush();
								vJournal.ReturnValue = vStringWriter.ToString();
								vWriter.Close();
								vStringWriter.Close();
							}

							// The whole Journal, nested XML strings included, becomes the byte
							// array bound to @p2 below.
							new DataContractSerializer(typeof(Journal)).WriteObject(vStream, vJournal);
							vStream.Position = 0;

							// ConnexionBD returns an empty string when the config entry was never
							// found. Open then throws, and the catch below traces the error.
							conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX);
							conn.Open();
							vSqlInsertCommand.Append("INSERT INTO IDCT0504_DEPOT_INTEM_JOURL(DA_SOUMS,MESG) VALUES(@p1,@p2)");
							commandInsert = new SqlCommand(vSqlInsertCommand.ToString(), conn);
							// DA_SOUMS gets the same UTC time that is inside the serialized XML;
							// MESG gets the serialized bytes.
							commandInsert.Parameters.Add("@p1", SqlDbType.DateTime);
							commandInsert.Parameters["@p1"].Value = vJournal.DateHeureUTCSoumission;
							commandInsert.Parameters.Add("@p2", SqlDbType.Binary);
							commandInsert.Parameters["@p2"].Value = vStream.ToArray();
							// The command is traced as SQL text before it runs.
							// formatCommandToSQLString has no case for Binary, so @p2 does not
							// appear in the trace.
							Tracing.Information(MethodBase.GetCurrentMethod().Name, string.Format("SQL = {0}", Tracing.formatCommandToSQLString(commandInsert)));
							commandInsert.ExecuteNonQuery();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// SetProjectError and ClearProjectError update the Visual Basic runtime's Err
				// state around the handler. The error is only traced, so a failed save never
				// reaches the service caller.
				ProjectData.SetProjectError(ex);
				Exception e = ex;
				Tracing.Erreur(MethodBase.GetCurrentMethod().Name, e, "Erreur lors de la journalisation dans le dépot intermédiaire");
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Each object is disposed only if it was created, because any earlier step can
				// throw first.
				if (commandInsert != null) {
					commandInsert.Dispose();
				}
				if (conn != null) {
					conn.Close();
					conn.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns Guid.Empty when the message is closed, has no headers, or lacks the diagnostics
		/// ActivityId header. Otherwise it parses the header's element text as a Guid, and new Guid
		/// throws on text that is not a GUID. The State check comes first because a closed
		/// message's headers cannot be read.
		/// </summary>
		private Guid ExtractActivityIdFromMessage()
		{
			if ((msoapMessage.State == MessageState.Closed) || (msoapMessage.Headers == null))
				return Guid.Empty;

			Guid vActivityId = Guid.Empty;
			int vIndexActivityId = msoapMessage.Headers.FindHeader("ActivityId", "http://schemas.microsoft.com/2004/09/ServiceModel/Diagnostics");
			if (vIndexActivityId < 0)
			{
				return vActivityId;
			}
			else
			{
				using (XmlDictionaryReader reader = msoapMessage.Headers.GetReaderAtHeader(vIndexActivityId))
				{
					vActivityId = new Guid(reader.ReadElementString());
				}

				return vActivityId;
			}
		}
	}
}
