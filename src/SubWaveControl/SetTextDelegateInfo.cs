/*
 * Holds a control and a SetTextDelegate. Invoke queues the delegate with the wave data and mode on
 * the control's UI thread through BeginInvoke without waiting, and does nothing when either is
 * null.
 */
using System.Windows.Forms;

namespace SubWaveControl
{
    public class SetTextDelegateInfo
    {
        Control m_Ctrl;
        SetTextDelegate m_SetTextDelegate;

        public SetTextDelegateInfo(Control Ctrl, SetTextDelegate Method)
        {
            m_Ctrl = Ctrl;
            m_SetTextDelegate = Method;
        }
        public void Invoke(Declare.TypeWaveData WaveData, DrugMode Mode)
        {
            if (m_Ctrl == null || m_SetTextDelegate == null)
            {
                return;
            }
            m_Ctrl.BeginInvoke(m_SetTextDelegate, WaveData, Mode);
            return;
        }
    }
}
