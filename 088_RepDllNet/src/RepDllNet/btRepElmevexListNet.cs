/*
 * Keeps an ordered collection of container objects that can be looked up by reference, by name or
 * by position, and closes the open ones when cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RepDllNet;

namespace RepDllNet
{
    public class btRepElmevexListNet
    {
        private List<btRepElmevexNet> liste;
        public btRepElmevexListNet()
        {
            liste = new List<btRepElmevexNet>();
        }

        ~btRepElmevexListNet()
        {
            liste.Clear();
        }

        public uint Count()
        {
            return (liste == null ? 0 : (uint)liste.Count);
        }

        /// <summary>
        /// Null is refused, but the same container can be appended twice.
        /// </summary>
        public bool Append(btRepElmevexNet Elmevex)
        {
            if (Elmevex == null)
            {
                return (false);
            }
            liste.Add(Elmevex);
            return (true);
        }

        /// <summary>
        /// Removes only the first occurrence and leaves the container open.
        /// </summary>
        public bool Delete(btRepElmevexNet Elmevex)
        {
            if (liste == null || Elmevex == null)
            {
                return (false);
            }
            else
            {
                return liste.Remove(Elmevex);
            }
        }

        public btRepElmevexNet IsInList(btRepElmevexNet Elmevex)
        {
            return (liste != null && liste.Contains(Elmevex) ? Elmevex : null);
        }
                
        /// <summary>
        /// Matches against Name, the full path stored at Open, using a case-sensitive culture
        /// comparison; the first match wins.
        /// </summary>
        public btRepElmevexNet IsInList(string ElmevexName)
        {
            return (liste == null || ElmevexName == null ? null : liste.FirstOrDefault(x => String.Compare(x.Name, ElmevexName) == 0));
        }

        public btRepElmevexNet Get(uint Pos)
        {
            return (liste == null || liste.Count <= Pos ? null : liste.ElementAt((int)Pos));
        }

        /// <summary>
        /// Close saves a container's pending changes before it is dropped, so clearing can write
        /// files. The finalizer empties the list without closing anything.
        /// </summary>
        public void Clear()
        {
            if (liste != null)
            {
                foreach (btRepElmevexNet t in liste)
                {
                    if (t.Ok())
                    {
                        t.Close();
                    }
                }
                liste.Clear();
            }
        }
    }
}
