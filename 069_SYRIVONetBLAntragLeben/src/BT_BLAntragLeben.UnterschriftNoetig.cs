/*
 * Decides which signatures a life application needs, one predicate per signature kind: VN, GV,
 * VP2, account, intermediary, health sheet and the GN-056 wife signature. Each method only reads
 * the application (Antrag), the customer (Kunde, KundeAlsPerson) and PartnerListe, and returns on
 * the first deciding condition. UnterschriftVNNoetig and UnterschriftKontoNoetig share the same
 * ARAC rule over every product, and the GV and VP2 checks both find the co-insured person of a
 * product's main insurance by PartnerID and compare their age at product start with a limit.
 */
using System;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Schnittstelle;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BL.Antrag.BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Ermittelt, ob eine Unterschrift des VN nötig ist.
        /// </summary>
        /// <returns>True, wenn Unterschrift benötigt wird, ansonsten false.</returns>
        public bool UnterschriftVNNoetig()
        {
            // The signature is dropped only when every BT_Produkt of every sales product has BAV
            // set with Durchfuehrungsweg ARAC; one product without BAV or with another route makes
            // the result true. Because All is true on empty sequences, an application with no
            // sales products, or none holding a BT_Produkt, also returns false.
            if (this.Antrag.Verkaufsprodukt.All(
                    _vp => _vp.Produkt.OfType<BT_Produkt>().All(
                        _p => _p.BAV != null && _p.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.ARAC )
                    )
               )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ermittelt, ob eine Unterschrift des GV nötig ist.
        /// </summary>
        /// <returns>True, wenn Unterschrift benötigt wird, ansonsten false.</returns>
        public bool UnterschriftGVNoetig(BT_Produkt _prod)
        {
            // Without a customer that is a person, no GV signature is required.
            if (this.KundeAlsPerson == null)
            {
                return false;
            }
            // A missing birth date counts as requiring the signature rather than being skipped.
            if (!this.KundeAlsPerson.Geburtsdatum_DateTime.HasValue)
            {
                return true;
            }
            // The customer's own age uses the one-argument Lebensalter overload, while the
            // co-insured check below measures age at the product's start date.
            if (BT_AllgemeineFunktionen.Lebensalter(this.KundeAlsPerson.Geburtsdatum_DateTime.Value) < 18)
            {
                return true;
            }
            // Only NFCR products look at the co-insured person; for others the result is false
            // once the customer is 18 or older.
            if (_prod.IstNFCR())
            {
                BT_Elementarprodukt _ep = _prod.GetHauptVersicherung();
                if (_ep != null)
                {
                    // Every person with the co-insured PartnerID is checked; one with a missing
                    // birth date or product start is skipped, not counted as a minor.
                    foreach (BT_Person _p in this.PartnerListe.OfType<BT_Person>())
                    {
                        if (_ep.MitversichertePerson != null &&
                            _ep.MitversichertePerson.PartnerID == _p.PartnerID)
                        {
                            if (_p.Geburtsdatum_DateTime.HasValue)
                            {
                                if (_prod.Beginn_DateTime.HasValue)
                                {
                                    if (BT_AllgemeineFunktionen.Lebensalter(_p.Geburtsdatum_DateTime.Value, _prod.Beginn_DateTime.Value) < 18)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ermittelt, ob eine Unterschrift des Art.2 nötig ist.
        /// </summary>
        /// <returns>True, wenn Unterschrift benötigt wird, ansonsten false.</returns>
        public bool UnterschriftVP2Noetig()
        {
            // Any product whose co-insured person, with both a birth date and a start date, is old
            // enough requires the signature.
            foreach (BT_Produkt _p in this.Antrag.Verkaufsprodukt.SelectMany(_vp => _vp.Produkt.OfType<BT_Produkt>()))
            {
                // GetHauptVersicherung may return null, as in UnterschriftGVNoetig.
                BT_Elementarprodukt _ep = _p.GetHauptVersicherung();
                // Products without a main insurance or without a co-insured person are passed
                // over.
                if (_ep != null && _ep.MitversichertePerson != null)
                {
                    // Only the first person with a matching PartnerID is used.
                    BT_Person _mitpers = this.PartnerListe.OfType<BT_Person>().FirstOrDefault(
                        _o => _o.PartnerID == _ep.MitversichertePerson.PartnerID
                        );
                    if (_mitpers != null)
                    {
                        if (_mitpers.Geburtsdatum_DateTime.HasValue)
                        {
                            if (_p.Beginn_DateTime.HasValue)
                            {
                                // The limit here is 14 at product start, unlike 18 in the GV
                                // check: a co-insured person aged 14 returns true, aged 13 lets
                                // the loop go on to the next product.
                                if (BT_AllgemeineFunktionen.Lebensalter(_mitpers.Geburtsdatum_DateTime.Value, _p.Beginn_DateTime.Value) >= 14)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ermittelt, ob eine SEPA-Unterschrift nötig ist.
        /// </summary>
        /// <returns>True, wenn Unterschrift benötigt wird, ansonsten false.</returns>
        public bool UnterschriftKontoNoetig()
        {
            // A customer without an address needs no account signature, before the product or
            // payer rules are looked at.
            if (this.Kunde == null ||
                this.Kunde.Anschrift == null)
            {
                return false;
            }
            // Same ARAC rule as UnterschriftVNNoetig, including false for an application without
            // products.
            if (this.Antrag.Verkaufsprodukt.All(
                    _vp => _vp.Produkt.OfType<BT_Produkt>().All(
                        _p => _p.BAV != null && _p.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.ARAC)
                    )
               )
            {
                return false;
            }
            // A separate account signature is needed only when the premium payer is a different
            // partner than the customer.
            if (this.Kunde.PartnerID != this.Antrag.GetBeitragszahler().PartnerID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ermittelt, ob eine SEPA-Unterschrift des Vermittlers nötig ist.
        /// </summary>
        /// <returns>True, wenn Unterschrift benötigt wird, ansonsten false.</returns>
        public bool UnterschriftVermittlerNoetig()
        {
            // Each of the three conditions alone is enough: a payment type other than
            // Lastschrift_1, a payer other than the customer, or any non-blank free text.
            if (this.Antrag.Zahlungsart != BT_ST_Zahlungsart.Lastschrift_1)
            {
                return true;
            }
            if (this.Kunde.PartnerID != this.Antrag.GetBeitragszahler().PartnerID)
            {
                return true;
            }
            if (!String.IsNullOrWhiteSpace(this.Antrag.Freitext))
            {
                return true;
            }
            return false;
        }

        public bool UnterschriftGesundheitsBlattNoetig(BT_Person _pers)
        {
            // True when any Risikopruefung of the person reports at least one health question; a
            // person with no such entries gives false.
            return _pers.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().Any(
                _rp => _rp.AnzahlGesundheitsfragen() > 0
                );
        }

        // GN-056 - die Frau ist ganz nach hinten zu schieben
        public bool UnterschriftEhefrauGN056Noetig()
        {
            // Matches any document requirement whose ID contains the name of SeitenID.GN_056 as a
            // substring.
            if (this.Antrag.Dokumentanforderung.Any(
                _dok => _dok.DokumentID.Contains(BT_Enumerationen.SeitenID.GN_056.ToString()))
                    )
            {
                // At least one allowance pension with ZulagenDaten listing one or more children
                // must exist.
                if (this.Antrag.Verkaufsprodukt.Any(
                    _vp => _vp.Produkt.Any(
                        _p => _p.Elementarprodukt.OfType<BT_ZulagenRente>().Any(
                            _ep => _ep.ZulagenDaten != null && _ep.ZulagenDaten.Kinder.Count > 0)
                            )
                        )
                    )
                {
                    // All three conditions must hold: the page is requested, children are listed,
                    // and the customer is a married man.
                    if (this.KundeAlsPerson.Geschlecht == BT_ST_Geschlecht.Maennlich_1 &&
                        this.KundeAlsPerson.IstVerheiratet()
                        )
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
