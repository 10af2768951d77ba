 /*
  * Reads Excel workbooks into ADO.NET DataSets and DataTables through NPOI. ImportExceltoDs builds
  * one table per sheet or, when the sheet's top-left cell is merged, one per merged region with
  * the second row as header; both paths go through an ImportDt overload, which names columns from
  * a header row and fills rows cell by cell. Cell values come from GetCellValue or, inside merged
  * blocks, from the block's top-left cell via IsMergedRegion and GetMergedRegionValue. Apart from
  * ImportExceltoDs, failures are logged and a partial or empty result is returned.
  */
 using log4net;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections;
using System.Data;
using System.IO;
using NPOI.SS.Util;
using NPOI.SS.Formula.Eval;


namespace DataLink
{
    public class NPOIHelper {

        /// <summary>
        /// Shared by every method here; the ImportDt overloads and GetSheetName report failures
        /// through it instead of throwing.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("MyLogger");

        /// <summary>
        /// 获取sheet名
        /// </summary>
        /// <param name="outputFile"></param>
        /// <returns></returns>
        public static ArrayList GetSheetName(string outputFile)
        {
            ArrayList sheetNameAl = new ArrayList();
            // Any failure, such as a missing file or one not in the binary .xls format
            // HSSFWorkbook reads, is logged at Debug level and the list gathered so far, usually
            // empty, is returned.
            try
            {
                HSSFWorkbook workbook;
                using (FileStream fileStream = new FileStream(outputFile, FileMode.Open, FileAccess.Read))
                {
                    // The workbook is built from the stream in the constructor, so the file is
                    // closed before the sheet names are read.
                    workbook = new HSSFWorkbook(fileStream);
                }
                for (int i = 0; i < workbook.NumberOfSheets; i++)
                {
                    sheetNameAl.Add(workbook.GetSheetName(i));
                }
            }
            catch (Exception e)
            {
                Log.Debug(e.ToString());
            }
            return sheetNameAl;

        }

        /// <summary>
        /// 将Excel导入到DataSet中
        /// </summary>
        /// <param name="stream">Excel文件流</param>
        /// <returns></returns>
        public static DataSet ImportExceltoDs(Stream stream)
        {

            try
            {
                DataSet rtnDs = new DataSet();

                IWorkbook wb;
                // The using block disposes the caller's stream, so it cannot be reused after this
                // call; WorkbookFactory picks the .xls or .xlsx reader from the content.
                using (stream)
                {
                    wb = WorkbookFactory.Create(stream);
                }
                for (int i = 0; i < wb.NumberOfSheets; i++)
                {
                    ISheet sheet = wb.GetSheetAt(i);

                    // A merged A1 is taken as a title row, which switches the sheet to per-region
                    // tables with row index 1 as header and data from row index 2.
                    if (IsMergedRegion(sheet, 0, 0))
                    {
                        // Gives one table per merged region anywhere in the sheet, named by its
                        // index (or sheet name, "_" and index when that name is taken) and
                        // spanning its columns. For example, regions A1:C1 and D1:F1
                        // give table "0" (columns 0-2) and table "1" (columns 3-5).
                        for (int iNumMergedRegions = 0; iNumMergedRegions < sheet.NumMergedRegions; iNumMergedRegions++)
                        {
                            DataTable dt = new DataTable();
                            string sheetName = rtnDs.Tables.Contains(iNumMergedRegions.ToString()) ? sheet.SheetName + "_" + iNumMergedRegions.ToString() : iNumMergedRegions.ToString();
                            dt = ImportDt(sheet, 1, true, sheetName, sheet.GetMergedRegion(iNumMergedRegions).FirstColumn, sheet.GetMergedRegion(iNumMergedRegions).LastColumn);
                            rtnDs.Tables.Add(dt);
                        }

                    }
                    else
                    {
                        DataTable dt = new DataTable();
                        // Without a merged A1 the first row is the header and the table takes the
                        // sheet's name.
                        dt = ImportDt(sheet, 0, true);
                        rtnDs.Tables.Add(dt);
                    }
                }
                return rtnDs;

            }
            catch (Exception)
            {
                // Unlike the ImportDt overloads, this method lets exceptions reach the caller, and
                // a failure returns no partial DataSet.
                throw;
            }
        }

        /// <summary>
        /// 将excel中的数据导入到DataTable中
        /// </summary>
        /// <param name="sheet">excel工作薄sheet的名称</param>
        /// <param name="HeaderRowIndex">第几行是标题</param>
        /// <param name="needHeader">是否需要导入原始excel表格的标题作为datatable的标题</param>
        /// <returns>返回的DataTable</returns>
        public static DataTable ImportDt(ISheet sheet, int HeaderRowIndex, bool needHeader)
        {
            // Columns come from the header row's cell span, and each later row becomes a DataRow
            // unless its first column is empty; errors are logged and the table built so far is
            // returned.
            DataTable dt = new DataTable();
            dt.TableName = sheet.SheetName;

            IRow headerRow;
            int cellCount = 0;
            try
            {
                // In index mode columns are named "0", "1", ... over row 0's cells; with
                // HeaderRowIndex -1 the data loop starts at row 0, so that row is read as data,
                // while with needHeader false and HeaderRowIndex 0 it is skipped.
                if (HeaderRowIndex < 0 || !needHeader)
                {
                    headerRow = sheet.GetRow(0);
                    // LastCellNum is one past the last cell's index, so the loops below use a
                    // strict less-than.
                    cellCount = headerRow.LastCellNum;

                    for (int j = headerRow.FirstCellNum; j < cellCount; j++)
                    {
                        DataColumn column = new DataColumn(Convert.ToString(j));
                        dt.Columns.Add(column);
                    }
                }
                else
                {
                    headerRow = sheet.GetRow(HeaderRowIndex);
                    // When the header row does not exist, no columns are made and cellCount stays
                    // 0; each data row then fails on the null headerRow and is logged, so the
                    // table comes back empty.
                    if (headerRow != null)
                    {
                        cellCount = headerRow.LastCellNum;


                        // Blank header cells take their column index as name and repeated names
                        // get "重复列名" plus the index. For example, header cells "A", "A" and none
                        // at columns 0-2 give columns "A", "重复列名1" and "2".
                        for (int j = headerRow.FirstCellNum; j < cellCount; j++)
                        {
                            if (headerRow.GetCell(j) == null)
                            {
                                if (dt.Columns.IndexOf(Convert.ToString(j)) >= 0)
                                {
                                    DataColumn column = new DataColumn(Convert.ToString("重复列名" + j.ToString()));
                                    dt.Columns.Add(column);
                                }
                                else
                                {
                                    DataColumn column = new DataColumn(Convert.ToString(j));
                                    dt.Columns.Add(column);
                                }
                            }
                            else if (dt.Columns.IndexOf(Convert.ToString(headerRow.GetCell(j))) >= 0)
                            {
                                DataColumn column = new DataColumn(Convert.ToString("重复列名" + j.ToString()));
                                dt.Columns.Add(column);
                            }
                            else
                            {
                                DataColumn column = new DataColumn(Convert.ToString(headerRow.GetCell(j)));
                                dt.Columns.Add(column);
                            }
                        }
                    }
                }
                //最后一行的标号
                int rowCount = sheet.LastRowNum;
                // LastRowNum is zero-based, so rows are read once the sheet reaches row index 1.
                if (rowCount > 0)
                {
                    for (int i = (HeaderRowIndex + 1); i <= rowCount; i++)
                    {

                        try
                        {
                            IRow row;
                            // An absent row is created in the in-memory sheet so cell lookups
                            // return null cells instead of failing on the row; such a row gives an
                            // all-DBNull DataRow and is dropped below.
                            if (sheet.GetRow(i) == null)//null行 创建
                            {
                                row = sheet.CreateRow(i);
                            }
                            else
                            {
                                row = sheet.GetRow(i);
                            }

                            DataRow dataRow = dt.NewRow();

                            for (int j = headerRow.FirstCellNum; j < cellCount; j++)
                            {
                                try
                                {
                                    // Cells missing from the row are left DBNull, including
                                    // non-top-left cells of a merged block when the file stores
                                    // none for them.
                                    if (row.GetCell(j) != null)
                                    {//同行单元格不为空
                                        // An existing cell inside a merged block takes the block's
                                        // top-left value. The index subtracts the header's
                                        // FirstCellNum: with header cells starting at column C
                                        // (2), sheet column 2 fills table column 0.
                                        if (NPOIHelper.IsMergedRegion(sheet, i, j))
                                         dataRow[j - headerRow.FirstCellNum] = NPOIHelper.GetMergedRegionValue(sheet, i, j);
                                        else
                                            dataRow[j - headerRow.FirstCellNum] = NPOIHelper.GetCellValue(row.GetCell(j));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failing cell is logged and left DBNull; the rest of the
                                    // row is still read.
                                    Log.Error(ex.ToString());
                                }
                            }
                            // Only the first table column decides whether a row is kept, so a row
                            // with data only in later columns is dropped. A present but blank cell
                            // yields "" from GetCellValue and keeps its row.
                            if (dataRow[0] is DBNull)
                            {
                                Log.Debug("数据为空  Sheet:" + sheet.SheetName + "  Row:" + (i).ToString());
                            }
                            else
                            {
                                dt.Rows.Add(dataRow);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex.ToString());
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
            return dt;
        }
        public static DataTable ImportDt(ISheet sheet, int HeaderRowIndex, bool needHeader,string tableName,int firstColunm,int lastColumn)
        {
            // Same procedure as the other overload, except that columns cover firstColunm to
            // lastColumn inclusive instead of the header row's cell span, and the table takes
            // tableName. ImportExceltoDs calls it with header row 1 and a merged region's column
            // range.
            DataTable dt = new DataTable();
            dt.TableName = tableName;

            IRow headerRow;
            try
            {
                if (HeaderRowIndex < 0 || !needHeader)
                {
                    headerRow = sheet.GetRow(0);

                    for (int j = firstColunm; j <= lastColumn; j++)
                    {
                        DataColumn column = new DataColumn(Convert.ToString(j));
                        dt.Columns.Add(column);
                    }
                }
                else
                {
                    headerRow = sheet.GetRow(HeaderRowIndex);
                    if (headerRow != null)
                    {
                        for (int j = firstColunm; j <= lastColumn; j++)
                        {
                            if (headerRow.GetCell(j) == null)
                            {
                                if (dt.Columns.IndexOf(Convert.ToString(j)) >= 0)
                                {
                                    DataColumn column = new DataColumn(Convert.ToString("重复列名" + j.ToString()));
                                    dt.Columns.Add(column);
                                }
                                else
                                {
                                    DataColumn column = new DataColumn(Convert.ToString(j));
                                    dt.Columns.Add(column);
                                }
                            }
                            else if (dt.Columns.IndexOf(Convert.ToString(headerRow.GetCell(j))) >= 0)
                            {
                                DataColumn column = new DataColumn(Convert.ToString("重复列名" + j.ToString()));
                                dt.Columns.Add(column);
                            }
                            else
                            {
                                DataColumn column = new DataColumn(Convert.ToString(headerRow.GetCell(j)));
                                dt.Columns.Add(column);
                            }
                        }
                    }
                }
                //最后一行的标号
                int rowCount = sheet.LastRowNum;
                // Requires LastRowNum of at least 2, which with header row 1 is the first data
                // row; for example, title in row 0, header in row 1 and data in row 2 gives one
                // pass, for row 2.
                if (rowCount > 1)
                {
                    for (int i = (HeaderRowIndex + 1); i <= rowCount; i++)
                    {

                        try
                        {
                            IRow row;
                            if (sheet.GetRow(i) == null)//null行 创建
                            {
                                row = sheet.CreateRow(i);
                            }
                            else
                            {
                                row = sheet.GetRow(i);
                            }

                            DataRow dataRow = dt.NewRow();

                            // Each column of the range is read even if the row has fewer cells;
                            // sheet column j fills table column j - firstColunm, so for a region
                            // over D:F, column D (3) fills table column 0.
                            for (int j = firstColunm; j <= lastColumn; j++)
                            {
                                try
                                {
                                    if (row.GetCell(j) != null)
                                    {//同行单元格不为空
                                        if (NPOIHelper.IsMergedRegion(sheet, i, j))
                                            dataRow[j - firstColunm] = NPOIHelper.GetMergedRegionValue(sheet, i, j);
                                        else
                                            dataRow[j - firstColunm] = NPOIHelper.GetCellValue(row.GetCell(j));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.Error(ex.ToString());
                                }
                            }
                            if (dataRow[0] is DBNull)
                            {
                                Log.Debug("数据为空  Sheet:" + sheet.SheetName + "  Row:" + (i).ToString());
                            }
                            else
                            {
                                dt.Rows.Add(dataRow);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex.ToString());
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
            return dt;
        }
        /// <summary>  
        /// 获取合并单元格的值  
        /// </summary>  
        /// <param name="sheet"></param>  
        /// <param name="row"></param>  
        /// <param name="column"></param>  
        /// <returns></returns>  
        private static object GetMergedRegionValue(ISheet sheet, int row, int column)
        {
            // Scans the merged regions in order and returns the value of the top-left cell of the
            // first region containing the cell, or null when none does. It runs once per merged
            // cell, so cost grows with rows times columns times regions.
            var numMergedRegion = sheet.NumMergedRegions;
            for (var i = 0; i < numMergedRegion; i++)
            {
                var range = sheet.GetMergedRegion(i);


                var firstColumn = range.FirstColumn;
                var lastColumn = range.LastColumn;

                var firstRow = range.FirstRow;
                var lastRow = range.LastRow;

                if (row >= firstRow && row <= lastRow)
                {
                    if (column >= firstColumn && column <= lastColumn)
                    {
                        var firstRowValue = sheet.GetRow(firstRow);
                        var firstColumnValue = firstRowValue.GetCell(firstColumn);
                        return GetCellValue(firstColumnValue);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 判断合并了行列
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private static Boolean IsMergedRegion(ISheet sheet, int row, int column)
        {
            // Same inclusive containment test as GetMergedRegionValue but only reports a match.
            // For example, a region over rows 0-0 and columns 0-2 gives true for (0, 1) and false
            // for (1, 1).
            var numMergedRegion = sheet.NumMergedRegions;
            for (var i = 0; i < numMergedRegion; i++)
            {
                var range = sheet.GetMergedRegion(i);


                var firstColumn = range.FirstColumn;
                var lastColumn = range.LastColumn;

                var firstRow = range.FirstRow;
                var lastRow = range.LastRow;

                if (row >= firstRow && row <= lastRow)
                {
                    if (column >= firstColumn && column <= lastColumn)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 获取单元格类型
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private static object GetCellValue(ICell cell)
        {
            // Returns a string, double, DateTime or null by cell type. Date-formatted numbers
            // become DateTime through FromOADate, which reads the Excel serial number; other
            // numbers stay double, so 1.5 gives 1.5. Booleans come back as "True" or "False", and
            // an empty text cell gives null.
            switch (cell.CellType)
            {
                case CellType.String:
                    string strValue = cell.StringCellValue;
                    if (strValue != null && strValue.Length > 0)
                    {
                        return strValue.ToString();
                    }
                    else
                    {
                        return null;
                    }
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return DateTime.FromOADate(cell.NumericCellValue);
                    }
                    else
                    {
                        return Convert.ToDouble(cell.NumericCellValue);
                    }
                case CellType.Boolean:
                    return Convert.ToString(cell.BooleanCellValue);
                case CellType.Error:
                    return ErrorEval.GetText(cell.ErrorCellValue);
                case CellType.Formula:
                // Formulas use their cached result and skip the date check, and numeric results
                // come back as text in the current culture, so a formula yielding 1.5 gives "1.5"
                // (where the decimal separator is a period) instead of a double.
                switch (cell.CachedFormulaResultType)
                {
                    case CellType.String:
                        string strFORMULA = cell.StringCellValue;
                        if (strFORMULA != null && strFORMULA.Length > 0)
                {
                    return strFORMULA.ToString();
                }
                else
                {
                    return null;
                }
                    case CellType.Numeric:
                        return Convert.ToString(cell.NumericCellValue);
                    case CellType.Boolean:
                        return Convert.ToString(cell.BooleanCellValue);
                    case CellType.Error:
                        return ErrorEval.GetText(cell.ErrorCellValue);
                    default:
                        return "";
                }
                default:
                    return "";
            }
        }
    }
}
