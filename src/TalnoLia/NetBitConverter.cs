/*
 * Turns numbers into little-endian byte arrays without allocating, by writing into small arrays
 * kept per thread. Pool holds one reusable array per size, and each GetBytes overload fills the
 * array for its type's size and returns it. The result is therefore overwritten by the next call
 * of that size on the same thread and must be copied or consumed first. Integer overloads shift
 * out the low byte first, independent of the machine's byte order, while float and double take
 * their bytes from thread-static helper structs.
 */
using System.Collections.Generic;

namespace TalnoLia
{
    public static class NetBitConverter
    {
        /// <summary>
        /// Largest size handed out; the pool gets one array for each index from 0 through 8.
        /// </summary>
        private const int MAX_BYTE_ARRAY_SIZE = 8;
        /// <summary>
        /// ThreadStatic gives each thread its own pool, so threads do not overwrite each other's
        /// results.
        /// </summary>
        [System.ThreadStatic]
        static List<byte[]> t_bytePool = null;

        public static List<byte[]> Pool
        {
            get
            {
                // A ThreadStatic field starts null on every thread, so each thread builds its pool
                // on first use.
                if (t_bytePool == null)
                {
                    t_bytePool = new List<byte[]>();

                    //최대 바이트 사이즈로 등록
                    int count = 0;
                    for (int i = 0; i <= NetBitConverter.MAX_BYTE_ARRAY_SIZE; ++i)
                    {
                        if (i == 0)
                        {
                            // Index 0 gets a 1-byte array rather than an empty one, and every
                            // other index i gets an array of length i, so Pool[n] is n bytes long
                            // for n from 1 to 8.
                            count = 1;
                        }
                        else
                        {
                            count = i;

                        }
                        t_bytePool.Add(new byte[count]);
                    }
                }

                return NetBitConverter.t_bytePool;
            }
        }

        public static byte[] GetBytes(bool value)
        {
            // True is stored as 1 and false as 0 in the single byte.
            Pool[1][0] = (value) ? (byte)1 : (byte)0;
            return Pool[1];
        }

        public static byte[] GetBytes(char value)
        {
            // Low byte first: 'A' (0x0041) gives 0x41, 0x00.
            Pool[2][0] = (byte)value;
            Pool[2][1] = (byte)(value >> 8);
            return Pool[2];
        }

        public static byte[] GetBytes(short value)
        {
            // Shares Pool[2] with the char and ushort overloads, so any of the three overwrites
            // the others' last result.
            Pool[2][0] = (byte)value;
            Pool[2][1] = (byte)(value >> 8);
            return Pool[2];
        }

        public static byte[] GetBytes(ushort value)
        {
            Pool[2][0] = (byte)value;
            Pool[2][1] = (byte)(value >> 8);
            return Pool[2];
        }

        public static byte[] GetBytes(int value)
        {
            // The int 258 comes out as 2, 1, 0, 0; the uint and float overloads reuse this same
            // 4-byte array.
            Pool[4][0] = (byte)value;
            Pool[4][1] = (byte)(value >> 8);
            Pool[4][2] = (byte)(value >> 16);
            Pool[4][3] = (byte)(value >> 24);
            return Pool[4];
        }

        public static byte[] GetBytes(uint value)
        {
            Pool[4][0] = (byte)value;
            Pool[4][1] = (byte)(value >> 8);
            Pool[4][2] = (byte)(value >> 16);
            Pool[4][3] = (byte)(value >> 24);
            return Pool[4];
        }

        public static byte[] GetBytes(long value)
        {
            // Eight shifts of 8 bits, lowest byte first; the ulong and double overloads share this
            // array.
            Pool[8][0] = (byte)value;
            Pool[8][1] = (byte)(value >> 8);
            Pool[8][2] = (byte)(value >> 16);
            Pool[8][3] = (byte)(value >> 24);
            Pool[8][4] = (byte)(value >> 32);
            Pool[8][5] = (byte)(value >> 40);
            Pool[8][6] = (byte)(value >> 48);
            Pool[8][7] = (byte)(value >> 56);
            return Pool[8];
        }

        public static byte[] GetBytes(ulong value)
        {
            Pool[8][0] = (byte)value;
            Pool[8][1] = (byte)(value >> 8);
            Pool[8][2] = (byte)(value >> 16);
            Pool[8][3] = (byte)(value >> 24);
            Pool[8][4] = (byte)(value >> 32);
            Pool[8][5] = (byte)(value >> 40);
            Pool[8][6] = (byte)(value >> 48);
            Pool[8][7] = (byte)(value >> 56);
            return Pool[8];
        }

        [System.ThreadStatic]
        static FloatStruct t_floatStruct;
        public static byte[] GetBytes(float value)
        {
            // Setting the float field and then reading the byte fields takes the value's raw bits
            // without BitConverter; byte0 through byte3 land in positions 0 through 3 in that
            // order.
            t_floatStruct.float_ = value;

            Pool[4][0] = t_floatStruct.byte0;
            Pool[4][1] = t_floatStruct.byte1;
            Pool[4][2] = t_floatStruct.byte2;
            Pool[4][3] = t_floatStruct.byte3;
            return Pool[4];
        }

        [System.ThreadStatic]
        static DoubleStruct t_doubleStruct;
        public static byte[] GetBytes(double value)
        {
            // Same scheme as the float overload, with eight byte fields filling Pool[8].
            t_doubleStruct.double_ = value;

            Pool[8][0] = t_doubleStruct.byte0;
            Pool[8][1] = t_doubleStruct.byte1;
            Pool[8][2] = t_doubleStruct.byte2;
            Pool[8][3] = t_doubleStruct.byte3;
            Pool[8][4] = t_doubleStruct.byte4;
            Pool[8][5] = t_doubleStruct.byte5;
            Pool[8][6] = t_doubleStruct.byte6;
            Pool[8][7] = t_doubleStruct.byte7;
            return Pool[8];
        }
    }
}
