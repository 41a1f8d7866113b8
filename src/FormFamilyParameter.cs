/*
 * Lists the active document's family instances by name and shows the selected instance's
 * parameters as text in a grid. On save it writes back, in one transaction, only rows whose text
 * differs from what was shown, then reloads the grid. familyInstances and the list box items are
 * filled together in the constructor, so a list index always picks the matching element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UIButtonDemo.SystemFramework.Excel;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace UIButtonDemo
{
    public partial class FormFamilyParameter : Form
    {
        ExternalCommandData externalCommandData;
        /// <summary>
        /// 与族实例列表的各项一一对应
        /// </summary>
        List<Element> familyInstances;

        public FormFamilyParameter(ExternalCommandData ECD)
        {
            InitializeComponent();
            externalCommandData = ECD;
            Document doc = externalCommandData.Application.ActiveUIDocument.Document;
            // Collected once, so elements added while the form is open do not appear in the list.
            familyInstances = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).ToList();
            foreach (var item in familyInstances)
            {
                lbInstances.Items.Add(item.Name);
            }
        }

        private void lbInstances_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowParameters();
        }

        /// <summary>
        /// 显示所选族实例的参数，原值记在行的Tag里，保存时只写改过的值
        /// </summary>
        private void ShowParameters()
        {
            dgvParameter.Rows.Clear();
            if (lbInstances.SelectedIndex < 0)
            {
                return;
            }
            // The displayed text and the Tag hold the same converted string, so the save step
            // compares text with text rather than typed values.
            foreach (Parameter param in familyInstances[lbInstances.SelectedIndex].Parameters)
            {
                string value = ExcelOP.ParameterToString(param);
                int row = dgvParameter.Rows.Add(param.Definition.Name, value);
                dgvParameter.Rows[row].Tag = value;
            }
        }

        /// <summary>
        /// 保存修改的参数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (lbInstances.SelectedIndex < 0)
            {
                return;
            }
            Element element = familyInstances[lbInstances.SelectedIndex];
            Transaction transaction = new Transaction(externalCommandData.Application.ActiveUIDocument.Document, "保存族参数");
            transaction.Start();
            foreach (DataGridViewRow row in dgvParameter.Rows)
            {
                // An empty cell becomes "" through Convert.ToString, and so does a null Tag; in
                // that case a blank value is not written back.
                string value = Convert.ToString(row.Cells[1].Value);
                if (value != Convert.ToString(row.Tag))
                {
                    // The parameter is looked up again by the name in the first column.
                    DataStoreUtil.SetParameter(element, row.Cells[0].Value.ToString(), value);
                }
            }
            transaction.Commit();
            // Reloading resets each Tag to the saved text, so pressing Save again writes nothing
            // that is unchanged.
            ShowParameters();
        }
    }
}
