/*
 * Wraps one BiPRO product component together with the policyholder person taken from the tariff's
 * TAA access, giving typed read and write access to premiums, taxes, conditions, dates and
 * policyholder details. All reads and writes go straight to the wrapped model objects, with no
 * copies kept here. Premiums are keyed by payment method plus premium type, while taxes live only
 * inside the gross total premium of a payment method, so every tax lookup or creation goes through
 * that premium first. The premium and tax setters create missing entries with euro currency. The
 * policyholder address accessors assume at least one address exists, and the bank account setters
 * do nothing when no premium-payment account is present.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Tarifierung
{
    /// <summary>
    /// Abstract base class: on top of the public accessors, derived classes also get
    /// GetWertEinerKondition and SetWertEinerKondition as protected helpers.
    /// </summary>
    public abstract class BiPROZugriffProduktbaustein : IBiPROZugriffProduktbaustein
    {
        /// <summary>
        /// Policyholder person read once in the constructor from TaaZugriff. The field is never
        /// reassigned, so every policyholder accessor keeps working on the object returned at
        /// construction.
        /// </summary>
        private BT_Person versicherungsNehmer;

        /// <summary>
        /// BiPRO-Datenmodell des Produktbausteins
        /// </summary>
        public BT_Produktbaustein Produktbaustein { get; }

        /// <summary>
        /// Zugriff auf die TAA des Tarifs 
        /// </summary>
        public IBiPROZugriffTAA TaaZugriff { get; }

        /// <summary>
        /// Erstellt ein wieder verwendbares Zugriffsmodell für einen Produktbaustein
        /// </summary>
        /// <param name="taaZugriff">TAA-Zugriff des Tarifs</param>
        public BiPROZugriffProduktbaustein(BT_Produktbaustein produktbaustein, IBiPROZugriffTAA taaZugriff)
        {
            // A null product component is rejected up front because nearly every accessor below
            // dereferences Produktbaustein without checking it.
            if (produktbaustein == null) throw new ArgumentNullException(nameof(produktbaustein));
            TaaZugriff = taaZugriff;
            Produktbaustein = produktbaustein;
            // HatDerVersicherungsnehmerEineAdresse is the only policyholder accessor that checks
            // this value for null; all the others dereference it directly.
            versicherungsNehmer = TaaZugriff.GetVersicherungsnehmerAlsPerson();
        }

        /// <summary>
        /// A premium counts as usable only when it exists and has ArtID, Betrag and Zahlungsweise
        /// set. Currency and attached taxes are not checked.
        /// </summary>
        public static bool IstGültigerBeitrag(BT_Beitrag beitrag)
        {
            return beitrag != null
                && beitrag.ArtID != null
                && beitrag.Betrag != null
                && beitrag.Zahlungsweise != null;
        }

        /// <summary>
        /// Same idea for a tax: ArtID, Betrag and Satz must all be non-null. Land and Waehrung are
        /// not looked at.
        /// </summary>
        public static bool IstGültigeSteuer(BT_Steuer steuer)
        {
            if (steuer == null) return false;
            return steuer.ArtID != null
                && steuer.Betrag != null
                && steuer.Satz != null;
        }

        /// <summary>
        /// Gibt einen Betrag eines Beitrags anhand einer Zahlungsweise zurück
        /// Nur Beträge sind geliefert, die aus dem Berechnungsergebnis stammen.
        /// </summary>
        /// <param name="zahlweise">Zahlungsweise, für die Beitragsinformationen gefunden werden sollen</param>
        /// <returns>Beitragsobjekt oder null, wenn nicht gefunden</returns>
        public BT_Beitrag GetBeitrag(BT_ST_Zahlungsweise? zahlweise, BT_EnumBeitragBasis beitragsArt)
        {

            // A null payment method is rejected with NotSupportedException instead of being
            // matched, because the lookup compares against a concrete value.
            if (zahlweise == null)
            {
                throw new NotSupportedException();
            }
            // Lookup only; unlike SetBeitrag, no premium is created when nothing matches.
            return FindeBeitrag(zahlweise.Value, beitragsArt);
        }

        /// <summary>
        /// The tax is searched only inside the gross total premium (GesamtbeitragGemaessInkl_01)
        /// for this payment method. Null comes back when either that premium or a tax of the given
        /// type is missing.
        /// </summary>
        public BT_Steuer GetSteuer(BT_ST_Zahlungsweise? zahlweise, BT_ST_Steuerart steuerArt = BT_ST_Steuerart.Versicherungsteuer_1)
        {
            if (zahlweise == null)
            {
                throw new NotSupportedException();
            }
            return FindeSteuer(zahlweise.Value, steuerArt);
        }

        public bool IstKonditionVorhanden(BT_EnumKonditionBasis artId)
        {
            return Produktbaustein.Kondition.Any(kondition => kondition.ArtID == artId);
        }

        public BT_Kondition GetKondition(BT_EnumKonditionBasis artId)
        {
            // Returns the first condition with this ArtID and ignores later duplicates, whereas
            // LöscheKondition and SetWertEinerKondition act on every match.
            return Produktbaustein.Kondition.Where(kondition => kondition.ArtID == artId).FirstOrDefault();
        }

        /// <summary>
        /// Gibt alle Konditionen des Baustein zurück.
        /// </summary>
        /// <returns>Listenobjekt, welches in der Datenbasis liegt</returns>
        public List<BT_Kondition> GetKonditionen()
        {
            return Produktbaustein.Kondition;
        }

        public void LöscheKondition(BT_EnumKonditionBasis artId)
        {
            // Removes every condition with this ArtID, not just the first, directly from the
            // product component's list.
            Produktbaustein.Kondition.RemoveAll(kondition => kondition.ArtID == artId);
        }
        #region Versicherungsnehmer
        /// <summary>
        /// Prüft, ob der Versicherungsnehmer eine Adresse haben
        /// </summary>
        /// <returns>true: es existiert eine postalische Adresse, ansonsten false</returns>
        public bool HatDerVersicherungsnehmerEineAdresse()
        {
            // Guard for the address accessors below. Those call First(), which throws
            // InvalidOperationException on an empty address list.
            return versicherungsNehmer != null && versicherungsNehmer.Anschrift != null && versicherungsNehmer.Anschrift.Count > 0;
        }

        /// <summary>
        /// Gibt den Anredeschlüssel zurück, der aktuell im BiPRO-Produktbaustein 
        /// für den Antragsteller angegeben wurde.
        /// </summary>
        public BT_ST_Anredeschluessel? GetAnredeDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Anrede;
        }
        /// <summary>
        /// Setzt den Anredeschlüssel im BiPRO-Produktbaustein
        /// </summary>
        /// <param name="anrede">neuer Anredeschlüssel</param>
        public void SetAnredeDesVersicherungsNehmers(BT_ST_Anredeschluessel? anrede)
        {
            versicherungsNehmer.SetAnrede(anrede.ToString());
        }
        public string GetTitelDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Titel;
        }
        public void SetTitelDesVersicherungsNehmers(string titel)
        {
            versicherungsNehmer.Titel = titel;
        }
        public string GetVornameDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Vorname;
        }

        public void SetVornameDesVersicherungsNehmers(string vorname)
        {
            versicherungsNehmer.Vorname = vorname;
        }

        public string GetNachnameDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Name;
        }
        public void SetNachnameDesVersicherungsNehmers(string nachname)
        {
            versicherungsNehmer.Name = nachname;
        }
        public string GetStrasseDesVersicherungsNehmers()
        {
            // All street, house number, postcode and town accessors read and write only the first
            // address in the list.
            return versicherungsNehmer.Anschrift.First().Strasse;
        }
        public void SetStrasseDesVersicherungsNehmers(string strasse)
        {
            versicherungsNehmer.Anschrift.First().Strasse = strasse;
        }
        public string GetHausnummerDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Anschrift.First().Hausnummer;
        }
        public void SetHausnummerDesVersicherungsNehmers(string hausnummer)
        {
            versicherungsNehmer.Anschrift.First().Hausnummer = hausnummer;
        }
        public string GetPlzDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Anschrift.First().Postleitzahl;
        }
        public void SetPlzDesVersicherungsNehmers(string plz)
        {
            versicherungsNehmer.Anschrift.First().Postleitzahl = plz;
        }
        public string GetWohnortDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Anschrift.First().Ort;
        }
        public void SetWohnortDesVersicherungsNehmers(string ort)
        {
            versicherungsNehmer.Anschrift.First().Ort = ort;
        }

        public DateTime? GetGeburtsdatumDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Geburtsdatum_DateTime;
        }
        public void SetGeburtsdatumDesVersicherungsNehmers(DateTime? datum)
        {
            versicherungsNehmer.Geburtsdatum_DateTime = datum;
        }

        public BT_ST_Laenderkennzeichen? GetStaatsangehörigkeitDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Staatsangehoerigkeit;
        }
        public void SetStaatsangehörigkeitDesVersicherungsNehmers(BT_ST_Laenderkennzeichen? land)
        {
            versicherungsNehmer.Staatsangehoerigkeit = land;
        }

        public string GetBerufDesVersicherungsNehmers()
        {
            return versicherungsNehmer.GetBeruf();
        }
        public void SetBerufDesVersicherungsNehmers(string beruf)
        {
            versicherungsNehmer.SetBeruf(beruf);
        }

        public string GetTelefonPrivatDesVersicherungsNehmers()
        {
            return versicherungsNehmer.Telefon_privat();
        }
        public void SetTelefonPrivatDesVersicherungsNehmers(string telefon)
        {
            versicherungsNehmer.SetTelefonPrivat(telefon);
        }
        public string GetEMailDesVersicherungsNehmers()
        {
            return versicherungsNehmer.EMail_privat();
        }
        public void SetEMailDesVersicherungsNehmers(string email)
        {
            versicherungsNehmer.SetEMailfuerWerbeeinwilligung(email);
        }
        public string GetIBANPrämienzahlungskontoDesVN()
        {
            // Only the premium-payment account (Praemienzahlungskonto_01) is consulted. Null comes
            // back when the person has no such account.
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                return bankverbindung.IBAN;
            }
            return null;
        }
        public void SetIBANPrämienzahlungskontoDesVN(string iban)
        {
            // If no premium-payment account exists, the value is discarded and no account is
            // created. The other bank setters behave the same way.
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                bankverbindung.IBAN = iban;
            }
        }
        public bool? GetEinzugsermächtigungPrämienzahlungskontoDesVN()
        {
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                return bankverbindung.Einzugsermaechtigung;
            }
            return null;
        }
        public void SetEinzugsermächtigungPrämienzahlungskontoDesVN(bool? einzugsermächtigung)
        {
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                bankverbindung.Einzugsermaechtigung = einzugsermächtigung;
            }
        }
        public string GetKreditinstitutPrämienzahlungskontoDesVN()
        {
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                return bankverbindung.Institut;
            }
            return null;
        }
        public void SetKreditinstitutPrämienzahlungskontoDesVN(string institut)
        {
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                bankverbindung.Institut = institut;
            }
        }
        public string GetBicPrämienzahlungskontoDesVN()
        {
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                return bankverbindung.BIC;
            }
            return null;
        }
        public void SetBicPrämienzahlungskontoDesVN(string bic)
        {
            BT_Bankverbindung bankverbindung = versicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01);
            if (bankverbindung != null)
            {
                bankverbindung.BIC = bic;
            }
        }

        #endregion

        /// <summary>
        /// Writes one premium amount and creates the entry for this payment method and premium type
        /// if it is missing.
        /// </summary>
        public void SetBeitrag(decimal? beitrag, BT_ST_Zahlungsweise? zahlweise, BT_EnumBeitragBasis beitragsArt)
        {
            // Defaulwert, damit immer ein Betrag gesetzt ist
            if (beitrag == null)
            {
                beitrag = 0.0m;
            }

            // Example: SetBeitrag(null, some payment method, Nettobeitrag_ZuZahlender_02) stores
            // Betrag 0 in a new or existing net premium entry. A null payment method throws before
            // anything is created.
            if (zahlweise == null)
            {
                throw new NotSupportedException();
            }

            BT_Beitrag beitragsObjekt = FindeOderErstelleNeuenBeitrag(zahlweise.Value, beitragsArt);
            // Only Betrag is overwritten; the ArtID, Zahlungsweise and Waehrung of an existing
            // entry stay as they were.
            beitragsObjekt.Betrag = beitrag;          
        }

        /// <summary>
        /// Convenience wrappers that fix the premium type: gross total here, net payable in
        /// SetNettoBeitrag.
        /// </summary>
        public void SetBruttoBeitrag(decimal beitrag, BT_ST_Zahlungsweise zahlweise)
        {
            SetBeitrag(beitrag, zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        internal void SetNettoBeitrag(decimal beitrag, BT_ST_Zahlungsweise zahlweise)
        {
            SetBeitrag(beitrag, zahlweise, BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }

        /// <summary>
        /// If the gross total premium for this payment method is missing, it is created too, with a
        /// null amount, because taxes are stored under that premium.
        /// </summary>
        internal void SetSteuernFürZahlweise(decimal? steuerbetrag, decimal? steuersatz, BT_ST_Zahlungsweise? zahlweise, BT_ST_Steuerart steuerArt = BT_ST_Steuerart.Versicherungsteuer_1)
        {
            if (zahlweise == null)
            {
                throw new NotSupportedException();
            }
            BT_Steuer steuerObjekt = FindeOderErstelleNeueSteuer(zahlweise.Value, steuerArt);
            // Null amounts or rates are written as given, so such a tax then fails
            // IstGültigeSteuer.
            steuerObjekt.Betrag = steuerbetrag;
            steuerObjekt.Satz = steuersatz;
        }

        /// <summary>
        /// Scans the conditions in list order and uses the first one with this ArtID whose Wert is
        /// set. Matches with a null Wert are skipped, and null is returned when nothing qualifies.
        /// </summary>
        protected decimal? GetWertEinerKondition(BT_EnumKonditionBasis artIdKondition)
        {
            int vertragslaufzeitInJahren = -1;

            foreach (var kondition in Produktbaustein.Kondition)
            {
                if (kondition.ArtID == artIdKondition
                    && kondition.Wert != null)
                {
                    if (kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag)
                    {
                        return kondition.Wert * vertragslaufzeitInJahren;
                    }

                    return kondition.Wert;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the value on every condition with this ArtID. If none matches, nothing is added, so
        /// the value is silently lost.
        /// </summary>
        protected void SetWertEinerKondition(BT_EnumKonditionBasis artIdKondition, decimal wert)
        {
            foreach (var kondition in Produktbaustein.Kondition)
            {
                if (kondition.ArtID == artIdKondition)
                    kondition.Wert = wert;
            }
        }

        private BT_Beitrag FindeBeitrag(BT_ST_Zahlungsweise zahlweise, BT_EnumBeitragBasis beitragsArt)
        {
            // Payment method and premium type must both match. When there are duplicates, the
            // first one in list order wins.
            return Produktbaustein.Beitrag
                .Where(beitrag => beitrag.Zahlungsweise == zahlweise && beitrag.ArtID == beitragsArt)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gibt einen bestehenden Beitrag anhand der Zahlungsweise zurück und erstellt einen neuen, wenn nicht vorhanden.
        /// Zeit- und speicherplatzintensiv!
        /// </summary>
        /// <param name="zahlweise">gibt die Zahlungsweise der Beitragsberechnung an</param>
        private BT_Beitrag FindeOderErstelleNeuenBeitrag(BT_ST_Zahlungsweise zahlweise, BT_EnumBeitragBasis beitragsArt)
        {
            // Searching before creating keeps a single entry per payment method and premium type
            // when setters are called repeatedly.
            var beitrag = FindeBeitrag(zahlweise, beitragsArt);
            if (beitrag == null)
            {
                // The new premium gets an empty tax list so FindeOderErstelleNeueSteuer can append
                // to it directly. Betrag stays null until the caller sets it.
                beitrag = new BT_Beitrag()
                {
                    ArtID = beitragsArt,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Zahlungsweise = zahlweise,
                    Betrag = null,
                    Steuer = new BT_List<BT_Steuer>()
                };
                // Added to the product component's own list, so the new premium is part of the
                // model immediately.
                Produktbaustein.Beitrag.Add(beitrag);
            }
            return beitrag;
        }

        private BT_Steuer FindeOderErstelleNeueSteuer(BT_ST_Zahlungsweise zahlweise, 
            BT_ST_Steuerart steuerArt)
        {
            var steuer = FindeSteuer(zahlweise, steuerArt);
            if (steuer == null)
            {
                // Taxes are always attached to the gross total premium of the payment method,
                // regardless of which premium type the caller works with elsewhere.
                var beitrag = FindeOderErstelleNeuenBeitrag(zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                steuer = new BT_Steuer()
                {
                    ArtID = steuerArt,
                    Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Betrag = null,
                    Satz = null
                };
                // Appending here means the next FindeSteuer call for the same payment method and
                // tax type finds this object instead of creating another.
                beitrag.Steuer.Add(steuer);
            }
           
            return steuer;
        }

        private BT_Steuer FindeSteuer(BT_ST_Zahlungsweise zahlweise, BT_ST_Steuerart steuerArt)
        {
            // Without a gross total premium for this payment method, there is nowhere a tax could
            // be stored, so null is returned.
            var beitrag = FindeBeitrag(zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            if (beitrag == null)
            {
                return null;
            }
            // When several taxes share the type, the first in the list is returned.
            return beitrag.Steuer.Where(steuer => steuer.ArtID == steuerArt).FirstOrDefault();
        }

        public string GetBezeichnung()
        {
            return Produktbaustein.Bezeichnung;
        }

        /// <summary>
        /// Tarifgeneration and TarifDatum read and write the same Tarifdatum_DateTime property, so
        /// setting one changes the value returned by the other.
        /// </summary>
        public DateTime? GetTarifgeneration()
        {
            return Produktbaustein.Tarifdatum_DateTime;
        }


        public void SetTarifgeneration(DateTime? datum)
        {
            Produktbaustein.Tarifdatum_DateTime = datum;
        }

        public DateTime? GetVersicherungsBeginn()
        {
            return Produktbaustein.Beginn_DateTime;   
        }
        public void SetVersicherungsBeginn(DateTime? datum)
        {
            Produktbaustein.Beginn_DateTime = datum;
        }

        public DateTime? GetVersicherungsAblauf()
        {
            return Produktbaustein.Ablauf_DateTime;
        }

        public void SetVersicherungsAblauf(DateTime? versicherungsablauf)
        {
            Produktbaustein.Ablauf_DateTime = versicherungsablauf;
        }

        /// <summary>
        /// Gibt den Tarifstichtag zurück.
        /// </summary>
        public DateTime? GetTarifDatum()
        {
            return Produktbaustein.Tarifdatum_DateTime;
        }

        public void SetTarifDatum(DateTime? tarifdatum)
        {
            Produktbaustein.Tarifdatum_DateTime = tarifdatum;
        }

        /// <summary>
        /// Returns the stored BT_Dauer object as it is; no conversion to a number of years happens
        /// here.
        /// </summary>
        public BT_Dauer GetLaufzeitJahre()
        {
            return Produktbaustein.Dauer;
        }
    }
}
