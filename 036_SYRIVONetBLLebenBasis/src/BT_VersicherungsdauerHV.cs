namespace SYRIVO.Net.BL.LebenBasis
{
    #region Using

    using System;

    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global;
    using Version = SYRIVO.Net.Global.Version;

    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.BL.LebenBasis.Properties;
    #endregion

    /// <summary>
    /// Stellt die Logik zur Verfügung die für eine Vertragslaufzeit herangezogen wurde.
    /// </summary>
    public class BT_VersicherungsdauerHV : BT_LebenPruefung
    {
        #region Constants

        /// <summary>
        /// Der Feldtext
        /// </summary>
        public const string Feldtext = "Dauer";

        #endregion

        #region Properties

        /// <summary>
        /// Ermittelt den kleinsten einstellbaren Wert.
        /// </summary>
        public int? MinWert { get; set; }

        /// <summary>
        /// Ermittelt den größten einstellbaren Wert.
        /// </summary>
        public int? MaxWert { get; set; }

        /// <summary>
        /// Ermittelt den String, der erläutert woher der <see cref="MinWert"/> kommt.
        /// </summary>
        public string GrundTextFuerMinBegrenzung { get; set; }

        /// <summary>
        /// Ermittelt den String, der erläutert woher der <see cref="MaxWert"/> kommt.
        /// </summary>
        public string GrundTextFuerMaxBegrenzung { get; set; }

        /// <summary>
        /// Ermittelt den Text für den Fehler wenn die <see cref="MaxWert"/> überschritten wird.
        /// </summary>
        public string MaxFehlertext
        {
            get
            {
                string ergebnis = null;
                // Null when there is no upper limit, so no error text can be shown.
                if (this.MaxWert.HasValue)
                {
                    ergebnis = string.Format(Resources.FehlerMaxAllgemeinKurz, Feldtext, this.MaxWert) + GrundTextHuelle(this.GrundTextFuerMaxBegrenzung);
                }

                return ergebnis;
            }
        }

        /// <summary>
        /// Ermittelt den Text für den Fehler wenn die <see cref="MinWert"/> unterschritten wird.
        /// </summary>
        public string MinFehlertext
        {
            get
            {
                string ergebnis = null;
                // Null when there is no lower limit, so no error text can be shown.
                if (this.MinWert.HasValue)
                {
                    ergebnis = string.Format(Resources.FehlerMinAllgemeinKurz, Feldtext, this.MinWert) + GrundTextHuelle(this.GrundTextFuerMinBegrenzung);
                }

                return ergebnis;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BT_VersicherungsdauerHV"/> class.
        /// </summary>
        /// <param name="_lebenProdukt">Das Produkt.</param>
        /// <param name="_tarifBegrenzungen">Die Begrenzungen.</param>
        /// <param name="_aktuellerBenutzer">Der aktuelle Benutzer.</param>
        /// <param name="_partnerListe">Die Partnerliste.</param>
        /// <param name="_modul">Das Modul für das es gelten soll.</param>
        public BT_VersicherungsdauerHV(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Version.Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            this.Init();
        }
        #endregion

        #region methods

        private void Init()
        {
            // Without tariff limits, MinWert and MaxWert stay null, so both error texts return
            // null.
            if (this.TarifBegrenzungen == null)
            {
                return;
            }

            var produkt = this.Lebenprodukt;
            if (this.LebenHv != null)
            {
                int? dauer;
                int? abrufphase;
                this.TarifBegrenzungen.SucheVersicherungsdauer(produkt, out dauer, out abrufphase);

                // A product without a drawdown phase counts as 0 years, so the limits are the
                // plain tariff values.
                int abrufphaseJahre = this.LebenHv.GetAbrufphaseJahre() ?? 0;

                // Lifted nullable addition: if the tariff gives no term, MinWert stays null, and
                // likewise for MaxWert. Example: a tariff term of 10 with a drawdown phase of 5
                // years gives MinWert 15.
                this.MinWert = dauer + abrufphaseJahre;
                this.MaxWert = abrufphase + abrufphaseJahre;

                // A null MinWert compares false here, so this floor applies only when a tariff
                // minimum exists. Example: a drawdown phase of 5 years raises MinWert to 10.
                if (this.MinWert < abrufphaseJahre * 2)
                {
                    this.MinWert = abrufphaseJahre * 2;
                    this.GrundTextFuerMinBegrenzung = $"Dauer muss wegen der flexiblen Abrufphase von {abrufphaseJahre} Jahre(n) mindestens {this.MinWert} Jahr(e) betragen.";
                }

                // The rules below replace MinWert outright, even below the drawdown floor, but
                // leave GrundTextFuerMinBegrenzung as set above.
                if (this.AktuellerBenutzer != null)
                {
                    if (this.LebenHv.IstKonventionelleRente() && this.LebenHv.IstVorteilsRente() && this.LebenHv.IstDaxRente() == false && this.LebenHv.HatVerteilteKosten() == false && this.Lebenprodukt.IstEinmalbeitrag() &&
                        this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_NRxx01E_KurzeDauern))
                    {
                        // Age is checked before the staff-tariff right, so a person aged 55 or
                        // over gets 1 even if that right is also present.
                        if (EintrittsalterVP >= 55)
                        {
                            this.MinWert = 1;
                        }
                        else if (this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeitertarifeErlaubt))
                        {
                            this.MinWert = 3;
                        }
                        else
                        {
                            this.MinWert = 2;
                        }
                    }
                    else if (this.LebenHv.IstRententarif() && this.LebenHv.IstKonzeptTarif() && this.LebenHv.HatHinterbliebenenrente() == false && this.LebenHv.HatVerteilteKosten() == false &&
                             this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_NRxx61_MinDauer5))
                    {
                        this.MinWert = 5;
                    }
                }
            }
        }

        /// <summary>
        /// Korrigiert die Dauer abhänig von den übergebenen Werten.
        /// </summary>
        /// <param name="_objektMitDauer">Das <see cref="IBT_ObjektMitDauer"/> mit der Dauer.</param>
        /// <param name="_dauerJahre">Die neue Dauer in Jahre.</param>
        /// <param name="_dauerMonate">Die neue Dauer in Monate.</param>
        /// <param name="_beginnDatum">Der neue Beginn.</param>
        /// <param name="_kuerzereDauerErlaubt">if set to <c>true</c> [_kuerzere dauer erlaubt].</param>
        public static void KorrigiereDauer(IBT_ObjektMitDauer _objektMitDauer, int? _dauerJahre, int? _dauerMonate, DateTime? _beginnDatum, bool _kuerzereDauerErlaubt = false)
        {
            // A missing term or missing years means a new term is built from the given values,
            // even if both are null.
            if (_objektMitDauer.Dauer == null || _objektMitDauer.Dauer.LaufzeitJahre == null)
            {
                _objektMitDauer.Dauer = new BT_Dauer
                {
                    LaufzeitJahre = _dauerJahre,
                    LaufzeitMonate = _dauerMonate
                };
            }
            else
            {
                // The existing years are kept only when a shorter term is allowed and the new
                // years are not smaller. A null _dauerJahre compares false, so it is written only
                // when a shorter term is not allowed.
                if (_objektMitDauer.Dauer.LaufzeitJahre.Value > _dauerJahre || _kuerzereDauerErlaubt == false)
                {
                    _objektMitDauer.Dauer.LaufzeitJahre = _dauerJahre;
                }
                // The months are always overwritten, even with null.
                _objektMitDauer.Dauer.LaufzeitMonate = _dauerMonate;
            }

            _objektMitDauer.Beginn_DateTime = _beginnDatum;
            // Without a start date, or with neither years nor months, the end date is cleared
            // rather than left stale.
            if (_beginnDatum.HasValue && (_objektMitDauer.Dauer.LaufzeitJahre != null || _objektMitDauer.Dauer.LaufzeitMonate != null))
                {
                if (_objektMitDauer.Dauer.LaufzeitJahre != null && _objektMitDauer.Dauer.LaufzeitMonate != null)
                {
                    // Years are added before months. AddMonths moves the day back to the last day
                    // of a shorter month.
                    _objektMitDauer.Ablauf_DateTime = _beginnDatum.Value.AddYears(_objektMitDauer.Dauer.LaufzeitJahre.Value)
                        .AddMonths(_objektMitDauer.Dauer.LaufzeitMonate.Value);
                }
                else if (_objektMitDauer.Dauer.LaufzeitJahre != null)
                {
                    _objektMitDauer.Ablauf_DateTime = _beginnDatum.Value.AddYears(_objektMitDauer.Dauer.LaufzeitJahre.Value);
                }
                else
                {
                    _objektMitDauer.Ablauf_DateTime = _beginnDatum.Value.AddMonths(_objektMitDauer.Dauer.LaufzeitMonate.Value);
                }
            }
            else
            {
                _objektMitDauer.Ablauf_DateTime = null;
            }
        }
        #endregion
    }
}
