/*
 * Builds the input fields for the accident disability pension (UBuZ) of one insured person inside
 * a life product and adds them to a given field group, or deletes the UBuZ add-on when the product
 * no longer has accident cover for that person. For each field it sets a unit, a permitted range
 * and error texts from the product, the person's occupation and the main insurance, then attaches
 * it with the shared getter GetWertZvsObj and setter SetWertInZvsObj. The Arbeitskraftabsicherung
 * flag selects one of two field sets. The helpers at the end write an end age straight into the
 * contract when its range leaves one value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using LebenBasisResources = SYRIVO.Net.BL.LebenBasis.Properties.Resources;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns null when there is no product and otherwise returns the group it was given,
        /// whether fields were added to it or the UBuZ was deleted. Callers must therefore tolerate
        /// a null result only for a null product.
        /// </summary>
        protected BT_ErfassungsfeldInfo ArbeitskraftUbuzEfisHinzufuegen(BT_Person _person, BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo _gruppeUbuz, bool _hatArbeitskraftAbsicherung)
        {
            // Wenn gar kein Produkt, kann es auch nicht die Auswirkungen haben die wir gleich erwarten.
            if (_lebenProdukt == null)
            {
                return null;
            }

            // Only an accident pension (UR) or accident component (UB) for this person justifies
            // UBuZ fields; without either, the else branch removes any UBuZ left on the contract.
            if (_lebenProdukt.HatUR(_person) || _lebenProdukt.HatUB(_person))
            {
                // Daten für die Rumpfinfo
                Tuple<BT_Produkt, BT_Person> lpr = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);

                // The main insurance supplies the guaranteed pension for the 999% cap and the
                // default end age in both branches.
                BT_Elementarprodukt hprod = _lebenProdukt.GetHauptVersicherung();

                if (_hatArbeitskraftAbsicherung)
                {
                    // Nachbesserung für die UBuZ Entlastung
                    BT_ArbeitskraftAbsicherung ubez = _lebenProdukt.GetUnfallrenteUR(_person);
                    // Picks the first of the person's covers that is neither accident disability
                    // nor dread disease and already has a surplus use set before benefits start.
                    BT_ArbeitskraftAbsicherung ubu = _lebenProdukt.GetArbeitskraftAbsicherungen(_person).FirstOrDefault(absi =>
                        absi.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU &&
                        absi.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                        absi.UeberschussverwendungVorLeistung != null);

                    if (ubez != null && ubu != null)
                    {
                        // Copies that surplus use onto the accident pension so both follow the
                        // same setting; when either side is missing nothing is changed.
                        ubez.UeberschussverwendungVorLeistung = ubu.UeberschussverwendungVorLeistung;
                    }

                    // Zusatzvereinbarungen zu Unfallrente / -baustein

                    // UBuZ: Unfall-Berufsunfähigkeits-Ziffer

                    // Höhe der Rente 
                    BT_ErfassungsfeldInfo<string> ubuzHoe = BT_LebenEfiFactory.UBuzHoeheDerRenteEfi(_lebenProdukt);
                    // The pension-amount choice field is added first, because its current value
                    // decides further down whether the default-value field is offered at all.
                    ubuzHoe.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, SetWertInZvsObj);

                    // Vorgabewert für UBRente in Abhängigkeit von der EInheit
                    BT_ErfassungsfeldInfo<decimal?> ubuzVorgabewertEfi = BT_LebenEfiFactory.UBuzVorgabewertEfi;

                    // Festlegung der Einheit
                    // Abhängik von der Vorgabe
                    string ubuzEinheitVorgabe = BT_BUEinheitRenteInfo.CreateUbuz(_lebenProdukt, _person, new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU });

                    // The unit comes back as a string, so it is compared with the enum names for
                    // euro and percent; any other result leaves range and unit untouched.
                    if (ubuzEinheitVorgabe == BT_ST_Waehrungsschluessel.Euro_EUR.ToString())
                    {
                        // Einheit bereitstellen
                        ubuzVorgabewertEfi.Einheit = "EUR";

                        // Minimum
                        ubuzVorgabewertEfi.Min = 25;
                        // The upper limit is a monthly pension derived from the person, the
                        // accident pension and the current user; a null or non-positive result
                        // keeps the default error text.
                        ubuzVorgabewertEfi.Max = BT_BuzRenteEurVorgabe.MaxMtlBuRente(_person, ubez, AktuellerBenutzer);
                        if (ubuzVorgabewertEfi.Max != null && ubuzVorgabewertEfi.Max > 0)
                        {
                            // Apprentices get their own wording for the monthly limit; all other
                            // occupational statuses share one text.
                            if (_person.GetBerufsstatus() != null && _person.GetBerufsstatus() == BT_ST_Berufsstatus.Auszubildung_0)
                            {
                                ubuzVorgabewertEfi.MaxFehlerText = String.Format(LebenBasisResources.FehlerMaxMonatsrenteAzubi,
                                    BT_AllgemeineFunktionen.KonvertToString(ubuzVorgabewertEfi.Max, 0), ubuzVorgabewertEfi.Einheit);
                            }
                            else
                            {
                                ubuzVorgabewertEfi.MaxFehlerText = string.Format(LebenBasisResources.FehlerMaxMonatsrenteBeruf,
                                    BT_AllgemeineFunktionen.KonvertToString(ubuzVorgabewertEfi.Max, 0), ubuzVorgabewertEfi.Einheit);
                            }
                        }

                        // ErrorText anpassen
                        ubuzVorgabewertEfi.MinFehlerText = string.Format(LebenBasisResources.FehlerMinWert,
                            ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Min, ubuzVorgabewertEfi.Einheit);

                        // A limit of exactly 5000 replaces the occupation-specific text set above
                        // with the generic maximum-value message, so this check must stay after
                        // it.
                        if (ubuzVorgabewertEfi.Max == 5000)
                        {
                            ubuzVorgabewertEfi.MaxFehlerText = string.Format(LebenBasisResources.FehlerMaxWert,
                                ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Max, ubuzVorgabewertEfi.Einheit);
                        }

                        // Maximum nachjustieren auf 999% der SBU Fallbasis wenn SBU/SGU
                        if ((_lebenProdukt.IstSbu() || _lebenProdukt.IstSgu()) &&
                            hprod.VersicherungssummeOderLeistung != null &&
                            hprod.VersicherungssummeOderLeistung.Count > 0)
                        {
                            // Takes the first euro guaranteed pension of the main insurance whose
                            // object id is referenced by one of the product's calculation
                            // defaults; without such an entry no SBU/SGU adjustment happens.
                            BT_VersicherungssummeOderLeistung hvsol = hprod.VersicherungssummeOderLeistung.FirstOrDefault(_vsol =>
                                _lebenProdukt.VorgabeBerechnung.Any(_vorgabe => _vorgabe.ReferenzAufObjektID == _vsol.ObjektID &&
                                    _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vsol.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR));

                            // Maximum nach Ausnahmeregelung ermitteln
                            if (hvsol != null)
                            {
                                // Only an Arbeitskraftabsicherung as main insurance can be a
                                // comfort variant; any other main insurance counts as non-comfort.
                                BT_ArbeitskraftAbsicherung hask = hprod as BT_ArbeitskraftAbsicherung;
                                bool istKomfort = hask != null ? hask.IstKomfortvariante() : false;

                                // The occupational maximum depends on the insured person of the
                                // main insurance, found through PartnerListe, and on the comfort
                                // flag; when it is null a ceiling of 5000 is used instead.
                                decimal? maxRenteEur = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(hprod.GetVersichertePerson(PartnerListe), istKomfort);

                                // Verhältnisbildung für Umrechnung in Prozenten auch bei Mehrfachverträgen z.B. Jahres und Monatsbasis ist das risikobild hier eine monatliche Rente und die Fallbasis könnte eine jahresbasis sein
                                decimal ubuzRisikobild = maxRenteEur ?? 5000;
                                // A null guaranteed pension makes both comparisons below false, so
                                // neither cap applies and the Value access further down is never
                                // reached.
                                decimal? sbmaWert = hvsol.Wert;
                                // Yearly pensions are turned into monthly ones so they can be
                                // added to the monthly accident pension, e.g. 24000 a year becomes
                                // 2000 a month.
                                if (hvsol.Auszahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
                                {
                                    sbmaWert = sbmaWert / 12;
                                }

                                // im obersten Abstand die Einschlussregeln eingelten

                                // max rente
                                if (ubuzVorgabewertEfi.Max + sbmaWert > ubuzRisikobild)
                                {
                                    // Lowers the limit so that accident pension plus guaranteed
                                    // pension equals the ceiling: with ceiling 5000, limit 3500
                                    // and guaranteed 2000, the sum 5500 exceeds it and the limit
                                    // becomes 3000.
                                    ubuzVorgabewertEfi.Max = ubuzRisikobild - sbmaWert;
                                    if (maxRenteEur != null)
                                    {
                                        // With a known occupational maximum the text names that
                                        // amount; otherwise it names the ceiling that was actually
                                        // used.
                                        ubuzVorgabewertEfi.MaxFehlerText = String.Format(LebenBasisResources.FehlerSummeBURenteUnfallRenteBerufsbezogen,
                                            BT_AllgemeineFunktionen.KonvertToString(maxRenteEur, 0));
                                    }
                                    else
                                    {
                                        ubuzVorgabewertEfi.MaxFehlerText = String.Format(LebenBasisResources.FehlerSummeBURenteUnfallRente,
                                            BT_AllgemeineFunktionen.KonvertToString(ubuzRisikobild, 0));
                                    }
                                }
                                // maximale Einschlussquote (999%) muss durch den Ekelschwelle geprüft werden
                                if (ubuzVorgabewertEfi.Max > sbmaWert * 9.99M)
                                {
                                    // Caps the accident pension at 999% of the guaranteed monthly
                                    // pension, cut down to two decimals: 123.457 times 999 is
                                    // 123333.543, truncated to 123333, divided by 100 gives
                                    // 1233.33.
                                    decimal ekelSchwelleNachAbzug = decimal.Truncate(sbmaWert.Value * 999),
                                                    ekelschwelleNachKorrektur = ekelSchwelleNachAbzug / 100;

                                    ubuzVorgabewertEfi.Max = ekelschwelleNachKorrektur;
                                    // This text formats the limit with two decimals, unlike the
                                    // resource texts above, which round it to whole euros.
                                    ubuzVorgabewertEfi.MaxFehlerText = $"Die max. Unfall-Rente darf aufgrund des max. Einschlussprozentsatz von 999% nur {BT_AllgemeineFunktionen.KonvertToString(ubuzVorgabewertEfi.Max, 2)} EUR betragen.";
                                }
                            }
                        }
                    }
                    else if (ubuzEinheitVorgabe == BT_ST_Werteinheit.Prozent_10.ToString())
                    {
                        // Einheit bereitstellen
                        ubuzVorgabewertEfi.Einheit = "%";

                        // Minimum
                        ubuzVorgabewertEfi.Min = 0.1M;
                        // Percent input ranges from 0.1 to 999, the same upper bound as the euro
                        // inclusion cap.
                        ubuzVorgabewertEfi.Max = 999M;

                        // ErrorText anpassen
                        ubuzVorgabewertEfi.MinFehlerText = string.Format(LebenBasisResources.FehlerMinWert,
                            ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Min, ubuzVorgabewertEfi.Einheit);

                        ubuzVorgabewertEfi.MaxFehlerText = string.Format(LebenBasisResources.FehlerMaxWert,
                            ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Max, ubuzVorgabewertEfi.Einheit);
                    }

                    // When contribution waiver is chosen as the pension amount, no default-value
                    // field is added; the null-conditional call below then does nothing.
                    if(ubuzHoe.WertText() == BT_BUEinheitRenteInfo.Beitragsbefreiung.Schluessel)
                    {
                        ubuzVorgabewertEfi = null;
                    }

                    // The field's own StandardWert is handed in as the value to start from.
                    ubuzVorgabewertEfi?.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, ubuzVorgabewertEfi.StandardWert, SetWertInZvsObj);

                    // Endalter
                    bool isSgu = _lebenProdukt.IstSgu();
                    // SGU products skip both occupation-based end age adjustments below.
                    BT_ErfassungsfeldInfo<int?> ubuzEndalterEfi = BT_LebenEfiFactory.UBuzEndalterEfi(_lebenProdukt, _person);

                    if (!isSgu)
                    {
                        // Runs before Max is read below, so any limit it places on the field feeds
                        // into the default end age.
                        HoleBegrenzungBuzEndalterRente(_lebenProdukt, _person, ubuzEndalterEfi);
                    }

                    // The default end age is the field maximum when that lies below the main
                    // insurance's end age, e.g. maximum 60 and end age 67 give 60; otherwise,
                    // including when either value is null, the main end age is taken.
                    if (ubuzEndalterEfi.Max != null &&
                        ubuzEndalterEfi.Max < _lebenProdukt.GetHauptVersicherung().Endalter)
                    {
                        ubuzEndalterEfi.StandardWert = ubuzEndalterEfi.Max;
                    }
                    else
                    {
                        ubuzEndalterEfi.StandardWert = _lebenProdukt.GetHauptVersicherung().Endalter;
                    }

                    if (!isSgu)
                    {
                        // Here the occupation-list maximum is applied after the default was
                        // chosen, whereas the branch without Arbeitskraftabsicherung applies it
                        // before.
                        MaxEndalterAusBerufelisteZurBestueckungEfi(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, ubuzEndalterEfi);
                    }

                    // Must run after the range is final, because it writes the end age into the
                    // contract only when minimum and maximum coincide.
                    GleichschaltenUbuzEndalter(_lebenProdukt, _person, ubuzEndalterEfi);
                    ubuzEndalterEfi.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, SetWertInZvsObj);
                }
                else
                {
                    // Höhe der Rente
                    BT_ErfassungsfeldInfo<string> ubuzHoe = BT_LebenEfiFactory.UBuzHoeheDerRenteEfi(_lebenProdukt);
                    // Same pension-amount field as in the other branch, added first for the same
                    // reason.
                    ubuzHoe.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, SetWertInZvsObj);

                    // Vorgabewert für UBRente in Abhängigkeit von der Einheit
                    BT_ErfassungsfeldInfo<decimal?> ubuzVorgabewertEfi = BT_LebenEfiFactory.UBuzVorgabewertEfi;
                    string ubuzEinheitVorgabe = BT_BUEinheitRenteInfo.CreateUbuz(_lebenProdukt, _person, new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU });

                    if (ubuzEinheitVorgabe == BT_ST_Waehrungsschluessel.Euro_EUR.ToString())
                    {
                        // The accident pension is needed here only as input for the monthly limit.
                        BT_ArbeitskraftAbsicherung ubez = _lebenProdukt.GetUnfallrenteUR(_person);

                        // Minimum und Maximum
                        ubuzVorgabewertEfi.Min = 25;
                        // Same limit and error-text rules as above, but without the SBU/SGU caps
                        // and without setting a unit text in this branch.
                        ubuzVorgabewertEfi.Max = BT_BuzRenteEurVorgabe.MaxMtlBuRente(_person, ubez, AktuellerBenutzer);
                        if (ubuzVorgabewertEfi.Max != null && ubuzVorgabewertEfi.Max > 0)
                        {
                            if (_person.GetBerufsstatus() != null && _person.GetBerufsstatus() == BT_ST_Berufsstatus.Auszubildung_0)
                            {
                                ubuzVorgabewertEfi.MaxFehlerText = String.Format(LebenBasisResources.FehlerMaxMonatsrenteAzubi,
                                    BT_AllgemeineFunktionen.KonvertToString(ubuzVorgabewertEfi.Max, 0), ubuzVorgabewertEfi.Einheit);
                            }
                            else
                            {
                                ubuzVorgabewertEfi.MaxFehlerText = string.Format(LebenBasisResources.FehlerMaxMonatsrenteBeruf,
                                    BT_AllgemeineFunktionen.KonvertToString(ubuzVorgabewertEfi.Max, 0), ubuzVorgabewertEfi.Einheit);
                            }
                        }

                        // ErrorText anpassen
                        ubuzVorgabewertEfi.MinFehlerText = string.Format(LebenBasisResources.FehlerMinWert,
                            ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Min, ubuzVorgabewertEfi.Einheit);

                        // As above, exactly 5000 switches to the generic maximum-value text.
                        if (ubuzVorgabewertEfi.Max == 5000)
                        {
                            ubuzVorgabewertEfi.MaxFehlerText = string.Format(LebenBasisResources.FehlerMaxWert,
                                ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Max, ubuzVorgabewertEfi.Einheit);
                        }
                    }
                    else if (ubuzEinheitVorgabe == BT_ST_Werteinheit.Prozent_10.ToString())
                    {
                        // Einheit bereitstellen
                        ubuzVorgabewertEfi.Einheit = "%";

                        // Minimum und Maximum
                        ubuzVorgabewertEfi.Min = 0.1M;
                        // Percent range identical to the other branch.
                        ubuzVorgabewertEfi.Max = 999M;

                        // ErrorText anpassen
                        ubuzVorgabewertEfi.MinFehlerText = string.Format(LebenBasisResources.FehlerMinWert,
                            ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Min, ubuzVorgabewertEfi.Einheit);

                        ubuzVorgabewertEfi.MaxFehlerText = string.Format(LebenBasisResources.FehlerMaxWert,
                            ubuzVorgabewertEfi.AnzeigeText, ubuzVorgabewertEfi.Max, ubuzVorgabewertEfi.Einheit);
                    }

                    // Contribution waiver again suppresses the default-value field.
                    if (ubuzHoe.WertText() == BT_BUEinheitRenteInfo.Beitragsbefreiung.Schluessel)
                    {
                        ubuzVorgabewertEfi = null;
                    }

                    ubuzVorgabewertEfi?.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, ubuzVorgabewertEfi.StandardWert, SetWertInZvsObj);

                    // Endalter
                    BT_ErfassungsfeldInfo<int?> ubuzEndalterEfi = BT_LebenEfiFactory.UBuzEndalterEfi(_lebenProdukt, _person);
                    // Applied before the default end age is chosen, so its maximum can become the
                    // default; unlike the other branch this also runs for SGU products.
                    MaxEndalterAusBerufelisteZurBestueckungEfi(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, ubuzEndalterEfi);

                    if (ubuzEndalterEfi.Max != null &&
                        ubuzEndalterEfi.Max < hprod.Endalter)
                    {
                        ubuzEndalterEfi.StandardWert = ubuzEndalterEfi.Max;
                    }
                    else
                    {
                        ubuzEndalterEfi.StandardWert = hprod.Endalter;
                    }

                    // Writes the end age to rente and contribution waiver when the range leaves
                    // only one value.
                    GleichschaltenUbuzEndalter(_lebenProdukt, _person, ubuzEndalterEfi);
                    ubuzEndalterEfi.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, SetWertInZvsObj);

                    // Anlage der Überschüsse
                    BT_ErfassungsfeldInfo<string> anlageEfi = BT_LebenEfiFactory.AnlageDerUeberschuesseEfi(_lebenProdukt, _person, AlleBuzAuspraegungen, AktuellerBenutzer);
                    // Only this branch adds the surplus-investment field, and it is marked as not
                    // needing an update.
                    anlageEfi.UpdateNoetig = false;
                    if (anlageEfi.StandardWert == null)
                    {
                        // Without a preset value the first entry of the choice list becomes the
                        // default key.
                        anlageEfi.StandardWert = anlageEfi.AuswahlListe.FirstOrDefault().Schluessel;
                    }

                    anlageEfi.AddTo(_gruppeUbuz, lpr, GetWertZvsObj, SetWertInZvsObj);
                }
            }
            else
            {
                // Hat der Versicherte keinen Ubuz mehr dann die Zusatzabsicherung löschen
                BT_ZVS_Ubuz.LoescheUBuz(_lebenProdukt, _person);
            }

            // The same group object is returned that came in, now holding the added fields.
            return _gruppeUbuz;
        }

        #region Hilfsmethoden für Eigenschaften

        /// <summary>
        /// Aktualisiert das SH-Endalter, wenn Minimum und Maximum des Endalters übereinstimmen
        /// </summary>
        private void GleichschaltenSHEndalter(BT_Produkt _produkt, BT_Person _person, BT_ErfassungsfeldInfo<int?> _shEndalterEfi)
        {
            // Null bounds make the lifted comparisons false, so the end age is only written when
            // both bounds are set, positive and equal, e.g. 65 and 65.
            if (_shEndalterEfi.Min > 0 && _shEndalterEfi.Max > 0 && _shEndalterEfi.Min== _shEndalterEfi.Max)
            {
                SHEndalterAktualisierung(_person, _produkt, _shEndalterEfi.Min);
            }
        }

        /// <summary>
        /// Setzt das Ubuz-Endalter für Rente und Beitragsbefreiung, wenn Minimum und Maximum des Endalters übereinstimmen
        /// </summary>
        private void GleichschaltenUbuzEndalter(BT_Produkt _produkt, BT_Person _person, BT_ErfassungsfeldInfo<int?> _ubuzEndalterEfi)
        {
            // Same rule as for the SH end age: only a range fixed to one positive value is written
            // back.
            if (_ubuzEndalterEfi.Min > 0 && _ubuzEndalterEfi.Max > 0 && _ubuzEndalterEfi.Min == _ubuzEndalterEfi.Max)
            {
                // Rente and contribution waiver receive the same age so they stay aligned whenever
                // the range allows only one value.
                SetUBuzEndalterRente(_ubuzEndalterEfi.Min, _produkt, _person);
                SetUBuzEndalterBeitragsbefreiung(_ubuzEndalterEfi.Min, _produkt, _person);
            }
        }

        #endregion
    }
}
