using System;
using System.Globalization;

namespace Dorveren.ReportingServices.LNDataExtension
{
    /// <summary>
    /// The ways a client can reach an LN server.
    /// </summary>
    public enum LNConnectionProtocol
    {
        HTTP,
        DCOM,
        IIOP,
        BOD
    }

    /// <summary>
    /// The settings of an LN connection string: key=value pairs separated by ';' with the keys
    /// Protocol, Hostname, Port, BSE and Bshell, neither case nor surrounding spaces significant.
    /// Other keys and parts without '=' are ignored; a repeated key takes its last value.
    /// </summary>
    public class LNConnectionInfo
    {
        /// <summary>
        /// Parses the connection string; a missing or unknown protocol means HTTP, a missing or
        /// unreadable port is 0, other missing settings are empty.
        /// </summary>
        public LNConnectionInfo(string connectString)
        {
            Protocol = LNConnectionProtocol.HTTP;
            Hostname = BSE = Bshell = string.Empty;
            foreach (string part in connectString.Split(';'))
            {
                int index = part.IndexOf('=');
                if (index < 0)
                {
                    continue;
                }
                string value = part.Substring(index + 1).Trim();
                switch (part.Substring(0, index).Trim().ToLowerInvariant())
                {
                    case "protocol":
                        Protocol = LNConnectionProtocol.HTTP;
                        foreach (LNConnectionProtocol protocol in Enum.GetValues(typeof(LNConnectionProtocol)))
                        {
                            if (string.Equals(protocol.ToString(), value, StringComparison.OrdinalIgnoreCase))
                            {
                                Protocol = protocol;
                            }
                        }
                        break;
                    case "hostname":
                        Hostname = value;
                        break;
                    case "port":
                        int port;
                        int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out port);
                        Port = port;
                        break;
                    case "bse":
                        BSE = value;
                        break;
                    case "bshell":
                        Bshell = value;
                        break;
                }
            }
        }

        public LNConnectionProtocol Protocol { get; private set; }

        public string Hostname { get; private set; }

        public int Port { get; private set; }

        public string BSE { get; private set; }

        public string Bshell { get; private set; }

        /// <summary>
        /// All settings in one fixed order and spelling (host name in lower case), so that two
        /// spellings of one connection give one string; it parses back to the same settings.
        /// </summary>
        public string NormalizedString
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "Protocol={0};Hostname={1};Port={2};BSE={3};Bshell={4}",
                    Protocol, Hostname.ToLowerInvariant(), Port, BSE, Bshell);
            }
        }
    }
}
