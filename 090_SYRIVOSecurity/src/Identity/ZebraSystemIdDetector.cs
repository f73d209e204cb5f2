/*
 * Picks the system id for a user name: the part after '@' when it is not blank, otherwise the
 * default, so both "u1@" and "u1" keep the default.
 */
namespace SYRIVO.Security.Identity
{
    public static class ZebraSystemIdDetector
    {
        public static string GetZebraSystemId(string userName, string defaultSystemId)
        {
            var systemId = defaultSystemId;
            var zendelioUser = UserNameToZendelioUserConverter.Convert(userName);
            if (!string.IsNullOrWhiteSpace(zendelioUser.SystemId))
            {
                systemId = zendelioUser.SystemId;
            }
            return systemId;
        }
    }
}
