// Stand-in for the host's DesignScript AST: only the members that src/ calls; ToString prints DesignScript.
namespace ProtoCore.AST.AssociativeAST
{
    public abstract class AssociativeNode { }

    public class IdentifierNode : AssociativeNode
    {
        public IdentifierNode(string name) { Name = name; }
        public string Name { get; }
        public override string ToString() => Name;
    }

    public class StringNode : AssociativeNode
    {
        public string Value { get; set; }
        public override string ToString() => "\"" + Value + "\"";
    }

    public class NullNode : AssociativeNode
    {
        public override string ToString() => "null";
    }

    public class BinaryExpressionNode : AssociativeNode
    {
        public AssociativeNode LeftNode { get; set; }
        public AssociativeNode RightNode { get; set; }
        public override string ToString() => LeftNode + " = " + RightNode + ";";
    }

    public static class AstFactory
    {
        public static BinaryExpressionNode BuildAssignment(AssociativeNode lhs, AssociativeNode rhs)
        {
            return new BinaryExpressionNode { LeftNode = lhs, RightNode = rhs };
        }

        public static NullNode BuildNullNode() => new NullNode();

        public static StringNode BuildStringNode(string value) => new StringNode { Value = value };
    }
}
