/*
 * Defines the settings tree that is written to and read from an XML file whose root element is
 * HostSettings. The tree holds general paths and options, script and application folders,
 * scope-less display settings with saved measurements, and per-tab UI settings. LoadState
 * deserializes a file into a new instance, LoadStateDefaults does the same for a bundled resource
 * and throws on failure, and SaveState rewrites a file from an instance; replaceHostRoot can then
 * repoint the stored paths. Many values come in pairs: an XmlIgnore field the program uses, plus a
 * property under the element name that converts that field to and from text.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace PDT
{
    [Serializable]
    public class UISettings
    {
        /// <summary>
        /// Shared by the nested formatters below so that numbers are written and parsed with a "."
        /// decimal point whatever the machine's regional settings. For example, a dwell time of 2.5
        /// is saved as "2.50" on any locale.
        /// </summary>
        private static CultureInfo ci = CultureInfo.InvariantCulture;
        public int TabNumber;

        #region Rail Controls Settings
        [Serializable]
        public class clsRailControls
        {
            [XmlIgnore]
            public Int32 SelectedTestMode;
            /// <summary>
            /// Writes the enum name, or the plain number if SelectedTestMode holds an undefined
            /// value. On read, Enum.TryParse is case-sensitive and also accepts numeric text. When
            /// parsing fails, tMode stays at its default, so unknown text loads as 0.
            /// </summary>
            [XmlElement("SelectedTestMode")]
            public string CustomSelectedTestMode
            {
                get
                {
                    return ((enumTestMode)SelectedTestMode).ToString();
                }
                set
                {
                    enumTestMode tMode;
                    Enum.TryParse<enumTestMode>(value, out tMode);
                    SelectedTestMode = (Int32)tMode;
                }
            }

            /// <summary>
            /// VoltageRail, SVProtocol, VRAddress and Offset only pass their field through. Because
            /// each field is XmlIgnore'd, the property is the only place its element is written, so
            /// each value appears once in the file.
            /// </summary>
            [XmlIgnore]
            public string VoltageRail;
            [XmlElement("VoltageRail")]
            public string CustomVoltageRail
            {
                get
                {
                    return VoltageRail;
                }
                set
                {
                    VoltageRail = value;
                }
            }

            [XmlIgnore]
            public string SVProtocol;
            [XmlElement("SVProtocol")]
            public string CustomSVProtocol
            {
                get
                {
                    return SVProtocol;
                }
                set
                {
                    SVProtocol = value;
                }
            }

            [XmlIgnore]
            public byte VRAddress;
            [XmlElement("VRAddress")]
            public byte CustomVRAddress
            {
                get
                {
                    return VRAddress;
                }
                set
                {
                    VRAddress = value;
                }
            }

            [XmlIgnore]
            public bool LCDriveSync;
            /// <summary>
            /// Saved as "On" or "Off". Loading treats only the exact, case-sensitive text "On" as
            /// true, so "on", "true" or "1" all load as false. A missing element also leaves the
            /// field false.
            /// </summary>
            [XmlElement("LCDriveSync")]
            public string CustomLCDriveSync
            {
                get
                {
                    if (LCDriveSync == true)
                        return "On";
                    else
                        return "Off";
                }
                set
                {
                    if (value == "On")
                        LCDriveSync = true;
                    else
                        LCDriveSync = false;
                }
            }

            [XmlIgnore]
            public Int16 Offset;
            [XmlElement("Offset")]
            public Int16 CustomOffset
            {
                get { return Offset; }
                set
                {
                    Offset = value;
                }
            }
        }
        #endregion Rail Controls Settings

        #region Voltage Controls Settings
        [Serializable]
        public class clsVoltageControls
        {
            public string VMax;
            public string VMin;
            public string SVIDDn;
            public string SVIDUp;

            [XmlIgnore]
            public double DwellTimeHigh;
            /// <summary>
            /// Saved with two decimals, so 0.3333 is written as "0.33" and the extra digits are
            /// lost after a save and load. NumberStyles.Float rejects group separators, so text
            /// such as "1,000", or anything unparsable, makes TryParse store 0.
            /// </summary>
            [XmlElement("DwellTimeHigh")]
            public string CustomDwellTimeHigh
            {
                get
                {
                    return DwellTimeHigh.ToString("#0.00", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out DwellTimeHigh);
                }
            }

            [XmlIgnore]
            public double DwellTimeLow;
            [XmlElement("DwellTimeLow")]
            public string CustomDwellTimeLow
            {
                get
                {
                    return DwellTimeLow.ToString("#0.00", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out DwellTimeLow);
                }
            }
        }
        #endregion Voltage Controls Settings

        #region Iccmax Controls Settings
        [Serializable]
        public class clsIccControls
        {
            [XmlIgnore]
            public double IccMax;
            /// <summary>
            /// The current limits keep one decimal in the file, so 12.34 is saved as "12.3". As
            /// with the dwell times, unparsable text loads as 0.
            /// </summary>
            [XmlElement("IccMax")]
            public string CustomIccMax
            {
                get
                {
                    return IccMax.ToString("#0.0", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out IccMax);
                }
            }

            [XmlIgnore]
            public double IccMin;
            [XmlElement("IccMin")]
            public string CustomIccMin
            {
                get
                {
                    return IccMin.ToString("#0.0", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out IccMin);
                }
            }

            [XmlIgnore]
            public double Frequency;
            [XmlElement("Frequency")]
            public string CustomFrequency
            {
                get
                {
                    return Frequency.ToString("#0.00", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out Frequency);
                }
            }

            [XmlIgnore]
            public double DutyCycle;
            /// <summary>
            /// DutyCycle and RiseTime are doubles handed straight to XmlSerializer in its own
            /// culture-independent format. Unlike the string-backed values, malformed text here
            /// makes deserialization throw, which LoadState reports as false.
            /// </summary>
            [XmlElement("DutyCycle")]
            public double CustomDutyCycle
            {
                get
                {
                    return DutyCycle;
                }
                set
                {
                    DutyCycle = value;
                }
            }

            [XmlIgnore]
            public double RiseTime;
            [XmlElement("RiseTime")]
            public double CustomRiseTime
            {
                get
                {
                    return RiseTime;
                }
                set
                {
                    RiseTime = value;
                }
            }
        }
        #endregion Iccmax Controls Settings
        
        #region Power State Controls Settings
        [Serializable]
        public class clsPowerStateControls
        {
            public bool EnablePS;
            
            public int LowPS;

            [XmlIgnore]
            public double LowPSDelay;
            /// <summary>
            /// Both power-state delays keep four decimals, so 0.5 is saved as "0.5000".
            /// </summary>
            [XmlElement("LowPSDelay")]
            public string CustomLowPSDelay
            {
                get
                {
                    return LowPSDelay.ToString("#0.0000", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out LowPSDelay);
                }
            }

            [XmlIgnore]
            public int HighPS;
            [XmlElement("HighPS")]
            public int CustomHighPS
            {
                get
                {
                    return HighPS;
                }
                set
                {
                    HighPS = value;
                }
            }

            [XmlIgnore]
            public double HighPSDelay;
            [XmlElement("HighPSDelay")]
            public string CustomHighPSDelay
            {
                get
                {
                    return HighPSDelay.ToString("#0.0000", ci);
                }
                set
                {
                    double.TryParse(value, NumberStyles.Float, ci, out HighPSDelay);
                }
            }
        }
        #endregion Power State Controls Settings

        /// <summary>
        /// Each group stays null until code assigns it or the loaded XML contains its element,
        /// since XmlSerializer creates a group only when that element is present.
        /// </summary>
        public clsRailControls RailControls;
        public clsVoltageControls VoltageControls;
        public clsIccControls IccControls;
        public clsPowerStateControls PowerStateControls;

        public UISettings() { }
    }
    
    [Serializable]
    [XmlRoot(ElementName = "HostSettings")]
    public class hostSettings
    {
        #region Main
        [Serializable]
        public class clsMain
        {
            public string BaseDir;
            public string QuickSaveDir;
            public string SettingsDir;
            public int HistoryLength;
            public UInt16 MinFanSpeed;
            public byte SelectedTab;
            public string Platform;
        }
        public clsMain Main;
        #endregion Main

        #region Options
        [Serializable]
        public class clsOptions
        {
            public bool EnableLogging;
            public bool EnableDetailedLogging;
            public string LogFileName;
            public bool EnableDataReads;
            public int DataReadInterval;
            public bool EnableToolTip;
            public int PlotColor;
        }
        public clsOptions Options;
        #endregion Options

        #region Scripts
        [Serializable]
        public class clsApps
        {
            /// <summary>
            /// Of these strings, replaceHostRoot rewrites only the directories and log file names.
            /// The history entries keep whatever paths they hold.
            /// </summary>
            public string ScriptDir, ScriptLogFileName;
            public bool ScriptLogHighlight;
            public string VectorsDir, ThreeDDir, ThreeDLogFileName;
            public bool ThreeDEnableLogging;
            public string FDIMDir, FDIMLogFileName;
            public bool FDIMEnableLogging;
            public int FDIMPlotAreaColor;
            /// <summary>
            /// History entries start as empty strings, so a file that lacks these elements leaves
            /// them empty rather than null.
            /// </summary>
            public string ScriptHistory0 = "",
                        ScriptHistory1 = "",
                        ScriptHistory2 = "",
                        ScriptHistory3 = "";
            public string ThreeDResultsHistory0 = "",
                        ThreeDResultsHistory1 = "",
                        ThreeDResultsHistory2 = "",
                        ThreeDResultsHistory3 = "";
            public string FDIMResultsHistory0 = "",
                        FDIMResultsHistory1 = "",
                        FDIMResultsHistory2 = "",
                        FDIMResultsHistory3 = "";
        }
        public clsApps Apps;
        #endregion Scripts

        #region Scopeless
        [Serializable]
        public class clsScopeless
        {
            public string CH12Rail;
            public bool EnableCH1;
            public bool EnableCH2;
            public string CH34Rail;
            public bool EnableCH3;
            public bool EnableCH4;
            public int AveragesApplied;
            public string HorizontalScale;
            public string YVoltageMin, YVoltageMax, XVoltageMin, XVoltageMax,
                    YCurrentMin, YCurrentMax, XCurrentMin, XCurrentMax;
            public bool SVIDTimingDisplay, ShowLabel;

            /// <summary>
            /// Starts as an empty array, not null, so it serializes as an empty Measurements
            /// element. Each entry is written as a Measurement element.
            /// </summary>
            [XmlArrayItem("Measurement")]
            public clsMeasurements[] Measurements = new clsMeasurements[0];
        }
        public clsScopeless Scopeless;
        #endregion Scopeless

        #region Internal
        [Serializable]
        public class clsInternal
        {
        }
        public clsInternal Internal;
        public enum enumDCControls
        {
            FreqDC = 0,
            HighLow
        }
        #endregion Internal

        #region Methods
        /// <summary>
        /// Replaces every occurrence of defaultRoot with exeRoot, not just a leading one, and
        /// matches case-sensitively. With defaultRoot "ROOT" and exeRoot "D:\Tools", BaseDir
        /// "ROOT\Data" becomes "D:\Tools\Data". Main, Options, Apps and each of the eleven strings
        /// must be non-null. Otherwise a NullReferenceException stops the method partway, and the
        /// fields already changed stay changed.
        /// </summary>
        public void replaceHostRoot(string defaultRoot, string exeRoot)
        {

            Main.BaseDir = Main.BaseDir.Replace(defaultRoot, exeRoot);
            Main.QuickSaveDir = Main.QuickSaveDir.Replace(defaultRoot, exeRoot);
            Main.SettingsDir = Main.SettingsDir.Replace(defaultRoot, exeRoot);
            Options.LogFileName = Options.LogFileName.Replace(defaultRoot, exeRoot);
            Apps.ScriptDir = Apps.ScriptDir.Replace(defaultRoot, exeRoot);
            Apps.ScriptLogFileName = Apps.ScriptLogFileName.Replace(defaultRoot, exeRoot);
            Apps.VectorsDir = Apps.VectorsDir.Replace(defaultRoot, exeRoot);
            Apps.ThreeDDir = Apps.ThreeDDir.Replace(defaultRoot, exeRoot);
            Apps.ThreeDLogFileName = Apps.ThreeDLogFileName.Replace(defaultRoot, exeRoot);
            Apps.FDIMDir = Apps.FDIMDir.Replace(defaultRoot, exeRoot);
            Apps.FDIMLogFileName = Apps.FDIMLogFileName.Replace(defaultRoot, exeRoot);
        }
        #endregion Methods

        /// <summary>
        /// Four slots, each null until code fills it. When the file holds a Tabs element,
        /// XmlSerializer builds a new array sized to its Tab elements, so the length after a load
        /// may differ from four.
        /// </summary>
        [XmlArrayItem("Tab")]
        public UISettings[] Tabs = new UISettings[4];

        public hostSettings() { }

        /// <summary>
        /// Uses the default object hash, so two instances with identical settings still hash
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Performs a linear search that casts each item to string and compares it to value with
        /// ordinal equality, returning the first matching index. For items "A", "B", "C", the value
        /// "B" gives 1 and "Z" gives 0, the same as a match on the first item. A non-string item or
        /// a null cmb throws inside the try, and the swallowed exception also yields 0.
        /// </summary>
        public static int FindComboBoxIndex(ComboBox cmb, string value)
        {
            bool found = false;
            int index = 0;
            try
            {
                for (index = 0; index < cmb.Items.Count; index++)
                {
                    if ((string)cmb.Items[index] == value)
                    {
                        found = true;
                        break;
                    }
                }
            }
            catch (Exception) { }

            // After a full loop, index equals Items.Count, so the flag, not the index, tells
            // whether a match was found.
            if (found)
                return index;
            else
                return 0;
        }
        
        /// <summary>
        /// Returns true only when serialization and both closes complete; any exception is
        /// swallowed and reported as false. The output is indented four spaces with CRLF line
        /// breaks and each attribute on its own line.
        /// </summary>
        public static bool SaveState(hostSettings newState, string statePath)
        {
            bool saved = false;
            FileStream fileWriter = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(hostSettings));
                // Write state out
                if (File.Exists(statePath))
                {
                    // Deleting first rebuilds the file from empty, because OpenOrCreate does not
                    // truncate and a shorter document would leave trailing bytes of the old one.
                    // If a later step fails, the old file is already gone.
                    File.Delete(statePath);
                }
                fileWriter = new FileStream(statePath, FileMode.OpenOrCreate, FileAccess.Write);
                XmlWriterSettings writerSettings = new XmlWriterSettings()
                {
                    Indent = true,
                    IndentChars = "    ",
                    NewLineChars = "\r\n",
                    NewLineHandling = NewLineHandling.Replace,
                    NewLineOnAttributes = true,
                };
                XmlWriter writer = XmlWriter.Create(fileWriter, writerSettings);
                ser.Serialize(writer, newState);
                // Set before closing, but writer.Close flushes buffered output. If that flush
                // throws, the catch resets the result to false.
                saved = true;
                writer.Close();
                fileWriter.Close();
                writer = null;
                ser = null;
            }
            catch (Exception) { saved = false; }
            finally
            {
                // A failed save still releases the file.
                if (fileWriter != null)
                    fileWriter.Close();
            }
            return saved;
        }
        
        /// <summary>
        /// The relative path resolves against the process's current directory, not the executable's
        /// folder. Unlike LoadState, a failure here throws instead of returning false.
        /// </summary>
        public static void LoadStateDefaults(out hostSettings newState)
        {
            if (LoadState(out newState, "./Resources/InitSettings.xml") == false)
                throw new Exception("Internal error: InitSettings.xml resource file could not be loaded.");
        }

        /// <summary>
        /// On any error, including a missing file or malformed XML, returns false and sets newState
        /// to null. Elements absent from the file keep their constructor and initializer defaults,
        /// and XmlSerializer skips unknown elements.
        /// </summary>
        public static bool LoadState(out hostSettings newState, string statePath)
        {
            bool loaded = false;
            FileStream fileReader = null;
            try
            {
                fileReader = new FileStream(statePath, FileMode.Open, FileAccess.Read);
                XmlTextReader reader = new XmlTextReader(fileReader);
                // DTD processing is prohibited and no resolver is set, so the reader never loads
                // external entities. A file with a DOCTYPE fails to load and returns false.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                XmlSerializer ser = new XmlSerializer(typeof(hostSettings));
                newState = (hostSettings)ser.Deserialize(reader);
                reader.Close();
                fileReader.Close();
                reader = null;
                ser = null;
                loaded = true;
            }
            catch (Exception) { newState = null; loaded = false; }
            finally
            {
                // A failed load still releases the file.
                if (fileReader != null)
                    fileReader.Close();
            }
            return loaded;
        }
    }

    /// <summary>
    /// A struct, so assigning or passing it copies all five fields, and changing a copy leaves the
    /// original unchanged.
    /// </summary>
    public struct scopelessChInfo
    {
        public double voltDiv, ampDiv, voltOffset, ampOffset;
        public scopelessMode selMode;

        public scopelessChInfo(double volt, double amp, double voltoffs, double ampoffs, scopelessMode smode)
        {
            voltDiv = volt;
            ampDiv = amp;
            voltOffset = voltoffs;
            ampOffset = ampoffs;
            selMode = smode;
        }
    }

    public class clsTimeWaveForms
    {
        public clsTimePoint[] VoltagePoints;
        public clsTimePoint[] CurrentPoints;
    }

    public class clsTimePoint
    {
        public float Time;
        public float value;
    }
}
