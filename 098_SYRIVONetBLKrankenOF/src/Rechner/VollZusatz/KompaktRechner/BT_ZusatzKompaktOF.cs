/*
 * Builds the compact-calculator screen output for a full-plus-supplementary health insurance
 * calculation as a list of output objects. It first sets up the calculation's products, runs the
 * calculation, and on a specialist error returns only an error block. Otherwise it emits the start
 * date, a total premium, a header row of insured persons, and one row per tariff with each
 * person's premium and optional daily-allowance amounts, then a sum row and numbered footnotes.
 * Products set up at the start are removed again before each return. A small adapter passes
 * untyped products on to GetWertKompaktRechner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.Bildschirmausgabe;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner
{
    /// <summary>
    /// Berechner für Krankenvollversicherung plus Krankenzusatzversicherungen
    /// </summary>
    public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF
    {
        private bool gebDatVNGeaendert = false;
        private bool gebDatK1Geaendert = false;
        private bool gebDatK2Geaendert = false;
        private bool gebDatPartnerGeaendert = false;

        #region Ausgabe

        /// <summary>
        /// The returned list always begins with a blank line, and every later row is laid out in
        /// the column order fixed by the person list built below.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompakt()
        {
            var _liste = new List<BT_AusgabeObjekt>();

            _liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Must run before Berechne so the products exist for the calculation; the returned
            // messages are keyed by PartnerID and tariff and later become footnotes on the
            // matching cells.
            var BerechnungsMeldungen = SetzeProdukteFuerKompaktRechner();
            // Only messages of kind FachlicherFehler stop the output; messages of any other kind
            // are dropped here.
            var FehlerMeldungen = Berechne(false, false)
                .Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.FachlicherFehler)
                .ToList();
            if (FehlerMeldungen.Any())
            {
                // With no sales product, or none holding a health product, the list holds only the
                // leading blank line and no error block is shown.
                if (!this.Verkaufsproduktlist.Any()
                    || !this.Verkaufsproduktlist.Any(_vkp => _vkp.HatKrankenProdukt()))
                {
                    LoescheProdukteFuerKompaktRechner();
                    return _liste;
                }

                _liste.AddRange(BT_KrankenOF.BausteinFehlerBerechnung(FehlerMeldungen));

                LoescheProdukteFuerKompaktRechner();

                return _liste;
            }

            // Tariffs are sorted only once the calculation has succeeded, before
            // TarifListeZusatzKompakt is walked to build the rows.
            this.SortiereTarife();

            if (Verkaufsprodukt.Beginn_DateTime.HasValue)
            {
                _liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                    "Versicherungsbeginn",
                    String.Format("{0:dd.MM.yyyy}", Verkaufsprodukt.Beginn_DateTime)));
            }
            // Products with ErstelleKeinAngebot true are left out, while null counts as offered;
            // the sum is per chosen payment mode, not necessarily per month, which is why the
            // label below follows the mode.
            decimal GesamtbeitragMonatlich =
                Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()
                    .Where(_produkt => _produkt.ErstelleKeinAngebot != true)
                    .Sum(krankenProdukt => krankenProdukt.Get_BruttobeitragGemaessZahlweise());

            string GesamtbeitragText = "Gesamtbeitrag monatlich";
            // For example, Vierteljaehrlich_4 gives "Gesamtbeitrag vierteljährlich"; a null or any
            // other mode keeps the monthly label.
            if (Verkaufsprodukt.GewuenschteZahlungsweise != null)
            {
                switch (Verkaufsprodukt.GewuenschteZahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        GesamtbeitragText = "Gesamtbeitrag vierteljährlich";
                        break;
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        GesamtbeitragText = "Gesamtbeitrag halbjährlich";
                        break;
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        GesamtbeitragText = "Gesamtbeitrag jährlich";
                        break;
                }
            }
            _liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(
                GesamtbeitragText,
                GesamtbeitragMonatlich));

            _liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Persons are taken in the fixed order customer, partner, first child, second child,
            // each only if present and with a birth date; the customer also needs Subside coverage
            // to be requested.
            var PartnerKunde = this.getKunde();
            var PartnerPartner = this.getPartner();
            var PartnerKind1 = GetKind(PartnerKunde, 0);
            var PartnerKind2 = GetKind(PartnerKunde, 1);

            // The first entry is the row label, so the column count is the number of persons plus
            // one, e.g. customer and partner give three columns.
            List<string> zeilen = new List<string>() { "Tarif" };
            List<BT_Person> Personen = new List<BT_Person>();

            if (PartnerKunde != null
                && PartnerKunde.Geburtsdatum_DateTime.HasValue
				&& PartnerKunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Subside))
            {
                Personen.Add(PartnerKunde);
                zeilen.Add("Kunde");
            }
            if (PartnerPartner != null && PartnerPartner.Geburtsdatum_DateTime.HasValue)
            {
                Personen.Add(PartnerPartner);
                zeilen.Add("Partner");
            }
            if (PartnerKind1 != null && PartnerKind1.Geburtsdatum_DateTime.HasValue)
            {
                Personen.Add(PartnerKind1);
                zeilen.Add("1. Kind");
            }
            if (PartnerKind2 != null && PartnerKind2.Geburtsdatum_DateTime.HasValue)
            {
                Personen.Add(PartnerKind2);
                zeilen.Add("2. Kind");
            }

            List<int> imSpaltIndex = new List<int>();
            List<bool> ZeileImmerZeichen = new List<bool>();
            List<HorizontaleAusrichtung> Ausrichtung = new List<HorizontaleAusrichtung>();
            // One entry per column: span 1 and sign flag true, with the label column left-aligned
            // and person columns centred; imSpaltIndex.Count later serves as the column count.
            for (int i = 0; i < zeilen.Count; i++)
            {
                imSpaltIndex.Add(1);
                ZeileImmerZeichen.Add(true);
                Ausrichtung.Add(i == 0
                    ? HorizontaleAusrichtung.Linksbuendig
                    : HorizontaleAusrichtung.Zentriert);
            }

            _liste.Add(BT_BildschirmausgabeFabrik.Tabelle(zeilen, imSpaltIndex, null, ZeileImmerZeichen,
                Ausrichtung, false, Schriftgroesse.Small));
            _liste.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;
            _liste.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

            // Numbers start at 1 and stop below 10, so at most nine distinct footnotes are
            // produced; repeated message text reuses its number.
            int fussnotenIndex = 1;
            var Fussnoten = new List<BT_AusgabeObjekt>();
            var GefundeneFussnoten = new List<Tuple<string, int>>();

            // Materialised once so that the lookup per cell does not enumerate the messages again.
            var BerechnungsMeldungenList = BerechnungsMeldungen as IList<BT_KompaktRechnerMeldungsTuple> ??
                                           BerechnungsMeldungen.ToList();

            List<string> werte;

            foreach (var tarif in TarifListeZusatzKompakt)
            {
                werte = new List<string>();
                ZeileImmerZeichen = new List<bool>();

                // Collects the optional daily-allowance row; it starts with its label except for
                // TARIF_49, so for that tariff the count can never reach the column count and the
                // row is never shown.
                var tagesGeldZellenBefuellen = new List<string>();

                if (tarif != BT_Tarif.KV_TARIFE.TARIF_49) // bei 49 wird die Tagesgeld-Zeile weggelassen
                    tagesGeldZellenBefuellen.Add("Tagessatz in EUR");

                werte.Add(BT_KrankenBasis.TarifIdFuerAusgabe(tarif));

                // The label cell's flag is true when any person's offered product contains this
                // tariff.
                bool vorhanden = false; //Zeigt an ob der Tarif zum Produkt dazugehört
                foreach (BT_Person person in Personen)
                {
                    var prod =
                        Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()
                            .FirstOrDefault(
                                _prod =>
                                    _prod.VersichertePerson.FirstOrDefault() != null && 
                                    _prod.VersichertePerson.FirstOrDefault().PartnerID == person.PartnerID && _prod.ErstelleKeinAngebot != true);

                    if (prod.HatTarif(tarif))
                        vorhanden = true;
                }
                ZeileImmerZeichen.Add(vorhanden);

                foreach (BT_Person person in Personen)
                {
                    // Per person, the offered product is preferred; a product recorded with
                    // ErstelleKeinAngebot true still supplies its premium, but its cell is flagged
                    // false.
                    var prodBerechnet =
                        Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()
                            .FirstOrDefault(
                                _prod =>
                                    _prod.VersichertePerson.FirstOrDefault() != null && 
                                    _prod.VersichertePerson.FirstOrDefault().PartnerID == person.PartnerID && _prod.ErstelleKeinAngebot != true);
                    var prodErfasst =
                        Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()
                            .FirstOrDefault(
                                _prod =>
                                    _prod.VersichertePerson.FirstOrDefault() != null && 
                                    _prod.VersichertePerson.FirstOrDefault().PartnerID == person.PartnerID && _prod.ErstelleKeinAngebot == true);

                    BT_Tarif tarifBerechnet = null;

                    if (prodBerechnet.HatTarif(tarif))
                    {
                        tarifBerechnet =
                            prodBerechnet.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == tarif.ToString());
                        
                        ZeileImmerZeichen.Add(true);
                    }
                    else if (prodErfasst != null && prodErfasst.HatTarif(tarif))
                    {
                        tarifBerechnet =
                            prodErfasst.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == tarif.ToString());
                        
                        ZeileImmerZeichen.Add(false);
                    }

                    string Spaltenwert = String.Empty;
                    if (tarifBerechnet != null)
                    {
                        // Only the total premium whose payment mode matches the tariff's chosen
                        // mode is used; its amount is formatted with two decimals.
                        var Beitrag = tarifBerechnet.Beitrag
                                .FirstOrDefault(_beitrag =>
                                _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                && _beitrag.Zahlungsweise == tarifBerechnet.GewuenschteZahlungsweise);

                        if (Beitrag != null && Beitrag.Betrag.HasValue)
                        {
                            if (tarifBerechnet.IstTagegeld())
                                tagesGeldZellenBefuellen.Add((tarifBerechnet.HoleTagegeld() ?? 0).ToString());
                            Spaltenwert += BT_AllgemeineFunktionen.KonvertToString(Beitrag.Betrag.Value, 2);
                        }
                        else
                        {
                            // A tariff without a usable premium shows "0" and leaves an empty
                            // daily-allowance cell for daily-allowance tariffs.
                            Spaltenwert = "0";
                            if (tarifBerechnet.IstTagegeld())
                                tagesGeldZellenBefuellen.Add(String.Empty);
                        }
                    }
                    else
                    {
                        // The person lacks this tariff in both products: the cell shows "0" and,
                        // except for TARIF_49, the daily-allowance row gets "0".
                        ZeileImmerZeichen.Add(false);
                        Spaltenwert = "0";
                        if (tarif != BT_Tarif.KV_TARIFE.TARIF_49)
                            tagesGeldZellenBefuellen.Add("0");
                    }
                    // Only the first message matching this person and tariff is attached to the
                    // cell.
                    var tuple =
                        BerechnungsMeldungenList.FirstOrDefault(
                            _tuple => _tuple.PartnerID == person.PartnerID && _tuple.Tarif == tarif);

                    if (tuple != null)
                    {
                        var PassenderFussmarker =
                            GefundeneFussnoten.FirstOrDefault(_eintrag => _eintrag.Item1 == tuple.Meldung);

                        // For example, the first message gets marker ¹ and a footnote; the same
                        // text on another cell gets ¹ again; a tenth distinct message gets no
                        // marker and no footnote.
                        if (PassenderFussmarker != null)
                        {
                            Spaltenwert += " " +
                                           BT_AllgemeineFunktionen.KonvertToHochgestelltString(PassenderFussmarker.Item2);
                        }
                        else if (fussnotenIndex < 10)
                        {
                            Fussnoten.Add(
                                BT_BildschirmausgabeFabrik.Fussnote(
                                    BT_AllgemeineFunktionen.KonvertToHochgestelltString(fussnotenIndex) + ") " +
                                    tuple.Meldung));
                            GefundeneFussnoten.Add(new Tuple<string, int>(tuple.Meldung, fussnotenIndex));
                            Spaltenwert += " " +
                                           BT_AllgemeineFunktionen.KonvertToHochgestelltString(fussnotenIndex++);
                        }
                    }

                    werte.Add(Spaltenwert);
                }

                _liste.Add(BT_BildschirmausgabeFabrik.Tabelle(werte, imSpaltIndex, null, ZeileImmerZeichen,
                    Ausrichtung, false, Schriftgroesse.Small));


                // The daily-allowance row appears only when every column received a cell and at
                // least one cell besides the label has content; e.g. two persons with daily
                // allowances 50 and 30 give ["Tagessatz in EUR", "50", "30"], three cells for
                // three columns. Non-daily-allowance tariffs with a premium add no cell, which
                // keeps the row hidden.
                if (tagesGeldZellenBefuellen.Count == imSpaltIndex.Count)
                {
                    if (tagesGeldZellenBefuellen.Any(_eintrag => !String.IsNullOrEmpty(_eintrag) && _eintrag != "Tagessatz in EUR"))
                    {
                        _liste.Add(BT_BildschirmausgabeFabrik.Tabelle(
                            tagesGeldZellenBefuellen,
                            imSpaltIndex,
                            null,
                            null,
                            Ausrichtung,
                            false,
                            Schriftgroesse.Fussnote
                            ));
                    }
                }

                _liste.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                // These four tariffs are followed by a second separator.
                if (tarif == BT_Tarif.KV_TARIFE.TARIF_56 ||
                    tarif == BT_Tarif.KV_TARIFE.TARIF_90 ||
                    tarif == BT_Tarif.KV_TARIFE.TARIF_50 ||
                    tarif == BT_Tarif.KV_TARIFE.TARIF_73)
                {
                    _liste.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                }
            }

            // In the sum row all cells carry the sign flag.
            ZeileImmerZeichen = new List<bool>();
            werte = new List<string>();

            for (int i = 0; i < zeilen.Count; i++)
            {
                ZeileImmerZeichen.Add(true);
            }

            werte.Add("Summe");
            foreach (BT_Person person in Personen)
            {
                var prod =
                    Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()
                        .FirstOrDefault(
                            _prod =>
                                _prod.VersichertePerson.FirstOrDefault() != null && 
                                _prod.VersichertePerson.FirstOrDefault().PartnerID == person.PartnerID && _prod.ErstelleKeinAngebot != true);

                // Only offered products are summed per person, matching the total premium shown at
                // the top.
                decimal wert = prod.Get_BruttobeitragGemaessZahlweise();
                werte.Add(BT_AllgemeineFunktionen.KonvertToString(wert, 2));
            }
            _liste.Add(BT_BildschirmausgabeFabrik.Tabelle(werte, imSpaltIndex, null, ZeileImmerZeichen,
                Ausrichtung, false, Schriftgroesse.Small));
            _liste.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;
            _liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
			_liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // Footnotes come last, in the order their numbers were assigned.
            _liste.AddRange(Fussnoten);

			// Removes the products set up at the start on the normal path, as the early returns
			// do.
			LoescheProdukteFuerKompaktRechner();
            return _liste;
        }

        #endregion

        /// <summary>
        /// Returns null for a null argument or any object that is not a BT_KrankenProdukt;
        /// otherwise delegates to GetWertKompaktRechner.
        /// </summary>
        public object GetWertKompaktRechnerObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _produkt)
        {
            var krankenProdukt = _produkt as BT_KrankenProdukt;
            if (krankenProdukt == null)
                return null;
            else
                return GetWertKompaktRechner(_erfassungsfeldInfo, krankenProdukt);
        }
    }
}
