/*
 * Manages the product list of a preliminary-inquiry calculation: it removes a chosen product from
 * the sales product, warns before calculation when nothing is selected, and builds selection lists
 * and default person values. ListeFuerAngebotserstellung filters the inquiry product enum by what
 * the contract holds, and AuswahllisteGDAnfrage turns that filtered list into indexed entries.
 * Default person values are set and cleared as a pair on the nationality and the first address.
 */
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
    public partial class BT_VorabanfrageRechner : BT_LebenOF
    {
        #region ListeFuerAngebotserstellung

        /// <summary>
        /// The product to remove is found first by an elementary product whose description, with
        /// spaces stripped, equals the entry. If none matches, entries mentioning "Risiko" or
        /// "Kapital" fall back to the calculation-default context. An empty or missing product list
        /// makes the method do nothing.
        /// </summary>
        public void BiproLoeschen(string _ausgewaehlterListeneintrag)
        {
            if (this.VerkaufsProdukt.Produkt != null && this.VerkaufsProdukt.Produkt.Count > 0)
            {
                #region Löschen

                // The SPE entry is mapped to a fixed description code so it can match elementary
                // product descriptions and be recognised again further down.
                if (_ausgewaehlterListeneintrag == BT_LebenBasis.BT_EnumProdukteVorabanfrage.SPE.ToString())
                    _ausgewaehlterListeneintrag = "NF2910CR";


                /* Lösche ausgewählten Versicherung **/
                var _produktEntfernen = this.VerkaufsProdukt.Produkt.Where(_p => _p.Elementarprodukt != null && _p.Elementarprodukt.Count > 0 && _p.Elementarprodukt.Where(
                    _e => _e.Bezeichnung != null && _e.Bezeichnung.Replace(" ", "") == _ausgewaehlterListeneintrag).Any()).FirstOrDefault();

                // Wenn noch nicht gelöscht, nach Besonderheiten suchen
                if (_produktEntfernen == null)
                {
                    // When the entry contains both words, the second search runs after this one
                    // and its result replaces this one, even if that result is null.
                    if (_ausgewaehlterListeneintrag.Contains("Risiko"))
                        _produktEntfernen = this.VerkaufsProdukt.Produkt.Where(_p => (_p as BT_Produkt).VorgabeBerechnung != null && (_p as BT_Produkt).VorgabeBerechnung.Count > 0 && (_p as BT_Produkt).VorgabeBerechnung.Where(
                    _v => _v.Kontext != null && _v.Kontext == BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung).Any()).FirstOrDefault();

                    if (_ausgewaehlterListeneintrag.Contains("Kapital"))
                        _produktEntfernen = this.VerkaufsProdukt.Produkt.Where(_p => (_p as BT_Produkt).VorgabeBerechnung != null && (_p as BT_Produkt).VorgabeBerechnung.Count > 0 && (_p as BT_Produkt).VorgabeBerechnung.Where(
                    _v => _v.Kontext != null && _v.Kontext == BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung).Any()).FirstOrDefault();


                }

                // If neither search finds a product, nothing is removed, but the daily-sickness
                // step below still runs.
                if (_produktEntfernen != null)
                {
                    // For the mapped SPE entry the policyholder is reset to the insured person. A
                    // separate customer partner is deleted first, but only when its ID differs, so
                    // a customer who is also the insured person is kept.
                    if (_ausgewaehlterListeneintrag == "NF2910CR")
                    {
                        if (this.Kunde.PartnerID != this.VersichertePerson.PartnerID)
                        {
                            this.TAA.LoeschePartner(this.Kunde.PartnerID);
                        }
                        this.TAA.Versicherungsnehmer.PartnerID = this.VersichertePerson.PartnerID;
                    }
                    this.VerkaufsProdukt.Produkt.Remove(_produktEntfernen);
                }


                // This runs whether or not a product was removed, so any matching entry clears the
                // contract's daily-sickness data.
                if (_ausgewaehlterListeneintrag.Contains("Berufsunfähigkeit") || _ausgewaehlterListeneintrag.Contains("Krankentagegeld"))
                {
                    BT_ZVS_TG6.LoescheKrankenTagegeld(this.TAA);
                }
                #endregion
            }
        }

        /// <summary>
        /// The warning is only added to the messages; the base class steps still run afterwards.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            if (this.LebenProdukt.Elementarprodukt.Count == 0)
            {
                this.Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Allgemein, "Bitte wählen Sie mindestens eine Versicherung aus!"));
            }
            base.AktionenVorRechnung();
        }

        #endregion


        /// <summary>
        /// Neue DM fuer die Liste Gewuenschte Leistung erstellen und mit Strings fuellen
        /// </summary>
        public void AddGewünschteLeistungEfi(BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo _gruppe)
        {
            // Without a product or a main insurance the field is not added at all.
            if (_lebenProdukt == null) return;
            if (_lebenProdukt.GetHauptVersicherung() == null) return;

            // The choices are computed from the product once, when the field is built, and the
            // value is read and written through the insurance-cover getter and setter passed
            // along.
            BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "RisikotarifeGewuenschteLeistung",
                AnzeigeText = "Gewünschte Leistung",
                Uid = "Leistung",
                PflichtFeld = false,
                UpdateNoetig = false,
                AuswahlListe = BT_RisikotarifeGewuenschteLeistung.ListeAuswahlLeistung(_lebenProdukt, null, null).ToList(),
                StandardWert = null,
            },
            _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
        }


        #region Standardwerte setzen

        /// <summary>
        /// If no address exists, a new one is created and added first, so afterwards the person has
        /// at least one address with the fixed country and postal code.
        /// </summary>
        private void StandardWertFuerPersonBestuecken(BT_Person _person)
        {
            _person.Staatsangehoerigkeit = BT_ST_Laenderkennzeichen.Deutschland_D;
            BT_Partneranschrift _vnAdresse = null;

            if (_person.Anschrift != null && _person.Anschrift.FirstOrDefault() != null)
            {
                _vnAdresse = _person.Anschrift.FirstOrDefault();
            }
            else
            {
                _vnAdresse = new BT_Partneranschrift();
                _person.Anschrift.Add(_vnAdresse);
            }

            _vnAdresse.Land = BT_ST_Laenderkennzeichen.Deutschland_D;
            _vnAdresse.Postleitzahl = "90402";
        }

        /// <summary>
        /// Reverses StandardWertFuerPersonBestuecken: nationality and country become null and the
        /// postal code an empty string. A person without an address only loses the nationality.
        /// </summary>
        private void StandardWertFuerPersonLoeschen(BT_Person _person)
        {
            _person.Staatsangehoerigkeit = null;

            if (_person.Anschrift != null && _person.Anschrift.FirstOrDefault() != null)
            {
                BT_Partneranschrift _vnAdresse = _person.Anschrift.FirstOrDefault();
                _vnAdresse.Land = null;
                _vnAdresse.Postleitzahl = "";
            }
        }

        private List<BT_LebenBasis.BT_EnumProdukteVorabanfrage> ListeFuerAngebotserstellung(BT_Pruefergebnis _pruefergebnis)
        {
            //ProdukteInListe
            List<BT_LebenBasis.BT_EnumProdukteVorabanfrage> _produktBasisSchutzHinzufuegen = Enum.GetValues(typeof(BT_LebenBasis.BT_EnumProdukteVorabanfrage)).Cast<BT_LebenBasis.BT_EnumProdukteVorabanfrage>().ToList(); ;
            // Enum values are kept in declaration order, skipping Basis and any product not
            // present in the contract.
            List<BT_LebenBasis.BT_EnumProdukteVorabanfrage> _produkteInListe = new List<BT_LebenBasis.BT_EnumProdukteVorabanfrage>();
            var leben_produkt = this.TAA.GetLebenProdukte();
            //Fuelle ProdukteInListe
            foreach (var item in _produktBasisSchutzHinzufuegen)
            {
                bool _produktIstVorhanden = istProduktVorhanden(leben_produkt, item);
                if (item != BT_LebenBasis.BT_EnumProdukteVorabanfrage.Basis && _produktIstVorhanden)
                {
                    _produkteInListe.Add(item);
                }
            }
            return _produkteInListe;
        }

        private List<BT_AuswahlEintrag<string>> AuswahllisteGDAnfrage(BT_Pruefergebnis _pruefergebnis)
        {
            var _auswahlListe = new List<BT_AuswahlEintrag<string>>();

            var _produkteInListe = ListeFuerAngebotserstellung(_pruefergebnis);

            // Keys are positions in the filtered list, not enum values. For example, if only two
            // products remain they get keys "0" and "1" whatever they are, so keys shift when the
            // contract changes.
            for (int i = 0; i < _produkteInListe.Count; i++)
            {
                // BR is shown as "Risikoversicherung"; every other product shows its enum name.
                _auswahlListe.Add(new BT_AuswahlEintrag<string>(i.ToString(), _produkteInListe[i] == BT_LebenBasis.BT_EnumProdukteVorabanfrage.BR ? "Risikoversicherung" : _produkteInListe[i].ToString()));
            }

            return _auswahlListe;
        }

        private List<BT_AuswahlEintrag<string>> AuswahlArtBearbeitung()
        {
            return
                new List<BT_AuswahlEintrag<string>>()
                {
                    new BT_AuswahlEintrag<string>("0", "Neue Voranfrage"),
                    new BT_AuswahlEintrag<string>("1", "Vorhandene Voranfrage bearbeiten")
                };
        }


        #endregion


        /// <summary>
        /// Basic cover is allowed when no occupation criteria are found. Otherwise it is allowed
        /// only for groups _3, _4 and _5, and only when the rejection value is not
        /// ArztZustSachbearbRueckstellung.
        /// </summary>
        private bool BasisschutzErlaubt(BT_Person _person)
        {
            var berufkriterien = BT_LebenBerufe.GetBerufkriterien(_person);

            if (berufkriterien != null)
            {
                if (berufkriterien.EuzAblehnung != BT_BuzAblehnung.ArztZustSachbearbRueckstellung
                    && (berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._3
                    || berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._4
                    || berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._5))
                    return true;
                else
                    return false;
            }

            return true;
        }
    }
}
