/*
 * Tests parts of the add-in framework on their own, without a session. It covers the configurator
 * store's save and load, the order in which the tree menu factory collects controllers, how the
 * multi loader picks a loader, and reading a data source id from a report definition. Small
 * private classes give the store, store factory and loader interfaces fixed behaviour, so each
 * piece runs without the development environment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;
using Dorveren.VisualStudio.Addin.Framework;
using Dorveren.VisualStudio.Addin.Framework.IO;
using Xunit;

namespace LNConfigurator.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void StorePropertiesSurviveSaveAndLoad()
        {
            // A new uniquely named directory under the temp path, so no earlier store file is
            // read.
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            var store = new LNConfiguratorStore(directory);
            store.Properties["connectionstring"] = "Hostname=a";
            store.Save();

            var reloaded = new LNConfiguratorStore(directory);
            // Load replaces the properties in memory instead of merging with them: the key set
            // before Load is gone, and only the saved key remains.
            reloaded.Properties["stale"] = "dropped on load";
            reloaded.Load();

            Assert.Equal(new[] { "connectionstring" }, reloaded.Properties.Keys.ToArray());
            Assert.Equal("Hostname=a", reloaded.Properties["connectionstring"]);
            // The store writes its properties to Properties.xml in a LNConfiguratorStore folder
            // under the given directory.
            Assert.True(File.Exists(Path.Combine(directory.FullName, "LNConfiguratorStore", "Properties.xml")));
        }

        /// <summary>
        /// Save and Load do nothing, so creating the add-in touches no files.
        /// </summary>
        private class MemoryStore : Store
        {
            public void Save() { }
            public void Load() { }
        }

        private class MemoryStoreFactory : StoreFactory
        {
            public Store createAddInStore() { return new MemoryStore(); }
            public Store createSolutionStore() { return null; }
        }

        [Fact]
        public void TreeFactoryCollectsOneControllerPerNodeDepthFirst()
        {
            // Each node gets its own panel and a new Controller, so the assertion can tell the
            // controllers apart by reference.
            Func<string, NamedNode<AddInPanel>> node = name => new NamedNode<AddInPanel>(name, new AddInPanel(new Panel(), new Controller()));
            var first = node("first");
            var child = node("child");
            var grandChild = node("grandchild");
            var second = node("second");
            first.Children.Add(child);
            child.Children.Add(grandChild);

            // The tree passed in is first with child and grandchild beneath it, followed by
            // second.
            var addIn = new TreeMenuAddInFactory().createAddIn("title", new List<NamedNode<AddInPanel>> { first, second }, null, new MemoryStoreFactory());

            // Reads the private controllers field of AbstractAddIn by reflection. If the field is
            // renamed, GetField returns null and the test fails.
            var controllers = (List<Controller>)typeof(AbstractAddIn).GetField("controllers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addIn);
            // The order is depth-first pre-order. A node comes before its children, and a whole
            // subtree comes before the next sibling, giving first, child, grandchild, second.
            Assert.Equal(new[] { first, child, grandChild, second }.Select(n => n.Value.Controller), controllers);
        }

        /// <summary>
        /// Returns the file it was built with, possibly null, and counts how often it was asked.
        /// </summary>
        private class FixedLoader : TextProjectFileLoader
        {
            public readonly TextProjectFile File;
            public int Calls;
            public FixedLoader(TextProjectFile file) { File = file; }
            public TextProjectFile Load(string path, EnvDTE80.DTE2 application) { Calls++; return File; }
        }

        [Fact]
        public void MultiLoaderTakesTheFirstLoaderThatFindsTheFile()
        {
            var missing = new FixedLoader(null);
            var found = new FixedLoader(new FileInfoProjectFile(new FileInfo("a.rdl")));
            var later = new FixedLoader(new FileInfoProjectFile(new FileInfo("b.rdl")));

            // missing returns null, so the file from found comes back, and later is never called.
            Assert.Same(found.File, new MultiTextProjectFileLoader(missing, found, later).Load("P/a.rdl", null));
            Assert.Equal(0, later.Calls);
            // When every loader returns null, the multi loader returns null instead of throwing.
            Assert.Null(new MultiTextProjectFileLoader(missing).Load("P/a.rdl", null));
        }

        [Fact]
        public void DataSourceIdRetrieverReadsTheFirstDataSourceId()
        {
            const string Def = "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition";
            const string Rd = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner";
            var document = new XmlDocument();
            // Two data sources with different ids in the report designer namespace.
            document.LoadXml("<Report xmlns='" + Def + "' xmlns:rd='" + Rd + "'><DataSources>"
                + "<DataSource Name='a'><rd:DataSourceID>6b1c5a5e-0000-4000-8000-000000000001</rd:DataSourceID></DataSource>"
                + "<DataSource Name='b'><rd:DataSourceID>6b1c5a5e-0000-4000-8000-000000000002</rd:DataSourceID></DataSource>"
                + "</DataSources></Report>");
            // Registers the prefixes def and rd for the document's two namespaces and passes them
            // to the retriever.
            var namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("def", Def);
            namespaces.AddNamespace("rd", Rd);

            // Only the id of the first data source is returned, parsed as a Guid.
            Assert.Equal(new Guid("6b1c5a5e-0000-4000-8000-000000000001"), DataSourceIdRetriever.GetDataSourceGuid(document, namespaces));
        }
    }
}
