/*
 * Flattens each group's nodes into one list, keeping only those showNode accepts for the given
 * rights and store, so group boundaries are lost.
 */
using System.Collections.Generic;
using System.Linq;


namespace CalneDex.SV
{
    public partial class D : ID
    {
        public List<object> getNaviNodes(dynamic nodeList, List<string> rechte, h.Store st)
        {
            List<object> res = new List<object>();
            foreach (dynamic ndx in nodeList)
            {
                // Each group's nodes member must be castable to dynamic[], or this throws at
                // runtime.
                dynamic[] nodes = ((dynamic[])ndx.nodes).Where(x => showNode(x, rechte, st)).ToArray();
                if (nodes.Length != 0)
                {
                    res.AddRange(nodes);
                }
            }
            return res;
        }

    }
}
