/*
 * Wraps one message identifier string, which is empty by default and returned as is by ToString.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity
{
    internal class MessageEntity
    {

        private string _IdMessage;

        public MessageEntity()
        {
            IdMessage = string.Empty;
        }

        public MessageEntity(string idMessage)
        {
            IdMessage = string.Empty;
            IdMessage = idMessage;
        }

        public string IdMessage
        {
            get { return _IdMessage; }
            set { _IdMessage = value; }
        }

        /// <summary>
        /// If IdMessage is set to null, for example through the second constructor, this call
        /// throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return IdMessage.ToString();
        }

    }

}
