/*
 * Manages a container file of serialized report objects: a header, the object bytes, and an index
 * of id, name, offset and length entries kept sorted by id. Open builds the path from the mode
 * flags, creates or opens the file and loads the index. When an existing file is opened writable,
 * its object bytes are copied to a scratch temp file, where appends and overwrites are then
 * written. Save streams the indexed objects from that scratch file back into the container,
 * followed by the index and then the header. Close saves pending changes of a writable container,
 * deletes the scratch file and resets the state through ElmevexInit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using RepDllNet;
using PeldeMex;

namespace RepDllNet
{
    /// <summary>
    /// Acts as its own comparer, so the index SortedList orders entries by id alone. SortedList.Add
    /// throws on an equal key, so each id can appear only once.
    /// </summary>
    public class btRepElmevexNet : IComparer<Elmevex_ElmevexIdx>
    {
        public int Compare(Elmevex_ElmevexIdx e1, Elmevex_ElmevexIdx e2)
        {
            return ((e1.id < e2.id ? -1 : (e1.id == e2.id ? 0 : 1)));
        }

        /// <summary>
        /// Flag bits for the Mode argument and the internal mode, access and create fields; ELMEVEX_NEW
        /// is WRITE|CREATE.
        /// </summary>
        public const uint ELMEVEX_WRITE = 0x01;
        public const uint ELMEVEX_CREATE = 0x02;
        public const uint ELMEVEX_TEMP = 0x04;
        public const uint ELMEVEX_ISOPEN = 0x08;
        public const uint ELMEVEX_PATH_L = 0x1000;
        public const uint ELMEVEX_PATH_BT = 0x2000;
        public const uint ELMEVEX_CACHE = 0x4000;
        public const uint ELMEVEX_NEW = (ELMEVEX_WRITE | ELMEVEX_CREATE);

        /// <summary>
        /// Sentinel position returned by IdxFromNameId when no index entry matches.
        /// </summary>
        public const uint IDX_NOT_FOUND = (0x0FFFFFFF);
        /// <summary>
        /// Written into each new header and compared against the header version on Open.
        /// </summary>
        public const string ELMEVEX_VERSION = "1.70";

        /// <summary>
        /// Nonzero when the index has changed since the last Save or Open; Close saves only then.
        /// </summary>
        private int update;
        /// <summary>
        /// Holds the Mode flags of the last Open plus ELMEVEX_ISOPEN, which Ok tests.
        /// </summary>
        private int mode;
        private int errcode;

        /// <summary>
        /// Set by ElmevexMode: ELMEVEX_WRITE always, plus ELMEVEX_CREATE for a writable container
        /// whose objects live in objfh.
        /// </summary>
        private uint access;
        /// <summary>
        /// ELMEVEX_CREATE when Open must create or truncate the file, otherwise ELMEVEX_NEW. The
        /// value is cast to FileMode.
        /// </summary>
        private uint create;
        /// <summary>
        /// Full path of the container; with ELMEVEX_TEMP it is a generated temp file.
        /// </summary>
        private string tbsname = null;
        /// <summary>
        /// Path of the scratch file behind objfh; CloseObjFile deletes it.
        /// </summary>
        private string objname;

        /// <summary>
        /// fh is the container file. objfh holds object bytes while the container is writable, with
        /// index offsets relative to its start.
        /// </summary>
        private FileStream fh = null;
        private FileStream objfh = null;
        /// <summary>
        /// Header holding the version, the object count and the file offset of the index.
        /// </summary>
        private ElmevexREP_HEAD rep_head;
        private SortedList<Elmevex_ElmevexIdx, Elmevex_ElmevexIdx> idx = null;

        /// <summary>
        /// Exposes the live index. Changes made through it bypass rep_head.objects and the update
        /// flag.
        /// </summary>
        public SortedList<Elmevex_ElmevexIdx, Elmevex_ElmevexIdx> Idx
        {
            get 
            { 
                return idx; 
            }
        }

//      Konstruktoren und Destruktoren
        public btRepElmevexNet()
        {
            //Neue ELMEVEX Datei
            mode = 0;
            ElmevexInit();
        }

        /// <summary>
        /// Opens immediately. Check Ok afterwards, because the constructor cannot report Open's
        /// result.
        /// </summary>
        public btRepElmevexNet(string ElmevexName, int Mode)
        {
            mode = 0;
            ElmevexInit();
            Open(ElmevexName, Mode);
        }

        /// <summary>
        /// Finalizer closes an open container without saving pending changes.
        /// </summary>
        ~btRepElmevexNet()
        {	//Falls Datei geöffnet ist schließen
            if (Ok())
            {
                update = 0;
                Close();
            }
        }

        /// <summary>
        /// With ELMEVEX_CACHE set in mode, the name and index survive so a later Open can reuse them;
        /// mode is cleared last because the check above reads it.
        /// </summary>
        private void ElmevexInit()
        {
            this.objfh = this.fh = null;
            this.access = ELMEVEX_WRITE;
            this.create = ELMEVEX_NEW;
            if ((this.mode & ELMEVEX_CACHE) != ELMEVEX_CACHE)
            {
                this.tbsname = null;
                this.idx = null;
            }
            this.mode = this.errcode = this.update = 0;
        }

        /// <summary>
        /// Returns 1 on success and 0 on failure. With ELMEVEX_CACHE and a known name, the previous
        /// path is reused and ElmevexName is ignored.
        /// </summary>
        public int Open(string ElmevexName, int Mode = 0)
        {
            int ret = 1;
            // Reopening closes first, which saves pending changes of the previous container.
            if (Ok())
            {
                Close();
            }

            // ELMEVEX_PATH_BT takes precedence over ELMEVEX_PATH_L. Example: ELMEVEX_PATH_L with
            // the name rep.dat gives the local path plus \rep.dat. With neither flag, tbsname
            // (null after construction or an uncached Close) becomes the bare name.
            if ((((ulong)Mode & ELMEVEX_CACHE) != ELMEVEX_CACHE) || (tbsname == null || tbsname.Length == 0))
            {
                if ((Mode & ELMEVEX_PATH_BT) == ELMEVEX_PATH_BT)            //Anwendungsverzeichnis+ILSEQ_DIR_IN
                {
                    tbsname = RepGlobNet.GetRepElmevexPath();
                    tbsname += "\\";
                }
                else if ((Mode & ELMEVEX_PATH_L) == ELMEVEX_PATH_L)          //Anwendungsverzeichnis
                {
                    tbsname = RepGlobNet.GetRepLocalPath();
                    tbsname += "\\";
                }
                tbsname += ElmevexName;
            }

            // ELMEVEX_TEMP always replaces the name with a fresh temporary file, which
            // Path.GetTempFileName creates empty, so the File.Exists check below passes.
            if ((Mode & ELMEVEX_TEMP) == ELMEVEX_TEMP)
            {
                tbsname = Path.GetTempFileName();
            }
            else if (tbsname == null || ((uint)tbsname.Length) <= 0)
            {
                return 0;    //nur bei unbekannt-obsolete
            }

            // ElmevexMode must run before the checks below, which read access and create.
            ElmevexMode(Mode);
            // This is only a warning: create mode still truncates the existing file.
            if (((Mode & ELMEVEX_TEMP) != ELMEVEX_TEMP) && ((Mode & ELMEVEX_CREATE) == ELMEVEX_CREATE) && (File.Exists(tbsname)))
            {
                Console.WriteLine("Datei " + tbsname + " existiert bereits->Überschreiben ! ELMEVEX-Datei öffnen");
            }

            // Writable containers get a fresh scratch file for object bytes, which CloseObjFile
            // later deletes.
            if ((access & ELMEVEX_CREATE) == ELMEVEX_CREATE)
            {
                objname = System.IO.Path.GetTempFileName();
                if ((objfh = File.Open(objname, FileMode.Create, FileAccess.ReadWrite)) == null)
                {
                    return 0;
                }
            }

            // The cast reuses the flag values as FileMode and FileAccess numbers: ELMEVEX_CREATE (2)
            // is FileMode.Create, ELMEVEX_NEW (3) is FileMode.Open, ELMEVEX_WRITE (1) is FileAccess.Read
            // and ELMEVEX_WRITE|ELMEVEX_CREATE (3) is FileAccess.ReadWrite.
            if ((create == ELMEVEX_CREATE || File.Exists(tbsname)) && (fh = File.Open(tbsname, (FileMode)create, (FileAccess)access, FileShare.Read)) != null)
            {
                // ISOPEN is set before the header is checked, so the error branch can close fh
                // through CloseElmevexFile, whose Ok check needs it.
                mode |= (int)ELMEVEX_ISOPEN;
                // A new container starts with an empty object area: the index offset points right
                // after the header and no objects are counted.
                if (((Mode & ELMEVEX_TEMP) == ELMEVEX_TEMP) || ((Mode & ELMEVEX_CREATE) == ELMEVEX_CREATE))
                {
                    rep_head.version = ELMEVEX_VERSION;
                    rep_head.offset = RdWrUtil.SizeREP_HEAD();
                    rep_head.objects = 0;
                    update = 0;
                    create = ELMEVEX_NEW;
                }
                else
                {
                    // With ELMEVEX_CACHE and an index already loaded, nothing is read; rep_head
                    // and idx from the previous open are reused.
                    if (idx != null && idx.Count > 0 && (mode & ELMEVEX_CACHE) == ELMEVEX_CACHE)
                    {
                        return 1;
                    }
                    else if (idx != null)
                    {
                        idx.Clear();
                    }
                    
                    // Disposing this reader would also close fh, which must stay open, so the
                    // reader is left undisposed.
                    BinaryReader binReader = new BinaryReader(fh, Encoding.Default);
                    rep_head = RdWrUtil.Read_REP_HEAD(binReader);
                    // A version mismatch is accepted only with ELMEVEX_PATH_L. A container whose
                    // header reports zero objects also lands in the error branch below.
                    if (((ELMEVEX_VERSION.Equals(rep_head.version)) || ((mode & ELMEVEX_PATH_L) == ELMEVEX_PATH_L)) && rep_head.objects > 0)
                    { /* Indexliste einlesen */
                        if (rep_head.objects > 0)
                        {
                            // The index is read in batches of up to 100 entries. For example, 250
                            // objects are read as 100, 100 and 50, after which l is 0 and tt
                            // equals the count.
                            uint l = Math.Min(rep_head.objects, 100);
                            if (idx == null)				//first init and read of liste
                            {
                                idx = new SortedList<Elmevex_ElmevexIdx, Elmevex_ElmevexIdx>(this);	/* Indexliste allozieren	*/
                            }
                            else
                            {
                                idx.Clear();
                            }
                            binReader.BaseStream.Seek(rep_head.offset, SeekOrigin.Begin);
                            for (uint tt = 0; tt < rep_head.objects; )
                            {
                                tt += l;
                                Elmevex_ElmevexIdx[] idx1 = RdWrUtil.Read_ElmevexIdx(binReader, (int)l);    /* 100 Eintraege Read  */
                                // In writable mode objfh holds the object area without the header,
                                // so each offset is shifted down by the header size. An object
                                // stored right after the header maps to offset 0.
                                for (uint t = 0; t < l; t++)
                                {
                                    if ((access & ELMEVEX_CREATE) == ELMEVEX_CREATE)		//Offset immer rel zum String-Anfang
                                    {
                                        idx1[t].offset -= (int)RdWrUtil.SizeREP_HEAD();	// Indexliste umrechnen
                                    }
                                    idx.Add(idx1[t], idx1[t]);
                                }
                                l = Math.Min(rep_head.objects - tt, 100);
                            }

                            // Copies the whole object area, from the end of the header up to the
                            // index, into objfh in 4096-byte chunks; 10000 bytes go as 4096, 4096
                            // and 1808. A short read stops the copy early without an error.
                            if ((access & ELMEVEX_CREATE) == ELMEVEX_CREATE)
                            {
                                byte[] data = new byte[4096];
                                int cnt = (int)(rep_head.offset - RdWrUtil.SizeREP_HEAD());
                                fh.Seek(RdWrUtil.SizeREP_HEAD(), SeekOrigin.Begin);
                                do
                                {
                                    int skr = (cnt > 4096 ? 4096 : cnt);
                                    cnt -= skr;
                                    if (fh.Read(data, 0, skr) != skr)
                                    {
                                        break;
                                    }
                                    objfh.Write(data, 0, skr);
                                }
                                while (cnt > 0);
                            }
                        }
                    }
                    else
                    {
                        // CloseElmevexFile clears ISOPEN. Unlike the branch below, ElmevexInit is
                        // not called, so tbsname and idx keep their values.
                        Console.WriteLine("Datei: " + tbsname + " kein ELMEVEX-Format! ELMEVEX-Datei öffnen");
                        errcode = 0;
                        CloseObjFile();
                        CloseElmevexFile();
                        ret = 0;
                    }

                }
            }
            else
            {
                // ElmevexInit clears the open state; with ELMEVEX_CACHE in the new mode it keeps
                // tbsname and idx.
                Console.WriteLine("Datei: " + tbsname + "kann nicht geöffnet werden ELMEVEX-Datei öffnen");
                errcode = 0;
                CloseObjFile();
                ElmevexInit();
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Without a name, only ELMEVEX_TEMP or ELMEVEX_CACHE can open anything; otherwise 0 is returned.
        /// </summary>
        public int Open(int Mode)
        {
            // The null name is passed on, and Open then reuses the cached path or generates a temp
            // path.
            string s = null;

            ElmevexMode(Mode);
            if ((Mode & ELMEVEX_TEMP) != ELMEVEX_TEMP && (Mode & ELMEVEX_CACHE) != ELMEVEX_CACHE)
            {
                return 0;
            }
            else
            {
                return Open(s, Mode);
            }
        }

        /// <summary>
        /// Closes the container and, for ELMEVEX_TEMP, deletes it. A temp container saved under
        /// another name has lost ELMEVEX_TEMP in Save, so the new file survives.
        /// </summary>
        private void CloseElmevexFile()
        {
            if (Ok() && (fh != null))
            {
                fh.Close();
                fh = null;
            }

            if ((mode & ELMEVEX_TEMP) == ELMEVEX_TEMP)
            {
                File.Delete(tbsname);
            }
            mode &= ~(int)ELMEVEX_ISOPEN;
        }

        /// <summary>
        /// Deleting the scratch file discards all object bytes not yet saved into the container.
        /// </summary>
        private void CloseObjFile()
        {
            if (objfh != null)
            {
                objfh.Close();
                objfh = null;
            }
            if (objname != null)
            {
                File.Delete(objname);
            }
        }

        /// <summary>
        /// Rebuilds access and create from Mode while keeping the current ELMEVEX_ISOPEN bit.
        /// </summary>
        private void ElmevexMode(int Mode)
        {
            this.create = ELMEVEX_NEW;
            this.access = ELMEVEX_WRITE;
            this.mode = Mode | (this.mode & (int)ELMEVEX_ISOPEN);	//ISOPEN Flag lassen
            // Example: Mode ELMEVEX_WRITE gives access 3 (read-write) with create 3 (open
            // existing). ELMEVEX_NEW or ELMEVEX_TEMP also sets create to 2 (create or truncate).
            if ((Mode & ELMEVEX_WRITE) == ELMEVEX_WRITE)
            {
                this.access |= ELMEVEX_CREATE;
            }
            if (((Mode & ELMEVEX_TEMP) == ELMEVEX_TEMP) || ((Mode & ELMEVEX_CREATE) == ELMEVEX_CREATE))
            {
                create = ELMEVEX_CREATE;
                access |= ELMEVEX_CREATE;
            }
        }

        /// <summary>
        /// Saves only a writable, modified container that still holds objects, so deleting every
        /// object leaves the file unchanged on disk.
        /// </summary>
        public void Close(bool AskFor = true)
        {
            if (Ok())
            {
                if ((access & ELMEVEX_CREATE) == ELMEVEX_CREATE)
                {
                    if (Updated() && Count() > 0)
                    {
                        Console.WriteLine("ELMEVEX-Datei " + tbsname + " wurde modifiziert ! Änderungen speichern ! ELMEVEX-Datei schliessen");
                        if ((mode & ELMEVEX_TEMP) == ELMEVEX_TEMP)
                        {
                            Save();
                        }
                        else
                        {
                            Save();
                        }
                    }
                    CloseObjFile();
                }
                CloseElmevexFile();

                // ElmevexInit must follow the file closes, because it nulls fh and objfh without
                // closing them.
                ElmevexInit();
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 on failure. When saveas_name names another file, writes there
        /// and then switches the container to that file; otherwise rewrites fh in place.
        /// </summary>
        public int Save(string saveas_name = null)
        {
            uint i;
            FileStream fh2;
            if (!Ok())
            {
                return 0;
            }

            if (saveas_name != null && saveas_name.Length > 0 && !saveas_name.Equals(tbsname))
            {
                fh2 = File.Open(saveas_name, FileMode.Create, FileAccess.ReadWrite);
            }
            else
            {
                fh2 = fh;
                saveas_name = tbsname;
            }
            if (fh2 != null)
            {
                //Objekte alle in das ELMEVEX Format überführen
                if ((access & ELMEVEX_CREATE) == ELMEVEX_CREATE)
                {
                    if ((mode & ELMEVEX_PATH_L) != 0) 
                    {
                        rep_head.version = ELMEVEX_VERSION;
                    }
                    // Objects are written in index order, that is by id, starting right after the
                    // header. Bytes no longer referenced by the index, such as those of deleted or
                    // overwritten objects, are left behind in objfh.
                    fh2.Position = RdWrUtil.SizeREP_HEAD();
                    if (rep_head.objects > 0)
                    {
                        objfh.Flush();
                        byte[] data = new byte[4096];
                        Elmevex_ElmevexIdx[] ix = new Elmevex_ElmevexIdx[rep_head.objects];
                        for (i = 0; i < rep_head.objects; i++)
                        {
                            Elmevex_ElmevexIdx it = idx.ElementAt((int)i).Value;
                            objfh.Seek(it.offset, SeekOrigin.Begin);
                            it.offset = (int)fh2.Position;
                            ix[i] = it;

                            int cnt = (int)it.length;
                            do
                            {
                                int skr = (cnt > 4096 ? 4096 : cnt);
                                cnt -= skr;

                                if (objfh.Read(data, 0, skr) != skr)
                                {
                                    return AbortSaveAs(fh2, saveas_name);
                                }
                                fh2.Write(data, 0, skr);
                            }
                            while (cnt > 0);

                        }
                        // The index follows the last object, and SetLength cuts off anything an
                        // earlier, longer version of the file left beyond it.
                        rep_head.offset = (uint)fh2.Position;
                        if (!RdWrUtil.Write_ElmevexIdx(new BinaryWriter(fh2, Encoding.Default), ref ix))
                        {
                            return AbortSaveAs(fh2, saveas_name);
                        }
                    }
                    fh2.SetLength(fh2.Position);
        
                    // The header is written last, once the index offset and object count are
                    // final.
                    fh2.Position = 0;
                    if (!RdWrUtil.Write_REP_HEAD(new BinaryWriter(fh2, Encoding.Default), ref rep_head))
                    {
                        return AbortSaveAs(fh2, saveas_name);
                    }
                    fh2.Flush();
                }
                update = 0;
                // After a save-as, the old file is closed (and deleted if temporary), so the
                // container continues on the new file.
                if (fh2 != fh)
                {
                    fh.Close();
                    if ((mode & ELMEVEX_TEMP) != 0)
                    {
                        File.Delete(tbsname);
                        mode &= ~(int)ELMEVEX_TEMP;
                    }
                    fh = fh2;
                    tbsname = saveas_name;
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Only a separate save-as target is closed and deleted; a failed in-place save leaves fh
        /// open with whatever was already written.
        /// </summary>
        private int AbortSaveAs(FileStream fh2, string saveas_name)
        {
            if (fh2 != fh)
            {
                fh2.Close();
                File.Delete(saveas_name);
            }
            return 0;
        }

        private uint Count()
        {
            if (!Ok())
            {
                return 0;
            }
            else
            {
                return rep_head.objects;
            }
        }

        private bool Updated()
        {
            return ((Ok() && (update != 0)));
        }

        public bool Ok()
        {
            return (((mode & ELMEVEX_ISOPEN) == ELMEVEX_ISOPEN));
        }

        /// <summary>
        /// id and name follow IdxFromNameId's matching rules. Null is returned when nothing matches
        /// or the stored type is unknown.
        /// </summary>
        public btBereichNet ObjRead(uint id, string name)
        {
            btBereichNet ret_obj = null;
            uint d = IdxFromNameId(id, name);

            if (d != IDX_NOT_FOUND)
            {
                ret_obj = ElmevexObjRead(d);
            }
            return (ret_obj);
        }

        /// <summary>
        /// Returns 0 when the container is closed or read-only, or when the id is already indexed,
        /// leaving replacement to ObjWrite. Otherwise the object is serialized at the end of objfh.
        /// Example: with objfh at 1200 bytes and 300 bytes written, the entry gets offset 1200 and
        /// length 300.
        /// </summary>
        public int ObjAppend(btBereichNet obj)
        {
            long Pos;
            int ret = 0;

            if (!Ok() || (access & ELMEVEX_CREATE) != ELMEVEX_CREATE)
            {
                return (ret);
            }

            int t;
            for (t = 0; t < rep_head.objects; t++)
            {
                if (idx.ElementAt(t).Value.id == obj.VarId())
                {
                    return (ret);	//Schon in Datei - nur überschreiben erlaubt
                }
            }
        
            Pos = objfh.Seek(0, SeekOrigin.End);

            // The writer is not disposed, because that would close objfh.
            if ((ret = obj.Write(new BinaryWriter(objfh, Encoding.Default), 0)) != 0)
            {
                rep_head.objects++;
                t = (int)(objfh.Position - Pos);
                Elmevex_ElmevexIdx Idx = new Elmevex_ElmevexIdx();
                Idx.id = obj.VarId();
                Idx.name = obj.VarName();
                Idx.offset = (int)Pos;
                Idx.length = (uint)t;
                //Idx optimal vor lesen mit ReadChache anlegen - spätere effektiv Vergrößerung
                if (idx == null)
                {
                    idx = new SortedList<Elmevex_ElmevexIdx, Elmevex_ElmevexIdx>(this);
                }
                idx.Add(Idx, Idx);
                // The nonzero result of Write is normalized to 1.
                ret = update = 1;
            }
            return (ret);
        }

        /// <summary>
        /// Pos is a position in the id-sorted index, not an id. The object is read twice: first as
        /// a plain btBereichNet to learn its Art tag, then, after seeking back, as the matching
        /// subclass. An unknown tag yields null.
        /// </summary>
        private btBereichNet ElmevexObjRead(uint Pos)
        {		
            btBereichNet obj = null;

            btBereichNet bobj = new btBereichNet();

            // Writable containers read from the scratch file, whose offsets were shifted at Open.
            BinaryReader binread = new BinaryReader((((access & ELMEVEX_CREATE) == ELMEVEX_CREATE) ? objfh : fh), Encoding.Default);
            {
                binread.BaseStream.Seek(idx.Values[(int)Pos].offset, SeekOrigin.Begin);

                // The second argument is either 0 or the ELMEVEX_PATH_L bit value.
                if (bobj.Read(binread, (int)(mode & ELMEVEX_PATH_L)) != 0)
                {
                    binread.BaseStream.Seek(idx.Values[(int)Pos].offset, SeekOrigin.Begin);
                    switch (bobj.Art)
                    {
                        case btBereichNet.T_BEREICH: obj = new btBereichNet(); break;
                        case btBereichNet.T_WORT: obj = new btWortNet(); break;
                        case btBereichNet.T_ZEILE: obj = new btZeileNet(); break;
                        case btBereichNet.T_BLOCK: obj = new btBlockNet(); break;
                        case btBereichNet.T_TAB: obj = new btTabNet(); break;
                        case btBereichNet.T_BILD: obj = new btBildNet(); break;
                        case btBereichNet.T_LINIE: obj = new btLinieNet(); break;
                        case btBereichNet.T_KREIS: obj = new btKreisNet(); break;
                        case btBereichNet.T_CHART: obj = new btChartNet(); break;
                        case btBereichNet.T_SIGN: obj = new btSignNet(); break;
                        case btBereichNet.T_BARCODE: obj = new btBarCodeNet(); break;
                        case btBereichNet.T_GRUPPE: obj = new btGruppeNet(); break;
                    }
                }
            }
            if (obj != null)
            {
                obj.Read(binread, (int)(mode & ELMEVEX_PATH_L));
            }
            return (obj);
        }

        /// <summary>
        /// Returns the first matching position in id order. Id 0xffff matches every id and a null
        /// Name matches every name, so Id 0xffff with Name "x" finds the first entry named x.
        /// </summary>
        private uint IdxFromNameId(uint Id, string Name)
        {
            uint Pos = IDX_NOT_FOUND;

            // ELMEVEX_WRITE is always set in access by ElmevexMode, so this only fails when the container
            // is closed.
            if (!Ok() || (access & ELMEVEX_WRITE) != ELMEVEX_WRITE)
            {
                return (Pos);
            }

            //Hohe Geschwindigkeit bei sortiertem idx
            //wenn Name==null ein mit Id gefunden, auch wenn im Namen ein anderer vorkommt
            for (int i = 0; i < rep_head.objects; i++)
            {
                if ((Id == 0xffff) || ((Id != 0xffff) && (idx.Values[i].id == Id)))
                {
                    if ((Name == null) || String.Equals(Name, idx.Values[i].name))
                    {
                        Pos = (uint)i;
                        break;
                    }
                }
            }
            return (Pos);
        }
        /// <summary>
        /// Only the index entry is removed. The object's bytes stay in objfh and are dropped at the
        /// next Save, which copies indexed objects only.
        /// </summary>
        public int ElmevexObjDelete(uint Pos)
        {
            int ret = 1;

            rep_head.objects--;
            idx.RemoveAt((int)Pos);
            update = 1;
            return (ret);
        }

        public int ObjDelete(uint id, string name)
        {
            int ret = 0;

            uint d = IdxFromNameId(id, name);
            if (d != IDX_NOT_FOUND)
            {
                ret = ElmevexObjDelete(d);
            }
            return (ret);
        }

        /// <summary>
        /// Idx is a position. The new bytes go to the end of objfh and the entry is replaced; since
        /// the id is unchanged, re-adding puts the entry back at the same sorted position.
        /// </summary>
        private int ObjOverwrite(uint Idx, btBereichNet obj)
        {
            int ret = 0;

            if (!Ok() || (access & ELMEVEX_CREATE) != ELMEVEX_CREATE || Count() <= Idx)
            {
                return (ret);
            }
            
            uint t;
            for (t = 0; t < rep_head.objects; t++)
            {
                if (idx.ElementAt((int)t).Value.id == obj.VarId() && t != Idx)
                {
                    return (ret);	//Schon in Datei an 2 Position
                }
            }

            long Pos = objfh.Seek(0, SeekOrigin.End);
            if ((ret = obj.Write(new BinaryWriter(objfh, Encoding.Default), 0)) != 0)
            {
                Elmevex_ElmevexIdx Idx1 = new Elmevex_ElmevexIdx();
                Idx1.offset = (int)Pos;
                Idx1.id = obj.VarId();
                Idx1.name = obj.VarName();
                Idx1.length = (uint)(objfh.Position - Pos);
                idx.RemoveAt((int)Idx);
                idx.Add(Idx1, Idx1);
                update = 1;
            }
            return (ret);
        }

        /// <summary>
        /// Only replaces an object whose id is already indexed. For a new id nothing is written and
        /// 0 is returned, so new objects need ObjAppend.
        /// </summary>
        public int ObjWrite(btBereichNet obj)
        {
            int ret = 0;

            for (uint t = 0; t < rep_head.objects; t++)
            {
                if (idx.ElementAt((int)t).Value.id == obj.VarId())
                {
                    ret = ObjOverwrite(t, obj);
                    break;
                }
            }
            return (ret);
        }

        /// <summary>
        /// The full path built by Open, or the generated temp path.
        /// </summary>
        public String Name
        {
            get
            {
                return tbsname;
            }
        }
    }
}
