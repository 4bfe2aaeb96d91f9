/*
 * Checks four pieces through their results: the log line of clsError, clsUtil.DeepCopy on a
 * measurement, clsExcel.IncrementLetter, and writing named cells through clsExcel. The Excel test
 * builds its workbook with the in-memory Microsoft.Office.Interop.Excel types, so no spreadsheet
 * file or Excel process is involved.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace PDT.Tests
{
    public class ErrorUtilExcelTests
    {
        [Fact]
        public void ErrorToStringGivesTheLogLine()
        {
            clsError error = new clsError(enumSource.Script, enumLevel.Information, "Bad value", "line 4");
            // A fixed time stamp makes the expected line exact:
            // hours:minutes:seconds.milliseconds, then level, source, summary and details joined
            // by ", ".
            error.timeStamp = new DateTime(2026, 1, 2, 10, 15, 32, 250);
            // Every level but Warning prints as Error.
            Assert.Equal("10:15:32.250, Error, Script, Bad value, line 4", error.ToString());

            // The level is changed after construction, so the expected output shows ToString reads
            // the current field.
            error.level = enumLevel.Warning;
            Assert.StartsWith("10:15:32.250, Warning, Script", error.ToString());
        }

        [Fact]
        public void ErrorToStringPadsMillisecondsToThreeDigits()
        {
            clsError error = new clsError();
            error.timeStamp = new DateTime(2026, 1, 2, 10, 15, 32, 5);
            // A clsError built with no arguments is expected to print Warning and Driver, and 5 ms
            // pads to "005".
            Assert.StartsWith("10:15:32.005, Warning, Driver", error.ToString());
        }

        [Fact]
        public void DeepCopyCopiesTheWholeObject()
        {
            clsMeasurements meas = new clsMeasurements(enumScopelessChnSel.Ch4, enumScopelessSignalType.Voltage,
                "VCCDU", enumScopelessMeasurement.Frequency);
            meas.ResultsStr = "1\t2";

            clsMeasurements copy = clsUtil.DeepCopy(meas);

            Assert.Equal(meas.ToString(), copy.ToString());
            // NotSame shows that the copy holds its own Results list rather than sharing the
            // original's.
            Assert.NotSame(meas.Results, copy.Results);
        }

        [Fact]
        public void IncrementLetterCountsInBase26()
        {
            // Letters act as base-26 digits from a to z: "ab" goes to "ac", "az" carries to "ba",
            // "zz" gains a digit as "aaa", and null starts at "a".
            Assert.Equal("ac", clsExcel.IncrementLetter("ab"));
            Assert.Equal("ba", clsExcel.IncrementLetter("az"));
            Assert.Equal("aaa", clsExcel.IncrementLetter("zz"));
            Assert.Equal("a", clsExcel.IncrementLetter(null));
        }

        [Fact]
        public void WriteNamedRangeValueFillsEmptyNamedCells()
        {
            // The constructor reports errors in a WPF message box, which Mono lacks, so the
            // workbook is handed in as the constructor would have opened it.
            clsExcel excel = (clsExcel)FormatterServices.GetUninitializedObject(typeof(clsExcel));
            Workbook book = new Application().Workbooks.Add(1);
            // GetField with only a name finds public instance fields, so this line works only
            // while m_workBook is public.
            typeof(clsExcel).GetField("m_workBook").SetValue(excel, book);
            Worksheet sheet = (Worksheet)book.Worksheets[1];
            // Vout is named at workbook level and Iout at sheet level, so WriteNamedRangeValue is
            // expected to find a name at either level.
            book.Names.Add("Vout", sheet["B2", Type.Missing]);
            sheet.Names.Add("Iout", sheet["C3", Type.Missing]);

            Assert.Equal(enumScriptErrorCodes.PDX_SCRIPT_SUCCESS, excel.WriteNamedRangeValue(1, "Vout", "1.05"));
            Assert.Equal(enumScriptErrorCodes.PDX_SCRIPT_SUCCESS, excel.WriteNamedRangeValue(1, "Iout", "2.5"));
            // Reading back by A1 address confirms each value landed in the cell its name refers
            // to.
            Assert.Equal("1.05", excel.ReadCellValue(1, "B2"));
            Assert.Equal("2.5", excel.ReadCellValue(1, "C3"));
        }
    }
}
