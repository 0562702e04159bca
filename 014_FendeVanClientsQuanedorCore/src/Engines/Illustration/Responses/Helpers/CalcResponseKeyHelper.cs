/*
 * Joins a field name and an id with an underscore into one key, so "A" and "7" give "A_7".
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.Helpers
{
    public static class CalcResponseKeyHelper
    {
        public static string GetKey(string nomChamp, string id)
        {
            return string.Format("{0}_{1}", nomChamp, id);
        }

    }
}
