/*
 * Fills an object's attributed properties with test values through reflection, then invokes its
 * specific Schreibe methods so the writing code runs against data at full length. String
 * properties get one long fixed text. Double properties get a value chosen by the attribute's
 * MaxLaenge. The generic writer helpers are left out of the method calls.
 */
using System;
using System.Linq;
using SYRIVO.Net.Global.Serialisierung;
using System.Reflection;

namespace SYRIVO.Net.BL.Basis
{
    public  class BT_Host_Test
    {
        public static void TestLebenToHostClass(object Testeddaten)
        {
            Type tdatatype = Testeddaten.GetType();
            int gesamtzeichen = 0;
            foreach (var item in tdatatype.GetProperties())
            {
                Type proptype = item.PropertyType;
                var x = item.GetCustomAttributes(false);
                // Only properties that carry at least one custom attribute are touched, and only
                // the first attribute is tested for BT_ValidAttribute. A string property with some
                // other attribute still gets the test text.
                if (x != null && x.Count() > 0)
                {
                    BT_ValidAttribute validstring = x[0] as BT_ValidAttribute;
                    if (validstring != null)
                    {
                        int max = Convert.ToInt32(validstring.MaxWert);
                        int min = Convert.ToInt32(validstring.MinWert);
                        // Width of the inclusive range: MinWert 1 and MaxWert 10 give 10 - 1 + 1 =
                        // 10 characters.
                        int zeichen = max - min +1;
                        gesamtzeichen = gesamtzeichen + zeichen;
                    }

                    if (proptype == typeof(string) && item.CanWrite)
                    {
                        item.SetValue(Testeddaten, "üöäß1234567890123456789012345678901234567890123456789012345678901234567890", null);
                    }
                    else if (proptype == typeof(double) && item.CanWrite && validstring != null)
                    {
                        // The three checks are independent ifs. A MaxLaenge other than 9, 7 or 3
                        // leaves the double unchanged, and 9 without MaxNachkommastellen "2" also
                        // sets nothing.
                        if (validstring.MaxLaenge == "9" && validstring.MaxNachkommastellen == "2")
                        {
                            item.SetValue(Testeddaten, 1234567.23, null);
                        }
                        if (validstring.MaxLaenge == "7")
                        {
                            item.SetValue(Testeddaten, (double)1234567, null);
                        }
                        if (validstring.MaxLaenge == "3")
                        {
                            item.SetValue(Testeddaten, (double)123, null);
                        }
                    }
                }
            }
            int messageanzahl = 0;
            foreach (var item in tdatatype.GetMethods())
            {
                // Selects methods whose names are longer than eight characters and start with
                // Schreibe, minus four generic helpers. Unlike FuelleByteArray in
                // BT_HostdatenBasis, this list does not exclude SchreibeStringmitPosition or
                // SchreibeArrayString.
                if (item.Name.Count() > 8 &&
                    item.Name.Substring(0, 8) == "Schreibe" &&
                    item.Name != "SchreibeString" &&
                    item.Name != "SchreibeNummer" &&
                    item.Name != "SchreibeWert" &&
                    item.Name != "SchreibeArray"
                    )
                {
                    if (item.GetParameters().Count() == 0)
                    {
                        item.Invoke(Testeddaten, null);
                    }
                    else
                    {
                        // Any method with parameters gets the single argument 1. A method that
                        // needs another count or type of argument makes Invoke throw.
                        item.Invoke(Testeddaten, new object[] { 1 });
                    }
                    messageanzahl++;
                }

            }
        }    
    }
}
