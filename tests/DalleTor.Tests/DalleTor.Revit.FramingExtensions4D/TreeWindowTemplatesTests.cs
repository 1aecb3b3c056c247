/*
 * Checks the WPF templates of the tree configuration windows in two ways. One test reads the
 * compiled resource table of the add-in assembly and looks for each template dictionary at the
 * address the windows use. The theory loads each dictionary's XAML source and checks the bindings
 * of every typed DataTemplate against its type. It also builds each window through Windows and
 * finds, for every tab, a template keyed by the tab's tag. CheckBindings walks a template's XML:
 * Arguments splits each binding's markup, and Resolve follows the binding path by reflection on
 * the tab, on the window, or on a list item or item type. Windows sets
 * GLOBAL_STATE.FRAME_HOST_TYPE while it builds the part and sheathing windows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using DalleTor.BimCore.Models.Parameters;
using DalleTor.Common.Filtering.Implementations.FiltersBy;
using DalleTor.Common.Filtering.Model;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DalleTor.Revit.FramingExtensions4D;
using DalleTor.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using DalleTor.Revit.FramingExtensions4D.Config;
using DalleTor.Revit.FramingExtensions4D.Forms;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM;
using DalleTor.Tests.Utilities;
using Xunit;

namespace DalleTor.Tests.Framing4D
{
    /// <summary>
    /// The tree configuration windows find their template dictionaries, and each tab has a template
    /// whose bindings name members of what they bind to: the tab (its Data), or the window's
    /// configuration (DataContext of the Window ancestor).
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class TreeWindowTemplatesTests
    {
        // As TreeConfigWindowHelper.SetTemplateDictionaries asks for them.
        private static readonly string[] Addresses =
        {
            "Forms\\Dictionaries\\ComboBox.xaml", "Forms\\Dictionaries\\HeaderTemplates.xaml", "Forms\\SmartAssemblies\\Templates.xaml",
            "Forms\\SmartAssemblies\\ConfigTemplates.xaml", "Forms\\PartConfiguration\\View\\TabTemplates.xaml", "Forms\\SmartDetails\\View\\TabTemplates.xaml",
            "Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml", "Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml",
            "Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml", "Classes\\CNC\\MarkingConfig\\Templates.xaml",
            "Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml", "TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml",
        };

        /// <summary>
        /// The add-in's source folder, reached from the test output folder by going up five levels.
        /// The XAML files are read from there, not from the build.
        /// </summary>
        private static readonly string Sources = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "DalleTor.Revit.FramingExtensions4D", "src");

        /// <summary>
        /// The XAML language namespace, used to read x:Key attributes.
        /// </summary>
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The properties that WPF binds two-way unless told otherwise.
        private static readonly string[] TwoWayByDefault = { "TextBox.Text", "CheckBox.IsChecked", "ComboBox.SelectedValue", "ComboBox.SelectedItem", "Setter.IsSelected" };

        [Fact]
        public void TheBuiltAssemblyHoldsEachDictionaryAtTheAddressTheWindowsAskFor()
        {
            // WPF compiles each XAML page to BAML inside the assembly's "<name>.g.resources"
            // resource, and keys it by a lower-case path with forward slashes.
            using (var reader = new ResourceReader(typeof(GLOBAL_STATE).Assembly.GetManifestResourceStream("DalleTor.Revit.FramingExtensions4D.g.resources")))
            {
                var names = reader.Cast<DictionaryEntry>().Select(x => (string)x.Key).ToList();

                // For example, "Forms\\Dictionaries\\ComboBox.xaml" must appear as
                // "forms/dictionaries/combobox.baml".
                Assert.All(Addresses, x => Assert.Contains(Path.ChangeExtension(x, ".baml").Replace('\\', '/').ToLowerInvariant(), names));
            }
        }

        [Theory]
        [InlineData("PartAndSheathing", "Forms\\PartConfiguration\\View\\TabTemplates.xaml")]
        [InlineData("CncMarking", "Classes\\CNC\\MarkingConfig\\Templates.xaml")]
        [InlineData("SmartDetails", "Forms\\SmartDetails\\View\\TabTemplates.xaml")]
        [InlineData("SmartAssemblies", "Forms\\SmartAssemblies\\Templates.xaml")]
        public void EachTabHasATemplateByItsTag_WhoseBindingsNameMembersOfWhatTheyBindTo(string window, string dictionary)
        {
            XDocument xaml = XDocument.Load(Path.Combine(Sources, dictionary.Replace('\\', Path.DirectorySeparatorChar)));
            // Templates with an x:Key, looked up by key. Each tab's TAG must be one of these keys.
            // A duplicate key makes ToDictionary throw.
            var templates = xaml.Root.Elements().Where(x => x.Name.LocalName == "DataTemplate" && x.Attribute(X + "Key") != null)
                .ToDictionary(x => (string)x.Attribute(X + "Key"));

            // A template for a type (that a tab's Data is shown by) binds to that type's members.
            foreach (XElement typed in xaml.Root.Elements().Where(x => x.Name.LocalName == "DataTemplate" && x.Attribute("DataType") != null))
            {
                // "{x:Type local:Foo}" with its braces trimmed and split on ' ' and ':' gives x,
                // Type, local, Foo. The prefix is item 2 and the type name is item 3.
                string[] name = ((string)typed.Attribute("DataType")).Trim('{', '}').Split(' ', ':');
                // The xmlns value of the prefix, without "clr-namespace:", joined with the type
                // name, gives the full name that is looked up in the add-in assembly.
                string clrNamespace = typed.GetNamespaceOfPrefix(name[2]).NamespaceName.Substring("clr-namespace:".Length);
                Type type = typeof(GLOBAL_STATE).Assembly.GetType(clrNamespace + "." + name[3]);
                Assert.True(type != null, $"no type {typed.Attribute("DataType")}");
                // A typed template has no window, so bindings that go to a Window ancestor fail
                // here.
                CheckBindings(typed, type, null, type.Name);
            }

            // Windows can yield several windows for one name, so each setting mix is checked.
            foreach (TreeWindowVM vm in Windows(window))
            {
                foreach (ITreeViewTabProvider tab in vm.TreeNodes.SelectMany(x => x.TabsProvider))
                {
                    Assert.True(templates.TryGetValue(tab.TAG, out XElement template), $"no template for {tab.TAG}");
                    // Bindings in a tab template resolve against the tab object, or against the
                    // window for DataContext paths.
                    CheckBindings(template, tab, vm, tab.TAG);
                }
            }
        }

        /// <summary>
        /// Each binding of the element and its children names properties of the source: the tab,
        /// the window's configuration (DataContext of the Window ancestor), or, in a list's
        /// ItemContainerStyle, an item of the list's ItemsSource (or the items' type). A two-way
        /// binding (asked for, or the control's default) names a property with a public setter.
        /// </summary>
        private static void CheckBindings(XElement element, object source, TreeWindowVM vm, string tag)
        {
            // For a PriorityBinding it is enough that one child binding resolves. This lets one
            // template serve tabs whose Data differ in shape.
            if (element.Name.LocalName == "PriorityBinding")
            {
                // One of the bindings gives the value, for the shape of Data that the tab has.
                PropertyInfo property = null;
                // The property out of the matching Resolve call is the one checked for a setter
                // below.
                XElement binding = element.Elements().FirstOrDefault(x => Resolve(source, vm, (string)x.Attribute("Path"), (string)x.Attribute("RelativeSource"), out _, out property));
                Assert.True(binding != null, $"{tag}: no binding of {element} resolves on {source}");
                Assert.True((string)binding.Attribute("Mode") != "TwoWay" || property?.GetSetMethod() != null, $"{tag}: {binding} can't be set");
            }

            // A binding to a named element of the template reads that element, not the data.
            foreach (XAttribute attribute in element.Attributes().Where(x => x.Value.StartsWith("{Binding") && !x.Value.Contains("ElementName=")))
            {
                string binding = attribute.Value;
                // The split arguments give the path, mode and relative source that the checks
                // below use.
                List<string> parts = Arguments(binding);
                Assert.True(Resolve(source, vm, parts, out _, out PropertyInfo property), $"{tag}: {binding} names no member of {source}");

                // Setters are named by the property they set, for example "Setter.IsSelected".
                // Other elements are named by the attribute, for example "TextBox.Text".
                string target = element.Name.LocalName + "." + (element.Name.LocalName == "Setter" ? (string)element.Attribute("Property") : attribute.Name.LocalName);
                // A binding counts as two-way if it asks for TwoWay, or if its target defaults to
                // two-way and it doesn't ask for OneWay.
                bool twoWay = parts.Contains("Mode=TwoWay") || (TwoWayByDefault.Contains(target) && !parts.Contains("Mode=OneWay"));
                Assert.True(!twoWay || property?.GetSetMethod() != null, $"{tag}: {binding} can't be set");
            }

            foreach (XElement child in element.Elements())
            {
                // Children keep the parent's source, except under an ItemContainerStyle. There the
                // source becomes one item of the parent's ItemsSource.
                object childSource = source;
                if (child.Name.LocalName.EndsWith(".ItemContainerStyle"))
                {
                    // The ItemsSource binding is read from the parent element, which is the one
                    // that owns the ItemContainerStyle child.
                    Assert.True(Resolve(source, vm, Arguments((string)element.Attribute("ItemsSource")), out object list, out _), $"{tag}: no items for {child.Name}");
                    // An empty list gives the type of its items.
                    childSource = ((IEnumerable)list).Cast<object>().FirstOrDefault()
                                  ?? list.GetType().GetInterfaces().First(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
                }

                CheckBindings(child, childSource, vm, tag);
            }
        }

        /// <summary>
        /// The windows, as their callers make them, with every node and tab their settings allow.
        /// </summary>
        private static IEnumerable<TreeWindowVM> Windows(string window)
        {
            // Each window name yields every setting mix needed for all of its nodes and tabs to be
            // built.
            switch (window)
            {
                case "PartAndSheathing":
                    // The host type global is set before each pair is built and is left at WALL
                    // afterwards.
                    foreach (var host in new[] { FRAME_HOST_TYPE_ENUM.FLOOR, FRAME_HOST_TYPE_ENUM.WALL })
                    {
                        GLOBAL_STATE.FRAME_HOST_TYPE = host;
                        yield return new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(new PartConfigurationVM());
                        yield return new PartOrSheathingConfigurationTreeWindowVM<SheathingConfigurationVM>(new SheathingConfigurationVM());
                    }

                    break;
                case "CncMarking":
                    var categories = Enum.GetValues(typeof(MarkingUiCategory)).Cast<MarkingUiCategory>().ToList();
                    // Naming by parameters switches between different kinds of tabs, so one window
                    // is built for each value, with every category and every tab turned on.
                    foreach (bool byParameters in new[] { true, false })
                    {
                        var ui = new MarkingConfigUISettings
                        {
                            AddFrameNamingNode = true, AddPlatesMarkingNode = true, AddStudsMarkingNode = true, AddCltPanelsMarkingNode = true, AddDetailsNode = true, AddFiltersNode = true,
                            FrameMarkingTabs = new FrameMarkingTabsUiSettings { AddBundleNamingTab = true, AddComponentPanelNamingTab = true },
                            FilteringTabs = { AddStructuralFramingTab = true, AddPartsTab = true, AddCltPanelsTab = true },
                            MemberMarkingTabs = categories.ToDictionary(x => x, x => new MemberMarkingTabsUiSettings
                            {
                                AddCommonSettingsTab = true, AddMemberMarkingTab = true, UseNamingRuleByParameterForMark = byParameters, AddMaterialTab = true,
                                AddMemberTypeNameTab = true, AddMemberTypeIdNameTab = true, AddMaterialSpeciesNameTab = true, AddModuleMarkingTab = true,
                                AddPrintElementPositionMakingTab = true, UseNamingRuleByParameterForPositionMark = byParameters, AddAnnotationTab = true
                            })
                        };
                        yield return new MarkingConfigTreeWindowVM(new MarkingConfigVM(), ui,
                            categories.ToDictionary(x => x, x => new FilteringBy3ViewModel<Element, Parameter, object>()),
                            categories.ToDictionary(x => x, x => new List<ParamInfo> { new ParamInfo { Uid = "Length-Instance--1--1001375", Name = "Length", ParamStorageType = StorageType.Double } }));
                    }

                    break;
                case "SmartDetails":
                    // Structural framing and duct curves build different nodes, so both are
                    // checked.
                    foreach (string category in new[] { "OST_StructuralFraming", "OST_DuctCurves" })
                        yield return new ConfigurationTreeWindowVM(new SmartDetailsConfiguration { ElementCategory = category }, null);
                    break;
                case "SmartAssemblies":
                    yield return new SmartAssembliesTreeWindowVM(new SmartAssembliesSettingsVM());
                    break;
            }
        }

        /// <summary>
        /// The value that the path gives on the source, and the property of its last step, where
        /// each step is a property of what the step before gives: the value where there is one,
        /// else the property's type.
        /// </summary>
        private static bool Resolve(object source, TreeWindowVM vm, List<string> parts, out object value, out PropertyInfo property)
        {
            // The path is the first argument without '=', as in "{Binding A.B}", or else the value
            // of "Path=". With no path, Resolve returns the source itself.
            string path = parts.FirstOrDefault(x => !x.Contains("=")) ?? parts.Where(x => x.StartsWith("Path=")).Select(x => x.Substring(5)).FirstOrDefault();
            // 15 is the length of "RelativeSource=". The rest is the nested markup, kept whole by
            // Arguments.
            string relativeSource = parts.Where(x => x.StartsWith("RelativeSource=")).Select(x => x.Substring(15)).FirstOrDefault();
            return Resolve(source, vm, path, relativeSource, out value, out property);
        }

        private static bool Resolve(object source, TreeWindowVM vm, string path, string relativeSource, out object value, out PropertyInfo property)
        {
            // Starts from the source. It can be an object or, for an empty list, a Type.
            value = source;
            property = null;
            // A binding to the Window ancestor must go through its DataContext, which is taken to
            // be the window view model.
            if (relativeSource != null && relativeSource.Contains("AncestorType=Window"))
            {
                if (!path.StartsWith("DataContext."))
                    return false;
                value = vm;
                path = path.Substring("DataContext.".Length);
            }

            // Keeps a Type and an instance separately. With only a type, the value stays null and
            // only the property types are followed.
            Type type = value as Type ?? value.GetType();
            value = value is Type ? null : value;
            // Each step is looked up on the type of the value, or on the property's declared type
            // once the value is null. "A.B" fails if B isn't a public property of what A gives.
            foreach (string step in (path ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                property = type.GetProperty(step);
                if (property == null)
                    return false;
                value = value == null ? null : property.GetValue(value);
                type = value?.GetType() ?? property.PropertyType;
            }

            return true;
        }

        /// <summary>
        /// The comma-separated arguments of a {Binding ...}, nested braces kept whole.
        /// </summary>
        private static List<string> Arguments(string binding)
        {
            // Removes "{Binding" and the closing brace. For example, "{Binding Items,
            // RelativeSource={RelativeSource AncestorType=Window}}" leaves " Items,
            // RelativeSource={RelativeSource AncestorType=Window}".
            string text = binding.Substring("{Binding".Length, binding.Length - "{Binding".Length - 1);
            var parts = new List<string>();
            int depth = 0, start = 0;
            // Runs one past the end so that the last argument is added as well.
            for (int i = 0; i <= text.Length; i++)
            {
                // Commas split the text only at depth 0, outside nested braces. The example gives
                // "Items" and the whole RelativeSource part.
                if (i == text.Length || (text[i] == ',' && depth == 0))
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
                else if (text[i] == '{')
                    depth++;
                else if (text[i] == '}')
                    depth--;
            }

            // Empty pieces are dropped, so "{Binding}" gives no arguments.
            return parts.Where(x => x.Length > 0).ToList();
        }
    }
}
