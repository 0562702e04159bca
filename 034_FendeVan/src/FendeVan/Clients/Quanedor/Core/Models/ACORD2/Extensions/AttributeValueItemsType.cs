/*
 * Pairs a text Value with an Attributes object of type T. That object is created once in the
 * constructor through Activator.CreateInstance, so T needs a public parameterless constructor.
 * Attributes cannot be replaced, only filled through its indexer.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    using FendeVan.Clients.Quanedor.Core.Interfaces;
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using System;
    using System.Dynamic;

    public class AttributeValueItemsType<T> : DynamicObject where T : AttributeItemsType<T>
    {
        private readonly T _Donnees;

        public AttributeValueItemsType()
        {
            _Donnees = Activator.CreateInstance<T>(); 
        }

        public T Attributes
        {
            get { return _Donnees; }
        }

        public String Value { get; set; }

    }
}
