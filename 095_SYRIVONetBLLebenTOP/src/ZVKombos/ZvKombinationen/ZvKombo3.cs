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
///     Keine Rentenzahlung, Prämienzahlung, ohne/mit BU
/// </summary>
internal class ZvKombo3 : IZvKombination
{
    private readonly ZvKomboBasis _komboBasis;

    /// <summary>
    ///     Flag, ob Beitragsrückgewähr vorhanden ist
    /// </summary>
    public bool Buz { get; set; }

    /// <summary>
    ///     Flag, ob Rentenzahlung vorhanden ist
    /// </summary>
    public bool Rz { get; set; }

    /// <summary>
    ///     Flag, ob Prämienzahlung vorhanden ist
    /// </summary>
    public bool Tz { get; set; }

    /// <summary>
    ///     Konstruktor
    /// </summary>
    /// <param name="daten">Versicherungsdaten (V-Dauer, Endalter etc.)</param>
    /// <param name="buz">Eingeschlossene Beitragsrueckgewaehr (Ja oder nein)?</param>
    public ZvKombo3(Versicherungsdaten daten, bool buz)
    {
        // Rz and Tz are fixed by the class; only Buz varies, and it decides both the tableau size
        // and which rider data is written.
        Buz = buz;
        Rz = false;
        Tz = true;
        _komboBasis = new ZvKomboBasis(daten);
    } //ZvKombo3

    #region Implementierung interface IZvKombination

    /// <summary>
    ///     Methode, die die Extremalbegrenzungen in ein Simplex-Tableau einträgt.
    /// </summary>
    /// <param name="tarif">Tarifversion, für die das Simplextableau gesetzt werden soll</param>
    /// <param name="tableau">Das zu setzende Simplextableau für den Tarif</param>
    public void BelegeSimplexTableau(ITarif tarif, Simplextableau tableau)
    {
        // Order matters. The counter step sets Om, which BelegeSimplexHvBegrenzungen uses and then
        // increments, so it must come first. The HV step must come after every other row filler,
        // because it raises Om again.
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
        // The rider percentage starts at zero, so no value from an earlier run is carried over;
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
                    // Converts the simplex value to a percentage of the current sum, scaled by 12.
                    // Example: sum 100000 and Gamma 500 give 100/100000*500*12 = 6.
                    tarif.Properties.ProzentZvs.ProzBuz = 100.0M/tarif.Properties.TempVersicherungssumme*
                                                          simplexErgebnis.Gamma[i + 1, 1]*12.0M;
                } //if
            } //for
        } //if

        // Runs on both branches, so the zero set without BU also passes through rounding and
        // limits.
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
        // Row layout used by all fillers. Rows 1..Dauer+1 hold death, row Dauer+2 holds maturity,
        // and rows Dauer+3..Dauer+5 hold BU (only with Buz). The last two rows hold the main-sum
        // minimum and maximum.
        Versicherungsdaten daten = tarif.Properties.Vorgabe.Daten;

        //Fall BU eingeschlossen, 3 Leistungen
        if (Buz)
        {
            // Oq counts the benefit kinds (death, maturity, BU). Column 1 of Oa is the main sum
            // and column 2 is the BU rider.
            tableau.Oq = 3;
            tableau.Om = daten.TermineUndDauern.DauerInJahren
                         + 8;
        } //if

            //Fall BU nicht eingeschlossen, 2 Leistungen
        else
        {
            tableau.Oq = 2;
            tableau.Om = daten.TermineUndDauern.DauerInJahren
                         + 5;
        } //else

        // After this Om points at the main-sum minimum row. Example: Dauer 20 with BU gives Om 29.
        // The maximum row is then 30 after the HV step increments Om.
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
        // The premium path uses -1 to flip the sign of each row and its bound. The benefit path
        // keeps the rows as they are.
        var richtung = 1;

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtBeitrag)
            richtung = -1;

        // Without TodAlleJahre only years 0 and 1 are bound, so rows 1 and 2 are filled. Otherwise
        // one row per year from 0 to Dauer is filled, which needs PromTodHv, PromTodBr and
        // Todeswunsch to reach index Dauer.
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

        // The maturity row sits right after the largest possible death row, Dauer+1, whether or
        // not all years are bound.
        int zeile = daten.TermineUndDauern.DauerInJahren
                    + 2;

        var richtung = 1;

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtBeitrag)
            richtung = -1;

        tableau.Oa[zeile, 1] = richtung*tarif.Properties.Promillesaetze.PromAlHv;
        if (Buz)
            tableau.Oa[zeile, 2] = richtung*tarif.Properties.Promillesaetze.PromAlBr;

        // The maturity wish is capitalised first, so the bound is a lump sum, consistent with the
        // PromAlHv coefficient.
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

        // The premium path requires at least the larger of the wish and RMinsum. The benefit path
        // overrides this below, capping the wish at RMaxsum.
        tableau.Ob[zeile] = richtung*Math.Max(wunsch.Invalidenwunsch, begrenzungen.RMinsum);

        if (tarif.Properties.Vorgabe.Optimierungseigenschaften.Optimierungsweg == BT_ST_AusfinanzierungArt.bt_st_AusfArtLeistung)
            tableau.Ob[zeile] = richtung*Math.Min(wunsch.Invalidenwunsch, begrenzungen.RMaxsum);

        // Rider upper limit RMaxsum. On the benefit path both sides are zeroed, which turns the
        // row into 0 <= 0 and so removes it.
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
        // The row weighs 12 times the rider against RMaxProz percent of the main sum. Example:
        // RMaxProz 50 gives a coefficient of -0.5. Ob of this row is not set here.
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
        // This method writes at Om as set by the counter step and then increments Om. Calling it
        // twice would shift the rows.
        Begrenzungen begrenzungen = tarif.Properties.Begrenzungen;

        //Letzte Zeile Hauptversicherungssumme
        tableau.Oa[tableau.Om, 1] = -1;
        tableau.Ob[tableau.Om] = -begrenzungen.HvMinsum;

        // On the benefit path the minimum-sum row is zeroed, leaving only the HvMaxsum cap.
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
        // Any other Optimierungsweg leaves Oc untouched.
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
        // The per-mille rates are divided by 1000 into factors per unit of sum. The BU cost enters
        // only when column 2 is in use.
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
        // At most years 0 and 1 enter the objective, even when TodAlleJahre binds every year in
        // the rows.
        int ende = Math.Min(daten.TermineUndDauern.DauerInJahren, 1);

        // Negative weights of the main sum's benefits. An annuity maturity weighs 10 times more
        // and an annuity death benefit 10 times more. Example: PromAlHv 2, no annuity, PromTodHv 3
        // and 4 give 2*100 + 3 + 4, so Oc[1] = -207.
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
        // The two branches are exclusive. With BU the BU data is written; otherwise the
        // premium-waiver data is written.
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
        // Without BU nothing value-dependent is written; only the data from
        // BelegeZvDatenLeistungsunabhaengig applies.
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
            // Only ProzBuz is used from prozente; its other percentages are ignored by this
            // combination.
            _komboBasis.BelegeWerteBuzNeu(leben, prozente.ProzBuz);
        } //if
    } //BelegeWerteZvsNeu

    #endregion Belegen mden Zusatzversicherungsinformationen
} //Klasse ZvKombo3
} //Namespace
