using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using System.Collections.Generic;

namespace UIButtonDemo
{
	public class ElementUtil
	{
		/// <summary>
		/// 形状范围扩大10mm
		/// </summary>
		/// <param name="ecd"></param>
		/// <param name="Elements"></param>
		public static void getBoundingBox_All(ExternalCommandData ecd, List<Element> Elements)
		{
			Autodesk.Revit.UI.UIApplication application = ecd.Application;
			Autodesk.Revit.UI.UIDocument activeUIDocument = application.ActiveUIDocument;
			Document document = activeUIDocument.Document;
			BoundingBoxXYZ boundingBoxXYZ = new BoundingBoxXYZ();
			double num = 0.0;
			double num2 = num;
			double num3 = num;
			double num4 = num;
			double num5 = num;
			foreach (Element Element in Elements)
			{
				boundingBoxXYZ = Element.get_BoundingBox(document.ActiveView);
				if (boundingBoxXYZ != null)
				{
					if (num5 > boundingBoxXYZ.Min.X)
					{
						num5 = boundingBoxXYZ.Min.X;
					}
					if (num3 > boundingBoxXYZ.Min.Y)
					{
						num3 = boundingBoxXYZ.Min.Y;
					}
					if (num4 < boundingBoxXYZ.Max.X)
					{
						num4 = boundingBoxXYZ.Max.X;
					}
					if (num2 < boundingBoxXYZ.Max.Y)
					{
						num2 = boundingBoxXYZ.Max.Y;
					}
				}
			}
			// Widens each side by 10 in internal units (feet), not millimetres.
			num5 -= 10.0;
			num3 -= 10.0;
			num4 += 10.0;
			num2 += 10.0;
		}

		/// <summary>
		/// 在有活动视图的文档中找到RVT链接实例，并返回其列表
		/// </summary>
		/// <param name="app"></param>
		/// <returns></returns>
		public static List<Element> ListLinkedElements(Autodesk.Revit.ApplicationServices.Application app)
		{
			List<Element> visibleRvtLink = new List<Element>();

			// Documents without an active view, such as linked files, are skipped.
			foreach (Autodesk.Revit.DB.Document linkDoc in app.Documents)
			{
				Autodesk.Revit.DB.Document doc = linkDoc;
				View activeView = doc.ActiveView;
				if (activeView == null)
				{
					continue;
				}

				FilteredElementCollector collector;
                collector = new FilteredElementCollector(doc);
				// The link types collected here are not used.
				var allinstances = collector.OfCategory(BuiltInCategory.OST_RvtLinks).OfClass(typeof(RevitLinkType)).ToElements();

				//linkInstance
				collector = new FilteredElementCollector(doc);
				// Only link instances are returned, with no visibility check.
				var inst = collector.OfCategory(BuiltInCategory.OST_RvtLinks).OfClass(typeof(Autodesk.Revit.DB.Instance)).ToElements();

				foreach (Element element in inst)
				{
					
						visibleRvtLink.Add(element);
					
				}
			}

			return visibleRvtLink;
		}
	}
}
