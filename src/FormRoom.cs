/*
 * A room browser dialog. It lists rooms with their components in a tree, selects a node and its
 * children in Revit on double-click, and exports them to an .xls file using an Excel rule. The
 * rule must be loaded with the rule button before exporting: that button builds an ExcelOP from
 * the chosen file and previews it. The export then writes the selected elements with a column
 * limit per row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UIButtonDemo.SystemFramework.Excel;
using UIButtonDemo.UIButtonDemo;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace UIButtonDemo
{
    public partial class FormRoom : Form
    {
        /// <summary>
        /// The order matters: each non-room element is placed under the nearest room before it in
        /// the list.
        /// </summary>
        public List<Element> roomData;
        /// <summary>
        /// Only the two-argument constructor sets this field. The double-click handler reads it to
        /// select elements in Revit.
        /// </summary>
        ExternalCommandData externalCommandData;
        /// <summary>
        /// Replaced whenever a rule file is chosen. The export checks its ValueList before writing.
        /// </summary>
        public ExcelOP excelExport;
        /// <summary>
        /// Set when the rule preview is confirmed, and cleared again by the export in the rule
        /// branch.
        /// </summary>
        Boolean exportRule;
        /// <summary>
        /// Only builds the controls; the data fields stay unset.
        /// </summary>
        public FormRoom()
        {
            InitializeComponent();
        }
        public FormRoom(List<Element> RD)
        {
            InitializeComponent();
            roomData = RD;
            exportRule = false;
            excelExport = new ExcelOP("", "");
            // The default column limit per row, used when the box is empty or does not parse.
            tbMaxNum.Text = "50";
        }
        public FormRoom(ExternalCommandData ECD, List<Element> RD)
        {
            InitializeComponent();
            roomData = RD;
            externalCommandData = ECD;
            exportRule = false;
            excelExport = new ExcelOP("", "");
            tbMaxNum.Text = "50";
        }

        private void FormRoom_Load(object sender, EventArgs e)
        {
            // Starts as a detached node, so components listed before the first room get a parent
            // but never appear. Trace: [Room A, Door, Window, Room B, Chair] gives A holding Door
            // and Window, and B holding Chair.
            TreeNode groupNode = new TreeNode();
            foreach (var item in roomData)
            {
                // Rooms are recognized by the category's display name matching this literal.
                if (item.Category.Name == "房间")
                {
                    groupNode = new TreeNode();
                    groupNode.Name = item.Name;
                    groupNode.Text = item.Name;
                    groupNode.Tag = item;
                    this.treeViewRoom.Nodes.Add(groupNode);
                }
                else
                {
                    TreeNode familyTypeNode = new TreeNode();
                    familyTypeNode.Name = item.Name;
                    familyTypeNode.Text = item.Name;
                    familyTypeNode.Tag = item;
                    groupNode.Nodes.Add(familyTypeNode);
                }
            }
        }

        /// <summary>
        /// Shows the selected node, plus its components when it is a room, in 已选择构件 and selects
        /// them in the model.
        /// </summary>
        private void treeViewRoom_DoubleClick(object sender, EventArgs e)
        {
            TreeNode groupNode = treeViewRoom.SelectedNode;
            if (groupNode == null)
            {
                return;
            }
            String selectedText = "";
            Element roomElement =treeViewRoom.SelectedNode.Tag as Element;
            List<ElementId> elements = new List<ElementId>();
            elements.Add(roomElement.Id);
            selectedText += roomElement.Name + "\n" ;
            // A room node adds all its children. A component node selects only itself.
            if (roomElement.Category.Name == "房间")
            {
                foreach (TreeNode item in groupNode.Nodes)
                {
                    Element roomDataElement = item.Tag as Element;
                    elements.Add(roomDataElement.Id);
                    selectedText += roomDataElement.Name + "\n";
                }
            }
            lbSelected.Text = selectedText;
            // SetElementIds replaces the current Revit selection with these ids.
            externalCommandData.Application.ActiveUIDocument.Selection.SetElementIds(elements);
        }

        /// <summary>
        /// 导出房间详细数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The key filter allows only digits and backspace, but pasted text is not filtered;
            // a value that is not numeric or that overflows int keeps the default 50.
            int maxNum = 50;
            if (tbMaxNum.Text != "")
            {
                maxNum = int.TryParse(tbMaxNum.Text, out int num) ? num : maxNum;
            }
            TreeNode groupNode = treeViewRoom.SelectedNode;
            if (groupNode == null)
            {
                return;
            }
            // The export writes the rule's parameter names, so without a rule it would write nothing.
            if (excelExport.ValueList.Count == 0)
            {
                MessageBox.Show("请先选择导出规则！");
                return;
            }
            
            var exportData = new List<Element>();
            Element roomDataElement = treeViewRoom.SelectedNode.Tag as Element;
            exportData.Add(roomDataElement);
            // Mirrors the double-click rule: a room exports itself followed by its components, and
            // a component exports alone.
            if (roomDataElement.Category.Name == "房间")
            {
                foreach (TreeNode item in groupNode.Nodes)
                {
                    Element componentElement = item.Tag as Element;
                    exportData.Add(componentElement);
                }
            }

            SaveFileDialog savefile = new SaveFileDialog();
            savefile.Filter = "xls files (*.xls)|*.xls|All files (*.*)|*.*";
            savefile.RestoreDirectory = true;
            // Cancelling the save dialog ends the export with nothing written.
            if (!(savefile.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                return;
            }

            int startRow = 0;
            int startColumn = 1;
            excelExport.ExportExcelFilePath = savefile.FileName;
            // Both branches write only when cbExtend is unchecked, and the designer hides that
            // box. Either way the success message shows. The rule branch clears exportRule
            // afterwards.
            if (exportRule)
            {
                if (cbExtend.Checked)
                {
                    exportRule = false;
                }
                else
                {
                    excelExport.ElementsToExcelColByRule_NPOI(exportData, maxNum, startRow, startColumn);
                    exportRule = false;
                }
                MessageBox.Show("导出成功！");
            }
            else
            {
                if (!cbExtend.Checked)
                {
                    excelExport.ElementsToExcelColByRule_NPOI(exportData, maxNum, startRow, startColumn);
                }
                MessageBox.Show("导出成功！");
            }
        }
        /// <summary>
        /// 选择导出规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRule_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "xls文件|*.xls";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // The new ExcelOP replaces the old one before the preview, so cancelling the
                // preview still keeps the loaded rule. exportRule stays false, and the export then
                // goes through the other branch.
                excelExport = new ExcelOP(openFile.FileName, "");
                excelExport.ExcelToDataTable_NPOI(false, 1, 0);
                excelExport.DataTableToListByColumn();
                FormExcelView formExcelView = new FormExcelView(excelExport.ExcelData);
                if (formExcelView.ShowDialog() == DialogResult.OK)
                {
                    exportRule = true;
                }
            }
        }
        /// <summary>
        /// 只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMaxNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace stays allowed, so deleting digits still works.
            if (!(Char.IsNumber(e.KeyChar)) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
    }
}
