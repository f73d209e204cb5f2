using System;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen
{
/// <summary>
///     Kombination:
///     Rentenzahlung, Prämienzahlung
///     ohne/mit BB/BU
/// </summary>
internal class ZvKombo4 : IZvKombination
{
    private readonly ZvKomboBasis _komboBasis;

    #region Properties

    public bool Buz { get; set; }

    public bool Rz { get; set; }

    public bool Tz { get; set; }

    #endregion Properties

    /// <summary>
    ///     Konstruktor
    /// </summary>
    /// <param name="daten">Versicherungsdaten (V-Dauer, Endalter etc.)</param>
    /// <param name="buz">Eingeschlossene Beitragsrueckgewaehr (Ja oder nein)?</param>
    public ZvKombo4(Versicherungsdaten daten, bool buz)
    {
        // Rz and Tz are fixed at true; Buz alone changes the tableau size and the rider data
        // written.
        Buz = buz;
        Rz = true;
        Tz = true;

        _komboBasis = new ZvKomboBasis(daten);
    } //ZvKombo4

    #region Implementierung interface IZvKombination

    /// <summary>
    ///     Methode, die ein Simplextableau für den gegebenen Tarif setzt.
    /// </summary>
    /// <param name="tarif">Tarifversion, für die das Simplextableau gesetzt werden soll</param>
    /// <param name="tableau">Das zu setzende Simplextableau für den Tarif</param>
    public void BelegeSimplexTableau(ITarif tarif, Simplextableau tableau)
    {
        // Order matters. Om is set by the counter step and then used and incremented by the HV
        // step, so the counter step must come first and the HV step last among the row fillers.
        BelegeSimplexTableauZaehler(tarif, tableau);
        BelegeSimplexTod(tarif, tableau);
        BelegeSimplexAblauf(tarif, tableau);
        BelegeSimplexBuz(tarif, tableau);
        BelegeSimplexHvBegrenzungen(tarif, tableau);
        BelegeZielfunktion(tarif, tableau);
    } //BelegeSimplexTableau

    /// <summary>
    ///     Modifiziert ein Leben so, dass es die ZuVerwertung über
    ///     eine (Stützstellen-)Kombination von Zusatzversicherungen durchführen kann.
    ///     Achtung: Zusatzdaten (die keine Zvs sind) werden überschrieben!!
    /// </summary>
    /// <param name="leben">Das zu modifizierende Leben</param>
    public void BelegeZvDatenDefault(BT_Leben leben)
    {
        BelegeZvDatenLeistungsunabhaengig(leben);
        BelegeWerteZvsDefault(leben);
    } //BelegeZvDatenDefault

    /// <summary>
    ///     Nur für SP-Verweildauer-Test exklusiv
    /// </summary>
    public void BelegeZvDatenNeu(BT_Leben leben, EinschlussProzentZvs prozente)
    {
        BelegeZvDatenLeistungsunabhaengig(leben);
        BelegeWerteZvsNeu(leben, prozente);
    } //BelegeZvDatenNeu

    /// <summary>
    ///     Schreibt vorläufige Ergebnisse (Beitragszuschläge) im Simplex-Algorithmus
    ///     in den Tarif
    /// </summary>
    /// <param name="tarif">Tarifversion, in welche die vorläufigen Ergebnisse geschrieben werden sollen</param>
    /// <param name="simplexErgebnis">Die vorläufigen Ergebnisse im Simplex-Algorithmus</param>
    public void TempErgebnisseAusSimplexAlgoInTarifSchreiben(ITarif tarif, SimplexErgebnis simplexErgebnis)
    {
        // The rider percentage starts at zero instead of keeping a value from an earlier run;
        // without BU it stays zero.
        tarif.Properties.ProzentZvs.ProzBuz = 0.0M;
        if (Buz)
        {
            // If several rows have Mue equal to 2, the last one wins. If none does, ProzBuz stays
            // zero.
            for (int i = 1; i <= simplexErgebnis.Om; i++)
            {
                if (simplexErgebnis.Mue[i] == 2)
                {
                    // Converts to a percentage of the current sum, scaled by 12. Example: sum
                    // 50000 and Gamma 250 give 100/50000*250*12 = 6.
                    tarif.Properties.ProzentZvs.ProzBuz = 100.0M/tarif.Properties.TempVersicherungssumme*
                                                          simplexErgebnis.Gamma[i + 1, 1]*12.0M;
                } //if
            } //for
        } //if

        // Also applied to the zero set without BU.
        tarif.Properties.ProzentZvs.RundenUndBegrenzen(tarif.Properties, this, true);
    } //TempErgebnisseAusSimplexAlgoInTarifSchreiben

    #endregion Implementierung interface IZvKombination

    #region Belegen der Zaehlerinformation

    /// <summary>
    ///     Belegt die Zaehlerinformation im Simplex-Gleichungssystem
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeSimplexTableauZaehler(ITarif tarif, Simplextableau tableau)
    {
        // The fillers below use rows 1..Dauer+1 for death, Dauer+2 for maturity, and
        // Dauer+3..Dauer+5 for BU, plus the two main-sum rows at Om. Om here is set larger than in
        // ZvKombo3.
        Versicherungsdaten daten = tarif.Properties.Vorgabe.Daten;

        //Fall BU eingeschlossen
        if (Buz)
        {
            // Oq counts benefit kinds and is one higher than in ZvKombo3 for the same Buz. Column
            // 1 of Oa is the main sum and column 2 is the BU rider.
            tableau.Oq = 4;
            tableau.Om = daten.TermineUndDauern.DauerInJahren
                         + 10;
        } //if
        else
        {
            tableau.Oq = 3;

            tableau.Om = daten.TermineUndDauern.DauerInJahren
                         + 7;
        } //else

        // After this Om is the main-sum minimum row. Example: Dauer 20 with BU gives 31, and the
        // maximum row becomes 32.
        tableau.Om++;
    } //Simplextableau.BelegeSimplexTableauZaehler

    #endregion Belegen der Zaehlerinformation

    #region Belegen der Todesfälle

    /// <summary>
    ///     Belegt die Todesinformation im Simplex-Gleichungssystem
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeSimplexTod(ITarif tarif, Simplextableau tableau)
    {
        Versicherungsdaten daten = tarif.Properties.Vorgabe.Daten;
        GewuenschteLeistungen wunsch = tarif.Properties.Vorgabe.Wunsch;

        // -1 on the premium path flips each row and its bound. The benefit path keeps them
        // unchanged.
        var richtung = 1;

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtBeitrag)
            richtung = -1;

        // Without TodAlleJahre only years 0 and 1 are bound. Otherwise the arrays must reach index
        // Dauer.
        int ende = tarif.Properties.Vorgabe.Optimierungseigenschaften.TodAlleJahre ? daten.TermineUndDauern.DauerInJahren : 1;

        for (int j = 0; j <= ende; j++)
        {
            int zeile = j + 1;
            tableau.Oa[zeile, 1] = richtung*tarif.Properties.Promillesaetze.PromTodHv[j];
            if (Buz)
                tableau.Oa[zeile, 2] = richtung*tarif.Properties.Promillesaetze.PromTodBr[j];

            tableau.Ob[zeile] = richtung*wunsch.Todeswunsch[j];
        } //for
    } //Simplextableau.BelegeSimplexTod

    #endregion Belegen der Todesfälle

    #region Belegen des erlebens des Ablauf

    /// <summary>
    ///     Belegt die Ablaufinformation im Simplex-Gleichungssystem
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeSimplexAblauf(ITarif tarif, Simplextableau tableau)
    {
        Versicherungsdaten daten = tarif.Properties.Vorgabe.Daten;
        GewuenschteLeistungen wunsch = tarif.Properties.Vorgabe.Wunsch;

        // The maturity row follows the largest possible death row, Dauer+1.
        int zeile = daten.TermineUndDauern.DauerInJahren
                    + 2;

        var richtung = 1;

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtBeitrag)
            richtung = -1;

        tableau.Oa[zeile, 1] = richtung*tarif.Properties.Promillesaetze.PromAlHv;

        if (Buz)
            tableau.Oa[zeile, 2] = richtung*tarif.Properties.Promillesaetze.PromAlBr;

        // The bound is the capitalised maturity wish, so it is in lump-sum terms.
        tableau.Ob[zeile] = richtung*tarif.Kapitalisierung(wunsch.Ablaufwunsch);
    } //Simplextableau.BelegeSimplexAblauf

    #endregion Belegen des erlebens des Ablauf

    #region Belegen der Leistungsinformation bezüglich BU

    /// <summary>
    ///     Belegt die Leistungsinformation bezüglich BU im Simplex-Gleichungssystem
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeSimplexBuz(ITarif tarif, Simplextableau tableau)
    {
        if (!Buz)
        {
            return;
        } //if

        Begrenzungen begrenzungen = tarif.Properties.Begrenzungen;
        GewuenschteLeistungen wunsch = tarif.Properties.Vorgabe.Wunsch;

        int zeile = tarif.Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren
                    + 3;

        var richtung = 1;

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtBeitrag)
            richtung = -1;

        tableau.Oa[zeile, 2] = richtung;

        // The premium path takes the larger of the wish and RMinsum. The benefit path replaces
        // this with the smaller of the wish and RMaxsum.
        tableau.Ob[zeile] = richtung*Math.Max(wunsch.Invalidenwunsch, begrenzungen.RMinsum);

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtLeistung)
            tableau.Ob[zeile] = richtung*Math.Min(wunsch.Invalidenwunsch, begrenzungen.RMaxsum);

        // Rider cap RMaxsum. Zeroing both sides on the benefit path leaves 0 <= 0, which removes
        // the row.
        zeile++;
        tableau.Oa[zeile, 2] = 1;
        tableau.Ob[zeile] = begrenzungen.RMaxsum;

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtLeistung)
        {
            tableau.Oa[zeile, 2] = 0.0M;
            tableau.Ob[zeile] = 0.0M;
        } //if

        zeile++;

        //Zeile 3 Maximalbegrenzung über 100% der Hauptversicherungssumme
        tableau.Oa[zeile, 1] = -begrenzungen.RMaxProz/100.0M;
        // 12 times the rider against RMaxProz percent of the main sum. Example: RMaxProz 100 gives
        // -1. Ob of this row is not set here.
        tableau.Oa[zeile, 2] = 12;
    } //Simplextableau.BelegeSimplexBuz

    #endregion Belegen der Leistungsinformation bezüglich BU

    #region Belegen der Hauptversicherungssumme

    /// <summary>
    ///     Belegt die Hauptversicherungssummeninformation (Investitionsvolumen)
    ///     im Simplex-Tableau
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private static void BelegeSimplexHvBegrenzungen(ITarif tarif, Simplextableau tableau)
    {
        // Uses Om from the counter step and increments it, so the maximum row ends at Om. Calling
        // this twice would shift the rows.
        Begrenzungen begrenzungen = tarif.Properties.Begrenzungen;

        //Letzte Zeile Hauptversicherungssumme
        tableau.Oa[tableau.Om, 1] = -1;
        tableau.Ob[tableau.Om] = -begrenzungen.HvMinsum;

        // The benefit path drops the minimum-sum row and keeps only the HvMaxsum cap.
        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtLeistung)
        {
            tableau.Oa[tableau.Om, 1] = 0.0M;
            tableau.Ob[tableau.Om] = 0.0M;
        } //if

        tableau.Om++;

        tableau.Oa[tableau.Om, 1] = 1;
        tableau.Ob[tableau.Om] = begrenzungen.HvMaxsum;
    } //Simplextableau.BelegeSimplexHvBegrenzungen

    #endregion Belegen der Hauptversicherungssumme

    #region Belegen der Zielfunktion

    /// <summary>
    ///     Belegt die Zielfunktion im Simplex-Gleichungssystem
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeZielfunktion(ITarif tarif, Simplextableau tableau)
    {
        // Other Optimierungsweg values leave Oc untouched.
        switch (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg)
        {
            case BT_ST_AusfinanzierungArt.bt_st_AusfArtBeitrag: //Ausfinanzierung über den Beitrag
                BelegeSimplexBeitragsPromillesaetze(tarif, tableau);
                break;
            case BT_ST_AusfinanzierungArt.bt_st_AusfArtLeistung: //Ausfinanzierung über die VersLeistung
                BelegeGewichteteVersicherungsleistungen(tarif, tableau);
                break;
        } //switch
    } //Simplextableau.BelegeZielfunktion

    /// <summary>
    ///     Belegt die Zielfunktion im Simplex-Gleichungssystem,
    ///     wenn es sich um Maximierung der Beitragspromillesätzeinformation handelt
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeSimplexBeitragsPromillesaetze(ITarif tarif, Simplextableau tableau)
    {
        // Per-mille rates become factors per unit of sum. The BU cost applies only with column 2.
        tableau.Oc[1] = tarif.Properties.Promillesaetze.OpromHv/1000.0M;
        if (Buz)
            tableau.Oc[2] = tarif.Properties.Promillesaetze.OpromBr/1000.0M;
    } //Simplextableau.BelegeSimplexBeitragsPromillesaetze

    /// <summary>
    ///     Belegt die Zielfunktion im Simplex-Gleichungssystem,
    ///     wenn es sich um Maximierung der Leistungsinformation handelt
    /// </summary>
    /// <param name="tarif">Der zu bearbeitende Tarif (aus der Tarifkollektion)</param>
    /// <param name="tableau">Das Simplextableau, das belegt werden soll</param>
    private void BelegeGewichteteVersicherungsleistungen(ITarif tarif,
                                                         Simplextableau tableau)
    {
        Versicherungsdaten daten = tarif.Properties.Vorgabe.Daten;
        GewuenschteLeistungen wunsch = tarif.Properties.Vorgabe.Wunsch;

        int zaehlRente = wunsch.AblaufleistungRente ? 1000 : 100;
        int todRente = wunsch.TodesfallleistungRente ? 10 : 1;
        // At most years 0 and 1 enter the objective, regardless of TodAlleJahre.
        int ende = Math.Min(daten.TermineUndDauern.DauerInJahren, 1);

        // An annuity maturity and an annuity death benefit are each weighted 10 times higher.
        // Example: PromAlHv 1 as an annuity (1000) with PromTodHv 2 and 2 gives Oc[1] = -1004.
        decimal sum = -tarif.Properties.Promillesaetze.PromAlHv*zaehlRente;

        for (int i = 0; i <= ende; i++)
        {
            sum -= tarif.Properties.Promillesaetze.PromTodHv[i]*todRente;
        } //for

        tableau.Oc[1] = sum;
    } //Simplextableau.BelegeGewichteteVersicherungsleistungen

    #endregion Belegen der Zielfunktion

    #region Belegen mden Zusatzversicherungsinformationen

    /// <summary>
    ///     Belegt die für diese Komination relevanten Zusatzversicherungsdaten im Leben,
    ///     die von den voreingestellten Rechenkernwerten, insbesondere der DLL-bereitgestellten Leistungsfreistellungsinformation unabhängig ist.
    /// </summary>
    /// <param name="leben">Das Leben, in das die Zusatzversicherungsdaten eingetragen werden sollen</param>
    private void BelegeZvDatenLeistungsunabhaengig(BT_Leben leben)
    {
        // Exclusive: BU data with Buz, premium-waiver data without.
        if (Buz)
        {
            _komboBasis.BelegeBuzDatenLeistungsunabhaengig(leben);
        } //if
        else
        {
            _komboBasis.BelegeBeitragsbefreiungsDatenLeistungsunabhaengig(leben);
        } //else
    } //BelegeZvDatenLeistungsunabhaengig

    /// <summary>
    ///     Belegt die für diese Komination relevanten Zusatzversicherungsdaten im Leben
    ///     mit dem voreingestellten Rechenkern
    /// </summary>
    /// <param name="leben">Das Leben, in das die Zusatzversicherungsdaten eingetragen werden sollen</param>
    private void BelegeWerteZvsDefault(BT_Leben leben)
    {
        // Without BU no value-dependent rider data is written.
        if (Buz)
        {
            _komboBasis.BelegeWerteBuzDefault(leben);
        } //if
    } //BelegeWerteZvsDefault

    /// <summary>
    ///     Belegt die für diese Komination relevanten Zusatzversicherungsdaten im Leben
    ///     mit den nachgegebenen Parametern
    /// </summary>
    /// <param name="leben">Das Leben, in das die Zusatzversicherungsdaten eingetragen werden sollen</param>
    /// <param name="prozente">Die eingeschlossenen Prozentsätze der Zusatzversicherungssummen (%-Satz besser auf 100 normiert)</param>
    private void BelegeWerteZvsNeu(BT_Leben leben, EinschlussProzentZvs prozente)
    {
        if (Buz)
        {
            // Only ProzBuz is taken from prozente.
            _komboBasis.BelegeWerteBuzNeu(leben, prozente.ProzBuz);
        } //if
    } //BelegeWerteZvsNeu

    #endregion Belegen mden Zusatzversicherungsinformationen
} //Klasse ZvKombo4
} //Namespace
