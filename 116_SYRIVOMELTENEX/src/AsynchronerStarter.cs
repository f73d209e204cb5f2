/*
 * Implements IAsyncResult around a delegate that runs either on the calling thread or through the
 * delegate's BeginInvoke. When the delegate finishes asynchronously, StartMethodeCallback queues
 * InvokeCallback on the thread pool. InvokeCallback marks the instance completed under lockObjekt,
 * signals the wait handle if one was already handed out, then calls the user callback with this
 * instance. The wait handle is created lazily and starts signalled if completion is already set;
 * Dispose releases it.
 */
using System;
using System.Threading;

namespace SYRIVO.MELTENEX
{
    /// <summary>
    /// Asynchrone Methoden schlagen beim Neustart fehl, weil der Delegat auf eine andere Thread zugreift.
    /// Dieser Wrapper fängt das Problem ab.
    /// </summary>
    public class AsynchronerStarter :  IAsyncResult, IDisposable
    {
        private readonly AsyncCallback callbackMethode;
        private readonly Object lockObjekt = new Object();
        private bool abgeschlossen;
        /// <summary>
        /// Backs CompletedSynchronously; the constructor starts it equal to the completed flag.
        /// </summary>
        private bool abgeschlossenAsnychron;
        private ManualResetEvent waitEvent;
        private readonly object asyncState;

        public delegate object StartMethode(object parameter);

        public AsynchronerStarter(AsyncCallback cb, object state)
            : this(cb, state, false)
        { 
        }

        public AsynchronerStarter(AsyncCallback cb, object state, bool completed)
        {
            this.callbackMethode = cb;
            this.asyncState = state;
            this.abgeschlossen = completed;
            this.abgeschlossenAsnychron = completed;
        }

        #region IAsyncResult Interface

        public object AsyncState
        {
            get { return this.asyncState; }
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get 
            {
                lock (this.lockObjekt)
                {
                    // Created only on first request, with its initial state taken from the
                    // completion flag, so a caller asking after InvokeCallback still gets a
                    // signalled handle.
                    if (this.waitEvent == null)
                        this.waitEvent = new ManualResetEvent(this.abgeschlossen);
                    return this.waitEvent;
                }
            }
        }

        public bool CompletedSynchronously
        {
            private set
            {
                lock (this.lockObjekt)
                {
                    this.abgeschlossenAsnychron = value;
                }
            }

            get
            {
                lock (this.lockObjekt)
                {
                    return this.abgeschlossenAsnychron;
                }
            }
        }

        public bool IsCompleted
        {
            private set
            {
                lock (this.lockObjekt)
                {
                    this.abgeschlossen = value;
                }
            }

            get
            {
                lock (this.lockObjekt)
                {
                    return this.abgeschlossen;
                }
            }
        }
        #endregion

        #region Dispose

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this.lockObjekt)
                {
                    if (this.waitEvent != null)
                    {
                        this.waitEvent.Dispose();
                        this.waitEvent = null;
                    }
                }
            }
        }

        #endregion

        #region Start

        public void Execute(StartMethode startMethode, object parameter)
        {            
            this.Execute(false, startMethode, parameter);
        }

        public void Execute(bool synchron, StartMethode startMethode, object parameter)
        {            
            // An instance built as already completed runs nothing, and the delegate's return value
            // is discarded in both branches.
            if (!this.IsCompleted)
            {
                if (!synchron)
                {
                    this.IsCompleted = false;
                    // The passed parameter is forwarded both as the delegate argument and as the
                    // BeginInvoke state object.
                    startMethode.BeginInvoke(parameter, new AsyncCallback(this.StartMethodeCallback), parameter);
                }
                else
                {
                    this.CompletedSynchronously = true;
                    startMethode(parameter);
                    // The synchronous path completes on the calling thread, so the user callback
                    // runs before Execute returns.
                    this.InvokeCallback(null);
                }
                this.CompletedSynchronously = synchron;
            }
        }

        private void StartMethodeCallback(object parameter)
        {
            // QueueUserWorkItem hands InvokeCallback a null state, which it ignores.
            if (!ThreadPool.QueueUserWorkItem(new WaitCallback(this.InvokeCallback)))
            {
                throw new NotSupportedException("ThreadPool hat maximalen Speicher erreicht.");
            }
        }

        private void InvokeCallback(object state)
        {
            // The flag and the event change under the same lock as the AsyncWaitHandle getter, so
            // a handle created concurrently either starts signalled or gets Set here.
            lock (this.lockObjekt)
            {
                this.abgeschlossen = true;
                if (this.waitEvent != null)
                    this.waitEvent.Set();
            }

            // The callback runs outside the lock, so it can read IsCompleted or AsyncWaitHandle
            // without contending for it.
            if (this.callbackMethode != null)
                this.callbackMethode(this);
        }


        #endregion
    }
}
