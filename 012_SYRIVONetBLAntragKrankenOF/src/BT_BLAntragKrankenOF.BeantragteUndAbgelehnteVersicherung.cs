/*
 * Builds the input-field descriptions for one person in a health-insurance application and
 * supplies the adapters that read and write their values. The first builder asks whether private
 * health insurance was applied for or rejected, and adds insurer, reason and date fields whose
 * read-only state depends on the stored previous or secondary insurance record. The second builder
 * adds the private care insurance fields: a contribution-limit choice tied to the spouse's
 * full-cover product, and contribution-free and student-tariff fields for young people, pupils and
 * students. Every field is attached with GetWertSonstigeKrankenversicherungObj as its value
 * source, which checks that the object is a BT_Person and then delegates with the current Antrag.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis.Auswahllisten;

#endregion

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    ///<summary>Krankenantrag Fachkomponente</summary>
    public partial class BT_BLAntragKrankenOF : AntragKranken.BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        /// <summary>Baut die EFI-Felder zum Krankenversicherter auf</summary>
        /// <param name="elternInfo">Info, an die die neue anhaengt</param>
        /// <param name="person">zu dieser Person Seite versatzt an der Person</param>
        private void AddBeantragteUndAbgelehnteVersicherungErfassungsInfo(BT_ErfassungsfeldInfo elternInfo, BT_Person person)
        {
            // Each option uses the same string as key and display text, so the conditions below
            // compare against these exact strings.
            var options = new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>("nein", "nein"),
                new BT_AuswahlEintrag<string>("beantragt", "beantragt"),
                new BT_AuswahlEintrag<string>("abgelehnt", "abgelehnt"),
            };

            // The key "HatabgelehteKv" is reused by both conditions at the end of this method, so
            // renaming it here means changing them too.
            BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("HatabgelehteKv",
                    "Wurde eine private Krankenversicherung beantragt oder eine Beantragte abgelehnt?", options)
                .AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);

            // A null result means no previous or secondary insurance is stored for this partner,
            // and that null decides the read-only flags of the three following fields.
            var beantragteVersicherung = TAA.GetVorNebenVersicherung(person.PartnerID);

            // The insurer choices come from BT_PkvInfo.Liste() and are copied into a list when the
            // field is built.
            var beantragt = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("BeantragtBei",
                "bei", BT_PkvInfo.Liste().ToList());

            //beantragt nur ausfüllbar, wenn beantragt ist aktiv
            if (beantragteVersicherung == null)
            {
                // With no stored record, the insurer field is only shown and cannot be edited.
                beantragt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            beantragt.AddTo(elternInfo, person,  GetWertSonstigeKrankenversicherungObj);

            var ablehnungAn = BT_ErfassungsfeldFabrik.InfoString("AblehnungGrund",
                "Grund der Ablehnung");
            // The reason stays read-only unless a record exists and its Ablehnungsgrund is
            // non-empty.
            if (beantragteVersicherung == null
                || string.IsNullOrEmpty(beantragteVersicherung.Ablehnungsgrund))
            {
                ablehnungAn.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            ablehnungAn.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);

            var ablehnungAm = BT_ErfassungsfeldFabrik.InfoDatumPflicht("DatumderAblenung",
                "Datum der Ablehnung");
            // The date is editable only when the record carries a GekuendigtZum_DateTime value, so
            // a record with a reason but no such value still leaves the date read-only.
            if (beantragteVersicherung == null
                || !beantragteVersicherung.GekuendigtZum_DateTime.HasValue)
            {
                ablehnungAm.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            ablehnungAm.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);

            // The condition holds when the answer is "nein", and it is passed to the base helper
            // for BeantragtBei only.
            var bedingungNein = new BT_EfiBedingung("HatabgelehteKv", BT_Zugriff.Wert, BT_Vergleich.Gleich,
                "nein");

           //sind Pflichtfelder aktiviert?
            BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(elternInfo,
                bedingungNein, new[]{"BeantragtBei"});

            // The condition holds for every answer except "abgelehnt"; for example "beantragt"
            // makes it true for the reason and date fields, while the "nein" condition stays false
            // for BeantragtBei.
            var bedingung = new BT_EfiBedingung("HatabgelehteKv", BT_Zugriff.Wert, BT_Vergleich.Ungleich,
                "abgelehnt");


            //sind Pflichtfelder aktiviert?
            BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(elternInfo,
                bedingung, new[]{"AblehnungGrund", "DatumderAblenung" });
        }
        /// <summary>Baut die Beitragsbegrenzung
        /// PPv auf</summary>
        /// <param name="elternInfo">Info, an die die neue anhaengt</param>
        /// <param name="person">zu dieser Person Seite versatzt an der Person</param>
        private void AddBeitragsbegrenzungPpvErfassungsInfo(BT_ErfassungsfeldInfo elternInfo, BT_Person person, int index)
        {
            // Only the person with index 1 gets the spouse-related field.
            if (index == 1)
            {
                var ehepartner = TAA.GetLebenspartnerEhepartner(person.PartnerID, false);

                if (ehepartner != null)
                {
                    // Takes the first product whose first insured person is the spouse; a product
                    // without insured persons is passed over.
                    var krankenProdukt = TAA.GetKrankenProdukte()
                        .FirstOrDefault(kp => kp.VersichertePerson.FirstOrDefault()?.PartnerID == ehepartner.PartnerID);

                    // The field is added only when the spouse's product is found and counts as
                    // full cover; otherwise nothing is added here.
                    if (krankenProdukt != null && krankenProdukt.IstVollversicherung())
                    {
                        var beitragsbegrenzung = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht(
                            "BeitragsbegrenzungBeiPpvFuerEhegatte",
                            "Beitragsbegrenzung bei privater Pflegeversicherung für Ehegatten und Lebenspartner",
                            BT_PrivatePflegePflichtversicherungAuswahlliste.BeitragsbegrenzungbeiPpv);

                        // For anyone whose marital status is not Ledig_1, the choice is added as
                        // display-only.
                        if (person.Familienstand != BT_ST_Familienstand.Ledig_1)
                        {
                            beitragsbegrenzung.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                        beitragsbegrenzung.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
                    }
                }
            }

            // Together the two tests mean index >= 1, so index 0 or a negative index adds none of
            // these fields.
            if (index > 1
                || index == 1)
            {
                // A person qualifies if born on or after today minus 18 years (born exactly 18
                // years ago still counts), or born strictly after today minus 23 years with a
                // KVBeruf containing "Kind", or with a KVBeruf containing "Schüler" or "Student"
                // at any age; Contains is case-sensitive.
                if (person.Geburtsdatum_DateTime >= DateTime.Today.AddYears(-18)
                    || (person.Geburtsdatum_DateTime > DateTime.Today.AddYears(-23)
                        && person.Berufstaetigkeit != null
                        && person.Berufstaetigkeit.KVBeruf != null
                        && person.Berufstaetigkeit.KVBeruf.Contains("Kind"))
                    || (person.Berufstaetigkeit != null
                        && person.Berufstaetigkeit.KVBeruf != null
                        && (person.Berufstaetigkeit.KVBeruf.Contains("Schüler")
                            || person.Berufstaetigkeit.KVBeruf.Contains("Student"))))
                {
                    // This field is built directly rather than through the factory, and it is
                    // deactivated yet marked mandatory.
                    var beitragBeiSchülerUndStudenten = new BT_ErfassungsfeldInfo<string>()
                    {
                        Schluessel = "BeitragsfreieBeiPpvFuerSchueler",
                        AnzeigeText =
                            "Beitragsfreie private Pflegeversicherung für Kinder, Schüler und Studenten",
                        Kennzeichen = BT_Kennzeichen.Deaktiviert,
                        PflichtFeld = true,
                        AuswahlListe = BT_PrivatePflegePflichtversicherungAuswahlliste.BeitragsfreiefuerSchuelerbeiPpv
                    };
                    beitragBeiSchülerUndStudenten.AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);

                    // The student-tariff flag is added under the same conditions as the
                    // contribution-free field.
                    BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("HatBerechtigungImStudententarif",
                        "Berechtigung im Studententarif der privaten Pflegeversicherung").AddTo(elternInfo, person, GetWertSonstigeKrankenversicherungObj);
                }
            }
        }

        /// <summary>
        /// A null object is passed on as a null partner, and only a non-null object that is not a
        /// BT_Person is rejected; the value itself comes from GetWertSonstigeKrankenversicherung
        /// with the current Antrag.
        /// </summary>
        public object GetWertSonstigeKrankenversicherungObj(BT_ErfassungsfeldInfo _erfassungsfeld, object _partner)
        {
            var partner = _partner as BT_Person;
            if (_partner != null && partner == null)
            {
                // The error message comes from the shared message factory, is logged in the BL
                // area and then thrown, so the caller gets a BT_Exception instead of a null
                // partner.
                var msg = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    "GetWertSonstigeKrankenversicherung benötigt BT_Person");
                var e = new BT_Exception(msg);
                Log4BT.Fehler(BT_LogBereich.BL, e, "GetWertSonstigeKrankenversicherung benötigt BT_Person");
                throw e;
            }
            return GetWertSonstigeKrankenversicherung(_erfassungsfeld, partner, Antrag);
        }

        /// <summary>
        /// Schreibt ein Erfassungsfeld der sonstigen Kranken- und Pflegeversicherungen in die Person;
        /// Gegenstück zu GetWertSonstigeKrankenversicherungObj, mit derselben Prüfung des Objekts.
        /// </summary>
        public void SetWertSonstigeKrankenversicherungObj(BT_ErfassungsfeldInfo _erfassungsfeld, object _partner)
        {
            var partner = _partner as BT_Person;
            // The check is the same as in the getter: null passes through, and any other
            // non-BT_Person object is logged and thrown.
            if (_partner != null && partner == null)
            {
                var msg = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    "SetWertSonstigeKrankenversicherung benötigt BT_Person");
                var e = new BT_Exception(msg);
                Log4BT.Fehler(BT_LogBereich.BL, e, "SetWertSonstigeKrankenversicherung benötigt BT_Person");
                throw e;
            }
            // The write goes through SetWertSonstigeKrankenversicherung with the same Antrag the
            // getter reads from.
            SetWertSonstigeKrankenversicherung(_erfassungsfeld, partner, Antrag);
        }
    }
}
