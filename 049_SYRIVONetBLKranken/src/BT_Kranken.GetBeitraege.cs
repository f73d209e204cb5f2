/*
 * Computes premium data for health insurance products and writes it onto their tariffs.
 * GetBeitraege picks the current or the older premium tables by comparing the first health
 * product's start with Stichtag, and wraps them in a BT_BTRG. BestueckeTarifBeitraege walks the
 * health products of each sales product and finds the first insured person. For each relevant
 * tariff it fills in premiums, flags substitutive tariffs, and sums one-off, running and
 * administrative costs from the given BT_BTRG into product conditions. ErmittleRabatt maps a
 * tariff's calculation basis to the discount level used for those cost lookups, and sets the
 * tariff's Einzeltarif flag as a side effect.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Data;
using System.Data.SqlClient;

using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Resources;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DB;

#endregion

namespace SYRIVO.Net.BL.Kranken {
    public partial class BT_Kranken : SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis {

        /// <summary>
        /// Liefert die Beitragsdaten
        /// </summary>
        /// <returns></returns>
        public BT_BTRG GetBeitraege() {
            string path = Assembly.GetExecutingAssembly().CodeBase;
            // When the code base matches UNCFind, the matched prefix is cut off so that path
            // starts right after it.
            Match m = UNCFind.Match(path);
            if (m.Success)
                path = path.Substring(m.Length);

            FileInfo f = new FileInfo(path);
            ResourceManager rm = Beitragstabellen.ResourceManager;
            // With no product list or an empty one, kp is null and the current tables stay
            // selected.
            BT_KrankenProdukt kp = KrankenProdukte != null ? KrankenProdukte.FirstOrDefault() : null;
            DateTime tsd = this.Stichtag;
            // Only a start strictly before Stichtag selects the older tables: a start one day
            // earlier picks BeitragstabellenAlt, while a start equal to Stichtag keeps
            // Beitragstabellen.
            if (kp != null && kp.Beginn_DateTime < tsd) {
                rm = BeitragstabellenAlt.ResourceManager;
            }
            return new BT_BTRG(rm);
        }

        /// <summary>
        /// Befüllt die Tarife mit den ermittelten Beiträgen.
        /// </summary>
        /// <param name="_beitraege"></param>
        protected void BestueckeTarifBeitraege(BT_BTRG _beitraege) {
            BT_Kranken krBasis = this;

            int altRefA;

            decimal einmaligeKostenVollKasko;
            decimal laufendeKostenVollKasko;
            decimal verwaltungskostenVollKasko;

            //OuterLoop für alle Verkaufsprodukte
            foreach (BT_Verkaufsprodukt pVerkPr in ((List<BT_Verkaufsprodukt>)(base.Verkaufsproduktlist)))
            {
                IEnumerable<BT_KrankenProdukt> prodList = pVerkPr.Produkt.OfType<BT_KrankenProdukt>();
                foreach (BT_KrankenProdukt kp in prodList) {
                    // The sums restart for each product, so each product's conditions reflect only
                    // its own tariffs.
                    einmaligeKostenVollKasko = 0;
                    laufendeKostenVollKasko = 0;
                    verwaltungskostenVollKasko = 0;

                    //Erste VP suchen...
                    BT_Person personErster = new BT_Person();

                    // The first partner that the product reports as first insured person wins, and
                    // later matches are ignored.
                    foreach (BT_Partner pPart in (List<BT_Partner>)(((BT_TAA)base.Daten).Partner)) {
                        if (kp.PersonIstErsteVP(pPart.PartnerID)) {
                            // A matching partner that is not a BT_Person makes personErster null
                            // through the as cast.
                            personErster = pPart as BT_Person;
                            break;
                        }
                    }

                    // This return leaves the whole method, not just this product. Remaining
                    // products and sales products get no premiums, and the current product gets no
                    // cost conditions. If no partner matched, personErster is still the fresh
                    // BT_Person created above, so its birth date decides.
                    if (personErster == null || personErster.Geburtsdatum_DateTime == null)
                        return;

                    // Gender code 0 for male and 1 for any other value, including an unset gender;
                    // it is passed to the premium trend and to all three cost lookups.
                    int alt = personErster.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;
                    // Age of the first insured person at product start, computed with an empty
                    // third argument and passed to all three cost lookups.
                    altRefA = BerechneAlter(personErster.Geburtsdatum_DateTime, kp.Beginn_DateTime, "");

                    // The premium trend is built only for full cover or subsidy products whose
                    // short description equals the mitAnwartschaft name. Any other product has an
                    // earlier trend cleared, so old values do not remain.
                    if ((kp.IstBeihilfe() || kp.IstVollversicherung() || kp.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.IstVollversicherungsTarif()))
                        && kp.Kurzbeschreibung == BT_ST_Anwartschaft.mitAnwartschaft.ToString())
                    {
                        //Beitragsentwicklung Beitrag1 08.09.2010 - ( weitere Berechnungsgrundlage "alle VP" wurde aus dem Grunde hier entfernt - weil die Beitragsentwicklung unabhängig von Rabatten ist und ansonsten bei dieser weiteren Berechnungsgrundlage Rabatte ausgeschlossen würden

                        this.Beitragsentwicklung(kp, alt);
                    }
                    else {
                        if (kp.Beitragsentwicklung != null) {
                            kp.Beitragsentwicklung.Clear();
                        }
                    }

                    //Ermitteln der Haupt-TF
                    foreach (BT_Tarif pTf in kp.Elementarprodukt.OfType<BT_Tarif>().Where(_tar => (SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.UNDEFINED)))
                    {
                        // A TF tariff is skipped when its basis differs from VP and its further
                        // basis differs from keine. Such a tariff gets no premiums here and keeps
                        // its Substitutiv value.
                        if (pTf.IstTF() && pTf.Berechnungsgrundlage != BT_ST_Berechnungsgrundlage.VP && pTf.WeitereBerechnungsgrundlage != BT_ST_WeitereBerechnungsgrundlage.keine) continue;

                        //skip katalog SB, if BS is also in product
                        if (pTf.TarifID == BT_Tarif.KV_TARIFE.SBKat.ToString() && kp.HatTarif(BT_Tarif.KV_TARIFE.AmbV))
                            continue;

                        //skip katalog stationary, if BSS is in product!
                        if (pTf.TarifID == BT_Tarif.KV_TARIFE.StatV.ToString() && kp.HatTarif(BT_Tarif.KV_TARIFE.BSSV))
                            continue;

                        BT_BTRG.Rabatt eRabattStufe;
                        // ErmittleRabatt also sets the tariff's Einzeltarif flag, so this call
                        // changes the tariff before the premium calls below.
                        eRabattStufe = ErmittleRabatt(pTf);

                        //Einzelaufruf für den Haupttarif
                        krBasis.BestueckeTarifBeitraege(pTf, personErster, IstVollversicherung(kp), kp.Versichertengruppe == BT_ST_KVEinzelFamilie.Familienversicherung);

                        //Einzelaufruf für den Haupttarif nach Altersgruppe
                        krBasis.BestueckeTarifBeitraegeNachAltersgruppe(pTf, personErster, false);

                        //Hier werden die API-Masken mit Daten bestückt
                        if ((kp.IstVollversicherung() || kp.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.IstVollversicherungsTarif()) || kp.IstBeihilfe())
                            && kp.Kurzbeschreibung == BT_ST_Anwartschaft.mitAnwartschaft.ToString())
                        {
                            //Zusätzliche Berechnungen der Beiträge für Kondition Bonus+ bzw. Bonus++ (einmalige bzw. laufende Beiträge)
                            //Der Haupttarif wir mit Substitutiv == true markiert
                            if (pTf.IstPflegeTarif() || pTf.TarifID == BT_Tarif.KV_TARIFE.HV.ToString() ||
                                pTf.TarifID == BT_Tarif.KV_TARIFE.HVerstattung.ToString())
                            {
                                // Care tariffs and both HV variants are never substitutive, even
                                // inside a full cover product with Anwartschaft.
                                pTf.Substitutiv = false;
                            }
                            else
                            {
                                pTf.Substitutiv = true;
                            }

                            // Costs add up over all tariffs of the product that reach this branch.
                            // Each lookup gets the tariff, the BT_BTRG from GetBeitraege, the
                            // gender code, the age and the discount level.
                            einmaligeKostenVollKasko += EinmaligeKostenVollversicherung(pTf, _beitraege, alt, altRefA, eRabattStufe);
                            laufendeKostenVollKasko += LaufendeKostenVollversicherung(pTf, _beitraege, alt, altRefA, eRabattStufe);
                            verwaltungskostenVollKasko += VerwaltungskostenVollversicherung(pTf, _beitraege, alt, altRefA, eRabattStufe);
                        }
                        else {
                            // Outside the Anwartschaft full cover case no tariff is substitutive
                            // and no costs are summed.
                            pTf.Substitutiv = false;
                        }
                    }

                    // Only positive sums become a condition, so a zero sum, as for any product
                    // outside the branch above, adds nothing. Entries are appended to kp.Kondition
                    // and existing ones are not removed.
                    if (einmaligeKostenVollKasko > 0)
                    {
                        BT_Kondition pAdd = new BT_Kondition();
                        // Math.Round to two digits rounds to even at the midpoint, so 12.345
                        // becomes 12.34 and 12.355 becomes 12.36.
                        pAdd.Wert = Math.Round(einmaligeKostenVollKasko, 2);
                        pAdd.ArtID = BT_EnumKonditionErweitert.EinmaligeKosten;
                        kp.Kondition.Add(pAdd);
                    }

                    if (laufendeKostenVollKasko > 0)
                    {
                        BT_Kondition pAdd = new BT_Kondition();
                        pAdd.Wert = Math.Round(laufendeKostenVollKasko, 2);
                        pAdd.ArtID = BT_EnumKonditionErweitert.LaufendeKosten;
                        kp.Kondition.Add(pAdd);
                    }

                    if (verwaltungskostenVollKasko > 0)
                    {
                        BT_Kondition pAdd = new BT_Kondition();
                        pAdd.Wert = Math.Round(verwaltungskostenVollKasko, 2);
                        pAdd.ArtID = BT_EnumKonditionErweitert.Verwaltungskosten;
                        kp.Kondition.Add(pAdd);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Einzel unless the basis says otherwise. Example: Gruppe_1 on a non-travel tariff
        /// yields Gruppen with Einzeltarif false, while the same basis on a travel health tariff
        /// yields Einzel with Einzeltarif true.
        /// </summary>
        public static BT_BTRG.Rabatt ErmittleRabatt(BT_Tarif _tarif)
        {
            BT_BTRG.Rabatt eReturn = BT_BTRG.Rabatt.Einzel;
            // A set Berechnungsgrundlage takes precedence, and WeitereBerechnungsgrundlage is
            // checked only when it is null.
            if (_tarif.Berechnungsgrundlage != null)
            {
                switch (_tarif.Berechnungsgrundlage)
                {
                    case BT_ST_Berechnungsgrundlage.Einzel_0:
                        eReturn = BT_BTRG.Rabatt.Einzel;
                        _tarif.Einzeltarif = false;
                        break;
                    case BT_ST_Berechnungsgrundlage.Gruppe_1:
                        // Travel health tariffs are always priced as single tariffs, whether the
                        // basis is group or employee.
                        if (IstAuslandsreisekranken(_tarif.TarifID))
                        {
                            //Gruppen & Stufen außer Kraft setzen
                            eReturn = BT_BTRG.Rabatt.Einzel;
                            _tarif.Einzeltarif = true;
                        }
                        else
                        {
                            eReturn = BT_BTRG.Rabatt.Gruppen;
                            _tarif.Einzeltarif = false;
                        }
                        break;
                    case BT_ST_Berechnungsgrundlage.Mitarbeiter_2:
                        if (IstAuslandsreisekranken(_tarif.TarifID))
                        {
                            //Gruppen & Stufen außer Kraft setzen
                            eReturn = BT_BTRG.Rabatt.Einzel;
                            _tarif.Einzeltarif = true;
                        }
                        else
                        {
                            eReturn = BT_BTRG.Rabatt.Mitarbeiter;
                            _tarif.Einzeltarif = false;
                        }
                        break;
                    // Any other basis value keeps Einzel and leaves Einzeltarif as it was.
                    default:
                        break;
                }
            }
            else if (_tarif.WeitereBerechnungsgrundlage != null)
            {
                // A further basis other than GoP leaves the level at Einzel and Einzeltarif
                // unchanged; a tariff with neither basis set also returns Einzel.
                if (_tarif.WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.GoPTarife_GruppentarifeohneProvision_0)
                {
                    // The GoP further basis is the only path to Nettotarife.
                    eReturn = BT_BTRG.Rabatt.Nettotarife;
                    //Gruppen & Stufen außer Kraft setzen
                    _tarif.Einzeltarif = true;
                }
            }
            return eReturn;
        }
    }
}
