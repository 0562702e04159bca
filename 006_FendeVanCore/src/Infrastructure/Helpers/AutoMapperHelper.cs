/*
 * Thin wrappers over AutoMapper's static Mapper. They copy one existing object onto another, using
 * the runtime types of both.
 */
using AutoMapper;

namespace FendeVan.Core.Infrastructure.Helpers
{
    public static class AutoMapperHelper
    {
        public static void Map(object source, object dest)
        {
            // A null source or dest throws here at GetType, before AutoMapper is called.
            Mapper.Map(source, dest, source.GetType(), dest.GetType());
        }

        public static T Map<T>(object source, object dest) where T : class
        {
            Mapper.Map(source, dest, source.GetType(), dest.GetType());
            // Returns the same dest instance that was filled in. The cast throws if dest is not a
            // T.
            return (T)dest;
        }
    }
}
