/*
 * Builds the form-field descriptions for the person-data part of the health application: one
 * gender field per insured person, the group-contract block when the main tariff is group-based,
 * and a block for other health and care insurances per person. Each builder returns
 * BT_ErfassungsfeldInfo trees that nest subgroups and fields and attach visibility and mandatory
 * conditions keyed by field names. All of them read shared state from Antrag, TAA and
 * TechnischeDaten. GetErfassungsfelderPersonenDaten also writes to the person objects, setting
 * Geschlecht from Titel where it is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Builds one top-level group with one subgroup per insured person, in the order
        /// GetVersichertePersonen returns them. Besides building fields it may fill in a person's
        /// Geschlecht, so the persons are changed just by calling it.
        /// </summary>
        public BT_ErfassungsfeldInfo GetErfassungsfelderPersonenDaten(bool pruefen = false)
        {
            List<BT_Person> personen = GetVersichertePersonen();
            BT_ErfassungsfeldInfo personenInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GuppeAntragLebenGesundheitErgaenzungPerson", "Angaben zur Person");
            personenInfo.AddKennzeichen(BT_Kennzeichen.Information);

            // Only the first BT_Antragspruefung among the additional data is used. When there is
            // none, the gender field is never flagged as needing an update.
            BT_Antragspruefung pruefbegleitfrage = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            // i is 1-based and serves as both the displayed position and the key suffix.
            for (int i = 1; i <= personen.Count; i++)
            {
                BT_Person person = personen[i - 1];
                BT_ErfassungsfeldInfo personInfo;
                // The policyholder is matched by PartnerID and gets the "Kunde" label wherever it
                // sits in the list. Everyone else still counts by list position, so with the
                // policyholder first the next person is i = 2, "Zweite versicherte Person".
                if (person.PartnerID == TAA.Versicherungsnehmer.PartnerID)
                {
                    personInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");
                    personInfo.AddKennzeichen(BT_Kennzeichen.Information);
                }
                else
                {
                    string nummer;
                    // Ordinal words exist only for 2 to 6; anything else takes the default. For
                    // example i = 7 gives "7. versicherte Person", and a first person who is not
                    // the policyholder gets "1. versicherte Person".
                    switch (i)
                    {
                        case 2:
                            nummer = "Zweite";
                            break;
                        case 3:
                            nummer = "Dritte";
                            break;
                        case 4:
                            nummer = "Vierte";
                            break;
                        case 5:
                            nummer = "Fünfte";
                            break;
                        case 6:
                            nummer = "Sechste";
                            break;
                        default:
                            nummer = i + ".";
                            break;
                    }
                    string anzeigeText = nummer + " versicherte Person";
                    // The first person's key has no suffix, so the keys run GruppeAnschriftVP,
                    // GruppeAnschriftVP2, GruppeAnschriftVP3 and so on.
                    if (i == 1)
                    {
                        personInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP", anzeigeText);
                    }
                    else
                    {
                        personInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP" + i, anzeigeText);
                    }

                    personInfo.AddKennzeichen(BT_Kennzeichen.Information);
                }
                personenInfo.Add(personInfo);

                // A technical entry keyed by PartnerID + "Geschlecht" suppresses the gender field
                // for that person entirely. The Titel-based default below is skipped as well.
                if (!TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Geschlecht"))
                {
                    // Gender is taken from Titel only when none is set yet, and both the text and
                    // the code form are accepted. Any other title leaves Geschlecht empty.
                    if (!person.Geschlecht.HasValue && person.Titel != null)
                    {
                        if (person.Titel == "Herr" || person.Titel == "1")
                        {
                            person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                        }
                        else if (person.Titel == "Frau" || person.Titel == "2")
                        {
                            person.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                        }
                    }

                    BT_ErfassungsfeldInfo<string> geschlechInfo = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Geschlecht", "Geschlecht", BT_Auswahllisten.Geschlechter);
                    // The field is marked as needing an update only when a check record exists,
                    // the application is a scan or questions were asked at the point of sale, and
                    // no gender is known yet.
                    if (pruefbegleitfrage != null && (Antrag.ScanAntrag == true || pruefbegleitfrage.FragenAmPOS == true))
                    {
                        if (!person.Geschlecht.HasValue)
                            geschlechInfo.UpdateNoetig = true;
                    }
                    // These settings are applied after creation, so the field ends up as a
                    // mandatory dropdown with no default whatever the factory set.
                    geschlechInfo.StandardWert = null;
                    geschlechInfo.PflichtFeld = true;
                    geschlechInfo.Typ = BT_Typ.Dropdown;
                    geschlechInfo.AddTo(personInfo, person, GetWertPersonObj);
                }
            }

            return personenInfo;
        }

        /// <summary>
        /// Returns an empty list unless the main tariff is calculated on a group basis. In that
        /// case the list holds a single "Vereinbarungen" group carrying the partner and
        /// contract-number logic.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetGruppentarifklauselErfassungsfeldInfo()
        {
            List<BT_ErfassungsfeldInfo> erfassungsfelderGruppe = new List<BT_ErfassungsfeldInfo>();

            var vps = this.TAA.Verkaufsprodukt;
            var krankenprodukte = new List<BT_KrankenProdukt>();
            foreach (BT_Verkaufsprodukt vp in vps)
            {
                foreach (BT_Produkt p in vp.Produkt)
                {
                    if (p is BT_KrankenProdukt kp)
                    {
                        krankenprodukte.Add(kp);
                    }
                }
            }
            // hauptTarif ends up as the first elementary product of the last health product that
            // has any. Because of "as", a first element that is not a BT_Tarif yields null and
            // overwrites a tariff found earlier. For example, products A (tariff first) and B
            // (non-tariff first) give null.
            BT_Tarif hauptTarif = null;
            foreach (BT_KrankenProdukt krankenprodukt in krankenprodukte)
            {
                if (krankenprodukt.Elementarprodukt.ElementAtOrDefault(0) != null)
                {
                    hauptTarif = krankenprodukt.Elementarprodukt.ElementAtOrDefault(0) as BT_Tarif;
                }

            }
            if (hauptTarif != null)
            {
                if (hauptTarif.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Gruppe_1)
                {
                    BT_ErfassungsfeldInfo gruppenUeberInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragsart", "Vereinbarungen");
                    erfassungsfelderGruppe.Add(gruppenUeberInfo);

                    // The partner options come from BT_GruppenvertragspartnerInfo.Liste(). The
                    // conditions below are attached to the object this call returns.
                    gruppenUeberInfo = allgAntragOF.GetGruppentarifKlauselErfassungsfeldInfo(gruppenUeberInfo, BT_GruppenvertragspartnerInfo.Liste().ToList(), false, true);

                    // When "Gruppenvertragspartner" equals "Sonstiger", the true branch hides
                    // "Gruppenvertragsnummer" and drops its mandatory flag. The false branch
                    // removes the hidden flag again, so the number field is shown for every named
                    // partner.
                    BT_BedingungGenerator vertragspartnerSonstige = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Gruppenvertragspartner", BT_Vergleich.Gleich, "Sonstiger", "VertragspartnerSonstige");
                    // Adds one value condition per known partner, so that selecting the partner
                    // fills in its contract number.
                    AddBedingungGruppenvertragsnummer(gruppenUeberInfo);
                    vertragspartnerSonstige.AnweisungenTrue.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Unsichtbar));
                    vertragspartnerSonstige.AnweisungenFalse.Add(new BT_Anweisung("Gruppenvertragsnummer", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar));
                    vertragspartnerSonstige.AnweisungenTrue.Add(BT_AnweisungFabrik.DelPflichtFeld("Gruppenvertragsnummer"));
                    gruppenUeberInfo.AddBedingung(vertragspartnerSonstige);
                }
            }
            return erfassungsfelderGruppe;
        }

        private void AddBedingungGruppenvertragsnummer(BT_ErfassungsfeldInfo gruppenUeber)
        {
            // Uses ListeGruppenvertragspartner, not the Liste() that supplied the options. The
            // tuple with a null key carries the value that is set.
            foreach (BT_GruppenvertragspartnerInfo partner in BT_GruppenvertragspartnerInfo.ListeGruppenvertragspartner)
            {
                gruppenUeber.AddBedingung(BT_BedingungFabrik.Wert("Gruppenvertragspartner", BT_Vergleich.Gleich, partner.Schluessel, "Gruppenvertragsnummer", new[] { new Tuple<string, object>(null, partner.Vertragsnummer) }));
            }
        }

        private List<BT_ErfassungsfeldInfo> GetSonstigekrankenUndPflegeversicherungenErfassungsfeldInfo()
        {
            List<BT_ErfassungsfeldInfo> erfassungsfelderGruppe = new List<BT_ErfassungsfeldInfo>();
            // These flags are collected over all health products of Antrag. The per-person method
            // uses TAA.GetKrankenProdukte instead.
            bool istvv = Antrag.GetKrankenProdukte().Any(p => p.IstVollversicherung() || p.IstBeihilfe());
            bool istkzv = Antrag.GetKrankenProdukte().Any(p => p.HatNPV());
            bool istptf = Antrag.GetKrankenProdukte().Any(p => p.HatPTF());
            bool istpts = Antrag.GetKrankenProdukte().Any(p => p.HatPTS());
            bool istzv = Antrag.GetKrankenProdukte().Any(p => p.IstZusatzversicherung());

            // Full cover, care-tariff flags, or a supplement with NPV or PTF give "Sonstige
            // Kranken- und Pflegeversicherung". A plain supplement gives "Sonstige
            // Krankenversicherung", and no supplement at all gives "Sonstige
            // Pflegepflichtversicherung".
            string anzeigeText = "Sonstige " + (istvv || (istzv && (istkzv || istptf)) || istpts || istptf ? "Kranken- und Pflege" : (!istzv ? "Pflegepflicht" : "Kranken"))
                + "versicherung";

            BT_ErfassungsfeldInfo gruppenLinksInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSonstigeKrankenversicherungen", anzeigeText);
            erfassungsfelderGruppe.Add(gruppenLinksInfo);

            int index = 1;
            foreach (BT_Person person in GetVersichertePersonen())
            {
                // With more than one insured person, each gets its own "Person n" subgroup keyed
                // ...VP<n>. A single person's fields go straight into the top group.
                if (GetVersichertePersonen().Count > 1)
                {
                    BT_ErfassungsfeldInfo personInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSonstigeKrankenversicherungenVP" + index, "Person " + index);

                    AddSonstigekrankenUndPflegeversicherungenErfassungsfeldInfo(personInfo, person, index);
                    personInfo.AddTo(gruppenLinksInfo);
                }
                else
                {
                    AddSonstigekrankenUndPflegeversicherungenErfassungsfeldInfo(gruppenLinksInfo, person, index);
                }

                // index counts every person, including those without a matching product. Such a
                // person still gets an empty subgroup, and the numbering stays aligned with list
                // position.
                index++;
            }

            return erfassungsfelderGruppe;
        }

        private void AddSonstigekrankenUndPflegeversicherungenErfassungsfeldInfo(BT_ErfassungsfeldInfo elternInfo, BT_Person person, int index)
        {
            // A product belongs to a person only through its first insured person, so products
            // covering several people are matched on that first entry alone. A product with no
            // insured person belongs to no one.
            BT_KrankenProdukt vp = TAA.GetKrankenProdukte().FirstOrDefault(kp => kp.VersichertePerson.FirstOrDefault()?.PartnerID == person.PartnerID);
            // Without a matching product nothing is added for the person, not even the PartnerID
            // pair.
            if (vp != null)
            {
                bool istvv = vp.IstVollversicherung() || vp.IstBeihilfe();
                bool istzv = vp.IstZusatzversicherung();
                bool istkzv = vp.HatNPV();
                bool istptf = vp.HatPTF();
                bool istpts = vp.HatPTS();
                bool istopt = vp.HatOPT();

                // The PartnerID is stored as a data pair on the parent so the fields inside it can
                // be tied to this person.
                elternInfo.DatenPaare.Add(new BT_AuswahlEintrag<string>("PartnerID", person.PartnerID));

                // The question text follows the first flag that matches, in the order full cover,
                // then supplement or PTF/PTS, then NPV. Otherwise the default text stays.
                BT_ErfassungsfeldInfo hatsvInfo = new BT_ErfassungsfeldInfo() { Schluessel = "hatVersicherung", AnzeigeText = "Besteht oder bestand eine der folgenden Versicherungen?" };
                if (istvv)
                {
                    hatsvInfo.AnzeigeText = "Besteht oder bestand oder wurde eine der folgenden Versicherungen beantragt?";
                }
                else if (istzv || istptf || istpts)
                {
                    hatsvInfo.AnzeigeText = "Besteht eine der folgenden Versicherungen?";
                }
                else if (istkzv)
                {
                    hatsvInfo.AnzeigeText = "Besteht eine private oder gesetzliche Pflegepflichtversicherung?";
                }
                hatsvInfo.AddTo(elternInfo);
                // With full cover, the statutory block is skipped for an OPT product when the
                // person is not employed, unless a supplement or PTF/PTS applies.
                if (((istvv && (!istopt || person.IstAngestellt())) || (istzv) || (istptf) || (istpts)))
                {
                    AddGesetzlicheKrankenversicherungErfassungsInfo(elternInfo, person, istvv);
                }
                if (istvv)
                {
                    AddFreieHeilfuersorgeErfassungsInfo(elternInfo, person, istvv);
                }
                // The private health block always appears with full cover. For a supplement it
                // needs PTF/PTS, or OPT for a self-employed person.
                if (istvv || ((istzv) && (istptf || istpts || (istopt && person.IstSelbststaendig()))))
                {
                    AddPrivatelicheKrankenversicherungErfassungsInfo(elternInfo, person, istvv);
                }
                if (istvv)
                {
                    AddPrivatePflegeversicherungErfassungsInfo(elternInfo, person, istvv);
                }
                // The compulsory-care block also appears when the person already has a private
                // compulsory care insurance marked as insured, even without NPV.
                if (istkzv || (person.PrivatePflegepflichtversicherung != null && person.PrivatePflegepflichtversicherung.Versichert == true))
                {
                    AddPflegepflichtversicherungErfassungsInfo(elternInfo, person, istvv);
                }
                if (istvv)
                {
                    AddBeantragteUndAbgelehnteVersicherungErfassungsInfo(elternInfo, person);
                    AddBeitragsbegrenzungPpvErfassungsInfo(elternInfo, person, index);
                }
            }
        }

        private void AddGesetzlicheKrankenversicherungErfassungsInfo(BT_ErfassungsfeldInfo _elternInfo, BT_Person person, bool istvv)
        {
            // The role names map to this block's field keys and are passed to
            // AddBasisVersicherungsDatenErfassungsInfo. The same shape is used for free medical
            // care below.
            Dictionary<string, String> eintraege = new Dictionary<string, string>();
            eintraege.Add("hatKv", "HatZalrorix");
            eintraege.Add("bei", "ZalrorixBei");
            eintraege.Add("seit", "ZalrorixSeit");
            eintraege.Add("von", "ZalrorixVon");
            eintraege.Add("bis", "ZalrorixBis");

            AddBasisVersicherungsDatenErfassungsInfo(_elternInfo, person, eintraege, istvv ? "Gesetzliche Kranken- und Pflegepflichtversicherung" : "Gesetzliche Krankenversicherung", istvv);

            if (istvv)
            { //ZALRORIX-Beitragsrückstand
                // The same dictionary is emptied and refilled with the keys for the arrears block.
                eintraege.Clear();
                eintraege.Add("hatrueckstand", "HatZalrorixBeitragsrueckstand");
                eintraege.Add("seit", "ZalrorixBeitragsrueckstandSeit");

                AddBeitragsrueckstandErfassungsInfo(_elternInfo, person, eintraege);
            }
            BT_EfiBedingung hatZalrorix = new BT_EfiBedingung("HatZalrorix", BT_Zugriff.Wert, BT_Vergleich.Ungleich, "nein");
            // With full cover "ZalrorixSeit" is not in this list because it is handled by the "besteht"
            // condition below, and "ZalrorixVon"/"ZalrorixBis" by the "bestand" condition.
            string[] unsichtbarPflichtfelder = istvv ? new[] { "ZalrorixBei", "HatZalrorixBeitragsrueckstand" } : new[] { "ZalrorixBei", "ZalrorixSeit" };
            BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatZalrorix, unsichtbarPflichtfelder);

            if (istvv)
            {
                BT_EfiBedingung hatZalrorixBesteht = new BT_EfiBedingung("HatZalrorix", BT_Zugriff.Wert, BT_Vergleich.Gleich, "besteht");
                // With full cover, the start date applies only to "besteht" and the from/to dates
                // only to "bestand".
                BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatZalrorixBesteht, new[] { "ZalrorixSeit" });

                BT_EfiBedingung hatZalrorixBestand = new BT_EfiBedingung("HatZalrorix", BT_Zugriff.Wert, BT_Vergleich.Gleich, "bestand");
                BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatZalrorixBestand, new[] { "ZalrorixBis", "ZalrorixVon" });

                // This reuses the hatZalrorix condition object already registered above and attaches an
                // AND clause to it. The arrears date is therefore only required when a statutory
                // insurance exists and arrears are marked true.
                hatZalrorix.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
                hatZalrorix.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung("HatZalrorixBeitragsrueckstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, true)));
                BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatZalrorix, new[] { "ZalrorixBeitragsrueckstandSeit" });
            }
        }

        /// <summary>
        /// Builds the free-medical-care block; it is only ever called with full cover. "Bei"
        /// follows any answer other than "nein", "Seit" follows "besteht", and "Von"/"Bis" follow
        /// "bestand".
        /// </summary>
        private void AddFreieHeilfuersorgeErfassungsInfo(BT_ErfassungsfeldInfo _elternInfo, BT_Person person, bool istvv)
        {
            Dictionary<string, String> eintraege = new Dictionary<string, string>();
            eintraege.Add("hatKv", "HatFreieHeilfuersorge");
            eintraege.Add("bei", "FreieHeilfuersorgeBei");
            eintraege.Add("seit", "FreieHeilfuersorgeSeit");
            eintraege.Add("von", "FreieHeilfuersorgeVon");
            eintraege.Add("bis", "FreieHeilfuersorgeBis");

            AddBasisVersicherungsDatenErfassungsInfo(_elternInfo, person, eintraege, "Anspruch auf freie Heilfürsorge", istvv);

            //FreieHeilfuersorge
            BT_EfiBedingung hatFhf = new BT_EfiBedingung("HatFreieHeilfuersorge", BT_Zugriff.Wert, BT_Vergleich.Ungleich, "nein");
            BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatFhf, new[] { "FreieHeilfuersorgeBei" });
            BT_EfiBedingung hatFhfBesteht = new BT_EfiBedingung("HatFreieHeilfuersorge", BT_Zugriff.Wert, BT_Vergleich.Gleich, "besteht");
            BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatFhfBesteht, new[] { "FreieHeilfuersorgeSeit" });
            BT_EfiBedingung hatFhfBestand = new BT_EfiBedingung("HatFreieHeilfuersorge", BT_Zugriff.Wert, BT_Vergleich.Gleich, "bestand");
            BT_BasisOF.AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, hatFhfBestand, new[] { "FreieHeilfuersorgeBis", "FreieHeilfuersorgeVon" });
        }
    }
}
