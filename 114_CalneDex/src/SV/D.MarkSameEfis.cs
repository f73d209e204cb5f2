/*
 * Compares a target tree of input-field infos with a source tree and marks each target node whose
 * content matches its source counterpart. Each node is checked in order, with each step running
 * only while everything so far matched. A full match appends a marker pair to the target's
 * DatenPaare. The method then recurses into the target's children, so the target tree is changed
 * in place while the source is only read.
 */
using System;

using System.Linq;

using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using CalneDex.SV.h;
namespace CalneDex.SV
{
    public partial class D : ID
    {

        static void markSameEfis(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo target, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo source)
        {
            // A null source means no counterpart, so this node and its whole subtree stay
            // unmarked.
            if (source == null) return;
            var isSame = true;
            /*
            ignore list types
            */
            if (!target.GetType().Equals(typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo)) && 
                !source.GetType().Equals(typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo)))
            {
                // Reached only when neither object is exactly the base type; dynamic resolves Wert
                // and the Ei helpers on the runtime subclass.
                isSame = ((dynamic)target).Wert == ((dynamic)source).Wert;
                if (isSame)
                {
                    // The cheap count check runs before the stringified lists are compared.
                    isSame = Ei.getAuswahlListe((dynamic)target).Count == Ei.getAuswahlListe((dynamic)source).Count;
                }
                   if (isSame)
                {
                    isSame = helper.stringify(Ei.getAuswahlListe((dynamic)target)) == (helper.stringify(Ei.getAuswahlListe((dynamic)source)));
                }                
                if (isSame)
                {
                    isSame = helper.stringify(Ei.getFehler((dynamic)target)) == (helper.stringify(Ei.getFehler((dynamic)source)));
                }
                if (isSame)
                {
                    isSame = helper.stringify(Ei.getBedingungen((dynamic)target)) == (helper.stringify(Ei.getBedingungen((dynamic)source)));
                }
            }

            if (isSame)
            {
                isSame = target.Schluessel == source.Schluessel;
            }
            if (isSame)
            {
                isSame = target.Schluessel == source.Schluessel;
            }
            if (isSame)
            {
                isSame = target.AnzeigeText == source.AnzeigeText;
            }
            if (isSame)
            {
                isSame = target.Kennzeichen == source.Kennzeichen;
            }
            if (isSame)
            {
                // Only child counts matter here; children's contents are judged by their own
                // recursive calls and never unmark this parent.
                isSame = target.KindInfos.Count == source.KindInfos.Count;
            }
            if (isSame)
            {
                // The pairs are compared one by one, key and value each. Order matters too.
                isSame = target.DatenPaare.Select(x => new { x.Schluessel, x.Wert })
                        .SequenceEqual(
                        source.DatenPaare.Select(x => new { x.Schluessel, x.Wert }));
            }
            if (isSame)
            {
                // The marker is added after the DatenPaare comparison above, so it cannot affect
                // this node's own result.
                target.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_same_check", ""));
            }
            //check kindinfos
            foreach (var info in target.KindInfos)
            {
                // Children are paired by Schluessel, not position; with duplicate keys the first
                // source child wins.
                markSameEfis(info, source.KindInfos.FirstOrDefault(x => x.Schluessel == info.Schluessel));
            }
        }
    }
}
