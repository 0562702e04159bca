namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    /// <summary>
    /// Content of a page section sent to the browser through the hub, such as the rendered HTML of
    /// the deposit section.
    /// </summary>
    public class SectionContenu<T>
    {
        public SectionContenu(T contenu)
        {
            Contenu = contenu;
        }

        public T Contenu { get; set; }
    }
}
