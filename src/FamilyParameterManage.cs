/*
 * An external Revit command that opens the family parameter dialog modally, passing in the command
 * data. ShowDialog blocks until the user closes the form, so Dispose runs only after use. The
 * command returns Succeeded whatever the user did.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.Attributes;

namespace UIButtonDemo
{
    /// <summary>
    /// 族参数管理
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class FamilyParameterManage : IExternalCommand
    {
        /// <summary>
        /// Opens the family parameter dialog with the command data.
        /// </summary>
        public Result Execute(ExternalCommandData cmdData, ref string msg, ElementSet elements)
        {
            FormFamilyParameter formFamilyParameter = new FormFamilyParameter(cmdData);
            formFamilyParameter.ShowDialog();
            formFamilyParameter.Dispose();
            return Result.Succeeded;
        }
    }
}
