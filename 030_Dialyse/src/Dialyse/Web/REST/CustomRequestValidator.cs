/*
 * A RequestValidator subclass whose check reports every request value as valid and sets the
 * failure index to -1, so ASP.NET raises no validation error for any input.
 */
using System.ComponentModel.Design;
using System.Web.Util;

namespace Dialyse.Web.REST
{
    public class CustomRequestValidator : RequestValidator
    {
        protected override bool IsValidRequestString(System.Web.HttpContext context, string value, System.Web.Util.RequestValidationSource requestValidationSource, string collectionKey, out int validationFailureIndex)
        {
            {
                validationFailureIndex = -1;
                return true;
            }
        }
    }
}
