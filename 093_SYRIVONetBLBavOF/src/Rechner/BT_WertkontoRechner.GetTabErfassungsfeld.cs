/*
 * Builds the input tabs of the value-account calculator and produces its print outputs.
 * GetTabErfassungsfeld picks a tab builder by key, runs that tab's checks and then appends
 * optional debug fields; GetTabAllgemein and GetTabSteuer build two of those tabs, and
 * GetTabSteuer also sets AlleSteuerdatenErfasst. Both print methods run the pre-calculation
 * actions, RechneAngebot and the post-calculation actions before the base print. Around that they
 * remember whether the planned withdrawal of type planentStelleEntnahme had no period or no
 * percentage, and they put those nulls back after printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {

        /// <summary>
        /// Same sequence as ErzeugeDruckausgabe, preceded by a call to BavProdukt.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(String zielPdf, String tabSchluessel = null, String button = null)
        {
            this.BavProdukt();
            AktionenVorRechnung();

            var bEntnahmeEmpty = false;
            var aEntnahmeProzentageEmpty = false;
            // The flags are taken before RechneAngebot, so they describe the entry as the user
            // left it; if no entry of this type exists, both stay false and nothing is restored
            // later.
            var geplanteEntnahme = this.Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.planentStelleEntnahme);
            if (geplanteEntnahme != null)
            {
                // A missing period and a missing percentage are recorded separately, and each
                // is reset afterwards.
                if (geplanteEntnahme.Zeitraum == null) bEntnahmeEmpty = true;
                if (geplanteEntnahme.Prozent == null)
                    aEntnahmeProzentageEmpty = true;
            }

            this.RechneAngebot();
            AktionenNachRechnung();

            // The base print runs while any values filled in by the calculation are still present,
            // so they appear in the output.
            var ergebnis = base.ErzeugeVvgDruckausgabe(zielPdf, tabSchluessel);

            if (bEntnahmeEmpty)
            {
                // First expects the entry to still be there, since the flag was only set when
                // FirstOrDefault found it; whatever period was set in the meantime is dropped
                // again.
                this.Wertkonto.GeplanteEntnahme.First(x => x.ArtID == BT_ST_EntnahmeArt.planentStelleEntnahme).Zeitraum = null;
            }

            if (aEntnahmeProzentageEmpty)
            {
                // Like the period above, any percentage set during calculation is cleared so the
                // entry returns to its empty state.
                var entnahme = this.Wertkonto.GeplanteEntnahme.First(x => x.ArtID == BT_ST_EntnahmeArt.planentStelleEntnahme);
                entnahme.Prozent = null;
            }

            return ergebnis;
        }

        /// <summary>
        /// Same steps as ErzeugeVvgDruckausgabe but without BavProdukt; the flags and their
        /// restoring after the base print work the same way.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdfPfad, string tabSchluessel = null)
        {
            AktionenVorRechnung();

            var bEntnahmeEmpty = false;
            var aEntnahmeProzentageEmpty = false;
            var geplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.planentStelleEntnahme);
            if (geplanteEntnahme != null)
            {
                if (geplanteEntnahme.Zeitraum == null) bEntnahmeEmpty = true;
                if (geplanteEntnahme.Prozent == null)
                    aEntnahmeProzentageEmpty = true;
            }

            this.RechneAngebot();
            AktionenNachRechnung();

            var ausgabe = base.ErzeugeDruckausgabe(zielPdfPfad, tabSchluessel);


            if (bEntnahmeEmpty)
            {
                Wertkonto.GeplanteEntnahme.First(x => x.ArtID == BT_ST_EntnahmeArt.planentStelleEntnahme).Zeitraum = null;
            }
            if (aEntnahmeProzentageEmpty)
            {
                var entnahme = Wertkonto.GeplanteEntnahme.First(x => x.ArtID == BT_ST_EntnahmeArt.planentStelleEntnahme);
                entnahme.Prozent = null;
            }

            return ausgabe;
        }

        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            BT_ErfassungsfeldInfo info = null;
            // Any key not listed here leaves info null.
            switch (tabSchluessel)
            {
                case "Allgemein":
                    info = GetTabAllgemein();
                    break;
                case "Produkt":
                    // The product tab is built, checked, and then marked to span the full width.
                    info = GetTabDatenWertkonto(pruefen);
                    PruefungenTabWertkonto(info);
                    info.Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite;
                    break;
                case "Analyse":
                    info = GetTabSteuer();
                    PruefungenTabSteuer(info);
                    // Looks only inside the first child group of the analysis tab, so KindInfos[0]
                    // must exist; the print button is removed from the button row only when that
                    // row is present.
                    var firstOrDefault = info.KindInfos[0].KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeButtonZeile");
                    if (firstOrDefault !=null)
                    {
                        firstOrDefault.KindInfos.RemoveAll(x => x.Schluessel == "ButtonDrucken");
                    }
                    break;
                case "Beratung":
                    info = GetTabBeratung();
                    break;
                case "Angebot":
                    info = GetTabAngebot();
                    break;
                case "Antrag":
                    info = GetTabAntrag();
                    break;
                case "Abschluss":
                    info = GetTabAbschluss();
                    break;
            }

            //Debug-Buttons
            var debugButttons = BLLebenOF.GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButttons != null)
            {
                debugButttons.Schluessel = "BiproButtons";
                info.KindInfos.Add(debugButttons);
            }

            if (DebugVerlaeufeAuswaehlen)
            {
                var gruppeViprFueb = new BT_ErfassungsfeldInfo("gruppeVerlaeufe", "Debug -> Verläufe auswählen für 'Bipro für Druck'");
                // UpdateNoetig is set so that a change to this answer leads to an update, which in
                // turn shows or hides the detail fields below.
                var auswaehlenEfi = new BT_ErfassungsfeldInfo<bool?>("verlaufsEfiJaNein", "bestimmte Verläufe für 'Bipro für Druck' auswählen?") {UpdateNoetig = true};
                auswaehlenEfi.AddTo(gruppeViprFueb, GetWert);
                // The detail fields appear only when the question reads true after AddTo with
                // GetWert; null or false shows the question alone.
                if (auswaehlenEfi.Wert == true)
                {
                    new BT_ErfassungsfeldInfo<bool?>("verlaufsEfihvVerlaeufeAusblenden", "Verläufe der HV ausblenden?").AddTo(gruppeViprFueb, GetWert);
                    new BT_ErfassungsfeldInfo<bool?>("verlaufsEfiprod2VerlaeufeAusblenden", "Verläufe des zweiten Produkts ausblenden?").AddTo(gruppeViprFueb, GetWert);
                    new BT_ErfassungsfeldInfo<bool?>("verlaufsEfihv2VerlaeufeAusblenden", "Verläufe der 2. HV ausblenden?").AddTo(gruppeViprFueb, GetWert);

                    for (var i = 0; i < debugVerlaeufe.Count; i++)
                    {
                        // Keys are zero-based and labels one-based: with three entries in
                        // debugVerlaeufe this adds verlaufsEfi0 to verlaufsEfi2, labelled "1.
                        // Verlauf:" to "3. Verlauf:".
                        new BT_ErfassungsfeldInfo<int?>("verlaufsEfi" + i, (i + 1) + ". Verlauf:") {UpdateNoetig = true}.AddTo(gruppeViprFueb, GetWert);
                    }
                    // One extra field after the existing entries takes the next one.
                    new BT_ErfassungsfeldInfo<int?>("verlaufsEfiNeu", "nächster Verlauf:") {UpdateNoetig = true}.AddTo(gruppeViprFueb, GetWert);
                }
                info.Add(gruppeViprFueb);
            }

            return info;
        }

        public BT_ErfassungsfeldInfo GetTabAllgemein()
        {
            var info = new BT_ErfassungsfeldInfo("Allgemein");
            var gruppen = new List<BT_ErfassungsfeldInfo>();

            gruppen.Add(BT_BasisOF.GetGruppeBenutzersteuerung());
            // gruppen[0] is the user-control group added just above, so the program settings are
            // placed inside it.
            AddProgrammeinstellungenEfis(gruppen[0]);

            info.KindInfos.AddRange(KopfEfiFuerTouchDrueberBauen(gruppen));

            return info;
        }

        public BT_ErfassungsfeldInfo GetTabSteuer()
        {
            var result = new BT_ErfassungsfeldInfo("Analyse");
            result.KindInfos.AddRange(this.GetAnalyseErfassungsfelder());
            // True only when SteuerlicheAnalyse is exactly true (null counts as false) and every
            // field three levels below the tab is either not required or has a value; one required
            // field without a value makes it false, while having no such fields at all leaves it
            // true.
            this.AlleSteuerdatenErfasst = (this.AnalyseDaten.SteuerlicheAnalyse == true && result.KindInfos.SelectMany(x => x.KindInfos).SelectMany(x => x.KindInfos).All(x => !x.PflichtFeld || x.HatWert()));
            return result;
        }
    }
}
