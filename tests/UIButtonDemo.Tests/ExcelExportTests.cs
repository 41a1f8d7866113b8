/*
 * Checks the export side of ExcelOP, plus one ElementUtil lookup, against models that
 * RevitHost.Program builds from text lines. Each exported .xls is read back with Model.Read and
 * compared cell by cell. Every test opens its own model and writes into its own temporary folder,
 * so nothing carries over between tests. The four export layouts are covered: all parameters per
 * element, headers taken from a category's first element, rule-filtered rows, and rule-driven
 * columns that can merge elements and split into one workbook each. The last two tests cover
 * parameter text, text file writing and the listing of linked models.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NPOI.SS.UserModel;
using UIButtonDemo.SystemFramework.Excel;
using Xunit;

namespace UIButtonDemo.Tests
{
    public class ExcelExportTests
    {
        /// <summary>
        /// Model lines for two doors and a wall. M1 is the first door, so layouts that take headers
        /// from the first element use its 类型, 宽度 and 高度, and M2's 材质 never becomes a header.
        /// </summary>
        static readonly string[] Doors =
        {
            "FamilyInstance|门|M1||类型=单扇门|宽度=900|高度=2100",
            "FamilyInstance|门|M2||宽度=1200|材质=木",
            "HostObject|墙|W1||厚度=200",
        };

        /// <summary>
        /// Returns every element of the opened document in collector order, which matches the order
        /// of the model lines; the exported rows and columns follow that order.
        /// </summary>
        static List<Element> Elements(ExternalCommandData data) { return new FilteredElementCollector(data.Doc()).ToList(); }

        [Fact]
        public void ElementsToExcelWritesThreeRowsAnElementAndWrapsPastColumn254()
        {
            // The wall comes first. The door carries 300 parameters, p0=0 through p299=299, which
            // is more than one .xls row can hold next to the name column.
            ExternalCommandData data = Model.Open("HostObject|墙|W1||厚度=200",
                "FamilyInstance|门|M1||" + string.Join("|", Enumerable.Range(0, 300).Select(i => "p" + i + "=" + i)));
            ExcelOP excel = new ExcelOP("", Model.TempFile(".xls"));
            excel.ElementsToExcel_NPOI(Elements(data));

            // Each element gets a header row (category, then parameter names), a value row (name,
            // then values) and then an empty row, so the wall fills rows 0 to 2.
            ISheet sheet = Model.Read(excel.ExportExcelFilePath).GetSheetAt(0);
            Assert.Equal(new[] { "墙", "厚度" }, sheet.Row(0));
            Assert.Equal(new[] { "W1", "200" }, sheet.Row(1));
            Assert.Empty(sheet.Row(2));
            // The door header holds 门 plus p0..p253, 255 cells in all. The remaining 46 names,
            // p254 to p299, wrap to row 5 starting at column 0 with no name cell, and their values
            // go in row 6, with no empty row between the two pairs.
            Assert.Equal(new[] { "门", "p0" }, sheet.Row(3).Take(2));
            Assert.Equal(255, sheet.Row(3).Length);
            Assert.Equal("253", sheet.Cell(4, 254));
            Assert.Equal(46, sheet.Row(5).Length);
            Assert.Equal(new[] { "p254", "p299" }, new[] { sheet.Cell(5, 0), sheet.Cell(5, 45) });
            Assert.Equal(new[] { "254", "299" }, new[] { sheet.Cell(6, 0), sheet.Cell(6, 45) });
        }

        [Fact]
        public void RowByOrderTakesHeadersFromTheFirstElementInBlocksOfMaxCol()
        {
            ExcelOP excel = new ExcelOP("", Model.TempFile(".xls"));
            // maxCol 3 counts the name column, so each block carries two parameters. M1's 类型 and
            // 宽度 fill rows 0 to 2, row 3 is empty, and 高度 alone fills rows 4 to 6. M2 gets ""
            // wherever it lacks a header's parameter, and each category goes to a sheet named
            // after it.
            excel.ElementsToExcelRowByOrder_NPOI(Elements(Model.Open(Doors.Concat(new[] { "FamilyInstance|窗|C1||类型=推拉窗|宽度=1500" }).ToArray())), 3);

            IWorkbook book = Model.Read(excel.ExportExcelFilePath);
            ISheet doors = book.GetSheet("门");
            Assert.Equal(new[] { "门", "类型", "宽度" }, doors.Row(0));
            Assert.Equal(new[] { "M1", "单扇门", "900" }, doors.Row(1));
            Assert.Equal(new[] { "M2", "", "1200" }, doors.Row(2));
            Assert.Empty(doors.Row(3));
            Assert.Equal(new[] { "门", "高度" }, doors.Row(4));
            Assert.Equal(new[] { "M1", "2100" }, doors.Row(5));
            Assert.Equal(new[] { "M2", "" }, doors.Row(6));
            Assert.Equal(new[] { "W1", "200" }, book.GetSheet("墙").Row(1));
            ISheet windows = book.GetSheet("窗");
            Assert.Equal(new[] { "C1", "推拉窗", "1500" }, windows.Row(1));
            // The window sheet has a single block and LastRowNum is 1, so no empty row follows the
            // last block.
            Assert.Equal(1, windows.LastRowNum);
        }

        [Fact]
        public void RowByRuleKeepsTheRuleNamesThatTheFirstElementHas()
        {
            ExcelOP excel = new ExcelOP("", Model.TempFile(".xls"));
            // Of the three rule names, the door header keeps only 高度, the one M1 has. 材质 is
            // dropped even though M2 has it, and the wall keeps 厚度.
            excel.ValueList = new List<string> { "高度", "材质", "厚度" };
            excel.ElementsToExcelRowByRule_NPOI(Elements(Model.Open(Doors)), 255);

            IWorkbook book = Model.Read(excel.ExportExcelFilePath);
            ISheet doors = book.GetSheet("门");
            Assert.Equal(new[] { "门", "高度" }, doors.Row(0));
            Assert.Equal(new[] { "M1", "2100" }, doors.Row(1));
            Assert.Equal(new[] { "M2", "" }, doors.Row(2));
            Assert.Equal(new[] { "墙", "厚度" }, book.GetSheet("墙").Row(0));
        }

        [Fact]
        public void ColByRuleMergesByTheLastColumnAndWritesAFileAnObject()
        {
            // M1 and M2 share 编码 D1, while M3 has D2 and no 类型.
            ExternalCommandData data = Model.Open("FamilyInstance|门|M1||类型=单扇门|编码=D1", "FamilyInstance|门|M2||类型=单扇门|编码=D1",
                "FamilyInstance|门|M3||编码=D2");
            // Element ids as text, which is how the ID row shows them.
            string[] ids = new[] { "M1", "M2", "M3" }.Select(n => data.Named(n).Id.ToString()).ToArray();
            ExcelOP excel = new ExcelOP("", Model.TempFile(".xls"));
            excel.ValueList = new List<string> { "ID", "类型", "编码" };
            // ValueList gives one row per rule. M1 and M2 are equal in 编码, the last rule, so they
            // share one column whose ID cell joins their ids with a comma; M3 gets its own column.
            // Row 1 shows M1's name under 类型 and "" for M3, which lacks that parameter.
            excel.ElementsToExcelColByRule_NPOI(Elements(data), 50, 2, 1);

            ISheet sheet = Model.Read(excel.ExportExcelFilePath).GetSheet("门");
            Assert.Equal(new[] { "ID", ids[0] + "," + ids[1], ids[2] }, sheet.Row(0));
            Assert.Equal(new[] { "类型", "M1", "" }, sheet.Row(1));
            Assert.Equal(new[] { "编码", "D1", "D2" }, sheet.Row(2));

            // With a last argument of 2, each merged column goes to its own workbook in the export
            // folder. The workbook is named after the category and the first id in that column.
            excel.ElementsToExcelColByRule_NPOI(Elements(data), 50, 2, 2);
            string folder = Path.GetDirectoryName(excel.ExportExcelFilePath);
            ISheet first = Model.Read(Path.Combine(folder, "门" + ids[0] + ".xls")).GetSheet("门");
            Assert.Equal(new[] { "ID", ids[0] + "," + ids[1] }, first.Row(0));
            Assert.Equal(new[] { "编码", "D1" }, first.Row(2));
            Assert.Equal(new[] { "编码", "D2" }, Model.Read(Path.Combine(folder, "门" + ids[2] + ".xls")).GetSheet("门").Row(2));
        }

        [Fact]
        public void ParameterToStringForEachStorageTypeAndTxtWrite()
        {
            Element door = Model.Open("FamilyInstance|门|M1||类型=单扇门|宽度=900|面积=2.5").Named("M1");
            door.AddParameter("标高", new ElementId(7));
            // The four parameters, the last holding ElementId 7, are turned into text in the order
            // they were added, and null gives "none".
            Assert.Equal(new[] { "单扇门", "900", "2.5", "7" }, door.Parameters.Select(ExcelOP.ParameterToString));
            Assert.Equal("none", ExcelOP.ParameterToString(null));

            string path = Model.TempFile(".txt");
            // The longer first text is overwritten rather than appended to or left as a tail, and
            // the file reads back as UTF-8.
            ExcelOP.TxtWrite(path, "一段更长的旧内容");
            ExcelOP.TxtWrite(path, "房间统计");
            Assert.Equal("房间统计", File.ReadAllText(path, Encoding.UTF8));
        }

        [Fact]
        public void ListLinkedElementsTakesLinkInstancesOfDocumentsWithAnActiveView()
        {
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            // A holds a link instance, a link type and a door, and only the instance may be
            // listed; B holds one instance.
            RevitHost.Program.Open(app, new[] { "Instance|RVT 链接|A.rvt|", "RevitLinkType|RVT 链接|A 类型|", "FamilyInstance|门|M1|" });
            RevitHost.Program.Open(app, new[] { "Instance|RVT 链接|B.rvt|" });
            // C has no active view, so its link instance is left out, leaving A and B in the order
            // they were opened.
            RevitHost.Program.Open(app, new[] { "Instance|RVT 链接|C.rvt|" }).ActiveView = null;
            Assert.Equal(new[] { "A.rvt", "B.rvt" }, ElementUtil.ListLinkedElements(app).Select(e => e.Name));
        }
    }
}
