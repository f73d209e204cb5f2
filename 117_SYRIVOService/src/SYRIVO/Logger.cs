/*
 * Maps a relational store onto a service layer: instance methods read and write options, stored
 * data objects, history rows, help texts, download and file objects, sessions, robot recordings,
 * AES-encrypted user data and step-by-step fallback records, while static helpers merge profile
 * XML into a field tree, locate the download folder and look up roles and rights. Every database
 * method first passes _db through SYRIVO.tech.DB.GetValidDB and then runs its commands inside
 * lock(_db), so calls sharing one DB object run one after another. The constructor starts a
 * background preload of the permission cache and acquires the DB object. Dispose, Close and the
 * finalizer close the DB object and swallow any error. The static mapping tables stay empty until
 * the first merge fills them under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace SYRIVO
{
    /// <summary>
    /// Dispose and the finalizer both end in Close, which closes _db and swallows any error, so an
    /// instance may be closed more than once without an exception escaping.
    /// </summary>
    public class Logger : IDisposable
    {
        /// <summary>
        /// Starts false; together with ConfigCollection.isonline it decides whether Session_valid
        /// skips the database entirely.
        /// </summary>
        internal static
            bool
            _noDB = false;

        /// <summary>
        /// Read-only outside the class; only internal code can set the backing field.
        /// </summary>
        public static bool noDB
        {
            get { return _noDB; }
        }

        /// <summary>
        /// Maps element names from the selected profile XML to dotted paths in the field tree;
        /// init_Nlds2Idiots fills it, mergeNLDs2Idiots reads it, and its keys also drive the final
        /// blanking pass.
        /// </summary>
        private static Dictionary<string, string> _Nlds2Idiots = new Dictionary<string, string>();
        /// <summary>
        /// Each tuple pairs a display text (Item1) with one or more internal codes (Item2); a
        /// lookup compares the node text exactly with Item1 and takes the first code of Item2.
        /// </summary>
        private static List<Tuple<string, string[]>> _mapping_ADT = new List<Tuple<string, string[]>>();
        /// <summary>
        /// Translates a phone type label from the profile into the code stored in the field; the
        /// lookup is exact and case-sensitive.
        /// </summary>
        private static Dictionary<string, string> _mapping_Tel = new Dictionary<string, string>();
        
        
        #region statMem


        /// <summary>
        /// Plain data holder for one T_Spezi row; getSpezis fills every property except bn.
        /// </summary>
        public class Spezi { 
            private string _bn;
            public string bn { get { return _bn; } set { _bn = value; } }
                
            private string _vd;
            public string vd { get { return _vd; } set { _vd = value; } }
            private string _ort;
            public string ort { get { return _ort; } set { _ort = value; } }
            private string _name;
            public string name { get { return _name; } set { _name = value; } }
            private string _tel;
            public string tel { get { return _tel; } set { _tel = value; } }
            private string _mail;
            public string mail { get { return _mail; } set { _mail = value; } }
           
        }
        /// <summary>
        /// The lock on _Nlds2Idiots guards all three tables; each is filled only while empty, so
        /// concurrent first calls fill them once and later calls return almost at once.
        /// </summary>
        private static void init_Nlds2Idiots()
        {
            lock (_Nlds2Idiots)
            {
                if (_Nlds2Idiots.Count == 0)
                {
                    // Each key is an element name in the BenutzerverwaltungData block; each value
                    // is the path IdiotWalker follows, one dot-separated Schluessel per level.
                    _Nlds2Idiots["A3_08_RegisterGer"] = "GruppeVermittler.GruppeAgenturDaten.Registergericht";
                    _Nlds2Idiots["A3_09_HandelsRegNr"] = "GruppeVermittler.GruppeAgenturDaten.HandelsregisterNummer";
                    _Nlds2Idiots["A3_10_Geschaeftsf"] = "GruppeVermittler.GruppeAgenturDaten.Geschaeftsfuehrer";
                    _Nlds2Idiots["A3_11_RegNr"] = "GruppeVermittler.GruppeAgenturDaten.RegistrierungsNummer";


                    _Nlds2Idiots["A3_01_Vermittlernr"] = "GruppeVermittler.GruppeAgenturDaten.Abschluss";
                    _Nlds2Idiots["A3_02_Inkasso"] = "GruppeVermittler.GruppeAgenturDaten.Inkasso";
                    _Nlds2Idiots["A3_03_Betreuung"] = "GruppeVermittler.GruppeAgenturDaten.Betreuung";
                    _Nlds2Idiots["A3_05_MitBurNr"] = "GruppeVermittler.GruppeAgenturDaten.Verkaeufer";
                    _Nlds2Idiots["A3_04_Auswerter"] = "GruppeVermittler.GruppeAgenturDaten.Auswerter";
                    _Nlds2Idiots["A3_06_Kennung"] = "GruppeVermittler.GruppeAgenturDaten.Benutzerkennung";
                    _Nlds2Idiots["A3_12_VermittlerStatus"] = "GruppeVermittler.GruppeAgenturDaten.VermittlerStatus";


                    _Nlds2Idiots["A2_03_Ansprechpartner"] = "GruppeVermittler.GruppeVermittlerAdresse.VermittlerAnsprechpartner";
                    _Nlds2Idiots["A2_03_Name3"] = "GruppeVermittler.GruppeVermittlerAdresse.NameZusatz2";
                    _Nlds2Idiots["A2_02_Name2"] = "GruppeVermittler.GruppeVermittlerAdresse.NameZusatz1";
                    _Nlds2Idiots["A2_01_Name1"] = "GruppeVermittler.GruppeVermittlerAdresse.Name";


                    _Nlds2Idiots["A2_03_Strasse"] = "GruppeVermittler.GruppeVermittlerAdresse.Strasse";
                    _Nlds2Idiots["A2_04_Hausnummer"] = "GruppeVermittler.GruppeVermittlerAdresse.Hausnummer";
                    _Nlds2Idiots["A2_05_PLZ"] = "GruppeVermittler.GruppeVermittlerAdresse.PLZ";
                    _Nlds2Idiots["A2_06_Ort"] = "GruppeVermittler.GruppeVermittlerAdresse.Ort";

                    // The Tel entries take the number as given, while the TelT entries hold a type
                    // label that the merge translates through _mapping_Tel.
                    _Nlds2Idiots["A2_07_Tel1"] = "GruppeVermittler.GruppeVermittlerAdresse.ZeileTelefontypnummer1.Telefon";
                    _Nlds2Idiots["A2_07_TelT1"] = "GruppeVermittler.GruppeVermittlerAdresse.ZeileTelefontypnummer1.Auswahl";
                    _Nlds2Idiots["A2_08_Tel2"] = "GruppeVermittler.GruppeVermittlerAdresse.ZeileTelefontypnummer2.Telefon";
                    _Nlds2Idiots["A2_08_TelT2"] = "GruppeVermittler.GruppeVermittlerAdresse.ZeileTelefontypnummer2.Auswahl";

                    _Nlds2Idiots["A2_09_Fax"] = "GruppeVermittler.GruppeVermittlerAdresse.Fax";

                    _Nlds2Idiots["A2_10_Mail"] = "GruppeVermittler.GruppeVermittlerAdresse.Email";

                    _Nlds2Idiots["A4_01_0"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler0";
                    _Nlds2Idiots["A4_02_2"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler2";
                    _Nlds2Idiots["A4_03_3"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler3";
                    _Nlds2Idiots["A4_04_4"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler4";
                    _Nlds2Idiots["A4_05_5"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler5";
                    _Nlds2Idiots["A4_06_6"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler6";
                    _Nlds2Idiots["A4_07_8_BD"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler8";
                    _Nlds2Idiots["A4_08_9_VD"] = "GruppeVermittler.GruppeProvisionsverteiler.AbweichendeProvisionsverteiler9";
                    // A5_03_FileRef writes the same Firmenlogo field that the picture handling in
                    // the merge can set to a local file path.
                    _Nlds2Idiots["A5_03_FileRef"] = "GruppeVermittler.GruppeSonstiges.Firmenlogo";


                    // OPTIONSFELDER ===================================================

                    
                    _Nlds2Idiots["Koop_01_Name"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperatorName1";
                    // Cooperation paths have three segments, so IdiotWalker recurses twice, e.g.
                    // GruppeVermittler, then GruppeKooperation, then
                    // VermittlerKooperator1AdresseZeile, before matching the leaf key.
                    _Nlds2Idiots["Koop_01_Strasse"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator1AdresseZeile.VermittlerKooperatorAdresse";
                    _Nlds2Idiots["Koop_01_Hausnummer"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator1AdresseZeile.VermittlerKooperatorHausnummer";
                    _Nlds2Idiots["Koop_01_PLZ"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator1OrtZeile.VermittlerKooperatorPlz";
                    _Nlds2Idiots["Koop_01_Ort"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator1OrtZeile.VermittlerKooperatorOrt";

                    _Nlds2Idiots["Koop_02_Name"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperatorName2";
                    _Nlds2Idiots["Koop_02_Strasse"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator2AdresseZeile.VermittlerKooperatorAdresse";
                    _Nlds2Idiots["Koop_02_Hausnummer"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator2AdresseZeile.VermittlerKooperatorHausnummer";
                    _Nlds2Idiots["Koop_02_PLZ"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator2OrtZeile.VermittlerKooperatorPlz";
                    _Nlds2Idiots["Koop_02_Ort"] = "GruppeVermittler.GruppeKooperation.VermittlerKooperator2OrtZeile.VermittlerKooperatorOrt";


                    _Nlds2Idiots["Antragsbegleitschein_02_NameDirektion"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGNameDirektion";
                    _Nlds2Idiots["Antragsbegleitschein_02_GpNrDirektion"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGDirektionGPNummer";
                    _Nlds2Idiots["Antragsbegleitschein_02_ProvisionDirektion"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGDirektionProvisionssatz";

                    _Nlds2Idiots["Antragsbegleitschein_02_NameOrgaleiter"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGNameOrganisationsleiter";
                    _Nlds2Idiots["Antragsbegleitschein_02_GpNrOrgaleiter"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGOrganisationsleiterGPNummer";
                    _Nlds2Idiots["Antragsbegleitschein_02_ProvisionOrgaleiter"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGOrganisationsleiterProvisionssatz";

                    _Nlds2Idiots["Antragsbegleitschein_02_NameFinanzkfm"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGNameFinanzkaufmann";
                    _Nlds2Idiots["Antragsbegleitschein_02_GpNrFinanzkfm"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGFinanzkaufmannGPNummer";
                    _Nlds2Idiots["Antragsbegleitschein_02_ProvisionFinanzkfm"] = "GruppeVermittler.GruppeAntragsbegleitschein.VermittlerFGFinanzkaufmannProvisionssatz";
                } // mapping ADT
                if (_mapping_ADT.Count == 0)
                {
                    _mapping_ADT.Add(new Tuple<string,string[]>("Angestellter NÜRNBERGER",new string[]{
                        "AngAussendienstAH","AngAussendienstGA","AngAussendienstMGA","AngAussendienstOhneVW","AngInnendienst","Autohausagentur"
                    }));
                    _mapping_ADT.Add(new Tuple<string, string[]>("Makler nach § 34d Abs. 1 GewO",new string[]{
                        "Makler"
                    }));
                    _mapping_ADT.Add(new Tuple<string, string[]>("Mehrfirmenvermittler nach § 34d Abs. 1 GewO",new string[]{
                        "Mehrfachagent","Unternehmeragentur"
                    }));
                    _mapping_ADT.Add(new Tuple<string, string[]>("Ausschließlichkeitsvermittler NÜRNBERGER\u00A0nach\u00A0§ 34d Abs.\u00A04 GewO",new string[]{
                        "Generalagent","Hauptagent"
                    }));
                    _mapping_ADT.Add(new Tuple<string, string[]>("PA-Vermittler nach\u00A0§ 34d Abs.\u00A03 GewO", new string[]{
                        "Vertriebsorganisation","Vertriebsrepraesentanz"
                    }));
                    _mapping_ADT.Add(new Tuple<string, string[]>("Nebenberuflicher Vermittler (nicht registriert)",new string[]{
                        "NebenberuflicherVermittler"
                    }));
                    _mapping_ADT.Add(new Tuple<string, string[]>("Versicherungsberater gem. § 34 e GewO",new string[]{
                        "Versicherungsberater gem. § 34 e GewO"
                    }));
                } 
                // Only these three labels are translated; any other label leaves the field's
                // existing value untouched.
                if (_mapping_Tel.Count == 0)
				{
                    _mapping_Tel["Privat"] = "TelefonnummerPrivat_10";
                    _mapping_Tel["Geschäft"] = "TelefonnummerGeschaeftlich_20";
                    _mapping_Tel["Mobil"] = "TelefonnummerMobil_30";
                } // mapp tel
            } // lock: cache mapping struktur
        }
        
        /// <summary>
        /// If you need path="Gruppe1.Gruppe2.IchBinFeld" .. and you have root
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        private static SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo IdiotWalker(string Path, IList<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> root)
        {
            // A null root yields null, which every caller treats as "field not found".
            if (root == null) return null;
            // Example: "GruppeVermittler.GruppeAgenturDaten.Inkasso" gives key "GruppeVermittler"
            // and, after the Substring below, next "GruppeAgenturDaten.Inkasso", which is resolved
            // against the found node's KindInfos.
            string[] parts = Path.Split('.');
            string key = parts[0];

            // Only the first node with a matching Schluessel is taken; later duplicates on the
            // same level are never reached.
            SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo res = root.FirstOrDefault(x => x.Schluessel == key);
            if (parts.Length > 1)
            {
                // Cuts the first segment plus its dot, so each recursion level works on a path one
                // segment shorter.
                string next = Path.Substring(key.Length + 1);
                // If the node is missing, res stays null; if it exists but has no KindInfos, the
                // intermediate node itself is returned, and callers that cast with "as
                // BT_ErfassungsfeldInfo<string>" then get null unless that node is string-typed.
                if (res != null && res.KindInfos != null)
                    res = IdiotWalker(next, res.KindInfos);
            } // mehr als 1 Syllable

            return res;
        } // idiot walker

        /// <summary>
        /// Picks one profile out of cp.CompleteProfileData, copies the values of its
        /// BenutzerverwaltungData children into the field tree passed as data, optionally stores an
        /// uploaded picture as the logo, and finally blanks each mapped field the profile did not
        /// supply. Any exception is logged and swallowed, so the tree can be left partly updated
        /// and the caller is not told.
        /// </summary>
        public static void mergeNLDs2Idiots(object data, SYRIVO.Service.CallPara cp)
        {

            try
            {
                // Must run first because every step below reads the static mapping tables.
                init_Nlds2Idiots();
                // When data is not that list type, BD is null, IdiotWalker returns null for every
                // path and nothing in the tree changes.
                var BD = data as IList<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>;

                string[] candidates = new string[0];
                // Profiles are concatenated with "|#|"; empty pieces are dropped, and without
                // profile data the loop below sees no candidates.
                if (!string.IsNullOrWhiteSpace(cp.CompleteProfileData))
                    candidates = cp.CompleteProfileData.Split(new string[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries);
                // With no selected profile the one labelled "Standard" is looked for.
                string target = "Standard";
                if(!string.IsNullOrWhiteSpace(cp.SelctProfile)) target = cp.SelctProfile;

                string selected = "";

                // Matching is a plain substring test on the raw XML text and the first candidate
                // wins; only "&" is escaped, so a target "A & B" matches "<A1_01_Bezeichnung>A
                // &amp; B</A1_01_Bezeichnung>".
                if (candidates != null)
                    foreach(var x in candidates)
                        if (x.Contains("<A1_01_Bezeichnung>" + target.Replace("&","&amp;") + "</A1_01_Bezeichnung>"))
                        { selected = x; break; }

                // No matching profile means no field is written, not even the blanking pass runs.
                if (!string.IsNullOrWhiteSpace(selected))
                {
                    // With XmlResolver null the reader resolves no external entities or DTDs while
                    // parsing the profile text.
                    XmlTextReader reader = new XmlTextReader(new StringReader(selected));
                    reader.XmlResolver = null;
                    // Moves the reader onto the BenutzerverwaltungData element; ReadSubtree then
                    // confines all further reading to that element and its descendants.
                    reader.ReadToNextSibling("BenutzerverwaltungData");
                    XmlReader xmlSubTree = reader.ReadSubtree();

                    // The first Read on the subtree lands on BenutzerverwaltungData itself, so the
                    // loop below starts with its children.
                    xmlSubTree.Read();

                    string name;
                    List<string> _found = new List<string>();

                    while (xmlSubTree.Read())
                    {
                        if (xmlSubTree.NodeType == XmlNodeType.Element)
                        {
                            name = xmlSubTree.Name;
                            // Reads the element's text and moves past its end tag; an element that
                            // contains child elements makes this throw, which ends the whole merge
                            // in the catch block.
                            string nodeData = xmlSubTree.ReadElementContentAsString();

                            // Elements without a mapping are skipped and not recorded, so they
                            // play no part in the blanking pass.
                            if (_Nlds2Idiots.ContainsKey(name))
                            {
                                // Recorded before the lookup, so a mapped name that has no field
                                // in the tree is still excluded from blanking.
                                _found.Add(name);
                                // Missing paths and fields that are not string-typed both give
                                // null here and only produce an info log entry.
                                var idiot = IdiotWalker(_Nlds2Idiots[name], BD) as SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<string>;

                                if (idiot != null)
                                {
                                    if (name == "A3_07_ArtDerTaetig" && _mapping_ADT.Any(x => x.Item1 == nodeData))
                                        idiot.Wert = _mapping_ADT.First(x => x.Item1 == nodeData).Item2.First();

                                    if (name == "A3_12_VWeg")
                                        idiot.Wert = nodeData;

                                    else if (name == "A2_07_TelT1" || name == "A2_08_TelT2")
                                    {
                                        // Example: "Mobil" becomes "TelefonnummerMobil_30"; an
                                        // unknown label keeps whatever the field held before.
                                        if (_mapping_Tel.ContainsKey(nodeData))            // .. format .. = "Privat","Geschäft","Mobil" ... typ des Telefons
                                            idiot.Wert = _mapping_Tel[nodeData];
                                    }
                                    else if (name == "A3_01_Vermittlernr" || name == "A3_02_Inkasso" || name == "A3_03_Betreuung")
                                    {
                                        // remove everything besides NUMBERS
                                        var tmp = nodeData.ToString();
                                        // Iterates over the unchanged copy tmp because nodeData
                                        // shrinks as characters are removed; each character
                                        // outside '0'..'9' (48..57) is removed everywhere it
                                        // occurs, so "12-345 67" ends as "1234567".
                                        for (int pos = 0; pos < tmp.Length; pos++)
                                        {
                                            var c = tmp[pos];
                                            if (c < 48 || c > 57)
                                                nodeData = nodeData.Replace(new string(c, 1), "");
                                        }
                                        idiot.Wert = nodeData.Replace(" ","");
                                    }
                                    // SONST .. einfach uebernehmen
                                    else
                                        idiot.Wert = nodeData;
                                } // fand einen idiot
                                else
                                {
                                    // A missing field is only logged at info level; processing
                                    // continues with the next element.
                                    SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 0, "mergeNLDs2Idiots", "Idiot not found for "+name, false);
                                }
                            } // Eintrag der von REST gemapped wird
                        } // ELEMENT
                    } // parsiere zeug
                

                    // The picture is handled only when a command starts with "<PictureExte>"; a
                    // matching "<PictureData>" command must then also exist, or First throws and
                    // the merge ends in the catch block.
                    if (cp.commands != null && cp.commands.Any(x => x.StartsWith("<PictureExte>")))
                    {
                        // Substring(13) drops the 13-character tag prefix of each command, leaving
                        // the Base64 payload and the extension text respectively.
                        string pic_data = cp.commands.First(x => x.StartsWith("<PictureData>")).Substring(13);
                        string pic_homeF = cp.commands.First(x => x.StartsWith("<PictureExte>")).Substring(13);
                        // Invalid Base64 throws here and the merge ends in the catch block before
                        // any file is written.
                        byte[] bin = Convert.FromBase64String(pic_data);

                        string pic_folder = Logger.DownloadFolder;
                        // The file name is a fresh GUID followed by the extension text exactly as
                        // supplied, e.g. ".png".
                        string pic_local = System.IO.Path.Combine(pic_folder, Guid.NewGuid().ToString() + pic_homeF);

                        // DownloadFolder ends in a separator and GetDirectoryName does not, so
                        // both sides are trimmed to the same form before comparing.
                        string pic_folderFull = System.IO.Path.GetFullPath(pic_folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
                        string pic_localDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(pic_local));

                        // The write happens only when the resolved file lies directly in the
                        // download folder; an extension such as "\\sub\\x.png" resolves to a
                        // subdirectory and is logged instead.
                        if (string.Equals(pic_localDir, pic_folderFull, StringComparison.OrdinalIgnoreCase))
                        {
                            // The file stays on disk after the merge; nothing here deletes it.
                            FileStream fs = File.Create(pic_local);
                            fs.Write(bin, 0, bin.Length);
                            fs.Flush();
                            fs.Close();

                            // nimmt das lokale Logo !!!
                            ((SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<string>)IdiotWalker("GruppeVermittler.GruppeSonstiges.Firmenlogo", BD)).Wert = pic_local;
                        }
                        else
                        {
                            // A rejected path is only logged; the logo field keeps whatever value
                            // it had.
                            SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.info, 0, "mergeNLDs2Idiots", "Invalid picture extension: " + pic_homeF, false);
                        }
                    }

                    // .. und an dieser Stelle alle nicht gesetzten Werte leer setzen ...
                    foreach (string rest in _Nlds2Idiots.Keys.Where(x => !_found.Contains(x)))
                    {
                        // Every mapped field the selected profile did not contain is set to "", so
                        // values from an earlier profile do not survive a merge.
                        var idiot = IdiotWalker(_Nlds2Idiots[rest], BD) as SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<string>;

                        if (idiot != null)
                        { 
                            idiot.Wert = "";
                        }
                    }

                } // acutal structure given
            }
            catch (Exception ex)
            {
                // Logged as a critical exception and swallowed; the caller receives no signal that
                // the merge failed.
                SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.crit_Exception, 0, "mergeNLDs2Idiots[Ex]", ex.ToString(), false);
            }


        } // merge NLDs

        /// <summary>
        /// Each read recomputes the path and creates the directory if needed; both branches return
        /// a path ending in a backslash.
        /// </summary>
        public static string DownloadFolder
        {
            get
            {
                string folder = "";
                if (SYRIVO.Service.ConfigCollection.isonline)
                {
                    folder = Assembly.GetExecutingAssembly().CodeBase;
                    folder = folder.Replace("file:///", "");
                    folder = Path.GetDirectoryName(folder);
                    // The appended backslash makes the next GetParent return this same directory,
                    // so "C:/app/bin/x.dll" ends as "C:\\app\\Download\\".
                    folder = Directory.GetParent(folder).ToString() + "\\";
                    folder = Directory.GetParent(folder).ToString() + "\\Download\\";
                }
                else
                {
                    // Offline the folder sits under the user's Personal (Documents) folder in
                    // fixed subfolders.
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    folder = Path.Combine(folder, "EvradorBT");
                    folder = Path.Combine(folder, "BT.Net");
                    folder = Path.Combine(folder, "Download");
                    if (!folder.EndsWith("\\"))
                        folder += "\\";
                }
                // Created on first access, so callers can write into the returned path at once.
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                return folder;
            }
        }
        #endregion
        #region Neu
        
        /// <summary>
        /// Every database method reassigns this field through GetValidDB before use, so the object
        /// a caller sees here can be replaced between calls.
        /// </summary>
        public SYRIVO.tech.DB _db;

        /// <summary>
        /// Matches the first tag at the very start of serialized XML, such as an XML declaration,
        /// which is stripped before the text is passed to convert(xml, ...).
        /// </summary>
        private readonly Regex _reg_Remove = new Regex("^<[^>]*>");
        /// <summary>
        /// The preload task runs fire-and-forget; its static flag and lock mean only the first
        /// successful run does the work, and later instances return at once.
        /// </summary>
        public Logger()
        {
            Task t = new Task(PreLoadBerechtigungInCache);
            t.Start();

            // _db is null at this point, so GetValidDB supplies the initial DB object.
            _db = SYRIVO.tech.DB.GetValidDB(_db);
        }
        /// <summary>
        /// Runs on the finalizer thread; any error from closing is swallowed so it cannot escape
        /// the finalizer.
        /// </summary>
        ~Logger()
        {
            try
            {
                Close();
            }
            // evtl. db nicht mehr closable .. ( garbage collector on destructor ..)
            catch {;}
        }
        /// <summary>
        /// Errors from closing are swallowed, so repeated calls from Dispose and the finalizer
        /// raise nothing.
        /// </summary>
        public void Close()
        {
            try
            {
                _db.Close();
            }
            catch { }
        }

        /// <summary>
        /// Columns are read by position 2 through 6, so the column order of T_Spezi decides what
        /// lands in vd, ort, name, tel and mail; a NULL in any of them makes GetString throw.
        /// </summary>
        public Spezi[] getSpezis(string typ, string VD)
        {
            List<Spezi> l = new List<Spezi>();

            _db = SYRIVO.tech.DB.GetValidDB(_db);

            lock (_db)
            {
                using (
                    SqlCommand cmd =
                        new SqlCommand(
                            "select * from T_Spezi where speziTyp = '" + typ.Replace("'", "''") + "' AND VD = '" + VD.Replace("'", "''") + "'",
                            _db.Con))
                {
                    using (SqlDataReader reader=cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            l.Add(new Spezi
                            {
                                vd = reader.GetString(2),
                                ort = reader.GetString(3),
                                name = reader.GetString(4),
                                tel = reader.GetString(5),
                                mail = reader.GetString(6),
                            });
                        }
                    }
                }
            }
            // Results are sorted by ort in memory after the lock is released.
            return l.OrderBy(x => x.ort).ToArray();
        }
        /// <summary>
        /// Same as the overload above but without the VD filter, so every row of the given type is
        /// returned.
        /// </summary>
        public Spezi[] getSpezis(string typ)
        {
            List<Spezi> l = new List<Spezi>();

            _db = SYRIVO.tech.DB.GetValidDB(_db);

            lock (_db)
            {
                using (
                    SqlCommand cmd =
                        new SqlCommand(
                            "select * from T_Spezi where speziTyp = '" + typ.Replace("'", "''") + "' ",
                            _db.Con))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            l.Add(new Spezi
                            {
                                vd = reader.GetString(2),
                                ort = reader.GetString(3),
                                name = reader.GetString(4),
                                tel = reader.GetString(5),
                                mail = reader.GetString(6),
                            });
                        }
                    }
                }
            }
            return l.OrderBy(x => x.ort).ToArray();
        }
        /// <summary>
        /// Reads the whole file into memory, stores it with a new GUID and the server's current
        /// time, and returns that GUID; only the file name, not the directory, is kept.
        /// </summary>
        public Guid insertDownloadFile(string Path)
        {
            Guid retval = Guid.Empty;

            FileStream fs = System.IO.File.OpenRead(Path);
            byte[] bin = new byte[fs.Length];
            // One Read call fills the buffer sized to the file length.
            fs.Read(bin, 0, bin.Length);
            fs.Close();

            _db = SYRIVO.tech.DB.GetValidDB(_db);

            lock (_db)
            {
                // The VALUES list is positional, so it depends on T_Download's column order: id,
                // timestamp, name, content, length.
                SqlCommand cmd = new SqlCommand("Insert Into T_Download VALUES(@id,GetDate(),@fName,@content,@content_len)", _db.Con);
                retval = Guid.NewGuid();
                string fName = System.IO.Path.GetFileName(Path);

                cmd.Parameters.Add(new SqlParameter("id", retval));
                cmd.Parameters.Add(new SqlParameter("fName", fName));
                cmd.Parameters.Add(new SqlParameter("content", bin));
                cmd.Parameters.Add(new SqlParameter("content_len", bin.Length));

                cmd.ExecuteNonQuery();

            }
            return retval;

        }
        
        /// <summary>
        /// Writes the stored content into path under its stored name and returns that name, or null
        /// when no row has the id; ordering by ts desc makes the newest row win if an id repeats.
        /// </summary>
        public string getDownloadFile(Guid id,string path)
        {
            string fName = null;

            _db = SYRIVO.tech.DB.GetValidDB(_db);

            lock (_db)
            {

                using (SqlDataReader reader = new SqlCommand("select fName,content_length,content from T_Download where id=@id order by ts desc", _db.Con)
                       { Parameters = {new SqlParameter("id", id)} }.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        fName = reader.GetString(0);
                        // The stored length sizes the buffer, so GetBytes copies exactly that many
                        // bytes of content.
                        int len = reader.GetInt32(1);
                        byte[] bin = new byte[len];
                        reader.GetBytes(2, 0, bin, 0, len);
                        reader.Close();

                        // File.Create overwrites any existing file of the same name in path.
                        FileStream fs = File.Create(Path.Combine(path, fName));
                        fs.Write(bin, 0, bin.Length);
                        fs.Flush();
                        fs.Close();
                    }
                }
            }
            return fName;
        }
        /// <summary>
        /// Returns the name and state name of the DE row nearest to the given point, as [name, nm].
        /// </summary>
        public string[] getPOS(Double lat, Double lng)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                // A freshly created NumberFormatInfo formats with "." as decimal separator
                // regardless of the thread culture, so 49.45 appears in the SQL as "49.45".
                NumberFormatInfo e = new NumberFormatInfo();
                e.CurrencyDecimalSeparator = ".";
            // Distance is the plain Euclidean value on raw latitude and longitude degrees, e.g.
            // lat 49.45 and lng 11.08 give sqrt((lat-49.45)^2 + (lon-11.08)^2); the first two
            // characters of ags join to the inline table of 16 state codes.
            SqlCommand cmd = new SqlCommand("select TOP(1) ags,name,nm, Power(Power((lat-" + lat.ToString(e) + "),2) + Power((lon-" + lng.ToString(e) + "),2),0.5) as dist "+
	                    "FROM DE "+
	                    "JOIN ( "+
	                    "	      SELECT '01' as ag,	'SCHLESWIG-HOLSTEIN' as nm "+
	                    "	UNION SELECT '02' as ag,	'HAMBURG' as nm "+
                        "	UNION SELECT '03' as ag,	'NIEDERSACHSEN' as nm " +
                        "	UNION SELECT '04' as ag,	'BREMEN' as nm " +
                        "	UNION SELECT '05' as ag,	'NORDRHEIN-WESTFALEN' as nm " +
                        "	UNION SELECT '06' as ag,	'HESSEN' as nm " +
                        "	UNION SELECT '07' as ag,	'RHEINLAND-PFALZ' as nm "+
                        "	UNION SELECT '08' as ag,	'BADEN-WUERTTEMBERG' as nm "+
                        "	UNION SELECT '09' as ag,	'BAYERN' as nm "+
                        "	UNION SELECT '10' as ag,	'SAARLAND' as nm "+
                        "	UNION SELECT '11' as ag,	'BERLIN' as nm "+
                        "	UNION SELECT '12' as ag,	'BRANDENBURG' as nm "+
                        "	UNION SELECT '13' as ag,	'MECKLENBURG-VORPOMMERN' as nm "+
                        "	UNION SELECT '14' as ag,	'SACHSEN' as nm "+
                        "	UNION SELECT '15' as ag,	'SACHSEN-ANHALT' as nm "+
                        "	UNION SELECT '16' as ag,	'THUERINGEN' as nm "+
                        ") as bld "+
	                    "	on left(ags,2) = ag order by dist", _db.Con);

                var reader = cmd.ExecuteReader();
                // With an empty result Read returns false and the following GetValue throws.
                reader.Read();
                string[] res = new string[] { reader.GetValue(1).ToString(), reader.GetValue(2).ToString() };
                reader.Close();

                return res;
            }
        }

        /// <summary>
        /// Does nothing with its arguments.
        /// </summary>
        public void log_call(Guid client, string user, string call_ip, string LoginTyp, string AgtNr, string CCred)
        {

        }

        public void log_call_End(Guid client)
        {
        }
        /// <summary>
        /// Benoetigt fuer die Bestaetigungs-HTML (TAA) zum Drucken
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="descr"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public Guid setData(String userName, String descr, SYRIVO.Service.Anal_All_Data data)
        {
            // Guid.Empty is returned only if the id query below yields nothing, in which case the
            // Guid cast throws first.
            Guid retval = Guid.Empty;
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            // The object is serialized to XML and its leading tag removed so SQL Server can
            // convert the rest to xml.
            String ret = SYRIVO.Service.allg_helper.XML.ObjektZuXmlString<SYRIVO.Service.Anal_All_Data>(data);
            Match m = _reg_Remove.Match(ret);
            if (m.Success)
                ret = ret.Substring(m.Length);

            lock (_db)
            {
                // The same timestamp text is used for the insert and the later select, so the new
                // row can be found again; both sides convert the identical literal, so datetime
                // rounding affects them alike.
                DateTime d = DateTime.Now;
                // Apostrophes are removed rather than doubled, and the select below uses the same
                // stripped text, so insert and lookup agree.
                descr = descr.Replace("'", "");
                SqlCommand cmd =
                    new SqlCommand(
                        "Insert into T_DATAs(ts,userName,description,dataObject,DataType) Values (convert(datetime,'" + d.ToString("yyyy-MM-ddTHH:mm:ss.fff") +
                        "'),@userName,@descr,convert(xml,@data), @dataType)", _db.Con);
                cmd.Parameters.AddWithValue("@userName", userName ?? "");
                cmd.Parameters.AddWithValue("@descr", descr);
                cmd.Parameters.AddWithValue("@data", ret);
                cmd.Parameters.AddWithValue("@dataType", data.woBinIch.ToString());
                // The insert does not set id, so the database supplies it; the select below reads
                // it back.
                cmd.ExecuteScalar();
                cmd =
                    new SqlCommand(
                        "Select id from T_DATAs where ts= convert(datetime,'" + d.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "') AND userName=@userName" +
                        " AND description = @descr", _db.Con);
                cmd.Parameters.AddWithValue("@userName", userName ?? "");
                cmd.Parameters.AddWithValue("@descr", descr);
                // If two rows share timestamp, user and description, ExecuteScalar returns the
                // first one found.
                retval = (Guid)cmd.ExecuteScalar();
            }
            return retval;
        }
        /// <summary>
        /// Overwrites the row with id DBid and sets its ts to the server time; unlike the insert
        /// overload, descr keeps its apostrophes because it is passed only as a parameter.
        /// </summary>
        public void setData(Guid DBid, String userName, String descr, SYRIVO.Service.Anal_All_Data data)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String ret = SYRIVO.Service.allg_helper.XML.ObjektZuXmlString<SYRIVO.Service.Anal_All_Data>(data);
            Match m = _reg_Remove.Match(ret);
            if (m.Success)
                ret = ret.Substring(m.Length);
            lock (_db)
            {
                SqlCommand cmd =
                    new SqlCommand(
                        "UPDATE T_DATAs SET ts = GetDate()," +
                        "userName = @userName, description = @descr" +
                        ",dataObject = convert(xml,@data),DataType = @dataType" +
                        " WHERE id =  convert(uniqueidentifier,'" + DBid.ToString() + "')", _db.Con);
                cmd.Parameters.AddWithValue("@userName", userName ?? "");
                cmd.Parameters.AddWithValue("@descr", descr ?? "");
                cmd.Parameters.AddWithValue("@data", ret);
                cmd.Parameters.AddWithValue("@dataType", data.woBinIch.ToString());
                cmd.ExecuteScalar();
            }
        }
        /// <summary>
        /// Inserts a row under a new GUID when DBid is Guid.Empty, otherwise updates that row; the
        /// id is returned either way, even if the update matched no row.
        /// </summary>
        public Guid setData(Guid DBid, String userName, String descr, string opt_str, string woBinIch)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            // Apostrophes are stripped from descr for both the insert and the update branch.
            descr = descr.Replace("'", "");
            lock (_db)
            {
                SqlCommand cmd;
                if (DBid != Guid.Empty)
                {
                    cmd = new SqlCommand(
                        "UPDATE T_DATAs SET ts = GetDate()," +
                    "userName = @userName, description = @descr" +
                    ",dataObject = convert(xml,@data),DataType = @dataType" +
                    " WHERE id =  convert(uniqueidentifier,'" + DBid.ToString() + "')", _db.Con);
                }
                else
                {
                    DBid = Guid.NewGuid();
                    cmd = new SqlCommand(
                        "Insert into T_DATAs(id,ts,userName,description,dataObject,DataType) Values (convert(uniqueidentifier,'" + DBid.ToString()+ "'),convert(datetime,'" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "'),@userName,@descr" +
                        ",convert(xml,@data), @dataType)", _db.Con);
                }
                cmd.Parameters.AddWithValue("@userName", userName ?? "");
                cmd.Parameters.AddWithValue("@descr", descr);
                cmd.Parameters.AddWithValue("@data", opt_str ?? "");
                cmd.Parameters.AddWithValue("@dataType", woBinIch ?? "");
                cmd.ExecuteScalar();
            }
            return DBid;
        }

        public void delData(List<Guid> ls)
        {
            // Returning early matters: with no ids the statement below would shrink to "DELETE
            // T_DATAs WH" and fail.
            if (ls.Count == 0)
                return;
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand("DELETE T_DATAs WHERE ",_db.Con);
                foreach (Guid g in ls)
                {
                    // Example with two ids a and b: the loop builds "... WHERE id =
                    // convert(uniqueidentifier,'a') OR id = convert(uniqueidentifier,'b') OR ",
                    // and the Substring below removes the final " OR ".
                    cmd.CommandText += "id = convert(uniqueidentifier,'" + g + "') OR ";
                }
                cmd.CommandText = cmd.CommandText.Substring(0,cmd.CommandText.Length-4);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns a new, default Anal_All_Data when the id has no row or a NULL dataObject;
        /// otherwise the stored XML passes through _db.checkDataString before deserialization.
        /// </summary>
        public SYRIVO.Service.Anal_All_Data getData(Guid id)
        {
            SYRIVO.Service.Anal_All_Data x = new SYRIVO.Service.Anal_All_Data();

            _db = SYRIVO.tech.DB.GetValidDB(_db);
            object obj;
            lock (_db)
            {
                SqlCommand cmd =
                    new SqlCommand(
                        "select dataObject from T_DATAs where id=Convert(uniqueidentifier,'" + id.ToString() + "')", _db.Con);
                obj = cmd.ExecuteScalar();

            }
            if (obj != null && obj != System.DBNull.Value)
            {
                x = SYRIVO.Service.allg_helper.XML.XmlStringZuObjekt<SYRIVO.Service.Anal_All_Data>(_db.checkDataString(obj.ToString()));
            }

            return x;
        }
        /// <summary>
        /// dataObject holds a Dictionary&lt;string,string&gt; serialized by DataContractSerializer;
        /// "description" and "id" are then set from the row and replace any entries with those
        /// keys. An unknown id gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> getFullData(Guid id)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            Dictionary<string, string> ret = new Dictionary<string, string>();
            lock (_db)
            {
                SqlCommand cmd =
                    new SqlCommand(
                        "select dataObject,DataType,description,id from T_DATAs where id=Convert(uniqueidentifier,'" + id.ToString() + "')"
                        , _db.Con);
                using (var reader = cmd.ExecuteReader())
                if (reader.Read())
                {
                    MemoryStream mem = new MemoryStream(Encoding.UTF8.GetBytes(reader.GetSqlXml(0).Value));
                    using (mem)
                    {
                        ret = (Dictionary<string, string>) (new DataContractSerializer(typeof (Dictionary<string, string>)).ReadObject(mem));
                    }
                    ret["description"] = reader.GetString(2);
                    ret["id"] = reader.GetGuid(3).ToString();
                }
            }

            return ret;
        }
        /// <summary>
        /// Each row becomes a dictionary from column name to value, ordered by ts; NULL columns
        /// keep DBNull.Value as their value.
        /// </summary>
        public List<Dictionary<string, Object>> getHistory()
        {
            List<Dictionary<string, Object>> l = new List<Dictionary<string, object>>();
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand("select * from T_Historie order by ts", _db.Con);
                using (SqlDataReader reader = cmd.ExecuteReader())
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Dictionary<string, Object> d = new Dictionary<string, object>();
                        for (int i=0; i < reader.VisibleFieldCount; i++)
                        {
                            d[reader.GetName(i)] = reader.GetValue(i);
                        }
                        l.Add(d);
                    }
                }
            }
            return l;
        }

        public void insertHistory(Dictionary<string,Object> item)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                StringBuilder dummy = new StringBuilder("INSERT INTO T_Historie(");
                StringBuilder dummy2 = new StringBuilder("VALUES(");
                List<SqlParameter> prms = new List<SqlParameter>();
                foreach (KeyValuePair<string, Object> kvp in item)
                {
                    dummy.Append(kvp.Key).Append(",");
                    if (kvp.Value is Int32)
                    {
                        dummy2.Append(kvp.Value.ToString()).Append(",");
                    }
                    else if (kvp.Value is String)
                    {
                        dummy2.Append("'").Append(kvp.Value.ToString().Replace("'", "''")).Append("',");
                    }
                    else if (kvp.Value is DateTime)
                    {
                        // DateTime values are formatted to whole seconds, so milliseconds are not
                        // stored.
                        dummy2.Append("Convert(datetime,'").Append(((DateTime)kvp.Value).ToString("yyyy-MM-ddTHH:mm:ss")).Append("'),");
                    }
                    else
                    {
                        // Any other type, including null, becomes a numbered parameter; null is
                        // sent as DBNull.
                        string pn = "@p" + prms.Count;
                        dummy2.Append(pn).Append(",");
                        prms.Add(new SqlParameter(pn, kvp.Value ?? DBNull.Value));
                    }
                }
                // Both removals drop the trailing comma left by the loop.
                dummy.Remove(dummy.Length-1,1);
                dummy2.Remove(dummy2.Length-1,1);

                dummy.Append(") ").Append(dummy2).Append(")");
                SqlCommand cmd = new SqlCommand(dummy.ToString(), _db.Con);
                cmd.Parameters.AddRange(prms.ToArray());
                cmd.ExecuteScalar();
            }
        }

        #endregion
        #region logging
        /// <summary>
        /// Wertkontrolle: gibt den Wert unverändert weiter; ist er null (z.B. ein Geschaeftsvorgang,
        /// der sich nicht laden ließ), wird das protokolliert.
        /// </summary>
        public static object vC(object _wert)
        {
            // StackFrame(1) names the calling method in the problem entry; a non-null value is
            // logged at debug level with its type name.
            if (_wert == null)
                SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.problem, 0, "vC", "Wert ist null (Aufrufer: " + new StackFrame(1).GetMethod() + ")", true);
            else
                SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.debug, 0, "vC", "Wert vom Typ " + _wert.GetType().FullName, false);
            return _wert;
        }

        /// <summary>
        /// Inserts one T_Messages row with the server time, the numeric type, the client GUID and
        /// the message with apostrophes doubled.
        /// </summary>
        public void log_Msg(Guid client, int type, String message)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                message = message.Replace("'", "''");
                SqlCommand cmd =
                    new SqlCommand(
                        "insert into T_Messages(ts,type,client_id,msg ) VALUES (GETDATE ( ),"
                        + type + ",Convert(uniqueidentifier,'" + client + "'),'" + message + "')", _db.Con);
                cmd.ExecuteScalar();
            }
        }

        #endregion
        #region Optionen und NLDs

       

        /// <summary>
        /// Loads the Options stored for user and identifier; a blank identifier becomes "none".
        /// When no usable row exists, a default Options object is created, stored with an
        /// update-or-insert, and returned, so a later setOptions finds a row to update.
        /// </summary>
        public SYRIVO.Service.Options getOptions(String username, String AdditionalIdentifier)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            SYRIVO.Service.Options ret;
            // Apostrophes are doubled before the blank test; "   " stays blank and becomes "none".
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            Object dummy;
            lock (_db)
            {
                SqlCommand cmd =
                    new SqlCommand("select dataObject from T_OPTIONs where username=@username AND sec_key = '" + addIden + "'",
                                   _db.Con);
                cmd.Parameters.AddWithValue("@username", username ?? "");
                // ExecuteScalar returns null when no row exists; the "as string" tests below then
                // treat it as empty.
                dummy = cmd.ExecuteScalar();
                // Stored options containing ":ControlEnum>" are discarded, so the default branch
                // below replaces them in the table.
                if (dummy != System.DBNull.Value && !string.IsNullOrWhiteSpace(dummy as string) &&
                    dummy.ToString().Contains(":ControlEnum>"))
                    dummy = null;
            }

            if (dummy != System.DBNull.Value && !String.IsNullOrWhiteSpace(dummy as string))
            {
                ret = SYRIVO.Service.allg_helper.XML.XmlStringZuObjekt<SYRIVO.Service.Options>(dummy.ToString());
            }
            else
            {
                ret = new SYRIVO.Service.Options();
                String rtt = SYRIVO.Service.allg_helper.XML.ObjektZuXmlString<SYRIVO.Service.Options>(ret);
                Match m = _reg_Remove.Match(rtt);
                if (m.Success)
                    rtt = rtt.Substring(m.Length);

                // The lock is taken again here because the previous one ended before
                // deserialization.
                lock (_db)
                {
                    SqlCommand ins = new SqlCommand(
                        "IF EXISTS (select 1 from T_OPTIONs where username=@username AND sec_key = @sec_key) " +
                        "UPDATE T_OPTIONs SET ts = GETDATE ( ), dataObject = convert(xml,@data) WHERE userName = @username AND sec_key = @sec_key " +
                        "ELSE insert into T_OPTIONs(ts,userName,sec_key,dataObject ) VALUES (GETDATE ( ),@username,@sec_key,convert(xml,@data))", _db.Con);
                    ins.Parameters.AddWithValue("@username", username ?? "");
                    // addIden is escaped for literals; the parameter takes the plain text.
                    ins.Parameters.AddWithValue("@sec_key", addIden.Replace("''", "'"));
                    ins.Parameters.AddWithValue("@data", rtt);
                    ins.ExecuteScalar();
                }
            }
            return ret;
        }
        /// <summary>
        /// Only updates an existing row; without one, for example when getOptions has never run for
        /// this user and identifier, nothing is saved and no error is raised.
        /// </summary>
        public void setOptions(String username, String AdditionalIdentifier, SYRIVO.Service.Options data)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            String ret = SYRIVO.Service.allg_helper.XML.ObjektZuXmlString<SYRIVO.Service.Options>(data);
            Match m = _reg_Remove.Match(ret);
            if (m.Success)
                ret = ret.Substring(m.Length);


            lock (_db)
            {
                SqlCommand cmd = new SqlCommand(
                    "UPDATE T_OPTIONs SET ts = GetDate()," +
                        "dataObject = convert(xml,@data)" +
                    "WHERE userName =  @username AND sec_key='" + addIden +"'",
                    _db.Con);
                cmd.Parameters.AddWithValue("@data", ret);
                cmd.Parameters.AddWithValue("@username", username ?? "");
                cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns the content of every row for user and identifier in the order the server
        /// delivers them; duplicates are not filtered.
        /// </summary>
        public String[] getNLDs(String userName, String AdditionalIdentifier)
        {
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            List<String> ret = new List<string>();
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String userName2 = userName.Replace("'", "''");
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand("select content from T_NldDat where userName='" + userName2 + "' AND sec_key='"+addIden+"'",
                                                _db.Con);
                using (SqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    ret.Add(reader.GetString(0));
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Deletes every row with this user, identifier and key name.
        /// </summary>
        public void delNLD(String userName, String AdditionalIdentifier, String Key)
        {
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String userName2 = userName.Replace("'", "''");
            String key2 = Key.Replace("'", "''");
            lock (_db)
            {
                new SqlCommand("delete T_NldDat where userName='" + userName2 + "'" +
                               " AND sec_key='" + addIden + "' AND keyName='" + key2 + "'"
                               , _db.Con).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates every matching row and refreshes its ts; a missing row is not created.
        /// </summary>
        public void updNLD(String userName, String AdditionalIdentifier, String Key, String Cont)
        {
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String userName2 = userName.Replace("'", "''");
            String key2 = Key.Replace("'", "''");
            String cont2 = Cont.Replace("'", "''");
            lock (_db)
            {
                new SqlCommand("update T_NldDat set content='" + cont2 + "', ts=GetDate() where userName='" + userName2 + "'" +
                               " AND sec_key='" + addIden + "' AND keyName='" + key2 + "'"
                               , _db.Con).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Always inserts, so calling it twice with the same key leaves two rows, which getNLDs
        /// then both returns.
        /// </summary>
        public void insertNLD(String userName, String AdditionalIdentifier, String Key, String Cont)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String userName2 = userName.Replace("'", "''");
            String key2 = Key.Replace("'", "''");
            String cont2 = Cont.Replace("'", "''");
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            lock (_db)
            {
                new SqlCommand("insert into T_NldDat (ts,userName,sec_key,keyName,content) " +
                                "VALUES(GETDATE()" +
                               ",'" + userName2 + "'" +
                               ",'" + addIden + "'" +
                               ",'" + key2 + "'" +
                               ",'" + cont2 + "')"
                    , _db.Con).ExecuteNonQuery();
            }
        }
        #endregion
        #region Hilfe

        
        /// <summary>
        /// Each call adds a new row; getHlpEntry returns the newest text for a key by ts.
        /// </summary>
        public void insertHlpEntry(Guid clientID, String key, String entry)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                key = key.Replace("'", "''");
                entry = entry.Replace("'", "''");
                new SqlCommand("insert into T_HELP_CONTENT(ts,client_id,hlp_key,hlp_txt ) VALUES (GETDATE ( ),Convert(uniqueidentifier,'" + clientID + "'),'" + key +
                               "','" + entry + "')", _db.Con).ExecuteScalar();
            }
        }
        /// <summary>
        /// Returns "" when the key has no entry.
        /// </summary>
        public String getHlpEntry(String key)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String ret = "";
            lock (_db)
            {
                key = key.Replace("'", "''");
                SqlCommand cmd=new SqlCommand("select hlp_txt from T_HELP_CONTENT where hlp_key='"+key+"' order by ts desc",_db.Con);
                SqlDataReader sr=cmd.ExecuteReader();
                if (sr.Read())
                {
                    ret = sr.GetString(0);
                }
                sr.Close();
            }
            return ret;
        }
        #endregion
        #region weblog

        public void LogPerformance(SYRIVO.Service.Log.Data dt)
        {

        }

        /// <summary>
        /// Does nothing and reports true.
        /// </summary>
        public bool LogPerformanceUpdate(SYRIVO.Service.Log.Data dt)
        {
            return true;
        }

        #endregion
        #region ABSTURZFEHLER
        public void insertLogEntry(DateTime ts, int thread_id, Guid client_id, Guid call_id, int severity, int cat, String hint, String txt, String stack)
        {
        }
        #endregion
        #region Robots
        /// <summary>
        /// Creates a session row under a new GUID with the server time and returns that GUID for
        /// use with insertROBOT_entry.
        /// </summary>
        public Guid insertROBOT_session(String username, String sessionName)
        {
            Guid retval;
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                retval = Guid.NewGuid();
                SqlCommand cmd = new SqlCommand(
                    "insert into T_ROBO_SESSION(id,ts,username,sessionName) VALUES (CONVERT(uniqueidentifier,'" + retval.ToString() + "'),GetDate()," +
                    "@username,@sessionName)", _db.Con);
                cmd.Parameters.AddWithValue("@username", username ?? "");
                cmd.Parameters.AddWithValue("@sessionName", sessionName ?? "");
                cmd.ExecuteScalar();
            }
            return retval;
        }

        /// <summary>
        /// orderIDX sets the replay order read back by loadROBOT_Session; the method returns true,
        /// and a failing insert throws instead.
        /// </summary>
        public bool insertROBOT_entry(Guid sess_id, int orderIDX, String actionName, String controlFindData, String dataBindingPath, String valueToSet)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand(
                    "insert into T_ROBO_ENTRY(ts,session_id,orderIDX,actionName,controlFindData,dataBindingPath,valueToSet) VALUES (GetDate(),CONVERT(uniqueidentifier,'" +
                    sess_id.ToString() + "')," + orderIDX.ToString() + ",@actionName,@controlFindData,@dataBindingPath" +
                    ",@valueToSet)", _db.Con);
                cmd.Parameters.AddWithValue("@actionName", actionName ?? "");
                cmd.Parameters.AddWithValue("@controlFindData", controlFindData ?? "");
                cmd.Parameters.AddWithValue("@dataBindingPath", dataBindingPath ?? "");
                cmd.Parameters.AddWithValue("@valueToSet", valueToSet ?? "");
                cmd.ExecuteScalar();
            }
            return true;
        }

        /// <summary>
        /// One recorded step of a robot session as stored in T_ROBO_ENTRY.
        /// </summary>
        public class ActionEntry
        {
            public String actionName;
            public String controlFindData;
            public String dataBindingPath;
            public String valueToSet;
            public DateTime ts;
        }

        /// <summary>
        /// Entries come back sorted by orderIDX ascending; a NULL in any of the text columns makes
        /// .Value throw.
        /// </summary>
        public List<ActionEntry> loadROBOT_Session(Guid sess_id)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            List<ActionEntry> ret = new List<Logger.ActionEntry>();
            lock (_db)
            {
                SqlCommand cmd =
                    new SqlCommand(
                        "select actionName,controlFindData,dataBindingPath,valueToSet,ts from T_ROBO_ENTRY WHERE session_id=CONVERT(uniqueidentifier,'" +
                        sess_id.ToString() + "') order by orderIDX asc", _db.Con);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ActionEntry n = new ActionEntry();
                    n.actionName = reader.GetSqlString(0).Value;
                    n.controlFindData = reader.GetSqlString(1).Value;
                    n.dataBindingPath = reader.GetSqlString(2).Value;
                    n.valueToSet = reader.GetSqlString(3).Value;
                    n.ts = reader.GetDateTime(4);
                    ret.Add(n);
                }
                reader.Close();
            }
            return ret;
        }

        /// <summary>
        /// One row of T_ROBO_SESSION: id, timestamp, user and session name.
        /// </summary>
        public class ROBO_Session
        {
            public Guid id;
            public DateTime ts;
            public String user;
            public String desc;
        }

        /// <summary>
        /// Lists all sessions, newest first; NULL user or name makes GetString throw.
        /// </summary>
        public List<ROBO_Session> loadROBOT_Sessions()
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            List< ROBO_Session > ret=new List<ROBO_Session>();
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand("select id,ts,username,sessionName from T_ROBO_SESSION order by ts desc", _db.Con);
                SqlDataReader reader=cmd.ExecuteReader();
                while (reader.Read())
                {
                    ROBO_Session n = new ROBO_Session();
                    n.id = reader.GetGuid(0);
                    n.ts=reader.GetDateTime(1);
                    n.user = reader.GetString(2);
                    n.desc = reader.GetString(3);
                    ret.Add(n);
                }
                reader.Close();
            }
            return ret;
        }

        #endregion
        #region Login
        /// <summary>
        /// neus Login
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="cID"></param>
        public void Session_Insert(String loginName, Guid cID,String AdditionalIdentifier)
        {
            // Registers a login: clientId, login name, identifier ("none" when blank), local time
            // as ts, locked=0, empty Props and the server time as firstInsert.
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            String loginName2 = loginName.Replace("'","''");
            String addIden = AdditionalIdentifier.Replace("'", "''");
            if (String.IsNullOrWhiteSpace(addIden)) addIden = "none";
            lock (_db)
            {
                SqlCommand cmd =new SqlCommand("insert into T_Session (clientId,loginName,sec_key,ts,locked,Props,firstInsert) VALUES('" + cID.ToString("D") +
                    "','" + loginName2 +"','" + addIden + "','" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "',0,'',GETDATE() )" , _db.Con);
                try
                {
                    // Any failure of the insert, such as a duplicate row, is swallowed and the
                    // caller is not told.
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Refreshes ts with the local time; Session_valid accepts only rows whose ts is within the
        /// last 30 minutes, so this keeps a session alive. Errors are swallowed.
        /// </summary>
        public void Session_Update(Guid cID)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand("Update T_Session SET ts = '" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "' WHERE clientId = '" +
                                                cID.ToString("D") + "'", _db.Con);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Also replaces Props, the text Session_valid returns and sSession_valid searches for role
        /// markers.
        /// </summary>
        public void Session_Update(Guid cID,String Props)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                SqlCommand cmd = new SqlCommand("Update T_Session SET ts = '" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "', Props='" + Props.Replace("'","''") + "' WHERE clientId = '" +
                                                cID.ToString("D") + "'", _db.Con);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Decodes UserCred as Base64 JSON holding "UserCreds" and "client_id", checks the session
        /// and then the role; offline it returns true without checks. Any failure, such as bad
        /// Base64, a missing key or an invalid GUID, returns false.
        /// </summary>
        public static bool sSession_valid(String UserCred,String Rolle)
        {
            try
            {
                if (!SYRIVO.Service.ConfigCollection.isonline)
                    return true;
                // A new Logger starts its own preload task and DB object on each call and is
                // disposed at the end.
                using (Logger _log = new Logger())
                {
                    var dataStream = new System.IO.MemoryStream(System.Convert.FromBase64String(UserCred));
                    DataContractJsonSerializer jsonz = new DataContractJsonSerializer(typeof(Dictionary<string, string>));
                    Dictionary<string, string> UCreds = jsonz.ReadObject(dataStream) as Dictionary<string, string>;
                    String AgtInt = UCreds["UserCreds"];
                    Guid cID = new Guid(UCreds["client_id"]);
                    SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.debug, 0, "sSession_valid", "checking: " + AgtInt + "," + cID.ToString()+" Rolle:"+Rolle, false);
                    var B = _log.Session_valid(AgtInt, cID);
                    // On a first miss the prefix "NVG\\" is toggled and the check repeated:
                    // "NVG\\abc" is retried as "abc", and "abc" as "NVG\\abc".
                    if (!(B.valid ?? false))
                    {
                        // 2018.09.21 sub user problem beheben
                        if (AgtInt.StartsWith(@"NVG\", StringComparison.CurrentCultureIgnoreCase))
                            AgtInt = AgtInt.Substring(4);
                        else
                            AgtInt = @"NVG\" + AgtInt;
                        B = _log.Session_valid(AgtInt, cID);
                    }
                    SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.debug, 0, "sSession_valid", "valid: " + (B.valid==null?"null":B.valid.Value.ToString()), false);
                    if (!(B.valid ?? false))
                        return false;
                    // "NCC" requires "AnalyseDB;" in Properties; "AnalyseDBalles;" alone does not
                    // contain that substring, so it does not satisfy this test.
                    if (Rolle == "NCC" && !B.Properties.Contains("AnalyseDB;"))
                            return false;
                    // Roles other than "NCC" and "Vertrieb" only need a valid session.
                    if (Rolle == "Vertrieb" && !B.Properties.Contains("AnalyseDBalles;"))
                        return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// valid is nullable; sSession_valid treats null as false.
        /// </summary>
        public struct Session_valid_response
        {
            public Boolean? valid { get; set; }
            public String AdditionalIdentifier { get; set; }

            public String Properties { get; set; }
        }

        /// <summary>
        /// Returns valid=true with the stored identifier and Props when a row matches client and
        /// login, is not locked and has a ts newer than now minus 30 minutes; otherwise valid=false
        /// with "none" and "". With noDB set and offline, it answers valid without touching the
        /// database.
        /// </summary>
        public Session_valid_response Session_valid(String loginName, Guid cID)
        {
            if (noDB && !SYRIVO.Service.ConfigCollection.isonline)
                return new Session_valid_response
                {
                    valid = true,
                    AdditionalIdentifier = "none",
                    Properties = ""
                };

            _db = SYRIVO.tech.DB.GetValidDB(_db);

            Session_valid_response d =new Session_valid_response
                   {
                       valid = false,
                       AdditionalIdentifier = "none",
                       Properties = ""
                };
            lock (_db)
            {
                String loginName2 = loginName.Replace("'", "''");
                SqlCommand cmd =
                    new SqlCommand("SELECT sec_key,Props FROM T_Session WHERE clientId ='" + cID.ToString("D") + "' AND loginName='" +
                                   loginName2 + "' AND NOT locked=1 AND ts > '" +
                                   (DateTime.Now - new TimeSpan(0, 30, 0)).ToString("yyyy-MM-ddTHH:mm:ss.fff") + "'", _db.Con);
                
                var reader=cmd.ExecuteReader();

                // If several rows match, the first one read decides identifier and Props.
                if (reader.Read())
                {
                    d.valid = true;
                    d.AdditionalIdentifier = reader.GetString(0);
                    d.Properties = reader.GetString(1);
                }
                reader.Close();

              
                SYRIVO.Service.ConfigCollection.Log(SYRIVO.Service.ConfigCollection.Log_severity.debug, 0, "Logger Session_valid",
                                           loginName2 + "-" + cID + "=" + (!d.valid ?? false ? "false" : "true"), false);
            }
            return d;
        }

        /// <summary>
        /// Converting datetime to float counts days, so a difference greater than 1 removes
        /// sessions whose ts is more than 24 hours old.
        /// </summary>
        public void Session_Clear()
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("Delete from T_Session where convert(float, GetDate())-convert(float,ts)>1", _db.Con).ExecuteNonQuery();
            }
        }
        #endregion
        #region kampf um ressourcen


        public void LoadData_Insert(SYRIVO.Service.LoadData data)
        {
        }
        #endregion
        #region File Objects

        /// <summary>
        /// The validity span is stored as 1900-01-01 plus the span, which is day zero for
        /// datetime-to-float conversion, so FO_Clear can add it back as days; a 2-hour span is
        /// stored as "1900-01-01T02:00:00", about 0.083 days, at whole-second resolution.
        /// </summary>
        public void FO_Insert(Guid id, TimeSpan valid, String name, byte[] Data)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                // The VALUES list is positional, so T_FO's columns must be id, ts, inval, name,
                // content and content length in that order.
                SqlCommand cmd =
                    new SqlCommand("insert into T_FO VALUES('" + id.ToString() + "',GETDATE(),'" +
                                   (new DateTime(1900, 1, 1) + valid).ToString("yyyy-MM-ddTHH:mm:ss") + "','" + name.Replace("'", "''") +
                                   "',@BinaryData," + Data.Length.ToString() + ")", _db.Con);

                cmd.Parameters.AddWithValue("@BinaryData", Data);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns the stored bytes, or an empty array for an unknown id, and resets ts to now in
        /// both cases, so each read restarts the validity period FO_Clear measures.
        /// </summary>
        public byte[] FO_Select(Guid id)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                SqlCommand cmd =
                    new SqlCommand(
                        "select content,content_length FROM T_FO Where id = '" + id + "'", _db.Con);
                var reader = cmd.ExecuteReader();
                byte[] Data=null;
                if (reader.Read())
                {
                    // The stored length sizes the buffer so GetBytes copies exactly that many
                    // bytes.
                    Data = new byte[reader.GetInt32(1)];
                    reader.GetBytes(0, 0, Data, 0,Data.Length);
                }
                reader.Close();

                new SqlCommand("update T_FO set ts=GetDate() Where id = '" + id + "'", _db.Con).ExecuteNonQuery();

                if (Data == null) return new byte[0];
                return Data;
            }
        }
        /// <summary>
        /// Deletes objects whose last access plus validity lies in the past; an object last read at
        /// 10:00 with a 2-hour validity is removed by the first call after 12:00.
        /// </summary>
        public void FO_Clear()
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("Delete T_FO where convert(datetime, convert(float,ts)+CONVERT(float,inval))<GETDATE()", _db.Con)
                    .ExecuteNonQuery();
            }
        }
        #endregion
        #region Session Server-basierend
        /// <summary>
        /// Updates the T_sessDat row with this uid or, if none exists, inserts one with a new id;
        /// every text value is embedded with apostrophes doubled and ts has whole-second precision.
        /// </summary>
        public void in_up_T_sessDat(String cid, DateTime ts, String typ, String BL, String BL_P, String vorEfi, String meta)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                String cid2 = cid.Replace("'", "''");
                String ts2 = "CONVERT(datetime,'" + ts.ToString("yyyy-MM-ddTHH:mm:ss") + "')";
                String typ2 = typ.Replace("'", "''");
                String BL2 = BL.Replace("'", "''");
                String BL_P2 = BL_P.Replace("'", "''");
                String vorEfi2 = vorEfi.Replace("'", "''");
                String meta2 = meta.Replace("'", "''");
                // The INSERT is positional: id, ts, uid, typ, BL, BL_Person, Allg_Shit, Meta_Data.
                new SqlCommand(@"
IF (SELECT COUNT(*) FROM T_sessDat WHERE uid='" + cid2 + @"' )>0
UPDATE T_sessDat SET ts=" + ts2 + @", typ='" + typ2 + "', BL='" + BL2 + "', BL_Person='" + BL_P2 + "', Allg_Shit='" + vorEfi2 + "', Meta_Data='" + meta2 + "' "
+ @"WHERE uid='" + cid2 + @"'
ELSE
INSERT INTO T_sessDat VALUES(NEWID()," + ts2 + @",'" + cid2 + "','" + typ2 + @"','" + BL2 + "', '" + BL_P2 + "', '" + vorEfi2 + "', '" + meta2 + @"')
"
                , _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Shorter variant: an update leaves BL_Person and Meta_Data unchanged, while an insert
        /// sets both to ''.
        /// </summary>
        public void in_up_T_sessDat(String cid, DateTime ts, String typ, String BL, String allgE)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                String cid2 = cid.Replace("'", "''");
                String ts2 = "CONVERT(datetime,'" + ts.ToString("yyyy-MM-ddTHH:mm:ss") + "')";
                String typ2 = typ.Replace("'", "''");
                String BL2 = BL.Replace("'", "''");
                String allgE2 = allgE.Replace("'","''");
                new SqlCommand(@"
IF (SELECT COUNT(*) FROM T_sessDat WHERE uid='" + cid2 + @"' )>0
UPDATE T_sessDat SET ts=" + ts2 + @", typ='" + typ2 + "', BL='" + BL2 + "', Allg_Shit='" + allgE2 + "' "
+ @"WHERE uid='" + cid2 + @"'
ELSE
INSERT INTO T_sessDat VALUES(NEWID()," + ts2 + @",'" + cid2 + "','" + typ2 + @"','" + BL2 + "', '', '" + allgE2 + @"', '')
"
                , _db.Con).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns an empty dictionary when uid has no row; the BL_Person column is returned under
        /// the key "PL_Person", so callers must use that key.
        /// </summary>
        public Dictionary<String, String> get_T_sessDat(String cid)
        {
            Dictionary<String, String> d = new Dictionary<string, string>();

            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                String cid2 = cid.Replace("'", "''");
                SqlCommand cmd = new SqlCommand(@"SELECT typ,BL,BL_Person,Allg_Shit,Meta_Data FROM T_sessDat WHERE uid='"+cid2+"'",_db.Con);
                SqlDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    d["typ"] = rd.GetString(0);
                    d["BL"] = rd.GetString(1);
                    d["PL_Person"] = rd.GetString(2);
                    d["Allg_Shit"] = rd.GetString(3);
                    d["Meta_Data"] = rd.GetString(4);
                }
                rd.Close();
            }
            return d;
        }
        /// <summary>
        /// Deletes every row whose ts is earlier than minDat, compared at whole-second precision.
        /// </summary>
        public void clear_T_sessDat(DateTime minDat)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                String ts2 = "CONVERT(datetime,'" + minDat.ToString("yyyy-MM-ddTHH:mm:ss") + "')";
                new SqlCommand("DELETE T_sessDat WHERE ts<"+ts2??"",_db.Con).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Encrypts data with AES and stores it per (uid, typ), replacing an existing row.
        /// get_Tnet_udat must receive the same key to read it back.
        /// </summary>
        public void in_up_Tnet_udat(string uid, string key, string typ, string data)
        {
            // A GUID text of 36 characters becomes 32 hex characters, i.e. 32 UTF-8 bytes, an
            // AES-256 key; the key must give 16, 24 or 32 bytes and at least 16 for the IV loop.
            String neuKey = key.ToString().Replace("-", "");
            byte[] keyBin = System.Text.Encoding.UTF8.GetBytes(neuKey);
            // The IV is the first 16 bytes of the key bytes, so the same key always gives the same
            // IV; get_Tnet_udat derives it identically.
            byte[] IV = new byte[16];
            for (int i = 0; i < 16; i++)
                IV[i] = keyBin[i];
            byte[] srcData = System.Text.Encoding.UTF8.GetBytes(data);
            AesManaged myRijndael = new AesManaged();
            MemoryStream encrypted = new MemoryStream();
            var z = new CryptoStream(encrypted,myRijndael.CreateEncryptor(keyBin,IV),CryptoStreamMode.Write);
            z.Write(srcData, 0, srcData.Length);
            // FlushFinalBlock writes the final padded block; without it the last bytes would be
            // missing from the stream.
            z.FlushFinalBlock();
            string cmd = @"
IF (SELECT COUNT(*) FROM Tnet_udat WHERE uid=@uid AND typ=@typ)>0
UPDATE Tnet_udat SET ts=GetDate(), data=@BinaryData WHERE uid=@uid AND typ=@typ
ELSE
INSERT INTO Tnet_udat VALUES(NEWID(),GetDate(),@uid,@typ,@BinaryData)
";

            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                {
                    _cmd.Parameters.AddWithValue("@uid", uid ?? "");
                    _cmd.Parameters.AddWithValue("@typ", typ ?? "");
                    // GetBuffer can be larger than the data, so only the first Length bytes are
                    // stored.
                    _cmd.Parameters.AddWithValue("BinaryData", encrypted.GetBuffer().Take((int) encrypted.Length).ToArray());
                    _cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Decrypts every row for uid except typ 'Version' and returns typ-to-text pairs; if typ
        /// repeats, the later row overwrites the earlier one.
        /// </summary>
        public Dictionary<string, string> get_Tnet_udat(string uid,string key)
        {
            Dictionary<string, string> retval = new Dictionary<string, string>();

            // EncryptionKey holen
            String neuKey = key.ToString().Replace("-", "");
            byte[] keyBin = System.Text.Encoding.UTF8.GetBytes(neuKey);
            byte[] IV = new byte[16];
            for (int i = 0; i < 16; i++)
                IV[i] = keyBin[i];
            AesManaged myRijndael = new AesManaged();


            string cmd="SELECT typ, data FROM Tnet_udat WHERE uid=@uid and not typ='Version'";
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                {
                    _cmd.Parameters.AddWithValue("@uid", uid ?? "");
                    var reader = _cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        String typ = reader.GetString(0);
                        // Each row gets its own decryptor built from the same key and IV as in
                        // in_up_Tnet_udat.
                        CryptoStream _src = new CryptoStream(reader.GetSqlBytes(1).Stream, myRijndael.CreateDecryptor(keyBin, IV),
                                                      CryptoStreamMode.Read);
                        List<byte> l = new List<byte>();
                        // Decrypted bytes are read one at a time until -1 marks the end of the
                        // stream.
                        var x = _src.ReadByte();
                        while (x != -1)
                        {
                            l.Add((byte) x);
                            x = _src.ReadByte();
                        }
                        _src.Close();
                        string data = System.Text.Encoding.UTF8.GetString(l.ToArray());
                        retval[typ] = data;
                    }
                    reader.Close();
                }
            }
            // After the read, ts of the same rows is refreshed on a delegate run asynchronously;
            // its errors are swallowed and the caller does not wait for it. It also goes through
            // GetValidDB and locks _db, so it can run while the caller uses this instance.
            new Action(()=>{
                try
                {
                    _db = SYRIVO.tech.DB.GetValidDB(_db);
                    lock (_db)
                    {
                        cmd = "UPDATE Tnet_udat SET ts=GetDate() WHERE uid=@uid and not typ='Version'";
                        using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                        {
                            _cmd.Parameters.AddWithValue("@uid", uid ?? "");
                            _cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception)
                {;}
            }).BeginInvoke(new AsyncCallback((IAsyncResult iac) =>
            {
                // nichts aber async wegen transaction block
            }), null);

            return retval;
        }


        /// <summary>
        /// Writes the text for (sid, typ), replacing an existing row, and marks it open with
        /// ISopen=1; uid is overwritten on each update.
        /// </summary>
        public void in_up_Tnet_sdat(string sid, string uid, string typ, string data)
        {
            string cmd = @"
IF (SELECT COUNT(*) FROM Tnet_sdat WHERE sid=@sid AND typ=@typ)>0
UPDATE Tnet_sdat SET ts=GetDate(),uid=@uid, data=@StringData,ISopen=1 WHERE sid=@sid AND typ=@typ
ELSE
INSERT INTO Tnet_sdat VALUES(NEWID(),GetDate(),@sid,@uid,@typ,@StringData,1)
";

            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                {
                    _cmd.Parameters.AddWithValue("@sid", sid ?? "");
                    _cmd.Parameters.AddWithValue("@uid", uid ?? "");
                    _cmd.Parameters.AddWithValue("@typ", typ ?? "");
                    _cmd.Parameters.AddWithValue("@StringData",data);
                    _cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Marks every row of this sid closed, whatever its typ, which makes it visible to
        /// get_Tnet_sdat_sid.
        /// </summary>
        public void in_up_Tnet_sdat_close(string sid)
        {
            string cmd =@"UPDATE Tnet_sdat SET ts=GetDate(),ISopen=0 WHERE sid=@sid";
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                {
                    _cmd.Parameters.AddWithValue("@sid", sid ?? "");
                    _cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns "" when no row matches; ts of all rows for sid is then refreshed asynchronously
        /// in the same way as in get_Tnet_udat.
        /// </summary>
        public string get_Tnet_sdat(string sid, string typ)
        {
            string retval = "";

            string cmd="SELECT data FROM Tnet_sdat WHERE sid=@sid AND typ=@typ";
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                {
                    _cmd.Parameters.AddWithValue("@sid", sid ?? "");
                    _cmd.Parameters.AddWithValue("@typ", typ ?? "");
                    using (SqlDataReader reader = _cmd.ExecuteReader())
                    if (reader.Read())
                    {
                        retval = reader.GetString(0);
                    }
                }
            }
            new Action(() =>
            {
                try
                {
                    _db = SYRIVO.tech.DB.GetValidDB(_db);
                    lock (_db)
                    {
                        cmd = "UPDATE Tnet_sdat SET ts=GetDate() WHERE sid=@sid";
                        using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                        {
                            _cmd.Parameters.AddWithValue("@sid", sid ?? "");
                            _cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception)
                { ; }
            }).BeginInvoke(new AsyncCallback((IAsyncResult iac) =>
            {
                // nichts aber async wegen transaction block
            }), null);
            return retval;
        }
        /// <summary>
        /// Returns the most recently touched closed sid for uid and typ, or "" if none; the sid
        /// column is read with GetGuid, so it must hold a uniqueidentifier.
        /// </summary>
        public string get_Tnet_sdat_sid(string uid, string typ)
        {
            string retval = "";
            string cmd="SELECT sid FROM Tnet_sdat WHERE uid=@uid AND typ=@typ and ISopen=0 order by ts desc";
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _db.Con))
                {
                    _cmd.Parameters.AddWithValue("@uid", uid ?? "");
                    _cmd.Parameters.AddWithValue("@typ", typ ?? "");
                    using (SqlDataReader reader = _cmd.ExecuteReader())
                    if (reader.Read())
                    {
                        retval = reader.GetGuid(0).ToString();
                    }
                }
            }
            return retval;
        }
		#endregion
		#region Entwicklungshure .. oder praedikat ... server und client im einklang
        /// <summary>
        /// Produces "0x" followed by two uppercase hex digits per byte; {0x1F, 0xA0} gives "0x1FA0"
        /// and an empty array gives "0x".
        /// </summary>
        public static string HexStr(byte[] p)
        {
            var c = new char[p.Length * 2 + 2];
            c[0] = '0';
            c[1] = 'x';

            byte b;
            for (int i = 0, j = 2; i < p.Length; ++i, ++j)
            {
                b = ((byte)(p[i] >> 4));
                // 0x37 plus 10 is 'A', so nibbles 10 to 15 become 'A' to 'F'; 0x30 plus 0 to 9
                // gives '0' to '9'.
                c[j] = (char)(b > 9 ? b + 0x37 : b + 0x30);
                b = ((byte)(p[i] & 0xF));
                // j advances twice per byte, once here and once in the loop header, so each byte
                // fills two characters.
                c[++j] = (char)(b > 9 ? b + 0x37 : b + 0x30);
            }

            return new string(c);
        } // fancy hex - dump
        #endregion
        #region IS2 a.k.a die blödeste scheiße überhaupt .. nicht hardwaren diese fakten des lebens

        /// <summary>
        /// Creates the T_IS2Fallback row keyed by cbID; each following IS2_n method updates that
        /// row with one result and its own ts column, so a step called before IS2_0_Start changes
        /// nothing.
        /// </summary>
        public void IS2_0_Start(Guid clientID, Guid cbID)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("INSERT INTO T_IS2Fallback(clientID,cbID,ts_1) VALUES('" + clientID.ToString() + "','" + cbID.ToString() + "',GetDate())", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// The PDF is embedded as a hex literal; CONVERT with style 1 turns the "0x..." text back
        /// into varbinary.
        /// </summary>
        public void IS2_1_PdfIn(Guid cbID, String AusgabeWert, byte[] PDF)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                string hex = HexStr(PDF);
                new SqlCommand("UPDATE T_IS2Fallback SET Ausgabewerte='" + AusgabeWert.Replace("'", "''") + "',  PDFeingabe=CONVERT(varbinary(max), '" + hex + "', 1)\r\n, ts_2=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the file-object id for the step and its time in ts_3.
        /// </summary>
        public void IS2_2_FOId(Guid cbID, Guid cbID_FO)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("UPDATE T_IS2Fallback SET cbID_FO='" + cbID_FO.ToString() + "', ts_3=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the session id for the step, apostrophes doubled, with its time in ts_4.
        /// </summary>
        public void IS2_3_SessioID(Guid cbID, String IS2sessionID)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("UPDATE T_IS2Fallback SET IS2sessionID='" + IS2sessionID.Replace("'", "''") + "', ts_4=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the polling result text with its time in ts_5.
        /// </summary>
        public void IS2_4_polling_IS2_result(Guid cbID, String polling_IS2_result)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("UPDATE T_IS2Fallback SET polling_IS2_result='" + polling_IS2_result.Replace("'", "''") + "', ts_5=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Same hex-literal approach as IS2_1_PdfIn, for the downloaded PDF and its message.
        /// </summary>
        public void IS2_5_downloadedPDF(Guid cbID, String downloadedPDF_Msg, byte[] downloadedPDF_data)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                string hex = HexStr(downloadedPDF_data);
                new SqlCommand("UPDATE T_IS2Fallback SET downloadedPDF_Msg='" + downloadedPDF_Msg.Replace("'", "''") + "',  downloadedPDF_data=CONVERT(varbinary(max), '" + hex + "', 1)\r\n, ts_6=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the PDF bytes as a hex literal with their time in ts_7.
        /// </summary>
        public void IS2_6_PDFinTAA_data(Guid cbID, byte[] PDFinTAA_data)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                string hex = HexStr(PDFinTAA_data);
                new SqlCommand("UPDATE T_IS2Fallback SET  PDFinTAA_data=CONVERT(varbinary(max), '" + hex + "', 1)\r\n, ts_7=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the text flag with its time in ts_8.
        /// </summary>
        public void IS2_7_TestAntragJN(Guid cbID, String TestAntragJN)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("UPDATE T_IS2Fallback SET TestAntragJN='" + TestAntragJN.Replace("'", "''") + "', ts_8=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores both texts, apostrophes doubled, with their time in ts_9.
        /// </summary>
        public void IS2_8_ELA_sucecss(Guid cbID, String ELA_sucecss_Data, String ELA_success_Msg)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("UPDATE T_IS2Fallback SET ELA_sucecss_Data='" + ELA_sucecss_Data.Replace("'", "''") + "', ELA_success_Msg='" + ELA_success_Msg.Replace("'", "''") + "', ts_9=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Stores the exception message with its time in ts_10.
        /// </summary>
        public void IS2_9_ELA_EX_Msg(Guid cbID, String ELA_EX_Msg)
        {
            _db = SYRIVO.tech.DB.GetValidDB(_db);
            lock (_db)
            {
                new SqlCommand("UPDATE T_IS2Fallback SET ELA_EX_Msg='" + ELA_EX_Msg.Replace("'", "''") + "', ts_10=GetDate() WHERE cbID='" + cbID.ToString() + "'", _db.Con).ExecuteNonQuery();
            }
        }
        //typ		NVARCHAR(255)
        //-   ,modul	NVARCHAR(255)
        public void insert_T_Sta_Events(String tp, String mod)
        {
            // Any failure, including null arguments, is swallowed, so the caller never sees an
            // error from this method.
            try
            {
                String tp2 = tp;
                // Keeps the last 255 characters, not the first: a 300-character value is cut from
                // index 45.
                if (tp2.Length > 255)
                    tp2 = tp2.Substring(tp2.Length - 255, 255);
                String mod2 = mod;
                if (mod2.Length > 255)
                    mod2 = mod2.Substring(mod2.Length - 255, 255);
                _db = SYRIVO.tech.DB.GetValidDB(_db);
                lock (_db)
                {
                    SqlCommand cmd = new SqlCommand("INSERT INTO T_Sta_Events(ts,typ,modul) VALUES(GetDate(),@typ,@modul)", _db.Con);
                    cmd.Parameters.AddWithValue("@typ", tp2);
                    cmd.Parameters.AddWithValue("@modul", mod2);
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {;}
        }
        #endregion
        #region system language
        /// <summary>
        /// Directory of the running process's main executable, which can differ from the assembly
        /// location used by DownloadFolder.
        /// </summary>
        private static String WorkingDir
        {
            get
            {
                return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            }
        }

        #endregion
        #region Berechtigungscache

        private static object synchronisationLockPreCalculate=new object();

        private static object synchronisationLockpreLoadedBerechtigungInCache=new object();
        /// <summary>
        /// Set only after HoleAlleKennungen completes; if it throws, the flag stays false and the
        /// next call tries again.
        /// </summary>
        private static bool preLoadedBerechtigungInCache=false;
        public static void PreLoadBerechtigungInCache()
        {
            try
            {
                // The lock makes concurrent constructor tasks wait instead of loading the cache in
                // parallel.
                lock (synchronisationLockpreLoadedBerechtigungInCache)
                {
                    if (!preLoadedBerechtigungInCache)
                    {
                        using (SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung bv = new SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung())
                        {
                            bv.HoleAlleKennungen();
                        }
                        preLoadedBerechtigungInCache = true;
                    }
                }
            }
            catch (Exception)
            {;}
        }
        #endregion
        #region rolle

        /// <summary>
        /// Returns the Name of the newest active role for the given identifier, or null when the
        /// input is blank or no role qualifies.
        /// </summary>
        public static String HoleRolle(String _kennwort)
        {
            if (!string.IsNullOrWhiteSpace(_kennwort))
            {
                using (SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung bv = new SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung())
                {
                    var kennung = bv.HoleKennung(_kennwort, SYRIVO.Service.ConfigCollection.isonline);
                    if (kennung != null && kennung.Rollen != null)
                    {
                        // Active means Status "Freigabe" and now inside GueltigAb..GueltigBis, a
                        // null bound counting as open; the highest Id wins, e.g. a valid role with
                        // Id 3 beats an expired one with Id 7.
                        var aktiveRolle = kennung.Rollen.Where(item => item.Status.Equals("Freigabe") &&
                                                                       (item.GueltigAb==null||item.GueltigAb.Value < DateTime.Now) && (item.GueltigBis == null || item.GueltigBis.Value > DateTime.Now))
                                                        .OrderByDescending(x => x.Id).FirstOrDefault();
                        if (aktiveRolle != null)
                            return aktiveRolle.Name;
                    }
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Collects the names of tariffs and rights of the active role, selected as in HoleRolle,
        /// tariffs first and without duplicates. Any exception, including when no role is active,
        /// is swallowed, and the names gathered so far, often none, are returned.
        /// </summary>
        public static List<String> getTarifeRechte(String kenn)
        {
            List<String> retval=new List<string>();
            try
            {
                using (SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung bv = new SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung())
                {
                    var kennung = bv.HoleKennung(kenn, SYRIVO.Service.ConfigCollection.isonline);
                    if (kennung != null)
                    {
                        var kennungRollen = kennung.Rollen.Where(item => item.Status.Equals("Freigabe") &&
                                                                         (item.GueltigAb==null||item.GueltigAb.Value < DateTime.Now) && (item.GueltigBis == null || item.GueltigBis.Value > DateTime.Now))
                                                          .OrderByDescending(x => x.Id);
                        var aktiveRolle = kennungRollen.FirstOrDefault();

                        var tarifeRechte = bv.HoleTarifeByRolle(aktiveRolle.Id);
                        var rechteRechte = bv.HoleRechteByRolle(aktiveRolle.Id);
                        if (tarifeRechte != null)
                        {
                            foreach (var tar in tarifeRechte)
                            {
                                if(!retval.Contains(tar.Name))
                                    retval.Add(tar.Name);
                            }
                        }
                        if (rechteRechte != null)
                        {
                            foreach(var tar in rechteRechte)
                            {
                                if(!retval.Contains(tar.Name))
                                    retval.Add(tar.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {;}
            return retval;
        }

        #endregion

        /// <summary>
        /// Closes the DB object and swallows errors; since the finalizer is not suppressed, it
        /// calls Close again later.
        /// </summary>
        public void Dispose()
        {
            try {
                Close();
            } catch { }
        }
    } // class
} // namespace
