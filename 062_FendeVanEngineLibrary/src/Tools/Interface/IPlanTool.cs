/*
 * Contract that reads a named field of the context policy's plan.
 */
using System;

namespace FendeVan.Engine.Library.Tools.Interface
{
    public interface IPlanTool
    {
        Object GetPlanField(IllustrationContext ctx, string fieldName); 
    }
}
