/*
 * Builds the input-field tree for the whole-contract mask of the care calculator and returns it.
 * Contract-level fields (insurance start, payment frequency, discount levels) are attached to a
 * product found for VN_ID or to the first health product of the sale. Then one subgroup is added
 * per insured person: the BT_Person for VN_ID, the partner and each child. Whether a group is
 * shown depends on TAA.IstAngebotPlus(), on whether that person wants care cover, and on whether a
 * partner or children exist. Finally the visited-product flags are set and a button row is
 * appended.
 */
using System.Linq;
using System;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Kranken;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {
        public BT_ErfassungsfeldInfo GetGesamtvertragErfassungsfelder(BT_ErfassungsfeldInfo gruppe = null)
        {
            // Fields are added to the passed group itself, so the caller's object is filled and
            // returned; without an argument the factory's tariff group is used.
            var gesamtvertragEfis = gruppe ?? BT_KrankenEfiFactory.GruppeTarifEfi;
            // If no product is found either way, the whole contract-level block is skipped, but
            // the person groups below are still built.
            var pflegeProdukt = HoleKrankenProdukt(VN_ID) ??
                                Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();

            if (pflegeProdukt != null)
            {
                // Maske 1 - Gesamtvertrag
                var versBegEfi = GetVersicherungsbeginnEfi(pflegeProdukt);
                versBegEfi.UpdateNoetig = true;
                versBegEfi.AddTo(gesamtvertragEfis, pflegeProdukt, GetWertProduktObj, versBegEfi.StandardWert,
                                 SetWertProduktObj);

                // A start before 1 January 2017 only attaches a warning to the field. The field
                // stays in the group and the value is not changed.
                if (versBegEfi.WertDatum() < DateTime.Parse("01.01.2017"))
                    versBegEfi.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung,
                                                                                BT_ST_Meldung.Fehlertext_Anlagedatum_vor_VN_Beginn,
                                                                                
                                                                                "Versicherungsbeginn darf nicht vor dem 01.01.2017 liegen. Bitte ändern Sie die Eingabe."));
                // Outside AngebotPlus the field is still added but hidden, so it keeps its value
                // while the user cannot see it.
                if (!TAA.IstAngebotPlus())
                    versBegEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                var zahlweiseEfi = BT_KrankenEfiFactory.ZahlweiseEfi;
                // The full choice list is set and monthly is made the default before the field is
                // added below.
                zahlweiseEfi.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList();
                zahlweiseEfi.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
                zahlweiseEfi.UpdateNoetig = true;
                if (!TAA.IstAngebotPlus())
                    zahlweiseEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                // Masken Kurzerfassung Gesamtvertrag
                zahlweiseEfi.AddTo(gesamtvertragEfis, pflegeProdukt, GetWertProduktObj, SetWertProduktObj);
                // Discount-level fields go into the same group, using VoreinstellungenEfiListe as
                // presets.
                AddRabattstufeEfis(gesamtvertragEfis, pflegeProdukt, VoreinstellungenEfiListe);
            }


            var partner = getPartner();
            // The children are materialized once so that Any, Count and the loop all see the same
            // list.
            var kinder = Daten.GetKinderZuPerson(VN_ID).ToList();
            // This is null when the partner for VN_ID is not a BT_Person, and then no group is
            // built for that person.
            var person = HolePartner(VN_ID) as BT_Person;

            //Maske 2 Mitversicherte prüfen
            if (person != null)
            {
                if (!TAA.IstAngebotPlus())
                {
                    // Here the policyholder's fields go into the returned group,
                    // not into a named subgroup.
                    AddTarifErfassungsfelder(gesamtvertragEfis, person);
                }
                else
                {
                    // In AngebotPlus this person gets a group only when care cover is wanted.
                    if (person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege))
                    {
                        var versicherterName = "Kunde";
                        // The label is "Kunde" with no names, and "Kunde: " plus first and last
                        // name when either one is set.
                        if (!string.IsNullOrEmpty(person.Name) || !string.IsNullOrEmpty(person.Vorname))
                            versicherterName += ": " + person.Vorname + " " + person.Name;

                        var gruppeKunde = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTarifKunde",
                                                                                versicherterName);
                        // The group is hidden and left without text in the care-compass case or
                        // when it would be the only group, with no partner and no children.
                        if (IstPflegeKompass() || (partner == null && AnzahlKinder == 0))
                        {
                            gruppeKunde.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            gruppeKunde.AnzeigeText = "";
                        }

                        gesamtvertragEfis.Add(gruppeKunde);
                        AddTarifErfassungsfelder(gruppeKunde, person);
                    }
                }
            }

            if (partner != null)
            {
                var partnerName = "Partner";
                if (!string.IsNullOrEmpty(partner.Name) || !string.IsNullOrEmpty(partner.Vorname))
                    partnerName += ": " + partner.NamensString();

                var gruppePartner = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTarifPartner", partnerName);
                // The partner group is hidden only when the person exists, does not want care
                // cover and there are no children.
                if (person != null && !person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege) && AnzahlKinder == 0)
                {
                    gruppePartner.AnzeigeText = "";
                    gruppePartner.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                gesamtvertragEfis.Add(gruppePartner);
                // A product is created for the partner first, so the tariff fields have a product
                // to attach to.
                if (HoleKrankenProdukt(partner.PartnerID) == null)
                {
                    ErzeugeKrankenProduktFuerPerson(partner);
                }
                AddTarifErfassungsfelder(gruppePartner, partner);
            }

            if (kinder.Any())
            {
                // The counter gives each child group a distinct key such as "Kind1" or "Kind2" and
                // numbers the fallback labels.
                var indexKind = 1;

                foreach (var kind in kinder)
                {
                    string kindName;
                    // Label choice for the second child: a name gives "Kind: " plus the name
                    // string; otherwise a birth date gives "2. Kind" plus the padded "Geb.:" date;
                    // otherwise just "2. Kind".
                    if (!string.IsNullOrEmpty(kind.Name) || !string.IsNullOrEmpty(kind.Vorname))
                        kindName = "Kind: " + kind.NamensString();
                    else if (kind.Geburtsdatum_DateTime != null)
                        kindName = indexKind + ". Kind " + "        Geb.: " +
                                   kind.Geburtsdatum_DateTime.Value.ToShortDateString();
                    else
                        kindName = indexKind + ". Kind";

                    var gruppeEfianzeigekind = BT_ErfassungsfeldFabrik.InfoOberpunkt("Kind" + indexKind,
                                                                                     kindName);
                    // A lone child group is hidden only when there is no partner and the person
                    // exists but does not want care cover.
                    if (kinder.Count == 1 && partner == null && person != null &&
                        !person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege))
                    {
                        //Nur ein Kind
                        gruppeEfianzeigekind.AnzeigeText = "";
                        gruppeEfianzeigekind.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }

                    gesamtvertragEfis.Add(gruppeEfianzeigekind);

                    AddTarifErfassungsfelder(gruppeEfianzeigekind, kind);
                    WarSchonAufProduktFuerPerson(kind.PartnerID, false);
                    indexKind++;
                }
            }

            // The flags are set only after every group has been built; the person and the partner
            // are each passed false explicitly.
            WarSchonAufProdukt = true;
            if (person != null)
                WarSchonAufProduktFuerPerson(person.PartnerID, false);
            if (partner != null)
                WarSchonAufProduktFuerPerson(partner.PartnerID, false);

            // AngebotPlus gets a plain "Berechnen" row, and other cases get the further-input row.
            // A null result adds no row.
            var zeilePruefen = TAA.IstAngebotPlus()
            ? GetButtonZeileBerechnen("Berechnen")
            : GetButtonZeileWeitereEingabenBerechnen();

           
            if (zeilePruefen != null)
                gesamtvertragEfis.Add(zeilePruefen);

            return gesamtvertragEfis;
        }
    }
}
