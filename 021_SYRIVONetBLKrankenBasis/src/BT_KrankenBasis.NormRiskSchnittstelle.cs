/*
 * Builds a NormRisk health-question request for the current application. It starts from the sample
 * request that BT_BLNormRisk supplies and fills fixed slots in it by position: the application
 * date, a reference to the policyholder, a set of person records at index 3 and a set of
 * per-insured access records at index 4. It then appends an agency entry.
 * AnlegenDictionariesFuerPersonen must run first, because every record is keyed by the index
 * strings it writes into persindex and vpersindex. Access records carry Ref paths that point back
 * into the person set. Both dictionaries are ref parameters, so the caller sees any change made
 * here, including the swap in the no-insured-persons branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Sachen;
using System.Runtime.Caching;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;

namespace SYRIVO.Net.BL.KrankenBasis
{
    public partial class BT_KrankenBasis : BT_Basis
    {

        /// <summary>
        /// Returns the filled request. _vollvers takes precedence over _tstf: when both are true,
        /// only the single TOP3 tariff entry is written per access record. When neither is set, the
        /// tariffs come from the sales product. Daten must be a BT_TAA, because the method casts it
        /// directly in several places. Every PartnerID that is looked up must exist in persindex
        /// and vpersindex, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public SYRIVO.Net.BL.AntragKranken.NormRisk.Request BestueckeNormRiskTechnischeSchnittstelle(ref Dictionary<string, string> persindex, ref Dictionary<string, string> vpersindex,
            bool _vollvers, bool _tstf)
        {
            // Fills both index dictionaries in place. Every later lookup by PartnerID depends on
            // this call running before anything else.
            AnlegenDictionariesFuerPersonen(ref persindex, ref vpersindex);
            // The template already holds the nested DataCollection slots that the fixed indices
            // below address. Each request is built from this template and then modified.
            SYRIVO.Net.BL.AntragKranken.NormRisk.Request request = BT_BLNormRisk.LiefereMusterRequestGesundheitsfragen();
            // Uses the application date when Daten is a BT_Antrag with Antragsdatum set. In every
            // other case it falls back to the current time. Either way the value is written as
            // yyyy-MM-dd.
            request.Proposal.DataCollection[0].Object.DataCollection[0].Date = (Daten is BT_Antrag && ((BT_Antrag)Daten).Antragsdatum_DateTime != null ? ((BT_Antrag)Daten).Antragsdatum_DateTime.Value : DateTime.Now).ToString("yyyy-MM-dd");
            // The policyholder's PartnerID. It is kept for the beziehung_vn comparisons further
            // down and for the policyholder reference in the template.
            String antnpId = ((BT_TAA)Daten).Versicherungsnehmer.PartnerID;
            // When the policyholder has no PartnerID, the template's reference index stays as
            // supplied.
            if (antnpId != null)
                request.Proposal.DataCollection[0].Object.DataCollection[2].Object.DataCollection[0].Ref.DCollection[2].I = persindex[antnpId];

            // Versicherte Personen
            String copyName = null;
            // Person set of the proposal object, at slot 3 of the template. Each BT_Person in
            // PartnerListe adds one Object here, indexed through persindex.
            SYRIVO.Net.BL.AntragKranken.NormRisk.Set sP = request.Proposal.DataCollection[0].Object.DataCollection[3].Set;
            // Partners that are not a BT_Person produce no person record. They still take part in
            // the group-contract template attempt below.
            foreach (BT_Partner p in PartnerListe)
            {
                // Null when the partner is not a person. It is still passed to
                // BT_GruppenvertragspartnerInfo.Create on the first attempt.
                BT_Person person = p as BT_Person;
                // die Kopievorlage für den Gruppenvertragspartner wird genau ein einziges Mal angelegt
                if (copyName == null)
                {
                    // copyName only stops the retries once Create returns a non-null value. A null
                    // result leaves copyName null, so the next partner triggers another attempt.
                    // An empty string ends the retries without adding anything to the request.
                    copyName = BT_GruppenvertragspartnerInfo.Create(person, true);
                    if (!String.IsNullOrEmpty(copyName))
                    {
                        // Passed by ref, so the helper can change or replace the request object
                        // held here.
                        BT_BLNormRisk.ErgaenzeGruppenvertragspartner(ref request, copyName);
                    }
                }

                // Only persons get a record. The fields written into it are name, first name,
                // gender and birth date, followed by optional occupation, nationality, residence
                // and entry date.
                if (person != null)
                {
                    // die einzelnen Personen werden hier für die vorhandene RiskNetSchnittstelle mit Datei aufgebaut
                    SYRIVO.Net.BL.AntragKranken.NormRisk.Object o;
                    SYRIVO.Net.BL.AntragKranken.NormRisk.Data d;

                    o = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                    o.I = persindex[p.PartnerID];
                    d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                    d.N = "name";
                    d.Text = p.Name;
                    o.DataCollection.Add(d);
                    d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                    d.N = "vorname";
                    d.Text = person.Vorname;
                    o.DataCollection.Add(d);
                    d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                    d.N = "geschlecht";
                    // A null gender writes an empty text. Maennlich_1 maps to maennlich, and every
                    // other non-null value maps to weiblich.
                    d.Text = (person.Geschlecht == null ? "" : (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? "maennlich" : "weiblich"));
                    o.DataCollection.Add(d);
                    d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                    d.N = "geburtsdatum";
                    // The birth date is passed through as stored on the person, without
                    // reformatting.
                    d.Date = person.Geburtsdatum;
                    o.DataCollection.Add(d);

                    // Without a Berufstaetigkeit, no beruf entry is written at all.
                    if (person.Berufstaetigkeit != null)
                    {
                        d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        d.N = "beruf";
                        d.Object = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                        // A missing KVBeruf is sent as occupation name "Kind" with erwerbsstatus
                        // sonstiger.
                        if (person.Berufstaetigkeit.KVBeruf == null)
                        {
                            // aktuell wurde noch kein allgemeiner Beruf/Name eingetragen
                            d.Object.Name = "Kind";
                            // Index 0 of the freshly created beruf Object is then filled as its
                            // erwerbsstatus entry.
                            d.Object.DataCollection.Add();
                            d.Object.DataCollection[0].N = "erwerbsstatus";
                            d.Object.DataCollection[0].Text = "sonstiger";
                            o.DataCollection.Add(d);
                        }
                        else
                        {
                            // The occupation name itself is sent as the Object name. The
                            // employment status goes into the first child entry.
                            d.Object.Name = person.Berufstaetigkeit.KVBeruf;
                            // Maps StellungImBeruf to an erwerbsstatus text. Angestellter_01
                            // becomes arbeitnehmer. Selbststaendiger_04 and Freiberufler_05 become
                            // selbstaendig, Beamter_03 becomes beamter and Beamtenanwaerter_20
                            // becomes beamtenanwaerter.
                            if (person.Berufstaetigkeit.StellungImBeruf != null)
                            {
                                d.Object.DataCollection.Add();
                                d.Object.DataCollection[0].N = "erwerbsstatus";
                                if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01)
                                {
                                    d.Object.DataCollection[0].Text = "arbeitnehmer";
                                }
                                else if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 || person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05)
                                {
                                    // Self-employed persons and freelancers also get the number of
                                    // employees and the start of self-employment as sibling
                                    // entries after erwerbsstatus.
                                    d.Object.DataCollection[0].Text = "selbstaendig";
                                    SYRIVO.Net.BL.AntragKranken.NormRisk.Data dx;

                                    dx = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                    dx.N = "anzahl_mitarbeiter";
                                    // The employee count goes into the Date field. A null count is
                                    // sent as "0", and any other count as its ToString text, for
                                    // example 3 becomes "3".
                                    dx.Date = person.Berufstaetigkeit.Mitarbeiteranzahl == null ? "0" : person.Berufstaetigkeit.Mitarbeiteranzahl.ToString();
                                    d.Object.DataCollection.Add(dx);
                                    dx = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                    dx.N = "taetigkeitsbeginn";
                                    dx.Date = person.Berufstaetigkeit.SelbststaendigSeit;
                                    d.Object.DataCollection.Add(dx);
                                }
                                else if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03)
                                {
                                    d.Object.DataCollection[0].Text = "beamter";
                                }
                                else if (person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20)
                                {
                                    d.Object.DataCollection[0].Text = "beamtenanwaerter";
                                }
                                // The beruf entry is added once, after whichever status branch
                                // ran.
                                o.DataCollection.Add(d);
                            }
                            else
                            {
                                // beruf ist gefuellt aber StellungImBeruf nicht
                                d.Object.DataCollection.Add();
                                d.Object.DataCollection[0].N = "erwerbsstatus";
                                d.Object.DataCollection[0].Text = "sonstiger";
                                o.DataCollection.Add(d);
                            }
                        }
                    }

                    SYRIVO.Net.BL.AntragKranken.NormRisk.Data day;
                    if (person.Staatsangehoerigkeit != null)
                    {
                        day = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        day.N = "staatsangehoerigkeit";
                        day.Object = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                        // The nationality enum is turned into its text through BT_EnumToString and
                        // sent as the Object name.
                        day.Object.Name = BT_EnumToString.Staatsangehoerigkeit(person.Staatsangehoerigkeit);
                        o.DataCollection.Add(day);
                    }

                    // Only the first address counts for the place of residence, and only when its
                    // Land is set.
                    if (person.Anschrift != null && person.Anschrift.Count > 0)
                    {
                        if (person.Anschrift[0].Land != null)
                        {
                            day = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            day.N = "wohnsitz";
                            day.Object = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            day.Object.Name = BT_EnumToString.Land(person.Anschrift[0].Land);
                            o.DataCollection.Add(day);
                        }
                    }

                    // The date since which the person has lived in Germany is sent as
                    // einreisedatum, in the form the person stores it.
                    if (person.InDeutschlandAnsaessigSeit != null)
                    {
                        day = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        day.N = "einreisedatum";
                        day.Date = person.InDeutschlandAnsaessigSeit;
                        o.DataCollection.Add(day);
                    }

                    // Adds the finished person record to the person set from slot 3.
                    sP.ObjectCollection.Add(o);
                }
            }


            // Einzelne Zugangssaetze
            SYRIVO.Net.BL.AntragKranken.NormRisk.Set sZ = request.Proposal.DataCollection[0].Object.DataCollection[4].Set;

            
            // The insured persons decide the branch. When there is at least one, each insured
            // person with a health product gets a detailed access record. When there are none,
            // every BT_Person in PartnerListe gets a minimal one.
            List<BT_Person> vPersonen = GetVersichertePersonen();

            if (vPersonen.Count > 0)
            {
                // A person is skipped entirely when HoleKrankenProdukt returns null or a product
                // without elementary products. That person then has no entry in the access set.
                foreach (BT_Person vp in vPersonen)
                {
                    BT_KrankenProdukt kProd = vp.HoleKrankenProdukt(Daten as BT_TAA);
                    if (kProd != null && kProd.Elementarprodukt != null && kProd.Elementarprodukt.Count != 0)
                    {
                        SYRIVO.Net.BL.AntragKranken.NormRisk.Object o;
                        SYRIVO.Net.BL.AntragKranken.NormRisk.Data d, dd, dz, dv, ds, dt;

                        o = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                        // Access records are keyed by vpersindex. The person they refer to is
                        // keyed by persindex.
                        o.I = vpersindex[vp.PartnerID];

                        dd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        dd.N = "dlgPersonObject";
                        dd.Ref = new SYRIVO.Net.BL.AntragKranken.NormRisk.Ref();

                        SYRIVO.Net.BL.AntragKranken.NormRisk.D rd;

                        rd = new SYRIVO.Net.BL.AntragKranken.NormRisk.D();
                        rd.N = "/";
                        dd.Ref.DCollection.Add(rd);

                        rd = new SYRIVO.Net.BL.AntragKranken.NormRisk.D();
                        rd.N = "antrag";
                        dd.Ref.DCollection.Add(rd);

                        rd = new SYRIVO.Net.BL.AntragKranken.NormRisk.D();
                        rd.N = "personen";
                        rd.I = persindex[vp.PartnerID];
                        dd.Ref.DCollection.Add(rd);

                        o.DataCollection.Add(dd);

                        ds = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        ds.N = "beziehung_vn";
                        // bez_identisch marks the insured person who is also the policyholder.
                        // Everyone else gets bez_sonstige.
                        if (antnpId == vp.PartnerID)
                            ds.Text = "bez_identisch";
                        else
                            ds.Text = "bez_sonstige";
                        o.DataCollection.Add(ds);

                        d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        d.N = "tarife";
                        // Numbers the tariff objects of this one access record as "0", "1", "2"
                        // and so on. It restarts at zero for each insured person.
                        int tnr = 0;

                        // Produkt-TOP
                        if (_vollvers)
                        {
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Object to;

                            to = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            to.Name = "TOP3";
                            to.I = (tnr++).ToString();

                            dt = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            dt.N = "tarifstatus";
                            // dieser Zweig nur für vollbestueckung KV -> ts_neu
                            dt.Text = "ts_neu";
                            to.DataCollection.Add(dt);

                            dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            dz.N = "versicherungsbeginn";
                            // Takes the start date of the first sales product. Reading .Value
                            // throws when Beginn_DateTime is null.
                            dz.Date = ((BT_TAA)Daten).Verkaufsprodukt[0].Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                            to.DataCollection.Add(dz);

                            if (d.Set == null)
                                d.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                            d.Set.Add(to);
                        }
                        else if (_tstf)
                        {
                            // Tarif TST-F
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Object to;

                            to = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            // The tariff name is the enum member's name. The daily rate is fixed
                            // at 15, unlike the generated branch, which reads it from the tariff.
                            to.Name = BT_Tarif.KV_TARIFE.TAGFELX.ToString();
                            to.I = (tnr++).ToString();

                            dt = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            dt.N = "tarifstatus";
                            dt.Text = "ts_neu";
                            to.DataCollection.Add(dt);

                            dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            dz.N = "versicherungsbeginn";
                            dz.Date = ((BT_TAA)Daten).Verkaufsprodukt[0].Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                            to.DataCollection.Add(dz);

                            dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            dz.N = "tagessatz";
                            dz.Number = "15";
                            to.DataCollection.Add(dz);

                            if (d.Set == null)
                                d.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                            d.Set.Add(to);
                        }
                        else
                        {
                            // Tarife bearbeiten
                            foreach (BT_Produkt prod in ((BT_TAA)Daten).Verkaufsprodukt[0].Produkt)
                            {
                                BT_KrankenProdukt kp = prod as BT_KrankenProdukt;
                                if (kp != null)
                                {
                                    // falls die Vp im Vertrag ist
                                    if (kp.VersichertePerson.Where(x => x.PartnerID == vp.PartnerID).Any())
                                    {
                                        // Skips products whose tariffs are all of type Baustein.
                                        // The inner check below filters Baustein tariffs again,
                                        // one tariff at a time.
                                        if (kp.Elementarprodukt.OfType<BT_Tarif>().Any(x => x.TarifID != BT_Tarif.KV_TARIFE.Baustein.ToString()))
                                        {
                                            foreach (BT_Tarif t in kp.Elementarprodukt.OfType<BT_Tarif>())
                                            if (t != null && !String.IsNullOrEmpty(t.TarifID))
                                            {
                                                if (t.TarifID != BT_Tarif.KV_TARIFE.Baustein.ToString())
                                                {
                                                    SYRIVO.Net.BL.AntragKranken.NormRisk.Object to;

                                                    to = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                                                    // The tariff name sent here is whatever
                                                    // NormRiskTarif derives from the product and the
                                                    // tariff.
                                                    to.Name = NormRiskTarif(kp, t);
                                                    to.I = (tnr++).ToString();

                                                    dt = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                                    dt.N = "tarifstatus";
                                                    dt.Text = "ts_neu";
                                                    to.DataCollection.Add(dt);

                                                    dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                                    dz.N = "versicherungsbeginn";
                                                    // Uses the tariff's own start date when it has one,
                                                    // and otherwise the product's start date. Example: a
                                                    // tariff without a date under a product that starts
                                                    // on the first of a month yields that product date
                                                    // as yyyy-MM-dd.
                                                    dz.Date = t.Beginn_DateTime == null ? kp.Beginn_DateTime.Value.ToString("yyyy-MM-dd") : t.Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                                                    to.DataCollection.Add(dz);

                                                    Int32? _tgs = t.HoleTagegeld();
                                                    if (_tgs != null)
                                                    {
                                                        int? Chkfield = _tgs;

                                                        // With lifted comparison, a null value compared with
                                                        // > 0 is false, so this passes only for a positive
                                                        // daily allowance. For example, 0 writes nothing and
                                                        // 50 writes tagessatz "50".
                                                        if ((Chkfield > 0) ? Chkfield != null : false)
                                                        {
                                                            dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                                            dz.N = "tagessatz";
                                                            dz.Number = _tgs.ToString();
                                                            to.DataCollection.Add(dz);
                                                        }
                                                    }

                                                    if (d.Set == null)
                                                        d.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                                                    d.Set.Add(to);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The tarife entry is added even when no tariff matched. In that case its
                        // Set stays null.
                        o.DataCollection.Add(d);

                        dv = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        dv.N = "vorversicherungen";

                        int vvnr = 0;
                        // A contribution arrears flag on the private care insurance overrides the
                        // per-insurance flags below. When it is true, every prior-insurance record
                        // written gets beitragsrueckstand ja.
                        bool bHabenRueckstand = false;

                        // A null Beitragsrueckstand counts as no arrears.
                        if (vp.PrivatePflegeversicherung != null)
                            bHabenRueckstand = vp.PrivatePflegeversicherung.Beitragsrueckstand == null ? false : (bool)vp.PrivatePflegeversicherung.Beitragsrueckstand;

                        // Gesetzliche Krankenversicherung
                        if (vp.GesetzlicheKrankenversicherung != null && vp.GesetzlicheKrankenversicherung.GesetzlichVersichert != null && vp.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                        {
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Object vo;
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Data vvd;

                            vo = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            vo.Name = "BKK";
                            // Numbers the prior-insurance objects of this insured person in the
                            // order statutory, free medical care, private health, private care.
                            // Only the records actually written advance the counter. For example,
                            // statutory plus private care gives "0" and "1".
                            vo.I = (vvnr++).ToString();
                            if (dv.Set == null)
                                dv.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "art_vorvers";
                            vvd.Text = "ja";
                            vo.DataCollection.Add(vvd);
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "versicherung_besteht_noch";
                            // No end date means the cover is still running. With an end date,
                            // besteht_noch is "nein", and versicherungsende is added unless the
                            // value is the sentinel date string.
                            if (vp.GesetzlicheKrankenversicherung.VersichertBis == null)
                            {
                                vvd.Text = "ja";
                                vo.DataCollection.Add(vvd);
                            }
                            else
                            {
                                vvd.Text = "nein";
                                vo.DataCollection.Add(vvd);
                                if (vp.GesetzlicheKrankenversicherung.VersichertBis != "0001-01-01")
                                {
                                    vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                    vvd.N = "versicherungsende";
                                    vvd.Date = vp.GesetzlicheKrankenversicherung.VersichertBis;
                                    vo.DataCollection.Add(vvd);
                                }
                            }
                            if (bHabenRueckstand)
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "beitragsrueckstand";
                                vvd.Text = "ja";
                                vo.DataCollection.Add(vvd);
                            }
                            else if (vp.GesetzlicheKrankenversicherung.Beitragsrueckstand != null)
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "beitragsrueckstand";
                                vvd.Text = (bool)vp.GesetzlicheKrankenversicherung.Beitragsrueckstand ? "ja" : "nein";
                                vo.DataCollection.Add(vvd);
                            }
                            // The start date is written only when it is set and is not the
                            // sentinel date string.
                            if (vp.GesetzlicheKrankenversicherung.VersichertSeit != null && vp.GesetzlicheKrankenversicherung.VersichertSeit != "0001-01-01")
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "versicherungsbeginn";
                                vvd.Date = vp.GesetzlicheKrankenversicherung.VersichertSeit;
                                vo.DataCollection.Add(vvd);
                            }

                            dv.Set.Add(vo);
                        }

                        // Freie Heilfuersorge
                        if (vp.FreieHeilfuersorge != null && vp.FreieHeilfuersorge.HeilfuersorgeName != null)
                        {
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Object vo;
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Data vvd;

                            vo = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            // Free medical care is recorded whenever a HeilfuersorgeName is
                            // present. No Versichert flag is checked. Unlike the other types, it
                            // adds the start date before arrears and has no arrears flag of its
                            // own.
                            vo.Name = "Freie Heilfürsorge";
                            vo.I = (vvnr++).ToString();
                            if (dv.Set == null)
                                dv.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "art_vorvers";
                            vvd.Text = "ja";
                            vo.DataCollection.Add(vvd);
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "versicherung_besteht_noch";
                            if (vp.FreieHeilfuersorge.VersichertBis == null)
                            {
                                vvd.Text = "ja";
                                vo.DataCollection.Add(vvd);
                            }
                            else
                            {
                                vvd.Text = "nein";
                                vo.DataCollection.Add(vvd);
                                if (vp.FreieHeilfuersorge.VersichertBis != "0001-01-01")
                                {
                                    vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                    vvd.N = "versicherungsende";
                                    vvd.Date = vp.FreieHeilfuersorge.VersichertBis;
                                    vo.DataCollection.Add(vvd);
                                }
                            }
                            if (vp.FreieHeilfuersorge.VersichertSeit != null && vp.FreieHeilfuersorge.VersichertSeit != "0001-01-01")
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "versicherungsbeginn";
                                vvd.Date = vp.FreieHeilfuersorge.VersichertSeit;
                                vo.DataCollection.Add(vvd);
                            }
                            if (bHabenRueckstand)
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "beitragsrueckstand";
                                vvd.Text = "ja";
                                vo.DataCollection.Add(vvd);
                            }

                            dv.Set.Add(vo);
                        }

                        // Private Krankenversicherung
                        if (vp.PrivateKrankenversicherung != null && vp.PrivateKrankenversicherung.Versichert != null && vp.PrivateKrankenversicherung.Versichert == true)
                        {
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Object vo;
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Data vvd;

                            vo = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            // The private health record uses a fixed insurer name rather than a
                            // value from the data.
                            vo.Name = "FENNODEX Ixnetia Krankenversicherung";
                            vo.I = (vvnr++).ToString();
                            if (dv.Set == null)
                                dv.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "art_vorvers";
                            // art_vorvers is "ja" only when the private insurance is a full cover.
                            // A false or null Vollversicherung gives "nein".
                            if (vp.PrivateKrankenversicherung.Vollversicherung != null && vp.PrivateKrankenversicherung.Vollversicherung == true)
                                vvd.Text = "ja";
                            else
                                vvd.Text = "nein";
                            vo.DataCollection.Add(vvd);
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "versicherung_besteht_noch";
                            if (vp.PrivateKrankenversicherung.VersichertBis == null)
                            {
                                vvd.Text = "ja";
                                vo.DataCollection.Add(vvd);
                            }
                            else
                            {
                                vvd.Text = "nein";
                                vo.DataCollection.Add(vvd);
                                if (vp.PrivateKrankenversicherung.VersichertBis != "0001-01-01")
                                {
                                    vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                    vvd.N = "versicherungsende";
                                    vvd.Date = vp.PrivateKrankenversicherung.VersichertBis;
                                    vo.DataCollection.Add(vvd);
                                }
                            }
                            if (bHabenRueckstand)
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "beitragsrueckstand";
                                vvd.Text = "ja";
                                vo.DataCollection.Add(vvd);
                            }
                            else if (vp.PrivateKrankenversicherung.Beitragsrueckstand != null)
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "beitragsrueckstand";
                                vvd.Text = (bool)vp.PrivateKrankenversicherung.Beitragsrueckstand ? "ja" : "nein";
                                vo.DataCollection.Add(vvd);
                            }
                            if (vp.PrivateKrankenversicherung.VersichertSeit != null && vp.PrivateKrankenversicherung.VersichertSeit != "0001-01-01")
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "versicherungsbeginn";
                                vvd.Date = vp.PrivateKrankenversicherung.VersichertSeit;
                                vo.DataCollection.Add(vvd);
                            }

                            dv.Set.Add(vo);
                        }

                        // Private Pflegeversicherung
                        if (vp.PrivatePflegepflichtversicherung != null && vp.PrivatePflegepflichtversicherung.Versichert != null && vp.PrivatePflegepflichtversicherung.Versichert == true)
                        {
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Object vo;
                            SYRIVO.Net.BL.AntragKranken.NormRisk.Data vvd;

                            vo = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                            vo.Name = "FENNODEX Ixnetia Krankenversicherung";
                            vo.I = (vvnr++).ToString();
                            if (dv.Set == null)
                                dv.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "art_vorvers";
                            vvd.Text = "nein";
                            vo.DataCollection.Add(vvd);
                            vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            vvd.N = "versicherung_besteht_noch";
                            vvd.Text = "ja";
                            vo.DataCollection.Add(vvd);
                            if (vp.PrivatePflegepflichtversicherung.VersichertSeit != null && vp.PrivatePflegepflichtversicherung.VersichertSeit != "0001-01-01")
                            {
                                vvd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                vvd.N = "versicherungsbeginn";
                                vvd.Date = vp.PrivatePflegepflichtversicherung.VersichertSeit;
                                vo.DataCollection.Add(vvd);
                            }

                            dv.Set.Add(vo);
                        }

                        // vorversicherungen is added even when no prior insurance applied. Its Set
                        // then stays null.
                        o.DataCollection.Add(dv);
                        // Adds the finished access record to the access set from slot 4.
                        sZ.ObjectCollection.Add(o);
                    }
                }
            }
            else
            {
                // Because vpersindex is a ref parameter, the caller's dictionary now refers to
                // persindex too. Here the access records share the person indices.
                vpersindex = persindex;
                foreach (BT_Partner p in PartnerListe)
                {
                    BT_Person vp = p as BT_Person;
                    // Every person becomes an access record with only the person Ref and the
                    // beziehung_vn entry. Prior insurance is not written in this branch.
                    if (vp != null)
                    {
                        SYRIVO.Net.BL.AntragKranken.NormRisk.Object o;
                        SYRIVO.Net.BL.AntragKranken.NormRisk.Data d, dd, ds;

                        o = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                        o.I = vpersindex[vp.PartnerID];

                        dd = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        dd.N = "dlgPersonObject";
                        dd.Ref = new SYRIVO.Net.BL.AntragKranken.NormRisk.Ref();

                        SYRIVO.Net.BL.AntragKranken.NormRisk.D rd;

                        rd = new SYRIVO.Net.BL.AntragKranken.NormRisk.D();
                        rd.N = "/";
                        dd.Ref.DCollection.Add(rd);

                        rd = new SYRIVO.Net.BL.AntragKranken.NormRisk.D();
                        rd.N = "antrag";
                        dd.Ref.DCollection.Add(rd);

                        rd = new SYRIVO.Net.BL.AntragKranken.NormRisk.D();
                        rd.N = "personen";
                        rd.I = persindex[vp.PartnerID];
                        dd.Ref.DCollection.Add(rd);

                        o.DataCollection.Add(dd);

                        ds = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                        ds.N = "beziehung_vn";
                        if (antnpId == vp.PartnerID)
                        {
                            ds.Text = "bez_identisch";
                        }
                        else
                            ds.Text = "bez_sonstige";
                        o.DataCollection.Add(ds);
                        // The record is added to the set before the optional tarife entry is
                        // attached to it further down.
                        sZ.ObjectCollection.Add(o);

                        // Tariffs are written here only for the TOP3 or TST-F modes. Without
                        // either flag, these records carry no tarife entry at all.
                        if (_vollvers | _tstf)
                        {
                            d = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                            d.N = "tarife";
                            int tnr = 0;

                            // Produkt-TOP
                            if (_vollvers)
                            {
                                SYRIVO.Net.BL.AntragKranken.NormRisk.Data dz;
                                SYRIVO.Net.BL.AntragKranken.NormRisk.Object to;

                                to = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                                to.Name = "TOP3";
                                to.I = (tnr++).ToString();

                                dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                dz.N = "tarifstatus";
                                // dieser Zweig nur für vollbestueckung KV -> ts_neu
                                dz.Text = "ts_neu";
                                to.DataCollection.Add(dz);

                                dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                dz.N = "versicherungsbeginn";
                                dz.Date = ((BT_TAA)Daten).Verkaufsprodukt[0].Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                                to.DataCollection.Add(dz);

                                if (d.Set == null)
                                    d.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                                d.Set.Add(to);
                            }
                            else if (_tstf)
                            {
                                // Tarif TST-F
                                SYRIVO.Net.BL.AntragKranken.NormRisk.Data dz;
                                SYRIVO.Net.BL.AntragKranken.NormRisk.Object to;

                                to = new SYRIVO.Net.BL.AntragKranken.NormRisk.Object();
                                to.Name = BT_Tarif.KV_TARIFE.TAGFELX.ToString();
                                to.I = (tnr++).ToString();

                                dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                dz.N = "tarifstatus";
                                dz.Text = "ts_neu";
                                to.DataCollection.Add(dz);

                                dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                dz.N = "versicherungsbeginn";
                                dz.Date = ((BT_TAA)Daten).Verkaufsprodukt[0].Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                                to.DataCollection.Add(dz);

                                dz = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                                dz.N = "tagessatz";
                                dz.Number = "15";
                                to.DataCollection.Add(dz);

                                if (d.Set == null)
                                    d.Set = new SYRIVO.Net.BL.AntragKranken.NormRisk.Set();
                                d.Set.Add(to);
                            }

                            // Attaches the tariff list to the access record added above.
                            o.DataCollection.Add(d);                        
                        }
                    }
                }
            }
            // Agentur
            if(((BT_TAA)Daten).Vermittler.Count > 0)
            {
                SYRIVO.Net.BL.AntragKranken.NormRisk.Data dag;

                dag = new SYRIVO.Net.BL.AntragKranken.NormRisk.Data();
                dag.N = "agentur";
                dag.Text = ((BT_TAA)Daten).Vermittler[0].VermittlernummerVU;
                // The agency entry is appended after the template's existing entries of the
                // proposal object, not placed in a fixed slot.
                request.Proposal.DataCollection[0].Object.DataCollection.Add(dag);
            }            

            return request;
        }
    }

}
