/*
 * Defines four Dynamo drop-down nodes that offer fixed Outlook choices: an action, a body format,
 * an importance level and a task status. Each node fills its list with label/value pairs and
 * selects the first entry whenever the list is rebuilt. At compile time it emits one assignment
 * that binds output port 0 to the selected item's string value, or to null when the list is empty
 * or nothing is selected. BuildOutputAst reads Items and SelectedIndex, so it depends on
 * PopulateItemsCore having filled them.
 */
using System;
using System.Collections.Generic;
using CoreNodeModels;
using Dynamo.Graph.Nodes;
using Dynamo.Utilities;
using Newtonsoft.Json;
using ProtoCore.AST.AssociativeAST;


namespace MailmanUI
{
    /// <summary>
    /// Here the shown labels differ from the emitted values; for example, picking "Display &amp;
    /// wait for user to act on" outputs the string "Wait".
    /// </summary>
    [NodeName("Action Type")]
    [NodeCategory("Mailman.Outlook")]
    [NodeDescription("The type of action you want to apply to the Outlook item")]
    [IsDesignScriptCompatible]
    internal class ActionType : DSDropDownBase
    {
        public ActionType() : base("Action Type") { }

        /// <summary>
        /// Used when a saved graph is deserialized, so the node keeps its stored ports; it passes
        /// the same node name as the default constructor.
        /// </summary>
        [JsonConstructor]
        public ActionType(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base("Action Type", inPorts, outPorts)
        {
        }

        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            // Clearing first means repeated population replaces the list rather than appending
            // duplicate entries.
            Items.Clear();

            // The first argument is the label shown in the drop-down; the second is the value that
            // BuildOutputAst writes into the graph.
            var emailActions = new List<DynamoDropDownItem>()
            {
                new DynamoDropDownItem("Send without display", "Send"),
                new DynamoDropDownItem("Display only", "Display"),
                new DynamoDropDownItem("Display & wait for user to act on", "Wait"),
                new DynamoDropDownItem("Save only", "Save")
            };

            Items.AddRange(emailActions);
            // currentSelection is not consulted, so a freshly populated node outputs "Send" until
            // the user picks another entry.
            SelectedIndex = 0;
            return SelectionState.Done;
        }

        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            // A SelectedIndex of -1 means no selection; this guard keeps the Items lookup below
            // from running with an invalid index and gives downstream nodes null instead.
            if (Items.Count == 0 || SelectedIndex == -1)
            {
                return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), AstFactory.BuildNullNode()) };
            }

            // Item holds the value, not the label, so "Save only" becomes the string literal
            // "Save".
            StringNode selectedValue = AstFactory.BuildStringNode(Items[SelectedIndex].Item as string);
            // Binds output port 0 to the literal; this single assignment is the node's whole
            // compiled output.
            BinaryExpressionNode assignment = AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), selectedValue);
            return new List<AssociativeNode> { assignment };
        }
    }

    [NodeName("Body Format")]
    [NodeCategory("Mailman.Outlook")]
    [NodeDescription("The body type of the email")]
    [IsDesignScriptCompatible]
    internal class BodyType : DSDropDownBase
    {

        public BodyType() : base("Body Format") { }

        [JsonConstructor]
        public BodyType(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base("Body Format", inPorts, outPorts)
        {
        }

        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            Items.Clear();

            // Label and value are identical here, so the output text matches what the user sees.
            var emailFormat = new List<DynamoDropDownItem>()
            {
                new DynamoDropDownItem("Html", "Html"),
                new DynamoDropDownItem("Rich Text", "Rich Text"),
                new DynamoDropDownItem("Plain Text", "Plain Text")
            };

            Items.AddRange(emailFormat);
            // Defaults to "Html" after every repopulation.
            SelectedIndex = 0;
            return SelectionState.Done;
        }

        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            if (Items.Count == 0 || SelectedIndex == -1)
            {
                return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), AstFactory.BuildNullNode()) };
            }

            StringNode selectedValue = AstFactory.BuildStringNode(Items[SelectedIndex].Item as string);
            BinaryExpressionNode assignment = AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), selectedValue);
            return new List<AssociativeNode> { assignment };
        }

    }

    [NodeName("Importance")]
    [NodeCategory("Mailman.Outlook")]
    [NodeDescription("The importance of the email or task request")]
    [IsDesignScriptCompatible]
    public class EmailImportance : DSDropDownBase
    {

        /// <summary>
        /// The drop-down below emits the text of the chosen level, not a member of this enum, and
        /// it lists the levels in the opposite order (Low first).
        /// </summary>
        public enum Importance
        {
            High,
            Normal,
            Low
        }

        public EmailImportance() : base("Importance") { }

        [JsonConstructor]
        public EmailImportance(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base("Importance", inPorts, outPorts)
        {
        }

        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            Items.Clear();

            var importanceLevels = new List<DynamoDropDownItem>()
            {
                new DynamoDropDownItem("Low", "Low"),
                new DynamoDropDownItem("Normal", "Normal"),
                new DynamoDropDownItem("High", "High")
            };

            Items.AddRange(importanceLevels);
            // Because the list runs from Low to High, index 0 makes "Low" the default importance.
            SelectedIndex = 0;
            return SelectionState.Done;
        }

        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            if (Items.Count == 0 || SelectedIndex == -1)
            {
                return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), AstFactory.BuildNullNode()) };
            }

            // Output is the plain string, such as "Normal", so any consumer expecting the enum
            // must parse it by name.
            StringNode selectedValue = AstFactory.BuildStringNode(Items[SelectedIndex].Item as string);
            BinaryExpressionNode assignment = AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), selectedValue);
            return new List<AssociativeNode> { assignment };
        }
    }

    [NodeName("Status")]
    [NodeCategory("Mailman.Outlook")]
    [NodeDescription("Status of the task item")]
    [IsDesignScriptCompatible]
    internal class Status : DSDropDownBase
    {
        public Status() : base("Status") { }

        [JsonConstructor]
        public Status(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base("Status", inPorts, outPorts)
        {
        }

        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            Items.Clear();

            // Five statuses with identical labels and values; index 0 makes "Not Started" the
            // default.
            var taskStatuses = new List<DynamoDropDownItem>()
            {
                new DynamoDropDownItem("Not Started", "Not Started"),
                new DynamoDropDownItem("Deferred", "Deferred"),
                new DynamoDropDownItem("In Progress", "In Progress"),
                new DynamoDropDownItem("Waiting", "Waiting"),
                new DynamoDropDownItem("Complete", "Complete")
            };

            Items.AddRange(taskStatuses);
            SelectedIndex = 0;
            return SelectionState.Done;
        }

        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            if (Items.Count == 0 || SelectedIndex == -1)
            {
                return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), AstFactory.BuildNullNode()) };
            }

            // For example, selecting index 2 yields the literal "In Progress" on output port 0.
            StringNode selectedValue = AstFactory.BuildStringNode(Items[SelectedIndex].Item as string);
            BinaryExpressionNode assignment = AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), selectedValue);
            return new List<AssociativeNode> { assignment };
        }
    }
}
