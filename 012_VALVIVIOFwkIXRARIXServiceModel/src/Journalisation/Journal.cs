/*
 * Data contract for one journal entry. JournalManager.SaveJournal fills it from its own fields and
 * serializes it with DataContractSerializer into the binary column of its insert. Inputs, outputs
 * and the return value arrive here already serialized to XML strings, and claims arrive as
 * SerializableClaim copies. The constructor creates all four lists so that callers can Add to them
 * without null checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Journalisation
{
	[DataContract()]
	public class Journal
	{
		string _CodeRetour;
		string _CodeRetourApplicatif;
		string _Source;
		string _MachineDnsName;
		System.Guid _ActivityID;
		List<string> _Messages;
		/// <summary>
		/// SaveJournal sets this from the manager's UTC capture time, and also writes that time to
		/// the separate DA_SOUMS column of the insert.
		/// </summary>
		System.DateTime _DateHeureUTCSoumission;
		List<SerializableClaim> _Claims;
		string _NumeroConfirmation;
		string _ServiceNamespace;
		string _OperationName;
		string _NumeroCleSysteme;
		string _CodeTypePE;
		/// <summary>
		/// Nullable because it stays null when no entry point was found while the manager was being
		/// built.
		/// </summary>
		int? _IdSysteme;
		string _NomDomaineOrigine;
		/// <summary>
		/// Each item is one non-null input argument as DataContractSerializer XML text. Null
		/// arguments are skipped, so an item's position need not match the parameter index.
		/// </summary>
		List<string> _Inputs;
		List<string> _Outputs;
		/// <summary>
		/// XML text of the return value, or null when the operation returned null.
		/// </summary>
		string _ReturnValue;
		string _Exception;

		/// <summary>
		/// The lists start empty rather than null, but setters can still replace them. SaveJournal
		/// assigns Messages the manager's own list reference.
		/// </summary>
		public Journal()
		{
			Messages = new List<string>();
			Claims = new List<SerializableClaim>();
			Inputs = new List<string>();
			Outputs = new List<string>();
		}

		[DataMember()]
		public string CodeRetour {
			get { return _CodeRetour; }
			set { _CodeRetour = value; }
		}

		[DataMember()]
		public string CodeRetourApplicatif {
			get { return _CodeRetourApplicatif; }
			set { _CodeRetourApplicatif = value; }
		}

		[DataMember()]
		public string Source {
			get { return _Source; }
			set { _Source = value; }
		}

		[DataMember()]
		public string MachineDnsName {
			get { return _MachineDnsName; }
			set { _MachineDnsName = value; }
		}

		[DataMember()]
		public System.Guid ActivityID {
			get { return _ActivityID; }
			set { _ActivityID = value; }
		}

		[DataMember()]
		public List<string> Messages {
			get { return _Messages; }
			set { _Messages = value; }
		}

		[DataMember()]
		public System.DateTime DateHeureUTCSoumission {
			get { return _DateHeureUTCSoumission; }
			set { _DateHeureUTCSoumission = value; }
		}

		[DataMember()]
		public List<SerializableClaim> Claims {
			get { return _Claims; }
			set { _Claims = value; }
		}

		[DataMember()]
		public string NumeroConfirmation {
			get { return _NumeroConfirmation; }
			set { _NumeroConfirmation = value; }
		}

		[DataMember()]
		public string ServiceNamespace {
			get { return _ServiceNamespace; }
			set { _ServiceNamespace = value; }
		}

		[DataMember()]
		public string OperationName {
			get { return _OperationName; }
			set { _OperationName = value; }
		}

		[DataMember()]
		public string NumeroCleSysteme {
			get { return _NumeroCleSysteme; }
			set { _NumeroCleSysteme = value; }
		}

		[DataMember()]
		public string CodeTypePE {
			get { return _CodeTypePE; }
			set { _CodeTypePE = value; }
		}

		[DataMember()]
		public int? IdSysteme {
			get { return _IdSysteme; }
			set { _IdSysteme = value; }
		}

		[DataMember()]
		public string NomDomaineOrigine {
			get { return _NomDomaineOrigine; }
			set { _NomDomaineOrigine = value; }
		}

		[DataMember()]
		public List<string> Inputs {
			get { return _Inputs; }
			set { _Inputs = value; }
		}

		[DataMember()]
		public List<string> Outputs {
			get { return _Outputs; }
			set { _Outputs = value; }
		}

		[DataMember()]
		public string ReturnValue {
			get { return _ReturnValue; }
			set { _ReturnValue = value; }
		}

		[DataMember()]
		public string Exception {
			get { return _Exception; }
			set { _Exception = value; }
		}
	}
}
