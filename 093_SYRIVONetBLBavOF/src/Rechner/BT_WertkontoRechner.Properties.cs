/*
 * Reads and writes the components of the Wertkonto's Ansparbaustein list, and derives person,
 * income and employer values for the calculator. Most getters pick a component by its type and
 * contribution kind. HatLaufendenBeitrag then decides whether the running entry or the
 * istEinmalbeitrag entry is used. Setters change that same list in place: they fill in the first
 * matching entry or append a new one, and a null amount removes entries. Durations and ages come
 * from BavProdukt() and VersichertePerson.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Bav;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_DMErweiterungen = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {

        #region Private Properties

        private decimal? ZuzahlungUrlaubAnzahl
        {
            // Returns the Anzahl of the first BT_Urlaub that istZuzahlungUrlaub accepts, or null
            // if there is none. The list is searched twice: once to test, once to read.
            get { return this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istZuzahlungUrlaub(x)) != null ? this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istZuzahlungUrlaub(x)).Anzahl : null; }
            set
            {
                // If no matching entry exists, a BT_Urlaub with a Zuzahlung Beitrag is appended.
                // Setting null only clears its Anzahl and does not remove the entry.
                BT_Urlaub x = this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(s => istZuzahlungUrlaub(s));
                if (x == null)
                {
                    this.Wertkonto.Ansparbaustein.Add(x = new BT_Urlaub() { Beitrag = new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Zuzahlung } });
                }
                x.Anzahl = value;
            }
        }

        #endregion

        #region Internal Properties

        internal decimal? UeberstundenWert
        {
            get
            {
                // With a running contribution, the first non-Einmalbeitrag entry is taken,
                // otherwise the first Einmalbeitrag entry. Zuzahlung entries are excluded in both
                // cases.
                BT_Ueberstunden x = (this.HatLaufendenBeitrag == true)
                                                          ? (this.Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(s => istEinmalbeitrag(s.Beitrag) == false && s.Beitrag.ArtID != BT_EnumBeitragErweitert.Zuzahlung))
                                                          : (this.Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(s => istEinmalbeitrag(s.Beitrag) == true && s.Beitrag.ArtID != BT_EnumBeitragErweitert.Zuzahlung));
                // The result is null when no entry matches or when the matching entry has no
                // Beitrag.
                return (x != null && x.Beitrag != null) ? x.Beitrag.Betrag : null;
            }
        }

        internal decimal? UrlaubWert
        {
            get
            {
                // Uses the same running-versus-single choice as UeberstundenWert, applied to
                // BT_Urlaub entries.
                BT_Urlaub x = (this.HatLaufendenBeitrag == true)
                    ? (this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(s => istEinmalbeitrag(s.Beitrag) == false && s.Beitrag.ArtID != BT_EnumBeitragErweitert.Zuzahlung))
                    : (this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(s => istEinmalbeitrag(s.Beitrag) == true && s.Beitrag.ArtID != BT_EnumBeitragErweitert.Zuzahlung));
                return (x != null && x.Beitrag != null) ? x.Beitrag.Betrag : null;
            }
        }

        /// <summary>
        /// These ignore HatLaufendenBeitrag. The running variants skip Zuzahlung entries through
        /// istZuzahlungUrlaub/istZuzahlungUeberstunden, while the single variants filter only on
        /// istEinmalbeitrag.
        /// </summary>
        internal BT_Urlaub UrlaubLaufend { get { return this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == false && istZuzahlungUrlaub(x) == false); } }

        internal BT_Ueberstunden UeberstundenLaufend { get { return this.Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == false && istZuzahlungUeberstunden(x) == false); } }

        internal BT_Urlaub UrlaubEinmalig { get { return this.Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == true); } }

        internal BT_Ueberstunden UeberstundenEinmalig { get { return this.Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == true); } }

        /// <summary>
        /// The getter reads the Arbeitnehmerbeitrag entry that matches the current contribution
        /// mode; the setter writes the first Arbeitnehmerbeitrag entry, whatever its mode.
        /// </summary>
        internal decimal? EinzahlungArbeitnehmer
        {
            get
            {
                BT_Einzahlung x = (this.HatLaufendenBeitrag == true)
                    ? (this.Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(s => s.Beitrag != null && s.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag && istEinmalbeitrag(s.Beitrag) == false))
                    : (this.Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(s => s.Beitrag != null && s.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag && istEinmalbeitrag(s.Beitrag) == true));
                return (x != null) ? x.Beitrag.Betrag : null;
            }

            set
            {
                if (value == null)
                {
                    // Null removes every Arbeitnehmerbeitrag Einzahlung, running and single alike.
                    this.Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && x.Beitrag != null && x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                    return;
                }

                // The first existing entry is reused whether it is running or single, so switching
                // modes overwrites it instead of adding a second entry.
                BT_Einzahlung x2 = this.Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(s => s.Beitrag != null && s.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                if (x2 == null)
                {
                    this.Wertkonto.Ansparbaustein.Add(x2 = new BT_Einzahlung() { Beitrag = new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag } });
                }
                x2.Beitrag.Betrag = value;
                // Beginn always follows the product start. Ablauf_DateTime is not set here, so a
                // running Dauer is computed from whatever Ablauf the Beitrag already holds.
                x2.Beitrag.Beginn_DateTime = this.BavProdukt().Beginn_DateTime;
                if (this.HatLaufendenBeitrag == true) { x2.Beitrag.Dauer = BT_DMErweiterungen.Differenz(x2.Beitrag.Beginn_DateTime, x2.Beitrag.Ablauf_DateTime); }
                else { x2.Beitrag.Dauer = this.DauerEinmalbeitrag; }
            }
        }

        internal decimal? EinzahlungArbeitgeber
        {
            get
            {
                BT_Einzahlung x = (HatLaufendenBeitrag == true)
                    ? (this.Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(s => s.Beitrag != null && s.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && istEinmalbeitrag(s.Beitrag) == false))
                    : (this.Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(s => s.Beitrag != null && s.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && istEinmalbeitrag(s.Beitrag) == true));
                return (x != null) ? x.Beitrag.Betrag : null;
            }
            set
            {
                if (value == null)
                {
                    // Null removes every Arbeitgeberbeitrag Einzahlung, as in the employee setter.
                    this.Wertkonto.Ansparbaustein.RemoveAll(x => x is BT_Einzahlung && x.Beitrag != null && x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    return;
                }
                BT_Einzahlung x2 = this.Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(s => s.Beitrag != null && s.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

                // The payment frequency is copied from the first Beitrag in the list that is not
                // an Arbeitgeberbeitrag. This lookup happens before x2 is taken out of the list,
                // and the filter already excludes it.
                BT_Beitrag waehrungsBeitrag = this.Wertkonto.Ansparbaustein.Select(x => x.Beitrag).FirstOrDefault(x => x.ArtID != BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                // A new entry is created but not yet added. An existing one is removed here and
                // appended again below, so either way the employer entry ends up last in the list.
                if (x2 == null)
                {
                    x2 = new BT_Einzahlung() { Beitrag = new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag } };
                }
                else
                { this.Wertkonto.Ansparbaustein.Remove(x2); }
                x2.Beitrag.Betrag = value;
                x2.Beitrag.Beginn_DateTime = this.BavProdukt().Beginn_DateTime;
                if (HatLaufendenBeitrag == true) { x2.Beitrag.Dauer = BT_DMErweiterungen.Differenz(x2.Beitrag.Beginn_DateTime, x2.Beitrag.Ablauf_DateTime); }
                else { x2.Beitrag.Dauer = this.DauerEinmalbeitrag; }
                // If the list holds no other Beitrag, the frequency falls back to Einmalig_6.
                x2.Beitrag.Zahlungsweise = (waehrungsBeitrag != null) ? waehrungsBeitrag.Zahlungsweise : BT_ST_Zahlungsweise.Einmalig_6;
                // to keep order...
                this.Wertkonto.Ansparbaustein.Add(x2);
            }
        }

        /// <summary>
        /// Only BT_ST_Finanzierungsform.Arbeitgeberfinanziert maps to Arbeitgeberbeitrag; every
        /// other form maps to Arbeitnehmerbeitrag.
        /// </summary>
        internal BT_EnumBeitragErweitert Beitragsart { get { return (BavProdukt().BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert) ? BT_EnumBeitragErweitert.Arbeitgeberbeitrag : BT_EnumBeitragErweitert.Arbeitnehmerbeitrag; } }

        internal BT_Einkommen Einkommen
        {
            get
            {
                // Returns null when there is no insured person. Otherwise the getter returns the
                // first Einkommen, adding an empty one to the person's list first if the list is
                // empty, so reading this property can change the data.
                BT_Person x = this.VersichertePerson;
                if (x == null) { return null; }
                BT_Einkommen x2 = x.Einkommen.FirstOrDefault();
                if (x2 == null) { x.Einkommen.Add(x2 = new BT_Einkommen()); }
                return x2;
            }
        }

        #endregion

        #region Private Properties

        private decimal? Stundensatz
        {
            get
            {
                BT_Einkommen x = this.Einkommen;
                // Bruttomonatseinkommen / (Wochenstunden × 4.3333), rounded to 2 places away from
                // zero. For example, 3000 / (40 × 4.3333 = 173.332) ≈ 17.3078, which gives 17.31.
                // The result is null if either input is missing, and a Wochenstunden of zero
                // throws DivideByZeroException.
                return (x != null && x.Wochenstunden != null && x.Bruttomonatseinkommen != null) ? Math.Round((decimal)x.Bruttomonatseinkommen / ((decimal)x.Wochenstunden * 4.3333m), 2, MidpointRounding.AwayFromZero) : null;
            }
        }

        private DateTime? Rentenbeginn
        {
            get
            {
                // Null birth date gives null; otherwise the GesetzlicherRentenBeginn extension
                // computes the date from it.
                DateTime? x = this.VersichertePerson.Geburtsdatum_DateTime;
                return x != null ? ((DateTime)x).GesetzlicherRentenBeginn() : null;
            }
        }

        private int? AlterVP_Heute
        {
            get
            {
                // Returns the first tuple item of the person's age as of DateTime.Now, or null if
                // no tuple comes back.
                Tuple<int, int, int> x = this.VersichertePerson.GetAlterPersonBeiDatum(DateTime.Now);
                return (x != null) ? x.Item1 : null;
            }
        }

        private int? AlterVP_Rentenbeginn
        {
            get
            {
                Tuple<int, int, int> x = null;
                BT_Elementarprodukt x2 = this.BavProdukt().GetHauptVersicherung();
                // VorgabeRentenbeginn is matched against each Schluessel by comparing string
                // forms. VollendetesLebensjahr uses the Betriebsaustritt date, but only when
                // person and Berufstaetigkeit exist.
                if (x2.VorgabeRentenbeginn.ToString() == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel.ToString())
                {
                    BT_Person vp = this.VersichertePerson;
                    if (vp != null && vp.Berufstaetigkeit != null) { x = vp.GetAlterPersonBeiDatum(vp.Berufstaetigkeit.Betriebsaustritt_DateTime); }
                }
                else if (x2.VorgabeRentenbeginn.ToString() == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel.ToString())
                { x = this.VersichertePerson.GetAlterPersonBeiDatum(this.Rentenbeginn); }
                // GesetzlicherRentenbeginn uses the Rentenbeginn property. Any other setting, or a
                // missing tuple, yields null.
                return (x != null) ? x.Item1 : null;
            }
        }

        private BT_JuristischePerson Arbeitgeber
        {
            get
            {
                // The first partner with an Arbeitgeber_19 relationship is cached in the
                // arbeitgeber field. The "as" cast gives null when that partner is not a
                // BT_JuristischePerson, and since null is not cached, the search runs again on
                // every access until a match is found.
                return (arbeitgeber == null)
                            ? arbeitgeber = this.PartnerListe.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19)) as BT_JuristischePerson
                            : arbeitgeber;
            }
        }

        #endregion
    }
}
