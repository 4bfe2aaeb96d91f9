/*
 * Drives an Excel instance through COM interop. The constructor starts Excel, then opens or
 * creates a workbook, and stores both in fields that most methods read. Sheet-level methods look
 * up the sheet by index and store it in the shared m_workSheet field on each call. They then read
 * or write cells by A1 address, by a character-code column and row, or through workbook- or
 * sheet-level defined names. The named-range methods report outcomes as enumScriptErrorCodes,
 * while most cell methods swallow exceptions. Pictures are placed over chart shapes, at cells or
 * at names. Charts are built from fixed 4096-row columns, and Close quits Excel.
 */
using System;
using System.Windows;
using Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace PDT
{
    /// <summary>
    /// The constructor must have set m_workBook before any sheet method runs. With a null workbook,
    /// the cell readers and writers catch the exception and return null or do nothing, and the
    /// named-range methods return PDX_ERR_WORKBOOK_NOT_FOUND. getSheetName and the WriteImage
    /// overloads let the exception reach the caller.
    /// </summary>
    public class clsExcel
    {

        #region Instance members
        /// <summary>
        /// Public so callers can reach the Excel instance directly. Close and a failed constructor
        /// set it to null, and Close does nothing once it is null.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Application m_excelApp;
        /// <summary>
        /// Set only by the constructor. It stays null when the file is missing and bCreate is
        /// false, or when the constructor's name check reports the file as already open, since no
        /// Open call is then made.
        /// </summary>
        public _Workbook m_workBook;
        /// <summary>
        /// Shared scratch field that the sheet-indexed methods overwrite with
        /// Worksheets[sheetIndex] before use. Between calls it only reflects the last call and must
        /// not be relied on.
        /// </summary>
        private _Worksheet m_workSheet;
        #endregion

        #region Private instance members
        /// <summary>
        /// Receives System.Reflection.Missing.Value in the constructor and is passed as the omitted
        /// optional argument of Range.Value in the array writers.
        /// </summary>
        private object m_objOpt;
        #endregion

        /// <summary>
        /// sheetIndex is 1-based, as in Excel collections. Nothing is caught, so a bad index or a
        /// null workbook throws to the caller.
        /// </summary>
        public String getSheetName(int sheetIndex)
        {
            m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

            return m_workSheet.Name;
        }

        /// <summary>
        /// Returns 0 when no workbook is loaded. It counts Sheets, which includes chart sheets,
        /// while the other methods index Worksheets, so the count can exceed the number of valid
        /// sheetIndex values.
        /// </summary>
        public int getTotalSheets()
        {
            int iNumSheets = 0;
            if (m_workBook != null)
            {
                iNumSheets = m_workBook.Sheets.Count;
            }

            return iNumSheets;
        }

        public void WriteCellData(int sheetIndex, int iCol, int iRow, String value)
        {
            string cell = null;

            // Every failure, from a null workbook to an invalid sheet index or address, is
            // swallowed, leaving the cell unchanged with no signal to the caller.
            try
            {
                // iCol is a character code rather than a column number: iCol 66 with iRow 7 gives
                // the address "B7". Only single-letter columns A to Z can be reached this way.
                cell = ((char)iCol).ToString() + iRow.ToString();

                m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

                m_workSheet[cell, Type.Missing].Value = value;
            }
            catch (Exception)
            {
            }
        } // End WriteCellData

        public void WriteCellData(int sheetIndex, String Col_Row, String value)
        {
            try
            {
                // Col_Row is any address Excel accepts, such as "C12". Assigning one string to a
                // multi-cell address puts it in every cell of that range.
                m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

                m_workSheet[Col_Row, Type.Missing].Value = value;
            }
            catch (Exception)
            {
            }
        } // End WriteCellData(col_Row,value)

        #region Write array methods
        // Writes a data array beginning at the specified location
        public void WriteCellData(int sheetIndex, String Col_Row, double[] value)
        {
            // Excel takes a block of values as a two-dimensional array. Shaping it value.Length
            // rows by one column writes the data down a single column, so three values starting at
            // "B2" fill B2, B3 and B4.
            object[,] o = new object[value.Length, 1];
            int ind = 0;
            try
            {

                for (ind = 0; ind < value.Length; ind++)
                {
                    o[ind, 0] = value[ind];
                }

                m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

                // Resize grows the start cell to exactly the array's shape, which lets one
                // assignment fill every cell. An empty array asks for a zero-row range, and the
                // resulting error is swallowed by the catch.
                m_workSheet[Col_Row, Type.Missing].Resize[value.Length, 1].Value[m_objOpt] = o;
            }
            catch (Exception)
            {
            }
        } // End WriteCellData (Array)

        public void WriteCellData(int sheetIndex, int iCol, int iRow, Double[] value)
        {
            string cell = null;

            object[,] o = new object[value.Length, 1];
            int ind = 0;
            try
            {
                // Same character-code address as the scalar overload: iCol 67 with iRow 10 starts
                // the column at "C10".
                cell = ((char)iCol).ToString() + iRow.ToString();

                for (ind = 0; ind < value.Length; ind++)
                {
                    o[ind, 0] = value[ind];
                }
               m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

               m_workSheet[cell, Type.Missing].Resize[value.Length, 1].Value[m_objOpt] = o;
            }
            catch (Exception)
            {
            }
        } // End writeCellData(Array)
        #endregion

        #region Read methods
        /// <summary>
        /// Returns null when anything fails. An empty cell yields an empty string, so callers can
        /// tell a failure from an empty cell.
        /// </summary>
        public string ReadCellText(int sheetIndex, int iCol, int iRow)
        {
            string cell = null;

            string strCellText = null;

            try
            {
                cell = ((char)iCol).ToString() + iRow.ToString();

                m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

                // Text is the cell as Excel displays it, with number formatting applied, so a
                // percentage-formatted cell comes back as its shown text rather than the stored
                // number.
                strCellText = (m_workSheet[cell, Type.Missing].Text).ToString();
            }
            catch (Exception)
            {
            }

            return strCellText;
        } // End ReadCellText(sheetIndex, iCol, iRow)

        public string ReadCellText(int sheetIndex, String Col_Row)
        {
            string strCellText = null;

            try
            {
                m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

                // Same displayed-text read as the column and row overload, with null on any
                // failure.
                strCellText = (m_workSheet[Col_Row, Type.Missing].Text).ToString();
            }
            catch (Exception)
            {
            }

            return strCellText;
        } // End ReadCellText(sheetIndex, Col_Row)

        /// <summary>
        /// Read the value (not text) of a named range and return it in a string.
        /// </summary>
        /// <param name="sheetIndex"></param>
        /// <param name="sRange"></param>
        /// <param name="sRValue"></param>
        /// <returns>enumScriptErrorCodes</returns>
        public enumScriptErrorCodes ReadNamedRangeValue(int sheetIndex, string sRange, out string sRValue)
        {
            // Names are looked up at workbook level first. The sheet-level names are tried when
            // that lookup threw or the workbook has no names at all.
            enumScriptErrorCodes bRV = enumScriptErrorCodes.PDX_SCRIPT_SUCCESS;

            // Set first so the out parameter holds an empty string on every failing path.
            sRValue = "";

            try
            {
                if (m_workBook == null)
                {
                    bRV = enumScriptErrorCodes.PDX_ERR_WORKBOOK_NOT_FOUND;
                }
                else
                {
                    try
                    {
                        // Names.Item throws when no name matches, and an empty cell has a null
                        // Value whose ToString throws. Both land in the catch below and send the
                        // search on to the sheet-level names.
                        if (m_workBook.Names.Count > 0)
                        {
                            sRValue = m_workBook.Names.Item(sRange, Type.Missing, Type.Missing).RefersToRange.Value[Type.Missing].ToString();
                        }
                        else
                        {
                            bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                        }
                    }
                    catch (Exception)
                    {
                        bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                    }
                }

                // Skipped when the workbook is null, because bRV then holds
                // PDX_ERR_WORKBOOK_NOT_FOUND.
                if (bRV == enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND)
                {
                    try
                    {
                        m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];
                    }
                    catch (Exception)
                    {
                        // A bad sheetIndex gets its own code. Clearing the field keeps a sheet
                        // from an earlier call out of the lookup below.
                        bRV = enumScriptErrorCodes.PDX_ERR_WORKSHEET_NOT_FOUND;
                        m_workSheet = null;
                    }

                    if (m_workSheet != null)
                    {
                        try
                        {
                            if (m_workSheet.Names.Count > 0)
                            {
                                sRValue = m_workSheet.Names.Item(sRange, Type.Missing, Type.Missing).RefersToRange.Value[Type.Missing].ToString();
                                // Only a non-empty value counts as found. An empty named cell, or
                                // a sheet with no names, leaves PDX_ERR_NAMEDRANGE_NOT_FOUND.
                                if (!String.IsNullOrEmpty(sRValue))
                                {
                                    bRV = enumScriptErrorCodes.PDX_SCRIPT_SUCCESS;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                        }
                    }
                }


            }
            catch (Exception)
            {
                // Anything thrown outside the inner handlers is reported as a missing name.
                bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
            }

            // On success sRValue holds the cell value converted by ToString under the current
            // culture, so numbers and dates come back in their .NET string form.
            return bRV;
        }

        /// <summary>
        /// Writes sRValue into the range a defined name refers to, trying the workbook-level name
        /// first and the name on the sheet at sheetIndex second. It returns the same codes as
        /// ReadNamedRangeValue.
        /// </summary>
        public enumScriptErrorCodes WriteNamedRangeValue(int sheetIndex, string sRange, string sRValue)
        {
            enumScriptErrorCodes bRV = enumScriptErrorCodes.PDX_SCRIPT_SUCCESS;

            try
            {
                if (m_workBook == null)
                {
                    bRV = enumScriptErrorCodes.PDX_ERR_WORKBOOK_NOT_FOUND;
                }
                else
                {
                    try
                    {
                        // This read only probes whether the workbook-level name exists. The value
                        // read here is discarded, so an empty cell passes, and a throw here
                        // switches to the sheet-level path.
                        if (m_workBook.Names.Count > 0)
                        {
                            object s = m_workBook.Names.Item(sRange, Type.Missing, Type.Missing).RefersToRange.Value[Type.Missing];
                        }
                    }
                    catch (Exception)
                    {
                        bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                    }

                }

                // With no workbook-level names at all, bRV stays success and the Names.Item call
                // in this branch throws. The outer catch then returns PDX_ERR_NAMEDRANGE_NOT_FOUND
                // without trying the sheet-level names.
                if (bRV == enumScriptErrorCodes.PDX_SCRIPT_SUCCESS)
                {
                    m_workBook.Names.Item(sRange, Type.Missing, Type.Missing).RefersToRange.Value[Type.Missing] = sRValue;
                } 
                else if (bRV == enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND)
                {
                    try
                    {
                        m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];
                    }
                    catch (Exception)
                    {
                        // An invalid sheetIndex reports PDX_ERR_WORKSHEET_NOT_FOUND and skips the
                        // sheet-level path, so nothing is written.
                        bRV = enumScriptErrorCodes.PDX_ERR_WORKSHEET_NOT_FOUND;
                        m_workSheet = null;
                    }

                    if (m_workSheet != null)
                    {
                        try
                        {
                            if (m_workSheet.Names.Count > 0)
                            {
                                // The read only confirms that the sheet-level name exists; a throw
                                // means it does not.
                                object s = m_workSheet.Names.Item(sRange, Type.Missing, Type.Missing).RefersToRange.Value[Type.Missing];
                                // Success here depends on the string being written, not on the
                                // probed cell. An empty sRValue is never written through a
                                // sheet-level name and returns PDX_ERR_NAMEDRANGE_NOT_FOUND.
                                if (!String.IsNullOrEmpty(sRValue))
                                {
                                    bRV = enumScriptErrorCodes.PDX_SCRIPT_SUCCESS;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                        }

                        if (bRV == enumScriptErrorCodes.PDX_SCRIPT_SUCCESS)
                        {
                            // Reached only when the name resolved on this sheet and sRValue is
                            // non-empty.
                            m_workSheet.Names.Item(sRange, Type.Missing, Type.Missing).RefersToRange.Value[Type.Missing] = sRValue;
                        }
                    }
                }
            }
            catch (Exception)
            {
                bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
            }

            return bRV;
        }

        /// <summary>
        /// Returns the stored value as a string, or null on failure. An empty cell has a null
        /// Value, so ToString throws and null is returned too; unlike ReadCellText, an empty cell
        /// looks the same as an error.
        /// </summary>
        public string ReadCellValue(int sheetIndex, String Col_Row)
        {
            //return string containing range's value
            string strCellVal = null;

            try
            {
                m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

                //range value might be stored as type other then string so we convert it to a string
                strCellVal = (m_workSheet[Col_Row, Type.Missing].Value[Type.Missing]).ToString();
            }
            catch (Exception)
            {
            }

            return strCellVal;
        } // End ReadCellValue(sheetIndex, Col_Row)

        public string ReadCellValue(int sheetIndex, int iCol, int iRow)
        {
            string cell = null;

            //return string containing range's value
            string strCellVal = null;

            try
            {
                // iCol is a character code, so 65 with row 1 reads "A1".
                cell = ((char) iCol).ToString() + iRow.ToString();

                m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];

                //range value might be stored as type other then string so we convert it to a string
                strCellVal = (m_workSheet[cell, Type.Missing].Value[Type.Missing]).ToString();
            }
            catch (Exception)
            {
            }

            return strCellVal;
        } // End ReadCellValue(iCol, iRow)
        #endregion

        /// <summary>
        /// Closes every workbook in this Excel instance before quitting it, and clears the
        /// reference so a second call does nothing. m_workBook keeps its old reference.
        /// </summary>
        public void Close()
        {
            if (m_excelApp != null)
            {
                m_excelApp.Workbooks.Close();
                m_excelApp.Quit();
                m_excelApp = null;
            }
        }

        #region CTORs
        /// <summary>
        /// Starts a visible Excel instance and opens ExcelFileName, or adds a new workbook when the
        /// file is absent and bCreate is true. When the file is absent and bCreate is false, Excel
        /// is closed and m_workBook stays null, so the named-range methods then return
        /// PDX_ERR_WORKBOOK_NOT_FOUND. Any exception is shown in a message box, then Excel is
        /// closed and m_excelApp left null.
        /// </summary>
        public clsExcel(String ExcelFileName, bool bCreate)
        {
            // Set first so it is ready before any array write passes it to Range.Value.
            m_objOpt = System.Reflection.Missing.Value;
            bool bFileOpen = false;

            try
            {
                // If excel is not open then open it
                if (m_excelApp == null)
                {
                    // The field has no initializer, so it is always null here and each constructor
                    // call starts its own Excel instance.
                    m_excelApp = new Microsoft.Office.Interop.Excel.Application();
                    if (m_excelApp == null)
                    {
                        throw new Exception("Can't open Excel application!!!");
                    }
                }

                // Visible so the user can see the workbook the program drives.
                m_excelApp.Visible = true;

                // Check to see if this document is already open, if so, don't bother
                // to re-open it
                if (m_excelApp.Workbooks.Count > 0)
                {
                    foreach (_Worksheet w in m_excelApp.Workbooks)
                    {
                        if (w.Name == ExcelFileName)
                        {
                            bFileOpen = true;
                            break;
                        }
                    }
                }

                if (!bFileOpen)
                {
                    if (System.IO.File.Exists(ExcelFileName))
                    {
                        // Retries every two seconds until Open returns a workbook. Each attempt
                        // sleeps first, so even a successful open waits two seconds, and an
                        // exception from Open ends the loop through the outer catch.
                        while (m_workBook==null)
                            {
                            System.Threading.Thread.Sleep(2000);
                            m_workBook = m_excelApp.Workbooks.Open(ExcelFileName, 0, false, 5, "", "",
                                        false, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                        }

                        if (m_excelApp.Workbooks.Count == 0)
                        {
                            throw new Exception("Unable to open Excel file: " + ExcelFileName);
                        }
                    }
                    else if (bCreate)
                    {
                        m_excelApp.Workbooks.Add(1);
                        // The instance was just started, so the added workbook is the first in its
                        // collection.
                        m_workBook = m_excelApp.Workbooks[1];

                        int iSheets = m_workBook.Worksheets.Count;

                        _Worksheet firstSheet = (_Worksheet)m_workBook.Sheets[1];
                    }
                    else
                    {
                        // With no file and no permission to create one, Excel is shut down and the
                        // object remains without a workbook.
                        m_excelApp.Workbooks.Close();
                        m_excelApp.Quit();
                        m_excelApp = null;
                    }
                }
            }
            catch (Exception e)
            {
                // The WPF MessageBox blocks until the user dismisses it, so construction does not
                // finish while it is shown.
                MessageBox.Show(e.Message, "Error in clsExcel(string)", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Excel may already be gone. A failed Close must not throw out of the constructor,
                // which leaves m_excelApp null either way.
                try { Close(); } catch (Exception) { }
                m_excelApp = null;
            }
        } // End CTOR
        #endregion
        #region Utility methods
        /// <summary>
        /// Sums the widths of eight cells from iCol rightward along row iRow, giving a width in
        /// points that spans eight columns. Eight columns of 48 points give 384.
        /// </summary>
        public float getPicWidth(int iRow, int iCol, _Worksheet wSheet)
        {
            float fWidth = 0.0f;
            int i;

            for (i = 0; i < 8; i++)
                fWidth += (float)wSheet.Cells[iRow, iCol + i].Width;

            return fWidth;
        }

        /// <summary>
        /// Sums the heights of twenty cells from iRow downward in column iCol. Twenty rows of 15
        /// points give 300.
        /// </summary>
        public float getPicHeight(int iRow, int iCol, _Worksheet wSheet)
        {
            float fHeight = 0.0f;
            int i;

            for (i = 0; i < 20; i++)
                fHeight += (float)wSheet.Cells[iRow + i, iCol].Height;

            return fHeight;
        }

        /// <summary>
        /// Overlays the same bitmap on the shapes named "Chart 3" and "Chart 10", each copy taking
        /// that shape's position and size. Nothing is caught, so a missing shape or file throws to
        /// the caller.
        /// </summary>
        public void WriteImage(int sheetIndex)
        {
            // NOTE: Ranges are all HARD-CODED at this point
            float fLeft = 1002, fTop = 145, fWidth = 600, fHeight = 440;

            m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

            string strChart= "Chart ";
            int nChart = 3;

            strChart += nChart.ToString();

            // Shapes.Item finds the shape by name, here "Chart 3", and its geometry replaces the
            // starting values.
            Shape shape = m_workSheet.Shapes.Item(strChart);
            fLeft = shape.Left;
            fTop = shape.Top;
            fWidth = shape.Width;
            fHeight = shape.Height;

            shape = null;

            // msoFalse for LinkToFile embeds a copy of the bitmap instead of linking to it. The
            // picture is added on top of the chart, which is left in place.
            m_workSheet.Shapes.AddPicture("C:\\temp\\test.bmp", Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoCTrue, fLeft, fTop, fWidth, fHeight);

            shape = m_workSheet.Shapes.Item("Chart 10");
            fLeft = shape.Left;
            fTop = shape.Top;
            fWidth = shape.Width;
            fHeight = shape.Height;

            shape = null;

            m_workSheet.Shapes.AddPicture("C:\\temp\\test.bmp", Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoCTrue, fLeft, fTop, fWidth, fHeight);
        }

        /// <summary>
        /// Same overlay for one chart chosen by number: iChartNum 5 targets the shape named "Chart
        /// 5". Exceptions reach the caller.
        /// </summary>
        public void WriteImage(int sheetIndex, int iChartNum)
        {
            float fLeft = 0, fTop = 0, fWidth = 0, fHeight = 0;

            m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

            string strChart = "Chart ";

            strChart += iChartNum.ToString();

            Shape shape = m_workSheet.Shapes.Item(strChart);
            fLeft = shape.Left;
            fTop = shape.Top;
            fWidth = shape.Width;
            fHeight = shape.Height;

            shape = null;

            m_workSheet.Shapes.AddPicture("C:\\temp\\test.bmp", Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoCTrue, fLeft, fTop, fWidth, fHeight);
        }


        /// <summary>
        /// Puts the bitmap's top-left corner at the Col_Row cell and sizes it to the eight-column,
        /// twenty-row block starting there. The starting numbers are all overwritten.
        /// </summary>
        public void WriteImage(int sheetIndex, string Col_Row)
        {
            float fLeft = 1002, fTop = 145, fWidth = 600, fHeight = 440;

            m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

            Range cr = m_workSheet[Col_Row, Type.Missing];

            fLeft = (float) cr.Left;
            fTop = (float) cr.Top;
            
            // The range's Row and Column are 1-based, matching the Cells indexer used in the size
            // helpers.
            fWidth = getPicWidth(cr.Row, cr.Column, m_workSheet);
            fHeight = getPicHeight(cr.Row, cr.Column, m_workSheet);

            m_workSheet.Shapes.AddPicture("C:\\temp\\test.bmp", Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoCTrue, fLeft, fTop, fWidth, fHeight);
        }

        /// <summary>
        /// Same placement as the previous overload, with the image file chosen by the caller.
        /// Failures are not caught.
        /// </summary>
        public void WriteImage(int sheetIndex, string Col_Row, string fileName)
        {
            float fLeft = 1002, fTop = 145, fWidth = 600, fHeight = 440;

            m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

            Range cr = m_workSheet[Col_Row, Type.Missing];

            fLeft = (float)cr.Left;
            fTop = (float)cr.Top;

            fWidth = getPicWidth(cr.Row, cr.Column, m_workSheet);
            fHeight = getPicHeight(cr.Row, cr.Column, m_workSheet);

            m_workSheet.Shapes.AddPicture(fileName, Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoCTrue, fLeft, fTop, fWidth, fHeight);
        }


            /// <summary>
            /// Inserts an image at a defined name, looking the name up first on the workbook and
            /// then on the sheet. It returns an enumScriptErrorCodes value instead of throwing.
            /// </summary>
            public enumScriptErrorCodes WriteImageToNamedRange(int sheetIndex, string namedRange, string fileName)
        {

            float fLeft, fTop, fWidth, fHeight;

            enumScriptErrorCodes bRV = enumScriptErrorCodes.PDX_SCRIPT_SUCCESS;
            //default to success returned.
            //callers function checks for error codes and informs end user about it.

            Range cr = null;
            // Cleared so that a sheet left over from an earlier call cannot satisfy the check
            // below when the sheet lookup fails.
            m_workSheet = null;

            try
            {
                if (m_workBook == null)
                {
                    bRV = enumScriptErrorCodes.PDX_ERR_WORKBOOK_NOT_FOUND;
                }
                else
                {
                    //check for named cell in workbook first
                    try
                    {
                       
                        if (m_workBook.Names.Count > 0)
                        {
                            cr = m_workBook.Names.Item(namedRange, Type.Missing, Type.Missing).RefersToRange;
                        }
                        else
                        {
                            bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                        }
                    }
                    catch (Exception)
                    {
                        bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                    }

                    //check for this named cell on sheet next
                    try
                    {
                        // The sheet is resolved even when the workbook-level name was found,
                        // because the picture is always added to the sheet at sheetIndex.
                        m_workSheet = (_Worksheet) m_workBook.Worksheets[sheetIndex];
                    }
                    catch (Exception)
                    {
                        bRV = enumScriptErrorCodes.PDX_ERR_WORKSHEET_NOT_FOUND;
                    }

                    if (m_workSheet != null)
                    {
                        try
                        {
                            // The sheet-level name is tried only when the workbook lookup gave no
                            // range, so a workbook-level name wins over a sheet-level one of the
                            // same name.
                            if ((m_workSheet.Names.Count > 0)
                                && (cr==null)
                                )
                            {
                                cr = m_workSheet.Names.Item(namedRange, Type.Missing, Type.Missing).RefersToRange;
                            }
                        }
                        catch (Exception)
                        {
                            bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
                        }
                    }
                }
                // A range alone is not enough: if a workbook name is found but sheetIndex is
                // invalid, no picture is added and PDX_ERR_WORKSHEET_NOT_FOUND is returned.
                if ((cr != null) && (m_workSheet != null))
                {
                    // This replaces the failure code left behind when the workbook lookup failed
                    // but the sheet-level lookup succeeded.
                    bRV = enumScriptErrorCodes.PDX_SCRIPT_SUCCESS; //as far as application is concerned 
                    //there is no error

                    fLeft = (float)cr.Left;
                    fTop = (float)cr.Top;

                    // Position comes from the named range, and size from the eight-by-twenty block
                    // starting at its top-left cell. The picture lands on the sheet at sheetIndex
                    // even if the name refers to another sheet.
                    fWidth = getPicWidth(cr.Row, cr.Column, m_workSheet);
                    fHeight = getPicHeight(cr.Row, cr.Column, m_workSheet);

                    m_workSheet.Shapes.AddPicture(fileName, Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoCTrue, fLeft, fTop, fWidth, fHeight);
                }
            }
            catch (Exception)
            {
                // Failures during insertion, such as a missing file, are also reported as a
                // missing name.
                bRV = enumScriptErrorCodes.PDX_ERR_NAMEDRANGE_NOT_FOUND;
            }
            return bRV;
        }
       
        #endregion
       
        /// <summary>
        /// Col is a column letter such as "C", which the Cells indexer accepts. Row 2 with four
        /// values writes C2 through C5.
        /// </summary>
        public void WriteArray(int sheetIndex, string Col, int Row, double[] data)
        {
            double[,] o = new double[data.Length, 1];


            try
            {

                for (int ind = 0; ind < data.Length; ind++)
                {
                    o[ind, 0] = data[ind];
                }

                m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

                Range rStart = m_workSheet.Cells[Row, Col];
                Range rEnd = m_workSheet.Cells[Row + data.Length - 1, Col];

                // Value2 writes the raw doubles without date or currency conversion. The start and
                // end cells bound exactly one row per value.
                m_workSheet[rStart, rEnd].Value2 = o;
            }
            catch (Exception)
            {
            }
        } // End WriteArray (Array)


        /// <summary>
        /// Builds a line chart on the sheet at sheetIndex from one column of readings against a
        /// column of times, titled from railName and voltOrCurrent. Failures are swallowed, and a
        /// chart object already added stays on the sheet.
        /// </summary>
        public void PlotChart(string railName,
            int sheetIndex, string sourceCol, int sourceRow,
            string insertCol, int insertRow,
            String voltOrCurrent, String timeUnits,
            string timeCol, int timeRow)
        {
            try
            {
                m_workSheet = (_Worksheet)m_workBook.Worksheets[sheetIndex];

                //set location of chart to be inserted
                Range c1 = (Range) m_workSheet.Cells[insertRow, insertCol];
                // Both corners are the same cell, so the chart's top-left is the top-left of the
                // insert cell.
                Range c2 = (Range) m_workSheet.Cells[insertRow, insertCol];

                double top = m_workSheet[c1,c2].Top;
                double left = m_workSheet[c1, c2].Left;

                // The chart is 385 by 250 points.
                Chart xchart = (m_workSheet.ChartObjects() as ChartObjects).Add(left, top, 385, 250).Chart;

                //determine range of data to use when generating chart
                c1 = (Range) m_workSheet.Cells[sourceRow, sourceCol];
                // The data range is always 4096 rows, whatever the data length: with sourceRow 2
                // it covers rows 2 to 4097.
                c2 = (Range) m_workSheet.Cells[(sourceRow + 4095), sourceCol];

                //chart source

                Range cc = m_workSheet[c1, c2];

                xchart.SetSourceData(cc, Type.Missing);

                //generate chart type and title
                string chartTitle = string.Format("{0} {1}",
                    railName, (voltOrCurrent.ToLower()=="v"?"Voltage":"Current"));

                // voltOrCurrent "v" or "V" gives "Voltage" and "(Volts)". Any other value gives
                // "Current" and "(Amps)".
                string xAxisTitle = "Time (" + timeUnits + ")";
                string yAxisTitle = ((voltOrCurrent.ToLower() == "v") ? "(Volts)" : "(Amps)");

                xchart.ChartType = XlChartType.xlLine;

                // Deletes the last entry of the legend.
                xchart.Legend.LegendEntries(xchart.Legend.LegendEntries(Type.Missing).Count).Delete();



                // The first series takes its X values from the time column, spanning the same 4096
                // rows starting at timeRow.
                Series oSeries = xchart.SeriesCollection(1);

                //time series range
                c1 = (Range) m_workSheet.Cells[timeRow, timeCol];
                c2 = (Range) m_workSheet.Cells[(timeRow+4095), timeCol];
                cc = m_workSheet[c1,c2];

                oSeries.XValues = cc;

                // ChartWizard here only sets the chart, x-axis and y-axis titles; the omitted
                // arguments leave the other settings as they are.
                xchart.ChartWizard(Type.Missing, Type.Missing, Missing.Value, 
                    Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, chartTitle, xAxisTitle,
                    yAxisTitle, Missing.Value);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Performs a single increment at the last letter of a string
        /// </summary>
        /// <param name="s">The original string</param>
        /// <returns>The string after increment</returns>
        public static string IncrementLetter(string s)
        {
            // Null or empty input yields "a", which is also the base case of the carry below.
            if (s == null || s.Length == 0) return "a";

            char c = s[s.Length - 1];

            string s1 = s.Substring(0, s.Length - 1);

            // Any last character below 'z' moves up one code point: "abc" gives "abd", "B" gives
            // "C", and "Z" gives "[".
            if (c < 'z')
            {
                c++;

                return s1 + c.ToString();
            }

            // A 'z' or any higher character becomes "a" and carries into the prefix: "az" gives
            // "ba", and "zz" recurses down to the empty string, giving "aaa".
            return IncrementLetter(s1) + "a";
        }

    } // End class
}
