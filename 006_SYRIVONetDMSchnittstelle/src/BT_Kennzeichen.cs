using System;

namespace SYRIVO.Net.DM.Schnittstelle
{
    /// <summary>
    /// Each value is a distinct power of two, so flags can be OR-combined; new flags must take the
    /// next unused bit.
    /// </summary>
    [Flags]
    public enum BT_Kennzeichen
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
    }
}
