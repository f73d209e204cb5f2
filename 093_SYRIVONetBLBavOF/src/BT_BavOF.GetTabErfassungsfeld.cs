/*
 * Builds the field-info tree for one tab of the pension-scheme UI, after first adjusting shared
 * state that later steps read. It drops advisory-form data when that program setting is off,
 * defaults TAA's calculation mode by product kind, creates preset info once, and fills an empty
 * elementary product's attributes from the preset BL. The switch on the tab key then collects that
 * tab's fields from a per-tab method, often one on BLLebenOF, and adds them either directly or
 * inside a module entry from CreateModulEfi. Any exception is logged, breaks into an attached
 * debugger and is rethrown.
 */
#region Using
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Beratungsbogen;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using Exception = System.Exception;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
#endregion

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Methode wird bei OF-Informationen pro Bereich aufgerufen.
        /// </summary>
        /// <param name="tabSchluessel">Register-Schlüssel (Allgemein, Rechner, Produkt, Analyse, Ausgabe, Beratung, Antrag, Gesundheit, Abschluss)</param>
        /// <param name="pruefen">Ausgabe prüfen?</param>
        public virtual BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            try
            {
                BT_Produkt produkt = BavProdukt();
                BT_Elementarprodukt elementarProdukt = BavElementarProdukt();
                post.Clear();

                // When advisory forms are switched off, every BT_Beratung entry is removed from
                // the additional business data, so no later step sees advisory-form data.
                if (Programmeinstellung.BeratungsbogenJN == false)
                {
                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.RemoveAll(x => x is BT_Beratung);
                }
                // A default is set only while the mode is still null, so a mode chosen earlier is
                // kept. For example, a direct insurance gets ongoing contributions, while any
                // product not matched here gets capital.
                if (TAA != null &&
                    TAA.Berechnungsmodus == null)
                {

                    if (produkt.IstDirektversicherung() || produkt.IstUnterstuetzungskasse() || produkt.IstPensionskasseOhneMitarbeiter())
                    {
                        TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.LaufendeBeitraege;
                    }
                    else
                    {
                        TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Kapital;
                    }
                }

                if (!IstAnalyseRechner && IstProduktBl)
                {
                    // Preset info is built once and cached; later calls skip this while
                    // VoreinstellungsInfos is non-null.
                    if (VoreinstellungsInfos == null)
                    {
                        VoreinstellungsInfos = new BT_Voreinstellungen(this);
                        Voreinstellungen.VoreinstellungsBL.SetWertVersicherungen(VoreinstellungsInfos.AktuellerDatensatz);
                    }
                }
                
                // Attributes are seeded only outside the Allgemein tab, for a product BL whose
                // elementary product has no attributes yet and whose product page has not been
                // visited. Once filled, the zero-count check stops later calls from seeding again.
                if (tabSchluessel != "Allgemein" && 
                    IstProduktBl && 
                    elementarProdukt != null &&
                    elementarProdukt.Produktattribut.Count == 0 &&
                    !BLLebenOF.WarSchonAufProdukt)
                {
                    // The preset BL is created on demand before its elementary product is read
                    // below.
                    if (Voreinstellungen.VoreinstellungsBL == null)
                    {
                        Voreinstellungen.VoreinstellungsBL = CreateVoreinstellungsBl();
                    }

                    elementarProdukt.Produktattribut.Clear();
                    // Clearing the second list keeps the copy from being appended to leftover
                    // entries.
                    elementarProdukt.WeiteresProduktAttribut.Clear();
                    var voreinstellungElementarProdukt = Voreinstellungen.VoreinstellungsBL.LebenElementarProduktHV;
                    // With no preset elementary product both lists stay empty, so the seeding
                    // condition still holds and the next call tries again.
                    if (voreinstellungElementarProdukt != null)
                    {
                        elementarProdukt.Produktattribut.AddRange(voreinstellungElementarProdukt.Produktattribut);
                        elementarProdukt.WeiteresProduktAttribut.AddRange(voreinstellungElementarProdukt.WeiteresProduktAttribut);
                    }
                }

 

                var efiTab = new BT_ErfassungsfeldInfo
                {
                    Schluessel = tabSchluessel
                };
                // Each known key sets its own flags and field source; an unknown key throws in the
                // default branch, and the catch below logs and rethrows it.
                switch (tabSchluessel)
                {
                    case "Allgemein":
                         efiTab.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
                        var efiModul = CreateModulEfi();
                        efiModul.KindInfos.AddRange(GetAllgemeinErfassungsfelder(pruefen));

                        efiTab.Add(efiModul);

                        break;
                    case "Rechner":
                    case "Produkt":
                        // On the compact calculator, once the product page has been visited, the
                        // mode is forced to capital, overriding the default chosen above.
                        if (TAA != null && TAA.IstKompaktRechner() && BLLebenOF.WarSchonAufProdukt)
                        {
                            TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Kapital;
                        }
                        efiTab.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
                        if (IstAnalyseRechner)
                        {
                            efiTab.AddKennzeichen(BT_Kennzeichen.Information);
                        }
                        // Compact fields are used only for the compact calculator when the product
                        // is not a Pensionskasse with employees; every other case gets the full
                        // product fields.
                        if (TAA != null && 
                            TAA.IstKompaktRechner() &&
                            produkt.IstPensionskasseMitarbeiter() == false)
                        {
                            efiTab.KindInfos.AddRange(GetKompaktErfassungsfelder(pruefen));    
                        }
                        else 
                        {
                            efiTab.KindInfos.AddRange(GetProduktErfassungsfelder(pruefen, true));    
                        }
                        break;
                    case "Analyse":
                        efiTab.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
                        efiTab.KindInfos.AddRange(GetAnalyseErfassungsfelder());
                        break;
                    case "Ausgabe":
                        // Unlike most tabs, Ausgabe gets no page-button flag and no module
                        // wrapper.
                        efiTab.KindInfos.AddRange(HoleAngebotErfassungsfelder(pruefen));
                        break;
                    case "Beratung":
                        efiTab.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
                        var beratung = new BT_BeratungsbogenOF(Daten, AktuellerBenutzer);
                        efiTab.KindInfos.AddRange(beratung.GetBeratungsbogenErfassungsfelder(pruefen));
                        var efiBerBo = CreateModulEfi();
                        // The display text of a freshly created module entry is copied onto the
                        // first advisory-form entry; with no entries returned, this index throws
                        // and the catch rethrows.
                        efiTab.KindInfos[0].AnzeigeText = efiBerBo.AnzeigeText;
                        break;
                    case "Antrag":
                        efiTab.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
                        var efiModelul = CreateModulEfi();
                        efiModelul.KindInfos.AddRange(BLLebenOF.GetAntragErfassungsfelder(pruefen));
                        efiTab.Add(efiModelul);
                        break;
                    case "Gesundheit":
                        // The page-button flag depends on whether health questions are needed, but
                        // the health fields are collected either way.
                        if (GesundheitsfragenNoetig())
                        {
                            efiTab.Kennzeichen = BT_Kennzeichen.IstSeitenButton;
                        }
                        var efiGesundheit = CreateModulEfi();
                        efiGesundheit.KindInfos.AddRange(BLLebenOF.GetGesundheitErfassungsfelder(pruefen));

                        efiTab.Add(efiGesundheit);

                        break;
                    case "Abschluss":
                        var efiAbschluss = CreateModulEfi();
                        // Abschluss passes VvgEmailPartner to the field collection and, like
                        // Ausgabe, sets no page-button flag.
                        efiAbschluss.KindInfos.AddRange(BLLebenOF.GetAbschlussErfassungsfelder(pruefen, VvgEmailPartner));

                        efiTab.Add(efiAbschluss);
                        break;
                    default:
                        throw new ArgumentException($"Der Schlüssel '{tabSchluessel}' wird nicht unterstützt.", nameof(tabSchluessel));
                }

                return efiTab;
            }
            catch (Exception e)
            {
                // The error is logged before the optional debugger break, and the bare throw keeps
                // the original stack trace for the caller.
                BT_Fehler.Logging(e);
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw;
            }

        }           
    }
}
