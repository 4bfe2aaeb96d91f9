/*
 * Defines the named integer codes the program uses to tag messages by destination, source and
 * severity, to classify commands and their parameters, and to select rails, scopeless channels,
 * measurements, test modes and control behaviours. Many members carry explicit values, so any
 * integer cast to or from these enums depends on those exact numbers. Renumbering or reordering
 * members changes what stored or compared integers mean.
 */
using System;
using System.Linq;


namespace PDT
{
    /// <summary>
    /// Some names here also appear in enumSource, but with different numbers.
    /// </summary>
    public enum enumDestination
    {
        GUI = 0,
        Driver = 1,
        Script = 2,
        ScriptTest = 3,
        Vectors = 4,
        ThreeD = 5,
        FDIM = 6,
        Scope = 7,
        LogFile = 8,
        UpdateComplete = 9,
        Validation = 10,
        I2CVectors = 11
    }

    public enum enumLevel
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// Shared names are offset from enumDestination: Script is 2 there but 3 here, and Validation
    /// is 10 there but 13 here. Converting between the two enums by integer therefore lands on the
    /// wrong member, so convert by name.
    /// </summary>
    public enum enumSource
    {
        GUI=0,
        Driver=1,
        USB=2,
        Script = 3,
        ScriptTest = 4,
        Vectors = 5,
        ThreeD = 6,
        FDIM = 7,
        Scope = 8,
        DAC2 = 9,
        Update = 10,
        Init = 11,
        Skip = 12,
        Validation = 13,
        LChart = 14,
        /// <summary>
        /// I2CVectors has no explicit value, so it takes 15, one more than LChart.
        /// </summary>
        I2CVectors
    }

    /// <summary>
    /// No values are given, so Unknown is 0 and is the value of any unassigned enumCmdType. Write
    /// is 10.
    /// </summary>
    public enum enumCmdType
    {
        Unknown,
        Admin, 
        Config, 
        DataReadCompleteFlag, 
        Init, 
        InitCompleteFlag, 
        Meas, 
        QueueSync, 
        Read, 
        Scopeless, 
        Write,
    }

    public enum enumParamType
    {
        /// <summary>
        /// Values run from 0 to 130 with no gaps. Unknown, at 0, is what an unassigned
        /// enumParamType holds.
        /// </summary>
        Unknown = 0,
        //  PDT Param Types
        AutoscaleY = 1,
        AddMeasurement = 2,
        ADCToCell = 3,
        Amplitude = 4,
        BurstConfig = 5,
        BurstReadAddr = 6,
        BurstTrigger = 7,
        BurstTriggerDelay = 8,
        ClearSVIDAlerts = 9,
        ClkSigStrength = 10,
        CSOAlert = 11,
        ClearAllMeasurements = 12,
        Cursor = 13,
        CurrentYScale = 14,
        DataReadsComplete = 15,
        DACSettings = 16,
        DACSyncMode = 17,
        DACSyncTime = 18,
        DACToCell = 19,
        DataSigStrength = 20,
        DisplayCursors = 21,
        DutyCycle = 22,
        DVIDLowTime0 = 23,
        DwellTimeDown = 24,
        DwellTimeUp = 25,
        DynamicVIDMin = 26,
        DynamicVIDMax = 27,
        EPODData = 28,
        FanSpeed = 29,
        FPGA = 30,
        Frequency = 31,
        GenerateDACWave = 32,
        GenerateWave = 33,
        ArbitraryWaveForm = 34,
        I2C = 35,
        I2CM = 36,
        I2CMClock = 37,
        I2CBurstCycleMode = 38,
        I2CHaltOnNAK =39,
        I2CEnableLoad = 40,
        I2CEnableBurst = 41,
        I2CSetVector = 42,
        I2CStartVectors = 43,
        I2CStopVectors = 44,
        I2CReadResponses = 45,
        IccMax = 46,
        IccMin = 47,
        IccStatic = 48,
        IOLineData = 49,
        IOLineType = 50,
        Init = 51,
        IMONData = 52,
        LoadDAC = 53,
        LoadData = 54,   
        LoadTraces = 55,
        Logging = 56,
        Mean = 57,
        MinMax = 58,
        Mode4SyncMode = 59,
        Mode4Index = 60,
        Monitor = 61,
        OverUnderShoot = 62,
        ProcHot = 63,
        PSIActivate = 64,
        PSIInActivate = 65,
        ResetDACS = 66,
        RiseFallTime = 67,
        RiseTime = 68,
        RunFDIMApp = 69,
        RunVectorsApp = 70,
        RunI2CVectorsApp = 71,
        SaveTraces = 72,
        ScaleReset = 73,
        ScopeData = 74,
        SetCursorIndex = 75,        
        SetMUXConfig = 76,
        SetDAC = 77,
        SetEngMode = 78,
        Shutdown = 79,
        StateLevel = 80,
        StaticVID = 81,
        StdDev = 82,
        SelectTab = 83,
        // SVID Cmd
        SVIDCmd = 84,
        SampleAfterAlert = 85,
        SVDVID = 86,
        SVIDBurstDelay = 87,
        SVIDBurstMode = 88,
        SVIDDVIDErr = 89,
        SVIDFrameBurst = 90,
        SVIDBus = 91,
        SVIDBurst = 92,
        SVDVIDErrCtrl = 93,
        SVIDDVIDErrClear = 94,
        SVIDDVIDErrTimeout = 95,
        SVIDExtClock = 96,
        SVIDFrame = 97,
        SVIDFrameEnd = 98,
        SVIDFrameStart = 99,
        SVIDClkConfLength = 100,
        SVIDClockEnable = 101,
        SVIDConfClockEnable = 102,
        SVIDParity =103,
        SVIDPreamEnable = 104,
        SVIDPreamLength = 105,
        SVIDPS = 106,
        SVIDPSHigh = 107,
        SVIDPSLow = 108,
        SVIDResponses = 109,
        SVIDVRResponse = 110,
        SVSpeedDown = 111,
        SVSpeedUp = 112,
        SVIDTimingDisplay = 113,
        ShowLabel = 114,        
        TempMax = 115,
        TestMode = 116,
        ToolInitialized = 117,
        TriggerCaptureInterval = 118,
        TriggerIndex = 119,
        TriggerLevel = 120,
        TriggerNumAvg = 121,
        TriggerPosition = 122,
        TriggerSlope = 123,
        TriggerSource = 124,
        VectorsSVIDFrame = 125,
        VRail = 126,
        VRTarget = 127,
        VoltageYScale = 128,
        SetVIDTable = 129,
        XScale = 130,  
    }

    /// <summary>
    /// Implicit values: VCCCORE is 0 and VCCDU is 3.
    /// </summary>
    public enum enumRailName
    {
        VCCCORE,
        VCCGT,
        VCCSA,
        VCCDU
    }

    /// <summary>
    /// Each Description attribute holds the message text for its code and can be read back through
    /// reflection. Success is 0, and every failure is non-zero.
    /// </summary>
    public enum enumScriptErrorCodes
    {
        [System.ComponentModel.Description("Success")]
        PDX_SCRIPT_SUCCESS = 0,
        [System.ComponentModel.Description("Failed: Named Range Not Found")]
        PDX_ERR_NAMEDRANGE_NOT_FOUND = 1,
        [System.ComponentModel.Description("Failed: Worksheet Not Found")]
        PDX_ERR_WORKSHEET_NOT_FOUND = 2,
        [System.ComponentModel.Description("Failed: Workbook Not Found")]
        PDX_ERR_WORKBOOK_NOT_FOUND = 3,
        [System.ComponentModel.Description("User canceled")]
        PDX_USER_CANCELED = 4,
        [System.ComponentModel.Description("Unspecified error")]
        PDX_UNSPECIFIED_ERROR = 5
    }

    /// <summary>
    /// Current is 0 and Voltage is 1 here. enumMeasSource reverses this, so casting between the two
    /// swaps the meaning.
    /// </summary>
    public enum enumScopelessSignalType
    {
        Current = 0,
        Voltage = 1
    }

    /// <summary>
    /// Selects a pair of channels: 0 for channels 1 and 2, 1 for channels 3 and 4.
    /// </summary>
    public enum enumScoplelessChSelect
    {
        Ch1and2 = 0,
        Ch3and4 = 1
    }

    /// <summary>
    /// Members are listed out of numeric order, but each value equals the ADC number in its name;
    /// for example, CurrentADC3 is 3.
    /// </summary>
    public enum enumScopelessDataSelect
    {
        VoltageADC2 = 2,
        VoltageADC4 = 4,
        CurrentADC1 = 1,
        CurrentADC3 = 3
    }

    /// <summary>
    /// Channel values are zero-based, so Ch3 is 2. None, at 4, comes after the four channels.
    /// </summary>
    public enum enumScopelessChnSel
    {
        Ch1 = 0,
        Ch2 = 1,
        Ch3 = 2,
        Ch4 = 3,
        None = 4
    }

    /// <summary>
    /// Values run from 0 to 13 in declaration order.
    /// </summary>
    public enum enumScopelessMeasurement
    {
        Mean = 0,
        StdDev = 1,
        StateLevelHighLow = 2,
        OverUnderShoot = 3,
        RiseFallTime = 4,
        Amplitude = 5,
        MinMax = 6,
        DutyCycle = 7,
        Frequency = 8,
        CSOAlert = 9,
        EpodData = 10,
        Cursor1 = 11,
        Cursor2 = 12,
        SampleAfterAlert = 13
    }

    public enum interactionMode
    {
        Control,
        Indicator
    }

    /// <summary>
    /// Numbering starts at 1, so 0, the default of an unset field, is not one of the named members.
    /// </summary>
    public enum enumSVIDDn
    {
        Fast = 1,
        Slow = 2,
        Decay = 3
    }

    public enum enumTestMode
    {
        SVSC = 0,
        SVDC = 1,
        DVSC = 2,
        DVDC = 3
    }

    /// <summary>
    /// Fast and Slow use the same values, 1 and 2, as in enumSVIDDn. Decay has no counterpart here.
    /// </summary>
    public enum enumSVIDUp
    {
        Fast = 1,
        Slow = 2
    }

    /// <summary>
    /// Voltage is 0 and Current is 1, the reverse of enumScopelessSignalType.
    /// </summary>
    public enum enumMeasSource
    {
        Voltage = 0,
        Current = 1
    }

    /// <summary>
    /// Types of actions that cause an event.
    /// </summary>
    public enum eventAction
    {
        /// <summary>
        /// A user action caused the event.
        /// </summary>
        ByMouseOrKeyboard,

        /// <summary>
        /// A programmatic action caused the event.
        /// </summary>
        Programatic
    }

    /// <summary>
    /// Controls for automatically coercing a value to a valid one.
    /// </summary>
    public enum coercionMode
    {
        /// <summary>
        /// Use the value as-is without coercion.
        /// </summary>
        None,

        /// <summary>
        /// Coerce X to the nearest from the interval list.
        /// </summary>
        ToInterval
    }

    /// <summary>
    /// Implicit values: ADC is 0, DAC 1, EXT 2, MAN 3 and VCC 4.
    /// </summary>
    public enum scopelessMode
    {
        ADC,
        DAC,
        EXT,
        MAN,
        VCC
    }
}
