/*
 * Describes one scope-less measurement (channel, signal type, rail, measurement kind and a list of
 * result strings) in a form XmlSerializer stores in the host settings' Measurements array. MeasStr
 * turns the kind into a display label and parses compact keys back into it. ResultsStr joins or
 * splits the results with tabs. ToString writes the whole record as one tab-separated row using
 * the same compact keys.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace PDT
{
    [Serializable]
    public class clsMeasurements
    {
        /// <summary>
        /// XmlSerializer builds instances through this constructor, so these defaults remain for
        /// any element missing from a loaded file.
        /// </summary>
        public clsMeasurements()
        {
            Channel = enumScopelessChnSel.Ch1;
            SignalType = enumScopelessSignalType.Voltage;
            Rail = "VCCCORE";
            Meas = enumScopelessMeasurement.StateLevelHighLow;
            Results = new List<string>();
        }

        /// <summary>
        /// Results is created empty, and rail is stored as given, including null.
        /// </summary>
        public clsMeasurements(enumScopelessChnSel ch, enumScopelessSignalType st, 
            string rail, enumScopelessMeasurement meas)
        {
            Channel = ch;
            SignalType = st;
            Meas = meas;
            Results = new List<string>();
            Rail = rail;
        }

        public enumScopelessChnSel Channel { get; set; }
        public enumScopelessSignalType SignalType { get; set; }
        public string Rail { get; set; }

        /// <summary>
        /// Saved under the element name Measure as the enum member name.
        /// </summary>
        [XmlElement("Measure")]
        public enumScopelessMeasurement Meas { get; set; }

        [XmlIgnore]
        public string MeasStr
        {
            // Any kind without its own case, including StateLevelHighLow itself, falls through to
            // the default label.
            get
            {
                string value = "";
                switch (Meas)
                {
                    default: value = "High/Low State Level"; break;
                    case enumScopelessMeasurement.Mean: value = "Mean"; break;
                    case enumScopelessMeasurement.OverUnderShoot: value = "Overshoot/Undershoot"; break;
                    case enumScopelessMeasurement.StdDev: value = "Standard Deviation"; break;
                    case enumScopelessMeasurement.RiseFallTime: value = "Rise/Fall Time"; break;
                    case enumScopelessMeasurement.Amplitude: value = "Amplitude"; break;
                    case enumScopelessMeasurement.MinMax: value = "Min/Max"; break;
                    case enumScopelessMeasurement.DutyCycle: value = "Duty Cycle"; break;
                    case enumScopelessMeasurement.Frequency: value = "Frequency"; break;
                    case enumScopelessMeasurement.CSOAlert: value = "CSO to Alert Δt"; break;
                    case enumScopelessMeasurement.EpodData: value = "Epod Data"; break;
                    case enumScopelessMeasurement.Cursor1: value = "Cursor1"; break;
                    case enumScopelessMeasurement.Cursor2: value = "Cursor2"; break;
                    case enumScopelessMeasurement.SampleAfterAlert: value = "Sample After Alert"; break;
                }
                return value;
            }
            // Matches compact keys case-insensitively, so "RiseFallTime" sets RiseFallTime. It is
            // not the inverse of the getter: display labels such as "Rise/Fall Time", and the
            // names Cursor1, Cursor2 and SampleAfterAlert, have no case here and set
            // StateLevelHighLow. A null value throws from ToLower.
            set
            {
                string comp = value.ToLower();
                switch (comp)
                {
                    default:            Meas = enumScopelessMeasurement.StateLevelHighLow;  break;
                    case "mean":        Meas = enumScopelessMeasurement.Mean;               break;
                    case "overundershoot": Meas = enumScopelessMeasurement.OverUnderShoot;  break;
                    case "stddev":      Meas = enumScopelessMeasurement.StdDev;             break;
                    case "risefalltime": Meas = enumScopelessMeasurement.RiseFallTime;      break;
                    case "amplitude":   Meas = enumScopelessMeasurement.Amplitude;          break;
                    case "minmax":      Meas = enumScopelessMeasurement.MinMax;             break;
                    case "dutycycle":   Meas = enumScopelessMeasurement.DutyCycle;          break;
                    case "frequency":   Meas = enumScopelessMeasurement.Frequency;          break;
                    case "csoalert":    Meas = enumScopelessMeasurement.CSOAlert;           break;
                    case "epoddata":    Meas = enumScopelessMeasurement.EpodData;           break;
                }
            }
        }

        [XmlArrayItem("Result")]
        public List<string> Results { get; set; }

        [XmlIgnore]
        public string ResultsStr
        {
            // Appends a tab after every item, then TrimEnd strips the final tab together with any
            // trailing whitespace or trailing empty items. For example, items "1.2", "3.4" and ""
            // give 1.2 and 3.4 joined by one tab. A null list gives the text "Null", and a null
            // item throws.
            get
            {
                string value = "";
                if (Results == null)
                    return "Null";
                foreach (string item in Results)
                {
                    value += item.ToString() + "\t";
                }
                return value.TrimEnd();
            }
            // Split keeps empty fields, so two adjacent tabs produce an empty entry and an empty
            // string gives one empty result. Results must already exist, because it is cleared
            // rather than replaced.
            set
            {
                string[] Output = value.Split("\t".ToCharArray());
                Results.Clear();
                for (int i = 0, n = Output.Count(); i < n; i++)
                {
                    Results.Add(Output[i]);
                }
            }
        }

        /// <summary>
        /// Tab-separated row of channel, rail, signal type, measurement key and results.
        /// </summary>
        public override string ToString()
        {
            // Emits the same keys the MeasStr setter accepts, except Cursor1, Cursor2 and
            // SampleAfterAlert, which that setter reads as StateLevelHighLow. For example, a
            // default measurement with results 1.2 and 3.4 gives Ch1, VCCCORE, Voltage,
            // StateLevelHighLow, 1.2 and 3.4, separated by tabs.
            string strMeas = "StateLevelHighLow";
            switch (Meas)
            {
                default: strMeas = "StateLevelHighLow"; break;
                case enumScopelessMeasurement.Mean: strMeas = "Mean"; break;
                case enumScopelessMeasurement.OverUnderShoot: strMeas = "OverUnderShoot"; break;
                case enumScopelessMeasurement.StdDev: strMeas = "StdDev"; break;
                case enumScopelessMeasurement.RiseFallTime: strMeas = "RiseFallTime"; break;
                case enumScopelessMeasurement.Amplitude: strMeas = "Amplitude"; break;
                case enumScopelessMeasurement.MinMax: strMeas = "MinMax"; break;
                case enumScopelessMeasurement.DutyCycle: strMeas = "DutyCycle"; break;
                case enumScopelessMeasurement.Frequency: strMeas = "Frequency"; break;
                case enumScopelessMeasurement.CSOAlert: strMeas = "CSOAlert"; break;
                case enumScopelessMeasurement.EpodData: strMeas = "EpodData"; break;
                case enumScopelessMeasurement.Cursor1: strMeas = "Cursor1"; break;
                case enumScopelessMeasurement.Cursor2: strMeas = "Cursor2"; break;
                case enumScopelessMeasurement.SampleAfterAlert: strMeas = "SampleAfterAlert"; break;
            }

            string outputString = Channel.ToString() + "\t" + Rail + "\t" + SignalType.ToString() + "\t" + strMeas +
                "\t" + ResultsStr;

            return outputString;
        }

    }
}
