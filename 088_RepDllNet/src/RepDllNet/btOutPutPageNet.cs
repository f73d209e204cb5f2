/*
 * Output base bound to a page list. Construction with a list attaches this output to the list's
 * current draw page, and finalization detaches it again.
 */
using RepDllNet;

namespace RepDllNet
{
    public abstract class btOutPutPageNet : btOutPutNet
    {
        protected btRepPageListNet pageList;

        public btOutPutPageNet()
        {
            this.pageList = null;
        }

        public btOutPutPageNet(btRepPageListNet PageList)
        {
            pageList = null;
            this.ConnectTo(PageList);
        }

        ~btOutPutPageNet()
        {
            if (page != null)
            {
                page.DetachOutPut();
            }
        }

        /// <summary>
        /// With a null list or no current draw page, page stays null, so Setup skips the clear and
        /// the finalizer detaches nothing.
        /// </summary>
        private void ConnectTo(btRepPageListNet PageList)
        {
            page = null;	//nicht löschbar nur abkoppeln
            if ((pageList = PageList) != null)
            {
                if ((page = pageList.CurDrawPage()) != null)
                {
                    page.AttachOutPut(this);
                }
            }
        }
    }
}
