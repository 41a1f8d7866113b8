/*
 * Shows the names of the bound definitions and lets the user check categories and pick a name and
 * a type. It then creates and binds a shared parameter through DataStoreUtil inside a transaction,
 * refreshing the list only when that succeeds. categories and the checkbox items are built from
 * the same categoryGroups in the same order, so a checked index selects its Category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace UIButtonDemo
{
    public partial class FormParameter : Form
    {
        ExternalCommandData externalCommandData;
        /// <summary>
        /// 与类别勾选框的各项一一对应
        /// </summary>
        List<Category> categories;

        /// <summary>
        /// categoryGroups 为按类别分组的构件，definitions 为文档中已绑定的参数
        /// </summary>
        public FormParameter(ExternalCommandData ECD, List<IGrouping<string, Element>> categoryGroups, List<Definition> definitions)
        {
            InitializeComponent();
            externalCommandData = ECD;
            // Each group's Category is taken from its first element; a group from GroupBy always
            // has at least one element.
            categories = categoryGroups.Select(s => s.First().Category).ToList();
            foreach (var item in categoryGroups)
            {
                clbCategory.Items.Add(item.Key);
            }
            // SelectedIndex 0 makes Text the default, so SelectedItem is never null when Create is
            // clicked.
            cbType.Items.AddRange(new object[] { ParameterType.Text, ParameterType.Integer, ParameterType.Number, ParameterType.Length });
            cbType.SelectedIndex = 0;
            ShowDefinitions(definitions);
        }

        private void ShowDefinitions(List<Definition> definitions)
        {
            lbDefinitions.Items.Clear();
            foreach (Definition item in definitions)
            {
                lbDefinitions.Items.Add(item.Name);
            }
        }

        /// <summary>
        /// 创建共享参数并绑定到勾选的类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Only an empty name is rejected; a name made only of spaces is accepted.
            if (tbName.Text == "")
            {
                MessageBox.Show("请输入参数名称！");
                return;
            }
            Document doc = externalCommandData.Application.ActiveUIDocument.Document;
            Autodesk.Revit.ApplicationServices.Application app = externalCommandData.Application.Application;
            CategorySet categorySet = app.Create.NewCategorySet();
            // With nothing checked, an empty set is still passed on.
            foreach (int index in clbCategory.CheckedIndices)
            {
                categorySet.Insert(categories[index]);
            }
            Transaction transaction = new Transaction(doc, "创建共享参数");
            transaction.Start();
            try
            {
                DataStoreUtil.CreatShareParam(doc, app, tbName.Text, (ParameterType)cbType.SelectedItem, categorySet, true, true);
                transaction.Commit();
            }
            catch (Exception)
            {
                // CreatShareParam 已用 TaskDialog 报告了错误，窗体保持打开
                transaction.RollBack();
                return;
            }
            // The list is rebuilt from the document, so the new definition shows only if it was
            // actually bound.
            ShowDefinitions(DataStoreUtil.GetShareParameter(doc));
        }
    }
}
