/*
 * Contract that renders an object's state as one string.
 */
using System;

namespace FendeVan.Engine.Library.Tools.Interface
{
    public interface IContextOutputTool
    {
        String OutputContext(Object ctx);
    }
}
