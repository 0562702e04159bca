/*
 * Day numbers that CreerEntitePolice moves back to day 28.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{  
    public partial class Illustration
    {
        private readonly List<int> prohibitedCapsilNumber = new List<int> { 29, 30, 31 };
    }
}
