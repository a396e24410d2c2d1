/*
 * Wraps delegates so callers can fire them without checking for null. The two button wrappers post
 * their delegate to a form's UI thread with BeginInvoke, which returns at once. The undo-flag
 * wrapper instead calls its delegate directly on the caller's thread.
 */
using System;
using System.Windows.Forms;
using SubWaveControl;

namespace ArbMain {
    public class UCtrlButtonHdrInfo {
        Form m_Form;
        UCtrlButtonHdr m_DelegateHdr;
        public UCtrlButtonHdrInfo(Form form, UCtrlButtonHdr method) {
            m_Form = form;
            m_DelegateHdr = method;
        }

        public IAsyncResult Invoke(UserControl uctrl, Button btn) {
            // Returns null instead of an IAsyncResult when either the form or the delegate is
            // missing, so callers must accept a null result.
            if(m_Form == null || m_DelegateHdr == null) { return null; }
            return m_Form.BeginInvoke(m_DelegateHdr, new object[] { uctrl, btn });
        }
    }

    public class UCtrlCreateButtonHdrInfo {
        Form m_Form;
        UCtrlCreateButtonHdr m_DelegateHdr;
        public UCtrlCreateButtonHdrInfo(Form form, UCtrlCreateButtonHdr method) {
            m_Form = form;
            m_DelegateHdr = method;
        }

        public IAsyncResult Invoke(UCtrlSubWave ctrl) {
            if(m_Form == null || m_DelegateHdr == null) { return null; }
            return m_Form.BeginInvoke(m_DelegateHdr, new object[] { ctrl });
        }
    }

    public class UndoFlagChangeEventHdrInfo {
        UndoFlagChangeEventHdr m_DelegateHdr;
        public UndoFlagChangeEventHdrInfo(UndoFlagChangeEventHdr method) {
            m_DelegateHdr = method;
        }

        public void Invoke(MainWaveControl.Undo undoFlag) {
            // With no delegate the call does nothing; otherwise it runs synchronously before
            // Invoke returns.
            if (m_DelegateHdr == null) { return; }
            m_DelegateHdr.Invoke(undoFlag);
        }
    }


}
