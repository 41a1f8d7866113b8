// Stand-in for Revit's API here (Autodesk.Revit.Attributes): the attributes Revit reads from a
// command class. Not Revit.
using System;

namespace Autodesk.Revit.Attributes
{
    /// <summary>
    /// Only Manual here; Revit's TransactionMode also has ReadOnly, and its JournalingMode also has
    /// NoCommandData.
    /// </summary>
    public enum TransactionMode { Manual }
    public enum RegenerationOption { Manual }
    public enum JournalingMode { UsingCommandData }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }
        public RegenerationOption Option { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode) { Mode = mode; }
        public JournalingMode Mode { get; }
    }
}
