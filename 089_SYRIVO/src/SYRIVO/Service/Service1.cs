/*
 * Builds the list of feature rights sent back with a login and returns the A3_01_Vermittlernr
 * value of the selected profile. HandleUserRights fills _ret.data.rights in stages that share that
 * one list. The first stage grants rights from the referer and the user name. A broad baseline
 * follows, unless the referer marks an analyse module. Next come removals and additions driven by
 * entries fetched from a separate Berechtigung service, then boolean menu flags read from the
 * selected profile's tagged text. Each later stage can only trim or extend what earlier stages
 * left, so the order of the stages is part of the result. The finished list is also passed to the
 * navigation and menu builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;
using System.Diagnostics;
using System.Web;
using System.ServiceModel.Activation;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;

namespace SYRIVO.Service
{
    public partial class Service1 : IService1
    {

        /// <summary>
        /// Changes _ret.data in place (rights, AccountName, NaviData, XMenuData) and returns the
        /// first A3_01_Vermittlernr text of the selected profile entry, or "" when there is no
        /// profile, no matching entry or no such element. _ret.data and its rights list must
        /// already exist. _cp and _loginTp are read outside any try at the end, so they must not be
        /// null. Most failures inside are caught, so a login still gets a rights list. Only a
        /// missing ServiceKonfiguration at the end throws out of the method.
        /// </summary>
        private static string HandleUserRights(CallPara _cp, string _user, string _loginTp, Response<LoginResponse> _ret)
        {
            // referer is set from the header or the channel address inside the try below. If that
            // try fails before the assignment, referer stays empty. Unless the service is offline,
            // an empty referer later selects the baseline branch, because it contains no
            // "_analyse" and no localhost prefix.
            string referer = "";
            // This is the method's return value. It is set in one place only, when the selected
            // profile entry holds an A3_01_Vermittlernr element, so every other path returns "".
            string vermknr = "";
            try
            {
                #region Rechte ermitteln
                // OperationContext.Current is the WCF context of the call on this thread. Outside
                // a service call it is null, the next statement then throws, and the catch below
                // ends the first stage with no rights granted.
                OperationContext ctx = System.ServiceModel.OperationContext.Current;
                {
                    // The as-cast gives null when the stored property is not an
                    // HttpRequestMessageProperty. The null test below then skips the header and
                    // falls back to the channel address.
                    var httpReq = ctx.IncomingMessageProperties[HttpRequestMessageProperty.Name]
                        as HttpRequestMessageProperty;
                    string _ref = "";
                    // AllKeys.Contains is the LINQ Contains over a string array with the default
                    // comparer, so it finds the key only when it is stored spelled exactly
                    // "Referer".
                    if (httpReq != null && httpReq.Headers.AllKeys.Contains("Referer"))
                    {
                        _ref = httpReq.Headers["Referer"];
                    }
                    if (string.IsNullOrWhiteSpace(_ref))
                    {
                        // Without a usable Referer header, the absolute URI of the service
                        // endpoint takes its place. The path tests below then look at this
                        // service's own URI instead of the calling page.
                        _ref = ctx.Channel.LocalAddress.Uri.ToString();
                    }
                    referer = _ref;

                    // The direktlink command is tested outside the if/else chain below, so its
                    // right can combine with whichever branch of the chain matches.
                    if (_cp.commands != null && _cp.commands.Contains("direktlink"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Schnellbloßstellung_Einblenden, ""));
                    }
                    // The chain below grants at most one branch, the first whose condition holds.
                    // Referer tests use IndexOf with CurrentCultureIgnoreCase, while user tests
                    // use string.Contains, which is ordinal and case-sensitive. A null _user
                    // throws at the first Contains unless this referer test has already matched,
                    // and the catch below absorbs that. A more specific name must come before any
                    // name it contains: "BasisRenteDirektFVB" also contains "BasisRenteDirekt", so
                    // its branch sits earlier.
                    if (_ref.IndexOf("bienemaja/", System.StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        // This referer branch is tested before every user-name branch, so such a
                        // referer wins over any user name. It is the only branch of the chain that
                        // grants LV_Bestand_Statistik_Einblenden, although the baseline grants it
                        // again later.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BIENE_MAJA_EINBLENDEN, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.LV_Bestand_Statistik_Einblenden, ""));
                    }
                    else if (_user.Contains("B_KV_03"))
                    {
                        // A user name containing "B_KV_03" anywhere, for example with a prefix and
                        // a suffix around it, lands here. From this branch on, nearly every branch
                        // adds one product right plus Aktion_Einblenden. The one exception is the
                        // aktionstart branch, which adds a single right.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Zusatz_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BasisRenteDirektFVB"))
                    {
                        // This branch and the SLS branch must stay ahead of the generic branch
                        // further down. For example, "BasisRenteDirektSLS_1" fails the FVB test,
                        // matches the SLS test and never reaches the generic branch, which would
                        // also have matched it.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BasisRenteDirektFVB_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BasisRenteDirektSLS"))
                    {
                        // Same pattern as the FVB branch. Because the chain stops at the first
                        // match, a name containing both "BasisRenteDirektFVB" and
                        // "BasisRenteDirektSLS" gets only the FVB right.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BasisRenteDirektSLS_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BasisRenteUser") || _user.Contains("BasisRenteDirekt"))
                    {
                        // This branch catches "BasisRenteUser" and any name containing
                        // "BasisRenteDirekt" that the two branches above did not claim.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BasisRenteUser_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("ProduktsucheDirekt"))
                    {
                        // The right granted here differs from the baseline's
                        // Produktsuche_Einblenden. The later "Ausblenden" entries and profile
                        // flags only ever remove the baseline right, so they leave this one in
                        // place.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.ProduktsucheDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BUDirekt"))
                    {
                        // "BUKompassDirekt" does not contain "BUDirekt", because "Kompass" sits
                        // between the two parts. A BU compass user therefore passes this test and
                        // reaches its own branch further down.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BU_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("SchwereErkrankungDirekt"))
                    {
                        // The right granted here is separate from the baseline's
                        // Schwere_Erkrankung_Einblenden. The mDreadDisease flag and the server
                        // entries remove only the baseline right.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.SchwereErkrankung_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("PrivatRenteDirekt"))
                    {
                        // Neither "PrivatRenteDirekt" nor "ZulagenRenteDirekt" contains the other,
                        // so the order of these two branches does not change the result.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.PrivatRenteDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("ZulagenRenteDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.ZulagenRenteDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KindervorsorgeDirekt"))
                    {
                        // A "KindervorsorgeDirekt" user gets the same right as the first referer
                        // branch plus Aktion_Einblenden. The referer branch grants
                        // LV_Bestand_Statistik_Einblenden instead of Aktion_Einblenden.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BIENE_MAJA_EINBLENDEN, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KapitaltarifeDirekt"))
                    {
                        // This is separate from the baseline's Kapitaltarife_Einblenden, which the
                        // L_KapitalisierungstarifeAusblenden entry and the mKapital flag can
                        // remove.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KapitaltarifeDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("RisikotarifeDirekt"))
                    {
                        // "RisikotarifeDirekt" is tested by exact-case substring, so a name
                        // written as "risikotarifedirekt" matches no branch of the chain.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Risikotarife_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("PflegeRenteDirekt"))
                    {
                        // "PflegeRenteDirekt" and "PflegeKompassDirekt" do not contain each other,
                        // so each reaches its own branch.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Pflegerente_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BestattungsvorsorgeDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BestattungsvorsorgeDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("LVRisikoVoranfrageDirekt"))
                    {
                        // This user branch is unrelated to the L_RisikovoranfrageAusblenden server
                        // entry, which adds a different right, L_Risiko_Voranfrage, further down.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.LV_Voranfrage_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_ref.IndexOf("serienangebot/", System.StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        // This referer test sits after the user-name tests above. A user name that
                        // matches an earlier branch therefore wins over a referer containing
                        // "serienangebot/".
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Serienangebote_LV_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if ((_ref.IndexOf("aktionstart/", System.StringComparison.CurrentCultureIgnoreCase) > -1) ||
                        (_ref.IndexOf("aktionsstart/", System.StringComparison.CurrentCultureIgnoreCase) > -1) ||
                        _user.Contains("LebenBestandsaktion"))
                    {
                        // Either spelling of the referer path, "aktionstart/" or "aktionsstart/",
                        // or a user name containing "LebenBestandsaktion" selects this branch.
                        // Unlike its neighbours it adds only the search right, without
                        // Aktion_Einblenden.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_LV_Aktionsprogramm_Suchen, ""));
                    }
                    else if (_user.Contains("KundendatenDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KundendatenDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVVollversicherungDirekt"))
                    {
                        // The right name starts with "KVollversicherung", while the user token
                        // tested above is "KVVollversicherungDirekt". The two spellings differ, so
                        // edit them separately.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVollversicherungDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVZusatzversicherungDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVZusatzversicherungDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVProfirechnerZusatzDirekt"))
                    {
                        // "KVProfirechnerZusatzDirekt" is checked after
                        // "KVZusatzversicherungDirekt". Neither contains the other, so both are
                        // reachable.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVProfirechnerZusatzDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVBeihilfeDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVBeihilfeDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVPflegeDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVPflegeDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVAuslandsreiseDirekt"))
                    {
                        // "KundenrechnerAuslandsreiseDirekt" does not contain
                        // "KVAuslandsreiseDirekt", so that user passes this test and reaches its
                        // own branch below.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVAuslandsreiseDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_ref.IndexOf("kv_aktionen/", System.StringComparison.CurrentCultureIgnoreCase) > -1 || 
                        _user.Contains("KVAktionenDirekt"))
                    {
                        // The referer part "kv_aktionen/" is compared ignoring case, while the
                        // user token "KVAktionenDirekt" is compared exactly.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Aktion_Suchen, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KVVoranfrage"))
                    {
                        // A user name containing "KVVoranfrage" gets the right here. Separately,
                        // the "KVVoranfrage" command near the end grants the same right whatever
                        // branch the chain chose.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Voranfrage_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("Brillenversicherung"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Brillenversicherung_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("KundenrechnerAuslandsreiseDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KundenrechnerAuslandsreiseDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("GesPruef"))
                    {
                        // "GesPruef" grants the same right as the "KVgesundheit" command near the
                        // end. One user can get it both ways, which adds a second copy.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Gesundheitsdaten_Pruefen_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVSteuerAnalyseDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVSteuerAnalyseDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVDirektversicherungDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVDirektversicherungDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVPensionskasseDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVPensionskasseDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVUnterstuetzungskasseDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVUnterstuetzungskasseDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVPensionszusageDirekt"))
                    {
                        // "BAVPensionszusageDirekt" is not a substring of
                        // "BAVPensionszusageAuslagerungDirekt", because "Auslagerung" sits in
                        // between. Swapping the order of these two branches therefore changes
                        // nothing.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVPensionszusageDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVPensionszusageAuslagerungDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVPensionszusageAuslagerungDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVGruppenangebotDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVGruppenangebotDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BAVWertkontoDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BAVWertkontoDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("ApoAN"))
                    {
                        // "ApoAN" is a short token. Any user name containing these five exact-case
                        // letters anywhere lands here, unless an earlier branch matched first.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.ApothekenAN_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("ApoAG"))
                    {
                        // Same as the branch above for "ApoAG". A name containing both tokens gets
                        // only the ApoAN right.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.ApothekenAG_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("FirmendatenDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Firmendaten_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("VorsorgeInfo"))
                    {
                        // The token has no "Direkt" suffix, so any user name containing
                        // "VorsorgeInfo" matches, as long as no earlier branch did.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.VorsorgeInfoDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("BUKompassDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BUKompassDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("RentenKompassDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.RentenKompassDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("PflegeKompassDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.PflegeKompassDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("AbgeltungssteuerDirekt"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Abgeltungsteuer_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("Lebensplaner"))
                    {
                        // "Lebensplaner" also has no suffix. The right added here is distinct from
                        // the baseline's L_Lebensplaner_Einblenden.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Lebensplaner_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("Beamtendarlehen"))
                    {
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BeamtendarlehenDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                    else if (_user.Contains("ZentatorFortsetzenDirekt"))
                    {
                        // This is the last branch. A user and referer that match nothing in the
                        // chain leave this stage with at most the direktlink right.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.ZentatorFortsetzenDirekt_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Aktion_Einblenden, ""));
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception in the first stage ends it early. Rights added before the failure
                // stay in the list and the rest of the chain is skipped. Execution stops here only
                // when a debugger is attached; otherwise the login continues.
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

            // Offline, the referer from the header is replaced with a fixed client path. That path
            // contains neither "/modul_" nor "_analyse" and does not start with the localhost
            // prefix, so offline logins always take the baseline branch below.
            if (!ConfigCollection.isonline)
            {
                referer = @"/Navigation/ClientBin/Dialyse.xap?";
            }
            
            try
            {
                // -- AccountName fuer Logging merken
                
                try
                    {
                    // Environment.UserDomainName and Environment.UserName describe the Windows
                    // account the service code runs as, not the client's login. For example,
                    // domain "CORP" and user "svc" give "CORP\svc".
                    _ret.data.AccountName = System.Environment.UserDomainName + @"\";
                }
                catch
                    {
                         // If reading the domain throws, the prefix becomes empty and AccountName
                         // ends up as the bare user name.
                         _ret.data.AccountName = "";
                }
                
                _ret.data.AccountName = _ret.data.AccountName + System.Environment.UserName;
            }
            catch (Exception)
            {
                // If reading UserName throws, AccountName keeps only the prefix set above: the
                // domain plus a backslash, or "".
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

            // The block below runs unless the referer contains all three of "/modul_", "_bav" and
            // "_analyse", each compared ignoring case. Only that case reaches the final else,
            // which grants just Info_In_Arbeit. For example, ".../Modul_BAV_Analyse.xap" goes to
            // that else, while ".../modul_kv_analyse.xap" lacks "_bav" and enters here.
            if (referer.IndexOf("/modul_", System.StringComparison.CurrentCultureIgnoreCase) == -1 ||
                referer.IndexOf("_bav", System.StringComparison.CurrentCultureIgnoreCase) == -1 ||
                referer.IndexOf("_analyse", System.StringComparison.CurrentCultureIgnoreCase) == -1)
            {
                // A referer containing "_analyse" that reaches this point gets only
                // Berechnung_Einblenden from this block and none of the baseline. The profile and
                // server stages below still run on that short list, so their removals find little
                // to remove.
                if (referer.IndexOf("_analyse", System.StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Berechnung_Einblenden, ""));
                }
                else
                {
                    // StartsWith(string) compares culture-sensitively and case-sensitively, so
                    // only a referer beginning with exactly this local prefix gets the extended
                    // set. Many of these rights are added again by the baseline below, so such
                    // logins hold duplicate entries. The later removals drop every copy.
                    if (referer.StartsWith("http://localhost/Dialyse"))
                    {
                        // These additions are made without presence checks. Duplicates with the
                        // baseline, such as Produktsuche_Einblenden or
                        // Bav_Pensionszusage_Einblenden, stay in the list unless a removal deletes
                        // them.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Dokumente_einsehen, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Analyse_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_RuecktrittsgeldtabelleGeladen, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.HK_allgemein, ""));
                        // L_Admin_Aktionsprogramm comes only from this localhost set or from the
                        // L_AktionsverwaltungEinblenden server entry.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Admin_Aktionsprogramm, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KMaV_allgemein_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KVollversicherung_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KZusatzversicherung_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVProfirechner_gross, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KVBeihilfe_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KundenrechnerPflege_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kundenrechner_Auslandsreise, ""));
                        // KV_Telematik_Einblenden (a few lines below) and HK_allgemein (above) are
                        // not in the baseline. Outside this localhost set they come only from the
                        // "KV_Erlaubt" and "L_SterbegeldVersicherungErlaubt" server entries.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Direktversicherung_bestaerken_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Produktsuche_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Unterstuetzungskasse_bestaerken_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.bAV_allgemein, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Telematik_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Disclaimer_akutelisieren, ""));
                        // Analyse_einsehen is not in the baseline. Other logins get it only from
                        // the "EntwicklerSicht" or "KV_NormriskErgebnisse" server entries.
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Analyse_einsehen, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.AbgeltungsrechnerEinblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Mathematische_Funktionen_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_SerienangeboteLV_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bausparen_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Basis2Aktion_LV_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.FastViewer_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Serienabschluss_Telematik_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Lebensplaner_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Vorabanfrage_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_bestaerken_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.GruppenangebotBav_Bestaetigung_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Aktionsprogramm_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Apotheken_AN_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Apotheken_AG_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.bAV_NpkMitarbeitertarif_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Wertkonto_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Basisrente_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Rentenkompass_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_ZulagenRente_Einblenden, ""));
                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Lebensalter_Rechner_Einblenden, ""));
                    }
                    // -- ACHTUNG: Fuer Basisrente auch bei Freigabe von Angeboten BAV-Rechte freischalten!
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.LV_Bestand_Statistik_Einblenden, ""));
                    // From here on is the baseline for every referer without "_analyse". It grants
                    // almost every product screen, and the later stages mostly narrow it. A right
                    // missing from this list, such as Kundenrechner or bAV_Kapitalisierungstarife,
                    // can only come from a matching server entry.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.V_MasterFile, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Uebersicht_Detailberechnung_Einblenden, ""));
                    // Bav_Direktversicherung_Einblenden can be removed by the
                    // Bav_DirektversicherungAusblenden server entry or by the mDirekt profile
                    // flag.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Direktversicherung_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Beratungsdokumentation_erstellen, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionskasse_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_bestaerken_Einblenden, ""));
                    // Bav_Pensionszusage_Auslagerung_Einblenden is opt-in. The profile stage
                    // removes it unless the server list contains
                    // Bav_Auslagerung_PensionszusageEinblenden. When no Kennung is found it is
                    // removed too, but it is kept when no profile is selected at all.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Unterstuetzungskasse_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Berufsunfaehigkeit_neu_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Schwere_Erkrankung_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.PrivatRente_Einblenden, ""));
                    // L_ZulagenRente_Einblenden and Pflege_Rente_Einblenden (a few lines below)
                    // are opt-in as well. They are removed on every profile path unless the server
                    // list names their Einblenden entries, including the path where no profile is
                    // selected.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_ZulagenRente_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Basisrente_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KindervorsorgeEinblenden, ""));
                    // Kapitalverwaltung_Einsehen and Kapitaltarife_Einblenden (a few lines below)
                    // are distinct rights. The first is removed by L_KapitalAusblenden or
                    // mLebenKapital, the second by L_KapitalisierungstarifeAusblenden or mKapital.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kapitalverwaltung_Einsehen, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Risiko_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Pflege_Rente_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bestattungsvorsorge_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kapitaltarife_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Rentenkompass_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Pflegekompass_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Lebensplaner_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Vorsorgeinfo_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bukompass_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Produktsuche_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_SerienangeboteLV_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Auslandkrankenversicherung_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_PP_KV_Pflege_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KVollversicherung_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KMaV_allgemein_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KZusatzversicherung_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KVProfirechner_gross, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_KVBeihilfe_Einblenden, ""));
                    // KV_Aktionen_Einblenden can be removed by KV_AktionAusblenden or mAktionenKV.
                    // It can be added back by a later BestandsaktionEinblenden server entry.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Aktionen_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bausparen_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Basis2Aktion_LV_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.FastViewer_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Beamtendarlehen_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.AbgeltungsrechnerEinblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Mathematische_Funktionen_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Vorabanfrage_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Wertkonto_Einblenden, ""));
                    // Auftrag_Formeln is removed by the literal server entry
                    // "AntraegeSendenAusblenden" or by the mAntragsversand flag.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Auftrag_Formeln, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Dokumente_Unterschrift_Smartphone_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Dokumente_Support_Einblenden, ""));
                    // V_Dokumente_Einblenden, N_Newsanzeige_einblenden and Videoanzeige_einblenden
                    // (the next two lines) have no server entry that hides them. Only the mDOKnet,
                    // mNews and mVideos profile flags remove them.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.V_Dokumente_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.N_Newsanzeige_einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Videoanzeige_einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Lebensalter_Rechner_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kundendaten_LV_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Firmendaten_Einblenden, ""));
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kundendatenbank_LV_Einblenden, ""));
                    // The offline download entry has no profile flag. Only the
                    // Navigationseintrag_OfflineDownload_Ausblenden server entry removes it.
                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Navigationseintrag_OfflineDownload_Einblenden, ""));
                }
                try
                {
                    // The credentials themselves are never written. The log shows "***" when
                    // UserCreds is set and an empty string when it is null.
                    ConfigCollection.Log(ConfigCollection.Log_severity.info, 0, "Service1.Login", @"cp.UserCreds=" + (_cp.UserCreds == null ? "" : "***"));
                    // -- Mit Fremdprofil laden oder aktuellem Profil?
                    string SelectedProfil = _cp.SelctProfile;
                    // SelctProfile names the profile whose entry is looked up in
                    // CompleteProfileData below. Whitespace or null means no profile is selected.
                    ConfigCollection.Log(ConfigCollection.Log_severity.info, 0, "Service1.Login", @"SelectedProfil=" + SelectedProfil);
                    
                    // Both a profile name and the packed profile text are needed. Otherwise the
                    // else at the end of this block removes two opt-in rights and skips the server
                    // and flag stages.
                    if (!string.IsNullOrWhiteSpace(SelectedProfil) && _cp.CompleteProfileData != null)
                    {
                        // Entries are separated by the literal "|#|" and empty pieces are dropped.
                        // For example, "<a/>|#||#|<b/>" yields two entries. Split never returns
                        // null, so the null test below always passes.
                        string[] array = _cp.CompleteProfileData.Split(new string[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries);
                        string nldDat = "";
                        // The log records the user and the number of profile entries found in the
                        // packed text.
                        ConfigCollection.Log(ConfigCollection.Log_severity.info, 0, "Service1.Login", @"getNlds(cp, user, user) " + _user + "=>" + (array == null ? ">null>" : array.Length.ToString()));

                        if (array != null)
                        {
                            foreach (string Profildata in array)
                            {
                                // The profile name is matched as text inside the entry, not by
                                // parsing XML, so "&" is escaped the way XML text would store it.
                                // Profile "A & B" is searched as "<A1_01_Bezeichnung>A &amp;
                                // B</A1_01_Bezeichnung>". Other characters such as "<" are not
                                // escaped, and the first entry containing the tag wins.
                                if (Profildata.Contains("<A1_01_Bezeichnung>" + SelectedProfil.Replace("&", "&amp;") + "</A1_01_Bezeichnung>"))
                                {
                                    nldDat = Profildata;
                                    break;
                                }
                            }
                        }
                        ConfigCollection.Log(ConfigCollection.Log_severity.info, 0, "Service1.Login", @"nldDat=" + nldDat);
                        // When no entry matches, nldDat stays empty and nothing more happens in
                        // this block: no server lookup, no opt-in removals and no flag checks.
                        if (!string.IsNullOrWhiteSpace(nldDat))
                        {
                            // [^<]* captures everything up to the next "<". For example,
                            // "<A3_01_Vermittlernr>12345</A3_01_Vermittlernr>" yields "12345".
                            // Only the first occurrence is used, and an empty element yields "".
                            Regex regex = new Regex(@"\<A3_01_Vermittlernr\>(?<agt>[^<]*)\</A3_01_Vermittlernr\>");
                            Match m = regex.Match(nldDat);
                            if (m.Success)
                            {
                                vermknr = m.Groups["agt"].Value;
                            }
                            
                            // The A3_06_Kennung value decides whether the server lookup happens at
                            // all. Without it, the else below applies the opt-in removals directly
                            // and the flag stage still runs.
                            Regex regexKenn = new Regex(@"\<A3_06_Kennung\>(?<kenn>[^<]*)\</A3_06_Kennung\>");
                            Match mKen = regexKenn.Match(nldDat);
                            if (mKen.Success)
                            {
                                // The captured Kennung, possibly "", is passed unchanged to
                                // getTarifeRechte and logged.
                                string abrarten_kennung = mKen.Groups["kenn"].Value;
                                ConfigCollection.Log(ConfigCollection.Log_severity.info, 0, "Service1.Login", @"kenn=" + abrarten_kennung);

                                // The list starts empty, so a failed lookup behaves like a server
                                // that returned no entries.
                                List<string> tarifeRechte = new List<string>();
                                try
                                {
                                    // The lookup address is built from the first base address of
                                    // the current service host. The Berechtigung service is
                                    // therefore looked for in the same folder structure as this
                                    // service.
                                    var addr = System.ServiceModel.OperationContext.Current.Host.BaseAddresses[0];
                                    // The pattern matches a path with exactly one folder before
                                    // the last segment. "/app/Service1.svc" captures "app";
                                    // "/a/b/Service1.svc" does not match, which leaves the folder
                                    // empty.
                                    Regex theReg = new Regex(@"^/(?<PART>[^/]*)/[^/]*$");
                                    Match theMatch = theReg.Match(addr.AbsolutePath);
                                    string LetztesVerzeichnis = "";
                                    // An application at the root of its site (Service1.svc without a folder) has its
                                    // Berechtigung folder at the root too.
                                    if (theMatch.Success)
                                    {
                                        // Groups[1] is the named group PART, since named groups
                                        // are numbered after unnamed ones and there are no unnamed
                                        // ones here. Captures[0] is its single capture.
                                        LetztesVerzeichnis = "/" + theMatch.Groups[1].Captures[0].Value;
                                    }
                                    using (BereClient client = new BereClient(new System.ServiceModel.EndpointAddress((ConfigCollection.isonline ? ConfigCollection.PrivateServiceBaseUrl : "http://" + addr.Authority) + LetztesVerzeichnis + "/Berechtigung/Service_Berechtigung.svc")))
                                    {
                                        client.Open();
                                        // The entries are plain strings. The checks below compare
                                        // them with BT_Tarifezugriff constants or with literals.
                                        tarifeRechte = client.getTarifeRechte(abrarten_kennung);
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any failure while building the address, opening the client
                                    // or calling it leaves tarifeRechte empty. The three opt-in
                                    // rights below are then removed and no entry-driven changes
                                    // happen.
                                    if (Debugger.IsAttached)
                                        Debugger.Break();
                                }
                                #region tarifeRechte IF Bloecke
                                // These three baseline rights are opt-in. Each is kept only if the
                                // server list contains its matching BT_Tarifezugriff entry,
                                // compared with ==.
                                if (!tarifeRechte.Any(_x => _x == BT_Tarifezugriff.L_ZulagenRenteEinblenden))
                                {
                                    // ToList copies the matches first, because removing from a
                                    // List<T> while enumerating it throws
                                    // InvalidOperationException. Each Remove then deletes one
                                    // equal tuple, so every duplicate of the right goes.
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_ZulagenRente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                if (!tarifeRechte.Any(_x => _x == BT_Tarifezugriff.L_PflegeRenteEinblenden))
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Pflege_Rente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                if (!tarifeRechte.Any(_x => _x == BT_Tarifezugriff.Bav_Auslagerung_PensionszusageEinblenden))
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // Each server entry is recorded and then tested against every
                                // check below, in list order, so a later entry can undo an earlier
                                // one. For example, a KV_VollZusatzAusblenden entry followed by
                                // "KV_ZusatzversicherungErlaubt" removes KMaV_allgemein_Einblenden
                                // and then adds it back. The reverse order leaves it removed.
                                tarifeRechte.ForEach(x =>
                                {
                                    // The entry text stored as Item2 is what the test at the start
                                    // of the flag stage inspects for an "Ausblenden" suffix.
                                    // Adding it here for every entry is what lets one hiding entry
                                    // switch off the whole flag stage.
                                    _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.BENUTZER_EINSCHRAENKUNG_NEU, x));
                                    ConfigCollection.Log(ConfigCollection.Log_severity.info, 0, "Service1.Login", @"bere=" + x);

                                    #region tarifeRechte Detail-IFs
                                    // Most checks compare with == (ordinal, case-sensitive). A
                                    // constant named ...Ausblenden removes every copy of one
                                    // baseline right, and one named ...Einblenden or ...Erlaubt
                                    // adds a right once, if it is missing.
                                    if (x == BT_Tarifezugriff.Bav_DirektversicherungAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Direktversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.Bav_PensionskasseAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionskasse_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    // KVProfirechner_gross is removed by either
                                    // KV_ProfiRechnerZusatzAusblenden or
                                    // KV_ZusatzKompaktAusblenden, and by the mZusatzKompakt flag.
                                    if (x == BT_Tarifezugriff.KV_ProfiRechnerZusatzAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.KVProfirechner_gross).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.Bav_PensionszusageAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionszusage_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y)); 
                                    }
                                    if (x == BT_Tarifezugriff.Bav_UnterstuetzungskasseAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Unterstuetzungskasse_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    // Removing Bav_Uebersicht_Detailberechnung_Einblenden here
                                    // hides the same right that the mSteuerSV profile flag
                                    // controls.
                                    if (x == BT_Tarifezugriff.Bav_AnalyseAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Uebersicht_Detailberechnung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }

                                    // This literal entry adds Fortfahren_Verifikation_Dokumente
                                    // without a presence check. The four rights below it are added
                                    // only when missing, so repeated entries do not duplicate
                                    // them.
                                    if (x == "EntwicklerSicht")
                                    {
                                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Fortfahren_Verifikation_Dokumente, ""));
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Analyse_einsehen))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Analyse_einsehen, ""));
                                        }
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Disclaimer_akutelisieren))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Disclaimer_akutelisieren, ""));
                                        }
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.KundenrechnerPflege_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KundenrechnerPflege_Einblenden, ""));
                                        }
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Kundenrechner_Auslandsreise))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kundenrechner_Auslandsreise, ""));
                                        }
                                    }
                                    // Kundenrechner is not in any base list. This entry is its
                                    // only source in the method.
                                    if (x == BT_Tarifezugriff.KundenrechnerEinblenden)
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Kundenrechner))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kundenrechner, ""));
                                        }
                                    }
                                    // The literal "KV_NormriskErgebnisse" grants Analyse_einsehen.
                                    // The baseline lacks that right, and only localhost referers
                                    // get it from the start.
                                    if (x == "KV_NormriskErgebnisse")
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Analyse_einsehen))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Analyse_einsehen, ""));
                                        }
                                    }
                                    if (x == BT_Tarifezugriff.KV_AuslandsreiseAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_Auslandkrankenversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.KV_BeihilfeAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KVBeihilfe_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.KV_PflegerechnerAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_PP_KV_Pflege_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    // One entry removes all three KV full and supplementary
                                    // rights. A later "KV_ZusatzversicherungErlaubt" entry adds
                                    // back only KMaV_allgemein_Einblenden.
                                    if (x == BT_Tarifezugriff.KV_VollZusatzAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.KMaV_allgemein_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KVollversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KZusatzversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.KV_ZusatzKompaktAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.KVProfirechner_gross).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_AktionsprogrammAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_Aktionsprogramm_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_BasisrenteAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Basisrente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_BerufsunfaehigkeitAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Berufsunfaehigkeit_neu_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.Navigationseintrag_OfflineDownload_Ausblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Navigationseintrag_OfflineDownload_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_SchwereErkrankungAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Schwere_Erkrankung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.Dokumente_SupportAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Dokumente_Support_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.Dokumente_UnterschriftSmartPhoneAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Dokumente_Unterschrift_Smartphone_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_BestattungsvorsorgeAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bestattungsvorsorge_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_BieneMajaAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KindervorsorgeEinblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_PrivatrenteAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.PrivatRente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_RentenkompassAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Rentenkompass_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_RisikoAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Risiko_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_KapitalAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Kapitalverwaltung_Einsehen).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_KapitalisierungstarifeAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Kapitaltarife_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.VorsorgeInfoAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Vorsorgeinfo_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }

                                    if (x == BT_Tarifezugriff.KV_AktionAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.KV_Aktionen_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }

                                    if (x == BT_Tarifezugriff.L_BukompassAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bukompass_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    if (x == BT_Tarifezugriff.L_TarifeingabeAusblenden)
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Produktsuche_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    // The literal "AntraegeSendenAusblenden" has the same effect
                                    // as a false mAntragsversand flag.
                                    if (x == "AntraegeSendenAusblenden")
                                    {
                                        _ret.data.rights.Where(y => y.Item1 == sec_Rights.Auftrag_Formeln).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    }
                                    // HK_allgemein is otherwise granted only by the localhost set.
                                    // This literal entry grants it once for other referers.
                                    if (x == "L_SterbegeldVersicherungErlaubt")
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.HK_allgemein))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.HK_allgemein, ""));
                                        }
                                    }
                                    // KV_Aktionen_Einblenden is in the baseline. This addition
                                    // matters when the "_analyse" branch skipped the baseline or
                                    // an earlier KV_AktionAusblenden entry removed it.
                                    if (x == BT_Tarifezugriff.BestandsaktionEinblenden)
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.KV_Aktionen_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Aktionen_Einblenden, ""));
                                        }
                                    }
                                    // This is the same constant as the opt-in test before the
                                    // loop. Since the right survived that test, this addition only
                                    // matters when the baseline was skipped.
                                    if (x == BT_Tarifezugriff.Bav_Auslagerung_PensionszusageEinblenden)
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden, ""));
                                        }
                                    }
                                    if (x == BT_Tarifezugriff.V_NICE_Einblenden)
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.VNice_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.VNice_Einblenden, ""));
                                        }
                                    }
                                    // This and several checks below compare with
                                    // CurrentCultureIgnoreCase, so
                                    // "bav_npkmitarbeitertarifeinblenden" also matches. The ==
                                    // checks require exact case.
                                    if (x.Equals("bAV_NpkMitarbeitertarifEinblenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.bAV_NpkMitarbeitertarif_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.bAV_NpkMitarbeitertarif_Einblenden, ""));
                                        }
                                    }

                                    // L_Admin_Aktionsprogramm otherwise comes only from the
                                    // localhost set, so this entry is how other logins get it.
                                    if (x == BT_Tarifezugriff.L_AktionsverwaltungEinblenden)
                                    {
                                        if (!_ret.data.rights.Any(ritem => ritem.Item1 == sec_Rights.L_Admin_Aktionsprogramm))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Admin_Aktionsprogramm, ""));
                                        }
                                    }

                                    if (x == "KV_ZusatzversicherungErlaubt")
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.KMaV_allgemein_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KMaV_allgemein_Einblenden, ""));
                                        }
                                    }

                                    // Either the constant or the literal "AnalyseErlaubt" grants
                                    // Analyse_Einblenden. It is added once, even if both are
                                    // listed.
                                    if (x == BT_Tarifezugriff.AnalyseEinblenden || x == "AnalyseErlaubt")
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.Analyse_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Analyse_Einblenden, ""));
                                        }
                                    }

                                    if (x == BT_Tarifezugriff.Bav_AnalyseAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Bav_Uebersicht_Detailberechnung_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }

                                    #region authDat
                                    // The pharmacy employee and employer rights are independent.
                                    // Each entry removes only its own right, matching the separate
                                    // ApoAN and ApoAG branches of the first stage.
                                    if (x == BT_Tarifezugriff.Bav_ApothekenArbeitnehmerAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Apotheken_AN_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.Bav_ApothekenArbeitgeberAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Apotheken_AG_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.bAV_Wertkonto_Ausblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Bav_Wertkonto_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    // One entry removes two rights: the same pair the
                                    // mGruppenangebotBav profile flag removes.
                                    if (x == BT_Tarifezugriff.Bav_GruppenangebotAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Bav_Pensionszusage_bestaerken_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.GruppenangebotBav_Bestaetigung_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    // bAV_Kapitalisierungstarife is in no base list. This entry is
                                    // its only source.
                                    if (x == BT_Tarifezugriff.baV_Kapitalisierungstarife_Einblenden)
                                    {
                                        if (!_ret.data.rights.Any(ritem => ritem.Item1 == sec_Rights.bAV_Kapitalisierungstarife))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.bAV_Kapitalisierungstarife, ""));
                                        }
                                    }
                                    if (x == BT_Tarifezugriff.Bav_DirektversicherungAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Bav_Direktversicherung_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    // L_Vorabanfrage_Einblenden can also be removed by the
                                    // mVorabanfrage flag, but the flag only applies when no entry
                                    // ends in "Ausblenden".
                                    if (x == BT_Tarifezugriff.L_VorabanfrageAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.L_Vorabanfrage_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.V_FastViewerAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.FastViewer_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.V_Basis2AktionLebenAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Basis2Aktion_LV_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.V_AbgeltungsrechnerAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.AbgeltungsrechnerEinblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.V_MathematischeFunktionenAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Mathematische_Funktionen_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.F_BausparenAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Bausparen_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.F_BeamtendarlehenAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Beamtendarlehen_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.L_SerienangebotAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.L_SerienangeboteLV_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.L_LebensplanerAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.L_Lebensplaner_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.Kompass_PflegegeldAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Pflegekompass_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }

                                    // "bAV_erlaubt" in any case grants bAV_allgemein. Outside this
                                    // entry only the localhost set provides it.
                                    if (x.Equals("bAV_erlaubt", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.bAV_allgemein))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.bAV_allgemein, ""));
                                        }
                                    }
                                    if (x.Equals("KV_Erlaubt", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.KV_Telematik_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Telematik_Einblenden, ""));
                                        }
                                    }

                                    // These five literal entries add the matching WF_Reiter right
                                    // rather than removing a right.
                                    if (x.Equals("WorkflowschrittAusgabeAusblenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.WF_Reiter_OnlineVertrieb))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.WF_Reiter_OnlineVertrieb, ""));
                                        }
                                    }
                                    if (x.Equals("WorkflowschrittGesundheitAusblenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.WF_Reiter_Gesundheit))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.WF_Reiter_Gesundheit, ""));
                                        }
                                    }
                                    if (x.Equals("WorkflowschrittAntragAusblenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.WF_Reiter_Antrag))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.WF_Reiter_Antrag, ""));
                                        }
                                    }
                                    if (x.Equals("WorkflowschrittAbschlussAusblenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.WF_Reiter_Abschluss))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.WF_Reiter_Abschluss, ""));
                                        }
                                    }
                                    if (x.Equals("WorkflowschrittEinstellungenAusblenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.WF_Reiter_Einstellungen))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.WF_Reiter_Einstellungen, ""));
                                        }
                                    }

                                    // Trim is applied only in these two checks. An entry padded
                                    // with spaces matches here but fails every other comparison.
                                    if (x.Trim().Equals("BenutzerverwaltungGesperrt", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.B_gesperrt))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.B_gesperrt, ""));
                                        }
                                    }
                                    if (x.Trim().Equals("NeutraleIntroseiteVerwenden", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.N_Intro_seite_verwenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.N_Intro_seite_verwenden, ""));
                                        }
                                    }
                                    #endregion

                                    if (x == BT_Tarifezugriff.LebensalterRechnerAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Lebensalter_Rechner_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    // This constant adds L_Risiko_Voranfrage instead of removing a
                                    // right, and without a presence check. The same entry listed
                                    // twice adds it twice.
                                    if (x == BT_Tarifezugriff.L_RisikovoranfrageAusblenden)
                                    {
                                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.L_Risiko_Voranfrage, ""));
                                    }
                                    // This is added without a presence check, so a repeated entry
                                    // duplicates the right.
                                    if (x == BT_Tarifezugriff.CalneDex_Administration_Einblenden)
                                    {
                                        _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.CalneDex_Administration_Einblenden, ""));
                                    }

                                    // This is a substring test. Any entry containing the literal
                                    // anywhere grants FG_Finanz_Einblenden, once.
                                    if (x.Contains(@"TelviVia"))
                                    {
                                        if (!_ret.data.rights.Any(_right => _right.Item1 == sec_Rights.FG_Finanz_Einblenden))
                                        {
                                            _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.FG_Finanz_Einblenden, ""));
                                        }
                                    }
                                    if (x == BT_Tarifezugriff.Navigationseintrag_OfflineDownload_Ausblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Navigationseintrag_OfflineDownload_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    // The customer and company data rights (this and the next
                                    // check) can also be removed by the mKundendaten and
                                    // mFirmendaten flags.
                                    if (x == BT_Tarifezugriff.L_KundendatenAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Kundendaten_LV_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    if (x == BT_Tarifezugriff.bAV_FirmendatenAusblenden)
                                    {
                                        _ret.data.rights.Where(i => i.Item1 == sec_Rights.Bav_Firmendaten_Einblenden).ToList().ForEach(i => _ret.data.rights.Remove(i));
                                    }
                                    #endregion
                                });
                                #endregion
                            }
                            else
                            {
                                // With no A3_06_Kennung in the entry, the three opt-in rights are
                                // removed as if the server list were empty. The flag stage below
                                // still runs.
                                _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_ZulagenRente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                _ret.data.rights.Where(y => y.Item1 == sec_Rights.Pflege_Rente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                            }
                            
                            // The flag stage runs only when no stored server entry ends with
                            // "Ausblenden", using EndsWith, which is culture-sensitive and
                            // case-sensitive. Without a Kennung, or after a failed lookup, no
                            // entries are stored, so the flags apply. A single entry ending in
                            // "Ausblenden" skips every flag below.
                            if (!_ret.data.rights.Any(x => x.Item1 == sec_Rights.BENUTZER_EINSCHRAENKUNG_NEU && x.Item2.EndsWith("Ausblenden")))
                            {
                                // getdar starts as true. Each flag below is parsed into it, and
                                // the mapped right is removed when it ends up false. An absent
                                // first flag keeps it true.
                                bool getdar = true;

                                // Each flag is a simple element such as
                                // "<mDOKnet>false</mDOKnet>". [^<]* takes its text up to the next
                                // "<".
                                Regex regexdok = new Regex(@"\<mDOKnet\>(?<option>[^<]*)\</mDOKnet\>");
                                Match mdok = regexdok.Match(nldDat);
                                if (mdok.Success)
                                {
                                    // bool.TryParse accepts "true" or "false" in any letter case,
                                    // with surrounding whitespace. Any other text, including "0"
                                    // or "", makes it return false and sets getdar to false, so
                                    // the right is removed.
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.V_Dokumente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexnews = new Regex(@"\<mNews\>(?<option>[^<]*)\</mNews\>");
                                // The Match variable mdok is reused for every flag, and getdar is
                                // shared across all of them.
                                mdok = regexnews.Match(nldDat);
                                    if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.N_Newsanzeige_einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexvideo = new Regex(@"\<mVideos\>(?<option>[^<]*)\</mVideos\>");
                                mdok = regexvideo.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Videoanzeige_einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexsupport = new Regex(@"\<mSupport\>(?<option>[^<]*)\</mSupport\>");
                                mdok = regexsupport.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Dokumente_Support_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexphone = new Regex(@"\<mPhone\>(?<option>[^<]*)\</mPhone\>");
                                mdok = regexphone.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Dokumente_Unterschrift_Smartphone_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexvorsorge = new Regex(@"\<mVorsorge\>(?<option>[^<]*)\</mVorsorge\>");
                                mdok = regexvorsorge.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Vorsorgeinfo_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                // The tag name and the right name differ here: mKomAVorsorge
                                // controls Rentenkompass_Einblenden.
                                Regex regexkomvorsorge = new Regex(@"\<mKomAVorsorge\>(?<option>[^<]*)\</mKomAVorsorge\>");
                                mdok = regexkomvorsorge.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Rentenkompass_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexkompcare = new Regex(@"\<mPflegeKompass\>(?<option>[^<]*)\</mPflegeKompass\>");
                                mdok = regexkompcare.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Pflegekompass_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                // mKomAKraft controls Bukompass_Einblenden, the same right the
                                // L_BukompassAusblenden server entry removes.
                                Regex regexkomakraft = new Regex(@"\<mKomAKraft\>(?<option>[^<]*)\</mKomAKraft\>");
                                mdok = regexkomakraft.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bukompass_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexabgelt = new Regex(@"\<mAbgelt\>(?<option>[^<]*)\</mAbgelt\>");
                                mdok = regexabgelt.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.AbgeltungsrechnerEinblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexlebensplaner = new Regex(@"\<mLebensplaner\>(?<option>[^<]*)\</mLebensplaner\>");
                                mdok = regexlebensplaner.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_Lebensplaner_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexwieAlt = new Regex(@"\<mWieAltWerdenSie\>(?<option>[^<]*)\</mWieAltWerdenSie\>");
                                mdok = regexwieAlt.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Lebensalter_Rechner_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexprodsuche = new Regex(@"\<mProduktsuche\>(?<option>[^<]*)\</mProduktsuche\>");
                                mdok = regexprodsuche.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Produktsuche_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                // This flag and the next one remove the customer calculator rights
                                // that only the localhost set grants, so for other referers they
                                // find nothing to remove.
                                Regex regexres102 = new Regex(@"\<mKundenrechnerAuslandsreise\>(?<option>[^<]*)\</mKundenrechnerAuslandsreise\>");
                                mdok = regexres102.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Kundenrechner_Auslandsreise).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                                
                                Regex regexres116 = new Regex(@"\<mKundenrechnerPflege\>(?<option>[^<]*)\</mKundenrechnerPflege\>");
                                mdok = regexres116.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.KundenrechnerPflege_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexbu = new Regex(@"\<mBU\>(?<option>[^<]*)\</mBU\>");
                                mdok = regexbu.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Berufsunfaehigkeit_neu_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // mDreadDisease controls Schwere_Erkrankung_Einblenden.
                                Regex regexdread = new Regex(@"\<mDreadDisease\>(?<option>[^<]*)\</mDreadDisease\>");
                                mdok = regexdread.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Schwere_Erkrankung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexprivatrente = new Regex(@"\<mPrivatRente\>(?<option>[^<]*)\</mPrivatRente\>");
                                mdok = regexprivatrente.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.PrivatRente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexzulagenrente = new Regex(@"\<mZulagenRente\>(?<option>[^<]*)\</mZulagenRente\>");
                                mdok = regexzulagenrente.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_ZulagenRente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexbasisrente = new Regex(@"\<mBasisRente\>(?<option>[^<]*)\</mBasisRente\>");
                                mdok = regexbasisrente.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Basisrente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexkindervorsorge = new Regex(@"\<mKinderVorsorge\>(?<option>[^<]*)\</mKinderVorsorge\>");
                                mdok = regexkindervorsorge.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KindervorsorgeEinblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexrisiko = new Regex(@"\<mRisiko\>(?<option>[^<]*)\</mRisiko\>");
                                mdok = regexrisiko.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Risiko_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // mLebenKapital removes Kapitalverwaltung_Einsehen, while mKapital
                                // further down removes Kapitaltarife_Einblenden. Do not confuse
                                // the two.
                                Regex regexlebenkapital = new Regex(@"\<mLebenKapital\>(?<option>[^<]*)\</mLebenKapital\>");
                                mdok = regexlebenkapital.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Kapitalverwaltung_Einsehen).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexpflegerente = new Regex(@"\<mPflegeRente\>(?<option>[^<]*)\</mPflegeRente\>");
                                mdok = regexpflegerente.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Pflege_Rente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexbestattung = new Regex(@"\<mBestattung\>(?<option>[^<]*)\</mBestattung\>");
                                mdok = regexbestattung.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bestattungsvorsorge_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexkapital = new Regex(@"\<mKapital\>(?<option>[^<]*)\</mKapital\>");
                                mdok = regexkapital.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Kapitaltarife_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexaktionenlv = new Regex(@"\<mAktionenLV\>(?<option>[^<]*)\</mAktionenLV\>");
                                mdok = regexaktionenlv.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_Aktionsprogramm_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexserienangebote = new Regex(@"\<mSerienangeboteLV\>(?<option>[^<]*)\</mSerienangeboteLV\>");
                                mdok = regexserienangebote.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_SerienangeboteLV_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexvorabanfrage = new Regex(@"\<mVorabanfrage\>(?<option>[^<]*)\</mVorabanfrage\>");
                                mdok = regexvorabanfrage.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_Vorabanfrage_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres18 = new Regex(@"\<mKVVoll\>(?<option>[^<]*)\</mKVVoll\>");
                                mdok = regexres18.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KVollversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres19 = new Regex(@"\<mKVZusatz\>(?<option>[^<]*)\</mKVZusatz\>");
                                mdok = regexres19.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KZusatzversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // mZusatzKompakt removes KVProfirechner_gross, the same right two
                                // different server entries remove.
                                Regex regexres20 = new Regex(@"\<mZusatzKompakt\>(?<option>[^<]*)\</mZusatzKompakt\>");
                                mdok = regexres20.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.KVProfirechner_gross).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres21 = new Regex(@"\<mBeihilfe\>(?<option>[^<]*)\</mBeihilfe\>");
                                mdok = regexres21.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_KVBeihilfe_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres22 = new Regex(@"\<mPflege\>(?<option>[^<]*)\</mPflege\>");
                                mdok = regexres22.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_PP_KV_Pflege_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres33 = new Regex(@"\<mAusland\>(?<option>[^<]*)\</mAusland\>");
                                mdok = regexres33.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_Auslandkrankenversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres22a = new Regex(@"\<mAktionenKV\>(?<option>[^<]*)\</mAktionenKV\>");
                                mdok = regexres22a.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.KV_Aktionen_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres22b = new Regex(@"\<mBausparen\>(?<option>[^<]*)\</mBausparen\>");
                                mdok = regexres22b.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bausparen_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres22c = new Regex(@"\<mBeamtendarlehen\>(?<option>[^<]*)\</mBeamtendarlehen\>");
                                mdok = regexres22c.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Beamtendarlehen_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres22d = new Regex(@"\<mKundendaten\>(?<option>[^<]*)\</mKundendaten\>");
                                mdok = regexres22d.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Kundendaten_LV_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres22e = new Regex(@"\<mFirmendaten\>(?<option>[^<]*)\</mFirmendaten\>");
                                mdok = regexres22e.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Firmendaten_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // mSteuerSV controls Bav_Uebersicht_Detailberechnung_Einblenden,
                                // the same right as the Bav_AnalyseAusblenden entry.
                                Regex regexres23 = new Regex(@"\<mSteuerSV\>(?<option>[^<]*)\</mSteuerSV\>");
                                mdok = regexres23.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Uebersicht_Detailberechnung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres24 = new Regex(@"\<mDirekt\>(?<option>[^<]*)\</mDirekt\>");
                                mdok = regexres24.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Direktversicherung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres25 = new Regex(@"\<mPensionskasse\>(?<option>[^<]*)\</mPensionskasse\>");
                                mdok = regexres25.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionskasse_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres26 = new Regex(@"\<mUKasse\>(?<option>[^<]*)\</mUKasse\>");
                                mdok = regexres26.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Unterstuetzungskasse_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres27 = new Regex(@"\<mPensionszusage\>(?<option>[^<]*)\</mPensionszusage\>");
                                mdok = regexres27.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionszusage_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres27a = new Regex(@"\<mPensionszusageAus\>(?<option>[^<]*)\</mPensionszusageAus\>");
                                mdok = regexres27a.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionszusage_Auslagerung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // A false mGruppenangebotBav removes two rights, matching the
                                // Bav_GruppenangebotAusblenden server entry.
                                Regex regexres30 = new Regex(@"\<mGruppenangebotBav\>(?<option>[^<]*)\</mGruppenangebotBav\>");
                                mdok = regexres30.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Pensionszusage_bestaerken_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.GruppenangebotBav_Bestaetigung_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres32 = new Regex(@"\<mWertkonto\>(?<option>[^<]*)\</mWertkonto\>");
                                mdok = regexres32.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Bav_Wertkonto_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // mAntragsversand controls Auftrag_Formeln, like the
                                // "AntraegeSendenAusblenden" entry.
                                Regex regexres34 = new Regex(@"\<mAntragsversand\>(?<option>[^<]*)\</mAntragsversand\>");
                                mdok = regexres34.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Auftrag_Formeln).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres36 = new Regex(@"\<mMathRechner\>(?<option>[^<]*)\</mMathRechner\>");
                                mdok = regexres36.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Mathematische_Funktionen_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                Regex regexres37 = new Regex(@"\<mBasisAktionen\>(?<option>[^<]*)\</mBasisAktionen\>");
                                mdok = regexres37.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.Basis2Aktion_LV_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }

                                // This is the last flag. A true value never adds a right back;
                                // flags can only remove what earlier stages left.
                                Regex regexres38 = new Regex(@"\<mFastViewer\>(?<option>[^<]*)\</mFastViewer\>");
                                mdok = regexres38.Match(nldDat);
                                if (mdok.Success)
                                {
                                    bool.TryParse(mdok.Groups["option"].Value, out getdar);
                                }
                                if (!getdar)
                                {
                                    _ret.data.rights.Where(y => y.Item1 == sec_Rights.FastViewer_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                                }
                            }
                        }
                        else
                        {
                            // Without a selected profile or packed profile text, only these two
                            // opt-in rights are dropped. Bav_Pensionszusage_Auslagerung_Einblenden
                            // stays, unlike on the two other opt-in paths.
                            _ret.data.rights.Where(y => y.Item1 == sec_Rights.L_ZulagenRente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                            _ret.data.rights.Where(y => y.Item1 == sec_Rights.Pflege_Rente_Einblenden).ToList().ForEach(y => _ret.data.rights.Remove(y));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the profile stage is logged as critical and ends that
                    // stage. Removals already made stay in effect, and vermknr keeps any value
                    // already read.
                    ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, "Service1.Login", @"Berechtigung:" + ex.ToString());
                }
            }
            else
            {
                // Referers containing all three markers get only this right from the main stages.
                // The additions below still apply.
                _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Info_In_Arbeit, ""));
            }

            // When Logger.noDB is set, Administration_Einblenden is granted regardless of the
            // referer.
            if (SYRIVO.Logger.noDB)
            {
                _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Administration_Einblenden, ""));
            }

            // _loginTp is compared outside any try, so a null value throws out of the method.
            // "none" in any letter case grants Administration_Einblenden, possibly as a second
            // copy after the noDB check.
            if (_loginTp.Equals("none", System.StringComparison.CurrentCultureIgnoreCase))
            {
                _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Administration_Einblenden, ""));
            }
            // These command checks run for every referer, so they can add rights even to the short
            // Info_In_Arbeit list.
            if (_cp.commands != null && _cp.commands.Contains("KVgesundheit"))
            {
                _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Gesundheitsdaten_Pruefen_Einblenden, ""));
            }
            if (_cp.commands != null && _cp.commands.Contains("KVVoranfrage"))
            {
                _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.KV_Voranfrage_Einblenden, ""));
            }
            // V_Benutzer carries the user name only while the navigation and menu builders run.
            // List.Remove then deletes the first tuple equal to it, and tuples compare by value,
            // so the returned list omits it.
            var rightTmp = new Tuple<sec_Rights, string>(sec_Rights.V_Benutzer, _user);
            _ret.data.rights.Add(rightTmp);
            // Both builders see the list as it stands here. Kein_Sneak_einchecken_verwenden, added
            // below, does not influence NaviData or XMenuData.
            _ret.data.NaviData = helper.getLoginNavigationData(_ret.data.rights);
            _ret.data.XMenuData = helper.getLoginXMenuData(_ret.data.rights);
            _ret.data.rights.Remove(rightTmp);
            // -- SNEAK options uebernehmen
            var c = (SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig);
            // The configuration lookup runs after all rights are built. If the entry is missing or
            // is not a ServiceConfig, the exception leaves the method and the caller gets no
            // vermknr, although _ret already holds the rights.
            if (c == null)
                throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");

            // When the service configuration turns DS_UseSneak off, the client is told by an extra
            // right rather than by a separate field.
            if (!c.DS_UseSneak)
            {
                _ret.data.rights.Add(new Tuple<sec_Rights, string>(sec_Rights.Kein_Sneak_einchecken_verwenden, ""));
            }
            // This is "" unless a selected profile entry contained an A3_01_Vermittlernr element.
            return vermknr;
        }


    }
}
