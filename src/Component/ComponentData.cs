/*
 * Holds deployment generation settings and a list of generated component setups, loading them from
 * the configuration store with registry fallbacks and writing them back. LoadOptions reads each
 * option under this class's namespace and name, filling blanks from generation data or registry
 * values, and turns each GENERATED_SETUPS option into a full setup plus its patch sub-options.
 * SaveOptions writes the same shape back. SaveOptions walks GeneratedComponentSetups, which the
 * constructor leaves null, so LoadOptions or an assignment must come first.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using static ZalsaNia.Planner.Deployment.Kernel.TX.XML;
using System.IO;
using System.Windows.Forms;
using ZalsaNia.Kernel;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Component
{
	public class ComponentData
	{
		#region Members
		/// <summary>
		/// Null until LoadOptions runs; each entry pairs one full setup with its patches.
		/// </summary>
		public List<ComponentSetupData> GeneratedComponentSetups;
		public string ProtectionText;
		public string SplashScreenFilePath;
		public bool UseFTPUpdates;
		public string GenerationPath;
		public string TopLang;
		public string ConfigPath;
		public string GroupPath;

		/// <summary>
		/// Queried again on every read, not cached.
		/// </summary>
		public string ZalsaNiaVersion
		{
			get { return ZalsaNiaData.GetZalsaNiaVersion(); }
		}
		#endregion

		#region Public Methods
		public ComponentData()
		{
			GeneratedComponentSetups = null;

			ProtectionText = string.Empty;

			SplashScreenFilePath = string.Empty;

			// LoadOptions only overrides this default when USE_FTP_UPDATES is stored.
			UseFTPUpdates = true;

			GenerationPath = string.Empty;

			TopLang = string.Empty;

			ConfigPath = string.Empty;
			GroupPath = string.Empty;
		}

		public void LoadOptions()
		{
			Type type = typeof(ComponentData);
			// Option keys combine this type's namespace and name, so moving or renaming the class
			// changes where settings are stored.
			GenerationPath = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "GENERATION_PATH");
			if (GenerationPath == string.Empty)
				GenerationPath = Configuration.Config.GenerationData.GenerationPath;

			ProtectionText = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "PROTECTION_TEXT");
			SplashScreenFilePath = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SPLASHSCREEN_FILEPATH");
			// With no stored path, the splash path is built from the TOPHOME registry value; if
			// that is also empty, the path stays empty rather than becoming a bare suffix.
			if (SplashScreenFilePath == string.Empty)
			{
				SplashScreenFilePath = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPHOME");
				if (SplashScreenFilePath != string.Empty)
					SplashScreenFilePath += "\\z\\cfgagc\\Deployment\\Redist\\Splash.bmp";
			}

			string useFTPUpdates = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_FTP_UPDATES");
			// An empty value keeps the current flag; "1" gives true and any other text, such as
			// "0" or "yes", gives false.
			if (useFTPUpdates != string.Empty)
			{
				if (useFTPUpdates == "1")
					UseFTPUpdates = true;
				else
					UseFTPUpdates = false;
			}

			// Unlike GenerationPath, TopLang has no stored option: generation data wins and the
			// TOPLANG registry value is only a fallback. SaveOptions does not write it back.
			TopLang = Configuration.Config.GenerationData.TopLang;
			if (TopLang == string.Empty)
				TopLang = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPLANG");

			// ConfigPath and GroupPath always come from the registry and are never saved.
			ConfigPath = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPCONFIG");
			ConfigPath = TX.Path.ValidatePath(ConfigPath);
			GroupPath = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPGROUP");
			GroupPath = TX.Path.ValidatePath(GroupPath);

			List<XML.XMLOption> options = Configuration.Config.GetOptionValues(type.Namespace.ToString(), type.Name, "GENERATED_SETUPS");
			// A missing option yields an empty list, so later loops and SaveOptions can iterate
			// it.
			if (options == null)
				GeneratedComponentSetups = new List<ComponentSetupData>();
			else
			{
				GeneratedComponentSetups = new List<ComponentSetupData>(options.Count);
				foreach (XML.XMLOption subOption in options)
				{
					// The option's own values describe the full setup; each sub-option becomes one
					// patch, in stored order.
					GeneratedSetupData full = ExtractGeneratedSetupDataFromXML(subOption.Values);
					List<GeneratedSetupData> patches = new List<GeneratedSetupData>(subOption.SubOptions.Count);
					if (subOption.SubOptions.Count > 0)
					{
						foreach (XML.XMLOption subSubOption in subOption.SubOptions)
							patches.Add(ExtractGeneratedSetupDataFromXML(subSubOption.Values));
					}
					ComponentSetupData compoSetupData = new ComponentSetupData();
					compoSetupData.FullSetup = full;
					compoSetupData.PatchSetups = patches;
					GeneratedComponentSetups.Add(compoSetupData);
				}
			}
		}

		/// <summary>
		/// Tags match exactly and case-sensitively; unknown tags are ignored, a repeated tag keeps
		/// its last value, and a missing tag leaves an empty string.
		/// </summary>
		private GeneratedSetupData ExtractGeneratedSetupDataFromXML(List<XML.XMLValue> inValues)
		{
			string setupName = string.Empty;
			string version = string.Empty;
			string catalogPath = string.Empty;
			string generatedPath = string.Empty;
			foreach (XML.XMLValue value in inValues)
			{
				if (value.Tag == "SetupName")
					setupName = value.Value;
				else if (value.Tag == "Version")
					version = value.Value;
				else if (value.Tag == "CatalogPath")
					catalogPath = value.Value;
				else if (value.Tag == "GeneratedPath")
					generatedPath = value.Value;
			}
			return new GeneratedSetupData(setupName, version, catalogPath, generatedPath);
		}

		public void SaveOptions()
		{
			Type type = typeof(ComponentData);
			Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "GENERATION_PATH", GenerationPath);

			Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "PROTECTION_TEXT", ProtectionText);
			Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SPLASHSCREEN_FILEPATH", SplashScreenFilePath);
			// Written as "1" or "0", which LoadOptions reads back as true or false.
			if (UseFTPUpdates)
				Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_FTP_UPDATES", "1");
			else
				Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_FTP_UPDATES", "0");

			List<XML.XMLOption> compoMainOptions = new List<XML.XMLOption>(GeneratedComponentSetups.Count);
			XMLOption compoMainOption;
			foreach (ComponentSetupData compoSetupData in GeneratedComponentSetups)
			{
				// LoadOptions ignores these tag names and reads setups by nesting level alone.
				compoMainOption = CreateGeneratedSetupDataXMLOption(compoSetupData.FullSetup, "FULL_SETUP");
				foreach (GeneratedSetupData patchSetupData in compoSetupData.PatchSetups)
				{
					compoMainOption.SubOptions.Add(CreateGeneratedSetupDataXMLOption(patchSetupData, "PATCH_SETUP"));
				}
				compoMainOptions.Add(compoMainOption);
			}

			Configuration.Config.SetOptionValues(type.Namespace.ToString(), type.Name, "GENERATED_SETUPS", compoMainOptions);
		}

		/// <summary>
		/// Always writes all four values, even empty ones, under the tag names
		/// ExtractGeneratedSetupDataFromXML looks for.
		/// </summary>
		private XMLOption CreateGeneratedSetupDataXMLOption(GeneratedSetupData inGeneratedSetupData,
			string inTagName)
		{
			XML.XMLOption generatedSetupOption = new XMLOption(inTagName);
			XML.XMLValue xmlValue;
			xmlValue = new XMLValue("SetupName", inGeneratedSetupData.SetupName);
			generatedSetupOption.Values.Add(xmlValue);
			xmlValue = new XMLValue("Version", inGeneratedSetupData.Version);
			generatedSetupOption.Values.Add(xmlValue);
			xmlValue = new XMLValue("CatalogPath", inGeneratedSetupData.CatalogPath);
			generatedSetupOption.Values.Add(xmlValue);
			xmlValue = new XMLValue("GeneratedPath", inGeneratedSetupData.GeneratedPath);
			generatedSetupOption.Values.Add(xmlValue);
			return generatedSetupOption;
		}
		#endregion

		#region Classes
		public class GeneratedSetupData
		{
			public string SetupName;
			public string Version;
			public string CatalogPath;
			public string GeneratedPath;

			public GeneratedSetupData(string inSetupName, string inVersion, string inCatalogPath,
				string inGeneratedPath)
			{
				SetupName = inSetupName;
				Version = inVersion;
				CatalogPath = inCatalogPath;
				GeneratedPath = inGeneratedPath;
			}

			public void ExtractVersion(out int outMajorVersion, out int outMinorVersion, out int outBuildVersion)
			{
				try
				{
					string[] splitVersion = Version.Split('.');
					if (!Int32.TryParse(splitVersion[0], out outMajorVersion))
						throw new FormatException();

					if (!Int32.TryParse(splitVersion[1], out outMinorVersion))
						throw new FormatException();

					if (!Int32.TryParse(splitVersion[2], out outBuildVersion))
						throw new FormatException();
				}
				catch (Exception)
				{
					outMajorVersion = 0;
					outMinorVersion = 0;
					outBuildVersion = 0;
				}
			}
		}

		public class ComponentSetupData
		{
			public GeneratedSetupData FullSetup;
			public List<GeneratedSetupData> PatchSetups;

			/// <summary>
			/// PatchSetups starts empty rather than null, so SaveOptions can loop over it;
			/// FullSetup stays null until assigned.
			/// </summary>
			public ComponentSetupData()
			{
				FullSetup = null;
				PatchSetups = new List<GeneratedSetupData>();
			}
		}
		#endregion
	}
}
