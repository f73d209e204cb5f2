/*
 * Base for renderers of one report page. Go drives the fixed sequence Setup, Header, Body, Footer,
 * CleanUp, and subclasses supply every step except Setup, which by default wipes the attached
 * page.
 */
using RepDllNet;

namespace RepDllNet
{
    public abstract class btOutPutNet
    {
        protected btRepPageNet page;

        public btOutPutNet()
        {
            this.page = null;
        }

	    public btOutPutNet(btRepPageNet Page)
        {
            this.page = Page;
        }

        ~btOutPutNet()
        {
        }
        public abstract void CleanUp();
        public abstract void Header();
        public abstract void Body();
        public abstract void Footer();
        public abstract void PageBreak();

        private btRepPageNet Page()
        {
            return (page);
        }

        private void Page(btRepPageNet Seite)
        {
            page = Seite;
        }

        /// <summary>
        /// A subclass that overrides Go must keep Setup before Header, or content drawn earlier is
        /// erased by the page clear.
        /// </summary>
        public virtual void Go()
        {		//Steuerung zum Ausdruck einer Seite
            Setup();
            Header();
            Body();
            Footer();
            CleanUp();
        }
        public virtual void Setup()
        {		//Page Clear ausführen
            if (page != null)
            {
                page.ClearPage(btRepPageNet.enumBtPageAreaNet.PageAll);
            }
        }
    }
}
