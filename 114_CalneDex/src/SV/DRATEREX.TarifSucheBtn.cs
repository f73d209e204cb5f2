/*
 * Opens a saved record passed in through a 'DateiLaden' data pair in the reply. The value is
 * Base64-decoded, gunzipped and read by a DataContractSerializer as a string dictionary:
 * 'DataType' selects the product and 'dataObject' fills it. The product must be listed in blInfo,
 * and its clearName must appear among the navigation nodes the session's rights allow; otherwise
 * ret.cms gets a message and nothing is loaded. On success the object is kept in the session's
 * Store and ret is rebuilt from the Store's AngebotTab.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CalneDex.SV.h;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using System.Web;
using System.Web.Caching;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Data.SqlClient;
using SYRIVO.Helper.Common;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Linq.Expressions;
using System.ServiceModel.Web;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        private void a_handleTarifSucheBtn( EiM dt, ref dynamic bl, Guid sid, ref EiM ret )
        {
            if( ret.Shit == null )
                return;
            // The tree is flattened so the key is found at any depth.
            var fl = hlp.getFlatListOfShit( ret.Shit );
            if( !fl.Any(x => x.DatenPaare != null && x.DatenPaare.Any(y => y.Schluessel == "DateiLaden")) )
                return;

            // Only the first pair with this key is used; any further ones are ignored.
            var compr = fl.First( x => x.DatenPaare != null && x.DatenPaare.Any( y => y.Schluessel == "DateiLaden" ) ).DatenPaare.First( y => y.Schluessel == "DateiLaden" ).Wert;

            DataContractSerializer dcs = new DataContractSerializer( typeof(Dictionary<string, string> ));
            Dictionary<string, string> dataI = null;
            using (MemoryStream ms = new MemoryStream( System.Convert.FromBase64String(compr) ))
            {
                GZipInputStream gzipStream = new GZipInputStream(ms);
                // The dictionary must hold both 'DataType' and 'dataObject'; reading a missing key
                // throws.
                dataI = dcs.ReadObject( gzipStream ) as Dictionary<string, string>;
            
                Store store = StoreContainer.get( sid );

                List<dynamic> naviNodes = getNaviNodes( _NaviData.nodes, getRechte( store ), store ) as List<dynamic>;

                if (!blInfo.Any(x => x.slName == dataI["DataType"]))
                {
                    ret.cms = "Das Produkt '" + dataI["DataType"] + "' ist in der Touch unbekannt.";
                    return;
                }

                // Permission means a navigation node, already filtered by getRechte, whose title
                // equals the product's clearName.
                if (!naviNodes.Any(y => y.title == blInfo.First(x => x.slName == dataI["DataType"]).clearName))
                {
                    ret.cms = "Sie sind für das Produkt '" + blInfo.First( x => x.slName == dataI["DataType"] ).clearName + "' nicht berechtigt.";
                    return;
                }

                // dt.bt carries the product's hereName into every call below.
                dt.bt = blInfo.First( x => x.slName == dataI["DataType"] ).hereName;

                bl = BLfromD( dt.bt, store, false , true);
                string dat = dataI["dataObject"];

                // The object is filled before it is stored, and store.data keeps the raw
                // serialized string.
                CalneDex.SV.h.Store.deseralize( bl, dat );
                store.storeBL( bl, dt.bt );
                store.data = dat;

                var tabs = TabFromDandP_i( dt.bt, null, true , false );

                if( tabs.Length > 0 && tabs[ 0 ] == "Allgemein" )
                {
                    // aD is built once per Store and reused by later loads.
                    if ( store.aD == null )
                    {
                        store.aD = bl.GetTabErfassungsfeld( "Allgemein", false );
                    }

                    // A null result skips the setting.
                    dynamic x = CalneDex.SV.h.helper.o(store.aD, "nld_varx1.GruppeProgrammeinstellungen.RisikoUndFondsfinderVoreinstellung");

                    if( x != null )
                    {
                        x.Wert = false;
                    }

                    x = CalneDex.SV.h.helper.o(store.aD, "nld_varx1.GruppeProgrammeinstellungen.EinstiegAngebotPlusJN");

                    if( x != null )
                    {
                        x.Wert = true;
                    }

                }

                store.setDealerAndAllgInBL( bl );

                // dt.ta mirrors store.ta so TabFromDandP and navigate both work on the offer tab.
                store.ta = store.AngebotTab;
                dt.ta = store.ta;
                ret = new EiM( bl.GetTabErfassungsfeld( TabFromDandP(dt.bt,store, true, dt.ta, false), false ) );

                navigate( dt, ret, true, store );
                a_introString( dt, sid, ret );
            }
        }
    }
}
