/*
 * Takes a Mutex when constructed, either waiting without limit or for a given number of
 * milliseconds, and records whether it was acquired. Dispose releases the mutex only if it was
 * acquired, so a using block scopes the lock.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;


namespace PPT2VideoUI
{
    partial class MutexAutoLocker : IDisposable
    {
        private Mutex _mutex;
        private bool _locked;
       
        public MutexAutoLocker(Mutex mutex, Int32 waitIntervalMs)
        {
            _mutex      = mutex;            
            // WaitOne returns false when the timeout expires first, so Locked is then false and
            // disposing releases nothing; Timeout.Infinite (-1) waits without limit.
            _locked     = mutex.WaitOne(waitIntervalMs);          
        }

        public MutexAutoLocker(Mutex mutex)
        {
            _mutex      = mutex;
            _locked     = mutex.WaitOne();
        }    

        public bool Locked
        {
            // Marshals the result as a one-byte boolean for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _locked; }
        }

        private void Unlock()
        {
            // Only a locker that took the mutex releases it, and only once.
            if (_locked)
            {
                _locked = false;
                _mutex.ReleaseMutex();
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)  // if true, Dispose() was called
            {
                this.Unlock();
            }
        }

        public void Dispose()
        {            
            Dispose(true);                
            GC.SuppressFinalize(this);
        }
    }
}
