/*
 * Builds the input-field group that records a person's existing health insurance for the advice
 * form, or returns null for Berlin allowance holders with free medical care who are not trainees.
 * The group holds the statutory yes/no question and its details, family insurance, private
 * insurance, the self-employed sub-group with sick pay, long-term care and, for allowance holders,
 * free medical care. Each field is read and written through GetWertPersonObj and SetWertPersonObj,
 * or SetWertProduktObj for the private yes/no question. Fields whose trigger answer is not
 * currently true are hidden, and the stale data behind them is cleared on the person. Conditions
 * on the group then name which field keys to re-evaluate when a yes/no or type answer changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF: BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// _kind picks the child-specific fund list, _istBeihilfe adds the allowance-only rules,
        /// and kindzaehler only feeds the label text.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeBestehendeKV(BT_Person _person, bool _kind = false, bool _istBeihilfe = false, int kindzaehler = 0)
        {
            // Customer and partner are collected, skipping null entries, only so a child can be
            // offered the funds these two are insured with.
            BT_Person kunde = getKunde();
            BT_Person partner = getPartner();

            List<BT_Person> personen = new List<BT_Person>();

            if (kunde != null)
                personen.Add(kunde);

            if (partner != null)
                personen.Add(partner);

            // May be null, in which case the Berlin check below is skipped.
            BT_ST_Bundesland? bundesland = _person.GetBundesland();

            // Returning null here means the caller gets no insurance group at all for this person.
            if (_istBeihilfe && bundesland.HasValue && (bundesland.Value == BT_ST_Bundesland.BerlinOst_BLO || bundesland.Value == BT_ST_Bundesland.BerlinWest_BLW))
            {
                // Berlin: Beihilfe ausblenden falls freie Heilfürsorge (Azubis: Hier nicht)
                if (!_person.IstAzubi() && _person.HatFreieHeilfuersorge())
                    return null;
            }

            // Gruppe: Bezeichnung + Kind: 1. Kind, Kind2, Kind3...
            // Datenvorbereitung mit Bezeichnung + PartnerID
            BT_ErfassungsfeldInfo grp = BT_KrankenEfiFactory.GruppeDerzeitiverVersicherungsschutzEfi;
            // kindzaehler lets several children get distinct labels in the same form.
            string bezeichnung = this.GetBezeichnungPersonFuerBeratungsbogen(_person, kindzaehler);
            // Appending the partner ID without dashes makes the group key unique per person; for
            // example an ID "ab-12" adds "ab12" to the key.
            grp.Schluessel += _person.PartnerID.Replace("-", "");
            // The raw partner ID is also stored as a data pair, so the group can be mapped back to
            // its person.
            grp.DatenPaare.Add(new BT_AuswahlEintrag<string>(BT_DatenPaarEnum.PartnerID.ToString(), _person.PartnerID));

            grp.AnzeigeText += " " + bezeichnung;
            // Ob gesetzlich krankenversicherung: Ja/Nein
            BT_ErfassungsfeldInfo<bool?> efiZalrorixJn = BT_KrankenEfiFactory.GesetzlicheKrankenversicherungEfi;
            // Flagged for update because the condition added further down hides or shows the
            // statutory detail fields from this answer.
            efiZalrorixJn.UpdateNoetig = true;
            efiZalrorixJn.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // Krankenkasse
            BT_ErfassungsfeldInfo<string> efiKrankenkasse = BT_KrankenEfiFactory.KrankenversicherungBeiEfi;

            // For a child the fund list comes from the funds of customer and partner, and its
            // first entry is the default. If that list is empty, the full fund list is used with
            // no default.
            if (_kind)
            {
                efiKrankenkasse.AuswahlListe = BT_ZalrorixInfo.ListeKind(personen).ToList();

                if (efiKrankenkasse.AuswahlListe.Count > 0)
                {
                    BT_AuswahlEintrag<string> ersterEintrag = efiKrankenkasse.AuswahlListe.FirstOrDefault();

                    if (ersterEintrag != null)
                        efiKrankenkasse.StandardWert = ersterEintrag.Wert;
                }
                else
                {
                    efiKrankenkasse.AuswahlListe = BT_ZalrorixInfo.Liste().ToList();
                }
            }
            else
            {
                efiKrankenkasse.AuswahlListe = BT_ZalrorixInfo.Liste().ToList();
            }

            // The fund field is added even when hidden later, so it still exists as a target for
            // the statutory yes/no condition.
            efiKrankenkasse.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // KK-Wechsel in den letzten 3 Monaten.
            BT_ErfassungsfeldInfo<bool?> efiKkWechselJn = BT_KrankenEfiFactory.KrankenkassenwechselJNEfi;
            efiKkWechselJn.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // Datum seit wann versichert, frühestens ab Geburtsdatum
            BT_ErfassungsfeldInfo<DateTime?> efiZalrorixVersWannDatum = BT_KrankenEfiFactory.VersichertSeitEfi;
            // The start date is mandatory but may not precede the birth date. With no birth date
            // no lower bound is set.
            efiZalrorixVersWannDatum.PflichtFeld = true;

            if (_person.Geburtsdatum_DateTime.HasValue)
                efiZalrorixVersWannDatum.Min = _person.Geburtsdatum_DateTime.Value;

            efiZalrorixVersWannDatum.MaxFehlerText = Resources.FehlerDatumNichtInZukunft;
            efiZalrorixVersWannDatum.MinFehlerText = Resources.FehlerDatumZuWeitInVergangenheit;

            efiZalrorixVersWannDatum.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // GVK unsichtbar beim erfassen schalten
            if (_person.GesetzlicheKrankenversicherung == null || _person.GesetzlicheKrankenversicherung.GesetzlichVersichert != true)
            {
                efiKrankenkasse.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiKkWechselJn.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiZalrorixVersWannDatum.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();

                BT_ZalrorixInfo.FuelleBipro(_person, null);

                if (_person.GesetzlicheKrankenversicherung != null)
                    _person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime = null;
            }

            // These keys must match the Schluessel of the three statutory detail fields above, or
            // the condition will not reach them.
            List<string> feldSchluessel = new List<string>
            {
                "KrankenversicherungBei",
                "KrankenkassenWechselJN",
                "VersichertSeit"
            };

            // Gruppe Krankenversicherung Aktualisierung auslösen wenn ZALRORIX JA/NEIN ausgewählt wird
            grp.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("GesetzlicheKVJN", BT_Vergleich.Gleich, true.ToString(), feldSchluessel));

            var beruf = _person.GetBerufsstand();

            // Only self-employed people (value 04) and allowance holders lose the family-insurance
            // question. Freelancers still get it.
            if (beruf != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() && !_istBeihilfe)
            {
                // Familienversicherungsmöglichkeit nicht für Selbstständige und Beihilfe
                BT_KrankenEfiFactory.FamilienversicherungJNEfi.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);
            }

            BT_ErfassungsfeldInfo<bool?> efiPkVoll = BT_KrankenEfiFactory.PrivatVersichertJNEfi;
            efiPkVoll.UpdateNoetig = true;
            // Unlike the other fields, this answer is written through SetWertProduktObj.
            efiPkVoll.AddTo(grp, _person, GetWertPersonObj, SetWertProduktObj);

            // Gruppe Selbstaendiger
            BT_ErfassungsfeldInfo gruppeSelbstaendiger = BT_KrankenEfiFactory.GruppeZusaetzlichFuerSelbstaendige;
            // Added as a plain sub-group, and shown only under the rule for self-employed and
            // freelance people below.
            gruppeSelbstaendiger.AddTo(grp);

            // Krankengeld seit Woche ab
            BT_ErfassungsfeldInfo<int?> efiKgWo = BT_KrankenEfiFactory.KrankengeldAbWocheEfi;
            efiKgWo.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // Tagegeldsatz
            BT_ErfassungsfeldInfo<int?> efiTgSatz = BT_KrankenEfiFactory.BestehenderTagesgeldsatzEfi;
            efiTgSatz.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // wenn PKV-Versichert-Ja: Welche Art der Krankenvorversicherung -> Voll-Vorversichert oder Pflege?
            BT_ErfassungsfeldInfo<string> efiVollHospiz = BT_KrankenEfiFactory.VollversicherungJNEfi;
            // The offered insurance types depend on the person. If only one type is possible, the
            // field is made mandatory.
            efiVollHospiz.AuswahlListe = BT_VorversicherungsArtInfo.AuswahlListe(_person);
            efiVollHospiz.UpdateNoetig = true;

            if (efiVollHospiz.AuswahlListe != null && efiVollHospiz.AuswahlListe.Count == 1)
                efiVollHospiz.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);

            efiVollHospiz.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // PKV-Unternehmen
            BT_ErfassungsfeldInfo<string> efiPkvGes = BT_KrankenEfiFactory.PKVUnternehmenEfi;
            efiPkvGes.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // PKV-Tarif
            BT_ErfassungsfeldInfo<string> efiPkvTarif = BT_ErfassungsfeldFabrik.InfoString("PKVTarife", "Tarife");
            efiPkvTarif.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // Pkv Versichert seit..
            BT_ErfassungsfeldInfo<DateTime?> efiPkvVersWechJa = BT_KrankenEfiFactory.VersichertSeitEfi;
            // Reuses the start-date field under its own key, so the PKV conditions can target it
            // apart from the statutory date.
            efiPkvVersWechJa.Schluessel = "VersichertSeitPKV";
            efiPkvVersWechJa.PflichtFeld = true;

            if (_person.Geburtsdatum_DateTime.HasValue)
                efiPkvVersWechJa.Min = _person.Geburtsdatum_DateTime.Value;

            efiPkvVersWechJa.MinFehlerText = Resources.FehlerDatumZuWeitInVergangenheit;
            efiPkvVersWechJa.MaxFehlerText = Resources.FehlerDatumNichtInZukunft;

            efiPkvVersWechJa.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // Pkv Pflege Ja/Nein
            BT_ErfassungsfeldInfo<bool?> efiPkvPpv = BT_KrankenEfiFactory.PrivatePflichtversicherungVorhandenJNEfi;
            efiPkvPpv.UpdateNoetig = true;
            efiPkvPpv.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

            // Pkv Pflege versichert seit..
            if (_person.PrivatePflegepflichtversicherung != null && _person.PrivatePflegepflichtversicherung.Versichert == true && _person.PrivatePflegepflichtversicherung.IstPrivate == true)
            {
                BT_ErfassungsfeldInfo<DateTime?> efiPkvPpvDat = BT_KrankenEfiFactory.VersichertSeitEfi;
                efiPkvPpvDat.Schluessel = "VersichertSeitPPV";
                efiPkvPpvDat.PflichtFeld = true;

                if (_person.Geburtsdatum_DateTime.HasValue)
                    efiPkvPpvDat.Min = _person.Geburtsdatum_DateTime.Value;

                efiPkvPpvDat.MinFehlerText = Resources.FehlerDatumZuWeitInVergangenheit;
                efiPkvPpvDat.MaxFehlerText = Resources.FehlerDatumNichtInZukunft;

                efiPkvPpvDat.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);
            }

            // Beihilfe: freie Heilfürsorge
            if (_istBeihilfe)
            {
                // Only soldiers, border guards, federal police and police officers on an allowance
                // are asked about free medical care. That answer is optional, but its start date
                // is mandatory once shown.
                if (_person.IstSoldatBgsBundespolizist() || _person.IstPolizist())
                {
                    // Wenn Soldat(Bund || Bgs) || Bundespolizist: 
                    // Freie Heilfürsorge?

                    BT_ErfassungsfeldInfo<bool?> efiHheilf = BT_KrankenEfiFactory.FreieHeilfuersorgeEfi;
                    efiHheilf.PflichtFeld = false;
                    efiHheilf.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

                    // Falls JA: Unternehmen
                    BT_ErfassungsfeldInfo<string> efiHheilfUk = BT_KrankenEfiFactory.HeilfuersorgeUnternehmenEfi;
                    efiHheilfUk.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

                    // Versichert seit
                    BT_ErfassungsfeldInfo<DateTime?> efiFheilfWann = BT_KrankenEfiFactory.VersichertSeitEfi;
                    efiFheilfWann.Schluessel = "VersichertSeitHeilfuersorge";
                    efiFheilfWann.PflichtFeld = true;

                    if (_person.Geburtsdatum_DateTime.HasValue)
                        efiFheilfWann.Min = _person.Geburtsdatum_DateTime.Value;

                    efiFheilfWann.MinFehlerText = Resources.FehlerDatumZuWeitInVergangenheit;
                    efiFheilfWann.MaxFehlerText = Resources.FehlerDatumNichtInZukunft;

                    efiFheilfWann.AddTo(grp, _person, GetWertPersonObj, SetWertPersonObj);

                    // FHU unsichtbar beim erfassen schalten
                    if (_person.FreieHeilfuersorge == null || _person.FreieHeilfuersorge.Versichert != true)
                    {
                        efiHheilfUk.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                        efiFheilfWann.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                    }
                }
            }

            // PKV Ja und keine Vollversicherung -> Versichert seit und Pflege ausblenden
            if (_person.HatPrivateVorversicherung() && _person.PrivateKrankenversicherung.Versichert == true && _person.PrivateKrankenversicherung.Vollversicherung == false)
            {
                efiPkvVersWechJa.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiPkvPpv.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();

                if (_person.PrivatePflegepflichtversicherung != null)
                    _person.PrivatePflegepflichtversicherung.IstPrivate = false;
            }

            // Sick-pay week, daily rate and the self-employed sub-group are shown only when the
            // person has private prior insurance and is self-employed (04) or freelance (05). For
            // example, an employee with PKV still has them hidden.
            if (!_person.HatPrivateVorversicherung() || (_person.GetBerufsstand() != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() && _person.GetBerufsstand() != BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString()))
            {
                gruppeSelbstaendiger.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiKgWo.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiTgSatz.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
            }

            // Without insured private prior insurance every PKV field is hidden, and FuelleBipro
            // is passed null. The full-cover flag and start date are cleared, and care insurance
            // is marked non-private.
            if (!_person.HatPrivateVorversicherung() || _person.PrivateKrankenversicherung.Versichert != true)
            {
                efiVollHospiz.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiPkvGes.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiPkvTarif.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiPkvVersWechJa.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
                efiPkvPpv.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();

                BT_PkvInfo.FuelleBipro(_person, null);

                if (_person.PrivateKrankenversicherung != null)
                {
                    _person.PrivateKrankenversicherung.Vollversicherung = null;
                    _person.PrivateKrankenversicherung.VersichertSeit_DateTime = null;
                }

                if (_person.PrivatePflegepflichtversicherung != null)
                    _person.PrivatePflegepflichtversicherung.IstPrivate = false;
            }


            // The keys for the PKV condition include the two sick-pay fields only for privately
            // insured self-employed or freelance people. All other cases use the same five keys.
            if (_person.HatPrivatKrankenVersicherung())
            {
                if ((_person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString()) || (_person.GetBerufsstand() == BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString()))
                {
                    feldSchluessel = new List<string>
                    {
                        "VollversicherungJN",
                        "PKVUnternehmen",
                        "PKVTarife",
                        "VersichertSeitPKV",
                        "HatPrivatePflegepflichtversicherung",
                        "BestehenderTagegeldWoche",
                        "BestehenderTagegeldSatz",
                    };
                }
                else
                {
                    feldSchluessel = new List<string>
                    {
                        "VollversicherungJN",
                        "PKVUnternehmen",
                        "PKVTarife",
                        "VersichertSeitPKV",
                        "HatPrivatePflegepflichtversicherung"
                    };
                }
            }
            else
            {
                feldSchluessel = new List<string>
                {
                    "VollversicherungJN",
                    "PKVUnternehmen",
                    "PKVTarife",
                    "VersichertSeitPKV",
                    "HatPrivatePflegepflichtversicherung"
                };
            }

            // Gruppe Krankenversicherung Aktualisierung auslösen wenn PKV JA/NEIN ausgewählt wird
            grp.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("PrivatVersichertJN", BT_Vergleich.Gleich, true.ToString(), feldSchluessel));

            // Bedingung um Entscheidung der Versicherungsdauer -> Voll oder Pflege zu aktivieren
            feldSchluessel = new List<string>() { "VersichertSeitPKV", "HatPrivatePflegepflichtversicherung" };

            // The PKV start date and care question depend on the type answer being the name of the
            // full-cover enum value.
            grp.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("VollversicherungJN", BT_Vergleich.Gleich, BT_ST_KVVersicherungart.Vollversicherung.ToString(), feldSchluessel));

            // Beihilfe: Versichert seit Heilfürsorge
            feldSchluessel = new List<string>() { "VersichertSeitHeilfuersorge", "HeilfuersorgeUnternehmen" };

            // The free-care condition is added only when a child field with that key is in the
            // group, which leaves groups without it free of this condition.
            if (grp.KindInfos.Any(_efi => _efi.Schluessel == "HatFreieHeilfuersorge"))
                grp.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("HatFreieHeilfuersorge", BT_Vergleich.Gleich, true.ToString(), feldSchluessel));

            // Marks the whole group as an information group.
            grp.AddKennzeichen(BT_Kennzeichen.Information);

            return grp;
        }
    }
}
