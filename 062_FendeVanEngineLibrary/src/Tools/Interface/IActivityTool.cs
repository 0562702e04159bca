/*
 * Contract for reading a transaction GUID and activity fields from a context, and for filling in
 * an activity effective date when it is missing.
 */
using System;

namespace FendeVan.Engine.Library.Tools.Interface
{
    public interface IActivityTool
    {
        String GetTransactionGuid(IllustrationContext ctx);
        Object GetActivityField(IllustrationContext ctx, string fieldName);
        void SetActivityEffectiveDateIfMissing(IllustrationContext ctx);
    }
}
