namespace FendeVan.Core.Infrastructure.Interceptors
{
    /// <summary>
    /// An interceptor that records a usage metric for the call it wraps.
    /// </summary>
    public interface IUsageMetricInterceptor
    {
    }
}
