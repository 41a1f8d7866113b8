using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.Attributes;

namespace UIButtonDemo
{
    /// <summary>
    /// 共享参数管理
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    class ShareParameterManage : IExternalCommand
    {
        /// <summary>
        /// Collects family instances and host objects, runs the bounding box pass, groups by
        /// category and reads the bound definitions; the groups and definitions go to the dialog.
        /// </summary>
        public Result Execute(ExternalCommandData cmdData, ref string msg, ElementSet elements)
        {
            UIDocument uiDoc = cmdData.Application.ActiveUIDocument;
            Document doc = uiDoc.Document;

            ElementClassFilter familyInstanceFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementClassFilter hostObjectFilter = new ElementClassFilter(typeof(HostObject));
            LogicalOrFilter or = new LogicalOrFilter(familyInstanceFilter, hostObjectFilter);
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.WherePasses(or);
            var ecs = collector.ToList();

            ElementUtil.getBoundingBox_All(cmdData, ecs);
            // Category can be null for some elements; those are left out of the groups.
            var categoryGroups = collector.Where(s => s.Category != null).GroupBy(s => s.Category.Name).ToList();
            List<Definition> definitions = DataStoreUtil.GetShareParameter(doc);
            FormParameter formParameter = new FormParameter(cmdData, categoryGroups, definitions);
            formParameter.ShowDialog();
            formParameter.Dispose();
            return Result.Succeeded;
        }
    }
}
