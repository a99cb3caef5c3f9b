using System;

namespace TalnoLia
{
    /// <summary>
    /// What the receivers and packet loggers know of a session: its protocol names and its
    /// disposal.
    /// </summary>
    public abstract class SessionObject : IDisposable
    {
        /// <summary>
        /// Name of a protocol number for logging; null when the session has no names.
        /// </summary>
        public abstract string ConvertProtocol(ushort protocol);

        public abstract void Dispose();
    }
}
