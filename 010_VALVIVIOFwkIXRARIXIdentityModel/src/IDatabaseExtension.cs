/*
 * Adds a typed, sized parameter to a SqlCommand and assigns its value by name in a single call.
 */
using System.Data.SqlClient;


namespace VALVIVIO.Fwk.IXRARIX.IdentityModel
{

    internal static class IDatabaseExtension
    {
        public static void AddInParameter(this SqlCommand command, string name, System.Data.SqlDbType dbType, int size, object value)
        {
            command.Parameters.Add(name, dbType, size);
            command.Parameters[name].Value = value;
        }
    }
}
