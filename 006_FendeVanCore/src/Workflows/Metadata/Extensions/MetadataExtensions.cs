/*
 * Query helpers for key/value metadata rows attached to entities by type name and id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Metadata.Extensions
{
	public static class MetadataExtensions
	{
		public static string GetValue(
			this IQueryable<BaseMetadata> metadata,
			string key)
		{
			// Returns the first matching row's Value, or null when no row has the key.
			return metadata.FirstOrDefault(x => x.Key == key)?.Value;
		}

		public static List<BaseMetadata> GetMetadata<T>(
			this T entity,
			int entityId,
			IFendeVanDbContext dbContext)
		{
			var results = new List<BaseMetadata>();

			// Filters on the compile-time name of T, so calling this on an Insured matches
			// EntityType "Insured".
			results.AddRange(dbContext.Metadata
				.Where(x => x.EntityType == typeof(T).Name && x.EntityId == entityId));

			return results;
		}
	}
}
