/*
 * Declares the internal class cmdFromForm in UIButtonDemo; it has no members.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;


namespace UIButtonDemo
{
    class cmdFromForm
    {
    }
}
