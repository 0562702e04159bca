/*
 * Runs the generated rate-description copybook on a context set for lookup type 02 and checks that
 * the description is rebuilt from the base segment's product code and the premium suffix.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan;
using Xunit;

namespace CalcEngine.Tests
{
    public class TradRateDescriptionTests
    {
        [Fact]
        public void Lookup_type_02_reads_the_rates_of_the_base_segment()
        {
            NoAdminDatabase.UseLibraryKernel();
            // A rider after a segment of another product: its rates are the base segment's.
            var genCtx = new GeneratedContext
            {
                RateLookupType = "02", SegmentProductCode = "RIDER", BaseSegmentProductCode = "BASE", PremSuffix = "PRM",
                SegmentRateDescription = "OTHERPRM",
            };

            // No illustration context is given, so on this path the copybook needs only genCtx; it
            // replaces OTHERPRM with BaseSegmentProductCode + PremSuffix.
            new CopyBook_CALCGetRateDescription().Process(null, genCtx);

            Assert.Equal("BASEPRM", genCtx.SegmentRateDescription);
        }
    }
}
