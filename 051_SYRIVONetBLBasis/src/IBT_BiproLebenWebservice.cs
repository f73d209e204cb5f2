using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Contract for the life-insurance business logic. It combines the web-service members from
    /// IBT_BiproWebservice with the shared load, save and quote members from
    /// IBT_BusinesslogikMethoden, so an implementation has to provide both sets.
    /// </summary>
    public interface IBT_BiproLebenWebservice : IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Liefert das Lebens-Produkt aus dem Antrag, Angebot oder der TAA.
        /// </summary>
        SYRIVO.Net.DM.Bipro.Leben.BT_Produkt LebenProdukt
        {
            // Read-only here. The product is taken from whichever of the proposal, the application
            // or the TAA is present, so callers cannot swap it through this interface.
            get;
        }

        /// <summary>
        /// Berechnet ein Angebot.
        /// </summary>
        IEnumerable<IBT_Meldung> RechneAngebot();

        /// <summary>
        /// Erzeugt die Druckausgabe
        /// </summary>
        /// <param name="_zielPdfPfad"></param>
        /// <param name="_mitInhaltsverzeichnis"></param>
        /// <param name="_zentaTor"></param>
        IEnumerable<IBT_Meldung> ErzeugeDruckAusgabeAlsPdf(string _zielPdfPfad, bool? _mitInhaltsverzeichnis, bool _zentaTor);

        /// <summary>
        /// Prüft ob der Dauerzulagenantrag schon fertig ausgefüllt ist.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        bool IstDauerzulagenantragErlaubt(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt);

        /// <summary>
        /// Prüft ob die Modellrechung schon ausgefüllt werden darf.
        /// </summary>
        /// <param name="_hv"></param>
        /// <returns></returns>
        bool IstModellrechnungSeiteErlaubt(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _hv);

        /// <summary>
        /// Prüft ob der Absicherungsvorschlag schon ausgefüllt ist.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        bool IstAbsicherungsvorschlagSeiteErlaubt(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt);

        /// <summary>
        /// Prüft ob die gartantierte Versicherung schon ausgefüllt werden darf.
        /// </summary>
        /// <param name="_hv"></param>
        /// <returns></returns>
        bool IstGarantierteTodesfallleistungenSeiteErlaubt(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _hv);

        /// <summary>
        /// Liefert die erforderlichen Elemente für die Vollständige Ausgabe
        /// </summary>
        /// <param name="_lebenProdukt"></param>        
        IEnumerable<BT_KundeninformationenInfo> GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt);

        /// <summary>
        /// Kennung setzen
        /// </summary>
        void SetzeKennung(string _kennung);
    }
}
