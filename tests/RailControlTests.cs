/*
 * Checks clsRailControl's clamping of current limits, its index lookup into VidArray, and its
 * static conversions from text to the test mode and SVID enums.
 */
using System.Collections.Generic;
using Xunit;

namespace PDT.Tests
{
    public class RailControlTests
    {
        [Fact]
        public void NegativeCurrentsAreClampedToZero()
        {
            clsRailControl rail = new clsRailControl();
            // Both setters store 0 for a negative value and keep a positive one as given.
            rail.CurrentMin = -1.5;
            rail.CurrentMax = -0.1;
            Assert.Equal(0.0, rail.CurrentMin);
            Assert.Equal(0.0, rail.CurrentMax);
            rail.CurrentMax = 3.5;
            Assert.Equal(3.5, rail.CurrentMax);
        }

        [Fact]
        public void FindVIDArrayIndexFindsExactKeysAndTheKeyBelow()
        {
            clsRailControl rail = new clsRailControl();
            // With no VidArray set, the lookup gives -1.
            Assert.Equal(-1, rail.FindVIDArrayIndex(0.6));

            // Keys are voltage strings in ascending order, and the indexes count from 0 in that
            // order.
            rail.VidArray = new Dictionary<string, string> { { "0.5", "a" }, { "0.6", "b" }, { "0.7", "c" } };
            bool found;
            Assert.Equal(1, rail.FindVIDArrayIndex(0.6, out found));
            Assert.True(found);
            // 0.65 lies between 0.6 at index 1 and 0.7, so the overload with found gives the key
            // below and found false; 0.4, below the first key, gives -1, and 0.8, above the last,
            // gives 3, the key count.
            Assert.Equal(1, rail.FindVIDArrayIndex(0.65, out found));
            Assert.False(found);
            Assert.Equal(-1, rail.FindVIDArrayIndex(0.4, out found));
            Assert.Equal(3, rail.FindVIDArrayIndex(0.8, out found));
            Assert.False(found);

            // Without found, only an exact key gives an index, so 0.65 gives -1.
            Assert.Equal(1, rail.FindVIDArrayIndex(0.6));
            Assert.Equal(-1, rail.FindVIDArrayIndex(0.65));
        }

        [Fact]
        public void TextConvertsToEnumsIgnoringCase()
        {
            // Case is ignored, and unknown or null text falls back to SVSC for test modes and to
            // Fast for SVIDDn.
            Assert.Equal(enumTestMode.SVDC, clsRailControl.ConvertTestModeStringToEnum("SvDc"));
            Assert.Equal(enumTestMode.DVSC, clsRailControl.ConvertTestModeStringToEnum("dvsc"));
            Assert.Equal(enumTestMode.DVDC, clsRailControl.ConvertTestModeStringToEnum("DVDC"));
            Assert.Equal(enumTestMode.DVDC, clsRailControl.ConvertTestModeStringToEnum("dvdc"));
            Assert.Equal(enumTestMode.SVSC, clsRailControl.ConvertTestModeStringToEnum("bogus"));
            Assert.Equal(enumTestMode.SVSC, clsRailControl.ConvertTestModeStringToEnum(null));

            Assert.Equal(enumSVIDDn.Decay, clsRailControl.ConvertSVIDDnStringToEnum("Decay"));
            Assert.Equal(enumSVIDDn.Slow, clsRailControl.ConvertSVIDDnStringToEnum("SLOW"));
            Assert.Equal(enumSVIDDn.Fast, clsRailControl.ConvertSVIDDnStringToEnum(null));

            Assert.Equal(enumSVIDUp.Slow, clsRailControl.ConvertSVIDUpStringToEnum("slow"));
            // For SVIDUp, "decay" maps to Fast, while for SVIDDn Decay is a value of its own.
            Assert.Equal(enumSVIDUp.Fast, clsRailControl.ConvertSVIDUpStringToEnum("decay"));
        }
    }
}
