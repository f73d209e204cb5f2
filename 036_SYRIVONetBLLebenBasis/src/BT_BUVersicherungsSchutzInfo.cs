/*
 * Maps the BU protection choice of a life product to and from the riders in its Elementarprodukt
 * list. Three selection entries (Beitragsbefreiung, Rente and both together) carry string keys.
 * StandardWertBUVersicherungsSchutz and the Liste members choose which keys are preselected or
 * offered, mostly from the payment mode and the main insurance. FuelleBipro takes a chosen key and
 * adds or removes the B and R riders of one person through SetBTeilchen, SetRTeilchen and the
 * Loesche helpers. Create reads those riders back into a key that FuelleBipro's branches
 * recognise, with "" and null both landing in its empty-text branch.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using BT_VersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    ///   BUVersicherungsSchutz bzw. UZAuspraegungen für Baufis.
	///   Von außen abrufbare Schlüssel/Titel für BU-Versicherungsschutz.
	///   Für den Anwender sichtbarer Text wird anhand der angezeigten Berechnung (BT_ProduktgruppeLeben) ermittelt.
	/// </summary>
	public class BT_BUVersicherungsSchutzInfo : BT_InfoBasis
	{
		/// <summary>
	    /// gibt standard LU
	    /// </summary>
		public static BT_EnumUnfaehigkeitsZusatzAuspraegungBasis StandardWertLeistungsUmfang { get { return BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU; } }

		/// <summary>
		/// gibt den StandardWert
		/// </summary>
		public static string StandardWertBUVersicherungsSchutz(BT_Produkt _produkt)
		{
            // A null product skips every check and gets the combined key.
            if (_produkt != null)
            {
		        // Single payment is tested first, so a single-payment bAV product still gets Rente
		        // rather than Beitragsbefreiung.
		        if (_produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
		        {
		            return BT_BUVersicherungsSchutzInfo.Rente.Schluessel;
		        }

		        if (_produkt.IstBav())
                {
                    return BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel;
		        }

		        // Only the main insurance decides here, and a product without one falls through to
		        // the combined key.
		        BT_Elementarprodukt hauptversicherung = _produkt.GetHauptVersicherung();
		        if (hauptversicherung != null)
                {
		            if (hauptversicherung.IstJuniorSchutzBriefEinVersorger() || hauptversicherung.IstNES())
		            {
		                return BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel;
		            }
		        }
		    }

            // Each key property builds a new BT_AuswahlEintrag on every call, so callers compare
            // Schluessel strings rather than instances.
            return BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel;
		}

        /// <summary>
        /// Beitragsbefreiung
        /// </summary>
	    public static BT_AuswahlEintrag<string> Beitragsbefreiung { get { return new BT_AuswahlEintrag<string>(BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung.Wert.ToString(), "Beitragsbefreiung"); } }

        /// <summary>
        /// Rente
        /// </summary>
	    public static BT_AuswahlEintrag<string> Rente { get { return new BT_AuswahlEintrag<string>(BT_EnumUnfaehigkeitsZusatzArtBasis.Rente.Wert.ToString(), "Rente"); } }

        /// <summary>
        /// Beitragsbefreiung &amp; Rente
        /// </summary>
        public static BT_AuswahlEintrag<string> BeitragsbefreiungUndRente { get { return new BT_AuswahlEintrag<string>(BT_EnumUnfaehigkeitsZusatzArtBasis.Rente.Wert + BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung.Wert.ToString(), "Beitragsbefreiung & Rente"); } }

        /// <summary>
        /// Beitragsbefreiung | Beitragsbefreiung &amp; Rente
        /// </summary>
		public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt _produkt)
	    {
		    // _produkt must not be null, because it is dereferenced without a check. Unlike
		    // StandardWertBUVersicherungsSchutz, bAV is not tested, so a bAV product without the
		    // special main insurance gets both entries.
		    if (_produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
		    {
		        return new List<BT_AuswahlEintrag<string>>() { Rente };
		    }

	        BT_Elementarprodukt hauptversicherung = _produkt.GetHauptVersicherung();
	        if (hauptversicherung != null)
	        {
	            if (hauptversicherung.IstJuniorSchutzBriefEinVersorger() || hauptversicherung.IstNES())
	            {
	                return new List<BT_AuswahlEintrag<string>>() { Beitragsbefreiung };
	            }
	        }

		    return new List<BT_AuswahlEintrag<string>>() { Beitragsbefreiung, BeitragsbefreiungUndRente };
	    }

        /// <summary>
        /// Rente | Beitragsbefreiung &amp; Rente
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBUKompass(BT_Produkt _produkt)
        {
            // Only two results exist: Rente alone under single payment, otherwise only the
            // combined entry.
            if (_produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                return new List<BT_AuswahlEintrag<string>>() { Rente };
            }

            return new List<BT_AuswahlEintrag<string>>() { BeitragsbefreiungUndRente };
        }

        /// <summary>
        /// für Rente
        /// </summary>
		public static List<BT_AuswahlEintrag<string>> ListeBasisRente
		{
			// Offers all three entries, with Rente first.
			get { return new List<BT_AuswahlEintrag<string>>() { Rente, BeitragsbefreiungUndRente, Beitragsbefreiung }; }
		}

		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private BT_BUVersicherungsSchutzInfo(string _text)
            : base(_text)
        {
        }

        /// <summary>
        /// Builds a B rider but does not add it to any product, and _person must not be null
        /// because PartnerID is read from it. With dynamics the label is "Bp", otherwise "B".
        /// </summary>
        public static BT_ArbeitskraftAbsicherung ErzeugeBeitragsbefreiungB(
            BT_Person _person, BT_Produkt _lebenProdukt, bool _dynamik = false)
	    {
	        BT_ArbeitskraftAbsicherung bu =
	            new BT_ArbeitskraftAbsicherung
	            {
	                IstHauptversicherung = false,
	                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung,
	                DynamisierungDerHauptversicherungImLeistungsfall = _dynamik,
	                VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
	                Produktgruppe = BT_ST_Produktgruppe.Versorger
	            };
            
            // Without a product the rider keeps no begin date and no tariff generation.
            if (_lebenProdukt != null)
            {
	            bu.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
                // The rider is added after the product got its tariff generation, so it takes the product's.
                bu.SetTarifgeneration(_lebenProdukt.Tarifgeneration);
            }
            if (_dynamik)
            {
                bu.Bezeichnung = "Bp";
            }
            else
            {
                bu.Bezeichnung = "B";
            }
	        return bu;
	    }

	    public static BT_EnumUnfaehigkeitsZusatzAuspraegungBasis GetAuspraegung(BT_Produkt _produkt, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            // Looks at every BT_ArbeitskraftAbsicherung in list order, whatever person it insures,
            // and returns the first Auspraegung contained in _alleAuspraegungen. Null means none
            // matched, which lets callers fall back with ??.
            foreach (BT_ArbeitskraftAbsicherung buz1 in _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                if (_alleAuspraegungen.Any(_auspraegung => buz1.Auspraegung == _auspraegung))
                {
                    return buz1.Auspraegung;
                }
            }
            return null;
        }

	    public static void FuelleBipro(string _text, BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
	        // An unknown non-empty key matches no branch and leaves the product unchanged, without
	        // the LoescheAlleOhneArt cleanup.
	        if (_produkt == null)
		        return;
	        // An empty or null key removes this person's R and B riders, which is the state Create
	        // reports as "" or null.
	        if (String.IsNullOrEmpty(_text))
	        {
	            if (_produkt.HatBuzR(_alleAuspraegungen, _person))
	            {
	                LoescheRTeilchen(_produkt, _person, _alleAuspraegungen);
	            }
                if (_produkt.HatBuzB(_alleAuspraegungen, _person))
	            {
	                LoescheBTeilchen(_produkt, _person, _alleAuspraegungen);
	            }
	            LoescheAlleOhneArt(_produkt, _person);
	        }
            else if (_text == BeitragsbefreiungUndRente.Schluessel)
            {
                // R is added before B, so the GetAuspraegung call inside SetBTeilchen can find the
                // new R rider and give B the same Auspraegung.
                if (!_produkt.HatBuzR(_alleAuspraegungen, _person))
                {
		            SetRTeilchen(_produkt, _person, _alleAuspraegungen);
		        }

                // Under single payment no B component is added, and any B components present at
                // this point are removed, so the R component stays as under the Rente key.
                if (_produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    if (!_produkt.HatBuzB(_alleAuspraegungen, _person))
                    {
                        // The B rider is dynamic only when a main insurance exists and has
                        // dynamics. SetBTeilchen adds nothing if there is no main insurance.
                        SetBTeilchen(_produkt, _person, _alleAuspraegungen, _produkt.GetHauptVersicherung() != null && _produkt.GetHauptVersicherung().HatDynamik());
                        // When the person has an accident premium waiver, LoescheBTeilchen is
                        // called again with only UnfallBU_UBU as the filter.
                        if (_produkt.GetUnfallbeitragsbefreiungUB(_person) != null)
                        {
                            LoescheBTeilchen(_produkt, _person, new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU });
                        }
                    }
                }
                else
                {
                    if (_produkt.HatBuzB(_alleAuspraegungen, _person))
                    {
                        LoescheBTeilchen(_produkt, _person, _alleAuspraegungen);
                    }
                }
                LoescheAlleOhneArt(_produkt, _person);
            }
            else if (_text == Rente.Schluessel)
            {
                if (!_produkt.HatBuzR(_alleAuspraegungen, _person))
                {
                    SetRTeilchen(_produkt, _person, _alleAuspraegungen);
                }
                if (_produkt.HatBuzB(_alleAuspraegungen, _person))
                {
                    LoescheBTeilchen(_produkt, _person, _alleAuspraegungen);
                }
                LoescheAlleOhneArt(_produkt, _person);
            }
            else if (_text == Beitragsbefreiung.Schluessel)
            {
                // This branch calls SetBTeilchen without a dynamics flag, so the rider is labelled
                // "B" even if the main insurance is dynamic.
                if (!_produkt.HatBuzB(_alleAuspraegungen, _person))
                {
                    SetBTeilchen(_produkt, _person, _alleAuspraegungen);
                    if (_produkt.GetUnfallbeitragsbefreiungUB(_person) != null)
                    {
                        LoescheBTeilchen(_produkt, _person, new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU });
                    }
                }

                // R riders are removed after B is added, so the Auspraegung that GetAuspraegung
                // copies into B may still come from an R rider.
                if (_produkt.HatBuzR(_alleAuspraegungen, _person))
                {
		            LoescheRTeilchen(_produkt, _person, _alleAuspraegungen);
                }
                LoescheAlleOhneArt(_produkt, _person);
            }
        }

	    private static void LoescheBTeilchen(BT_Produkt _produkt, BT_Person _person, IEnumerable<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            // Removes from Elementarprodukt each element that BeitragsbefreiungElementarProdukt
            // reports for the filter and person.
            foreach (var element in _produkt.BeitragsbefreiungElementarProdukt(_alleAuspraegungen, _person))
            {
                _produkt.Elementarprodukt.Remove(element);
            }
	    }

        private static void LoescheRTeilchen(BT_Produkt _produkt, BT_Person _person, IEnumerable<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            var protzenten = _produkt.RentenElementarProdukt(_alleAuspraegungen, _person);
            // A null result from RentenElementarProdukt means there is nothing to remove.
            if (protzenten != null)
            {
                foreach (var element in protzenten)
                {
                    _produkt.Elementarprodukt.Remove(element);
                }
            }
	    }

        public static void SetBTeilchen(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, bool dynamik = false)
        {
            // Without a main insurance no B rider is added.
            if (_produkt.GetHauptVersicherung() == null)
                return;
            // Reuses an existing matching Auspraegung, else KomfortBU. For example, if a rider
            // with a listed Auspraegung exists, the new B rider copies it.
            BT_EnumUnfaehigkeitsZusatzAuspraegungBasis buz = GetAuspraegung(_produkt, _alleAuspraegungen) ?? StandardWertLeistungsUmfang;

            // Persons whose occupation counts as school or student BU always get KomfortBU,
            // overriding the reused value.
            if (_person != null && _person.IstBerufSchuelerStudentSchuelerBu())
            {
                buz = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
            }
            BT_ArbeitskraftAbsicherung BU = ErzeugeBeitragsbefreiungB(_person, _produkt, dynamik);
            BU.Auspraegung = buz;
            // The rider is set to quarterly payment, whatever the product's own payment mode is.
            BU.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
            _produkt.Elementarprodukt.Add(BU);
        }

        private static void SetRTeilchen(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            BT_EnumUnfaehigkeitsZusatzAuspraegungBasis buz = GetAuspraegung(_lebenProdukt, _alleAuspraegungen) ?? StandardWertLeistungsUmfang;

            if (_person != null && _person.IstBerufSchuelerStudentSchuelerBu())
            {
                buz = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
            }
            // A new Guid ties the guaranteed-pension default to the rider's benefit entry through
            // ReferenzAufObjektID and ObjektID.
            BT_VorgabeBerechnung vorgabe = new BT_VorgabeBerechnung
            { ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente, Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, ReferenzAufObjektID = Guid.NewGuid().ToString() };
            // The default is added before the person check, so with a null person only the default
            // is added and no R rider is created.
            _lebenProdukt.VorgabeBerechnung.Add(vorgabe);
            if (_person != null)
            {
                // Unlike the B rider, the R rider gets no tariff generation and is built even
                // without a main insurance.
                BT_ArbeitskraftAbsicherung r = new BT_ArbeitskraftAbsicherung
                { Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente, Auspraegung = buz, Bezeichnung = "R" };
                r.VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID };
                r.IstHauptversicherung = false;
                r.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
                r.Produktgruppe = BT_ST_Produktgruppe.Versorger;
                r.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
                r.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                { Auszahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4, ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, ObjektID = vorgabe.ReferenzAufObjektID });
                _lebenProdukt.Elementarprodukt.Add(r);
            }
        }

        public static void ErzeugeBR(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            if (_produkt == null)
                return;
            // Does nothing if the product already has any matching BT_ArbeitskraftAbsicherung, so
            // calling it twice does not duplicate the riders. B is added before R, so R takes B's
            // Auspraegung through GetAuspraegung.
            if (_produkt.HatArbeitskraftAbsicherung(_alleAuspraegungen, _person))
                return;
            SetBTeilchen(_produkt, _person, _alleAuspraegungen);
            SetRTeilchen(_produkt, _person, _alleAuspraegungen);
        }

        private static void LoescheAlleOhneArt(BT_Produkt _produkt, BT_Person _person)
        {
            if (_produkt == null || _person == null)
                return;
            // Removes this person's BT_ArbeitskraftAbsicherung elements that have no Art. ToList
            // copies the matches first, so removing from Elementarprodukt does not disturb the
            // enumeration.
            foreach (var element in _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .Where(_ep => _ep.Art == null && _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _person.PartnerID).ToList())
            {
                _produkt.Elementarprodukt.Remove(element);
            }
        }

        public static string Create(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            if (_produkt == null)
                return null;
            // R and B together win over either alone, so a product with both riders maps to the
            // combined key.
            if ((_produkt.HatBuzR(_alleAuspraegungen, _person) && _produkt.HatBuzB(_alleAuspraegungen, _person)))
            {
                return BeitragsbefreiungUndRente.Schluessel;
            }
            if ((_produkt.HatBuzR(_alleAuspraegungen, _person)))
            {
                return Rente.Schluessel;
            }
            if ((_produkt.HatBuzB(_alleAuspraegungen, _person)))
            {
                return Beitragsbefreiung.Schluessel;
            }
            // "" marks riders that match the filter but are neither R nor B. Null means no
            // matching rider at all.
            if (_produkt.HatArbeitskraftAbsicherung(_alleAuspraegungen.ToList(), _person))
            {
                return "";
            }
            return null;
        }
    }
}
