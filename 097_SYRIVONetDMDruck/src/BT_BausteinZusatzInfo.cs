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
        AlsGruppeFassen,
        Anschreiben,
        AutoObjekt_3,
        Bes_Satzanzahl,
        Bilddaten,
        HinweisAngabenKunde,
        Hinweis_Loeschen,
        Image,
        KompassDetailDruck,
        NLD,
        SteuernummerStreichen,
        TabelleZeilenLoeschen,
        TestamentszugrundelegungStreichen,
        Umbruch,
        VorlageZeileLoeschen1,
        VorlageZeileLoeschen2,
        deleteGanzeZeileWenn0,
        zisAddDeleteParent,
    }
}
