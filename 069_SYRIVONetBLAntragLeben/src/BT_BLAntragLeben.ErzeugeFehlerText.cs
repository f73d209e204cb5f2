/*
 * Helpers of the life application class for questionnaire trees, id mappings and settings. It
 * builds an error text from the first question flagged red with a tooltip, maps question-complex
 * ids to a category and technical ids to a case object, and exposes two static flags and a system
 * id read from configuration. It returns a person's risk check, adding a new one to the person
 * when none exists. It also searches nested item lists for an item by fixed id, filtered by person
 * name and narrowed by a subject id when several items match.
 */
namespace SYRIVO.Net.BL.AntragLeben
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.Compass;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global.Konfiguration;
    using Bipro = SYRIVO.Net.DM.Bipro.Datentypen;

    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        #region Methoden

        /// <summary>
        /// Returns "Frage: &lt;name&gt;\nHinweis: &lt;tooltip&gt;" for the first question found, or
        /// an empty string if there is none.
        /// </summary>
        public string ErzeugeFehlerText(group _group)
        {
            var Rückgabewert = "";
            // Only this group's direct items are checked here, so a flagged question at this level
            // wins over any flagged question deeper in a subgroup.
            var ggf_item = _group.Items.Where(_i => _i is question && (_i as question).layout.appearance.toolTip.Length > 0 && (_i as question).layout.appearance.backgroundColor == "red").FirstOrDefault();
            if (ggf_item != null)
            {
                Rückgabewert = Rückgabewert + "Frage: " + (ggf_item as question).name + "\n";
                Rückgabewert = Rückgabewert + "Hinweis: " + (ggf_item as question).layout.appearance.toolTip;
                return Rückgabewert;
            }
            // Subgroups are tried in list order, and the first non-empty text from a subgroup is
            // returned.
            var subGruppen = _group.Items.Where(_i => _i is group);
            if (subGruppen.Any())
            {
                foreach (var gruppe in subGruppen)
                {
                    var fehlerText = ErzeugeFehlerText(gruppe as group);
                    if (fehlerText.Length > 0)
                    {
                        return fehlerText;
                    }
                }
            }
            // Reached only when neither this group nor any subgroup had a flagged question, so the
            // result is the empty string.
            return Rückgabewert;
        }

        /// <summary>
        /// Ids that are not listed give null. For example, "43" gives Beruf and "50" gives Hobby.
        /// </summary>
        public BT_EnumFragenkomplexArtBasis ErmittleArtIDGrund(string _id)
        {
            BT_EnumFragenkomplexArtBasis Rückgabewert = null;
            switch (_id)
            {
                case "0":
                case "6":
                case "4":
                case "15":
                case "20":
                case "25":
                case "27":
                case "40":
                case "45":
                case "46":
                case "48":
                case "49":
                case "53":
                case "54":
                    Rückgabewert = BT_EnumFragenkomplexArtBasis.Gesundheit;
                    break;
                case "43":
                    Rückgabewert = BT_EnumFragenkomplexArtBasis.Beruf;
                    break;
                case "2":
                    Rückgabewert = BT_EnumFragenkomplexArtBasis.Hobby;
                    break;
                case "8":
                case "14":
                case "35":
                    // Ids "8", "14" and "35" give Ausland from the extended enum type, held in the
                    // base-typed result.
                    Rückgabewert = BT_EnumFragenkomplexArtErweitert.Ausland;
                    break;
                case "50":
                case "51":
                case "55":
                case "56":
                case "32":
                    Rückgabewert = BT_EnumFragenkomplexArtBasis.Hobby;
                    break;
            }

            return Rückgabewert;
        }

        /// <summary>
        /// Static, so the value is shared by every instance and persists across requests in the
        /// same process.
        /// </summary>
        public static bool AntragMakler
        {
            get;
            set;
        }

        public static bool VoranfrageMakler
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the configuration on each call. It falls back to "BT_PRITANIX" when the entry is
        /// missing, is not a BT_LebenKonfiguration, or has an empty SystemID.
        /// </summary>
        public static string SystemID
        {
            get
            {
                var konfiguration = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
                if (konfiguration != null && konfiguration.SystemID.Length > 0)
                {
                    return konfiguration.SystemID;
                }
                return "BT_PRITANIX";
            }
        }

        /// <summary>
        /// Maps a technical id to another case object id: "45" gives "31", "135", "160" and "171"
        /// give "12", and the long list gives "27". Any other id gives an empty string.
        /// </summary>
        private static string AbweichendesCaseObject(string technischeId)
        {
            switch (technischeId)
            {
                case "45":
                    return "31";

                case "135":
                case "160":
                case "171":
                    return "12";

                case "130":
                case "212":
                case "100000427":
                case "100000429":
                case "231":
                case "100000532":
                case "100000533":
                case "100000426":
                case "100000430":
                case "100000415":
                case "371":
                case "389":
                case "685":
                case "686":
                case "100000545":
                case "100000552":
                case "100000553":
                case "221":
                case "291":
                case "1000001046":
                case "84":
                    return "27";
            }
            return "";
        }

        /// <summary>
        /// Hibanfragen-70435
        /// Sucht nach der Risikoprüfung: wenn nichts vorhanden ist wird eine neue erstellt
        /// </summary>
        /// <param name="_person">VP bei welcher die Risikoprüfung gesucht und angelegt werden soll</param>
        public static List<BT_Fragenkomplex> SucheErstelleRisikopruefungFuerVP(BT_Person _person)
        {
            // When several risk checks exist, only the first one is used.
            List<BT_Risikopruefung> pruefungen = _person.GetRisikopruefung();
            BT_Risikopruefung risikopruefungVp;
            if (pruefungen == null || pruefungen.Count == 0)
            {
                // The new check is added to the person's additional data, so a later call finds it
                // instead of creating another.
                risikopruefungVp = new BT_Risikopruefung();
                _person.ZusaetzlichePartnerdaten.Add(risikopruefungVp);
            }
            else
            {
                risikopruefungVp = pruefungen[0];
            }

            return risikopruefungVp.Fragenkomplex;
        }


        /// <summary>
        /// Collects every item whose fixedID matches, searching depth first. A matching item's own
        /// children are not searched further. Each nested call returns at most one item, so each
        /// subtree adds at most one candidate. Zero candidates give null and one gives that item.
        /// Two or more are narrowed using the subject id.
        /// </summary>
        private static item ermittleItemMitFixedId(List<item> _itemListe, string _fixedID, string _fachlicheID, string _vpName)
        {
            item Rückgabe = null;
            List<item> gefundeneItems = new List<item>();

            foreach (item _item in _itemListe)
            {
                // An empty person name turns off the person filter, and the empty name is passed
                // down to nested calls.
                if (_vpName == "")
                {
                    if (_item.fixedID == _fixedID)
                    {
                        gefundeneItems.Add(_item);
                    }
                    else
                    {
                        Rückgabe = ermittleItemMitFixedId(_item.item1, _fixedID, _fachlicheID, "");
                        if (Rückgabe != null)
                        {
                            gefundeneItems.Add(Rückgabe);
                        }
                    }
                }
                else if (_item.personName == null || _item.personName.Length == 0 || _item.personName == _vpName)
                {
                    // Items with no person name, or with the requested name, may match themselves.
                    if (_item.fixedID == _fixedID)
                    {
                        gefundeneItems.Add(_item);
                    }
                    else
                    {
                        Rückgabe = ermittleItemMitFixedId(_item.item1, _fixedID, _fachlicheID, _vpName);
                        if (Rückgabe != null)
                        {
                            gefundeneItems.Add(Rückgabe);
                        }
                    }

                }
                else
                {
                    // An item of another person cannot match itself, but its children are still
                    // searched.
                    Rückgabe = ermittleItemMitFixedId(_item.item1, _fixedID, _fachlicheID, _vpName);
                    if (Rückgabe != null)
                    {
                        gefundeneItems.Add(Rückgabe);
                    }
                }
            }

            if (gefundeneItems.Count == 0)
            {
                return null;
            }
            else if (gefundeneItems.Count == 1)
            {
                return gefundeneItems[0];
            }
            else
            {
                // Example: for "Frage_3", pos is 5 and test is "3", so the first candidate whose
                // group contains "3" is returned.
                int pos = _fachlicheID.LastIndexOf("_");
                if (pos > 0)
                {
                    string test = _fachlicheID.Substring(pos + 1);
                    var foundByGroup = gefundeneItems.Where(_i => _i.group != null && _i.group.Contains(test)).FirstOrDefault();
                    if (foundByGroup != null)
                    {
                        return foundByGroup;
                    }
                    else
                    {
                        // This takes the text after "caseObj" (7 characters), so "x_caseObj12"
                        // gives "12". If "caseObj" is absent, IndexOf gives -1 and the text from
                        // index 6 is used. Only a candidate with consistent "false" is accepted,
                        // otherwise the result is null.
                        test = _fachlicheID.Substring(_fachlicheID.IndexOf("caseObj") + 7);
                        return gefundeneItems.Where(_i => _i.caseObj != null && _i.caseObj.Contains(test) && _i.consistent == "false").FirstOrDefault();
                    }
                }
                else if (string.IsNullOrEmpty(_fachlicheID))
                {
                    // An empty subject id has LastIndexOf -1, so the first candidate is returned.
                    return gefundeneItems[0];
                }
                else
                {
                    // A subject id with no underscore, or only one at index 0, cannot narrow the
                    // candidates, so several matches give null.
                    return null;
                }
            }
        }
        #endregion
    }
}
