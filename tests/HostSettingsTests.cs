/*
 * Round-trips hostSettings through SaveState and LoadState on temporary files, checks that
 * LoadState fails with false and null, and checks the shipped defaults and replaceHostRoot. NewTab
 * gives its doubles more digits than the saved text keeps, so the tests can see the rounding both
 * in the XML and in the values loaded back.
 */
using System;
using System.IO;
using Xunit;

namespace PDT.Tests
{
    public class HostSettingsTests
    {
        /// <summary>
        /// Each tab sets the rail controls the tests read plus one double in each other control
        /// group: 1.236, 12.36 and 0.00127.
        /// </summary>
        private static UISettings NewTab(enumTestMode mode, bool driveSync)
        {
            UISettings tab = new UISettings();
            // SelectedTestMode holds the enumTestMode value as an int; the saved XML names the
            // mode instead, as "DVSC".
            tab.RailControls = new UISettings.clsRailControls { SelectedTestMode = (int)mode, LCDriveSync = driveSync, VoltageRail = "VCCGT" };
            tab.VoltageControls = new UISettings.clsVoltageControls { DwellTimeHigh = 1.236 };
            tab.IccControls = new UISettings.clsIccControls { IccMax = 12.36 };
            tab.PowerStateControls = new UISettings.clsPowerStateControls { LowPSDelay = 0.00127 };
            return tab;
        }

        [Fact]
        public void SavedTabsAndMeasurementsLoadBackInTheirTextFormats()
        {
            hostSettings state = new hostSettings();
            state.Tabs = new UISettings[] { NewTab(enumTestMode.DVSC, true), NewTab(enumTestMode.SVDC, false) };
            state.Scopeless = new hostSettings.clsScopeless();
            clsMeasurements meas = new clsMeasurements(enumScopelessChnSel.Ch2, enumScopelessSignalType.Current,
                "VCCSA", enumScopelessMeasurement.DutyCycle);
            meas.ResultsStr = "0.5\t0.6";
            state.Scopeless.Measurements = new clsMeasurements[] { meas };
            // An existing file is replaced, not written over.
            string path = Path.GetTempFileName();
            // The 100000 filler characters are far longer than the settings text, so a write that
            // kept the old length would leave trailing 'x' characters after the XML.
            File.WriteAllText(path, new string('x', 100000));

            Assert.True(hostSettings.SaveState(state, path));
            string text = File.ReadAllText(path);
            Assert.Contains("<SelectedTestMode>DVSC</SelectedTestMode>", text);
            // LCDriveSync is written as On or Off rather than true or false.
            Assert.Contains("<LCDriveSync>On</LCDriveSync>", text);
            Assert.Contains("<LCDriveSync>Off</LCDriveSync>", text);
            // The expected texts show the rounding on save: 1.236 becomes 1.24, 12.36 becomes 12.4
            // and 0.00127 becomes 0.0013.
            Assert.Contains("<DwellTimeHigh>1.24</DwellTimeHigh>", text);
            Assert.Contains("<IccMax>12.4</IccMax>", text);
            Assert.Contains("<LowPSDelay>0.0013</LowPSDelay>", text);

            hostSettings loaded;
            Assert.True(hostSettings.LoadState(out loaded, path));
            Assert.Equal(2, loaded.Tabs.Length);
            Assert.Equal((int)enumTestMode.DVSC, loaded.Tabs[0].RailControls.SelectedTestMode);
            Assert.Equal((int)enumTestMode.SVDC, loaded.Tabs[1].RailControls.SelectedTestMode);
            Assert.True(loaded.Tabs[0].RailControls.LCDriveSync);
            Assert.False(loaded.Tabs[1].RailControls.LCDriveSync);
            // The loaded values are the rounded ones, so digits past those written are lost in a
            // save and load.
            Assert.Equal(1.24, loaded.Tabs[0].VoltageControls.DwellTimeHigh);
            Assert.Equal(12.4, loaded.Tabs[0].IccControls.IccMax);
            Assert.Equal(0.0013, loaded.Tabs[0].PowerStateControls.LowPSDelay);
            // Assert.Single also checks that exactly one measurement came back.
            Assert.Equal(meas.ToString(), Assert.Single(loaded.Scopeless.Measurements).ToString());
        }

        [Fact]
        public void LoadStateOfAMissingOrMalformedFileGivesFalseAndNull()
        {
            hostSettings state;
            // A fresh Guid name gives a path with no file; on failure the out value is expected to
            // be null.
            Assert.False(hostSettings.LoadState(out state, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            Assert.Null(state);

            string path = Path.GetTempFileName();
            // Unclosed elements make the XML malformed, and LoadState is expected to return false
            // here rather than throw.
            File.WriteAllText(path, "<HostSettings><Main>");
            Assert.False(hostSettings.LoadState(out state, path));
            Assert.Null(state);
        }

        [Fact]
        public void DefaultsLoadFromTheShippedFileAndTheirPathsMove()
        {
            hostSettings state;
            // The shipped defaults hold four tabs in the order VCCCORE, VCCGT, VCCSA, VCCDU.
            hostSettings.LoadStateDefaults(out state);
            Assert.Equal(new string[] { "VCCCORE", "VCCGT", "VCCSA", "VCCDU" },
                Array.ConvertAll(state.Tabs, tab => tab.RailControls.VoltageRail));

            state.replaceHostRoot(@"C:\PDT", "/opt/pdt");

            Assert.All(new string[] { state.Main.BaseDir, state.Main.QuickSaveDir, state.Main.SettingsDir, state.Options.LogFileName,
                state.Apps.ScriptDir, state.Apps.ScriptLogFileName, state.Apps.VectorsDir, state.Apps.ThreeDDir,
                state.Apps.ThreeDLogFileName, state.Apps.FDIMDir, state.Apps.FDIMLogFileName },
                path => Assert.StartsWith("/opt/pdt", path));
            // Only the leading root is swapped; the rest of the path keeps its backslashes.
            Assert.Equal(@"/opt/pdt\Logs\FDIM.log", state.Apps.FDIMLogFileName);
        }
    }
}
