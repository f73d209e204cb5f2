using SYRIVO.Service;
using System;
using System.IO;
using System.Collections.Generic;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System.Xml.Serialization;
using System.Text;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        #region für statische Methoden, die nur typisierten Facade sein sollen.
		/// <summary>
		/// Returns the business object held in the request's store, rebuilding it when it is
		/// missing or was built for a type other than T, then applies the customer commands in
		/// cp.commands.
		/// </summary>
		internal static object CallPara2BL(CallPara cp, getBL eBL)
		{
			Store store = storeHouse.GetStore(cp);

			// sichem, dass das passende BL auch ist.
			if ((store.BusinessObject == null) || (store
					.BLType != typeof(T).AssemblyQualifiedName))
			{
				// A store whose BLType is the literal "null" keeps its captured field info; any
				// other foreign type drops it, so field data from a different type is never copied
				// over.
				if (((store.BLType != "null") && (store
								.BLType != typeof(T).AssemblyQualifiedName)))
				{

					store.AllgEfi = null;
				}

				store.BusinessObject = String2BL("", eBL);
				if ((store.AllgEfi != null))
				{
					store.BusinessObject.SetWert(new List<BT_ErfassungsfeldInfo> { store.AllgEfi });
				}

				// leave here the next two lines, the order is important for storying the communication outside bt.X.
				setNLD(store.BusinessObject, cp);
				// Origin is Online or Offline from ConfigCollection.isonline, plus whether the
				// request came by direct link.
				store.BusinessObject.SetzeInfoVersion(((ConfigCollection.isonline) ? BT_ST_Herkunft.CalneDexOnline_0 : BT_ST_Herkunft.CalneDexOffline_1), cp.IsDirektlink);

			}

            if (((store.BusinessObject != null) && (cp.commands != null)) && (cp.commands.Contains("tec_Knd_Overwrite")))
            {
                // Takes over the customer from the current business case held in
                // PersonBusinessObject.
                store.BusinessObject.SetzeKundeAusGeschaeftsvorgang(store.PersonBusinessObject);
            }

            if (((store.BusinessObject != null) && (cp.commands != null)) && (cp.commands.Contains("tec_Knd_2Load")))
            {
                MemoryStream eStreamKunde = new MemoryStream(Encoding.Default.GetBytes(cp.strKunde2Load));
                StreamReader str = new StreamReader(eStreamKunde);

                // hier wird ein Kunde aus der XML in StoreHouse geladen!
                dynamic xs2 = Base<T>.Handlers.CreateOrConstruct(eBL);
                // The XML is read straight from the memory stream; the StreamReader is not used.
                xs2.XmlLesen(eStreamKunde);
                // ...  und sofort wieder raus ...
                store.PersonBusinessObject = xs2.LiefereGeschaeftsvorgangMitKunden();
                store.BusinessObject.SetzeKundeAusGeschaeftsvorgang(store.PersonBusinessObject);
                // den Kunden anzeigen müssen wir dann im "normalen" kunde machen.
            }

            return store.BusinessObject;
        }
		#endregion

	}
}
