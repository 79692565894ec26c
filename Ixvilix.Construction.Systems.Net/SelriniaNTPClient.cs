/*
 * Asks one time server for the current time over SNTP. Connect sends a single 48-byte client
 * request, waits up to three seconds for the reply, checks it and stores the server's transmit
 * time in TransmitTimestamp, converted to local time. Network failures and unacceptable replies
 * both surface as SelriniaNTPException. In that case TransmitTimestamp keeps its earlier value,
 * which is null before the first success.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Ixvilix.Construction.Systems.Net
{
    /// <summary>
    /// SNTP クライアント（RFC 4330、UDP ポート 123）
    /// </summary>
    public class SelriniaNTPClient
    {
        /// <summary>
        /// 応答を待つ時間（ミリ秒）
        /// </summary>
        private const int TimeoutMilliseconds = 3000;

        /// <summary>
        /// タイムサーバ名
        /// </summary>
        private readonly string _serverName;

        /// <summary>
        /// サーバの送信時刻（ローカル時刻）
        /// </summary>
        public DateTime? TransmitTimestamp { get; private set; }

        public SelriniaNTPClient(string serverName)
        {
            _serverName = serverName;
        }

        /// <summary>
        /// タイムサーバに問い合わせ、送信時刻を取得する。失敗はすべて SelriniaNTPException
        /// </summary>
        public void Connect()
        {
            byte[] request = new byte[48];
            request[0] = 0x1B; // LI 0, バージョン 3, モード 3（クライアント）
            byte[] reply;

            try
            {
                using (UdpClient client = new UdpClient())
                {
                    client.Client.ReceiveTimeout = TimeoutMilliseconds;
                    client.Connect(_serverName, 123);
                    client.Send(request, request.Length);
                    IPEndPoint remote = null;
                    reply = client.Receive(ref remote);
                }
            }
            catch (Exception ex)
            {
                // 名前解決、接続拒否、タイムアウトなど
                throw new SelriniaNTPException("タイムサーバ " + _serverName + " から応答がありません。", ex);
            }

            // モード 4（サーバ）、同期済み（LI が 3 でない）、階層 1～15、送信時刻あり
            if (reply.Length < 48 || (reply[0] & 0x07) != 4 || (reply[0] >> 6) == 3 || reply[1] == 0 || reply[1] > 15 || ReadUInt32(reply, 40) == 0)
            {
                throw new SelriniaNTPException("タイムサーバ " + _serverName + " の応答が正しくありません。");
            }

            // 送信時刻（秒と 2^32 分の 1 秒）。秒の最上位ビットが 0 のときは 2036年2月7日 6:28:16 UTC 起点（RFC 4330 3章）
            ulong seconds = ReadUInt32(reply, 40);
            // A set top bit means the count runs from 1900. A clear bit means the count has
            // wrapped, so it runs from the 2036 rollover instead; for example, 100 seconds gives
            // 06:29:56 UTC on that day.
            DateTime epoch = (seconds & 0x80000000) != 0 ? new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                                                          : new DateTime(2036, 2, 7, 6, 28, 16, DateTimeKind.Utc);
            // The fraction is a 32-bit binary fraction of a second. Multiplying it by ticks per
            // second and shifting right by 32 converts it to ticks; for example, 0x80000000 gives
            // 5,000,000 ticks, half a second.
            long ticks = (long)seconds * TimeSpan.TicksPerSecond + (long)((ReadUInt32(reply, 44) * TimeSpan.TicksPerSecond) >> 32);
            TransmitTimestamp = epoch.AddTicks(ticks).ToLocalTime();
        }

        private static ulong ReadUInt32(byte[] data, int offset)
        {
            return ((ulong)data[offset] << 24) | ((ulong)data[offset + 1] << 16) | ((ulong)data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
