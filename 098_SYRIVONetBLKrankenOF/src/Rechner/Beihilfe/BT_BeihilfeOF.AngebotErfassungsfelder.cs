/*
 * Builds the tree of input field groups for the offer page of the Beihilfe calculator and returns
 * it wrapped in a start module group. The method first adds person groups for the policyholder,
 * the partner, the minor candidate and the children to one ordered list, adding each one only when
 * that person is insured or required. It then runs completeness checks per person, which raise a
 * shared `unvollstaendig` flag plus per-person flags. On complete input it fills a tariff group
 * with payment mode, discount, start date and per-person tariff fields. On incomplete input it
 * adds a reduced start date field and the incomplete-offer fields instead. A final pass rewrites
 * the Uid of every nested field with a person suffix such as "_Kunde" or "_Kind1".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
	public partial class BT_BeihilfeOF : BT_KrankenOF
	{
        /// <summary>
        /// Returns a list whose first entry is the start module group holding all person and tariff
        /// groups. A second entry, the debug buttons group, follows only when
        /// `GetDebugButtonsFuerProduktseite` returns one. The method also changes calculator state
        /// as it runs: it may delete the customer's product, set the offer-plus mode, mark persons
        /// as visited and set the contract status of all tariffs.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen)
        {
            #region EFis: Vertragsabschluss und Kundendaten

            // The module group gets its children only at the end, from `erfassungsfelder`. The Uid
            // rewrite pass walks these children.
            BT_ErfassungsfeldInfo modulGruppe = BT_BasisOF.GetStartModulGruppe();
            // This is the list that is returned: the module group, then the optional debug
            // buttons.
            List<BT_ErfassungsfeldInfo> modulGruppenListe = new List<BT_ErfassungsfeldInfo>();
            // Order matters here. The policyholder group is always added first, and the "no offer
            // at all" check reads the first element as that group.
            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

            #region *** Grunddaten: Versicherungsnehmer ***
            // When only the policyholder can be insured (no partner product, no minor candidate
            // product, no children), the group is rekeyed to "GruppeVNA" and shown read-only
            // without an expander.
            var vnGruppe = GetGruppeKunde(true, true, true, null, true, false);
            if (vnGruppe != null && KrankenProdukt(getPartner()) == null && KrankenProdukt(getMinderjAnwaerter())==null && this.AnzahlKinder==0)
            {
                vnGruppe.Schluessel = "GruppeVNA";
                vnGruppe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                vnGruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            }
            #endregion

            // This list is added unconditionally. The blocking message further down looks for a
            // child keyed "KundeVersichern" in this first entry.
            erfassungsfelder.Add(vnGruppe);

            #region *** Grunddaten: Partner ***
            // This starts as a detached instance so the later `Sack` marking has an object to work
            // on even when no partner group is built.
            BT_ErfassungsfeldInfo partnerGruppe = new BT_ErfassungsfeldInfo();

            // The partner group appears when the partner already has a product, or when the
            // customer is married and lives in Berlin (East or West) or Brandenburg.
            if (KrankenProdukt(getPartner()) != null || (getKunde().IstVerheiratet() &&
                (getKunde().GetBundesland() == BT_ST_Bundesland.BerlinOst_BLO || getKunde().GetBundesland() == BT_ST_Bundesland.BerlinWest_BLW ||
                getKunde().GetBundesland() == BT_ST_Bundesland.Brandenburg_BB)))
            {
                partnerGruppe = GetGruppePartner(true, null, true, true);
                if (partnerGruppe != null)
                {
                    erfassungsfelder.Add(partnerGruppe);
                }
            }
            #endregion

            // This is detached like `partnerGruppe`, and is only replaced and listed when the
            // minor candidate has a product.
            BT_ErfassungsfeldInfo minderjAnwGruppe = new BT_ErfassungsfeldInfo();
            #region *** Grunddaten: Minderjähriger Anwärter ***
            if (this.KrankenProdukt(this.getMinderjAnwaerter()) != null)
            {
                minderjAnwGruppe = GetGruppeMinderjAnwaerter(true,null,true,true);
                if (minderjAnwGruppe != null)
                {
                    erfassungsfelder.Add(minderjAnwGruppe);
                }
            }
            #endregion

            #region *** Grunddaten: Kinder ***
            // This is detached like the other person groups. It is only replaced and listed when
            // at least one child is counted.
            BT_ErfassungsfeldInfo kindGruppe = new BT_ErfassungsfeldInfo();
            if (this.AnzahlKinder > 0)
            {
                kindGruppe = GetGruppeKinder();
                if (kindGruppe != null)
                {
                    erfassungsfelder.Add(kindGruppe);
                }
            }
            #endregion

            #region Plausibilisierungen Antragsdaten

            // Prüfen, ob überhaupt ein Angebot vorhanden ist
            bool unvollstaendig = KrankenProdukt(getKunde()) == null && KrankenProdukt(getPartner()) == null && KrankenProdukt(getMinderjAnwaerter())==null && this.AnzahlKinder == 0 ? true : false;
            // Nobody has a product and there are no children. A blocking message (`Sperre`) asking
            // for an insured-person product is attached to the "KundeVersichern" field of the
            // first group. The cast returns null if that field is not a bool? field.
            if (unvollstaendig)
            {
                // This is the policyholder group added first above.
                BT_ErfassungsfeldInfo startModulGruppe = erfassungsfelder.FirstOrDefault();

                if (startModulGruppe != null)
                {
                    (startModulGruppe.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "KundeVersichern") as BT_ErfassungsfeldInfo<bool?>).AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Sperre, BT_ST_Meldung.BeihilfeOF_Produkteingabe, Resources.FehlerVPEingeben));
                }
            }
            // string fuer die Erstellung von Meldungen
            string meldungenString = "";



            #region Versicherungsnehmer (Fehlermeldungenn)

            // Prüfen, ob Kunden-Partnerdaten vollständig (personenbezogen) und ein Versicherungsnehmer-Produkt angelegt ist
            if (getKunde() != null && getKunde().Geschlecht.HasValue && !string.IsNullOrEmpty(getKunde().Geburtsdatum) &&
                getKunde().Geburtsdatum_Datum.Length == 10 && getKunde().GetBundesland().HasValue && KrankenProdukt(getKunde()) != null)
            {
                // This branch runs only when the customer has gender, a birth date whose
                // `Geburtsdatum_Datum` text is exactly 10 characters, a federal state and an own
                // product. A missing occupation or missing job position marks the offer
                // incomplete.
                if (getKunde().Berufstaetigkeit == null || getKunde().Berufstaetigkeit.StellungImBeruf == null)
                {
                    unvollstaendig = true;
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(getKunde().Berufstaetigkeit.StellungImBeruf.Wert)))
                {
                    // For police officers and civil servants, the age is taken at the product
                    // start date. Any age above 67 blocks tariff BK21. For example, age 68 sets
                    // the message and deletes the product, while age 67 passes.
                    if (getKunde().Berufstaetigkeit.StellungImBeruf ==
                        BT_EnumStellungImBerufErweitert.Polizist_51 || getKunde().IstBeamter())
                    {
                        DateTime geburtsdatum_Datum;
                        // If parsing fails, the out variable keeps `default(DateTime)`, and the
                        // age is computed from that value.
                        DateTime.TryParse(getKunde().Geburtsdatum_Datum, out geburtsdatum_Datum);
                        // When the product has no start date, today's date is used as the
                        // reference for the age.
                        DateTime beginn = KrankenProdukt(getKunde()).Beginn_DateTime ?? DateTime.Today;
                        int alter = BT_AllgemeineFunktionen.Lebensalter(geburtsdatum_Datum, beginn);
                        if (alter > 67)
                        {
                            unvollstaendig = true;
                            meldungenString = "Ein Angebot mit Tarif BK21 ist nicht möglich. Falls der Beamte noch berufstätig ist, bitte manuell ein Angebot mit Tarif BK50 erstellen, ansonsten Tarif BK30 verwenden.";
                            // The product is deleted here. That is why the block below asks for
                            // the product again before its own checks.
                            LoescheKrankenProduktFuerPerson(KundeAlsPerson);
                        }
                    }

                    // Police officers additionally need a job status (`Berufsstatus`). Without
                    // one, the offer stays incomplete.
                    if (getKunde().Berufstaetigkeit.StellungImBeruf ==
                        BT_EnumStellungImBerufErweitert.Polizist_51)
                    {
                        if (getKunde().GetBerufsstatus() == null)
                        {
                            unvollstaendig = true;
                        }
                    }
                    // Soldiers and federal police need salary data with an answered
                    // remaining-service flag. A missing answer, or a remaining service under two
                    // and a half years (flag true), marks the offer incomplete.
                    if (getKunde().Berufstaetigkeit.StellungImBeruf ==
            BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
                    {
                        if (getKunde().Berufstaetigkeit.Besoldungsdaten != null && getKunde().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre != null)
                        {
                            if (getKunde().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre != null)
                            {
                                bool restdienstzeitKleinerZweiEinhalbJahre = getKunde().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre ?? false;
                                if (restdienstzeitKleinerZweiEinhalbJahre == true)
                                    unvollstaendig = true;
                            }
                        }
                        else
                        {
                            unvollstaendig = true;
                        }
                    }
                }

                // Das Produkt kann wegen des Alters bereits gelöscht worden sein
                if (KrankenProdukt(getKunde()) != null)
                {
                    // This second pass also requires the health insurance occupation key
                    // (`KVBeruf`) and a non-empty job position value. Unlike the first pass, it
                    // runs even when the job position value is empty.
                    if (getKunde().Berufstaetigkeit == null || getKunde().Berufstaetigkeit.StellungImBeruf == null ||
                        string.IsNullOrEmpty(getKunde().Berufstaetigkeit.KVBeruf) ||
                        string.IsNullOrEmpty(Convert.ToString(getKunde().Berufstaetigkeit.StellungImBeruf.Wert)))
                    {
                        unvollstaendig = true;
                    }

                    #region Prüfen, ob Pflichtfelder bei Ergänzungstarifen gesetzt sind
                    // Baden-Württemberg, Sachsen prüfen
                    switch (getKunde().GetBundesland())
                    {
                        // Baden-Württemberg and Saxony require the supplementary elective benefits
                        // answer. Federal states not listed in this switch get no extra check.
                        case BT_ST_Bundesland.BadenWuerttemberg_BW:
                        case BT_ST_Bundesland.Sachsen_SC:
                            if (getKunde().GetErgaenzungWahlleistungen() == null)
                                unvollstaendig = true;
                            break;
                        // Brandenburg prüfen
                        case BT_ST_Bundesland.Brandenburg_BB:
                            // Brandenburg needs the supplementary answer too. It also switches the
                            // offer to offer-plus, whether or not the answer is present.
                            if (getKunde().GetErgaenzungWahlleistungen() == null)
                                unvollstaendig = true;
                            AngebotPlusSetzen();
                            break;
                        // Berlin prüfen
                        case BT_ST_Bundesland.BerlinOst_BLO:
                        case BT_ST_Bundesland.BerlinWest_BLW:
                            // Berlin switches to offer-plus without any extra required field.
                            AngebotPlusSetzen();
                            break;
                        // in Thüringen muss unter Umständen noch ein Wert gesetzt werden
                        case BT_ST_Bundesland.Thueringen_TH:
                            // In Thuringia, a police officer must answer the free medical care
                            // question (`FreieHeilfuersorge`).
                            if (getKunde().Berufstaetigkeit != null && getKunde().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 && getKunde().FreieHeilfuersorge == null)
                                unvollstaendig = true;
                            break;
                    }
                    #endregion
                }
            }
            else
            {
                #region Prüfungen, ob gespeicherte Produkte unvollständig sind bzw. nicht angelegt wurden
                // Angebot gar nicht vollständig
                if (this.KrankenProdukt(getPartner()) == null && this.KrankenProdukt(this.getMinderjAnwaerter()) == null && this.AnzahlKinder == 0)
                {
                    // The customer lacks complete data or a product. If no partner, minor
                    // candidate or child could carry the offer either, it is incomplete.
                    unvollstaendig = true;
                }

                //Unvollständiger Kunde
                if (getKunde() != null && this.KrankenProdukt(getKunde()) != null)
                {
                    // A customer who has a product still needs gender, birth date and federal
                    // state.
                    if (getKunde().Geschlecht == null || string.IsNullOrEmpty(getKunde().Geburtsdatum) || getKunde().GetBundesland()==null)
                    {
                        unvollstaendig = true;
                    }
                }

                //Partner und Minderjähriger Anwärter unvollständig
                if (this.KrankenProdukt(KundeAlsPerson) == null && this.KrankenProdukt(getPartner()) == null && this.KrankenProdukt(getMinderjAnwaerter())==null && this.AnzahlKinder > 0)
                { 
                    // When only children are insured, the customer must still supply a federal
                    // state and a job position.
                    if(getKunde().GetBundesland()==null || getKunde().Berufstaetigkeit==null || getKunde().Berufstaetigkeit.StellungImBeruf==null)
                    {
                        unvollstaendig = true;
                    }

                }

                #endregion
            }
            #endregion

            #region Partner (Fehlermeldungen)

            // This flag is kept apart from `unvollstaendig` so that only the partner group is
            // marked `Sack` in the fallback.
            bool partnerUnvollstaendig = false;
            if (getPartner() != null)
            {
                // The partner is checked when they have a product, or when the customer lives in
                // Berlin or Brandenburg. Unlike the group display rule, marital status is not
                // tested here.
                if (KrankenProdukt(getPartner()) != null ||
                    KundeAlsPerson.GetBundesland() == BT_ST_Bundesland.BerlinOst_BLO || KundeAlsPerson.GetBundesland() == BT_ST_Bundesland.BerlinWest_BLW ||
                    KundeAlsPerson.GetBundesland() == BT_ST_Bundesland.Brandenburg_BB)
                {
                    // These are the basic requirements: gender, a 10-character birth date, an
                    // occupation with job position, a `KVBeruf` and a non-empty job position
                    // value. Failing any of them takes the else branch and marks both flags.
                    if (getPartner().Geschlecht.HasValue && getPartner().Geburtsdatum_Datum != null && getPartner().Geburtsdatum_Datum.Length == 10 &&
                        getPartner().Berufstaetigkeit != null && getPartner().Berufstaetigkeit.StellungImBeruf != null &&
                        !string.IsNullOrEmpty(getPartner().Berufstaetigkeit.KVBeruf) &&
                        !string.IsNullOrEmpty(Convert.ToString(getPartner().Berufstaetigkeit.StellungImBeruf.Wert)))
                    {
                        // Verbeamtete Partner benötigen ein Bundesland
                        if (getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 ||
                            getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03 ||
                            getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20)
                        {
                            // A partner who is a police officer, civil servant or civil servant
                            // candidate needs their own federal state.
                            if (getPartner().GetBundesland() == null)
                            {
                                partnerUnvollstaendig = true;
                                unvollstaendig = true;
                            }
                        }

                        // As for the customer, a police officer partner needs a job status.
                        if (getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                        {
                            if (getPartner().GetBerufsstatus() == null)
                            {
                                partnerUnvollstaendig = true;
                                unvollstaendig = true;
                            }
                        }

                        // A soldier partner is incomplete when the remaining-service answer is
                        // missing or true, the same rule as for the customer.
                        if (getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
                        {
                            if (getPartner().Berufstaetigkeit.Besoldungsdaten != null && getPartner().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre != null)
                            {
                                if (getPartner().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre == true)
                                {
                                    partnerUnvollstaendig = true;
                                    unvollstaendig = true;
                                }
                            }
                            else
                            {
                                partnerUnvollstaendig = true;
                                unvollstaendig = true;
                            }
                        }

                        // Baden-Württemberg, Sachsen prüfen
                        switch (getPartner().GetBundesland())
                        {
                            // Only Baden-Württemberg and Saxony require the supplementary answer
                            // for the partner. The Berlin, Brandenburg and Thuringia rules apply
                            // to the customer alone.
                            case BT_ST_Bundesland.BadenWuerttemberg_BW:
                            case BT_ST_Bundesland.Sachsen_SC:
                                if (getPartner().GetErgaenzungWahlleistungen() == null)
                                {
                                    partnerUnvollstaendig = true;
                                    unvollstaendig = true;
                                }
                                break;
                        }
                    }
                    else
                    {
                        partnerUnvollstaendig = true;
                        unvollstaendig = true;
                    }
                }
            }
            #endregion

            #region Minderjähriger Anwärter (Fehlermeldungen)

            // The minor candidate is checked only when they have a product. The rules mirror the
            // partner checks and set this flag together with `unvollstaendig`.
            bool minderjAnwUnvollstaendig = false;
            if (getMinderjAnwaerter() != null && KrankenProdukt(getMinderjAnwaerter()) != null)
            {
                if (getMinderjAnwaerter().Geschlecht.HasValue && getMinderjAnwaerter().Geburtsdatum_Datum != null && getMinderjAnwaerter().Geburtsdatum_Datum.Length == 10 &&
                    getMinderjAnwaerter().Berufstaetigkeit != null && getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf != null &&
                    !string.IsNullOrEmpty(getMinderjAnwaerter().Berufstaetigkeit.KVBeruf) &&
                    !string.IsNullOrEmpty(Convert.ToString(getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf.Wert)))
                {
                    // A minor candidate who is a police officer, civil servant or civil servant
                    // candidate needs their own federal state.
                    if (getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51 ||
                        getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03 ||
                        getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20)
                    {
                        if (getMinderjAnwaerter().GetBundesland() == null)
                        {
                            minderjAnwUnvollstaendig = true;
                            unvollstaendig = true;
                        }
                    }

                    // A police officer minor candidate needs a job status.
                    if (getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                    {
                        if (getMinderjAnwaerter().GetBerufsstatus() == null)
                        {
                            minderjAnwUnvollstaendig = true;
                            unvollstaendig = true;
                        }
                    }

                    // Soldier rule: a missing remaining-service answer, or one that is true, marks
                    // the minor candidate incomplete.
                    if (getMinderjAnwaerter().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
                    {
                        if (getMinderjAnwaerter().Berufstaetigkeit.Besoldungsdaten != null && getMinderjAnwaerter().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre != null)
                        {
                            if (getMinderjAnwaerter().Berufstaetigkeit.Besoldungsdaten.RestdienstzeitKleinerZweiEinhalbJahre == true)
                            {
                                minderjAnwUnvollstaendig = true;
                                unvollstaendig = true;
                            }
                        }
                        else
                        {
                            minderjAnwUnvollstaendig = true;
                            unvollstaendig = true;
                        }
                    }

                    // Baden-Württemberg, Sachsen prüfen
                    switch (getMinderjAnwaerter().GetBundesland())
                    {
                        // The supplementary answer is required only in Baden-Württemberg and
                        // Saxony.
                        case BT_ST_Bundesland.BadenWuerttemberg_BW:
                        case BT_ST_Bundesland.Sachsen_SC:
                            if (getMinderjAnwaerter().GetErgaenzungWahlleistungen() == null)
                            {
                                minderjAnwUnvollstaendig = true;
                                unvollstaendig = true;
                            }
                            break;
                    }
                }
                else
                {
                    // Missing basic personal or occupation data marks the minor candidate and the
                    // whole offer incomplete.
                    minderjAnwUnvollstaendig = true;
                    unvollstaendig = true;
                }
            }
            #endregion

            #region Kind (Fehlermeldungen)

            // This flag lets the fallback mark only the children group with `Sack`.
            bool kindUnvollstaendig = false;
            if (this.AnzahlKinder > 0)
            {
                List<BT_Partner> kinderListe = new List<BT_Partner>();
                // Without a partner list, no child can be checked, so children cannot make the
                // offer incomplete here.
                if (PartnerListe == null)
                {
                    kinderListe = null;
                }
                else
                {
                    // A child is any partner with a relationship of child, foster child or
                    // stepchild that points to the policyholder or to the partner.
                    kinderListe.AddRange(PartnerListe.Where(x => x.Partnerbeziehung.Any(y =>
                      ((y.PartnerID.Equals(VN_ID) || (getPartner() != null && y.PartnerID.Equals(getPartner().PartnerID))) &&
                      (y.Art != null && (y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))))));
                }

                if (kinderListe != null && kinderListe.Count > 0)
                {
                    foreach (BT_Partner p in kinderListe)
                    {
                        BT_Person kind = p as BT_Person;

                        if (kind != null)
                        {
                            // Each child needs gender, birth date and federal state. Entries that
                            // are not `BT_Person` are skipped.
                            if (!kind.Geschlecht.HasValue || kind.Geburtsdatum_Datum == null || !kind.GetBundesland().HasValue)
                            {
                                unvollstaendig = true;
                                kindUnvollstaendig = true;
                            }
                        }
                    }
                }
            }

            #endregion

            #endregion

            #region EFis für die Übersicht bzw. Versicherungsnehmer (anzuzeigende Infotexte bzw. Versicherungsnehmertarife)
            // Efis, die für diese Seite benötigt werden, hier die Standardwerte setzen und später je nach Voraussetzung Kennzeichen setzen
            BT_ErfassungsfeldInfo kundeGruppe = BT_KrankenEfiFactory.GruppeKundeEfi;
            // These display text and Uid defaults stay in place unless the single-customer case
            // below changes them. The rewrite pass later turns "GruppeVN..." into "GruppeTarife".
            kundeGruppe.AnzeigeText = "Versicherungsnehmer VP1";
            kundeGruppe.Uid = "GruppeVN";

            BT_ErfassungsfeldInfo tarifgruppe = BT_KrankenEfiFactory.GruppeTarifEfi;
            tarifgruppe.Uid = "GruppeTarif";
            // The tariff group is marked `Sack` from the start. Its Uid begins with "GruppeTarif",
            // so the rewrite pass renames it "GruppeGesamtvertrag".
            tarifgruppe.AddKennzeichen(BT_Kennzeichen.Sack);

            // The count is the children plus one for each of customer, partner and minor candidate
            // that has a product. For example, a customer with a product and one child gives 1 + 1
            // = 2.
            int anzahlVersicherten = AnzahlKinder;
            if (this.KrankenProdukt(this.getKunde()) != null)
            {
                anzahlVersicherten = anzahlVersicherten + 1;
            }
            if (this.KrankenProdukt(this.getPartner()) != null)
            {
                anzahlVersicherten = anzahlVersicherten + 1;
            }
            if (this.KrankenProdukt(this.getMinderjAnwaerter()) != null)
            {
                anzahlVersicherten = anzahlVersicherten + 1;
            }

            // With fewer than two insured persons, the group is a read-only "Gesamtvertrag". With
            // two or more, the key gets the suffix "A" and the group stays editable.
            if (anzahlVersicherten < 2)
            {
                tarifgruppe.AnzeigeText = "Gesamtvertrag";
                tarifgruppe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            }
            else
            {
                tarifgruppe.Schluessel += "A";
                tarifgruppe.RemoveKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // This applies in both cases: the tariff group is never collapsible.
            tarifgruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);


            // Andernfalls die Infos zuordnen
            if (this.KrankenProdukt(this.getKunde()) != null || this.KrankenProdukt(this.getPartner()) != null || this.KrankenProdukt(this.getMinderjAnwaerter()) != null || this.AnzahlKinder!=0)
            {

                // Beginn der Krankenversicherung
                var krankenProdukt = HoleKrankenProdukt(VN_ID, null);

                // The policyholder's product is preferred. Otherwise the first product found in
                // the partner list is used. If no product exists anywhere, an exception stops the
                // page build.
                if (krankenProdukt == null)
                {
                    foreach (BT_Partner p in PartnerListe)
                    {
                        krankenProdukt = HoleKrankenProdukt(p.PartnerID, null);
                        if (krankenProdukt != null)
                        {
                            break;
                        }
                    }
                    if (krankenProdukt == null)
                        throw new NullReferenceException(
                            "GetGruppeGesamtvertrag benötigt ein gültiges Krankenprodukt!");
                }


                // Payment mode defaults to monthly and is mandatory. It is bound to the chosen
                // product through the shared getter and setter, so edits write straight to that
                // product.
                BT_ErfassungsfeldInfo<string> efiBeitragszahlweise = BT_KrankenEfiFactory.ZahlweiseEfi;
                efiBeitragszahlweise.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList();
                efiBeitragszahlweise.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
                efiBeitragszahlweise.UpdateNoetig = true;
                efiBeitragszahlweise.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                efiBeitragszahlweise.AddTo(tarifgruppe, krankenProdukt, GetWertProduktObj, SetWertProduktObj);


                // This repeats the enclosing condition before the discount level fields are
                // attached to the same product.
                if (this.KrankenProdukt(this.getKunde()) != null || this.KrankenProdukt(this.getPartner()) != null || this.KrankenProdukt(this.getMinderjAnwaerter()) != null || this.AnzahlKinder != 0)
                {
                    AddRabattstufeEfis(tarifgruppe, krankenProdukt);
                }

                // This expects an earlier step to have put a child keyed "Vertragsstatus" into the
                // tariff group. Its text is pushed to all tariffs further down.
                string vertragsstatus = tarifgruppe.KindInfos.FirstOrDefault(kind => kind.Schluessel == "Vertragsstatus").WertText();
                // Versicherungsbeginn: Wenn OK, dann Vertragsbeginn-Efi anzeigen, andernfalls unsichtbar setzen
                if (!unvollstaendig)
                {
                    // Versicherungsbeginn Efi
                    BT_ErfassungsfeldInfo<DateTime?> efiVersBeginn = GetVersicherungsbeginnEfi(krankenProdukt);
                    // The default start date is the first day of next month, and a change triggers
                    // an update.
                    efiVersBeginn.StandardWert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                    efiVersBeginn.UpdateNoetig = true;
                    efiVersBeginn.AddTo(tarifgruppe, krankenProdukt, GetWertProduktObj, efiVersBeginn.StandardWert, SetWertProduktObj);

                    #region *** Versicherungsnehmer: Versicherungsschutz ***
                    // eigenes Produktobjekt
                    if (this.HoleKrankenProdukt(this.getKunde())!=null)
                    {
                        // bei kundenbezogenes produkt die Überschrift ändern
                        if (this.HoleKrankenProdukt(this.getPartner()) == null && this.HoleKrankenProdukt(this.getMinderjAnwaerter()) == null && this.AnzahlKinder==0)
                        {
                            // When the customer is the only insured person, the group becomes the
                            // "Versicherungsschutz" section without an expander. It is read-only
                            // unless the offer is offer-plus.
                            kundeGruppe.Schluessel = "GruppeTarifKunde";
                            if (!TAA.IstAngebotPlus())
                            {
                                kundeGruppe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                            }
                            kundeGruppe.AnzeigeText = "Versicherungsschutz";
                            kundeGruppe.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                        }
                        
                        // Nach BK-Art
                        BT_ErfassungsfeldInfo<string> efiBKValueVNehmer =
                            BT_KrankenEfiFactory.VersicherungsArtEfi;

                        // The insurance type choices are limited to the Beihilfe list and are
                        // mandatory. The data pairs are cleared so only that list applies.
                        efiBKValueVNehmer.AuswahlListe = BT_VersicherungsartInfo.AuswahlBeihilfe();
                        efiBKValueVNehmer.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                        efiBKValueVNehmer.DatenPaare = null;
                        // The field binds to `krankenProdukt`, which at this point is the
                        // policyholder's product or the fallback found in the partner list.
                        efiBKValueVNehmer.AddTo(kundeGruppe, krankenProdukt,
                            GetWertProduktObj, SetWertProduktObj);
                    }

                    if (this.KrankenProdukt(this.getKunde()) != null)
                    {
                        // The Beihilfe insurance fields are added for the customer before the
                        // group is placed in the tariff group. The calls below can still add more
                        // children, because the group is held by reference.
                        AddEfisBeihilfeversicherung(kundeGruppe, getKunde(), BT_BeihilfeTarife.BT_EnumPersonArt.Kunde);


                        // In the complete case, this is the only place the customer group enters
                        // the tariff group. The incomplete fallback adds it instead.
                        tarifgruppe.Add(kundeGruppe);

                        //Prüft ob es den Tarif per BeihilfeRechner gibt

                        if (BT_VersicherungsartInfo.Create(HoleKrankenProdukt(getKunde())) != null)
                        {
                            // abhängige Efis (Anwartschaft, Wechsel der Krankenversicherung, manuelle Zuschläge) nur im Fall eines berechenbaren Tarifs anlegen
                            krankenProdukt = this.HoleKrankenProdukt(getKunde());

                            // The age at product start defaults to 0 when either date is missing.
                            // That keeps a customer with an unknown age out of the switch-insurer
                            // branch.
                            int alter = getKunde().Geburtsdatum_DateTime.HasValue && krankenProdukt.Beginn_DateTime.HasValue ? BT_AllgemeineFunktionen.Lebensalter(getKunde().Geburtsdatum_DateTime.Value, krankenProdukt.Beginn_DateTime.Value) : 0;

                            // Civil servant candidates get no waiting-period (`Anwartschaft`)
                            // fields and no switch handling.
                            if (getKunde().GetBerufsstand() != BT_EnumStellungImBerufBasis.Beamtenanwaerter_20.Wert.ToString())
                            {
                                AddEfisAnwartschaft(kundeGruppe, getKunde());

                                // A switch from another private insurer is offered at or above the
                                // minimum switch age when no waiting period is set. Its fields
                                // appear only in offer-plus.
                                if (alter >= BT_KrankenBegrenzungen.MinAlterWechselPKVZuEvrador &&
                                    (krankenProdukt.Kurzbeschreibung == null || krankenProdukt.Kurzbeschreibung == BT_AnwartschaftInfo.KeineAnwartschaft.Anwartschaft.ToString()))
                                {
                                    if (TAA.IstAngebotPlus())
                                        AddWechselKrankenVEfis(kundeGruppe, getKunde(), krankenProdukt);
                                }
                                else if (getKunde().ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
                                {
                                    // Outside the switch case, transfer values are cleared on
                                    // every `BT_Partnerdaten` entry of the customer. Without this,
                                    // a stale transfer value would stay stored.
                                    foreach (BT_Partnerdaten pd in getKunde().ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>())
                                    {
                                        // Für einen Übertragswert muss das vorhandensein des Wertes in den Partnerdaten explizit entfernt werden.
                                        pd.Uebertragungswerte = null;
                                    }
                                }
                            }



                            // manuelle Zuschläge nur im AngebotPlus anzeigen
                            if (TAA.IstAngebotPlus())
                            {
                                // Manual risk surcharges bind to the customer's own product and
                                // appear only in offer-plus.
                                AddManuelleRisikozuschlaegeEfis(kundeGruppe, krankenProdukt);
                            }


                        }
                    }




                    #endregion

                    #region *** Partner: Personendaten prüfen ***

                    var kunde = getKunde();
                    var partner = getPartner();

                    if (kunde != null && partner != null)
                    {
                        // The income info is derived from the customer's state income limit for
                        // Beihilfe together with the partner's pre-deadline civil servant status.
                        BT_EinkommenInfo ek_Produkt =
                            BT_EinkommenInfo.Create(
                                BT_KrankenBasis.GetEinkommensgrenzeBundeslandBeihilfe(kunde.GetBundesland(),
                                    GetVerbeamtungVorStichtagFuerBeihilfe(partner), false, false, false), partner);
                        // Partner tariff fields are added when no income applies, when the income
                        // info is missing, or when the partner has no product.
                        if (ek_Produkt == null || ek_Produkt.Schluessel == BT_EinkommenInfo.OhneEinkommen.Schluessel || this.KrankenProdukt(this.getPartner()) == null)
                        {
                            tarifgruppe.Add(AddEfisTarifdatenPartner());
                        }
                    }


                    #endregion

                    #region *** Minderjähriger Anwärter: Personendaten prüfung ***

                    // The minor candidate tariff fields are always added on the complete path,
                    // whether or not a minor candidate exists.
                    tarifgruppe.Add(AddEfisTarifdatenMinderjAnwaerter());

                    #endregion

                    #region *** Kinder: Personendaten prüfung ***

                    // The page is marked as visited for the policyholder and, if present, the
                    // minor candidate.
                    WarSchonAufProdukt = true;
                    WarSchonAufProduktFuerPerson(VN_ID, false);

                    BT_Partner minderjAnwPartner = this.getMinderjAnwaerter();
                    if (minderjAnwPartner != null)
                    {
                        WarSchonAufProduktFuerPerson(minderjAnwPartner.PartnerID, false);
                    }

                    // The job position is flagged as updated. A non-empty contract status read
                    // earlier is copied to every tariff.
                    StellungBerufAktualisiert = true;
                    if (!string.IsNullOrEmpty(vertragsstatus))
                    {
                        SetVertragsstatusAllerTarife(vertragsstatus);
                    }


                    // Herausfinden ob Kunde oder Partner Kinder besitzen

                    List<BT_Partner> kinder = new List<BT_Partner>();
                    if (PartnerListe == null)
                    {
                        kinder = null;
                    }
                    else
                    {
                        // This is the same child query as in the completeness check: children of
                        // the policyholder or the partner.
                        kinder.AddRange(PartnerListe.Where(x => x.Partnerbeziehung.Any(y =>
            ((y.PartnerID.Equals(VN_ID) || (getPartner() != null && y.PartnerID.Equals(getPartner().PartnerID))) &&
            (y.Art != null && (y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)))))); //Die Kinder des Kunden
                    }




                    if (kinder != null && kinder.Count > 0)
                    {
                        // Numbering starts at 1 and passes to the child field builder, so the
                        // first child is number 1.
                        int kindZaehler = 1;


                        foreach (BT_Partner p in kinder)
                        {
                            BT_Person kind = p as BT_Person;

                            // Entries that are not `BT_Person` are passed as null, while their ID
                            // is still marked as visited.
                            tarifgruppe.Add(AddEfisTarifdatenKinder(kind, kindZaehler));

                            if (p != null)
                            {
                                WarSchonAufProduktFuerPerson(p.PartnerID, false);
                            }

                            kindZaehler++;
                        }
                    }

                    // These markings repeat for the policyholder, and the partner is marked as
                    // well. The contract status is applied a second time.
                    WarSchonAufProdukt = true;
                    WarSchonAufProduktFuerPerson(VN_ID, false);

                    BT_Partner partnerPartner = this.getPartner();
                    if (partnerPartner != null)
                    {
                        WarSchonAufProduktFuerPerson(partnerPartner.PartnerID, false);
                    }

                    StellungBerufAktualisiert = true;
                    if (!string.IsNullOrEmpty(vertragsstatus))
                    {
                        SetVertragsstatusAllerTarife(vertragsstatus);
                    }


                    #endregion
                }

            }

            // Fallback for incomplete input: a throwaway person with a fresh Guid and an empty
            // product feed a full-width start date field keyed "schl005" plus the incomplete-offer
            // fields, which carry any collected message.
            if (unvollstaendig)
            {
                BT_Person partnervollVerbeamtet = new BT_Person();
                partnervollVerbeamtet.PartnerID = Guid.NewGuid().ToString();

                BT_KrankenProdukt kp = new BT_KrankenProdukt();
                    
                BT_ErfassungsfeldInfo<DateTime?> efiVersBeginn = GetVersicherungsbeginnEfi(kp);
                efiVersBeginn.Wert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                efiVersBeginn.Schluessel = "schl005";
                efiVersBeginn.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                tarifgruppe.Add(efiVersBeginn);
                this.AddEfisUnvollstaendig(kundeGruppe, kp, meldungenString);

                // This deletes the product of the throwaway person only. The real products are
                // untouched.
                this.LoescheKrankenProduktFuerPerson(partnervollVerbeamtet);

                // Only groups whose own data failed get the `Sack` mark. The policyholder group is
                // always marked.
                if (partnerUnvollstaendig)
                    partnerGruppe.AddKennzeichen(BT_Kennzeichen.Sack);
                if (minderjAnwUnvollstaendig)
                    minderjAnwGruppe.AddKennzeichen(BT_Kennzeichen.Sack);
                if (kindUnvollstaendig)
                    kindGruppe.AddKennzeichen(BT_Kennzeichen.Sack);
                vnGruppe.AddKennzeichen(BT_Kennzeichen.Sack);

                // The customer group enters the tariff group here in the incomplete case. The
                // complete case never reaches this line.
                tarifgruppe.Add(kundeGruppe);
            }

            // The tariff group is always the last person-level entry of the module group.
            erfassungsfelder.Add(tarifgruppe);




            #endregion

            #endregion
            // The module group now holds all groups. Later additions to the tariff group still
            // show up, because the groups are held by reference.
            modulGruppe.KindInfos.AddRange(erfassungsfelder);
            modulGruppenListe.Add(modulGruppe);

            #region DEBUG Button
            BT_ErfassungsfeldInfo buttonZeileWeitereEingaben = GetButtonZeileWeitereEingabenBerechnen();
            // The button row goes into the tariff group after it is already listed.
            tarifgruppe.Add(buttonZeileWeitereEingaben);

            BT_ErfassungsfeldInfo debugButtons =  GetDebugButtonsFuerProduktseite();

            // Debug buttons form a second top-level entry and only exist when the helper returns a
            // group.
            if (debugButtons != null)
                modulGruppenListe.Add(debugButtons);
            #endregion

            #region Versionsabhängige Veränderungen von UIDs und UID-Strings

            // This Hinweis counter runs across the whole tree, so every "Hinweis" row Uid is
            // unique. For example, the first becomes "Hinweis_1" and the next "Hinweis_2".
            int risikoZeile = 1;

            if (modulGruppe != null)
            {
                foreach (BT_ErfassungsfeldInfo gruppe in modulGruppe.KindInfos)
                {
                    // Any Uid starting with "GruppeTarif", including a rekeyed one, becomes
                    // "GruppeGesamtvertrag". Any starting with "GruppeVN" becomes "GruppeKunde"
                    // and is renamed again just below.
                    if (gruppe.Uid.StartsWith("GruppeTarif"))
                        gruppe.Uid = "GruppeGesamtvertrag";
                    if (gruppe.Uid.StartsWith("GruppeVN"))
                        gruppe.Uid = "GruppeKunde";

                    // The suffix is set once per top group. Inner matches overwrite it, and the
                    // new value carries over to all following siblings in the same top group.
                    string suffix = "";
                    if (gruppe.Uid == "GruppeKunde")
                    {
                        gruppe.Uid = "GruppePersonendaten";
                        suffix = "_Kunde";
                        gruppe.Uid += suffix;
                    }
                    else if (gruppe.Uid == "GruppePartner")
                    {
                        gruppe.Uid = "GruppePersonendaten";
                        suffix = "_Partner";
                        gruppe.Uid += suffix;
                    }
                    else if (gruppe.Uid == "GruppeKinder")
                    {
                        // The children group gets its final name without the suffix, because
                        // `_Kind` is only appended to nested Uids.
                        gruppe.Uid = "GruppePersonendaten_Kinder";
                        suffix = "_Kind";
                    }

                    foreach (BT_ErfassungsfeldInfo personenGruppe in gruppe.KindInfos)
                    {
                        // Customer tariff groups become "GruppeTarife" and switch the suffix to
                        // "_Kunde". Partner tariff groups do the same with "_Partner".
                        if (personenGruppe.Uid.StartsWith("GruppeVN") || personenGruppe.Uid == "GruppeTarifKunde")
                        {
                            personenGruppe.Uid = "GruppeTarife";
                            suffix = "_Kunde";
                        }
                        if (personenGruppe.Uid == "GruppeTarifPartner")
                        {
                            personenGruppe.Uid = "GruppeTarife";
                            suffix = "_Partner";
                        }

                        // Child person groups become "GruppePersonendaten", and child tariff
                        // groups (Uid starting with "kind") become "GruppeTarife", both with the
                        // suffix "_Kind".
                        if (personenGruppe.Uid.StartsWith("GruppeKind"))
                        {
                            personenGruppe.Uid = "GruppePersonendaten";
                            suffix = "_Kind";
                        }
                        if (personenGruppe.Uid.StartsWith("kind"))
                        {
                            personenGruppe.Uid = "GruppeTarife";
                            suffix = "_Kind";
                        }

                        // Child groups add the first character of their display text. For example,
                        // display text "2. Kind" gives the suffix "_Kind2".
                        if (suffix == "_Kind" && !string.IsNullOrEmpty(personenGruppe.AnzeigeText) && personenGruppe.AnzeigeText.Contains("Kind"))
                        {
                            suffix = "_Kind" + personenGruppe.AnzeigeText.Substring(0, 1);
                        }


                        // Buttons get no suffix. Because the variable itself is cleared, later
                        // siblings also lose their suffix until another match sets it again.
                        if (personenGruppe.Uid.Contains("Button"))
                            suffix = "";

                        // Uids starting with "GruppePersonendaten_Kinder" are skipped so the
                        // children group name stays fixed.
                        if (!personenGruppe.Uid.StartsWith("GruppePersonendaten_Kinder"))
                            personenGruppe.Uid += suffix;

                        foreach (BT_ErfassungsfeldInfo details in personenGruppe.KindInfos)
                        {
                            // Every nested level below a person group gets the same suffix
                            // appended, down to the value fields.
                            details.Uid += suffix;



                            foreach (BT_ErfassungsfeldInfo zeile in details.KindInfos)
                            {
                                if (zeile.Uid != null && (zeile.Uid.Contains("Hinweis")))
                                {
                                    zeile.Uid += "_" + risikoZeile;
                                    risikoZeile += 1;
                                }
                                // A null Uid becomes just the suffix, because string concatenation
                                // treats null as empty.
                                zeile.Uid += suffix;
                                // Risk surcharge pairs are numbered per row. The text and percent
                                // of the first pair get "Zeile0", then the counter moves on when a
                                // percent is found, so the next pair gets "Zeile1".
                                int risikoZeilenNummer = 0;
                                foreach (BT_ErfassungsfeldInfo feld in zeile.KindInfos)
                                {
                                    feld.Uid += suffix;

                                    foreach (BT_ErfassungsfeldInfo risikoAttribute in feld.KindInfos)
                                    {
                                        if (risikoAttribute.Uid == "RisikozuschlaegeTarifText")
                                            risikoAttribute.Uid += "Zeile" + risikoZeilenNummer;
                                        if (risikoAttribute.Uid == "RisikozuschlaegeTarifProzent")
                                        {
                                            risikoAttribute.Uid += "Zeile" + risikoZeilenNummer;
                                            risikoZeilenNummer++;
                                        }

                                        risikoAttribute.Uid += suffix;

                                        foreach (BT_ErfassungsfeldInfo werte in risikoAttribute.KindInfos)
                                        {
                                            werte.Uid += suffix;

                                        }
                                    }


                                }
                            }

                        }
                    }
                }
            }
            #endregion

            // The result is the module group list, with all Uids now carrying their final names.
            return modulGruppenListe;
        }
    }
}
