/*
 * Reads the values of one DatenBetrieblicheKranken row in the form the Bipro domain types expect.
 * Each text field is passed to KrankenDatenUtil.GetGültigenWert together with the name of the
 * target property and its BT type, while dates and the salutation are returned unchanged.
 * GetPartneranschrift gathers the address getters into a private address with the country fixed to
 * Germany, and nationality is fixed the same way. GetBeruf assigns a profession from a fixed key
 * with a fallback lookup instead of reading a column.
 */
using System;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten
{
    /// <summary>
    /// Ein Helper, der auslagert, wie mit den DatenBetrieblicheKranken Informationen umgegangen wird 
    /// </summary> 
    internal sealed class DatenBetrieblicheKrankenHelper
    {
        /// <summary>
        /// The wrapped row, set once in the constructor and never replaced.
        /// </summary>
        private readonly DatenBetrieblicheKranken _kundenDaten;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DatenBetrieblicheKrankenHelper(DatenBetrieblicheKranken kundenDaten)
        {
            // Rejecting null here is what lets every getter below read the row without its own
            // null check.
            if (kundenDaten == null)
            {
                throw new ArgumentNullException("kundenDaten");
            }
            _kundenDaten = kundenDaten;
        }

        public string GetPosition()
        {
            // A missing position stays null; a present one is formatted with double.ToString in
            // the current culture, so 3.0 becomes "3" before it is checked as Ordnungsnummer of
            // BT_Partner.
            var wert             = _kundenDaten.Pos != null ? _kundenDaten.Pos.ToString() : null;
            return KrankenDatenUtil.GetGültigenWert("Ordnungsnummer", typeof(BT_Partner), wert);
        }

        public BT_ST_Anredeschluessel? GetAnrede()
        {
            return _kundenDaten.Anrede;
        }

        public BT_ST_Geschlecht? GetGeschlecht()
        {
            // Gender is not a column of its own; it is derived from the salutation by
            // KrankenDatenUtil.
            return KrankenDatenUtil.GetGeschlecht(GetAnrede());
        }

        public string GetTitel()
        {
            return KrankenDatenUtil.GetGültigenWert("Titel", typeof(BT_Person), _kundenDaten.Titel);
        }

        public string GetName()
        {
            return KrankenDatenUtil.GetGültigenWert("Name", typeof(BT_Person), _kundenDaten.Nachname);
        }

        public string GetVorname()
        {
            return KrankenDatenUtil.GetGültigenWert("Vorname", typeof(BT_Person), _kundenDaten.Vorname);
        }

        private string GetAdresszusatz()
        {
            // Checked against BT_Partneranschrift, whereas street, house number, postcode and town
            // are checked against BT_Adresse.
            return KrankenDatenUtil.GetGültigenWert("Adresszusatz", typeof(BT_Partneranschrift), _kundenDaten.Adresszusatz);
        }

        public string GetStraße()
        {
            return KrankenDatenUtil.GetGültigenWert("Strasse", typeof(BT_Adresse), _kundenDaten.Straße);
        }

        private string GetHausnummer()
        {
            return KrankenDatenUtil.GetGültigenWert("Hausnummer", typeof(BT_Adresse), _kundenDaten.Hausnummer);
        }

        public string GetPostleitzahl()
        {
            return KrankenDatenUtil.GetGültigenWert("Postleitzahl", typeof(BT_Adresse), _kundenDaten.Plz);
        }

        private string GetOrt()
        {
            return KrankenDatenUtil.GetGültigenWert("Ort", typeof(BT_Adresse), _kundenDaten.Wohnort);
        }
        
        /// <summary>
        /// The row has no country column, so every address built here gets Germany.
        /// </summary>
        private static BT_ST_Laenderkennzeichen GetLand()
        {
            return BT_ST_Laenderkennzeichen.Deutschland_D;
        }

        public DateTime? GetGeburtsdatum()
        {
            return _kundenDaten.Geburtsdatum;
        }

        public DateTime? GetFirmeneintritt()
        {
            return _kundenDaten.Firmeneintritt;
        }

        public string GetPersonalnummer()
        {
            return KrankenDatenUtil.GetGültigenWert("Personalnummer", typeof(BT_Berufstaetigkeit), _kundenDaten.Personalnummer);
        }

        public DateTime? GetVersicherungsbeginn()
        {
            return _kundenDaten.Versicherungsbeginn;
        }

        public string GetAbschlussagentur()
        {
            return KrankenDatenUtil.GetGültigenWert("VermittlernummerVU", typeof(BT_Vermittler), _kundenDaten.Abschlussagentur);
        }

        public string GetBetreuungsagentur()
        {
            return KrankenDatenUtil.GetGültigenWert("Betreuung", typeof(BT_Niederlassungsdaten), _kundenDaten.Betreuungsagentur);
        }

        /// <summary>
        /// Berufszuordnung lt. Vorgabe
        /// </summary>
        public BT_Berufstaetigkeit GetBeruf()
        {
            // A temporary BT_Person is created only so that its KV profession setters can fill a
            // Berufstaetigkeit, which is what the method returns.
            var partnerBeruf = new BT_Person();
            const string schluessel = "9991001";
            // First choice is the text stored for the fixed key; if that lookup yields nothing
            // usable, the else branch searches the key for the profession text "Unbekannt"
            // instead.
            var bezeichnung = BT_Berufkriterien.GetBerufZuSchluessel(schluessel);
            if (!string.IsNullOrWhiteSpace(bezeichnung))
            {
                partnerBeruf.SetKVBerufsschluessel(schluessel);
                partnerBeruf.SetKVBeruf(bezeichnung);
            }
            else
            {
                var beruf = "Unbekannt";
                var gefundenerSchluessel = BT_Berufkriterien.GetBerufsschluessel(beruf);
                // If this lookup fails as well, neither setter runs.
                if (!string.IsNullOrWhiteSpace(gefundenerSchluessel))
                {
                    partnerBeruf.SetKVBerufsschluessel(gefundenerSchluessel);
                    partnerBeruf.SetKVBeruf(beruf);
                }
            }
            // The null check covers the case where no Berufstaetigkeit exists; otherwise the
            // position in the job is set to employee.
            if (partnerBeruf.Berufstaetigkeit != null)
            {
                partnerBeruf.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
            }
            return partnerBeruf.Berufstaetigkeit;
        }

        /// <summary>
        /// füllt die Partneranschrift
        /// </summary>
        public BT_Partneranschrift GetPartneranschrift()
        {
            // The address is always typed as a private address, and its parts come from the
            // getters above.
            var partneranschrift = new BT_Partneranschrift
            {
                ArtID = BT_ST_Anschriftart.Privatanschrift,
                Adresszusatz = GetAdresszusatz(),
                Strasse = GetStraße(),
                Hausnummer = GetHausnummer(),
                Postleitzahl = GetPostleitzahl(),
                Ort = GetOrt(),
                Land = GetLand()
            };

            return partneranschrift;
        }

        /// <summary>
        /// Staatsangehörigkeit des Versicherten
        /// </summary>
        public BT_ST_Laenderkennzeichen GetStaatsangehoerigkeit()
        {
            // Nationality is not read from the row; it is always Germany.
            return BT_ST_Laenderkennzeichen.Deutschland_D;
        }
    }
}
