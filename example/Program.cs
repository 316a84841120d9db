// Does the host's part: lists the node library, places and chooses nodes, runs, saves and reopens the graph.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CoreNodeModels;
using Dynamo.Graph.Nodes;
using MailmanUI;
using Newtonsoft.Json;
using ProtoCore.AST.AssociativeAST;

namespace Example
{
    internal static class Program
    {
        /// <summary>
        /// TypeNameHandling.Auto writes a $type entry for each node, since its runtime class
        /// differs from the declared DSDropDownBase; without it the abstract base could not be
        /// recreated when the graph is read back.
        /// </summary>
        private static readonly JsonSerializerSettings GraphSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        private static void Main(string[] args)
        {
            // The library is every type in the assembly holding EmailImportance that carries
            // NodeNameAttribute; each one also needs the category and description attributes,
            // because a missing one throws when it is listed.
            var library = typeof(EmailImportance).Assembly.GetTypes().Where(t => t.GetCustomAttribute<NodeNameAttribute>() != null).ToList();
            foreach (Type type in library)
            {
                Console.WriteLine(type.GetCustomAttribute<NodeCategoryAttribute>().Category + " / " + type.GetCustomAttribute<NodeNameAttribute>().Name
                    + ": " + type.GetCustomAttribute<NodeDescriptionAttribute>().Description);
            }

            string graphPath = args[0];
            var graph = File.Exists(graphPath)
                ? JsonConvert.DeserializeObject<List<DSDropDownBase>>(File.ReadAllText(graphPath), GraphSettings)
                : new List<DSDropDownBase>();

            // After the path, the arguments pair a node name with an item name, so path Importance
            // High adds one node with High chosen; a trailing unpaired argument is skipped.
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                Type type = library.First(t => t.GetCustomAttribute<NodeNameAttribute>().Name == args[i]);
                var node = (DSDropDownBase)Activator.CreateInstance(type);
                // An item name that is not in the list gives IndexOf -1, which leaves the node
                // with nothing chosen.
                node.SelectedIndex = node.Items.Select(item => item.Name).ToList().IndexOf(args[i + 1]);
                graph.Add(node);
            }

            foreach (DSDropDownBase node in graph)
            {
                Console.WriteLine("[" + string.Join(" | ", node.Items.Select(item => item.Name)) + "] -> "
                    + string.Join(" ", node.BuildOutputAst(new List<AssociativeNode>())));
            }

            File.WriteAllText(graphPath, JsonConvert.SerializeObject(graph, Formatting.Indented, GraphSettings));
        }
    }
}
