/*
 * Has no properties or logic and declares only an empty parameterless constructor.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.UpdateService
{
    public class UpdateInformation
    {     
        public UpdateInformation()
        {           
        }       
    }
}
