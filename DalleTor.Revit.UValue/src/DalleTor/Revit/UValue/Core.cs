using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;
using DalleTor.ElementUtils;
using DalleTor.Revit.Extentions.Licencing;
using DalleTor.Revit.UnitUtilities;
using DalleTor.Revit.UValue.Load;
using DalleTor.Revit.UValue.UValue;

namespace DalleTor.Revit.UValue
{
    /// <summary>
    /// The U-value add-in's commands, run behind its licence check.
    /// </summary>
    public class Core
    {
        public enum Command
        {
            ModifyElements
        }

        /// <summary>
        /// External surface resistance, m²K/W.
        /// </summary>
        private const double Rse = 0.04;

        private readonly UIApplication _uiApp;

        public Core(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        /// <summary>
        /// The licence check: true only when the licence protection lets the add-in run.
        /// </summary>
        public bool StartProtected()
        {
            bool permitted = false;
            LicencingManager.LaunchProtectedTool(() => permitted = StartWithProtection());
            return permitted;
        }

        /// <summary>
        /// Inlining is disabled, so this method stays a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartWithProtection()
        {
            object[] arguments = new object[0];
            return (bool)Slps.Engine.Execution.Internal.ExecutionServices.ExecuteMethod((object)this, "4B14D17E5D2B4022A15315A05FBDEA8B", "C6D50513DB2D41FFBE725B8E7D145717", arguments, (System.Type[])null, (System.Type[])null);
        }

        /// <summary>
        /// The step behind the licence check.
        /// </summary>
        public Result Start(Command command)
        {
            switch (command)
            {
                case Command.ModifyElements:
                    return ModifyElements();
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// Loads the material table, then gives the types of the selected elements (of all elements
        /// when nothing is selected) their settings and U-value; only types of the categories the
        /// U-value parameter is bound to.
        /// </summary>
        private Result ModifyElements()
        {
            var docH = new DocumentContainer(_uiApp);
            if (!Loader.LoadMaterials(docH))
            {
                return Result.Cancelled;
            }

            Document doc = docH.Doc;
            List<Element> elements = SelectionUtils.GetSelectionElements(docH.ActiveUiDocument);
            if (elements.Count == 0)
            {
                elements = new FilteredElementCollector(doc).WhereElementIsNotElementType().ToList();
            }

            List<ElementType> types = elements.Select(e => doc.GetElement(e.GetTypeId()) as ElementType)
                .Where(t => t != null && ParameterUtilsAc.GetParameter(t, GlobalParameters.GlobalParameters.UValue_ParameterName) != null)
                .Distinct().ToList();

            docH.StartTransaction(CurrentComponent.Component.DisplayName);
            foreach (ElementType type in types)
            {
                Configuration configuration = Configuration.Load(type);
                if (configuration == null)
                {
                    configuration = Configuration.GetDefaultConfigurationByCategory(type.Category);
                    configuration.Save(type);
                }

                WriteUValue(type, configuration);
            }

            docH.CommitTransaction(false);
            return Result.Succeeded;
        }

        /// <summary>
        /// Writes U = 1 / (Rsi + Σ layer thickness in metres / λ + Rse) with its Rsi and Rse on the
        /// type; a layer whose material has no λ-Value leaves the type unset.
        /// </summary>
        private static void WriteUValue(ElementType type, Configuration configuration)
        {
            CompoundStructure structure = (type as HostObjAttributes)?.GetCompoundStructure();
            if (structure == null)
            {
                return;
            }

            Document doc = type.Document;
            List<LayerInfo> layers = structure.GetLayers().Select(layer => new LayerInfo
            {
                MaterialName = doc.GetElement(layer.MaterialId)?.Name,
                Thickness = layer.Width.DUT_METERS_FromApi()
            }).ToList();

            double rsi = GetRsi(configuration.InternalSurfaceHeatFlowDirection);
            double resistance = rsi + Rse;
            foreach (LayerInfo layer in layers)
            {
                Element material = new FilteredElementCollector(doc).OfClass(typeof(Material)).FirstOrDefault(m => m.Name == layer.MaterialName);
                Parameter lambda = material == null ? null : ParameterUtilsAc.GetParameter(material, "λ-Value");
                if (lambda == null || !lambda.HasValue)
                {
                    return;
                }

                resistance += layer.Thickness / lambda.AsDouble();
            }

            ParameterUtilsAc.GetParameter(type, GlobalParameters.GlobalParameters.UValue_ParameterName).Set(1 / resistance);
            ParameterUtilsAc.GetParameter(type, "Rsi").Set(rsi);
            ParameterUtilsAc.GetParameter(type, "Rse").Set(Rse);
        }

        /// <summary>
        /// Internal surface resistance, m²K/W, by the direction of the heat flow.
        /// </summary>
        private static double GetRsi(Configuration.HeatFlowDirection direction)
        {
            switch (direction)
            {
                case Configuration.HeatFlowDirection.Up:
                    return 0.10;
                case Configuration.HeatFlowDirection.Down:
                    return 0.17;
                default:
                    return 0.13;
            }
        }
    }
}
