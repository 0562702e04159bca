/*
 * Extension methods on IDataReader that read a column by its name instead of its ordinal, plus
 * Nullable variants that turn a DBNull column into null. Each name-based overload resolves the
 * name with GetOrdinal on every call. It then forwards to the reader's own ordinal-based getter,
 * or to the matching int overload here. The file keeps no state and reads whatever row the reader
 * is currently on, so Read must already have moved the reader onto a row.
 */
using System;
using System.Data;
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel
{
    internal static class IDataReaderExtension
    {

        /// <summary>
        /// IDataReader has no string overload of GetBoolean, so the call on the next line binds to
        /// the interface's int overload, not back to this extension; the same holds for every
        /// name-based method below. There is no DBNull check, so a null column goes straight to the
        /// reader's typed getter.
        /// </summary>
        public static bool GetBoolean(this IDataReader dataReader, string name)
        {
            return dataReader.GetBoolean(dataReader.GetOrdinal(name));
        }
        /// <summary>
        /// Each Nullable pair splits the work: the string overload only turns the name into an
        /// ordinal and the int overload does the DBNull test. A caller reading many rows can call
        /// GetOrdinal once and then reuse the int overload.
        /// </summary>
        public static bool? GetBooleanNullable(this IDataReader dataReader, string name)
        {
            return GetBooleanNullable(dataReader, dataReader.GetOrdinal(name));
        }
        /// <summary>
        /// Testing IsDBNull first makes a NULL column come back as null instead of reaching
        /// GetBoolean; a non-null column is read exactly as the plain getter would read it.
        /// </summary>
        public static bool? GetBooleanNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetBoolean(index);
            }
        }

        public static byte GetByte(this IDataReader dataReader, string name)
        {
            return dataReader.GetByte(dataReader.GetOrdinal(name));
        }
        public static byte? GetByteNullable(this IDataReader dataReader, string name)
        {
            return GetByteNullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static byte? GetByteNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetByte(index);
            }
        }

        /// <summary>
        /// Forwards the chunked read. fieldOffset is where reading starts inside the column,
        /// bufferoffset and length say where in buffer to write and how many bytes at most, and the
        /// result is the count actually copied. A null buffer returns the column's total length
        /// instead, so a caller can size the array before a second call.
        /// </summary>
        public static long GetBytes(this IDataReader dataReader, string name, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return dataReader.GetBytes(dataReader.GetOrdinal(name), fieldOffset, buffer, bufferoffset, length);
        }

        public static char GetChar(this IDataReader dataReader, string name)
        {
            return dataReader.GetChar(dataReader.GetOrdinal(name));
        }
        public static char? GetCharNullable(this IDataReader dataReader, string name)
        {
            return GetCharNullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static char? GetCharNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetChar(index);
            }
        }

        /// <summary>
        /// Same chunked contract as GetBytes above, counted in characters instead of bytes.
        /// </summary>
        public static long GetChars(this IDataReader dataReader, string name, long fieldOffset, char[] buffer, int bufferoffset, int length)
        {
            return dataReader.GetChars(dataReader.GetOrdinal(name), fieldOffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// Returns a nested reader for a column that holds structured data, found by name.
        /// </summary>
        public static IDataReader GetData(this IDataReader dataReader, string name)
        {
            return dataReader.GetData(dataReader.GetOrdinal(name));
        }

        /// <summary>
        /// Returns the provider's own name for the column's type; GetFieldType below gives the CLR
        /// Type instead.
        /// </summary>
        public static string GetDataTypeName(this IDataReader dataReader, string name)
        {
            return dataReader.GetDataTypeName(dataReader.GetOrdinal(name));
        }

        public static DateTime GetDateTime(this IDataReader dataReader, string name)
        {
            return dataReader.GetDateTime(dataReader.GetOrdinal(name));
        }
        public static DateTime? GetDateTimeNullable(this IDataReader dataReader, string name)
        {
            return GetDateTimeNullable(dataReader, dataReader.GetOrdinal(name));
        }
        /// <summary>
        /// Example: a NULL date column gives a DateTime? whose HasValue is false, while a filled
        /// column gives the stored DateTime.
        /// </summary>
        public static DateTime? GetDateTimeNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetDateTime(index);
            }
        }

        public static decimal GetDecimal(this IDataReader dataReader, string name)
        {
            return dataReader.GetDecimal(dataReader.GetOrdinal(name));
        }
        public static decimal? GetDecimalNullable(this IDataReader dataReader, string name)
        {
            return GetDecimalNullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static decimal? GetDecimalNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetDecimal(index);
            }
        }

        public static double GetDouble(this IDataReader dataReader, string name)
        {
            return dataReader.GetDouble(dataReader.GetOrdinal(name));
        }

        public static double? GetDoubleNullable(this IDataReader dataReader, string name)
        {
            return GetDoubleNullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static double? GetDoubleNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetDouble(index);
            }
        }

        /// <summary>
        /// Returns the CLR Type that GetValue would hand back for the named column.
        /// </summary>
        public static Type GetFieldType(this IDataReader dataReader, string name)
        {
            return dataReader.GetFieldType(dataReader.GetOrdinal(name));
        }

        public static float GetFloat(this IDataReader dataReader, string name)
        {
            return dataReader.GetFloat(dataReader.GetOrdinal(name));
        }
        public static float? GetFloatNullable(this IDataReader dataReader, string name)
        {
            return GetFloatNullable(dataReader, dataReader.GetOrdinal(name));
        }
        /// <summary>
        /// Reads through the reader's GetFloat, which is separate from GetDouble above; use the
        /// variant that matches the column's stored type.
        /// </summary>
        public static float? GetFloatNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetFloat(index);
            }
        }

        public static Guid GetGuid(this IDataReader dataReader, string name)
        {
            return dataReader.GetGuid(dataReader.GetOrdinal(name));
        }
        public static Guid? GetGuidNullable(this IDataReader dataReader, string name)
        {
            return GetGuidNullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static Guid? GetGuidNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetGuid(index);
            }
        }

        public static short GetInt16(this IDataReader dataReader, string name)
        {
            return dataReader.GetInt16(dataReader.GetOrdinal(name));
        }
        public static short? GetInt16Nullable(this IDataReader dataReader, string name)
        {
            return GetInt16Nullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static short? GetInt16Nullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetInt16(index);
            }
        }


        public static int GetInt32(this IDataReader dataReader, string name)
        {
            return dataReader.GetInt32(dataReader.GetOrdinal(name));
        }
        public static int? GetInt32Nullable(this IDataReader dataReader, string name)
        {
            return GetInt32Nullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static int? GetInt32Nullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetInt32(index);
            }
        }

        public static long GetInt64(this IDataReader dataReader, string name)
        {
            return dataReader.GetInt64(dataReader.GetOrdinal(name));
        }
        public static long? GetInt64Nullable(this IDataReader dataReader, string name)
        {
            return GetInt64Nullable(dataReader, dataReader.GetOrdinal(name));
        }
        public static long? GetInt64Nullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetInt64(index);
            }
        }

        public static string GetString(this IDataReader dataReader, string name)
        {
            return dataReader.GetString(dataReader.GetOrdinal(name));
        }
        public static string GetStringNullable(this IDataReader dataReader, string name)
        {
            return GetStringNullable(dataReader, dataReader.GetOrdinal(name));
        }
        /// <summary>
        /// string is a reference type, so the return stays string instead of a Nullable. The caller
        /// gets null for a NULL column and the stored text, possibly empty, otherwise.
        /// </summary>
        public static string GetStringNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetString(index);
            }
        }

        /// <summary>
        /// Unlike GetValueNullable below, a NULL column comes back as whatever the reader returns
        /// for it, which for IDataRecord is DBNull.Value, not null.
        /// </summary>
        public static object GetValue(this IDataReader dataReader, string name)
        {
            return dataReader.GetValue(dataReader.GetOrdinal(name));
        }
        public static object GetValueNullable(this IDataReader dataReader, string name)
        {
            return GetValueNullable(dataReader, dataReader.GetOrdinal(name));
        }
        /// <summary>
        /// Maps DBNull to a real null so callers can use null checks or ?? on the boxed result; any
        /// other value comes back exactly as GetValue gives it.
        /// </summary>
        public static object GetValueNullable(this IDataReader dataReader, int index)
        {
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetValue(index);
            }
        }
    }
}
