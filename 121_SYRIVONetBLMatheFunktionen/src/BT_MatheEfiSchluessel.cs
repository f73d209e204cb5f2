/*
 * Holds string constants that act as keys and selection values for the math functions. They cover
 * expander and selection-list names, payment timing and frequency entries, and field keys for the
 * life-insurance yield, effective-rate, interest, annuity, yield and net-present-value
 * calculations. There is no logic here. BT_EffektivzinsRechner compares loan types, Vorgabe values
 * and ArtDerZahlweise against string literals equal to several of these values, so changing such a
 * value breaks those matches.
 */
namespace SYRIVO.Net.BL.MatheFunktionen
{
    /// <summary>
    /// Every member is a compile-time string constant, so code in other assemblies embeds the value
    /// at build time and must be rebuilt to see a change.
    /// </summary>
    public static class BT_MatheEfiSchluessel
    {
        /// <summary>
        /// ExpanderZinsrechnung is the one expander key whose value lacks the "Expander" prefix.
        /// </summary>
        public const string ExpanderMatheFunktionen = "ExpanderMatheFunktionen";
        public const string ExpanderLvRendite = "ExpanderLvRendite";
        public const string ExpanderEffektivzins = "ExpanderEffektivzins";
        public const string ExpanderZinsrechnung = "Zinsrechnung";
        public const string ExpanderRentenrechnung = "ExpanderRentenrechnung";
        public const string ExpanderRendite = "ExpanderRendite";
        public const string ExpanderKapitalwert = "ExpanderKapitalwert";

        /// <summary>
        /// Entries of the function selection list; each value repeats its constant name exactly.
        /// </summary>
        public const string AuswahlMatheFunktion = "AuswahlMatheFunktion";
        public const string AuswahleintragLvRendite = "AuswahleintragLvRendite";
        public const string AuswahleintragEffektivzins = "AuswahleintragEffektivzins";
        public const string AuswahleintragZinsrechnung = "AuswahleintragZinsrechnung";
        public const string AuswahleintragRentenrechnung = "AuswahleintragRentenrechnung";
        public const string AuswahleintragRendite = "AuswahleintragRendite";
        public const string AuswahleintragKapitalwert = "AuswahleintragKapitalwert";

        /// <summary>
        /// Payment timing; BT_EffektivzinsRechner compares ArtDerZahlweise against these exact
        /// values to book interest at the end (nachschüssig) or the start (vorschüssig) of each
        /// payment period.
        /// </summary>
        public const string AuswahleintragNachschuessig = "AuswahleintragNachschuessig";
        public const string AuswahleintragVorschuessig = "AuswahleintragVorschuessig";

        /// <summary>
        /// Target of an interest calculation: present value or final value.
        /// </summary>
        public const string AuswahleintragBarwert = "Barwert";
        public const string AuswahleintragEndwert = "Endwert";

        /// <summary>
        /// Payment-frequency entries; the values are lower-case words, not the constant names.
        /// </summary>
        public const string AuswahleintragMonatlich = "monatlich";
        public const string AuswahleintragVierteljaehrlich = "vierteljaehrlich";
        public const string AuswahleintragHalbjaehrlich = "halbjaehrlich";
        public const string AuswahleintragJaehrlich = "jaehrlich";
        public const string AuswahleintragEinmalzahlung = "einmalzahlung";
        public const string AuswahleintragKeineZahlung = "keinezahlung";
        public const string AuswahleintragKeineAusZahlung = "keineauszahlung";

        /// <summary>
        /// What is given in an annuity calculation; "Kapital" is also the value of the Kapital
        /// field key further down, so the two compare equal.
        /// </summary>
        public const string AuswahleintragVorgabeRente = "Rente";
        public const string AuswahleintragVorgabeKapital = "Kapital";

        // LvRendite
        public const string efiAuszahlungsBetrag = "AuszahlungsBetrag";
        /// <summary>
        /// efiEinzahlungsBetrag and efiAuszahlungsBetrag drop the "efi" prefix in their values,
        /// while the date, year and month keys below keep it.
        /// </summary>
        public const string efiEinzahlungsBetrag = "EinzahlungsBetrag";

        public const string efiEinzahlungsDatum = "efiEinzahlungsDatum";
        public const string efiEinzahlungJahr = "efiEinzahlungJahr";
        public const string efiEinzahlungMonat = "efiEinzahlungMonat";

        public const string efiAuszahlungsDatum = "efiAuszahlungsDatum";
        public const string efiAuszahlungJahr = "efiAuszahlungJahr";
        public const string efiAuszahlungMonat = "efiAuszahlungMonat";

        /// <summary>
        /// Durations are kept both as one combined year-month key and as separate year and month
        /// keys.
        /// </summary>
        public const string EinzahlungsDauerJahrMonat = "EinzahlungsDauerJahrMonat";
        public const string EinzahlungsDauerJahr = "EinzahlungsDauerJahr";
        public const string EinzahlungsDauerMonat = "EinzahlungsDauerMonat";

        public const string AuszahlungNachJahrMonat = "AuszahlungNachJahrMonat";
        public const string AuszahlungNachJahr = "AuszahlungNachJahr";
        public const string AuszahlungNachMonat = "AuszahlungNachMonat";

        public const string AuszahlungsDauerJahrMonat = "AuszahlungsDauerJahrMonat";

        public const string LaufzeitLvRendite = "Laufzeit";
        public const string ZahldauerLvRendite = "Zahldauer";
        public const string ZahlweiseLvRendite = "Zahlweise";
        public const string BeitragLvRendite = "Betrag";
        public const string DynamikProzent = "DynamikProzent";
        public const string Dynamikbeginn = "Dynamikbeginn";
        public const string Dynamikende = "Dynamikende";
        public const string Depoteinzahlung = "Depoteinzahlung";
        public const string Depotdauer = "Depotdauer";
        public const string Ablaufleistung = "Ablaufleistung";

        public const string LvRenditeErgebnis = "LvRenditeErgebnis";


        //Effektivzins

        public const string Nominalkredit = "Nominalkredit";
        public const string Disagio = "Disagio";
        public const string Gebuehr = "Gebuehr";
        public const string ArtDesDarlehens = "ArtDesDarlehens";
        /// <summary>
        /// Loan types; the calculator switches on ArtDesDarlehens with these literal values, and
        /// any other value matches none of its cases, so no repayment or interest schedule is
        /// built.
        /// </summary>
        public const string AuswahleintragTilgungsDarlehen = "TilgungsDarlehen";
        public const string AuswahleintragLvDarlehen = "LvDarlehen";
        public const string AuswahleintragAnnuitaetenDarlehen = "AnnuitaetenDarlehen";
        public const string Nominalzins = "Nominalzins";
        /// <summary>
        /// The values of Tilgung, Annuitaet and LaufzeitEffektivzins are also what the calculator
        /// expects in Vorgabe. They decide whether the term is given or derived from the repayment
        /// rate or the instalment.
        /// </summary>
        public const string Vorgabe = "Vorgabe";
        public const string Tilgung = "Tilgung";
        public const string LaufzeitEffektivzins = "LaufzeitEffektivzins";
        public const string Festschreibung = "Festschreibung";
        public const string ZahlweiseEffektivzins = "ZahlweiseEffektivzins";
        public const string ArtDerVerzinsungEffektivzins = "ArtDerVerzinsungEffektivzins";
        public const string Tilgungsverrechnung = "Tilgungsverrechnung";
        /// <summary>
        /// Result keys; the calculator reports the term as whole years plus leftover months,
        /// matching ErgebnisLaufzeit and ErgebnisRestmonate.
        /// </summary>
        public const string ErgebnisEffektivzins = "ErgebnisEffektivzins";
        public const string ErgebnisTilgungssatz = "ErgebnisTilgungssatz";
        public const string ErgebnisLaufzeit = "ErgebnisLaufzeit";
        public const string ErgebnisRestmonate = "ErgebnisRestmonate";
        public const string Annuitaet = "Annuitaet";

        // Zinsrechnung
        public const string ZielDerBerechnung = "ZielDerBerechnung";
        public const string ArtDerVerzinsung = "ArtDerVerzinsung";
        public const string ZinssatzZinsrechnung = "ZinssatzZinsrechnung";
        public const string LaufzeitZinsrechnung = "LaufzeitZinsrechnung";
        /// <summary>
        /// Same value as AuswahleintragVorgabeKapital, so a value comparison cannot tell the two
        /// apart.
        /// </summary>
        public const string Kapital = "Kapital";
        public const string ErgebnisEndwert = "ErgebnisEndwert";
        public const string ErgebnisBarwert = "ErgebnisBarwert";


        // Renten
        public const string ArtDerBerechnung = "ArtDerBerechnung";
        public const string Rentenperiode = "Rentenperiode";
        public const string ArtDerRente = "ArtDerRente";
        public const string ZinssatzRentenrechnung = "ZinssatzRentenrechnung";
        public const string LaufzeitRentenrechnung = "LaufzeitRentenrechnung";
        public const string VorgabeRentenrechnung = "VorgabeRentenrechnung";
        public const string Vorgabewert = "Vorgabewert";
        public const string ErgebnisBarwertRentenrechnung = "ErgebnisBarwertRentenrechnung";
        public const string ErgebnisEndwertRentenrechnung = "ErgebnisEndwertRentenrechnung";

        //Einzahlungszeitraum
        public const string Einzahlungen = "Einzahlungen";
        /// <summary>
        /// Payment-in period keys; EinzahlungsHoehe has the value "Einzahlungshoehe" with a
        /// lower-case h.
        /// </summary>
        public const string EinzahlungsZahlweise = "EinzahlungsZahlweise";
        public const string EinzahlungsEndeJahrMonat = "EinzahlungsEndeJahrMonat";
        public const string EinzahlungsEndeJahr = "EinzahlungsEndeJahr";
        public const string EinzahlungsEndeMonat = "EinzahlungsEndeMonat";
        public const string EinzahlungsHoehe = "Einzahlungshoehe";

        //Auszahlungsdauer
        public const string Auszahlungen = "Auszahlungen";
        /// <summary>
        /// The payout period is described by a start year and month plus a duration in years and
        /// months, not by an end date.
        /// </summary>
        public const string AuszahlungsZahlweise = "AuszahlungsZahlweise";
        public const string AuszahlungsBeginnJahr = "AuszahlungsBeginnJahr";
        public const string AuszahlungsBeginnMonat = "AuszahlungsBeginnMonat";
        public const string AuszahlungsDauerJahr = "AuszahlungsDauerJahr";
        public const string AuszahlungsDauerMonat = "AuszahlungsDauerMonat";
        public const string AuszahlungsHoehe = "AuszahlungsHoehe";

        // Rendite
        public const string ErgebnisRendite = "ErgebnisRendite";

        // Kapitalwert
        public const string BerechnungsArtKapitalwert = "BerechnungsArtKapitalwert";
        public const string ZinssatzKapitalwert = "ZinssatzKapitalwert";
        public const string BerechnungsjahrKapitalwert = "BerechnungsjahrKapitalwert";
        public const string ZahlweiseKapitalwert = "ZahlweiseKapitalwert";
    }
}
