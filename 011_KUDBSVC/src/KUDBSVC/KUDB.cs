/*
 * Exposes a WCF service that stores and reads customers (Kunde), employers (Arbeitgeber), offers
 * (Angebot) and their documents through a LINQ to SQL data context. Each public operation first
 * checks the caller's credentials with KUDBZeBRA.checkTicket, then opens a fresh context on the
 * connection string chosen by GetConnectionString and starts a ReadCommitted transaction. Most
 * operations then resolve the calling user with LiefereBenutzer, which creates the user row if it
 * is missing, and decide access through LiefereKunden or LiefereArbeitgeber; the document readers
 * put an equivalent rule directly into their queries. Data crosses the service boundary through
 * paired ToData and FromData converters, and saves merge only non-null fields into existing rows.
 * Failures inside the transaction are rolled back and rethrown as FaultException, with the
 * operation name prefixed to the message.
 */
using SYRIVO.Net.Global.Konfiguration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;
using SYRIVO.Net.DB;
using System.Data.Linq;

namespace KUDBSVC
{
    /// <summary>
    /// IncludeExceptionDetailInFaults sends exception details to WCF clients in faults. The message
    /// texts built in the catch blocks below therefore reach the caller.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class KUDB : IKUDB
    {
        /// <summary>
        /// Cached main-database configuration, looked up by name on first use and then reused by
        /// every later call in the process.
        /// </summary>
        static BT_DBKonfiguration kudbKonfiguration;
        static BT_DBKonfiguration Kudb_DB_Konfiguration { get { if (kudbKonfiguration == null) { kudbKonfiguration = (BT_DBKonfiguration)BT_Konfiguration.GetKonfiguration("Kudb_DB_Konfiguration"); } return kudbKonfiguration; } }
        /// <summary>
        /// Cached configuration for the analysis database, loaded the same lazy way and used when
        /// Zugangsdaten.IstAnalyseDb is set.
        /// </summary>
        static BT_DBKonfiguration kudbAnalyseKonfiguration;
        static BT_DBKonfiguration KudbAnalyse_DB_Konfiguration { get { if (kudbAnalyseKonfiguration == null) { kudbAnalyseKonfiguration = (BT_DBKonfiguration)BT_Konfiguration.GetKonfiguration("KudbAnalyse_DB_Konfiguration"); } return kudbAnalyseKonfiguration; } }
        /// <summary>
        /// Role names are compared with == against auth.Rolle and Kunde.rolle, so matching is
        /// ordinal and case-sensitive.
        /// </summary>
        const string RolleVertrieb = "Vertrieb";
        const string RolleNcc = "NCC";

        // ###################################################################
        // Angebot
        // ###################################################################
        
        public Angebot[] AngeboteLaden(Zugangsdaten auth, Kunde kuSuche, Angebot angSuche)
        {
            // Finds the customers visible to the caller with the non-exact kuSuche filter, then
            // loads each customer's offers without XML and filters them by angSuche. A failed
            // ticket check throws a plain Exception before any connection opens, so it does not
            // get the FaultException wrapping used below.
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig.");
            }
            List<Angebot> lstResult = new List<Angebot>();
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                // The transaction covers the user lookup, which may insert a Benutzer row, and all
                // reads. Commit or Rollback below ends it.
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer, dc);
                    // ToData(kuSuche) turns the search object into an entity whose non-null fields
                    // act as prefix filters. A null kuSuche yields every customer the role may
                    // see.
                    KUDBData.Kunde[] KuDb = LiefereKunden(user.userID, auth, ToData(kuSuche), dc, false);

                    foreach (KUDBData.Kunde k in KuDb)
                    {
                        // Issues one query per visible customer. FromData(a, false) leaves out
                        // XMLAngebot but still converts each offer's linked Kunde.
                        Angebot[] angFound = (from a in dc.Angebot where a.kuID == k.kuID select FromData(a, false)).ToArray();
                        foreach (Angebot ao in angFound)
                        {
                            // angSuche.IstArchiv works as a three-way switch. Null keeps every
                            // offer, true keeps only offers marked true, and false drops offers
                            // marked true while keeping false and null. angSuche is read with no
                            // null check, so callers must pass an instance.
                            if (angSuche.IstArchiv.HasValue && angSuche.IstArchiv == true && ao.IstArchiv != true)
                                continue;
                            if (angSuche.IstArchiv.HasValue && angSuche.IstArchiv == false && ao.IstArchiv == true)
                                continue;
                            // Agenturnummer and Maid are case-insensitive prefix filters. For
                            // example, "ab" keeps "AB123" and drops any offer whose value is null
                            // or empty.
                            if (!String.IsNullOrEmpty(angSuche.Agenturnummer))
                            {
                                if (String.IsNullOrEmpty(ao.Agenturnummer) || !ao.Agenturnummer.StartsWith(angSuche.Agenturnummer, StringComparison.OrdinalIgnoreCase)) continue;
                            }
                            if (!String.IsNullOrEmpty(angSuche.Maid))
                            {
                                if (String.IsNullOrEmpty(ao.Maid) || !ao.Maid.StartsWith(angSuche.Maid, StringComparison.OrdinalIgnoreCase)) continue;
                            }
                            lstResult.Add(ao);
                        }
                    }
                    dc.Transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    // Only ex.Message survives. The exception type and stack are folded into the
                    // fault text after the operation name.
                    throw new FaultException("AngeboteLaden, " + ex.Message);
                }
            }
            return lstResult.ToArray();
        }

        /// <summary>
        /// Returns the offers of one customer, looked up by ID under the caller's visibility rules,
        /// together with that customer as an out value.
        /// </summary>
        public Angebot[] AngeboteKundeLaden(Zugangsdaten auth, ulong kuID, out Kunde ku)
        {
            // These Console lines trace entry and exit with HH:mm:ss.ffff timestamps for timing.
            Console.WriteLine("KundenDB: AngeboteKundeLaden Entry " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            // Both results start as null. An unknown kuID, or one the caller may not see, returns
            // null for ku and for the array rather than an empty array.
            ku = null;
            Angebot[] ang = null;
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig.");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                // LiefereBenutzer runs before the try here. An exception from it therefore skips
                // the Rollback and FaultException wrapping below.
                KUDBData.Benutzer benutzerDb = LiefereBenutzer(auth.Benutzer,dc);

                try
                {
                    // Only kuID is set on this entity. LiefereKunden therefore takes its
                    // ID-specific query, and the field filters in FindeIdentischeKunden stay
                    // inactive because the other fields are null.
                    KUDBData.Kunde kudb = new KUDBData.Kunde() { kuID = (long)kuID };
                    KUDBData.Kunde[] gefundeneKunden = LiefereKunden(benutzerDb.userID, auth, kudb, dc, false);
                    // Exactly one hit is required. Zero hits means the ID is unknown or hidden
                    // from this user and role.
                    if (gefundeneKunden != null && gefundeneKunden.Length == 1)
                    {
                        ku = FromData(gefundeneKunden[0]);
                        ang = (from a in dc.Angebot where a.kuID == gefundeneKunden[0].kuID select FromData(a, false)).ToArray();
                    }
                    dc.Transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AngeboteKundeLaden, " + ex.Message);
                }
            }
            Console.WriteLine("KundenDB: AngeboteKundeLaden Out " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            return ang;
        }

        /// <summary>
        /// Returns all offers whose customer is linked to one of the caller's own employers, and
        /// returns that employer as an out value. Both results stay null when the employer is not
        /// found.
        /// </summary>
        public Angebot[] AngeboteArbeitgeberLaden(Zugangsdaten auth, ulong agID, out Arbeitgeber ag)
        {
            ag = null;
            Angebot[] result = null;
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                KUDBData.Benutzer benutzerDb = LiefereBenutzer(auth.Benutzer,dc);

                try
                {
                    KUDBData.Arbeitgeber agsuche = new KUDBData.Arbeitgeber() { agID = (long)agID };
                    // LiefereArbeitgeber restricts by userID alone. Unlike customers, employers
                    // are never visible across users of a role.
                    KUDBData.Arbeitgeber[] agDb = LiefereArbeitgeber(benutzerDb.userID, agsuche, dc);
                    if (agDb != null && agDb.Length == 1)
                    {
                        ag = FromData(agDb[0]);
                        // Joins offers to customers and keeps those whose customer references the
                        // found employer. Each offer is converted without XML.
                        var query = from a in dc.Angebot
                                    join k in (dc.Kunde) on a.kuID equals k.kuID
                                    where k.agID == agDb[0].agID
                                    select FromData(a, false);
                        result = query.ToArray();
                    }
                    dc.Transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AngeboteArbeitgeberLaden, " + ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Saves a customer and optionally one offer in one transaction. This method has no Commit:
        /// SaveKuAng commits dc.Transaction itself after its last SubmitChanges.
        /// </summary>
        public void AngebotKundeSpeichern(Zugangsdaten auth, ref Kunde ku, ref Angebot ang)
        {
            Console.WriteLine("KundenDB: AngebotKundeSpeichern Entry " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    // ku is replaced by the value SaveKuAng returns, which carries the generated
                    // KuID for a new customer. ang is not reassigned here; SaveKuAng writes a new
                    // AngID into the same object, so the ref parameter carries it back.
                    ku = SaveKuAng(ku, ang, dc, user, auth);
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AngebotKundeSpeichern, " + ex.Message);
                }
            }
            Console.WriteLine("KundenDB: AngebotKundeSpeichern Out " + DateTime.Now.ToString("HH:mm:ss.ffff"));
        }

        /// <summary>
        /// Saves an employer, then a customer linked to it, then optionally an offer, all in one
        /// transaction. The transaction is committed inside SaveKuAng.
        /// </summary>
        public void AngebotKundeArbeitgeberSpeichern(Zugangsdaten auth, ref Kunde ku, ref Arbeitgeber ag, ref Angebot ang)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    // The employer is saved first so that its AgID, whether new or existing, is
                    // known before the customer is linked to it.
                    ag = SaveAg(ag, dc, user);

                    // A null ku still yields a customer. SaveKuAng inserts it because its KuID is
                    // 0.
                    if (ku == null) ku = new Kunde();
                    // Setting AgId here makes SaveKuAng store this employer on an existing
                    // customer too, because it copies any AgId above zero.
                    ku.AgId = ag.AgID;
                    ku = SaveKuAng(ku, ang, dc, user, auth);

                    // The return sits inside the try. The commit has already happened in
                    // SaveKuAng.
                    return;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AngebotKundeArbeitgeberSpeichern, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes an offer only when its customer is visible to the caller. An unknown ID or an
        /// offer belonging to another customer ends in a commit with nothing deleted and no error.
        /// </summary>
        public void AngebotLoeschen(Zugangsdaten auth, ulong AngID)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    IQueryable<KUDBData.Angebot> query = from ang in dc.Angebot
                                                         where ang.angID == (long)AngID
                                                         select ang;

                    KUDBData.Angebot loeang = query.FirstOrDefault();
                    if (loeang != null)
                    {
                        // Archived offers cannot be deleted. This throw rolls back and reaches the
                        // client as "AngebotLoeschen, " followed by this message.
                        if (loeang.archiv == true) throw new Exception("Das Angebot ist ein Archiv und darf nicht gelöscht werden.");
                        // A new empty entity as the search lists every customer the caller may
                        // see. Membership is then checked in memory with Any, so every visible
                        // customer is loaded for a single ID check.
                        KUDBData.Kunde[] KuDb = LiefereKunden(user.userID, auth, new KUDBData.Kunde(), dc, false);
                        if (KuDb.Any(k => loeang.Kunde.kuID == k.kuID))
                        {
                            dc.Angebot.DeleteOnSubmit(loeang);
                            // SubmitChanges sends the DELETE within the open transaction. It
                            // becomes durable only at the Commit below.
                            dc.SubmitChanges();
                        }
                    }
                    dc.Transaction.Commit();
                    return;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AngebotLoeschen, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns one offer including XMLAngebot. It returns null when the ID is unknown or the
        /// offer's customer is not visible to the caller.
        /// </summary>
        public Angebot AngebotKomplett(Zugangsdaten auth, ulong AngID)
        {
            Angebot result = null;
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    IQueryable<KUDBData.Angebot> query = from ang in dc.Angebot
                                                         where ang.angID == (long)AngID
                                                         select ang;

                    KUDBData.Angebot ladang = query.FirstOrDefault();
                    if (ladang != null)
                    {
                        KUDBData.Kunde[] KuDb = LiefereKunden(user.userID, auth, new KUDBData.Kunde(), dc, false);
                        if (KuDb.Any(k => ladang.Kunde.kuID == k.kuID))
                        {
                            // mitXml is true here, so XMLAngebot is included. The list readers
                            // above leave it out.
                            result = FromData(ladang, true);
                        }
                    }
                    dc.Transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AngebotKomplett, " + ex.Message);
                }
            }
            return result;
        }

        // ###################################################################
        // Kunde
        // ###################################################################

        public Kunde[] KundenLaden(Zugangsdaten auth, Kunde kusuche, bool exaktMatch)
        {
            // Searches the customers visible to the caller. exaktMatch switches the text filters
            // from case-insensitive prefix matching to case-insensitive whole-value equality.
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            // The search object is converted before the connection opens. A null kusuche becomes a
            // null entity, and FindeIdentischeKunden then returns every visible customer.
            KUDBData.Kunde KuDb = ToData(kusuche);
            KUDBData.Kunde[] result = null;
            Console.WriteLine("KundenDB:Start " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                Console.WriteLine("KundenDB:Open " + DateTime.Now.ToString("HH:mm:ss.ffff"));
                dc.Connection.Open();
                Console.WriteLine("KundenDB:BeginTransaction " + DateTime.Now.ToString("HH:mm:ss.ffff"));
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                try
                {
                    Console.WriteLine("KundenDB: LiefereBenutzer" + DateTime.Now.ToString("HH:mm:ss.ffff"));
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer, dc);

                    Console.WriteLine("KundenDB: LiefereKunden" + DateTime.Now.ToString("HH:mm:ss.ffff"));
                    // The caller's userID and auth together decide which rows LiefereKunden
                    // considers.
                    result = LiefereKunden(user.userID, auth, KuDb, dc, exaktMatch);

                    Console.WriteLine("KundenDB: Commit" + DateTime.Now.ToString("HH:mm:ss.ffff"));
                    dc.Transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("KundenDB: Rollback" + DateTime.Now.ToString("HH:mm:ss.ffff"));
                    dc.Transaction.Rollback();
                    throw new FaultException("KundenLaden, " + ex.Message);
                }
            }
            Console.WriteLine("KundenDB: Ready" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            Kunde[] KundenResult = null;
            if (result != null)
            {
                KundenResult = new Kunde[result.Length];
                // Each entity is mapped back to the service type. A customer without an employer
                // comes back with AgId 0.
                for (int i = 0; i < result.Length; i++) KundenResult[i] = FromData(result[i]);
            }
            return KundenResult;
        }

        /// <summary>
        /// Searches only the caller's own employers. The non-empty text fields of agSuche are
        /// applied as case-insensitive prefix filters, and a null agSuche returns all of them.
        /// </summary>
        public Arbeitgeber[] ArbeitgeberLaden(Zugangsdaten auth, Arbeitgeber agSuche)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            KUDBData.Arbeitgeber agDb = ToData(agSuche);
            KUDBData.Arbeitgeber[] result = null;
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    result = LiefereArbeitgeber(user.userID, agDb, dc);
                    dc.Transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("ArbeitgeberLaden, " + ex.Message);
                }
            }
            Arbeitgeber[] ArbeitgeberResult = null;
            if (result != null)
            {
                ArbeitgeberResult = new Arbeitgeber[result.Length];
                for (int i = 0; i < result.Length; i++) ArbeitgeberResult[i] = FromData(result[i]);
            }
            return ArbeitgeberResult;
        }

        /// <summary>
        /// Deletes a customer visible to the caller unless any of its offers is archived. An ID
        /// that is not found leaves the data unchanged and still commits.
        /// </summary>
        public void KundenLoeschen(Zugangsdaten auth, ulong KuID)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);
                    KUDBData.Kunde suche = new KUDBData.Kunde() { kuID = (long)KuID };
                    // Only kuID is set, so the match depends on the ID and on the role rules in
                    // LiefereKunden.
                    KUDBData.Kunde[] gefunden = LiefereKunden(user.userID, auth,suche, dc, false);
                    if (gefunden.Length == 1)
                    {
                        // Reading the Angebot association loads this customer's offers. A single
                        // archived offer blocks the delete of the whole customer.
                        if (gefunden[0].Angebot.Any(x => x.archiv == true)) throw new Exception("Kunde hat Analyse-Archiv. Löschen nicht möglich.");
                        dc.Kunde.DeleteOnSubmit(gefunden[0]);
                        dc.SubmitChanges();
                    }
                    dc.Transaction.Commit();
                    return;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("KundenLoeschen, " + ex.Message);
                }
            }
        }

        // ###################################################################
        // Dokument
        // ###################################################################

        public void AddDokumente(Zugangsdaten auth, ulong AngID, ref Dokument[] dokumente)
        {
            // Attaches documents to an offer the caller may see. Unlike the delete methods, an
            // unknown offer or an offer hidden from the caller is reported as an error.
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);
                    IQueryable<KUDBData.Angebot> query = from ang in dc.Angebot
                                                         where ang.angID == (long)AngID
                                                         select ang;

                    KUDBData.Angebot ladang = query.FirstOrDefault();
                    if (ladang != null)
                    {
                        KUDBData.Kunde[] KuDb = LiefereKunden(user.userID, auth, new KUDBData.Kunde(), dc, false);
                        // Visibility is checked by comparing the offer's customer against the full
                        // list of customers the caller may see.
                        if (KuDb.Any(k => k.kuID == ladang.Kunde.kuID))
                        {
                            // Each document is inserted and submitted on its own, so its generated
                            // dokID can be written back into the caller's array element right
                            // away. A null entry makes ToData return null and is skipped, while a
                            // null array makes the foreach throw and ends in a FaultException.
                            foreach(var dok in dokumente)
                            {
                                var dokDb = ToData(dok);
                                if (dokDb != null)
                                {
                                    // angID comes from the parameter, because ToData leaves both
                                    // angID and dokID unset.
                                    dokDb.angID = (long)AngID;
                                    dc.Dokument.InsertOnSubmit(dokDb);
                                    dc.SubmitChanges();
                                    dok.DokID = (ulong)dokDb.dokID;
                                }
                            }
                            // The commit comes only after every document is in. If any insert
                            // fails, Rollback also removes the documents inserted before it.
                            dc.Transaction.Commit();
                            return;
                        }
                        else
                        {
                            // These throws are caught below, so the client receives "AddDokumente,
                            // " twice in the message.
                            throw new System.Exception("AddDokumente, Der Benutzer darf das Angebot mit der angegebenen ID nicht bearbeiten.");
                        }
                    }
                    else
                    {
                        throw new System.Exception("AddDokumente, Kein Angebot mit der angegebenen ID gefunden.");
                    }
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("AddDokumente, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns all documents of an offer, including their bytes, filtered by the same
        /// visibility rule that LiefereKunden applies online.
        /// </summary>
        public Dokument[] LadeDokumente(Zugangsdaten auth, ulong AngID)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    // Visibility lives in the query here, with no LiefereBenutzer call and no
                    // offline branch. A document is returned when its offer's customer belongs to
                    // a user whose name matches auth.Benutzer, or when the customer is not an
                    // employee and the caller is Vertrieb or has the customer's rolle. For
                    // example, a caller with role "NCC" sees a non-employee customer with rolle
                    // "NCC", but not the same customer once istMitarbeiter is true.
                    var dokuments = from d in dc.Dokument
                                    where d.angID == (long)AngID &&
                                    (d.Angebot.Kunde.Benutzer.benutzer1 == auth.Benutzer || d.Angebot.Kunde.istMitarbeiter == false && (auth.Rolle == RolleVertrieb || d.Angebot.Kunde.rolle == auth.Rolle))
                                    select FromData(d, true);
                    // The return sits inside the try, so no Commit runs on this path.
                    Dokument[] result = dokuments.ToArray();
                    return result;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("LadeDokumente, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Same selection as LadeDokumente, but FromData is called with mitDaten false. The result
        /// therefore carries metadata without the Daten bytes.
        /// </summary>
        public Dokument[] LadeDokumenteEckdaten(Zugangsdaten auth, ulong AngID)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    var dokuments = from d in dc.Dokument
                                    where d.angID == (long)AngID &&
                                    (d.Angebot.Kunde.Benutzer.benutzer1 == auth.Benutzer || d.Angebot.Kunde.istMitarbeiter == false && (auth.Rolle == RolleVertrieb || d.Angebot.Kunde.rolle == auth.Rolle))
                                    select FromData(d, false);
                    Dokument[] result = dokuments.ToArray();
                    return result;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("LadeDokumenteEckdaten, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads one document with its bytes, under the same visibility rule as LadeDokumente, and
        /// reports its offer and customer IDs as out values.
        /// </summary>
        public Dokument LadeDokument(Zugangsdaten auth, ulong dokId, out ulong angId, out ulong kuId)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            // Both out IDs stay 0 when the document is missing or not visible. FromData(null,
            // true) then returns null.
            kuId = angId = 0;
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    // Applies the same owner-or-role condition as LadeDokumente, here keyed by
                    // dokID instead of angID.
                    KUDBData.Dokument result = dc.Dokument.Where(d => d.dokID == (long)dokId
                                    && (d.Angebot.Kunde.Benutzer.benutzer1 == auth.Benutzer || d.Angebot.Kunde.istMitarbeiter == false && (auth.Rolle == RolleVertrieb || d.Angebot.Kunde.rolle == auth.Rolle))
                                ).FirstOrDefault();
                    if (result != null)
                    {
                        angId = (ulong)result.angID;
                        kuId = (ulong)result.Angebot.kuID;
                    }
                    return FromData(result, true);
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("LadeDokument, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes a document only when its offer's customer is visible to the caller. Otherwise it
        /// commits without deleting anything and without an error.
        /// </summary>
        public void DokumentLoeschen(Zugangsdaten auth, ulong dokId)
        {
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    IQueryable<KUDBData.Dokument> query = from dok in dc.Dokument
                                                          where dok.dokID == (long)dokId
                                                          select dok;

                    KUDBData.Dokument dokDelete = query.FirstOrDefault();
                    if (dokDelete != null)
                    {
                        KUDBData.Kunde[] KuDb = LiefereKunden(user.userID, auth, new KUDBData.Kunde(), dc, false);
                        // Follows the Dokument → Angebot → Kunde links to reach the owning
                        // customer's ID.
                        if (KuDb.Any(k => dokDelete.Angebot.Kunde.kuID == k.kuID))
                        {
                            dc.Dokument.DeleteOnSubmit(dokDelete);
                            dc.SubmitChanges();
                        }
                    }
                    dc.Transaction.Commit();
                    return;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("DokumentLoeschen, " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns false for an unknown offer ID. It returns true only when the Any check against
        /// the caller's visible customers succeeds.
        /// </summary>
        public bool HatAngebot(Zugangsdaten auth, ulong angId)
        {
            Console.WriteLine("KundenDB: HatAngebot Entry " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            if (!KUDBSVC.KUDBZeBRA.checkTicket(auth.Benutzer, auth.ZebraTicket, auth.UserCredentials, auth.Rolle))
            {
                throw new Exception("ZeBRA Ticket ungültig");
            }
            using (KUDBData.KUDBDataContext dc = new KUDBData.KUDBDataContext(GetConnectionString(auth)))
            {
                dc.Connection.Open();
                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                try
                {
                    KUDBData.Benutzer user = LiefereBenutzer(auth.Benutzer,dc);

                    IQueryable<KUDBData.Angebot> query = from ang in dc.Angebot
                                                         where ang.angID == (long)angId
                                                         select ang;

                    KUDBData.Angebot ladang = query.FirstOrDefault();
                    if (ladang != null)
                    {
                        KUDBData.Kunde[] KuDb = LiefereKunden(user.userID, auth, new KUDBData.Kunde(), dc, false);
                        if (KuDb.Any(k => ladang.Kunde.userID == k.userID))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (System.Exception ex)
                {
                    dc.Transaction.Rollback();
                    throw new FaultException("HatAngebot, " + ex.Message);
                }
            }
        }

        #region Helper

        /// <summary>
        /// Maps a service Kunde onto a new detached entity. Null input gives null, which callers
        /// either treat as "no filter" or replace with an empty entity.
        /// </summary>
        private KUDBData.Kunde ToData(Kunde ku)
        {
            KUDBData.Kunde kuDb = null;
            if (ku != null)
            {
                kuDb = new KUDBData.Kunde();
                kuDb.anrede = ku.Anrede;
                kuDb.beruf = ku.Beruf;
                kuDb.email = ku.Email;
                kuDb.exttechKdnr = ku.ExterneTechnischeKundennummer;
                // familienstand is cut to 20 characters. A 25-character value keeps only
                // characters 0–19, while values of 20 characters or fewer, or null, pass through
                // unchanged.
                kuDb.familienstand = (ku.Familienstand == null || ku.Familienstand.Length <= 20) ? ku.Familienstand : ku.Familienstand.Substring(0, 20);
                // Only the date part is kept, so no time of day is stored, and the date
                // comparisons in FindeIdentischeKunden line up.
                kuDb.gebdat = (ku.Geburtsdatum == null) ? (DateTime?)null : ((DateTime)ku.Geburtsdatum).Date;
                kuDb.hausnr = ku.Hausnummer;
                // KuID 0 marks a new customer or no ID. Callers test KuID > 0 before treating it
                // as a lookup key.
                kuDb.kuID = (long)ku.KuID;
                kuDb.letzteBeratung = ku.LetzteBeratung;
                kuDb.name = ku.Name;
                kuDb.nation = ku.Nationalitaet;
                kuDb.ort = ku.Ort;
                kuDb.plz = ku.PLZ;
                kuDb.strasse = ku.Strasse;
                kuDb.telefon = ku.Telefon;
                kuDb.vorname = ku.Vorname;
                kuDb.rolle = ku.Rolle;
                // A null IstMitarbeiter becomes false. In a search entity this field is never
                // compared.
                kuDb.istMitarbeiter = ku.IstMitarbeiter == true;
                // AgId is unsigned, so <= 0 matches only 0. That value is stored as null, meaning
                // no employer, and FromData maps null back to 0.
                kuDb.agID = (ku.AgId <= 0) ? null : (long?)ku.AgId;
            }
            return kuDb;
        }

        /// <summary>
        /// Inverse of ToData(Kunde). Null input gives null, the non-nullable istMitarbeiter becomes
        /// a nullable value, and a missing agID becomes 0.
        /// </summary>
        private Kunde FromData(KUDBData.Kunde ku)
        {
            Kunde kundeResult = null;
            if (ku != null)
            {
                kundeResult = new Kunde();
                kundeResult.Anrede = ku.anrede;
                kundeResult.Beruf = ku.beruf;
                kundeResult.Email = ku.email;
                kundeResult.ExterneTechnischeKundennummer = ku.exttechKdnr;
                kundeResult.Familienstand = ku.familienstand;
                kundeResult.Geburtsdatum = ku.gebdat;
                kundeResult.Hausnummer = ku.hausnr;
                kundeResult.KuID = (ulong)ku.kuID;
                kundeResult.LetzteBeratung = ku.letzteBeratung;
                kundeResult.Name = ku.name;
                kundeResult.Nationalitaet = ku.nation;
                kundeResult.Ort = ku.ort;
                kundeResult.PLZ = ku.plz;
                kundeResult.Strasse = ku.strasse;
                kundeResult.Telefon = ku.telefon;
                kundeResult.Vorname = ku.vorname;
                kundeResult.Rolle = ku.rolle;
                kundeResult.IstMitarbeiter = ku.istMitarbeiter;
                kundeResult.AgId = (ulong)(ku.agID ?? 0);
            }
            return kundeResult;
        }

        /// <summary>
        /// Copies every offer field, including XMLAngebot, into a new entity. kuID is not set here;
        /// SaveKuAng assigns it before insert.
        /// </summary>
        private KUDBData.Angebot ToData(Angebot ang)
        {
            KUDBData.Angebot angResult = null;
            if (ang != null)
            {
                angResult = new KUDBData.Angebot();
                angResult.agtnr = ang.Agenturnummer;
                angResult.angID = (long)ang.AngID;
                angResult.beitrag = ang.Beitrag;
                angResult.btantrnr = ang.BTAntragsnummer;
                angResult.datspeich = ang.DatumSpeicherung;
                angResult.mitarbnr = ang.Mitarbeiternummer;
                angResult.partantrnr = ang.PartnerAntragsnummer;
                angResult.produkt = ang.Produkt;
                angResult.programm = ang.Programm;
                angResult.sparte = ang.Sparte;
                angResult.status = ang.Status;
                angResult.versbeginn = ang.Versicherungsbeginn;
                angResult.version = ang.Version;
                angResult.xmlang = ang.XMLAngebot;
                angResult.zahlweise = ang.Zahlweise;
                angResult.maid = ang.Maid;
                angResult.archiv = ang.IstArchiv;
                angResult.analysjalveNex = ang.HatAnalysjalveNex;
                angResult.analyseRisiko = ang.HatAnalyseRisiko;
                angResult.analyseGesundheit = ang.HatAnalyseGesundheit;
                angResult.analyseVermoegen = ang.HatAnalyseVermoegen;
                angResult.vertragsdatum = ang.Vertragsdatum;
            }
            return angResult;
        }

        /// <summary>
        /// Converts an offer entity for the client. mitXml decides whether XMLAngebot is copied,
        /// and the linked customer is converted along with it.
        /// </summary>
        private Angebot FromData(KUDBData.Angebot angDb, bool mitXml)
        {
            Angebot angResult = null;
            if (angDb != null)
            {
                angResult = new Angebot();
                angResult.Agenturnummer = angDb.agtnr;
                angResult.AngID = (ulong)angDb.angID;
                angResult.Beitrag = angDb.beitrag;
                angResult.BTAntragsnummer = angDb.btantrnr;
                angResult.DatumSpeicherung = angDb.datspeich;
                angResult.Mitarbeiternummer = angDb.mitarbnr;
                angResult.PartnerAntragsnummer = angDb.partantrnr;
                angResult.Produkt = angDb.produkt;
                angResult.Programm = angDb.programm;
                angResult.Sparte = angDb.sparte;
                angResult.Status = angDb.status;
                angResult.Versicherungsbeginn = angDb.versbeginn;
                angResult.Version = angDb.version;
                angResult.Zahlweise = angDb.zahlweise;
                angResult.Maid = angDb.maid;
                angResult.IstArchiv = angDb.archiv;
                angResult.HatAnalysjalveNex = angDb.analysjalveNex;
                angResult.HatAnalyseRisiko = angDb.analyseRisiko;
                angResult.HatAnalyseGesundheit = angDb.analyseGesundheit;
                angResult.HatAnalyseVermoegen = angDb.analyseVermoegen;
                angResult.Vertragsdatum = angDb.vertragsdatum;
                angResult.KuId = (ulong?)angDb.kuID;
                // Reading angDb.Kunde goes through the association, so each converted offer also
                // brings its customer's data.
                angResult.Kunde = FromData(angDb.Kunde);
                if (mitXml) { angResult.XMLAngebot = angDb.xmlang; }
            }
            return angResult;
        }

        /// <summary>
        /// Maps a service Arbeitgeber onto an entity. userID is left for SaveAg to set, and
        /// LetzteBeratung is stored in letzteAenderung.
        /// </summary>
        private KUDBData.Arbeitgeber ToData(Arbeitgeber ag)
        {
            KUDBData.Arbeitgeber agResult = null;
            if (ag != null)
            {
                agResult = new KUDBData.Arbeitgeber();
                agResult.agID = (long)ag.AgID;
                agResult.name = ag.Name;
                agResult.letzteAenderung = ag.LetzteBeratung;
                agResult.ort = ag.Ort;
                agResult.plz = ag.PLZ;
                agResult.strasse = ag.Strasse;
                agResult.hausnr = ag.Hausnummer;
                agResult.telefon = ag.Telefon;
                agResult.email = ag.Email;
            }
            return agResult;
        }

        /// <summary>
        /// Inverse of ToData(Arbeitgeber), mapping letzteAenderung back to LetzteBeratung.
        /// </summary>
        private Arbeitgeber FromData(KUDBData.Arbeitgeber ag)
        {
            Arbeitgeber agResult = null;
            if (ag != null)
            {
                agResult = new Arbeitgeber();
                agResult.AgID = (ulong)ag.agID;
                agResult.Email = ag.email;
                agResult.Hausnummer = ag.hausnr;
                agResult.LetzteBeratung = ag.letzteAenderung;
                agResult.Name = ag.name;
                agResult.Ort = ag.ort;
                agResult.PLZ = ag.plz;
                agResult.Strasse = ag.strasse;
                agResult.Telefon = ag.telefon;
            }
            return agResult;
        }

        /// <summary>
        /// Builds a document entity for insert. angID and dokID are not set here: AddDokumente
        /// assigns angID, and dokID comes back from the database after SubmitChanges.
        /// </summary>
        private KUDBData.Dokument ToData(Dokument dok)
        {
            KUDBData.Dokument dokDb = null;
            if (dok != null)
            {
                dokDb = new KUDBData.Dokument();
                dokDb.daten = new System.Data.Linq.Binary(dok.Daten);
                dokDb.typ = dok.Typ;
                // A document without Datum gets the server's local time at conversion.
                dokDb.datum = (dok.Datum == null) ? DateTime.Now : (DateTime)dok.Datum;
                dokDb.name = dok.Name;
                dokDb.kategorie = dok.Kategorie;
            }
            return dokDb;
        }

        /// <summary>
        /// Converts a stored document for the client. When mitDaten is false, Daten is not
        /// assigned, which keeps listing calls free of binary payloads.
        /// </summary>
        private Dokument FromData(KUDBData.Dokument dokAusDb, bool mitDaten)
        {
            Dokument dokResult = null;
            if (dokAusDb != null)
            {
                dokResult = new Dokument();
                dokResult.DokID = (ulong)dokAusDb.dokID;
                dokResult.Typ = dokAusDb.typ;
                dokResult.Datum = dokAusDb.datum;
                dokResult.Name = dokAusDb.name;
                dokResult.Kategorie = dokAusDb.kategorie;
                // ToArray copies the bytes out of the LINQ Binary wrapper.
                if (mitDaten) dokResult.Daten = dokAusDb.daten.ToArray();
            }
            return dokResult;
        }

        /// <summary>
        /// Builds the customer query allowed for this user and role, then hands it to
        /// FindeIdentischeKunden for the field filters in ku. Every visibility check on customers,
        /// offers and deletes above goes through this method.
        /// </summary>
        private KUDBData.Kunde[] LiefereKunden(long userId, Zugangsdaten auth, KUDBData.Kunde ku, KUDBData.KUDBDataContext dc, bool exaktMatch)
        {
            String rolle = String.Empty;
            bool istOffline = false;

            // A null auth leaves rolle empty and istOffline false, so only the caller's own
            // customers are returned.
            if (auth != null)
            {
                rolle = auth.Rolle;
                istOffline = auth.IstOffline;
            }

            IQueryable<KUDBData.Kunde> kuquery;
            // A positive kuID selects the ID-specific queries. Otherwise the role rule applies to
            // all customers, and FindeIdentischeKunden narrows the result afterwards.
            if (ku != null && ku.kuID > 0)
            {
                // The offline, non-analysis case ignores user and role and returns every customer.
                // auth is non-null here, because istOffline can only be true when auth was given.
                if (istOffline && !auth.IstAnalyseDb)
                {
                    kuquery = from kun in dc.Kunde
                              where kun.kuID == ku.kuID
                              select kun;
                }
                else if (rolle == RolleVertrieb)
                {
                    // Vertrieb sees its own customers plus every non-employee customer of any
                    // user.
                    kuquery = from kun in dc.Kunde
                              where kun.kuID == ku.kuID && (kun.userID == userId || kun.istMitarbeiter == false)
                              select kun;
                }
                else if (rolle == RolleNcc)
                {
                    // NCC sees its own customers plus non-employee customers of its own rolle. For
                    // example, another user's customer with rolle "NCC" and istMitarbeiter false
                    // is visible; with istMitarbeiter true it is not.
                    kuquery = from kun in dc.Kunde
                              where kun.kuID == ku.kuID && (kun.userID == userId || (kun.rolle == rolle && kun.istMitarbeiter == false))
                              select kun;
                }
                else
                {
                    // Any other role, or an empty one, sees only customers whose userID is its
                    // own.
                    kuquery = from kun in dc.Kunde
                              where kun.kuID == ku.kuID && kun.userID == userId
                              select kun;
                }
            }
            else
            {
                if (istOffline && !auth.IstAnalyseDb)
                {
                    kuquery = from kun in dc.Kunde
                              select kun;
                }
                else if (rolle == RolleVertrieb)
                {
                    kuquery = from kun in dc.Kunde
                              where kun.userID == userId || kun.istMitarbeiter == false
                              select kun;
                }
                else if (rolle == RolleNcc)
                {
                    kuquery = from kun in dc.Kunde
                              where kun.userID == userId || (kun.rolle == rolle && kun.istMitarbeiter == false)
                              select kun;
                }
                else
                {
                    kuquery = from kun in dc.Kunde
                              where kun.userID == userId
                              select kun;
                }
            }
            // kuquery is still deferred at this point. It runs when FindeIdentischeKunden
            // enumerates it.
            return FindeIdentischeKunden(kuquery, ku, exaktMatch);
        }

        /// <summary>
        /// Runs the query and keeps the rows on which every non-null search field of ku matches. A
        /// null ku returns all rows. kuID, rolle, istMitarbeiter and agID are not compared here.
        /// </summary>
        private KUDBData.Kunde[] FindeIdentischeKunden(IQueryable<KUDBData.Kunde> kuquery, KUDBData.Kunde ku, bool exaktMatch)
        {
            List<KUDBData.Kunde> resKu = new List<KUDBData.Kunde>();
            if (ku != null)
            {
                foreach (KUDBData.Kunde k in kuquery)
                {
                    // Date fields compare by date part only. A search value makes rows with no
                    // stored date fail.
                    if (ku.gebdat != null)
                    {
                        if (k.gebdat == null) continue;
                        if (ku.gebdat.Value.Date != k.gebdat.Value.Date) continue;
                    }
                    if (ku.letzteBeratung != null)
                    {
                        if (k.letzteBeratung == null) continue;
                        if (ku.letzteBeratung.Value.Date != k.letzteBeratung.Value.Date) continue;
                    }
                    // A text field set in the search must be present on the row and pass
                    // EntsprichtSuche. For example, name "mei" matches "Meier" and "Meissner" in
                    // prefix mode, but in exact mode it matches only "MEI" or "mei".
                    if (ku.anrede != null) if (k.anrede == null || !EntsprichtSuche(k.anrede, ku.anrede, exaktMatch)) continue;
                    if (ku.beruf != null) if (k.beruf == null || !EntsprichtSuche(k.beruf, ku.beruf, exaktMatch)) continue;
                    if (ku.email != null) if (k.email == null || !EntsprichtSuche(k.email, ku.email, exaktMatch)) continue;
                    if (ku.exttechKdnr != null) if (k.exttechKdnr == null || !EntsprichtSuche(k.exttechKdnr, ku.exttechKdnr, exaktMatch)) continue;
                    if (ku.familienstand != null) if (k.familienstand == null || !EntsprichtSuche(k.familienstand, ku.familienstand, exaktMatch)) continue;
                    if (ku.hausnr != null) if (k.hausnr == null || !EntsprichtSuche(k.hausnr, ku.hausnr, exaktMatch)) continue;
                    if (ku.name != null) if (k.name == null || !EntsprichtSuche(k.name, ku.name, exaktMatch)) continue;
                    if (ku.nation != null) if (k.nation == null || !EntsprichtSuche(k.nation, ku.nation)) continue;   // exakter Match ist ausgeschlossen, weil in der DB teilweise Länderabkürzungen und als Eingabe die Landesnamen ausgeschrieben verwendet werden.
                    if (ku.ort != null) if (k.ort == null || !EntsprichtSuche(k.ort, ku.ort, exaktMatch)) continue;
                    if (ku.plz != null) if (k.plz == null || !EntsprichtSuche(k.plz, ku.plz, exaktMatch)) continue;
                    if (ku.strasse != null) if (k.strasse == null || !EntsprichtSuche(k.strasse, ku.strasse, exaktMatch)) continue;
                    if (ku.telefon != null) if (k.telefon == null || !EntsprichtSuche(k.telefon, ku.telefon, exaktMatch)) continue;
                    if (ku.vorname != null) if (k.vorname == null || !EntsprichtSuche(k.vorname, ku.vorname, exaktMatch)) continue;
                    resKu.Add(k);
                }
            }
            else
            {
                // Without a search entity, the query is enumerated in full.
                resKu.AddRange(kuquery);
            }
            return resKu.ToArray();
        }

        /// <summary>
        /// Returns true when both arguments are the same reference (which covers both null) or both
        /// are null or empty. In exact mode it compares ordinally, ignoring case. Otherwise it
        /// requires s to start with suchString. For example, with s "Berlin", "ber" matches in
        /// prefix mode but not in exact mode, and "" matches in prefix mode only. istExakt defaults
        /// to false, so LiefereArbeitgeber and the nation filter always use prefix matching.
        /// </summary>
        static bool EntsprichtSuche(string s, string suchString, bool istExakt = false)
        {
            if (Object.ReferenceEquals(suchString, s)) return true;
            if (string.IsNullOrEmpty(s) && string.IsNullOrEmpty(suchString)) return true;
            if (istExakt)
            {
                return string.Compare(suchString, s, StringComparison.OrdinalIgnoreCase) == 0;
            }
            return suchString != null && s != null && s.StartsWith(suchString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the Benutzer row for a login name, inserting it on first sight. b must not be
        /// null, because b.Length is read first.
        /// </summary>
        private KUDBData.Benutzer LiefereBenutzer(string b, KUDBData.KUDBDataContext con)
        {
            Console.WriteLine("KundenDB: LiefereBenutzer Entry " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            KUDBData.Benutzer benDb = null;
            // Names are cut to 20 characters before both lookup and insert, so the same key is
            // used each time. A 25-character name is stored and matched by its first 20
            // characters.
            if (b.Length > 20) b = b.Substring(0, 20);
            benDb = (from ben in con.Benutzer
                     where ben.benutzer1 == b
                     select ben).FirstOrDefault();
            // The new user row is submitted inside the caller's transaction. SubmitChanges fills
            // userID right away, and a later Rollback removes the row again.
            if (benDb == null)
            {
                benDb = new KUDBData.Benutzer();
                benDb.benutzer1 = b;
                con.Benutzer.InsertOnSubmit(benDb);
                con.SubmitChanges();
            }
            Console.WriteLine("KundenDB: LiefereBenutzer Out " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            return benDb;
        }

        /// <summary>
        /// Returns the employers owned by userId, optionally narrowed to one agID and then by the
        /// non-empty text fields of agSuche.
        /// </summary>
        private KUDBData.Arbeitgeber[] LiefereArbeitgeber(long userId, KUDBData.Arbeitgeber agSuche, KUDBData.KUDBDataContext dc)
        {
            IQueryable<KUDBData.Arbeitgeber> query;
            // A positive agID restricts the query to that single employer, still only among the
            // caller's own.
            if (agSuche != null && agSuche.agID > 0)
            {
                query = from ags in dc.Arbeitgeber
                        where ags.userID == userId && ags.agID == agSuche.agID
                        select ags;
            }
            else
            {
                query = from ags in dc.Arbeitgeber
                        where ags.userID == userId
                        select ags;
            }
            List<KUDBData.Arbeitgeber> result = new List<KUDBData.Arbeitgeber>();
            // Only non-empty search fields filter, each as a case-insensitive prefix match.
            // letzteAenderung is never compared, and a null agSuche returns all of the user's
            // employers.
            if (agSuche != null)
            {
                foreach (KUDBData.Arbeitgeber item in query)
                {
                    if (!String.IsNullOrEmpty(agSuche.name) && !EntsprichtSuche(item.name, agSuche.name)) continue;
                    if (!String.IsNullOrEmpty(agSuche.strasse) && !EntsprichtSuche(item.strasse, agSuche.strasse)) continue;
                    if (!String.IsNullOrEmpty(agSuche.hausnr) && !EntsprichtSuche(item.hausnr, agSuche.hausnr)) continue;
                    if (!String.IsNullOrEmpty(agSuche.plz) && !EntsprichtSuche(item.plz, agSuche.plz)) continue;
                    if (!String.IsNullOrEmpty(agSuche.ort) && !EntsprichtSuche(item.ort, agSuche.ort)) continue;
                    if (!String.IsNullOrEmpty(agSuche.telefon) && !EntsprichtSuche(item.telefon, agSuche.telefon)) continue;
                    if (!String.IsNullOrEmpty(agSuche.email) && !EntsprichtSuche(item.email, agSuche.email)) continue;
                    result.Add(item);
                }
            }
            else
            {
                result.AddRange(query);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Updates or inserts a customer and then optionally updates or inserts one offer for it,
        /// all on the caller's context. It commits dc.Transaction at the end, so calling it ends
        /// the caller's transaction.
        /// </summary>
        private Kunde SaveKuAng(Kunde ku, Angebot ang, KUDBData.KUDBDataContext dc, KUDBData.Benutzer bn, Zugangsdaten auth)
        {
            Console.WriteLine("KundenDB: SaveKuAng Entry " + DateTime.Now.ToString("HH:mm:ss.ffff"));

            KUDBData.Kunde KuDb;
            KUDBData.Kunde[] gefundenKunden = null;

            // An existing customer is looked up only when KuID > 0. Since only kuID is set,
            // exaktMatch has no text fields to act on, and the role rules alone decide whether the
            // customer is found.
            if (ku != null && ku.KuID > 0)
            {
                KuDb = new KUDBData.Kunde();
                KuDb.kuID = (long)ku.KuID;
                gefundenKunden = LiefereKunden(bn.userID, auth, KuDb, dc, true);
            }

            // With exactly one visible match, each non-null incoming field overwrites the stored
            // value and each null keeps it. A client therefore cannot clear a customer field by
            // sending null.
            if (gefundenKunden != null && gefundenKunden.Length == 1)
            {
                if (ku.Anrede != null) gefundenKunden[0].anrede = ku.Anrede;
                if (ku.Beruf != null) gefundenKunden[0].beruf = ku.Beruf;
                if (ku.Email != null) gefundenKunden[0].email = ku.Email;
                if (ku.ExterneTechnischeKundennummer != null) gefundenKunden[0].exttechKdnr = ku.ExterneTechnischeKundennummer;
                if (ku.Familienstand != null) gefundenKunden[0].familienstand = ku.Familienstand;
                if (ku.Geburtsdatum != null) gefundenKunden[0].gebdat = ((DateTime)ku.Geburtsdatum).Date;
                if (ku.Hausnummer != null) gefundenKunden[0].hausnr = ku.Hausnummer;
                if (ku.LetzteBeratung != null) gefundenKunden[0].letzteBeratung = ku.LetzteBeratung;
                if (ku.Name != null) gefundenKunden[0].name = ku.Name;
                if (ku.Nationalitaet != null) gefundenKunden[0].nation = ku.Nationalitaet;
                if (ku.Ort != null) gefundenKunden[0].ort = ku.Ort;
                if (ku.PLZ != null) gefundenKunden[0].plz = ku.PLZ;
                if (ku.Strasse != null) gefundenKunden[0].strasse = ku.Strasse;
                if (ku.Telefon != null) gefundenKunden[0].telefon = ku.Telefon;
                if (ku.Vorname != null) gefundenKunden[0].vorname = ku.Vorname;
                if (ku.IstMitarbeiter != null) gefundenKunden[0].istMitarbeiter = (bool)ku.IstMitarbeiter;
                if (ku.Rolle != null) gefundenKunden[0].rolle = ku.Rolle;
                // AgId is copied only when above zero. Sending 0 keeps an existing employer link.
                if (ku.AgId > 0) gefundenKunden[0].agID = (long)ku.AgId;
                dc.SubmitChanges();
                KuDb = gefundenKunden[0];
            }
            else
            {
                // Any other case inserts a new customer, including a KuID that was given but is
                // not visible to the caller. The new row is owned by the caller through userID.
                KuDb = ToData(ku);
                if (KuDb == null) KuDb = new KUDBData.Kunde();
                KuDb.userID = bn.userID;
                dc.Kunde.InsertOnSubmit(KuDb);
                dc.SubmitChanges();
                // A null ku is replaced so that the generated KuID can still be returned.
                if (ku == null) ku = new Kunde();
                ku.KuID = (ulong)KuDb.kuID;
            }

            if (ang != null)
            {
                KUDBData.Angebot angDb = null;
                // An existing offer is updated only when its ID is found and it belongs to KuDb.
                // For example, AngID 7 belonging to a different customer is dropped here, and the
                // offer is inserted as new for this customer.
                if (ang.AngID > 0)
                {
                    long AngId = (long)ang.AngID;
                    IQueryable<KUDBData.Angebot> query = from ad in dc.Angebot
                                                         where ad.angID == AngId
                                                         select ad;

                    angDb = query.FirstOrDefault();
                    if (angDb == null || angDb.kuID == null || angDb.kuID.Value != KuDb.kuID)
                    {
                        angDb = null;
                    }
                }
                if (angDb != null)
                {
                    if (ang.Agenturnummer != null) angDb.agtnr = ang.Agenturnummer;
                    if (ang.Beitrag != null) angDb.beitrag = ang.Beitrag;
                    if (ang.BTAntragsnummer != null) angDb.btantrnr = ang.BTAntragsnummer;
                    if (ang.DatumSpeicherung != null) angDb.datspeich = ang.DatumSpeicherung;
                    if (ang.Mitarbeiternummer != null) angDb.mitarbnr = ang.Mitarbeiternummer;
                    if (ang.PartnerAntragsnummer != null) angDb.partantrnr = ang.PartnerAntragsnummer;
                    if (ang.Produkt != null) angDb.produkt = ang.Produkt;
                    if (ang.Programm != null) angDb.programm = ang.Programm;
                    if (ang.Sparte != null) angDb.sparte = ang.Sparte;
                    if (ang.Status != null) angDb.status = ang.Status;
                    if (ang.Versicherungsbeginn != null) angDb.versbeginn = ang.Versicherungsbeginn;
                    if (ang.Version != null) angDb.version = ang.Version;
                    // An empty XMLAngebot string clears the stored XML to null, while null leaves
                    // the stored XML unchanged.
                    if (ang.XMLAngebot != null) angDb.xmlang = String.IsNullOrEmpty(ang.XMLAngebot) ? null : ang.XMLAngebot;
                    if (ang.Zahlweise != null) angDb.zahlweise = ang.Zahlweise;
                    if (ang.IstArchiv != null) angDb.archiv = ang.IstArchiv;
                    if (ang.HatAnalysjalveNex != null) angDb.analysjalveNex = ang.HatAnalysjalveNex;
                    if (ang.HatAnalyseGesundheit != null) angDb.analyseGesundheit = ang.HatAnalyseGesundheit;
                    if (ang.HatAnalyseRisiko != null) angDb.analyseRisiko = ang.HatAnalyseRisiko;
                    if (ang.HatAnalyseVermoegen != null) angDb.analyseVermoegen = ang.HatAnalyseVermoegen;
                    if (ang.Maid != null) angDb.maid = ang.Maid;
                    if (ang.Vertragsdatum != null) angDb.vertragsdatum = ang.Vertragsdatum;
                    dc.SubmitChanges();
                }
                else
                {
                    angDb = ToData(ang);
                    // Links the new offer to the customer just saved, whose kuID is known after
                    // SubmitChanges.
                    angDb.kuID = KuDb.kuID;
                    dc.Angebot.InsertOnSubmit(angDb);
                    dc.SubmitChanges();
                    // Writes the generated ID back into the caller's object, which is how the ref
                    // parameter of the service methods returns it.
                    ang.AngID = (ulong)angDb.angID;
                }
            }
            // Commits the caller's transaction. AngebotKundeSpeichern and
            // AngebotKundeArbeitgeberSpeichern rely on this commit to make their work durable.
            dc.Transaction.Commit();

            Console.WriteLine("KundenDB: SaveKuAng Out " + DateTime.Now.ToString("HH:mm:ss.ffff"));
            return ku;
        }

        /// <summary>
        /// Updates or inserts an employer on the caller's context without committing. Only
        /// employers owned by the caller can be updated, because the lookup goes through
        /// LiefereArbeitgeber.
        /// </summary>
        private Arbeitgeber SaveAg(Arbeitgeber ag, KUDBData.KUDBDataContext dc, KUDBData.Benutzer user)
        {
            KUDBData.Arbeitgeber agDb;
            KUDBData.Arbeitgeber[] gefundenAg = null;

            if (ag != null && ag.AgID > 0)
            {
                agDb = new KUDBData.Arbeitgeber();
                agDb.agID = (long)ag.AgID;
                gefundenAg = LiefereArbeitgeber(user.userID, agDb, dc);
            }
            // Merges the incoming fields the same way SaveKuAng does: non-null values overwrite,
            // nulls keep what is stored.
            if (gefundenAg != null && gefundenAg.Length == 1)
            {
                if (ag.Name != null) gefundenAg[0].name = ag.Name;
                if (ag.Strasse != null) gefundenAg[0].strasse = ag.Strasse;
                if (ag.Hausnummer != null) gefundenAg[0].hausnr = ag.Hausnummer;
                if (ag.PLZ != null) gefundenAg[0].plz = ag.PLZ;
                if (ag.Ort != null) gefundenAg[0].ort = ag.Ort;
                if (ag.Telefon != null) gefundenAg[0].telefon = ag.Telefon;
                if (ag.Email != null) gefundenAg[0].email = ag.Email;
                if (ag.LetzteBeratung != null) gefundenAg[0].letzteAenderung = ag.LetzteBeratung;
                dc.SubmitChanges();
            }
            else
            {
                // An unknown or foreign AgID, a zero AgID or a null ag leads to an insert owned by
                // the caller. The generated AgID is then returned in ag.
                agDb = ToData(ag);
                if (agDb == null) agDb = new KUDBData.Arbeitgeber();
                agDb.userID = user.userID;
                dc.Arbeitgeber.InsertOnSubmit(agDb);
                dc.SubmitChanges();
                if (ag == null) ag = new Arbeitgeber();
                ag.AgID = (ulong)agDb.agID;
            }
            return ag;
        }
        #endregion

        /// <summary>
        /// IstOffline takes precedence over IstAnalyseDb. Offline calls use "KUDBConnectionString"
        /// from the application configuration, and the others use the lazily loaded analysis or
        /// main database configuration. LiefereKunden checks the same flags in its offline branch.
        /// </summary>
        private static string GetConnectionString(Zugangsdaten auth)
        {
            if (auth.IstOffline)
                return ConfigurationManager.ConnectionStrings["KUDBConnectionString"].ConnectionString;
            if (auth.IstAnalyseDb)
                return KudbAnalyse_DB_Konfiguration.DB_Konfig.ConnectionString;
            return Kudb_DB_Konfiguration.DB_Konfig.ConnectionString;
        }
    }
}
