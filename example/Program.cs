using System;
using System.Collections.Generic;

namespace PDT.Example
{
    /// <summary>
    /// Usage: PDT.Example.exe OUT.xml KEY...
    /// Loads the default settings, adds one measurement per key (such as "mean" or "minmax"), saves
    /// the settings to OUT.xml, loads them back and prints each tab's voltage rail and each
    /// measurement's row. A save or load that fails prints a log line and exits with 1.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            hostSettings settings;
            try
            {
                hostSettings.LoadStateDefaults(out settings);
            }
            catch (Exception e)
            {
                return Fail("Defaults not loaded", e.Message);
            }

            List<clsMeasurements> measurements = new List<clsMeasurements>(settings.Scopeless.Measurements);
            for (int i = 1; i < args.Length; i++)
            {
                clsMeasurements meas = new clsMeasurements();
                meas.MeasStr = args[i];
                measurements.Add(meas);
            }
            settings.Scopeless.Measurements = measurements.ToArray();

            if (!hostSettings.SaveState(settings, args[0]))
            {
                return Fail("Settings not saved", args[0]);
            }

            hostSettings loaded;
            if (!hostSettings.LoadState(out loaded, args[0]))
            {
                return Fail("Settings not loaded", args[0]);
            }

            foreach (UISettings tab in loaded.Tabs)
            {
                Console.WriteLine(tab.RailControls.VoltageRail);
            }
            foreach (clsMeasurements meas in loaded.Scopeless.Measurements)
            {
                Console.WriteLine(meas.ToString());
            }
            return 0;
        }

        private static int Fail(string summary, string details)
        {
            Console.WriteLine(new clsError(enumSource.GUI, enumLevel.Error, summary, details).ToString());
            return 1;
        }
    }
}
