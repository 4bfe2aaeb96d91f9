/*
 * Holds the settings for one rail: test mode, current limits and state levels, waveform timing,
 * and voltage settings including a table of VID entries keyed by voltage text. Setters clamp
 * negative current limits to zero. FindVIDArrayIndex locates a voltage among the table's keys.
 * Three static helpers turn text into enum values, falling back to a default instead of throwing.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PDT
{
    public class clsRailControl
    {
        private double currentMin, currentMax, currentStateLevelHigh, currentStateLevelLow;
        private bool currentStateLevel;

        /// <summary>
        /// VidArray is left null here, so FindVIDArrayIndex returns -1 until a table is assigned.
        /// </summary>
        public clsRailControl()
        {
            TestMode = enumTestMode.SVSC;
            RailIndex = 0;
            RailString = "";
            CurrentMax = 0.0;
            CurrentMin = 0.0;
            Frequency = 1.0;
            DutyCycle = 50;
            RiseTime = 1;
            FallTime = 1;
            Offset = 0;
            SVIDDn = enumSVIDDn.Slow;
            SVIDUp = enumSVIDUp.Slow;
            VoltageMax = 0.0;
            VoltageMin = 0.0;
            CurrentStateLevelHigh = 0.0;
            CurrentStateLevelLow = 0.0;
            CurrentStateLevel = false;
            VIDI2CControlled = false;
            DriveSyncMode = false;
        }

        /// <summary>
        /// Returns an index only for an exact match and -1 otherwise.
        /// </summary>
        public int FindVIDArrayIndex(double dVolt)
        {
            bool foundMatch = false;
            int index = -1;
            index = FindVIDArrayIndex(dVolt, out foundMatch);
            if (foundMatch == false)
                index = -1;
            return index;
        }

        /// <summary>
        /// Converts each key to a double rounded to five decimals and walks the keys in the
        /// dictionary's enumeration order; the result is meaningful only if that order is
        /// ascending. With keys 0.5, 0.6 and 0.7: 0.6 returns 1 with a match, 0.65 returns 1 (the
        /// key below) without one, 0.4 returns -1, and 0.8 returns 3, one past the end. dVolt
        /// itself is not rounded, so 0.6000001 finds no match.
        /// </summary>
        public int FindVIDArrayIndex(double dVolt, out bool foundMatch)
        {
            int index = -1;
            List<string> arrayList = null;
            double dElement = 0.0;
            foundMatch = false;
            try
            {
                arrayList = VidArray.Keys.ToList();
                index = 0;
                while (index < arrayList.Count)
                {
                    // Non-numeric keys or a null VidArray throw inside the try, and the method
                    // returns -1.
                    dElement = Math.Round(Convert.ToDouble(arrayList[index]), 5);
                    if (dVolt == dElement)
                    {
                        foundMatch = true;
                        break;
                    }
                    else if (dVolt < dElement)
                    {
                        // Stepping back one gives the largest key below dVolt. Before the first
                        // key, this becomes -1.
                        foundMatch = false;
                        index--;
                        break;
                    }
                    index++;
                }
            }
            catch 
            {
                foundMatch = false;
                return -1;
            }
            return index;
        }
 
        // Rail Control Variables
        public bool GenerateWave { get; set; }
        public enumTestMode TestMode { get; set; }
        public int RailIndex { get; set; }
        public string RailString { get; set; }
        public string PreviousRailString { get; set; }
        public int VIDTable { get; set; }
        public bool DVIDCycling { get; set; }

        /// <summary>
        /// Negative values are stored as 0, so setting -2 reads back 0. Nothing keeps CurrentMin at
        /// or below CurrentMax.
        /// </summary>
        public double CurrentMin
        {
            get { return currentMin; }
            set
            {
                if (value < 0)
                    currentMin = 0;
                else
                    currentMin = value;
            }
        }

        public double CurrentMax
        {
            get { return currentMax; }
            set
            {
                if (value < 0)
                    currentMax = 0;
                else
                    currentMax = value;
            }
        }

        public double CurrentStateLevelHigh
        {
            get { return currentStateLevelHigh; }
            set { currentStateLevelHigh = value; }
        }

        public double CurrentStateLevelLow
        {
            get { return currentStateLevelLow; }
            set { currentStateLevelLow = value; }
        }

        public bool CurrentStateLevel
        {
            get { return currentStateLevel; }
            set { currentStateLevel = value; }
        }

        // Arb controls
        public double Frequency { get; set; }
        public int DutyCycle { get; set; }
        public int RiseTime { get; set; }
        public int FallTime { get; set; }
        public int Offset { get; set; }

        // Voltage Controls
        public Dictionary<string, string> VidArray { get; set; }
        public double VoltageMax { get; set; }
        public double VoltageMin { get; set; }
        public enumSVIDDn SVIDDn { get; set; }
        public enumSVIDUp SVIDUp { get; set; }
        public double DwellTimeHi { get; set; }
        public double DwellTimeLow { get; set; }
        public byte VRAddress { get; set; }
        public bool VIDI2CControlled { get; set; }
        public bool DriveSyncMode { get; set; }
        public string VIDTableName { get; set; }
        
        /// <summary>
        /// Case-insensitive; text outside the listed names returns SVSC. A null argument throws
        /// from ToLower, and the exception is caught, so it also returns SVSC.
        /// </summary>
        public static enumTestMode ConvertTestModeStringToEnum(string tstMode)
        {
            enumTestMode eMode = enumTestMode.SVSC;
            
            try
            {
                string cmp = tstMode.ToLower();
                switch (cmp)
                {
                    default: eMode = enumTestMode.SVSC; break;
                    case "svsc": eMode = enumTestMode.SVSC; break;
                    case "svdc": eMode = enumTestMode.SVDC; break;
                    case "dvsc": eMode = enumTestMode.DVSC; break;
                    case "dvdc": eMode = enumTestMode.DVDC; break;
                }
            }
            catch { }
            return eMode;
        }

        /// <summary>
        /// Same pattern with Fast as the fallback, and "decay" is accepted here.
        /// </summary>
        public static enumSVIDDn ConvertSVIDDnStringToEnum(string svidDn)
        {
            enumSVIDDn eMode = enumSVIDDn.Fast;
            try
            {
                string cmp = svidDn.ToLower();
                switch (cmp)
                {
                    default: eMode = enumSVIDDn.Fast; break;
                    case "slow": eMode = enumSVIDDn.Slow; break;
                    case "fast": eMode = enumSVIDDn.Fast; break;
                    case "decay": eMode = enumSVIDDn.Decay; break;
                }
            }
            catch { }
            return eMode;
        }

        /// <summary>
        /// Only "slow" and "fast" are recognised, so "decay" yields Fast.
        /// </summary>
        public static enumSVIDUp ConvertSVIDUpStringToEnum(string svidUp)
        {
            enumSVIDUp eMode = enumSVIDUp.Fast;
            try
            {
                string cmp = svidUp.ToLower();
                switch (cmp)
                {
                    default: eMode = enumSVIDUp.Fast; break;
                    case "slow": eMode = enumSVIDUp.Slow; break;
                    case "fast": eMode = enumSVIDUp.Fast; break;
                }
            }
            catch { }
            return eMode;
        }
    }
}
