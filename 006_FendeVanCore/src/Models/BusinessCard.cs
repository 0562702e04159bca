namespace FendeVan.Core.Models
{
    /// <summary>
    /// Internal representation of the Illustration Server's Business Card object.
    /// </summary>
    public class BusinessCard
    {
        /// <summary>
        /// Agent who owns this card.
        /// </summary>
        public int AgentId { get; set; }

        public int BusinessCardId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Title { get; set; }

        public string Company { get; set; }

        public string BusinessPhone { get; set; }

        public string BusinessPhoneExt { get; set; }

        public string CellPhone { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// The card's address; Jurisdiction is the state or province code.
        /// </summary>
        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string Jurisdiction { get; set; }

        public string PostalCode { get; set; }

        /// <summary>
        /// Marks this card as the agent's default card.
        /// </summary>
        public bool DefaultCard { get; set; }

        public virtual Agent Agent { get; set; }
    }
}
