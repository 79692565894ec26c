/*
 * Thrown by the NTP client for no reply or a bad reply; the two-argument form keeps the underlying
 * socket or lookup error as InnerException.
 */
using System;

namespace Ixvilix.Construction.Systems.Net
{
    /// <summary>
    /// タイムサーバから時刻を取得できないときの例外
    /// </summary>
    public class SelriniaNTPException : Exception
    {
        public SelriniaNTPException(string message)
            : base(message)
        {
        }

        public SelriniaNTPException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
