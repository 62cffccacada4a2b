/*
 * Checks that two spellings of one LN connection parse to the same normalized string, regardless
 * of key case, spacing, key order or the case of the host and protocol values. It also checks that
 * the label cache finds a label only when language, height and length all match exactly.
 */
using Dorveren.ReportingServices.Labels;
using Dorveren.ReportingServices.LNDataExtension;
using Xunit;

namespace LNConfigurator.Tests
{
    public class LNConnectionTests
    {
        [Fact]
        public void TwoSpellingsOfOneConnectionShareOneNormalizedString()
        {
            // The same connection written with different key case, spacing and order, and with the
            // host and protocol values in other case.
            var spelled = new LNConnectionInfo(" hostname = LNHOST ; PORT=5000;protocol=http;bse=/opt/bse;Bshell=bshell");
            var other = new LNConnectionInfo("Protocol=HTTP;Bshell=bshell;BSE=/opt/bse;Port=5000;Hostname=lnhost");

            Assert.Equal(other.NormalizedString, spelled.NormalizedString);
            Assert.Equal(LNConnectionProtocol.HTTP, spelled.Protocol);
            Assert.Equal(5000, spelled.Port);
            // The port is part of the normalized string, so 5001 gives a different one.
            Assert.NotEqual(other.NormalizedString, new LNConnectionInfo("Hostname=lnhost;Port=5001;BSE=/opt/bse;Bshell=bshell").NormalizedString);
        }

        [Fact]
        public void LabelCacheMatchesOnlyExactHeightLengthAndLanguage()
        {
            var cache = new LabelCache();
            // AddLabel takes the length before the height, here 9 characters for "Order no." and
            // height 1. GetLabelValue takes the height first, so it looks up with 1, 9.
            cache.AddLabel("lbl.ordno", "en", "Order no.", 9, 1);

            Assert.Equal("Order no.", cache.GetLabelValue("lbl.ordno", "en", 1, 9).Value);
            // Swapped dimensions, another language or another length each give an empty string,
            // not null and not an exception.
            Assert.Equal("", cache.GetLabelValue("lbl.ordno", "en", 9, 1).Value);
            Assert.Equal("", cache.GetLabelValue("lbl.ordno", "nl", 1, 9).Value);
            Assert.Equal("", cache.GetLabelValue("lbl.ordno", "en", 1, 10).Value);
        }
    }
}
