using System.Collections.Generic;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Linq;
using System;
using System.Text.RegularExpressions;
using System.IO;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Hilfsklasse für die Bestandsaktion.
    /// </summary>
    internal static class KrankenDatenUtil
    {
        #region Methoden

        /// <summary>
        /// Legt die Dokumentanforderungen für MELTENEX- und (Misch-)Bedingungen fest.
        /// </summary>
        /// <param name="krankenDaten">Die Kundendaten.</param>
        internal static void SetDokumentanforderungenMeltenex(BT_Kranken krankenDaten)
        {
            // Any existing document requests are replaced, so calling this more than once does not
            // add duplicates.
            krankenDaten.TAA.Dokumentanforderung = new BT_List<BT_Dokumentanforderung>();

            // The product comes from the first insured person; if there is no person list,
            // FirstOrDefault is called on an empty list and passes null.
            BT_KrankenProdukt produkt =
                krankenDaten.HoleKrankenProdukt(
                    (krankenDaten.GetVersichertePersonen() ?? new List<BT_Person>()).FirstOrDefault());

            // Without a product no requests are added, and the list stays empty.
            if (produkt != null)
            {
                krankenDaten.TAA.Dokumentanforderung.Add(
                    new BT_Dokumentanforderung
                    {
                        ArtID = new BT_List<BT_ST_DokumentartID> { BT_ST_DokumentartID.MELTENEX },
                        Dokumentquelle = BT_ST_Dokumentquelle.Creatoraufruf,
                        DokumentID = new BT_List<string> { ((Basis.BT_Enumerationen.SeitenID)13).ToString() },
                        ProduktID = produkt.ID
                    });

                krankenDaten.TAA.Dokumentanforderung.Add(
                    new BT_Dokumentanforderung
                    {
                        ArtID = new BT_List<BT_ST_DokumentartID> { BT_ST_DokumentartID.MELTENEX },
                        Dokumentquelle = BT_ST_Dokumentquelle.Creatoraufruf,
                        DokumentID = new BT_List<string> { ((Basis.BT_Enumerationen.SeitenID)81).ToString() },
                        ProduktID = produkt.ID
                    });

                krankenDaten.TAA.Dokumentanforderung.Add(
                    new BT_Dokumentanforderung
                    {
                        ArtID = new BT_List<BT_ST_DokumentartID> { BT_ST_DokumentartID.MELTENEX },
                        Dokumentquelle = BT_ST_Dokumentquelle.Creatoraufruf,
                        DokumentID = new BT_List<string> { ((Basis.BT_Enumerationen.SeitenID)70).ToString() },
                        ProduktID = produkt.ID
                    });
            }
        }

        /// <summary>
        /// Ruft das Geschlecht für die Anrede ab.
        /// </summary>
        /// <param name="anrede">Die Anrede.</param>
        /// <returns>
        /// Das Geschlecht.
        /// </returns>
        internal static BT_ST_Geschlecht? GetGeschlecht(BT_ST_Anredeschluessel? anrede)
        {
            // Herr maps to male; Frau and Frf map to female; every other salutation, and null,
            // gives null.
            if (anrede != null && anrede == BT_ST_Anredeschluessel.Herr_1)
                return BT_ST_Geschlecht.Maennlich_1;

            if (anrede != null && (anrede == BT_ST_Anredeschluessel.Frau_2 || anrede == BT_ST_Anredeschluessel.Fraeulein_5))
                return BT_ST_Geschlecht.Weiblich_2;

            return null;
        }

        /// <summary>
        /// Removes every character that Path.GetInvalidFileNameChars lists, which includes the path
        /// separators. For example "a/b:c" becomes "abc". The argument must not be null, because
        /// Regex.Replace rejects null input.
        /// </summary>
        internal static string GetPfadOhneIllegaleZeichen(string pfad)
        {
            // The pattern is rebuilt on each call; Escape keeps characters like ']' and '\'
            // literal inside the class.
            var r =
                new Regex(
                    "[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]",
                    RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            return r.Replace(pfad, string.Empty);
        }

        /// <summary>
        /// Ermittelt den für PCS auf einer Seite maximal verfügbaren Platz für den angegebenen Wert.
        /// Hierfür wird ggf. der Wert gekürzt.
        /// </summary>
        /// <param name="property">Das betroffene Property.</param>
        /// <param name="type">Der Typ des betroffenen Objektes.</param>
        /// <param name="wert">Der Wert der auszufüllen ist.</param>
        /// <returns>Der ggf. gekürzte Wert.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Der Parameter <paramref name="property"/> hat den Wert <see cref="System.Null"/>.
        /// <para>
        /// - oder -
        /// </para>
        /// Der Parameter <paramref name="type"/> hat den Wert <see cref="System.Null"/>.
        /// </exception>
        internal static string GetGültigenWert(string property, Type type, string wert)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // Null, empty or whitespace values are returned unchanged, without looking up a
            // length.
            if (!string.IsNullOrWhiteSpace(wert))
            {
                // Max. PCS-Länge ermitteln.
                var length = BT_Basis.GetMaxFeldLaenge(property, type);

                // Kürzen, wenn nötig.
                if (length.HasValue && wert.Length > length)
                {
                    // The value is cut to one character less than the maximum and ends with a dot,
                    // so the total equals the maximum. For example, with a maximum of 5,
                    // "Mustermann" becomes "Must.".
                    return wert.Substring(0, length.Value - 1) + '.';
                }
            }

            return wert;
        }

        internal static byte[] GetCalneDexDateiAlsByteArray(BT_Antrag antrag)
        {
            if (antrag == null)
            {
                throw new ArgumentNullException("antrag");
            }

            string meldung;
            byte[] calnedexByteArray;

            // The conversion always uses the fixed "SL_KVZusatz" setting. On failure, the
            // generator's message is passed on in the exception.
            var bresult = new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(
                BT_KrankenBasis.ToByteArray(antrag),
                null,
                "SL_KVZusatz",
                string.Empty,
                out calnedexByteArray,
                out meldung);

            if (!bresult)
            {
                throw new BT_Exception(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.CalneDex,
                        string.Format("Beim Erzeugen der CalneDex-Datei ist ein Fehler aufgetreten.\n{0}", meldung)));
            }

            return calnedexByteArray;
        }

        /// <summary>
        /// Ermittelt die LV-Bestandsaktiondaten aus dem Antrag.
        /// </summary>
        /// <param name="antrag">Der Antrag, aus dem die Daten ermittelt werden.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Der Parameter <paramref name="antrag"/> hat den Wert <see cref="System.Null"/>.
        /// </exception>
        /// <returns>Die LV-Bestandsaktiondaten.</returns>
        internal static BT_BestandsaktionDaten BestandsaktionDaten(this BT_Antrag antrag)
        {
            if (antrag == null)
            {
                throw new ArgumentNullException("antrag");
            }

            // Only the first Bestandsaktion entry counts; null means the template has none.
            return antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
        }

        #endregion Methoden
    }
}
