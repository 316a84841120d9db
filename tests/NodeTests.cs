/*
 * Checks the MailmanUI drop-down nodes through the members the host calls: the single output
 * assignment for a fresh, chosen and cleared selection, and a JSON round trip that must restore
 * the concrete type, the output port, the refilled items and the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreNodeModels;
using MailmanUI;
using Newtonsoft.Json;
using ProtoCore.AST.AssociativeAST;
using Xunit;

namespace Tests
{
    public class NodeTests
    {
        private static string Output(DSDropDownBase node)
        {
            return node.BuildOutputAst(new List<AssociativeNode>()).Single().ToString();
        }

        /// <summary>
        /// Each row gives a type, its output when new, an index to choose, the output for that
        /// index and the output once cleared; a new node is expected to output an item already, not
        /// null.
        /// </summary>
        [Theory]
        [InlineData(typeof(ActionType), "Action Type = \"Send\";", 2, "Action Type = \"Wait\";", "Action Type = null;")]
        [InlineData(typeof(BodyType), "Body Format = \"Html\";", 1, "Body Format = \"Rich Text\";", "Body Format = null;")]
        [InlineData(typeof(EmailImportance), "Importance = \"Low\";", 2, "Importance = \"High\";", "Importance = null;")]
        [InlineData(typeof(Status), "Status = \"Not Started\";", 2, "Status = \"In Progress\";", "Status = null;")]
        public void NodeOutputsTheChosenValueAndNullWhenNothingIsChosen(Type type, string fresh, int choice, string chosen, string nothing)
        {
            var node = (DSDropDownBase)Activator.CreateInstance(type);
            Assert.Equal(fresh, Output(node));

            node.SelectedIndex = choice;
            Assert.Equal(chosen, Output(node));

            node.SelectedIndex = -1;
            Assert.Equal(nothing, Output(node));
        }

        [Fact]
        public void SavedGraphReopensWithItsPortsItemsAndChoice()
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            var saved = new List<DSDropDownBase> { new ActionType { SelectedIndex = 2 } };

            // Items are not serialized, so a count of 4 shows they are filled again on reopening,
            // while the saved SelectedIndex of 2 picks Wait once more.
            var reopened = JsonConvert.DeserializeObject<List<DSDropDownBase>>(JsonConvert.SerializeObject(saved, settings), settings).Single();

            Assert.IsType<ActionType>(reopened);
            Assert.Equal("Action Type", reopened.OutPorts.Single().Name);
            Assert.Equal(4, reopened.Items.Count);
            Assert.Equal("Action Type = \"Wait\";", Output(reopened));
        }
    }
}
