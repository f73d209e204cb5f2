/*
 * Extends the life-insurance logic inherited from BT_LebenBasis with occupational-pension (bAV)
 * handling for one BT_Geschaeftsvorgang. It reads the implementation path and financing form,
 * builds the product tree on demand (Verkaufsprodukt, Produkt, main insurance), and places the
 * insured person, co-insured person, employer, contact person and policyholder into PartnerListe.
 * Several getters create missing structures as a side effect, so calling BavProdukt,
 * BavElementarProdukt, GetZusage or VP can change the data. Static helpers read pension amounts,
 * survivor pensions, Taldaza contributions and past-service factors from a BT_Zusage.
 * BerechneBarwerte runs an external exe, waits for its XML file to change, and then reads it
 * through a BelegeBarwert delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.SteuerRechner;
using System.Diagnostics;
using System.IO;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavBasis
{
    /// <summary>
    /// Adds bAV-specific rules on top of BT_LebenBasis. The data it works on is the inherited TAA,
    /// PartnerListe, Daten and Analyse. Most instance methods assume a TAA exists, or else return
    /// null.
    /// </summary>
    public class BT_BavBasis : BT_LebenBasis
    {
        #region Konstruktoren

        public BT_BavBasis() 
            : base()
        {
            // Each new instance starts without an outsourcing flag, whatever the data holds.
            // Callers that need it must set IstAuslagerung afterwards.
            IstAuslagerung = false;
        }

        public BT_BavBasis(BT_Geschaeftsvorgang daten) 
            : base(daten)
        {
            // Same default as the parameterless constructor. The passed process data does not set
            // this flag.
            IstAuslagerung = false;
        }
        #endregion

        #region Bereichseigenschaften

        // Eigenschaft(en) aus Bipro.Leben.BT_BAV

        /// <summary>
        /// gibt den Durchführungsweg der bAV direkt als nullable BT_ST_Durchfuehrungsweg zurück.
        /// </summary>
        public BT_ST_Durchfuehrungsweg? Durchfuehrungsweg
        {
            get
            {
                // Reads the existing LebenProdukt without creating anything. With no product or no
                // BAV part, the result is null.
                BT_Produkt produkt = LebenProdukt;
                if (produkt != null && produkt.BAV != null)
                    return produkt.BAV.Durchfuehrungsweg;

                return null;
            }
        }

        /// <summary>
        /// gibt die Finanzierungsform der bAV direkt als nullable BT_ST_Finanzierungsform zurück.
        /// </summary>
        public BT_ST_Finanzierungsform? Finanzierungsform
        {
            get
            {
                // Unlike Durchfuehrungsweg, this goes through BavProdukt. BavProdukt adds a
                // Verkaufsprodukt, a Produkt and a main insurance to TAA when they are missing, so
                // reading this property can change the data. Without a TAA, BavProdukt returns
                // null and so does this property.
                BT_BAV bav = BavProdukt()?.BAV;
                if (bav != null)
                    return bav.Finanzierungsform;

                return null;
            }
        }

        /// <summary>
        /// prüft, ob für den geschäftsvorgang Direktversicherung als Durchführungsweg hinterlegt ist.
        /// </summary>
        public bool IstDirektversicherung
        {
            // A null Durchfuehrungsweg compares unequal to every enum value, so this flag and the
            // four below are all false when there is no product or no BAV part.
            get { return Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung; }
        }

        /// <summary>
        /// prüft, ob für den geschäftsvorgang Pensionskasse als Durchführungsweg hinterlegt ist.
        /// </summary>
        public bool IstPensionskasse
        {
            get { return Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse; }
        }

        /// <summary>
        /// prüft, ob für den geschäftsvorgang Unterstützungskasse als Durchführungsweg hinterlegt ist.
        /// </summary>
        public bool IstUKasse
        {
            get { return Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse; }
        }

        /// <summary>
        /// prüft, ob für den geschäftsvorgang Pensionszusage als Durchführungsweg hinterlegt ist.
        /// </summary>
        public bool IstPensionszusage
        {
            get { return Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage; }
        }

        /// <summary>
        /// prüft, ob für den geschäftsvorgang Pensionsfonds als Durchführungsweg hinterlegt ist.
        /// </summary>
        public bool IstPensionsfonds
        {
            get { return Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds; }
        }

        /// <summary>
        /// prüft/setzt, ob der Geschäftsvert eine bAV-Auslagerung enthält
        /// </summary>
        public virtual bool IstAuslagerung { get; set; }

        #endregion

        #region Bereichsmethoden
        /// <summary>
        /// Überschrieben für Sonderfall BAV (1.mögliche Person für alle weiteren Datenübernahmen)
        /// </summary>
        /// <returns></returns>
        public override BT_Person LieferePersonFuerDatenuebernahme()
        {
            // When a TAA exists, only the main insurance's insured person, looked up in
            // PartnerListe, is used. If there is no main insurance, the result is null without
            // falling back to Analyse. Analyse is consulted only when TAA is null.
            if (TAA != null)
            {
                BT_Elementarprodukt hv = LebenElementarProduktHV;
                if (hv != null)
                    return hv.GetVersichertePerson(PartnerListe);
            }
            else if (Analyse != null)
                return Analyse.GetKunde();

            return null;
        }

        /// <summary>
        /// Gibt GV-Daten für Steuerrechner zurück
        /// </summary>
        /// <returns></returns>
        public override BT_Geschaeftsvorgang LiefereGeschaeftsvorgangMitKunden()
        {
            // The base result is cast directly, so it must be a BT_Antrag, or an
            // InvalidCastException is thrown.
            BT_Antrag antrag = (BT_Antrag)base.LiefereGeschaeftsvorgangMitKunden();
            // Picks the first legal person in PartnerListe that has at least one partner relation
            // of type Arbeitgeber_19. The as-cast leaves null when there is none.
            BT_JuristischePerson arbeitgeber = PartnerListe.
                FirstOrDefault(x => x is BT_JuristischePerson &&
                    x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19)) as BT_JuristischePerson;

            if (arbeitgeber != null)
            {
                // The employer, and below at most one contact person that Daten holds for that
                // employer, are appended to the returned process's partners. Without an employer,
                // neither is added.
                antrag.Partner.Add(arbeitgeber);

                //Ausnahme, da einmal ein abweichender Ansprechpartner zu den VeDa-Arbeitgeberdaten hinterlegt werden kann
                BT_Person ap = Daten.GetAnsprechpartner(arbeitgeber.PartnerID).FirstOrDefault();
                if (ap != null)
                    antrag.Partner.Add(ap);
            }

            return antrag;
        }

        /// <summary>
        /// schreibt die Daten aus dem übergebenen Geschaeftsvorgang in die aktuellen Daten,
        /// aber mit den hier hinterlegten Besonderheiten wegen der bAV
        /// </summary>
        /// <param name="geschaeftsvorgang"></param>
        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang geschaeftsvorgang)
        {
            //VP auslesen
            BT_Person vp = null;
            BT_JuristischePerson arbeitgeber = null;

            // Only an application supplies a person here. For a BT_Analyse, vp stays null, and the
            // later employer and contact-person steps are skipped.
            if (geschaeftsvorgang is BT_Antrag)
            {
                vp = GetUebergebenePerson((BT_Antrag)geschaeftsvorgang);
            }

            // Customer data is taken over when the passed person is not yet in PartnerListe
            // (compared by PartnerID), or whenever the source is an analysis. If the person is
            // already present, arbeitgeber stays null for the rest of the method.
            if ((vp != null && !PartnerListe.Any(x => x.PartnerID == vp.PartnerID)) ||
                geschaeftsvorgang is BT_Analyse)//#23241//#23583
            {
                base.SetzeKundeAusGeschaeftsvorgang(geschaeftsvorgang);

                // The main insurance's insured-person reference is replaced by a new one that
                // points at the adopted person's PartnerID.
                if (LebenElementarProduktHV != null && vp != null)
                {
                    LebenElementarProduktHV.VersichertePerson = new BT_VersichertePerson();
                    LebenElementarProduktHV.VersichertePerson.PartnerID = vp.PartnerID;
                }

                // The as-cast drops an employer entry that is not a legal person, so only a
                // BT_JuristischePerson gets registered through SetArbeitgeber.
                if (vp != null)
                    arbeitgeber = geschaeftsvorgang.GetArbeitgeber(vp.PartnerID).FirstOrDefault() as BT_JuristischePerson;

                if (arbeitgeber != null)
                {
                    Daten.SetArbeitgeber(vp, arbeitgeber);
                }
            }

            // For a Unterstützungskasse, the policyholder is a newly built placeholder fund with a
            // fresh Guid. Otherwise it is the employer found above, which is null when the
            // adoption block did not run or found none.
            if (Antrag != null)
            {
                if (IstUKasse)
                {
                    BT_JuristischePerson uKasse = GetUkasseAlsJuristischePerson();
                    Antrag.SetVersicherungsNehmer(uKasse);
                }
                else
                    Antrag.SetVersicherungsNehmer(arbeitgeber);
            }

            if (geschaeftsvorgang != null && arbeitgeber != null)
            {
                // The contact person is copied from the source process only when an employer was
                // found, and only the first one.
                BT_Person ansprechpartner = geschaeftsvorgang.GetAnsprechpartner(arbeitgeber.PartnerID).FirstOrDefault();

                if (ansprechpartner != null)
                    Daten.SetAnsprechpartner(arbeitgeber, ansprechpartner);
            }

            #region §51d Berechnung Besonderheiten

            //hier die grundlegenden Anpassungen für die Berechnung nach § 51d

            //bei Gehaltsumwandlung keine BdSt-Berechnung.
            if (vp != null && vp.Einkommenssteuer != null && IstPensionszusage)
            {
                if (vp.Einkommenssteuer.Betrachtungsweise == BT_ST_Zahlungsweise.Gewichtung_09)
                    vp.Einkommenssteuer.Betrachtungsweise = null;

                vp.Einkommenssteuer.Lohnsteuerklasse = null;
                vp.Einkommenssteuer.LohnsteuerFaktor = null;
            }
            else if (vp != null && vp.Einkommenssteuer != null)
            {
                vp.Einkommenssteuer.NaeherungsrechnungDurchZVE = null;
                vp.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz = null;
            }
            #endregion
        }

        /// <summary>
        /// liefert das erste Produkt des ersten Verkaufsproduktes
        /// Erstellt Verkaufsprodukt, Produkt und Hauptversicherung, falls keine vorhanden
        /// </summary>
        /// <returns></returns>
        public BT_Produkt BavProdukt()
        {
            // Without a TAA, nothing is created and null is returned. Otherwise the first
            // Verkaufsprodukt, its first BT_Produkt and a main insurance are each created if
            // missing, so repeated calls reuse the same objects.
            if (TAA == null)
                return null;

            BT_Verkaufsprodukt verkaufsProdukt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsProdukt == null)
            {
                // New structures get a fresh Guid string as ID, so two separately created ones
                // never share an ID.
                verkaufsProdukt = new BT_Verkaufsprodukt() { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(verkaufsProdukt);
            }

            // OfType skips product entries of other types, so a list that holds only other product
            // types still gets a new BT_Produkt added.
            BT_Produkt produkt = verkaufsProdukt.Produkt.OfType<BT_Produkt>().FirstOrDefault();
            if (produkt == null)
            {
                produkt = new BT_Produkt { ID = Guid.NewGuid().ToString() };
                verkaufsProdukt.Produkt.Add(produkt);
            }

            // ErstelleHauptversicherung works on LebenProdukt. Its result is not used here; the
            // call is made only for its side effect.
            ErstelleHauptversicherung();

            return produkt;
        }

        /// <summary>
        /// liefert 1. Elementarprodukt bei bAV
        /// </summary>
        /// <returns></returns>
        public BT_Elementarprodukt BavElementarProdukt()
        {
            if (TAA == null)
                return null;

            // Called first so that a product exists before ErstelleHauptversicherung looks for
            // one. Otherwise that method could return null on an empty TAA.
            BavProdukt();

            return ErstelleHauptversicherung();
        }

        /// <summary>
        /// liefert 1. Versicherte Person des ersten Produktes bei bAV
        /// </summary>
        /// <param name="elProdukt"></param>
        /// <returns></returns>
        public BT_Person VP1(BT_Elementarprodukt elProdukt)
        {
            return VP(elProdukt, BT_Enumerationen.BT_VP.VP1);
        }

        /// <summary>
        /// liefert 2. Versicherte Person bei bAV (Ehepartner, Lebenspartner)
        /// </summary>
        /// <param name="elProdukt"></param>
        /// <returns></returns>
        public BT_Person VP2(BT_Elementarprodukt elProdukt)
        {
            return VP(elProdukt, BT_Enumerationen.BT_VP.VP2);
        }

        /// <summary>
        /// liefert bAV-Versicherte anhand Index 1/2
        /// </summary>
        /// <param name="elProdukt"></param>
        /// <param name="vpIdx"></param>
        /// <returns></returns>
        public BT_Person VP(BT_Elementarprodukt elProdukt, BT_Enumerationen.BT_VP vpIdx)
        {
            // Without an element product, nothing is created. With an Analyse, VP1 gives the
            // customer and VP2 the spouse or partner; any other index or a missing Analyse gives
            // null.
            if (elProdukt == null)//#25196
            {
                if (Analyse != null)
                {
                    switch (vpIdx)
                    {
                        case BT_Enumerationen.BT_VP.VP1:
                            return KundeAlsPerson;
                        case BT_Enumerationen.BT_VP.VP2:
                            return EhegatteBzwLebenspartner;
                    }
                }

                return null;
            }

            BT_Person vp = null;

            // VP1 is resolved through VersichertePerson and VP2 through MitversichertePerson, each
            // by PartnerID in PartnerListe. The as-cast yields null when the ID belongs to a
            // non-person partner.
            if (elProdukt.VersichertePerson != null && vpIdx == BT_Enumerationen.BT_VP.VP1)
            {
                vp = BT_Geschaeftsvorgang.GetPartner(PartnerListe, elProdukt.VersichertePerson.PartnerID) as BT_Person;

            }
            else if (elProdukt.MitversichertePerson != null && vpIdx == BT_Enumerationen.BT_VP.VP2)
            {
                vp = BT_Geschaeftsvorgang.GetPartner(PartnerListe, elProdukt.MitversichertePerson.PartnerID) as BT_Person;
            }

            // When no person was found, a new BT_Person with a Guid ID is added to PartnerListe
            // and linked into the matching slot. This also happens when a reference exists but its
            // ID is missing from PartnerListe. Example: VP2 on a product without
            // MitversichertePerson first makes sure VP1 exists, then adds a person and sets
            // MitversichertePerson to its ID, so a second VP2 call finds that person.
            if (vp == null)
            {
                if (vpIdx == BT_Enumerationen.BT_VP.VP2)
                    VP1(elProdukt);//#23150, für Abrufe ggf. die Eintragung des 2. VP über notwendigen Legacy-Positionen

                if (vp == null)
                {
                    vp = new BT_Person() { PartnerID = Guid.NewGuid().ToString() };
                    PartnerListe.Add(vp);
                }

                if (vpIdx == BT_Enumerationen.BT_VP.VP1)
                {
                    if (elProdukt.VersichertePerson == null)
                        elProdukt.VersichertePerson = new BT_VersichertePerson();

                    elProdukt.VersichertePerson.PartnerID = vp.PartnerID;
                }

                else
                {
                    if (elProdukt.MitversichertePerson == null)
                        elProdukt.MitversichertePerson = new BT_MitversichertePerson();

                    elProdukt.MitversichertePerson.PartnerID = vp.PartnerID;
                }
            }

            return vp;
        }

        /// <summary>
        /// Setzt Beitragszahlungsdauer zumindest für spätere Versorgungsrechnertührung
        /// </summary>
        /// <param name="dauer"></param>
        /// <param name="monate"></param>
        /// <param name="produkt"></param>
        public void SetBeitragDauer(int? dauer, int? monate, BT_Produkt produkt)
        {
            // Outside a Wertkonto, the duration is handed to BT_BeitragszahlungsdauerHV together
            // with the months. For a Wertkonto, the duration is written into every contribution
            // that is not a Zuzahlung.
            if (!IstWertkonto)//#23501
            {
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(produkt, dauer, monate);
            }
            else
            {
                // The filtered contributions are copied into a list, so adding a contribution to
                // produkt.Beitrag below does not disturb any enumeration.
                List<BT_Beitrag> beitraege = new List<BT_Beitrag>(produkt.Beitrag.Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung));

                // When there is no regular contribution and a duration is given, one empty
                // BT_Beitrag is added so the duration has a carrier. A null duration adds nothing.
                if (!beitraege.Any() && dauer.HasValue)
                {
                    produkt.Beitrag.Add(new BT_Beitrag());
                    beitraege = new List<BT_Beitrag>(produkt.Beitrag.Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung));
                }

                foreach (BT_Beitrag beitrag in beitraege)
                {
                    // A Dauer object is created only when a value is given. Contributions that
                    // already have a Dauer still receive the call with a null value.
                    if (beitrag.Dauer == null && dauer.HasValue)
                        beitrag.Dauer = new BT_Dauer();
                    if (beitrag.Dauer != null)
                    {
                        if (IstWertkonto)
                        {
                            // The value goes to SetDauerInMonaten unchanged.
                            beitrag.Dauer.SetDauerInMonaten(dauer);
                        }
                        else
                        {
                            beitrag.Dauer.LaufzeitJahre = dauer;
                            beitrag.Dauer.LaufzeitMonate = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only a BT_Rente or a BT_KapitalbildendeVersicherung receive the call phase. Any other
        /// main-insurance type, and null, are ignored without notice.
        /// </summary>
        protected void SetAbrufphase(BT_Elementarprodukt hv, int? wert)
        {
            if (hv is BT_Rente)
            {
                (hv as BT_Rente).SetAbrufphase(wert);
            }
            else if (hv is BT_KapitalbildendeVersicherung)
            {
                (hv as BT_KapitalbildendeVersicherung).SetAbrufphase(wert);
            }
        }

        /// <summary>
        /// Replaces TAA.Versicherungsnehmer with a new reference that points either to the support
        /// fund or to the employer. Both TAA and LebenProdukt must be set, since they are
        /// dereferenced without a check.
        /// </summary>
        protected void SetzeVersicherungsnehmer(BT_Partner vp, BT_Partner arbeitgeber)
        {
            string vn_ID;

            if (LebenProdukt.IstUnterstuetzungskasse())
            {
                BT_JuristischePerson ukasse = GetUkasseAlsJuristischePerson();

                // The match is made by Name because GetUkasseAlsJuristischePerson creates a new
                // PartnerID on every call. Comparing by ID would add another placeholder each
                // time.
                BT_JuristischePerson maKasse = PartnerListe.FirstOrDefault(x => x.Name == ukasse.Name) as BT_JuristischePerson;
                if (maKasse == null)
                {
                    Daten.SetzeGueltigeID(ukasse);
                    PartnerListe.Add(ukasse);
                    vn_ID = ukasse.PartnerID;
                }
                else
                {
                    // An existing fund entry without a PartnerID gets one from Daten, so the
                    // policyholder reference never points at an empty ID.
                    if (string.IsNullOrEmpty(maKasse.PartnerID))
                        Daten.SetzeGueltigeID(maKasse);
                    vn_ID = maKasse.PartnerID;
                }
            }
            else
            {
                // Without an employer, an empty legal person is registered as vp's employer
                // through Daten. vn_ID is read afterwards, so it is whatever PartnerID that object
                // holds after SetArbeitgeber.
                if (arbeitgeber == null)
                {
                    arbeitgeber = new BT_JuristischePerson();
                    Daten.SetArbeitgeber(vp, arbeitgeber);
                }

                vn_ID = arbeitgeber.PartnerID;
            }

            BT_Versicherungsnehmer vn = new BT_Versicherungsnehmer { PartnerID = vn_ID };

            TAA.Versicherungsnehmer = vn;
        }

        /// <summary>
        /// Builds a new placeholder support fund on every call: a fresh Guid, legal form
        /// Sonstiges_99, salutation Firma_3, and one business address in Germany. The name is set
        /// through SetNameLang. It is not added to PartnerListe here.
        /// </summary>
        protected BT_JuristischePerson GetUkasseAlsJuristischePerson()
        {
            BT_JuristischePerson j = new BT_JuristischePerson //#23606, #23618
            {
                PartnerID = Guid.NewGuid().ToString(),
                Rechtsform = BT_ST_Rechtsform.Sonstiges_99,
                Anrede = BT_ST_Anredeschluessel.Firma_3,
                Anschrift = new BT_List<BT_Partneranschrift>()
                {
                    new BT_Partneranschrift
                    {
                        Adresstyp = BT_ST_Adresstyp.geschaeftlich,
                        Strasse = "Musterweg",
                        Hausnummer = "1",
                        Postleitzahl = "12345",
                        Ort = "Musterstadt",
                        Land = BT_ST_Laenderkennzeichen.Deutschland_D,
                        Landname = "Deutschland"
                    }
                }
            };

            j.SetNameLang("Muster überbetriebliche Versorgungskasse e.V.");
            return j;
        }

        #region AltersrentenBeginn-Ende

        protected DateTime? GetZusageBeginn()
        {
            // Null when there is no LebenProdukt. Otherwise it is whatever the product reports as
            // the commitment start.
            return LebenProdukt?.GetZusageBeginn();
        }

        protected DateTime? GetZusageEnde()
        {
            // The end is the commitment start plus the main insurance's payment duration in years
            // and months. Example: start 2020-01-01 with 10 years and 6 months gives 2030-07-01.
            // Without a start, a product or a main insurance, the result is null.
            DateTime? zusageBeginn = GetZusageBeginn();

            if (!zusageBeginn.HasValue)
            {
                return null;
            }

            BT_Elementarprodukt hauptversicherung = null;
            BT_Produkt produkt = LebenProdukt;

            if (produkt != null)
            {
                hauptversicherung = produkt.GetHauptVersicherung();
            }

            if (hauptversicherung == null)
            {
                return null;
            }

            int beitragszahlungsdauerJahre = hauptversicherung.GetBeitragsZahlungsDauerJahre();
            int beitragszahlungsdauerMonate = hauptversicherung.GetBeitragsZahlungsDauerMonate();

            DateTime zusageEnde = zusageBeginn.Value.AddYears(beitragszahlungsdauerJahre).AddMonths(beitragszahlungsdauerMonate);

            //#21418 Einmalbeiträge und unterjährige Zahlungsweise beachten
            if (
                produkt.Beginn_DateTime != null
                && zusageBeginn < produkt.Beginn_DateTime
                && hauptversicherung.GewuenschteZahlungsweise != null
                )
            {
                // Einmalig keeps the date. Monthly subtracts 6 months (2030-07-01 becomes
                // 2030-01-01), half-yearly subtracts 3 months, yearly subtracts one year, and
                // unterjhrg adds one month. Payment modes not listed keep the date.
                switch (hauptversicherung.GewuenschteZahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        break;

                    case BT_ST_Zahlungsweise.Monatlich_8:
                        zusageEnde = zusageEnde.AddMonths(-6);
                        break;

                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        zusageEnde = zusageEnde.AddMonths(-3);
                        break;

                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        zusageEnde = zusageEnde.AddYears(-1);
                        break;

                    case BT_ST_Zahlungsweise.unterjhrg:
                        zusageEnde = zusageEnde.AddMonths(1);//25201
                        break;
                }
            }

            return zusageEnde;
        }
        #endregion

        /// <summary>
        /// Liefert das erste Produkt des ersten Verkaufsproduktes der ersten weiteren TAA
        /// </summary>
        /// <returns></returns>
        protected BT_Produkt GetRaldatorProdukt()
        {
            // Wraps the first further TAA in a separate BT_BavBasis and returns its product. Its
            // BavProdukt call can add missing structures to that other process, just as it does
            // here. Without a TAA or a further TAA, the result is null.
            if (TAA == null)
                return null;

            BT_Geschaeftsvorgang ausTAA =
                TAA.WeitereTAAs.FirstOrDefault();

            if (ausTAA == null)
                return null;

            var raldatorBAV = new BT_BavBasis(ausTAA);
            return raldatorBAV.BavProdukt();
        }

        /// <summary>
        /// erstellt einen Grundstock an Daten zur Vermittlung einer bAV
        /// </summary>
        /// <returns></returns>
        protected BT_Elementarprodukt ErstelleHauptversicherung()
        {
            // An existing main insurance is returned unchanged, whatever its type. Only when none
            // exists is one created: a BT_KapitalbildendeVersicherung with Produktgruppe
            // Kapitalisierungsprodukt for a Wertkonto, otherwise a BT_Rente.
            BT_Produkt produkt = LebenProdukt;

            if (produkt == null)
            {
                return null;
            }

            BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();

            if (hauptVersicherung == null)
            {
                //#23501 hier altersleistung #23472 Kapital, bzw. #25666: neue Regelung: nur bei Wertkonto dann ein KBV, sonst bei allen anderen: Rente

                if (IstWertkonto)
                {
                    hauptVersicherung = new BT_KapitalbildendeVersicherung();
                    hauptVersicherung.Produktgruppe = BT_ST_Produktgruppe.Kapitalisierungsprodukt;
                }
                else
                {
                    hauptVersicherung = new BT_Rente();
                }

                // Initialised before it is added, so the element is complete as soon as it appears
                // in produkt.Elementarprodukt.
                InitHv(hauptVersicherung, produkt);

                produkt.Elementarprodukt.Add(hauptVersicherung);
            }

            return hauptVersicherung;
        }

        public static void InitHv(BT_Elementarprodukt hv, BT_Produkt produkt)
        {
            // Marks the element as the main insurance, copies the product start (null stays null),
            // gives it a fresh Guid ID and sets the current tariff generation. The caller adds it
            // to the product.
            hv.IstHauptversicherung = true;
            hv.Beginn_DateTime = produkt.Beginn_DateTime;
            hv.ID = Guid.NewGuid().ToString();
            hv.Tarifgeneration = AktuelleTarifgeneration;
        }

        public BT_ArbeitskraftAbsicherung ErstelleBuHauptversicherung()
        {
            BT_Produkt produkt = LebenProdukt;

            if (produkt == null)
            {
                return null;
            }

            // The as-cast yields null when the existing main insurance is of another type. In that
            // case a new BT_ArbeitskraftAbsicherung is created and added alongside the existing
            // element.
            BT_ArbeitskraftAbsicherung hauptVersicherung = produkt.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung;

            if (hauptVersicherung == null)
            {
                hauptVersicherung = new BT_ArbeitskraftAbsicherung();
                InitHv(hauptVersicherung, produkt);
                produkt.Elementarprodukt.Add(hauptVersicherung);
            }

            return hauptVersicherung;
        }

        protected BT_GewuenschterBavVertrag GetGewuenschterBavVertrag(int? variante = null)
        {
            // Passes the variant through unchanged, including null, to the customer's analysis
            // partner data.
            return AnalysePartnerDatenKunde.GetGewuenschterBavVertrag(variante);
        }

        public BT_BeratungArbeitgeber GetBeratungArbeitgeber(bool legeBeratungAn)
        {
            // Uses the first employer-advice entry in the additional process data. A new entry is
            // created only when legeBeratungAn is true; otherwise the result can be null.
            BT_BeratungArbeitgeber beratungArbeitgeber = Daten.ZusaetzlicheGeschaeftsvorgangDaten
                .OfType<BT_BeratungArbeitgeber>().FirstOrDefault();

            if (beratungArbeitgeber == null && legeBeratungAn)
            {
                beratungArbeitgeber = LegeBeratungArbeitgeberAn();
            }

            return beratungArbeitgeber;
        }

        public BT_BeratungArbeitgeber LegeBeratungArbeitgeberAn()
        {
            // Adds an entry unconditionally. Calling this twice leaves two entries, and
            // GetBeratungArbeitgeber then always returns the first.
            BT_BeratungArbeitgeber beratungArbeitgeber = new BT_BeratungArbeitgeber();
            Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(beratungArbeitgeber);

            return beratungArbeitgeber;
        }

        public BT_Beratung GetBeratung()
        {
            // Skips employer-advice entries, so the result is the first other BT_Beratung entry,
            // or null when there is none.
            return Daten.ZusaetzlicheGeschaeftsvorgangDaten
                .OfType<BT_Beratung>()
                .ToList()
                .Where(x => !(x is BT_BeratungArbeitgeber))
                .FirstOrDefault();
        }

        /// <summary>
        /// Liefert die bAV-Zusage des Vertrages.
        /// </summary>
        /// <param name="neuAnlegen"></param>
        /// <returns></returns>
        public BT_Zusage GetZusage(bool neuAnlegen = false)
        {
            // Goes through BavProdukt, which can add missing product structures. Without a TAA,
            // BavProdukt returns null and this call throws a NullReferenceException, so a TAA is a
            // precondition.
            return BavProdukt().GetZusage(neuAnlegen);
        }

        #endregion

        #region Berechnungen

        public static decimal BerechnePastServiceFaktor(BT_Zusage zusage, BT_Produkt produkt, BT_Person vp)
        {
            // Without a past-service part, the factor is zero. A pensioner always gets 1.
            // Ratierlich uses the time ratio and Quotierung the reserve ratio. Any other procedure
            // leaves 0. The result is rounded to 10 decimal places.
            if (zusage == null || zusage.Auslagerung == null || zusage.Auslagerung.PastService == null)
                return decimal.Zero;

            decimal pastServiceFaktor = new decimal();

            if (vp.HatStatusRentner())
            {
                pastServiceFaktor = 1;//#23885
            }
            else if (zusage.Auslagerung.PastService.Verfahren == BT_ST_VerfahrenAnwartschaft.Ratierlich)
            {
                pastServiceFaktor = BerechneMNtelRatierlich(produkt, vp);
            }
            else if (zusage.Auslagerung.PastService.Verfahren == BT_ST_VerfahrenAnwartschaft.Quotierung)
            {
                pastServiceFaktor = BerechneMNtelQuotierung(zusage);
            }

            return Math.Round(pastServiceFaktor, 10);
        }

        public static decimal GetAlterskapitalVerrentet(BT_Zusage zusage)
        {
            if (zusage != null)
            {
                // Reads the previous old-age cover without creating it. The first RenteAusKapital
                // entry is taken, with a null Betrag counted as zero; no zusage, cover or entry
                // also gives zero.
                BT_AltersVersorgung av = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
                if (av != null)
                {
                    BT_VerlaufsEintrag ueberschuss = av.RenteAusKapital.FirstOrDefault();

                    if (ueberschuss != null)
                    {
                        return ueberschuss.Betrag ?? decimal.Zero;
                    }
                }
            }

            return decimal.Zero;
        }

        public static decimal GetWitwenrenteAusKapitalErstesJahr(BT_Produkt produkt)
        {
            // Returns zero when there is no zusage or no previous survivor cover. A matching entry
            // with a null Betrag also gives zero.
            BT_Zusage zusage = produkt.GetZusage(false);

            if (zusage != null && produkt != null)
            {
                BT_WitwenVersorgung wv = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(false);
                if (wv != null)
                {
                    // Takes the survivor pension entry dated on the product start day. Entries
                    // without a date, or a product without a start, give no match, and the zusage
                    // line above already needs a non-null produkt.
                    BT_VerlaufsEintrag witwenRente =
                        (wv != null ? wv.RenteAusKapital : null).FirstOrDefault(
                            x => x.Termin_DateTime.HasValue && produkt.Beginn_DateTime.HasValue
                                && x.Termin_DateTime.Value.Date == produkt.Beginn_DateTime.Value.Date);

                    if (witwenRente != null)
                    {
                        return witwenRente.Betrag ?? decimal.Zero;
                    }
                    else
                    {
                        return decimal.Zero;
                    }
                }
            }

            return decimal.Zero;
        }

        public static decimal GetWitwenrenteAusKapitalNachRentenbeginn(BT_Produkt produkt)
        {
            // Needs a product start, since its month sets the reference month. Without it, or
            // without a dated pension start, the result is zero.
            if (produkt == null || produkt.Beginn_DateTime == null)
            {
                return decimal.Zero;
            }

            BT_Zusage zusage = produkt.GetZusage(false);

            if ((zusage != null) && (zusage.AltersleistungsBeginn != null))
            {
                if (zusage.AltersleistungsBeginn.Termin_DateTime.HasValue)
                {
                    DateTime versicherungsstichtagNachRentenbeginn;
                    DateTime rentenbeginn = zusage.AltersleistungsBeginn.Termin_DateTime.Value;
                    DateTime versicherungsstichtag = produkt.Beginn_DateTime.Value;

                    // The target is the first day of the product start month, in the pension start
                    // year when that month is not earlier than the pension start month, otherwise
                    // in the following year. Example: product start 2015-09-15 and pension start
                    // 2040-03-01 give 2040-09-01; pension start 2040-11-01 gives 2041-09-01.
                    if (versicherungsstichtag.Month >= rentenbeginn.Month)
                    {
                        versicherungsstichtagNachRentenbeginn = new DateTime(rentenbeginn.Year, versicherungsstichtag.Month, 1);
                    }
                    else
                    {
                        versicherungsstichtagNachRentenbeginn = new DateTime(rentenbeginn.Year + 1, versicherungsstichtag.Month, 1);
                    }

                    //#18593 wenn Abruf mitten im Jahr, dann Witwenrente für Rest des Jahres errechnen
                    BT_WitwenVersorgung wv = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(false);
                    if (wv != null)
                    {
                        // Only an entry dated exactly on the computed first-of-month matches;
                        // entries on other days of that month give zero.
                        BT_VerlaufsEintrag witwenRente =
                            (wv != null ? wv.RenteAusKapital : null).FirstOrDefault(
                            x => x.Termin_DateTime.HasValue && x.Termin_DateTime.Value.Date == versicherungsstichtagNachRentenbeginn.Date);

                        if (witwenRente != null)
                        {
                            return witwenRente.Betrag ?? decimal.Zero;
                        }
                    }
                }
            }

            return decimal.Zero;
        }

        public static decimal GetWitwenrenteAusJahr(BT_Zusage zusage, int jahr)
        {
            if (zusage != null)
            {
                BT_WitwenVersorgung wv = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(false);
                //#23209
                if (wv != null)
                {
                    // Takes the first entry dated anywhere in the given year, so with several
                    // entries in one year the list order decides. Entries without a date are
                    // skipped.
                    BT_VerlaufsEintrag witwenRente =
                        wv.RenteAusKapital.FirstOrDefault(
                            x => x.Termin_DateTime.HasValue && x.Termin_DateTime.Value.Year == jahr);

                    if (witwenRente != null)
                    {
                        return witwenRente.Betrag ?? decimal.Zero;
                    }
                }
            }

            return decimal.Zero;
        }

        public bool HatAltersversorgung()
        {
            // Each Hat... check reads the zusage without creating it, but still goes through
            // BavProdukt and so may add product structures. No zusage gives false.
            BT_Zusage zusage = GetZusage(false);

            return zusage != null && zusage.HatAltersversorgung();
        }

        public bool HatInvalidenversorgung()
        {
            BT_Zusage zusage = GetZusage(false);

            return zusage != null && zusage.HatInvalidenversorgung();
        }

        public bool HatWitwenversorgung()
        {
            BT_Zusage zusage = GetZusage(false);

            return zusage != null && zusage.HatWitwenversorgung();
        }

        public bool HatWaisenversorgung()
        {
            BT_Zusage zusage = GetZusage(false);

            return zusage != null && zusage.HatWaisenversorgung();
        }

        /// <summary>
        /// wert true attaches the other contract's co-insured person, or keeps the existing one, or
        /// a new empty person, as co-insured and makes sure survivor provision exists. It returns early when the same
        /// person is already attached. Any other value removes the co-insured person and every
        /// survivor provision, including from past service, and clears the pension's dependents'
        /// provision.
        /// </summary>
        public void SetMvp(bool? wert, BT_Person mvpAndererTaa)
        {
            // May create the product and main insurance through BavElementarProdukt. Note that
            // wert being null takes the removal branch, the same as false.
            BT_Elementarprodukt hv = BavElementarProdukt();
            if (wert == true)
            {//Witwenrente läuft
                BT_Person mvpDiesTaa = hv.GetMitVersichertePerson(PartnerListe);
                BT_Person neueMvp = mvpAndererTaa;

                if (
                    mvpDiesTaa != null &&
                    neueMvp != null &&
                    mvpDiesTaa.PartnerID == neueMvp.PartnerID)
                {
                    return;
                }

                if (neueMvp == null)
                {
                    neueMvp = mvpDiesTaa ?? new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                }

                // The old co-insured person is removed only when it is a different object from the
                // one taking its place. A person kept through the fallback above therefore stays
                // in PartnerListe.
                if (mvpDiesTaa != null && mvpDiesTaa != neueMvp)
                {
                    PartnerListe.Remove(mvpDiesTaa);
                }

                // A new reference object is always assigned. The person is added to PartnerListe
                // only when its ID is not there yet, which avoids duplicates when the other
                // contract's person is already registered.
                hv.MitversichertePerson = new BT_MitversichertePerson { PartnerID = neueMvp.PartnerID };
                if (!PartnerListe.Any(x => x.PartnerID == neueMvp.PartnerID))
                {
                    PartnerListe.Add(neueMvp);
                }

                // The zusage is created when missing, and a survivor provision is added only when
                // HatWitwenversorgung reports none, so repeated calls do not stack provisions.
                BT_Zusage z = GetZusage(true);
                if (!z.HatWitwenversorgung())
                {
                    //#16933 wird anhand HatWitwenversorgung entschieden
                    z.GetVersorgung<BT_WitwenVersorgung>(true);
                }
            }
            else
            {
                BT_Person mvp = MitVersichertePerson;
                if (mvp != null)
                {
                    MitVersichertePerson = null;
                    PartnerListe.Remove(mvp);
                }
                // GetZusage(true) creates a zusage even on this removal path. The survivor
                // provisions are then cleared from the commitment and from the past service.
                BT_Zusage z = GetZusage(true);
                if (z != null)
                {
                    z.Versorgung.RemoveAll(x => x is BT_WitwenVersorgung);
                }

                if (z != null && z.Auslagerung != null && z.Auslagerung.PastService != null)
                {
                    z.Auslagerung.PastService.Versorgung.RemoveAll(x => x is BT_WitwenVersorgung);
                }

                // Only a pension main insurance has a dependents' provision to clear. Other
                // element types are left as they are.
                BT_Rente r = hv as BT_Rente;
                if (r != null)
                {
                    r.Hinterbliebenenversorgung = null;
                }
            }
        }

        public void SetzeKollektivesGeburtsdatumMvp()
        {
            BT_Zusage zusage = GetZusage(false);
            BT_Person anwarter = VersichertePerson;

            // Acts only when there is an insured person, a zusage and a co-insured person. It also
            // requires that the insured person is not im_Beruf and that the survivor provision is
            // not set to individual calculation.
            if ((anwarter != null) && (zusage != null) && (MitVersichertePerson != null))
            {
                if (anwarter.GetBerufsstatus() != BT_ST_Berufsstatus.im_Beruf)
                {
                    BT_WitwenVersorgung witwenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>(false);

                    if ((witwenVersorgung != null) && (witwenVersorgung.BerechnungsmethodeIndividuell != true))
                    {
                        // The co-insured person's birth date is derived from the insured person's
                        // birth date. For a male insured person it is 3 years later (1960-05-10
                        // becomes 1963-05-10); for any other non-null gender it is 3 years
                        // earlier. With no birth date or gender, nothing changes.
                        if (anwarter.Geburtsdatum_DateTime != null && anwarter.Geschlecht != null)
                        {
                            if (anwarter.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                            {
                                MitVersichertePerson.Geburtsdatum_DateTime = anwarter.Geburtsdatum_DateTime.Value.AddYears(3);
                            }
                            else
                            {
                                MitVersichertePerson.Geburtsdatum_DateTime = anwarter.Geburtsdatum_DateTime.Value.AddYears(-3);
                            }
                        }
                    }
                }
            }
        }

        public static decimal? BerechneErreichbarerAnspruch(BT_Versorgung versorgung, BT_Zusage zusage)
        {
            // Convenience overload that drops any message produced by the calculation.
            IBT_Meldung auftretendeFehler;
            return BerechneErreichbarerAnspruch(versorgung, zusage, out auftretendeFehler);
        }

        public static decimal? BerechneErreichbarerAnspruch(BT_Versorgung versorgung, BT_Zusage zusage, out IBT_Meldung meldung)
        {
            meldung = null;

            // Null input gives null and no message.
            if (zusage == null || versorgung == null)
            {
                return null;
            }

            BT_VersorgungFunktionen versorgungFunktionen = new BT_VersorgungFunktionen(zusage);
            decimal? erreichbarerAnspruch = null;

            // Without an increase rule, the base amount is used. Otherwise the number of increases
            // is counted first and the amount after that many increases is calculated, which may
            // set meldung.
            if (versorgung.Steigerung == null)
            {
                erreichbarerAnspruch = versorgungFunktionen.GetGrundbetrag(versorgung);
            }
            else
            {
                int steigerungen = versorgungFunktionen.GetAnzahlSteigerungen(versorgung);
                erreichbarerAnspruch = versorgungFunktionen.GetZusagebetragNachSteigerung(versorgung, steigerungen, out meldung);
            }

            // Null stays null. Otherwise Math.Round to 2 places uses banker's rounding, so
            // 1234.565 becomes 1234.56 and 1234.575 becomes 1234.58.
            return erreichbarerAnspruch == null ? erreichbarerAnspruch : Math.Round(erreichbarerAnspruch.Value, 2);
        }
  
        protected decimal GetSaldierterErstbeitrag(BT_Produkt produkt)
        {
            // The first gross Taldaza contribution minus the reinsurance entry's amount, with null
            // amounts counted as zero. Example: 5000 - 1200 = 3800. The result can be negative,
            // and is zero without outsourcing.
            decimal zumRisikoausgleichVerbleibenderErstbeitrag = 0;
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            if (auslagerung != null)
            {
                BT_TaldazaBilanzfoermig taldazaB = auslagerung.GetTaldazaBilanzfoermig(false);

                if ((taldazaB != null) && (taldazaB.TaldazaErgebnis != null) && (taldazaB.TaldazaErgebnis.Bruttobeitrag.Count > 0))
                {
                    zumRisikoausgleichVerbleibenderErstbeitrag = taldazaB.TaldazaErgebnis.Bruttobeitrag[0] ?? decimal.Zero;
                }

                if ((taldazaB != null) && (taldazaB.Rueckdeckungsversicherung != null) && (taldazaB.Rueckdeckungsversicherung.VerlaufsEintrag != null))
                {
                    zumRisikoausgleichVerbleibenderErstbeitrag -= taldazaB.Rueckdeckungsversicherung.VerlaufsEintrag.Betrag ?? decimal.Zero;
                }
            }

            return zumRisikoausgleichVerbleibenderErstbeitrag;
        }

        protected BT_ST_BerechnungsmethodePastService? GetBerechnungsmethode(BT_Produkt produkt, BT_Person vp)
        {
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            // Null when there is no outsourcing or past service. Otherwise the stored method is
            // resolved by the static overload, which turns Automatisch into a concrete method
            // using the person's dates.
            if ((auslagerung == null) || (auslagerung.PastService == null))
            {
                return null;
            }

            return GetBerechnungsmethode(auslagerung.GetPastService(false).Berechnungsmethode, produkt, vp);
        }

        protected void BerechneBarwerte(string exe, string argument, StringBuilder sbOutput, StringBuilder sbError, DateTime writeTime, string xml, List<IBT_Meldung> meldungRoger, BT_Zusage zusage, BelegeBarwert LeseErgebnis)
        {
            try
            {
                // The steps run in order and stop at the first failure. First the exe must finish
                // within 75 s with exit code 0. Then the XML file's last-write time must differ
                // from writeTime within 20 s. Finally WarteAufFreigabe must succeed within 10 s.
                // Only then is the result read.
                if (StarteGutachtenExe(exe, argument, sbOutput, sbError, 75000) && WarteAufBearbeitung(writeTime, xml, 20000)
                    && WarteAufFreigabe(xml, 10000))
                {
                    LeseErgebnis(xml, meldungRoger, zusage);//#26631
                }
                else
                {
                    // This text is also written when the exe ended with a non-zero exit code, not
                    // only on a timeout. Captured standard output is added only for users with the
                    // developer view right.
                    sbError.AppendLine("Zeitüberschreitung beim Auslesen der Gutachten-Datei.");
                    if (IstRechtVorhanden(Benutzerverwaltung.API.BT_Rechtezugriff.EntwicklerSicht))
                        sbError.AppendLine(sbOutput.ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. Developers get the message and stack trace in
                // sbError; everyone else gets a generic text.
                if (IstRechtVorhanden(Benutzerverwaltung.API.BT_Rechtezugriff.EntwicklerSicht))
                {
                    sbError.AppendLine(ex.Message + "\n" + ex.StackTrace);
                }
                else
                {
                    sbError.AppendLine("Fehler bei der Gutachten-Berechnung.");
                }
            }
        }

        private static bool StarteGutachtenExe(String exePath, String argument, StringBuilder output, StringBuilder error, int wartezeit)
        {
            using (Process process = new Process())
            {
                // Runs without a shell or window, so standard output and standard error can be
                // redirected and read asynchronously.
                process.StartInfo = new ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = argument,
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;

                process.OutputDataReceived += (sender, args) =>
                {
                    // Output lines starting with "Berechnung Nr." are left out of the collected
                    // output, and blank error lines are dropped.
                    if (args.Data != null && !args.Data.StartsWith("Berechnung Nr."))
                    {
                        output.AppendLine(args.Data);
                    }
                };
                process.ErrorDataReceived += (sender, args) =>
                {
                    if (!String.IsNullOrWhiteSpace(args.Data))
                    {
                        error.AppendLine(args.Data);
                    }
                };

                process.Start();

                // Asynchronous reading can only begin after Start. Both streams are read so the
                // child process does not block on a full pipe.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();

                // The wait can run out while the process is still running. The process is then
                // ended and the run counts as failed.
                if (!process.WaitForExit(wartezeit))
                {
                    try
                    {
                        // The process can exit between the timeout and Kill, which makes Kill
                        // throw InvalidOperationException. That case is ignored, and the run still
                        // counts as failed.
                        process.Kill();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    return false;
                }

                // Only exit code 0 counts as success.
                bool isOK = process.ExitCode == 0;
                return isOK;
            }
        }

        private static bool WarteAufBearbeitung(DateTime wtAlt, string pfad, int wartezeit)
        {
            // Polls the file's last-write time every 50 ms until it differs from wtAlt or the wait
            // is used up. 20000 ms allows at most 400 polls. A file that does not exist yet
            // reports a fixed early date, so its creation also counts as a change.
            int gewartet = 0;
            int einheit = 50; //ms
            DateTime wtAktuell = File.GetLastWriteTime(pfad);
            while (gewartet < wartezeit && wtAktuell == wtAlt)
            {

                System.Threading.Thread.Sleep(einheit);
                wtAktuell = File.GetLastWriteTime(pfad);
                gewartet += einheit;
            }
            return wtAktuell != wtAlt;
        }

        /// <summary>
        /// Signature of the reader passed to BerechneBarwerte. It gets the XML path, a list to
        /// collect messages, and the zusage to fill.
        /// </summary>
        protected delegate void BelegeBarwert(string pfad, List<IBT_Meldung> fehler, BT_Zusage zusage);

        protected static decimal? GetVersorgungsbetrag(BT_Zusage zusage, BT_Versorgung versorgung)
        {
            const int hundert = 100;
            // A set Betrag is used as is, rounded to 2 places.
            decimal? versorgungsbetrag = versorgung.Betrag;

            if (versorgungsbetrag == null)
            {
                BT_AltersVersorgung altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);

                // Without a Betrag, an invalidity or survivor provision is derived as its
                // Prozentsatz of the old-age amount. Example: 30 % of 1000 gives 300.00. A null
                // percentage or old-age amount gives null. The old-age provision must exist here,
                // since it is dereferenced without a check.
                if (versorgung is BT_InvalidenVersorgung)
                {
                    decimal? quotient = (versorgung as BT_InvalidenVersorgung).Prozentsatz * altersVersorgung.Betrag;
                    decimal divisor = hundert;
                    versorgungsbetrag = quotient / divisor;
                }
                else if (versorgung is BT_WitwenVersorgung)
                {
                    decimal? quotient = (versorgung as BT_WitwenVersorgung).Prozentsatz * altersVersorgung.Betrag;
                    decimal divisor = hundert;
                    versorgungsbetrag = quotient / divisor;
                }
            }

            if (versorgungsbetrag.HasValue)
            {
                versorgungsbetrag = Math.Round(versorgungsbetrag.Value, 2);
            }

            return versorgungsbetrag;
        }

        protected decimal GetAltersrentenbarwert(BT_ST_TopArt berechnungsart)
        {
            // Zero when there is no zusage.
            decimal barwert = decimal.Zero;

            BT_Zusage zusage = GetZusage(false);

            if (zusage != null)
            {
                barwert = zusage.GetAltersrentenbarwert(berechnungsart);
            }

            return barwert;
        }

        protected decimal? GetRueckstellung(BT_ST_TopArt berechnungsart, DateTime? datum)
        {
            BT_Zusage zusage = GetZusage(false);

            if (zusage == null)
            {
                return null;
            }

            BT_BarwertErgebnis barwertErgebnis = zusage.GetBarwertErgebnis(berechnungsart, false);

            if (barwertErgebnis == null)
            {
                return null;
            }

            // With a date, the entry whose date matches on the day is chosen. Without one, the
            // entry that has no date is chosen. A matching entry with a null Betrag returns null,
            // just like no match.
            BT_VerlaufsEintrag verlaufsEintrag = barwertErgebnis.Rueckstellung.FirstOrDefault(x =>
               {
                   if (datum != null)
                   {
                       return x.Termin_DateTime != null && x.Termin_DateTime.Value.Date == datum.Value.Date;
                   }
                   else
                   {
                       return x.Termin_DateTime == null;
                   }
               });

            if (verlaufsEintrag != null)
            {
                return verlaufsEintrag.Betrag;
            }

            return null;
        }

        protected static int? GetMaxAnzahlRaten(BT_Zusage zusage)
        {
            // 10 is also the result when there is no zusage or no pension start.
            int? maxAnzahlRaten = 10;//#23585

            if ((zusage != null) && (zusage.AltersleistungsBeginn != null))
            {
                // One year before the pension start is compared with the past-service
                // AnwartschaftPer date, and the whole years of that difference are used. The
                // pension date, Auslagerung, PastService and AnwartschaftPer must all be set,
                // since they are read with .Value or without a null check. A result of 14 is
                // capped to 10.
                DateTime rechenDatum = zusage.AltersleistungsBeginn.Termin_DateTime.Value.AddYears(-1).AddMonths(0).AddDays(0);
                DateTime ratenbeginn = zusage.Auslagerung.PastService.AnwartschaftPer_DateTime.Value;

                maxAnzahlRaten = rechenDatum.Differenz(ratenbeginn).LaufzeitJahre;

                if (maxAnzahlRaten > 10)
                {
                    maxAnzahlRaten = 10;//#20081
                }
            }

            return maxAnzahlRaten;
        }

        protected decimal GetProzentInvalidenversorgung()
        {
            const int hundert = 100;
            decimal? prozent = null;
            BT_Zusage zusage = GetZusage(false);

            if (zusage == null)
                return decimal.Zero;

            BT_AltersVersorgung av = zusage.GetVersorgung<BT_AltersVersorgung>(false);
            BT_InvalidenVersorgung iv = zusage.GetVersorgung<BT_InvalidenVersorgung>(false);

            // A set Prozentsatz is returned unrounded. Otherwise invalidity amount / old-age
            // amount * 100, so 400 / 1000 gives 40. Without both provisions, or with a zero or
            // missing old-age amount, the result is 0.
            if (av != null && iv != null)
            {
                if (iv.Prozentsatz != null)
                    prozent = iv.Prozentsatz;
                else if ((av.Betrag ?? decimal.Zero) != decimal.Zero)
                {
                    decimal? erg = iv.Betrag / av.Betrag;
                    decimal multiplikator = hundert;
                    prozent = erg * multiplikator;
                }
            }

            return prozent ?? decimal.Zero;
        }

        protected decimal GetProzentWitwenversorgung()
        {
            const int multiplikator = 100;
            decimal? prozent = null;
            BT_Zusage zusage = GetZusage(false);

            if (zusage == null)
                return decimal.Zero;

            BT_WitwenVersorgung wv = zusage.GetVersorgung<BT_WitwenVersorgung>(false);

            if (wv == null)
                return decimal.Zero;

            // A set Prozentsatz is used. Otherwise the survivor amount is divided by the
            // invalidity amount for an invalidity pensioner, or else by the old-age amount.
            // Example: 600 / 1000 * 100 gives 60.00. A zero or missing denominator gives 0, and
            // the result is rounded to 2 places.
            if (wv.Prozentsatz != null)
                prozent = wv.Prozentsatz;
            else
            {
                decimal? nenner = VersichertePerson.IstInvalidenrentner()
                    ? zusage.GetVersorgung<BT_InvalidenVersorgung>(false)?.Betrag
                    : zusage.GetVersorgung<BT_AltersVersorgung>(false)?.Betrag;

                if ((nenner ?? decimal.Zero) != decimal.Zero)
                {
                    decimal erg = (wv.Betrag ?? decimal.Zero) / nenner.Value;
                    prozent = erg * multiplikator;
                }
            }

            return Math.Round(prozent ?? decimal.Zero, 2);
        }

        protected static decimal? GetEinmalbeitragTaldaza(BT_Produkt produkt)
        {
            decimal? ret = null;

            // The balance-sheet form is checked first. There the first gross contribution is used,
            // which may itself be null. The insurance form uses the amount of the
            // Nettobeitrag_ZuZahlender_02 contribution. Any other form gives null.
            if (produkt.IstTaldazaBilanzfoermig())
            {
                BT_Auslagerung auslagerung = produkt.GetAuslagerung();

                if (auslagerung != null)
                {
                    BT_TaldazaBilanzfoermig taldazaBilanzfoermig = auslagerung.GetTaldazaBilanzfoermig(false);

                    if ((taldazaBilanzfoermig != null) && (taldazaBilanzfoermig.TaldazaErgebnis != null)
                        && taldazaBilanzfoermig.TaldazaErgebnis.Bruttobeitrag.Any())
                    {
                        ret = taldazaBilanzfoermig.TaldazaErgebnis.Bruttobeitrag.First();
                    }
                }
            }
            else if (produkt.IstTaldazaVersicherungsfoermig())
            {
                BT_Beitrag beitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);

                if (beitrag != null)
                {
                    ret = beitrag.Betrag;
                }
            }

            return ret;
        }

        protected static List<decimal?> GetTaldazaBruttobeitrag(BT_Produkt produkt)
        {
            // The outsourcing must exist, since it is dereferenced directly. Missing financing
            // parts give an empty list, so callers can test Any or Count safely.
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            if (auslagerung.FinanzierungTaldaza != null)
            {
                if (auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig != null)
                {
                    BT_TaldazaErgebnis taldazaE = auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.TaldazaErgebnis;

                    if (taldazaE != null)
                    {
                        return taldazaE.Bruttobeitrag;
                    }
                }
            }

            return new List<decimal?>();
        }

        protected static decimal? GetErsteRateTaldazaBilanzfoermig(BT_Produkt produkt)
        {
            decimal? taldazaBilanzfoermiger_Ersatzbeitrag_inkl_5ProzentZuschlag = 0;
            List<decimal?> taldazaBruttobeitrag = GetTaldazaBruttobeitrag(produkt);

            // The first rate is the list's first entry and the follow-up rate is its second.
            // [1050, 980] gives 1050 and 980; [1050] gives 1050 and 0; an empty list gives 0 for
            // both.
            if (taldazaBruttobeitrag.Any())
            {
                taldazaBilanzfoermiger_Ersatzbeitrag_inkl_5ProzentZuschlag = taldazaBruttobeitrag.First();
            }

            return taldazaBilanzfoermiger_Ersatzbeitrag_inkl_5ProzentZuschlag;
        }

        protected static decimal? GetFolgerateTaldazaBilanzfoermig(BT_Produkt produkt)
        {
            decimal? taldazaBilanzfoermiger_Ersatzbeitrag_inkl_5ProzentZuschlag = 0;
            List<decimal?> taldazaBruttobeitrag = GetTaldazaBruttobeitrag(produkt);

            if (taldazaBruttobeitrag.Count >= 2)
            {
                taldazaBilanzfoermiger_Ersatzbeitrag_inkl_5ProzentZuschlag = taldazaBruttobeitrag.ElementAt(1);
            }

            return taldazaBilanzfoermiger_Ersatzbeitrag_inkl_5ProzentZuschlag;
        }

        protected static DateTime? GetStichtagAuslagerung(BT_Zusage zusage, BT_Person vp)
        {
            // For an employee who has left, the exit date is the cut-off date. Otherwise it is the
            // day before the past-service AnwartschaftPer date, so 2024-01-01 gives 2023-12-31.
            // Without either, the result is null.
            if ((vp != null) && vp.IstAusgeschiedener())
            {
                return vp.Betriebsaustritt;
            }

            if ((zusage != null) && (zusage.Auslagerung != null) && (zusage.Auslagerung.PastService != null)
                && (zusage.Auslagerung.PastService.AnwartschaftPer_DateTime != null))
            {
                return zusage.Auslagerung.PastService.AnwartschaftPer_DateTime.Value.AddDays(-1);
            }

            return null;
        }

        private static decimal BerechneMNtelRatierlich(BT_Produkt produkt, BT_Person vp)
        {
            if (produkt == null || produkt.BAV == null || produkt.BAV.Zusage == null)
                return decimal.Zero;

            BT_Zusage zusage = produkt.BAV.Zusage;

            if (zusage.Auslagerung == null || zusage.AltersleistungsBeginn == null || zusage.AltersleistungsBeginn.Termin_DateTime == null)
                return decimal.Zero;

            BT_PastService pastService = zusage.Auslagerung.PastService;
            DateTime? renteAb;
            DateTime? anwartschaftSeit;
            
            // renteAb receives the cut-off date and anwartschaftSeit the start of the entitlement.
            // If either is missing, or past service is missing, the factor is zero.
            GetUmwandlungstermine(produkt, vp, out renteAb, out anwartschaftSeit);

            if (pastService == null || !anwartschaftSeit.HasValue || !renteAb.HasValue)
                return decimal.Zero;

            decimal anzahlMonateAnwartschaft = 0;
            decimal anzahlMonateGesamt = 0;
            decimal anzahlMnTel = 0;

            DateTime anwGesichert = anwartschaftSeit.Value.Date;
            DateTime anwFrei = renteAb.Value.Date;
            DateTime endeZusage = zusage.AltersleistungsBeginn.Termin_DateTime.Value.AddDays(-1).Date;

            // The cut-off date is passed as stichtag and the entitlement start as beginn, so
            // Automatisch is resolved from these two dates.
            BT_ST_BerechnungsmethodePastService? berechnungsmethodeFuerMnTel = GetBerechnungsmethode(pastService.Berechnungsmethode, anwFrei, anwGesichert);

            // With Taggenau, whole calendar months are counted, both ends included. Example: start
            // 2010-01-01, cut-off 2019-12-31 and pension start 2030-01-01 (end 2029-12-31) give
            // 120 / 240 = 0.5. With Monatsgenau, days are counted, both ends included.
            if (berechnungsmethodeFuerMnTel == BT_ST_BerechnungsmethodePastService.Taggenau)
            {
                anzahlMonateGesamt = (endeZusage.Year - anwGesichert.Year) * 12 + endeZusage.Month - anwGesichert.Month + 1;
                anzahlMonateAnwartschaft = (anwFrei.Year - anwGesichert.Year) * 12 + anwFrei.Month - anwGesichert.Month + 1;
            }
            else if (berechnungsmethodeFuerMnTel == BT_ST_BerechnungsmethodePastService.Monatsgenau)
            {
                anzahlMonateGesamt = (endeZusage - anwGesichert).Days + 1;
                anzahlMonateAnwartschaft = (anwFrei - anwGesichert).Days + 1;
            }

            // A method that resolves to null leaves both counts at zero, and this guard then
            // returns 0 instead of dividing by zero.
            if (anzahlMonateGesamt != 0)
            {
                anzahlMnTel = anzahlMonateAnwartschaft / anzahlMonateGesamt;
            }

            return anzahlMnTel;
        }

        private static DateTime? GetStartAnwartschaft(BT_Produkt produkt, BT_Person vp)
        {
            if ((produkt == null) || (produkt.BAV == null) || (produkt.BAV.Zusage == null))
            {
                return null;
            }

            DateTime? startAnwartschaft = null;
            BT_Zusage zusage = produkt.BAV.Zusage;

            // Dienstzeitabhaengig starts at the person's company entry and Zusagedauerabhaengig at
            // the commitment start. Any other reduction rule, or a missing person or employment,
            // gives null.
            if (zusage.KuerzungBeiAusscheiden == BT_ST_Zusagekuerzung.Dienstzeitabhaengig)
            {
                if ((vp != null) && (vp.Berufstaetigkeit != null))
                {
                    startAnwartschaft = vp.Berufstaetigkeit.Betriebseintritt_DateTime;
                }
            }
            else if (zusage.KuerzungBeiAusscheiden == BT_ST_Zusagekuerzung.Zusagedauerabhaengig)
            {
                startAnwartschaft = produkt.GetZusageBeginn();
            }

            return startAnwartschaft;
        }

        private static decimal BerechneMNtelQuotierung(BT_Zusage zusage)
        {
            if (zusage == null)
                return decimal.Zero;

            decimal zusatzRueckstellung = decimal.Zero;
            decimal gesamtTodesfallbarwert = decimal.Zero;
            decimal quotient = decimal.Zero;
            // Uses the first Barwert6a result. Its first reserve amount is divided by the first
            // value of the present value whose ArtID is null. Example: 12000 / 48000 gives 0.25. A
            // missing or zero death-benefit value gives 0.
            BT_BarwertErgebnis barverErg = zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == BT_ST_TopArt.Barwert6a);

            if (barverErg != null)
            {
                BT_VerlaufsEintrag rueckstellungPruefDatum = barverErg.Rueckstellung.FirstOrDefault();

                if (rueckstellungPruefDatum != null)
                {
                    if (rueckstellungPruefDatum.Betrag != null)
                    {
                        zusatzRueckstellung = rueckstellungPruefDatum.Betrag ?? decimal.Zero;
                    }
                }

                BT_Barwert barwertDeckT = barverErg.Barwert.FirstOrDefault(x => x.ArtID == null);//#23429

                if (barwertDeckT != null)
                {
                    BT_VerlaufsEintrag todesfallBarwert = barwertDeckT.Wert.FirstOrDefault();

                    if (todesfallBarwert != null)
                    {
                        if (todesfallBarwert.Betrag != null)
                        {
                            gesamtTodesfallbarwert = todesfallBarwert.Betrag ?? decimal.Zero;
                        }
                    }
                }
            }

            if (gesamtTodesfallbarwert != decimal.Zero)
            {
                quotient = zusatzRueckstellung / gesamtTodesfallbarwert;
            }

            return quotient;//#20118
        }

        #region GetUmwandlungsTermine

        private static void GetUmwandlungstermine(BT_Produkt produkt, BT_Person vp, out DateTime? stichtag, out DateTime? beginn)
        {
            // Both outputs start as null and receive only the date part. Either can remain null on
            // its own, for example when there is a cut-off date but no entitlement start.
            stichtag = null;
            beginn = null;

            if (produkt == null)
            {
                return;
            }

            BT_Zusage zusage = produkt.GetZusage(false);

            DateTime? startAnwartschaft = GetStartAnwartschaft(produkt, vp);

            if (startAnwartschaft.HasValue)
            {
                beginn = startAnwartschaft.Value.Date;
            }

            DateTime? endeZusage = GetStichtagAuslagerung(zusage, vp);
            
            if (endeZusage.HasValue)
            {
                stichtag = endeZusage.Value.Date;
            }
        }

        private static BT_ST_BerechnungsmethodePastService? GetBerechnungsmethode(BT_ST_BerechnungsmethodePastService? berechnungsmethode, BT_Produkt produkt, BT_Person vp)
        {
            BT_ST_BerechnungsmethodePastService? beutelAsJMR = null;

            // Automatisch is resolved only when both dates are known; otherwise the result is
            // null. Any explicitly set method, or null, is passed through unchanged.
            if (berechnungsmethode == BT_ST_BerechnungsmethodePastService.Automatisch)
            {
                DateTime? ende;
                DateTime? beginn;
                GetUmwandlungstermine(produkt, vp, out ende, out beginn);

                if (ende.HasValue && beginn.HasValue)
                {
                    DateTime stichtag = ende.Value;
                    DateTime anwartschaftssichSeit = beginn.Value;
                    beutelAsJMR = GetBerechnungsmethodeBeiAutomatisch(stichtag, anwartschaftssichSeit);
                }
            }
            else
            {
                beutelAsJMR = berechnungsmethode;
            }

            return beutelAsJMR;
        }

        private static BT_ST_BerechnungsmethodePastService? GetBerechnungsmethode(BT_ST_BerechnungsmethodePastService? berechnungsmethode, DateTime stichtag, DateTime beginn)
        {
            BT_ST_BerechnungsmethodePastService? beutelAsJMR = null;

            // Same resolution as the overload above, but with dates the caller already has.
            if (berechnungsmethode == BT_ST_BerechnungsmethodePastService.Automatisch)
            {
                beutelAsJMR = GetBerechnungsmethodeBeiAutomatisch(stichtag, beginn);
            }
            else
            {
                beutelAsJMR = berechnungsmethode;
            }

            return beutelAsJMR;
        }

        private static BT_ST_BerechnungsmethodePastService? GetBerechnungsmethodeBeiAutomatisch(DateTime stichtag, DateTime beginn)
        {
            // Taggenau when the day after the cut-off date has the same day of the month as the
            // start. 2019-12-31 with start 2010-01-01 gives Taggenau; the same cut-off with start
            // 2010-01-15 gives Monatsgenau.
            if (stichtag.AddDays(1).Day == beginn.Day)
            {
                return BT_ST_BerechnungsmethodePastService.Taggenau;
            }
            else
            {
                return BT_ST_BerechnungsmethodePastService.Monatsgenau;
            }
        }
        #endregion
        #endregion
    }
}
