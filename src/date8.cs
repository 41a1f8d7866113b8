using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace UIButtonDemo
{
    /// <summary>
    /// 房间统计
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class date8 : IExternalCommand
    {
        /// <summary>
        /// Lists each room followed by the family instances that stand in it, the order FormRoom
        /// builds its tree from, and opens the dialog with that list.
        /// </summary>
        public Result Execute(ExternalCommandData cmdData, ref string msg, ElementSet elements)
        {
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            IList<Element> rooms = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Rooms).ToElements();
            List<FamilyInstance> familyInstances = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();

            List<Element> roomData = new List<Element>();
            foreach (Element room in rooms)
            {
                roomData.Add(room);
                roomData.AddRange(familyInstances.Where(s => s.Room != null && s.Room.Id.IntegerValue == room.Id.IntegerValue));
            }
            FormRoom formRoom = new FormRoom(cmdData, roomData);
            formRoom.ShowDialog();
            formRoom.Dispose();
            return Result.Succeeded;
        }
    }
}
