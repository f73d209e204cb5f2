using System;
using RepDllNet;

namespace GalteRo
{
    /// <summary>
    /// Ausgabe-Eigenschaften eines GalteRo-Drucks, als Modus-Bits von btRepPrevNet an GalteRo_Preview übergeben.
    /// </summary>
    [Flags]
    public enum EDruckEigenschaft : uint
    {
        /// <summary>Kein Inhaltsverzeichnis: der Renderer setzt dafür kein Bit, das Verzeichnis baut nur die Drucklogik.</summary>
        OhneInhaltsverzeichnis = 0,
        /// <summary>Seiten einzeln ausgeben, ohne Druckereinrichtungsdialog.</summary>
        SeitenEinzeln = btRepPrevNet.RP_NO_PRINTDLG,
        /// <summary>Normales Ende: PDF-Variablen mit HARU erzeugen und als Formularfelder ausgeben.</summary>
        EndeNormal = btRepPrevNet.RP_PDF_HARU | btRepPrevNet.RP_PDF_FORM,
        /// <summary>Ende mit Signatur: PDF-Variablen mit HARU erzeugen und mit e-Sig signieren.</summary>
        EndeSignatur = btRepPrevNet.RP_PDF_HARU | btRepPrevNet.RP_ESIG_SIGN
    }

    /// <summary>
    /// Modus-Bits, die vor Go() zum Modus der Vorschau addiert werden.
    /// </summary>
    [Flags]
    public enum EDruckModus : uint
    {
        /// <summary>PDF-Variablen gemäß Druck-Plan zuordnen.</summary>
        DatenZuordner = btRepPrevNet.RP_PDF_PRINTX,
        /// <summary>Konfiguration abgeschlossen: keine Seitenwahlbox mehr.</summary>
        KonfigFinish = btRepPrevNet.RP_NO_DLG
    }
}
