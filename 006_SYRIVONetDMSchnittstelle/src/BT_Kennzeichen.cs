using System;

namespace SYRIVO.Net.DM.Schnittstelle
{
    /// <summary>
    /// Each value is a distinct power of two, so flags can be OR-combined; new flags must take the
    /// next unused bit. Mit mehr als 31 Kennzeichen ist der Grundtyp long (die bisherigen Werte bleiben).
    /// </summary>
    [Flags]
    public enum BT_Kennzeichen : long
    {
        /// <summary>
        /// Der Bereich wurde aktualisiert.
        /// </summary>
        Aktualisiert = 1,

        /// <summary>
        /// Der Setter wird bei einer Aktualisierung nicht aufgerufen.
        /// </summary>
        SetterNichtAufrufen = 2,

        /// <summary>
        /// Feld ist nur zur Anzeige. Der Benutzer kann nichts verändern.
        /// </summary>
        NurAnzeige = 4,

        /// <summary>
        /// Der Bereich wird ausgeblendet.
        /// </summary>
        Unsichtbar = 8,

        /// <summary>
        /// Der Bereich wird bei einer Aktualisierung gesperrt.
        /// </summary>
        OFSperren = 16,

        /// <summary>
        /// Der Text wird fett angezeigt.
        /// </summary>
        AnzeigeFett = 32,

        /// <summary>
        /// Text wird in einer Zeile angezeigt.
        /// </summary>
        KeinZeilenUmbruch = 64,

        /// <summary>
        /// Daten im BT-Modul werden gelöscht. Das Kennzeichen wird vom BT-Modul aber immer weggelassen.
        /// </summary>
        DatenLoeschen = 128,

        /// <summary>
        /// Der Anwender kann Daten im BT-Modul löschen. Das BT-Modul fragt dann noch mal nach.
        /// </summary>
        DatenLoeschenErwuenscht = 256,

        /// <summary>
        /// Die Items im BT-Modul können mehrfach oder einzeln ausgewählt werden.
        /// Die Items wurden in Gruppen abgelegt. Der Anfang einer Gruppe wird mit diesem Kennzeichen signalisiert.
        /// Nun können mehrfach Items mit STRG oder/und SHIFT abgewählt werden. Für die Gruppe kann kein Item mehr
        /// mit STRG oder/und SHIFT ausgewählt werden.
        /// </summary>
        StartMehrfachAuswahl = 512,

        /// <summary>
        /// Dieses Kennzeichen signalisiert das Ende der Gruppe.
        /// </summary>
        EndeMehrfachAuswahl = 1024,

        /// <summary>
        /// Das Label wird als Button dargestellt.
        /// </summary>
        Button = 2048,

        /// <summary>
        /// Die neue Gruppe erzeugt keinen Expander (für Unterbereiche).
        /// </summary>
        GruppeOhneExpander = 4096,

        /// <summary>
        /// kein Trenner über dem Bereich anzeigen.
        /// </summary>
        KeineLinie = 8192,

        /// <summary>
        /// Unterhalb des Label steht ein Hinweistext.
        /// </summary>
        NachfrageErforderlich = 16384,

        /// <summary>
        /// Beschriftung über die gesamte Breite.
        /// </summary>
        UeberDieGanzeBreite = 32768,

        /// <summary>
        /// Das Label wird als Button für die Druckfunktion dargestellt.
        /// </summary>
        PdfButton = 65536,

        /// <summary>
        /// Die Länge der Icons wird verkürzt dargestellt (mehr Text-Platz)
        /// </summary>
        Seitenteilung2zu1 = 131072,

        /// <summary>
        /// Buttons sind im Ausgabebereich rechtsbündig eingetragen.
        /// </summary>
        Rechtsbuendig = 262144,

        PruefenBeiWeiter = 524288,

        RechnenBeiWeiter = 1048576,

        ExpanderAufklappen = 2097152,

        ImmerRechnenBeiWeiter = 4194304,

        GesundheitsPruefungBeiWeiter = 8388608,

        /// <summary>
        /// Button Vorschau ohne sämtliche darauf folgenden Prüfungen
        /// </summary>
        VorschauOhnePruefung = 16777216,

        /// <summary>
        /// Ueberschrift 
        /// </summary>
        Ueberschrift = 33554432,

        /// <summary>
        /// Button als Main-Navigation zum Dokumentenbereich
        /// </summary>
        InfoButton = 67108864,

        /// <summary>
        /// Button am unteren Ausgabebereichsrand
        /// </summary>
        ButtonUntererBereich = 134217728,
        /// <summary>
        /// Button unter der Überganskategorie
        /// </summary>
        VideoButton = 268435456,

        /// <summary>
        /// Das Feld ist ein Pflichtfeld.
        /// </summary>
        Pflichtfeld = 536870912,

        /// <summary>
        /// Der Bereich wird versendet (Senden-Vorgang); beim Vergleich zweier Stände wird er gesondert behandelt.
        /// </summary>
        SENDEN = 1073741824,

        /// <summary>
        /// Der Wert (Kennwort) wird im Klartext angezeigt.
        /// </summary>
        PasswortAnzeigen = 2147483648,

        /// <summary>
        /// Sonderfall: das Feld ist gesperrt; wird das Kennzeichen entfernt, ist das Feld wieder bearbeitbar.
        /// </summary>
        PKZ_4_Sonderfall = 4294967296,

        /// <summary>
        /// Zurückgestelltes Feld: wird mit Unsichtbar gesetzt und mit ihm wieder entfernt, sobald eine Bedingung das Feld einblendet.
        /// </summary>
        Sack = 8589934592,

        /// <summary>
        /// Kennzeichen für Felder der bAV-Anschrift (Anrede der versicherten Person / Arbeitgeber).
        /// </summary>
        BAV3 = 17179869184,

        /// <summary>
        /// Kennzeichen für die Vermittler-Felder des Pflege-Kooperationspartners.
        /// </summary>
        NV_PFLEGE_PROPONENT = 34359738368,

        /// <summary>
        /// Auswahl des Umfangs der Ausgabe auf dem Reiter Ausgabe.
        /// </summary>
        UmfangDerAusgabeReiterAusgabe = 68719476736,

        /// <summary>
        /// Das Feld ist ausdrücklich aktiviert.
        /// </summary>
        Enabled = 137438953472,

        /// <summary>
        /// Das Feld ist deaktiviert.
        /// </summary>
        Deaktiviert = 274877906944,

        /// <summary>
        /// Ein Fehler am Feld wird nicht bewertet.
        /// </summary>
        UnbewerteterFehler = 549755813888,

        /// <summary>
        /// Der Wert wird als Zahl formatiert.
        /// </summary>
        Number = 1099511627776,

        /// <summary>
        /// Button ohne weitere Eingaben.
        /// </summary>
        OhneWeitereEingaben = 2199023255552,

        /// <summary>
        /// Button löst nur die Prüfung aus.
        /// </summary>
        PruefModus = 4398046511104,

        /// <summary>
        /// Beim Button werden keine Prüfungen ignoriert.
        /// </summary>
        KeinePruefungIgnorieren = 8796093022208,

        /// <summary>
        /// Zum Feld gibt es eine Information.
        /// </summary>
        Information = 17592186044416,

        /// <summary>
        /// Das Feld wird nur geprüft, ist aber nicht verpflichtend.
        /// </summary>
        Nur_Pruefen = 35184372088832,

        /// <summary>
        /// Der Button wird als Schalter dargestellt.
        /// </summary>
        AlsSchalter = 70368744177664,

        /// <summary>
        /// Das Feld wird auf einen leeren Wert geprüft.
        /// </summary>
        LeerPruefung = 140737488355328,

        /// <summary>
        /// Der Button ist ein Seiten-Button (Prüfung nur im eigenen Expander).
        /// </summary>
        IstSeitenButton = 281474976710656,

        /// <summary>
        /// Die Kinder werden mit Labels dargestellt (kein Expander).
        /// </summary>
        MitLabels = 562949953421312,

        /// <summary>
        /// Das Feld wird als selektiver Button dargestellt.
        /// </summary>
        ButtonSelektiv = 1125899906842624,

        /// <summary>
        /// Feld nur zur Anzeige, der Text kann aber kopiert werden.
        /// </summary>
        NurKopierbar = 2251799813685248,

        /// <summary>
        /// Die Beratung wird auf eine Zeile reduziert dargestellt.
        /// </summary>
        BeratungAufZeileReduzieren = 4503599627370496,

        /// <summary>
        /// Der Bereich wird als Expander dargestellt.
        /// </summary>
        Expander = 9007199254740992,

        /// <summary>
        /// Der Bereich wird als Standard-Expander dargestellt.
        /// </summary>
        ExpanderStandard = 18014398509481984,

        /// <summary>
        /// Der Button ist im Normalfall ausgeschaltet (einfaches Szenario).
        /// </summary>
        GrundNormalAusgeschaltet_SzenarioTrivial = 36028797018963968,

        /// <summary>
        /// Der Bereich erhält den Hintergrund 5.
        /// </summary>
        HG5 = 72057594037927936,

        /// <summary>
        /// Der Kopf des Bereichs wird mit einem dünnen Strich abgesetzt.
        /// </summary>
        KopfDuennerStrich = 144115188075855872,

        /// <summary>
        /// Der Bereich ist der Expander der LV-Rendite.
        /// </summary>
        LV_RENDITE = 288230376151711744,

        /// <summary>
        /// Die Beschriftung des Buttons wird beim Laden gesetzt.
        /// </summary>
        LadeCaption = 576460752303423488,

        /// <summary>
        /// Der Bereich wird mit Rahmen dargestellt.
        /// </summary>
        MitRahmen = 1152921504606846976,

        /// <summary>
        /// Die Datei des Buttons wird über einen Speichern-Dialog abgelegt.
        /// </summary>
        SpeichernAlsDialog = 2305843009213693952,

        /// <summary>
        /// Der Button löst keine Aktualisierung aus.
        /// </summary>
        UPDATE_BLOCKIEREN = 4611686018427387904,

        /// <summary>
        /// Der Reiter gehört zu einem Job-Ready-Objekt (Formular bzw. Resultat): für ihn wird die
        /// Bildschirmausgabe erzeugt und auf ungültige Schlüssel geprüft. Letztes freies Bit (Vorzeichenbit).
        /// </summary>
        KZ_ENTITY_IST_JOB_READY_FORMULAR = unchecked((long)0x8000000000000000),


        #region Kombinationen

        AusgeblendetVerstecktNichtBearbeitbar = Unsichtbar | NurAnzeige,
        UnsichtbarPflicht = Unsichtbar | Pflichtfeld,

        // Kein freies Bit mehr: die Werte werden an das BL übergeben (DoRoundTrip), sobald ein Feld
        // dieses Kennzeichen trägt. Kodiert als Kombination zweier sich ausschließender Button-Arten
        // (PDF-Button / Video-Button), die kein Feld zugleich trägt.
        DBAutomatischErstellen = PdfButton | VideoButton,
        // Ausblenden, Setter nicht aufrufen; ein Pflichtfeld-Bit wird nicht gesetzt.
        AddUnsichtbarUndKeinSetterUndKeinPflichtfeld = Unsichtbar | SetterNichtAufrufen,
        // Ebenso ohne freies Bit: Standardwerte des Reiters setzen bzw. den Vorgabewert indexieren,
        // kodiert als Kombination der Info-Button-Art mit einer anderen Button-Art, die kein Feld zugleich trägt.
        SetzeStandardWert = InfoButton | VideoButton,
        Indexierung = InfoButton | PdfButton,
        // Weitere Kennzeichen ohne freies Bit und ohne nahes bestehendes Kennzeichen, ebenso als Kombination zweier Button-Arten.
        BerechnenButton = PdfButton | IstSeitenButton,
        Gui = PdfButton | ButtonSelektiv,
        Hauptsicht = PdfButton | ButtonUntererBereich,
        Persistent = PdfButton | Button,
        NICHT_STANDARD = VideoButton | IstSeitenButton,
        Vereinnahmung = VideoButton | ButtonSelektiv,
        BerechnungsFrageIstAbsicherung = VideoButton | ButtonUntererBereich,
        AuszugSichtbar = VideoButton | Button,
        EfiGruppeNumerierungAusschalten = InfoButton | IstSeitenButton,
        Bedingung = InfoButton | ButtonSelektiv,
        erfuellt = InfoButton | ButtonUntererBereich,
        LinkVertraege = InfoButton | Button,
        DelayMoeglichNichtAendernStatus = IstSeitenButton | ButtonSelektiv,
        AusgabedatenVersion1 = IstSeitenButton | ButtonUntererBereich,
        Personenbezogen = IstSeitenButton | Button,
        IgnorierePersonBezug = ButtonSelektiv | ButtonUntererBereich,
        ABSTAENDE_VOR_NACH = ButtonSelektiv | Button,
        ERGEBNISANZEIGE = ButtonUntererBereich | Button,
        EXTENDEN_EFI = PdfButton | VideoButton | InfoButton,
        SQUARE_PNG = PdfButton | VideoButton | IstSeitenButton,
        TABPIC_ANSICHT = PdfButton | VideoButton | ButtonSelektiv,
        // Ebenso ohne freies Bit: Kennzeichen der Gruppe der 1. versicherten Person (Risikotarife); ihre Setter laufen. Alle Paare
        // sind vergeben: drei Button-Arten, ohne PDF- und Video-Button zugleich (das wäre DBAutomatischErstellen).
        Substitution = PdfButton | InfoButton | ButtonUntererBereich,

        #endregion
    }
}
