using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// Benutzerverwaltungsklasse für SQL-Server-Datenbanken.
    /// Die Tabellen der Benutzerverwaltung (Kennungen, Rollen, Rechte, Tarife, Depots, WergibtFrei ...)
    /// sind auf SQL Server und SqlCE gleich aufgebaut. Die Verbindung öffnet der DataProvider nach dem
    /// Datenbanktyp aus dem Konfigurationsabschnitt DB_Konfiguration (BT_DataProvider), deshalb gelten
    /// alle Abfragen und Prüfungen der SqlCE-Benutzerverwaltung unverändert auch hier.
    /// Anders als die Kompaktversion speichert sie Kennungen.
    /// </summary>
    public class BT_BenutzerverwaltungSqlServer : BT_BenutzerverwaltungSqlCE, IBT_Benutzerverwaltung
    {
        /// <summary>
        /// Speichert die Kennung mit ihren Rollen (neue Rollen samt Rechten, Tarifen und Depots),
        /// ihren Rechten und ihren Freigaben. Eine vorhandene Kennung bekommt ihren Status neu, vorhandene Freigaben
        /// ihre Antwort; vorhandene Rollen bleiben, wie sie sind (geänderte Rollen kommen als neue Version).
        /// </summary>
        /// <param name="kennung"></param>
        public new void SpeicherKennung(IBT_Kennung kennung)
        {
            var db = Entitaeten;
            int kennungId = kennung.Id.Value;

            var zeile = db.Kennungen.FirstOrDefault(item => item.PK_Kennung == kennungId);
            bool neueKennung = zeile == null;
            if (neueKennung)
            {
                db.AddToKennungen(new Kennungen { PK_Kennung = kennungId, Kennung = kennung.Kennung, Beschreibung = kennung.Beschreibung ?? "", Status = kennung.Status });
            }
            else
            {
                zeile.Status = kennung.Status;
            }

            foreach (var rolle in kennung.Rollen.Where(item => item != null && item.Id.HasValue))
            {
                int rolleId = rolle.Id.Value;
                var rollenZeile = db.Rollen.FirstOrDefault(item => item.PK_Rolle == rolleId);
                if (rollenZeile == null)
                {
                    db.AddToRollen(new Rollen
                    {
                        PK_Rolle = rolleId, Name = rolle.Name ?? "", Bezeichnung = rolle.Bezeichnung, Beschreibung = rolle.Beschreibung,
                        Zielgruppe = rolle.Zielgruppe, GueltigAb = rolle.GueltigAb, GueltigBis = rolle.GueltigBis, Ersteller = rolle.Ersteller,
                        Versionsnummer = rolle.Versionsnummer, Status = rolle.Status, rowguid = Guid.NewGuid()
                    });
                    foreach (var recht in rolle.Rechte.Where(item => item.Id.HasValue).GroupBy(item => item.Id.Value))
                        db.AddToRollenZuRechte(new RollenZuRechte { FK_Rolle = rolleId, FK_Recht = recht.Key, RechtVorhanden = true, rowguid = Guid.NewGuid() });
                    foreach (var tarif in rolle.Tarife.Where(item => item.Id.HasValue).GroupBy(item => item.Id.Value))
                        db.AddToRollenZuTarife(new RollenZuTarife { FK_Rolle = rolleId, FK_Tarif = tarif.Key });
                    foreach (var depot in rolle.Depots.Where(item => item.Id.HasValue).GroupBy(item => item.Id.Value))
                        db.AddToRollenZuDepots(new RollenZuDepots { FK_Rolle = rolleId, FK_Depot = depot.Key, rowguid = Guid.NewGuid() });
                }

                if (!db.KennungenZuRollen.Any(item => item.FK_Kennung == kennungId && item.FK_Rolle == rolleId))
                    db.AddToKennungenZuRollen(new KennungenZuRollen { FK_Kennung = kennungId, FK_Rolle = rolleId, rowguid = Guid.NewGuid() });
            }

            // Die Rechte einer Kennung lädt BT_Kennung über ihre gespeicherte Zeile nach; eine neue Kennung
            // hat noch keine eigenen Rechte, nur die ihrer Rollen.
            foreach (var recht in (neueKennung ? new List<IBT_Recht>() : kennung.Rechte).Where(item => item.Id.HasValue).GroupBy(item => item.Id.Value))
            {
                int rechtId = recht.Key;
                if (!db.KennungenZuRechte.Any(item => item.FK_Kennung == kennungId && item.FK_Recht == rechtId))
                    db.AddToKennungenZuRechte(new KennungenZuRechte { FK_Kennung = kennungId, FK_Recht = rechtId, rowguid = Guid.NewGuid() });
            }

            foreach (var freigabe in kennung.Freigaben.Where(item => item.FK_WergibtFrei.HasValue).GroupBy(item => item.FK_WergibtFrei.Value))
            {
                int wergibtFreiId = freigabe.Key;
                var freigabeZeile = db.KennungenZuFreigaben.FirstOrDefault(item => item.FK_Kennung == kennungId && item.FK_WergibtFrei == wergibtFreiId);
                if (freigabeZeile == null)
                    db.AddToKennungenZuFreigaben(new KennungenZuFreigaben { FK_Kennung = kennungId, FK_WergibtFrei = wergibtFreiId, Antwort = freigabe.Last().Antwort });
                else
                    freigabeZeile.Antwort = freigabe.Last().Antwort;
            }

            db.SaveChanges();
        }
    
        /// <summary>
        /// Holt die Rolle mit der höchsten Versionsnummer wie die Kompaktversion; die Rollen werden zuerst
        /// ganz gelesen, denn ohne MARS nimmt die SQL-Server-Verbindung keine Tarifabfrage an, solange der
        /// Leser der Rollen offen ist.
        /// </summary>
        public new IBT_Rolle HoleLetzteRolle(string _rollenname, string _status = null)
        {
            IBT_Rolle rolle = null;
            foreach (Rollen result in this.Entitaeten.Rollen.ToList())
            {
                if (result.Name == _rollenname)
                {
                    if (rolle == null || !rolle.Versionsnummer.HasValue || result.Versionsnummer > rolle.Versionsnummer)
                    {
                        rolle = new BT_Rolle(result.PK_Rolle, result.Name, result.Bezeichnung, result.Ersteller, null
                            , null, HoleTarifeByRolle(result.PK_Rolle), result.GueltigAb, result.GueltigBis, result.Status, result.Versionsnummer);
                    }
                }
            }
            return rolle;
        }

        /// <summary>
        /// Alle Rollen mit ihren Tarifen wie in der Kompaktversion, die Rollen zuerst ganz gelesen (siehe HoleLetzteRolle).
        /// </summary>
        public new List<IBT_Rolle> HoleAlleRollen()
        {
            var result = new List<IBT_Rolle>();
            foreach (Rollen item in Entitaeten.Rollen.ToList())
            {
                result.Add(new BT_Rolle(item.PK_Rolle, item.Name, item.Bezeichnung, item.Ersteller, null
                    , null, HoleTarifeByRolle(item.PK_Rolle), item.GueltigAb, item.GueltigBis, item.Status, item.Versionsnummer));
            }
            return result;
        }
    }
}
