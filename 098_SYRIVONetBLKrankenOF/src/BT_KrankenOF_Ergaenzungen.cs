using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragKrankenOF;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, Basis.IBT_Oberflaechensteuerung, Basis.IBT_Druck
    {
        #region Daten

        #region Wechsel privat zur EVRIDEX Krankenversicherung

        /// <summary>
        /// Builds the transfer-value section under the given group. The yes/no certificate question
        /// is always added. The identification fields and the health and long-term care blocks
        /// follow only when the early-exit check further down does not end the method.
        /// </summary>
        protected void AddWechselKrankenVEfis(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_KrankenProdukt produkt)
        {
            // The section node is attached to the caller's group before any children, so an early
            // return still leaves the section with its certificate question in place.
            BT_ErfassungsfeldInfo gruppeKKWechsel = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKrankenkassenwechsel", "Wechsel PKV zur EVRIDEX KV");
            gruppe.Add(gruppeKKWechsel);

            var bescheinigungJN = BT_ErfassungsfeldFabrik.InfoBool("BescheinigungJN", "Liegt die Bescheinigung des Vorversicherers über die Höhe der Übertragungswerte vor?");
            // Among the fields built here, only the certificate question sets UpdateNoetig.
            bescheinigungJN.UpdateNoetig = true;

            // The hint is attached only while the base class reports no certificate for this
            // person; once one exists, the question appears without a message.
            if (!base.BescheinigungUebertragungswerteVorhanden(person))
            {
                // Hinweis, wenn Bescheinigung noch nicht vorhanden
                var meldungenBescheinigung = new List<IBT_Meldung>();
                var fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                meldungenBescheinigung.Add(fabrik.GetBT_Meldung(BT_ST_Meldungsart.I, BT_ST_Meldung.Allgemeiner_Hinweis, Resources.HinweisUebertragungswerte));
                // The list holds exactly one message, so FirstOrDefault hands that message to the
                // field.
                bescheinigungJN.AddMeldung(meldungenBescheinigung.FirstOrDefault());
            }


            bescheinigungJN.AddTo(gruppeKKWechsel, person, GetWertPersonObj, SetWertPersonObj);

            // wenn es schon einen Datensatz aus der Bestandsübernahme gibt, dann folgende Felder einfach überspringen
            if (person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any(daten => daten.Uebertragungswerte != null && daten.Uebertragungswerte.Kranken != null) &&
                person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any(daten => daten.Uebertragungswerte != null && daten.Uebertragungswerte.Pflege != null) ||
                UebertagungswertGeschaezt(person.PartnerID))
            {
                // Because && binds tighter than ||, the method stops when the person's partner
                // data hold both a health and a care transfer value, possibly in different
                // BT_Partnerdaten entries. It also stops whenever UebertagungswertGeschaezt
                // returns true for the partner ID. Either way, only the certificate question
                // remains in the section.
                return;
            }

            var gruppeOBgrundsLeistungen = BT_ErfassungsfeldFabrik.InfoOberpunkt("Ordnungsbegriff", "Ordnungsbegriff");
            // Assigning Kennzeichen replaces the flag set with Enabled alone, whereas the two
            // value groups below use AddKennzeichen and keep whatever flags the factory gave them.
            gruppeOBgrundsLeistungen.Kennzeichen = BT_Kennzeichen.Enabled;
            gruppeKKWechsel.Add(gruppeOBgrundsLeistungen);

            // A node of type None that holds no value itself; it gathers the four identification
            // fields under their combined caption.
            var gruppeAllgemein = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "UebertragungswerteAllgemein",
                AnzeigeText = "VU-Nr./Vers-Nr./Pers-Nr./KV-Nr.",
                Uid = "UebertragungswerteAllgemein",
                Typ = BT_Typ.None,
                PflichtFeld = false,
            };
            gruppeKKWechsel.Add(gruppeAllgemein);

            var VUNummer = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "VersicherungsUnternehmenNr",
                AnzeigeText = "VU-Nr.",
                Uid = "VersicherungsUnternehmenNr",
                PflichtFeld = true,
            };

            // Bestimmte die maximal zulässige Eingabelänge der im BT_Versicherungsunternehmen.Nummer definierten Länge
            VUNummer.SetMaxLaenge("Nummer", typeof(BT_Versicherungsunternehmen));

            // VU number, policy number and person number are mandatory and length-limited; the KV
            // number added last is optional and gets no length limit here.
            VUNummer.AddTo(gruppeAllgemein, person, GetWertPersonObj, SetWertPersonObj);

            var versicherungsNr = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "VersicherungsNr",
                AnzeigeText = "Vers-Nr.",
                Uid = "VersicherungsNr",
                PflichtFeld = true,
            };

            // Bestimmte die maximal zulässige Eingabelänge der im BT_Vertragsnummer.Versicherungsscheinnummer definierten Länge
            versicherungsNr.SetMaxLaenge("Versicherungsscheinnummer", typeof(BT_Vertragsnummer));

            versicherungsNr.AddTo(gruppeAllgemein, person, GetWertPersonObj, SetWertPersonObj);

            var pers = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "PersonNr",
                AnzeigeText = "Pers-Nr. (4-stellig)",
                Uid = "PersonNr",
                PflichtFeld = true,
            };

            // Bestimmte die maximal zulässige Eingabelänge der im BT_Uebertragungswerte.PersonNummer definierten Länge
            pers.SetMaxLaenge("PersonNummer", typeof(BT_Uebertragungswerte));

            pers.AddTo(gruppeAllgemein, person, GetWertPersonObj, SetWertPersonObj);

            var kvNr = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "KrankenversicherungsNr",
                AnzeigeText = "KV-Nr.",
                Uid = "KrankenversicherungsNr",
                PflichtFeld = false,
            };
            kvNr.AddTo(gruppeAllgemein, person, GetWertPersonObj, SetWertPersonObj);

            var gruppeGrundLeistKV = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSubstitutiveKrankenversicherung", "Übertragungswert für die substitutive Krankenversicherung");
            gruppeGrundLeistKV.AddKennzeichen(BT_Kennzeichen.Enabled);
            gruppeKKWechsel.Add(gruppeGrundLeistKV);

            // The health and care end-of-cover dates both default to the same product start date.
            var versicherungsendeKv = BT_ErfassungsfeldFabrik.InfoDatum("VersicherungsendeKv", "Zum Versicherungsende");
            versicherungsendeKv.StandardWert = base.Verkaufsprodukt.Beginn_DateTime;      // Vorbelegt mit Produktbeginn
            versicherungsendeKv.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            // Every amount field in both blocks is optional, carries the unit EUR and defaults to
            // 0.0m.
            var hoeheUebertragungswerteKV = BT_ErfassungsfeldFabrik.InfoDecimal("HoeheUebertragungswerteKV", "Tatsächliche Höhe des Übertragungswertes");
            hoeheUebertragungswerteKV.Einheit = "EUR";
            hoeheUebertragungswerteKV.StandardWert = 0.0m; 
            hoeheUebertragungswerteKV.PflichtFeld = false;
            hoeheUebertragungswerteKV.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            // The Neubestand header sits in the health group. The three amounts after it are
            // attached to the health group directly, not to the header. One or two leading tabs in
            // their labels mark the nesting, so the third amount reads as part of the second.
            var gruppeNeubestandKV = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftNeubestand", "Davon aus Neubestand:");
            gruppeNeubestandKV.Kennzeichen = BT_Kennzeichen.Enabled;
            gruppeGrundLeistKV.Add(gruppeNeubestandKV);

            var substitutiveKrankenversicherungNeubestand = BT_ErfassungsfeldFabrik.InfoDecimal("SubstitutiveKrankenversicherungNeubestand", "\tAus der substitutiven Krankenversicherung");
            substitutiveKrankenversicherungNeubestand.Einheit = "EUR";
            substitutiveKrankenversicherungNeubestand.StandardWert = 0.0m;
            substitutiveKrankenversicherungNeubestand.PflichtFeld = false;
            substitutiveKrankenversicherungNeubestand.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            var zuschlagGesetzlicherNeubestand = BT_ErfassungsfeldFabrik.InfoDecimal("ZuschlagGesetzlicherNeubestand", "\tMittel aus dem gesetzlichen Zuschlag nach § 149 VAG");
            zuschlagGesetzlicherNeubestand.Einheit = "EUR";
            zuschlagGesetzlicherNeubestand.PflichtFeld = false;
            zuschlagGesetzlicherNeubestand.StandardWert = 0.0m;
            zuschlagGesetzlicherNeubestand.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            var beitragsstabilisierendNeubestand = BT_ErfassungsfeldFabrik.InfoDecimal("BeitragsstabilisierendNeubestand", "\t\tDavon wiederum nach § 150 (3) VAG beitragsstabilisierend eingesetzt");
            beitragsstabilisierendNeubestand.Einheit = "EUR";
            beitragsstabilisierendNeubestand.PflichtFeld = false;
            beitragsstabilisierendNeubestand.StandardWert = 0.0m;
            beitragsstabilisierendNeubestand.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            var sonstigerAbzugKranken = BT_ErfassungsfeldFabrik.InfoDecimal("SonstigerAbzugKranken", "Sonstiger Abzug Krankenversicherung");
            sonstigerAbzugKranken.Einheit = "EUR";
            sonstigerAbzugKranken.PflichtFeld = false;
            sonstigerAbzugKranken.StandardWert = 0.0m;
            // Unlike its siblings, this field goes through the AddTo overload that also takes its
            // default value, here 0.0m.
            sonstigerAbzugKranken.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, sonstigerAbzugKranken.StandardWert, SetWertPersonObj);

            // The deductible start date has no default, unlike the two end-of-cover dates.
            var beginnSbStufe = BT_ErfassungsfeldFabrik.InfoDatum("BeginnSbStufe", "Beginndatum der SB-Stufe im Basistarif");
            beginnSbStufe.PflichtFeld = false;
            beginnSbStufe.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            var hoeheSbStufe = BT_ErfassungsfeldFabrik.InfoDecimal("HoeheSbStufe", "Höhe der SB-Stufe im Basistarif");
            hoeheSbStufe.Einheit = "EUR";
            hoeheSbStufe.PflichtFeld = false;
            hoeheSbStufe.StandardWert = 0.0m;
            hoeheSbStufe.AddTo(gruppeGrundLeistKV, person, GetWertPersonObj, SetWertPersonObj);

            // The care block follows the health block's pattern. It holds an end date defaulting
            // to product start and the actual transfer value, then a reference value, another
            // deduction and the start of mandatory care cover.
            var gruppeGrundLeistPV = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegepflichtversicherung", "Übertragungswert für die Pflegepflichtversicherung");
            gruppeGrundLeistPV.AddKennzeichen(BT_Kennzeichen.Enabled);
            gruppeKKWechsel.Add(gruppeGrundLeistPV);

            var versicherungsendePv = BT_ErfassungsfeldFabrik.InfoDatum("VersicherungsendePv", "Zum Versicherungsende");
            versicherungsendePv.StandardWert = base.Verkaufsprodukt.Beginn_DateTime;      // Vorbelegt mit Produktbeginn
            // Only the care end date carries the Aktualisiert flag; the health end date does not.
            versicherungsendePv.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            versicherungsendePv.AddTo(gruppeGrundLeistPV, person, GetWertPersonObj, SetWertPersonObj);

            var hoeheUebertragungswertePV = BT_ErfassungsfeldFabrik.InfoDecimal("HoeheUebertragungswertePV", "Tatsächliche Höhe des Übertragungswertes");
            hoeheUebertragungswertePV.Einheit = "EUR";
            hoeheUebertragungswertePV.PflichtFeld = false;
            hoeheUebertragungswertePV.StandardWert = 0.0m;
            hoeheUebertragungswertePV.AddTo(gruppeGrundLeistPV, person, GetWertPersonObj, SetWertPersonObj);

            var referenzwertPflege = BT_ErfassungsfeldFabrik.InfoDecimal("ReferenzwertPflege", "Referenzwert Pflegepflichtversicherung");
            referenzwertPflege.Einheit = "EUR";
            referenzwertPflege.PflichtFeld = false;
            referenzwertPflege.StandardWert = 0.0m;
            referenzwertPflege.AddTo(gruppeGrundLeistPV, person, GetWertPersonObj, SetWertPersonObj);

            var sonstigerAbzugPflege = BT_ErfassungsfeldFabrik.InfoDecimal("SonstigerAbzugPflege", "Sonstiger Abzug Pflegepflichtversicherung");
            sonstigerAbzugPflege.Einheit = "EUR";
            sonstigerAbzugPflege.PflichtFeld = false;
            sonstigerAbzugPflege.StandardWert = 0.0m;
            sonstigerAbzugPflege.AddTo(gruppeGrundLeistPV, person, GetWertPersonObj, SetWertPersonObj);

            var beginnPflegePflichtV = BT_ErfassungsfeldFabrik.InfoDatum("BeginnPflegePflichtV", "Beginn Pflegepflichtversicherung");
            beginnPflegePflichtV.PflichtFeld = false;
            beginnPflegePflichtV.AddTo(gruppeGrundLeistPV, person, GetWertPersonObj, SetWertPersonObj);
        }
        #endregion

        #region Tagegeld
        /// <summary>
        /// Returns true for exactly these four keys, compared case-sensitively with ==; any other
        /// key, including null, gives false.
        /// </summary>
        protected bool IstTagegeldEnum(string schluessel)
        {
            return schluessel == "PflegeTagegeldPTFWert1" ||
                   schluessel == "PflegeTagegeldPTFWert2" ||
                   schluessel == "PflegeTagegeldPTFWert3" ||
                   schluessel == "PflegeTagegeldPTSWert";
        }
        #endregion

        /// <summary>
        /// Returns one error message for each listed tariff whose daily-allowance amount is not
        /// divisible by five. A null product gives null, while a product without the listed tariffs
        /// gives an empty list, so callers meet both results.
        /// </summary>
        protected static List<IBT_Meldung> MeldungenTagegeldSatz(BT_KrankenProdukt kProdukt, List<string> tarifListe)
        {
            // sDurch is both the divisor and the number passed into the message text.
            int sDurch = 5;

            if (kProdukt == null)
            {
                return null;
            }

            // mList stays empty when every tariff either passes or is skipped.
            var mList = new List<IBT_Meldung>();
            var fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;

            // Wenn es noch gar keine Tarife gibt
            if (!kProdukt.HatTarife(tarifListe))
            {
                //keine Prüfung nötig
                return mList;
            }


            // Each entry in tarifListe is checked separately, so an ID listed twice yields its
            // message twice.
            foreach (var tID in tarifListe)
            {
                var tarif = kProdukt.HoleTarif(tID);
                // Tariffs that cannot be found or have no sum/benefit entries are skipped without
                // a message.
                if (tarif == null || tarif.VersicherungssummeOderLeistung == null || (tarif.VersicherungssummeOderLeistung.Count <= 0))
                {
                    continue;
                }

                // Only the first entry that IstTagegeld accepts is checked; further
                // daily-allowance entries of the same tariff are ignored.
                var vs = tarif.VersicherungssummeOderLeistung.FirstOrDefault(vs1 => vs1.IstTagegeld());
                if (vs == null || vs.Wert == null)
                {
                    continue;
                }

                // Example: a value of 40 gives 40 % 5 = 0 and passes, while 42 gives 2 and
                // produces an error for that tariff.
                var mod = vs.Wert % sDurch;
                if (mod == 0 || mod == null)
                {
                    continue;
                }

                // Kind F message; the tariff ID and the divisor are passed as format arguments 0
                // and 1 to the resource text.
                mList.Add(fabrik.GetBT_Meldung(BT_ST_Meldungsart.F, BT_ST_Meldung.Allgemeiner_Hinweis, string.Format(Resources.FehlerTagessatzDurchFuenfTeilbar, tarif.TarifID, sDurch)));
            }

            return mList;
        }


        #region UI

        /// <summary>
        /// Erzeugt eine Gruppe mit einem Button (diese Gruppe kann die Oberflaeche zum Berechnen anzeigen).
        /// </summary>
        /// <param name="anzeigeTextBerechnenButton">Anzeigetext auf dem Button (Standard: Berechnen)</param>
        /// <returns>Gruppe mit ButtonZeile bzw. Button</returns>
        public BT_ErfassungsfeldInfo GetButtonZeileBerechnen(String anzeigeTextBerechnenButton = "Berechnen")
        {
            // Both button-row methods use the key GruppeButtonZeile for the group and
            // ButtonBerechnen for the calculate button, so either row exposes that button under
            // the same key.
            var gruppeB = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            gruppeB.Typ = BT_Typ.None;

            // The calculate action is modelled as a bool field of type Button that
            // starts as false. PreselectSave is set as its only flag, replacing any flags the
            // factory set.
            var btn = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonBerechnen", anzeigeTextBerechnenButton);
            // The Pflichtfeld factory variant is used and the mandatory marker is then cleared, so
            // the button field is not required.
            btn.PflichtFeld = false;
            btn.Typ = BT_Typ.Button;
            btn.Wert = false;
            btn.Kennzeichen = BT_Kennzeichen.SpeichernAlsDialog;
            gruppeB.Add(btn);

            return gruppeB;
        }

        /// <summary>
        /// Builds a row with two buttons: "weitere Eingaben" first and "Berechnen" second, in the
        /// order they are added to the group. The calculate button is set up as in
        /// GetButtonZeileBerechnen, but with a fixed label.
        /// </summary>
        public BT_ErfassungsfeldInfo GetButtonZeileWeitereEingabenBerechnen()
        {
            var gruppeB = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            gruppeB.Typ = BT_Typ.None;

            // Built directly rather than through the factory. Its Uid differs from its key, it
            // starts with a null flag set, and its single DatenPaare entry uses the key as both
            // entry key and value.
            var btnWE = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "ButtonWeitereEingaben",
                AnzeigeText = "weitere Eingaben",
                Uid = "weitereEingabenBtn",
                Typ = BT_Typ.Button,
                PflichtFeld = false,
                Wert = false,
                DatenPaare = new List<BT_AuswahlEintrag<string>>() { new  BT_AuswahlEintrag<string>() { Schluessel = "ButtonWeitereEingaben", Wert = "ButtonWeitereEingaben" } },
                Kennzeichen = null,
            };
            // Created here but configured only after the first button has been added; the settings
            // match those in GetButtonZeileBerechnen.
            var btnBW = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonBerechnen", "Berechnen");


            // When the TAA reports AngebotPlus, the first button also gets the Rechtsbuendig flag;
            // otherwise its flags stay as the initializer left them.
            if (this.TAA.IstAngebotPlus())
            {
                btnWE.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
            }

            gruppeB.Add(btnWE);

            btnBW.PflichtFeld = false;
            btnBW.Typ = BT_Typ.Button;
            btnBW.Wert = false;
            btnBW.Kennzeichen = BT_Kennzeichen.SpeichernAlsDialog;
            gruppeB.Add(btnBW);

            return gruppeB;
        }

        #endregion
        #endregion
    }
}
