using System;



namespace RepDllNet
{
    /** im Textfluss befindliche Bloecke, die Angaben ueber das Ende einer Zeile machen : Attribut oder Textende */
    public class btZeilenInfoNet
    {
        /* Objektreferenz auf erstes und letztes Wort */
        private btWortNet first;
        private btWortNet last;

        private int  referenz;

        private uint laenge;
        private uint hoehe;

        /// <summary>
        /// Space counts and widths are kept per line, so block justification can spread the free
        /// width over the spaces.
        /// </summary>
        private int  spaces;
        private uint spaceLen;
        private uint spaceBeg;
        private uint spaceEnd;

        private bool linebreak;

        /* Standard Konstruktor } */
        public btZeilenInfoNet() { }

	    //* Zugriff auf private Variable first und last */
        public btWortNet StartObj() { return first; }
        public void StartObj(btWortNet Object) { first = Object; }
        public btWortNet EndObj() { return last; }
        public void EndObj(btWortNet Object) { last = Object; }

	    public int RefPoint { get { return referenz; } set { referenz = value; } }

	    public uint Height {get { return hoehe; }set { hoehe = value; }}
        public uint Length { get { return laenge; }set { laenge = value; }}
	    
	    public int Spaces { get { return spaces; } set { spaces = value; } }
        public uint SpaceLen { get { return spaceLen; } set { spaceLen = value; } }
        public uint SpaceBeg { get { return spaceBeg; } set { spaceBeg = value; } }
        public uint SpaceEnd { get { return spaceEnd; } set { spaceEnd = value; } }

	    /// <summary>
	    /// Marks a line that ends in a forced break, not at the area edge.
	    /// </summary>
	    public bool LineBreak { get { return linebreak; } set { linebreak = value; } }

    }
}
