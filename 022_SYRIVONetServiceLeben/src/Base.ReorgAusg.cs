/*
 * Post-processes a calculation result: reorgAusg flattens both output trees (Ausgabe and
 * nxtAusgabe) into parent/child pairs via getAusgabe. It then swaps each BT_GraphObjekt sitting
 * directly in an expander for a placeholder that points to a JSON-serialized XAP.Games.Game queued
 * in a graph GUI action, and drops empty expanders from the top-level lists. saveData writes a
 * serialized session dictionary through the Logger when a module command is present, and
 * ActiveTransformer hands out a lazily created transformer.
 */
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Service;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;
using SYRIVO.Net.DM.Schnittstelle;


namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        /// <summary>
        /// Works from a list of pairs taken before any change, so edits to the child lists don't
        /// disturb the loop. Replacements are done in place (RemoveAt, then Insert at the same
        /// index), which keeps the indexes of the remaining siblings stable. Graph entries whose
        /// parent is not an expander, such as BT_Graph items under a BT_GraphObjekt, are left
        /// untouched.
        /// </summary>
        internal static void reorgAusg(calcReturn serg)
        {
            var res = new List<Tuple<BT_AusgabeObjekt, BT_AusgabeObjekt>>();
            var ausg = serg.Ausgabe;
            var nxtausg = serg.nxtAusgabe;

            // Top-level pairs carry a null parent; a null nxtAusgabe yields no pairs.
            res.AddRange(getAusgabe(ausg, null));
            res.AddRange(getAusgabe(nxtausg, null));

            foreach (var e in res)
            {
                if (e.Item2 is BT_Graph || e.Item2 is BT_GraphObjekt) //just Parent is of interest
                {
                    var newnoti = new BT_Wort() { Text = "AusgabeObjekt noch nicht implementiert" };

                    if(e.Item1 is BT_ExpanderObjekt)
                    {
                        var parent = e.Item1 as BT_ExpanderObjekt;
                        // IndexOf searches the parent's current list; -1 means the child is no
                        // longer there, and then nothing is changed.
                        var pIdx =  parent.KindAusgabeObjekte.IndexOf(e.Item2);
                        if (pIdx > -1)
                        {
                            parent.KindAusgabeObjekte.RemoveAt(pIdx);
                            // Every graph under an expander first becomes a plain text word; only
                            // BT_GraphObjekt entries get that word replaced again by a placeholder
                            // further down.
                            parent.KindAusgabeObjekte.Insert(pIdx, newnoti);

                            newnoti = new BT_Wort() { Text = "AusgabeObjekt noch nicht implementiert" };

                            if (e.Item2 is BT_GraphObjekt)
                            {
                                var graph = e.Item2 as BT_GraphObjekt;

                                if (serg.Actions == null)
                                    serg.Actions = new List<GUI_Action_with_Para>();

                                // The GUID-based id links the serialized chart in the action
                                // parameters to the placeholder inserted at the end, e.g. GameId
                                // "GC" plus a guid gives placeholder ID "GC|GC" plus that guid.
                                var c = new XAP.Games.Game() { GameId = "GC" + Guid.NewGuid().ToString() };

                                // Axis settings are packed as two-element arrays with X first and
                                // Y second.
                                c.TeamNames = new string[] { graph.BeschriftungAchseX, graph.BeschriftungAchseY };
                                c.Titles[0] = graph.Titel;
                                c.Titles[1] = graph.UnterTitel;
                                c.Enabled = new bool[] { graph.AchseXAlsPfeil, graph.AchseYAlsPfeil };
                                c.Visible = new bool[] { graph.AchseXAnzeigen, graph.AchseYAnzeigen };
                                c.Locked = new bool[] { graph.GridlinesXAnzeigen, graph.GridlinesYAnzeigen };
                                if (graph.Fussnoten != null) c.Footnotes = graph.Fussnoten.ToArray();
                                c.Scores = new decimal?[] { graph.SchrittweiteX, graph.SchrittweiteY };
                                // Limits keeps the order MaxX, MinX, MaxY, MinY.
                                c.Limits = new decimal?[] { graph.MaxX, graph.MinX, graph.MaxY, graph.MinY };
                                c.Active = new bool[] { graph.AchseXWerteAnzeigen, graph.AchseYWerteAnzeigen };
                                c.IsSettled = graph.AchseXAlsKategorie;

                                if (graph.Graphen != null)
                                {
                                    // Each data series keeps its points as [x, y] pairs in Odds;
                                    // legend position and font size are only set when series
                                    // exist.
                                    c.Selections = graph.Graphen.Select(x => new XAP.Games.Selection
                                    {
                                        Code = x.GraphBeschriftung,
                                        Description = x.GraphBezeichnung,
                                        Rank = (int)x.GraphFarbe,
                                        Key = x.FussnotenKZ,
                                        Kind = (int)x.Typ,
                                        Note = x.FussnotenKZ,
                                        IsActive = x.LegendeAnzeigen,
                                        Odds = x.Werte.Select(y => new decimal[] { y.Item1, y.Item2 }).ToArray(),
                                        Withdrawn = x.WerteAnzeigen,
                                        Tag = x.ToolTip
                                    }).ToArray();

                                    c.Position = (int)graph.LegendePosition;
                                    c.Duration = graph.LegendFontSize;
                                }

                                if (graph.Bereiche != null)
                                {
                                    // Each area keeps its bounds in the order x1, x2, y1, y2.
                                    c.Markets = graph.Bereiche.Select(x => new XAP.Games.Market
                                    {
                                        Label = x.BereichBeschriftung,
                                        Order = (int)x.Bereichfarbe,
                                        Values = new double?[]
                                             {
                                                 (double?)x.x1,
                                                 (double?)x.x2,
                                                 (double?)x.y1,
                                                 (double?)x.y2
                                             }
                                    }).ToArray();
                                }

                                if (graph.Einzelwertlinien != null)
                                {
                                    // Each single-value line keeps its axis, label, colour and
                                    // value.
                                    c.Extras = graph.Einzelwertlinien.Select(x => new XAP.Games.Extra
                                    {
                                        Index = (int)x.Achse,
                                        Text = x.Beschriftung,
                                        Weight = (int)x.Farbe,
                                        Value = (double?)x.Wert
                                    }).ToArray();
                                }

                                var ms = new DataContractJsonSerializer(typeof(XAP.Games.Game));
                                var mms = new MemoryStream();
                                ms.WriteObject(mms, c);
                                // GetBuffer returns the whole internal buffer, which can be longer
                                // than the written data, so only Length bytes are decoded.
                                var cva = Encoding.UTF8.GetString(mms.GetBuffer(), 0, (int)mms.Length);

                                if (!serg.Actions.Any(x => x.ToDo.HasValue && x.ToDo.Value == GUI_Action.graph))
                                    serg.Actions.Add(new GUI_Action_with_Para() { ToDo = GUI_Action.graph, Paras = new List<string>() }); // allow multi -> unique dictionary key mustn't used, a list or similar object is required

                                // Each graph appends one "GameId|json" entry to the single graph
                                // action, so several graphs in one result share that action.
                                serg.Actions.First(x => x.ToDo.HasValue && x.ToDo.Value == GUI_Action.graph).Paras.Add(c.GameId + "|" + cva);

                                // Overwrites the temporary text word at the same index with the
                                // placeholder.
                                parent.KindAusgabeObjekte.RemoveAt(pIdx);
                                parent.KindAusgabeObjekte.Insert(pIdx, new BT_PlatzhalterObjekt() { ID = "GC|" + c.GameId });
                            }
                        }
                    }
                }
                else if(e.Item2 is BT_ExpanderObjekt && (e.Item2 as BT_ExpanderObjekt).KindAusgabeObjekte.Count == 0)
                {
                    // Only empty expanders in the two top-level lists are removed; an empty
                    // expander nested inside another expander appears in the pairs but matches
                    // neither list and stays.
                    var remexp = e.Item2;

                    if (remexp != null)
                    {
                        if (serg.Ausgabe.Contains(remexp)) serg.Ausgabe.Remove(remexp);
                        else if (serg.nxtAusgabe != null && serg.nxtAusgabe.Contains(remexp)) serg.nxtAusgabe.Remove(remexp);
                    }
                }
            }
        }

        /// <summary>
        /// Flattens a tree depth-first, emitting each node as (parent, node) before its
        /// descendants, so parents always come ahead of their children. Null data gives an empty
        /// list. Children are followed through expanders, graph objects' Graphen, tables' rows,
        /// rows' word groups and word groups' words.
        /// </summary>
        internal static List<Tuple<BT_AusgabeObjekt, BT_AusgabeObjekt>> getAusgabe(List<BT_AusgabeObjekt> data, BT_AusgabeObjekt parent)
        {
            var i = new List<Tuple<BT_AusgabeObjekt, BT_AusgabeObjekt>>();

            if (data == null)
                return i;

            foreach (var e in data)
            {
                i.Add(new Tuple<BT_AusgabeObjekt, BT_AusgabeObjekt>(parent, e));

                if (e is BT_ExpanderObjekt)
                    i.AddRange(getAusgabe((e as BT_ExpanderObjekt).KindAusgabeObjekte, e));
                else if (e is BT_GraphObjekt)
                    i.AddRange(getAusgabe((e as BT_GraphObjekt).Graphen == null ? null : (e as BT_GraphObjekt).Graphen.Cast<BT_AusgabeObjekt>().ToList(), e));
                else if (e is BT_Tabelle)
                    i.AddRange(getAusgabe((e as BT_Tabelle).ZeilenListe.Cast<BT_AusgabeObjekt>().ToList(), e));
                else if (e is BT_Wortgruppe)
                    i.AddRange(getAusgabe((e as BT_Wortgruppe).WortListe.Cast<BT_AusgabeObjekt>().ToList(), e));
                else if (e is BT_Zeile)
                    i.AddRange(getAusgabe((e as BT_Zeile).WortgruppenListe.Cast<BT_AusgabeObjekt>().ToList(), e));
            }

            return i;
        }

        /// <summary>
        /// Acts only when a command starting with "tec_IS2Modul:" is present; the first such
        /// command supplies DataType, e.g. "tec_IS2Modul:ABC" gives "ABC".
        /// </summary>
        static void saveData(CallPara ca, T a, string CurTab, Logger lg, Guid lid)
        {
            var m = new Dictionary<string,string>();

            if (ca.commands != null)
            {
                if (ca.commands.Any(x => x.StartsWith("tec_IS2Modul:")))
                {
                    m["DataType"] = ca.commands.First(x => x.StartsWith("tec_IS2Modul:")).Substring(13); //13 = len("tec_IS2Modul:")
                    m["client_id"] = ca.client_id.ToString();
                    m["UserCreds"] = ca.UserCreds;
                    m["LastSelectedTab"] = CurTab;

                    // The dictionary is written as XML by DataContractSerializer.
                    DataContractSerializer dccs = new DataContractSerializer(m.GetType());
                    MemoryStream mms = new MemoryStream();
                    dccs.WriteObject(mms, m);
                    // Take(Length) trims the unused tail of the stream buffer before the bytes are
                    // passed on with lid, a 30-minute TimeSpan and the name "sesionChange".
                    lg.FO_Insert(lid, new TimeSpan(0, 30, 0), "sesionChange", mms.GetBuffer().Take((int)mms.Length).ToArray());
                }
            }
        }

        /// <summary>
        /// Creates gTrans on first access and returns the same instance on later calls.
        /// </summary>
        internal static sBT_Transformator ActiveTransformer
        {
            get
            {
                if (gTrans == null)
                {
                    gTrans = new sBT_Transformator();                    
                }
                return gTrans;
            }
        }

    }

}
