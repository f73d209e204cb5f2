/*
 * Turns the user rights in a validateTokenResponse into role names. It accepts two layouts: a root
 * entry whose Right children hold the roles, or a flat list in which each entry's name is a role.
 */
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Security.TmsService
{
    public static class RoleExtractor
    {
       
        public static string[] Extract(validateTokenResponse vTr)
        {
            if (vTr.UserRights == null || vTr.UserRights.Length < 1)
            {
                return new string[]{};
            }
            // Only the first entry is checked; when it is the root tag, all other entries are
            // ignored, so [root{A,B}] gives ["A","B"].
            if (vTr.UserRights[0].name == Constants.UserRightsRootTag)
            {
                if (vTr.UserRights[0].Right == null)
                {
                    return new string[]{};
                }
                IList<string> userRoles = new List<string>(vTr.UserRights[0].Right.Length);
                foreach (var right in vTr.UserRights[0].Right)
                {
                    userRoles.Add(right.Value);
                }
                return userRoles.ToArray();
            }
            else
            {
                // Entries named "X" and "Y" give ["X","Y"].
                IList<string> userRoles = new List<string>(vTr.UserRights.Length);
                foreach (var right in vTr.UserRights)
                {
                    userRoles.Add(right.name);
                }
                return userRoles.ToArray();
            }
        }
    }
}
