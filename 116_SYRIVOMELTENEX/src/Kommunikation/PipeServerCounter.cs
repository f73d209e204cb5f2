/*
 * Keeps a list of PipeServerDaten keyed by their ID, adding a server only if no entry with that ID
 * exists and removing it only if one does.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;

namespace SYRIVO.MELTENEX.Kommunikation
{
    internal class PipeServerCounter
    {
        public List<PipeServerDaten> Servers = new List<PipeServerDaten>();

        public int zaehler;

        public PipeServerDaten AddServer(NamedPipeServerStream _serverStream)
        {
            PipeServerDaten serverDaten = new PipeServerDaten(_serverStream);
            AddServer(serverDaten);

            return serverDaten;
        }


        public void AddServer(PipeServerDaten _serverDaten)
        {
            // A duplicate ID is ignored silently, so the first registered object stays in the
            // list.
            PipeServerDaten server = GetServer(_serverDaten.ID);

            if (server == null)
            {
                Servers.Add(_serverDaten);
            }
        }

        public void DeleteServer(PipeServerDaten _serverDaten)
        {
            PipeServerDaten server = GetServer(_serverDaten.ID);

            if (server != null)
            {
                Servers.Remove(_serverDaten);
            }
        }

        public PipeServerDaten GetServer(Guid _guid)
        {
            // Linear search that returns null when no ID matches.
            PipeServerDaten serverDaten = Servers.Find(item => item.ID.Equals(_guid));

            return serverDaten;
        }


    }
}
