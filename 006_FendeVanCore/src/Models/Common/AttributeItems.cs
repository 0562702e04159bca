/*
 * Dynamic property bag: member syntax and indexer reads and writes all go to one private
 * dictionary keyed by the lowercased name, so obj.Code, obj.CODE and obj["code"] reach the same
 * entry. Both getters return true, so reading an absent name gives null instead of a binder
 * exception.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace FendeVan.Core.Models.Common
{
    public class AttributeItems : DynamicObject
    {
        public AttributeItems()
        {
            InnerDictionary = new Dictionary<string, object>();
        }

        private Dictionary<string, object> InnerDictionary { get; set; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string name = binder.Name.ToLower();
            // TryGetValue leaves result null for a missing key, and returning true anyway makes
            // that null the value read.
            InnerDictionary.TryGetValue(name, out result);
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            string name = binder.Name.ToLower();

            if (InnerDictionary.ContainsKey(name))
            {
                InnerDictionary[name] = value;
            }
            else
            {
                InnerDictionary.Add(name, value);
            }

            return true;
        }

        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
        {
            // Only the first index is used, and a null index throws here.
            string name = indexes[0].ToString().ToLower();

            if (InnerDictionary.ContainsKey(name))
            {
                InnerDictionary[name] = value;
            }
            else
            {
                InnerDictionary.Add(name, value);
            }

            return true;
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            string name = indexes[0].ToString().ToLower();
            InnerDictionary.TryGetValue(name, out result);
            return true;
        }
    }
}
