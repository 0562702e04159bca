namespace FendeVan.Core.Models.Common
{
    public class AttributeValueItem : AttributeItems
    {
        public AttributeValueItem()
        {
            // Typed as object but created as an AttributeItems, so it supports dynamic member
            // access.
            Attributes = new AttributeItems();
        }

        public string Value { get; set; }

        public object Attributes { get; set; }
    }
}
