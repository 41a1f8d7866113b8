// Stand-in for Revit's API here: the application (documents, the shared parameter file), its
// creation helpers, the Room class, and one plain type for each namespace the add-in only names in
// a using line. Not Revit.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        readonly Dictionary<string, DefinitionFile> sharedParameterFiles = new Dictionary<string, DefinitionFile>();

        public Creation.Application Create { get; } = new Creation.Application();
        public List<Document> Documents { get; } = new List<Document>();
        public string SharedParametersFilename { get; set; }

        /// <summary>
        /// Null while no shared parameter file is set, as in Revit.
        /// </summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename))
            {
                return null;
            }
            DefinitionFile file;
            if (!sharedParameterFiles.TryGetValue(SharedParametersFilename, out file))
            {
                file = new DefinitionFile();
                sharedParameterFiles.Add(SharedParametersFilename, file);
            }
            return file;
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public CategorySet NewCategorySet() { return new CategorySet(); }

        public InstanceBinding NewInstanceBinding(CategorySet categorySet) { return new InstanceBinding(categorySet); }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : Element
    {
        public Room(Document document, Category category, string name) : base(document, category, name) { }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class Pipe
    {
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema
    {
    }
}
