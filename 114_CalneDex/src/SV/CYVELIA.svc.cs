/*
 * Service operations that move a session store's working data in and out as files.
 * saveFileReturnData looks up the store by the sid Guid and writes optional field input into its
 * business object. It then returns a file name, a gzip-compressed DataContract dictionary of the
 * store data in Base64, and JSON metadata; saveFileForDownload registers that payload for a later
 * download. ImportUserData and DownloadUserData exchange the store's user list as AES-encrypted
 * data, and c sets up user and database context from a request header. Each operation first calls
 * CompressResponseStream with the session id.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceModel;
using SYRIVO.Net.Global;
using System.Net;
using System.Text;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;
using System.IO;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.BZip2;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Configuration;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Net.Mail;
using System.Security.Cryptography;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        #region Files
        /// <summary>
        /// Returns three strings: the file name with ".calnedex" appended, the Base64 of the gzip
        /// payload and the JSON metadata. A missing store, an unknown business line or any
        /// exception gives three empty strings. Once the store is fetched, releaseOBL runs before
        /// every return.
        /// </summary>
        public string[] saveFileReturnData(h.EiM dt)
        {
            h.Store st = null;
            try
            {
                CompressResponseStream(dt.sid);
                // A blank sid falls back to a fresh Guid that the container will not hold, so the
                // call ends with empty strings; a sid that is not a Guid throws here and the outer
                // catch gives the same result.
                Guid sid = Guid.NewGuid();
                if (string.IsNullOrWhiteSpace(dt.sid) == false)
                {
                    sid = new Guid(dt.sid);
                }
                if (h.StoreContainer.ContainsKey(sid))
                {
                    st = h.StoreContainer.get(sid);
                    MemoryStream m = new MemoryStream();
                    GZipOutputStream _os = new GZipOutputStream(m);
                    // The serializer writes the dictionary straight into the gzip stream, whose
                    // compressed bytes collect in m.
                    DataContractSerializer _serializer = new DataContractSerializer(typeof(Dictionary<string, string>));
                    Dictionary<string, string> _dict = new Dictionary<string, string>();
                    // The bare rethrow sends any failure while storing the field input to the
                    // outer catch, which releases the business object and returns empty strings.
                    try
                    {
                        if (dt != null)
                        {
                            SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo info = dt.getShit();
                            if (info != null)
                            {
                                // The single field info is written into the business object,
                                // stored under the business line name, and the last serialization
                                // is awaited before st.data is packed below.
                                st.OBL.SetWert(new SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo[] { info }.ToList());
                                st.storeBL(st.OBL, st.bl);
                                st.Wait4LastSerialize();
                            }
                        }
                    }
                    catch { throw; }
                    // SingleOrDefault throws when two entries match the business line name
                    // ignoring case; the outer catch turns that into the empty result.
                    blKey blInfo = D.blInfo.SingleOrDefault(x => x.hereName.Equals(st.bl, StringComparison.CurrentCultureIgnoreCase));
                    if (blInfo != null)
                    {
                        // The payload records the external type name, the raw store data, a fixed
                        // start tab and an all-zero id.
                        _dict["DataType"] = blInfo.slName;
                        _dict["dataObject"] = st.data;
                        _dict["LastSelectedTab"] = "ctrl_AA_00";
                        _dict["id"] = Guid.Empty.ToString();
                        _serializer.WriteObject(_os, _dict);
                        _os.Flush();
                        // Finish writes the gzip trailer before the bytes are read; GetBuffer may
                        // return spare capacity, so Take(m.Length) keeps only the written bytes.
                        _os.Finish();
                        byte[] bytes = m.GetBuffer().Take((int)m.Length).ToArray();
                        _os.Close();

                        // GetFileNameWithoutExtension returns null only for a null path, so a
                        // missing target PDF name falls back to a random Guid name.
                        string strFileName = Path.GetFileNameWithoutExtension(st.OBL.ZielPdfDateiname) as string;
                        if (strFileName == null)
                            strFileName = Guid.NewGuid().ToString();
                        // A name still containing this product text aborts with "#MSG#" and a user
                        // message instead of file data.
                        if (strFileName.IndexOf("Werbename_fuer_dieses_Produkt_noch_nicht_umgesetzt", StringComparison.CurrentCultureIgnoreCase) > -1)
                        {
                            st.releaseOBL();
                            return new string[] { "#MSG#", "Bitte erfassen Sie zuerst ein Produkt und rechnen dieses.", "" };
                        }
                        FileMeta fileMeta = new FileMeta();
                        // Failures while filling the metadata are swallowed, so fileMeta can be
                        // partial; if Partner is empty, Partner[0] throws after dt and da are set,
                        // leaving the remaining fields unset.
                        try
                        {
                            dynamic prot = st.OBL.LiefereGeschaeftsvorgangMitKunden();
                            fileMeta.dt = strFileName;
                            fileMeta.da = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
                            fileMeta.vn = prot.Partner[0].Vorname;
                            fileMeta.nn = prot.Partner[0].Name;
                            fileMeta.grp = blInfo.clearName;
                            try
                            {
                                fileMeta.pd = st.OBL.TarifString;
                            }
                            catch { }
                            // If reading the file name property throws, the exception message is
                            // stored as bln instead.
                            try
                            {
                                fileMeta.bln = st.OBL.CalneDexDateiname;
                            }
                            catch (Exception ex)
                            {
                                fileMeta.bln = ex.Message;
                            }

                            // A product string that is null or the literal text "NULL" falls back
                            // to the business line's clear name.
                            if (fileMeta.pd == "NULL" || fileMeta.pd == null)
                                fileMeta.pd = blInfo.clearName;
                            fileMeta.fn = System.IO.Path.GetRandomFileName();
                        }
                        catch { }
                        DataContractJsonSerializer _serializer2 = new DataContractJsonSerializer(fileMeta.GetType());
                        string vs = "";
                        using (var mem = new MemoryStream())
                        {
                            _serializer2.WriteObject(mem, fileMeta);
                            // Only mem.Length bytes are decoded, since GetBuffer can be longer
                            // than the JSON written.
                            vs = Encoding.UTF8.GetString(mem.GetBuffer(), 0, (int)mem.Length);
                        }
                        st.releaseOBL();
                        return new string[]{ 
                            strFileName + ".calnedex",
                            Convert.ToBase64String(bytes),
                            vs
                        };
                    }
                    st.releaseOBL();
                }
            }
            catch
            {
                if (st != null)
                    st.releaseOBL();
            }
            return new string[] { "", "", "" };
        }
        /// <summary>
        /// Builds the file via saveFileReturnData and, when its second element is non-empty, stores
        /// the decoded bytes under a new Guid for 31 minutes. It also records the name-to-id pair
        /// with an expiry 30 minutes from now. Only the name and metadata are returned, never the
        /// content.
        /// </summary>
        public string[] saveFileForDownload(h.EiM dt)
        {
            string[] fd = saveFileReturnData(dt);
            if (string.IsNullOrWhiteSpace(fd[1]) == false)
            {
                Guid fileId = Guid.NewGuid();
                h.helper.insertFO(fileId, new TimeSpan(0, 31, 0), fd[0], Convert.FromBase64String(fd[1]));
                // The name list is shared, so each add happens under a lock on it.
                lock (S.fileName2IDList)
                    S.fileName2IDList.Add(new Tuple<string, Guid, DateTime>(fd[0], fileId, DateTime.Now + new TimeSpan(0, 30, 0)));
            }
            return new string[] { fd[0], fd[2] };
        }

        /// <summary>
        /// Reads the myCUID request header and acts only when it contains "||". The part before it,
        /// minus its first five characters, and the part after it go to Store.initUser and the
        /// session store's initDB; for example "xxxxxA||B" passes "A" and "B". A first part shorter
        /// than five characters, an empty second part or an unknown sid throws.
        /// </summary>
        public void c(string t, string dt, string sid)
        {
            CompressResponseStream(sid);

            string secret = WebOperationContext.Current.IncomingRequest.Headers["myCUID"];

            if (string.IsNullOrWhiteSpace(secret) == false)
            {
                if (secret.Contains("||"))
                {
                    string[] secretPair = secret.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                    h.Store.initUser(secretPair[0].Substring(5), secretPair[1]);
                    h.StoreContainer.get(new Guid(sid)).initDB(secretPair[0].Substring(5), secretPair[1]);
                }
            }
        }

        /// <summary>
        /// Accepts only text starting with "#:enc:#"; the rest is Base64 of AES ciphertext. Records
        /// in the decrypted text are separated by "|#|", and records that fail to load or are
        /// invalid are skipped. Returns true only when at least one record is valid and sid names
        /// an existing store, whose user list is then replaced.
        /// </summary>
        public bool ImportUserData(string sid, string fileName, System.IO.Stream s)
        {
            CompressResponseStream(sid);
            string txt = new StreamReader(s).ReadToEnd();
            if (txt != null && txt.StartsWith("#:enc:#"))
            {
                txt = txt.Substring(7);
                // The full UTF-8 byte array of this string is the AES key, so its length sets the
                // key size, and its first 16 bytes are the IV. DownloadUserData derives both the
                // same way, and the two must stay identical.
                string iv_str = "YOUR-32-CHARACTER-AES-KEY-HERE!!";
                byte[] iv_b = System.Text.Encoding.UTF8.GetBytes(iv_str);
                byte[] clefnachmaix = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    clefnachmaix[i] = iv_b[i];
                }
                byte[] eclef = Convert.FromBase64String(txt);
                var cryptoProvider = new AesManaged();
                var crypto = new CryptoStream(new MemoryStream(eclef), cryptoProvider.CreateDecryptor(iv_b, clefnachmaix), CryptoStreamMode.Read);
                var mm = new MemoryStream();
                // The decrypted bytes are copied one at a time until ReadByte signals the end with
                // -1.
                int cc = crypto.ReadByte();
                while (cc != -1)
                {
                    mm.WriteByte((byte)cc);
                    cc = crypto.ReadByte();
                }
                txt = System.Text.Encoding.UTF8.GetString(mm.GetBuffer(), 0, (int)mm.Length);
                crypto.Close();
                crypto.Clear();
                cryptoProvider.Clear();
                List<h.UserData> _importedUD = new List<h.UserData>();
                bool somethingValid = false;
                foreach (string str in txt.Split(new string[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    try
                    {
                        SYRIVO.Net.XAP.Controls.BenutzerverwaltungData _ud = SYRIVO.Net.XAP.Controls.BenutzerverwaltungData.loadbydata(str);
                        if (_ud.IsValid)
                        {
                            somethingValid = true;
                            // Profile fields are copied across one to one, while C06 to C13 are
                            // set to null rather than imported.
                            _importedUD.Add(new h.UserData()
                            {
                                A00_Profile = _ud.A1_01_Bezeichnung,
                                B00_Name = _ud.A2_01_Name1,
                                B01_Name2 = _ud.A2_02_Name2,
                                B02_Name3 = _ud.A2_03_Name3,
                                B02_Strasse = _ud.A2_03_Strasse,
                                B03_HNr = _ud.A2_04_Hausnummer,
                                B04_PLZ = _ud.A2_05_PLZ,
                                B05_Ort = _ud.A2_06_Ort,
                                B06_Tel1 = _ud.A2_07_Tel1,
                                B06_Tel_T1 = _ud.A2_07_TelT1,
                                B07_Tel2 = _ud.A2_08_Tel2,
                                B07_Tel_T2 = _ud.A2_08_TelT2,
                                B08_Fax = _ud.A2_09_Fax,
                                B09_Mail = _ud.A2_10_Mail,
                                B10_Ansp = _ud.A2_03_Ansprechpartner,
                                C00_Ab = _ud.A3_01_Vermittlernr,
                                C01_In = _ud.A3_02_Inkasso,
                                C02_Be = _ud.A3_03_Betreuung,
                                C03_Au = _ud.A3_04_Auswerter,
                                C04_MB = _ud.A3_05_MitBurNr,
                                C05_Ke = _ud.A3_06_Kennung,
                                C06_KO = null,
                                C07_KN = null,
                                C08_VW = null,
                                C09_AT = null,
                                C10_Re = null,
                                C11_HN = null,
                                C12_Ge = null,
                                C13_Re = null,
                                C14_VS = _ud.A3_12_VermittlerStatus,
                                D00_0 = _ud.A4_01_0,
                                D01_2 = _ud.A4_02_2,
                                D02_3 = _ud.A4_03_3,
                                D03_4 = _ud.A4_04_4,
                                D04_5 = _ud.A4_05_5,
                                D05_6 = _ud.A4_06_6,
                                D06_8 = _ud.A4_07_8_BD,
                                D07_9 = _ud.A4_08_9_VD,
                                E00_Name = _ud.Koop_01_Name,
                                E02_Strasse = _ud.Koop_01_Strasse,
                                E03_HNr = _ud.Koop_01_Hausnummer,
                                E04_PLZ = _ud.Koop_01_PLZ,
                                E05_Ort = _ud.Koop_01_Ort,
                                F00_Name = _ud.Koop_02_Name,
                                F02_Strasse = _ud.Koop_02_Strasse,
                                F03_HNr = _ud.Koop_02_Hausnummer,
                                F04_PLZ = _ud.Koop_02_PLZ,
                                F05_Ort = _ud.Koop_02_Ort,
                                G00_NameDirektion = _ud.G00_NameDirektion,
                                G01_GpNummerDirektion = _ud.G01_GpNummerDirektion,
                                G02_ProvisionDirektion = _ud.G02_ProvisionDirektion,
                                G03_NameOrgaLeiter = _ud.G03_NameOrgaLeiter,
                                G04_GpNummerOrgaLeiter = _ud.G04_GpNummerOrgaLeiter,
                                G05_ProvisionOrgaLeiter = _ud.G05_ProvisionOrgaLeiter,
                                G06_NameKfm = _ud.G06_NameKfm,
                                G07_GpNummerKfm = _ud.G07_GpNummerKfm,
                                G08_ProvisionKfm = _ud.G08_ProvisionKfm
                            });
                        }

                    }
                    catch { }
                }
                if (somethingValid)
                {
                    Guid _sid = Guid.Empty;
                    if (Guid.TryParse(sid, out _sid) && h.StoreContainer.ContainsKey(_sid))
                    {
                        h.Store st = h.StoreContainer.get(_sid);
                        st.uD = _importedUD;
                        // Clears the stored selection OpI_00, which DownloadUserData would
                        // otherwise write between the #Sel_Start# and #Sel_Stop# markers.
                        st.oD.OpI_00 = null;
                        st.oD = st.oD;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a plaintext of the "#BT4all_001#" header, an optional selection block and the
        /// JSON array of users. It encrypts this with the same key and IV as ImportUserData and
        /// returns the ciphertext bytes as a stream. An unknown or unparsable sid sets status 404
        /// and returns null.
        /// </summary>
        public System.IO.Stream DownloadUserData(string sid, string fileName)
        {
            CompressResponseStream(sid);
            Guid _sid = Guid.Empty;
            if (Guid.TryParse(sid, out _sid) && h.StoreContainer.ContainsKey(_sid))
            {
                h.Store st = h.StoreContainer.get(_sid);
                h.UserData[] _exportedUD = st.uD.ToArray();
                byte[] data = new byte[0];
                using (MemoryStream m = new MemoryStream())
                {
                    // The writer is flushed before the serializer writes to m directly, so the
                    // header text lands ahead of the JSON.
                    StreamWriter sw = new StreamWriter(m);
                    string sTxt = "#BT4all_001#";
                    if(st.oD != null && string.IsNullOrWhiteSpace(st.oD.OpI_00) == false)
                        sTxt += "#Sel_Start#" + st.oD.OpI_00 + "#Sel_Stop#";
                    sw.Write(sTxt);
                    sw.Flush();
                    DataContractJsonSerializer _serializer = new DataContractJsonSerializer(_exportedUD.GetType());
                    _serializer.WriteObject(m, _exportedUD);
                    // Only m.Length bytes are copied out of the possibly larger internal buffer.
                    data = new byte[m.Length];
                    for (int i = 0; i < data.Length; i++)
                        data[i] = m.GetBuffer()[i];
                }
                MemoryStream m2 = new MemoryStream();
                string iv_str = "YOUR-32-CHARACTER-AES-KEY-HERE!!";
                byte[] iv_b = System.Text.Encoding.UTF8.GetBytes(iv_str);
                byte[] clefnachmaix = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    clefnachmaix[i] = iv_b[i];
                }
                var cryptoProvider = new AesManaged();
                var crypto = new CryptoStream(m2, cryptoProvider.CreateEncryptor(iv_b, clefnachmaix), CryptoStreamMode.Write);
                crypto.Write(data, 0, data.Length);
                // FlushFinalBlock adds the padding block; with AesManaged's default PKCS7 padding,
                // 100 bytes of plaintext become 112 bytes of ciphertext.
                crypto.FlushFinalBlock();

                m2.Seek(0, SeekOrigin.Begin);

                // The Base64 round trip produces a new stream holding exactly m2.Length bytes,
                // positioned at the start for the response.
                string str = Convert.ToBase64String(m2.GetBuffer(), 0, (int)m2.Length);
                m2.Dispose();
                m2 = new MemoryStream(Convert.FromBase64String(str));
                return m2;
            }
            else
                try
                {
                    // A failure while setting the status code is ignored, and null is still
                    // returned.
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
                }
                catch { }
            return null;
        }

        #endregion
    }
}
