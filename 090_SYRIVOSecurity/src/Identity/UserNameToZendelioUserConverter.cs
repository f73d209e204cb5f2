/*
 * Splits a user@system name at '@' into a ZendelioUser; userName must not be null.
 */
namespace SYRIVO.Security.Identity
{
    public static class UserNameToZendelioUserConverter
    {
        public static ZendelioUser Convert(string userName)
        {
            var split = userName.Split('@');
            if (split.Length == 1)
            {
                return new ZendelioUser { SystemId = string.Empty, UserName = userName };
            }
            // For "u1@s1@x" this gives UserName "u1" and SystemId "s1", and any parts after the
            // second '@' are dropped.
            return new ZendelioUser { SystemId = split[1], UserName = split[0] };
        }
    }
}
