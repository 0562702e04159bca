using System;

namespace FendeVan.Engine.Library.Attributes
{
    /// <summary>
    /// Marks a generated function class with the order in which it is loaded among its product's
    /// classes, e.g. [OappsBasicClass(LoadOrder=1)].
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class OappsBasicClassAttribute : Attribute
    {
        public int LoadOrder { get; set; }
    }
}
