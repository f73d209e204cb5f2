/*
 * Builds the grouped entry fields for the tariff data of the partner, the minor trainee and each
 * child on a Beihilfe order form, returning one group per person or null when that person gets
 * none. The three builders follow the same path: check the person and the requested coverage,
 * choose a "VPn" label and group key from which other persons have a product, add the
 * insurance-type field, and then add Beihilfe, Anwartschaft, switch and surcharge fields depending
 * on the chosen type and on TAA.IstAngebotPlus(). The display text is set in stages, so later
 * steps overwrite earlier ones. AddEfiArtVersicherung is the shared helper that binds the
 * insurance-type choice to the person's product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
    /// <summary>
    /// OrderForms für Beihilfenversicherungen
    /// </summary>
    public partial class BT_BeihilfeOF : BT_KrankenOF
    {        
        /// <summary>
        /// Tarif Daten Partner
        /// </summary>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo AddEfisTarifdatenPartner()
        {
            // No partner on the order means no partner group. Returning null rather than an empty
            // group lets the caller skip it.
            BT_Person partner = this.getPartner();
            if (partner == null)
            {
                // Muss nicht vorhanden sein
                return null;
            }

            // The partner's Beihilfe product drives every later step, including the start date for
            // the age and the Anwartschaft check. Without a product there is nothing to enter.
            BT_KrankenProdukt beihilfe = this.HoleKrankenProdukt(partner);

            if (beihilfe == null) return null;

            if (partner.Geburtsdatum_DateTime == null)
                return null;

            // A group is built only if a gender is set and the partner asked for Beihilfe
            // supplementary coverage. Otherwise the method falls through to the final return null.
            if (partner.Geschlecht != null && partner.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.BeihilfeErgaenzungsversicherung))
            {
                // The age is taken at the product start, or at the date from NaechsterMonatsErster
                // when no start is set. It is only used below to gate the switch module against
                // MinAlterWechselPKVZuEvrador.
                int lebensalter = BT_AllgemeineFunktionen.Lebensalter(partner.Geburtsdatum_DateTime.GetValueOrDefault(), beihilfe.Beginn_DateTime.GetValueOrDefault(BT_AllgemeineFunktionen.NaechsterMonatsErster()));

                BT_ErfassungsfeldInfo ret = BT_KrankenEfiFactory.GruppePartnerEfi;

                BT_Person kunde = getKunde();
                // The insured-person number shows the partner's position. If the customer has a
                // product the partner is VP2, otherwise VP1, and the birth date is appended to the
                // factory's text.
                if (KrankenProdukt(kunde) != null)
                {
                    ret.AnzeigeText += " VP2, " + partner.Geburtsdatum_Datum;
                }
                else
                {
                    ret.AnzeigeText += " VP1, " + partner.Geburtsdatum_Datum;
                }

                // The "A" key variant marks the partner as the only person to enter: the customer
                // and the minor trainee have no product and there are no children.
                if ((this.HoleKrankenProdukt(getKunde()) == null) && (this.HoleKrankenProdukt(getMinderjAnwaerter()) == null) && AnzahlKinder == 0)
                {
                    ret.Schluessel = "GruppeTarifPartnerA";
                }
                else
                {
                    ret.Schluessel = "GruppeTarifPartner";
                }

                // When both names are known they replace the "VPn" text built above. The
                // replacement is then itself overwritten if only one person is insured.
                if (!string.IsNullOrEmpty(partner.Vorname) && !string.IsNullOrEmpty(partner.Name))
                {
                    ret.AnzeigeText = string.Format("Partner: {0} {1}", partner.Vorname, partner.Name);
                }

                // Counts the insured persons: the children plus each of customer, partner and
                // minor trainee that has a product. For example, 2 children and a customer with a
                // product plus this partner gives 4. A count of exactly 1 shows the generic
                // "Versicherungsschutz" heading instead.
                int anzahlPersonen = this.AnzahlKinder;
                if (this.HoleKrankenProdukt(getKunde()) != null)
                    anzahlPersonen++;
                if (this.HoleKrankenProdukt(getPartner()) != null)
                    anzahlPersonen++;
                if (this.HoleKrankenProdukt(getMinderjAnwaerter()) != null)
                    anzahlPersonen++;
                if (anzahlPersonen == 1)
                {
                    ret.AnzeigeText = "Versicherungsschutz";
                }

                // The insurance-type field is added before its value is read back. The branches
                // below depend on the type already stored on the product.
                AddEfiArtVersicherung(ret, partner);

                // A null result means no type has been chosen yet. In that case only the
                // insurance-type field is shown, with no Beihilfe or surcharge fields.
                BT_AuswahlEintrag<string> versicherungsart = BT_VersicherungsartInfo.Create(this.HoleKrankenProdukt(partner));
                if (versicherungsart != null)
                {

                    if (versicherungsart == BT_VersicherungsartInfo.Beihilfeversicherung)
                    {
                        // The Beihilfe tariff fields are only added when the chosen type is
                        // Beihilfeversicherung.
                        this.AddEfisBeihilfeversicherung(ret, partner, BT_BeihilfeTarife.BT_EnumPersonArt.Partner);

                        // Anwartschaftswechsel
                        if (partner.GetBerufsstand() != BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                        {
                            // Persons with Berufsstand Beamtenanwaerter_20 never get the
                            // Anwartschaft fields or the switch module, and their transfer values
                            // are not reset here.
                            this.AddEfisAnwartschaft(ret, partner);

                            // ab Mindestalter und ohne Anwartschaft dann Modul Wechsel freischalten
                            if (lebensalter >= BT_KrankenBegrenzungen.MinAlterWechselPKVZuEvrador && (beihilfe.Kurzbeschreibung == null || beihilfe.Kurzbeschreibung == BT_AnwartschaftInfo.KeineAnwartschaft.Anwartschaft.ToString()))
                            {
                                // The switch module needs three things: the minimum age, a
                                // Kurzbeschreibung that is null or equals the KeineAnwartschaft
                                // value, and a Plus offer. Being old enough without a Plus offer
                                // adds nothing, and it also does not reset the transfer values.
                                if (TAA.IstAngebotPlus())
                                {
                                    // Wechsel PKV Privat Plus ist nur im Plus Angebot zu buchen
                                    AddWechselKrankenVEfis(ret, partner, beihilfe);
                                }
                            }
                            else
                            {
                                // Wechsel zurücksetzen
                                if (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                                {
                                    // When the switch is not available, the transfer values on
                                    // every BT_Partnerdaten of the customer are cleared. This
                                    // keeps data entered for an earlier switch from staying on the
                                    // order. Note that it is the customer's additional data that
                                    // is cleared, even in the partner's group.
                                    foreach (BT_Partnerdaten dt in kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>())
                                    {
                                        dt.Uebertragungswerte = null;
                                    }
                                }
                            }
                        }
                    }

                    // Manual risk surcharges are offered only in the Plus offer, once an insurance
                    // type exists.
                    if (TAA.IstAngebotPlus())
                    {
                        AddManuelleRisikozuschlaegeEfis(ret, beihilfe);
                    }
                }

                return ret;
            }
            return null;
        }

        /// <summary>
        /// Tarif Daten Minderjährige Anwärter
        /// </summary>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo AddEfisTarifdatenMinderjAnwaerter()
        {
            // The group is taken from the factory before the person checks. It is only returned
            // when every check below passes.
            BT_ErfassungsfeldInfo ret = BT_KrankenEfiFactory.GruppeMinderjAnwaerterEfi;

            BT_Person personMinderjAnwaerter = this.getMinderjAnwaerter();
            if (personMinderjAnwaerter != null)
            {
                // A missing birth date ends the method, because the age and the "VPn" text both
                // need it.
                if (personMinderjAnwaerter.Geburtsdatum_DateTime == null)
                    return null;

                // Same gate as for the partner: a gender must be set and Beihilfe supplementary
                // coverage must be requested.
                if (personMinderjAnwaerter.Geschlecht != null && personMinderjAnwaerter.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.BeihilfeErgaenzungsversicherung))
                {
                    //liefert die aktuell vorhanden Beihilfe Versicherung
                    BT_KrankenProdukt beihilfe = this.HoleKrankenProdukt(personMinderjAnwaerter);

                    if (beihilfe == null) return null;

                    int lebensalter = BT_AllgemeineFunktionen.Lebensalter(personMinderjAnwaerter.Geburtsdatum_DateTime.GetValueOrDefault(), beihilfe.Beginn_DateTime.GetValueOrDefault(BT_AllgemeineFunktionen.NaechsterMonatsErster()));

                    BT_Person kunde = getKunde();
                    BT_KrankenProdukt kundeBeihilfe = KrankenProdukt(kunde);

                    BT_Person partner = getPartner();
                    BT_KrankenProdukt partnerBeihilfe = KrankenProdukt(partner);

                    // The minor trainee comes after the customer and partner. For example, if both
                    // have products the label is VP3, if one has it is VP2, and if neither has it
                    // is VP1.
                    if (kundeBeihilfe != null)
                    {
                        if (partnerBeihilfe != null)
                        {
                            ret.AnzeigeText += " VP3, " + personMinderjAnwaerter.Geburtsdatum_Datum;
                        }
                        else
                        {
                            ret.AnzeigeText += " VP2, " + personMinderjAnwaerter.Geburtsdatum_Datum;
                        }
                    }
                    else if (partnerBeihilfe != null)
                    {
                        ret.AnzeigeText += " VP2, " + personMinderjAnwaerter.Geburtsdatum_Datum;
                    }
                    else
                    {
                        ret.AnzeigeText += " VP1, " + personMinderjAnwaerter.Geburtsdatum_Datum;
                    }

                    // The "A" key applies when the minor trainee is the only person to enter. In
                    // that case the group is also flagged as a page button.
                    if ((this.HoleKrankenProdukt(this.getKunde()) == null) && (this.HoleKrankenProdukt(this.getPartner()) == null) && AnzahlKinder == 0)
                    {
                        ret.Schluessel = "GruppeTarifMinderjAnwaerterA";

                        ret.AddKennzeichen(BT_Kennzeichen.IstSeitenButton);
                    }
                    else
                    {
                        ret.Schluessel = "GruppeTarifMinderjAnwaerter";
                    }

                    // The name replacement uses the same "Partner:" prefix text as the partner
                    // group.
                    if (!string.IsNullOrEmpty(personMinderjAnwaerter.Vorname) && !string.IsNullOrEmpty(personMinderjAnwaerter.Name))
                    {
                        ret.AnzeigeText = string.Format("Partner: {0} {1}", personMinderjAnwaerter.Vorname, personMinderjAnwaerter.Name);
                    }

                    // Same head count as in the partner group. A single insured person also gets
                    // the page-button flag here, in addition to the generic heading.
                    int anzahlPersonen = this.AnzahlKinder;
                    if (this.HoleKrankenProdukt(getKunde()) != null)
                        anzahlPersonen++;
                    if (this.HoleKrankenProdukt(getPartner()) != null)
                        anzahlPersonen++;
                    if (this.HoleKrankenProdukt(getMinderjAnwaerter()) != null)
                        anzahlPersonen++;
                    if (anzahlPersonen == 1)
                    {
                        ret.AnzeigeText = "Versicherungsschutz";
                        ret.AddKennzeichen(BT_Kennzeichen.IstSeitenButton);
                    }

                    AddEfiArtVersicherung(ret, personMinderjAnwaerter);

                    BT_AuswahlEintrag<string> versicherungsart = BT_VersicherungsartInfo.Create(this.HoleKrankenProdukt(personMinderjAnwaerter));
                    if (versicherungsart != null)
                    {


                        if (versicherungsart == BT_VersicherungsartInfo.Beihilfeversicherung)
                        {
                            // The Beihilfe tariff fields are built with person kind Partner for
                            // the minor trainee as well.
                            AddEfisBeihilfeversicherung(ret, personMinderjAnwaerter, BT_BeihilfeTarife.BT_EnumPersonArt.Partner);

                            // Anwartschaftswechsel
                            if (personMinderjAnwaerter.GetBerufsstand() != BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                            {
                                // The Anwartschaft and switch logic mirrors the partner group,
                                // including the check on Kurzbeschreibung and the Plus gate.
                                AddEfisAnwartschaft(ret, personMinderjAnwaerter);

                                // ab Mindestalter und ohne Anwartschaft dann Modul Wechsel freischalten
                                if (lebensalter >= BT_KrankenBegrenzungen.MinAlterWechselPKVZuEvrador && (beihilfe.Kurzbeschreibung == null || beihilfe.Kurzbeschreibung == BT_AnwartschaftInfo.KeineAnwartschaft.Anwartschaft.ToString()))
                                {
                                    // Wechsel freigeschaltet 
                                    if (TAA.IstAngebotPlus())
                                    {
                                        // Wechsel PKV Privat Plus ist nur im Plus Angebot zu buchen
                                        AddWechselKrankenVEfis(ret, personMinderjAnwaerter, beihilfe);
                                    }
                                }
                                else
                                {
                                    // Wechsel zurücksetzen
                                    if (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                                    {
                                        // Resets the customer's transfer values when the switch is
                                        // not available, as in the partner group.
                                        foreach (BT_Partnerdaten dt in kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>())
                                        {
                                            dt.Uebertragungswerte = null;
                                        }
                                    }
                                }
                            }
                        }

                        // Surcharges are offered in the Plus offer whenever an insurance type is
                        // set, whether or not it is Beihilfeversicherung.
                        if (TAA.IstAngebotPlus())
                        {
                            AddManuelleRisikozuschlaegeEfis(ret, beihilfe);
                        }
                    }

                    return ret;
                }
            }
            // Reached when there is no minor trainee, no gender, or no Beihilfe coverage
            // requested.
            return null;
        }

        /// <summary>
        /// Tarif Daten Kinder
        /// </summary>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo AddEfisTarifdatenKinder(BT_Person personKind, int idx)
        {
            // A null child yields no group, so callers can pass each child slot without checking
            // it first.
            if (personKind == null) return null;

            BT_ErfassungsfeldInfo ret = BT_KrankenEfiFactory.GruppeKinderEfi;
            // Every child group shares the Uid "gruppeKinder". The children are told apart by
            // their Schluessel.
            ret.Uid = "gruppeKinder";

            // Unlike the other builders, a missing birth date here skips the group through the
            // condition instead of an early return.
            if (personKind.Geschlecht != null && (personKind.Geburtsdatum_DateTime.HasValue && personKind.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.BeihilfeErgaenzungsversicherung)))
            {
                BT_KrankenProdukt beihilfe = this.HoleKrankenProdukt(personKind);
                // The "A" key applies when this child is the only person: no product for customer,
                // partner or minor trainee, and AnzahlKinder is 1.
                if ((this.HoleKrankenProdukt(this.getKunde()) == null) && (this.HoleKrankenProdukt(this.getPartner()) == null) && this.HoleKrankenProdukt(this.getMinderjAnwaerter()) == null && this.AnzahlKinder == 1)
                {
                    // The key is "kind", the index, the optional "A" and the first six characters
                    // of PartnerID. For example, idx 1 and PartnerID "123456789" give
                    // "kind1A123456", or "kind1123456" without the "A".
                    ret.Schluessel = String.Concat("kind", idx, "A", personKind.PartnerID.Substring(0, 6));
                }
                else
                {
                    ret.Schluessel = String.Concat("kind", idx, personKind.PartnerID.Substring(0, 6));
                }

                // The idx is used as the child's position in the text, such as "2. Kind". The
                // insured-person number below is offset by the adults with products.
                ret.AnzeigeText = string.Format("{0}. Kind", idx);

                BT_Person kunde = getKunde();
                BT_Person partner = getPartner();
                BT_Person minderjAnwaerter = getMinderjAnwaerter();

                // For example, if the customer and partner have products and the minor trainee
                // does not, idx 2 gives "VP4". If the customer and minor trainee have products,
                // idx 1 gives "VP3".
                if (KrankenProdukt(kunde) != null)
                {
                    if (KrankenProdukt(partner) != null)
                    {
                        if (KrankenProdukt(minderjAnwaerter) != null)
                        {
                            ret.AnzeigeText += string.Format(" VP{0}, {1}", idx + 3, personKind.Geburtsdatum_Datum);
                        }
                        else
                        {
                            ret.AnzeigeText += string.Format(" VP{0}, {1}", idx + 2, personKind.Geburtsdatum_Datum);
                        }
                    }
                    else if (KrankenProdukt(minderjAnwaerter) != null)
                    {
                        ret.AnzeigeText += string.Format(" VP{0}, {1}", idx + 2, personKind.Geburtsdatum_Datum);
                    }
                    else
                    {
                        ret.AnzeigeText += string.Format(" VP{0}, {1}", idx + 1, personKind.Geburtsdatum_Datum);
                    }
                }
                else if (KrankenProdukt(partner) != null)
                {
                    if (KrankenProdukt(minderjAnwaerter) != null)
                    {
                        ret.AnzeigeText += string.Format(" VP{0}, {1}", idx + 2, personKind.Geburtsdatum_Datum);
                    }
                    else
                    {
                        ret.AnzeigeText += string.Format(" VP{0}, {1}", idx + 1, personKind.Geburtsdatum_Datum);
                    }
                }
                else
                {
                    // With no product for customer or partner, the child's index is used as the VP
                    // number unchanged.
                    ret.AnzeigeText += string.Format(" VP{0}, {1}", idx, personKind.Geburtsdatum_Datum);
                }

                // Same head count as the other groups. A single insured person replaces the child
                // heading with "Versicherungsschutz".
                int anzahlPersonen = this.AnzahlKinder;
                if (this.HoleKrankenProdukt(getKunde()) != null)
                    anzahlPersonen++;
                if (this.HoleKrankenProdukt(getPartner()) != null)
                    anzahlPersonen++;
                if (this.HoleKrankenProdukt(getMinderjAnwaerter()) != null)
                    anzahlPersonen++;
                if (anzahlPersonen == 1)
                {
                    ret.AnzeigeText = "Versicherungsschutz";
                }

                AddEfiArtVersicherung(ret, personKind);

                BT_AuswahlEintrag<string> versicherungsart = BT_VersicherungsartInfo.Create(this.HoleKrankenProdukt(personKind));
                // Children get the Beihilfe tariff fields with person kind Kind. They never get
                // the switch module.
                if (versicherungsart != null && versicherungsart == BT_VersicherungsartInfo.Beihilfeversicherung)
                {
                    this.AddEfisBeihilfeversicherung(ret, personKind, BT_BeihilfeTarife.BT_EnumPersonArt.Kind);

                    // The Anwartschaft fields depend on the parent, so the first partner
                    // relationship of the child is looked up.
                    if (personKind.Partnerbeziehung.Count > 0)
                    {
                        BT_Partnerbeziehung kindElternRolle = personKind.Partnerbeziehung.FirstOrDefault();
                        BT_Partnerbeziehung kindRolle = personKind.Partnerbeziehung.FirstOrDefault();
                        if (kindRolle != null)
                        {
                            // The relationship only counts if its Art is Kind_03. Otherwise the ID
                            // stays empty and no Anwartschaft fields are added.
                            string kindElternPartnerId = (kindElternRolle != null && kindElternRolle.Art == BT_EnumPartnerbeziehungBasis.Kind_03) ? kindRolle.PartnerID : string.Empty;
                            if (!string.IsNullOrEmpty(kindElternPartnerId))
                            {
                                BT_Person elternKunde = getKunde();
                                BT_Person elternPartner = getPartner();

                                // The parent is matched by PartnerID against the customer first,
                                // then the partner. A parent who is neither adds nothing.
                                if ((elternKunde != null) && (elternKunde.PartnerID == kindElternPartnerId))
                                {
                                    // Beispiel: "KIND - KUNDEPERSON"
                                    // ====> das Anwartschaftskennzeichen nur öffnen, wenn der Berufsstand der Kundeperson nicht "Beamt/-Anwärter" ist
                                    if (elternKunde.GetBerufsstand() != BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                                    {
                                        // Anwartschaftswechsel
                                        this.AddEfisAnwartschaft(ret, personKind);
                                    }
                                }
                                else if ((elternPartner != null) && (elternPartner.PartnerID == kindElternPartnerId))
                                {
                                    // Beispiel: "KIND - PARTNERPERSON"
                                    // ====> Analog zum "Kind - Kundeperson"
                                    if (elternPartner.GetBerufsstand() != BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                                    {
                                        // Anwartschaftswechsel
                                        this.AddEfisAnwartschaft(ret, personKind);
                                    }
                                }
                            }
                        }
                    }
                }

                // In the Plus offer, surcharges are added for every child group, independent of
                // the chosen insurance type.
                if (TAA.IstAngebotPlus())
                {
                    AddManuelleRisikozuschlaegeEfis(ret, beihilfe);
                }

                return ret;
            }

            // Reached when the child has no gender or no birth date, or did not request Beihilfe
            // coverage.
            return null;
        }

        /// <summary>
        /// Adds the required insurance-type selection to the group. It reads and writes the value
        /// on the person's Beihilfe product through the product getter and setter delegates.
        /// </summary>
        private void AddEfiArtVersicherung(BT_ErfassungsfeldInfo gruppe, BT_Person person)
        {
            // The product is looked up by PartnerID with a null second argument, independently of
            // the product the caller already holds.
            BT_KrankenProdukt beihilfe = HoleKrankenProdukt(person.PartnerID, null);
            BT_ErfassungsfeldInfo<string> VersicherungsArtEfi = BT_KrankenEfiFactory.VersicherungsArtEfi;
            // The choice list is limited to the Beihilfe insurance types, and the field is marked
            // mandatory so the order cannot be completed without a type.
            VersicherungsArtEfi.AuswahlListe = BT_VersicherungsartInfo.AuswahlBeihilfe();
            VersicherungsArtEfi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            // Binding the field to the product means a chosen value is stored on that product.
            // This is where the callers read it back through BT_VersicherungsartInfo.Create.
            VersicherungsArtEfi.AddTo(gruppe, beihilfe, GetWertProduktObj, new BT_ErfassungsfeldInfo.SetWertDelegateMitBiproObjekt(base.SetWertProduktObj), false);
        }
    }
}
