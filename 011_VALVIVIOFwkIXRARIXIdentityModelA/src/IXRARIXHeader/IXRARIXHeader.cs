/*
 * Carries a list of entry points (system key, entry point type, system id) between WCF services as
 * a SOAP message header. PointEntree is the serializable item, and PointEntreeCollection is both
 * the list and the header payload. The collection is serialized under the same name and namespace
 * that Get searches for, so a collection written by Set on one side is read back by Get on the
 * other. Get and Set both work on OperationContext.Current, so they only make sense inside a
 * service operation or an OperationContextScope.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization;
using System.Text;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader
{
    /// <summary>
    /// The data contract namespace matches the header namespace that the collection below uses.
    /// </summary>
    [DataContract(Namespace="http://valvivio.ca/ixrarix/pe")]
    public class PointEntree
    {
        private string mCleSysteme;
        private string mTypePointEntree;
        private string mIdSysteme;

        public PointEntree()
        {
        }

        [DataMember()]
        public string CleSysteme
        {
            get
            {
                return mCleSysteme;
            }
            set
            {
                mCleSysteme = value;
            }
        }

        [DataMember()]
        public string TypePointEntree
        {
            get
            {
                return mTypePointEntree;
            }
            set
            {
                mTypePointEntree = value;
            }
        }

        [DataMember()]
        public string IdSysteme
        {
            get
            {
                return mIdSysteme;
            }
            set
            {
                mIdSysteme = value;
            }
        }

        public override string ToString()
        {
            // Index 0 is the newline, so each field lands on its own line, for example CleSysteme
            // = 'A' followed by TypePointEntree = 'B'. A null field prints as empty quotes.
            return string.Format("CleSysteme = '{1}'{0}TypePointEntree = '{2}'{0}IdSysteme = '{3}'{0}", System.Environment.NewLine, mCleSysteme, mTypePointEntree, mIdSysteme);
        }
    }

    /// <summary>
    /// The contract name and namespace are also the header's name and namespace, so the serialized
    /// root element of this object is exactly the header element that Get looks for.
    /// </summary>
    [DataContract(Name = PointEntreeHeaderNames, Namespace = PointEntreeHeaderNamespaceURI)]
    public class PointEntreeCollection : IList<PointEntree>
    {
        internal const string PointEntreeHeaderNames = "PointEntreeHeader";
        internal const string PointEntreeHeaderNamespaceURI = "http://valvivio.ca/ixrarix/pe";
        MessageHeader mPointEntreesHeader;

        List<PointEntree> mPointEntrees;
        /// <summary>
        /// The list is created lazily because the data contract serializer doesn't run
        /// constructors, so the field is null after deserializing a header with no list element.
        /// The getter also replaces a null assigned through the setter with an empty list, and
        /// every IList member below goes through this getter for that reason.
        /// </summary>
        [DataMember()]
        public List<PointEntree> PointEntrees
        {
            get
            {
                if (mPointEntrees == null)
                    mPointEntrees = new List<PointEntree>();
                return mPointEntrees;
            }
            set
            {
                mPointEntrees = value;
            }
        }

        public PointEntreeCollection()
        {
        }

        public static PointEntreeCollection Get()
        {
            OperationContext lCtx = OperationContext.Current;

            // Header metadata is scanned first, ordinally and case-sensitively, so a missing
            // header yields an empty collection instead of the exception GetHeader raises when
            // nothing matches.
            foreach (MessageHeaderInfo lHeader in lCtx.IncomingMessageHeaders)
            {
                if (string.CompareOrdinal(lHeader.Name, PointEntreeHeaderNames) == 0
                        && string.CompareOrdinal(lHeader.Namespace, PointEntreeHeaderNamespaceURI) == 0)
                {
                    return lCtx.IncomingMessageHeaders.GetHeader<PointEntreeCollection>(lHeader.Name, lHeader.Namespace);
                }
            }

            lCtx = null;

            return new PointEntreeCollection();
        }

        public void Set()
        {
            // The header is serialized from this instance by the data contract serializer, using
            // the same name and namespace that Get matches on.
            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(PointEntreeHeaderNames, PointEntreeHeaderNamespaceURI, this));
        }

        public override string ToString()
        {
            StringBuilder lString = new StringBuilder();

            // Each entry already ends with a newline and AppendLine adds another, so entries are
            // separated by a blank line. An empty collection gives an empty string.
            foreach (PointEntree lPointEntree in this)
            {
                lString.Append(lPointEntree.ToString());
                lString.AppendLine();
            }

            return lString.ToString();     
        }

        #region " Implémentation de IList<PointEntree> "

        /// <summary>
        /// Every IList member delegates to the lazily created list, and IsReadOnly is always false.
        /// </summary>
        public void Add(PointEntree item)
        {
            this.PointEntrees.Add(item);
        }

        public void Clear()
        {
            this.PointEntrees.Clear();
        }

        public bool Contains(PointEntree item)
        {
            return this.PointEntrees.Contains(item);
        }

        public void CopyTo(PointEntree[] array, int arrayIndex)
        {
            this.PointEntrees.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.PointEntrees.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(PointEntree item)
        {
            return this.PointEntrees.Remove(item);
        }

        public IEnumerator<PointEntree> GetEnumerator()
        {
            return this.PointEntrees.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(PointEntree item)
        {
            return this.PointEntrees.IndexOf(item);
        }

        public void Insert(int index, PointEntree item)
        {
            this.PointEntrees.Insert(index, item);
        }

        public PointEntree this[int index]
        {
            get { return this.PointEntrees[index]; }
            set { this.PointEntrees[index] = value; }
        }

        public void RemoveAt(int index)
        {
            this.PointEntrees.RemoveAt(index);
        }

        #endregion
    }
}
