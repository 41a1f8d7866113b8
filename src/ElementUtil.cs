/*
 * Two static Revit helpers. One folds the active-view bounding boxes of a list of elements into
 * plan extents. The other gathers RVT link instances from every open document that has an active
 * view.
 */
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
		/// <param name="elements"></param>
		public static void getBoundingBox_All(ExternalCommandData ecd, List<Element> elements)
		{
			Document document = ecd.Application.ActiveUIDocument.Document;
			// Because the extents start at 0, they always include the origin: boxes spanning X 5
			// to 20 give minX 0 and maxX 20. Elements that have no box in the active view are
			// skipped.
			double minX = 0.0;
			double minY = 0.0;
			double maxX = 0.0;
			double maxY = 0.0;
			foreach (Element element in elements)
			{
				BoundingBoxXYZ boundingBoxXYZ = element.get_BoundingBox(document.ActiveView);
				if (boundingBoxXYZ != null)
				{
					if (minX > boundingBoxXYZ.Min.X)
					{
						minX = boundingBoxXYZ.Min.X;
					}
					if (minY > boundingBoxXYZ.Min.Y)
					{
						minY = boundingBoxXYZ.Min.Y;
					}
					if (maxX < boundingBoxXYZ.Max.X)
					{
						maxX = boundingBoxXYZ.Max.X;
					}
					if (maxY < boundingBoxXYZ.Max.Y)
					{
						maxY = boundingBoxXYZ.Max.Y;
					}
				}
			}
			// The 10.0 margin is added in the raw bounding-box units, and the result stays in
			// these local variables.
			minX -= 10.0;
			minY -= 10.0;
			maxX += 10.0;
			maxY += 10.0;
		}

		/// <summary>
		/// 在有活动视图的文档中找到RVT链接实例，并返回其列表
		/// </summary>
		/// <param name="app"></param>
		/// <returns></returns>
		public static List<Element> ListLinkedElements(Autodesk.Revit.ApplicationServices.Application app)
		{
			List<Element> visibleRvtLink = new List<Element>();

			foreach (Autodesk.Revit.DB.Document doc in app.Documents)
			{
				View activeView = doc.ActiveView;
				if (activeView == null)
				{
					continue;
				}

				//linkInstance
				FilteredElementCollector collector = new FilteredElementCollector(doc);
				// Every element of the link category that is an Instance is added, whatever its
				// visibility in the view.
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
