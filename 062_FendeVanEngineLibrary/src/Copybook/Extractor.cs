/*
 * Plain data holders that the extraction code fills: Feature and FeatureAttribute describe an XML
 * element by its name and attribute pairs, Function and Transaction carry parsed XML, and Plan
 * forms a tree through Plans and Parent.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Copybook
{
    public class Feature
    {
        public string ElementName { get; set; }
        public List<FeatureAttribute> FeatureAttributeList { get; set; }
    }

    public class FeatureAttribute
    {
        public string AttributeName { get; set; }
        public string AttributeValue { get; set; }
    }

    public class Function
    {
        public string FunctionName { get; set; }
        public XDocument Content { get; set; }
    }

    public class Plan
    {
        public List<Plan> Plans { get; set; }
        public string PlanGUID { get; set; }
        public string PlanName { get; set; }
        /// <summary>
        /// Set only when the plan appears as a child in a plan group row; a top-level plan keeps
        /// null here.
        /// </summary>
        public Plan Parent { get; set; }
    }

    public class Transaction
    {
        /// <summary>
        /// Both lists stay null until a reference is found in the transaction XML, and they may
        /// hold the same name more than once.
        /// </summary>
        public List<Copybook> CopybookList { get; set; }
        public string TransactionGuid { get; set; }
        public XDocument Content { get; set; }
        public string Name { get; set; }
        public Plan Plan { get; set; }
        public List<Function> FunctionList { get; set; }
    }
}
