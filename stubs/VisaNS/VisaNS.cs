// Stand-in for NationalInstruments.VisaNS (not available here): only the members
// src/RCComm/RCCommUSBTMC.cs uses, talking to the simulated instrument in SimInstrument.cs instead
// of a USBTMC device.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace NationalInstruments.VisaNS
{
    public enum HardwareInterfaceType { Usb = 7 }
    public enum AccessModes { None = 0 }
    public enum RenMode { Assert = 1, DeassertAfterGtl = 2 }

    public class ResourceManager
    {
        private static readonly ResourceManager s_Local = new ResourceManager();

        public static ResourceManager GetLocalManager() { return s_Local; }

        /// <summary>VISA expression: '?' one character, '*' any run, [..] a class.</summary>
        public string[] FindResources(string expression)
        {
            string rx = "^" + Regex.Escape(expression).Replace(@"\[", "[").Replace(@"\?", ".").Replace(@"\*", ".*") + "$";
            SimInstrument inst = SimInstrument.Current;
            if (inst == null || !Regex.IsMatch(inst.ResourceName, rx, RegexOptions.IgnoreCase)) return new string[0];
            return new string[] { inst.ResourceName };
        }

        public void ParseResource(string resourceName, out HardwareInterfaceType type, out short number)
        {
            Match m = Regex.Match(resourceName, @"^USB(\d*)::", RegexOptions.IgnoreCase);
            if (!m.Success) throw new ArgumentException("VI_ERROR_INV_RSRC_NAME: " + resourceName);
            type = HardwareInterfaceType.Usb;
            number = (short)(m.Groups[1].Value == "" ? 0 : int.Parse(m.Groups[1].Value));
        }

        /// <summary>
        /// Unlike VISA, which can wait up to openTimeout for the resource, this stub ignores both
        /// mode and openTimeout and either returns a session at once or throws.
        /// </summary>
        public UsbSession Open(string resourceName, AccessModes mode, int openTimeout)
        {
            SimInstrument inst = SimInstrument.Current;
            if (inst == null || string.Compare(inst.ResourceName, resourceName, true) != 0)
                throw new InvalidOperationException("VI_ERROR_RSRC_NFOUND: " + resourceName);
            return new UsbSession(inst);
        }
    }

    public class UsbSession : IDisposable
    {
        private SimInstrument m_Inst;
        private StringBuilder m_Read = new StringBuilder();

        internal UsbSession(SimInstrument inst) { m_Inst = inst; TerminationCharacter = (byte)'\n'; Timeout = 2000; }

        public byte TerminationCharacter { get; set; }
        public int Timeout { get; set; }

        private SimInstrument Inst
        {
            get { if (m_Inst == null) throw new ObjectDisposedException("UsbSession"); return m_Inst; }
        }

        public void ControlRen(RenMode mode) { Inst.Remote = (mode == RenMode.Assert); }

        /// <summary>Device clear: drops pending input and unread replies.</summary>
        public void Clear() { Inst.DeviceClear(); m_Read.Length = 0; }

        public void Write(string data) { Write(Encoding.ASCII.GetBytes(data)); }

        public void Write(byte[] data) { Inst.Receive(data); }

        /// <summary>Reads up to and including the termination character.</summary>
        public string ReadString()
        {
            m_Read.Append(Inst.TakeOutput());
            // Unlike a VISA read, which waits up to Timeout milliseconds for a reply before
            // failing, this stub never consults Timeout: with nothing buffered it throws at once.
            if (m_Read.Length == 0) throw new TimeoutException("VI_ERROR_TMO: Timeout expired before operation completed.");
            string all = m_Read.ToString();
            int end = all.IndexOf((char)TerminationCharacter);
            int len = (end < 0) ? all.Length : end + 1;
            m_Read.Remove(0, len);
            return all.Substring(0, len);
        }

        public string Query(string data) { Write(data); return ReadString(); }

        public byte ReadStatusByte() { return Inst.StatusByte; }

        public void Terminate() { }

        public void Dispose() { m_Inst = null; }
    }
}
