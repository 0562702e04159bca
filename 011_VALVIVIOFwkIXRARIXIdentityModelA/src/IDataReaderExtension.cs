/*
 * Lets callers read columns from any IDataReader by column name as well as by ordinal, and turns
 * database nulls into C# nulls. Each name-based method resolves the name with GetOrdinal, then
 * either calls the reader's own ordinal-based getter or, for the Nullable variants, passes the
 * ordinal to the matching index overload. The index overloads test IsDBNull before reading, so a
 * null column gives null and never reaches a typed getter. Nothing is cached: every call resolves
 * the name again against the current reader, which must already be positioned on a row.
 */
using System;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
	/// <summary>
	/// Méthodes d'aide pour IDataReader
	/// </summary>
	internal static class IDataReaderExtension
	{
		/// <summary>
		/// Renvoi la valeur booléenne d'une colonne avec le nom de la colonne
		/// </summary>
		public static bool GetBoolean(this IDataReader dataReader, string name)
		{
			// The int argument binds this call to the interface's own GetBoolean(int) and not back
			// to this extension, because instance members win over extension methods. GetOrdinal
			// throws IndexOutOfRangeException when no column has that name, and there is no DBNull
			// check here, so a null column is left to the provider's getter.
			return dataReader.GetBoolean(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur booléenne nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static bool? GetBooleanNullable(this IDataReader dataReader, string name)
		{
			// The resolved ordinal is passed to the index overload, so the DBNull test is written
			// once and shared by both overloads.
			return GetBooleanNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur booléenne nullable d'une colonne avec l'index de la colonne
		/// </summary>
		public static bool? GetBooleanNullable(this IDataReader dataReader, int index)
		{
			// For example, if the column at ordinal 2 holds DBNull, IsDBNull(2) is true and null
			// is returned without calling GetBoolean; if it holds a true bit, the else branch
			// returns true.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				// The bool result converts implicitly to bool?, so a non-null column never comes
				// back as null.
				return dataReader.GetBoolean(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur byte d'une colonne avec le nom de la colonne
		/// </summary>
		public static byte GetByte(this IDataReader dataReader, string name)
		{
			// Same name-to-ordinal pattern; a DBNull column is not caught here, so callers
			// expecting nulls should use GetByteNullable.
			return dataReader.GetByte(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur byte nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static byte? GetByteNullable(this IDataReader dataReader, string name)
		{
			// Shares the null handling of the index overload below.
			return GetByteNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur byte nullable d'une colonne avec son index
		/// </summary>
		public static byte? GetByteNullable(this IDataReader dataReader, int index)
		{
			// The null test must come before GetByte, because the typed getter is only reached for
			// columns that hold a value.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetByte(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur de bytes d'une colonne avec le nom de la colonne
		/// </summary>
		public static long GetBytes(this IDataReader dataReader, string name, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			// All buffer arguments pass through unchanged: fieldOffset is the position inside the
			// column value, bufferoffset the position inside buffer, and length the number of
			// bytes to copy; the return value is whatever count the reader reports.
			return dataReader.GetBytes(dataReader.GetOrdinal(name), fieldOffset, buffer, bufferoffset, length);
		}

		/// <summary>
		/// Renvoi la valeur char d'une colonne avec le nom de la colonne
		/// </summary>
		public static char GetChar(this IDataReader dataReader, string name)
		{
			// Only the column lookup is added; reading and conversion stay with the reader.
			return dataReader.GetChar(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur char nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static char? GetCharNullable(this IDataReader dataReader, string name)
		{
			// Resolves the name once and leaves the DBNull test to the index overload.
			return GetCharNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur char d'une colonne avec son index
		/// </summary>
		public static char? GetCharNullable(this IDataReader dataReader, int index)
		{
			// A null column gives null here instead of reaching GetChar.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetChar(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur de char d'une colonne avec le nom de la colonne
		/// </summary>
		public static long GetChars(this IDataReader dataReader, string name, long fieldOffset, char[] buffer, int bufferoffset, int length)
		{
			// Works like the GetBytes wrapper, with offsets and length counted in characters
			// instead of bytes.
			return dataReader.GetChars(dataReader.GetOrdinal(name), fieldOffset, buffer, bufferoffset, length);
		}

		/// <summary>
		/// Renvoi dataReader
		/// </summary>
		public static IDataReader GetData(this IDataReader dataReader, string name)
		{
			// Returns the reader that the underlying IDataReader gives for the named column; its
			// behaviour depends entirely on the provider.
			return dataReader.GetData(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi GetDataTypeName
		/// </summary>
		public static string GetDataTypeName(this IDataReader dataReader, string name)
		{
			// Gives the provider's own name for the column's data type, looked up by column name.
			return dataReader.GetDataTypeName(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur DateTime d'une colonne avec le nom de la colonne
		/// </summary>
		public static DateTime GetDateTime(this IDataReader dataReader, string name)
		{
			// No DBNull check; use GetDateTimeNullable for columns that may be null.
			return dataReader.GetDateTime(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur DateTime nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static DateTime? GetDateTimeNullable(this IDataReader dataReader, string name)
		{
			// Delegates to the index overload so both entry points treat DBNull the same way.
			return GetDateTimeNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur DateTime d'une colonne avec son index
		/// </summary>
		public static DateTime? GetDateTimeNullable(this IDataReader dataReader, int index)
		{
			// Example: a null date column at ordinal 4 returns null; a filled one returns its
			// DateTime wrapped in DateTime?.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetDateTime(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur décimal d'une colonne avec le nom de la colonne
		/// </summary>
		public static decimal GetDecimal(this IDataReader dataReader, string name)
		{
			// Name lookup followed by the interface's GetDecimal on the resolved ordinal.
			return dataReader.GetDecimal(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur décimal nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static decimal? GetDecimalNullable(this IDataReader dataReader, string name)
		{
			// Shares the null handling of the index overload.
			return GetDecimalNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur décimal d'un champ au numéro de l'index
		/// </summary>
		public static decimal? GetDecimalNullable(this IDataReader dataReader, int index)
		{
			// The DBNull test comes first so GetDecimal only sees columns that hold a value.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetDecimal(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur double d'une colonne avec le nom de la colonne
		/// </summary>
		public static double GetDouble(this IDataReader dataReader, string name)
		{
			// Same pattern as the other typed getters; a null column is left to the provider.
			return dataReader.GetDouble(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur double nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static double? GetDoubleNullable(this IDataReader dataReader, string name)
		{
			// Passes the resolved ordinal on to the index overload.
			return GetDoubleNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur double d'un champ au numéro de l'index
		/// </summary>
		public static double? GetDoubleNullable(this IDataReader dataReader, int index)
		{
			// Null column gives null, otherwise the double read by the reader.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetDouble(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur du Type de la colonne avec le nom de la colonne
		/// </summary>
		public static Type GetFieldType(this IDataReader dataReader, string name)
		{
			// Returns the CLR type the reader reports for the named column, which lets callers
			// pick the matching typed getter.
			return dataReader.GetFieldType(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur float d'une colonne avec le nom de la colonne
		/// </summary>
		public static float GetFloat(this IDataReader dataReader, string name)
		{
			// No DBNull check here; GetFloatNullable covers columns that may be null.
			return dataReader.GetFloat(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur float nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static float? GetFloatNullable(this IDataReader dataReader, string name)
		{
			// Resolves the name and delegates to the index overload.
			return GetFloatNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur float d'un champ au numéro de l'index
		/// </summary>
		public static float? GetFloatNullable(this IDataReader dataReader, int index)
		{
			// DBNull becomes null before GetFloat is reached.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetFloat(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur Guid d'une colonne avec le nom de la colonne
		/// </summary>
		public static Guid GetGuid(this IDataReader dataReader, string name)
		{
			// Name lookup then the interface's GetGuid; any conversion or null failure comes from
			// the provider.
			return dataReader.GetGuid(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Guid nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static Guid? GetGuidNullable(this IDataReader dataReader, string name)
		{
			// Delegates to the index overload for the shared null test.
			return GetGuidNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Guid d'un champ au numéro de l'index
		/// </summary>
		public static Guid? GetGuidNullable(this IDataReader dataReader, int index)
		{
			// Null column gives null, otherwise the Guid read by the reader.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetGuid(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur Int16 d'une colonne avec le nom de la colonne
		/// </summary>
		public static short GetInt16(this IDataReader dataReader, string name)
		{
			// Typed read by name with no null handling.
			return dataReader.GetInt16(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Int16 nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static short? GetInt16Nullable(this IDataReader dataReader, string name)
		{
			// Passes the resolved ordinal to the index overload below.
			return GetInt16Nullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Int16 nullable d'une colonne avec son index
		/// </summary>
		public static short? GetInt16Nullable(this IDataReader dataReader, int index)
		{
			// The IsDBNull check guards GetInt16 in the same way as the other Nullable overloads.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetInt16(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur Int32 d'une colonne avec le nom de la colonne
		/// </summary>
		public static int GetInt32(this IDataReader dataReader, string name)
		{
			// Resolves the name on every call, so in loops over many rows it repeats the lookup
			// each time.
			return dataReader.GetInt32(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Int32 nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static int? GetInt32Nullable(this IDataReader dataReader, string name)
		{
			// Delegates to the index overload so null handling lives in one place.
			return GetInt32Nullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Int32 nullable d'une colonne avec son index
		/// </summary>
		public static int? GetInt32Nullable(this IDataReader dataReader, int index)
		{
			// Example: an Int32 column at ordinal 0 holding 42 returns 42; holding DBNull it
			// returns null.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetInt32(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur Int64 d'une colonne avec le nom de la colonne
		/// </summary>
		public static long GetInt64(this IDataReader dataReader, string name)
		{
			// Name lookup then the interface's GetInt64, with no DBNull check.
			return dataReader.GetInt64(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Int64 nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static long? GetInt64Nullable(this IDataReader dataReader, string name)
		{
			// Delegates to the index overload.
			return GetInt64Nullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Int64 nullable d'une colonne avec son index
		/// </summary>
		public static long? GetInt64Nullable(this IDataReader dataReader, int index)
		{
			// DBNull becomes null; any other value is read by GetInt64.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetInt64(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur string d'une colonne avec le nom de la colonne
		/// </summary>
		public static string GetString(this IDataReader dataReader, string name)
		{
			// A null column is not turned into null here; GetStringNullable does that.
			return dataReader.GetString(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur string nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static string GetStringNullable(this IDataReader dataReader, string name)
		{
			// Resolves the name and delegates to the index overload.
			return GetStringNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur string d'un champ au numéro de l'index
		/// </summary>
		public static string GetStringNullable(this IDataReader dataReader, int index)
		{
			// String is already nullable, but without this test a DBNull column would reach
			// GetString; here it returns null instead.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				return dataReader.GetString(index);
			}
		}

		/// <summary>
		/// Renvoi la valeur Object d'une colonne avec le nom de la colonne
		/// </summary>
		public static object GetValue(this IDataReader dataReader, string name)
		{
			// Unlike GetValueNullable, a null column comes back as whatever GetValue returns,
			// normally DBNull.Value and not a C# null.
			return dataReader.GetValue(dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Object nullable d'une colonne avec le nom de la colonne
		/// </summary>
		public static object GetValueNullable(this IDataReader dataReader, string name)
		{
			// Delegates to the index overload, which maps DBNull to null.
			return GetValueNullable(dataReader, dataReader.GetOrdinal(name));
		}

		/// <summary>
		/// Renvoi la valeur Object d'une colonne avec son index
		/// </summary>
		public static object GetValueNullable(this IDataReader dataReader, int index)
		{
			// Turning DBNull.Value into null lets callers use plain null checks or the ?? operator
			// on the result.
			if (dataReader.IsDBNull(index))
				return null;
			else
			{
				// Values that are not null are returned boxed as GetValue gives them, with no
				// conversion.
				return dataReader.GetValue(index);
			}
		}
	}
}
