using System;
using System.Data;

namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Datenadapter für die Niederlassungsdaten (Nld) der OnlineBT: liest zu einer OBT-Kennung
    /// Agentur, Anschrift, Kommunikation und die Vermittler-/Betreuungsnummern der Niederlassung
    /// (verwendet von SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler.Lade).
    /// Verbindung über den Konfigurationsabschnitt der OnlineBT (<see cref="DataProvider.BT_dbOnlineBTDataProvider.KONFIGURATION"/>).
    /// </summary>
    public class dbOnlineBTNldDataAdapter : BT_DataProvider
    {
        /// <summary>
        /// Tabelle der Niederlassungsdaten; die Spalten heißen wie die Eigenschaften von <see cref="INiederlassungsDatenEntitaet"/>.
        /// </summary>
        public const string TABELLE = "Niederlassungsdaten";

        private static readonly string[] SPALTEN = new[]
        {
            "AgenturName", "Strasse", "FirmenName", "Land", "Plz", "Wohnort", "Email", "ArtDerTaetigkeit",
            "Auswerter", "Erfasser", "Verkaeufer", "Betreuung", "Inkasso", "Abschluss", "HandelsregisterNr",
            "Telefon", "Fax", "EigeneAgentur", "Benutzerkennung", "RegistrierungsNr", "MaId"
        };

        /// <summary>
        /// Erzeugt die (noch geschlossene) Verbindung zur OnlineBT.
        /// </summary>
        public dbOnlineBTNldDataAdapter()
            : base(DataProvider.BT_dbOnlineBTDataProvider.KONFIGURATION)
        {
        }

        /// <summary>
        /// Liest die Niederlassungsdaten zur angegebenen OBT-Kennung (Spalte Benutzerkennung).
        /// Leere Datenbankwerte werden als Leerstring geliefert, damit die Aufrufer die Texte direkt vergleichen können.
        /// </summary>
        /// <param name="_obtKennung">OBT-Kennung des Vermittlers</param>
        /// <returns>Die Niederlassungsdaten</returns>
        /// <exception cref="BT_DataProviderException">Zur Kennung gibt es keine Niederlassungsdaten.</exception>
        public INiederlassungsDatenEntitaet GetNiederlassungsDaten(string _obtKennung)
        {
            oeffneConnection();
            using (IDbCommand befehl = Connection.CreateCommand())
            {
                befehl.CommandText = "SELECT " + string.Join(", ", SPALTEN) + " FROM " + TABELLE + " WHERE Benutzerkennung = @Benutzerkennung";
                IDbDataParameter kennung = befehl.CreateParameter();
                kennung.ParameterName = "@Benutzerkennung";
                kennung.DbType = DbType.String;
                kennung.Value = (object)_obtKennung ?? DBNull.Value;
                befehl.Parameters.Add(kennung);

                using (IDataReader leser = befehl.ExecuteReader())
                {
                    if (!leser.Read())
                    {
                        throw new BT_DataProviderException(string.Format("Zur Kennung '{0}' sind keine Niederlassungsdaten vorhanden.", _obtKennung));
                    }

                    return new BT_NiederlassungsDatenEntitaet
                    {
                        AgenturName = lese(leser, "AgenturName"),
                        Strasse = lese(leser, "Strasse"),
                        FirmenName = lese(leser, "FirmenName"),
                        Land = lese(leser, "Land"),
                        Plz = lese(leser, "Plz"),
                        Wohnort = lese(leser, "Wohnort"),
                        Email = lese(leser, "Email"),
                        ArtDerTaetigkeit = lese(leser, "ArtDerTaetigkeit"),
                        Auswerter = lese(leser, "Auswerter"),
                        Erfasser = lese(leser, "Erfasser"),
                        Verkaeufer = lese(leser, "Verkaeufer"),
                        Betreuung = lese(leser, "Betreuung"),
                        Inkasso = lese(leser, "Inkasso"),
                        Abschluss = lese(leser, "Abschluss"),
                        HandelsregisterNr = lese(leser, "HandelsregisterNr"),
                        Telefon = lese(leser, "Telefon"),
                        Fax = lese(leser, "Fax"),
                        EigeneAgentur = lese(leser, "EigeneAgentur"),
                        Benutzerkennung = lese(leser, "Benutzerkennung"),
                        RegistrierungsNr = lese(leser, "RegistrierungsNr"),
                        MaId = lese(leser, "MaId")
                    };
                }
            }
        }

        /// <summary>
        /// Liefert den Spaltenwert als getrimmten Text; NULL wird zum Leerstring.
        /// </summary>
        private static string lese(IDataRecord _datensatz, string _spalte)
        {
            object wert = _datensatz[_spalte];
            return (wert == null || wert == DBNull.Value) ? string.Empty : Convert.ToString(wert).Trim();
        }
    }

    /// <summary>
    /// Niederlassungsdaten einer Agentur, wie sie <see cref="dbOnlineBTNldDataAdapter"/> liefert.
    /// </summary>
    public class BT_NiederlassungsDatenEntitaet : INiederlassungsDatenEntitaet
    {
        public string AgenturName { get; set; }
        public string Strasse { get; set; }
        public string FirmenName { get; set; }
        public string Land { get; set; }
        public string Plz { get; set; }
        public string Wohnort { get; set; }
        public string Email { get; set; }
        public string ArtDerTaetigkeit { get; set; }
        public string Auswerter { get; set; }
        public string Erfasser { get; set; }
        public string Verkaeufer { get; set; }
        public string Betreuung { get; set; }
        public string Inkasso { get; set; }
        public string Abschluss { get; set; }
        public string HandelsregisterNr { get; set; }
        public string Telefon { get; set; }
        public string Fax { get; set; }
        public string EigeneAgentur { get; set; }
        public string Benutzerkennung { get; set; }
        public string RegistrierungsNr { get; set; }
        public string MaId { get; set; }
    }
}
