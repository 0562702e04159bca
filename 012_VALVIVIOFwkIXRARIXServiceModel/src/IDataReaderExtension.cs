/*
 * Reads typed column values from the current row of an ADO.NET IDataReader, by column name or, for
 * the Nullable forms, by ordinal. Each name-based method calls GetOrdinal every time and then
 * passes that ordinal either to the reader's own typed getter or to the matching ordinal overload.
 * The plain getters do not check for DBNull before calling the reader's typed getter. The Nullable
 * pairs test IsDBNull first and return C# null instead. Nothing here calls Read, so the caller
 * must already have the reader on a row.
 */
using System;
using System.Data;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel
{
    /// <summary>
    /// The reader is an ordinary first parameter, not marked with this, so callers write static
    /// calls such as IDataReaderExtension.GetInt32(reader, "Id").
    /// </summary>
    internal static class IDataReaderExtension
    {

        /// <summary>
        /// A missing column name fails inside GetOrdinal. A DBNull value is not checked here and
        /// goes straight to the reader's GetBoolean, unlike in GetBooleanNullable.
        /// </summary>
        public static bool GetBoolean(IDataReader dataReader, string name)
        {

            return dataReader.GetBoolean(dataReader.GetOrdinal(name));

        }

        /// <summary>
        /// Resolves the name once and delegates to the ordinal overload, so both overloads share
        /// the same DBNull rule.
        /// </summary>
        public static bool? GetBooleanNullable(IDataReader dataReader, string name)
        {

            return GetBooleanNullable(dataReader, dataReader.GetOrdinal(name));

        }

        /// <summary>
        /// With the ordinal form, a loop can call GetOrdinal once before reading many rows instead
        /// of on every row.
        /// </summary>
        public static bool? GetBooleanNullable(IDataReader dataReader, int index)
        {

            // IsDBNull must run before the typed getter, so the getter is never called for a NULL
            // column. For example, a NULL flag yields null and a stored true yields true.
            if (dataReader.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return dataReader.GetBoolean(index);
            }

        }

        public static byte GetByte(IDataReader dataReader, string name)
        {

            return dataReader.GetByte(dataReader.GetOrdinal(name));

        }

        public static byte? GetByteNullable(IDataReader dataReader, string name)
        {

            return GetByteNullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static byte? GetByteNullable(IDataReader dataReader, int index)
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
        /// Copies up to length bytes from the field, starting at fieldOffset, into buffer at
        /// bufferoffset, and returns the count the reader reports. For example, after reading 4096
        /// bytes from fieldOffset 0, the next chunk starts at fieldOffset 4096, so a large value
        /// can be read in a loop.
        /// </summary>
        public static long GetBytes(IDataReader dataReader, string name, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {

            return dataReader.GetBytes(dataReader.GetOrdinal(name), fieldOffset, buffer, bufferoffset, length);

        }

        public static char GetChar(IDataReader dataReader, string name)
        {

            return dataReader.GetChar(dataReader.GetOrdinal(name));

        }

        public static char? GetCharNullable(IDataReader dataReader, string name)
        {

            return GetCharNullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static char? GetCharNullable(IDataReader dataReader, int index)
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
        /// Uses the same chunked pattern as GetBytes, but fieldOffset, bufferoffset and length
        /// count characters, not bytes.
        /// </summary>
        public static long GetChars(IDataReader dataReader, string name, long fieldOffset, char[] buffer, int bufferoffset, int length)
        {

            return dataReader.GetChars(dataReader.GetOrdinal(name), fieldOffset, buffer, bufferoffset, length);

        }

        public static IDataReader GetData(IDataReader dataReader, string name)
        {

            return dataReader.GetData(dataReader.GetOrdinal(name));

        }

        /// <summary>
        /// Asks about the column's provider type name, so the result does not depend on whether the
        /// current value is DBNull.
        /// </summary>
        public static string GetDataTypeName(IDataReader dataReader, string name)
        {

            return dataReader.GetDataTypeName(dataReader.GetOrdinal(name));

        }

        public static DateTime GetDateTime(IDataReader dataReader, string name)
        {

            return dataReader.GetDateTime(dataReader.GetOrdinal(name));

        }

        public static DateTime? GetDateTimeNullable(IDataReader dataReader, string name)
        {

            return GetDateTimeNullable(dataReader, dataReader.GetOrdinal(name));

        }

        /// <summary>
        /// DateTime has no null value of its own, so a nullable result is how this pair reports a
        /// NULL column instead of a made-up default such as DateTime.MinValue.
        /// </summary>
        public static DateTime? GetDateTimeNullable(IDataReader dataReader, int index)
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

        public static decimal GetDecimal(IDataReader dataReader, string name)
        {

            return dataReader.GetDecimal(dataReader.GetOrdinal(name));

        }

        public static decimal? GetDecimalNullable(IDataReader dataReader, string name)
        {

            return GetDecimalNullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static decimal? GetDecimalNullable(IDataReader dataReader, int index)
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

        public static double GetDouble(IDataReader dataReader, string name)
        {

            return dataReader.GetDouble(dataReader.GetOrdinal(name));

        }

        public static double? GetDoubleNullable(IDataReader dataReader, string name)
        {

            return GetDoubleNullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static double? GetDoubleNullable(IDataReader dataReader, int index)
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
        /// Like GetDataTypeName, this describes the column, here its CLR type, not the value in the
        /// current row.
        /// </summary>
        public static Type GetFieldType(IDataReader dataReader, string name)
        {

            return dataReader.GetFieldType(dataReader.GetOrdinal(name));

        }

        public static float GetFloat(IDataReader dataReader, string name)
        {

            return dataReader.GetFloat(dataReader.GetOrdinal(name));

        }

        public static float? GetFloatNullable(IDataReader dataReader, string name)
        {

            return GetFloatNullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static float? GetFloatNullable(IDataReader dataReader, int index)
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

        public static Guid GetGuid(IDataReader dataReader, string name)
        {

            return dataReader.GetGuid(dataReader.GetOrdinal(name));

        }

        public static Guid? GetGuidNullable(IDataReader dataReader, string name)
        {

            return GetGuidNullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static Guid? GetGuidNullable(IDataReader dataReader, int index)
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

        public static short GetInt16(IDataReader dataReader, string name)
        {

            return dataReader.GetInt16(dataReader.GetOrdinal(name));

        }

        public static short? GetInt16Nullable(IDataReader dataReader, string name)
        {

            return GetInt16Nullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static short? GetInt16Nullable(IDataReader dataReader, int index)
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

        public static int GetInt32(IDataReader dataReader, string name)
        {

            return dataReader.GetInt32(dataReader.GetOrdinal(name));

        }

        public static int? GetInt32Nullable(IDataReader dataReader, string name)
        {

            return GetInt32Nullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static int? GetInt32Nullable(IDataReader dataReader, int index)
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

        public static long GetInt64(IDataReader dataReader, string name)
        {

            return dataReader.GetInt64(dataReader.GetOrdinal(name));

        }

        public static long? GetInt64Nullable(IDataReader dataReader, string name)
        {

            return GetInt64Nullable(dataReader, dataReader.GetOrdinal(name));

        }

        public static long? GetInt64Nullable(IDataReader dataReader, int index)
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

        /// <summary>
        /// A NULL column is not turned into null here. Callers who expect NULL use
        /// GetStringNullable.
        /// </summary>
        public static string GetString(IDataReader dataReader, string name)
        {

            return dataReader.GetString(dataReader.GetOrdinal(name));

        }

        public static string GetStringNullable(IDataReader dataReader, string name)
        {

            return GetStringNullable(dataReader, dataReader.GetOrdinal(name));

        }

        /// <summary>
        /// String is already a reference type, so the return type stays string and null alone marks
        /// a DBNull column.
        /// </summary>
        public static string GetStringNullable(IDataReader dataReader, int index)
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
        /// Returns the boxed value as the provider supplies it, so a NULL column comes back as
        /// DBNull.Value, not null.
        /// </summary>
        public static object GetValue(IDataReader dataReader, string name)
        {

            return dataReader.GetValue(dataReader.GetOrdinal(name));

        }

        public static object GetValueNullable(IDataReader dataReader, string name)
        {

            return GetValueNullable(dataReader, dataReader.GetOrdinal(name));

        }

        /// <summary>
        /// Turns DBNull.Value into null so callers can test with == null. Any other value is
        /// returned boxed; for example, an int column holding 7 comes back as a boxed 7.
        /// </summary>
        public static object GetValueNullable(IDataReader dataReader, int index)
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
