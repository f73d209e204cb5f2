/*
 * Builds the input-field descriptors (BT_ErfassungsfeldInfo) that a life-insurance screen shows
 * for product line and waiting period, and reads a person's manual risk surcharge from a product's
 * conditions. GetProduktlinieEfi narrows the product-line choice list by product group and, if
 * requested, by the policyholder's risk class. It then picks a default through a chain of rules in
 * which later rules overwrite earlier ones, and attaches notices. Before swapping in the narrowed
 * list, it passes both lists to FuegeHinweismeldungWegenRisikoklasseHinzu. The methods share
 * instance state of the partial class: TAA, AktuellerBenutzer, PartnerListe, IstVoreinstellungBl
 * and AufrufAusSerienangebot. GetWertManuellerRisikozuschlagObj unpacks a product/person tuple and
 * delegates to the virtual GetWertManuellerRisikozuschlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Class: BT_LebenOF
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Fields
        #endregion Fields

        #region Methods

        #region Public Methods

        #region GetProduktlinie
        /// <summary>Produktlinien-Auswahlliste liefern.</summary>
        /// <param name="_lebenProdukt">Das Lebenprodukt.</param>
        /// <param name="_voreinstellungen">Die Voreinstellungen, die mit in die EFI eingetragen werden müssen.</param>
        /// <param name="_voreinstellungsdaten">Die Voreinstellungsdaten, die Voreinstellunge maßgeblich steuern.</param>
        /// <param name="_tabSchluessel">String-Schlüssel des aufrufenden Tabs.</param>
        /// <returns>Produktlinien-Voreinstellung encapsulated in a EFI.</returns>
        protected BT_ErfassungsfeldInfo<string> GetProduktlinieEfi(BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungen, BT_Voreinstellung _voreinstellungsdaten, string _tabSchluessel = null)
        {
            // Without a product, or without a main insurance below, no field can be built, so the
            // caller gets null instead of a descriptor.
            if (_lebenProdukt == null)
            {
                return null;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return null;
            }

            // The insured person comes from the main insurance and PartnerListe; it may be null,
            // and it feeds both the choice-list builder and the developer diagnostics further
            // down.
            var person = hv.GetVersichertePerson(PartnerListe);

            // Produktlinie auf die Produktlinien der Produktgruppe beschränken
            var efi = new BT_ErfassungsfeldInfo<string> { Schluessel = "Produktlinie", AnzeigeText = "Produktlinie", PflichtFeld = false, UpdateNoetig = true, AuswahlListe = BT_ProduktlinieInfo.Liste(_lebenProdukt, _voreinstellungsdaten, AktuellerBenutzer, person, _tabSchluessel == "Rechner", AufrufAusSerienangebot).ToList() };

            // Voreinstellung setzen
            if (efi.StandardWert == null)
            {
                // A stored preset for this field is applied only when a preset list is given and
                // contains an entry with the key "Produktlinie".
                if (_voreinstellungen != null)
                {
                    if (_voreinstellungen.Count() > 0)
                    {
                        // Find returns the first descriptor whose key matches this field's key,
                        // and WertText reads its value as a string.
                        var voreinstellungProduktlinie = _voreinstellungen.Find(_efi => _efi.Schluessel == efi.Schluessel).WertText();
                        if (voreinstellungProduktlinie != null)
                        {
                            // The preset is accepted only if the choice list offers that key, so a
                            // product line the product group does not offer is never preselected
                            // by a preset.
                            if (efi.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == voreinstellungProduktlinie))
                            {
                                efi.StandardWert = voreinstellungProduktlinie;
                            }
                        }
                    }
                }
            }

            // Eingeschränkte Produktlinien-Liste auf Basis der Risikoklasse (sofern vorhanden) liefern und anzeigen.
            var versicherungsnehmer = TAA.Versicherungsnehmer;
            // The risk-class list uses the class property VersichertePerson rather than the local
            // person. Reading RisikoklasseAusgewaehlt.Value requires the policyholder to have a
            // selected risk class whenever the restriction applies.
            if (TAA.SollEntsprechendDerRisikoklasseEingeschraenktWerden())
            {
                var listeMitRisikoklasse = BT_ProduktlinieInfo.ListeAnhandRisikoklasse(_lebenProdukt, _voreinstellungsdaten, AktuellerBenutzer, VersichertePerson, versicherungsnehmer.RisikoklasseAusgewaehlt.Value).ToList();
                // This has to run while efi.AuswahlListe still holds the unrestricted list,
                // because the notice is decided by comparing the old list with the new one.
                FuegeHinweismeldungWegenRisikoklasseHinzu(efi, TAA, efi.AuswahlListe, listeMitRisikoklasse, _lebenProdukt.IstLordatra());
                efi.AuswahlListe = listeMitRisikoklasse;
            }

            // Standardwert vergeben
            if (efi.StandardWert == null)
            {
                // The first entry becomes the fallback default, and a product-specific preference
                // below replaces it only if that line is in the list.
                if (efi.AuswahlListe.Count() > 0)
                {
                    var standard = efi.AuswahlListe.FirstOrDefault();
                    if (standard != null)
                    {
                        efi.StandardWert = standard.Schluessel;
                    }

                    // Bei ZENDELIO liegen andere Standardwerte vor. Die müssen nachgetragen werden:
                    BT_ProduktlinieInfo standardProduktlinie = null;
                    // The branches are tested in order and only the first matching product type
                    // chooses a preferred line.
                    if (_lebenProdukt.IstPrivateRente())
                    {
                        standardProduktlinie = BT_ProduktlinieInfo.DaxRentePrivatRente;
                    }
                    else if (_lebenProdukt.IstBieneMaja())
                    {
                        standardProduktlinie = BT_ProduktlinieInfo.DaxRenteBieneMaja;
                        // When called from a serial offer, BieneMaja products prefer
                        // FondsgebundenBieneMaja instead of DaxRenteBieneMaja.
                        if (AufrufAusSerienangebot)
                        {
                            standardProduktlinie = BT_ProduktlinieInfo.FondsgebundenBieneMaja;
                        }
                    }
                    else if (_lebenProdukt.IstZulagenRente())
                    {
                        standardProduktlinie = BT_ProduktlinieInfo.KonventionellRiester;
                    }
                    else if (_lebenProdukt.IstPrivateRente())
                    {
                        standardProduktlinie = BT_ProduktlinieInfo.InvestGarantMitPflegeoptionPrivatRente;
                    }

                    // Worked case: for a Zulagenrente with list [A, KonventionellRiester], the
                    // default moves from A to KonventionellRiester. If KonventionellRiester is not
                    // offered, A stays.
                    if (standardProduktlinie != null)
                    {
                        if (efi.AuswahlListe.Any(_auswahleintrag => _auswahleintrag != null && _auswahleintrag.Schluessel == standardProduktlinie.Schluessel))
                        {
                            efi.StandardWert = standardProduktlinie.Schluessel;
                        }
                    }
                }
            }

            // wenn das Recht L_PrivatRenteKonzeptRenteVorbelegen vorhanden ist und das Produkt eine Basisrente ist, dann wird die Produktlinie KonzeptRente Privatrente vorbelegt
            if (_lebenProdukt.IstBasisRente())
            {
                // The right-based presets from here on overwrite any earlier default and do not
                // check the choice list. For a Basisrente whose user holds both rights,
                // KonzeptBasisRente wins because its check runs second.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_PrivatRenteKonzeptRenteVorbelegen, AktuellerBenutzer))
                {
                    efi.StandardWert = BT_ProduktlinieInfo.KonzeptRentePrivatRente.Schluessel;
                }
            }
            // wenn das Recht L_BasisRenteKonzeptRenteVorbelegen vorhanden ist und das Produkt eine Basisrente ist, dann wird die Produktlinie KonzeptRente Basisrente vorbelegt
            if (_lebenProdukt.IstBasisRente())
            {
                if (IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteKonzeptRenteVorbelegen, AktuellerBenutzer))
                {
                    efi.StandardWert = BT_ProduktlinieInfo.KonzeptBasisRente.Schluessel;
                }
            }

            // wenn das Recht L_BasisRenteInvestGarantMitPflegeoptionVorbelegen vorhanden ist und die Hauptversicherung eine Privatrente ist, dann wird die Produktlinie InvestGarant Privatrente vorbelegt
            if (hv.IstPrivateRente())
            {
                // These two checks test the main insurance hv, not the product. Each needs the
                // same right and selects the InvestGarant line that matches the insurance type.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteInvestGarantMitPflegeoptionVorbelegen, AktuellerBenutzer))
                {
                    efi.StandardWert = BT_ProduktlinieInfo.InvestGarantPrivatRente.Schluessel;
                }
            }

            // wenn das Recht L_BasisRenteInvestGarantMitPflegeoptionVorbelegen vorhanden ist und die Hauptversicherung eine BieneMaja ist, dann wird die Produktlinie InvestGarant BieneMaja vorbelegt
            if (hv.IstBieneMaja())
            {
                if (IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteInvestGarantMitPflegeoptionVorbelegen, AktuellerBenutzer))
                {
                    efi.StandardWert = BT_ProduktlinieInfo.InvestGarantBieneMaja.Schluessel;
                }
            }

            // bei Privatrenten auf Hinterbliebenenversorgung prüfen und ggf. Meldung ausgeben.
            if (_lebenProdukt.IstPrivateRente())
            {
                // If the main insurance of a private pension is not a BT_Rente, the method returns
                // null and discards the field built so far.
                var rente = hv as BT_Rente;
                if (rente == null)
                {
                    return null;
                }

                // At most one notice is collected here, and only the first list entry is attached
                // to the field.
                var meldungsListe = new List<IBT_Meldung>();
                var meldungsFactory  = BT_Singleton<BT_MeldungsFactory>.Instance;
                if (rente.Hinterbliebenenversorgung != null)
                {
                    meldungsListe.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinterbliebenenversorgung_nicht_selbstaendig_kalkulierbar, SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisEinschraenkungHinterbliebenenrente));
                }

                if (meldungsListe.Count > 0)
                {
                    efi.AddMeldung(meldungsListe.FirstOrDefault());
                }
            }

            // Bei Basisrenten das Produktattribut sofortbeginnend entfernen
            if (_lebenProdukt.IstBasisRente())
            {
                // This changes the product itself, not only the field: every Sofortbeginnend_18
                // entry is removed from the main insurance's attributes.
                if (hv.IstSofortbeginnend())
                {
                    if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18))
                    {
                        hv.Produktattribut.RemoveAll(_eintrag => _eintrag == BT_ST_Produktattribut.Sofortbeginnend_18);
                    }
                }

                // wenn das Recht vorhanden ist wird der Eintrag konventionelle Basisrente vorbelegt
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.VorschauNurAundL))
                {
                    // With the VorschauNurAundL right, the conventional Basisrente is preselected
                    // only if it is offered. As the last default rule for Basisrente products, it
                    // overrides the presets above.
                    if (efi.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == BT_ProduktlinieInfo.KonventionelleBasisRente.Schluessel))
                    {
                        efi.StandardWert = BT_ProduktlinieInfo.KonventionelleBasisRente.Schluessel;
                    }
                }
            }

            // An empty choice list can result, for example, when the risk-class restriction leaves
            // no entries. The field then carries an error message instead of a usable selection.
            if (efi.AuswahlListe.Count < 1)
            {
                var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                var meldungstext = "In dieser Konstellation kann kein Angebot berechnet werden. Bitte passen Sie die Personen- bzw. Produktdaten an.";
                // Users with the developer-view right get diagnostic lines appended to the
                // message, each on its own line.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                {
                    if (person == null)
                    {
                        meldungstext += "\n VP ist null.";
                    }

                    if (_lebenProdukt == null)
                    {
                        meldungstext += "\n Lebenprodukt ist null.";
                    }

                    if (hv == null)
                    {
                        meldungstext += "\n HV ist null.";
                    }

                    if (!_lebenProdukt.IstHauptversicherungBieneMaja())
                    {
                        meldungstext += "\n _lebenProdukt.IstHauptversicherungBieneMaja() ist false.";
                    }
                }

                // This is created as an error (Fehler), whereas the risk-class notice uses the
                // same message code as a hint (Hinweis).
                var meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Kein_Produkt_gefunden, meldungstext);
                efi.AddMeldung(meldung);
            }

            // Outside preset mode, the field is marked invisible unless the user holds the
            // L_KeinPDFButtonBeiProduktlinie right.
            if (!IstVoreinstellungBl)
            {
                if (!IstRechtVorhanden(BT_Rechtezugriff.L_KeinPDFButtonBeiProduktlinie))
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
            }

            // The caller receives the descriptor with its list, default, notices and markers; it
            // is not added to any group here.
            return efi;
        }

        #endregion // GetProduktlinie

        #region FuegeHinweismeldungWegenRisikoklasseHinzu
        /// <summary>Fügt eine Hinweismeldung wegen der Risikoklasse zur EFI hinzu.</summary>
        public void FuegeHinweismeldungWegenRisikoklasseHinzu(BT_ErfassungsfeldInfo _efi, BT_TAA _taa, List<BT_AuswahlEintrag<string>> _normaleListe, List<BT_AuswahlEintrag<string>> _neueListeRisikoklasse, bool? _istLORDATRA = false)
        {
            // Without a TAA or a policyholder there is no risk class to report, so nothing is
            // added.
            if (_taa == null)
            {
                return;
            }

            var versicherungsnehmer = _taa.Versicherungsnehmer;
            if (versicherungsnehmer == null)
            {
                return;
            }

            // The restriction condition is rechecked here because this public method can also be
            // called on its own.
            if (_taa.SollEntsprechendDerRisikoklasseEingeschraenktWerden())
            {
                // Only the list sizes are compared. For example, 5 normal entries against 3
                // risk-class entries gives a notice, while equal sizes give none even if the
                // entries differ.
                if (_normaleListe.Count != _neueListeRisikoklasse.Count)
                {
                    var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    // The selected risk class is turned into display text and placed into the
                    // generic notice.
                    string risikoklasse = BT_EnumToString.Risikoklasse(versicherungsnehmer.RisikoklasseAusgewaehlt);

                    string text = string.Format("Die Auswahlliste wurde aufgrund der {0} angepasst.", risikoklasse);


                    // The private-pension check uses the first life main insurance of _taa, not
                    // the product the caller is working on.
                    if (_taa.GetErsteLebenHauptversicherung().IstPrivateRente())
                    {
                        // For a private pension where LORDATRA applies, risk classes 3 and 5 get
                        // their own text with a recommended lower class. This replaces the generic
                        // risk-class wording.
                        if (versicherungsnehmer.RisikoklasseAusgewaehlt == BT_ST_Risikoklasse.Risikoklasse3 && _istLORDATRA == true)
                        {
                            // Both special texts require _istLORDATRA to be exactly true; false or
                            // null keeps the generic wording.
                            text = string.Format("Für Risikoklasse 3 bietet die LORDATRA keine Tariflösung. Wir empfehlen Tarife der Risikoklasse 2.");
                        }
                        if (versicherungsnehmer.RisikoklasseAusgewaehlt == BT_ST_Risikoklasse.Risikoklasse5 && _istLORDATRA == true)
                        {
                            text = string.Format("Für Risikoklasse 5 bietet die LORDATRA keine Tariflösung. Wir empfehlen Tarife der Risikoklasse 4.");
                        }
                    }

                    // The notice is attached to the given field as a hint, with the message code
                    // Kein_Produkt_gefunden.
                    var meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Kein_Produkt_gefunden, text);
                    _efi.AddMeldung(meldung);
                }
            }
        }
        #endregion

        /// <summary>BU-Karenzzeit EFI zum Erfassungsgruppen hinzufügen.</summary>
        /// <param name="_gruppe">Die Gruppe, in die die Karenzzeit eingetragen werden soll.</param>
        /// <param name="_lebenProdukt">Das Produkt.</param>
        /// <param name="_person">Die Person.</param>
        public void BuKarenzzeitEfiHinzufuegen (BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Both product and person are needed for the waiting-period rules and for deleting a
            // stored value, so either being null adds nothing.
            if (_lebenProdukt == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            // Bei Voreinstellungen wird die Karenzzeit gelöscht
            if (IstVoreinstellungBl)
            {
                // In preset mode, the person's waiting period is deleted and no field is added.
                // The message from the deletion is ignored.
                var karenzzeit = new BT_Karenzzeit(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen);
                IBT_Meldung meldung = null;
                karenzzeit.LoescheKarenzzeit(_person, out meldung);
                return;
            }

            // STANDARD
            var getSetTupel = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);

            _lebenProdukt.GetHauptVersicherung();

            // The field starts at 0 months and offers the options from BT_Karenzzeit.Auswahlliste.
            var efi = new BT_ErfassungsfeldInfo<int?> { Schluessel = "BuzKarenzzeit", AnzeigeText = TextPflegerenteKarenzzeit, Einheit = "Monaten", StandardWert = 0, PflichtFeld = false, UpdateNoetig = true, AuswahlListe = BT_Karenzzeit.Auswahlliste().ToList() };
            IBT_Meldung meldungKarenzzeit = null;
            // If the waiting period is not allowed, the field gets the reason, keeps only options
            // with a key of 0 or less, is hidden, and any stored waiting period for the person is
            // deleted.
            if (!BT_Karenzzeit.KarenzzeitErlaubt(_lebenProdukt, _person, AlleBuzAuspraegungen, out meldungKarenzzeit))
            {
                efi.AddMeldung(meldungKarenzzeit);
                efi.AuswahlListe.RemoveAll(_a => _a.Schluessel > 0);
                efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                IBT_Meldung meldungLoeschen = null;
                new BT_Karenzzeit(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen).LoescheKarenzzeit(_person, out meldungLoeschen);
            }

            // The field is added to the group even when hidden. The product/person tuple is the
            // object handed to GetWertZvsObj and SetWertInZvsObj when the value is read or
            // written.
            efi.AddTo(_gruppe, getSetTupel, GetWertZvsObj, SetWertInZvsObj);
        }

        /// <summary>Den manuellen Risikozuschlag für die Personen eines ZVS-Produkts liefern.</summary>
        /// <param name="_erfassungsfeldInfo">Erfassungsfeld für das der Wert entsprechend geladen werden soll.</param>
        /// <param name="_produktPersonObj">Das Produkt (Tuple) für das der Wert ermittelt werden soll.</param>
        /// <returns>Den manuellen Risikozuschlag für die Person.</returns>
        public object GetWertManuellerRisikozuschlagObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _produktPersonObj)
        {
            // The object is expected to be a non-null Tuple<BT_Elementarprodukt, BT_Person>. With
            // the 'as' cast, any other type yields null and the Item1 access then throws.
            var prod = _produktPersonObj as Tuple<BT_Elementarprodukt, BT_Person>;
            var _lebensversicherung = prod.Item1;
            var _person = prod.Item2;
            if (_lebensversicherung != null)
            {
                return GetWertManuellerRisikozuschlag(_erfassungsfeldInfo, _lebensversicherung, _person);
            }

            return null;
        }

        /// <summary>Den manuellen Risikozuschlag für die Personen eines ZVS-Produkts liefern.</summary>
        /// <param name="_erfassungInfo">The _erfassung info.</param>
        /// <param name="_elementarProdukt">The _lebensversicherung.</param>
        /// <param name="_person">The person.</param>
        /// <returns>Den manuellen Risikozuschlag für die Person.</returns>
        public virtual object GetWertManuellerRisikozuschlag(BT_ErfassungsfeldInfo _erfassungInfo, BT_Elementarprodukt _elementarProdukt, BT_Person _person)
        {
            // The first condition of type RisikoZuAbschlag whose linked person has the same
            // PartnerID is used; _person must not be null.
            var risikoZuAbschlag = _elementarProdukt.Kondition.FirstOrDefault(x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == _person.PartnerID);
            if (risikoZuAbschlag != null)
            {
                // The field key decides which value is returned: the pre-inquiry value
                // (Vorabanfrage) for "ManuellerRisikozuschlagVorabanfrage", the plain Wert for
                // every other key, and null when the person has no such condition.
                if (_erfassungInfo.Schluessel == "ManuellerRisikozuschlagVorabanfrage")
                {
                    return risikoZuAbschlag.Vorabanfrage;
                }
                else
                {
                    return risikoZuAbschlag.Wert;
                }
            }

            return null;
        }

        #endregion Public Methods

        #endregion Methods
    }
}
