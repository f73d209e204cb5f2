/*
 * Reads the packed product-attribute resource and picks out the lines for the tariffs chosen
 * earlier, keyed by designation with the rest of the line as the value. The first line is the base
 * tariff and is always added. Every later line is kept only if its designation, adjusted for
 * single premium, appears in the given selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenTOP.Properties;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
    /// <summary>
    /// Erzeugt die Liste vorausgewählter Tarifpropdukte, die anschließend weiterverarbeitet wird.
    /// Die Produktattribute werden als String abgelegt.
    /// 
    /// </summary>
    internal class TarifeMitAttributenAlsStringFactory
    {
        #region Attribute

        private readonly Vorgaben _vorgabe;

        private readonly List<string> _ausgesuchtPassendeTarife;

        #endregion

        #region Konstruktor

        private TarifeMitAttributenAlsStringFactory(Vorgaben vorgabe, List<string> ausgesuchtPassendeTarife)
        {
            _vorgabe = vorgabe;
            _ausgesuchtPassendeTarife = ausgesuchtPassendeTarife;
        }

        #endregion

        #region Getter

        private Vorgaben Vorgabe
        {
            get { return _vorgabe; }
        }

        private List<string> AusgesuchtPassendeTarife
        {
            get { return _ausgesuchtPassendeTarife; }
        }

        #endregion

        #region public Methoden

        /// <summary>
        /// Die Rückgabe des Dictionarys haben folgendes Muster:
        /// key ("NR2951")
        /// value ("NR2951");36;2005.04.15.;2080.04.15.;;;LRV;False;0;NULL
        /// </summary>
        public static Dictionary<string, string> ErzeugeListe(Vorgaben vorgabe, List<string> ausgesuchtPassendeTarife)
        {
            var factory = new TarifeMitAttributenAlsStringFactory(vorgabe, ausgesuchtPassendeTarife);
            return factory.ErstelleListe();
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Lines are split at CRLF into at most 200 entries with empty ones dropped, so anything
        /// past the 199th line stays inside the 200th entry.
        /// </summary>
        private Dictionary<string, string> ErstelleListe()
        {
            // hole Produktlistendatei: enthält die Produkte mit Produktattributen als Strings
            var tarifAttributeProduktliste =
                BT_AllgemeineFunktionen.EntpackenZip(Resources.ProduktattributeBav);

            // unter- Produkte / Tarife ab Liste auftrennen
            var tarifeAlsEinzelstrings = tarifAttributeProduktliste.Split(new[] { "\r\n" },
                200, StringSplitOptions.RemoveEmptyEntries);

            var tarifeAlsStringMitAttributenAlsString = new Dictionary<string, string>();

            // 1. auswählbare Tarife entsprechend Produktstruktur auslesen
            for (var i = 1; i < tarifeAlsEinzelstrings.Length; i++)
            {
                var tarifAlsEinzelstring = tarifeAlsEinzelstrings[i];
                // The designation ends at the first semicolon, and a line without one makes
                // IndexOf return -1 and Substring throw.
                var tarifBezeichnung = tarifAlsEinzelstring.Substring(0,
                    tarifAlsEinzelstring.IndexOf(";"));
                if (tarifBezeichnung.Contains(" "))
                {
                    // If that part holds a space, the cut is taken at the first space of the whole
                    // line instead, so a line beginning "ABC X;" yields "ABC".
                    tarifBezeichnung = tarifAlsEinzelstring.Substring(0,
                        tarifAlsEinzelstring.IndexOf(" "));
                }

                // For single premium with deferred start the designation gets a trailing E, so it
                // matches the E variants in the selection and in EndgueltigeTariflistenFactory.
                if (Vorgabe.Daten.Zahlweisen.Einmalbeitrag && !Vorgabe.Daten.TermineUndDauern.Sofortbeginnend)
                {
                    tarifBezeichnung += "E";
                }

                //hier wird nur eine Liste aller ausgesuchten, passenden Tarifbezeichnungen durchgegangen.
                if (AusgesuchtPassendeTarife.Contains(tarifBezeichnung))
                {
                    // The value starts at the semicolon itself, so it keeps the leading ';'.
                    var produktAttributeAlsString = tarifAlsEinzelstring.Substring(tarifAlsEinzelstring.IndexOf(";"));
                    // Add throws ArgumentException if two lines end up with the same designation.
                    tarifeAlsStringMitAttributenAlsString.Add(tarifBezeichnung, produktAttributeAlsString);

                }
            }

            // 2. Basistarif entsprechend Produktstruktur auslesen
            var basisTarif = tarifeAlsEinzelstrings[0];
            // The base tariff gets neither the space handling nor the E suffix, and it is added
            // regardless of the selection. Add throws if a selected tariff already used the same
            // designation.
            var basisTarifBezeichnung = basisTarif.Substring(0, basisTarif.IndexOf(";"));
            var produktAttributeAlsString2 = basisTarif.Substring(basisTarif.IndexOf(";"));
            tarifeAlsStringMitAttributenAlsString.Add(basisTarifBezeichnung, produktAttributeAlsString2);

            // Rückgabe: Dictionary mit Attributen als String mit key=Produktbezeichnung
            return tarifeAlsStringMitAttributenAlsString;
        }

        #endregion
    }
}
