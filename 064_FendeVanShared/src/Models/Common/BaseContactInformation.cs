namespace FendeVan.Shared.Models.Common
{
    /// <summary>
    /// Phone numbers and addresses by which a person is reached.
    /// </summary>
    public class BaseContactInformation
    {
        public string Phone { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessPhoneExt { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
    }
}
