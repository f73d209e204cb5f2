namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Zusatzinformation für den Baustein
    /// </summary>
    public enum BT_BausteinZusatzInfo
    {
        /// <summary>
        /// The numbers follow the order here. Gruppe is what every BT_DruckInfoGruppen constructor
        /// sets.
        /// </summary>
        Standard = 0,
        Kopf,
        Koerper,
        Tabelle,
        Inhaltsverzeichnis,
        Block,
        Gruppe,
        Bild,
        Tortengrafik,
        Liniengrafik,
        Fuss,
        Barcode,
        BWillkommensbrief,
        BGruppeExtern,
        BVollLinienGrafik,
        BildMitAnpassen,
        ZeilenAusblendenHoehe,
        Keine,
        BalkenNichtInDruckAnzeigen,
        Adresse,
        Beamte,
        DeckblattAnalyse,
        Fussnote,
        Grafik,
        Hinweise20,
        KopfWiederholen,
        KundeAnzeigen,
        LeerzeileAktiv,
        LeerzeileNachGrafik,
        LetzteZeile,
        LetztenNeedleOeffnen,
        Liste,
        MitNumeration,
        OhneLeereLinien,
        Partner,
        ZUSATZ_OHNE_UEBERSCHRIFT_OHNE_UMRANDUNG,
        ZiGruppenBalkenObjekt,
        Zusammengefasst,
        Zusatzspace,
        noPage
    }
}
