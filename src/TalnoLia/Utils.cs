/*
 * Static helpers for reading time, packing integers into combined keys, finding the local IPv4
 * address, making random strings, shuffling and extracting substrings. All randomness comes from
 * one shared Random seeded from the clock's ticks.
 */
using System;
using System.Text;
using System.Net;
using System.Collections.Generic;
using System.Net.Sockets;

namespace TalnoLia
{
    public static class Utils
    {
        private static Random random = new Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// Tick Count 
        /// </summary>
        public static long GetTickCount()
        {
            // Milliseconds taken from DateTime.Now ticks. It follows local clock time, so clock
            // changes or daylight saving shift it.
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }

        public static long GetKey(int primary)
        {
            return ((long)primary << 32);
        }

        public static long GetKey(int primary, int secondary)
        {
            // primary fills the upper 32 bits and secondary fills the lower 32 as an unsigned
            // value. For example, GetKey(1, -1) = 4294967296 + 4294967295 = 8589934591.
            return ((long)primary << 32) + (uint)(secondary & 0xFFFFFFFF);
        }

        public static long GetKey(int primary, short secondary, short third)
        {
            // The layout is primary in 32 bits, then secondary in 16 and third in 16, each short
            // taken as unsigned. For example, GetKey(1, 2, 3) = 4294967296 + 131072 + 3 =
            // 4295098371.
            return ((long)primary << 32) + (((uint)(ushort)(secondary) << 16) + (ushort)third);
        }

        public static int GetKey(short primary)
        {
            return ((int)primary << 16);
        }

        public static int GetKey(short primary, short secondary)
        {
            // primary goes in the high 16 bits and secondary, unsigned, in the low 16. A negative
            // primary gives a negative key, for example GetKey(-1, 0) = -65536.
            return ((int)primary << 16) + (ushort)secondary;
        }

        public static string GetMyIP()
        {
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            string myIP = String.Empty;

            // Keeps the last IPv4 address in the list, not the first. Returns an empty string if
            // the list has none.
            for (int i = 0; i < host.AddressList.Length; i++)
                if (host.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    myIP = host.AddressList[i].ToString();

            return myIP;
        }

        public static string GetRandomString(int size)
        {
            StringBuilder builder = new StringBuilder();
            char ch;

            for (int i = 0; i < size; i++)
            {
                // 26 * NextDouble() + 65 lies in [65, 91), so the floor gives the code of an
                // uppercase letter from A to Z.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }

            return builder.ToString();
        }

        public static void Shuffle<T>(T[] array)
        {
            int n = array.Length;
            while (n > 1)
            {
                // k is drawn from 0..n-1 before n is decremented, so position n swaps with itself
                // or an earlier slot, which gives a Fisher–Yates shuffle.
                int k = random.Next(n--);
                var temp = array[n];
                array[n] = array[k];
                array[k] = temp;
            }
        }

        /// <summary>
        /// Uses the same shuffle as the array overload, applied to the first Count items.
        /// </summary>
        public static void Shuffle<T>(List<T> array)
        {
            int n = array.Count;
            while (n > 1)
            {
                int k = random.Next(n--);
                var temp = array[n];
                array[n] = array[k];
                array[k] = temp;
            }
        }

        public static string GetMiddleString(string str, string begin, string end)
        {
            if (string.IsNullOrEmpty(str))
                return null;

            string s = null;

            // Returns null if begin is absent. Otherwise it returns the text after the first
            // begin, up to the next end, or to the end of the string if end is missing. For
            // example, ("a[b]c", "[", "]") gives "b".
            if (str.IndexOf(begin) > -1)
            {
                str = str.Substring(str.IndexOf(begin) + begin.Length);

                if (str.IndexOf(end) > -1)
                    s = str.Substring(0, str.IndexOf(end));
                else
                    s = str;
            }

            return s;
        }

        public static string GetFileName(string fileFullName)
        {
            // Removes the last extension, so "a.b.txt" gives "a.b". A name with no dot makes
            // LastIndexOf return -1, and Substring then throws.
            return fileFullName.Substring(0, fileFullName.LastIndexOf('.'));
        }
    }
}
