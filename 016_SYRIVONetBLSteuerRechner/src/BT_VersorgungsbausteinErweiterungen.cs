using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// Erweiterungen der Versorgungsbausteine für die Sozialversicherungsrechnung.
    /// </summary>
    public static class BT_VersorgungsbausteinErweiterungen
    {
        /// <summary>
        /// Gehört der Baustein zu der Versorgungsart, für die Sozialversicherungsbeiträge auf die
        /// Versorgungsleistungen gerechnet werden?
        /// </summary>
        public static bool HatSozialVersicherung(this BT_Versorgungsbaustein _baustein, BT_ST_Versorgungsart _versArt)
        {
            return _baustein != null && _baustein.ArtID == _versArt;
        }
    }

    /// <summary>
    /// Rentenversicherungsstatus für die Vorgabewerte des Versorgungswerk-/GRV-Beitrags. Der Wert
    /// ist der Monat, zu dem Beitragsbemessungsgrenze und Beitragssatz angesetzt werden
    /// (BT_SozVers.BbgRenteWest / BeitragssatzGrv nehmen Monat und Jahr): Jahresbeginn.
    /// </summary>
    public static class BT_ST_RVStatus
    {
        public const int VersorgungswerkPflichtig = 1;
    }
}
