/*
 * Starts a new business-logic session for a store. It builds the logic object, registers it in the
 * session store and pre-fills the "Allgemein" tab from a field tree held in the store or from a
 * Base64 JSON snapshot. It then picks the starting tab. Also holds a recursive required-field
 * check and a pruning routine for field trees.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.SV.h;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace CalneDex.SV
{
	public partial class D : ID
	{
		private static void a_newBL(EiM dt, out dynamic bl, Guid sid, out bool BLisNEW, out DateTime start)
		{
			// start is taken before any setup work, so it covers the whole initialisation.
			start = DateTime.Now;
			Store store = StoreContainer.get(sid);
			bl = BLfromD(dt.bt, store, true, true);
			store.aD = null;
			store.bl = dt.bt;
			BT_ErfassungsfeldInfo bT_ErfassungsfeldInfo = store.aD;
			store.storeBL(bl, store.bl);
			_ = store.StartTab;
			if (bT_ErfassungsfeldInfo != null && HasTabAllgemein(store))
			{
				bl.SetWert(new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[1] { bT_ErfassungsfeldInfo }));
				bl.GetTabErfassungsfeld("Allgemein", true);
			}
			else if (dt.bt != null && StoreContainer.get(sid).oD.VE.ContainsKey(dt.bt) && HasTabAllgemein(store))
			{
				// The stored value for this key is Base64 text of a DataContract JSON form of one
				// BT_ErfassungsfeldInfo; it is decoded, deserialized and set as the only value
				// before the tab is fetched.
				using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(StoreContainer.get(sid).oD.VE[dt.bt])))
				{
					bT_ErfassungsfeldInfo = (new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo)).ReadObject(stream) as BT_ErfassungsfeldInfo);
					bl.SetWert(new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[1] { bT_ErfassungsfeldInfo }));
					dynamic obj = bl.GetTabErfassungsfeld("Allgemein", true);
					CheckAll(obj);
				}
			}
			// A pending "FehlerInAllgemein" parameter forces tab 0 and is then removed, so later
			// starts fall back to StartTab unless it is set again.
			if (store.paras.Any((KeyValuePair<string, string> x) => x.Key == "FehlerInAllgemein"))
			{
				store.ta = 0;
				store.paras.Remove("FehlerInAllgemein");
			}
			else
			{
				store.ta = store.StartTab;
			}
			dt.ta = store.ta;
			BLisNEW = true;
			// The start event is logged only when database use is enabled and the store's DB id
			// differs from this fixed id.
			if (store.DB_Id != "7d8da594-70eb-4407-a3f9-43c9d9b60c2e" && CalneDex.SV.h.helper.useDB)
			{
				CalneDex.SV.h.helper.doDB(delegate (SYRIVO.Logger x)
				{
					x.insert_T_Sta_Events("START", dt.bt);
				}, true);
			}
		}

		/// <summary>
		/// Walks the tree depth first and returns false at the first string field keyed "Fehler" or
		/// required field without a value; a null node counts as valid, e.g. a valid root with an
		/// empty required child gives false.
		/// </summary>
		private static bool CheckAll(BT_ErfassungsfeldInfo _efi)
		{
			if (_efi == null)
			{
				return true;
			}
			if (_efi is BT_ErfassungsfeldInfo<string> && _efi.Schluessel == "Fehler")
			{
				return false;
			}
			if (_efi.PflichtFeld && !_efi.HatWert())
			{
				return false;
			}
			foreach (BT_ErfassungsfeldInfo kindInfo in _efi.KindInfos)
			{
				if (!CheckAll(kindInfo))
				{
					return false;
				}
			}
			return true;
		}

		private void EntferneAllesAusserZuruecksetzen(BT_ErfassungsfeldInfo dt)
		{
			// Drops leaf children marked DatenLoeschen unless they are tab items, then recurses
			// into the remaining children; nodes that still have children are kept and searched.
			dt.KindInfos.RemoveAll((BT_ErfassungsfeldInfo x) => x.KindInfos.Count == 0 && x.HatKennzeichen(BT_Kennzeichen.DatenLoeschen) && x.Typ != BT_Typ.TabItem);
			foreach (BT_ErfassungsfeldInfo kindInfo in dt.KindInfos)
			{
				EntferneAllesAusserZuruecksetzen(kindInfo);
			}
		}
	}
}
