/*
 * Builds the navigation as one HTML string from a dynamic node tree, keeping only nodes that
 * showNode accepts for the given rights and store. Visible top-level nodes are laid out in rows of
 * three: each row's header entries come first, then, after a closing div, one panel per header
 * holding that header's visible children, also in rows of three. Children are matched to blInfo
 * entries by title. The matched entry decides whether a child becomes an internal navigation
 * entry, a PDF link, an executable link or an outer link.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel.Activation;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {

        public static string getNavi(dynamic node, List<string> rechte, h.Store st)
        {
            var res = "";
            var t_start = DateTime.Now;
            var lok_nodeSet = ((dynamic[])node.nodes).Where(x => showNode(x, rechte, st)).ToArray();
            // blInfo is read once here, so every lookup in this call works on that one result.
            var lok_blInfo = blInfo;
            hlp.LOG(key: "getNavi", val: "getNodeSet DUR=" + (DateTime.Now - t_start).TotalMilliseconds + "ms", off: true);
            if (lok_nodeSet.Length > 0)
            {
                // Ceiling division: 7 visible nodes give (7+2)/3 = 3 rows, and the last row holds
                // one entry.
                var topCount = (lok_nodeSet.Length + 2) / 3;
                for (var row = 0; row < topCount; row++)
                {

                    res += start_TopLvl_Container;
                    var topEntry = "";
                    for (var entity = 0; entity < 3; entity++)
                    {
                        var index = row * 3 + entity;
                        // A short last top row just stops, while child rows below are padded.
                        if (index >= lok_nodeSet.Length)
                        {
                            break;
                        }

                        // The first two columns get the navi_Frm_lftInner class and the third gets
                        // none.
                        var txt = (start_TopLvl_Entry.Replace("#CLASS#", entity < 2 ? "navi_Frm_lftInner" : "").Replace("#TITLE#", lok_nodeSet[index].title)).Replace("#ICON#", lok_nodeSet[index].icon);
                        var nav = "";
                        // Joins the hereName of every child whose title matches a blInfo entry
                        // with a non-blank hereName, in reverse order: hereNames "a" then "b" give
                        // "ba". With no match, Aggregate throws on the empty sequence, and the
                        // catch leaves nav empty; it does the same for any other exception here.
                        try { nav = ((dynamic[])lok_nodeSet[index].nodes).Where(x => ((lok_blInfo.FirstOrDefault(y => y.clearName == x.title)) != null && !string.IsNullOrWhiteSpace(lok_blInfo.FirstOrDefault(y => y.clearName == x.title).hereName))).Select(x => lok_blInfo.FirstOrDefault(y => y.clearName == x.title).hereName).Aggregate((x, y) => y + x);    }  catch {     }
                        if (!string.IsNullOrWhiteSpace(nav))
                        {
                            txt = txt.Replace("#ID#", "id=\"" + nav + "\"");
                        }
                        else
                        {
                            txt = txt.Replace("#ID#", "");
                        }
                        // Header entries go straight into res, while the panels collect in
                        // topEntry and are written only after the row's closing div.
                        res += txt;

                        
                        string inner = start_Entry_Container.Replace("#TITLE#", lok_nodeSet[index].title);
                        var innerNodeSet = ((dynamic[])lok_nodeSet[index].nodes).Where(x => showNode(x, rechte, st)).ToArray();

                        // Child rows are padded to a multiple of three: 4 visible children give 2
                        // rows, so slots 4 and 5 get empty entries. Only the middle-column one of
                        // these gets the right margin.
                        var innerCount = (innerNodeSet.Length + 2) / 3;
                        for (var innerRow = 0; innerRow < innerCount; innerRow++)
                        {

                            for (var innerEntity = 0; innerEntity < 3; innerEntity++)
                            {
                                var cindex = innerRow * 3 + innerEntity;
                                if (cindex >= innerNodeSet.Length)
                                {
                                    inner += start_Entry_empty.Replace("#STYLE#", innerEntity < 2 ? ";margin-right:3%" : "");
                                    continue;
                                }

                                // When titles repeat in blInfo, the first entry with a matching
                                // clearName wins.
                                var k_nav = lok_blInfo.FirstOrDefault(x => x.clearName == innerNodeSet[cindex].title);
                                if (k_nav == null)
                                {
                                    // A child with no blInfo entry gets the bare template; its
                                    // #ID# marker is cleared after the loop.
                                    inner += start_Entry;
                                    continue;
                                }

                                // Only entries with slName "_blank" and a module name become
                                // external links. The extension test ignores case, and .pdf is
                                // checked before .exe; any other module becomes an outer link.
                                if (k_nav.slName == "_blank" && !string.IsNullOrWhiteSpace(k_nav.moduleName))
                                {


                                    if (k_nav.moduleName.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        inner += (start_Entry_OuterPDF.Replace("#TITLE#", innerNodeSet[cindex].title)).Replace("#LINK#", k_nav.moduleName);
                                        continue;
                                    }
                                    if (k_nav.moduleName.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        inner += (start_Entry_EXE.Replace("#TITLE#", innerNodeSet[cindex].title)).Replace("#LINK#", k_nav.moduleName);
                                        continue;
                                    }
                                    inner += (start_Entry_OuterLink.Replace("#TITLE#", innerNodeSet[cindex].title)).Replace("#LINK#", k_nav.moduleName);
                                }
                                else
                                {
                                    // Internal entries use hereName both as the navigation target
                                    // and as the element id.
                                    inner += (start_Entry.Replace("#TITLE#", innerNodeSet[cindex].title).Replace("#NAV#", k_nav.hereName).Replace("#ID#", "id=\"" + k_nav.hereName + "\""));
                                }
                            }


                        }

                        // Removes any #ID# markers left in the panel, such as those from children
                        // without a blInfo entry.
                        inner = inner.Replace("#ID#", "");
                        inner += "</div>";
                        topEntry += inner;
                    }
                    res += "</div>" + topEntry;
                }
            }
            // Returns an empty string when no top-level node is visible.
            return res;

        }

    }
}
