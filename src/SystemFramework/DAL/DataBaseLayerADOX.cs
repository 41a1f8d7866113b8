/*
 * Creates a new Access database file at the stored path through ADOX COM objects, then adds one
 * table per name in the list. Every table gets the same three columns: an auto-incrementing
 * integer primary key named ID, a 25-character Unicode text column and a date column. The path
 * must be set before CreateDefaultTable is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ADOX;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Runtime.InteropServices;

namespace UIButtonDemo.SystemFramework.DAL
{
    /// <summary>
    /// mdb数据库ADOX自动创建数据库
    /// </summary>
    public class DataBaseLayerADOX
    {
        /// <summary>
        /// Access数据库路径
        /// </summary>
        private string filePath;
        public string FilePath
        {
            set { filePath = value; }
            get { return filePath; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public DataBaseLayerADOX(string strConnect)
        {
            // The argument is used as a bare file path, not a connection string; the provider
            // prefix is added when the database is created.
            FilePath = strConnect;
        }

        /// <summary>
        /// ADOX自动创建数据表
        /// 需要添加 ADOX 的com组件
        /// </summary>
        public void CreateDefaultTable(List<string> tableList)
        {
            Type catalogType = Marshal.GetTypeFromCLSID(new Guid("00000602-0000-0010-8000-00AA006D2EA4"));
            ADOX.Catalog c = (ADOX.Catalog)Activator.CreateInstance(catalogType);
            // The path is concatenated unquoted into an ACE OLE DB connection string, and Create
            // builds the database file itself.
            c.Create("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filePath);

            foreach (string tableName in tableList)
            {
                ADOX.Table table = (ADOX.Table)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00000609-0000-0010-8000-00AA006D2EA4")));
                table.ParentCatalog = c;
                table.Name = tableName;
                //表设主键
                ADOX.Column column_AutoID = (ADOX.Column)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0000061B-0000-0010-8000-00AA006D2EA4")));
                // The column is attached to the catalog before its Properties are set, so that the
                // provider-specific AutoIncrement and zero-length settings can be reached.
                column_AutoID.ParentCatalog = c;
                column_AutoID.Type = ADOX.DataTypeEnum.adInteger;
                column_AutoID.Name = "ID";
                column_AutoID.Properties["Jet OLEDB:Allow Zero Length"].Value = false;
                //设置自动增加
                column_AutoID.Properties["AutoIncrement"].Value = true;
                table.Columns.Append(column_AutoID, ADOX.DataTypeEnum.adInteger, 0);
                // An empty related-table argument makes this a plain primary key on ID rather than
                // a foreign key.
                table.Keys.Append("PrimaryKey", ADOX.KeyTypeEnum.adKeyPrimary, "ID", "");

                #region 添加字段
                table.Columns.Append("RevitID", ADOX.DataTypeEnum.adVarWChar, 25);
                table.Columns.Append("UpdateTime", ADOX.DataTypeEnum.adDate, 0);
                #endregion

                c.Tables.Append(table);
                // Each table's COM wrapper is released inside the loop, and the catalog is
                // released after all tables have been appended.
                Marshal.ReleaseComObject(table);
                table = null;
            }

            Marshal.ReleaseComObject(c);
            c = null;
        }
    }
}
