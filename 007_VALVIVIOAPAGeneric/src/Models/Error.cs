/*
 * The JSON body shape written by both middlewares: status code, message and optional extension
 * data.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VALVIVIO.APA.Generic.Models
{
    public class Error
    {
        [Required]
        public int Code;
        public string Message;
        public Dictionary<string, object> Extensions;
    }
}
