/*
 * Turns the response strings of the Compass services into typed objects via
 * EntityBase<response>.Deserialize and checks operation results for errors.
 * CompassScreenResponseDeserialisieren expects a screen but hands operationResult items on to
 * CompassResponseDeserialisierenUndPruefen. That method throws an InvalidOperationException
 * carrying the return code and every non-zero error code when the result is not positive. Both
 * methods parse the raw string themselves, so the check path parses the same text a second time.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.ServiceModel;
using SYRIVO.Helper.Common;


namespace SYRIVO.Net.BL.Compass
{
   public static class CompassResponseDeserializer
    {
        /// <summary>
        /// Hollt das screen-Objekt aus dem Compass-Result
        /// </summary>
        /// <param name="response">Das zurückgegebene Result des Capture-Services.</param>
        /// <returns>Compass-Screen-response.</returns>
        public static screen CompassScreenResponseDeserialisieren(string response)
        {
            response _response;
            // A failed parse goes to the else branch and throws; unreadable input never yields
            // null here.
            if (EntityBase<response>.Deserialize(response, out _response))       // Wenn die Deserialisierung des Response erfolgreich war
            {
                if (_response.Item is screen)
                {
                    return _response.Item as screen;
                }
                else if (_response.Item is operationResult)
                {
                    try
                    {
                        // Called only for its side effect: it throws when the result carries
                        // non-zero error codes, and its return value is discarded.
                        CompassResponseDeserialisierenUndPruefen(response);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            else     // Wenn die Deserialisierung nicht erfolgreich war
                throw new InvalidOperationException("Compass-Antwort konnte nicht deserialisiert werden!\n");
            // Reached when the item is an operationResult that passed the check, or is neither a
            // screen nor an operationResult.
            return null;
        }

        /// <summary>
        /// Gibt einen Compass-Response.
        /// </summary>
        /// <param name="response">Das zurückgegebene Result des Capture-Services.</param>
        /// <returns>Compass-Response vom Typ operationResult.</returns>
        public static operationResult CompassResponseDeserialisierenUndPruefen(string response)
        {
            response _response;

            if (EntityBase<response>.Deserialize(response, out _response))       // Wenn die Deserialisierung des Response erfolgreich war
            {
                if (!(_response.Item is operationResult))
                    throw new InvalidOperationException("Item ist nicht vom Typ operationResult");
                operationResult _result = _response.Item as operationResult;
                // Only return codes "0" and "1" count as positive; any other code, null included,
                // builds the error message.
                if (!IstPositivesResult(_result))
                {
                    StringBuilder outExceptionBuilder = new StringBuilder();
                    outExceptionBuilder.AppendLine("Bei einer Datenbank-Anfrage ist ein Fehler aufgetreten:");
                    outExceptionBuilder.AppendLine("Return-Code: {0}".FormatString(_result.returnCode));
                    foreach (errorDescription _errorDescription in _result.errorDescription)
                    {
                        // Entries with error code "0" are left out of the message. Example: return
                        // code "2" with codes "0" and "E5" yields a message listing only E5.
                        if (_errorDescription.errorCode != "0")
                            outExceptionBuilder.AppendLine("Error-Code: {0}; Error-Text: {1}".FormatString(_errorDescription.errorCode, _errorDescription.errorText));
                    }
                    // A non-positive return code whose error entries are all "0" does not throw;
                    // the result is returned like a positive one.
                    if (_result.errorDescription.Any(p => p.errorCode != "0"))
                    {
                        throw new InvalidOperationException(outExceptionBuilder.ToString());
                    }
                }
                return _result;
            }
            else     // Wenn die Deserialisierung nicht erfolgreich war
                throw new InvalidOperationException("Compass-Antwort konnte nicht deserialisiert werden!\n");
        }
        /// <summary>
        /// Gibt wieder ob die Response als positiv einzustufen ist
        /// </summary>
        private static Boolean IstPositivesResult(operationResult result)
        {
            return result.returnCode == "0" || result.returnCode == "1";
        }
    }

}
