/*
 * Keeps the list of framing tool integrations with the main tool always at index 0, tracks which
 * integration is active, and persists that choice through ActiveIntegrationProvider. The
 * constructor restores the persisted active tool by Guid and falls back to the main tool when that
 * Guid is not in the list. When nothing is persisted, the active integration stays null.
 * Subclasses supply the main tool Guid and menu handling through virtual members.
 */
using System.Collections.Generic;
using System.Linq;

using Ac.Revit.FramingIntegration;

namespace DalleTor.Revit.FramingExtensions4D.Classes.StartUp.ToolIntegrations
{
	/// <summary>
	/// Manages the available and the active tool integrations
	/// </summary>
	public class FramingIntegrationsManagerBase
	{
		private readonly List<IFramingTool> _availableIntegrations;
		private readonly ActiveIntegrationProvider _activeProvider;

		protected IFramingTool _activeIntegration;

		public FramingIntegrationsManagerBase()
		{
			_availableIntegrations = FetchIntegrations();

			var mainTool = GetMainTool();
			_availableIntegrations.Insert(0,mainTool);

			_activeProvider = new ActiveIntegrationProvider(
				mainTool.Definition as FramingToolDefinition);

			var persistedActive = _activeProvider.GetActive();
			if (persistedActive != null)
			{
				// Entries are matched only by Definition.Guid.
				_activeIntegration = _availableIntegrations.Find(x => x.Definition.Guid == persistedActive.Guid);
				if (_activeIntegration == null)
				{ _activeIntegration = mainTool; }
			}
		}

		private List<IFramingTool> FetchIntegrations() 
		{			 
			return new List<IFramingTool>();

		}

		protected virtual string GetIntegrationsFilter()
		{ return "wall-wood"; }

		public List<IFramingTool> GetIntegrations() =>
		_availableIntegrations;

		public IFramingTool GetIntegration(string guid) =>
			_availableIntegrations.FirstOrDefault(x => x.Definition.Guid == guid);

		/// <summary>
		/// An unknown Guid returns null and leaves both the active integration and the persisted
		/// choice unchanged.
		/// </summary>
		public IFramingTool SetActive(string guid)
		{
			var integration = GetIntegration(guid);

			if (integration != null)
			{
				SetActive(integration);
			}

			return integration;
		}

		private void SetActive(IFramingTool integration)
		{
			_activeIntegration = integration;
			_activeProvider.SetActive(integration);
		}

		/// <summary>
		/// The active definition is copied and its VersionMajor is set to 21 whatever its own
		/// value. With no active integration, the main tool definition is returned as built,
		/// without that override.
		/// </summary>
		public virtual FramingToolDefinition GetActiveTool()
		{
			if (_activeIntegration != null)
			{
				var toolDef = new FramingToolDefinition(_activeIntegration.Definition);
				toolDef.VersionMajor = 21;
				return toolDef;
			}
			return GetMainToolDefinition();
		}

		public virtual FramingTool GetMainTool() =>
			 new FramingTool
			 {
				 Definition = GetMainToolDefinition(),
				 Menu = new FramingIntegrationMenu 
				 { 
					 LargeImage = null 
				 }
			 };

		public virtual FramingToolDefinition GetMainToolDefinition() 
		{ 
			FramingToolDefinition mainToolDefinition = new FramingToolDefinition();
			mainToolDefinition.Guid = GetMainToolGuid();

			return mainToolDefinition;
		}

		protected virtual string GetMainToolGuid()
		{ return string.Empty; }

		/// <summary>
		/// Only an active integration whose Guid differs from the main tool Guid is activated, and
		/// its result is returned. No active integration, or the main tool being active, gives
		/// true.
		/// </summary>
		public bool OnAppStart()
		{
			if (_activeIntegration?.Definition != null)
			{
				if (_activeIntegration?.Definition.Guid != GetMainToolGuid())
				{
					return _activeIntegration.Activate();
				}
			}
			return true;
		}

		public virtual void GetIntegrationSplitButton(IFramingTool integration)
		{ }

		public void AppStartSetActiveIntegrationOnMenu()
		{
			GetIntegrationSplitButton(_activeIntegration);
		}

	}
}
