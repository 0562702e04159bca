namespace FendeVan.Core.Models.Common
{
    public class AttributeValueItem : AttributeItems
    {
        public AttributeValueItem()
        {
            // Typed dynamic and created as an AttributeItems, so it supports dynamic member
            // access.
            Attributes = new AttributeItems();
        }

        public string Value { get; set; }

        public dynamic Attributes { get; set; }
    }
}
