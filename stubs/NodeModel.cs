// Stand-in for the host's node API: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoCore.AST.AssociativeAST;

namespace Dynamo.Graph.Nodes
{
    public class NodeNameAttribute : Attribute
    {
        public NodeNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public class NodeCategoryAttribute : Attribute
    {
        public NodeCategoryAttribute(string category) { Category = category; }
        public string Category { get; }
    }

    public class NodeDescriptionAttribute : Attribute
    {
        public NodeDescriptionAttribute(string description) { Description = description; }
        public string Description { get; }
    }

    public class IsDesignScriptCompatibleAttribute : Attribute { }

    public class PortModel
    {
        public PortModel(string name) { Name = name; }
        public string Name { get; }
    }

    public abstract class NodeModel
    {
        protected NodeModel(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
        {
            InPorts = inPorts.ToList();
            OutPorts = outPorts.ToList();
        }

        public List<PortModel> InPorts { get; }
        public List<PortModel> OutPorts { get; }

        /// <summary>
        /// This stub names the identifier after the output port, unlike Dynamo, whose identifier
        /// comes from the node's GUID-based variable name.
        /// </summary>
        public IdentifierNode GetAstIdentifierForOutputIndex(int outputIndex)
        {
            return new IdentifierNode(OutPorts[outputIndex].Name);
        }

        public abstract IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes);
    }
}

namespace Dynamo.Utilities
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
