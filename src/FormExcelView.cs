/*
 * Shows a DataTable read-only in a grid; the designer gives the OK and Cancel buttons their
 * DialogResult.
 */
using System.Data;
using System.Windows.Forms;

namespace UIButtonDemo
{
    public partial class FormExcelView : Form
    {
        /// <summary>
        /// 预览导出规则表（只读），确定返回 OK，取消返回 Cancel
        /// </summary>
        public FormExcelView(DataTable excelData)
        {
            InitializeComponent();
            dgvExcel.DataSource = excelData;
        }
    }
}
