/*
 * Derives and enforces end-age and duration limits for the Hv of a life product. At construction,
 * Init combines the duration checker BT_VersicherungsdauerHV with the end-age checker
 * BT_VersichertBisAlterHV. It turns each end-age bound into a duration bound through the entry
 * age, and each duration bound back into an end-age bound, keeping the tighter one together with
 * matching reason and error texts. Separate rules apply when the pension start is given by
 * completed age or GRV, for NES, and for the JuniorSchutz single-provider case, where the child
 * (MVP) limits govern. PruefeEndalterDauer checks VP end age, then MVP end age, then duration, and
 * returns the first message or null. The two Korrigiere methods write corrected durations or end
 * ages back into product and Hv and report a hint.
 */
#region using

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

#endregion

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Prüft Endalter und Dauer des Hv im Vergleich zu den im Tarif hinterlegten Rentenbegrenzungen
    /// </summary>
    public class BT_EndalterDauerHV : BT_LebenPruefung
    {

        #region public konstanten

        /// <summary>
        /// Minimum number of years the child must be provided for in the JuniorSchutz
        /// single-provider case. Init adds it to the VP entry age to get a lower end-age bound, and
        /// it also appears in the reason text.
        /// </summary>
        public const int MinVersorgungsdauerKind = 3;

        #endregion

        #region private properties

        /// <summary>
        /// Prüft die Begrenzungen für die Dauer des Hv.
        /// </summary>
        private BT_VersicherungsdauerHV DauerHV { get; set; }

        /// <summary>
        /// Prüft die Begrenzungen für das Endalter der VP und MVP aus der Renten zum Rentenbeginn.
        /// </summary>
        private BT_VersichertBisAlterHV VersichertBisAlterHV { get; set; }

        #endregion

        #region public properties

        /// <summary>
        /// minimales Endalter des Hv im laufenden Vertrag
        /// </summary>
        public int? MinEndalter { get; set; }

        /// <summary>
        /// maximales Endalter des Hv im laufenden Vertrag
        /// </summary>
        public int? MaxEndalter { get; set; }

        /// <summary>
        /// gibt das minimal erlaubte Endalter der VP an 
        /// </summary>
        private int? MinEndalterVP { get; set; }

        /// <summary>
        /// gibt das maximal erlaubte Endalter der VP an 
        /// </summary>
        private int? MaxEndalterVP { get; set; }

        /// <summary>
        /// gibt das minimal erlaubte Endalter der MVP an 
        /// </summary>
        private int? MinEndalterMVP { get; set; }

        /// <summary>
        /// gibt das maximal erlaubte Endalter der MVP an 
        /// </summary>
        private int? MaxEndalterMVP { get; set; }

        /// <summary>
        /// minimale Dauer des Vertrages in Jahren 
        /// </summary>
        public int? MinDauerJahre { get; set; }

        /// <summary>
        /// minimale Dauer des Vertrages in Monaten
        /// </summary>
        public int? MinDauerMonate { get; set; }

        /// <summary>
        /// maximale Dauer des Vertrages in Jahren Teile kommen 
        /// aus _tarifBegrenzungen
        /// </summary>
        public int? MaxDauerJahre { get; set; }

        /// <summary>
        /// maximale Dauer des Vertrages in Monaten
        /// </summary>
        public int? MaxDauerMonate { get; set; }

        /// <summary>
        /// GrundtextFuerMinDauer
        /// </summary>
        public string GrundTextFuerMinDauer { get; set; }

        /// <summary>
        /// GrundtextFuerMaxDauer
        /// </summary>
        public string GrundTextFuerMaxDauer { get; set; }

        /// <summary>
        /// Grundtext für Minimalendanter VP
        /// </summary>
        public string GrundTextFuerMinEndalterVP { get; set; }

        /// <summary>
        /// Grundtext für Maximalendanter VP
        /// </summary>
        public string GrundTextFuerMaxEndalterVP { get; set; }

        /// <summary>
        /// Fehlertext für die maximale Dauer des Hv
        /// </summary>
        public string FehlertextMaxDauer { get; set; }

        /// <summary>
        /// Fehlertext für die minimale Dauer des Hv
        /// </summary>
        public string FehlertextMinDauer { get; set; }

        /// <summary>
        /// Fehlertext für das maximale Endalter des Hv
        /// </summary>
        public string FehlertextMaxEndalter { get; set; }

        /// <summary>
        /// Fehlertext für das minimale Endalter des Hv 
        /// </summary>
        public string FehlertextMinEndalter { get; set; }
        

        #endregion

        #region c'tor

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_tarifBegrenzungen"></param>
        /// <param name="_aktuellerBenutzer"></param>
        /// <param name="_partnerListe"></param>
        /// <param name="_modul"></param>
        public BT_EndalterDauerHV(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // All bounds and texts are computed once here. Later edits to product or partners do
            // not change them unless a new instance is built or the public setters are used.
            Init();
        }
        #endregion

        #region private Methoden

        private void Init()
        {
            // Without tariff limits or an Hv, Init stops early and every bound stays null. Because
            // comparisons against a null int? are false, the later checks then report nothing.
            if (TarifBegrenzungen == null)
            {
                return;
            }
            var lebenProdukt = Lebenprodukt;
            if (LebenHv == null)
            {
                return;
            }

            #region Initialisierung aller Begrenzungen

            #region Dauer

            // The duration checker supplies the starting minimum duration and its texts. The
            // end-age derivations below may tighten these values.
            this.DauerHV = new BT_VersicherungsdauerHV(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, Modul);

            this.MinDauerJahre = this.DauerHV.MinWert;
            this.FehlertextMinDauer = this.DauerHV.MinFehlertext;
            this.GrundTextFuerMinDauer = this.DauerHV.GrundTextFuerMinBegrenzung;

            #endregion //Dauer
            
            #region Endalter

            // The end-age checker supplies MinVP/MaxVP and MinMVP/MaxMVP together with their field
            // text and error texts. Every block below reads from it.
            this.VersichertBisAlterHV = new BT_VersichertBisAlterHV(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, Modul);

            #region Endalter EFR/GRV

            // bei EFR/GRV muss das Endalter zum Rentenbeginn berücksichtigt werden.
            // Damit der das Endalter des Produktes und des Hv innerhalb der Grenzen
            // bleiben, können wir die maximalen bzw minimalen Dauerwerte an dieter Stelle am Endalter ableiten
            if (LebenHv.IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV())
            {

                #region Endalter fuer MinDauer

                // This is the shortest duration that still reaches the minimum VP end age.
                // Example: MinVP 67 and entry age 30 give 37. If MinVP is null, the lifted
                // subtraction yields null.
                var maxEndalterVp = this.VersichertBisAlterHV.MinVP - this.EintrittsalterVP;
                // The derived value wins when the checker has no minimum or when the derived value
                // is larger. Example: 37 > 12, so 37 replaces a tariff minimum of 12.
                if (this.DauerHV.MinWert == null || maxEndalterVp > this.DauerHV.MinWert)
                {
                    // Only applies when the Hv already has a positive duration in months.
                    // Otherwise the tariff minimum stays in place.
                    if (LebenHv.DauerInMonate() > 0)
                    {
                        // In this branch one year is taken off the derived value. Example: 37
                        // becomes a minimum of 36 years.
                        this.MinDauerJahre = maxEndalterVp - 1;
                        this.GrundTextFuerMinDauer = string.Format("{0} darf nicht niedriger als " + this.VersichertBisAlterHV.MinVP + " Jahr(e) sein.", this.VersichertBisAlterHV.Feldtext);
                        // The error text is built from the generic resource with "Dauer" and the
                        // new minimum, followed by the reason wrapped by GrundTextHuelle.
                        this.FehlertextMinDauer = string.Format(Properties.Resources.FehlerMinAllgemeinKurz, "Dauer", this.MinDauerJahre) + GrundTextHuelle(GrundTextFuerMinDauer);
                    }
                }

                #endregion //Endalter fuer MinDauer
            }
            else
            {
                // Outside EFR/GRV the derived minimum is used unchanged. Example: MinVP 67, entry
                // age 30 and tariff minimum 12 give a minimum duration of 37.
                var minDauerAusEndalter = this.VersichertBisAlterHV.MinVP - this.EintrittsalterVP;
                if (this.DauerHV.MinWert == null || minDauerAusEndalter > this.DauerHV.MinWert)
                {
                    this.MinDauerJahre = minDauerAusEndalter;
                    this.GrundTextFuerMinDauer = string.Format("{0} darf nicht niedriger als " + this.VersichertBisAlterHV.MinVP + " Jahr(e) sein.", this.VersichertBisAlterHV.Feldtext);
                    this.FehlertextMinDauer = string.Format(Properties.Resources.FehlerMinAllgemeinKurz, "Dauer", this.MinDauerJahre) + GrundTextHuelle(GrundTextFuerMinDauer);
                }
            }

            #endregion //Endalter EFR/GRV

            #region Endalter fuer MaxDauer

            // Starts from the tariff maximum duration and its texts. It is replaced only when the
            // maximum end age gives a shorter span.
            this.MaxDauerJahre = this.DauerHV.MaxWert;
            this.FehlertextMaxDauer = this.DauerHV.MaxFehlertext;
            this.GrundTextFuerMaxDauer = this.DauerHV.GrundTextFuerMaxBegrenzung;

            // This is the longest duration that keeps the VP at or below MaxVP. Example: MaxVP 85
            // and entry age 30 give 55. Against a tariff maximum of 40, 55 < 40 is false, so 40
            // stays.
            var minEndalterVp = this.VersichertBisAlterHV.MaxVP - this.EintrittsalterVP;
            if (this.DauerHV.MaxWert == null || minEndalterVp < this.DauerHV.MaxWert)
            {
                this.MaxDauerJahre = minEndalterVp;
                // For NES, a non-blank reason supplied by the end-age checker is used as is,
                // instead of the generic "may not be higher than" text.
                if (LebenHv.IstNES() 
                    && !string.IsNullOrWhiteSpace(this.VersichertBisAlterHV.GrundMaxVP))
                {
                    GrundTextFuerMaxDauer = this.VersichertBisAlterHV.GrundMaxVP;
                }
                else
                {
                    this.GrundTextFuerMaxDauer = string.Format("{0} darf nicht höher als " + this.VersichertBisAlterHV.MaxVP + " Jahr(e) sein.", this.VersichertBisAlterHV.Feldtext);
                }
                // The error text is rebuilt so that it names the new MaxDauerJahre and the reason
                // chosen above.
                this.FehlertextMaxDauer = string.Format(Properties.Resources.FehlerMaxAllgemeinKurz, "Dauer", this.MaxDauerJahre) + GrundTextHuelle(GrundTextFuerMaxDauer);
            }

            #endregion //Endalter fuer MaxDauer

            #region Endalter JuSchu

            // JuSchu im Vollrisiko muss Sonderfall berücksichtigen
            // bei JuSchu muss das MVP-Endalter für max Dauer verwendet werden
            if (this.LebenHv.IstJuniorSchutzBriefEinVersorger())
            {
                // In the JuniorSchutz single-provider case, the maximum duration computed from the
                // VP is discarded. It starts again from the tariff value and is then limited by
                // the child's maximum end age.
                this.MaxDauerJahre = this.DauerHV.MaxWert;
                this.FehlertextMaxDauer = this.DauerHV.MaxFehlertext;

                // This is the span left until the child reaches MaxMVP. Example: MaxMVP 25 and
                // child entry age 5 give 20, which replaces a tariff maximum of 30.
                var minEndalterMvp = this.VersichertBisAlterHV.MaxMVP - this.EintrittsalterMVP;
                if (this.DauerHV.MaxWert == null || minEndalterMvp < this.DauerHV.MaxWert)
                {
                    this.MaxDauerJahre = minEndalterMvp;
                    this.GrundTextFuerMaxDauer = "Höchstendalter des Kindes wegen Höchstaufschubdauer " + this.VersichertBisAlterHV.MaxMVP + " Jahr(e).";
                    this.FehlertextMaxDauer = string.Format(Properties.Resources.FehlerMaxAllgemeinKurz, "Dauer", this.MaxDauerJahre) + GrundTextHuelle(GrundTextFuerMaxDauer);
                }

                // MinDauerJahre and FehlertextMinDauer go back to the tariff duration values here,
                // so the end-age-derived minimum from above does not apply in this case.
                this.MinDauerJahre = this.DauerHV.MinWert;
                this.FehlertextMinDauer = this.DauerHV.MinFehlertext;
            }

            #endregion //Endalter JuSchu

            #region allgemeines Endalter vp

            // Starts from the tariff minimum VP end age. It is raised when entry age plus minimum
            // duration is higher.
            this.MinEndalterVP = this.VersichertBisAlterHV.MinVP;
            this.FehlertextMinEndalter = this.VersichertBisAlterHV.MinFehlertextVP;
            // This is a lifted int? sum, so it is null when the minimum duration is null. Example:
            // entry age 30 plus minimum duration 12 gives 42, which is not above MinVP 67, so 67
            // stays.
            var minEndalterAbDauer = this.EintrittsalterVP + this.DauerHV.MinWert;
            if (this.VersichertBisAlterHV.MinVP == null || minEndalterAbDauer > this.VersichertBisAlterHV.MinVP)
            {
                this.MinEndalterVP = minEndalterAbDauer;
                //es wurde keine das Endalter betreffende Begrenzung ueberschritten
                this.GrundTextFuerMinEndalterVP = this.DauerHV.GrundTextFuerMinBegrenzung;

                // When the duration checker has no reason text, its full minimum error text serves
                // as the reason.
                if (this.GrundTextFuerMinEndalterVP == null)
                {
                    this.GrundTextFuerMinEndalterVP = this.DauerHV.MinFehlertext;
                }

                // This uses the long resource format with field text, form of address for the VP,
                // and the new bound, followed by the wrapped reason.
                this.FehlertextMinEndalter = string.Format(Properties.Resources.FehlerMinAllgemein, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextVP, this.MinEndalterVP) + GrundTextHuelle(this.GrundTextFuerMinEndalterVP);
            }

            // bei JuSchu im Vollrisiko ist das minimal erlaubte Endalter der VP Eintrittsalter + 3
            if (this.LebenHv.IstJuniorSchutzBriefEinVersorger())
            {
                // Example: VP entry age 35 plus 3 gives 38. This overrides the minimum above when
                // it is higher, or when MinVP is null.
                var juSchuVp = this.EintrittsalterVP + MinVersorgungsdauerKind;
                if (this.VersichertBisAlterHV.MinVP == null || juSchuVp > this.VersichertBisAlterHV.MinVP)
                {
                    this.MinEndalterVP = juSchuVp;
                    //es wurde keine das Endalter betreffende Begrenzung ueberschritten
                    this.GrundTextFuerMinEndalterVP = "Versorgungsdauer darf nicht niedriger als " + MinVersorgungsdauerKind + " Jahr(e) sein.";
                    this.FehlertextMinEndalter = string.Format(Properties.Resources.FehlerMinAllgemein, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextVP, this.MinEndalterVP) + GrundTextHuelle(this.GrundTextFuerMinEndalterVP);
                }
            }

            // Mirrors the minimum logic. The tariff maximum end age is lowered to entry age plus
            // maximum duration when that is smaller. Example: 30 + 40 = 70 < MaxVP 85, so the
            // bound becomes 70.
            this.MaxEndalterVP = this.VersichertBisAlterHV.MaxVP;
            this.FehlertextMaxEndalter = this.VersichertBisAlterHV.MaxFehlertext;
            var maxEndalterAbDauer = this.EintrittsalterVP + this.DauerHV.MaxWert;
            if (this.VersichertBisAlterHV.MaxVP == null || maxEndalterAbDauer < this.VersichertBisAlterHV.MaxVP)
            {
                this.MaxEndalterVP = maxEndalterAbDauer;
                this.GrundTextFuerMaxEndalterVP = this.DauerHV.GrundTextFuerMaxBegrenzung;
                // Falls back to the full maximum error text when no maximum reason is set.
                if (this.GrundTextFuerMaxEndalterVP == null)
                {
                    this.GrundTextFuerMaxEndalterVP = this.DauerHV.MaxFehlertext;
                }
                this.FehlertextMaxEndalter = string.Format(Properties.Resources.FehlerMaxAllgemein, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextVP, this.MaxEndalterVP) + GrundTextHuelle(this.GrundTextFuerMaxEndalterVP);
            }

            #endregion //allgemeines Endalter VP

            #region allgemeines Endalter Mvp

            // MVP bounds follow the same tighter-of-two rule as the VP bounds but get no texts
            // here. PruefeEndalterMVP builds its message at check time.
            this.MinEndalterMVP = this.VersichertBisAlterHV.MinMVP;
            var minEndalterAbDauerMvp = this.EintrittsalterMVP + this.DauerHV.MinWert;
            if (this.VersichertBisAlterHV.MinMVP == null || minEndalterAbDauerMvp > this.VersichertBisAlterHV.MinMVP)
            {
                this.MinEndalterMVP = minEndalterAbDauerMvp;
            }

            this.MaxEndalterMVP = this.VersichertBisAlterHV.MaxMVP;
            var maxEndalterAbDauerMvp = this.EintrittsalterMVP + this.DauerHV.MaxWert;
            if (this.VersichertBisAlterHV.MaxMVP == null || maxEndalterAbDauerMvp < this.VersichertBisAlterHV.MaxMVP)
            {
                this.MaxEndalterMVP = maxEndalterAbDauerMvp;
            }

            #endregion //allgemeines Endalter MVP

            #region prüfung JuSchu Sonderfälle

            // MinEndalter and MaxEndalter are the published overall end-age bounds. In the
            // JuniorSchutz case they are taken directly from the MVP tariff values and MVP error
            // texts, not from the derived MVP values.
            if (this.LebenHv.IstJuniorSchutzBriefEinVersorger())
            {
                // bei JuSchu im Vollrisiko ist das Endalter immer durch das MVP-Endalter begrenzt
                this.MaxEndalter = this.VersichertBisAlterHV.MaxMVP;
                this.FehlertextMaxEndalter = this.VersichertBisAlterHV.MaxFehlertextMVP;

                this.MinEndalter = this.VersichertBisAlterHV.MinMVP;
                this.FehlertextMinEndalter = this.VersichertBisAlterHV.MinFehlertextMVP;
            }
            else
            {
                // Otherwise the overall bounds are the derived VP bounds. The error texts keep
                // whatever the VP blocks set.
                this.MaxEndalter = this.MaxEndalterVP;
                this.MinEndalter = this.MinEndalterVP;
            }

            #endregion //prüfung JuSchu Sonderfälle

            #endregion //Endalter

            #endregion //Initialisierung aller Begrenzungen
        }

        #endregion //private Methoden


        #region public Methoden

        /// <summary>
        /// prüft ob für _hv die Endalter und Dauer-Korrekturen laufen sollen
        /// 
        /// Diese wären für Sofortbeginnende Renten (Lebenslaengliches Endalter) oder
        /// für Tarife ohne Laufzeitbeginn eher schädlich.
        /// </summary>
        /// <param name="_hv"></param>
        /// <returns></returns>
        public static bool EndalterDauerErlaubt(BT_Elementarprodukt _hv)
        {
            // A null Hv counts as not allowed, so PruefeEndalterDauer returns null for it.
            if (_hv == null)
            {
                return false;
            }
            var sofortKeineartRente = !_hv.IstSofortbeginnendeRente();
            var keineLebenslaenger = !_hv.IstLebenslangerTarif();

            // Checks run only when the Hv is neither an immediately starting pension nor a
            // lifelong tariff.
            var berechtigt = sofortKeineartRente && keineLebenslaenger;
            return berechtigt;
        }

        /// <summary>
        /// prüft die Dauer der Absicherung
        /// </summary>
        /// <returns>leere Meldung wenn alles passt, eine Meldung wenn nicht</returns>
        public IBT_Meldung PruefeEndalterDauer()
        {
            // The order is VP end age, then MVP end age, then duration. Only the first failing
            // check produces a message. When the Hv is not allowed, the result is null.
            if (EndalterDauerErlaubt(LebenHv))
            {
                // zuerst das Endalter der VP
                var fehlerMeldungVP = PruefeEndalterVP();
                if (fehlerMeldungVP != null)
                {
                    return fehlerMeldungVP;
                }

                var fehlerMeldungMVP = PruefeEndalterMVP();
                if (fehlerMeldungMVP != null)
                {
                    return fehlerMeldungMVP;
                }

                // dann die Dauer
                var fehlerMeldungDauer = PruefeDauer();
                if (fehlerMeldungDauer != null)
                {
                    return fehlerMeldungDauer;
                }
            }

            return null;
        }

        /// <summary>
        /// prüft das Endalter der VP
        /// </summary>
        /// <returns>leere Meldung wenn alles passt, eine Meldung wenn nicht</returns>
        public IBT_Meldung PruefeEndalterVP()
        {
            if (LebenHv == null)
            {
                return null;
            }

            if (this.VP == null)
            {
                return null;
            }

            // A missing Hv, VP, person enum or VP end age means the VP check is skipped and no
            // message is produced.
            var personEnum = this.EnumVP;
            if (personEnum == null)
            {
                return null;
            }

            var endalter = this.EndalterVP;
            if (endalter == null)
            {
                return null;
            }

            // In the JuniorSchutz single-provider case the VP end age is not checked here. Only
            // the MVP check and the duration check apply.
            if (LebenHv.IstJuniorSchutzBriefEinVersorger())
            {
                return null;
            }
            var vp = EndalterVP;

            // Each bound is checked only when it is set. The minimum is checked first, so a value
            // below the minimum never reaches the maximum check.
            if (this.MinEndalterVP != null && vp < this.MinEndalterVP)
            {
                // The extended format also shows the entered end age next to the bound. Example:
                // end age 60 against minimum 67.
                var fehlertext = string.Format(Properties.Resources.FehlerMinAllgemeinErweitert, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextVP, vp, this.MinEndalterVP);
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehlertext);
            }

            if (this.MaxEndalterVP != null && vp > this.MaxEndalterVP)
            {
                var fehlertext = string.Format(Properties.Resources.FehlerMaxAllgemeinErweitert, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextVP, vp, this.MaxEndalterVP);
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehlertext);
            }

            return null;
        }

        /// <summary>
        /// prüft das Endalter der MVP
        /// </summary>
        /// <returns>leere Meldung wenn alles passt, eine Meldung wenn nicht</returns>
        public IBT_Meldung PruefeEndalterMVP()
        {
            if (LebenHv == null)
            {
                return null;
            }

            if (this.MVP == null)
            {
                return null;
            }

            // Same guard sequence as for the VP, but using the MVP fields.
            var personEnum = this.EnumMVP;
            if (personEnum == null)
            {
                return null;
            }

            var endalter = this.EndalterMVP;
            if (endalter == null)
            {
                return null;
            }

            var mvp = this.EndalterMVP;
            // Uses the MVP bounds derived in Init and the MVP form of address for the text.
            if (this.MinEndalterMVP != null && mvp < this.MinEndalterMVP)
            {
                var fehlertext = string.Format(Properties.Resources.FehlerMinAllgemeinErweitert, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextMVP, mvp, this.MinEndalterMVP);
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehlertext);
            }

            if (this.MaxEndalterMVP != null && mvp > this.MaxEndalterMVP)
            {
                var fehlertext = string.Format(Properties.Resources.FehlerMaxAllgemeinErweitert, this.VersichertBisAlterHV.Feldtext, this.AnspracheTextMVP, mvp, this.MaxEndalterMVP);
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehlertext);
            }

            return null;
        }


        /// <summary>
        /// prüft die Dauer der Absicherung
        /// </summary>
        /// <returns>leere Meldung wenn alles passt, eine Meldung wenn nicht</returns>
        public IBT_Meldung PruefeDauer()
        {
            if (Lebenprodukt == null)
            {
                return null;
            }

            // Without a product duration nothing is checked. The duration is measured on the
            // product in whole years, not on the Hv.
            if (Lebenprodukt.Dauer != null)
            {
                var laufzeitJahre = Lebenprodukt.DauerInJahren();
                // Both branches compare the same way: minimum first, then maximum. A null bound
                // never triggers a message, because lifted comparisons with null are false.
                if (LebenHv.IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV())
                {
                    if (laufzeitJahre < this.MinDauerJahre)
                    {
                        // Returns the error text prepared in Init, so the message shows the bound
                        // and reason chosen there.
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(this.FehlertextMinDauer);
                    }
                    else if (laufzeitJahre > this.MaxDauerJahre)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(this.FehlertextMaxDauer);
                    }
                    return null;
                }

                if (laufzeitJahre < this.MinDauerJahre)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(this.FehlertextMinDauer);
                }
                if (laufzeitJahre > this.MaxDauerJahre)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(this.FehlertextMaxDauer);
                }
            }
            return null;
        }


        public bool KorrigiereDauer(out IBT_Meldung _meldung)
        {
            // A constant null is used for every exit where nothing is corrected. The method then
            // returns false.
            const IBT_Meldung meldung = null;
            if (Lebenprodukt == null)
            {
                _meldung = meldung;
                return false;
            }

            if (Lebenprodukt.Dauer != null)
            {
                var laufzeitJahre = Lebenprodukt.DauerInJahren();
                var laufzeitMonate = Lebenprodukt.DauerInMonate();
                // In the EFR/GRV case a correction happens only when the product has a positive
                // month value. That value is passed on to KorrigiereDauer. At zero months,
                // out-of-range durations are left as they are.
                if (LebenHv.IstVorgabeRentenbeginnVollendetesLebensjahrOderGRV())
                {
                    if (laufzeitMonate > 0)
                    {
                        if (laufzeitJahre < this.MinDauerJahre)
                        {
                            // Product and Hv are both set to the same bound so that they stay in
                            // step. SetEndalterAusDauer must run afterwards, because the Hv end
                            // age is derived from the new duration using the partner list.
                            BT_VersicherungsdauerHV.KorrigiereDauer(Lebenprodukt, this.MinDauerJahre, laufzeitMonate, Lebenprodukt.Beginn_DateTime);
                            BT_VersicherungsdauerHV.KorrigiereDauer(LebenHv, this.MinDauerJahre, laufzeitMonate, LebenHv.Beginn_DateTime);
                            LebenHv.SetEndalterAusDauer(PartnerListe);
                            // The prepared error text is returned as a hint, and true signals that
                            // the data was changed.
                            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(this.FehlertextMinDauer);
                            return true;
                        }
                        else if (laufzeitJahre > this.MaxDauerJahre)
                        {
                            BT_VersicherungsdauerHV.KorrigiereDauer(Lebenprodukt, this.MaxDauerJahre, laufzeitMonate, Lebenprodukt.Beginn_DateTime);
                            BT_VersicherungsdauerHV.KorrigiereDauer(LebenHv, this.MaxDauerJahre, laufzeitMonate, LebenHv.Beginn_DateTime);
                            LebenHv.SetEndalterAusDauer(PartnerListe);
                            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(this.FehlertextMaxDauer);
                            return true;
                        }
                    }
                    _meldung = meldung;
                    return false;
                }

                // Outside EFR/GRV the duration is corrected to whole years, with 0 passed for the
                // month part.
                if (laufzeitJahre < this.MinDauerJahre)
                {
                    BT_VersicherungsdauerHV.KorrigiereDauer(Lebenprodukt, this.MinDauerJahre, 0, Lebenprodukt.Beginn_DateTime);
                    BT_VersicherungsdauerHV.KorrigiereDauer(LebenHv, this.MinDauerJahre, 0, LebenHv.Beginn_DateTime);
                    LebenHv.SetEndalterAusDauer(PartnerListe);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(this.FehlertextMinDauer);
                    return true;
                }
                else if (laufzeitJahre > this.MaxDauerJahre)
                {
                    BT_VersicherungsdauerHV.KorrigiereDauer(Lebenprodukt, this.MaxDauerJahre, 0, Lebenprodukt.Beginn_DateTime);
                    BT_VersicherungsdauerHV.KorrigiereDauer(LebenHv, this.MaxDauerJahre, 0, LebenHv.Beginn_DateTime);
                    LebenHv.SetEndalterAusDauer(PartnerListe);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(this.FehlertextMaxDauer);
                    return true;
                }
            }
            _meldung = meldung;
            return false;
        }

        public bool KorrigiereEndalterHV(out IBT_Meldung _meldung)
        {
            const IBT_Meldung meldung = null;

            // Both values are read before any change and are reused by the duration corrections
            // below.
            var laufzeitJahre = LebenHv.DauerInJahren();
            var laufzeitMonate = LebenHv.DauerInMonate();

            // GRV is tested first. The end age is only ever lowered, to the VP's age at the
            // statutory pension start computed from the birth date.
            if (LebenHv.IstVorgabeRentenbeginnGRV())
            {
                if (this.VP.Geburtsdatum_DateTime != null)
                {
                    var datum = this.VP.Geburtsdatum_DateTime.Value;
                    var gesRenteZeit = BT_SozVers.GesetzlicherRentenBeginn(datum);
                    var neuesEndalter = this.VP.Lebensalter(gesRenteZeit);
                    // A computed age of 0 or less, or an end age already at or below it, leaves
                    // the data unchanged. Example: end age 68 and computed age 67 lower the end
                    // age to 67.
                    if (neuesEndalter > 0 && LebenHv.Endalter > neuesEndalter)
                    {
                        LebenHv.Endalter = neuesEndalter;
                        // The new duration is the new end age minus the VP entry age. Example: 67
                        // - 30 gives 37 years for both Hv and product.
                        var dauer = neuesEndalter - this.EintrittsalterVP;
                        BT_VersicherungsdauerHV.KorrigiereDauer(LebenHv, dauer, laufzeitMonate, LebenHv.Beginn_DateTime);
                        BT_VersicherungsdauerHV.KorrigiereDauer(Lebenprodukt, dauer, laufzeitMonate, Lebenprodukt.Beginn_DateTime);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen("Das Endalter wurde angepasst auf " + neuesEndalter);
                        return true;
                    }
                }
                _meldung = meldung;
                return false;
            }
            if (LebenHv.IstVorgabeRentenbeginnVollendetesLebensjahr())
            {
                // With completed-age pension start, the end age is capped at MaxEndalterVP from
                // Init. If that bound is null, the comparison is false and nothing changes.
                if (LebenHv.Endalter > MaxEndalterVP)
                {
                    LebenHv.Endalter = MaxEndalterVP;

                    if (VP.Geburtsdatum_DateTime != null && LebenHv.Endalter != null)
                    {
                        // After the cap, the pension start is recalculated from the birth date and
                        // the new end age. The product's expiry is moved to match, but only when
                        // both values are present.
                        var rentenbeginn = BT_RentenbeginnInfo.BerechneRentenbeginnZumVollendetenLebensjahr(VP.Geburtsdatum_DateTime.Value, LebenHv.Endalter.Value);
                        BT_LebenBasis.AktualisiereAblauf(Lebenprodukt, rentenbeginn);
                    }
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen("Das Endalter wurde angepasst auf " + LebenHv.Endalter);
                    return true;
                }
                _meldung = meldung;
                return false;
            }

            // For any other pension-start rule, the end age is not corrected.
            _meldung = meldung;
            return false;
        }


        #endregion //public Methoden
    }

}
