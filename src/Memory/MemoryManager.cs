/*
 * Owns one block of memory held by a native library and known only by an integer handle, where 0
 * means nothing is allocated. Each operation passes m_MemHndl to a DllFunc call and returns the
 * native result unchanged. An exception is swallowed and reported as -1, -1.0 or false instead.
 * The handle is released by Dispose, or by the finalizer if Dispose was never called, and ReAlloc
 * frees the block before allocating again. CopyMemory can take another instance's GetMemHndl() as
 * its source.
 */
namespace Memory
{
    using Declare;
    using System;

    public class MemoryManager : IDisposable
    {
        /// <summary>
        /// Stays zero until AllocMemory succeeds, and goes back to zero after a FreeMemory that
        /// succeeds.
        /// </summary>
        private int m_MemHndl = 0;

        public MemoryManager()
        {
        }

        public MemoryManager(int nSize)
        {
            // The result is dropped, so callers can test GetMemHndl() for 0 to see whether the
            // allocation worked.
            this.AllocMemory(nSize);
        }

        public bool AllocMemory(int nSize)
        {
            try
            {
                // This call replaces the stored handle. ReAlloc is the path that frees the old
                // block first.
                this.m_MemHndl = DllFunc.W_AllocMemory(nSize);
                if (this.m_MemHndl == 0)
                {
                    return false;
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        public int ClearMemory(double StartX, double dLength)
        {
            try
            {
                return DllFunc.W_ClearMemory(this.m_MemHndl, StartX, dLength);
            }
            catch
            {
            }
            return -1;
        }

        public int CompAmpOffsY(double dMarkPosA, double dMarkWidth, double dAmp, double dOffs)
        {
            try
            {
                return DllFunc.W_CompYAmpOff(this.m_MemHndl, dMarkPosA, dMarkWidth, dAmp, dOffs);
            }
            catch
            {
            }
            return -1;
        }

        public int CompMaxMinY(double dMarkPosA, double dMarkWidth, double dMax, double dMin)
        {
            try
            {
                return DllFunc.W_CompYMaxMin(this.m_MemHndl, dMarkPosA, dMarkWidth, dMax, dMin);
            }
            catch
            {
            }
            return -1;
        }

        public int CompWaveX(double dMarkPosA, double dMarkWidth, int nWaveWidth, double dStartX, double dLength)
        {
            try
            {
                return DllFunc.W_CompWaveX(this.m_MemHndl, dMarkPosA, dMarkWidth, nWaveWidth, dStartX, dLength);
            }
            catch
            {
            }
            return -1;
        }

        public int CopyMemory(int nSrcMemHndl, double dSrcStartX, double dDestStartX, double dLength)
        {
            try
            {
                // This instance is the destination, and nSrcMemHndl names the source block.
                return DllFunc.W_CopyMemory(nSrcMemHndl, this.m_MemHndl, dSrcStartX, dDestStartX, dLength);
            }
            catch
            {
            }
            return -1;
        }

        public int DeleteWave(double StartX, double dLength, int nWaveWidth)
        {
            try
            {
                return DllFunc.W_DeleteWave(this.m_MemHndl, StartX, dLength, nWaveWidth);
            }
            catch
            {
            }
            return -1;
        }

        public void Dispose()
        {
            this.FreeMemory();
            // Keeps the finalizer from freeing the same handle a second time.
            GC.SuppressFinalize(this);
        }

        ~MemoryManager()
        {
            // Runs only when Dispose was never called, as the last chance to release the native
            // block.
            this.FreeMemory();
        }

        public int FreeMemory()
        {
            try
            {
                int nResult = DllFunc.W_FreeMemory(this.m_MemHndl);
                // A nonzero native result is treated as success and clears the handle. Zero leaves
                // the handle in place.
                if (nResult != 0)
                {
                    this.m_MemHndl = 0;
                }
                return nResult;
            }
            catch
            {
            }
            return -1;
        }

        public int GetClipBoard(int nWindowHndl, int nStartX, int nLength, int nWaveSize, ref int nClipLength)
        {
            try
            {
                // nClipLength is passed by reference so the native call can report a length back
                // to the caller.
                return DllFunc.GetClipBoard(nWindowHndl, this.m_MemHndl, nStartX, nLength, nWaveSize, ref nClipLength);
            }
            catch
            {
            }
            return -1;
        }

        public double GetMaxMin(double dStartX, double dLength, int nMaxMin)
        {
            try
            {
                return DllFunc.W_GetMaxMin(this.m_MemHndl, dStartX, dLength, nMaxMin);
            }
            catch
            {
            }
            return -1.0;
        }

        public int GetMemHndl()
        {
            return this.m_MemHndl;
        }

        public int GetWaveData(double dAddrX, double dWaveWidth)
        {
            try
            {
                return DllFunc.W_GetWaveData(this.m_MemHndl, dAddrX, dWaveWidth);
            }
            catch
            {
            }
            return -1;
        }

        public bool ReAlloc(int nSize)
        {
            // A zero result from FreeMemory means the free did not happen. The old block and its
            // handle are kept, and nothing new is allocated.
            if (this.FreeMemory() == 0)
            {
                return false;
            }
            // FreeMemory has cleared m_MemHndl, so it holds zero until this call sets it.
            if (!this.AllocMemory(nSize))
            {
                return false;
            }
            return true;
        }

        public int SetClipBoard(int nWindowHndl, int nStartX, int nLength)
        {
            try
            {
                return DllFunc.SetClipBoard(nWindowHndl, this.m_MemHndl, nStartX, nLength);
            }
            catch
            {
            }
            return -1;
        }
    }
}
