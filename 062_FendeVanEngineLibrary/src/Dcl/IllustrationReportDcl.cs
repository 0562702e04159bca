/*
 * Holds one illustration report reference read from XML. Each property comes from
 * GetChildTextValue, so a missing element yields an empty string and a duplicated one throws
 * InvalidOperationException.
 */
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers;
using log4net;
using Ninject.Parameters;

namespace FendeVan.Engine.Library.Dcl
{
 public class BaseIllustrationReportDcl
 {
 public string IllustrationReportGuid { get; set; }
 public string IllustrationRequestGuid { get; set; }
 public string IllustrationReportType { get; set; }
 
 }

 public class IllustrationReportDcl : BaseIllustrationReportDcl
 {
 internal static IllustrationReportDcl BuildFromXml(XElement element)
 {
 return new IllustrationReportDcl()
 {
 IllustrationReportGuid = DclXmlHelper.GetChildTextValue(element, "IllustrationReportGuid"),
 IllustrationRequestGuid = DclXmlHelper.GetChildTextValue(element, "IllustrationRequestGuid"),
 IllustrationReportType = DclXmlHelper.GetChildTextValue(element, "IllustrationReportType")
 };
 }


 }
}
