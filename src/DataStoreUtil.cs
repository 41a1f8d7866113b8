/*
 * Static helpers for Revit element parameters: reading and writing a string parameter by name,
 * listing the definitions bound in a document, and adding a shared parameter to the "DB" group of
 * the shared parameter file, then binding it to categories as an instance parameter.
 * CreatShareParam opens the application's shared parameter file, gets or creates the group and the
 * definition, then inserts or extends the document binding. The binding and Set calls change the
 * document, so the caller must have a Revit transaction open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Binding = Autodesk.Revit.DB.Binding;

namespace UIButtonDemo
{
	public class DataStoreUtil
	{
		/// <summary>
		/// Looks up the first parameter with this name. A missing parameter and a null AsString
		/// result, as for a non-text parameter, both give an empty string, so callers never get
		/// null.
		/// </summary>
		public static string RetriveDataFromElementSP(Element element, string PropertyName)
		{
			Parameter parameter = element.LookupParameter(PropertyName);
			if (parameter == null)
			{
				return "";
			}
			string text = parameter.AsString();
			return text ?? "";
		}
		/// <summary>
		/// 获取共享参数
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		public static List<Definition> GetShareParameter(Document doc)
		{
			List<Definition> list = new List<Definition>();
			// Keeps only the definition key of each entry in the document's binding map. The
			// categories and the instance or type kind of each binding are dropped.
			DefinitionBindingMapIterator definitionBindingMapIterator = doc.ParameterBindings.ForwardIterator();
			while (definitionBindingMapIterator.MoveNext())
			{
				list.Add(definitionBindingMapIterator.Key);
			}
			return list;
		}
		/// <summary>
		/// 创建共享参数
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="app"></param>
		/// <param name="parameterName"></param>
		/// <param name="parameterType"></param>
		/// <param name="categorySet"></param>
		/// <param name="canModify"></param>
		/// <param name="bounding"></param>
		public static bool CreatShareParam(Document doc, Autodesk.Revit.ApplicationServices.Application app, string parameterName, ParameterType parameterType, CategorySet categorySet, bool canModify, bool bounding)
		{
			// A null category set is the only case that returns false. Any exception thrown later
			// is shown in a dialog and rethrown.
			if (categorySet == null)
			{
				return false;
			}
            try
            {
                DefinitionFile sharedParameterFile = app.OpenSharedParameterFile();
                //为共享参数文件打开组（如果它不存在，则创建它。）
                DefinitionGroup definitionGroup;
                // Creating a group whose name already exists throws, so the catch falls back to
                // the existing "DB" group.
                try
                {
                    //尝试创建组
                    definitionGroup = sharedParameterFile.Groups.Create("DB");
                }
                catch (Exception)
                {
                    //发生错误（共享参数文件中存在“DB”组）则使用已存在的
                    definitionGroup = sharedParameterFile.Groups["DB"];
                }
                if (definitionGroup != null)
                {
                    //定义参数及参数类型
                    ExternalDefinitionCreationOptions externalDefinitionCreationOptions = new ExternalDefinitionCreationOptions(parameterName, parameterType)
                    {
                        UserModifiable = canModify
                    };
                    Definition definition;
                    // Definitions follow the same pattern: creation throws when the name exists,
                    // and the existing definition of that name is reused with its stored type and
                    // modifiable flag.
                    try
                    {
                        //尝试向组中添加定义
                        definition = definitionGroup.Definitions.Create(externalDefinitionCreationOptions);
                    }
                    catch (Exception)
                    {
                        //该组已经有该定义
                        definition = definitionGroup.Definitions[externalDefinitionCreationOptions.Name];
                    }
                    Binding binding = doc.ParameterBindings[definition];
                    // A missing binding and a type binding both give null here, so the else branch
                    // builds a fresh instance binding.
                    InstanceBinding instanceBinding = binding as InstanceBinding;
                    if (bounding)
                    {
                        // Trace for {Walls, Doors} with no prior binding: Walls makes a binding
                        // {Walls} and inserts it, which makes instanceBinding non-null, so Doors
                        // is added to it and ReInsert is called. When bounding is false, the
                        // definition is still created in the file but is not bound.
                        foreach (Category category in categorySet)
                        {
                            if (instanceBinding != null)
                            {
                                if (!instanceBinding.Categories.Contains(category))
                                {
                                    instanceBinding.Categories.Insert(category);
                                }

                                doc.ParameterBindings.ReInsert(definition, instanceBinding);
                            }
                            else
                            {
                                CategorySet categorySet2 = app.Create.NewCategorySet();
                                categorySet2.Insert(category);
                                instanceBinding = app.Create.NewInstanceBinding(categorySet2);
                                doc.ParameterBindings.Insert(definition, instanceBinding);
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                TaskDialog.Show("共享参数文件出错，请检查文件！", ex.Message);
                // The exception is rethrown after the dialog, so the method returns only true or
                // false and any failure reaches the caller.
                throw;
            }
        }

        public static void SetParameter(Element ei, string para, string value)
		{
			// A name that matches no parameter does nothing, and the boolean that Set returns is
			// not read.
			Parameter parameter = ei.LookupParameter(para);
			parameter?.Set(value);
		}
	}
}
