/*
 * Creates BT_LebenOF calculator objects by reflection from an assembly name and a type name. There
 * are two ways to do it: call the type's constructor that takes a BT_TAA, or find a method on
 * BT_LebenFactory whose return type is that type and invoke it. Both methods log any exception in
 * the Steuerung area, together with the failing method's name, and then rethrow it.
 */
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Logging;
using System;
using System.Linq;
using System.Reflection;
namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Factory für dynamische Objekteinbindung in BL Bestandsaktionen Leben
    /// </summary>
    public class BT_BestandsaktionLebenOFDynamikObjektFactory
    {
        /// <summary>
        /// Hilfsmethode für die Erstellung  des Rechners
        /// </summary>
        public BT_LebenOF ErstelleRechnerViaKonstruktor(string assemblyName, string typBezeichnung, BT_TAA daten)
        {
            try
            {
                BT_LebenOF rechner = null;
                lock (new object())
                {
                    // If either name is null or empty, no reflection happens and the method
                    // returns null instead of throwing.
                    if (!string.IsNullOrEmpty(assemblyName) &&
                        !string.IsNullOrEmpty(typBezeichnung))
                    {
                        // Each step of this chain returns null when its lookup fails, so the next
                        // call throws. The exception is logged and rethrown below. If the created
                        // object is not a BT_LebenOF, the `as` cast yields null.
                        rechner =
                            Assembly.Load(assemblyName)
                                .GetType(typBezeichnung)
                                .GetConstructor(new[] { typeof(BT_TAA) })
                                .Invoke(new object[] { daten }) as BT_LebenOF;
                    }
                }

                return rechner;
            }
            catch (Exception ex)
            {
                // The hint text and the method name are added to the log entry, so you can tell
                // which creation path failed.
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex, $"{BT_BestandsaktionenLebenOF.FehlerHinweis} {MethodBase.GetCurrentMethod().Name}");
                throw;
            }
        }

        /// <summary>
        /// Hilfsmethode für die Erstellung des Rechners
        /// </summary>
        public BT_LebenOF ErstelleRechnerViaLebenFactory(string assemblyName, string typBezeichnung)
        {
            try
            {
                BT_LebenOF rechner = null;
                lock (new object())
                {
                    // Unlike ErstelleRechnerViaKonstruktor, there is no empty-name check here, so
                    // Assembly.Load throws on a null or unknown assembly name.
                    var assemblyToLoad = Assembly.Load(assemblyName);
                    var gesuchterTyp = assemblyToLoad.GetType(typBezeichnung);
                    // BT_LebenFactory is created through its parameterless constructor.
                    var leben = Activator.CreateInstance(typeof(BT_LebenFactory)) as BT_LebenFactory;
                    if (leben != null)
                    {
                        var allMethods = leben.GetType().GetMethods();
                        if (allMethods != null)
                        {
                            // The factory's public methods are matched by exact return type, so a
                            // method declared to return a base type does not match. If nothing
                            // matches, including when GetType returned null, First throws
                            // InvalidOperationException.
                            var gesuchteMethode =
                                allMethods.Where(mi => mi.ReturnType == gesuchterTyp).First();
                            if (gesuchteMethode != null)
                            {
                                // The method is invoked with no arguments, so the matched factory
                                // method must take no parameters.
                                rechner = gesuchteMethode.Invoke(leben, new object[] { }) as BT_LebenOF;
                            }
                        }
                    }
                }

                return rechner;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Steuerung, ex, $"{BT_BestandsaktionenLebenOF.FehlerHinweis} {MethodBase.GetCurrentMethod().Name}");
                throw;
            }
        }
    }
}
