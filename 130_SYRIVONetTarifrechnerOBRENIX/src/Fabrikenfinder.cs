/*
 * Picks, for one accident cover type at a time, the element-id factory that fits the contract's
 * package. Each Finde method reads the package from the product accessor and tests it in a
 * first-match if chain against the packages that offer that cover. On a match it builds the
 * package- and tariff-version-specific factory, passing the cover accessor where that factory's
 * constructor takes it. With no match it returns an ElementIdNichtVerfügbarFabrik, so an
 * unavailable cover is reported when BestimmeElementId is called, unless that fallback's
 * constructor already rejects missing Sparte or package data. The class keeps no state and each
 * call builds a new factory.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.
    AbTarifVersion201303
{
    /// <summary>
    /// Diese Klasse enthält die Logik zur Bestimmung von Fabriken abhängig vom Produkt und Deckungsart für das Produkt Unfall im Allgemeinen Tarif.
    /// </summary>
    /// <para>
    /// Produkt Tarif Version: 2013-03
    /// </para>
    internal static class Fabrikenfinder
    {
        /// <summary>
        /// Komfort, Kompakt and Mobil share one factory from the cross-package 2017-01 namespace,
        /// while each special package gets its own 2013-03 factory; GetPaket() is called again for
        /// every comparison rather than read once.
        /// </summary>
        internal static IElementIdFabrik FindeAktivSchadenHilfeElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff,  BiPROZugriffProduktUnfall zugriffProdukt)
        {
            // The package values tested across the branches are distinct, so each package reaches
            // at most one factory and the first matching branch decides.
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Kompakt || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                return new Rechner.Unfall.Übergreifend.AbTarifVersion201701.AktivSchadenhilfeElementIdFabrik();
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.HandwerkerSchutz)
            {
                return new Rechner.Unfall.HandwerkerSchutz.TarifVersion201303.AktivSchadenHilfeElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.BieneMajaKompakt)
            {
                return new Rechner.Unfall.BieneMajaKompakt.TarifVersion201303.AktivSchadenHilfeElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.SportbootUnfallSchutz)
            {
                // For SportbootUnfallSchutz this cover is served by that package's search, rescue
                // and recovery costs factory, not by an AktivSchadenHilfe factory, so changing
                // this branch changes which element id that package reports here.
                return new Rechner.Unfall.SportbootUnfallSchutz.TarifVersion201303.SuchBergungsRettungskostenElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.ReitsportUnfallSchutz)
            {
                return new Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303.AktivSchadenHilfeElementIdFabrik(deckungsZugriff);
            }
            // Fallback for every other package: the cover type's value, turned into text, names
            // the unavailable cover in the later error message, and the constructor checks that
            // the product has a Sparte and a package.
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Only Mobil offers the family protection letter, and its factory takes no accessor, so it
        /// cannot read any cover data.
        /// </summary>
        internal static IElementIdFabrik FindeFamilienSchutzbriefElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                return new Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701.FamilienSchutzbriefElementIdFabrik();
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Komfort and Mobil share the Komfort 2017-01 factory, Kompakt gets its own 2017-01
        /// factory, and the four special packages each use their package's 2013-03 factory.
        /// </summary>
        internal static IElementIdFabrik FindeInvaliditätsleistungElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.InvaliditätsleistungElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Kompakt)
            {
                return new Rechner.Unfall.UnfallSchutzKompakt.TarifVersion201701.InvaliditätsleistungElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.HandwerkerSchutz)
            {
                return new Rechner.Unfall.HandwerkerSchutz.TarifVersion201303.InvaliditätsleistungElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.BieneMajaKompakt)
            {
                return new Rechner.Unfall.BieneMajaKompakt.TarifVersion201303.InvaliditätsleistungElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.SportbootUnfallSchutz)
            {
                return new Rechner.Unfall.SportbootUnfallSchutz.TarifVersion201303.InvaliditätsleistungElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.ReitsportUnfallSchutz)
            {
                return new Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303.InvaliditätsleistungElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Komfort and Kompakt both use the Komfort 2017-01 factory, Mobil its own 2017-01 factory
        /// and BieneMajaKompakt its 2013-03 one; HandwerkerSchutz, SportbootUnfallSchutz and
        /// ReitsportUnfallSchutz fall to the error.
        /// </summary>
        internal static IElementIdFabrik FindeKosmetischeOperationenElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Kompakt)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.KosmetischeOperationenElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                return new Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701.KosmetischeOperationenElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.BieneMajaKompakt)
            {
                return new Rechner.Unfall.BieneMajaKompakt.TarifVersion201303.KosmetischeOperationenElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// One Komfort 2017-01 factory serves all four listed packages, including BieneMajaKompakt,
        /// whose other covers here use 2013-03 factories.
        /// </summary>
        internal static IElementIdFabrik FindeKrankenhaustagegeldElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Kompakt || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.BieneMajaKompakt)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.KrankenhaustagegeldElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Only Komfort offers RehaPlus; every other package, Mobil and Kompakt included, ends in
        /// the unavailable-cover factory.
        /// </summary>
        internal static IElementIdFabrik FindeRehaPlusElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort)
            {
                return new UnfallSchutzKomfort.TarifVersion201701.RehaPlusElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        internal static IElementIdFabrik FindeRentenElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.UnfallRentenElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Only Mobil offers the immediate service.
        /// </summary>
        internal static IElementIdFabrik FindeSofortServiceElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                // This factory takes the product accessor first and the cover accessor second, the
                // reverse of this method's parameter order.
                return new Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701.SofortServiceElementIdFabrik(zugriffProdukt, deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Only Komfort gets a daily allowance factory; for Kompakt, Mobil and the special packages
        /// the fallback reports the cover as unavailable.
        /// </summary>
        internal static IElementIdFabrik FindeTagegeldElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.TagegeldElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Komfort, Kompakt, Mobil and ReitsportUnfallSchutz, plus SportbootUnfallSchutz in the
        /// second branch, all receive the same parameterless Komfort 2017-01 factory, which gets no
        /// cover data.
        /// </summary>
        internal static IElementIdFabrik FindeTodesfallleistungElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Kompakt || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.ReitsportUnfallSchutz)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.TodesfallleistungElementIdFabrik();
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.SportbootUnfallSchutz)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.TodesfallleistungElementIdFabrik();
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Komfort and Mobil share a parameterless transition benefit factory; all other packages
        /// end in the error.
        /// </summary>
        internal static IElementIdFabrik FindeÜbergangsleistungElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort || zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Mobil)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.ÜbergangsleistungElementIdFabrik();
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }

        /// <summary>
        /// Komfort and Kompakt each get their own accident protection letter factory; Mobil,
        /// although it has a family protection letter above, falls to the unavailable-cover factory
        /// here.
        /// </summary>
        internal static IElementIdFabrik FindeUnfallSchutzbriefElementIdFabrik(
            BiPROZugriffDeckungUnfall deckungsZugriff, BiPROZugriffProduktUnfall zugriffProdukt)
        {
            if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Komfort)
            {
                return new Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701.UnfallSchutzbriefElementIdFabrik(deckungsZugriff);
            }
            else if (zugriffProdukt.GetPaket() == BT_EnumPaketErweitert.Kompakt)
            {
                return new Rechner.Unfall.UnfallSchutzKompakt.TarifVersion201701.UnfallSchutzbriefElementIdFabrik(deckungsZugriff);
            }
            return new ElementIdNichtVerfügbarFabrik(deckungsZugriff.GetDeckungsArt().Wert.ToString(), zugriffProdukt);
        }
    }
}
