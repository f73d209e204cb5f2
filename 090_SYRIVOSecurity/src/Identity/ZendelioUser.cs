/*
 * Plain holder for a user name and the system id split from it; UserNameToZendelioUserConverter
 * sets SystemId to an empty string when the name has no '@'.
 */
namespace SYRIVO.Security.Identity
{
    public class ZendelioUser
    {
        string systemId;
        string userName;
        public ZendelioUser()
        {
        }

        public string SystemId
        {
            get
            {
                return systemId;
            }
            set
            {
                systemId = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }
    }
}
