/*
 * Builds the tree of input fields for this calculator's offer page and writes the values sent back
 * from that tree into the life product, its persons and its settings. GetAngebotErfassungsfelder
 * collects the fields under one module header group. Each field is bound through
 * AddToMitRefLebenProdukt to the two Versicherungsschutz delegates, which read from and write into
 * the product. The fields it offers depend on whether the main insurance is a BT_Rente or a
 * BT_ArbeitskraftAbsicherung. SetWert works the other way: it dispatches each tab by its
 * Schluessel to a tab-specific setter, then runs a generic BT_BasisOF pass over the whole list.
 * The builders and setters share LebenProdukt, TAA, KindBieneMaja and AktuellerBenutzer, and they
 * match groups by the string keys assigned here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.LebenOF.Rechner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        /// <summary>Getter der Versicherungsschutz-Felder (auf das übergebene Produkt).</summary>
        private BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt versicherungsSchutzWertDelegat => getWertVersicherungsschutzObj;

        /// <summary>Setter der Versicherungsschutz-Felder (schreibt in das referenzierte Produkt).</summary>
        private BT_DMSchnittstelleErweiterungen.SetWertDelegateMitRefLebenProdukt versicherungSchutzWertSetzenDelegat => setWertInVersicherungsschutz;

        #region Methoden


        /// <summary>
        /// Generiert / Verwaltet die Anzeigeelemnte der Erfassungslisten mit den Erfassungsfeldinformationen.
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
        {
            // Runs before any field is built, so every field below reads the Antrag after its
            // technical Compass data has been cleared.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            // Assigned only once the button row is requested near the end; it is added to the
            // group only when that call returns a row.
            BT_ErfassungsfeldInfo buzReduzierung;
            

            // The returned top-level list holds only the module header group and, if present, the
            // debug button group. Every other field is nested inside lGruppeVersicherung.
            var lGruppenListeKompaktseite = new List<BT_ErfassungsfeldInfo>();

            var lGruppeVersicherung = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            lGruppenListeKompaktseite.Add(lGruppeVersicherung);

            // GewuenschtjalveNex-Element (ComboBox) hinzufuegen
            var lProdukt = LebenProdukt;
            // lProdukt is a local copy of the reference and is passed by ref, so this call and the
            // ones below may point the local at another product object. Later calls that take it
            // by value see that object.
            GewuenschtjalveNexEfiHinzufuegen(lGruppeVersicherung, ref lProdukt);

            // Returns null only when lProdukt is null. In that case no kind group is shown.
            var lVersichernEfiRente = GetGruppeZuVersorgendesKindFuerAngebotReiter(ref lProdukt);
            if (lVersichernEfiRente != null)
            {
                lGruppeVersicherung.Add(lVersichernEfiRente);
            }

            // Takes lProdukt by value after the ref call above, so it sees any product object that
            // the kind group assigned.
            var lVersorgerMitversichern = GetGruppeMitversicherterVersorgerFuerAngebotReiter(lProdukt, _pruefen);
            if (lVersorgerMitversichern != null)
            {
                lGruppeVersicherung.Add(lVersorgerMitversichern);
            }

            // Gesellschaft-Element (Option Group) hinzufuegen
            GesellschaftEfiHinzufuegen(lGruppeVersicherung, lProdukt, VoreinstellungListeVermoegensaufbau);
            // Attached only when the helper returns a field. Binding through the two delegates
            // makes the field read its value from the product and write its value back into it.
            var lVersicherungsbeginn = GetVersicherungsbeginnEFI(lProdukt);
            if (lVersicherungsbeginn != null)
            {
                lVersicherungsbeginn.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
            }

            // Re-reads LebenProdukt into the local before the defaults are applied. Any reference
            // that the ref calls above left in lProdukt is replaced by the current LebenProdukt.
            lProdukt = LebenProdukt;
            SetzeVorgabenFuerAngebotReiter(lProdukt);

            // The type of the main insurance chooses the fields. BT_Rente uses
            // VoreinstellungListeVermoegensaufbau. BT_ArbeitskraftAbsicherung uses
            // VoreinstellungListeSchulunfaehigkeit. Any other type, or a null, gets neither branch
            // and goes straight to the Teil 2 group.
            var lHauptVersicherung = lProdukt.GetHauptVersicherung();
            if (lHauptVersicherung is BT_Rente)
            {
                
                // Each optional field in this branch follows the same pattern: the helper returns
                // null when the field does not apply, and only a non-null field is bound and
                // added.
                var lPolitik = GetProduktlinieEfi(lProdukt, VoreinstellungListeVermoegensaufbau, Voreinstellungsdaten);
                if (lPolitik != null)
                {
                    lPolitik.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                var lVorgabeGarantierteErlebensfallleistungEfi = GetVorgabeGarantierteErlebensfallleistungEfi(lProdukt, VoreinstellungListeVermoegensaufbau);
                if (lVorgabeGarantierteErlebensfallleistungEfi != null)
                {
                    lVorgabeGarantierteErlebensfallleistungEfi.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                var lBeitragsgarantieStufeEfi = GetBeitragsgarantieStufeEfi(lProdukt, VoreinstellungListeVermoegensaufbau);
                if (lBeitragsgarantieStufeEfi != null)
                {
                    lBeitragsgarantieStufeEfi.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                var lTodesfallschutzEfi = GetTodesfallschutzEfi(lProdukt, VoreinstellungListeVermoegensaufbau);
                if (lTodesfallschutzEfi != null)
                {
                    lTodesfallschutzEfi.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                var lTodesfallleistung = GetTodesfallleistungEfi(lProdukt);
                if (lTodesfallleistung != null)
                {
                    // The death benefit field stays in the tree so that its value still goes
                    // through the delegates. It is made invisible, not required and free of
                    // min/max bounds and bound messages, so none of these settings apply to it on
                    // the page.
                    lTodesfallleistung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    lTodesfallleistung.PflichtFeld = false;
                    lTodesfallleistung.Min = null;
                    lTodesfallleistung.Max = null;
                    lTodesfallleistung.MinFehlerText = null;
                    lTodesfallleistung.MaxFehlerText = null;
                    lTodesfallleistung.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                var lHoeheTodesfall = GetHoeheTodesfallLeistungEfi(lProdukt, AktuellerBenutzer, VoreinstellungListeVermoegensaufbau);
                if (lHoeheTodesfall != null)
                {
                    lHoeheTodesfall.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }

                // Details-Gruppe im linke Menü
                GruppeDetailsAngebotKompakt1Hinzu(lGruppeVersicherung, ref lProdukt);

                // Beitrag
                VorgabeWertEfiHinzufuegen(lGruppeVersicherung, ref lProdukt, _pruefen, "Monatlicher Beitrag zum Vermögensaufbau");

                // Unlike the fields above, this one takes its presets from
                // AktuelleVoreinstellungsEfiListe for the current product, not from the fixed
                // Vermoegensaufbau list.
                var lVersichertBisAlter = GetVersichertBisAlterEfi(lProdukt, AktuelleVoreinstellungsEfiListe(lProdukt));
                if (lVersichertBisAlter != null)
                {
                    lVersichertBisAlter.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
            }
            else if (lHauptVersicherung is BT_ArbeitskraftAbsicherung)
            {
                // Same product line field as in the Rente branch, but it takes its presets from
                // the Schulunfaehigkeit list.
                var lProduktlinieAku = GetProduktlinieEfi(lProdukt, VoreinstellungListeSchulunfaehigkeit, Voreinstellungsdaten);
                if (lProduktlinieAku != null)
                {
                    lProduktlinieAku.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }

                GruppeDetailsAngebotKompakt1Hinzu(lGruppeVersicherung, ref lProdukt);

                VorgabeWertEfiHinzufuegen(lGruppeVersicherung, ref lProdukt, _pruefen, "Gewünschte monatliche Schulunfähigkeitsrente");

                var lVersichertBisAlter = GetVersichertBisAlterEfi(lProdukt, AktuelleVoreinstellungsEfiListe(lProdukt));
                if (lVersichertBisAlter != null)
                {
                    lVersichertBisAlter.AddToMitRefLebenProdukt(lGruppeVersicherung, ref lProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
            }
            // Added for every main insurance type. It takes lProdukt by value, after all the ref
            // calls of the branches above.
            GruppeDetailsAngebotKompakt2Hinzu(lGruppeVersicherung, lProdukt);

            // The counter check is on unless the calculation mode is AngebotAngebotPlus. For
            // example, with any other mode and a user who lacks the right, the flag stays true.
            var lButtonKompaktZaehlerMitPruefung = !(TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.AngebotAngebotPlus);
            // With no current user, the flag derived from the mode is kept unchanged.
            if (AktuellerBenutzer != null)
            {
                // The right Button_WeitereEingabenAusblenden always turns the check off, whatever
                // the mode.
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Button_WeitereEingabenAusblenden))
                {
                    lButtonKompaktZaehlerMitPruefung = false;
                }
            }
            
            // The button row is requested with the user (which may be null), true, and the flag
            // worked out above.
            buzReduzierung = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, lButtonKompaktZaehlerMitPruefung);
            if (buzReduzierung != null)
            {
                lGruppeVersicherung.Add(buzReduzierung);
            }

            // Debug buttons go into the top-level list, not into the module group, so they follow
            // the header group.
            var lDebugButtons = GetDebugButtonsFuerKompaktseite();
            if (lDebugButtons!=null)
            {
                lGruppenListeKompaktseite.Add(lDebugButtons);
            }
            return lGruppenListeKompaktseite;
        }

        

        /// <summary>
        /// GruppeZuVersorgendesKind für den Angebot Reiter befüllen.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetGruppeZuVersorgendesKindFuerAngebotReiter(ref BT_Produkt _lebenProdukt)
        {
            // Without a product no group is built. The caller then adds nothing.
            if (_lebenProdukt == null)
            {
                return null;
            }

            // SetWert finds this group again by the key "GruppeZuVersorgendesKind", so the key
            // must match there.
            var lGruppeVersorgendesKind = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeZuVersorgendesKind", AnzeigetextUberschriftKind());
            KindErfassungsfelderHinzufuegen(lGruppeVersorgendesKind, _lebenProdukt , true);

            // Passed by ref, so the caller's lProdukt follows any product object that this call
            // assigns.
            var lVersorgerMitversichern = GetVersorgerMitversichernEfi(ref _lebenProdukt, VoreinstellungListeVermoegensaufbau);
            if (lVersorgerMitversichern != null)
            {
                lVersorgerMitversichern.AddToMitRefLebenProdukt(lGruppeVersorgendesKind, ref _lebenProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
            }
            return lGruppeVersorgendesKind;
        }

        /// <summary>
        /// GruppeMitversicherterVersorger für den Angebot Reiter befüllen.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetGruppeMitversicherterVersorgerFuerAngebotReiter(BT_Produkt _lebenProdukt, bool _pruefen)
        {
            
            // With no product or no main insurance there is no versorger group.
            if (_lebenProdukt==null)
            {
                return null;
            }
            var lHauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (lHauptVersicherung == null)
            {
                return null;
            }
            
            // Requires all three of these: the main insurance answers
            // IstJuniorSchutzBriefEinVersorger, BieneMajaDaten is present, and
            // VersorgerMitversichern is true. Comparing with true lets only a true value through.
            if (lHauptVersicherung.IstJuniorSchutzBriefEinVersorger() && _lebenProdukt.BieneMajaDaten != null)
            {
                if (_lebenProdukt.BieneMajaDaten.VersorgerMitversichern == true)
                {
                    // SetWert finds this group again by the key "GruppeMitVersicherterVersorger".
                    var lGruppeMitversichertVersorger = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeMitVersicherterVersorger", "Mitversicherter Versorger");
                    // The versorger is looked up among TAA's partners. If none is found, the group
                    // built above is dropped and null is returned.
                    var versorger = lHauptVersicherung.GetVersichertePerson(TAA.Partnerliste());
                    if (versorger!=null)
                    {
                        // Only the birth date field goes into this group.
                        GeburtsdatumEfiHinzufuegen(lGruppeMitversichertVersorger, versorger);
                        return lGruppeMitversichertVersorger;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Implementierung von GruppeDetailsKunde für linke Kompaktseite
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_kind"></param>
        private void GruppeDetailsAngebotKompakt0Hinzu(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, BT_Person _kind)
        {
            // Sets its own key "GruppeDetailsKundeTeilNull" and appends " Teil 0" to the display
            // text that the factory supplies.
            var lGruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            lGruppeDetails.Schluessel = "GruppeDetailsKundeTeilNull";
            lGruppeDetails.AnzeigeText = lGruppeDetails.AnzeigeText + " Teil 0";
            // Adds the occupation and activity fields for the given kind, with false as the third
            // argument.
            BerufsstandAusgeuebteTaetigkeitHinzu(lGruppeDetails, _lebenProdukt, false, _kind);
            _gruppe.Add(lGruppeDetails);

            // Called after the group has been added to _gruppe. It is given both the group and the
            // product.
            GruppeNurBeiEntwicklersichtAnzeigen(lGruppeDetails, _lebenProdukt);
        }

        /// <summary>
        /// Implementierung von GruppeDetailsKunde für linke Kompaktseite
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void GruppeDetailsAngebotKompakt1Hinzu(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            // Keeps the key from the factory and only appends " Teil 1" to the display text.
            var lGruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            lGruppeDetails.AnzeigeText = lGruppeDetails.AnzeigeText + " Teil 1";
            var lHauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            // Both field helpers take the product by ref, so the caller's reference follows any
            // product object assigned here.
            TarifstufeEfiHinzufuegen(lGruppeDetails, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(lGruppeDetails, ref _lebenProdukt, null);
            
            _gruppe.Add(lGruppeDetails);

            // Same handling as for the other Teil groups, applied after the group is added.
            GruppeNurBeiEntwicklersichtAnzeigen(lGruppeDetails, _lebenProdukt);
        }

        /// <summary>
        /// Implementierung von GruppeDetailsKunde für linke Kompaktseite
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void GruppeDetailsAngebotKompakt2Hinzu(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            // Appends " Teil 2" and sets the key "GruppeDetailsKundeTeilZwei".
            var lGruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            lGruppeDetails.AnzeigeText += " Teil 2";
            lGruppeDetails.Schluessel = "GruppeDetailsKundeTeilZwei";

            var lHauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (lHauptVersicherung is BT_Rente)
            {
                // Rente case: the Versorgungsphase, Rentengarantiezeit, Dynamik, surplus and BU
                // fields all take their presets from the Vermoegensaufbau list.
                var lVorgabeVersorgungsphaseBisAlterEfi = GetVersorgungsphaseBisAlterEfi(_lebenProdukt, VoreinstellungListeVermoegensaufbau);
                if (lVorgabeVersorgungsphaseBisAlterEfi != null)
                {
                    lVorgabeVersorgungsphaseBisAlterEfi.AddToMitRefLebenProdukt(lGruppeDetails, ref _lebenProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                RentengarantiezeitEfiHinzufuegen(lGruppeDetails, ref _lebenProdukt, VoreinstellungListeVermoegensaufbau);
                DynamikEfisHinzufuegen(lGruppeDetails, ref _lebenProdukt, VoreinstellungListeVermoegensaufbau);

                // Only the children of the surplus/investment group are merged into the details
                // group. The surplus group itself is not added. The third argument is false.
                var lGruppeUeberschussInvestmentanlage = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungListeVermoegensaufbau, false);
                if (lGruppeUeberschussInvestmentanlage != null)
                {
                    lGruppeDetails.KindInfos.AddRange(lGruppeUeberschussInvestmentanlage.KindInfos);
                }
                var lBuAuspraegungVersorger = GetBuAuspraegungVersorgerEFI(_lebenProdukt,VoreinstellungListeVermoegensaufbau);
                if (lBuAuspraegungVersorger != null)
                {
                    lBuAuspraegungVersorger.AddToMitRefLebenProdukt(lGruppeDetails, ref _lebenProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                var lAnlageUeberschuesseBuVersorger = GetAnlageUeberschuesseBuVersorgerEFI(_lebenProdukt,VoreinstellungListeVermoegensaufbau);
                if (lAnlageUeberschuesseBuVersorger != null)
                {
                    lAnlageUeberschuesseBuVersorger.AddToMitRefLebenProdukt(lGruppeDetails, ref _lebenProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                }
                // The surplus-use field for the child BUZ pension is added only when the product
                // has a BUZ pension for VersichertePerson.
                var lBuzRente = _lebenProdukt.GetBuzRenteR(VersichertePerson);
                if (lBuzRente != null)
                {
                    var lAnlageUeberschuesseBuzRente = GetAnlageDerUeberschuesseKindBuzRente(_lebenProdukt, VoreinstellungListeVermoegensaufbau);
                    if (lAnlageUeberschuesseBuzRente != null)
                    {
                        lAnlageUeberschuesseBuzRente.AddToMitRefLebenProdukt(lGruppeDetails, ref _lebenProdukt, versicherungsSchutzWertDelegat, versicherungSchutzWertSetzenDelegat);
                    }
                }
            }
            else if (lHauptVersicherung is BT_ArbeitskraftAbsicherung)
            {
                // Case BT_ArbeitskraftAbsicherung: only the Dynamik fields and the surplus
                // children are added, with presets from the Schulunfaehigkeit list.
                DynamikEfisHinzufuegen(lGruppeDetails, ref _lebenProdukt, VoreinstellungListeSchulunfaehigkeit);

                var lGruppeUeberschussInvestmentanlage = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungListeSchulunfaehigkeit, false);
                if (lGruppeUeberschussInvestmentanlage != null)
                {
                    lGruppeDetails.KindInfos.AddRange(lGruppeUeberschussInvestmentanlage.KindInfos);
                }
            }            

            // Added after all its children are filled. For any other main insurance type the group
            // is added with only the fields the factory supplies.
            _gruppe.Add(lGruppeDetails);

            GruppeNurBeiEntwicklersichtAnzeigen(lGruppeDetails, _lebenProdukt);
        }


        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // A null or empty list writes nothing, and the final BT_BasisOF pass is skipped too.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            try
            {
                // Created before the loop, but used only after all tabs are done, for a generic
                // pass over the whole list.
                BT_BasisOF basis = new BT_BasisOF(Daten);
                foreach (BT_ErfassungsfeldInfo lTabEfi in _erfassungInfos)
                {
                    // Parent and child links are set on each tab before its descendants are
                    // searched by key.
                    lTabEfi.SetElternKindBeziehung();
                    switch (lTabEfi.Schluessel)
                    {
                        case "Allgemein":
                            // Only the children of the tab's first child are handled. If the tab
                            // has no children, FirstOrDefault returns null, and the exception that
                            // follows is wrapped by the catch below.
                            SetWertTabEinstellungen(lTabEfi.KindInfos.FirstOrDefault().KindInfos);
                            continue;
                        case "AngebotAngebotPlus":
                            // In AngebotAngebotPlus mode the compact group loop is skipped. The
                            // keyed lookups after this block run in every mode.
                            if (TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.AngebotAngebotPlus)
                            {
                                // If a "ButtonWeitereEingaben" field with updated children is
                                // found, the mode is switched to Experte before the compact groups
                                // are written. The mode was checked before this switch, so the
                                // loop still runs in this call.
                                if (_erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben") != null)
                                {
                                    SetzeBerechnungsmodusAufExperte(TAA);
                                }
                                foreach (BT_ErfassungsfeldInfo lRiesterGruppe in lTabEfi.KindInfos)
                                {
                                    SetWertTabAngebotKompakt(lRiesterGruppe.KindInfos);
                                }
                            }

                            // This local product reference is passed by ref to the single-field
                            // setters below. The two group setters and SetWertProdukt are given
                            // LebenProdukt directly.
                            var lBT_Produkt = LebenProdukt;
                            var lErfVersichernEf = lTabEfi.SucheEindeutigenNachkommen("GruppeZuVersorgendesKind");
                            if (lErfVersichernEf != null)
                            {
                                SetWertFuerGruppeZuVersorgendesKind(lErfVersichernEf, LebenProdukt);
                            }
                            var lErfVersorgerMitversichern = lTabEfi.SucheEindeutigenNachkommen("GruppeMitVersicherterVersorger");
                            if (lErfVersorgerMitversichern != null)
                            {
                                SetWertFuerGruppeMitversicherterVersorger(lErfVersorgerMitversichern, LebenProdukt);
                            }

                            // Writes the module header group found by the key
                            // "ExpanderModulUeberschrift" into the product.
                            var erf = lTabEfi.SucheEindeutigenNachkommen("ExpanderModulUeberschrift");
                            if (erf != null)
                            {
                                SetWertProdukt(erf, LebenProdukt);
                            }                            
                            
                            // These three single fields are found anywhere under the tab and
                            // written after the groups above, so their values are written last.
                            var lErfGewuenschtjalveNex = lTabEfi.SucheEindeutigenNachkommen("GewuenschtjalveNex");
                            if (lErfGewuenschtjalveNex != null)
                            {
                                setWertInVersicherungsschutz(lErfGewuenschtjalveNex, ref lBT_Produkt);
                            }

                            var lErfVersorgerMitversichern2 = lTabEfi.SucheEindeutigenNachkommen("VersorgerMitversichern");
                            if (lErfVersorgerMitversichern2 != null)
                            {
                                setWertInVersicherungsschutz(lErfVersorgerMitversichern2, ref lBT_Produkt);
                            }
                            
                            var lErfVersorgungsphaseBisAlter = lTabEfi.SucheEindeutigenNachkommen("VersorgungsphaseBisAlter");
                            if (lErfVersorgungsphaseBisAlter != null)
                            {
                                setWertInVersicherungsschutz(lErfVersorgungsphaseBisAlter, ref lBT_Produkt);
                            }
                            // Each case ends with continue, which moves the foreach on to the next
                            // tab.
                            continue;
                        case "Ausgabe":
                            // Writes the children of the first child of the Ausgabe tab, then
                            // clears up the application questions. The same empty-tab rule applies
                            // as for "Allgemein".
                            SetWertTabAusgabe(lTabEfi.KindInfos.FirstOrDefault().KindInfos);
                            BereinigeAntragsFragen();
                            continue;
                        // Gesundheit and Antrag are handled the same way: each tab's direct
                        // children go to SetWertAntrag.
                        case "Gesundheit":
                            SetWertAntrag(lTabEfi.KindInfos);
                            continue;
                        case "Antrag":
                            SetWertAntrag(lTabEfi.KindInfos);
                            continue;
                        case "Abschluss":
                            // Only the children of the Abschluss tab are handed to the base class.
                            base.SetWert(lTabEfi.KindInfos);
                            continue;
                        default:
                            // An unknown tab key is only logged, and the loop goes on with the
                            // next tab.
                            Log4BT.Info(BT_LogBereich.Tarifierung, "SetWert: ungültiger _tabSchluessel <" + lTabEfi.Schluessel + ">");
                            continue;
                    }

                }
                // Runs once after every tab has been handled, over the full list and against
                // LebenProdukt.
                basis.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                // Any exception from the tabs or from the final pass is rethrown as BT_Exception.
                // The original exception is kept as the inner one, and the message comes from
                // FehlerBiproDatenUnvollstaendigOderFehlerhaft.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Tarifierung, ex), ex);
            }

        }

        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // A null or empty list writes nothing.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }
            foreach (BT_ErfassungsfeldInfo lEfiKg in _erfassungInfos)
            {
                lEfiKg.SetElternKindBeziehung();
                // Groups with keys other than the ones listed are skipped without logging.
                switch (lEfiKg.Schluessel)
                {                    
                    case "GruppeProgrammeinstellungen":
                        foreach (BT_ErfassungsfeldInfo feress in lEfiKg.KindInfos)
                        {
                            SetWertProgrammeinstellungen(feress);
                        }
                        continue;
                    // These three keys all write their children as preset values through
                    // setWertVoreinstellungen.
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        foreach (BT_ErfassungsfeldInfo feress in lEfiKg.KindInfos)
                        {
                            setWertVoreinstellungen(feress);
                        }
                        continue;                    
                }
            }
        }

        /// <summary>
        /// Werte einer TAB Page auf die BP ablegen
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }
            foreach (BT_ErfassungsfeldInfo lEfiKg in _erfassungInfos)
            {
                lEfiKg.SetElternKindBeziehung();
                // The product reference is re-read from LebenProdukt for each group, so a product
                // object assigned by ref in one group is not carried on to the next.
                var lBT_Produkt = LebenProdukt;
                switch (lEfiKg.Schluessel)
                {
                    // Each child is written both into the product's Versicherungsschutz and into
                    // the insured person.
                    case "GruppeZusaetzlicheSicherheit":
                        var lVersicherteProduktPerson = VersichertePerson;
                        foreach (BT_ErfassungsfeldInfo lEfi in lEfiKg.KindInfos)
                        {
                            setWertInVersicherungsschutz(lEfi, ref lBT_Produkt);
                            setWertPerson(lEfi, lVersicherteProduktPerson);
                        }
                        continue;
                    // Each child is written into the Versicherungsschutz and into the
                    // surplus/investment settings.
                    case "GruppeDetails":
                        foreach (BT_ErfassungsfeldInfo lEfi in lEfiKg.KindInfos)
                        {
                            setWertInVersicherungsschutz(lEfi, ref lBT_Produkt);
                            setWertInUeberschussInvest(lEfi, ref lBT_Produkt);
                        }
                        continue;
                    default:
                        // In every other case the group itself is written into the
                        // Versicherungsschutz. If it contains a "GewuenschtjalveNex" descendant
                        // marked IstSeitenButton, the child's occupation is cleared and then
                        // preset again from the product.
                        setWertInVersicherungsschutz(lEfiKg, ref lBT_Produkt);
                        // Bei Änderung GewuenschtjalveNex Beruf Kind neu auslesen
                        var gwv = lEfiKg.SucheEindeutigenNachkommenMitKennzeichen(BT_Kennzeichen.IstSeitenButton, "GewuenschtjalveNex");
                        if (gwv != null)
                        {
                            KindBieneMaja.SetBeruf(null);
                            BerufDesKindesVorbelegen(lBT_Produkt);
                        }
                        continue;
                }
            }
        }

        /// <summary>
        /// GruppeZuVersorgendesKind befüllen.
        /// </summary>
        /// <param name="_efi"></param>
        /// <param name="_lebenProdukt"></param>
        private void SetWertFuerGruppeZuVersorgendesKind(BT_ErfassungsfeldInfo _efi, BT_Produkt _lebenProdukt)
        {
            // With no main insurance nothing is written, not even the child's person data.
            var lVersicherungsProdukt = _lebenProdukt.GetHauptVersicherung();
            if (lVersicherungsProdukt == null)
            {
                return;
            }
            // KindBieneMaja is read once. Each field is written into it, and then the special
            // handling for a changed birth date runs for that field against the main insurance.
            var lKind = KindBieneMaja;
            foreach (BT_ErfassungsfeldInfo lEfi in _efi.KindInfos)
            {                
                setWertPerson(lEfi, lKind);
                SonderbehandlungBeiAenderungGebDat(lEfi, lVersicherungsProdukt);
            }

            // If the group holds a "GebDat" descendant marked IstSeitenButton, the child's
            // occupation is cleared and preset again from the product. This happens only when a
            // child exists.
            if (_efi.SucheEindeutigenNachkommenMitKennzeichen(BT_Kennzeichen.IstSeitenButton, "GebDat") != null)
            {
                if (lKind != null)
                {
                    lKind.SetBeruf(null);
                    BerufDesKindesVorbelegen(_lebenProdukt);
                }
            }
        }
        #endregion Methoden
    }
}
