using System.Data.OleDb;
using System.Windows.Forms;

namespace UIButtonDemo.UIButtonDemo
{
    /// <summary>
    /// The numeric values are part of the contract and should stay fixed.
    /// </summary>
    public enum ExcelReadRule
    {
        /// <summary>
        /// 逐行读取
        /// </summary>
        ByRow = 0,
        /// <summary>
        /// 逐列读取
        /// </summary>
        ByColumn = 1
    }
}
