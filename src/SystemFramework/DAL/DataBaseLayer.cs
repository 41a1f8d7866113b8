/*
 * Holds only a connection string. Each call opens its own OLE DB connection and closes it through
 * using. ExecuteQuery fills a DataTable through a data adapter, and GetTableFieldNameListAccess
 * reads the column schema of one table.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace UIButtonDemo.SystemFramework.DAL
{
    /// <summary>
    /// 数据库访问，Access 数据库通过 OLE DB 连接
    /// </summary>
    public class DataBaseLayer
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        private string connectionString;

        /// <summary>
        /// 构造方法，数据库类型目前只有 "Access"，都经 OLE DB 连接
        /// </summary>
        public DataBaseLayer(string connectionString, string dataBaseType)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// 执行查询，返回结果表
        /// </summary>
        public DataTable ExecuteQuery(string sql)
        {
            DataTable dt = new DataTable();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection))
            {
                // Fill opens a closed connection itself and closes it again, so no Open call is
                // needed here.
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 取Access表的字段名，按字段顺序
        /// </summary>
        public List<string> GetTableFieldNameListAccess(string tableName)
        {
            List<string> fieldList = new List<string>();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                // GetOleDbSchemaTable needs an open connection, unlike Fill above.
                connection.Open();
                // 限制条件依次为 TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME
                DataTable schema = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                // The empty filter keeps all rows, and sorting on ORDINAL_POSITION yields the
                // table's column order whatever order the schema rows come in. An unknown table
                // gives no rows and so an empty list.
                foreach (DataRow row in schema.Select("", "ORDINAL_POSITION"))
                {
                    fieldList.Add(row["COLUMN_NAME"].ToString());
                }
            }
            return fieldList;
        }
    }
}
