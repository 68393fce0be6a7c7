using System;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    // Holds the named system mutex for the life of a using block.
    public class WaitMutex : IDisposable
    {
        private Mutex m_Mutex;

        /// <summary>
        /// Blocks until the named mutex is held. Dispose must run on the same thread, because only
        /// the owning thread can release it.
        /// </summary>
        public WaitMutex(string inName)
        {
            m_Mutex = new Mutex(false, inName);
            try
            {
                m_Mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // a holder that died without releasing it: the mutex is ours all the same
            }
        }

        public void Dispose()
        {
            // The mutex is released before the handle is closed. Closing the handle alone would
            // leave the mutex owned.
            m_Mutex.ReleaseMutex();
            m_Mutex.Dispose();
        }
    }
}
