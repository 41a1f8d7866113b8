/*
 * Drives the room command's form, whose tree lists each room with the elements placed in it and
 * whose double-click selects them in the model. Then exports a large model through
 * ElementsToExcelColByRule_NPOI using a rule workbook. The fourth field of a model line names the
 * room an element belongs to, and rooms carry their number as 编号.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NPOI.SS.UserModel;
using UIButtonDemo.SystemFramework.Excel;
using Xunit;

namespace UIButtonDemo.Tests
{
    public class RoomTests
    {
        [Fact]
        public void RoomTreeListsEachRoomWithItsComponentsAndDoubleClickSelectsThem()
        {
            // M1 and 桌 sit in room 102 and C1 in room 101; 柜 and W1 have no room and appear
            // nowhere in the tree.
            ExternalCommandData data = Model.Open(
                "FamilyInstance|门|M1|102",
                "Room|房间|101||编号=101",
                "Room|房间|102||编号=102",
                "FamilyInstance|窗|C1|101",
                "FamilyInstance|家具|桌|102",
                "FamilyInstance|家具|柜|",
                "HostObject|墙|W1|");
            // The double-click handler is private, so it is called through reflection with the
            // tree as sender.
            MethodInfo doubleClick = typeof(FormRoom).GetMethod("treeViewRoom_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Result result = Model.RunWithForm<FormRoom>(data, "UIButtonDemo.date8", form =>
            {
                TreeView tree = form.Find<TreeView>("treeViewRoom");
                Assert.Equal(new[] { "101:C1", "102:M1,桌" }, tree.Nodes.Cast<TreeNode>()
                    .Select(n => n.Text + ":" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text))));
                // A component node selects just that element, and the label lists it with a
                // trailing newline.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                doubleClick.Invoke(form, new object[] { tree, EventArgs.Empty });
                Assert.Equal("C1\n", form.Find<Label>("lbSelected").Text);
                // A room node selects the room and then its components, in tree order.
                tree.SelectedNode = tree.Nodes[1];
                doubleClick.Invoke(form, new object[] { tree, EventArgs.Empty });
                Assert.Equal("102\nM1\n桌\n", form.Find<Label>("lbSelected").Text);

                // Export without a rule: a message box, not the save dialog.
                string shown = null;
                // Records the type name of any other form shown and closes it so that PerformClick
                // returns.
                EventHandler close = (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => { shown = f.GetType().Name; f.Close(); });
                Application.Idle += close;
                form.Find<Button>("btnExport").PerformClick();
                Application.Idle -= close;
                Assert.Equal("MessageBoxForm", shown);
            });
            Assert.Equal(Result.Succeeded, result);
            // The selection left by the last double-click: room 102, then M1 and 桌, in that order.
            Assert.Equal(new[] { "102", "M1", "桌" }.Select(n => data.Named(n).Id.IntegerValue),
                data.Application.ActiveUIDocument.Selection.GetElementIds().Select(id => id.IntegerValue));
        }

        [Fact]
        public void RuleExportWritesEveryElementOfALargeCategoryOnce()
        {
            ExternalCommandData data = Model.Open(Enumerable.Range(0, 300).Select(i => "FamilyInstance|门|M" + i + "||类型=单扇门|宽度=" + i)
                .Concat(Enumerable.Range(0, 249).Select(i => "HostObject|墙|W" + i + "||类型=常规|厚度=200")).ToArray());
            // A rule workbook with ID, 类型 and 宽度 down column 0. Reading one column without a
            // header and then calling ByColumn turns it into ValueList.
            ExcelOP excel = new ExcelOP(Model.Workbook(".xls", new[] { new[] { "ID" }, new[] { "类型" }, new[] { "宽度" } }), "");
            excel.ExcelToDataTable_NPOI(false, 1, 0);
            excel.DataTableToListByColumn();
            // Set after reading, because the constructor was given only the import path.
            excel.ExportExcelFilePath = Model.TempFile(".xls");
            excel.ElementsToExcelColByRule_NPOI(new FilteredElementCollector(data.Doc()).ToList(), 50, 0, 1);

            IWorkbook book = Model.Read(excel.ExportExcelFilePath);
            // 300 doors do not fit in one .xls sheet, which holds at most 256 columns, so they are
            // split over 门0 and 门1. The 249 walls plus the label column fit in one sheet named 墙.
            Assert.Equal(new[] { "门0", "门1", "墙" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)));
            ISheet wall = book.GetSheet("墙");
            Assert.Equal(new[] { "ID", data.Named("W0").Id.ToString() }, wall.Row(0).Take(2));
            // Under 类型, row 1 holds element names: W0 right after the label and W248 at column
            // 249.
            Assert.Equal(new[] { "类型", "W0", "W248" }, wall.Row(1).Where((v, i) => i < 2 || i == 249));
            Assert.Equal(250, wall.Row(1).Length);
            // Walls have no 宽度, so those cells are "".
            Assert.Equal(new[] { "宽度", "" }, wall.Row(2).Take(2));
            Assert.Equal("宽度", book.GetSheet("门1").Cell(2, 0));
            // Across the two door sheets, which both carry the 宽度 label, each door's width appears
            // exactly once, in model order.
            Assert.Equal(Enumerable.Range(0, 300).Select(i => i.ToString()),
                book.GetSheet("门0").Row(2).Skip(1).Concat(book.GetSheet("门1").Row(2).Skip(1)));
        }
    }
}
