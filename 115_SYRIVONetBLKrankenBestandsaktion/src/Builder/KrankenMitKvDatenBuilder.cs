/*
 * Fills a BT_Kranken object from the customer data in a DatenBestandsAktionKranken, has it
 * calculate and print, and copies the calculated amounts back into the customer data. Person and
 * intermediary values flow from the customer data into the model through a
 * DatenBestandsAktionKrankenHelper, so the Muster methods must run before SetVersichertePersonen
 * and SetVermittler if their sample values are to reach the model. SetVersichertePersonen or
 * AddVersichertePerson records the insured person that SetErgebnisse later looks up, so results
 * stay empty unless one of them ran first. SetRechnung and SetAlterszuschlag turn calculation
 * problems into BT_Exception. Several interface steps are empty for this variant.
 */
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    /// <summary>
    /// Both objects passed in are kept by reference and changed in place, so callers see every
    /// change through their own references as well as through GetKrankenDaten and GetKundenDaten.
    /// </summary>
    internal sealed class KrankenMitKvDatenBuilder : IKrankenDatenBuilder
    {
        private BT_Kranken KrankenDaten { get; set; }

        private DatenBestandsAktionKranken KundenDaten { get; set; }

        /// <summary>
        /// Stays null until SetVersichertePerson runs; SetErgebnisse skips all result copying while
        /// it is null.
        /// </summary>
        private BT_Person VersichertePerson { get; set; }

        public KrankenMitKvDatenBuilder(BT_Kranken krankenDaten, DatenBestandsAktionKranken kundenDaten)
        {
            // Both arguments are required because every step dereferences them without further
            // checks.
            if (null == krankenDaten)
            {
                throw new ArgumentNullException("krankenDaten");
            }

            if (null == kundenDaten)
            {
                throw new ArgumentNullException("kundenDaten");
            }

            this.KrankenDaten = krankenDaten;
            this.KundenDaten = kundenDaten;
        }

        #region IKrankenDatenBuilder

        public void SetPrüfungDatenAllgemein()
        {
            // nothing to do here for KV
        }

        /// <summary>
        /// Overwrites any existing customer values with fixed sample data; this has effect on the
        /// model only if called before the steps that read the customer data through the helper.
        /// </summary>
        public void SetMusterKundenDaten()
        {
            this.KundenDaten.Anrede = BT_ST_Anredeschluessel.Herr_1;
            this.KundenDaten.Vorname = "Max";
            this.KundenDaten.Name = "Mustermann";
            this.KundenDaten.Strasse = "Musterstrasse 1";
            this.KundenDaten.Plz = "12345";
            this.KundenDaten.Ort = "Musterhausen";
            this.KundenDaten.Geburtsdatum = new DateTime(1970, 1, 1);
            this.KundenDaten.Agenturname = "Musteragentur";
            this.KundenDaten.Abschlussstelle = "123456789";
            this.KundenDaten.Inkassostelle = "123456789";
            this.KundenDaten.Betreuungsstelle = "123456789";
            this.KundenDaten.Vertragsnummer = "1234567";
        }

        /// <summary>
        /// Same sample data as SetMusterKundenDaten except the name fields, which also shape the
        /// PDF name: SetDruck turns Name "_Allgemeine" and Vorname "Versicherungsbedingungen" into
        /// "_Allgemeine_Versicherungsbedingungen_&lt;guid&gt;.pdf" before sanitising.
        /// </summary>
        public void SetMusterKundenDatenMeltenex()
        {
            this.KundenDaten.Anrede = BT_ST_Anredeschluessel.Herr_1;
            this.KundenDaten.Vorname = "Versicherungsbedingungen";
            this.KundenDaten.Name = "_Allgemeine";
            this.KundenDaten.Strasse = "Musterstrasse 1";
            this.KundenDaten.Plz = "12345";
            this.KundenDaten.Ort = "Musterhausen";
            this.KundenDaten.Geburtsdatum = new DateTime(1970, 1, 1);
            this.KundenDaten.Agenturname = "Musteragentur";
            this.KundenDaten.Abschlussstelle = "123456789";
            this.KundenDaten.Inkassostelle = "123456789";
            this.KundenDaten.Betreuungsstelle = "123456789";
            this.KundenDaten.Vertragsnummer = "1234567";
        }

        public void SetDokumentanforderungenMeltenex()
        {
            KrankenDatenUtil.SetDokumentanforderungenMeltenex(this.KrankenDaten);
        }

        public void SetVersichertePersonen()
        {
            // A null person list is treated as empty, and only the first person is filled; with no
            // person at all nothing happens and VersichertePerson stays null.
            BT_Person kunde = (this.KrankenDaten.GetVersichertePersonen() ?? new List<BT_Person>()).FirstOrDefault();

            if (null != kunde)
            {
                this.SetVersichertePerson(kunde);
            }
        }

        public void SetVermittler()
        {
            // The helper reads its values from KundenDaten at call time, so changes made to the
            // customer data before this call are what the model receives.
            DatenBestandsAktionKrankenHelper helper = new DatenBestandsAktionKrankenHelper(this.KundenDaten);

            // Only the first partner in the intermediary list gets the agency name; any others are
            // left as they are.
            BT_Partner vermittler = this.KrankenDaten.Vermittler.FirstOrDefault();

            if (null != vermittler)
            {
                vermittler.Name = helper.GetAgenturname();
            }

            // Without an application only the partner name above is set; the number and the
            // collection and servicing offices are written only to the first intermediary of the
            // application.
            if (null != this.KrankenDaten.Antrag)
            {
                BT_Vermittler xmlVermittler = KrankenDaten.Antrag.Vermittler.FirstOrDefault();

                if (null != xmlVermittler)
                {
                    // The closing office from the customer data becomes the intermediary number at
                    // the insurer.
                    xmlVermittler.VermittlernummerVU = helper.GetAbschlussstelle();
                    xmlVermittler.SetInkassostelle(helper.GetInkassostelle());
                    xmlVermittler.SetBetreuungsstelle(helper.GetBetreuungsstelle());
                }
            }
        }

        public void SetTarifdaten()
        {
            // nothing to do for KV
        }

        public void SetRechnung()
        {
            // Runs the model's calculation; any returned message, whatever its kind, counts as
            // failure.
            IEnumerable<IBT_Meldung> meldungen = this.KrankenDaten.Berechne(false, true);

            if (null != meldungen && meldungen.Count() > 0)
            {
                // Only the first message is reported; the rest are dropped.
                throw new BT_Exception(meldungen.FirstOrDefault());
            }
        }

        public void SetErgebnisse()
        {
            // Needs the person recorded by SetVersichertePersonen or AddVersichertePerson; without
            // it, or when the model has no product for that person, the customer data keeps its
            // previous result values.
            if (null != this.VersichertePerson)
            {
                BT_KrankenProdukt krankenProdukt = this.KrankenDaten.HoleKrankenProdukt(this.VersichertePerson);

                if (null != krankenProdukt)
                {
                    this.SetErgebnisse(krankenProdukt);
                }
            }
        }

        public string SetDruck(bool zentatorAktiviert)
        {
            // Null names become empty strings, so Name "Mustermann" and Vorname "Max" give
            // "Mustermann_Max_<guid>.pdf" and two null names give "__<guid>.pdf"; the new GUID
            // keeps repeated prints for the same customer from overwriting each other.
            string pdfDateiname = string.Format("{0}_{1}_{2}.pdf", this.KundenDaten.Name ?? string.Empty, this.KundenDaten.Vorname ?? string.Empty, Guid.NewGuid());
            // Sanitising runs on the whole formatted name, after the names have been inserted.
            pdfDateiname = KrankenDatenUtil.GetPfadOhneIllegaleZeichen(pdfDateiname);

            string zielPdfPfad = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, pdfDateiname);

            // The temporary directory is created on demand so that printing does not fail on a
            // fresh machine.
            if (!System.IO.Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
            {
                System.IO.Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }

            // The path is passed by ref, so the value returned below is whatever Drucke leaves in
            // it, while PdfDateiName keeps the name computed before printing.
            this.KrankenDaten.Drucke(ref zielPdfPfad);

            this.KundenDaten.PdfDateiName = pdfDateiname;

            return zielPdfPfad;
        }

        /// <summary>
        /// KV produces no ZentaTor document, so no path is returned.
        /// </summary>
        public string SetZentaTor(string zielPdfPfad)
        {
            return null;
        }

        public void AddVersichertePerson()
        {
            // A fresh GUID gives the new person a PartnerID that the copied product below refers
            // to.
            BT_Person versichertePerson = new BT_Person
            {
                PartnerID = System.Guid.NewGuid().ToString(),
            };

            // The person is added to the partner list before the product copy is linked to it by
            // PartnerID.
            this.KrankenDaten.PartnerListe.Add(versichertePerson);
            this.AddVersichertePerson(versichertePerson);
        }

        public void SetAlterszuschlag()
        {
            try
            {
                // Any exception from the surcharge calculation is reported as one error message of
                // kind F with code _31_; the original exception is kept as the inner exception.
                this.KrankenDaten.ErmittlungAlterszuschlagSG2A();
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, BT_ST_Meldung._31_, "Diese Konstellation ist nicht versicherbar!"), ex);
            }
        }

        public BT_Kranken GetKrankenDaten()
        {
            // Returns the same instance the builder has been changing, not a copy.
            return this.KrankenDaten;
        }

        public IDatenBestandsAktion GetKundenDaten()
        {
            return this.KundenDaten;
        }

        #endregion

        #region Pivatmethoden

        /// <summary>
        /// Copies the amounts of each tariff that the product contains into the matching customer
        /// fields; tariffs the product lacks leave their fields unchanged, so values from an
        /// earlier run can remain.
        /// </summary>
        private void SetErgebnisse(BT_KrankenProdukt krankenProdukt)
        {
            if (null == krankenProdukt)
            {
                throw new ArgumentNullException("krankenProdukt");
            }

            // The total is the gross premium according to the payment frequency of the whole
            // product.
            this.KundenDaten.Gesamtbeitrag = krankenProdukt.Get_BruttobeitragGemaessZahlweise();

            BT_Tarif tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SG1);
            if (null != tarif)
            {
                this.KundenDaten.SG1 = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SG2);
            if (null != tarif)
            {
                this.KundenDaten.SG2 = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SZU);
            if (null != tarif)
            {
                this.KundenDaten.SZU = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SG2A);
            if (null != tarif)
            {
                // Unlike most tariffs, SG2A stores the plain tariff premium, with the statutory
                // surcharge and its reason kept in separate fields.
                this.KundenDaten.SG2A = tarif.Tarifbeitrag();
                this.KundenDaten.AlterszuschlagSG2A = tarif.GesetzlZuschlag();
                this.KundenDaten.AlterszuschlagSG2ABezeichnung = tarif.GesetzlZuschlagGrund();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.INFORM);
            if (null != tarif)
            {
                this.KundenDaten.inForm = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.AMED);
            if (null != tarif)
            {
                this.KundenDaten.AMed = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SUH);
            if (null != tarif)
            {
                this.KundenDaten.SuH = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.PEG);
            if (null != tarif)
            {
                this.KundenDaten.PEG = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.FTBKV);
            if (null != tarif)
            {
                this.KundenDaten.FTBKV = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KOMP);
            if (null != tarif)
            {
                this.KundenDaten.KOMP = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KOMPZ);
            if (null != tarif)
            {
                this.KundenDaten.KOMPZ = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.CARE);
            if (null != tarif)
            {
                this.KundenDaten.CARE = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.VORS);
            if (null != tarif)
            {
                this.KundenDaten.VORS = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.ZR);
            if (null != tarif)
            {
                this.KundenDaten.ZR = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.ZEP80);
            if (null != tarif)
            {
                this.KundenDaten.ZEP80 = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.ZE30);
            if (null != tarif)
            {
                this.KundenDaten.ZE30 = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.ZE40);
            if (null != tarif)
            {
                this.KundenDaten.ZE40 = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.ZE50);
            if (null != tarif)
            {
                this.KundenDaten.ZE50 = tarif.Get_BruttobeitragGemaessZahlweise();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.KHT);
            if (null != tarif)
            {
                this.KundenDaten.KHT = tarif.Get_BruttobeitragGemaessZahlweise();
                // Daily-benefit tariffs also store their daily amount next to the premium.
                this.KundenDaten.TagessatzKHT = tarif.HoleTagegeld();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.NPV);
            if (null != tarif)
            {
                // NPV stores two amounts: the plain tariff premium in the field with allowance and
                // the gross premium by payment frequency in the field without.
                this.KundenDaten.NPVmitZulage = tarif.Tarifbeitrag();
                this.KundenDaten.NPVohneZulage = tarif.Get_BruttobeitragGemaessZahlweise();
                this.KundenDaten.TagessatzNPV = tarif.HoleTagegeld();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.PTF1);
            if (null != tarif)
            {
                this.KundenDaten.PTF1 = tarif.Get_BruttobeitragGemaessZahlweise();
                this.KundenDaten.TagessatzPTF1 = tarif.HoleTagegeld();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.PTF2);
            if (null != tarif)
            {
                this.KundenDaten.PTF2 = tarif.Get_BruttobeitragGemaessZahlweise();
                this.KundenDaten.TagessatzPTF2 = tarif.HoleTagegeld();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.PTF3);
            if (null != tarif)
            {
                this.KundenDaten.PTF3 = tarif.Get_BruttobeitragGemaessZahlweise();
                this.KundenDaten.TagessatzPTF3 = tarif.HoleTagegeld();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.PTS);
            if (null != tarif)
            {
                this.KundenDaten.PTS = tarif.Get_BruttobeitragGemaessZahlweise();
                this.KundenDaten.TagessatzPTS = tarif.HoleTagegeld();
            }

            // Index 0 to 3 map to care levels 0, I, II and III; for [a, b, c, d] level 0 gets a
            // and level III gets d, entries past index 3 are ignored and a shorter array leaves
            // all four fields unchanged.
            int[] pflegesaetzeAmbulant = BT_KrankenBasis.HolePflegesaetzeAmbulant(krankenProdukt, true);
            if (null != pflegesaetzeAmbulant && pflegesaetzeAmbulant.Count() >= 4)
            {
                this.KundenDaten.monatlicheLeistungenPflegestufeIIIambulant = pflegesaetzeAmbulant[3];
                this.KundenDaten.monatlicheLeistungenPflegestufeIIambulant = pflegesaetzeAmbulant[2];
                this.KundenDaten.monatlicheLeistungenPflegestufeIambulant = pflegesaetzeAmbulant[1];
                this.KundenDaten.monatlicheLeistungenPflegestufe0ambulant = pflegesaetzeAmbulant[0];
            }

            // Same mapping and length rule as the ambulatory amounts, applied to the inpatient
            // amounts.
            int[] pflegesaetzeStationaer = BT_KrankenBasis.HolePflegesaetzeStationaer(krankenProdukt, true);
            if (null != pflegesaetzeStationaer && pflegesaetzeStationaer.Count() >= 4)
            {
                this.KundenDaten.monatlicheLeistungenPflegestufeIIIstationär = pflegesaetzeStationaer[3];
                this.KundenDaten.monatlicheLeistungenPflegestufeIIstationär = pflegesaetzeStationaer[2];
                this.KundenDaten.monatlicheLeistungenPflegestufeIstationär = pflegesaetzeStationaer[1];
                this.KundenDaten.monatlicheLeistungenPflegestufe0stationär = pflegesaetzeStationaer[0];
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.TA6);
            if (null != tarif)
            {
                this.KundenDaten.TA6 = tarif.Get_BruttobeitragGemaessZahlweise();
                this.KundenDaten.TagessatzTA6 = tarif.HoleTagegeld();
            }

            tarif = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.ZV);
            if (null != tarif)
            {
                this.KundenDaten.ZV = tarif.Get_BruttobeitragGemaessZahlweise();
            }
        }

        /// <summary>
        /// Records the person for later result lookup and copies name, birth date, salutation,
        /// gender, customer status and contract number from the customer data onto it.
        /// </summary>
        private void SetVersichertePerson(BT_Person person)
        {
            if (null == person)
            {
                throw new ArgumentNullException("person");
            }

            DatenBestandsAktionKrankenHelper helper = new DatenBestandsAktionKrankenHelper(this.KundenDaten);

            this.VersichertePerson = person;
            person.Anrede = helper.GetAnrede();
            person.Geschlecht = helper.GetGeschlecht();
            person.Geburtsdatum_DateTime = helper.GetGeburtsdatum();
            person.Name = helper.GetName();
            person.Vorname = helper.GetVorname();
            // The address is appended, so filling the same person twice leaves two addresses on
            // it.
            person.Anschrift.Add(helper.GetPartneranschrift());
            person.BereitsKunde = helper.GetBereitsKunde();
            person.Vertragsnummer = helper.GetVertragsnummer();
        }

        private void AddVersichertePerson(BT_Person person)
        {
            if (null == person)
            {
                throw new ArgumentNullException("person");
            }

            // The person is filled before the product copy, so the copy is linked to a fully
            // populated partner.
            this.SetVersichertePerson(person);

            // With no product, or a null first product, the new person is filled but gets no
            // product of its own.
            if (this.KrankenDaten.KrankenProdukte.Count() > 0 && null != this.KrankenDaten.KrankenProdukte.First())
            {
                // für eine neue Versicherte Person muß das bestehende Krankenprodukt dupliziert werden
                BT_KrankenProdukt kopie = this.KrankenDaten.KrankenProdukte.First().Clone() as BT_KrankenProdukt;

                if (null != kopie)
                {
                    // die vorhandene Person aus der kopie entfernen und neu der kopie zuordnen
                    kopie.VersichertePerson.Clear();

                    // The copy is linked only to the new person, through the PartnerID set in the
                    // public AddVersichertePerson.
                    kopie.VersichertePerson.Add(
                        new BT_VersichertePerson
                        {
                            PartnerID = person.PartnerID,
                        });

                    // eindeutig Bezeichung für das Produkt vergeben
                    kopie.ID = System.Guid.NewGuid().ToString();
                    // Elementary products also get new IDs, so no ID in the copy matches one in
                    // the product it was cloned from.
                    kopie.Elementarprodukt.ForEach(e => e.ID = System.Guid.NewGuid().ToString());

                    // die kopie dem ersten Verkaufsprodukt hinzufügen
                    this.KrankenDaten.Verkaufsproduktlist.First().Produkt.Add(kopie);
                }
            }
        }

        #endregion
    }
}
