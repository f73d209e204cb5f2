/*
 * Fills the first GrundDaten entry of an AnfrageDaten object with health-insurance data read from
 * an XML source. Every XPath expression is looked up in XPathMap. Whether the node for the "IsBKV"
 * checker entry exists decides the mode: person groups drive the loop, or else partners do. For
 * each entry the method finds that person's product and builds a C_Person. Persons with elementary
 * products also get contribution and cost developments from KvBeitragsEntwicklungsKonverter, plus
 * one NichtLVDaten per elementary product. After the loop it writes the collected lists as arrays,
 * works out the total contribution and the start date, and parses amounts with the inherited
 * culture field.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Xml.XPath;
    using SYRIVO.MELTENEX;
    using SYRIVO.Net.BL.MELTENEX.Konverter;
    using SYRIVO.Net.DM.Zendelio.Kranken;

    /// <summary>
    ///     Bestückt die SYRIVO.MELTENEX.Daten Struktur mit den Daten eines Krankenabschlusses aus dem XML Format.
    /// </summary>
    public class BT_AVBKVBestuecker : BT_MELTENEXBestueckerBasis, IAVBBestuecker
    {
        /// <summary>
        ///     Bestücken der MELTENEX-Daten
        /// </summary>
        /// <param name="_xpnQuelle">XMLNavigator</param>
        /// <param name="_daten">Ziel</param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        public void Bestuecke(XPathNavigator _xpnQuelle, AnfrageDaten _daten)
        {
            // Both arguments are checked before any XPath is evaluated, and _daten is checked
            // first, so a null target is reported even when the source is also null.
            if (null == _daten)
            {
                throw new ArgumentNullException("_daten");
            }

            if (null == _xpnQuelle)
            {
                throw new ArgumentNullException("_xpnQuelle");
            }

            // lb is true only when the "IsBKV" checker node exists in the source. It decides which
            // node list drives the person loop, which product path template is used, how the first
            // person is named and how the total contribution is computed.
            bool lb = false;
            if (_xpnQuelle.Exists(XPathMap.Map["Checker"].Eintrag["IsBKV"]))
            {
                lb = true;
            }

            string vsProd = XPathMap.Map["Verkaufsprodukt"].Eintrag.XPathes["Verkaufsprodukt"];
            string prod_KV = XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_KV"];
            string hauptProd = string.Empty;
            if (lb)
            {
                hauptProd = XPathMap.Map["PersonenGruppen"].Eintrag.XPathes["PersonenGruppen"];
            }
            else
            {
                hauptProd = XPathMap.Map["Partner"].Eintrag.XPathes["Partner"];
            }

            List<NichtLVDaten> coll_nichtLVDaten = new List<NichtLVDaten>();
            // hauptProd starts as an empty string, so it can be null here only if the map returns
            // null. A map without these entries fails before anything is read from the source.
            if (hauptProd == null || prod_KV == null)
            {
                throw new BT_MELTENEXBestueckerException(Strings.Exception_FehlerBeimBestueckenKeinProdukt);
            }

            XPathNodeIterator hauptProdIt = _xpnQuelle.GetNodes(hauptProd);
            // pIndex is the 1-based number of the current person among those that have elementary
            // products. It is raised for every entry and lowered again when the entry has none.
            // With partners A (products), B (none) and C (products), A gets 1, B briefly gets 2
            // and drops back to 1, and C gets 2.
            int pIndex = 0;

            var c_personen = new List<C_Person>();
            var c_beitragenw = new List<BeitragsentwicklungDaten>();
            var c_kostenentw = new List<KostenentwicklungDaten>();
            // gesPros receives the pIndex of each person whose cost development is added to
            // c_kostenentw, in the same order, and is later used to build the person labels.
            var gesPros = new List<int>();
            string person_id;
            while (hauptProdIt.MoveNext())
            {
                pIndex++;
                person_id = string.Empty;
                string path = string.Empty;
                if (lb)
                {
                    person_id = hauptProdIt.Current.GetWert(XPathMap.Map["PersonenGruppen"]["Werte"].Eintrag.XPathes["PersonenGruppenID"]);
                    // The group or partner id is put into the {0} placeholder of the product path
                    // template, which yields the path to this person's product.
                    path = string.Format(XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_zurPartnerGruppeKV"], person_id);
                }
                else
                {
                    person_id = hauptProdIt.Current.GetWert(XPathMap.Map["Partner"]["PartnerWerte"].Eintrag.XPathes["PartnerID"]);
                    path = string.Format(XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_zumPartnerKV"], person_id);
                }

                XPathNodeIterator it = _xpnQuelle.GetNodes(path);
                it.MoveNext();
                XPathNavigator prodHaupt = it.Current;
                // it2 selects the elementary products under this person's product. Its Count
                // decides whether the person gets contribution data, and iterating it below yields
                // the tariff rows.
                XPathNodeIterator it2 = _xpnQuelle.GetNodes(path + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"].Eintrag.XPathes["Elementarprodukt"]);

                int index = 0;
                XPathTreeMap nmap = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["Werte"];
                XPathTreeMap partnermap = XPathMap.Map["Partner"];
                C_Person person = new C_Person();
                string gebdat = string.Empty;
                // In group mode the first entry is named after the VN partner, not after the
                // group. Vorname and Nachname stay empty, gebdat stays empty, and person_id is
                // replaced by the VN's id, so the policyholder check below compares the VN's id.
                if (lb && pIndex == 1)
                {
                    person.Vorname = String.Empty;
                    person.Nachname = String.Empty;
                    XPathNodeIterator it3 = _xpnQuelle.GetNodes(XPathMap.Map["Partner"].Eintrag.XPathes["VN"]);
                    it3.MoveNext();
                    XPathNavigator vn = it3.Current;
                    person.Name_Gesamt = vn.GetWert(XPathMap.Map["Partner"]["PartnerWerte"].Eintrag.XPathes["Name"]);
                    person_id = vn.GetWert(XPathMap.Map["Partner"]["PartnerWerte"].Eintrag.XPathes["PartnerID"]);
                }
                else
                {
                    gebdat = hauptProdIt.Current.GetWert(partnermap["PartnerWerte"].Eintrag["Geburtsdatum"]);
                    string name = hauptProdIt.Current.GetWert(partnermap["PartnerWerte"].Eintrag["Name"]);
                    string vname = hauptProdIt.Current.GetWert(partnermap["PartnerWerte"].Eintrag["Vorname"]);
                    person.Nachname = name;
                    person.Vorname = vname;
                    person.Name_Gesamt = vname + " " + name;
                }

                // The birth date is set only when one was read, and it is expected in yyyy-MM-dd
                // form.
                if (gebdat != string.Empty)
                {
                    person.Set_Geburtsdatum(gebdat, "yyyy-MM-dd");
                }

                // Builds the path to the policyholder's PartnerID. The person whose id matches it
                // gets ArtID 1.
                var pId = XPathMap.Map["VN"].Eintrag["VN"] + "/" + XPathMap.Map["VN"]["Werte"].Eintrag["PartnerID"];
                if (_xpnQuelle.GetWert(pId) == person_id)
                {
                    person.ArtID = 1;
                }

                // A person with elementary products gets ArtID 9 unless it is already the
                // policyholder (1). A person without them keeps its ArtID, which is 1 or else the
                // C_Person default.
                if (it2.Count > 0)
                {
                    if (person.ArtID != 1)
                    {
                        person.ArtID = 9;
                    }

                    string sBei = _xpnQuelle.GetWert(path + "/taa:Beitrag/taa:Betrag");
                    decimal beitrag = default(decimal);
                    // When TryParse fails, for instance on a sign or a thousands separator that
                    // AllowDecimalPoint does not allow, beitrag becomes 0 and the person's
                    // contribution is 0.
                    decimal.TryParse(sBei, NumberStyles.AllowDecimalPoint, culture, out beitrag);
                    person.Beitrag = beitrag;

                    // Collects the Bezeichnung of every elementary product flagged as
                    // substitutive, each followed by ", ". The trailing separator is removed
                    // further down.
                    XPathNodeIterator it3 = _xpnQuelle.GetNodes(path + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"].Eintrag.XPathes["Elementarprodukt"]);
                    var substEleProd = new StringBuilder();
                    if (it3.Count > 0)
                    {
                        while (it3.MoveNext())
                        {
                            string obj = it3.Current.GetWert("taa:Bezeichnung");
                            if (it3.Current.GetWertAlsBool(nmap.Eintrag["ErweiterungSubstitutiv"]))
                            {
                                substEleProd.Append(obj + ", ");
                            }
                        }
                    }

                    // A contribution development is built only when Beitragsentwicklung nodes
                    // exist under the product's extensions, and it is stored only if the converter
                    // returns one.
                    XPathNodeIterator moveNext = _xpnQuelle.GetNodes(path + "//allgemein:Erweiterung/nvgkranken:Beitragsentwicklung");
                    KvBeitragsEntwicklungsKonverter kont2Beitrags = null;
                    BeitragsentwicklungDaten benDaten = null;
                    if (moveNext.Count > 0)
                    {
                        kont2Beitrags = new KvBeitragsEntwicklungsKonverter(person, pIndex, moveNext);
                        benDaten = kont2Beitrags.KonvertiereBeitragsEntw();
                        if (null != benDaten)
                        {
                            c_beitragenw.Add(benDaten);
                        }
                    }

                    // The converter is created even without development nodes so that a cost
                    // development can still be built from the Kondition nodes.
                    if (kont2Beitrags == null)
                    {
                        kont2Beitrags = new KvBeitragsEntwicklungsKonverter(person, pIndex, moveNext);
                    }

                    // The converter's iterator is switched to the Kondition nodes before
                    // KonvertiereKostenEntw reads them.
                    kont2Beitrags.beitragsEntwicklungsIterator = _xpnQuelle.GetNodes(path + "/taa:Kondition");
                    if (kont2Beitrags.beitragsEntwicklungsIterator.Count > 0)
                    {
                        var daten = kont2Beitrags.KonvertiereKostenEntw();
                        daten.Tarife = "";
                        // The cost development and its pIndex are kept only when this person also
                        // produced a contribution development.
                        if (benDaten != null)
                        {
                            string tarife = substEleProd.ToString();
                            // Trims the trailing separator: "A, B, " has its last ", " at index 4
                            // and becomes "A, B". An empty list gives -1, so Tarife stays "".
                            int tarifeEnde = tarife.LastIndexOf(", ");
                            if (tarifeEnde >= 0)
                            {
                                daten.Tarife = tarife.Remove(tarifeEnde);
                            }

                            c_kostenentw.Add(daten);
                            gesPros.Add(pIndex);
                        }
                    }
                }
                else
                {
                    pIndex--;
                }

                // Every person is added, whether or not it has elementary products.
                c_personen.Add(person);

                // Each elementary product becomes one NichtLVDaten row tagged with the current
                // pIndex.
                while (it2.MoveNext())
                {
                    index++;
                    string eleProd = it2.Current.GetWert(nmap.Eintrag["Bezeichnung"]);
                    string ebegin = it2.Current.GetWert(nmap.Eintrag["Beginn"]);
                    // The start date is parsed with DateTime.Parse under the current culture and
                    // then turned into a number whose digits are year, month and day (yyyyMMdd).
                    ulong ebeg = Convert.ToUInt64(DateTime.Parse(ebegin).ToString("yyyyMMdd"));
                    string ETgene = it2.Current.GetWert(nmap.Eintrag["Tarifgeneration"]);
                    // The tariff generation value is prefixed with "_" to find the matching enum
                    // item, which KvTarifGenerationConverter turns into an int.
                    int tgene = new KvTarifGenerationConverter().Convert(BT_EnumTarifgenerationErweitert.GetEnumItem("_" + ETgene) as BT_EnumTarifgenerationErweitert);
                    bool subst = it2.Current.GetWertAlsBool(nmap.Eintrag["ErweiterungSubstitutiv"]);
                    string anwa = it2.Current.GetWert(nmap.Eintrag["Anwartschaft"]);
                    // Codes 0, 1 and 2 are replaced by text, and any other value is passed on
                    // unchanged.
                    if (anwa.Equals("0"))
                    {
                        anwa = "keine";
                    }
                    else if (anwa.Equals("1"))
                    {
                        anwa = "kleine";
                    }
                    else if (anwa.Equals("2"))
                    {
                        anwa = "grosse";
                    }

                    // A non-numeric Karenz value raises FormatException and leaves karenz at 0.
                    // Other conversion exceptions are not caught.
                    ushort karenz = 0;
                    try
                    {
                        karenz = Convert.ToUInt16(it2.Current.GetWert(nmap.Eintrag["Karenz"]));
                    }
                    catch (FormatException)
                    {
                    }

                    string etsatz = string.Empty;
                    string estsatz = string.Empty;
                    // A reimbursement rate gets a " %" suffix only when its element exists, and
                    // stays empty otherwise.
                    if (it2.Current.Exists(nmap.Eintrag["ErstattungssatzAmbulant"]))
                    {
                        etsatz = it2.Current.GetWert(nmap.Eintrag["ErstattungssatzAmbulant"]) + " %";
                    }

                    if (it2.Current.Exists(nmap.Eintrag["ErstattungssatzStationaer"]))
                    {
                        estsatz = it2.Current.GetWert(nmap.Eintrag["ErstattungssatzStationaer"]) + " %";
                    }

                    // Karenz is divided by 7 with integer division: 90 gives 12 and 6 gives 0.
                    KVSpez kvsp = new KVSpez
                                      {
                                          Anwartschaft = anwa, 
                                          Substitutiv = subst, 
                                          Tarifjahr = tgene, 
                                          Karenz = (ushort)(karenz / 7), 
                                          ErstattungsSatzAmb = etsatz, 
                                          ErstattungsSatzSta = estsatz
                                      };
                    NichtLVDaten nlv = new NichtLVDaten
                                           {
                                               TarifName = eleProd, 
                                               Versicherungsbeginn = ebeg, 
                                               KV_Spezial = kvsp, 
                                               Person_Index = pIndex
                                           };
                    coll_nichtLVDaten.Add(nlv);
                }
            }

            // Only entry 0 of GrundDatenArray is created or filled. An existing array keeps its
            // other entries.
            if (_daten.GrundDatenArray == null)
            {
                _daten.GrundDatenArray = new GrundDaten[1];
            }

            if (null == _daten.GrundDatenArray[0])
            {
                _daten.GrundDatenArray[0] = new GrundDaten();
            }

            _daten.GrundDatenArray[0].Personen = new C_Person[c_personen.Count];

            // Each person met with ArtID 0 is removed from its place and appended at the end,
            // which puts it behind the persons that followed it.
            if (c_personen.Count > 0)
            {
                for (int i = 0; i < c_personen.Count; i++)
                {
                    C_Person person = c_personen[i];
                    if (person.ArtID == 0)
                    {
                        c_personen.RemoveAt(i);
                        c_personen.Add(person);
                    }
                }
            }

            _daten.GrundDatenArray[0].Personen = c_personen.ToArray();

            _daten.GrundDatenArray[0].Bentw_Daten = new BeitragsentwicklungDaten[c_beitragenw.Count];
            _daten.GrundDatenArray[0].Bentw_Daten = c_beitragenw.ToArray();

            _daten.GrundDatenArray[0].Kentw_Daten = new KostenentwicklungDaten[c_kostenentw.Count];
            _daten.GrundDatenArray[0].Kentw_Daten = c_kostenentw.ToArray();

            // One vector entry is built per contribution development. Its table has as many years
            // as that development's reference table, and each year holds Beitrag {5} and Jahr 5.
            _daten.GrundDatenArray[0].Bentw_Vektor_Daten = new BeitragsentwicklungDaten[_daten.GrundDatenArray[0].Bentw_Daten.Length];

            for (int i = 0; i < _daten.GrundDatenArray[0].Bentw_Vektor_Daten.Length; i++)
            {
                BeitragsentwicklungTabelle tf = new BeitragsentwicklungTabelle { BeitragsJahr = new BeitragsentwicklungTabelleBaustein[_daten.GrundDatenArray[0].Bentw_Daten[i].Referenztabelle.BeitragsJahr.Length], Tarifkombination = null };
                for (int j = 0; j < tf.BeitragsJahr.Length; j++)
                {
                    BeitragsentwicklungTabelleBaustein bt = new BeitragsentwicklungTabelleBaustein { Beitrag = new decimal[1] { 5 }, Jahr = 5 };
                    tf.BeitragsJahr[j] = bt;
                }

                _daten.GrundDatenArray[0].Bentw_Vektor_Daten[i] = new BeitragsentwicklungDaten { Referenztabelle = tf };

                // Labels are set only when some cost development was kept. With gesPros [1, 3]
                // they read "1. versicherte Person" and "der 3. versicherten Person".
                if (gesPros.Count > 0)
                {
                    _daten.GrundDatenArray[0].Bentw_Vektor_Daten[i].ZurPersonID = _daten.GrundDatenArray[0].Bentw_Daten[i].ZurPersonID;
                    _daten.GrundDatenArray[0].Bentw_Daten[i].VersichertePerson = gesPros[i] + ". versicherte Person";
                    _daten.GrundDatenArray[0].Kentw_Daten[i].VersichertePerson = "der " + gesPros[i] + ". versicherten Person";
                    _daten.GrundDatenArray[0].Kentw_Daten[i].Tarife = _daten.GrundDatenArray[0].Kentw_Daten[i].Tarife;
                }
            }

            // The tariff rows of all persons are stored in the order they were read.
            _daten.GrundDatenArray[0].NOT_LV_TARIFE = coll_nichtLVDaten.ToArray();

            string beitr_sum = string.Empty;
            beitr_sum = _xpnQuelle.GetWert(XPathMap.Map["Verkaufsprodukt"]["Werte"].Eintrag["BeitragGemZahlweise"]);
            decimal beitrag2 = default(decimal);
            // In group mode the total comes from BeitragGemZahlweise. In partner mode it is summed
            // over the product nodes instead.
            if (lb)
            {
                decimal.TryParse(beitr_sum, NumberStyles.AllowDecimalPoint, culture, out beitrag2);
            }
            else
            {
                // "/taa:Beitrag[1]" takes the first Beitrag of each node matched by prod_KV. An
                // amount that cannot be parsed adds 0 to the sum.
                XPathNodeIterator it = _xpnQuelle.GetNodes(prod_KV + "/taa:Beitrag[1]");
                if (it.Count > 0)
                {
                    while (it.MoveNext())
                    {
                        decimal tempBeitrag = default(decimal);
                        decimal.TryParse(it.Current.GetWert("taa:Betrag"), NumberStyles.AllowDecimalPoint, culture, out tempBeitrag);
                        beitrag2 = beitrag2 + tempBeitrag;
                    }
                }
            }

            _daten.GrundDatenArray[0].GesamtBeitrag = beitrag2;

            DateTime foo;
            // The start date is written as dd.MM.yyyy only when it parses. Otherwise
            // sVersicherungsbeginn keeps its previous value.
            if (DateTime.TryParse(_xpnQuelle.GetWert(vsProd + XPathMap.Map["Verkaufsprodukt"]["Werte"].Eintrag["Beginn"]), out foo))
            {
                _daten.GrundDatenArray[0].sVersicherungsbeginn = foo.ToString("dd.MM.yyyy");
            }

            // FunkGruppe is always set to the fixed health-tariff type name.
            _daten.GrundDatenArray[0].FunkGruppe = "kranken:CT_Krankentarif";
        }
    }
}
