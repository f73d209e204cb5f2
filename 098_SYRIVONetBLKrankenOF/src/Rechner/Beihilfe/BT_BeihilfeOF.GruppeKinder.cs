/*
 * Builds the input-field group for the children to be insured in the Beihilfe calculator. It takes
 * every person in PersonenListe who has a Kind_03 partner relation and attaches fields to them for
 * insuring, assignment to a parent, sex, birth date, employment, insurance status and federal
 * state. Each field is bound to the child through GetWertPersonObj and SetWertPersonObj. Building
 * the group also changes data: a child under 15, or with no birth date, has the occupation reset
 * to UnbeschaeftigerNicht_14.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
    public partial class BT_BeihilfeOF : BT_KrankenOF
    {
        /// <summary>
        /// Of the parameters, _pflegeDaten only decides whether the fallback state field is
        /// mandatory, and _istBeihilfe adds the job, position and insurance-status fields and
        /// relabels the state field.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeKinder(BT_PflegerechnerDaten _pflegeDaten = null, bool _mitKV = false, bool _istBeihilfe = false, bool _istPflege = false)
        {
            BT_ErfassungsfeldInfo gruppeKinder = BT_KrankenEfiFactory.GruppeKinderEfi;
            BT_Person kunde = getKunde();

            // With zero children the heading from the factory stays unchanged; otherwise it
            // switches between singular and plural.
            if (AnzahlKinder != 0)
                gruppeKinder.AnzeigeText = AnzahlKinder == 1 ? "Zu versicherndes Kind" : "Zu versichernde Kinder";

            // A person counts as a child when any of their partner relations has the type Kind_03.
            IEnumerable<BT_Person> kinderPersonen = PersonenListe.Where(_person => _person.Partnerbeziehung
            .Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03));
            // The counter numbers the sub-groups: the second child gets the key "GruppeKind2" and
            // the label "2. Kind".
            Int32 zähler = 0;
            foreach (BT_Person person in kinderPersonen)
            {
                zähler++;
                BT_ErfassungsfeldInfo kindInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKind" + zähler, zähler + ". Kind");
                // With exactly one child the key loses its number, so it is always "GruppeKind",
                // and the child's PartnerID is stored on it.
                if (AnzahlKinder == 1)
                {
                    kindInfo.Schluessel = "GruppeKind";
                    kindInfo.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                    kindInfo.AddDatenPaar(BT_DatenPaarEnum.PartnerID.ToString(), person.PartnerID);
                }

                gruppeKinder.Add(kindInfo);

                // With two or more children, each child's fields go into its own sub-group. With
                // zero or one, they go straight into the outer group.
                BT_ErfassungsfeldInfo parent = AnzahlKinder > 1 ? kindInfo : gruppeKinder;
                parent.AddDatenPaar(BT_DatenPaarEnum.PartnerID.ToString(), person.PartnerID);
                BT_Person partner = getPartner();

                BT_KrankenEfiFactory.KindVersichernEfi.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);

                // The parent-assignment field appears only when both customer and partner are
                // Beamte. A parent is offered as an option only if their first BT_Partnerdaten
                // entry has more than zero eligible children, so the list can stay empty.
                if (kunde != null && partner != null && kunde.IstBeamter() && partner.IstBeamter())
                {
                    BT_ErfassungsfeldInfo<String> efzkind = BT_KrankenEfiFactory.ZuordnungKindEfi;
                    efzkind.AuswahlListe = new List<BT_AuswahlEintrag<String>>();
                    if (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                    {
                        if (kunde.ZusaetzlichePartnerdaten.OfType <BT_Partnerdaten>().FirstOrDefault().AnzahlBeruecksichtigungsfaehigerKinder > 0)
                        {
                            efzkind.AuswahlListe.Add(new BT_AuswahlEintrag<String>(BT_BeihilfeTarife.BT_EnumPersonArt.Kunde.ToString(), "1.VP"));
                        }
                    }
                    if (partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0)
                    {
                        if (partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().AnzahlBeruecksichtigungsfaehigerKinder > 0)
                        {
                            efzkind.AuswahlListe.Add(new BT_AuswahlEintrag<String>(BT_BeihilfeTarife.BT_EnumPersonArt.Partner.ToString(), "2.VP"));
                        }
                    }
                    efzkind.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);
                }

                BT_KrankenEfiFactory.GeschlechtEfi.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);

                BT_ErfassungsfeldInfo<DateTime?> gebdat = BT_KrankenEfiFactory.GeburtsdatumEfi(person, AktuellerBenutzer);
                gebdat.UpdateNoetig = true;
                gebdat.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);

                DateTime? gebdatum = person.Geburtsdatum_DateTime;
                // Born on or before the same day 15 years ago means the child has reached 15; a
                // missing birth date falls into the else branch.
                if (gebdatum.HasValue && gebdatum.Value <= DateTime.Today.AddYears(-15)) // Berufstätig Kind -> ab 15 Jahre
                {
                    BT_ErfassungsfeldInfo<Boolean?> efzKindBerufstätig = BT_ErfassungsfeldFabrik.InfoBool("BerufKind", "Berufstätig");
                    efzKindBerufstätig.UpdateNoetig = true;
                    // Pre-ticked only for Angestellter_01; any other case leaves the value
                    // undecided (null) rather than false. No setter is passed, so this field is
                    // only read from the person.
                    if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01)
                        efzKindBerufstätig.Wert = true;
                    else efzKindBerufstätig.Wert = null;
                    efzKindBerufstätig.AddTo(parent, person, GetWertPersonObj);

                    // The job and position fields are added only in Beihilfe mode, when employment
                    // data exists and the position is not UnbeschaeftigerNicht_14.
                    if (_istBeihilfe && person.Berufstaetigkeit != null && person.GetBerufsstand() != BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())
                    {
                        BT_KrankenEfiFactory.BerufEfi.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);

                        BT_ErfassungsfeldInfo<String> efBerufstand = BT_KrankenEfiFactory.BeruflicheStellungEfi;
                        efBerufstand.Schluessel = "StellungBerufKind";
                        efBerufstand.UpdateNoetig = true;

                        efBerufstand.AuswahlListe = BT_BerufsstandInfo.StellungenKVBeihilfePartner;

                        // Lebensalter above 33 means 34 or older; such a Beamtenanwaerter still
                        // gets the field, but with a hint attached.
                        if (person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                            if (person.Geburtsdatum_DateTime.HasValue)
                            {
                                Int32 lb = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value);

                                if (lb > 33)
                                efBerufstand.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.
                                    GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Meldung_0000, "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
                            }

                        efBerufstand.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);
                    }
                }
                else 
                {
                    // Children under 15, or with no birth date, have their job cleared and are set
                    // to not employed.
                    if (person.Berufstaetigkeit != null)
                        person.Berufstaetigkeit.KVBeruf = null;
                    person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
                } //Kind berufstätig

                // The insurance-status choice applies only to employed children in Beihilfe mode,
                // and defaults to the entry with child-benefit entitlement.
                if (_istBeihilfe && person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString())
                {
                    var vs = BT_ErfassungsfeldFabrik.InfoString("Versicherungsstatus", "Versicherungsstatus");
                    vs.AuswahlListe = BT_VersicherungsstatusInfo.Liste().ToList();
                    vs.StandardWert = BT_VersicherungsstatusInfo.MitKindergeldberechtigung.Text;
                    vs.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Meldung_0076, 
                        String.Format(Resources.FehlerBeihilfeVersicherungsanspruch, "Das Kind")));
                    vs.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                    vs.AddTo(parent, person, GetWertPersonObj, SetWertPersonObj, false);
                }

                BT_ErfassungsfeldInfo<String> efz_Bund_Kind_P = BT_KrankenEfiFactory.BundeslandPflegeEfi(IstVoreinstellungBl ? null : VoreinstellungenEfiListe);
                efz_Bund_Kind_P.UpdateNoetig = false;
                // FirstOrDefault cannot return null here, because the person was selected by the
                // same Kind_03 condition. The relation's PartnerID is then looked up in
                // PartnerListe to find the parent.
                String zuordnung = person.Partnerbeziehung.FirstOrDefault(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03).PartnerID;
                if (!String.IsNullOrEmpty(zuordnung))
                {
                    BT_Person pers = PartnerListe.OfType<BT_Person>().FirstOrDefault(_pers => _pers.PartnerID == zuordnung);
                    if (pers != null && pers.Berufstaetigkeit != null)
                    {
                        if (pers.Berufstaetigkeit.Bundesland != null)
                        {
                            efz_Bund_Kind_P.StandardWert = pers.Berufstaetigkeit.Bundesland.ToString();
                            // When the parent's job has a state, that state becomes the default
                            // and every other entry is removed, leaving one choice.
                            efz_Bund_Kind_P.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel != pers.Berufstaetigkeit.Bundesland.ToString());
                        }
                    }
                }
                // Without a parent state, the customer's job state is used instead. When Pflege
                // data says the daily rates are fixed, or leaves this open, the field is made
                // optional.
                if(efz_Bund_Kind_P.StandardWert == null)
                {
                    efz_Bund_Kind_P.StandardWert = (kunde.Berufstaetigkeit != null ? kunde.Berufstaetigkeit.Bundesland : null).ToString();
                    if (_pflegeDaten != null)
                        if (_pflegeDaten.TagessaetzeFestJN == null || _pflegeDaten.TagessaetzeFestJN == true)
                            efz_Bund_Kind_P.PflichtFeld = false;
                }
                // In Beihilfe mode the field is relabelled and checked when moving on, and
                // UpdateNoetig is set back to true after being cleared above.
                if (_istBeihilfe)
                {
                    efz_Bund_Kind_P.AnzeigeText = "Bundesland";
                    efz_Bund_Kind_P.UpdateNoetig = true;
                    efz_Bund_Kind_P.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                }
                // StandardWert is passed explicitly as the field's value.
                efz_Bund_Kind_P.AddTo(parent, person, GetWertPersonObj, efz_Bund_Kind_P.StandardWert, SetWertPersonObj, false);

                // Tags every field under parent with this child's PartnerID. With one child,
                // parent is the outer group, so all its fields are tagged.
                foreach (BT_ErfassungsfeldInfo efi in parent.KindInfos)
                {
                    efi.AddDatenPaar(BT_DatenPaarEnum.PartnerID.ToString(), person.PartnerID);
                }
            } // end foreach Kinder
            // Returns the group whatever happened in the loop, so with no children it holds only
            // the factory heading.
            return gruppeKinder;
        } //GetGruppeKinder
    }
}
