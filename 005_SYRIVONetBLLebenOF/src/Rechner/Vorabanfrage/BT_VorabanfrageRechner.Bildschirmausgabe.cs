/*
 * Builds the mail text and the screen output for a Vorabanfrage from the life products on TAA.
 * GetMailText reads ProduktauswahlGDAnfrage and the first matching risk or capital life product,
 * and adds the end age, the payment term and the sums to one text line. ErzeugeBildschirmausgabe
 * goes on only when TAA holds a BT_Antragspruefung with a Pruefergebnis. It can first reload the
 * sum tags and run RisikoPruefung, and then it asks a BT_BLAntragLebenOF for the output.
 * RisikoPruefung writes a default sum where one is missing, runs the check and copies
 * Business.Daten back into Daten. Both methods rename the junior protection letter for the time
 * they run and give it its name back before they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Allgemein;



namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {

        /// <summary>
        /// The text grows by concatenation. For example, with ProduktauswahlGDAnfrage equal to
        /// "Risikolebensversicherung" and a TG6 detail result, it starts "Bitte bearbeiten Sie die
        /// Vorabanfrage zur Risikolebensversicherung und Krankentagegeldversicherung (TG6) im
        /// Anhang."
        /// </summary>
        public override string GetMailText(BT_Typ? _typ, string _id)
        {
            var mailtext = "Bitte bearbeiten Sie die Vorabanfrage ";
            if (!String.IsNullOrEmpty(ProduktauswahlGDAnfrage))
            {
                mailtext += "zur " + ProduktauswahlGDAnfrage + " ";
            }

            // The TG6 part needs an exact match with the enum name. It is added when any
            // BT_Antragspruefung in Antrag has a detail result with ProduktID "TG6".
            if (ProduktauswahlGDAnfrage == LebenBasis.BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikolebensversicherung.ToString())
            {
                if (Antrag.ZusaetzlicheAntragsdaten.Any(za => za is BT_Antragspruefung && (za as BT_Antragspruefung).Pruefergebnis != null && (za as BT_Antragspruefung).Pruefergebnis.DetailPruefergebnis.Any(dp => dp.ProduktID == "TG6")))
                {
                    mailtext += "und Krankentagegeldversicherung (TG6) ";
                }
            }

            mailtext += "im Anhang.";

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt = null;

            // The product is chosen by substring, and "Risiko" is tested before "Kapital". A null
            // or empty selection finds no product, so the text ends at "im Anhang.".
            if (!String.IsNullOrEmpty(ProduktauswahlGDAnfrage) && ProduktauswahlGDAnfrage.Contains("Risiko"))
            {
                produkt = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstRisikoLebensversicherung());

            }
            else if (!String.IsNullOrEmpty(ProduktauswahlGDAnfrage) && ProduktauswahlGDAnfrage.Contains("Kapital"))
            {
                produkt = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstKapitalLebensversicherung());
            }

            if (produkt != null)
            {
                // Details are added only for a product with at least one elementary product. The
                // fields are separated by nine spaces, not by line breaks.
                if (produkt.Elementarprodukt != null && produkt.Elementarprodukt.Count > 0)
                {
                    mailtext += "         ";
                    mailtext += "Endalter: " + produkt.GetEndalterHV().ToString();

                    mailtext += "         ";
                    mailtext += "Beitragszahlungsdauer: " + produkt.GetBeitragszahlungsdauerInJahren().ToString();

                    var hauptversicherung = produkt.GetHauptVersicherung();
                    // The death benefit is read from the fourth product attribute (index 3). It is
                    // added only for a risk product whose attribute list has more than three
                    // entries.
                    if (produkt.IstRisikoLebensversicherung() && hauptversicherung.Produktattribut != null && hauptversicherung.Produktattribut.Count > 3)
                    {
                        mailtext += "         ";
                        mailtext += "Gewünschte Todesfallleistung: " + hauptversicherung.Produktattribut[3];
                    }

                    // Only the first sum entry is shown, as its Wert followed by " EUR".
                    if (hauptversicherung.VersicherungssummeOderLeistung != null && hauptversicherung.VersicherungssummeOderLeistung.Count > 0)
                    {
                        mailtext += "         ";
                        mailtext += "Gewünschte Versicherungssumme: " + hauptversicherung.VersicherungssummeOderLeistung[0].Wert.ToString() + " EUR";
                    }
                }
            }

            return mailtext;
        }

        /// <summary>
        /// Erstellung eines Bildschirmausgabeobjektes für die Vorabanfrage
        /// </summary>
        /// <returns>Bildschirmausgabe</returns>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            // The right to call the Compass WS is passed to the constructor. The user is assigned
            // after construction.
            var Business = new AntragLebenOF.BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
            Business.AktuellerBenutzer = AktuellerBenutzer;

            // If TAA has no BT_Antragspruefung, the method returns the single empty line at the
            // end.
            if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                var neuerAntrag = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (neuerAntrag != null && neuerAntrag.Pruefergebnis != null)
                {
                    // The letter's own name is kept in bezeichnung and restored on both return
                    // paths below. RisikoPruefung renames it again and restores the already
                    // changed name, so this outer restore is the one that brings back the
                    // original.
                    var juniorsb = (TAA.GetLebenElementarProdukte()).FirstOrDefault((_e) => _e.IstJuniorSchutzBriefOhneVersorger());

                    string bezeichnung = null;
                    if (juniorsb != null)
                    {
                        bezeichnung = juniorsb.Bezeichnung;
                        juniorsb.Bezeichnung = LebenBasis.BT_LebenBasis.BT_EnumProdukteVorabanfrage.JuniorSchutzbrief.ToString();
                    }

                    // When the module switch button was pressed, the sum reload and the check are
                    // skipped, and the output is built from the data as it stands.
                    if (!ModulWechselButtonGedrueckt)
                    {
                        // A missing BT_TechnischeDaten counts as an empty one. Without a
                        // "SummeEingegeben" entry, the tag for each selected product is refilled.
                        // If the selection contains both words, both tags are refilled.
                        if (!(TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() ?? new BT_TechnischeDaten()).HatEintragMitSchluessel("SummeEingegeben"))
                        {
                            if (ProduktauswahlGDAnfrage.Contains("Risiko"))
                            {
                                string tagname;
                                produktzuordnung.TryGetValue(LebenBasis.BT_LebenBasis.BT_EnumProdukteVorabanfrage.Todesfallleistung, out tagname);

                                // The tag is cleared before it is filled again. If
                                // produktzuordnung has no entry, TryGetValue leaves tagname null.
                                BiproLoeschen(tagname);
                                BiproBestuecken(tagname, false);
                            }
                            if (ProduktauswahlGDAnfrage.Contains("Kapital"))
                            {
                                string tagname;
                                produktzuordnung.TryGetValue(LebenBasis.BT_LebenBasis.BT_EnumProdukteVorabanfrage.Ablaufleistung, out tagname);

                                BiproLoeschen(tagname);
                                BiproBestuecken(tagname, false);
                            }

                        }
                        // The returned list only decides whether to go on. The output shown comes
                        // from Business.ErzeugeAusgabeVorabanfrage below.
                        var bso = RisikoPruefung();
                        // No output from the check ends the screen with an empty list. The junior
                        // letter then gets its own name back.
                        if (bso == null || bso.Count == 0)
                        {
                            if (!String.IsNullOrEmpty(bezeichnung))
                            {
                                juniorsb.Bezeichnung = bezeichnung;
                            }
                            return (new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), null));
                        }
                    }
                    // The output takes the user's risk check right. The second tuple item is
                    // always null.
                    var bsoErg = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(Business.ErzeugeAusgabeVorabanfrage(AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_RisikopruefungErlaubt), false), null);


                    if (!String.IsNullOrEmpty(bezeichnung))
                    {
                        juniorsb.Bezeichnung = bezeichnung;
                    }

                    // Meldungen is emptied before returning, so the caller sees no messages left
                    // by the steps above.
                    Meldungen.Clear();

                    return bsoErg;
                }
            }

            // This is the fallback when no check result exists: a list with one empty line instead
            // of an empty list.
            return (new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>() {
                { BT_BildschirmausgabeFabrik.LeerZeile()}}, null));
        }

        /// <summary>
        /// Erstellung eines Bildschirmausgabeobjektes für die Vorabanfrage
        /// </summary>
        /// <returns>Bildschirmausgabe</returns>
        public List<BT_AusgabeObjekt> RisikoPruefung(bool _abschlussTab)
        {
            return RisikoPruefung();
        }

        /// <summary>
        /// Erstellung eines Bildschirmausgabeobjektes für die Vorabanfrage
        /// </summary>
        /// <returns>Bildschirmausgabe</returns>
        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            // This is the Wert, in EUR, written into any sum list below that is missing or empty.
            int TempVersicherungssumme = 30000;

            // CompassMeldungsText is reset, so after this call it holds only the message of an
            // exception from this run, or "" on success.
            CompassMeldungsText = "";

            // Initialisierung
            List<BT_AusgabeObjekt> B = new List<BT_AusgabeObjekt>();

            var juniorsb = (TAA.GetLebenElementarProdukte()).FirstOrDefault((_e) => _e.IstJuniorSchutzBriefOhneVersorger());

            string bezeichnung = null;
            if (juniorsb != null)
            {
                bezeichnung = juniorsb.Bezeichnung;
                // The junior protection letter is given the request's product name for the
                // duration of the check and output. Its own name is restored when the check ends.
                juniorsb.Bezeichnung = LebenBasis.BT_LebenBasis.BT_EnumProdukteVorabanfrage.JuniorSchutzbrief.ToString();
            }

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prod = null;

            // On the first risk life product, only the first elementary product is looked at. A
            // null list is created, and an empty list gets one Versicherungssumme entry: 30000
            // EURO, zweiwo, with a new GUID as ObjektID. Existing entries are left unchanged.
            prod = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstRisikoLebensversicherung());
            if (prod != null && prod.Elementarprodukt != null && prod.Elementarprodukt.Count > 0)
            {
                if (prod.Elementarprodukt[0].VersicherungssummeOderLeistung == null
                    || prod.Elementarprodukt[0].VersicherungssummeOderLeistung.Count == 0)
                {
                    if (prod.Elementarprodukt[0].VersicherungssummeOderLeistung == null)
                    {
                        prod.Elementarprodukt[0].VersicherungssummeOderLeistung = new SYRIVO.Net.DM.Basis.BT_List<BT_VersicherungssummeOderLeistung>();
                    }

                    prod.Elementarprodukt[0].VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                        {
                            ObjektID = Guid.NewGuid().ToString(),
                            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                            Wert = TempVersicherungssumme,
                            Werteinheit = BT_ST_Werteinheit.EURO,
                            Auszahlungsweise = BT_ST_Zahlungsweise.zweiwo
                        }
                    );
                }
            }

            prod = null;

            // The same default is applied to the first capital life product, so both products can
            // gain an entry in one call.
            prod = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstKapitalLebensversicherung());
            if (prod != null && prod.Elementarprodukt != null && prod.Elementarprodukt.Count > 0)
            {
                if (prod.Elementarprodukt[0].VersicherungssummeOderLeistung == null
                    || prod.Elementarprodukt[0].VersicherungssummeOderLeistung.Count == 0)
                {
                    if (prod.Elementarprodukt[0].VersicherungssummeOderLeistung == null)
                    {
                        prod.Elementarprodukt[0].VersicherungssummeOderLeistung = new SYRIVO.Net.DM.Basis.BT_List<BT_VersicherungssummeOderLeistung>();
                    }

                    prod.Elementarprodukt[0].VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                        {
                            ObjektID = Guid.NewGuid().ToString(),
                            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                            Wert = TempVersicherungssumme,
                            Werteinheit = BT_ST_Werteinheit.EURO,
                            Auszahlungsweise = BT_ST_Zahlungsweise.zweiwo
                        }
                    );
                }
            }

            // Initialisierung wie oben
            var Business = new AntragLebenOF.BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
            Business.AktuellerBenutzer = AktuellerBenutzer;

            // A separate instance is built here, so the check runs on its own copy of the current
            // Daten reference.
            SYRIVO.Net.Global.Logging.Log4BT.Info(SYRIVO.Net.Global.Logging.BT_LogBereich.ALLG, @"RisikoPruefung in Datei VorabanfrageRechner.cs");
            try
            {
                // Output is collected only when the check returns true. On false, B stays empty,
                // and ErzeugeBildschirmausgabe then ends with an empty list.
                if (Business.RisikoPruefung(false, true, false, false))
                {
                    try
                    {
                        B.AddRange(Business.ErzeugeAusgabeVorabanfrage(AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_RisikopruefungErlaubt), false));
                    }
                    catch (Exception EX)
                    {

                        SYRIVO.Net.Global.Logging.Log4BT.Info(SYRIVO.Net.Global.Logging.BT_LogBereich.ALLG, @"RisikoPruefung: Exception, Zeile 598");
                        throw EX;
                    }
                }

                // The check's result data replaces Daten. This step is skipped when an exception
                // occurs.
                Daten = Business.Daten;

                return B;
            }
            catch (Exception ex)
            {
                // Every exception, including one rethrown from building the output, ends here. Its
                // message goes to CompassMeldungsText and B is returned without rethrowing, so
                // callers must read that text to tell a failure from an empty result.
                CompassMeldungsText = ex.Message;
                return B;
            }
            finally
            {
                // This runs on every path. A letter whose original name was null or empty keeps
                // the enum name.
                if (!String.IsNullOrEmpty(bezeichnung))
                {
                    juniorsb.Bezeichnung = bezeichnung;
                }
            }
        }
    }
}
