/*
 * Answers questions about health insurance tariffs in an application, builds identifying labels
 * for the insured people, and computes figures for sick-pay calculations. The tariff helpers read
 * the shared KrankenProdukte and PersonenListe collections and compare product start dates against
 * the Stichtag, StichtagBeitragsanpassung and StichtagPflegepflicht cut-off dates.
 * WerteVersorgungsluecke turns a person's first income record and social insurance values for a
 * year into a keyed set of figures. GetBemessungswertKrankentagegeldBerechnung reads one of those
 * figures when the product is not a full insurance. The static helpers cover federal state text,
 * serialisation of an application to XML bytes, resource lookups and a pro-rata deductible.
 */
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Caching;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.KrankenBasis
{
    public partial class BT_KrankenBasis : BT_Basis
    {
        #region Allgemeine Funktionen

        public string HoleTarifeMitAngepasstenBeitrag()
        {
            // Keeps only products that have at least one BT_VersichertePerson and start on or
            // after StichtagBeitragsanpassung. A product without a start date is dropped, so the
            // later use of Beginn_DateTime.Value cannot fail.
            var produkte = KrankenProdukte.Where(p => p != null &&
                                                      p
                                                      .VersichertePerson
                                                      .OfType<BT_VersichertePerson>().Any()
                                                      && p.Beginn_DateTime.HasValue
                                                      && p.Beginn_DateTime.Value >= this.StichtagBeitragsanpassung);

            // The set keeps each tariff label once, even when several products carry the same
            // tariff.
            var tarifNamen = new HashSet<string>();

            foreach (var p in produkte)
            {
                // Only the first insured person of a product is looked at. That person's age at
                // the product start decides which age-bound tariffs are listed.
                var vp = p.VersichertePerson.OfType<BT_VersichertePerson>().First();

                // A partner that is not a BT_Person, or that is not found, makes the whole product
                // be skipped, including the tariffs that do not depend on age.
                var person = HolePartner(vp.PartnerID) as BT_Person;

                if (person != null)
                {
                    if (p.HatPVN())
                        tarifNamen.Add("PVN");

                    if (p.HatPVB())
                        tarifNamen.Add("PVB");

                    if (p.HatNPV())
                        tarifNamen.Add("NPV");

                    if (p.HatPTS())
                        tarifNamen.Add("PTS");

                    // The three PTF variants are reported as one combined label, so the output
                    // shows "PTF1, PTF2, PTF3" once whichever of them are held.
                    if (p.HatPTF1() || p.HatPTF2() || p.HatPTF3())
                        tarifNamen.Add("PTF1, PTF2, PTF3");

                    if (p.HatSZU())
                        tarifNamen.Add("SZU");

                    if (p.HatZR())
                        tarifNamen.Add("ZR");

                    if (p.HatZV())
                        tarifNamen.Add("ZV");

                    if (p.HatOPT())
                        tarifNamen.Add("OPT");

                    if (person.Geburtsdatum_DateTime.HasValue)
                    {
                        // Age is taken at the product start date, not today. The bands are as
                        // follows. Over 15 means 16 or older, over 20 means 21 or older, and under
                        // 21 means 20 or younger. For example, a person aged 18 at the start gets
                        // the S1/PEG/SG1 group and ZZ20 but not the TOP/HAT6 group.
                        var lebensalter = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, p.Beginn_DateTime.Value);
                        if (lebensalter > 15)
                        {
                            if (p.HatS1())
                                tarifNamen.Add("S1");

                            if (p.HatPEG())
                                tarifNamen.Add("PEG");

                            if (p.HatSG1())
                                tarifNamen.Add("SG1");
                        }

                        if (lebensalter > 20)
                        {
                            if (p.HatTop3() || p.HatTop3Plus())
                                tarifNamen.Add("TOP3/TOP3+");

                            if (p.HatTop6() || p.HatTop6Plus())
                                tarifNamen.Add("TOP6/TOP6+");

                            if (p.HatHAT6())
                                tarifNamen.Add("HAT6");

                            if (p.HatHAT6())
                                tarifNamen.Add("PTS");
                        }

                        if (lebensalter < 21)
                        {
                            if (p.HatZZ20())
                                tarifNamen.Add("ZZ20");
                        }
                    }
                }
            }

            // Joins the collected labels with ", " and adds no separator before the first label.
            // With no matching products the result is an empty string.
            var ausgabe = new StringBuilder();

            foreach (var name in tarifNamen)
            {
                if (ausgabe.Length > 0)
                    ausgabe.Append(", ");

                ausgabe.Append(name);
            }

            return ausgabe.ToString();
        }

        /// <summary>
        /// Returns true as soon as any person has a TAA product that started before
        /// StichtagPflegepflicht and includes PVN or PVB. A product without a start date never
        /// counts.
        /// </summary>
        public bool HatTarifPflegepflichtMitBeitragsanpassung()
        {
            foreach (var person in PersonenListe)
            {
                if (person.HatKrankenProdukt(TAA))
                {
                    var produkt = person.HoleKrankenProdukt(TAA);
                    if (produkt.Beginn_DateTime.HasValue && produkt.Beginn_DateTime.Value < StichtagPflegepflicht)
                    {
                        if (produkt.HatPVN() || (produkt.HatPVB()))
                            return true;
                    }
                }
            }

            return false;
        }

        public string HoleTarifeMitBeitragsanpassung()
        {
            // The fixed text is returned when at least one product with an insured person starts
            // on or after Stichtag. Which tariffs the products actually hold plays no part here.
            if (KrankenProdukte
                .Where(p => p != null
                            && p.VersichertePerson.OfType<BT_VersichertePerson>().Any()
                            && p.Beginn_DateTime.HasValue
                            && p.Beginn_DateTime.Value >= Stichtag
                )
                .Any())
            {
                return "S1 (Jugendliche, Erwachsene), S2 (Erwachsene), ZZ20 (Kinder, Jugendliche), BK/BAK, BS2/BAS2 (Erwachsene), TS2, TS4, TS6, PEG (Jugendliche, Erwachsene), SG1 (Jugendliche, Erwachsene), SG2 (Erwachsene)";
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks each person's TAA product that started before Stichtag. It returns true for any
        /// tariff in the fixed list, or for an age-bound tariff when the person's age at the start
        /// is in the matching band.
        /// </summary>
        public bool HatTarifMitBeitragsgarantie()
        {
            foreach (var person in PersonenListe)
            {
                if (person.HatKrankenProdukt(TAA))
                {
                    var produkt = person.HoleKrankenProdukt(TAA);
                    if (produkt.Beginn_DateTime.HasValue && produkt.Beginn_DateTime.Value < Stichtag)
                    {
                        if (produkt.HatS() || produkt.HatBET() || produkt.HatBS() || produkt.HatBAS() || produkt.HatBE() || produkt.HatBAE()
                            || produkt.HatTA() || produkt.HatTS() || produkt.HatTF() || produkt.HatKHT()
                            || produkt.HatPflege() || produkt.HatPEG() || produkt.HatKOMP() || produkt.HatKOMPZ()
                            || produkt.HatSG1() || produkt.HatSG2() || produkt.HatSUH() || produkt.HatVORS() || produkt.HatAMED())
                        {
                            return true;
                        }

                        if (person.Geburtsdatum_DateTime.HasValue)
                        {
                            if (produkt.Beginn_DateTime.HasValue)
                            {
                                var lebensalter = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, produkt.Beginn_DateTime.Value);
                                // The bands are under 21 for HAT6/ZEP80, 21 and over for ZZ20, and
                                // under 16 for BK/BAK. A person without a birth date can only
                                // match through the fixed list above.
                                if (lebensalter < 21)
                                {
                                    if (produkt.HatHAT6() || produkt.HatZEP80())
                                        return true;
                                }
                                if (lebensalter > 20)
                                {
                                    if (produkt.HatZZ20())
                                        return true;
                                }
                                if (lebensalter < 16)
                                {
                                    if (produkt.HatBK() || produkt.HatBAK())
                                        return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same condition as HoleTarifeMitBeitragsanpassung, starting on or after
        /// Stichtag, but returns a different fixed list.
        /// </summary>
        public string HoleTarifeMitBeitragsgarantie()
        {
            if (KrankenProdukte
                .Where(p => p != null
                            && p.VersichertePerson.OfType<BT_VersichertePerson>().Any()
                            && p.Beginn_DateTime.HasValue
                            && p.Beginn_DateTime.Value >= Stichtag
                )
                .Any())
            {
                return "TOP3/TOP3+ (Erwachsene), TOP6/TOP6+ (Erwachsene), HAT6 (Erwachsene), ZZ20 (Kinder), TS3 (Jugendliche, Erwachsene), TF3, TF6 (Jugendliche, Erwachsene), PTF1, PTF2, PTF3, PTS (Erwachsene), NPV";
            }

            return string.Empty;
        }

        /// <summary>
        /// Matches the enum member's name against the Schluessel of the state list and returns its
        /// display text. The result is null when no state is given or no entry matches.
        /// </summary>
        public static string GetBundeslandText(BT_ST_Bundesland? _bundesland)
        {
            if (!_bundesland.HasValue)
                return null;

            var auswahl = BT_Auswahllisten.BundeslaenderMitBund
                .FirstOrDefault(_element => _element.Schluessel == _bundesland.Value.ToString());

            if (auswahl != null)
                return auswahl.Wert;

            return null;
        }

        //zentrale Namensberechnung für Tarifantrag und Evolvierungshinweise (müssen identisch sein)
        protected string GetBezeichnungPerson(BT_Person _person)
        {
            // A null person gives an empty label rather than an exception, so callers can
            // concatenate the result directly.
            if (_person == null)
                return string.Empty;

            var kunde = getKunde();
            var partner = getPartner();

            // The birth date is appended in the current culture's short date format, preceded by
            // ", ".
            var geburtsdatum = _person.Geburtsdatum_DateTime.HasValue ? ", " + _person.Geburtsdatum_DateTime.Value.ToShortDateString() : string.Empty;

            if (kunde != null && _person.PartnerID == kunde.PartnerID)
            {
                // The customer is always VP1 when holding a TAA product. Otherwise the label
                // carries no VP number, for example "Kunde , 01.02.1980".
                var vp = kunde.HatKrankenProdukt(TAA) ? "VP1" : string.Empty;
                return "Kunde " + vp + geburtsdatum;
            }

            if (partner != null && _person.PartnerID == partner.PartnerID)
            {
                string vp = string.Empty;
                // The partner is VP2 only when the customer also holds a TAA product. Otherwise
                // the partner becomes VP1.
                if (partner.HatKrankenProdukt(TAA))
                {
                    if (kunde != null && kunde.HatKrankenProdukt(TAA))
                        vp = "VP2";
                    else if (partner.HatKrankenProdukt(TAA))
                        vp = "VP1";
                }
                return "Partner " + vp + geburtsdatum;
            }

            // Continues the VP numbering for children. The customer counts only with a TAA product
            // and KV cover wanted, and the partner counts with a TAA product.
            var vpCount = 0;

            if (kunde != null && kunde.HatKrankenProdukt(TAA) && kunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.KV))
                vpCount++;

            if (partner != null && partner.HatKrankenProdukt(TAA))
                vpCount++;

            //durchzählen wer eine KV hat
            if (kunde != null)
            {
                // Walks the customer's children in order and raises the count for each child with
                // a TAA product. The child being looked for takes the count reached at its
                // position. Example: customer and partner both counted and the first child insured
                // gives "1. Kind VP3".
                for (int i = 0; i < GetAnzahlKinder(kunde, TAA); i++)
                {
                    var kind = GetKind(kunde, i); //bei der Auswertung Kinder nach Vertragspartnern sortieren

                    if (kind.HatKrankenProdukt(TAA))
                        vpCount++;

                    if (kind.PartnerID == _person.PartnerID)
                        return (i + 1) + ". Kind VP" + vpCount + geburtsdatum;
                }
            }

            //durchzählen wer eine KV hat, aber eine evtl. vorher gefundene Kundennummer beibehalten
            if (partner != null)
            {
                // The partner's children are numbered after the customer's children, and the VP
                // count carries on from the customer's children. Example: with two customer
                // children, the partner's first child is "3. Kind".
                for (int i = 0; i < GetAnzahlKinder(partner, TAA); i++)
                {
                    var kind = GetKind(partner, i);

                    if (kind.HatKrankenProdukt(TAA))
                        vpCount++;

                    if (kind.PartnerID == _person.PartnerID)
                        return (GetAnzahlKinder(kunde, TAA) + i + 1) + ". Kind VP" + vpCount + geburtsdatum;
                }
            }

            // A person who is neither customer, partner nor one of their children is labelled with
            // the bare PartnerID.
            return _person.PartnerID;
        }

        /// <summary>
        /// Serialisiert ein Objekt in ein byte-Array
        /// </summary>
        /// <param name="_antrag">Objekt</param>
        /// <returns>byte-Array</returns>
        public static byte[] ToByteArray(BT_Antrag _antrag)
        {
            try
            {
                using (MemoryStream data = new MemoryStream())
                {
                    // Wraps the application in a new BT_KrankenBasis and lets it write its XML
                    // into the memory stream. The stream's whole contents become the result.
                    BT_KrankenBasis schnittstelle = new BT_KrankenBasis(_antrag);
                    schnittstelle.XmlSchreiben(data);

                    return data.ToArray();
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the method name, and the rethrow keeps the original
                // exception and stack trace for the caller.
                Log4BT.Fehler(BT_LogBereich.Stamm, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Gibt die Tarifbeschreibung aus einer Resource-Datei zurück.
        /// </summary>
        /// <param name="_tarif">Tarif</param>
        /// <returns>Beschreibung</returns>
        protected static string Tarifbeschreibung(BT_Tarif.KV_TARIFE _tarif)
        {
            // The resource key is the enum member's name. A missing or empty entry falls back to
            // the KeineBeschreibungVorhanden text.
            var def = SYRIVO.Net.BL.KrankenBasis.Properties.Tarifbeschreibung.ResourceManager
                .GetString(_tarif.ToString());

            if (!String.IsNullOrEmpty(def))
                return def;

            return SYRIVO.Net.BL.KrankenBasis.Properties.Tarifbeschreibung.KeineBeschreibungVorhanden;
        }

        /// <summary>
        /// Returns the amount as display text with a decimal comma for three states. Every other
        /// state gets an empty string.
        /// </summary>
        public static string ZuzahlungImBundesland(BT_ST_Bundesland _bundesland)
        {
            if (_bundesland == BT_ST_Bundesland.Sachsen_SC)
                return "22";

            if (_bundesland == BT_ST_Bundesland.Thueringen_TH)
                return "26";

            if (_bundesland == BT_ST_Bundesland.MecklenburgVorpommern_MV)
                return "18,90";

            return "";
        }
        #endregion

        //ergibt das Pflegetagegeld aus einem Quoodleprodukt
        protected decimal? PflegeTagegeld(BT_Tarif _tarif)
        {
            // Returns null when there is no tariff or no benefit entry of the Pflegetagegeld kind.
            // Otherwise it returns the Wert of the first such entry.
            if (_tarif == null)
                return null;

            var pflegegeld = _tarif
                .VersicherungssummeOderLeistung
                .FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld);
            if (pflegegeld == null)
                return null;

            return pflegegeld.Wert;
        }

        //--VERSORGUNGSLUECKE---

        /// <summary>
        /// Werte für Versorgungslücke-Berechnungen liefern
        /// </summary>
        /// <param name="_person">Person für die die Werte zurückgeliefert werden sollen</param>
        public Dictionary<string, decimal?> WerteVersorgungsluecke(BT_Person _person, int _jahr)
        {
            // The contribution rates use the month of the next first of a month together with the
            // requested year. The ceiling is the annual value for the year.
            var naechsterMonatsErster = BT_AllgemeineFunktionen.NaechsterMonatsErster();

            int monat = naechsterMonatsErster.Month;
            decimal bbgKV = BT_SozVers.BbgKV(1, _jahr, BT_ST_Zahlungsweise.Jaehrlich_1);

            // These base figures are always present, even for a person without income data. They
            // use fixed arguments, including BerlinWest_BLW for the care insurance employer share.
            var werte = new Dictionary<string, decimal?>
                            {
                                {BT_VersorgungsLueckeEnum.Jahr.ToString(), _jahr},
                                {BT_VersorgungsLueckeEnum.SozialversicherungsabzugProzentMitKindern.ToString(), BT_SozVers.BeitragssatzBeiKrankentagegeld(monat, _jahr, true)},
                                {BT_VersorgungsLueckeEnum.SozialversicherungsabzugProzentOhneKinder.ToString(), BT_SozVers.BeitragssatzBeiKrankentagegeld(monat, _jahr, false)},
                                {BT_VersorgungsLueckeEnum.Beitragsbemessungsgrenze.ToString(), bbgKV},
                                {BT_VersorgungsLueckeEnum.ArbeitgeberzuschussKV.ToString(), BT_SozVers.MaxBeitragKVAG(1, _jahr, false, BT_ST_Zahlungsweise.Jaehrlich_1)},
                                {BT_VersorgungsLueckeEnum.ArbeitgeberzuschlussPflege.ToString(), BT_SozVers.MaxBeitragPflegeAG(1, _jahr, BT_ST_Bundesland.BerlinWest_BLW, BT_ST_Zahlungsweise.Jaehrlich_1)}
                             };

            // Only the first income record is used. Without one, the dictionary holds just the
            // base figures and none of the income keys.
            var einkommen = _person.Einkommen.FirstOrDefault();
            if (einkommen == null)
                return werte;

            if (!_person.IstSelbststaendig())
            {
                // A missing gross or net amount is treated as 0, which then drives the lower value
                // and the sick pay down to 0.
                decimal bruttoeinkommenMonat = einkommen.Bruttomonatseinkommen.HasValue ? einkommen.Bruttomonatseinkommen.Value : 0;
                decimal nettoEinkommenMonat = einkommen.Nettomonatseinkommen.HasValue ? einkommen.Nettomonatseinkommen.Value : 0;

                // Gross income counts only up to the monthly health insurance contribution ceiling
                // before the 70 percent is taken. Example: gross 3000 below the ceiling gives
                // 2100. Net 2500 gives 2250, so 2100 is the lower value used further on.
                decimal bruttoeinkommenMonat70 = Math.Min(bruttoeinkommenMonat, bbgKV / 12) * 0.7M;
                werte.Add(BT_VersorgungsLueckeEnum.BruttoeinkommenMonat.ToString(), bruttoeinkommenMonat);
                werte.Add(BT_VersorgungsLueckeEnum.BruttoeinkommenMonat70.ToString(), bruttoeinkommenMonat70);
                werte.Add(BT_VersorgungsLueckeEnum.NettoeinkommenMonat90.ToString(), nettoEinkommenMonat * 0.9M);

                decimal niedrigsterWert = Math.Min(bruttoeinkommenMonat70, nettoEinkommenMonat * 0.9M);
                // The rate depends on whether the person has any children for TAA and is applied
                // as a percentage. Continuing the example with a rate of 10: a deduction of 210,
                // sick pay of 1890, and a gap of 2500 - 1890 = 610.
                decimal sozialversicherungsabzug = niedrigsterWert * BT_SozVers.BeitragssatzBeiKrankentagegeld(monat, _jahr, BT_Basis.GetAnzahlKinder(_person, TAA) > 0) / 100;
                decimal krankengeldanspruch = niedrigsterWert - sozialversicherungsabzug;

                werte.Add(BT_VersorgungsLueckeEnum.NiedrigsterWertAusRechengroessen.ToString(), niedrigsterWert);
                werte.Add(BT_VersorgungsLueckeEnum.Sozialversicherungsabzug.ToString(), sozialversicherungsabzug);
                werte.Add(BT_VersorgungsLueckeEnum.Krankengeldanspruch.ToString(), krankengeldanspruch);

                werte.Add(BT_VersorgungsLueckeEnum.NettoeinkommenMonat.ToString(), nettoEinkommenMonat);
                werte.Add(BT_VersorgungsLueckeEnum.Versorgungsluecke.ToString(), nettoEinkommenMonat - krankengeldanspruch);
            }
            else
            {
                // Self-employed people are based on annual gross income only. A missing value
                // counts as 0.
                decimal bruttojahreseinkommen = einkommen.Bruttojahreseinkommen.HasValue ? einkommen.Bruttojahreseinkommen.Value : 0;
                werte.Add(BT_VersorgungsLueckeEnum.EinkuenfteJahr.ToString(), bruttojahreseinkommen);
                werte.Add(BT_VersorgungsLueckeEnum.EinkuenfteJahr70.ToString(), bruttojahreseinkommen * 0.7M);

                // The monthly need is 70 percent of annual income divided by 12. For example,
                // 60000 gives 3500. The lower value is computed the same way, so the gap equals
                // the social insurance deduction on it.
                decimal versorgungsbedarf = bruttojahreseinkommen * 0.7M / 12;
                werte.Add(BT_VersorgungsLueckeEnum.VersorgungsbedarfMonat.ToString(), versorgungsbedarf);

                decimal niedrigsterWert = bruttojahreseinkommen * 0.7M / 12;
                decimal sozialversicherungsabzug = niedrigsterWert * BT_SozVers.BeitragssatzBeiKrankentagegeld(monat, _jahr, BT_Basis.GetAnzahlKinder(_person, TAA) > 0) / 100;
                decimal krankengeldanspruch = niedrigsterWert - sozialversicherungsabzug;

                werte.Add(BT_VersorgungsLueckeEnum.Krankengeldanspruch.ToString(), krankengeldanspruch);
                
                werte.Add(BT_VersorgungsLueckeEnum.Versorgungsluecke.ToString(), niedrigsterWert - krankengeldanspruch);
            }

            return werte;
        }

        /// <summary>
        /// Bemessungsgrundlage Krankentagegeldberechung
        /// Berechnungsgrundlage: "Bemessungsgrundlage Krankentagegeld (Angestellter/Selbstständiger)"  (SubAntragKrankenKrTaViewModel.cs)
        /// </summary>
        protected decimal? GetBemessungswertKrankentagegeldBerechnung(BT_KrankenProdukt _produkt)
        {
            // The insured person is looked up in PartnerListe. Without one the result is null.
            var partner = _produkt.GetVersichertePerson(PartnerListe);
            if (partner == null)
                return null;

            // Starts at 0, so a full insurance without income data, or without a fitting amount,
            // yields 0 rather than null.
            decimal? bemessung = 0;

            if (_produkt.IstVollversicherung())
            {
                var einkommensdaten = partner.Einkommen.FirstOrDefault();
                if (einkommensdaten != null)
                {
                    // Employees with a monthly gross are based on 80 percent of it. Otherwise 70
                    // percent of annual gross is used, for example 50000 gives 35000.
                    if (!partner.IstSelbststaendig() && einkommensdaten.Bruttomonatseinkommen != null)
                        bemessung = einkommensdaten.Bruttomonatseinkommen * 0.8M;
                    else if (einkommensdaten.Bruttojahreseinkommen != null)
                        bemessung = einkommensdaten.Bruttojahreseinkommen * 0.7M;
                }
            }
            else //dann nur der Krankentagegeldtarif in der Tabelle
            {
                // Non-full products use the income gap for the product's start year, or the
                // current year when there is no start date.
                var versorgungsluecke = WerteVersorgungsluecke(partner, !_produkt.Beginn_DateTime.HasValue ? DateTime.Today.Year : _produkt.Beginn_DateTime.Value.Year);
                if (versorgungsluecke != null)
                {
                    // TryGetValue sets the value to null when the key is absent, which happens
                    // when the person has no income record.
                    if (!partner.IstSelbststaendig())
                        versorgungsluecke.TryGetValue(BT_VersorgungsLueckeEnum.Versorgungsluecke.ToString(), out bemessung);
                    else
                        versorgungsluecke.TryGetValue(BT_VersorgungsLueckeEnum.VersorgungsbedarfMonat.ToString(), out bemessung);
                }
            }

            return bemessung;
        }

        /// <summary>
        /// Spreads an annual deductible over the quarters left in the start year. A missing tariff
        /// or start date gives 0.
        /// </summary>
        public static decimal GetSelbstbehaltAnteilig(BT_Tarif _tarif, int _selbstBehalt, bool _istKind = false)
        {
            if (_tarif == null || !_tarif.Beginn_DateTime.HasValue)
                return 0;

            int bezogeneQuartale;
            // A start in January to March counts 4 quarters, April to June 3, July to September 2,
            // and October to December 1.
            if (_tarif.Beginn_DateTime.Value.Month < 4)
                bezogeneQuartale = 4;
            else if (_tarif.Beginn_DateTime.Value.Month < 7)
                bezogeneQuartale = 3;
            else if (_tarif.Beginn_DateTime.Value.Month < 10)
                bezogeneQuartale = 2;
            else
                bezogeneQuartale = 1;

            // The cast to decimal comes before the division, so there is no integer truncation.
            // Example: 600 with a start in May gives 600 / 4 * 3 = 450, and 225 for a child.
            decimal selbstbehalt = (decimal)_selbstBehalt / 4 * bezogeneQuartale;

            if (_istKind)
                selbstbehalt = selbstbehalt / 2;

            return selbstbehalt;
        }
    }
}
