/*
 * Reads Excel workbooks through NPOI into DataTables, turns those tables into name and value
 * lists, and writes the parameters of Revit elements out to .xls workbooks. An import fills
 * ExcelData with the first sheet and ExcelDatas with every sheet, and a DataTableToList method
 * then fills NameList, ValueList and ValuesList from a table. The rule-based exports read
 * ValueList as the parameter names to write, so they do nothing until it has entries. Each export
 * groups elements by category into a header row plus one row per element, then hands all the
 * tables to a private writer that creates ExportExcelFilePath or, per record, files beside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using UIButtonDemo.SystemFramework.DAL;
using Autodesk.Revit.DB;


namespace UIButtonDemo.SystemFramework.Excel
{
    /// <summary>
    /// DataTable
    /// get ExcelData
    /// get NameList of Row or Column
    /// get ValueList of Row or Column
    /// get ValuesList of Column
    /// </summary>
    public class ExcelOP
    {
        /// <summary>
        /// 导入excel路径
        /// 导出excel路径
        /// 默认第一行为模型类型/第一列为模型名称
        /// 如果第一列为类型，第二列为值。名称等于值，用DataTableToListByTwoColumn()
        /// DataTableToListByColumns()
        /// DataTableToListByRow()
        /// DataTableToListByColumn()
        /// DataTableToListByTwoColumn()
        /// ExcelData
        /// NameList
        /// ValueList
        /// ValuesList
        /// ValuesCheckList
        /// </summary>
        /// 
        public string ImportExcelFilePath;
        /// <summary>
        /// Target of every export. An empty string makes each export method return without writing,
        /// and the per-record writer uses only this path's folder and extension.
        /// </summary>
        public string ExportExcelFilePath;
        /// <summary>
        /// Holds workbook sheet 0 after an import, with table column j matching sheet column j. It
        /// stays an empty table when sheet 0 had no row 0, and the indexed DataTableToListByColumns
        /// falls back to it.
        /// </summary>
        public DataTable ExcelData;//默认excel首位
        /// <summary>
        /// One copy per imported sheet that has a row 0, in workbook order. Skipped sheets get no
        /// entry, so an index here can differ from the workbook sheet index. Both constructors
        /// leave it null until ExcelToDataTable_Sub runs.
        /// </summary>
        public List<DataTable> ExcelDatas;
        /// <summary>
        /// Filled from column 0 or row 0 by the DataTableToList methods. ListToDataTable takes its
        /// own name list and does not read this one.
        /// </summary>
        public List<string> NameList;
        /// <summary>
        /// Filled by the DataTableToList methods. The rule exports treat each entry as a parameter
        /// name, in list order, and ElementsToExcelColByRule_NPOI writes every entry as a header.
        /// </summary>
        public List<string> ValueList;
        /// <summary>
        /// One list per table column after column 0, each with one entry per table row, in row
        /// order.
        /// </summary>
        public List<List<string>> ValuesList;//指定几列属性，从1开始
        /// <summary>
        /// Gets the same strings as ValuesList but in separate list objects, so editing one does
        /// not change the other.
        /// </summary>
        public List<List<string>> ValuesCheckList;//指定几列属性，从1开始

        /// <summary>
        /// Width of each column block in ExportToExcel. The export methods that take maxCol
        /// overwrite it; ExportToExcel divides by it, so it must be above zero.
        /// </summary>
        public int maxColumn;//单sheet最大列数

        /// <summary>
        /// Both paths start empty, so import and export calls return at once until they are set.
        /// ExcelDatas stays null here.
        /// </summary>
        public ExcelOP()
        {
            ImportExcelFilePath = ExportExcelFilePath = "";
            ExcelData = new DataTable();
            NameList = new List<string>();
            ValueList = new List<string>();
            ValuesList = new List<List<string>>();
            ValuesCheckList = new List<List<string>>();
            maxColumn = 255;
        }
        /// <summary>
        /// Same start state as the default constructor, except that the two paths are taken from
        /// the arguments.
        /// </summary>
        public ExcelOP(string ImfileName,string ExfileName)
        {
            ImportExcelFilePath = ImfileName;
            ExportExcelFilePath = ExfileName;
            ExcelData = new DataTable();
            NameList = new List<string>();
            ValueList = new List<string>();
            ValuesList = new List<List<string>>();
            ValuesCheckList = new List<List<string>>();
            maxColumn = 255;
        }
        #region Excel to DataTable
        /// <summary>
        /// 使用NPOI，从excel获取DataTable
        /// </summary>
        /// <param name="firstIsCol">首行是列</param>
        /// <param name="maxReadCol">限制列,0为全部</param>
        /// <param name="maxReadRow">限制行,0为全部</param>
        public void ExcelToDataTable_NPOI(bool firstIsCol, int maxReadCol, int maxReadRow)
        {
            // With no path set, ExcelData and ExcelDatas keep whatever an earlier import left in
            // them.
            if (this.ImportExcelFilePath == "")
                return;

            IWorkbook workbook = null;
            string fileExt = Path.GetExtension(ImportExcelFilePath);
            try
            {
                using (FileStream fs = File.OpenRead(ImportExcelFilePath))
                {
                    // The extension ".xls", in any case, gets the legacy binary reader. Every other
                    // extension is opened as an .xlsx workbook.
                    workbook = fileExt.Equals(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook(fs) : new XSSFWorkbook(fs);
                    fs.Close();
                }

                // The sheet name "0" only matters in the branch for a workbook that reports no
                // sheets. Otherwise every sheet is read, and both limits are passed through
                // unchanged.
                ExcelToDataTable_Sub("0", firstIsCol,workbook,maxReadCol, maxReadRow);//默认

            }
            catch (Exception ex)
            {
                // Failures in opening the file or reading sheets end here as a message box, so the
                // caller gets no exception and has to check the tables itself.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds one DataTable per sheet, storing every value as the string from ICell.ToString. A
        /// maxColRead or maxRowRead of 0 means no limit. Both fields are replaced before reading,
        /// so results of an earlier import are gone even when no table gets filled.
        /// </summary>
        public void ExcelToDataTable_Sub(string sheetName, bool isFirstRowColumn, IWorkbook workbook, int maxColRead, int maxRowRead)
        {

            ISheet sheet = null;

            this.ExcelData = new DataTable();
            ExcelDatas = new List<DataTable>();
            int startRow = 0;
            // The sheet count picks the branch: above zero every sheet is read; at zero the
            // named-sheet path runs.
            int number = workbook.NumberOfSheets;//总页数


            if (number > 0)
            {
                DataTable dt = new DataTable();
                try
                {
                    for (int i = 0; i < number; i++)
                    {//遍历每一页
                        sheet = workbook.GetSheetAt(i);
                        // Null sheets are skipped and leave no entry in ExcelDatas.
                        if (sheet == null)
                            continue;

                        dt = new DataTable();

                        //处理第0行
                        IRow headerRow = sheet.GetRow(0);
                        // A sheet without a row 0 is skipped whole, even when later rows hold
                        // data, because column count and names come from row 0.
                        if (headerRow == null)
                            continue;

                        // LastCellNum is one past the last cell index of row 0, so it is the
                        // column count. Cells in later rows to the right of the header's last cell
                        // are not read. Example: LastCellNum 10 with maxColRead 4 keeps 4 columns,
                        // sheet columns 0 to 3; maxColRead 12 keeps 10.
                        int cellCount = headerRow.LastCellNum;//第0行总列数
                        if (maxColRead < cellCount && maxColRead != 0) cellCount = maxColRead;//增加读取列限制

                        //设置第一行是表头
                        if (isFirstRowColumn)
                        {
                            // Every sheet column from 0 gets a table column, so that table column j
                            // is sheet column j. A blank, missing or repeated header text leaves the
                            // name to the table (Column1, Column2, ...).
                            for (int j = 0; j < cellCount; j++)
                            {
                                ICell cell = headerRow.GetCell(j);
                                if (cell != null)
                                {
                                    string cellValue = cell.ToString();
                                    if (cellValue != null)
                                    {
                                        DataColumn column = new DataColumn(dt.Columns.Contains(cellValue) ? "" : cellValue);
                                        dt.Columns.Add(column);
                                    }
                                }
                                else
                                    dt.Columns.Add();
                            }
                            // With the header in row 0, FirstRowNum is 0 and data starts at sheet
                            // row 1.
                            startRow = sheet.FirstRowNum + 1;
                        }
                        else
                        {
                            // Without a header, columns are named "0", "1" and so on after their
                            // index, and row 0 is read as data.
                            for (int j = 0; j < cellCount; j++)
                            {
                                DataColumn column = new DataColumn(j.ToString());
                                dt.Columns.Add(column);
                            }
                            startRow = sheet.FirstRowNum;
                        }

                        //处理最后一行
                        int rowCount = sheet.LastRowNum;
                        // Row limit example: LastRowNum 99 and maxRowRead 50 give rowCount 49, so
                        // sheet rows 0 to 49 are read, 50 rows counting the header row. A limit
                        // above LastRowNum leaves rowCount as it is.
                        if (maxRowRead <= rowCount && maxRowRead != 0) rowCount = maxRowRead - 1;//增加读取行限制

                        for (int j = startRow; j <= rowCount; j++)
                        {
                            IRow row = sheet.GetRow(j);
                            // A missing row adds no table row, so after a gap table row numbers no
                            // longer match sheet row numbers.
                            if (row == null)
                                continue;

                            DataRow dataRow = dt.NewRow();
                            // Table column k is sheet column k, which is what lets dataRow[k] take
                            // the cell. Cells never set stay DBNull, whose ToString is "" in the
                            // list methods.
                            for (int k = row.FirstCellNum; k < cellCount; k++)
                            {
                                if (row.GetCell(k) != null)
                                    dataRow[k] = row.GetCell(k).ToString();
                            }
                            dt.Rows.Add(dataRow);  
                        }
                        // ExcelData gets its own copy of workbook sheet 0, separate from
                        // ExcelDatas[0]. If sheet 0 was skipped, ExcelData keeps the empty table
                        // set at the start.
                        ExcelDatas.Add(dt.Copy());
                        if (i == 0)
                            ExcelData = dt.Copy();
                    }

                }
                catch (Exception)
                {
                    // Errors from reading the sheets go to the caller. ExcelToDataTable_NPOI
                    // catches them and shows them in a message box.
                    throw;
                }
            }
            else
            {
                //获取指定页,没有则取第一页
                try
                {

                    // Reached only when the workbook reports no sheets. It looks for sheetName and
                    // falls back to index 0; a null sheet ends the call.
                    if (sheetName != null)
                    {
                        sheet = workbook.GetSheet(sheetName);
                        if (sheet == null)
                        {
                            sheet = workbook.GetSheetAt(0);
                        }
                    }
                    else
                    {
                        sheet = workbook.GetSheetAt(0);
                    }
                    if (sheet == null) { return; }
                    //获取第0行
                    IRow hRow = sheet.GetRow(0);
                    int cellCount = hRow.LastCellNum;//第0行总列数
                    if (maxColRead < cellCount && maxColRead != 0) cellCount = maxColRead;//增加读取列限制

                    //设置第一行是表头
                    if (isFirstRowColumn)
                    {
                        // Unlike the multi-sheet loop, columns begin at FirstCellNum, header text
                        // is used as given, and a missing header cell adds no column.
                        for (int j = hRow.FirstCellNum; j < cellCount; j++)
                        {
                            ICell cell = hRow.GetCell(j);
                            if (cell != null)
                            {
                                string cellValue = cell.ToString();
                                if (cellValue != null)
                                {
                                    DataColumn column = new DataColumn(cellValue);
                                    ExcelData.Columns.Add(column);
                                }
                            }
                        }
                        // Data rows start right after the first row, which was taken as header.
                        startRow = sheet.FirstRowNum + 1;
                    }
                    else
                    {
                        for (int j = hRow.FirstCellNum; j < cellCount; j++)
                        {
                            DataColumn column = new DataColumn(j.ToString());
                            ExcelData.Columns.Add(column);
                        }
                        startRow = sheet.FirstRowNum;
                    }

                    //处理除了第0行，其余剩下最后一行
                    int rowCount = sheet.LastRowNum;
                    // Here a limit equal to LastRowNum leaves rowCount unchanged, where the
                    // multi-sheet loop lowers it by one.
                    if (maxRowRead < rowCount && maxRowRead != 0) rowCount = maxRowRead - 1;//增加读取行限制

                    for (int k = startRow; k <= rowCount; k++)
                    {
                        IRow row = sheet.GetRow(k);
                        if (row == null)
                            continue;

                        DataRow dataRow = ExcelData.NewRow();
                        for (int m = row.FirstCellNum; m < cellCount; m++)
                        {
                            if (row.GetCell(m) != null)
                                dataRow[m] = row.GetCell(m).ToString();
                        }
                        ExcelData.Rows.Add(dataRow);
                    }
                }
                catch (Exception ex)
                {
                    // Errors in this branch are shown with an "Exception: " prefix and are not
                    // passed on to the caller.
                    MessageBox.Show("Exception: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// 把列表按照顺序添加到排序后对应的模型名称里；排序应相同。
        /// </summary>
        /// <param name="NList"></param>
        /// <param name="VList"></param>
        public void ListToDataTable(List<string> NList, List<List<string>> VList)
        {
            // Either list being empty returns with ExcelData untouched.
            if (NList.Count == 0 || VList.Count == 0)
                return;
            try
            {
                // Column 0 keeps the names; VList[0] goes to column 1, VList[1] to column 2.
                // Example: NList with 3 entries and VList with 2 lists fill rows 0 to 2 of columns
                // 1 and 2. ExcelData needs at least NList.Count rows and VList.Count + 1 columns,
                // and each inner list NList.Count entries. Names are not matched; only row order
                // links them.
                int columnCount = 1;//列，第0列为类型
                foreach (List<string> l in VList)
                {
                    for (int i = 0; i < NList.Count; i++)//行
                    {
                        DataRow dataRow = ExcelData.Rows[i];
                        dataRow[columnCount] = l[i];
                    }
                    ++columnCount;
                }
            }
            catch (Exception)
            {
                // Index errors go to the caller; cells written before the failure stay written.
                throw;
            }
        }
        #endregion

        #region DataTable to List
        /// <summary>
        /// 把DataTable第一行的每一列做成一个列表
        /// </summary>
        public void DataTableToListByRow()
        {
            // A table with no column or no row returns and leaves the lists from an earlier call
            // in place.
            if (ExcelData.Columns.Count < 1 || ExcelData.Rows.Count < 1)
                return;

            NameList = new List<string>();
            ValueList = new List<string>();

            DataRow dataRow = ExcelData.Rows[0];
            int col = ExcelData.Columns.Count;
            for (int i = 0; i < col; i++)
            {
                // Both lists get the same text. After a header import, row 0 here is the first
                // data row, not the header names.
                NameList.Add(dataRow[i].ToString());
                ValueList.Add(dataRow[i].ToString());
            }
        }
        /// <summary>
        /// 把DataTable第一列的每一项做成一个列表
        /// </summary>
        public void DataTableToListByColumn()
        {
            // Only columns are checked, so a table with columns but no rows yields two empty
            // lists.
            if (ExcelData.Columns.Count < 1)
                return;

            NameList = new List<string>();
            ValueList = new List<string>();
            foreach (DataRow dr in ExcelData.Rows)
            {
                // Column 0 goes to both lists, so names and values are the same strings.
                NameList.Add(dr[0].ToString());
                ValueList.Add(dr[0].ToString());
            }
        }
        /// <summary>
        /// 把DataTable第一列名称，第二列值 做成一个列表
        /// 用于id,编码对应的key value
        /// </summary>
        public void DataTableToListByTwoColumn()
        {
            // Fewer than two columns returns and leaves the lists from an earlier call as they
            // were.
            if (ExcelData.Columns.Count < 2)
                return;

            NameList = new List<string>();
            ValueList = new List<string>();
            foreach (DataRow dr in ExcelData.Rows)
            {
                // Both lists follow row order, so NameList[i] and ValueList[i] come from the same
                // row, which keeps them usable as key and value pairs.
                NameList.Add(dr[0].ToString());
                ValueList.Add(dr[1].ToString());
            }
        }
        /// <summary>
        /// 把DataTable第一列做成名称列表,其余每一列做成一个值列表
        /// </summary>
        public void DataTableToListByColumns()
        {
            if (ExcelData.Columns.Count < 1)
                return;

            int col = ExcelData.Columns.Count;//列
            NameList = new List<string>();
            // ValueList is cleared and left empty, so after this call the rule exports return at
            // once until another method fills it again.
            ValueList = new List<string>();
            ValuesList = new List<List<string>>();
            ValuesCheckList = new List<List<string>>();
            // Example: a table with 4 columns gives 3 value lists, each holding one entry per row,
            // while NameList takes column 0.
            for (int j = 1; j < col; j++)
            {
                ValuesList.Add(new List<string>());
                ValuesCheckList.Add(new List<string>());
            }
            foreach (DataRow dr in ExcelData.Rows)
            {
                NameList.Add(dr[0].ToString());
                for (int j = 1; j < col; j++)
                {
                    ValuesList[j - 1].Add(dr[j].ToString());
                    // The same string goes into the matching list of both collections.
                    ValuesCheckList[j - 1].Add(dr[j].ToString());
                }
            }
        }
        /// <summary>
        /// 取第i页datatable,由ExcelDatas所得
        /// </summary>
        /// <param name="tablei">其值为数字</param>
        public void DataTableToListByColumns(int tablei)
        {

            // Index 0, or an index at or past the end of ExcelDatas, uses ExcelData instead.
            // ExcelDatas is read here, so an import must have run before this call.
            DataTable dataTable = tablei < ExcelDatas.Count && tablei != 0 ? ExcelDatas[tablei] : ExcelData;//默认换成第一页

            if (dataTable.Columns.Count < 1)
                return;

            int col = dataTable.Columns.Count;//列
            NameList = new List<string>();
            // As in the other overload, ValueList ends up empty, which makes the rule exports
            // return until it is filled again.
            ValueList = new List<string>();
            ValuesList = new List<List<string>>();
            ValuesCheckList = new List<List<string>>();
            for (int j = 1; j < col; j++)
            {
                ValuesList.Add(new List<string>());
                ValuesCheckList.Add(new List<string>());
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                NameList.Add(dr[0].ToString());
                for (int j = 1; j < col; j++)
                {
                    ValuesList[j - 1].Add(dr[j].ToString());
                    ValuesCheckList[j - 1].Add(dr[j].ToString());
                }
            }
        
        }
        #endregion

        #region Elements To Excel
        /// <summary>
        /// element list to excel
        /// each element occupy three rows
        /// first row : Category, property name
        /// second row : element name, property value
        /// third row : empty
        /// </summary>
        public void ElementsToExcel_NPOI(List<Element> ElementList)
        {
            // With no export path set, nothing is built and no file is written.
            if (ExportExcelFilePath == "")
                return;

            // Always an .xls (HSSF) workbook with one sheet, whatever extension the export path
            // has.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            int rowIndex = 0;
            int colIndex = 0;
            try
            {
                //插入数据
                foreach (Element elem in ElementList)
                { 
                   #region fill excel 
                    IRow row = sheet.CreateRow(rowIndex);
                    IRow row1 = sheet.CreateRow(rowIndex + 1);
                    colIndex = 0;
                    // The lower row of each pair holds the element name and then the values; the
                    // upper row the category and then parameter names, so each name sits above its
                    // value.
                    row1.CreateCell(colIndex).SetCellValue(elem.Name);
                    row.CreateCell(colIndex).SetCellValue(elem.Category.Name);
                    colIndex++;
                    foreach (Parameter param in elem.Parameters)
                    {
                        string name = param.Definition.Name;
                        string value = ParameterToString(param);
                        row.CreateCell(colIndex).SetCellValue(name);
                        row1.CreateCell(colIndex).SetCellValue(value);
                        colIndex++;

                        // At 255 cells the pair continues two rows lower from column 0, without
                        // repeating category or element name. Example: 300 parameters fill columns
                        // 1 to 254 of rows r and r+1, the other 46 go to columns 0 to 45 of rows
                        // r+2 and r+3, and the next element starts at r+5.
                        if (colIndex == 255)
                        {
                            rowIndex += 2;
                            row = sheet.CreateRow(rowIndex);
                            row1 = sheet.CreateRow(rowIndex + 1);
                            colIndex = 0;
                        }
                    }
                    // Three rows per pair leaves one blank row before the next element.
                    rowIndex += 3;
                    
                    #endregion
                }
            }
            catch (Exception)
            {
                throw;
            }

            // FileMode.Create replaces any existing file at the export path.
            FileStream fileStream = new FileStream(this.ExportExcelFilePath, FileMode.Create);
            workbook.Write(fileStream);
            fileStream.Close();
        }
        /// <summary>
        /// element list to excel by category orderly all property
        /// </summary>
        /// <param name="ElementList"></param>
        /// <param name="maxCol">单工作表最大列数</param>
        public void ElementsToExcelRowByOrder_NPOI(List<Element> ElementList, int maxCol)
        {
            // With no path the method returns before grouping, and maxColumn keeps its old value.
            if (ExportExcelFilePath == "")
                return;

            //用类别分组

            List<IGrouping<string, Element>> categoryGroups = ElementList.GroupBy(e => e.Category.Name).ToList();

            // One table per category: a header row, then one row per element. ExportToExcel turns
            // each table into a sheet.
            List<List<List<string>>> allDataList = new List<List<List<string>>>();
            List<List<string>> dataList = new List<List<string>>();
            List<string> firstList = new List<string>();//Category:属性名称
            List<string> lineList = new List<string>();//实例：属性值
            // maxCol becomes the column block width that ExportToExcel uses.
            maxColumn = maxCol;

            foreach (IGrouping<string, Element> categoryGroup in categoryGroups)
            {
                firstList = new List<string>();
                dataList = new List<List<string>>();

                // Only the group's first element sets the header. Parameters that only other
                // elements have are not exported; ones the first element has but another lacks
                // become "" for that element.
                Element e = categoryGroup.ElementAt(0);


                // column add
                firstList.Add(categoryGroup.Key);

                // Header names follow the order in which the first element's Parameters are
                // enumerated.
                foreach (Parameter param in e.Parameters)
                {
                    firstList.Add(param.Definition.Name);
                }
                dataList.Add(firstList);

                //value add
                foreach (Element el in categoryGroup)
                {
                    lineList = new List<string>();
                    // The element name fills the column under the category header.
                    lineList.Add(el.Name);

                    foreach (string name in firstList)
                    {
                        // The lookup for the header's category name normally finds no parameter
                        // and is skipped, so each row has as many entries as the header. Any other
                        // missing parameter adds "" to keep later values in line.
                        Parameter p = el.LookupParameter(name);
                        if (p != null)
                        {
                            lineList.Add(ParameterToString(p));
                        }
                        else if (name != categoryGroup.Key)
                        {
                            lineList.Add("");
                        }
                    }
                    dataList.Add(lineList);
                }
                allDataList.Add(dataList);
            }
            // All category tables go into one workbook written to the export path.
            ExportToExcel(allDataList);
        }
        /// <summary>
        ///  element list to excel by category orderly use param in allocate by rule
        /// </summary>
        /// <param name="ElementList"></param>
        /// <param name="maxCol">单工作表最大列数</param>
        public void ElementsToExcelRowByRule_NPOI(List<Element> ElementList, int maxCol)
        {
            // Also returns when ValueList is empty, that is before a DataTableToList call has
            // filled it with parameter names.
            if (ExportExcelFilePath == "" || ValueList.Count == 0)
                return;

            maxColumn = maxCol;

            //用类别分组

            List<IGrouping<string, Element>> categoryGroups = ElementList.GroupBy(e => e.Category.Name).ToList();

            List<List<List<string>>> allDataList = new List<List<List<string>>>();
            List<List<string>> dataList = new List<List<string>>();
            List<string> firstList = new List<string>();//Category:属性名称
            List<string> lineList = new List<string>();//实例：属性值


            foreach (IGrouping<string, Element> categoryGroup in categoryGroups)
            {
                //类名第一列头儿


                firstList = new List<string>();
                dataList = new List<List<string>>();

                // The group's first element decides which ValueList names become columns for the
                // whole category.
                var e = categoryGroup.ElementAt(0);

                // 列头
                firstList.Add(categoryGroup.Key);

                //过滤参数
                foreach (string name in this.ValueList)
                {
                    // Keeps only the ValueList names the first element has, in ValueList order.
                    // Example: ValueList A, B, C with the first element having A and C gives the
                    // header category, A, C.
                    if (e.LookupParameter(name) != null)
                    {
                        firstList.Add(name);
                    }
                }
                dataList.Add(firstList);

                // value add
                foreach (Element el in categoryGroup)
                {
                    lineList = new List<string>();
                    lineList.Add(el.Name);

                    foreach (string name in firstList)
                    {
                        Parameter p = el.LookupParameter(name);
                        if (p != null)
                        {
                            lineList.Add(ParameterToString(p));
                        }
                        else  if (name != categoryGroup.Key)
                        {
                            lineList.Add("");
                        }
                    }
                    dataList.Add(lineList);
                }
                allDataList.Add(dataList);
            }

            // Written by the same block-wise writer as the all-parameter export.
            ExportToExcel(allDataList);
        }
        /// <summary>
        /// 扩展属性
        /// element list to excel by category orderly all property plus extend property
        /// </summary>
        /// <param name="ElementList"></param>
        /// <param name="maxCol">单工作表最大列数</param>
        public void ElementsToExcelRowByOrderExtend_NPOI(List<Element> ElementList, int maxCol)
        {
            // With no path the method returns before grouping, and maxColumn keeps its old value.
            if (ExportExcelFilePath == "")
                return;

            //用类别分组

            List<IGrouping<string, Element>> categoryGroups = ElementList.GroupBy(e => e.Category.Name).ToList();

            List<List<List<string>>> allDataList = new List<List<List<string>>>();
            List<List<string>> dataList = new List<List<string>>();
            List<string> firstList = new List<string>();//Category:属性名称
            List<string> lineList = new List<string>();//实例：属性值
            maxColumn = maxCol;
            foreach (IGrouping<string, Element> categoryGroup in categoryGroups)
            {
                firstList = new List<string>();
                dataList = new List<List<string>>();

                var e = categoryGroup.ElementAt(0);

                // 列头add
                firstList.Add(categoryGroup.Key);

                foreach (Parameter param in e.Parameters)
                {
                    firstList.Add(param.Definition.Name);
                }
                // Counts the category plus built-in parameter names. Example: a category and 20
                // parameters give 21, so header positions from 21 on are database fields.
                int countdefault = firstList.Count; //被写到excel表里内置属性的数量


                // 扩展属性
                if (e.LookupParameter("DataBase") != null && e.LookupParameter("DataTable") != null)
                {
                    // Field names come from the table named by the first element's DataBase and
                    // DataTable values, and are read only when that element has both parameters.
                    List<string> extendFieldsList = GetExtendProperty(e);

                    if (extendFieldsList.Count > 0)
                    {
                        foreach (string field in extendFieldsList)
                        {
                            firstList.Add(field);
                        }
                    }
                }

                dataList.Add(firstList);

                //属性值
                foreach (Element el in categoryGroup)
                {
                    // Queried once per element, even when the group has no extension fields. Null
                    // means no stored row for this element's ID.
                    DataRow rowEx = GetExtendVaule(el);//扩展属性 有可能是null

                    lineList = new List<string>();
                    lineList.Add(el.Name);

                    int i = 0;
                    foreach (string name in firstList)
                    {
                        // Positions at or past countdefault take the same-named column of the
                        // element's latest database row, so that row must have every field name
                        // from the first element's table. With rowEx null they go through the
                        // parameter lookup and add "" unless the element has a parameter of that
                        // name.
                        if (i >= countdefault && rowEx != null)
                        {
                            string strEx = rowEx[name].ToString();
                            lineList.Add(strEx);
                        }
                        else
                        {
                            Parameter p = el.LookupParameter(name);
                            if (p != null)
                            {
                                lineList.Add(ParameterToString(p));
                            }
                            else  if (name != categoryGroup.Key)
                            {
                                lineList.Add("");
                            }
                        }
                        // i counts header positions, with the category at position 0.
                        i++;
                    }

                    dataList.Add(lineList);
                }
                allDataList.Add(dataList);
            }
            ExportToExcel(allDataList);
        }
        /// <summary>
        /// 扩展属性
        ///  element list to excel by category orderly use param in allocate by rule plus extend property
        /// </summary>
        /// <param name="ElementList"></param>
        /// <param name="maxCol">单工作表最大列数</param>
        public void ElementsToExcelRowByRuleExtend_NPOI(List<Element> ElementList, int maxCol)
        {
            // Returns before grouping when there is no path or ValueList has no entries.
            if (ExportExcelFilePath == "" || ValueList.Count == 0)
                return;

            maxColumn = maxCol;

            //用类别分组

            List<IGrouping<string, Element>> categoryGroups = ElementList.GroupBy(e => e.Category.Name).ToList();

            List<List<List<string>>> allDataList = new List<List<List<string>>>();
            List<List<string>> dataList = new List<List<string>>();
            List<string> firstList = new List<string>();//Category:属性名称
            List<string> lineList = new List<string>();//实例：属性值


            foreach (IGrouping<string, Element> categoryGroup in categoryGroups)
            {
                //类名第一列头儿


                firstList = new List<string>();
                dataList = new List<List<string>>();

                var e = categoryGroup.ElementAt(0);

                // 列头
                firstList.Add(categoryGroup.Key);

                //过滤参数
                foreach (string name in this.ValueList)
                {
                    // Built-in columns are the ValueList names the first element has, kept in
                    // ValueList order.
                    if (e.LookupParameter(name) != null)
                    {
                        firstList.Add(name);
                    }
                }

                // Positions from here on in the header are database fields.
                int countdefault = firstList.Count; //被写到excel表里内置属性的数量

                //扩展属性
                if (e.LookupParameter("DataBase") != null && e.LookupParameter("DataTable") != null)
                {
                    List<string> extendFieldsList = GetExtendProperty(e);

                    if (extendFieldsList.Count > 0)
                    {
                        foreach (string namei in extendFieldsList)
                        {
                            // Database fields are kept only when ValueList has the exact same
                            // string, in the order the field list gives them.
                            if (this.ValueList.Exists(s => s == namei))
                            {
                                firstList.Add(namei);
                            }
                        }
                    }
                }

                dataList.Add(firstList);

                // value add
                foreach (Element el in categoryGroup)
                {
                    // Same per-element lookup as the order-based extension export: the latest row
                    // for this element, or null.
                    DataRow rowEx = GetExtendVaule(el);//扩展属性 有可能是null

                    lineList = new List<string>();
                    lineList.Add(el.Name);

                    int i = 0;
                    foreach (string name in firstList)
                    {
                        // With no database row, extension names fall back to the parameter lookup
                        // below.
                        if (i >= countdefault && rowEx != null)
                        {
                            string strEx = rowEx[name].ToString();
                            lineList.Add(strEx);
                        }
                        else
                        {
                            Parameter p = el.LookupParameter(name);
                            if (p != null)
                            {
                                lineList.Add(ParameterToString(p));
                            }
                            else  if (name != categoryGroup.Key)
                            {
                                lineList.Add("");
                            }
                        }
                        i++;
                    }

                    dataList.Add(lineList);
                }
                allDataList.Add(dataList);
            }

            ExportToExcel(allDataList);
        }

        /// <summary>
        /// 按规则参数纵向导出,idMode为2时按最后一列合并相同对象,其ID以','连接
        /// element list to excel by category use param in allocate by rule
        /// </summary>
        /// <param name="ElementList"></param>
        /// <param name="maxCol">单工作表最大列数</param>
        /// <param name="idMode">2为合并ID</param>
        /// <param name="fileMode">2为每个对象单独一个文件</param>
        public void ElementsToExcelColByRule_NPOI(List<Element> ElementList, int maxCol, int idMode,int fileMode)
        {
            // Returns before grouping when there is no path or ValueList has no entries.
            if (ExportExcelFilePath == "" || ValueList.Count == 0)
                return;

            maxColumn = maxCol;

            //用类别分组

            List<IGrouping<string, Element>> categoryGroups = ElementList.GroupBy(e => e.Category.Name).ToList();

            List<List<List<string>>> allDataList = new List<List<List<string>>>();
            List<List<string>> dataList = new List<List<string>>();
            List<string> firstList = new List<string>();//Category:属性名称
            List<string> lineList = new List<string>();//实例：属性值

            foreach (IGrouping<string, Element> categoryGroup in categoryGroups)
            {
                //类名第一列头儿

                firstList = new List<string>();
                dataList = new List<List<string>>();

                var e = categoryGroup.ElementAt(0);

                // 列头
                firstList.Add(categoryGroup.Key);

                //参数
                foreach (string name in this.ValueList)
                {
                    // Unlike the other rule exports, every ValueList name becomes a header whether
                    // or not the first element has it, so all category tables share the same
                    // headers after position 0.
                    firstList.Add(name);
                }

                dataList.Add(firstList);

                // value add
                foreach (Element el in categoryGroup)
                {
                    lineList = new List<string>();
                    // The leading "" stands in the category column; the lookup for the category
                    // header then normally adds nothing.
                    lineList.Add("");


                    foreach (string name in firstList)
                    {
                        Parameter p = el.LookupParameter(name);
                        // "ID" is tested before the parameter, so the element ID is written even
                        // when no parameter carries that name.
                        if (name == "ID")
                        {
                            lineList.Add(el.Id.ToString());
                        }
                        else if (p!=null)
                        {
                            // A header "类型" writes the element's Name instead of the parameter
                            // value, but only when the element has a parameter of that name;
                            // without it the cell is "".
                            if (name == "类型")
                            {
                                lineList.Add(el.Name);
                            }
                            else
                            {
                                string s = ParameterToString(p);
                                // String parameters can give null from ParameterToString, which is
                                // stored as "".
                                if (s == null)
                                {
                                    lineList.Add("");
                                }
                                else
                                {
                                    lineList.Add(s);
                                }
                            }
                        }
                        else  if (name != categoryGroup.Key)
                        {
                            lineList.Add("");
                        }
                    }

                    dataList.Add(lineList);
                }
                allDataList.Add(dataList);
            }

            //合并ID
            if (idMode == 2)
            {
                // For each category, rows sharing the value of their last cell merge into one.
                // Example: two rows ending in "X" with IDs 101 and 205 become one row, the first,
                // whose ID cell reads "101,205"; its other cells are kept and the second row's
                // dropped.
                for (int j = 0; j < allDataList.Count; j++)
                {
                    var sameElements = allDataList[j];
                    List<string> title = new List<string>(sameElements[0].ToArray());
                    int idro = title.FindIndex(s => s == "ID");
                    if (idro == -1)
                    {
                        // Break ends merging for this category and all later ones, which then keep
                        // their rows unmerged.
                        break;
                    }

                    List<List<string>> datetable = new List<List<string>>();
                    datetable.Add(title);
                    // The header is copied into title first, then removed so grouping sees only
                    // element rows.
                    sameElements.RemoveAt(0);

                    // GroupBy keeps groups in order of first appearance and rows in original
                    // order, so the kept row and the first ID come from the earliest element.
                    var group = sameElements.GroupBy(s => s[s.Count - 1]);

                    foreach (var id in group)
                    {
                        List<List<string>> sameList = id.ToList();

                        List<string> l = sameList[0];
                        string ids = l[idro];
                        for (int i = 1; i < sameList.Count; i++)
                        {
                            ids = ids + "," + sameList[i][idro];
                        }
                        l[idro] = ids;

                        // The merged table holds the header, then one row per distinct last-cell
                        // value.
                        datetable.Add(l);
                    }

                    allDataList[j] = datetable;


                }
            }

            //写文件格式
            switch(fileMode)
            {
                // 2 writes one file per record; any other value writes one workbook with
                // properties as rows.
                case 2://每个对象一个文件
                    ExportToExcelByFile(allDataList);
                    break;

                default:
                    ExportToExcelByColumn_Sub(allDataList);
                    break;
            }

        }






        #endregion

        #region ExportElementToExcel
        /// <summary>
        /// 常规写法
        /// </summary>
        /// <param name="allDataList"></param>
        /// <returns></returns>
        private void ExportToExcel(List<List<List<string>>> allDataList)
        {
            // Always an .xls (HSSF) workbook, whatever the path's extension.
            IWorkbook workbook = new HSSFWorkbook();

            int rowIndex = 0;
            int colIndex = 0;

            try
            {
                foreach (List<List<string>> dataList in allDataList)
                {
                    // Column count comes from the header; every row is read up to that count, so
                    // each must be at least as long.
                    int col = dataList[0].Count;//列属性 加1
                    //超出单工作表最大列数时分块向下写
                    // For example, maxColumn 3 and 3 columns give sheetColumn 0, one block; 4 columns
                    // give 1, two blocks.
                    int sheetColumn = (col - 1) / maxColumn;

                    // One sheet per category, named by the category from the header's first cell.
                    ISheet sheet = workbook.CreateSheet(dataList[0][0]);

                    rowIndex = 0;
                    // Header positions are written in blocks of maxColumn, stacked down the same
                    // sheet.
                    for (int i = 0; i <= sheetColumn; i++)
                    {
                        if (i > 0)
                        {
                            // Each block after the first starts after one blank row.
                            sheet.CreateRow(rowIndex);//空一行
                            rowIndex++;
                        }
                        foreach (List<string> list in dataList)
                        {
                            IRow row1 = sheet.CreateRow(rowIndex);
                            colIndex = 0;
                            if (i != 0)
                            {
                                // Later blocks repeat position 0 first: the category in the header
                                // row, the element name or "" in element rows, so rows stay
                                // identifiable.
                                row1.CreateCell(colIndex).SetCellValue(list[0]);
                                colIndex++;
                            }
                            for (int j = i * maxColumn; j < (i + 1) * maxColumn && j < col; j++)
                            {
                                row1.CreateCell(colIndex).SetCellValue(list[j]);
                                colIndex++;
                            }
                            rowIndex++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // FileMode.Create replaces any existing file at the export path.
            FileStream fileStream = new FileStream(this.ExportExcelFilePath, FileMode.Create);
            workbook.Write(fileStream);
            fileStream.Close();
        }

        /// <summary>
        /// Writes each category with rows and columns swapped: header position i, from 1, becomes
        /// sheet row i-1, and record j becomes column j, so column 0 holds property names and every
        /// following column one element.
        /// </summary>
        private void ExportToExcelByColumn_Sub(List<List<List<string>>> allDataList)
        {
            // A sheet takes 250 records, counting the header record. Later sheets add a name
            // column and use at most 251 columns, under the 256-column limit of the .xls format.
            int maxRcont = 250;//单工作表最大列数
            IWorkbook workbook = new HSSFWorkbook();

          

            try
            {
                foreach (List<List<string>> dataList in allDataList)
                {
                    int col = dataList[0].Count;//列属性 加1
                    int row = dataList.Count;
                    // For example, 600 records give sheetRow 2. That makes three sheets named
                    // category + "0", "1" and "2". 250 records give 0, one sheet named by the category.
                    int sheetRow = (row - 1) / maxRcont;


                    if (sheetRow == 0)//小于单工作表最大行数
                    {
                        ISheet sheet = workbook.CreateSheet(dataList[0][0]);
                        // Position 0 is skipped, as it holds the category in the header and "" or
                        // an element name in the rows.
                        for (int i = 1; i < col; i++)//第0行是类名
                        {
                            IRow row1 = sheet.CreateRow(i - 1);//从1 开始
                            for (int j = 0; j < row; j++)
                            {
                                row1.CreateCell(j).SetCellValue(dataList[j][i]);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= sheetRow; i++)
                        {
                            // With more than 250 records, sheets are named by the category plus
                            // block number: "0", then "1" and so on.
                            ISheet sheet = workbook.CreateSheet(dataList[0][0] + i);
                            int j = 1;
                            while (j < col)
                            {
                                if (i == 0)
                                {
                                    IRow row1 = sheet.CreateRow(j - 1);//从1 开始
                                    // The first sheet takes records 0 to 249 in columns 0 to 249,
                                    // with the header record in column 0.
                                    for (int k = i * maxRcont; k < (i + 1) * maxRcont && k < row; k++)
                                    {
                                        row1.CreateCell(k % maxRcont).SetCellValue(dataList[k][j]);
                                    }
                                }
                                else
                                {
                                    IRow row1 = sheet.CreateRow(j - 1);//从1 开始
                                    // Later sheets repeat the property name in column 0, so
                                    // records i*250 .. i*250+249 land in cells 1..250.
                                    row1.CreateCell(0).SetCellValue(dataList[0][j]);

                                    for (int k = i * maxRcont; k < (i + 1) * maxRcont && k < row; k++)
                                    {
                                        row1.CreateCell(k % maxRcont + 1).SetCellValue(dataList[k][j]);
                                    }
                                }
                                
                                j++;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // FileMode.Create replaces any existing file at the export path.
            FileStream fileStream = new FileStream(this.ExportExcelFilePath, FileMode.Create);
            workbook.Write(fileStream);
            fileStream.Close();
        }

        /// <summary>
        /// Writes one .xls workbook per element record, each with one sheet: property names in
        /// column 0 and values in column 1, one row per header position from 1.
        /// </summary>
        private void ExportToExcelByFile(List<List<List<string>>> allDataList)
        {
            foreach (List<List<string>> dataList in allDataList)
            {
                //调整相同对象
                int idco = dataList[0].FindIndex(s => s == "ID");
                // A category without an "ID" header produces no files.
                if (idco == -1)
                {
                    continue;
                }


                // Example: category Doors and a merged ID "312,415" give a file named Doors312
                // with the export path's extension, in the export path's folder.
                string path = Path.GetDirectoryName(ExportExcelFilePath);
                string ext = Path.GetExtension(ExportExcelFilePath);


                int col = dataList[0].Count;//列属性 加1
                int row = dataList.Count;

                // j starts at 1 because record 0 is the header.
                for (int j = 1; j < row; j++)
                {
                    IWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet(dataList[0][0]);

                    for (int i = 1; i < col; i++)
                    {
                        IRow row1 = sheet.CreateRow(i - 1);
                        row1.CreateCell(0).SetCellValue(dataList[0][i]);
                        row1.CreateCell(1).SetCellValue(dataList[j][i]);

                    }


                    string id = dataList[j][idco];

                    string[] ids = id.Split(',');
                    id = ids[0];
                    // Records sharing category and first ID get the same name, and the later file
                    // replaces the earlier one through FileMode.Create.
                    string name = path + "\\" + dataList[0][0]  + id + ext;
                    FileStream fileStream = new FileStream(name, FileMode.Create);

                    workbook.Write(fileStream);
                    fileStream.Close();
                }
            }
          
        }
        #endregion

        /// <summary>
        /// parameter to string
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string ParameterToString(Parameter param)
        {
            // "none" is returned for a null parameter and for any storage type the switch does not
            // list.
            string paramValue = "none";

            if (param == null)
                return paramValue;

            StorageType paramStorageType = param.StorageType;
            switch (paramStorageType)
            {
                case StorageType.Double:
                    // The number from AsDouble is written as it comes, with no conversion or
                    // rounding here, and formatted by the current culture.
                    paramValue = param.AsDouble().ToString();
                    break;
                case StorageType.ElementId:
                    // ElementId parameters give the integer value of the ID they point to.
                    paramValue = param.AsElementId().IntegerValue.ToString();
                    break;
                case StorageType.Integer:
                    paramValue = param.AsInteger().ToString();
                    break;
                case StorageType.String:
                    // AsString can give null, which is then returned as is.
                    string t = param.AsString();
                    paramValue = t; 
                    break;
            }
            return paramValue;
        }
        public List<String> GetDefaultValue(Element ei)
        {
            // Returns a new empty list whatever the element; the element is not read.
            List<String> l = new List<String>();
            return l;
        }
        public List<String> GetExtendProperty(Element ei)
        {
            // Database and table come from values stored on the element under the keys "DataBase"
            // and "DataTable"; the database value goes straight into the ACE OLE DB connection
            // string as Data Source.
            string database = DataStoreUtil.RetriveDataFromElementSP(ei, "DataBase");
            string tableName = DataStoreUtil.RetriveDataFromElementSP(ei, "DataTable");


            DataBaseLayer dbaccess = new DataBaseLayer(@"Provider=Microsoft.ACE.OleDb.12.0;Data Source=" + database, "Access");
            List<string> fieldList = dbaccess.GetTableFieldNameListAccess(tableName);

            return fieldList;
        }

        public DataRow GetExtendVaule(Element ei)
        {
            string database = DataStoreUtil.RetriveDataFromElementSP(ei, "DataBase");
            string tableName = DataStoreUtil.RetriveDataFromElementSP(ei, "DataTable");


            DataBaseLayer dbaccess = new DataBaseLayer(@"Provider=Microsoft.ACE.OleDb.12.0;Data Source=" + database, "Access");
            // Doubling "]" keeps a table name inside the square brackets from ending the bracketed
            // identifier early; a null name is left as null.
            string safeTableName = tableName == null ? tableName : tableName.Replace("]", "]]");
            // RevitID is compared as text with the element ID, and rows sort by UpdateTime
            // ascending, so the last row has the newest UpdateTime.
            string sql = "select * from [" + safeTableName + "]" + " where RevitID = '" + ei.Id.ToString() + "' order by UpdateTime";
            DataTable dt = dbaccess.ExecuteQuery(sql);
            DataRow dr = null;
            // Null when the query gives no table or no rows; the extension exports then fall back
            // to parameter lookups.
            if (dt != null && dt.Rows.Count > 0)
            {
                dr = dt.AsEnumerable().Last();
            }

            return dr;
        }


        public static void TxtWrite(string path, String data)
        {
            // FileMode.Create makes or replaces the file, and the whole string is written with
            // StreamWriter's default UTF-8 encoding.
            FileStream fs = new FileStream(path,FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            //开始写入
            sw.Write(data);
            //清空缓冲区
            sw.Flush();
            // Flushing first makes sure buffered text reaches the file before the writer and
            // stream are closed.
            sw.Close();
            fs.Close();
        }
    }


}
