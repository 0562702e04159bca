/*
 * Serializes a business card into a BusinessCard XML element, with one child per name, company and
 * contact field in a fixed order. A null card yields the bare root element with no children.
 */
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators
{
  [Bind((string)null)]
  public class BusinessCardXmlGenerator : IBusinessCardXmlGenerator
  {
    public XElement GenerateXml(BusinessCard businessCard, IFendeVanDbContext dbContext = null)
    {
      var returnValue = new XElement("BusinessCard");

      if (businessCard == null)
        return returnValue;

      // A null property still produces its element, left empty, so consumers see every child name
      // whenever a card is present.
      returnValue.Add(new XElement("FirstName", businessCard.FirstName));
      returnValue.Add(new XElement("LastName", businessCard.LastName));
      returnValue.Add(new XElement("Title", businessCard.Title));
      returnValue.Add(new XElement("Company", businessCard.Company));

      // Phone, extension, cell, fax and email follow the name block, and reordering these lines
      // changes the child order of the produced XML.
      returnValue.Add(new XElement("BusinessPhone", businessCard.BusinessPhone));
      returnValue.Add(new XElement("BusinessPhoneExt", businessCard.BusinessPhoneExt));
      returnValue.Add(new XElement("CellPhone", businessCard.CellPhone));
      returnValue.Add(new XElement("Fax", businessCard.Fax));
      returnValue.Add(new XElement("Email", businessCard.Email));

      return returnValue;
    }
  }
}
