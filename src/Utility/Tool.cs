/*
 * Static helpers with no shared state. They convert numbers to and from ASCII digits in three
 * forms: nibbles biased by 0x30, uppercase hexadecimal, and decimal. They also save and load
 * objects as XML through XmlSerializer, returning false or null instead of throwing. Other helpers
 * pack the current local time into DOS date and time words and take a mean or sample standard
 * deviation over samples flagged 1. StringToData and DataToString form a matching pair: decimal
 * text becomes an integer scaled by 10^nDecimal, and back.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Utility
{
    public static class Tool
    {
        /// <summary>
        /// Undoes CommonToAscii for one byte: clearing the 0x30 bits of each character leaves its
        /// nibble, so '4' (0x34) and '2' (0x32) give 0x42, and ':' (0x3A) gives nibble 0xA.
        /// </summary>
        public static Byte AsciiToByte(byte dataH, byte dataL)
        {
            return (Byte)(((dataH & ~0x30) << 4) | (dataL & ~0x30));
        }

        public static void CommonToAscii(Byte[] ary, int offset, UInt64 data, int size)
        {
            // nShift starts at the top nibble to emit: size 2 gives 4, size 4 gives 12, size 8
            // gives 28. Nibbles are written most significant first and ORed with 0x30, so 10 to 15
            // become ':' to '?' rather than 'A' to 'F'.
            int nShift = (((size / 2) * 8) - 4);
            for (int i = 0; i < size; ++i)
            {
                ary[offset + i] = (byte)((((data >> nShift) & 0xf) | 0x30));
                nShift -= 4;
            }
        }

        /// <summary>
        /// Writes ary[offset] and ary[offset+1]. The result is always true, as it also is for
        /// UshortToAscii and UlongToAscii.
        /// </summary>
        public static bool ByteToAscii(Byte[] ary, int offset, Byte data)
        {
            CommonToAscii(ary, offset, data, 2);

            return true;
        }

        public static bool UshortToAscii(Byte[] ary, int offset, UInt16 data)
        {
            CommonToAscii(ary, offset, data, 4);

            return true;
        }

        /// <summary>
        /// Size 8 emits only eight nibbles, so only the low 32 bits of data are written.
        /// </summary>
        public static bool UlongToAscii(Byte[] ary, int offset, UInt64 data)
        {
            CommonToAscii(ary, offset, data, 8);

            return true;
        }

        /// <summary>
        /// Fills the field right to left by taking data modulo 16, so digits that do not fit are
        /// dropped: 0x1F3 with size 2 writes "F3".
        /// </summary>
        public static void CommonToAsciiHex(byte[] ary, int offset, UInt64 data, int size)
        {
            int index;
            UInt64 res;

            for (index = size - 1; index >= 0; index--)
            {
                res = data % 0x10;
                ary[index + offset] = (res >= 10) ? (byte)(0x41 + res - 10) : (byte)(0x30 + res);
                data /= 0x10;
            }
        }

        public static void ByteToAsciiHex(byte[] ary, int offset, Byte data)
        {
            CommonToAsciiHex(ary, offset, data, 2);
        }

        public static void UshortToAsciiHex(byte[] ary, int offset, UInt16 data)
        {
            CommonToAsciiHex(ary, offset, data, 4);
        }

        public static void UlongToAsciiHex(byte[] ary, int offset, UInt64 data)
        {
            CommonToAsciiHex(ary, offset, data, 8);
        }

        /// <summary>
        /// Wraps the single character in a one-element array and parses it as one hex digit.
        /// </summary>
        public static bool AsciiHexToUlong(out UInt64 data, char c)
        {
            char[] ary = new char[1];
            ary[0] = c;

            return AsciiHexToUlong(out data, ary, 0, ary.Length);
        }

        public static bool AsciiHexToUlong(out UInt64 data, char[] ary)
        {
            return AsciiHexToUlong(out data, ary, 0, ary.Length);
        }

        /// <summary>
        /// Reads length characters from offset, accepting 0-9, A-F and a-f, and shifts each digit
        /// in from the right. The first other character returns false, leaving data holding the
        /// digits parsed so far. A length of zero returns true with 0. After 16 digits the earliest
        /// ones are shifted out the top.
        /// </summary>
        public static bool AsciiHexToUlong(out UInt64 data, char[] ary, int offset, int length)
        {
            data = 0;

            byte buf;
            for (int i = 0; i < length; i++)
            {
                buf = (byte)ary[offset + i];

                if (0x30 <= buf && buf <= 0x39)
                {
                    data = (data << 4) + (byte)(buf - 0x30);
                }
                else if (0x41 <= buf && buf <= 0x46)
                {
                    data = (data << 4) + (byte)(buf - 0x41 + 10);
                }
                else if (0x61 <= buf && buf <= 0x66)
                {
                    data = (data << 4) + (byte)(buf - 0x61 + 10);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike AsciiHexToUlong, this skips characters that are not hex digits instead of
        /// failing, so ('G', '5') returns 0x05.
        /// </summary>
        public static Byte AsciiHexToByte(char dataH, char dataL)
        {
            byte[] ary = new byte[2] { (byte)dataH, (byte)dataL };

            byte res = 0;
            foreach (byte cha in ary)
            {
                if (0x30 <= cha && cha <= 0x39)
                    res = (byte)((res << 4) + (byte)(cha - 0x30));
                else if (0x41 <= cha && cha <= 0x46)
                    res = (byte)((res << 4) + (byte)(cha - 0x41 + 10));
                else if (0x61 <= cha && cha <= 0x66)
                    res = (byte)((res << 4) + (byte)(cha - 0x61 + 10));
            }

            return res;
        }

        /// <summary>
        /// The field width is ary.Length, padded with leading '0' and truncated on the left in the
        /// same way as CommonToAsciiHex.
        /// </summary>
        public static void UlongToAsciiHex(char[] ary, UInt64 data)
        {
            int index;
            UInt64 res;

            for (index = ary.Length - 1; index >= 0; index--)
            {
                res = data % 0x10;
                ary[index] = (char)(res >= 10 ? 0x41 + res - 10 : 0x30 + res);
                data /= 0x10;
            }
        }

        /// <summary>
        /// Writes decimal digits right-aligned and leaves leading positions unchanged, so the
        /// caller must pre-fill them. Zero writes nothing, and more digits than ary.Length runs the
        /// index below zero and throws.
        /// </summary>
        public static void UlongToAscii(char[] ary, UInt64 data)
        {
            int index = ary.Length - 1;
            while (data > 0)
            {
                UInt64 res = data % 10;
                ary[index] = (char)(0x30 + res);
                data /= 10;
                index--;
            }
        }

        public static bool AsciiToUlong(out UInt64 data, char[] ary)
        {
            return AsciiToUlong(out data, ary, 0, ary.Length);
        }

        /// <summary>
        /// Accepts only '0' to '9', so a sign, space or decimal point returns false with the
        /// partial value in data.
        /// </summary>
        public static bool AsciiToUlong(out UInt64 data, char[] ary, int offset, int length)
        {
            data = 0;
            byte buf;
            for (int i = 0; i < length; i++)
            {
                buf = (byte)ary[offset + i];

                if (0x30 <= buf && buf <= 0x39)
                {
                    data = (data * 10) + (byte)(buf - 0x30);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Any exception, such as a type XmlSerializer
        /// cannot handle or an unwritable path, returns false, and the finally block closes the
        /// stream in every case.
        /// </summary>
        public static bool SaveXml(string filePath, object target)
        {
            bool bRet = true;
            FileStream fs = null;
            XmlSerializer serializer = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Create);

                TextWriter writer = new StreamWriter(fs, new UTF8Encoding());

                serializer = new XmlSerializer(target.GetType());

                serializer.Serialize(writer, target);
            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same contract as SaveXml, but it writes through an XmlTextWriter using Encoding.Default
        /// and indents nested elements by nIndent characters.
        /// </summary>
        public static bool SaveXmlEx(string filePath, object target, int nIndent)
        {
            bool bRet = true;
            XmlTextWriter writer = null;
            XmlSerializer serializer = null;
            try
            {
                writer = new XmlTextWriter(filePath, Encoding.Default);

                writer.Formatting = Formatting.Indented;
                writer.Indentation = nIndent;

                Type type = target.GetType();
                serializer = new XmlSerializer(type);

                serializer.Serialize(writer, target);
            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Returns null on any failure, including a missing file (FileMode.Open) or XML that does
        /// not match type, so callers must check before casting.
        /// </summary>
        public static Object LoadXml(string filePath, Type type)
        {
            FileStream fs = null;
            XmlSerializer serializer = null;
            object res = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open);

                serializer = new XmlSerializer(type);

                res = serializer.Deserialize(fs);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// Same as LoadXml, but reads through a StreamReader, which detects the encoding from a
        /// byte order mark.
        /// </summary>
        public static Object LoadXmlEx(string filePath, Type type)
        {
            StreamReader sr = null;
            XmlSerializer serializer = null;
            object res = null;
            try
            {
                sr = new StreamReader(filePath);

                serializer = new XmlSerializer(type);

                res = serializer.Deserialize(sr);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// DOS date packs year-1980, month and day into 7, 4 and 5 bits. DOS time packs hour,
        /// minute and seconds/2 into 5, 6 and 5 bits, so 13:45:30 gives
        /// (13&lt;&lt;11)|(45&lt;&lt;5)|15 = 28079.
        /// </summary>
        public static void CreateDosTime(out UInt16 dosdate, out UInt16 dostime)
        {
            dosdate = 0;
            dosdate = (UInt16)(DateTime.Now.Year - 1980);
            dosdate = (UInt16)((dosdate << 4) + DateTime.Now.Month);
            dosdate = (UInt16)((dosdate << 5) + DateTime.Now.Day);
            dostime = 0;
            dostime = (UInt16)(DateTime.Now.Hour);
            dostime = (UInt16)((dostime << 6) + DateTime.Now.Minute);
            dostime = (UInt16)((dostime << 5) + DateTime.Now.Second / 2);

        }

        /// <summary>
        /// Sample standard deviation, with an n-1 divisor, over only the entries whose result flag
        /// is 1, computed in one pass from the sum and the sum of squares. A length mismatch, or
        /// fewer than two flagged samples, returns false with n set to 0.
        /// </summary>
        public static bool StandardDeviation(Byte[] result, Double[] value, out Double standardDeviation, out int n)
        {
            standardDeviation = 0;
            n = 0;

            if(result.Length != value.Length)
            {
                return false;
            }

            Double sumSquares = 0;;
            Double sumValue = 0;

            //正常に測定できているDataのみ
            for (int i = 0; i < value.Length; i++)
            {
                if (result[i] == 1)
                {
                    sumSquares += value[i] * value[i];
                    sumValue += value[i];
                    n++;
                }
            }

            if (n > 1)
            {
                // For flagged values 2, 4 and 6: sumSquares is 56 and sumValue is 12, so (56 -
                // 144/3) / 2 = 4, and the deviation is 2.
                Double v = (sumSquares - (sumValue * sumValue / n)) / (n - 1);
                // Subtracting two nearly equal sums can round slightly below zero when samples are
                // almost identical. Math.Sqrt would then return NaN.
                if (v < 0)
                {
                    v = 0;
                }
                standardDeviation = Math.Sqrt(v);

                return true;
            }
            else
            {
                n = 0;
                return false;
            }
        }

        /// <summary>
        /// Mean of only the entries flagged 1. With no flagged entries, or mismatched lengths, it
        /// returns false and average stays 0.
        /// </summary>
        public static bool Average(Byte[] result, Double[] value, out Double average, out int n)
        {
            average = 0;
            n = 0;

            if(result.Length != value.Length)
            {
                return false;
            }

            for (int i = 0; i < value.Length; i++)
            {
                //正常に測定できているDataのみ
                if (result[i] == 1)
                {
                    average += value[i];
                    n++;
                }
            }

            if (n > 0)
            {
                average = average / n;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses text with the current culture into an integer holding nDecimal decimal places.
        /// Rounding is half away from zero, because the sign is removed first and put back at the
        /// end. nDecimal must be 0 to 10, and empty, null or unparsable text returns false with 0.
        /// </summary>
        public static bool StringToData(string strText, out int nData, int nDecimal)
        {
            if (strText == null || strText.Length == 0 || nDecimal < 0 || 10 < nDecimal)
            {
                nData = 0;
                return false;
            }

            Double dValue;
            if (!Double.TryParse(strText, out dValue))
            {
                nData = 0;
                return false;
            }
            Boolean bNega = false;
            if (dValue < 0)
            {
                dValue = dValue * -1;
                bNega = true;
            }

            // Scaling by one more power of ten than needed keeps a guard digit. Adding 5 to it and
            // dividing back rounds: "-1.25" with nDecimal 1 gives 125, then 130, then 1.3, then
            // 13, then -13.
            int temp = (int)Math.Pow(10, (nDecimal + 1));
            int temp2 = (int)(dValue * temp);

            //round off
            temp2 = temp2 + 5;

            dValue = ((double)temp2) / ((double)temp);
            if (nDecimal != 0)
            {
                nData = (int)(dValue * Math.Pow(10, nDecimal));
            }
            else
            {
                nData = (int)dValue;
            }

            if (bNega)
            {
                nData = nData * -1;
            }
            return true;
        }

        /// <summary>
        /// Inverse of StringToData. The absolute value is split by 10^nDecimal into whole and
        /// fraction parts, the fraction is zero-padded to nDecimal digits, and any sign goes in
        /// front: -5 with nDecimal 2 gives "-0.05". Any nDecimal outside 1 to 9 prints the integer
        /// unscaled.
        /// </summary>
        public static void DataToString(out string strText, int nData, int nDecimal)
        {
            string strbuf = "";
            int TempData = nData;
            string TempString = "";

            if (nData < 0)
            {
                TempData = nData * (-1);
                strbuf = "-";
            }

            int nTemp = (int)Math.Pow(10, nDecimal);
            if (nDecimal == 1)
                TempString = String.Format("{0}.{1:0}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 2)
                TempString = String.Format("{0}.{1:00}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 3)
                TempString = String.Format("{0}.{1:000}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 4)
                TempString = String.Format("{0}.{1:0000}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 5)
                TempString = String.Format("{0}.{1:00000}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 6)
                TempString = String.Format("{0}.{1:000000}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 7)
                TempString = String.Format("{0}.{1:0000000}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 8)
                TempString = String.Format("{0}.{1:00000000}", TempData / nTemp, TempData % nTemp);
            else if (nDecimal == 9)
                TempString = String.Format("{0}.{1:000000000}", TempData / nTemp, TempData % nTemp);
            else
                TempString = String.Format("{0}", TempData);

            strText = strbuf + TempString;
        }
    }
}
