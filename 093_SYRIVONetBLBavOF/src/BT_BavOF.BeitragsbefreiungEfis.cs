/*
 * Builds the input fields for the premium waiver of the bAV product and supplies a getter/setter
 * pair for the surplus-use choice of the main ArbeitskraftAbsicherung. AddBeitragsbefreiungEfis
 * fills a given expander in this order: occupational group fields, then optionally the occupation
 * fields and scoring questions, then protection and scope of benefits, and, unless the premium is
 * single, the waiver end age with bounds from BT_VersichertBisAlterBuz. GetWertZVSSerienangebot
 * and SetWertZVSSerienangebot read and write UeberschussverwendungVorLeistung, and the getter also
 * overwrites it for Direktversicherung.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung;
//USING_CUSTOM //{{USCU-CA-a92d1bf6-e480-48e8-9ea5-ed864e481baf-START}}
using System.Collections.Generic;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

//{{USCU-CA-a92d1bf6-e480-48e8-9ea5-ed864e481baf-ENDE}}
//USING_CUSTOM

namespace SYRIVO.Net.BL.BavOF
{

    /// <summary>
    /// Repräsentation einer OF-Snittstelle im Bereich bAV auf Basis der SYRIVO.Net.DM Schnittstelleninfos.
    /// 
    /// </summary>
    public partial class BT_BavOF : SYRIVO.Net.BL.BAV.BT_BAV, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {
        //MEMBER_CUSTOM //{{USCU-CA-caa4ece7-bfd0-4aae-8054-7d4f067b9c7c-START}}

        /// <summary>
        /// Beitragsbefreiung Efis
        /// </summary>
        /// <param name="expanderBuz">vorhandener Expander</param>
        /// <param name="produkt"></param>
        /// <param name="vp"></param>
        /// <param name="pruefen"></param>
        private void AddBeitragsbefreiungEfis(
                                                                                             BT_ErfassungsfeldInfo expanderBuz,
                                                                                             BT_Produkt produkt,
                                                                                             BT_Person vp,
                                                                                             bool pruefen)
        {
            // The main insurance is read once and used both for the scoring questions and for the
            // single-premium check further down.
            BT_Elementarprodukt elementarProdukt = produkt.GetHauptVersicherung();
            bool createBuz = true;
            // AddBerufsgruppenEfis can clear createBuz through ref; then no occupation fields are
            // added and BuzLeistungsUmfangEfi stays null for the error check below.
            AddBerufsgruppenEfis(expanderBuz, ref createBuz);  //Schlüsselzahlenefi
            BT_ErfassungsfeldInfo BuzLeistungsUmfangEfi = null;
            if (createBuz)  //wenn Funktion nicht rausgesprungen ist...
            {
                AddBerufsstandEfi(expanderBuz);  //nur für Berufsgruppe "Especially Licensed", "Angestelle", sonst wird sie vorher rausgesprungen
                //Beruf.
                BuzLeistungsUmfangEfi = AddBerufEfi(expanderBuz, vp);
                BLLebenOF.BerufsgruppenScoringWeitereFragenHinzufuegen(expanderBuz, elementarProdukt, vp, pruefen, true);           
            }

            //BU Schutz
            BT_LebenEfiFactory.BUVersicherungsSchutzEfi(produkt).AddTo(expanderBuz, GetWertBuz, SetWertBuz);  //Buz schon drin?

            // The occupation criteria of the insured person feed the scope list built in the else
            // branch.
            BT_Berufkriterien berufsKriterien = BT_LebenBerufe.GetBerufkriterien(vp);

          
             // The scope field is built here by hand; its default is the standard scope value
             // converted to its string form.
             BT_ErfassungsfeldInfo<string> BuzLeistungsUmfangEfiX = new BT_ErfassungsfeldInfo<string>()
             {
                 Schluessel = "BuzLeistungsumfang",
                 AnzeigeText = "Leistungsumfang",
                 StandardWert = BT_BUVersicherungsSchutzInfo.StandardWertLeistungsUmfang.Wert.ToString(),
                 PflichtFeld = true,
                 UpdateNoetig = true
             };
            
             //BUZ nur Basis
             if (IstSerienangebotBAV  &&
                 (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung ||
                  (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse && this.IstAuslagerung)))
             {
                 // Serienangebot with Direktversicherung, or Pensionskasse with Auslagerung,
                 // offers Komfort as the only entry; every other case computes the list from
                 // product, person, user and criteria, and any messages go into a list that is
                 // discarded.
                 BuzLeistungsUmfangEfiX.AuswahlListe = new List<BT_AuswahlEintrag<string>>()
                 {
                     BT_BULeistungsumfangInfo.Komfort.AuswahlEintrag()
                 };
             }
             else
             {
                 //Erstellen der Auswahlliste für den bAV-Vertrag
                 BuzLeistungsUmfangEfiX.AuswahlListe = BT_BULeistungsumfangInfo.Liste(
                     produkt,
                     vp,
                     new List<SYRIVO.Net.Global.Meldung.IBT_Meldung>(),
                     this.AktuellerBenutzer,
                     berufsKriterien).ToList();
             }

            // An empty list gets a placeholder with key "null" and empty text, so the field is
            // never added without entries.
            if (!BuzLeistungsUmfangEfiX.AuswahlListe.Any())
                BuzLeistungsUmfangEfiX.AuswahlListe.Add(new BT_AuswahlEintrag<string>("null", ""));
            BuzLeistungsUmfangEfiX.AddTo(expanderBuz, GetWertBuz, SetWertBuz);

            // The scope check is attached as a message only when pruefen is set.
            if (pruefen)
                BT_DMSchnittstelleErweiterungen.AddMeldung(BuzLeistungsUmfangEfiX, PruefeBuzLeistungsumfang(produkt, vp));

            //Fuer EA kein BuzEndalter, BuzBUUVbL abfragen
            if (elementarProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // For a single premium the method ends here, so no end-age field is created and
                // nothing is queued in post.
                return;
            }

            BT_ErfassungsfeldInfo<int?> BuzEndalterBeitragsbefreiungJahreEfi = BT_LebenEfiFactory.BuzEndalterBeitragsbefreiungEfi(produkt);

            // This object supplies the permitted end-age range; it is built from tariff limits,
            // user, partner list and the TAA module.
            BT_VersichertBisAlterBuz versichertBisAlterBuz = new BT_VersichertBisAlterBuz(
                produkt,
                TarifBegrenzungen,
                AktuellerBenutzer,
                PartnerListe,
                GetModul(TAA));

            // MaxBuzEndalter(vp) runs before the bounds are read, and Min and Max are then copied
            // from this object.
            versichertBisAlterBuz.MaxBuzEndalter(vp);
            BuzEndalterBeitragsbefreiungJahreEfi.Min = versichertBisAlterBuz.MinWertBeitragsbefreiung;
            BuzEndalterBeitragsbefreiungJahreEfi.Max = versichertBisAlterBuz.MaxWertBeitragsbefreiung;

            // The preset runs after Min and Max are set; the field is then queued in post under
            // its key.
            this.BuzEndalterVorbelegen(produkt, BuzEndalterBeitragsbefreiungJahreEfi);
            //Vorbelegung für SVS
            this.post.Add(new Tuple<string, object>("BuzEndalterBeitragsbefreiungJahre", BuzEndalterBeitragsbefreiungJahreEfi));

            // && binds tighter than ||, so this reads (occupation field exists and Min > Max) or
            // list empty; for example Min 60 and Max 55 put the error on the occupation field,
            // otherwise EfiNurEinWert handles the end-age field.
            if (BuzLeistungsUmfangEfi != null && BuzEndalterBeitragsbefreiungJahreEfi.Min > BuzEndalterBeitragsbefreiungJahreEfi.Max
                || BuzLeistungsUmfangEfiX.AuswahlListe.Count == 0)
            {
                BT_DMSchnittstelleErweiterungen.AddMeldung(BuzLeistungsUmfangEfi, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    "Die gewünschte Zusatzversicherung ist bei diesem Beruf nicht möglich!"));
            }
            else
            {
                EfiNurEinWert(BuzEndalterBeitragsbefreiungJahreEfi);
            }

            //Laufzeitgrenzen nach unterer Grenze
            versichertBisAlterBuz.PruefeMaxEndalterBeitragsbefreiung();

            // The field is added with its own StandardWert as default and false as the last flag.
            BuzEndalterBeitragsbefreiungJahreEfi.AddTo(expanderBuz, GetWertBuz,
                BuzEndalterBeitragsbefreiungJahreEfi.StandardWert,
                SetWertBuz, false);

            //Begrenzung auf max Laufzeit
            if (BuzEndalterBeitragsbefreiungJahreEfi.Wert > BuzEndalterBeitragsbefreiungJahreEfi.Max)
            {
                // A value above Max is clamped, for example 67 with Max 65 becomes 65, written
                // back through SetWertBuz and reported; a null Wert fails the comparison and is
                // left unchanged.
                BuzEndalterBeitragsbefreiungJahreEfi.Wert = BuzEndalterBeitragsbefreiungJahreEfi.Max;
                SetWertBuz(BuzEndalterBeitragsbefreiungJahreEfi);
                MeldungWertGeaendert(BuzEndalterBeitragsbefreiungJahreEfi);
            }

            if (pruefen)
            {
                // The end-age check runs only when pruefen is set.
                versichertBisAlterBuz.PruefeEndalterBeitragsbefreiung();
            }
        }

        /// <summary>
        /// ZVS Efi für Bipro-Version "Serienangebot"
        /// </summary>
        /// <param name="efi"></param>
        /// <param name="produkt"></param>
        /// <returns></returns>
        private object GetWertZVSSerienangebot(BT_ErfassungsfeldInfo efi, object produkt)
        {
            // elementarprodukt is the first ArbeitskraftAbsicherung flagged as main; the main
            // insurance from GetHauptVersicherung decides the mapping.
            var po = produkt as BT_Produkt;
            var elementarprodukt = po.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == true);
            var produktHauptversicherung = po.GetHauptVersicherung();


            //wenn Direktversicherung
            if (this.Durchfuehrungsweg != null && this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
            {
                // For Direktversicherung, models 105 and 108 map to Ansammlung_00 and the
                // VerzinslicheAnsammlung key, and 104 maps to Investmentanlage_12 and the
                // Investbonus key; any other model clears the value and returns null, so reading
                // also changes the element.
                if (produktHauptversicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105)
                {
                    elementarprodukt.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
                    return BT_UeberschussInfo.VerzinslicheAnsammlung.Schluessel;
                }

                if (produktHauptversicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKR_108)
                {
                    elementarprodukt.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
                    return BT_UeberschussInfo.VerzinslicheAnsammlung.Schluessel;
                }

                if (produktHauptversicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKRI_104)
                {
                    elementarprodukt.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
                    return BT_UeberschussInfo.Investbonus.Schluessel;
                }
                elementarprodukt.UeberschussverwendungVorLeistung = null;
                return null;
            }
            // Every other Durchfuehrungsweg, including null, uses the generic BLLebenOF reader.
            return this.BLLebenOF.GetWertZvsObj(efi, produkt);
        }

        /// <summary>
        /// ZVS Efi für Bipro-Version "Serienangebot"
        /// </summary>
        /// <param name="erfassungsfeld"></param>
        /// <param name="produkt"></param>
        private void SetWertZVSSerienangebot(BT_ErfassungsfeldInfo erfassungsfeld, object produkt)
        {
            var po = produkt as BT_Produkt;
            var efiTyped = erfassungsfeld as BT_ErfassungsfeldInfo<string>;

            // A non-product or a field that is not a string field leaves the model untouched.
            if (po == null || efiTyped == null)
                return;

            // The key is matched against AlleBuz; an unknown or null Wert finds nothing and
            // nothing is written.
            BT_UeberschussInfo info = BT_UeberschussInfo.AlleBuz().FirstOrDefault(x => x.Schluessel == efiTyped.Wert);

            //kann ein wirklich gültiger Wert sein....

            if (info != null)
            {
                // The surplus use is set on every main ArbeitskraftAbsicherung, not only the first
                // one as in the getter; the return inside the lambda only ends that single
                // iteration.
                po.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == true).ToList().ForEach(
                    x =>
                    {
                        x.UeberschussverwendungVorLeistung = info.UeberschussVerwd;
                        return;
                    });
            }
        }
        //MEMBER_CUSTOM //{{USCU-CA-caa4ece7-bfd0-4aae-8054-7d4f067b9c7c-ENDE}}
    }
}
