/*
 * Part of the tax calculator that prepares and starts net-income calculations.
 * CalcSteuerVerlaufMitProdukt looks up the requested life-insurance products, checks that each one
 * can be used, and works out one span of years for all of them before it calls CalcNetto, and
 * optionally calls it again without products. The other methods choose a person, set or force
 * fields in that person's Einkommenssteuer data, and then call CalcNetto, or they write monthly
 * child benefit into the first income entry. Every method changes the person's data in place, so
 * later calls see the values that earlier ones wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.IO;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public partial class BT_SteuerRechner
        : BL.Basis.BT_Basis
    {
        /// <summary>
        /// Each ID is looked up first in TAA and then in each of WeitereTAAs in order, and the
        /// first match is used. The person is the insured person of the first product only: later
        /// products must still resolve to a person but never replace it. Any invalid product throws
        /// before CalcNetto runs.
        /// </summary>
        public IBT_Meldung CalcSteuerVerlaufMitProdukt(IEnumerable<string> _gewuenschteProduktIDs, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut, bool _auchOhneProdukt)
        {
            if (_gewuenschteProduktIDs == null || !_gewuenschteProduktIDs.Any())
            {
                // An empty sequence is rejected here as well as null.
                throw new ArgumentNullException("_gewunschtesProduktID", "CalcSteuerVerlaufMitProdukt benötigt gültige Produkt-ID");
            }
            DateTime? von = null;
            DateTime? bis = null;
            BT_Person person = null;
            BT_TAA taa = TAA;
            BT_List<BT_TAA> weitereTaas = taa.WeitereTAAs;
            foreach (string gewuenschteProduktID in _gewuenschteProduktIDs)
            {
                BT_Produkt produkt = taa.GetProdukt(gewuenschteProduktID) as BT_Produkt;
                if (produkt == null)
                {
                    foreach (BT_TAA item in weitereTaas)
                    {
                        produkt = item.GetProdukt(gewuenschteProduktID) as BT_Produkt;
                        if (produkt != null)
                        {
                            break;
                        }
                    }
                }
                if (produkt == null)
                {
                    throw new InvalidDataException(string.Format("CalcSteuerVerlaufMitProdukt findet kein gültiges BiPRO-Leben-Produkt mit der ID {0}", gewuenschteProduktID));
                }
                BT_Elementarprodukt hauptvers = produkt.GetHauptVersicherung();
                if (hauptvers == null)
                {
                    throw new NullReferenceException("CalcSteuerVerlaufMitProdukt benötigt BiPRO-Leben-Produkt mit gültiger Hauptversicherung");
                }
                if (hauptvers.VersichertePerson == null || string.IsNullOrWhiteSpace(hauptvers.VersichertePerson.PartnerID))
                {
                    throw new NullReferenceException("CalcSteuerVerlaufMitProdukt benötigt BiPRO-Leben-Produkt mit gültiger versicherten Personen-ID");
                }
                BT_Person vp = GetPartner(hauptvers.VersichertePerson.PartnerID) as BT_Person;
                if (vp == null)
                {
                    throw new NullReferenceException("CalcSteuerVerlaufMitProdukt benötigt BiPRO-Leben-Produkt mit gültiger versicherten Person");
                }
                if (person == null)
                {
                    person = vp;
                }
                // Betrachtungsweise is filled only when it is unset: a Lohnsteuerklasse gives
                // monthly, otherwise a Veranlagung gives yearly, and with neither it stays unset.
                if (person.Einkommenssteuer != null)
                {
                    if (!person.Einkommenssteuer.Betrachtungsweise.HasValue)
                    {
                        if (person.Einkommenssteuer.Lohnsteuerklasse.HasValue)
                        {
                            person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                        }
                        else if (person.Einkommenssteuer.Veranlagung.HasValue)
                        {
                            person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                        }
                    }
                }
                if (!produkt.Beginn_DateTime.HasValue)
                {
                    throw new NullReferenceException("CalcSteuerVerlaufMitProdukt benötigt BiPRO-Leben-Produkt mit gültigem Beginn");
                }
                if (!produkt.Ablauf_DateTime.HasValue)
                {
                    throw new NullReferenceException("CalcSteuerVerlaufMitProdukt benötigt BiPRO-Leben-Produkt mit gültigem Ablauf");
                }
                // von keeps the earliest start of all the products.
                if (!von.HasValue || von.Value > produkt.Beginn_DateTime.Value)
                {
                    von = produkt.Beginn_DateTime.Value;
                }
                // bis keeps the latest end: the continue only skips overwriting bis when this
                // product ends no later than the current value. Example: ends in 2040 and then
                // 2035 leave bis at 2040.
                if (bis.HasValue)
                {
                    if (!(bis.Value < produkt.Ablauf_DateTime.Value))
                    {
                        continue;
                    }
                }
                bis = produkt.Ablauf_DateTime.Value;
            }
            // An end date on 1 January means the last full year is the previous one. Example: end
            // 2040-01-01 gives 2039, while end 2040-07-01 gives 2040.
            int bisJahrUndSteuer = (bis.Value.DayOfYear == 1) ? (bis.Value.Year - 1) : bis.Value.Year;
            IBT_Meldung meldung = CalcNetto(person, _gewuenschteProduktIDs, _nettoVerlaufAttribut, von.Value.Year, bisJahrUndSteuer);
            // Only an error stops here. When _auchOhneProdukt is set, a warning from the first run
            // is replaced by the result of the second run.
            if (meldung != null)
            {
                if (meldung.ArtID == BT_ST_Meldungsart.Fehler)
                {
                    return meldung;
                }
            }
            if (_auchOhneProdukt)
            {
                // The comparison run without products starts one year before the earliest product
                // start, with the same end year and the same person.
                meldung = CalcNetto(person, (string)null, _nettoVerlaufAttribut, von.Value.Year - 1, bisJahrUndSteuer);
            }
            return meldung;
        }

        /// <summary>
        /// The chosen Betrachtungsweise is written permanently into the person's tax data before
        /// the calculation.
        /// </summary>
        public IBT_Meldung CalcNetto(BT_ST_Zahlungsweise _zw, bool _partnerRechnung)
        {
            BT_Person person = (!_partnerRechnung) ? KundeAlsPerson : EhegatteBzwLebenspartner;
            if (person == null)
            {
                throw new NullReferenceException("Gewünschte Person (Kunde / Partner) nicht belegt -> keine Netto-Rechnung möglich");
            }
            if (person.Einkommenssteuer == null)
            {
                throw new NullReferenceException("keine Einkommensteuer-Daten vorhanden -> keine Netto-Rechnung möglich");
            }
            person.Einkommenssteuer.Betrachtungsweise = _zw;
            return CalcNetto(person);
        }

        /// <summary>
        /// Needs NaeherungsrechnungDurchZVE to be true. It clears that flag, forces yearly view,
        /// removes the Freibetrag and calls CalcNetto. It then rounds the resulting taxable income
        /// to hundreds, stores the rounded-off remainder as Freibetrag, and sets the flag back. If
        /// CalcNetto throws, the flag stays null.
        /// </summary>
        public IBT_Meldung CalcZve(BT_Person _person)
        {
            if (_person == null)
            {
                throw new ArgumentNullException("_person", "Gewünschte Person (Kunde / Partner) nicht belegt -> ZVE-Näherung möglich");
            }
            if (_person.Einkommenssteuer == null)
            {
                throw new NullReferenceException("keine Einkommensteuer-Daten vorhanden -> keine ZVE-Näherung möglich");
            }
            bool? naeherungsrechnungDurchZVE = _person.Einkommenssteuer.NaeherungsrechnungDurchZVE;
            // Only an explicit true passes, so null and false are both rejected.
            if (!(naeherungsrechnungDurchZVE.GetValueOrDefault() == true && naeherungsrechnungDurchZVE.HasValue))
            {
                throw new InvalidDataException("NäherungsrechnungDurchZVE != true -> keine ZVE-Näherung möglich");
            }
            _person.Einkommenssteuer.NaeherungsrechnungDurchZVE = null;
            _person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
            _person.Einkommenssteuer.Freibetrag = null;
            IBT_Meldung result = CalcNetto(_person);
            decimal? zve = _person.Einkommenssteuer.ZuVersteuerndesEinkommen;
            if (zve.HasValue)
            {
                decimal value = zve.Value;
                // Math.Round on decimal rounds halves to even. Example: 45249 gives 45200 with
                // Freibetrag 49, 45250 gives 45200 with Freibetrag 50, and 45260 gives 45300 with
                // Freibetrag -40.
                _person.Einkommenssteuer.ZuVersteuerndesEinkommen = Math.Round(value / new decimal(100)) * new decimal(100);
                _person.Einkommenssteuer.Freibetrag = value - _person.Einkommenssteuer.ZuVersteuerndesEinkommen;
            }
            _person.Einkommenssteuer.NaeherungsrechnungDurchZVE = true;
            return result;
        }

        /// <summary>
        /// Picks the customer or the spouse or partner. If that person is missing, it returns
        /// silently and nothing is written.
        /// </summary>
        private void calcKindergeld(bool _partnerRechnung)
        {
            BT_Person person = (!_partnerRechnung) ? KundeAlsPerson : EhegatteBzwLebenspartner;
            if (person == null)
            {
                return;
            }
            calcKindergeld(person);
        }

        private void calcKindergeld(BT_Person _person)
        {
            if (_person == null)
            {
                return;
            }
            // Without tax data, the current date stands in for the tax date, and it also gives the
            // year used for the benefit.
            DateTime steuerTermin = DateTime.Now;
            if (_person.Einkommenssteuer != null)
            {
                steuerTermin = _person.Einkommenssteuer.SteuerTermin();
            }
            decimal anzahlSteuerlicherKinder = GetAnzahlSteuerlicherKinderZuPerson(steuerTermin, _person.PartnerID, false, false);
            // The child count can be fractional and is rounded half to even. Example: 1.5 gives 2
            // and 2.5 gives 2.
            int anzahlKinder = Convert.ToInt32(Math.Round(anzahlSteuerlicherKinder));
            // An income entry is created only when there is at least one child. With no children
            // and no income entries, nothing is written.
            if (anzahlSteuerlicherKinder > decimal.Zero && !_person.Einkommen.Any())
            {
                _person.Einkommen.Add(new BT_Einkommen());
            }
            if (_person.Einkommen.Any())
            {
                // Only the first income entry gets the benefit, calculated as a monthly amount for
                // the tax date's year. With rounded count 0 it is still set from Kindergeld(0,
                // ...).
                _person.Einkommen[0].KindergeldProMonat = BT_Steuergroessen.Kindergeld(anzahlKinder, steuerTermin.Year, BT_ST_Zahlungsweise.Monatlich_8);
            }
        }
    }
}
