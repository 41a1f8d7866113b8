/*
 * Helpers shared by the tests. They build a model from text lines through RevitHost.Program and
 * wrap it as command data, find elements by name, and run a command while driving its modal form
 * from Application.Idle. They also create temporary paths and workbooks and read exported .xls
 * sheets back as strings. Application.Idle is a static event that every helper and test handler
 * subscribes to, and the assembly attribute runs the tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using RevitHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UIButtonDemo.Tests
{
    /// <summary>
    /// Models opened by the example host, commands run as the host runs them, and workbooks.
    /// </summary>
    static class Model
    {
        /// <summary>
        /// Each call makes its own Application and Document. The UIDocument wrapping the document
        /// is the one that Doc and the commands see as active.
        /// </summary>
        public static ExternalCommandData Open(params string[] lines)
        {
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            Document doc = Program.Open(app, lines);
            return new ExternalCommandData(new UIApplication(app, new UIDocument(doc)));
        }

        public static Document Doc(this ExternalCommandData data) { return data.Application.ActiveUIDocument.Document; }

        public static Element Named(this ExternalCommandData data, string name)
        {
            // Returns the first element with that name and throws InvalidOperationException when
            // none matches, so model lines use unique names.
            return new FilteredElementCollector(data.Doc()).First(e => e.Name == name);
        }

        /// <summary>
        /// Runs the command; once its modal form of type T is up, acts on it and closes it. What the
        /// action throws is thrown again after the command returns.
        /// </summary>
        public static Result RunWithForm<T>(ExternalCommandData data, string className, Action<T> act) where T : Form
        {
            // Carries an exception out of the modal form's message loop so it can be rethrown on
            // the test thread after Program.Run returns.
            Exception error = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only a visible form counts, so every Idle call returns at once until the form is
                // shown.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                // Unsubscribing first makes the action run only once, even though closing the form
                // raises more Idle events.
                Application.Idle -= idle;
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // The form is closed even when the action fails, so its modal loop ends and
                // Program.Run can return.
                form.Close();
            };
            Application.Idle += idle;
            Result result = Program.Run(data, className);
            // Removed again in case the form never appeared.
            Application.Idle -= idle;
            if (error != null)
            {
                // Capture and Throw keep the action's original stack trace, for example that of a
                // failed Assert inside it.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        public static C Find<C>(this Form form, string name) where C : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (C)form.Controls.Find(name, true).Single();
        }

        public static string TempFile(string ext)
        {
            // A new folder per call, so files an export writes beside the returned path, such as
            // one workbook per element, never collide. Only the folder is created, not the file.
            string dir = Path.Combine(Path.GetTempPath(), "uibd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "book" + ext);
        }

        /// <summary>
        /// Writes sheets of rows (null for a missing row, "" for an empty cell); the extension picks
        /// the format.
        /// </summary>
        public static string Workbook(string ext, params string[][][] sheets)
        {
            string path = TempFile(ext);
            // .xls gives HSSF; any other extension gives XSSF.
            IWorkbook workbook = ext == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            foreach (string[][] rows in sheets)
            {
                ISheet sheet = workbook.CreateSheet();
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; rows[r] != null && c < rows[r].Length; c++)
                    {
                        // An empty string creates no cell, and a row whose entries are all "" is
                        // never created, so the reader sees both as missing.
                        if (rows[r][c] != "")
                        {
                            (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
                        }
                    }
                }
            }
            using (FileStream fs = File.Create(path))
            {
                workbook.Write(fs);
            }
            return path;
        }

        public static IWorkbook Read(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                // Always HSSF, so only .xls paths can be read. HSSFWorkbook loads the stream in
                // its constructor, so the workbook stays usable after the file is closed.
                return new HSSFWorkbook(fs);
            }
        }

        /// <summary>
        /// A cell's text, "" for a missing row or cell.
        /// </summary>
        public static string Cell(this ISheet sheet, int row, int col)
        {
            ICell cell = sheet.GetRow(row)?.GetCell(col);
            return cell == null ? "" : cell.ToString();
        }

        public static string[] Row(this ISheet sheet, int row)
        {
            // LastCellNum is one past the last cell index and -1 for a row without cells, so
            // Math.Max clamps it to 0. For example, cells at 0 and 2 give three strings with "" in
            // the middle.
            int cells = sheet.GetRow(row) == null ? 0 : Math.Max(0, (int)sheet.GetRow(row).LastCellNum);
            return Enumerable.Range(0, cells).Select(c => sheet.Cell(row, c)).ToArray();
        }
    }
}
