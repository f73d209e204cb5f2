using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Haftpflicht;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht
{
    /// <summary>
    /// Versteckt den Zugriff auf die BiPRO-Daten eines Produkts (<see cref="BT_Produkt"/>) hinter einem Facede.
    /// </summary>
    /// <remarks>
    /// Kann von plusProdukte geerbt und dort um produktspezifische Methoden ergänzt werden.
    /// </remarks>
    internal class BiPROZugriffProduktHaftpflicht : BiPROZugriffProdukt
    {
        #region construct

        /// <summary>
        /// Erstellt Zugriffe auf ein neues <see cref="BT_Produkt"/>. Für anderweitige Konvertierungen wird der Konstruktor als <c>public</c> bereitgestellt.
        /// Dadurch lassen sich später noch andere BiPRO-Akw-Bausteine ohne Umstand übergeben.
        /// </summary>
        /// <param name="produkt">Produktdaten</param>
        public BiPROZugriffProduktHaftpflicht(BT_Produkt produkt)
            : base(produkt)
        {
            // Keine eigenen Parameter
        }

        /// <summary>
        /// Erstellt Zugriffe auf ein neues <see cref="BT_Produkt"/> und überträgt die Angebotsdaten ohne sie zu hinterfragen.
        /// </summary>
        /// <param name="alterZugriff">Ein Produktfacade mit BiPRO-Daten aus einer vorherigen Anwendung</param>
        public BiPROZugriffProduktHaftpflicht(BiPROZugriffProdukt alterZugriff)
            : this(alterZugriff?.Produktdaten)
        {
            // The product comes from the old facade and the offer reference is copied over as is,
            // so both facades share the same offer.
            Angebotsdaten = alterZugriff.Angebotsdaten;
        }

        #endregion construct

        #region public


        /// <summary>
        /// Wurde ein Mengenrabat gewährt
        /// </summary>
        /// <returns>
        /// <c>True</c> falls <see cref="BT_EnumKonditionErweitert.Menge"/> vorhanden sind.
        /// </returns>
        public bool GetMengenNachlassGewährt()
        {
            // Only checks whether the quantity condition is present; its value is not read.
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Menge);
        }
        #endregion public

        #region internal
        /// <summary>
        /// Die ID des ersten versicherten Tiers
        /// </summary>
        /// <returns></returns>
        public string GetVersichertesTierID()
        {
            // Needs a liability coverage whose risk has an animal holder with at least one insured
            // animal. Only index 0 is read.
            return this.GetWagnis().Tierhalter.VersichertesTier[0].GegenstandID;
        }

        /// <summary>
        /// Liefert eine Liste mit allen Deckungen des aktuellen Produktes.
        /// </summary>
        /// <returns>Eine Liste mit Produktdaten</returns>
        internal IEnumerable<BT_Deckung> GetAlleDeckungen()
        {
            // Only elementary products that are coverages are returned; other kinds are skipped.
            // The sequence is lazy and is walked again on each enumeration.
            foreach (BT_Elementarprodukt elementarProdukt in Produktdaten.Elementarprodukt)
            {
                BT_Deckung aktuellesElementarProdukt = elementarProdukt as BT_Deckung;
                if (aktuellesElementarProdukt != null)
                {
                    yield return aktuellesElementarProdukt;
                }
            }
        }

        /// <summary>
        /// Returns a list of all affected Pferde
        /// </summary>
        /// <returns></returns>
        internal IEnumerable<BT_VersichertesTier> GetAllePferde()
        {
            // Returns every insured animal of the holder without filtering by kind. It needs a
            // liability risk with a holder, as the index-0 lookup does.
            foreach (BT_VersichertesTier tier in this.GetWagnis().Tierhalter.VersichertesTier)
            {
                yield return tier;
            }
        }

        /// <summary>
        /// Liefert das Haftpflichtwagnis aus dem Haftpflichtprodukt
        /// </summary>
        /// <returns>Das Wagnis</returns>
        internal BT_Haftpflichtwagnis GetHaftpflichtWagnis(string id)
        {
            // Resolves the activity by ID and returns null when it is missing or is not a
            // liability risk.
            return this.Angebotsdaten.GetAktivitätMitId(id) as BT_Haftpflichtwagnis;
        }


        /// <summary>
        /// Gibt die Wagnisart des aktuellen Wagnisses zurück
        /// </summary>
        /// <returns>Gibt die Wagnisart des Wagnisses zurück</returns>
        internal BT_EnumWagnisartBasis GetHaftpflichtWagnisArt()
        {
            // Null when the product has no liability coverage or that coverage references no risk.
            return this.GetWagnis()?.Wagnisart;
        }

        /// <summary>
        /// Household size is read only when the policyholder is a person; any other kind of partner,
        /// or a person without a household, gives null.
        /// </summary>
        internal BT_EnumHaushaltsartBasis GetHaushaltsgröße()
        {
            BT_Partner vn = this.Angebotsdaten.Angebotsdaten.GetVersicherungsnehmer();
            if (vn is BT_Person person)
            {
                return person.Haushalt?.Haushaltsart;
            }

            return null;
        }

        /// <summary>
        /// Returns 0 when the key-loss cover is absent or references no risk. It returns null when
        /// the referenced activity is not a liability risk, so callers must treat 0 and null
        /// differently.
        /// </summary>
        internal decimal? GetAnzahlSchlüsselverlustBerufFA()
        {
            BT_Deckung deckung = this.GetDeckungMitArtId(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415);
            if (deckung == null)
            {
                return 0;
            }
            if (deckung.VersichertesWagnis.Count < 1)
            {
                return 0;
            }

            return this.GetHaftpflichtWagnis(deckung.VersichertesWagnis[0].AktivitaetID)?.Wagnismenge;
        }

        /// <summary>
        /// Same rules as the professional key-loss count: 0 for a missing cover or no risk, null
        /// for an unresolved risk.
        /// </summary>
        internal decimal? GetAnzahlSchlüsselverlustEhrenamtFA()
        {
            BT_Deckung deckung = this.GetDeckungMitArtId(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustEhrenamt_0418);
            if (deckung == null)
            {
                return 0;
            }
            if (deckung.VersichertesWagnis.Count < 1)
            {
                return 0;
            }

            return this.GetHaftpflichtWagnis(deckung.VersichertesWagnis[0].AktivitaetID)?.Wagnismenge;
        }

        /// <summary>
        /// Gibt die Mitversicherungsarten am Haftpflichtwagnis zurück
        /// </summary>
        /// <returns></returns>
        internal IList<BT_ST_Mitversicherungsart> GetMitVersicherungsArten()
        {
            // Null when there is no liability risk or it has no private part. Callers then see
            // null, not an empty list.
            return GetWagnis()?.Privat?.Mitversicherungsart;
        }

        /// <summary>
        /// Gibt die Risikoklasse des Partners zurück falls vorhanden
        /// </summary>
        /// <returns></returns>
        internal BT_ST_Gefahrengruppe? GetRisikoklassePartner()
        {
            // The partner's risk group is read only when spouse co-insurance is set. It then also
            // needs a service liability coverage with an insured person.
            if (this.IstDeckungserweiterungDienstHaftpflichtPartner())
            {
                return this.GetDeckungMitArtId(BT_EnumDeckungBasis.Diensthaftpflicht_0403).VersichertePerson.Gefahrengruppe;
            }

            return null;
        }

        /// <summary>
        /// Gibt die Risikoklasse des Versicherungsnehmers zurück falls vorhanden
        /// </summary>
        /// <returns></returns>
        internal BT_ST_Gefahrengruppe? GetRisikoklasseVN()
        {
            // The policyholder's group is read only when no co-insurance list exists at all; an
            // empty list counts as present and gives null.
            if (this.GetMitVersicherungsArten() == null)
            {
                return this.GetDeckungMitArtId(BT_EnumDeckungBasis.Diensthaftpflicht_0403)?.VersichertePerson.Gefahrengruppe;
            }

            return null;
        }

        /// <summary>
        /// Der Selbstbehalt des Haftpflichtbausteins
        /// </summary>
        /// <returns>Den Pauschalen Selbstbehalt oder Null</returns>
        internal decimal? GetSelbstbehalt()
        {
            BT_Deckung haftpflichtDeckung = GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            // Only the flat deductible of the liability coverage is used. A missing coverage or a
            // missing flat entry gives null.
            return haftpflichtDeckung?.Selbstbeteiligung.Where(selbstbehalt => selbstbehalt.ArtID == BT_EnumSelbstbeteiligungBasis.PauschaleSelbstbeteiligung_01).FirstOrDefault()?.Wert;
        }

        /// <summary>
        /// Sucht Tier Einflussfaktoren für ein Tier
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal BT_TierEinflussfaktoren GetTierEinflussfaktoren(string id)
        {
            // Returns the first influence-factor block of the object; the object with this ID must
            // exist.
            foreach (BT_ZusaetzlicheGegenstandsdaten zusatzdaten in this.Angebotsdaten.GetGegenstandMitId(id).ZusaetzlicheGegenstandsdaten)
            {
                if (zusatzdaten is BT_TierEinflussfaktoren einflussfaktoren)
                {
                    return einflussfaktoren;
                }
            }
            return null;
        }

        /// <summary>
        /// Liefert die Versicherungssumme einer Deckung
        /// </summary>
        /// <returns>Den Wert der Versicherungssumme der Deckung</returns>
        internal decimal? GetVersicherungssumme()
        {
            // Reads the sum at product level, not from a single coverage.
            return Produktdaten.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        /// <summary>
        /// Liefert die Versicherungssumme einer Deckung mit der angegebenen ID
        /// </summary>
        /// <param name="gesuchteArtId">Die Artid der gesuchten Deckung</param>
        /// <returns>Den Wert der Versicherungssumme der Deckung</returns>
        internal decimal? GetVersicherungsummeMitArtId(BT_EnumDeckungBasis gesuchteArtId)
        {
            BT_Deckung deckung = GetDeckungMitArtId(gesuchteArtId);
            // The helper receives the coverage even when none matched the kind.
            return HoleWertAusVersicherungssummeOderLeistung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        /// <summary>
        /// Liefert das Wagnis aus der Haftpflichtdeckung
        /// </summary>
        /// <returns>Das Wagnis</returns>
        internal BT_Haftpflichtwagnis GetWagnis()
        {
            // The risk is always taken from the first risk reference of the liability coverage;
            // further references are not read here.
            BT_Deckung deckung = this.GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            if (deckung == null) { return null; }
            if (deckung.VersichertesWagnis.Count < 1) { return null; }

            return this.GetHaftpflichtWagnis(deckung.VersichertesWagnis[0].AktivitaetID);
        }

        /// <summary>
        /// Gibt die Wagnismenge des Wagnisses wieder
        /// </summary>
        /// <returns></returns>
        internal decimal? GetWagnisMenge()
        {
            return this.GetWagnis()?.Wagnismenge;
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung ausrüstung des Arbeitsgeberd (0414) handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungAusrüstungDesArbeitgebersEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414);
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung Dienst-Hpfl. Partner handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungDienstHaftpflichtPartner()
        {
            // The nullable comparison turns a missing list into false.
            if (GetMitVersicherungsArten()?.Contains(BT_ST_Mitversicherungsart.InHaeuslicherGemeinschaft_01) == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um eine beitragsfreie Deckungserweiterung Dienst-Hpfl. Partner handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungDienstHaftpflichtPartnerBeitragsfrei()
        {
            // Returns on the first service liability coverage once spouse co-insurance is present.
            // Only that coverage's payment mode decides; without such coverages the result is
            // false.
            foreach (BT_Deckung deckung in GetAlleDeckungenMitArtId(BT_EnumDeckungBasis.Diensthaftpflicht_0403))
            {
                if (GetMitVersicherungsArten()?.Contains(BT_ST_Mitversicherungsart.InHaeuslicherGemeinschaft_01) == true)
                {
                    return deckung.GetZahlweise() == BT_ST_Zahlungsweise.Beitragsfrei_9;
                }
            }

            return false;
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung Forderungsausfalldeckung (0408) handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungForderungsausfallEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Forderungsausfalldeckung_0408);
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung KomfortPlus (0416) handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungKomfortPlusEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.KomfortPlus_0416);
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung Reitbeteiligung handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungReitbeteiligungEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.Reitbeteiligung);
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung Schlüsselverlust (0415) handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungSchlüsselverlustBerufEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415);
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung Schlüsselverlust Ehrenamt (0418) handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungSchlüsselverlustEhrenamtFAEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustEhrenamt_0418);
        }

        /// <summary>
        /// Prüft ob es sich um eine Deckungserweiterung Schlüsselverlust Privat (0412) handelt
        /// </summary>
        /// <returns></returns>
        internal bool IstDeckungserweiterungSchlüsselverlustPrivatEnthalten()
        {
            return this.IstDeckungMitArtIdVorhanden(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustPrivat_0412);
        }

        /// <summary>
        /// Prüft ob es sich um eine DienstHaftpflicht
        /// </summary>
        /// <returns></returns>
        internal bool IstDienstHaftpflicht()
        {
            return this.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Diensthaftpflicht_0403);
        }

        /// <summary>
        /// Prüft ob es sich um eine HundeHaftpflicht
        /// </summary>
        /// <returns></returns>
        internal bool IstHundeHaftpflicht()
        {
            BT_Deckung deckung = this.GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            if (deckung == null)
            {
                return false;
            }
            foreach (BT_VersichertesWagnis wagnis in deckung.VersichertesWagnis)
            {
                // Every referenced activity must resolve to a liability risk. The kind compared is
                // that of the risk being looped over.
                if (this.GetHaftpflichtWagnis(wagnis.AktivitaetID).Tierhalter != null && this.GetHaftpflichtWagnis(wagnis.AktivitaetID).Wagnisart == BT_EnumWagnisartBasis.HundMengeneinheitAnzahl_3001)
                {
                    return true;
                }
            }
            return false;
        }

        internal int GetAnzahlHaftpflichtDeckungen()
        {
            // The single lookup only guards for presence; the count covers all liability
            // coverages.
            BT_Deckung deckung = this.GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            if (deckung != null)
            {
                return this.GetAlleDeckungenMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401).Count;
            }
            return 0;
        }

        internal ICollection<BT_Deckung> GetAlleHaftpflichtDeckungen()
        {
            // Null, not an empty collection, when there is no liability coverage.
            BT_Deckung deckung = this.GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            if (deckung != null)
            {
                return this.GetAlleDeckungenMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            }

            return null;
        }

        /// <summary>
        /// Prüft ob es sich um eine PferdeHaftpflicht
        /// </summary>
        /// <returns></returns>
        internal bool IstPferdeHaftpflicht()
        {
            BT_Deckung deckung = this.GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            if (deckung == null)
            {
                return false;
            }
            foreach (BT_VersichertesWagnis wagnis in deckung.VersichertesWagnis)
            {
                // Same pattern as the dog check, but compared against the riding and draught
                // animal kind.
                if (this.GetHaftpflichtWagnis(wagnis.AktivitaetID).Tierhalter != null && this.GetHaftpflichtWagnis(wagnis.AktivitaetID).Wagnisart == BT_EnumWagnisartBasis.ReitUndZugtiereMengeneinheit_3010)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es sich um eine PrivatHaftpflicht
        /// </summary>
        /// <returns></returns>
        internal bool IstPrivatHaftpflicht()
        {
            BT_Deckung deckung = this.GetDeckungMitArtId(BT_EnumDeckungBasis.Haftpflicht_0401);
            if (deckung == null) { return false; }
            foreach (BT_VersichertesWagnis wagnis in deckung.VersichertesWagnis)
            {
                // Any referenced risk with a private part makes this a private liability.
                if (this.GetHaftpflichtWagnis(wagnis.AktivitaetID).Privat != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Setzt den Netto-Beitrag einer Deckung auf einen bestimmten Wert
        /// </summary>
        /// <param name="deckungsArt"></param>
        /// <param name="beitrag"></param>
        internal void SetzeBeitragFürDeckung(BT_EnumDeckungBasis deckungsArt, decimal beitrag)
        {
            // Jetzt das Beitragsfeld beschreiben
            BT_Deckung deckung = this.GetDeckungMitArtId(deckungsArt);
            // The coverage of the given kind is handed to the building-block facade, which writes
            // the premium.
            BiPROZugriffProduktbaustein beitragszugriff = new BiPROZugriffProduktbaustein(deckung);
            // The premium is always stored as annual, paid in advance; callers must pass an annual
            // amount.
            beitragszugriff.SetNettoBeitrag(beitrag, BT_ST_Zahlungsweise.Jaehrlich_1);
        }

        /// <summary>
        /// Setzt den Haftpflicht-Grundbeitrag auf einen bestimmten Wert
        /// </summary>
        /// <param name="grundbeitrag"></param>
        internal void SetzeGrundBeitrag(decimal grundbeitrag)
        {
            SetzeBeitragFürDeckung(BT_EnumDeckungBasis.Haftpflicht_0401, grundbeitrag);
        }

        #endregion internal
    }
}
