using FendeVan.Engine.Library.Dcl;

namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// The asSegment Name
    /// </summary>
    public class SegmentNameDcl : BaseSegmentNameDcl
    {
    }
}
