/*
 * Appends premium-solve notices to InformatoryMessagesArray. Each of two flags, when it equals
 * genCtx.True, triggers a lookup of message text in the map tables, and that text is appended.
 * Both flags can fire, adding the increased message and then the decreased one. The array is only
 * appended to here, so running this twice adds the same messages again.
 */
using Ninject;
using Ninject.Parameters;
using FendeVan.CalcEngine.Generated.Util;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_IllusInformatoryMessageTRAD : FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper helper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();

            if (genCtx.PremiumAmountIncreasedForBaseSolve == genCtx.True)
            {
                // The text comes from the InformatoryMessages map group whose
                // InformatoryMessagesBoolean criterion equals PremiumAmountIncreased. It passes
                // through InformatoryMessage, which keeps the last message looked up.
                genCtx.InformatoryMessage = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString(@"SELECT AsMapValue.TextValue FROM AsMapValue JOIN AsMapGroup ON AsMapGroup.MapGroupGUID = AsMapValue.MapGroupGUID AND AsMapGroup.MapGroupDescription = 'InformatoryMessages' JOIN AsMapCriteria ON AsMapCriteria.MapValueGUID = AsMapValue.MapValueGUID AND AsMapCriteria.MapCriteriaName = 'InformatoryMessagesBoolean' AND AsMapCriteria.TextValue = 'PremiumAmountIncreased'", genCtx);
                genCtx.InformatoryMessagesArray.Add(genCtx.InformatoryMessage);
            }
            // This is a separate if rather than an else, so when both flags are set both messages
            // are added, increased first.
            if (genCtx.PremiumAmountDecreasedForBaseSolve == genCtx.True)
            {
                genCtx.InformatoryMessage = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString(@"SELECT AsMapValue.TextValue FROM AsMapValue JOIN AsMapGroup ON AsMapGroup.MapGroupGUID = AsMapValue.MapGroupGUID AND AsMapGroup.MapGroupDescription = 'InformatoryMessages' JOIN AsMapCriteria ON AsMapCriteria.MapValueGUID = AsMapValue.MapValueGUID AND AsMapCriteria.MapCriteriaName = 'InformatoryMessagesBoolean' AND AsMapCriteria.TextValue = 'PremiumAmountDecreased'", genCtx);
                genCtx.InformatoryMessagesArray.Add(genCtx.InformatoryMessage);
            }
        }
    }
}
