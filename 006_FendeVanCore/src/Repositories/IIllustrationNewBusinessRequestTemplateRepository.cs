/*
 * Exposes a single new business request template for illustrations through a getter only.
 */
using FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate;

namespace FendeVan.Core.Repositories
{
    public interface IIllustrationNewBusinessRequestTemplateRepository
    {
        IllustrationNewBusinessRequestTemplate IllustrationNewBusinessRequestTemplate { get; }
    }
}
