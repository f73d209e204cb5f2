/*
 * Switches a life product inside a TAA between capitalization tariff product lines and reports
 * which line an existing product belongs to. FuelleBiPro picks a switch method from the selected
 * key. Each switch method builds a fresh product that carries over the insurer, start date and
 * tariff generation. It then adds one main capitalization elementary product configured for the
 * line and replaces the policyholder and insured-person partners. Finally it swaps the new product
 * into the last sales product, rebinding the caller's ref variable, and refills the gross-premium
 * default on the new product.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Kapitalisierungstarife
{
    class BT_KapitalisierungstarifProduktlinieInfo : BT_InfoBasis
    {
        /// <summary>
        /// Each access creates a new entry object, so callers compare entries by Schluessel rather
        /// than by reference.
        /// </summary>
        public static DM.Schnittstelle.BT_AuswahlEintrag<string> Wertkonto { get { return new DM.Schnittstelle.BT_AuswahlEintrag<string>("Wertkonto", "Rückdeckung"); } }
        public static DM.Schnittstelle.BT_AuswahlEintrag<string> KbTarife { get { return new DM.Schnittstelle.BT_AuswahlEintrag<string>("KBTarife", "Kapitalisierungstarif (Mitarbeiter)"); } }


        /// <summary>
        /// The user argument is not read. Only Wertkonto is yielded, so KbTarife never appears in
        /// the list even though GetKapitalisierungstarifProduktlinie can report it.
        /// </summary>
        public static IEnumerable<DM.Schnittstelle.BT_AuswahlEintrag<string>> GetKapitalisierungstarifeProduktlinieListe(IBT_Benutzer _benutzer)
        {
            yield return Wertkonto;
        }
        
        /// <summary>
        /// The argument is ignored; the Wertkonto key is returned for any input.
        /// </summary>
        public static string GetProduktlinie(BT_Elementarprodukt _hv)
        {
            return Wertkonto.Schluessel;
        }
        /// <summary>Schlüssel des Erfassungsfelds der Produktlinie.</summary>
        public const string KapitalisierungstarifProduktlinie = BT_LebenErfassungsfeldSchluessel.KapitalisierungstarifProduktlinie;

        public BT_KapitalisierungstarifProduktlinieInfo(string _text) : base(_text)
        {
        }

        /// <summary>
        /// Adds a main capitalization insurance with the Leistungsdepot attribute and a duration
        /// set through SetDauer(5, null). Unlike the Wertkonto variant, it does not copy the tariff
        /// generation onto the elementary product.
        /// </summary>
        public static void ElementarproduktfuerLeistungsdepotAnlegen(ref BT_Produkt _produkt)
        {
            BT_KapitalbildendeVersicherung hv = new BT_KapitalbildendeVersicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn
            };
            hv.Produktattribut.Add(BT_ST_Produktattribut.Leistungsdepot);
            hv.Produktgruppe = BT_ST_Produktgruppe.Kapitalisierungsprodukt;
            hv.SetDauer(5, null);
            _produkt.Elementarprodukt.Add(hv);

        }
        public static void ElementarproduktfuerWertkontoAnlegen(ref BT_Produkt _produkt)
        {
            BT_KapitalbildendeVersicherung hv = new BT_KapitalbildendeVersicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Tarifgeneration = _produkt.Tarifgeneration
            };
            // Clears any year-based term, so the Wertkonto main insurance carries no fixed
            // duration in years.
            if (hv.Dauer != null) hv.Dauer.LaufzeitJahre = null;

            hv.Produktgruppe = BT_ST_Produktgruppe.Kapitalisierungsprodukt;
            _produkt.Elementarprodukt.Add(hv);
        }
        public static void ElementarproduktfuerMitarbeiterKapitalisierungstarifeAnlagen(ref BT_Produkt _produkt)
        {
            // The employee tariff pins the group company and sets the Mitarbeitertarif variant on
            // both the product and its main insurance. The main insurance also receives both the
            // Leistungsdepot and Beitragsdepot attributes.
            _produkt.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.BestAssekuranz_1.ToString());
            _produkt.Variante = BT_EnumVarianteErweitert.Mitarbeitertarif_M;



            BT_KapitalbildendeVersicherung hv = new BT_KapitalbildendeVersicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Variante = BT_EnumVarianteErweitert.Mitarbeitertarif_M
            };
            hv.Produktattribut.Add(BT_ST_Produktattribut.Leistungsdepot);
            hv.Produktattribut.Add(BT_ST_Produktattribut.Beitragsdepot);
            hv.Produktgruppe = BT_ST_Produktgruppe.Kapitalisierungsprodukt;
            _produkt.Elementarprodukt.Add(hv);
            _produkt.Variante = BT_EnumVarianteErweitert.Mitarbeitertarif_M;
        }



        /// <summary>
        /// Does nothing if no product exists yet. Otherwise the old product must have a main
        /// insurance with an insured person, because its partner ID is read below.
        /// </summary>
        public static void WechselinTarifzuLeistungsdepot(ref BT_Produkt _refprodukt, BT_TAA _taa)
        {
            
            if (_refprodukt == null)
                return;
            BT_Produkt neuesProdukt = CreateneueProdukt(_refprodukt);
            
            ElementarproduktfuerLeistungsdepotAnlegen(ref neuesProdukt);
            
            // The old main insurance is read before the product is replaced, while _refprodukt
            // still points to the old product.
            BT_Elementarprodukt vorigesep = _refprodukt.GetHauptVersicherung();
            BT_Elementarprodukt neueep = neuesProdukt.GetHauptVersicherung();
            // Removes the policyholder partner. The insured person is removed too, unless it is
            // the same partner, so neither old party stays in the TAA.
            _taa.LoeschePartner(_taa.Versicherungsnehmer.PartnerID);
            if (vorigesep.VersichertePerson.PartnerID != _taa.Versicherungsnehmer.PartnerID)
                _taa.Partner.Remove(_taa.GetPartner(vorigesep.VersichertePerson));
            // A single new person becomes both the insured person and the policyholder.
            var neuePerson = _taa.NeuePersonErstellenUndHinzufuegen();
            neueep.SetVersichertePerson(neuePerson.PartnerID);
            _taa.Versicherungsnehmer.PartnerID = neuePerson.PartnerID;
            // Only applications carry a premium payer; it is cleared so that no reference to the
            // removed parties remains.
            if (_taa is BT_Antrag) (_taa as BT_Antrag).Beitragszahler = null;
            // After this call _refprodukt refers to neuesProdukt, so the caller sees the
            // replacement.
            FuegtneuesProduktundElementarprodukthinzu(ref _refprodukt, neuesProdukt, _taa);
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag,neuesProdukt);
        }
        public static void WechselinTarifzuWertkonto(ref BT_Produkt _refprodukt, BT_TAA _taa)
        {
            if (_refprodukt == null)
                return; // wenn noch kein produkt angelegt, quit

            // For Wertkonto the policyholder is a new legal person with a fresh GUID as its
            // partner ID. The new natural person is the insured person and is linked to that legal
            // person through an Arbeitgeber relationship.
            _taa.LoeschePartner(_taa.Versicherungsnehmer.PartnerID);
            BT_JuristischePerson versicherungsnehmer = new BT_JuristischePerson()
            {
                PartnerID = System.Guid.NewGuid().ToString(),
            };
            var versicherterPartner = _taa.NeuePersonErstellenUndHinzufuegen();
            versicherungsnehmer.Partnerbeziehung.Add(new BT_Partnerbeziehung()
            {
                PartnerID = versicherterPartner.PartnerID,
                Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19
            });
            _taa.Partner.Add(versicherungsnehmer);
            _taa.Versicherungsnehmer.PartnerID = versicherungsnehmer.PartnerID;
        
            // Here the partners are rebuilt before the product is created, because the insured
            // partner must exist before it is assigned to the new main insurance.
            BT_Produkt neuesProdukt = CreateneueProdukt(_refprodukt);
            ElementarproduktfuerWertkontoAnlegen(ref neuesProdukt);
            BT_Elementarprodukt neueEP = neuesProdukt.GetHauptVersicherung();
            // GetHauptVersicherung may return null, so the insured person is only set when a main
            // insurance was found.
            if (neueEP != null) neueEP.SetVersichertePerson(versicherterPartner);

            FuegtneuesProduktundElementarprodukthinzu(ref _refprodukt, neuesProdukt, _taa);
            if (_taa is BT_Antrag) (_taa as BT_Antrag).Beitragszahler = null;
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, neuesProdukt);
        }

        public static void WechselinTarifzuMitarbeitKapitalisierungstarife(ref BT_Produkt _refprodukt, BT_TAA _taa)
        {
          
            if (_refprodukt == null)
                return;
            // Same sequence as the Leistungsdepot switch; only the elementary product setup
            // differs.
            BT_Produkt neuesProdukt = CreateneueProdukt(_refprodukt);

            ElementarproduktfuerMitarbeiterKapitalisierungstarifeAnlagen(ref neuesProdukt);

            BT_Elementarprodukt vorigesep = _refprodukt.GetHauptVersicherung();
            BT_Elementarprodukt neueep = neuesProdukt.GetHauptVersicherung();
            _taa.LoeschePartner(_taa.Versicherungsnehmer.PartnerID);
            if (vorigesep.VersichertePerson.PartnerID != _taa.Versicherungsnehmer.PartnerID)
                _taa.Partner.Remove(_taa.GetPartner(vorigesep.VersichertePerson));
            var neuePerson = _taa.NeuePersonErstellenUndHinzufuegen();
            neueep.SetVersichertePerson(neuePerson.PartnerID);
            _taa.Versicherungsnehmer.PartnerID = neuePerson.PartnerID;
            if (_taa is BT_Antrag) (_taa as BT_Antrag).Beitragszahler = null;
            FuegtneuesProduktundElementarprodukthinzu(ref _refprodukt, neuesProdukt, _taa);
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, neuesProdukt);
        }
        private static BT_Produkt CreateneueProdukt(BT_Produkt _altesprodukt)
        {
            // Only the insurer, start date and tariff generation are carried over. The old
            // product's other settings and its elementary products are not copied.
            BT_Produkt neuesProdukt = BT_LebenFactory.NeuesLebenProdukt;
            neuesProdukt.Versicherungsunternehmen = _altesprodukt.Versicherungsunternehmen;
            neuesProdukt.Beginn = _altesprodukt.Beginn;
            neuesProdukt.Tarifgeneration = _altesprodukt.Tarifgeneration;
            return neuesProdukt;
        }
        
        /// <summary>
        /// Adds the new product before removing the old one, both in the last sales product of the
        /// TAA, then rebinds the caller's variable. Last() throws if the TAA has no sales product.
        /// </summary>
        private static void FuegtneuesProduktundElementarprodukthinzu( ref BT_Produkt _altesprodukt ,BT_Produkt _neuesprodukt, BT_TAA _taa)
        {
            _taa.Verkaufsprodukt.Last().Produkt.Add(_neuesprodukt);
            _taa.Verkaufsprodukt.Last().Produkt.Remove(_altesprodukt);
            _altesprodukt = _neuesprodukt;
        }
        /// <summary>
        /// Any key other than the Wertkonto key, including KbTarife, an unknown value or null,
        /// leads to the employee tariff switch. The Leistungsdepot switch is not reachable from
        /// here.
        /// </summary>
        public static void FuelleBiPro(string _wert, ref BT_Produkt _produkt, BT_TAA _taa)
        {
            if(_produkt == null)
                return;

            if (_wert == Wertkonto.Schluessel)
                WechselinTarifzuWertkonto(ref _produkt,_taa);
                else 
                    WechselinTarifzuMitarbeitKapitalisierungstarife(ref _produkt,_taa);
        }
        /// <summary>
        /// The KB-tariff test runs first, so a product matching both checks reports KbTarife. The
        /// result is null when neither matches; the product itself must not be null.
        /// </summary>
        public static string GetKapitalisierungstarifProduktlinie(BT_Produkt _lebenprodukt)
        {
            if (_lebenprodukt.HatKBtarif())
                return KbTarife.Schluessel;
            BT_KapitalbildendeVersicherung hv = _lebenprodukt.GetKaptialbildendeVersicherungHV();
            if (hv != null && hv.IstWertkonto())
                return Wertkonto.Schluessel;
            return null;
        }
    }
}
