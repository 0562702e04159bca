/*
 * Data contract copy of a claim's type, value, value type, issuer and original issuer, so claims
 * can be serialized inside a Journal. The empty constructor serves deserialization; SaveJournal
 * uses the five-argument one.
 */
using System.Runtime.Serialization;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Journalisation
{
	[DataContract()]
	public class SerializableClaim
	{
		private string mValue;
		private string mIssuer;
		private string mOriginalIssuer;
		private string _valueType;
		private string _claimType;

		public SerializableClaim()
		{

		}

		public SerializableClaim(string vClaimType, string vValue, string vValueType, string vIssuer, string vOriginalIssuer)
		{
			claimType = vClaimType;
			mValue = vValue;
			mIssuer = vIssuer;
			mOriginalIssuer = vOriginalIssuer;
			valueType = vValueType;
		}

		/// <summary>
		/// Data member names follow the property names exactly as written, lowercase first letters
		/// and Originalissuer included, so renaming a property changes the serialized element
		/// names.
		/// </summary>
		[DataMember()]
		public string valueType {
			get { return _valueType; }
			set { _valueType = value; }
		}

		[DataMember()]
		public string claimType {
			get { return _claimType; }
			set { _claimType = value; }
		}

		[DataMember()]
		public string value {
			get { return mValue; }
			set { mValue = value; }
		}

		[DataMember()]
		public string issuer {
			get { return mIssuer; }
			set { mIssuer = value; }
		}

		[DataMember()]
		public string Originalissuer {
			get { return mOriginalIssuer; }
			set { mOriginalIssuer = value; }
		}

	}
}
