/*
 * Checks how clsMeasurements turns text into its fields and back. MeasStr maps a key to the Meas
 * enum and reads back a display label, ResultsStr splits into the Results list on tabs and joins
 * it again, and ToString builds one tab-separated row.
 */
using System.Collections.Generic;
using Xunit;

namespace PDT.Tests
{
    public class MeasurementsTests
    {
        [Fact]
        public void MeasStrTakesKeysInAnyCaseAndGivesLabels()
        {
            clsMeasurements meas = new clsMeasurements();
            meas.MeasStr = "RiseFallTime";
            Assert.Equal(enumScopelessMeasurement.RiseFallTime, meas.Meas);
            // The key "RiseFallTime" goes in, but the label "Rise/Fall Time" comes out.
            Assert.Equal("Rise/Fall Time", meas.MeasStr);

            // Keys without a case, like the labels themselves, fall back to StateLevelHighLow.
            meas.MeasStr = "Rise/Fall Time";
            Assert.Equal(enumScopelessMeasurement.StateLevelHighLow, meas.Meas);
            Assert.Equal("High/Low State Level", meas.MeasStr);
        }

        [Fact]
        public void ResultsStrSplitsAndJoinsOnTabs()
        {
            clsMeasurements meas = new clsMeasurements();
            meas.ResultsStr = "1.5\t\t2 ";
            // Empty fields between tabs stay as empty entries, while joining drops the trailing
            // space of "2 ".
            Assert.Equal(new List<string> { "1.5", "", "2 " }, meas.Results);
            Assert.Equal("1.5\t\t2", meas.ResultsStr);

            meas.ResultsStr = "";
            // An empty string gives one empty entry, not an empty list.
            Assert.Equal(new List<string> { "" }, meas.Results);

            meas.Results = null;
            // A null list reads back as the text "Null".
            Assert.Equal("Null", meas.ResultsStr);
        }

        [Fact]
        public void ToStringGivesTheTabSeparatedRow()
        {
            clsMeasurements meas = new clsMeasurements(enumScopelessChnSel.Ch3, enumScopelessSignalType.Current,
                "VCCGT", enumScopelessMeasurement.StdDev);
            meas.ResultsStr = "0.1\t0.2";
            Assert.Equal("Ch3\tVCCGT\tCurrent\tStdDev\t0.1\t0.2", meas.ToString());
        }

        [Fact]
        public void ToStringNamesMinMaxAndSampleAfterAlert()
        {
            clsMeasurements meas = new clsMeasurements();
            meas.Meas = enumScopelessMeasurement.MinMax;
            // With no results the row still ends in a tab; the defaults print as Ch1, VCCCORE and
            // Voltage.
            Assert.Equal("Ch1\tVCCCORE\tVoltage\tMinMax\t", meas.ToString());
            meas.Meas = enumScopelessMeasurement.SampleAfterAlert;
            Assert.Equal("Ch1\tVCCCORE\tVoltage\tSampleAfterAlert\t", meas.ToString());
        }
    }
}
