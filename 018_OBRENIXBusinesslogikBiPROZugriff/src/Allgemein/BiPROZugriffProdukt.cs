/*
 * Wraps one product inside a sales product and reads or writes its tariff settings: payment
 * frequency, tariff year and variant, group company, the unknown-start flag, taxes, sums insured
 * and coverages. The constructor also builds a sales-product wrapper on the same TAA wrapper.
 * Payment method and policyholder calls are passed on to that TAA wrapper, so they act on the
 * enclosing offer or application rather than on this product. Discount checks ask the base for a
 * condition of a given type. Lookups by type ID return the first match, or null when nothing
 * matches.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Tarifierung;
using System;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffProdukt : BiPROZugriffProduktbaustein, IBiPROZugriffProdukt
    {
        public BT_Produkt Produkt { get; }

        protected BT_Verkaufsprodukt VerkaufsProdukt { get; }

        public IBiPROZugriffVerkaufsprodukt VerkaufsproduktZugriff { get; private set; }

        public BiPROZugriffProdukt(BT_Produkt produktDaten, Interfaces.IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
            : base(produktDaten, taaZugriff)
        {
            // These checks run only after the base constructor has already received the same
            // arguments. The sales product is required because LöscheAusVerkaufsprodukt and the
            // sales-product wrapper depend on it.
            if (produktDaten == null) throw new ArgumentNullException(nameof(produktDaten));
            if (verkaufsprodukt == null) throw new ArgumentNullException("verkaufsProdukt");
            Produkt = produktDaten;
            VerkaufsProdukt = verkaufsprodukt;
            // Built once here on the same TAA wrapper, so it works on the very sales product this
            // product belongs to.
            VerkaufsproduktZugriff = new BiPROZugriffVerkaufsprodukt(verkaufsprodukt, taaZugriff);
        }

        #region Methods

        /// <summary>
        /// Each discount flag is true when the base finds a condition of the named type on this
        /// product.
        /// </summary>
        public bool GetDauerNachlassWirdGewährt()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Dauer);
        }

        public IBiPROZugriffKompositDeckung GetDeckungMitArtId(BT_EnumDeckungBasis gesuchteArtId)
        {
            BT_Deckung deckung;
            // Elementary products that are not coverages are skipped. The first coverage whose
            // ArtID matches wins, and each call returns a new wrapper.
            foreach (var elementarprodukt in Produkt.Elementarprodukt)
            {
                deckung = elementarprodukt as BT_Deckung;
                if (deckung == null) continue;
                if (deckung.ArtID == gesuchteArtId)
                {
                    return new BiPROZugriffKompositDeckung(deckung);
                }
            }
            // Null means no matching coverage, and IstDeckungMitArtIdVorhanden relies on exactly
            // this.
            return null;
        }

        public BT_ST_Konzerngesellschaft? GetKonzerngesellschaft()
        {
            return Produkt.GetKonzernGesellschaft();
        }

        public void SetKonzerngesellschaft(BT_ST_Konzerngesellschaft? konzerngesellschaft)
        {
            // The nullable enum is passed on as its name text rather than as the enum value.
            Produkt.SetKonzernGesellschaft(konzerngesellschaft.ToString());
        }

        public BT_EnumPaketBasis GetPaket()
        {
            return Produkt.Paket;
        }

        public decimal? GetSonderZuAbschlagInProzent()
        {
            return GetWertEinerKondition(BT_EnumKonditionErweitert.SonderZuAbschlag);
        }

        public BT_ST_Sparte? GetSparte()
        {
            return Produkt.Sparte;
        }

        public BT_Steuer GetSteuersatz()
        {
            // Takes the yearly total premium entry and, from it, the insurance tax entry. A call
            // with no arguments binds to this overload, not to the one below with its default
            // parameter.
            BT_Beitrag beitrag = Produkt.Beitrag.Find((BT_Beitrag item) => { return item.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && item.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1; });
            return beitrag.Steuer.Find((BT_Steuer item) => { return item.ArtID == BT_ST_Steuerart.Versicherungsteuer_1; });
        }

        public decimal? GetSteuersatz(BT_ST_Steuerart steuerArt = BT_ST_Steuerart.Versicherungsteuer_1)
        {
            // Uses the base lookup for yearly payment and returns only the rate, or null when the
            // lookup finds nothing.
            var steuer = GetSteuer(BT_ST_Zahlungsweise.Jaehrlich_1, steuerArt);
            return steuer?.Satz;
        }

        public int? GetTarifJahr()
        {
            return Produkt.Tarifjahr;
        }

        public void SetTarifJahr(int tarifjahr)
        {
            Produkt.Tarifjahr = tarifjahr;
        }

        public BT_EnumVarianteBasis GetTarifVariante()
        {
            return Produkt.Variante;
        }

        public void SetTarifVariante(BT_EnumVarianteBasis variante)
        {
            Produkt.Variante = variante;
        }

        public bool? GetVersicherungsBeginnNichtBekannt()
        {
            return Produkt.BeginnNichtBekannt;
        }

        public void SetVersicherungsBeginnNichtBekannt(bool? beginnNichtBekannt)
        {
            Produkt.BeginnNichtBekannt = beginnNichtBekannt;
        }

        public BT_ST_Zahlungsweise? GetZahlweise()
        {
            return Produkt.GewuenschteZahlungsweise;
        }

        public void SetZahlweise(BT_ST_Zahlungsweise? zahlweise)
        {
            Produkt.SetGewuenschteZahlungsweise(zahlweise);
        }

        public bool IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis gesuchteArtId)
        {
            return GetDeckungMitArtId(gesuchteArtId) != null;
        }

        internal bool GetAktionsNachlass()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Aktion);
        }

        internal bool GetKombiNachlass()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Kombi);
        }

        internal bool GetTreueNachlass()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Treue);
        }

        protected bool IstVersicherungssummeOderLeistungVorhanden(BT_EnumVersicherungssummeOderLeistungBasis artID)
        {
            return Produkt.VersicherungssummeOderLeistung.Where(v => v.ArtID == artID).Any();
        }

        protected decimal? HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis artID)
        {
            // Returns the value of the first entry with the given type. The result is null when no
            // entry matches or when the matching entry has no value.
            foreach (var vsol in Produkt.VersicherungssummeOderLeistung)
            {
                if (vsol.ArtID == artID)
                {
                    return vsol.Wert;
                }
            }
            return null;
        }

        protected bool? IstVersicherungssummeOderLeistungVorhanden(BT_Elementarprodukt elementarprodukt, BT_EnumVersicherungssummeOderLeistungBasis artID)
        {
            // Returns null rather than false when no elementary product is given, so callers can
            // tell a missing element from a missing entry.
            return elementarprodukt?.VersicherungssummeOderLeistung.Exists((v) => v.ArtID == artID);
        }

        protected decimal? HoleWertAusVersicherungssummeOderLeistung(BT_Elementarprodukt elementarprodukt, BT_EnumVersicherungssummeOderLeistungBasis artID)
        {
            // Both lookups take the first matching entry and yield null for either a missing
            // element or a missing entry.
            return elementarprodukt?.VersicherungssummeOderLeistung.Find((v) => v.ArtID == artID)?.Wert;
        }

        protected BT_ST_Werteinheit? HoleWerteinheitAusVersicherungssummeOderLeistung(BT_Elementarprodukt elementarprodukt, BT_EnumVersicherungssummeOderLeistungBasis artID)
        {
            return elementarprodukt?.VersicherungssummeOderLeistung.Find((v) => v.ArtID == artID)?.Werteinheit;
        }

        public BT_ST_Zahlungsart? GetZahlweg()
        {
            // Payment method is held at the TAA level, so reading or setting it here acts on the
            // shared TAA wrapper, not on this product.
            return TaaZugriff.GetZahlweg();
        }

        public void SetZahlweg(BT_ST_Zahlungsart zahlweg)
        {
            TaaZugriff.SetZahlweg(zahlweg);
        }

        public BT_Person GetVersicherungsnehmerAlsPerson()
        {
            return TaaZugriff.GetVersicherungsnehmerAlsPerson();
        }

        public void LöscheAusVerkaufsprodukt()
        {
            // Detaches this product from its sales product's list. The wrapper keeps its reference
            // and still works on the detached product afterwards.
            VerkaufsProdukt.Produkt.Remove(Produkt);
        }

        public void AddBeitragUndSteuerelement(BT_Beitrag beitrag)
        {
            // Appends without checking for an existing entry of the same type. After repeated
            // calls, GetSteuersatz finds only the first matching entry.
            Produkt.Beitrag.Add(beitrag);
        }

        /// <summary>
        /// Prüft anhand einer direkten Kondition auf dem Produkt, ob es sich hierbei um ein FA-Produkt handelt.
        /// </summary>
        /// <returns>true or false.</returns>
        public bool IstFAProdukt()
        {
            // The qualified name takes FamilienSchutz from the Komposit enumeration instead of the
            // imported one used by the other discount checks.
            return IstKonditionVorhanden(SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert.FamilienSchutz);
        }
        #endregion Methods
    }
}
