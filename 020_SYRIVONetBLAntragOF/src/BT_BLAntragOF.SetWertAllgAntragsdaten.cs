/*
 * Copies values from a tree of entry fields into the application's data. Each field is matched by
 * its Schluessel and written to a partner, the bank data, the declaration or the closing, and
 * fields with unknown keys are handed down to their children. SetWert walks the top-level groups,
 * links parents and children, then passes each direct child to SetWertAllgAntragsdaten, which
 * calls itself again for nested groups. The writes read shared instance state such as TAA, Kunde,
 * Daten and Antrag, and after each field the IBAN/BIC button is checked. Other members build
 * conditions that copy the customer's phone, e-mail and city into the declaration fields, set the
 * insurance-type flags and build the customer calculator frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.AntragOF
{
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.DM.Schnittstelle;

    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Erzeugt das Bedingungsobjekt für die allgemeinen Antragsdaten
        /// </summary>
        /// <param name="antrag">Das Bedingungsobjekt für alle allgemeine Daten, die ein Antrag benötigt.</param>
        public void AddBedingungfuerAntrag(BT_ErfassungsfeldInfo antrag)
        {
            // Picks one of three layouts for the address paths and always adds exactly three
            // conditions, for phone, e-mail and city. For example, a child GruppeAnschriftKunde
            // that contains GruppeAnschrift gives the source
            // "GruppeAnschriftKunde.GruppeAnschrift.EMail".
            if (antrag.KindInfos.Any(k => k.Schluessel == "GruppeAnschriftKunde"))
            {
                // Only direct children are tested. If there are several GruppeAnschriftKunde
                // children, any one of them holding a GruppeAnschrift child selects the nested
                // paths.
                if (antrag.KindInfos.Any(k => k.Schluessel == "GruppeAnschriftKunde" && k.KindInfos.Any(kkind => kkind.Schluessel == "GruppeAnschrift")))
                {
                    antrag.AddBedingung(WertAnpassung("GruppeAnschriftKunde.GruppeAnschrift.ZeileTelefontypnummer1.Telefon", "GruppeErklaerung.KontaktTelefonNr"));
                    antrag.AddBedingung(WertAnpassung("GruppeAnschriftKunde.GruppeAnschrift.EMail", "GruppeErklaerung.KontaktEmailAdresse"));
                    antrag.AddBedingung(WertAnpassung("GruppeAnschriftKunde.GruppeAnschrift.LandPlzOrt.Ort", "GruppeErklaerung.Ort"));
                }
                else
                {
                    // Flat layout: the address fields sit directly under GruppeAnschriftKunde.
                    antrag.AddBedingung(WertAnpassung("GruppeAnschriftKunde.ZeileTelefontypnummer1.Telefon", "GruppeErklaerung.KontaktTelefonNr"));
                    antrag.AddBedingung(WertAnpassung("GruppeAnschriftKunde.EMail", "GruppeErklaerung.KontaktEmailAdresse"));
                    antrag.AddBedingung(WertAnpassung("GruppeAnschriftKunde.LandPlzOrt.Ort", "GruppeErklaerung.Ort"));
                }
            }
            else
            {
                // Used whenever no direct child is GruppeAnschriftKunde. Whether these paths exist
                // is not checked here.
                antrag.AddBedingung(WertAnpassung("GruppeKundendaten.GruppeAnschrift.ZeileTelefontypnummer1.Telefon", "GruppeErklaerung.KontaktTelefonNr"));
                antrag.AddBedingung(WertAnpassung("GruppeKundendaten.GruppeAnschrift.EMail", "GruppeErklaerung.KontaktEmailAdresse"));
                antrag.AddBedingung(WertAnpassung("GruppeKundendaten.GruppeAnschrift.LandPlzOrt.Ort", "GruppeErklaerung.Ort"));
            }
        }

        /// <summary>
        /// Erzeugt das Bedingungsobjekt für eine Brillenversicherung
        /// </summary>
        /// <param name="antrag">Die Eingangsdaten</param>
        public void AddBedingungfuerBrillenversicherung(BT_ErfassungsfeldInfo antrag)
        {
        }


        /// <summary>
        /// Erzeugt einen Wert, der ein anderes erzeugtes Feld überprüft und übernimmt
        /// </summary>
        /// <param name="_schluesselZumLesen">Feld, dessen Werte übernommen werden sollen</param>
        /// <param name="_schluesselZumSetzen">Feld, das die neuen Werte bekommen soll</param>
        /// <returns>Bedingungsobjekt, welches im Leseschlüssel den Referenzwert hat. Im Zielschlüssel befindet sich der Wert</returns>
        public BT_BedingungGenerator WertAnpassung(string _schluesselZumLesen, string _schluesselZumSetzen)
        {
            // Both tests read the target key's value. The Oder link below makes the condition hold
            // when the target is null or an empty string, so a target that already has text does
            // not match.
            List<BT_EfiBedingung> bedingungen = new List<BT_EfiBedingung>();
            BT_EfiBedingung bedingungNichtEingegeben = new BT_EfiBedingung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Vergleich.Gleich, null);
            BT_EfiBedingung bedingungNichtUgeltig = new BT_EfiBedingung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Vergleich.Gleich, "");
            bedingungen.Add(bedingungNichtEingegeben);
            bedingungen.Add(bedingungNichtUgeltig);
            // The read key goes in as the only pair, with a null object.
            return BT_BedingungFabrik.Wert(BT_Verknuepfung.Oder, bedingungen, _schluesselZumSetzen, new[] { new Tuple<string, object>(_schluesselZumLesen, null) });
        }

        /// <summary>
        /// The read keys must hold at least one entry: an empty array makes index 0 below throw,
        /// and a null array fails in the foreach.
        /// </summary>
        private BT_BedingungGenerator WertAnpassung(string[] _schluesselZumLesen, string _schluesselZumSetzen)
        {
            // Each read key becomes a pair with a null object, in the order given.
            List<Tuple<string, object>> temp = new List<Tuple<string, object>>();
            foreach (string sZ in _schluesselZumLesen)
            {
                temp.Add(new Tuple<string, object>(sZ, null));
            }
            // Only the first read key is tested, for Ungleich null. With {"A.Ort", "B.Ort"} the
            // condition depends on A.Ort having a value, while both keys are passed as pairs.
            return BT_BedingungFabrik.Wert(_schluesselZumLesen[0], BT_Vergleich.Ungleich, null, _schluesselZumSetzen, temp);
        }

        /// <summary>
        /// Setzt die Kennzeichen der Versicherungsart anhand der Sparte.
        /// </summary>
        /// <param name="_spart">Der Parameter, welcher die Versicherungssparte beschreibt.</param>
        public void getVersicherungstype(Nullable<BT_ST_Sparte> _spart)
        {
            // Only the sick and life checks receive the branch. The other four flags are computed
            // without arguments, so on this path they do not depend on _spart. A null _spart is
            // passed on unchanged.
            this.istkrank = this.AllgemeinOF.istKrank(_spart);
            this.istleben = this.AllgemeinOF.istLeben(_spart);
            this.istbav = this.AllgemeinOF.istBav();
            this.istBasisRente = this.AllgemeinOF.istBasisrente();
            this.istZulagenRente = this.AllgemeinOF.istZulagenrente();
            this.istVWL = this.AllgemeinOF.istVwl();
        }
        /// <summary>
        /// Übernimmt die hochgeladenen Dateien.
        /// </summary>
        /// <param name="_base64">Die Informationen wie die hochgeladenen Daten in Base 64 übergeben.</param>
        /// <param name="_name">Die Erklärung für die hochgeladenen Daten.</param>
        /// <param name="_id">Beschreibt den Typ der hochgeladenen Datei.</param>
        public override void DateiHochladen(string _base64, string _name, string _id)
        {
        }

        /// <summary>
        /// Erzeugt den grundlegenden Rahmen des KundenRechner.
        /// </summary>
        /// <returns>Ein Rahmen für den KundenRechner.</returns>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            // The workflow comes from the virtual GetWorkFlow, so an override there changes the
            // frame built here.
            RahmenKundenrechner rahmen = new RahmenKundenrechner();
            rahmen.Workflow = this.GetWorkFlow();
            // Arbeitsschritte starts as an empty list, not null.
            rahmen.Anleitung = new Anleitung();
            rahmen.Anleitung.Arbeitsschritte = new List<string>();
            return rahmen;
        }
        
        /// <summary>
        /// Liefert die Workflowschritte. Derzeit ist kein Workflow hinterlegt, daher null.
        /// </summary>
        /// <returns></returns>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // In this class the frame's Workflow therefore stays null unless a derived class
            // overrides this method.
            return null;
        }

        /// <summary>
        /// Setzt Fachdaten aus View bzw. Erfassungsabhängigkeiten in Datenobjekte: jede Gruppe bekommt
        /// ihre Eltern-Kind-Beziehungen, danach geht jedes ihrer Felder an SetWertAllgAntragsdaten.
        /// </summary>
        /// <param name="_infos">Erfassungsfelder mit Abhängigkeiten</param>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> _infos)
        {
            // The parent-child links of a group are set before any of its children is handled. The
            // group itself is never passed to SetWertAllgAntragsdaten, only its direct children.
            // An empty list does nothing.
            foreach (BT_ErfassungsfeldInfo gruppe in _infos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(gruppe);
                foreach (BT_ErfassungsfeldInfo feld in gruppe.KindInfos)
                {
                    SetWertAllgAntragsdaten(feld);
                }
            }
        }

        /// <summary>
        /// Setzt die Werte der besonderen Antragsdaten.
        /// (Rauchen, Gerfährliche Sportarten, Beruf, Größe und Gewicht)
        /// </summary>
        /// <param name="_erfassungInfos">Liste der Erfassungsinfos.</param>
        public virtual void SetWertAllgAntragsdaten(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Handles the items in list order. The default branch below uses this overload to
            // descend into child fields.
            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
            {
                SetWertAllgAntragsdaten(efi);
            }
        }

        /// <summary>
        /// Sendet die von der GUI verfügbaren EingabeDaten bzw. Antragsdaten an das eigende BL Rentenantrag
        /// Benötigt wegen der BIPRO Schnittstelle kein return value und übergibt die Werte an den BIPRO Feldern
        /// </summary>
        public virtual void SetWertAllgAntragsdaten(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Keys that share the first case act as containers. Only children whose keys appear in
            // the inner if-chain are written; other children of such a container are skipped and
            // not descended into.
            switch (_erfassungInfo.Schluessel)
            {
                case "GruppeAntragAllgemein":
                case "GruppeAntragAllgemeinKunde":
                case "GruppeAntragAllgemeinEhegatte":
                case "LandPlzOrt":
                case "AnredeTitel":
                case "StrasseHausnummer":
                case "ZeileTelefontypnummer1":
                case "ZeileTelefontypnummer2":
                case "GruppeKundendaten":
                    foreach (BT_ErfassungsfeldInfo ef in _erfassungInfo.KindInfos)
                    {
                        // A GruppeKundendaten nested in a container is handled one grandchild at a
                        // time, each looked up by its own PartnerID.
                        if (ef.Schluessel == "GruppeKundendaten")
                        {

                            foreach (BT_ErfassungsfeldInfo efKind in ef.KindInfos)
                            {
                                // id stays "" when no PartnerID pair exists. If there are several
                                // pairs, the first one's Wert is used.
                                string id = "";
                                if (efKind.DatenPaare.Any(dp => dp.Schluessel == "PartnerID"))
                                {
                                    id = efKind.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "PartnerID").Wert;
                                }
                                // Trace for an employee group without an id that holds a
                                // GruppeAnschriftVPBav child: the recursive call has no matching
                                // case, so it reaches default. There its key contains
                                // "GruppeAnschrift" but is not numbered, so its children are first
                                // set with a null partner. Each child is then passed down, and the
                                // VPBav child looks up its own PartnerID.
                                if (string.IsNullOrEmpty(id) && efKind.Schluessel == "GruppeAnschriftArbeitnehmer")
                                {
                                    if (efKind.KindInfos.Any(kindinfo => kindinfo.Schluessel == "GruppeAnschriftVPBav" || kindinfo.Schluessel == "GruppeAnschriftMVPBav"))
                                    {
                                        SetWertAllgAntragsdaten(efKind);
                                    }
                                    else
                                    {
                                        this.SetWertPersonendaten(efKind, Daten.GetPartner(id));
                                    }
                                }
                                // This chain runs for every grandchild, including the employee
                                // group handled just above, although that key matches none of
                                // these tests.
                                if (efKind.Schluessel == "KundeVersichern")
                                {
                                    AllgemeinOF.SetWertTAA(efKind, TAA);
                                }
                                else if (efKind.Schluessel == "GruppeAnschrift" || efKind.Schluessel == "GruppeAnschriftKunde" || efKind.Schluessel == "GruppeAnschriftArbeitgeber" || efKind.Schluessel == "GruppeWirtschaftlichBerechtigter" || efKind.Schluessel.Contains("GruppeAnschriftVP"))
                                {
                                    // The Contains test matches every key that starts with
                                    // GruppeAnschriftVP, such as numbered or Bav variants. The
                                    // partner is looked up with id, which may be "".
                                    SetWertPersonendaten(efKind, Daten.GetPartner(id));
                                }
                                else if (efKind.Schluessel == "GruppeAnschriftWunschbestatter")
                                {
                                    foreach (BT_ErfassungsfeldInfo kind in efKind.KindInfos)
                                    {
                                        // Each Wunschbestatter child gets the desired undertaker,
                                        // with no product passed.
                                        BT_BasisOF.SetWertPerson(kind, getGewuenschterBestatter(), null);
                                    }
                                }
                            }
                            // Runs once per GruppeKundendaten, after all its grandchildren, using
                            // the customer as a person and the insured persons.
                            BT_BasisOF.SetAdresseUebernehmen(ef, KundeAlsPerson, GetVersichertePersonen());
                        }
                        else if (ef.Schluessel == "GruppeAnschriftKunde" || ef.Schluessel == "GruppeAnschrift")
                        {
                            // The policyholder comes from TAA when it exists, otherwise from
                            // Kunde. The top-level case below makes the same choice.
                            BT_Partner versicherungsnehmerKunde = TAA != null ? TAA.GetVersicherungsnehmerAlsPerson() : Kunde;
                            SetWertPersonendaten(ef, versicherungsnehmerKunde);
                        }
                        else if (ef.Schluessel == "GruppeAnschriftArbeitgeber")
                        {
                            // Looked up once and shared by all children. It stays "" when the
                            // group has no PartnerID pair.
                            string partnerID = "";
                            if (ef.DatenPaare.Any(dp => dp.Schluessel == "PartnerID"))
                            {
                                partnerID = ef.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "PartnerID").Wert;
                            }
                            BT_Partner arbeitgeber = Daten.GetPartner(partnerID);
                            foreach (BT_ErfassungsfeldInfo k in ef.KindInfos)
                            {

                                // The contact person is looked up with the employer's own
                                // PartnerID and written together with Daten.
                                if (k.Schluessel == "ArbeitgeberAnsprechpartner")
                                {
                                    BT_Partner ansprechpartner = Daten.GetPartner(partnerID);
                                    SetWertAnsprechparnter(k, ansprechpartner, Daten);
                                    continue;
                                }//Mittelherkunft
                                else if (k.Schluessel == "MittelherkuftZweckDesVertragsabschlusses" || k.Schluessel == "MittelherkuftGrundDerVertragskonstellation" || k.Schluessel == "MittelherkuftWeitereVersicherungen")
                                {
                                    // The three Mittelherkunft fields are written to the
                                    // application through the static BT_BasisOF helper.
                                    BT_BasisOF.SetWertAntrag(k, this.Antrag);
                                }
                                else if (k.Schluessel == "FunktionDesAnsprechpartners")
                                {
                                    // The function is only set when the partner is a
                                    // BT_JuristischePerson. Any other partner type, or none found,
                                    // is passed over without an error.
                                    BT_JuristischePerson person = this.Daten.GetPartner(partnerID) as BT_JuristischePerson;
                                    if (person != null)
                                    {
                                        this.Daten.SetAnsprechpartnerFunktion(person, k.WertText());
                                    }
                                }
                                else if (k.Schluessel == "ArbeitgeberName" && TAA != null)
                                {
                                    // Only with a TAA does the employer name receive the first
                                    // life product. Without one this key falls to the branch below
                                    // with no product.
                                    BT_BasisOF.SetWertPerson(k, arbeitgeber, TAA.GetErstesLebenProdukt());
                                }
                                else
                                {
                                    BT_BasisOF.SetWertPerson(k, arbeitgeber, null);
                                }
                            }
                        }
                        else if (ef.Schluessel == "GruppeAnschriftArbeitnehmer")
                        {
                            // With a PartnerID the person data is written directly. Without one,
                            // the group is handed down again: its key is no case label but
                            // contains "GruppeAnschrift", so it is handled by the default branch.
                            if (ef.DatenPaare.Any(dp => dp.Schluessel == "PartnerID"))
                            {
                                string partnerID = ef.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "PartnerID").Wert;
                                this.Daten.GetPartner(partnerID);
                                if (TAA != null)
                                {
                                    TAA.GetErstesLebenProdukt();
                                }
                                this.SetWertPersonendaten(ef, this.Daten.GetPartner(partnerID));
                            }
                            else
                            {
                                SetWertAllgAntragsdaten(ef);
                            }
                        }
                        else if (ef.Schluessel == "GruppeAnschriftVPBav" || ef.Schluessel == "GruppeAnschriftMVPBav")
                        {
                            // Every child of a VPBav or MVPBav group is written with the same
                            // partner. Its id is "" when no PartnerID pair exists.
                            string partnerID = "";
                            if (ef.DatenPaare.Any(dp => dp.Schluessel == "PartnerID"))
                            {
                                partnerID = ef.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "PartnerID").Wert;
                            }
                            BT_Partner arbeitnehmer = this.Daten.GetPartner(partnerID);
                            foreach (BT_ErfassungsfeldInfo k in ef.KindInfos)
                            {
                                BT_BasisOF.SetWertPerson(k, arbeitnehmer, null);
                            }
                        }
                        else if (ef.Schluessel == "GruppeBankdaten")
                        {
                            SetWertBankdaten(ef);
                        }
                        else if (ef.Schluessel == "GruppeAntragsart")
                        {
                            // Without a TAA the Antragsart children are not written at all. With
                            // one, each child gets the policyholder.
                            if (TAA != null)
                            {
                                foreach (BT_ErfassungsfeldInfo k in ef.KindInfos)
                                {
                                    this.SetWertGvPartner(k, TAA.GetVersicherungsnehmer());
                                }
                            }
                        }
                        else if (ef.Schluessel == "GruppeErklaerung")
                        {
                            foreach (BT_ErfassungsfeldInfo k in ef.KindInfos)
                            {
                                // Unlike the Mittelherkunft fields above, declaration children go
                                // through the instance method SetWertAntrag.
                                SetWertAntrag(k, this.Antrag);
                            }
                        }
                        else if (ef.Schluessel == "GruppeAntragAnzeigen" ||
                            ef.Schluessel == "GruppeAbschlussUnterschreiben" ||
                            ef.Schluessel == "GruppeAngebotsausgabe")
                        {
                            foreach (BT_ErfassungsfeldInfo k in ef.KindInfos)
                            {
                                // TAA is passed even when it is null.
                                SetWertAbschluss(k, TAA);
                            }
                        }
                    }
                    // This branch ends here, so container children with other keys are never
                    // descended into.
                    break;
                case "FlyerAusgehaendigt":
                    // The field itself is written, not its children.
                    SetWertAntrag(_erfassungInfo, this.Antrag);
                    break;
                case "GruppeAnschriftKunde":
                case "GruppeAnschrift":
                    // Same policyholder choice as for an address group nested in a container.
                    BT_Partner versicherungsnehmer = TAA != null ? TAA.GetVersicherungsnehmerAlsPerson() : Kunde;
                    SetWertPersonendaten(_erfassungInfo, versicherungsnehmer);
                    break;
                case "GruppeBankdaten":
                    SetWertBankdaten(_erfassungInfo);
                    break;
                case "GruppeEinwilligung":
                    foreach (BT_ErfassungsfeldInfo k in _erfassungInfo.KindInfos)
                    {
                        SetWertAntrag(k, this.Antrag);
                    }
                    break;
                case "GruppeAntragAnzeigen":
                case "GruppeAbschlussUnterschreiben":
                case "ExpanderVerbraucherinformationenVVGaushaendigen":
                case "GruppeAngebotsausgabe":
                    // ExpanderVerbraucherinformationenVVGaushaendigen is handled only at this
                    // level; the container branch does not list it.
                    foreach (BT_ErfassungsfeldInfo k in _erfassungInfo.KindInfos)
                    {
                        SetWertAbschluss(k, TAA);
                    }
                    break;
                case "GruppeErklaerung":
                    foreach (BT_ErfassungsfeldInfo k in _erfassungInfo.KindInfos)
                    {
                        SetWertAntrag(k, this.Antrag);
                    }
                    break;
                default:
                    // Resolves which partner an address group belongs to. Example:
                    // "GruppeAnschriftVP2" becomes "2", so with two or more insured persons it
                    // gets entry [1]. A plain "GruppeAnschriftVP" leaves "", the parse fails and
                    // the first insured person is used. Any other key falls back to its PartnerID.
                    // If nothing matches, partner stays null and is still passed to every child.
                    if (_erfassungInfo.Schluessel.Contains("GruppeAnschrift"))
                    {
                        int index;
                        BT_Partner partner = null;
                        List<BT_Person> versicherteLeute = GetVersichertePersonen();
                        if (int.TryParse(_erfassungInfo.Schluessel.Replace("GruppeAnschriftVP", "").Trim(), out index))
                        {
                            // For an index of 1 or more this keeps index - 1 inside the list. If
                            // there are fewer insured persons, partner stays null.
                            if (versicherteLeute.Count >= index)
                            {
                                partner = versicherteLeute[index - 1];
                            }
                        }
                        else if (_erfassungInfo.Schluessel == "GruppeAnschriftVP" && versicherteLeute.Count > 0)
                        {
                            partner = GetVersichertePersonen()[0];
                        }
                        else if (_erfassungInfo.DatenPaare.Any(dp => dp.Schluessel == "PartnerID"))
                        {
                            string partnerID = _erfassungInfo.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "PartnerID").Wert;
                            partner = Daten.GetPartner(partnerID);
                        }
                        foreach (BT_ErfassungsfeldInfo k in _erfassungInfo.KindInfos)
                        {
                            SetWertPerson(k, partner);
                        }
                    }
                    // Runs for every default key, address groups included. The children of an
                    // address group are therefore visited twice: once by SetWertPerson and once by
                    // this recursive call.
                    if (_erfassungInfo.KindInfos.Count > 0)
                    {
                        SetWertAllgAntragsdaten(_erfassungInfo.KindInfos);
                    }
                    break;
            }
            // Runs after every branch of the switch, and again at each level of the recursion,
            // searching this field's children for the IBAN/BIC button. A non-null result triggers
            // generation of the IBAN and BIC.
            if (BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(_erfassungInfo.KindInfos, "ButtonErzeugenIbanBic", true) != null)
            {
                ErzeugeIbanBic();
            }
        }

        private void SetWertBankdaten(BT_ErfassungsfeldInfo efi)
        {
            // Two table layouts are handled by going down to their single row and writing that
            // row's cells. Any other child is written directly as an elementary field.
            foreach (BT_ErfassungsfeldInfo kindEfi in efi.KindInfos)
            {
                switch (kindEfi.Schluessel)
                {
                    case "TabelleIBAN":
                        // Only the first row with this key is used; further rows with the same key
                        // are ignored.
                        BT_ErfassungsfeldInfo eZeileIban = kindEfi.KindInfos.FirstOrDefault(efiKind => efiKind.Schluessel == "ZeileIBAN");
                        // A missing IBAN row skips only this table, so any later children are
                        // still processed.
                        if (eZeileIban == null)
                        {
                            break;
                        }
                        foreach (BT_ErfassungsfeldInfo kindkindEfi in eZeileIban.KindInfos)
                        {
                            SetWertBankdatenElementarEfi(kindkindEfi);
                        }
                        break;
                    case "TabelleKontonummerBankleitzahl":
                        // The account-number table is handled like the IBAN table, with only the
                        // first matching row read.
                        BT_ErfassungsfeldInfo eZeileKontonummer = kindEfi.KindInfos.FirstOrDefault(efiKind => efiKind.Schluessel == "ZeileKontonummerBankleitzahl");
                        // Same as the IBAN table: a missing row skips only this table.
                        if (eZeileKontonummer == null)
                        {
                            break;
                        }
                        foreach (BT_ErfassungsfeldInfo kindkindEfi in eZeileKontonummer.KindInfos)
                        {
                            SetWertBankdatenElementarEfi(kindkindEfi);
                        }
                        break;
                    default:
                        // Children outside the two tables, such as single bank fields, are written
                        // as they are.
                        SetWertBankdatenElementarEfi(kindEfi);
                        break;
                }
            }
        }

        /// <summary>
        /// Übergibt externe Daten, die nicht über die Schnittstellen herstellbar sind. Erwartet Daten Base64 codiert
        /// </summary>
        /// <param name="externeInformationenBase64codiert"></param>
        public virtual void SetExterneDaten(string externeInformationenBase64codiert)
        {
        }
    }
}
