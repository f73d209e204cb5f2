/*
 * Runs a customer-facing health-insurance premium calculator. It builds health products for the
 * insured persons inside the first sales product, and writes submitted input fields back into
 * persons, partner relationships, start dates and products. It also assembles the field trees and
 * screen output for each workflow page. All methods share TAA, PartnerListe, Meldungen and the
 * private page state. The usual order is: Init or a constructor prepares the data, SetWert applies
 * each submission, and the Bildschirmausgabe methods report calculation messages. ElaSenden then
 * produces the documents, submits them and mails them, and sets the flag that switches GetWorkFlow
 * and GetAbschlussErfassungsfelder to the thank-you page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Service.RD.CalneDexSplitService;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.BL.KrankenOF.Kundenrechner
{
    /// <summary>
    /// Calculator business object layered on the health base class. It keeps the workflow state
    /// that decides whether the normal four-step flow or the single thank-you step is shown.
    /// </summary>
    public class BT_KundenrechnerOF : BT_KrankenOF
    {
        /// <summary>
        /// Set true by ElaSenden once submission has succeeded, and reset to false by Init and just
        /// before submission. While true, GetWorkFlow returns only the closing step and
        /// GetAbschlussErfassungsfelder builds the thank-you page instead of the closing form.
        /// </summary>
        private bool vielenDankSeite;
        /// <summary>
        /// Read from GetRahmenKundenrechner in both constructors. It is used in the thank-you text,
        /// padded in the premium table and underlined there character by character, so the premium
        /// table needs it to be non-null.
        /// </summary>
        private string ueberschrift;
        /// <summary>
        /// Filled only by ElaSenden. After a submission that sets vielenDankSeite, it holds one
        /// success message or two mail-failure messages, and GetAbschlussErfassungsfelder reads
        /// element 0 of it on the thank-you page.
        /// </summary>
        private BT_List<IBT_Meldung> meldungenFuerVielenDankSeite;

        /// <summary>
        /// Creates a health product for the person with an empty tariff placeholder and the given
        /// additional product attribute, and attaches it to the first sales product. If the person
        /// already has a health product in TAA, nothing changes, so repeated calls do not create
        /// duplicates.
        /// </summary>
        public void ErzeugeKrankenProduktFuerPerson(BT_Person person, BT_ST_KVVersicherungart versicherungsart, BT_ST_KVZusatzProduktattribut _produktattribut)
        {
            // Guard against a second product for the same person; callers may invoke this
            // unconditionally after changing the person list.
            if (person.HatKrankenProdukt(TAA))
            {
                return;
            }
            var neuesProdukt = new BT_KrankenProdukt();
            // Versicherte Personen
            var versicherungsnehmer = new BT_VersichertePerson
                {
                    PartnerID = person.PartnerID
                };
            // Each product insures exactly one person, linked only by PartnerID; the person object
            // itself lives in the partner list.
            neuesProdukt.VersichertePerson.Add(versicherungsnehmer);
            
            // An empty tariff entry is added so the product has an elementary product slot; the
            // concrete tariff is filled in later by other code.
            neuesProdukt.Elementarprodukt.Add(new BT_Tarif());
            neuesProdukt.ZusatzProduktattribut.Add(_produktattribut);
            neuesProdukt.Versicherungsart = versicherungsart;
            neuesProdukt.ID = Guid.NewGuid().ToString();
            neuesProdukt.Sparte = BT_ST_Sparte._42;
            neuesProdukt.Versicherungsunternehmen = new BT_Versicherungsunternehmen{ Konzerngesellschaft = BT_ST_Konzerngesellschaft.Evrador_Krankenversicherung_AG_RALDATOR };
            neuesProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;

            // Only the first sales product is considered; further sales products are never looked
            // at here.
            var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
            // No sales product yet: one is created with a fresh Guid. The new product starts on
            // the first of next month, while the sales product's own start stays unset in this
            // branch.
            if (verkaufsprodukt == null)
            {
                verkaufsprodukt = new BT_Verkaufsprodukt {ID = Guid.NewGuid().ToString()};
                TAA.Verkaufsprodukt.Add(verkaufsprodukt);
                neuesProdukt.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                // An existing sales product without a start gets the first of next month, so
                // product and sales product end up with the same start date.
                if (!verkaufsprodukt.Beginn_DateTime.HasValue)
                {
                    verkaufsprodukt.Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                }
                // Start date is copied from the sales product, so all products attached through
                // this method share its start unless changed later.
                neuesProdukt.SetBeginn(verkaufsprodukt.Beginn_DateTime);
            }
            verkaufsprodukt.Produkt.Add(neuesProdukt);
        }

        /// <summary>
        /// Same creation path as the attribute overload, except that a concrete tariff is set from
        /// the given tariff name. No empty placeholder tariff and no additional product attribute
        /// are added.
        /// </summary>
        public void ErzeugeKrankenProduktFuerPerson(BT_Person person, BT_ST_KVVersicherungart versicherungsart, string tarif)
        {
            if (person.HatKrankenProdukt(TAA))
            {
                return;
            }
            var neuesProdukt = new BT_KrankenProdukt();
            // Versicherte Personen
            var versicherungsnehmer = new BT_VersichertePerson
                {
                    PartnerID = person.PartnerID
                };
            neuesProdukt.VersichertePerson.Add(versicherungsnehmer);

            // The tariff name is first mapped to the calculation tariff id; passing true to
            // SetzeOderLoescheTarif selects setting rather than removing the tariff.
            neuesProdukt.SetzeOderLoescheTarif(BT_KrankenBasis.TarifIdFuerBerechnung(tarif), true);
            neuesProdukt.Versicherungsart = versicherungsart;
            neuesProdukt.ID = Guid.NewGuid().ToString();
            neuesProdukt.Sparte = BT_ST_Sparte._42;
            neuesProdukt.Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.Evrador_Krankenversicherung_AG_RALDATOR };
            neuesProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;

            var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                verkaufsprodukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(verkaufsprodukt);
                neuesProdukt.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                if (!verkaufsprodukt.Beginn_DateTime.HasValue)
                {
                    verkaufsprodukt.Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                }
                neuesProdukt.SetBeginn(verkaufsprodukt.Beginn_DateTime);
            }
            verkaufsprodukt.Produkt.Add(neuesProdukt);
        }

        /// <summary>
        /// Builds a table field keyed "Tabelle" plus the name. A header row with label columns is
        /// added only if at least one heading is non-empty. For example, ErzeugeTabelle("Beitrag",
        /// "Beitragstabelle", new[] { "", "" }) yields key "TabelleBeitrag" and no header row.
        /// </summary>
        public BT_ErfassungsfeldInfo ErzeugeTabelle(string tabellenName, string ueberschrift, string[] spaltenueberschriften)
        {
            var info = BT_ErfassungsfeldFabrik.InfoOberpunkt(ueberschrift, "Tabelle" + tabellenName);
            info.Typ = BT_Typ.Tabelle;
            // An all-empty heading array means no header row at all, which the premium, greeting
            // and protection tables rely on.
            if (spaltenueberschriften.Any(s => !string.IsNullOrEmpty(s)))
            {
                var uberschriftZeile = BT_LebenEfiFactory.TabellenUeberschriftEfi;
                info.Add(uberschriftZeile);
                // Counter starts at -1 and is incremented before use, so column keys run
                // UeberschriftSpalte0, UeberschriftSpalte1, and so on.
                var count = -1;
                foreach (var spaltenueberschrift in spaltenueberschriften)
                {
                    count++;
                    var einUeberschriftSpalte = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte" + count, spaltenueberschrift);
                    // Header cells are display-only labels and carry no input value back in
                    // SetWert.
                    einUeberschriftSpalte.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    einUeberschriftSpalte.Typ = BT_Typ.Label;
                    uberschriftZeile.Add(einUeberschriftSpalte);
                }
            }
            return info;
        }

        /// <summary>
        /// Builds one table row keyed "zeile" plus the row index, with one display-only cell per
        /// string. Cell keys join row index and zero-based cell position, so row 30 with two cells
        /// yields "Zeile300" and "Zeile301".
        /// </summary>
        public BT_ErfassungsfeldInfo ErzeugeTabellenzeile(int _zeilenIndex, string[] _anzeigeStrings)
        {
            var erfassungskontrolleAnzeige = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile" + _zeilenIndex, "zeile" + _zeilenIndex);
            erfassungskontrolleAnzeige.Typ = BT_Typ.TabelleZeile;

            var count = -1;
            foreach (var anzeigeString in _anzeigeStrings)
            {
                count++;
                // Erfassungsanzeige anlegen
                var info = new BT_ErfassungsfeldInfo<string>
                    {
                        AnzeigeText = anzeigeString,
                        Schluessel = "Zeile" + _zeilenIndex + "" + count,
                        Uid = "Zeile" + _zeilenIndex + "" + count
                    };
                // The cell value mirrors its display text, so the rendered value and the label are
                // the same string.
                info.Wert = info.AnzeigeText;
                info.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                // In two-cell rows (label and value), the second cell is additionally marked as
                // information. Rows with one or three or more cells get no such mark.
                if (_anzeigeStrings.Count() == 2 && count == 1)
                {
                    info.AddKennzeichen(BT_Kennzeichen.Information);
                }
                // AddTo attaches the cell as a child of the row field built above.
                info.AddTo(erfassungskontrolleAnzeige);

            }
            return erfassungskontrolleAnzeige;
        }

        /// <summary>
        /// Converts pending messages into fields before calling the parameterless overload, because
        /// that overload clears Meldungen at its start. Meldungen is cleared again afterwards, so
        /// each message is shown with one screen output only.
        /// </summary>
        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string id)
        {
            var efis = new List<BT_ErfassungsfeldInfo>();
            if (Meldungen != null && Meldungen.Count > 0)
            {
                // The fields are built into a separate list here, so the later clearing of
                // Meldungen does not remove them from the result.
                efis.AddRange(BT_BasisOF.MeldungInEfi(Meldungen));
            }
            // The tuple pairs the yellow calculation header produced by the parameterless overload
            // with the message fields collected above.
            var ausgabe = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ErzeugeBildschirmausgabe(), efis);
            if (Meldungen != null)
            {
                Meldungen.Clear();
            }
            return ausgabe;
        }

        /// <summary>
        /// Produces a yellow header holding the first business-rule message from Berechne, but only
        /// when the calculation can run. Products whose insured person has no birth date are taken
        /// out during the calculation and put back afterwards. An empty list means no such message,
        /// or the calculation was skipped.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            var liste = new List<BT_AusgabeObjekt>();
            // Meldungen is created if missing and emptied, so messages from a previous request do
            // not reach this result.
            if (Meldungen == null)
            {
                Meldungen = new BT_List<IBT_Meldung>();
            }
            Meldungen.Clear();

            // Despite its name, this flag turns false when a product with a birth date has no
            // start date, or when no product is left to calculate.
            bool alleGeburtsdatenEingegeben = true;

            var kindrollenOhneDatum = new List<BT_KrankenProdukt>();
            // Requires at least one sales product; only health products in the first sales product
            // are inspected.
            foreach (var produkt in TAA.Verkaufsprodukt[0].Produkt.OfType<BT_KrankenProdukt>())
            {
                if (string.IsNullOrEmpty(produkt.GetVersichertePerson(PartnerListe).Geburtsdatum))
                {
                    // Persons without a birth date are collected and skipped, so a missing start
                    // date on such a product does not block the calculation.
                    kindrollenOhneDatum.Add(produkt);
                    continue;
                }

                if (produkt.Beginn_DateTime == null)
                {
                    alleGeburtsdatenEingegeben = false;
                }
            }

            // Removal happens after the loop, because changing the product list while it is being
            // enumerated would break the enumeration.
            foreach (var kindrolle in kindrollenOhneDatum)
            {
                TAA.Verkaufsprodukt[0].Produkt.Remove(kindrolle);
            }
            // With every product removed for missing birth dates, there is nothing to calculate,
            // so Berechne is skipped.
            if (TAA.Verkaufsprodukt[0].Produkt.Count == 0)
            {
                alleGeburtsdatenEingegeben = false;
            }

            // Berechne runs only when the flag holds; its result is filtered to unmet business
            // conditions. When it is skipped, the list is null, and the short-circuit in the next
            // test keeps Any from being called on null.
            var meldungenPersonendaten = alleGeburtsdatenEingegeben ? Berechne(false, false).Where(m => m.ArtID == BT_ST_Meldungsart.Geschaeftliche_Randbedingung_nicht_erfuellt).ToList() : null;
            // es fehlen noch zu versichernde Personen oder die Daten sind noch nicht geprüft
            if (!alleGeburtsdatenEingegeben || meldungenPersonendaten.Any())
            {
                // Only the first unmet condition is shown, even if Berechne reports several.
                if (meldungenPersonendaten != null && meldungenPersonendaten.Any())
                {
                    var meldung = meldungenPersonendaten.First();
                    liste.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(meldung.Text, BT_Hintergrundfarbe.Gelb));
                }
            }
            // The removed products are appended at the end, so their position can change. For
            // example, [A without birth date, B] becomes [B] during the calculation and [B, A]
            // afterwards.
            foreach (var produkt in kindrollenOhneDatum)
            {
                TAA.Verkaufsprodukt[0].Produkt.Add(produkt);
            }
            return liste;
        }

        /// <summary>
        /// erzeugt die EFIs, welche alle Daten aus dem Antrag/Vogang anzeigen
        /// für den Kundenrechner
        /// </summary>
        /// <param name="pruefen">Gibt es Daten im Antrag/Vorgang, so werden diese geprüft und das Ergebnis als BT_Meldung in der Liste <see cref="BT_Geschaeftsvorgang.Meldungen">Meldungen</see> übergeben</param>
        public override List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool pruefen)
        {
            // Offer fields come from the two-argument overload with the review-and-send mode set;
            // in this class that overload returns an empty list unless overridden.
            var infosAngebot = GetAngebotErfassungsfelder(pruefen, true);
            // The benefit group is built from Leistungen, and the premium group list is appended
            // behind it, so benefits come before premium.
            var infosLeistungen = new List<BT_ErfassungsfeldInfo> { GetGruppeLeistungenErfassungsfeldInfo(Leistungen().ToList()) };
            infosLeistungen.AddRange(GetGruppeBeitragErfassungsfeldInfo());
            // A fresh application business object is wrapped around the current TAA for each call;
            // it keeps no state between calls.
            var versicherungsAntrag = new BT_BLAntragKrankenOF { Daten = TAA };
            var efi = new List<BT_ErfassungsfeldInfo>();
            // Thank-you branch, reached only after ElaSenden has set the flag.
            if (vielenDankSeite)
            {
                var danke = BT_ErfassungsfeldFabrik.InfoOberpunkt("Danke", "Herzlichen Glückwunsch zum Abschluss der EVRIDEX " + ueberschrift + " und vielen Dank für Ihr Vertrauen!");
                efi.Add(danke);
                // Meldung
                danke.KindInfos.Add(new BT_ErfassungsfeldInfo("Meldung", meldungenFuerVielenDankSeite[0].Text));

                // Infotabelle
                var gruss = ErzeugeTabelle("TabelleGruss", "", new[] { "" });
                // Rows 1 and 2 have one cell each, so neither gets the information mark that
                // two-cell rows receive.
                gruss.Add(ErzeugeTabellenzeile(1, new[] { "Mit freundlichen Grüßen" }));
                gruss.Add(ErzeugeTabellenzeile(2, new[] { "Ihre EVRIDEX Krankenversicherung AG" }));
                danke.KindInfos.Add(gruss);

                // Button Zeile
                var impressum = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile2", "Button Zeile");
                // Typed as a button row so its children render as buttons or links.
                impressum.Typ = BT_Typ.ButtonZeile;
                danke.KindInfos.Add(impressum);
                // Link weitere Produkte
                var impressumLink = BT_ErfassungsfeldFabrik.InfoBool("ButtonWeitereProdukte", "Weitere EVRIDEX Produkte");
                // The link is a bool field that starts at false.
                impressumLink.Typ = BT_Typ.Link;
                impressumLink.Wert = false;
                impressum.Add(impressumLink);

                // Themen die auch interessieren könnten
                var weiterePunkte = BT_ErfassungsfeldFabrik.InfoOberpunkt("WeiterePunkte", "Das könnte Sie auch interessieren");
                efi.Add(weiterePunkte);
                // Placeholder hint text under the "might interest you" group.
                weiterePunkte.KindInfos.Add(new BT_ErfassungsfeldInfo("Meldung1", " hier können anderen Hinweise kommen"));
            }
            else
            {
                // Normal branch: the application object builds the closing fields for Sparte 42
                // from the parts assembled above, and the list returned replaces the empty one.
                efi = versicherungsAntrag.GetAbschlussKundenrechnerErfassungsfeldInfo(BT_ST_Sparte._42, pruefen, InhalteVVG(), infosAngebot, infosLeistungen);

                // DebugButtons
                var buttonZeile = GetDebugButtonsFuerAngebotsseite();
                if (buttonZeile != null)
                {
                    efi.Add(buttonZeile);
                }
            }
            return efi;
        }

        /// <summary>
        /// Returns no fields for the application tab in this class; application fields are
        /// assembled by GetGruppeAntrag instead.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen = false)
        {
            return new List<BT_ErfassungsfeldInfo>();
        }

        /// <summary>
        /// Builds the application tab fields through an application business object created from
        /// Daten, followed by optional debug buttons. BT_Exception is rethrown unchanged, and other
        /// exceptions also propagate to the caller.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> GetGruppeAntrag(bool _pruefen = false)
        {
            var infos = new List<BT_ErfassungsfeldInfo>();
            try
            {
                var versicherungsAntrag = new BT_BLAntragKrankenOF(Daten);

                infos.AddRange(versicherungsAntrag.GetAntragKundenrechnerErfassungsfelder(_pruefen));
                var buttonZeile = GetDebugButtonsFuerAngebotsseite();
                if (buttonZeile != null)
                {
                    infos.Add(buttonZeile);
                }
            }
            catch (BT_Exception)
            {
                throw;
            }
            return infos;
        }

        /// <summary>
        /// Protection page fields: an empty heading group named like the module headline, plus the
        /// product page debug buttons when the base supplies them.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetVersicherungsschutzErfassungsfelder(bool pruefen = false)
        {
            var efis = new List<BT_ErfassungsfeldInfo>();
            var ueberschrift = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "");
            efis.Add(ueberschrift);

            var buttonZeile = GetDebugButtonsFuerProduktseite();
            if (buttonZeile != null)
            {
                efis.Add(buttonZeile);
            }
            return efis;
        }

        /// <summary>
        /// Builds the protection summary: a table of offer rows followed by a button row whose link
        /// leads back to the offer tab.
        /// </summary>
        public virtual BT_ErfassungsfeldInfo GetGruppeVersicherungsschutzErfassungfeldInfo(string ueberschrift, bool pruefen)
        {

            GetVersichertePersonen();

            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("Versicherungsschutz", "");
            gruppe.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
            // Offer fields in review-and-send mode supply the data that ErzeugeTabellenzeilen
            // turns into rows.
            var ergebnis = GetAngebotErfassungsfelder(pruefen, true);
            // Concatenating with an empty string turns a null heading into ""; the two empty
            // column headings suppress the header row.
            var tabelle = ErzeugeTabelle("Versicherungsschutz", "" + ueberschrift, new[] { "", "" });

            var versicherungsAntrag = new BT_BLAntragKrankenOF { Daten = TAA };
            // Row numbering starts at 1 and is passed by reference so the application object can
            // continue the numbering.
            var zeile = 1;
            tabelle.KindInfos.AddRange(versicherungsAntrag.ErzeugeTabellenzeilen(ref zeile, ergebnis));

            gruppe.Add(tabelle);

            //-- Buttonzeiele
            var buttonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            buttonZeile.Typ = BT_Typ.ButtonZeile;
            var eingabenAendern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("EingabenAendern", "Eingaben ändern");
            // Data pairs tell the front end to switch to the "Angebot" tab and to render the
            // button as a link.
            eingabenAendern.AddDatenPaar("RufeTab", "Angebot");
            eingabenAendern.AddDatenPaar("ButtonAlsLink", "true");
            eingabenAendern.PflichtFeld = false;
            eingabenAendern.Typ = BT_Typ.Link;
            // Kennzeichen is assigned rather than added, so SetterNichtAufrufen replaces any flags
            // set earlier on this field.
            eingabenAendern.Kennzeichen = BT_Kennzeichen.SetterNichtAufrufen;
            eingabenAendern.Wert = false;
            buttonZeile.Add(eingabenAendern);
            gruppe.Add(buttonZeile);

            return gruppe;
        }

        //---------- ErfassungsfeldInfo Gruppen erzeugen für HTML Ausgabe
        /**************************************************************************
         * Leistungsliste
         *************************************************************************/
        public virtual BT_ErfassungsfeldInfo GetGruppeLeistungenErfassungsfeldInfo(List<string> leistungen)
        {
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("Leistungen", "Ihre Leistungen");

            gruppe.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);

            var laufenderIndex = 1;

            foreach (var infoString in leistungen)
            {
                // Post-increment hands 1 to the first benefit and then advances the index for the
                // next one.
                BT_ErfassungsfeldInfo info = BT_KrankenEfiFactory.LeistungsEfiErfassungsfeldInfo(laufenderIndex++);
                info.AnzeigeText = infoString;
                info.AddTo(gruppe);
            }
            return gruppe;
        }

        /**************************************************************************
        * Beitragsinfo
        *************************************************************************/
        public virtual List<BT_ErfassungsfeldInfo> GetGruppeBeitragErfassungsfeldInfo(string _untertitel = "")
        {
            var ergebnis = new List<BT_ErfassungsfeldInfo>();
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderModulUeberschrift", "Ihr Beitrag");
            gruppe.AddKennzeichen(BT_Kennzeichen.StartMehrfachAuswahl);
            ergebnis.Add(gruppe);

            var tabelle = ErzeugeTabelle("Beitrag", "Beitragstabelle", new[] { "", "" });

            // The sentence is completed from the first sales product's payment mode; a value
            // outside the five listed cases leaves it as "Sie zahlen ".
            var zahlweise = "Sie zahlen ";
            switch (TAA.Verkaufsprodukt[0].GetZahlweise())
            {
                case BT_ST_Zahlungsweise._0:
                    zahlweise += "jährlich";
                    break;
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    zahlweise += "halbjährlich";
                    break;
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    zahlweise += "vierteljährlich";
                    break;
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    zahlweise += "einmalig";
                    break;
                case BT_ST_Zahlungsweise.Sonstiges_5:
                    zahlweise += "monatlich";
                    break;
            }

            // Takes the first premium entry with a non-zero amount, skipping entries without an
            // amount. For example, amounts null, 0 and 58.7 give 58.7; if none qualify, the total
            // is 0.
            BT_Beitrag beitrag = TAA.Verkaufsprodukt[0].Beitrag.FirstOrDefault(
                b => b.Betrag.HasValue && b.Betrag.Value != 0);

            // The HasValue check repeats the filter above, so a found entry always yields its
            // amount and a missing one yields 0.
            decimal gesamtbeitrag = (beitrag == null || !beitrag.Betrag.HasValue) ? 0 : beitrag.Betrag.Value;

            // Row numbers 10, 15, 20, 30 and 40 leave room for the optional subtitle row 15. Each
            // row has two cells, so its second cell gets the information mark.
            tabelle.Add(ErzeugeTabellenzeile(10, new[] { "", "     " + ueberschrift + "     " }));
            if (!string.IsNullOrEmpty(_untertitel))
            {
                tabelle.Add(ErzeugeTabellenzeile(15, new[] { "", "     " + _untertitel + "     " }));
            }
            // Underline of the same length as ueberschrift without the five-space padding. A
            // ten-character heading gives ten underscores.
            var beitragsuedberschrift = "";
            for (var i = 0; i < ueberschrift.Length; i++)
            {
                beitragsuedberschrift += "_";
            }
            tabelle.Add(ErzeugeTabellenzeile(20, new[] { "", beitragsuedberschrift }));
            // N2 formats with two decimals and group separators in the current culture, for
            // example 1234.5 becomes "1.234,50 EUR" under de-DE.
            tabelle.Add(ErzeugeTabellenzeile(30, new[] { zahlweise, gesamtbeitrag.ToString("N2") + " EUR" }));
            // Empty two-cell row used as a trailing spacer.
            tabelle.Add(ErzeugeTabellenzeile(40, new[] { "", "" }));
            gruppe.Add(tabelle);
            return ergebnis;
        }

        //-------------------- Wert setzen ------------------

        /// <summary>
        /// Dient zum Übergeben von BT_ErfassungsfeldInfos an Personenobjekt (BT_Person)
        /// </summary>
        /// <param name="_person">BT_Person</param>
        protected internal void SetWertPersonObj(BT_ErfassungsfeldInfo _info, Object _person)
        {
            if (_person != null && !(_person is BT_Person))
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Geschaeftliche_Randbedingung_nicht_erfuellt,
                                  null,
                                  "setWertPerson benötigt BT_Person"));
                Log4BT.Fehler(BT_LogBereich.Hinweis, ex, "setWertPerson benötigt BT_Person");
                throw ex;
            }
            SetWertPerson(_info, (BT_Person)_person);
        }

        /// <summary>
        /// Writes one input field into the person or the product structure, chosen by the field
        /// key. The variant and radio keys rebuild the set of insured persons; the other keys set
        /// statutory flag, insurer, relationship or birth date. Keys matched by no case and not
        /// containing "Rolle" end up as a birth date.
        /// </summary>
        protected override void SetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Constant true, compared against the checkbox value: only a checked box creates a
            // relationship.
            var add = true;

            if (_erfassungInfo == null)
            {
                return;
            }
            if (_person == null)
            {
                return;
            }
            // Berufstaetigkeit is created for every key before dispatch, so later code can rely on
            // it being non-null.
            if (_person.Berufstaetigkeit == null)
            {
                _person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            var schluessel = _erfassungInfo.Schluessel;
            switch (schluessel)
            {
                // Customer-only variant. When checked, every insured person other than the
                // customer loses both product and partner entry. The customer gets a product if
                // one is missing.
                case "Variante1":
                case "RadioButton1":
                    bool? eingabe = _erfassungInfo.WertBool();
                    if (eingabe == true)
                    {
                        // The sales-product start is saved before creating a product and written
                        // back afterwards, so whatever the creation call does to it is undone. The
                        // customer's product then receives that same value.
                        var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                        foreach (var vp in GetVersichertePersonen().Where(vp => vp.PartnerID != KundeAlsPerson.PartnerID))
                        {
                            LoescheKrankenProduktFuerPerson(vp);
                            // First throws if an insured person has no partner entry, so every
                            // insured person must also be in PartnerListe.
                            var partner = PartnerListe.First(p => p.PartnerID == vp.PartnerID);
                            PartnerListe.Remove(partner);
                        }
                        if (KrankenProdukt(KundeAlsPerson) == null)
                        {
                            ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);
                            TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;
                            KrankenProdukt(KundeAlsPerson).Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                        }
                    }
                    break;
                // Customer-plus-one variant. It first ensures a customer-tariff product exists at
                // the front, then adds a new person if fewer than two are insured. Finally, if the
                // customer has a product, it realigns start dates.
                case "Variante2":
                case "RadioButton2":
                    eingabe = _erfassungInfo.WertBool();
                    if (eingabe == true)
                    {
                        if (GetVersichertePersonen().All(vp => vp.PartnerID != KundeAlsPerson.PartnerID))
                        {
                            // Child-tariff, full-coverage product inserted at position 0 for the
                            // passed person, so it precedes existing products in the list.
                            var neueKrankenrolle = new BT_KrankenProdukt();
                            neueKrankenrolle.VersichertePerson.Add(new BT_VersichertePerson
                            {
                                PartnerID = _person.PartnerID
                            });
                            neueKrankenrolle.Elementarprodukt.Add(new BT_Tarif());
                            neueKrankenrolle.ZusatzProduktattribut.Add(BT_ST_KVZusatzProduktattribut.Kindertarif_aktiv);
                            neueKrankenrolle.Versicherungsart = BT_ST_KVVersicherungart.Voll_mit_deckungskarte;
                            neueKrankenrolle.ID = Guid.NewGuid().ToString();
                            neueKrankenrolle.Sparte = BT_ST_Sparte._42;
                            neueKrankenrolle.Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.Evrador_Krankenversicherung_AG_RALDATOR };
                            neueKrankenrolle.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                            Verkaufsprodukt.Produkt.Insert(0, neueKrankenrolle);
                        }

                        // Fills up to two insured persons with a blank new partner, keeping the
                        // sales-product start as it was.
                        if (GetVersichertePersonen().Count < 2)
                        {
                            var neuePerson = new BT_Person
                            {
                                PartnerID = Guid.NewGuid().ToString()
                            };
                            PartnerListe.Add(neuePerson);

                            var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                            ErzeugeKrankenProduktFuerPerson(neuePerson);
                            TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;

                            var krankenProdukt = KrankenProdukt(KundeAlsPerson);
                            krankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                        }

                        // Without a customer product the case ends here; the remaining steps only
                        // realign the existing customer product.
                        if (KrankenProdukt(KundeAlsPerson) == null)
                        {
                            break;
                        }
                        
                        var beginn2 = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                        ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);
                        TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn2;

                        var kundeKrankenProdukt = KrankenProdukt(KundeAlsPerson);
                        kundeKrankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                    }
                    break;
                // Other-person-only variant. The customer's product is removed; if no insured
                // person remains, a blank new person with a product is added, so at least one
                // insured person stays.
                case "Variante3":
                case "RadioButton3":
                    eingabe = _erfassungInfo.WertBool();
                    if (eingabe == true)
                    {
                        if (KrankenProdukt(KundeAlsPerson) != null)
                        {
                            LoescheKrankenProduktFuerPerson(KundeAlsPerson);
                        }

                        if (GetVersichertePersonen().Count < 1)
                        {
                            var neuePerson = new BT_Person
                            {
                                PartnerID = Guid.NewGuid().ToString()
                            };
                            PartnerListe.Add(neuePerson);

                            var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                            ErzeugeKrankenProduktFuerPerson(neuePerson);
                            TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;
                            KrankenProdukt(neuePerson).Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                        }
                    }
                    break;
                // The statutory flag is written to the first insured person only, with the object
                // created on demand. Nothing changes when nobody is insured or the value is null.
                case "GesetzlicheKVJN":
                    bool? gesetzlichversichert = _erfassungInfo.WertBool();
                    var personenliste = GetVersichertePersonen();
                    if (personenliste.Count > 0 && gesetzlichversichert.HasValue)
                    {
                        if (personenliste[0].GesetzlicheKrankenversicherung == null)
                        {
                            personenliste[0].GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                        }
                        personenliste[0].GesetzlicheKrankenversicherung.GesetzlichVersichert = gesetzlichversichert;
                    }
                    break;
                // Non-null text is handed, together with the person, to
                // BT_ZalrorixInfo.FuelleBipro, which fills the person's data from it.
                case "KrankenversicherungBei":
                    var wert = _erfassungInfo.WertText();
                    if (wert != null)
                    {
                        Basis.Auswahllisten.BT_ZalrorixInfo.FuelleBipro(_person, wert);
                    }
                    break;
                // Checked box: the person's entire relationship list is replaced by one partner
                // relationship to the customer. Unchecked: existing relationships stay untouched,
                // because Art remains null.
                case "FamilienstandRolle1":
                    var neuerPartner = KundeAlsPerson;
                    var neuePartnerbeziehung = new BT_Partnerbeziehung();
                    eingabe = _erfassungInfo.WertBool();
                    if (eingabe.HasValue && eingabe == add)
                    {
                            neuePartnerbeziehung.Art = BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
                    }
                    if (neuePartnerbeziehung.Art != null)
                    {
                        _person.Partnerbeziehung = new BT_List<BT_Partnerbeziehung>();
                        neuePartnerbeziehung.PartnerID = neuerPartner.PartnerID;
                        _person.Partnerbeziehung.Add(neuePartnerbeziehung);
                    }
                    break;
                // Same as the partner checkbox, but it records a child relationship to the
                // customer.
                case "FamilienstandRolle2":
                    neuerPartner = KundeAlsPerson;
                    neuePartnerbeziehung = new BT_Partnerbeziehung();
                    eingabe = _erfassungInfo.WertBool();
                    if (eingabe.HasValue && eingabe == add)
                    {
                            neuePartnerbeziehung.Art = BT_EnumPartnerbeziehungBasis.Kind_03;
                    }
                    if (neuePartnerbeziehung.Art != null)
                    {
                        _person.Partnerbeziehung = new BT_List<BT_Partnerbeziehung>();
                        neuePartnerbeziehung.PartnerID = neuerPartner.PartnerID;
                        _person.Partnerbeziehung.Add(neuePartnerbeziehung);
                    }
                    break;
                // Keys containing "Rolle" that are not exact matches, such as
                // "FamilienstandRolleVP1", are handled by their text value.
                default:
                    if(schluessel.Contains("Rolle"))
                    {
                        neuerPartner = KundeAlsPerson;
                        neuePartnerbeziehung = new BT_Partnerbeziehung();
                        switch (_erfassungInfo.WertText())
                        {
                            // Only "(Ehe-)partner" and "Kind" create a relationship; other text
                            // leaves the person's relationships unchanged.
                            case "(Ehe-)partner":
                                neuePartnerbeziehung.Art = BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
                                break;
                            case "Kind":
                                neuePartnerbeziehung.Art = BT_EnumPartnerbeziehungBasis.Kind_03;
                                break;
                        }
                        if (neuePartnerbeziehung.Art != null)
                        {
                            _person.Partnerbeziehung = new BT_List<BT_Partnerbeziehung>();
                            neuePartnerbeziehung.PartnerID = neuerPartner.PartnerID;
                            _person.Partnerbeziehung.Add(neuePartnerbeziehung);
                        }
                    }
                    else
                    {
                        // All remaining keys are treated as a date field: the date value is
                        // converted to text and stored as the person's birth date.
                        var wert2 = _erfassungInfo.WertDatum();
                        _person.SetGeburtsdatum(wert2.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Holt die Werte zu Schlüsselnamen im Übergabearray aus der Erfassungsmaske und ruft für den Setzvorgang 'SetWertPerson' auf
        /// </summary>
        /// <param name="_erfassungInfos">List mit BT_ErfassungsfeldInfo</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }
            // Aendern gedrückt?
            DatenAendernButtonGedrueckt = false;
            if (_erfassungInfos.SucheEfiMitAktualisiertenKindInfos("EingabenAendern", true) != null)
            {
                DatenAendernButtonGedrueckt = true;
            }
            // Antrag senden gedrueckt?
            EleSendenButtonGedrueckt = false;
            if (_erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonElaSenden", false) != null)
            {
                EleSendenButtonGedrueckt = true;
            }
            // weitere Eingaben gedrückt?
            var weitereEingabenEfi = _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false);
            if (weitereEingabenEfi != null)
            {
                var neuePerson = new BT_Person {PartnerID = Guid.NewGuid().ToString()};
                PartnerListe.Add(neuePerson);

                var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                ErzeugeKrankenProduktFuerPerson(neuePerson);
                TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;

                var krankenProdukt = KrankenProdukt(neuePerson);
                krankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                // Resetting the button field stops the same submission from being read as a second
                // click.
                weitereEingabenEfi.SetWert(false);
            }
            // Button Vvg Sonstiges ausführen gedrückt?
            var vvgSonstigesEfi = _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonVVGSonstigesAusfuehren", true);
            VvgButtonGedrueckt = false;
            if (vvgSonstigesEfi != null)
            {
                VvgButtonGedrueckt = true;
            }

            foreach (var erfassungsfeldInfo in _erfassungInfos)
            {
                // Parent-child links are set before dispatch, so handlers can navigate from a
                // child field to its parent.
                erfassungsfeldInfo.SetElternKindBeziehung();

                switch (erfassungsfeldInfo.Schluessel)
                {
                    // Top-level keys match the EfiName values used in GetWorkFlow; closing and
                    // application fields share one handler.
                    case "Angebot":
                        SetWertTabAngebot(erfassungsfeldInfo.KindInfos);
                        break;
                    case "Antrag":
                    case "Abschluss":
                        SetWertAntrag(erfassungsfeldInfo.KindInfos);
                        break;
                }
            }
        }
        /// <summary>
        /// Applies the offer tab: person selection, variants, start date, birth date and the person
        /// table. The person table is processed in two passes, deletions first and values second.
        /// </summary>
        public virtual void SetWertTabAngebot(IEnumerable<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            // Materialised once, because the sequence is enumerated more than once below.
            var efis = erfassungInfos as IList<BT_ErfassungsfeldInfo> ?? erfassungInfos.ToList();
            if (erfassungInfos == null || !efis.Any())
            {
                return;
            }

            // The customer is fetched once and used for variant and single birth-date fields.
            var kunde = getKunde();
            foreach (var efiGruppe in efis)
            {
                efiGruppe.SetElternKindBeziehung();
                foreach (var efi in efiGruppe.KindInfos)
                {
                    if (efi.Schluessel == "PersonenAuswahl")
                    {
                        // neue Kranken-Produkte werden anhand von Versichertenanzahl und Versicherung beim Kunden bzw anderen Personen erzeugt
                        //   die Werte werden als Guid festgeschrieben

                        // VP ist der Kunde
                        if (efi.WertText() == null || efi.WertText() == "0")
                        {
                            var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                            foreach (var vp in GetVersichertePersonen().Where(vp => vp.PartnerID != KundeAlsPerson.PartnerID))
                            {
                                LoescheKrankenProduktFuerPerson(vp);
                                var partner = PartnerListe.First(p => p.PartnerID == vp.PartnerID);
                                PartnerListe.Remove(partner);
                            }
                            var kundeKrankenProdukt = KrankenProdukt(KundeAlsPerson);
                            if (kundeKrankenProdukt == null)
                            {
                                {
                                    ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);
                                    kundeKrankenProdukt = KrankenProdukt(KundeAlsPerson);
                                    TAA.Verkaufsprodukt[0]
                                       .Beginn_DateTime = beginn;
                                    kundeKrankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                                    kundeKrankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                                }
                            }
                        }
                            // Ein Kind
                        else if (efi.WertText() == "1")
                        {
                            // sicherstellen, dass auch der Kunde versichert ist
                            if (GetVersichertePersonen().All(vp => vp.PartnerID != KundeAlsPerson.PartnerID))
                            {
                                var neueKrankenrolle = new BT_KrankenProdukt();
                                neueKrankenrolle.VersichertePerson.Add(new BT_VersichertePerson
                                    {
                                        PartnerID = Kunde.PartnerID
                                    });
                                neueKrankenrolle.Elementarprodukt.Add(new BT_Tarif());
                                neueKrankenrolle.ZusatzProduktattribut.Add(BT_ST_KVZusatzProduktattribut.Kindertarif_aktiv);
                                neueKrankenrolle.Versicherungsart = BT_ST_KVVersicherungart.Voll_mit_deckungskarte;
                                neueKrankenrolle.ID = Guid.NewGuid().ToString();
                                neueKrankenrolle.Sparte = BT_ST_Sparte._42;
                                neueKrankenrolle.Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.Evrador_Krankenversicherung_AG_RALDATOR };
                                neueKrankenrolle.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                                Verkaufsprodukt.Produkt.Insert(0, neueKrankenrolle);
                            }
                            // falls sonst noch keine Personen aufgenommen wurden, werden diese angelegt, da im Kundenrechner nur 2 Personen versichert sein können.
                            if (GetVersichertePersonen().Count < 2)
                            {
                                var neuePerson = new BT_Person
                                {
                                    PartnerID = Guid.NewGuid().ToString()
                                };
                                PartnerListe.Add(neuePerson);

                                var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                                ErzeugeKrankenProduktFuerPerson(neuePerson);
                                TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;

                                // After adding the second person, the customer's product gets the
                                // sales-product start and single basis, not the new person's
                                // product.
                                var krankenProdukt = KrankenProdukt(KundeAlsPerson);
                                krankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                                krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                            }

                            var beginn2 = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                            ErzeugeKrankenProduktFuerPerson(KundeAlsPerson);
                            TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn2;

                            var kundeKrankenProdukt = KrankenProdukt(KundeAlsPerson);
                            kundeKrankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                            kundeKrankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                        }
                            // Eine andere Person
                        else if (efi.WertText() == "2")
                        {
                            // bisher versicherte Person löschen
                            if (KrankenProdukt(KundeAlsPerson) != null)
                            {
                                LoescheKrankenProduktFuerPerson(KundeAlsPerson);
                            }
                            // falls sonst keine Personen vorhanden sind, wird eine Person angelegt, da die zu versichernde Personen im Kundenrechner auch eine angegeben einmalig werden muss.
                            if (GetVersichertePersonen().Count < 1)
                            {
                                var neuePerson = new BT_Person
                                {
                                    PartnerID = Guid.NewGuid().ToString()
                                };
                                PartnerListe.Add(neuePerson);

                                var beginn = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                                ErzeugeKrankenProduktFuerPerson(neuePerson);
                                TAA.Verkaufsprodukt[0].Beginn_DateTime = beginn;

                                var krankenProdukt = KrankenProdukt(neuePerson);
                                krankenProdukt.Beginn_DateTime = TAA.Verkaufsprodukt[0].Beginn_DateTime;
                                krankenProdukt.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                            }
                        }
                    }
                    // Varianten
                    if (efi.Schluessel == "Variante")
                    {
                        foreach (var varianteEfi in efi.KindInfos)
                        {
                            SetWertPerson(varianteEfi, kunde);
                        }
                    }
                    // Versicherungsbeginn
                    if (efi.Schluessel == "VersBeginn")
                    {
                        TAA.Verkaufsprodukt[0].Beginn_DateTime = efi.WertDatum();
                        foreach (var krankenProdukt in TAA.GetKrankenProdukte())
                        {
                            krankenProdukt.Beginn_DateTime = efi.WertDatum();
                        }
                    }
                    // Personen
                    if (efi.Schluessel == "Geburtsdatum")
                    {
                        SetWertPerson(efi, kunde);
                    }
                    // Person table: rows are keyed "ZeileGeburtsdatumVP" plus a 1-based number
                    // that indexes the insured-person list.
                    if (efi.Schluessel == "TabellePersonenKundenrechner")
                    {
                        var zuLoeschendeKranken = new List<BT_Person>();
                        // Snapshot taken before deletions, so the row numbers in the first pass
                        // refer to the unchanged order.
                        var personen = GetVersichertePersonen();

                        foreach (var efiPerson in efi.KindInfos)
                        {
                            if (efiPerson.Schluessel.Contains("ZeileGeburtsdatumVP"))
                            {
                                // The numeric suffix must parse as an integer, otherwise Convert
                                // throws. "ZeileGeburtsdatumVP2" gives 2, which selects
                                // personen[1].
                                var index = Convert.ToInt32(efiPerson.Schluessel.Replace("ZeileGeburtsdatumVP", ""));
                                // Despite the variable name, this flag marks the row's person for
                                // deletion.
                                bool erfassungAnzeigen = efiPerson.BesitztKennzeichen(BT_Kennzeichen.DatenLoeschen);
                                if (erfassungAnzeigen)
                                {
                                    zuLoeschendeKranken.Add(personen[index-1]);
                                }
                            }
                        }
                        // Deletion is done after collecting, so indexes are not shifted while they
                        // are still being resolved.
                        foreach (var person in zuLoeschendeKranken)
                        {
                            LoescheKrankenProduktFuerPerson(person);
                            PartnerListe.Remove(person);
                        }

                        foreach (var efiPerson in efi.KindInfos)
                        {
                            if (efiPerson.Schluessel.Contains("ZeileGeburtsdatumVP"))
                            {
                                // Re-read after deletions, because removed persons would otherwise
                                // still be addressed.
                                personen = GetVersichertePersonen();

                                var index = Convert.ToInt32(efiPerson.Schluessel.Replace("ZeileGeburtsdatumVP", "")) - 1;
                                // Row numbers beyond the remaining persons are clamped to the last
                                // one. With two persons left, row 3 gives index 2, which is
                                // clamped to 1.
                                if (index >= personen.Count)
                                {
                                    index = personen.Count - 1;
                                }
                                // With no insured person left, the whole value pass stops.
                                if (personen.Count < 1)
                                {
                                    break;
                                }

                                foreach (var efiTabellenzeileInfo in efiPerson.KindInfos)
                                {
                                    // Geburtsdatum
                                    if (efiTabellenzeileInfo.Schluessel.Contains("GeburtsdatumVP"))
                                    {
                                        SetWertPerson(efiTabellenzeileInfo, personen[index]);
                                    }
                                    // Relationship groups pass their exact FamilienstandRolle1/2
                                    // checkbox children on to SetWertPerson.
                                    if (efiTabellenzeileInfo.Schluessel.Contains("FamilienstandAuswahlVP"))
                                    {
                                        foreach (
                                            var rolleInfo in
                                                efiTabellenzeileInfo.KindInfos.Where(
                                                    s => s.Schluessel.Contains("FamilienstandRolle")))
                                        {
                                            SetWertPerson(rolleInfo, personen[index]);
                                        }
                                    }
                                    // Relationship cells keyed FamilienstandRolleVP are mapped by
                                    // their text in SetWertPerson's "Rolle" branch.
                                    if (efiTabellenzeileInfo.Schluessel.Contains("FamilienstandRolleVP"))
                                    {
                                        SetWertPerson(efiTabellenzeileInfo, personen[index]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //------------------- Wert holen --------------------

        protected internal object GetWertPersonObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, Object _person)
        {
            if (_person != null && !(_person is BT_Person))
            {
                var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Geschaeftliche_Randbedingung_nicht_erfuellt,
                                                              null,
                                                              "GetWertPerson benötigt BT_Person"));
                Log4BT.Fehler(BT_LogBereich.Hinweis, ex, "GetWertPerson benötigt BT_Person");
                throw ex;
            }
            return GetWertPerson(_erfassungsfeldInfo, (BT_Person)_person);
        }

        /// <summary>
        /// Returns the display value for a field key, mirroring SetWertPerson. Variant and
        /// selection keys are derived from who is insured, and relationship keys from partner
        /// relationships. Unmatched keys go to the base implementation.
        /// </summary>
        protected virtual object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }
            var schluessel = _erfassungInfo.Schluessel;
            var gefundenePersonen = GetVersichertePersonen();
            
            switch (schluessel)
            {
                // The children are evaluated but their values are not collected; this case returns
                // null through the final return.
                case "Variante":
                    foreach (var efi_kind in _erfassungInfo.KindInfos)
                    {
                        GetWertPerson(efi_kind, _person);
                    }
                    break;
                case "Variante1":
                case "RadioButton1":
                    // True only for exactly one insured person who is the customer.
                    return (gefundenePersonen.Count == 1 && gefundenePersonen[0].PartnerID == Kunde.PartnerID);
                case "Variante2":
                case "RadioButton2":
                    // True when more than one person is insured and the customer is among them.
                    return (gefundenePersonen.Count > 1 && gefundenePersonen.Contains(KundeAlsPerson));
                case "Variante3":
                case "RadioButton3":
                    return !(gefundenePersonen.Contains(KundeAlsPerson));
                // Encodes the same three situations as the variant keys into the "0", "1" and "2"
                // values that SetWertTabAngebot reads back. The result is null only when none of
                // the three tests holds.
                case "PersonenAuswahl":
                    if (gefundenePersonen.Count == 1 && gefundenePersonen[0].PartnerID == Kunde.PartnerID)
                    {
                        return "0";
                    }
                    if (gefundenePersonen.Count > 1 && gefundenePersonen.Contains(KundeAlsPerson))
                    {
                        return "1";
                    }
                    if (!(gefundenePersonen.Contains(KundeAlsPerson)))
                    {
                        return "2";
                    }
                    break;
                case "FamilienstandRolle1":
                    // Requires the person's relationship list to be non-null; returns the matching
                    // option text or an empty string.
                    return (_person.Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02)) ? "(Ehe-)partner" : "";
                case "FamilienstandRolle2":
                    return (_person.Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03)) ? "Kind" : "";
                case "GesetzlicheKVJN":
                    // Null when the person has no statutory insurance object yet.
                    return _person.GesetzlicheKrankenversicherung?.GesetzlichVersichert;
                default:
                    // The numeric suffix is a 1-based insured-person index.
                    // "FamilienstandRolleVP2" reads gefundenePersonen[1].
                    if (schluessel.Contains("FamilienstandRolleVP"))
                    {
                        var index = Convert.ToInt32(schluessel.Replace("FamilienstandRolleVP", ""));
                        if (gefundenePersonen[index - 1].Partnerbeziehung == null)
                        {
                            // Without any relationship list, the base value is taken for the
                            // customer rather than for the indexed person.
                            return base.GetWertPerson(_erfassungInfo, KundeAlsPerson);
                        }
                        // A child relationship is checked first, so a person holding both kinds is
                        // shown as "Kind".
                        if (gefundenePersonen[index - 1].Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03))
                        {
                            return "Kind";
                        }
                        if (gefundenePersonen[index - 1].Partnerbeziehung.Any(bez => bez.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02))
                        {
                            return "(Ehe-)partner";
                        }
                        return "";
                    }
                    return (base.GetWertPerson(_erfassungInfo, _person));
            }
            return null;
        }

        /// <summary>
        /// erzeugt die EFIs, welche die Angebotsdaten aus dem Antrag/Vogang anzeigen
        /// </summary>
        /// <param name="pruefen">Gibt es Daten im Antrag/Vorgang, so werden diese geprüft und das Ergebnis als BT_Meldung in der Liste <see cref="BT_Geschaeftsvorgang.Meldungen">Meldungen</see> übergeben</param>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
        {
            return GetAngebotErfassungsfelder(pruefen, false);
        }

        /// <summary>
        /// Base implementation with no offer fields; GetAbschlussErfassungsfelder and the
        /// protection summary depend on overrides to show any.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen, bool _tabPruefenUndSenden)
        {
            return new List<BT_ErfassungsfeldInfo>();
        }

        //  Konstruktion

        //////////////////////////////////////////////////////////////////////////
        //----------------------------- öffentlich ------------------------------
        //////////////////////////////////////////////////////////////////////////
        public BT_KundenrechnerOF()
        {
            Init();
        }

        /// <summary>
        /// Wraps existing data without calling Init, so vielenDankSeite keeps its default false and
        /// the normal workflow applies.
        /// </summary>
        public BT_KundenrechnerOF(BT_TAA taa)
            : base(taa)
        {
            ueberschrift = GetRahmenKundenrechner().Ueberschrift;
            SetzeInfoVersionKundenrechner(true);
            SetBeratungsbogenJN(false);
        }

        //--------------------------------------- prüfen und senden -----------
        private bool DatenAendernButtonGedrueckt { get; set; }
        private bool EleSendenButtonGedrueckt { get; set; }

        /// <summary>
        /// Resets the calculator to a fresh application. It holds one sales product with a new Guid
        /// and one customer person, whose PartnerID is also set as policyholder. The thank-you
        /// state is cleared and the module version recorded.
        /// </summary>
        public void Init()
        {
            // Cleared before GetRahmenKundenrechner, because that call builds the workflow and
            // GetWorkFlow reads this flag.
            vielenDankSeite = false;
            ueberschrift = GetRahmenKundenrechner().Ueberschrift;
            // generieren neuen Datensatz
            var antrag = new BT_Antrag
            {
                Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>
                {
                    new BT_Verkaufsprodukt {ID = Guid.NewGuid().ToString()}
                }
            };
            Daten = antrag;
            SetzeInfoVersionKundenrechner(true);
            // Kunden anlegen
            var kunde = new BT_Person
            {
                PartnerID = Guid.NewGuid().ToString()
            };

            // The policyholder is linked only through the customer's PartnerID; the person object
            // itself is stored in the partner list.
            antrag.Versicherungsnehmer = new BT_Versicherungsnehmer {PartnerID = kunde.PartnerID};
            antrag.Partner.Add(kunde);


           Erfassungsversion = BT_Version.GetModulVersion(Modul.Kranken_Antrag);
           SetBeratungsbogenJN(false);
        }

        /// <summary>
        /// Frame for the calculator page: the current workflow plus a two-step instruction block.
        /// </summary>
        public override RahmenKundenrechner GetRahmenKundenrechner()
        {
            return new RahmenKundenrechner
            {
                Workflow = this.GetWorkFlow(),
                Anleitung = new Anleitung
                {
                    Ueberschrift = "So funktioniert's",
                    Arbeitsschritte = new List<string>
                    {
                        "1. Mit wenigen Angaben Ihren persönlichen Beitrag berechnen",
                        "2. Versicherung direkt online abschließen"
                        }
                    }
            };
        }

        /// <summary>
        /// Workflow steps. In thank-you mode there is a single "Abschluss" step without buttons.
        /// Otherwise there are four steps, Angebot, Versicherungsschutz, Antrag and Abschluss,
        /// whose EfiName values are the keys SetWert dispatches on.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            var ergebnis = new List<WorkFlowSchrittDaten>();
            if(vielenDankSeite)
            {
                ergebnis.Add(new WorkFlowSchrittDaten
                {
                    DisplayName = "Prüfen und Senden",
                    EfiName = "Abschluss",
                    WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.normal,
                    IstVoreinstellungsSeite = false,
                    WeiterButton = null,
                    ZurueckButton = null
                });
            }
            else
            {
                ergebnis.Add(new WorkFlowSchrittDaten
                    {
                        DisplayName = "Angaben zur Beitragsberechnung",
                        EfiName = "Angebot",
                        WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.normal,
                        IstVoreinstellungsSeite = false,
                        WeiterButton = "Jetzt Ihren Beitrag berechnen",
                        ZurueckButton = ""
                    });
                ergebnis.Add(new WorkFlowSchrittDaten
                {
                    DisplayName = "Ihr Versicherungsschutz",
                    EfiName = "Versicherungsschutz",
                    WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.normal,
                    IstVoreinstellungsSeite = false,
                    WeiterButton = "Jetzt Antrag starten",
                    ZurueckButton = "zurück zu Angaben"
                });
                ergebnis.Add(new WorkFlowSchrittDaten
                {
                    DisplayName = "Persönliche Angaben",
                    EfiName = "Antrag",
                    WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.normal,
                    IstVoreinstellungsSeite = false,
                    WeiterButton = "Weiter zu Prüfen und Senden",
                    ZurueckButton = "zurück zu Versicherungsschutz"
                });
                ergebnis.Add(new WorkFlowSchrittDaten
                {
                    DisplayName = "Prüfen und Senden",
                    EfiName = "Abschluss",
                    WorkFlowSchritt = Basis.BT_Enumerationen.BT_WorkFlowSchritt.normal,
                    IstVoreinstellungsSeite = false,
                    WeiterButton = "Weiter zu Prüfen und Senden",
                    ZurueckButton = "zurück zu Versicherungsschutz"
                });
            }
            return ergebnis;
        }

        /// <summary>
        /// sendet den Antrag und verschickt die Bestätigung per mail
        /// </summary>
        protected IEnumerable<IBT_Meldung> ElaSenden(string _betreff, string _text)
        {
            // Messages for both pages are created if missing and emptied, so nothing from an
            // earlier attempt remains.
            if (Meldungen == null)
            {
                Meldungen = new BT_List<IBT_Meldung>();
            }
            Meldungen.Clear();

            if (meldungenFuerVielenDankSeite == null)
            {
                meldungenFuerVielenDankSeite = new BT_List<IBT_Meldung>();
            }
            meldungenFuerVielenDankSeite.Clear();

            // Download-Ordner
            var ziel = DownloadFolder();
            // With a null folder, the string concatenations below yield bare file names.
            if (ziel != null && !Directory.Exists(ziel))
            {
                Directory.CreateDirectory(ziel);
            }
            var pdfXmlZielDatei = ziel + ZielPdfDateiname;
            // The consumer-information PDF uses the same file name with a "vvgInfo" prefix.
            var pdfXmlZielDateiVvg = ziel + "vvgInfo" + ZielPdfDateiname;

            // Pdfs erzeugen
            Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren._0;
            // At least one broker entry must exist before index 0 is written below.
            if (Daten.Vermittler == null)
            {
                Daten.Vermittler = new BT_List<BT_Vermittler>();
            }
            if (Daten.Vermittler.Count == 0)
            {
                Daten.Vermittler.Add(new BT_Vermittler());
            }
            // The same fixed number is written as both broker number and service office.
            Daten.Vermittler[0].VermittlernummerVU = "658030001";
            Daten.Vermittler[0].SetBetreuungsstelle("658030001");

            Antrag.EinwilligungInformationsanfrage = true;
            Antrag.Antragsdatum_DateTime = DateTime.Today;
            // Only filled when unset; this class returns null from EntbindungSchweigepflicht, so a
            // derived calculator has to supply a value.
            if(Antrag.EntbindungSchweigepflicht == null)
                Antrag.EntbindungSchweigepflicht = EntbindungSchweigepflicht();


            // Writes the application and consumer-information PDFs to the two paths above; both
            // are used as mail attachments later.
            ErzeugeKundenrechnerDruckausgabe(pdfXmlZielDatei, pdfXmlZielDateiVvg);

            // XML vom Antrag
            using (var mstream = new MemoryStream())
            {
                var blAntrag = new BT_Basis(TAA);
                blAntrag.XmlSchreiben(mstream);
                // The stream is rewound after writing, so ReadToEnd reads the XML from the
                // beginning as UTF-8.
                mstream.Seek(0, SeekOrigin.Begin);

                var streamreader = new StreamReader(mstream, Encoding.UTF8);
                var xmlOldstyle = streamreader.ReadToEnd();
            }

            // senden
            var sssXmlPfad = "";
            try
            {
                var blAntrag = new BT_Basis();

                // The submission file sits next to the PDF; "antrag.pdf" becomes "antrag.sss.xml".
                sssXmlPfad = pdfXmlZielDatei.Replace(".pdf", ".sss.xml");

                // Cleared before sending, so a failed submission leaves the normal workflow in
                // place.
                vielenDankSeite = false;

                blAntrag.AntragSenden(sssXmlPfad, false);

                // File.Delete does not throw for a missing file, so the cleanup also works when no
                // file was written.
                File.Delete(sssXmlPfad);
            }
            catch (BT_Exception)
            {
                File.Delete(sssXmlPfad);
                File.Delete(pdfXmlZielDatei);
                File.Delete(pdfXmlZielDateiVvg);
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Geschaeftliche_Randbedingung_nicht_erfuellt, BT_ST_Meldung.KeineInformationsmeldung,
                                         "Ihr Antrag konnte nicht übertragen werden. Bitte versuchen sie es zu einem späteren Zeitpunkt noch einmal."));
                // Failed submission: one message is returned, the thank-you list stays empty and
                // the flag stays false.
                return Meldungen;
            }

            var pdfXmlZielDateiVerschlüsselt = ziel + "verschl" + ZielPdfDateiname;
            var pdfXmlZielDateiVvgVerschlüsselt = ziel + "verschlVvgInfo" + ZielPdfDateiname;
            // bestätigungsmail
            try
            {
                // Set before encryption and mailing, so the thank-you page follows a successful
                // submission even when the mail fails.
                vielenDankSeite = true;

                // Each PDF is copied into a separate encrypted file, protected with the password
                // from GetPasswort.
                PdfHelfer.SetzePasswort(pdfXmlZielDatei, pdfXmlZielDateiVerschlüsselt, GetPasswort());
                PdfHelfer.SetzePasswort(pdfXmlZielDateiVvg, pdfXmlZielDateiVvgVerschlüsselt, GetPasswort());

                var blAntrag = new BT_Basis();

                var attachments = new[] {pdfXmlZielDateiVerschlüsselt, pdfXmlZielDateiVvgVerschlüsselt};
                // Labels pair with the attachments by position: the first is the application, the
                // second the consumer information.
                var attachmentLabels = new[] { "Antragsdokumentation.pdf", "Verbraucherinformationen.pdf" };
                // The body is the given text followed by the fixed footer, which explains how to
                // open the encrypted files.
                blAntrag.EmailSenden(VersicherungsNehmer.EMail(), GetEmailAbsender(), GetEmailNameAbsender(), _betreff, _text + GetEmailTextEnde(), attachments, attachmentLabels);

            }
            catch (Exception ex)
            {
                File.Delete(sssXmlPfad);
                File.Delete(pdfXmlZielDatei);
                File.Delete(pdfXmlZielDateiVvg);
                File.Delete(pdfXmlZielDateiVerschlüsselt);
                File.Delete(pdfXmlZielDateiVvgVerschlüsselt);
                
                meldungenFuerVielenDankSeite.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Geschaeftliche_Randbedingung_nicht_erfuellt, BT_ST_Meldung.KeineInformationsmeldung,
                                   "Leider konnten wir keine Bestätigungsmail versenden. Bei Fragen zu ihrer Versicherung wenden Sie sich bitte an...."));
                meldungenFuerVielenDankSeite.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Geschaeftliche_Randbedingung_nicht_erfuellt, BT_ST_Meldung.KeineInformationsmeldung, "" + ex.Message + ex.InnerException));
                return Meldungen;
            }
            // Success: one confirmation message for the thank-you page, then all local files are
            // removed.
            meldungenFuerVielenDankSeite.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Bestaetigungsmeldung, BT_ST_Meldung.Antrag_erfolgreich_eingereicht, "Sie erhalten in Kürze eine Bestätigung Ihres Antrags und weitere Informationen in Ihrem Email-Postfach."));

            // Dateien entfernen
            File.Delete(pdfXmlZielDatei);
            File.Delete(pdfXmlZielDateiVvg);
            File.Delete(pdfXmlZielDateiVerschlüsselt);
            File.Delete(pdfXmlZielDateiVvgVerschlüsselt);

            return Meldungen;
        }

        /// <summary>
        /// Virtual so a derived calculator can use its own sender address and name.
        /// </summary>
        public virtual string GetEmailAbsender()
        {
            return "noreply@kv-versicherer.example";
        }

        public virtual string GetEmailNameAbsender()
        {
            return "EVRIDEX Krankenversicherung";
        }

        /// <summary>
        /// Draws an application number from the configured number service and stores it as the
        /// process number. Travel products take priority, then products with NPV, and everything
        /// else uses the remaining number range.
        /// </summary>
        public void HoleAntragsnummer()
        {
            // Nummer holen
            var splitService = new Service_SplitService();
            splitService.DatenbasisKonfiguration = BT_Konfiguration.GetKonfiguration<BT_CalneDexOrderCheckKonfiguration>("AntragsnummernvergabeKundenrechner");
            // Every product in the first sales product must be a health product; the as-cast
            // yields null for any other product.
            if (TAA.Verkaufsprodukt[0].Produkt.Any(_k => (_k as BT_KrankenProdukt).IstAuslandsreise()))
            {
                Daten.VorgangsnummerVU = splitService.GetKVAntragsnummer(Service_SplitService.NummernkreisKV.AR);
                return;
            }
            if (TAA.Verkaufsprodukt[0].Produkt.Any(_k => (_k as BT_KrankenProdukt).HatNPV()))
            {
                Daten.VorgangsnummerVU = splitService.GetKVAntragsnummer(Service_SplitService.NummernkreisKV.NPV);
                return;
            }
            Daten.VorgangsnummerVU = splitService.GetKVAntragsnummer(Service_SplitService.NummernkreisKV.Rest);
        }

        /// <summary>
        /// Overridable default subject and body text for the confirmation mail.
        /// </summary>
        public virtual string GetEmailBetreff()
        {
            return "Ihre Versicherung";
        }
        public virtual string GetEmailText()
        {
            return "Sehr geehrter Kunde, \n...";
        }
        /// <summary>
        /// Footer appended to every confirmation mail. Its instructions describe the password
        /// produced by GetPasswort: the account number without leading zeros.
        /// </summary>
        public string GetEmailTextEnde()
        {
            return Environment.NewLine + Environment.NewLine +
                   "Aus Datenschutzgründen ist die Antragsdokumentation im Anhang verschlüsselt. Zum Öffnen der Datei gehen Sie bitte wie folgt vor:" +
                   Environment.NewLine + "1. Mit Doppelklick auf die Datei öffnet sich ein Fenster zur Eingabe des Passworts." +
                   Environment.NewLine + "2. Bitte geben Sie hier aus Ihrer genannten Bankverbindung die Kontonummer ohne führende 0 ein." +
                   Environment.NewLine + "3. Nach Bestätigung wird die Datei entschlüsselt und kann von Ihnen angesehen, gespeichert oder ausgedruckt werden." +
                   Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine + "Hinweis: Eine direkte Antwort auf diese Email ist nicht möglich." + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                   "Mit freundlichen Grüßen" + Environment.NewLine +
                   "EVRIDEX Krankenversicherung AG" + Environment.NewLine +
                   "Kundenbetreuung" + Environment.NewLine + Environment.NewLine +
                   "Musterstraße 1, 00000 Musterstadt" + Environment.NewLine +
                   "Tel. 0000 000-0, Fax -0000" + Environment.NewLine +
                   "E-Mail: antrag@kv-versicherer.example" + Environment.NewLine +
                   "http://www.kv-versicherer.example" + Environment.NewLine;
        }

        /// <summary>
        /// Password for the PDFs: the policyholder's first bank account number with leading zeros
        /// removed, so "0012345" becomes "12345". At least one bank connection is required.
        /// </summary>
        public virtual string GetPasswort()
        {
            return VersicherungsNehmer.Bankverbindung[0].Kontonummer.TrimStart('0');
        }

        /// <summary>
        /// Pairs each benefit with an empty info text; the default Leistungen yields one pair of
        /// two empty strings.
        /// </summary>
        public virtual List<Tuple<string,string>> LeistungenMitInfos()
        {
            var loleistungen = Leistungen();
            var listEntries = new List<Tuple<string, string>>();
            for (var i = 0; i < loleistungen.Length; i++)
            {
                listEntries.Add(new Tuple<string, string>(loleistungen[i],""));
            }
            return listEntries;
        }
        /// <summary>
        /// Default benefit list with one empty entry; derived calculators override it with real
        /// benefit texts.
        /// </summary>
        public virtual string[] Leistungen()
        {
            return new[] { "" };
        }

        /// <summary>
        /// Default with no VVG contents; the list is passed to the closing-page builder in
        /// GetAbschlussErfassungsfelder.
        /// </summary>
        public virtual List<string> InhalteVVG()
        {
            return new List<string>();
        }
        /// <summary>
        /// Default of null, which leaves the consent field unset in ElaSenden unless overridden.
        /// </summary>
        public virtual bool? EntbindungSchweigepflicht()
        {
            return null;
        }
    }
}
