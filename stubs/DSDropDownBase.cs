// Stand-in for the host's drop-down node base: only the members that src/ and example/ call.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json;

namespace CoreNodeModels
{
    public enum SelectionState
    {
        Done
    }

    public class DynamoDropDownItem
    {
        public DynamoDropDownItem(string name, object item)
        {
            Name = name;
            Item = item;
        }

        public string Name { get; }
        public object Item { get; }
    }

    public abstract class DSDropDownBase : NodeModel
    {
        /// <summary>
        /// A new node: no input ports and one output port named outputName.
        /// </summary>
        protected DSDropDownBase(string outputName)
            : this(outputName, new PortModel[0], new[] { new PortModel(outputName) })
        {
        }

        /// <summary>
        /// A reopened node keeps the ports it is handed; the items are filled again, not read.
        /// </summary>
        protected DSDropDownBase(string outputName, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(inPorts, outPorts)
        {
            PopulateItemsCore(string.Empty);
        }

        [JsonIgnore]
        public Collection<DynamoDropDownItem> Items { get; } = new Collection<DynamoDropDownItem>();

        /// <summary>
        /// -1 means that nothing is chosen.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        protected abstract SelectionState PopulateItemsCore(string currentSelection);
    }
}
