/*
 * Extension methods that move configuration data between the configuration layer and the business
 * objects. One method gives a typed, lazy enumeration over any ConfigurationElementCollection. The
 * others convert in both directions, for actions and for product mappings. Each conversion maps
 * null to null and otherwise copies the values one by one into a new object. Actions therefore
 * round-trip through configuration elements, and product mappings do the same with their four
 * values.
 */
using System.Collections.Generic;
using System.Configuration;

using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Methoden für die XML-Schicht
    /// </summary>
    public static class BT_BestandsaktionLebenErweiterungsmethodenXMLSpezifisch
    {
        #region Methoden

        /// <summary>
        /// Erstellt eine Listenenumeratoransicht der Elemente einer Konfigurationsammlung
        /// </summary>
        /// <typeparam name="T">Listentyp</typeparam>
        /// <param name="collection">Konfigurationssammlung</param>
        /// <returns>IEnumerable{T}</returns>
        public static IEnumerable<T> AsEnumerable<T>(this ConfigurationElementCollection collection)
        {
            // The method body runs only when the result is enumerated. Each item is cast to T at
            // that point, so a wrong T or a null collection throws during iteration, not at the
            // call.
            foreach (T item in collection)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Erstellt aus einem Aktionskonfigurationselement eine Bestandsaktion_Aktion
        /// </summary>
        /// <param name="element">Aktionskonfigurationselement</param>
        /// <returns>Bestandsaktion_Aktion</returns>
        public static BT_BestandsaktionLebenAktion ToBestandsaktionLebenAktion(this BT_BestandsaktionLebenAktionKonfigurationElement element)
        {
            // A null element yields null instead of an exception, so callers must check the
            // result.
            if (element == null)
            {
                return null;
            }
            else
            {
                // The constructor arguments are positional. NuernbergerBestandsaktion comes after
                // Bearbeitungsdatum, and a fixed false is always passed last, whatever the
                // configuration holds.
                return new BT_BestandsaktionLebenAktion(
                    element.Name,
                    element.Aktionsnummer,
                    element.KBMAVnummer,
                    element.Produktzuordnung,
                    element.Aktionstyp,
                    element.CalneDexDateiAnfuegen,
                    element.Beschreibung,
                    element.Bearbeitungsdatum,
                    element.NuernbergerBestandsaktion,
                    false);
            }
        }

        /// <summary>
        /// Erstellt aus einem Aktionsenumeratoreintrag ein Aktionskonfigurationselement
        /// </summary>
        /// <param name="element">Bestandsaktion_Aktion</param>
        /// <returns>Aktionskonfigurationselement</returns>
        public static BT_BestandsaktionLebenAktionKonfigurationElement ToBestandsaktionLebenAktionKonfigurationElement(this BT_BestandsaktionLebenAktion element)
        {
            // A null action yields null.
            if (element == null)
            {
                return null;
            }
            else
            {
                // NuernbergerBestandsaktion is copied together with the other values.
                return new BT_BestandsaktionLebenAktionKonfigurationElement()
                {
                    Name = element.Name,
                    Aktionsnummer = element.Aktionsnummer,
                    KBMAVnummer = element.KBMAVnummer,
                    Produktzuordnung = element.Produktzuordnung,
                    Aktionstyp = element.Aktionstyp,
                    CalneDexDateiAnfuegen = element.CalneDexDateiAnfuegen,
                    Beschreibung = element.Beschreibung,
                    Bearbeitungsdatum = element.Bearbeitungsdatum,
                    NuernbergerBestandsaktion = element.EvradorBestandsaktion,
                };
            }
        }
        
        /// <summary>
        /// Erstellt aus einem Produktzuordnungselement eine BT_BestandsaktionProduktZuordnung
        /// </summary>
        /// <param name="element">Produktzuordnungselement</param>
        /// <returns>BT_BestandsaktionProduktZuordnung</returns>
        public static BT_BestandsaktionLebenProduktZuordnung ToBestandsaktionLebenProduktZuordnung(this BT_BestandsaktionLebenProduktZuordnungElement element)
        {
            // A null element yields null.
            if (element == null)
            {
                return null;
            }
            else
            {
                // The values are passed in the order Name, Anzeigename, MappedToRechner,
                // Beschreibung. The reverse mapping below uses the same four values.
                return new BT_BestandsaktionLebenProduktZuordnung(
                    element.Name,
                    element.Anzeigename,
                    element.MappedToRechner,
                    element.Beschreibung);
            }
        }

        /// <summary>
        /// Erstellt aus einer BT_BestandsaktionProduktZuordnung ein Produktzuordnungselemente
        /// </summary>
        /// <param name="element">BT_BestandsaktionProduktZuordnung</param>
        /// <returns>Produktzuordnungselement</returns>
        public static BT_BestandsaktionLebenProduktZuordnungElement ToBestandsaktionLebenProduktZuordnungElement(this BT_BestandsaktionLebenProduktZuordnung element)
        {
            // A null mapping yields null.
            if (element == null)
            {
                return null;
            }
            else
            {
                // The new element is not added to any collection. The caller must do that, and the
                // collection then uses Name as the key.
                return new BT_BestandsaktionLebenProduktZuordnungElement()
                {
                    Name = element.Name,
                    Anzeigename = element.Anzeigename,
                    MappedToRechner = element.MappedToRechner,
                    Beschreibung = element.Beschreibung,
                };
            }
        }

        #endregion Methoden
    }
}
