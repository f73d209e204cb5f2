using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    /// <summary>
    /// Builder for the health campaign on life-insurance customers (LV). The record carries the
    /// policyholder (VN) and up to two insured persons (VP1, VP2); VP1 is the insured person whose
    /// premiums are written back into the record.
    /// </summary>
    internal sealed class KrankenMitLvDatenBuilder : IKrankenDatenBuilder
    {
        private BT_Kranken KrankenDaten { get; set; }

        private DatenBestandsAktionLeben KundenDaten { get; set; }

        private DatenBestandsAktionLebenHelper KundenDatenHelper { get; set; }

        private BT_Person VersichertePerson { get; set; }

        public KrankenMitLvDatenBuilder(BT_Kranken krankenDaten, DatenBestandsAktionLeben kundenDaten)
        {
            if (krankenDaten == null)
            {
                throw new ArgumentNullException("krankenDaten");
            }
            if (kundenDaten == null)
            {
                throw new ArgumentNullException("kundenDaten");
            }
            this.KrankenDaten = krankenDaten;
            this.KundenDaten = kundenDaten;
            this.KundenDatenHelper = new DatenBestandsAktionLebenHelper(kundenDaten);
        }

        #region IKrankenDatenBuilder

        /// <summary>
        /// The first insured person needs a name and a birth date, otherwise no premium can be
        /// calculated; all missing entries are reported together.
        /// </summary>
        public void SetPrüfungDatenAllgemein()
        {
            var fehlerMeldungen = new System.Text.StringBuilder();
            KundenDatenHelper.SetPerson(Person.Vp1);
            if (string.IsNullOrWhiteSpace(KundenDatenHelper.GetName()))
            {
                fehlerMeldungen.AppendLine("Bitte den Namen der versicherten Person ausfüllen.");
            }
            if (!KundenDatenHelper.GetGeburtsdatum().HasValue)
            {
                fehlerMeldungen.AppendLine("Bitte das Geburtsdatum der versicherten Person ausfüllen.");
            }
            if (fehlerMeldungen.Length > 0)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Pfad, fehlerMeldungen.ToString()));
            }
        }

        /// <summary>
        /// Fixed sample customer (policyholder and first insured person) used for the sample file.
        /// </summary>
        public void SetMusterKundenDaten()
        {
            SetMusterPerson("Mustermann", "Max");
        }

        /// <summary>
        /// Sample customer for the general terms document: the name fields carry the document title.
        /// </summary>
        public void SetMusterKundenDatenMeltenex()
        {
            SetMusterPerson("_Allgemeine", "Versicherungsbedingungen");
        }

        public void SetDokumentanforderungenMeltenex()
        {
            KrankenDatenUtil.SetDokumentanforderungenMeltenex(this.KrankenDaten);
        }

        /// <summary>
        /// Fills the policyholder from the VN columns and the first insured person from the VP1
        /// columns; a second insured person (VP2) gets a copy of the first product.
        /// </summary>
        public void SetVersichertePersonen()
        {
            BT_Person versicherungsnehmer = KrankenDaten.VersicherungsNehmerAlsPerson;
            KundenDatenHelper.SetPerson(Person.Vn);
            if (versicherungsnehmer != null && !string.IsNullOrWhiteSpace(KundenDatenHelper.GetName()))
            {
                SetPersonendaten(versicherungsnehmer);
            }
            BT_Person person = (KrankenDaten.GetVersichertePersonen() ?? new List<BT_Person>()).FirstOrDefault();
            if (person != null)
            {
                KundenDatenHelper.SetPerson(Person.Vp1);
                VersichertePerson = person;
                SetPersonendaten(person);
            }
            KundenDatenHelper.SetPerson(Person.Vp2);
            if (!string.IsNullOrWhiteSpace(KundenDatenHelper.GetName()))
            {
                var zweitePerson = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
                KrankenDaten.PartnerListe.Add(zweitePerson);
                SetPersonendaten(zweitePerson);
                FuegeProduktKopieHinzu(zweitePerson);
            }
        }

        /// <summary>
        /// The servicing office comes from the prior contracts or, without them, from the record.
        /// </summary>
        public void SetVermittler()
        {
            if (KrankenDaten.Antrag != null)
            {
                var vermittler = KrankenDaten.Antrag.Vermittler.FirstOrDefault();
                if (vermittler != null)
                {
                    vermittler.SetBetreuungsstelle(KundenDatenHelper.GetBetreuungsagentur());
                }
            }
        }

        public void SetTarifdaten()
        {
            // the tariffs come from the template application, the LV record carries none
        }

        public void SetRechnung()
        {
            IEnumerable<IBT_Meldung> meldungen = KrankenDaten.Berechne(false, true);
            if (meldungen != null && meldungen.Count() > 0)
            {
                throw new BT_Exception(meldungen.FirstOrDefault());
            }
        }

        public void SetErgebnisse()
        {
            if (VersichertePerson != null)
            {
                BT_KrankenProdukt krankenProdukt = KrankenDaten.HoleKrankenProdukt(VersichertePerson);
                if (krankenProdukt != null)
                {
                    SetErgebnisse(krankenProdukt);
                }
            }
        }

        /// <summary>
        /// The file is named after the policyholder, e.g. "Mustermann_Max_LV_&lt;guid&gt;.pdf".
        /// </summary>
        public string SetDruck(bool zentatorAktiviert)
        {
            var dateiname = string.Format("{0}_{1}_{2}_{3}.pdf", KundenDaten.VN_Name ?? string.Empty, KundenDaten.VN_Vorname ?? string.Empty, "LV", Guid.NewGuid());
            dateiname = KrankenDatenUtil.GetPfadOhneIllegaleZeichen(dateiname);
            var zielpfad = System.IO.Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateiname);
            if (!System.IO.Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
            {
                System.IO.Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
            }
            KrankenDaten.Drucke(ref zielpfad);
            KundenDaten.PdfDateiName = dateiname;
            return zielpfad;
        }

        /// <summary>
        /// The LV campaign produces no ZentaTor document.
        /// </summary>
        public string SetZentaTor(string zielPdfPfad)
        {
            return null;
        }

        /// <summary>
        /// Adds a new insured person with the VP1 data and a copy of the first product.
        /// </summary>
        public void AddVersichertePerson()
        {
            var person = new BT_Person { PartnerID = Guid.NewGuid().ToString() };
            KrankenDaten.PartnerListe.Add(person);
            KundenDatenHelper.SetPerson(Person.Vp1);
            VersichertePerson = person;
            SetPersonendaten(person);
            FuegeProduktKopieHinzu(person);
        }

        public void SetAlterszuschlag()
        {
            try
            {
                KrankenDaten.ErmittlungAlterszuschlagSG2A();
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, BT_ST_Meldung._31_, "Diese Konstellation ist nicht versicherbar!"), ex);
            }
        }

        public BT_Kranken GetKrankenDaten()
        {
            return KrankenDaten;
        }

        public IDatenBestandsAktion GetKundenDaten()
        {
            return KundenDaten;
        }

        #endregion

        #region Privatmethoden

        private void SetMusterPerson(string name, string vorname)
        {
            KundenDaten.VN_Anrede = BT_ST_Anredeschluessel.Herr_1;
            KundenDaten.VN_Name = name;
            KundenDaten.VN_Vorname = vorname;
            KundenDaten.VN_Straße = "Musterstrasse";
            KundenDaten.VN_Hausnummer = "1";
            KundenDaten.VN_Postleitzahl = "12345";
            KundenDaten.VN_Ort = "Musterhausen";
            KundenDaten.VN_Geburtsdatum = new DateTime(1970, 1, 1);
            KundenDaten.VN_Geschlecht = BT_ST_Geschlecht.Maennlich_1;
            KundenDaten.VP1_Anrede = KundenDaten.VN_Anrede;
            KundenDaten.VP1_Name = name;
            KundenDaten.VP1_Vorname = vorname;
            KundenDaten.VP1_Straße = KundenDaten.VN_Straße;
            KundenDaten.VP1_Hausnummer = KundenDaten.VN_Hausnummer;
            KundenDaten.VP1_Postleitzahl = KundenDaten.VN_Postleitzahl;
            KundenDaten.VP1_Ort = KundenDaten.VN_Ort;
            KundenDaten.VP1_Geburtsdatum = KundenDaten.VN_Geburtsdatum;
            KundenDaten.VP1_Geschlecht = KundenDaten.VN_Geschlecht;
            KundenDaten.Betreuungsstelle = "123456789";
        }

        /// <summary>
        /// Copies the columns of the helper's current person onto the partner.
        /// </summary>
        private void SetPersonendaten(BT_Person person)
        {
            person.Titel = KundenDatenHelper.GetTitel();
            person.Anrede = KundenDatenHelper.GetAnrede();
            person.Geschlecht = KundenDatenHelper.GetGeschlecht();
            person.Geburtsdatum_DateTime = KundenDatenHelper.GetGeburtsdatum();
            person.Name = KundenDatenHelper.GetName();
            person.Vorname = KundenDatenHelper.GetVorname();
            person.Anschrift.Add(KundenDatenHelper.GetPartneranschrift());
            person.SetTelefon1(KundenDatenHelper.GetTelefonnummer());
            person.SetEMail(KundenDatenHelper.GetEmailadresse());
            person.Steueridentifikationsnummer = KundenDatenHelper.GetSteuernummer();
            person.PartnernummerVM = KundenDatenHelper.GetKundennummerExtern();
            person.Berufstaetigkeit = KundenDatenHelper.GetBeruf();
            person.BereitsKunde = KundenDatenHelper.GetBereitsKunde();
            person.Vertragsnummer = KundenDatenHelper.GetVertragsnummer();
        }

        /// <summary>
        /// Gives the person a copy of the first health product with new IDs.
        /// </summary>
        private void FuegeProduktKopieHinzu(BT_Person person)
        {
            if (KrankenDaten.KrankenProdukte.Count() > 0 && KrankenDaten.KrankenProdukte.First() != null)
            {
                var kopie = KrankenDaten.KrankenProdukte.First().Clone() as BT_KrankenProdukt;
                if (kopie != null)
                {
                    kopie.VersichertePerson.Clear();
                    kopie.VersichertePerson.Add(new BT_VersichertePerson { PartnerID = person.PartnerID });
                    kopie.ID = Guid.NewGuid().ToString();
                    kopie.Elementarprodukt.ForEach(e => e.ID = Guid.NewGuid().ToString());
                    KrankenDaten.Verkaufsproduktlist.First().Produkt.Add(kopie);
                }
            }
        }

        /// <summary>
        /// Copies the premium per payment mode of the product and of each tariff found into the record.
        /// </summary>
        private void SetErgebnisse(BT_KrankenProdukt krankenProdukt)
        {
            KundenDaten.Gesamtbeitrag = krankenProdukt.Get_BruttobeitragGemaessZahlweise();
            KundenDaten.TG6 = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.TG6) ?? KundenDaten.TG6;
            KundenDaten.SG1 = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.SG1) ?? KundenDaten.SG1;
            KundenDaten.SG2 = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.SG2) ?? KundenDaten.SG2;
            KundenDaten.SZU = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.SZU) ?? KundenDaten.SZU;
            KundenDaten.AMed = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.AMED) ?? KundenDaten.AMed;
            KundenDaten.SuH = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.SUH) ?? KundenDaten.SuH;
            KundenDaten.PEG = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.PEG) ?? KundenDaten.PEG;
            KundenDaten.VORS = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.VORS) ?? KundenDaten.VORS;
            KundenDaten.ZR = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.ZR) ?? KundenDaten.ZR;
            KundenDaten.ZEP80 = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.ZEP80) ?? KundenDaten.ZEP80;
            KundenDaten.ZV = HoleBeitrag(krankenProdukt, BT_Tarif.KV_TARIFE.ZV) ?? KundenDaten.ZV;
        }

        private static decimal? HoleBeitrag(BT_KrankenProdukt krankenProdukt, BT_Tarif.KV_TARIFE tarifId)
        {
            BT_Tarif tarif = krankenProdukt.HoleTarif(tarifId);
            return tarif == null ? (decimal?)null : tarif.Get_BruttobeitragGemaessZahlweise();
        }

        #endregion
    }
}
