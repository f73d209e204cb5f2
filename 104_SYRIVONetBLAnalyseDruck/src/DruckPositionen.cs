namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Positionen (VariantenNrInReport) der Bausteine der Analyse-Vorlage, die nicht als feste
    /// Zahl im Code stehen. KeinAbsic steht auch als feste 91 im Code; AbsichAlt folgt als 92 auf
    /// ihn, zwischen AbsichBAV (90) und AbsichBU (94). Die allgemeinen Informationsblätter je
    /// Risiko-Sparte (HoleAllgemeineInformation) folgen ab 300 in der Reihenfolge der Sparten.
    /// </summary>
    internal enum DruckPositionen
    {
        AbsicherungKeine = 91,
        AbsicherungAlt = 92,
        KraftfahrzeugVertragAuto = 300,
        KFZOldie,
        KFZMoped,
        KFZMrad,
        DienstHaftpflicht,
        Oeltank,
        Glasversicherung,
        Hausrat,
        HausratgrundV,
        VermHaft,
        JagdHaft,
        Pferde,
        Privhaft,
        Rechtsschutz,
        TierhaftV,
        Pferdehaft,
        Wassersp,
        Wasserkasko,
        Wohngeb,
        Bauherren,
        Schmuck,
        Gepaeck,
        Musikinst,
        Gebaeudeglas,
        Feuerroh,
        Bauleist
    }

    /// <summary>
    /// Zeilen des Bausteins AbsichAlt, die AddDeleteZeile (je zwei Zeilen) entfernt, wenn der
    /// Vertrag den Wert nicht hat. Der Baustein hat die Zeilenfolge des Bausteins AbsichBAV
    /// (Erleben 17, Berufsunfähigkeit 19, Tod 21, Notiz 23); gelöscht wird von unten nach oben.
    /// </summary>
    internal enum DruckZeilenLoeschen
    {
        Absicherung_Alt_Leben = 17,
        Absicherung_Alt_Berufunfähigkeit = 19,
        Absicherung_Alt_TOD = 21,
        Absicherung_Alt_Notiz = 23
    }
}
