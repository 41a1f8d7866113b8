// 示例宿主：在这里代替 Revit。打开文本模型，像点击功能区按钮那样按类名从 UIButtonDemo.dll
// 创建命令类，用活动文档调用 Execute，并打印 Result。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitHost
{
    /// <summary>
    /// Open builds the model from text and Run executes one command against it. Main chains them
    /// and turns the Result into the exit code: 0 for Succeeded, 1 for any other result, and 2 when
    /// the arguments are too few.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// RevitHost.exe 模型文件 命令类名 [共享参数文件]
        /// </summary>
        public static int Main(string[] args)
        {
            // The model file and the command class name are both required; the shared parameter
            // file is optional.
            if (args.Length < 2)
            {
                Console.WriteLine("用法: RevitHost.exe <模型文件> <命令类名> [共享参数文件]");
                return 2;
            }
            Application app = new Application();
            // Without a third argument SharedParametersFilename stays unset, so commands that open
            // the shared parameter file get null.
            if (args.Length > 2)
            {
                app.SharedParametersFilename = args[2];
            }
            // The whole file is read before parsing. Open also adds the document to app.Documents,
            // before any command runs.
            Document doc = Open(app, File.ReadAllLines(args[0]));
            // The command reaches the model through this UIDocument; the exit code follows from
            // the single Result it returns.
            Result result = Run(new ExternalCommandData(new UIApplication(app, new UIDocument(doc))), args[1]);
            Console.WriteLine(result);
            return result == Result.Succeeded ? 0 : 1;
        }

        /// <summary>
        /// 同 Revit 点击按钮：按类名从 UIButtonDemo.dll 创建命令类并执行
        /// </summary>
        public static Result Run(ExternalCommandData commandData, string className)
        {
            // Loading by simple name uses the normal probing path, so UIButtonDemo.dll must be
            // found next to the host.
            Assembly addIn = Assembly.Load("UIButtonDemo");
            // The true argument makes a missing class throw instead of giving null, and the name
            // must include the namespace. A class that is not an IExternalCommand fails at the
            // cast, and one without a public parameterless constructor fails in CreateInstance.
            IExternalCommand command = (IExternalCommand)Activator.CreateInstance(addIn.GetType(className, true));
            string message = "";
            return command.Execute(commandData, ref message, new ElementSet());
        }

        /// <summary>
        /// 读入模型，每行一个元素，以 | 分隔：类|类别|名称|所在房间|参数名=值|…
        /// 值为整数或小数时存为数值参数，否则为文字参数；# 开头的行是注释。
        /// </summary>
        public static Document Open(Application app, IEnumerable<string> lines)
        {
            Document doc = new Document();
            app.Documents.Add(doc);
            Dictionary<string, Category> categories = new Dictionary<string, Category>();
            Dictionary<FamilyInstance, string> roomNames = new Dictionary<FamilyInstance, string>();
            // Blank and whitespace-only lines are skipped. "#" counts only as the very first
            // character, so "  #x" is parsed as an element.
            foreach (string line in lines.Where(s => s.Trim() != "" && !s.StartsWith("#")))
            {
                // Every line needs at least four fields, because fields[3] is read below even when
                // it is empty.
                string[] fields = line.Split('|');
                Category category;
                // Categories are cached by name, so all elements with the same category text share
                // one Category instance.
                if (!categories.TryGetValue(fields[1], out category))
                {
                    // Only these two category names get a built-in category; every other name gets
                    // INVALID.
                    BuiltInCategory builtIn = fields[1] == "房间" ? BuiltInCategory.OST_Rooms
                        : fields[1] == "RVT 链接" ? BuiltInCategory.OST_RvtLinks : BuiltInCategory.INVALID;
                    category = new Category(fields[1], builtIn);
                    categories.Add(fields[1], category);
                }
                Element element = Create(fields[0], doc, category, fields[2]);
                // Room links are stored and resolved after the loop, so a room may appear later in
                // the file than its instances.
                if (element is FamilyInstance && fields[3] != "")
                {
                    roomNames.Add((FamilyInstance)element, fields[3]);
                }
                foreach (string parameter in fields.Skip(4))
                {
                    // The split is at the first '=' only. "编号=12" stores the int 12, "宽度=1.5"
                    // stores the double 1.5 (parsed with invariant culture), and "注释=a=b" stores
                    // the text "a=b". A field without '=' has no pair[1] and throws.
                    string[] pair = parameter.Split(new[] { '=' }, 2);
                    int integer;
                    double number;
                    element.AddParameter(pair[0], int.TryParse(pair[1], out integer) ? integer
                        : double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (object)pair[1]);
                }
            }
            List<Element> rooms = new FilteredElementCollector(doc).OfClass(typeof(Room)).ToList();
            foreach (KeyValuePair<FamilyInstance, string> pair in roomNames)
            {
                // A room name that matches no room makes First throw. When two rooms share a name,
                // the first in collector order wins.
                pair.Key.Room = (Room)rooms.First(s => s.Name == pair.Value);
            }
            return doc;
        }

        static Element Create(string className, Document doc, Category category, string name)
        {
            // An unknown class name falls back to a plain Element.
            switch (className)
            {
                case "Room": return new Room(doc, category, name);
                case "FamilyInstance": return new FamilyInstance(doc, category, name);
                case "HostObject": return new HostObject(doc, category, name);
                case "Instance": return new Instance(doc, category, name);
                case "RevitLinkType": return new RevitLinkType(doc, category, name);
                default: return new Element(doc, category, name);
            }
        }
    }
}
