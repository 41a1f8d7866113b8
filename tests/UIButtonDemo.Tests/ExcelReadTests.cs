/*
 * Checks the import side of ExcelOP. Workbooks written by Model.Workbook are read into ExcelData
 * (the first sheet) and ExcelDatas (the sheets that qualify), then turned into name and value
 * lists or refilled from lists. The list methods work on what the last read produced, so each is
 * called only after ExcelToDataTable_NPOI. Limits of 0 for rows and columns mean no limit
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UIButtonDemo.SystemFramework.Excel;
using Xunit;

namespace UIButtonDemo.Tests
{
    public class ExcelReadTests
    {
        /// <summary>
        /// The given path is the import path; the export path stays empty.
        /// </summary>
        static ExcelOP Read(string path, bool firstIsCol, int maxReadCol, int maxReadRow)
        {
            ExcelOP excel = new ExcelOP(path, "");
            // A message box shown for a read error is closed when idle; the table then stays empty.
            EventHandler close = (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
            // The handler is removed right after the read so it cannot close forms opened by later
            // tests.
            Application.Idle += close;
            excel.ExcelToDataTable_NPOI(firstIsCol, maxReadCol, maxReadRow);
            Application.Idle -= close;
            return excel;
        }

        static string[] Columns(DataTable table) { return table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray(); }

        static string[][] Rows(DataTable table)
        {
            // Passes each value through ToString so that cells compare as plain strings.
            return table.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v.ToString()).ToArray()).ToArray();
        }

        [Fact]
        public void ReadsXlsWithHeaderAndXlsxWithIndexNamedColumnsSkippingMissingRows()
        {
            // Index 2 is null, so the sheet has no row 2. The table keeps only rows that exist,
            // and M2's blank 宽度 still becomes "".
            string[][] sheet = { new[] { "名称", "宽度" }, new[] { "M1", "900" }, null, new[] { "M2", "" } };
            ExcelOP xls = Read(Model.Workbook(".xls", sheet), true, 0, 0);
            Assert.Equal(new[] { "名称", "宽度" }, Columns(xls.ExcelData));
            Assert.Equal(new[] { new[] { "M1", "900" }, new[] { "M2", "" } }, Rows(xls.ExcelData));

            // With firstIsCol false, the header row stays as data and columns are named by index,
            // "0" and "1"; .xlsx reads the same way as .xls.
            ExcelOP xlsx = Read(Model.Workbook(".xlsx", sheet), false, 0, 0);
            Assert.Equal(new[] { "0", "1" }, Columns(xlsx.ExcelData));
            Assert.Equal(new[] { new[] { "名称", "宽度" }, new[] { "M1", "900" }, new[] { "M2", "" } }, Rows(xlsx.ExcelData));

            // Row 0 has blanks at columns 0 and 2, and 宽度 appears twice.
            string[][] odd = { new[] { "", "名称", "", "宽度", "宽度" }, new[] { "a", "M1", "x", "900", "1000" } };
            ExcelOP header = Read(Model.Workbook(".xls", odd), true, 0, 0);
            // Blank or repeated headers get ColumnN names, numbered in the order they are met:
            // Column1, Column2, then Column3 for the second 宽度.
            Assert.Equal(new[] { "Column1", "名称", "Column2", "宽度", "Column3" }, Columns(header.ExcelData));
            Assert.Equal(new[] { odd[1] }, Rows(header.ExcelData));
            // maxReadCol 1 keeps only column 0. That cell is blank in row 0, so it reads as "".
            ExcelOP rule = Read(Model.Workbook(".xls", odd), false, 1, 0);
            Assert.Equal(new[] { new[] { "" }, new[] { "a" } }, Rows(rule.ExcelData));
        }

        [Fact]
        public void LimitsColumnsAndRowsAndReadsEverySheetWithARowZero()
        {
            // Three sheets: the second has no row 0, only "x" in row 1, and the third holds "s3".
            string path = Model.Workbook(".xls",
                new[] { new[] { "a", "b", "c" }, new[] { "1", "2", "3" }, new[] { "4", "5", "6" }, new[] { "7", "8", "9" } },
                new[] { null, new[] { "x" } },
                new[] { new[] { "s3" } });
            // Limits of 2 cut the first sheet to its first two rows and first two columns.
            ExcelOP excel = Read(path, false, 2, 2);
            Assert.Equal(new[] { new[] { "a", "b" }, new[] { "1", "2" } }, Rows(excel.ExcelData));
            // The sheet without a row 0 is skipped, so ExcelDatas holds the first and third
            // sheets, and its first entry matches ExcelData.
            Assert.Equal(2, excel.ExcelDatas.Count);
            Assert.Equal(Rows(excel.ExcelData), Rows(excel.ExcelDatas[0]));
            Assert.Equal(new[] { new[] { "s3" } }, Rows(excel.ExcelDatas[1]));
        }

        [Fact]
        public void EmptyImportPathReadsNothing()
        {
            // With no import path, no list of sheets is made, and ExcelData is an empty table
            // rather than null.
            ExcelOP excel = new ExcelOP();
            excel.ExcelToDataTable_NPOI(true, 0, 0);
            Assert.Null(excel.ExcelDatas);
            Assert.Empty(excel.ExcelData.Columns);
        }

        [Fact]
        public void ListsFromTheFirstRowTheFirstColumnOrTwoColumns()
        {
            // Read without a header, so row 0 (ID, 编码, x) counts as data.
            ExcelOP excel = Read(Model.Workbook(".xls", new[] { new[] { "ID", "编码", "x" }, new[] { "类型", "B1", "y" } }), false, 0, 0);
            // ByRow fills both lists from the first table row.
            excel.DataTableToListByRow();
            Assert.Equal(new[] { "ID", "编码", "x" }, excel.NameList);
            Assert.Equal(excel.NameList, excel.ValueList);
            // ByColumn fills both lists from column 0. ByTwoColumn takes names from column 0 and
            // values from column 1, ignoring x and y.
            excel.DataTableToListByColumn();
            Assert.Equal(new[] { "ID", "类型" }, excel.NameList);
            Assert.Equal(excel.NameList, excel.ValueList);
            excel.DataTableToListByTwoColumn();
            Assert.Equal(new[] { "ID", "类型" }, excel.NameList);
            Assert.Equal(new[] { "编码", "B1" }, excel.ValueList);

            // With firstIsCol true, the only row became the column names and no data row is left,
            // so NameList is empty.
            ExcelOP headerOnly = Read(Model.Workbook(".xls", new[] { new[] { "ID", "编码" } }), true, 0, 0);
            headerOnly.DataTableToListByRow();
            Assert.Empty(headerOnly.NameList);
        }

        [Fact]
        public void ByColumnsTakesTheChosenSheetOrFallsBackToTheFirst()
        {
            ExcelOP excel = Read(Model.Workbook(".xls",
                new[] { new[] { "n1", "a", "b" }, new[] { "n2", "c", "d" } },
                new[] { new[] { "m1", "e" } }), false, 0, 0);
            // The columns after the first, each as a list read top to bottom.
            List<List<string>> first = new List<List<string>> { new List<string> { "a", "c" }, new List<string> { "b", "d" } };
            // With no index, names come from column 0 of the first sheet, and ValuesList and
            // ValuesCheckList get equal content.
            excel.DataTableToListByColumns();
            Assert.Equal(new[] { "n1", "n2" }, excel.NameList);
            Assert.Equal(first, excel.ValuesList);
            Assert.Equal(first, excel.ValuesCheckList);
            // Index 1 picks the second sheet that was read.
            excel.DataTableToListByColumns(1);
            Assert.Equal(new[] { "m1" }, excel.NameList);
            Assert.Equal(new[] { new List<string> { "e" } }, excel.ValuesList);
            // Both 0 and 2 give the first sheet's lists; 2 lies past the two sheets that were
            // read.
            foreach (int outside in new[] { 0, 2 })
            {
                excel.DataTableToListByColumns(outside);
                Assert.Equal(new[] { "n1", "n2" }, excel.NameList);
                Assert.Equal(first, excel.ValuesList);
            }
        }

        [Fact]
        public void ListToDataTableFillsTheColumnsAfterTheFirst()
        {
            // Only the first column is kept; the dashes are replaced.
            ExcelOP excel = Read(Model.Workbook(".xls", new[] { new[] { "门", "-", "-" }, new[] { "窗", "-", "-" } }), false, 0, 0);
            // Each inner list fills one column after the first, top to bottom: the first list
            // becomes column 1 and the second becomes column 2.
            excel.ListToDataTable(new List<string> { "门", "窗" },
                new List<List<string>> { new List<string> { "1", "2" }, new List<string> { "a", "b" } });
            Assert.Equal(new[] { new[] { "门", "1", "a" }, new[] { "窗", "2", "b" } }, Rows(excel.ExcelData));
        }
    }
}
