/*
 * Declares the internal class date3 in the UIButtonDemo namespace. It has no fields, properties or
 * methods.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using DataTable = System.Data.DataTable;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using NPOI.XSSF.UserModel;
using Autodesk.Revit.DB.Plumbing;


namespace UIButtonDemo
{
    class date3
    {
    }
}
