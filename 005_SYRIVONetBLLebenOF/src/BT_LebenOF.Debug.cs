/*
 * Debug helpers for the Leben surface control class, plus one routine that reorders the outgoing
 * documents. Most helpers write internal product values into a group's AnzeigeText or add
 * display-only Erfassungsfeldinfos to the group. The helpers marked Conditional("DEBUG") have
 * their calls, including argument evaluation, removed from non-DEBUG builds, and most of them also
 * return early when BT_BasisOF.NoDebugShit() is true. IndividuelleSeitenauswahlSortieren and
 * GetDebugButtonsOhneMitErgebnissen carry no such attribute, so they run in every build. Some
 * helpers change data as well as showing it (hv.Bezeichnung, hv.TKZ, attribute order), and those
 * changes happen only in DEBUG builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Data.SqlClient;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using System.Diagnostics;

using SYRIVO.Net.BL;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Oberflächensteuerungsklasse Leben
    /// </summary>
    public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Die ausgehende Dokumentenliste neu sortieren wenn die individuelle Auswahl getroffen wurde.
        /// </summary>
        public void IndividuelleSeitenauswahlSortieren()
        {
            // Create can return null, which is why the comparison on the next line first checks
            // auswahl for null.
            BT_UmfangDerAusgabeReiterAusgabe auswahl = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);

            // Sorting runs if either the current selection or the stored
            // DokumentenauswahlAbschluss is Individuell, so a persisted individual choice is still
            // applied when the current selection differs.
            bool auswahlZurZeit = (auswahl != null && auswahl.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel);
            bool auswahlInDB = Daten.DokumentenauswahlAbschluss == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel;

            if (auswahlZurZeit || auswahlInDB)
            {
                // The entries are copied out before Daten.Dokumentanforderung is cleared below;
                // without this copy the unsorted documents would be lost.
                UnsortierteDokumente = new List<BT_Dokumentanforderung>();
                foreach (BT_Dokumentanforderung doku in Daten.Dokumentanforderung)
                {
                    UnsortierteDokumente.Add(doku);
                }
                SortierteDokumente = new List<BT_Dokumentanforderung>();

                // The call is made here for its effect on the shared sort lists and its return
                // value is discarded. Whatever it leaves in SortierteDokumente becomes the new
                // document list.
                GetAngebotsausgabeErfassungsfelder(false, false);

                // The list is rebuilt only from SortierteDokumente, so if that list stays empty,
                // Daten.Dokumentanforderung ends up empty too. The new order is the order in
                // SortierteDokumente.
                Daten.Dokumentanforderung.Clear();
                foreach (BT_Dokumentanforderung doku in SortierteDokumente)
                {
                    Daten.Dokumentanforderung.Add(doku);
                }

                // Both shared fields are set back to null, so they only hold lists during this one
                // sort pass.
                SortierteDokumente = null;
                UnsortierteDokumente = null;
            }
        }

        /// <summary>
        /// Neue BerufsgruppenCodeENUM verwenden: OHNE Efi für das Update!
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugBerufsgruppeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung _buz)
        {
            // The field is invisible and has UpdateNoetig set to false, so it carries the
            // Berufsgruppe value without asking for an update. Unlike most helpers here, this one
            // has no NoDebugShit check.
            var efi = new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Berufsgruppe",
                AnzeigeText = "DEBUG => Berufsgruppe",
                UpdateNoetig = false,
                PflichtFeld = false,
                Kennzeichen = BT_Kennzeichen.Unsichtbar
            };
            // Wert is set only when GetBerufsgruppe returns a value. Otherwise the field is still
            // added with its default Wert.
            string wert = _buz.GetBerufsgruppe();

            if (wert != null)
            {
                efi.Wert = wert;
            }
            _gruppe.Add(efi);
        }

        /// <summary>
        /// Zeigt einen Erfassungsfeldinfo mit dem Versicherungsbeginn als Debugausgabe an.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void AddDebugVersicherungsbeginnEfi(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            // Returns without adding anything when debug output is switched off at runtime, even
            // in a DEBUG build.
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            // When no Versicherungsbeginn field can be built, null comes back and nothing is added
            // to the group.
            var efiVersicherungsbeginn = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (efiVersicherungsbeginn != null)
            {
                // _lebenProdukt is passed by ref, so the call can replace this method's local
                // reference. The caller's variable is unaffected because the parameter is itself a
                // copy.
                efiVersicherungsbeginn.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj);
                // Called after the field has already been added, on the same object that is now in
                // the group.
                efiVersicherungsbeginn.AddNurAnzeigeUndKeinSetter();
            }
        }


        /// <summary>
        /// Zwei oder Vier Schaltflächen für jeden Datensatz, die den BiPRO-Schnittstellenaufruf OHNE Ergebnisse durchführt. Damit können die raw-Ergebnisse zwischengespeichert werden.
        /// </summary>
        /// <param name="_gruppe">Gruppe in der der Button eingefügt werden soll.</param>
        /// <param name="_buttonMitErgebnissenAusblenden">Wenn gesetzt wird der Button 'mit Ergebnisse' auf der Oberfläche ausgeblendet.</param>
        public void GetDebugButtonsOhneMitErgebnissen(BT_ErfassungsfeldInfo _gruppe, bool _buttonMitErgebnissenAusblenden = false)
        {
            // Not conditional, so these buttons are built in every build. This button is added in
            // all cases; its data pair key "BiproOhneErgebnisse" identifies the action it
            // triggers.
            var buttonBiPROOhneErgebnisse = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonBiPROOhneErgebnisse", "BiPRO ohne Ergebnisse (inkl. AktionenVorRechnung())");
            buttonBiPROOhneErgebnisse.PflichtFeld = false;
            buttonBiPROOhneErgebnisse.Typ = Net.DM.Schnittstelle.BT_Typ.StandardButton;
            buttonBiPROOhneErgebnisse.Wert = false;
            buttonBiPROOhneErgebnisse.AddDatenPaar("BiproOhneErgebnisse", "");
            _gruppe.Add(buttonBiPROOhneErgebnisse);

            // The "mit Ergebnissen" button is always built, but it is added only when
            // _buttonMitErgebnissenAusblenden is false. The result is one button or two.
            var buttonBiPRO = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonBiPROMitErgebnissen", "BiPRO mit Ergebnissen");
            buttonBiPRO.PflichtFeld = false;
            buttonBiPRO.Typ = Net.DM.Schnittstelle.BT_Typ.StandardButton;
            buttonBiPRO.Wert = false;
            buttonBiPRO.AddDatenPaar("BiproMitErgebnissen", "");

            if (!_buttonMitErgebnissenAusblenden)
            {
                _gruppe.Add(buttonBiPRO);
            }
        }

        /// <summary>
        /// Produktattribute/Weitere Attribute ausgeben
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugProduktattributeHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            // Only the Hauptversicherung's attributes are shown. Without an HV, the group text
            // stays unchanged.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // Sort() reorders hv.Produktattribut in place, so the product keeps the sorted order
            // after this debug call.
            if (hv.Produktattribut.Count > 0)
            {
                // sortiert ausgeben
                hv.Produktattribut.Sort();
                string attribute = string.Empty;
                foreach (BT_ST_Produktattribut att in hv.Produktattribut)
                {
                    // Each attribute goes on its own line via its string form, so the result
                    // starts with a line break.
                    attribute = attribute + Environment.NewLine + att;
                }

                // Example: AnzeigeText "Tarif" with attributes A and B becomes "Tarif DEBUG => "
                // followed by A and B on separate lines.
                _gruppe.AnzeigeText = string.Format("{0} DEBUG => {1}", _gruppe.AnzeigeText, attribute);
            }
            else
            {
                _gruppe.AnzeigeText = string.Format("{0} DEBUG => {1}", _gruppe.AnzeigeText, "keine Produktattribute an der HV!");
            }

            // The Weitere section is appended only when such attributes exist, and it also sorts
            // that list in place. An empty list adds no message, unlike the Produktattribut case.
            if (hv.WeiteresProduktAttribut.Count > 0)
            {
                // sortiert ausgeben
                hv.WeiteresProduktAttribut.Sort();
                string attribute = string.Empty;
                foreach (BT_ST_WeiteresProduktAttribut att in hv.WeiteresProduktAttribut)
                {
                    attribute = attribute + Environment.NewLine + att;
                }

                _gruppe.AnzeigeText = string.Format("{0} Weitere: {1}", _gruppe.AnzeigeText, attribute);
            }
        }

        /// <summary>
        /// VorgabeBerechnungen ausgeben
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugVorgabeBerechnungenHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            if (_lebenProdukt.VorgabeBerechnung.Count > 0)
            {
                // Adds one heading group per VorgabeBerechnung, in list order.
                for (int i = 0; i < _lebenProdukt.VorgabeBerechnung.Count; i++)
                {
                    BT_VorgabeBerechnung vorgabeBerechnung = _lebenProdukt.VorgabeBerechnung[i];

                    // The index suffix gives each heading a distinct Schluessel, for example
                    // DebugVorgabeBerechnungenUeberschrift0,
                    // DebugVorgabeBerechnungenUeberschrift1.
                    var groupLocal = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe(string.Format("{0}{1}", "DebugVorgabeBerechnungenUeberschrift", i), "Vorgabe");
                    string debugText = Environment.NewLine + " ArtID: " + vorgabeBerechnung.ArtID.Wert
                                                           + " Kontext: " + vorgabeBerechnung.Kontext.Wert
                                                           + " ReferenzID: " + vorgabeBerechnung.ReferenzAufObjektID;
                    // Replaces the "Vorgabe" text set by the factory with the ArtID, Kontext and
                    // ReferenzAufObjektID line.
                    groupLocal.AnzeigeText = debugText;

                    _gruppe.Add(groupLocal);
                }
            }
            else
            {
                // The no-data note goes on the parent group, because no child groups are added in
                // this case.
                _gruppe.AnzeigeText = string.Format("{0} DEBUG => {1}", _gruppe.AnzeigeText, "keine VorgabeBerechnungen im LebenProdukt!");
            }
        }

        /// <summary>
        /// Die Tarifbezeichnung in der DEBUG-Zeile ausgeben. Szenario: Updatefehler Daten.Tariftext wird nicht aktualisiert.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugTarifbezeichnungHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // Besides displaying the tariff string, this writes it into hv.Bezeichnung. The
            // product therefore changes only in builds where this call is kept.
            string tarif = BT_LebenBasis.ErzeugeTarifstring(_lebenProdukt, PartnerListe);
            hv.Bezeichnung = tarif;
            _gruppe.AnzeigeText = string.Format("{0} DEBUG => {1}", _gruppe.AnzeigeText, tarif);
        }

        /// <summary>
        /// zeigt die Tarifgeneration (TKZ) in der Debugzeile an.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugTkzImAnzeigetextHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // SetzeTkz computes hv.TKZ from Daten before it is read, and this writes to the
            // product. AddTarifgenerationImAnzeigetext below only reads the TKZ as it stands.
            BT_LebenBasis.TarifKennzeichen.SetzeTkz(_lebenProdukt, Daten);

            string debug = hv.TKZ;
            // A null or empty TKZ is shown as a notice rather than as blank text.
            if (string.IsNullOrEmpty(debug))
            {
                debug = "konnte für HV nicht ermittelt werden!";
            }

            _gruppe.AnzeigeText = string.Format("{0} TKZ {1}", _gruppe.AnzeigeText, debug);
        }

        /// <summary>
        /// zeigt die Tarifgeneration (TKZ) in der Debugzeile an.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void AddTarifgenerationImAnzeigetext(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // Reads hv.TKZ without recomputing it, so the value is whatever an earlier step left
            // there.
            string debug = hv.TKZ;
            if (string.IsNullOrEmpty(debug))
            {
                debug = "konnte für HV nicht ermittelt werden!";
            }

            _gruppe.AnzeigeText = string.Format("{0} TKZ {1}", _gruppe.AnzeigeText, debug);
        }

        /// <summary>
        /// Macht unsichtbare Erfassungsfelder zur Debugausgabe sichtbar.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugUnsichtbareEfisAnzeigen(List<BT_ErfassungsfeldInfo> _efiListe)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_efiListe != null)
            {
                // Only the top-level list entries are handled; KindInfos are not descended into.
                foreach (BT_ErfassungsfeldInfo efi in _efiListe)
                {
                    //DEBUG: Unsichtbare EFIs ausgeben
                    if (efi.Kennzeichen == BT_Kennzeichen.Unsichtbar)
                    {
                        efi.AnzeigeText = efi.AnzeigeText + " DEBUG => eigentlich unsichtbar";
                        // Removing the flag makes the field visible. PflichtFeld is cleared so the
                        // newly shown field cannot block input as a required field.
                        efi.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
                        efi.PflichtFeld = false;
                    }

                    int cnt = efi.KindInfos.Count;
                }
            }
        }

        /// <summary>
        /// Single-field overload for string fields. It appends the note without a leading space,
        /// and then sets Kennzeichen to Unsichtbar, the value it already had, so only the text
        /// changes.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugUnsichtbareEfisAnzeigen(BT_ErfassungsfeldInfo<string> _efi)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_efi != null)
            {
                //DEBUG: Unsichtbare EFIs ausgeben
                if (_efi.Kennzeichen == BT_Kennzeichen.Unsichtbar)
                {
                    _efi.AnzeigeText = _efi.AnzeigeText + "DEBUG => eigentlich unsichtbar";
                    _efi.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                }
            }
        }

        /// <summary>
        /// Same behaviour as the string overload, for int? fields.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugUnsichtbareEfisAnzeigen(BT_ErfassungsfeldInfo<int?> _efi)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_efi != null)
            {
                //DEBUG: Unsichtbare EFIs ausgeben
                if (_efi.Kennzeichen == BT_Kennzeichen.Unsichtbar)
                {
                    _efi.AnzeigeText = _efi.AnzeigeText + "DEBUG => eigentlich unsichtbar";
                    _efi.Kennzeichen = BT_Kennzeichen.Unsichtbar;
                }
            }
        }





        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugEfiGrenzenAnzeigen(List<BT_ErfassungsfeldInfo> _efiListe)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_efiListe != null)
            {
                foreach (BT_ErfassungsfeldInfo efi in _efiListe)
                {
                    // The as-cast yields null for fields of other value types, so those fields are
                    // passed over.
                    BT_ErfassungsfeldInfo<int?> efiInt = efi as BT_ErfassungsfeldInfo<int?>;
                    if (efiInt != null)
                    {
                        if (efiInt.AuswahlListe != null)
                        {
                            int cnt = efiInt.AuswahlListe.Count;
                        }
                    }

                    int cnt2 = efi.KindInfos.Count;
                }
            }
        }

        /// <summary>
        /// Appends the field's numeric bounds to its text. Example: "Alter" with Min 18 and no Max
        /// becomes "Alter DEBUG (Min:18,Max:null)".
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugEfiGrenzenAnzeigen(BT_ErfassungsfeldInfo<int?> _efi)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_efi != null)
            {
                _efi.AnzeigeText += " DEBUG (";

                // A missing bound is written out as the word null, so the text always has both
                // parts.
                if (_efi.Min != null)
                    _efi.AnzeigeText += String.Format("Min:{0},", _efi.Min);
                else
                    _efi.AnzeigeText += String.Format("Min:{0},", "null");

                if (_efi.Max != null)
                    _efi.AnzeigeText += String.Format("Max:{0}", _efi.Max);
                else
                    _efi.AnzeigeText += String.Format("Max:{0}", "null");

                _efi.AnzeigeText += ")";
            }
        }

        /// <summary>
        /// Zeigt einen Erfassungsfeldinfo mit dem RentenbeginnDatum als Debugausgabe an.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugRentenbeginnDatumEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            // The field is built before the HV check but is added only when an HV exists.
            var efi = new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "DebugRentenbeginnDatum", AnzeigeText = "DEBUG => Rentenbeginn-Datum", PflichtFeld = false };
            efi.AddNurAnzeigeUndKeinSetter();

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null)
            {
                // The end date comes from the insured person of the HV together with the product
                // and the HV.
                var datum = BT_RentenbeginnInfo.GetAblaufdatum(_lebenProdukt.GetVersichertePersonHV(PartnerListe), _lebenProdukt, hv);

                // With no date, the field is still added, with an empty Wert and its base text.
                if (datum != null)
                {
                    efi.Wert = datum;
                    efi.AnzeigeText += String.Format(" {0}", datum);
                }

                _gruppe.Add(efi);
            }
        }

        /// <summary>
        /// Zeigt einen Erfassungsfeldinfo mit dem DynamikAblaufDatum als Debugausgabe an.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugDynamikAblaufEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            var efi = new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "DebugDynamikAblauf", AnzeigeText = "DEBUG => Dynamik-Ablauf-Datum", PflichtFeld = false };
            efi.AddNurAnzeigeUndKeinSetter();

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null)
            {
                // The date is derived from the HV alone. A null result leaves Wert empty, but the
                // field is still added.
                var datum = BT_DynamikHV.DynamikAblauf(hv);

                if (datum != null)
                {
                    efi.Wert = datum;
                    efi.AnzeigeText += String.Format(" {0}", datum);
                }

                _gruppe.Add(efi);
            }
        }


        /// <summary>
        /// Zeigt einen Erfassungsfeldinfo mit Dynamik_Endalter_MVP als Debugausgabe an.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void DebugDynamikEndalterMvpEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            if (_lebenProdukt == null)
            {
                return;
            }

            var efi = new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<int?> { Schluessel = "DebugDynamikEndalterMVP", AnzeigeText = "DEBUG => Dynamik-Endalter der MVP", PflichtFeld = false };
            efi.AddNurAnzeigeUndKeinSetter();

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null)
            {
                // The end age is computed even when no co-insured person exists; in that case it
                // is simply not shown.
                var endalter = BT_DynamikEndalterHV.GetDynamikEndalterMVP(hv, PartnerListe);

                if (endalter != null)
                {
                    efi.Wert = endalter;
                    efi.AnzeigeText += String.Format(" {0}", endalter);
                }

                //Ohne MVP kein DynamikEndalter
                if (hv.GetMitVersichertePerson(PartnerListe) != null)
                {
                    _gruppe.Add(efi);
                }
            }
        }

        /// <summary>
        /// eigene Beitragszahlungsdauer EFI hinzufügen.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected void AddDebugBeitragszahlungsdauerEfi(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            if (BT_BasisOF.NoDebugShit())
            {
                return;
            }

            // When no Beitragszahlungsdauer field can be built, null comes back and nothing is
            // added.
            var efi = GetBeitragszahlungsdauerEfi(_lebenProdukt);
            if (efi != null)
            {
                // Overwrites the field's usual text and makes it optional and display-only before
                // it is added to the group.
                efi.AnzeigeText = "DEBUG => Beitragszahlungsdauer";
                efi.AddNurAnzeigeUndKeinSetter();
                efi.PflichtFeld = false;
                // AddTo receives the product and getWertVersicherungsschutzObj, in the same way as
                // the Versicherungsbeginn field above.
                efi.AddTo(_gruppe, _lebenProdukt, getWertVersicherungsschutzObj);
            }
        }
    }
}
