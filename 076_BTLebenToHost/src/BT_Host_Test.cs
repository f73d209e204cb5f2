/*
 * Checks a host record class through reflection. Every property that has attributes must have a
 * BT_ValidAttribute first, or an exception is thrown, and its writable strings and doubles get
 * oversized test values. Then each public Schreibe method, apart from the four generic helpers, is
 * invoked, so a field whose position or width does not fit the buffer surfaces as an exception
 * from the base class write routines.
 */
using System.Reflection;
using System.Dynamic;
using System.Linq;
using SYRIVO.Net.Global.Serialisierung;
using System;


namespace BT_LebenToHost
{
    public class BT_Host_Test
    {


        /// <summary>
        /// Testet die Klasse auf Lücken/Fehler im Host/Lebenheft -Mapping.
        /// </summary>
        /// <param name="Testeddaten">(Mellenorten) </param>
        public static void TestLebenToHostClass(object Testeddaten)
        {
            System.Type hType = Testeddaten.GetType();
            Int32 testlaenge = 0;
            foreach (System.Reflection.PropertyInfo Lebenpropertie in hType.GetProperties())
            {
                Type typeProperty = Lebenpropertie.PropertyType;
                object[] customAttribute = Lebenpropertie.GetCustomAttributes(false);
                // Properties without attributes, such as Daten and Laenge of the base class, are
                // skipped entirely.
                if (customAttribute != null && customAttribute.Count() > 0)
                {
                    BT_ValidAttribute val = customAttribute[0] as BT_ValidAttribute;
                    if (val != null)
                    {
                        Int32 maxwert = Convert.ToInt32(val.MaxWert);
                        Int32 minwert = Convert.ToInt32(val.MinWert);
                        // The width is inclusive: MinWert 349 and MaxWert 388 give 40 bytes.
                        Int32 laenge = maxwert - minwert + 1;
                        testlaenge = testlaenge + laenge;
                    }
                    else
                    {
                        // Only the first attribute is examined, so a BT_ValidAttribute that is
                        // listed after another attribute also ends up here.
                        throw new Exception("CustomAttribute von " + Lebenpropertie.Name + " ist nicht vorhanden.");
                    }
                    if (typeProperty == typeof(string) && Lebenpropertie.CanWrite)
                    {
                        // The text is longer than any field and starts with non-ASCII letters, so
                        // every string write must truncate it and encode those letters.
                        Lebenpropertie.SetValue(Testeddaten, "üöäß1234567890123456789012345678901234567890123456789012345678901234567890"
                                                    , null);
                    }
                    else if (typeProperty == typeof(double) && Lebenpropertie.CanWrite)
                    {
                        // The value is chosen by the MaxLaenge digit count; a double with any
                        // other MaxLaenge keeps the zero set during initialisation.
                        if (val.MaxLaenge == "9" && val.MaxNachkommastellen == "2")
                        {
                            Lebenpropertie.SetValue(Testeddaten, 1234567.23, null);
                        }
                        if (val.MaxLaenge == "7")
                        {
                            Lebenpropertie.SetValue(Testeddaten, 1234567, null);
                        }
                        if (val.MaxLaenge == "3")
                        {
                            Lebenpropertie.SetValue(Testeddaten, 123, null);
                        }
                    }
                }
            }
            Int32 methoden = 0;
            foreach (MethodInfo Lebenmethoden in hType.GetMethods())
            {
                // The helpers are excluded because they need a value and a name or attribute. The
                // length check also drops a method named just Schreibe.
                if (Lebenmethoden.Name.Count() > 8 && Lebenmethoden.Name.Substring(0, 8) == "Schreibe"
                    && Lebenmethoden.Name != "SchreibeString"
                    && Lebenmethoden.Name != "SchreibeNummer"
                    && Lebenmethoden.Name != "SchreibeWert"
                    && Lebenmethoden.Name != "SchreibeArray")
                {
                    if (Lebenmethoden.GetParameters().Count() == 0)
                    {
                        Lebenmethoden.Invoke(Testeddaten, null);
                    }
                    else
                    {
                        // A method with parameters gets the single argument 1.
                        Lebenmethoden.Invoke(Testeddaten, new object[] { 1 });
                    }
                    methoden++;
                }
            }
        }
    }
}
