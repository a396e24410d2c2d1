// Stand-in for the power supply itself (a device, not available here): a simulated instrument behind
// the VisaNS stand-in. It keeps what it is sent and answers from that state. VISA_SIM_RESOURCE names it
// (USB0::<vid>::<pid>::<serial>::INSTR), VISA_SIM_IDN is its *IDN? reply; unset, there is no instrument.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace NationalInstruments.VisaNS
{
    internal class SimInstrument
    {
        private static SimInstrument s_Current;
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private const int N = 4096;             // samples per period (an ARB memory holds 4096 points)
        private const double LoadOhm = 100.0;   // resistive load on the output
        private const double LineHz = 50.0;     // line frequency followed in the SYNC modes

        // Settings: header (the optional SOURce root left out), value after *RST, accepted values (regex) or null for a number.
        private static readonly string[][] s_Params = {
            new[] { "MODE", "AC-INT", "(AC|ACDC)-(INT|EXT|ADD|SYNC)" }, new[] { "VOLTage:RANGe", "100", "100|200" },
            new[] { "FUNCtion", "SIN", "SIN|SQU|ARB([1-9]|1[0-6])" }, new[] { "PHASe:CLOCk", "LINE", "LINE|EXT" },
            new[] { "DISPlay:MEASure:MODE", "RMS", "RMS|AVG|PEAK|HC[1-4]" },
            new[] { "INPut:GAIN", "100.0", null }, new[] { "PHASe", "0.0", null },
            new[] { "CURRent:LIMit:AVErage", "5.0", null },
            new[] { "CURRent:LIMit:PEAK:HIGH", "21.0", null }, new[] { "CURRent:LIMit:PEAK:LOW", "-21.0", null },
            new[] { "VOLTage:LIMit:HIGH", "200.0", null }, new[] { "VOLTage:LIMit:LOW", "-200.0", null },
            new[] { "FREQuency", "50.0", null }, new[] { "FREQuency:LIMit:HIGH", "550.0", null },
            new[] { "FREQuency:LIMit:LOW", "1.0", null }, new[] { "VOLTage", "0.0", null }, new[] { "VOLTage:OFFSet", "0.0", null } };

        public readonly string ResourceName, Identity;
        public bool Remote;
        private Dictionary<string, string> m_Set = Defaults();
        private readonly Dictionary<string, string>[] m_Mem = new Dictionary<string, string>[31];
        private readonly short[][] m_Arb = new short[17][];
        private readonly Queue<string> m_Err = new Queue<string>();
        private readonly StringBuilder m_Out = new StringBuilder();
        private bool m_Output;
        private uint m_Warn;
        private DateTime m_BusyUntil;
        // Sequence: step parameters by step number, edited step, time unit, run state (0 stop, 1 run, 2 hold).
        private readonly Dictionary<int, double[]> m_TPar = new Dictionary<int, double[]>(), m_EPar = new Dictionary<int, double[]>();
        private readonly Dictionary<int, int> m_JumpCnt = new Dictionary<int, int>();
        private string m_TUnit = "0";
        private int m_EditStep = 1, m_Run, m_CStep;
        private DateTime m_StepStart;
        private double m_HeldMs;

        private SimInstrument(string res, string idn)
        {
            ResourceName = res; Identity = idn;
            for (int i = 0; i < m_Mem.Length; i++) m_Mem[i] = Defaults();
        }

        /// <summary>The instrument the environment names; a new one when the name or identity changes.</summary>
        public static SimInstrument Current
        {
            get
            {
                string res = Environment.GetEnvironmentVariable("VISA_SIM_RESOURCE");
                string idn = Environment.GetEnvironmentVariable("VISA_SIM_IDN") ?? "SIMULATED,UNKNOWN,0,0";
                if (string.IsNullOrEmpty(res)) return null;
                lock (typeof(SimInstrument))
                {
                    if (s_Current == null || s_Current.ResourceName != res || s_Current.Identity != idn) s_Current = new SimInstrument(res, idn);
                    return s_Current;
                }
            }
        }

        private static Dictionary<string, string> Defaults() { return s_Params.ToDictionary(p => p[0], p => p[1]); }

        public void DeviceClear() { lock (this) m_Out.Length = 0; }

        public string TakeOutput() { lock (this) { string s = m_Out.ToString(); m_Out.Length = 0; return s; } }

        public byte StatusByte
        {
            get
            {
                lock (this)
                {
                    int b = (m_Err.Count > 0 ? 0x04 : 0) | (Warn() != 0 ? 0x08 : 0) | (m_Out.Length > 0 ? 0x10 : 0) | (OperCond() != 0 ? 0x80 : 0);
                    return (byte)b;
                }
            }
        }

        /// <summary>One program message: units split on ';', a #<n><len> block taken as binary data.</summary>
        public void Receive(byte[] msg)
        {
            lock (this)
            {
                if (m_Out.Length > 0) { m_Out.Length = 0; Error(-410, "Query INTERRUPTED"); }
                Advance();
                List<string> replies = new List<string>();
                for (int p = 0; p < msg.Length; p++)
                {
                    StringBuilder unit = new StringBuilder();
                    byte[] block = null;
                    // A ';' always ends a unit here, even inside a quoted string, and each unit is
                    // matched from the root. Under SCPI a quoted ';' is data, and a header after
                    // ';' without a leading ':' continues the previous path. So "MEAS:VOLT?;CURR?"
                    // asks for MEAS:CURR? on a conforming instrument but gives -113 here.
                    for (; p < msg.Length && msg[p] != ';'; p++)
                    {
                        // Only the definite-length form #<n><len> is taken as binary; an IEEE
                        // 488.2 indefinite-length block starting "#0" is not recognised here, and
                        // its bytes are read as text.
                        if (msg[p] == '#' && p + 1 < msg.Length && msg[p + 1] > '0' && msg[p + 1] <= '9')
                        {
                            int nd = msg[p + 1] - '0', len;
                            int.TryParse(Encoding.ASCII.GetString(msg, p + 2, Math.Min(nd, msg.Length - p - 2)), out len);
                            int at = p + 2 + nd;
                            block = msg.Skip(at).Take(Math.Max(0, len)).ToArray();
                            p = at + block.Length - 1;
                        }
                        else unit.Append((char)msg[p]);
                    }
                    string u = unit.ToString().Trim();
                    if (u != "") Execute(u, block, replies);
                }
                if (replies.Count > 0) m_Out.Append(string.Join(";", replies) + "\n");
            }
        }

        private void Execute(string unit, byte[] block, List<string> replies)
        {
            int sp = unit.IndexOfAny(new[] { ' ', '\t' });
            string hdr = (sp < 0 ? unit : unit.Substring(0, sp)).ToUpperInvariant();
            string arg = (sp < 0 ? "" : unit.Substring(sp + 1)).Trim(), argU = arg.ToUpperInvariant();
            bool q = hdr.EndsWith("?");
            string[] nodes = hdr.TrimEnd('?').TrimStart(':').Split(':');
            if (nodes.Length > 1 && Node(nodes[0], "SOURce")) nodes = nodes.Skip(1).ToArray();
            int n;
            string[] prm = s_Params.FirstOrDefault(x => Is(nodes, x[0]));

            // Of the IEEE 488.2 mandatory common commands only *CLS, *IDN? and *RST are handled,
            // plus *SAV and *RCL. *OPC?, *ESR?, *STB? and the rest end as -113 "Undefined header",
            // where a conforming instrument answers them.
            if (hdr == "*CLS") m_Err.Clear();
            else if (hdr == "*IDN?") replies.Add(Identity);
            else if (hdr == "*RST") { m_Set = Defaults(); m_Output = false; m_Run = 0; Busy(); }
            else if (hdr == "*SAV" || hdr == "*RCL")
            {
                if (!int.TryParse(arg, out n) || n < 0 || n >= m_Mem.Length) { Error(-222, "Data out of range"); return; }
                if (hdr == "*SAV") m_Mem[n] = new Dictionary<string, string>(m_Set);
                else m_Set = new Dictionary<string, string>(m_Mem[n]);
                Busy();
            }
            else if (q && Is(nodes, "SYSTem:ERRor")) replies.Add(m_Err.Count > 0 ? m_Err.Dequeue() : "0,\"No error\"");
            else if (q && Is(nodes, "STATus:OPERation:CONDition")) replies.Add(OperCond().ToString());
            else if (q && Is(nodes, "STATus:WARNing:CONDition")) replies.Add(Warn().ToString());
            else if (!q && Is(nodes, "SYSTem:WRELease")) m_Warn = 0;
            else if (Is(nodes, "SYSTem:TUNit"))
            {
                if (q) replies.Add(m_TUnit);
                else if (arg == "0" || arg == "1") m_TUnit = arg;
                else Error(-224, "Illegal parameter value");
            }
            else if (Is(nodes, "OUTPut"))
            {
                if (q) replies.Add(m_Output ? "1" : "0");
                else if (argU == "ON" || argU == "1") m_Output = true;
                else if (argU == "OFF" || argU == "0") { m_Output = false; m_Run = 0; }
                else Error(-224, "Illegal parameter value");
            }
            else if (q && nodes.Length > 1 && Node(nodes[0], "MEASure")) Measure(nodes, arg, replies);
            else if (!q && (Is(nodes, "TRACe:DATA") || Is(nodes, "TRACe:DELete")))
            {
                Match m = Regex.Match(argU.TrimEnd(',', ' '), "^ARB([0-9]+)$");
                if (!m.Success || (n = int.Parse(m.Groups[1].Value)) < 1 || n >= m_Arb.Length) Error(-224, "Illegal parameter value");
                else if (Is(nodes, "TRACe:DELete")) m_Arb[n] = null;
                else if (block == null || block.Length != 2 * N) Error(-160, "Block data error");
                else m_Arb[n] = Enumerable.Range(0, N).Select(i => (short)((block[2 * i] << 8) | block[2 * i + 1])).ToArray();
            }
            else if (Is(nodes, "SEQuence:STEP"))
            {
                if (q) replies.Add(m_EditStep.ToString());
                else if (int.TryParse(arg, out n) && n >= 1 && n <= 255) m_EditStep = n;
                else Error(-222, "Data out of range");
            }
            else if (Is(nodes, "SEQuence:TPARameter") || Is(nodes, "SEQuence:EPARameter"))
            {
                Dictionary<int, double[]> tbl = Is(nodes, "SEQuence:TPARameter") ? m_TPar : m_EPar;
                double[] v;
                if (q) { replies.Add(tbl.TryGetValue(m_EditStep, out v) ? string.Join(",", v.Select(Num)) : ""); return; }
                v = arg.Split(',').Select(s => { double d; return double.TryParse(s, NumberStyles.Float, Inv, out d) ? d : double.NaN; }).ToArray();
                if (v.Length != (tbl == m_TPar ? 8 : 12) || v.Any(double.IsNaN)) Error(-104, "Data type error");
                else if (m_Run != 0) Error(-221, "Settings conflict");
                else tbl[m_EditStep] = v;
            }
            else if (!q && Is(nodes, "PROGram:SELected:EXECute")) Program(argU);
            else if (q && Is(nodes, "SEQuence:CSTep")) replies.Add(m_CStep.ToString());
            else if (prm == null) Error(-113, "Undefined header");
            else if (q) replies.Add(m_Set[prm[0]]);
            else
            {
                double d;
                string v = argU;
                if (prm[2] != null ? !Regex.IsMatch(v, "^(" + prm[2] + ")$") : !double.TryParse(arg, NumberStyles.Float, Inv, out d))
                { Error(prm[2] != null ? -224 : -104, prm[2] != null ? "Illegal parameter value" : "Data type error"); return; }
                if (prm[2] == null) v = Num(double.Parse(arg, NumberStyles.Float, Inv));
                bool heavy = prm[0] == "MODE" || prm[0] == "VOLTage:RANGe";
                if (heavy && m_Output && m_Set[prm[0]] != v) { Error(-221, "Settings conflict"); return; }
                if (heavy) Busy();
                m_Set[prm[0]] = v;
            }
        }

        private void Program(string what)
        {
            if (what == "START")
            {
                if (!m_Output || !m_TPar.ContainsKey(1)) { Error(-221, "Settings conflict"); return; }
                if (m_Run == 2) m_StepStart = DateTime.Now.AddMilliseconds(-m_HeldMs);
                else { m_CStep = 1; m_JumpCnt.Clear(); m_StepStart = DateTime.Now; }
                m_Run = 1;
            }
            else if (what == "HOLD") { if (m_Run == 1) { m_HeldMs = (DateTime.Now - m_StepStart).TotalMilliseconds; m_Run = 2; } }
            else if (what == "STOP") m_Run = 0;
            else if (what == "BRANCH0" || what == "BRANCH1")
            {
                int to = m_Run == 0 ? 0 : (int)m_TPar[m_CStep][what == "BRANCH0" ? 6 : 7];
                if (to > 0 && m_TPar.ContainsKey(to)) { m_CStep = to; m_StepStart = DateTime.Now; m_HeldMs = 0; }
            }
            else Error(-224, "Illegal parameter value");
        }

        /// <summary>Moves a running sequence on by the stored step times (ms): Continue 0, Stop 1, Hold 2; jump to a step n times.</summary>
        private void Advance()
        {
            while (m_Run == 1)
            {
                double[] t = m_TPar[m_CStep];
                double ms = Math.Max(1.0, t[0]);
                if ((DateTime.Now - m_StepStart).TotalMilliseconds < ms) return;
                m_StepStart = m_StepStart.AddMilliseconds(ms);
                int js = (int)t[4], cnt, next = m_TPar.ContainsKey(m_CStep + 1) ? m_CStep + 1 : 0;
                m_JumpCnt.TryGetValue(m_CStep, out cnt);
                if (js > 0 && cnt < (int)t[5] && m_TPar.ContainsKey(js)) { m_JumpCnt[m_CStep] = cnt + 1; next = js; }
                if ((int)t[3] == 1 || next == 0) { m_Run = 0; return; }
                m_CStep = next;
                if ((int)t[3] == 2) { m_Run = 2; m_HeldMs = 0; }
            }
        }

        private uint OperCond()
        {
            Advance();
            return (DateTime.Now < m_BusyUntil ? 0x0002u : 0) | (m_Run == 2 ? 0x1000u : 0) | (m_Run == 1 ? 0x4000u : 0);
        }

        /// <summary>Latched warnings: OC RMS (bit 1) and OC PK (bit 3) against the current limits.</summary>
        private uint Warn()
        {
            double[] i = Volts().Select(x => x / LoadOhm).ToArray();
            if (Rms(i) > Num(m_Set["CURRent:LIMit:AVErage"])) m_Warn |= 0x02;
            if (i.Max() > Num(m_Set["CURRent:LIMit:PEAK:HIGH"]) || i.Min() < Num(m_Set["CURRent:LIMit:PEAK:LOW"])) m_Warn |= 0x08;
            return m_Warn;
        }

        /// <summary>One period of the output voltage (zero while output is off or in the EXT modes).</summary>
        private double[] Volts()
        {
            double[] v = new double[N];
            string mode = m_Set["MODE"], fn = m_Set["FUNCtion"];
            if (!m_Output || mode.EndsWith("EXT")) return v;
            short[] arb = fn.StartsWith("ARB") ? m_Arb[int.Parse(fn.Substring(3))] : null;
            for (int i = 0; i < N; i++)
                v[i] = fn == "SIN" ? Math.Sin(2 * Math.PI * i / N) : fn == "SQU" ? (i < N / 2 ? 1 : -1) : (arb == null ? 0 : arb[i] / 16383.0);
            double span = v.Max() - v.Min(), set = Num(m_Set["VOLTage"]);
            double k = fn.StartsWith("ARB") ? (span > 0 ? set / span : 0) : set / Rms(v);
            double off = mode.StartsWith("ACDC") ? Num(m_Set["VOLTage:OFFSet"]) : 0;
            return v.Select(x => x * k + off).ToArray();
        }

        private void Measure(string[] nodes, string arg, List<string> replies)
        {
            double[] v = Volts(), i = v.Select(x => x / LoadOhm).ToArray();
            double vrms = Rms(v), irms = Rms(i), va = vrms * irms, w = v.Zip(i, (a, b) => a * b).Average();
            string mode = m_Set["MODE"];
            var items = new Dictionary<string, Func<double>> {
                { "VOLTage:AVErage", () => v.Average() }, { "VOLTage", () => vrms },
                { "VOLTage:HIGH", () => v.Max() }, { "VOLTage:LOW", () => v.Min() },
                { "CURRent:AVErage", () => i.Average() }, { "CURRent", () => irms },
                { "CURRent:HIGH", () => i.Max() }, { "CURRent:LOW", () => i.Min() },
                { "CURRent:AMPLitude:MAX", () => i.Max(Math.Abs) }, { "CURRent:CREStfactor", () => irms > 0 ? i.Max(Math.Abs) / irms : 0 },
                { "POWer:AC:APParent", () => va }, { "POWer:AC", () => w },
                { "POWer:AC:REACtive", () => Math.Sqrt(Math.Max(0, va * va - w * w)) }, { "POWer:AC:PFACtor", () => va > 0 ? w / va : 0 },
                { "FREQuency", () => !m_Output || mode.EndsWith("EXT") ? 0 : mode.EndsWith("SYNC") ? LineHz : Num(m_Set["FREQuency"]) } };
            string[] rest = nodes.Skip(1).ToArray();
            int grp;
            if ((Is(rest, "CURRent:HARMonic") || Is(rest, "CURRent:HARMonic:RATio")) && int.TryParse(arg, out grp) && grp >= 1 && grp <= 4)
            {
                double h1 = Harmonic(i, 1);
                bool ratio = rest.Length == 3;
                replies.Add(string.Join(",", Enumerable.Range((grp - 1) * 10 + 1, 10)
                    .Select(k => Num(ratio ? (h1 > 0 ? 100 * Harmonic(i, k) / h1 : 0) : Harmonic(i, k)))));
                return;
            }
            var item = items.FirstOrDefault(e => Is(rest, e.Key));
            if (item.Value == null) Error(-113, "Undefined header");
            else replies.Add(Num(item.Value()));
        }

        private static double Harmonic(double[] x, int k)
        {
            double re = 0, im = 0;
            for (int n = 0; n < N; n++) { re += x[n] * Math.Cos(2 * Math.PI * k * n / N); im += x[n] * Math.Sin(2 * Math.PI * k * n / N); }
            return Math.Sqrt(2 * (re * re + im * im)) / N;
        }

        private static double Rms(double[] x) { return Math.Sqrt(x.Sum(a => a * a) / x.Length); }
        private static string Num(double d) { return d.ToString("0.0###", Inv); }
        private static double Num(string s) { return double.Parse(s, Inv); }
        private void Busy() { m_BusyUntil = DateTime.Now.AddMilliseconds(100); }
        /// <summary>
        /// Once 32 errors are queued, further ones are dropped; SCPI instead replaces the newest
        /// queued entry with -350,"Queue overflow".
        /// </summary>
        private void Error(int code, string text) { if (m_Err.Count < 32) m_Err.Enqueue(string.Format("{0},\"{1}\"", code, text)); }

        /// <summary>SCPI header match: each node in its long form or its upper-case short form.</summary>
        private static bool Is(string[] nodes, string pattern)
        {
            string[] k = pattern.Split(':');
            return k.Length == nodes.Length && k.Zip(nodes, (a, b) => Node(b, a)).All(x => x);
        }

        private static bool Node(string t, string k)
        {
            return t == k.ToUpperInvariant() || t == new string(k.TakeWhile(char.IsUpper).ToArray());
        }
    }
}
