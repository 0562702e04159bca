/*
 * Holds a list of IPACodeOscar entries. The constructor makes the list empty, so Add works at once
 * unless the setter later replaces it with null.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    using System.Collections.Generic;

    public class IPAListeCodeOscar
    {
        public List<IPACodeOscar> IPACodesOscar { get; set; }
        public IPAListeCodeOscar()
        {
            IPACodesOscar = new List<IPACodeOscar>();
        }
    }
}
