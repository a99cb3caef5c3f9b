/*
 * A pooled 2048-byte network buffer. LENGTH counts the bytes in use, a nonzero Cipher marks the
 * contents for encryption, and destruction returns the buffer to the shared BufferPool.
 */
using System;

namespace TalnoLia
{
    public class NetBuffer : ReferenceObject
    {
        public NetBuffer()
        {
            BUFFER = new byte[2048];
            SIZE = BUFFER.Length;
            LENGTH = 0;
        }

        public byte[] BUFFER { get; private set; }
        public int SIZE { get; private set; }
        public int LENGTH
        {
            get; set;
        }
        public byte Cipher 
        {
            get; set;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Zeroes the whole array and resets LENGTH before reuse; Cipher keeps its previous
            // value.
            Array.Clear(BUFFER, 0, BUFFER.Length);
            
            LENGTH = 0;
        }

        protected override void InternalDestruct()
        {
            Singleton<BufferPool>.Instance.Release(this);
            base.InternalDestruct();
        }

        public bool IsEncrypt() { return Cipher != 0; }
    }
}
