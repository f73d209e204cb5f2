/*
 * Builds the customer group of entry fields for the health-insurance screen and returns it. Each
 * field info is taken from BT_KrankenEfiFactory, then its visibility, required flag, date or count
 * limits, messages and values are set from the caller's flags, the module name, user rights and
 * which persons already hold a health product. Each field is then attached to the group with
 * AddTo, together with GetWertPersonObj and SetWertPersonObj as accessors. Along the way the
 * method also changes model state: it creates statutory insurance data, clears a minor's birth
 * date, deletes products, creates or deletes the partner and switches the calculation mode.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

#endregion

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Fields are added in a fixed order: customer insure flag, applicant flag, gender, birth
        /// date, then occupation and federal-state fields, subsidy fields, partner flag, child
        /// count and income fields. One rejected federal-state case returns the group early, so no
        /// field after that point is added.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeKunde(bool _mitEinkommensdaten = true, bool _pruefePersonVorhanden = true, bool _mitKV = false,
                                              BT_PflegerechnerDaten _pflegeDaten = null, bool _istBeihilfe = false, bool _istPflege = false,
                                              bool _istVollversicherung = false, bool _istZusatzversicherung = false)
        {
            // The KV_BKKGS right is read once and used for both the customer and the partner
            // below.
            var kvBKKGS = AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS);

            #region Person

            var efiGruppeKunde = BT_KrankenEfiFactory.GruppeKundeEfi;

            var kunde = getKunde();
            var partner = getPartner();
            // Statutory insurance data is filled in only when it is missing and the user holds the
            // right, so existing data is never overwritten.
            if (kunde != null && kunde.GesetzlicheKrankenversicherung == null)
            {
                if (kvBKKGS)
                {
                    kunde.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung() { GesetzlichVersichert = true, ZalrorixName = "MUSTER KRANKENKASSE" };
                }
            }

            if (partner != null && partner.GesetzlicheKrankenversicherung == null)
            {
                if (kvBKKGS)
                {
                    partner.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung() { GesetzlichVersichert = true, ZalrorixName = "MUSTER KRANKENKASSE" };
                }
            }


            if (kunde != null && kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PKV) && KrankenProdukt(kunde) == null)
            { //wenn die Person Kranken.de will -> VersichernJN=true!
                SetPersonVersichernJN(true, kunde);
            }

            var kVersichernJN = BT_KrankenEfiFactory.KundeVersichernJNEfi;
            // Outside offer-plus mode the customer insure flag is still added, but hidden.
            if (!TAA.IstAngebotPlus())
            {
                kVersichernJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            kVersichernJN.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);

            var aVersichernJN = BT_KrankenEfiFactory.AnwaerterVersichernJNEfi(PartnerVersichernOffenlassen);
            // The applicant flag is visible only for a subsidy request in offer-plus mode where
            // the customer has no health product yet. Any other combination hides it.
            if (!(_istBeihilfe && TAA.IstAngebotPlus() && KrankenProdukt(getKunde()) == null))
            {
                aVersichernJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            var aPerson = getMinderjAnwaerter();
            // When the customer or the partner holds a product, or children are counted, the minor
            // applicant is not insured. That person's product is deleted and the flag is set to
            // false without calling the setter.
            if (KrankenProdukt(getKunde()) != null || KrankenProdukt(getPartner()) != null || AnzahlKinder > 0)
            {
                aVersichernJN.AddKennzeichen(BT_Kennzeichen.ExpanderStandard);
                LoescheKrankenProduktFuerPerson(aPerson);
                aVersichernJN.SetWert(false, false);
            }

            aVersichernJN.UpdateNoetig = true;

            // The applicant field is attached to the minor applicant and uses its own StandardWert
            // as the start value.
            aVersichernJN.AddTo(efiGruppeKunde, aPerson, GetWertPersonObj, aVersichernJN.StandardWert, SetWertPersonObj, false);

            var kGeschlecht = BT_KrankenEfiFactory.GeschlechtEfi;

            // In care mode the gender field is never added to the group, though it is still
            // changed below and may be used when the birth date is cleared.
            if (!_istPflege)
            {
                if (TAA.Modulname == Modul.Krankenzusatz.ToString())
                {
                    kGeschlecht.UpdateNoetig = true;
                }
                kGeschlecht.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);

            }

            // Gender is hidden and optional whenever the customer has no product, even though it
            // may already be in the group.
            if (KrankenProdukt(kunde) == null)
            {
                kGeschlecht.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                kGeschlecht.PflichtFeld = false;
            }

            var kGeburtsdatum = BT_KrankenEfiFactory.GeburtsdatumEfi(kunde, AktuellerBenutzer);

            // Subsidy and care both mark the birth date as needing a refresh after a change.
            if (_istBeihilfe | _istPflege)
            {
                kGeburtsdatum.UpdateNoetig = true;
            }
            // In the supplementary module no minimum age is set on the date field. A customer who
            // is under 18 on the next month start loses the birth date and gender, and both fields
            // become optional. For example, someone born 17 years and 11 months before that date
            // gives age 17, so the data is cleared.
            if (TAA.Modulname == Modul.Krankenzusatz.ToString())
            {
                kGeburtsdatum.UpdateNoetig = true;
                if (kunde != null && kunde.Geburtsdatum_DateTime.HasValue)
                {
                    var t = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                    if (BT_AllgemeineFunktionen.Lebensalter(kunde.Geburtsdatum_DateTime.Value, t) < 18)
                    {
                        kunde.SetGeburtsdatum(null);
                        kGeburtsdatum.PflichtFeld = false;
                        kunde.SetGeschlechtUndAnrede("nix");
                        if (kGeschlecht != null)
                        {
                            kGeschlecht.Wert = null;
                            kGeschlecht.PflichtFeld = false;
                        }
                    }
                }
            }
            else
            {
                // Outside the supplementary module the latest allowed birth date is today minus
                // the minimum entry age, so younger customers get the not-of-age error.
                kGeburtsdatum.Max = DateTime.Now.AddYears(-BT_KrankenBegrenzungen.MinEintrittsalter);
                kGeburtsdatum.MaxFehlerText = KrankenBasis.Properties.Resources.FehlerVNNichtVolljaehrig;
            }

            if (_istBeihilfe)
            {
                // The subsidy maximum entry age sets the earliest allowed birth date. With a
                // maximum of 40, Min becomes the MonatsErster date minus 40 years, and the error
                // text shows 40.
                var maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.CalneDexRechenbarBeihilfe);
                kGeburtsdatum.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-maxEintrittsalter);
                kGeburtsdatum.MinFehlerText = string.Format(KrankenBasis.Properties.Resources.FehlerNichtUeberCalneDexRechenbar, maxEintrittsalter);
            }


            // Without a customer product the birth date is required, unless the minor applicant is
            // the insured person. In that case it is hidden and optional.
            if (KrankenProdukt(kunde) == null)
            {
                if (KrankenProdukt(getMinderjAnwaerter()) != null)
                {
                    kGeburtsdatum.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    kGeburtsdatum.PflichtFeld = false;
                }
                else
                {
                    kGeburtsdatum.PflichtFeld = true;
                }
            }

            kGeburtsdatum.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);

            BT_AuswahlEintrag<string> gewaehlteVersFormSelList = null;
            #endregion


            // Occupation and federal-state fields are built only when the customer wants private
            // insurance or subsidy applies. Otherwise the stored federal-state need is reset to an
            // empty string.
            if (kunde != null && (kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PKV) || _istBeihilfe))
            {
                #region Kunde

                // Finds the insurance type of the customer's product, which may be null.
                gewaehlteVersFormSelList = BT_VersicherungsartInfo.Create(HoleKrankenProdukt(KundeAlsPerson));
                // Occupation fields are added in offer-plus mode, for subsidy, or when the product
                // is a full insurance.
                if (TAA.IstAngebotPlus() || _istBeihilfe || (gewaehlteVersFormSelList != null &&
                                                                    gewaehlteVersFormSelList == BT_VersicherungsartInfo.Vollversicherung))
                {
                    bool beihilfeOderPflege = _istPflege || _istBeihilfe;
                    AddBerufEfis(efiGruppeKunde, kunde, _mitKV, beihilfeOderPflege, _istPflege);                   
                }
                if (Daten.Modulname != Modul.Krankenzusatz.ToString())
                {
                    // A preset list is passed to the factory only when IstVoreinstellungBl is
                    // false.
                    var kBundesland = BT_KrankenEfiFactory.BundeslandPflegeEfi(IstVoreinstellungBl ? null : VoreinstellungenEfiListe);

                    // For care data with no standard value, the state is optional while the
                    // fixed-daily-rates flag is unset or true.
                    if (kBundesland.StandardWert == null && _pflegeDaten != null)
                    {
                        if (_pflegeDaten.TagessaetzeFestJN == null || _pflegeDaten.TagessaetzeFestJN == true)
                        {
                            kBundesland.PflichtFeld = false;
                        }
                    }

                    if (_istBeihilfe)
                    {
                        kBundesland.AnzeigeText = "Bundesland";
                        kBundesland.UpdateNoetig = true;
                        // For subsidy the choice of states depends on the job status. Soldiers and
                        // federal police get only the federal entry. Police officers lose the
                        // federal entry, because they belong to a single state.
                        if (kunde.GetBerufsstand() == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())
                        {
                            kBundesland.AuswahlListe.Clear();
                            kBundesland.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bund_BUN.ToString(), "Bund"));
                        }
                        else if (kunde.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())
                        {
                            kBundesland.AuswahlListe.RemoveAll(eintrag => eintrag.Schluessel == BT_ST_Bundesland.Bund_BUN.ToString());
                            if (kunde.IstAzubi())
                            {
                                if (kunde.Geburtsdatum_DateTime.HasValue && kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PKV))
                                {
                                    // Age is measured at the product start, or at the next month
                                    // start when no start date is set. KrankenProdukt(kunde) is
                                    // not null here only if the customer has a product, so this
                                    // branch relies on the private-insurance wish implying one.
                                    int? lebensalter = kunde.Lebensalter(KrankenProdukt(kunde).Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster());
                                    //Fuer Personen nach vollendetem 34. Lebensjahr koennen keine Anwaertertarife abgeschlossen werden.
                                    int maxEintrittsaltervollversichert = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.CalneDexKrankenzusatz, false, false, false);
                                    // A police trainee older than the maximum entry age gets an
                                    // error on the state field for the states listed below. Other
                                    // states pass.
                                    if (lebensalter.HasValue && lebensalter.Value > maxEintrittsaltervollversichert)
                                    {
                                        BT_ST_Bundesland? bl = kunde.GetBundesland();
                                        if (bl.HasValue)
                                        {
                                            switch (bl.Value)
                                            {
                                                case BT_ST_Bundesland.BerlinOst_BLO:
                                                case BT_ST_Bundesland.BerlinWest_BLW:
                                                case BT_ST_Bundesland.Brandenburg_BB:
                                                case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                                                case BT_ST_Bundesland.NordrheinWestfalen_NW:
                                                case BT_ST_Bundesland.SachsenAnhalt_SA:
                                                case BT_ST_Bundesland.Thueringen_TH:

                                                    // The field is attached with the error and the group
                                                    // is returned at once. The partner, child-count and
                                                    // income fields are then never added.
                                                    kBundesland.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Standard, "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
                                                    kBundesland.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, kBundesland.StandardWert, SetWertPersonObj, false);
                                                    return efiGruppeKunde;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        kBundesland.UpdateNoetig = false;
                    }
                    // This check reads the PflegeDaten property, not the _pflegeDaten parameter
                    // tested above.
                    if (PflegeDaten.TagessaetzeFestJN == true)
                    {
                        kBundesland.AddUnsichtbarUndKeinPflichtfeld();
                    }
                    // After AddTo the state field is hidden and optional if the minor applicant is
                    // insured, and required otherwise.
                    kBundesland.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, kBundesland.StandardWert, SetWertPersonObj, false);
                    if (KrankenProdukt(getMinderjAnwaerter()) != null)
                    {
                        kBundesland.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        kBundesland.PflichtFeld = false;
                    }
                    else
                    {
                        kBundesland.PflichtFeld = true;
                    }

                    // Extra per-state fields are added for every case except care.
                    if (!_istPflege)
                    {
                        AddBundeslandBesonderheiten(efiGruppeKunde, kunde, _istBeihilfe);
                    }
                }


                // Free health care applies only to Rhineland-Palatinate police officers under
                // subsidy who are not trainees. The field starts with the value true.
                if (kunde != null && (kunde.GetBundesland() == BT_ST_Bundesland.RheinlandPfalz_RP &&
                                      _istBeihilfe && kunde.IstPolizist() && !kunde.IstAzubi()))
                {
                    BT_KrankenEfiFactory.FreieHeilfuersorgeEfi.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, true, SetWertPersonObj, false);
                }

                #endregion
            }
            else if (kunde != null)
            {
                SetWertBedarfBundesland(kunde, "");
            }

            // Subsidy-only fields cover eligible children, marital status and their side effects
            // on the partner.
            if (_istBeihilfe && !_istPflege)
            {
                var kBeruecksichtigungsfaehigeKinder = BT_KrankenEfiFactory.BeruecksichtigungsfaehigeKinderEfi;
                // An insured minor applicant cannot have eligible children, so the count is forced
                // to 0 and hidden.
                if (KrankenProdukt(getMinderjAnwaerter()) != null)
                {
                    kBeruecksichtigungsfaehigeKinder.SetWert(0, false);
                    kBeruecksichtigungsfaehigeKinder.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                kBeruecksichtigungsfaehigeKinder.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);
                // At least one child eligible for subsidy switches the calculation to the offer-plus
                // mode.
                if (kBeruecksichtigungsfaehigeKinder.HatWert() && kBeruecksichtigungsfaehigeKinder.Wert > 0)
                {
                    // A count greater than 0 sets the calculation mode to Experte.
                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                }

                var kVerheiratetJN = BT_KrankenEfiFactory.VerheiratetJNEfi;
                if (!TAA.IstAngebotPlus())
                {
                    kVerheiratetJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                if (KrankenProdukt(getMinderjAnwaerter()) != null)
                {
                    kVerheiratetJN.SetWert(false, false);
                    kVerheiratetJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                // GetBundesland may return null. Then neither state matches and the married field
                // keeps the visibility set above.
                var bundesland = kunde.GetBundesland();
                // In Bayern and Sachsen the partner always matters for subsidy. The offer-plus mode
                // is forced, a partner is created, and the married field is shown.
                if (bundesland == BT_ST_Bundesland.Bayern_BY || bundesland == BT_ST_Bundesland.Sachsen_SC)
                {
                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                    ErzeugePartner();
                    kVerheiratetJN.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                kVerheiratetJN.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);
                // Not married means the partner loses the product. The applicant's expander mark
                // is removed only when no partner product and no children remain, which undoes the
                // mark set earlier.
                if (kVerheiratetJN.Wert == false)
                {
                    LoescheKrankenProduktFuerPerson(getPartner());
                    if (KrankenProdukt(getPartner()) == null && AnzahlKinder == 0)
                    {
                        aVersichernJN.RemoveKennzeichen(BT_Kennzeichen.ExpanderStandard);
                    }
                }
            }

            #region Partner

            // Builds the partner insure flag. For subsidy it is relabelled, and it may carry an
            // error.
            var pVersichernJN = BT_KrankenEfiFactory.PartnerVersicherJNEfi(PartnerVersichernOffenlassen);
            if (_istBeihilfe && kunde != null)
            {
                pVersichernJN.AnzeigeText = "Ehegatte versichern";

                // The income limit is chosen by the customer's state and whether the partner
                // became a civil servant before the cut-off date. The partner's income is then
                // compared with that limit.
                BT_EinkommenInfo einkommenInfo = BT_EinkommenInfo.Create(KrankenBasis.BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(kunde.GetBundesland(), GetVerbeamtungVorStichtagFuerBeihilfe(partner)), partner);
                // A partner who has income and also holds a product gets an error, because the
                // partner then has no subsidy claim through the customer.
                if (einkommenInfo != null && einkommenInfo.Schluessel != BT_EinkommenInfo.OhneEinkommen.Schluessel && KrankenProdukt(getPartner()) != null)
                {
                    pVersichernJN.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Standard, string.Format(KrankenBasis.Properties.Resources.FehlerBeihilfeVersicherungsanspruch, "Der Partner")));
                }
            }
            if (!TAA.IstAngebotPlus())
            {
                pVersichernJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            // When the minor applicant is insured, the partner is dropped from the offer: the
            // product is deleted and the flag is set to false and hidden.
            if (KrankenProdukt(getMinderjAnwaerter()) != null)
            {
                LoescheKrankenProduktFuerPerson(getPartner());
                pVersichernJN.SetWert(false, false);
                pVersichernJN.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            // The flag is attached to the partner object, which can be null.
            pVersichernJN.AddTo(efiGruppeKunde, partner, GetWertPersonObj, pVersichernJN.StandardWert, SetWertPersonObj, false);

            #endregion

            var kAnzahlKinder = BT_KrankenEfiFactory.AnzahlKinderEfi;
            // When a check is requested and neither the customer nor the partner has a product,
            // the child count gets Min 0 with an error text asking for an insured person.
            if (_pruefePersonVorhanden && KrankenProdukt(getKunde()) == null && KrankenProdukt(getPartner()) == null)
            {
                kAnzahlKinder.Min = 0;
                kAnzahlKinder.MinFehlerText = KrankenBasis.Properties.Resources.FehlerVPEingeben;
            }

            // The child count is hidden outside offer-plus mode for subsidy, the supplementary
            // module and care.
            if (((_istBeihilfe || Daten.Modulname == Modul.Krankenzusatz.ToString()) && !TAA.IstAngebotPlus()) || (_istPflege && !TAA.IstAngebotPlus()))
            {
                kAnzahlKinder.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            kAnzahlKinder.UpdateNoetig = true;
            // An insured minor applicant forces the child count to 0 and hides it.
            if (KrankenProdukt(getMinderjAnwaerter()) != null)
            {
                kAnzahlKinder.SetWert(0, false);
                kAnzahlKinder.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            kAnzahlKinder.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);

            if (_istBeihilfe)
            {
                if (kunde != null)
                {
                    // When the customer's first partner data shows 0 eligible children, and the
                    // partner has none either or no such data, the child count is hidden, its
                    // setter is off, it is optional and it is stored as 0.
                    if (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any() && kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().AnzahlBeruecksichtigungsfaehigerKinder == 0)
                    {
                        if (partner == null || !partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any() || partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().AnzahlBeruecksichtigungsfaehigerKinder == 0)
                        {
                            kAnzahlKinder.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                            SetAnzahlKinder(0);
                        }
                    }
                    // If the customer is unmarried or has no marital status, the partner flag is
                    // disabled and the partner's product and the partner are deleted. The local
                    // partner variable still points to the old object for the limit sum below.
                    if (kunde.Familienstand == null || kunde.Familienstand != BT_ST_Familienstand.Verheiratet_2)
                    {
                        pVersichernJN.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                        LoescheKrankenProduktFuerPerson(partner);
                        LoeschePartner();

                    }
                    // The maximum child count is the sum of the eligible children from the first
                    // partner data of the customer and of the partner, with a missing value
                    // counted as 0. For example, a customer with 2 and a partner with 1 gives Max
                    // 3. Without a partner the sum is 2.
                    kAnzahlKinder.Max = kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()
                                            ? (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().AnzahlBeruecksichtigungsfaehigerKinder ?? 0) : 0;
                    if (partner != null)
                    {
                        kAnzahlKinder.Max += (partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()
                                                  ? (partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().
                                                        AnzahlBeruecksichtigungsfaehigerKinder ?? 0)
                                                  : 0);
                    }
                    kAnzahlKinder.MaxFehlerText = string.Format(KrankenBasis.Properties.Resources.FehlerMaxAnzahlKinder, kAnzahlKinder.Max);
                }

                // These names list the fields that the rules below hide, with their setter off and
                // no required flag.
                var setndet = new List<string> { "AnzahlKinder" };
                var setdod = new List<string> { "PartnerVersichernJN" };
                // The rule hides the child count whenever the eligible-children field equals 0, so
                // the screen follows later changes.
                BT_DMSchnittstelleErweiterungen.AddBedingung(efiGruppeKunde, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("BeruecksichtigungsfaehigeKinder", BT_Vergleich.Gleich, 0, setndet));
                // Outside Saxony and Bavaria, or with no known state, a married value of false
                // hides the partner flag. In those two states the partner flag stays because the
                // married field is forced visible there.
                if ((kunde == null || !kunde.GetBundesland().HasValue || (kunde.GetBundesland().Value != BT_ST_Bundesland.Sachsen_SC && kunde.GetBundesland().Value != BT_ST_Bundesland.Bayern_BY)))
                {
                    BT_DMSchnittstelleErweiterungen.AddBedingung(efiGruppeKunde, BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("VerheiratetJN", BT_Vergleich.Gleich, false.ToString(),
                        setdod));
                }
            }

            // Income fields are built only for plain private insurance, not for subsidy or care.
            if (!_istBeihilfe && !_istPflege)
            {
                var kAngabenEinkommenDose = BT_KrankenEfiFactory.AngabenEinkommenEfi(kunde);
                if (Daten.Modulname == Modul.Krankenzusatz.ToString() && !TAA.IstAngebotPlus())
                {
                    kAngabenEinkommenDose.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                kAngabenEinkommenDose.AddTo(efiGruppeKunde, kunde, GetWertPersonObj, SetWertPersonObj, false);
                // The detailed income group is added only when asked for and when
                // BedarfsgerechteAngaben returns true for the customer's partner ID.
                if (_mitEinkommensdaten)
                {
                    var werteKunde = BedarfsgerechteAngaben(kunde.PartnerID);
                    if (werteKunde)
                    {
                        efiGruppeKunde.KindInfos.AddRange(GruppeEinkommensdaten(kunde));
                    }
                }
            }

            // Returns the group with every field added above. One case in the state checks returns
            // it earlier.
            return efiGruppeKunde;
        }
    }
}
