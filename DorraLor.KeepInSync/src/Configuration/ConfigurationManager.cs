/*
 * Loads, checks, upgrades and saves the application's KeepInSync configuration file, which lives
 * in the common product data folder. Load reads the file as XML, compares a SHA-1 signature stored
 * on the KeepInSync element with one computed from the document, and reads a version from
 * appSettings. If that version is older than the executing assembly, it rebuilds the file from an
 * embedded template filled with values from the old file, then opens it through
 * System.Configuration and keeps the section. The property getters, Save, Clone and CheckPassword
 * all read that section under one lock, and the getters return fixed fallbacks until a load
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Xml;
using DorraLor.Core.Exceptions;
using MGSException = DorraLor.Core.Exceptions.FENLERENException;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.KeepInSync.Events;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Properties;

namespace DorraLor.KeepInSync.Configuration
{
	internal static class ConfigurationManager
	{

		#region FIELDS

		public static readonly Version MinConfigurationVersionValid = null;

		/// <summary>
		/// Guards _kisConfiguration for the getters, Save, Clone and CheckPassword.
		/// </summary>
		private static readonly object _mutex = new object();
		/// <summary>
		/// Highest configuration version accepted, and the version stamped into a file when it is
		/// upgraded.
		/// </summary>
		private static Version _assemblyVersion = null;
		/// <summary>
		/// Mapped configuration opened by Load; Save writes through it.
		/// </summary>
		private static System.Configuration.Configuration _configuration = null;
		/// <summary>
		/// Stays null until Load succeeds, and every getter falls back to a fixed value while it is
		/// null.
		/// </summary>
		private static KeepInSyncConfigurationSection _kisConfiguration = null;

		#endregion

		#region PROPERTIES

		public static string ConfigFileName
		{
			get { return string.Format("{0}.exe.config", Application.ProductName); }
		}

		public static string ConfigFileFullPath
		{
			get { return Path.Combine(Program.CommonProductDataFolder, ConfigFileName); }
		}

		public static bool AutomaticUpdateEnabled
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Enable;
					return false;
				}
			}
		}

		public static UpdateSearchType SearchType
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Search.Type;
					return UpdateSearchType.ApplicationStartup;
				}
			}
		}

		public static TimeSpan SearchDailyTime
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Search.Time;
					return TimeSpan.MinValue;
				}
			}
		}

		public static int SearchDueTime
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Search.DueTime;
					return 300;
				}
			}
		}

		public static int SearchPeriodTime
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Search.PeriodTime;
					return 300;
				}
			}
		}

		public static int NotifierBalloonPeriodTime
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Notifier.BalloonPeriodTime;
					return 120;
				}
			}
		}

		public static int DownloadCacheTimeLife
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Update.Download.CacheTimeLife;
					return 60;
				}
			}
		}

		public static DateTime DownloadCacheTimeLifeDate
		{
			// Subtracts the lifetime in days from the current time, so a lifetime of 60 gives the
			// instant 60 days before now.
			get { return DateTime.Now.AddDays(DownloadCacheTimeLife * -1); }
		}

		public static SourceLevels TraceLevel
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Trace.Level;
					return SourceLevels.Off;
				}
			}
		}

		public static DirectoryInfo TraceLocation
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Trace.GetLocation();
					// With no section loaded, this falls back to the program's default trace
					// folder.
					return new DirectoryInfo(Program.ApplicationTraceFolder);
				}
			}
		}

		public static string Password
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.Password;
					return string.Empty;
				}
			}
		}


		public static bool IsProtected
		{
			get
			{
				lock (_mutex)
				{
					if (_kisConfiguration != null)
						return _kisConfiguration.IsProtected;
					return false;
				}
			}
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Runs once before first use, so the version bounds are set before Load compares against
		/// them.
		/// </summary>
		static ConfigurationManager()
		{
			MinConfigurationVersionValid = new Version(1, 0, 0, 0);
			_assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
		}

		#region CONFIGURATION XML MANAGEMENT

		private static XmlDocument LoadConfiguration(string file)
		{
			XmlDocument document = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// while loading.
			document.XmlResolver = null;
			document.Load(file);
			return document;
		}

		private static Version ReadConfigurationVersion(XmlDocument document)
		{
			XmlElement configuration = document["configuration"];
			if (configuration != null)
			{
				XmlElement appSettings = configuration["appSettings"];
				if (appSettings != null)
				{
					foreach (XmlNode setting in appSettings.ChildNodes)
					{
						if (setting.LocalName == "add")
						{
							XmlAttribute keyAttribute = setting.Attributes["key"];
							if (keyAttribute != null && string.Compare(keyAttribute.Value, "version", true) == 0)
							{
								XmlAttribute valueAttribute = setting.Attributes["value"];
								if (valueAttribute.Value != null)
									return new Version(valueAttribute.Value);
							}
						}
					}

				}
			}
			return new Version(0, 0, 0, 0);
		}

		/// <summary>
		/// Overwrites every matching version entry with the assembly version. If none exists, it
		/// appends an entry keyed "Version" so ReadConfigurationVersion finds it next time.
		/// </summary>
		private static void SaveConfigurationVersion(XmlDocument document)
		{
			XmlElement configuration = document["configuration"];
			if (configuration != null)
			{
				XmlElement appSettings = configuration["appSettings"];
				if (appSettings != null)
				{
					bool found = false;

					foreach (XmlNode setting in appSettings.ChildNodes)
					{
						if (setting.LocalName == "add")
						{
							XmlAttribute keyAttribute = setting.Attributes["key"];
							if (keyAttribute != null && string.Compare(keyAttribute.Value, "version", true) == 0)
							{
								XmlAttribute valueAttribute = setting.Attributes["value"];
								if (valueAttribute.Value != null)
								{
									found = true;
									// ToString(4) always writes all four parts, for example
									// 1.0.0.14.
									valueAttribute.Value = _assemblyVersion.ToString(4);
								}
							}
						}
					}

					if (!found)
					{
						XmlElement add = document.CreateElement("add");
						XmlAttribute key = document.CreateAttribute("key");
						key.Value = "Version";
						XmlAttribute value = document.CreateAttribute("value");
						value.Value = _assemblyVersion.ToString(4);
						add.Attributes.Append(key);
						add.Attributes.Append(value);
						appSettings.AppendChild(add);
					}
				}
			}
		}

		/// <summary>
		/// Gives an empty string when the element or the attribute is absent.
		/// </summary>
		private static string ReadConfigurationSignature(XmlDocument document)
		{
			XmlElement configuration = document["configuration"];
			if (configuration != null)
			{
				XmlElement compliantConfiguration = configuration["KeepInSync"];
				if (compliantConfiguration != null)
				{
					XmlAttribute signature = compliantConfiguration.Attributes["signature"];
					if (signature != null)
						return signature.Value;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Only changes an existing signature attribute and never creates one.
		/// </summary>
		private static void SaveConfigurationSignature(XmlDocument document, string value)
		{
			XmlElement configuration = document["configuration"];
			if (configuration != null)
			{
				XmlElement compliantConfiguration = configuration["KeepInSync"];
				if (compliantConfiguration != null)
				{
					XmlAttribute signature = compliantConfiguration.Attributes["signature"];
					if (signature != null)
						signature.Value = value;
				}
			}
		}

		private static void SaveConfigurationSignature(XmlDocument document)
		{
			string signature = ComputeConfigurationSignature(document);
			SaveConfigurationSignature(document, signature);
		}

		private static string ComputeConfigurationSignature(XmlDocument document)
		{
			string currentSignature = string.Empty;
			return ComputeConfigurationSignature(document, out currentSignature);
		}

		/// <summary>
		/// Blanks the stored signature before hashing so the hash does not depend on its own value,
		/// then puts the old value back. The document ends unchanged and the stored value is
		/// returned through the out parameter.
		/// </summary>
		private static string ComputeConfigurationSignature(XmlDocument document, out string currentSignature)
		{
			currentSignature = ReadConfigurationSignature(document);
			SaveConfigurationSignature(document, string.Empty);

			string signature = string.Empty;

			using (SHA1 sha1 = SHA1.Create())
			{
				// The hash covers the whole serialized markup, so any edit to the file outside the
				// signature attribute changes it.
				byte[] buffer = Encoding.UTF8.GetBytes(document.OuterXml);
				byte[] hash = sha1.ComputeHash(buffer);
				signature = Convert.ToBase64String(hash);
			}

			SaveConfigurationSignature(document, currentSignature);
			return signature;
		}

		/// <summary>
		/// A missing attribute reads as empty and never equals a computed Base64 hash, so an
		/// unsigned file fails this check.
		/// </summary>
		private static bool CheckConfigurationSignature(XmlDocument document)
		{
			string currentSignature = string.Empty;
			string computedSignature = ComputeConfigurationSignature(document, out currentSignature);
			return (currentSignature == computedSignature);
		}

		private static void TranslateConfiguration(Version sourceVersion, XmlDocument source)
		{
			if (sourceVersion < new Version(1, 0, 0, 13))
			{
				//In trace section, attribute "customlocation" is now neither empty whether equal to "Local AppData\DorraLor\Trace\".
				string[] path = new string[] { "configuration", "KeepInSync", "Trace" };
				XmlNode trace = source;
				// Walks configuration, KeepInSync, Trace and stops early if a level is missing.
				for (int i = 0; i < path.Length && trace != null; i++)
					trace = trace[path[i]];

				if (trace != null)
				{
					XmlAttribute customlocation = trace.Attributes["customlocation"];
					if (customlocation != null && !string.IsNullOrEmpty(customlocation.Value))
					{
						if (!Path.IsPathRooted(customlocation.Value) ||
							string.Compare(customlocation.Value, Program.ApplicationTraceFolder, true) == 0)
							customlocation.Value = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Translates the old document, loads the embedded template, and fills its placeholders
		/// from the old document. It stamps the current version before signing, so the signature
		/// covers the new version value.
		/// </summary>
		private static XmlDocument UpgradeConfiguration(Version sourceVersion, XmlDocument source)
		{
			TranslateConfiguration(sourceVersion, source);

			XmlDocument destination = new XmlDocument();
			destination.LoadXml(Resources.configuration);
			UpgradeConfiguration(sourceVersion, source, destination["configuration"]["KeepInSync"]);
			SaveConfigurationVersion(destination);
			SaveConfigurationSignature(destination);
			return destination;
		}

		/// <summary>
		/// Recursively replaces template attributes whose value starts with "#". The text up to the
		/// first '%' is the default, and the text between the first and last '%' is a '|' list of
		/// specifications. The first specification whose version range contains sourceVersion can
		/// redirect the lookup to another attribute name or node path. Otherwise the same-named
		/// attribute at the same node path in the old document is used, if present.
		/// </summary>
		private static void UpgradeConfiguration(Version sourceVersion, XmlDocument source, XmlNode node)
		{
			if (node != null)
			{
				foreach (XmlAttribute attribute in node.Attributes)
				{
					if (attribute.Value.StartsWith("#"))
					{
						string defaultValue = string.Empty;

						// For example "#abc%def%" has its first '%' at index 4, so the default is
						// "abc"; with no '%' the default is everything after the '#'.
						int indexOfPercent = attribute.Value.IndexOf('%');
						if (indexOfPercent >= 0)
							defaultValue = attribute.Value.Substring(1, indexOfPercent - 1);
						else
							defaultValue = attribute.Value.Substring(1);

						// Any exception while parsing a specification or looking up the old value
						// leaves the default in place.
						try
						{
							//#Path.Combine(Program.ApplicationTraceFolder, "KeepInSync.log")
							//#DorraLor Srl%
							//1.0.0.0|#Notifier.BalloonPeriodTime%
							//1.0.0.0|#Download%attrName0@node1.node2|attrName1@node1.node2|attrName2@node1.node2|1.0.0.0-1.0.0.13[attrName3@node1.node2]|1.0.0.14[attrName4@node1.node2.node3]|......|1.0.0.19[attrName5]%

							List<string> paths = null;
							string attribute_name = attribute.Name;
							if (indexOfPercent >= 0)
							{
								// For "#abc%def%" the last '%' is at 8, so the text taken is the 3
								// characters "def".
								string[] specifications = attribute.Value.Substring(indexOfPercent + 1, attribute.Value.LastIndexOf('%') - indexOfPercent - 1).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
								foreach (string specification in specifications)
								{
									if (!string.IsNullOrEmpty(specification))
									{
										Version minV = MinConfigurationVersionValid;
										Version maxV = _assemblyVersion;

										int indexOfBracket = specification.IndexOf('[');
										string attrName = string.Empty;
										string versions = string.Empty;
										if (indexOfBracket >= 0)
										{
											attrName = specification.Substring(0, indexOfBracket);
											versions = specification.Substring(indexOfBracket + 1, specification.LastIndexOf(']') - indexOfBracket - 1);
										}
										else
											attrName = specification;

										if (!string.IsNullOrEmpty(versions))
										{
											int indexOfHyphen = versions.IndexOf('-');
											if (indexOfHyphen >= 0)
											{
												minV = new Version(versions.Substring(0, indexOfHyphen));
												maxV = new Version(versions.Substring(indexOfHyphen + 1));
											}
											else
											{
												minV = maxV = new Version(versions);
											}
										}

										if (minV >= MinConfigurationVersionValid && maxV <= _assemblyVersion
											&& sourceVersion >= minV && sourceVersion <= maxV)
										{
											// A matching specification with no name stops the
											// search, and the same-name, same-path lookup applies.
											if (string.IsNullOrEmpty(attrName))
												break;

											int indexOfAt = attrName.IndexOf('@');
											if (indexOfAt >= 0)
											{
												paths = new List<string>();
												string[] nodeList = attrName.Substring(indexOfAt + 1).Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
												foreach (string nodeName in nodeList)
													paths.Add(nodeName);

												// A specification such as "@x.y" starts with '@', so
												// it changes only the path and keeps the template
												// attribute's own name.
												if (indexOfAt <= 0)
													break;

												attribute_name = attrName.Substring(0, indexOfAt);
												break;
											}
											else
											{
												attribute_name = attrName;
												break;
											}
										}
									}
								}
							}

							// Builds the template node's own path from the root down, such as
							// configuration/KeepInSync/Trace, to look in the same place in the old
							// file.
							if (paths == null)
							{
								paths = new List<string>();
								XmlNode parent = node;
								while (parent != null && parent.NodeType != XmlNodeType.Document)
								{
									paths.Insert(0, parent.Name);
									parent = parent.ParentNode;
								}
							}

							XmlNode newValueNode = source;
							for (int i = 0; i < paths.Count && newValueNode != null; i++)
							{
								string nodeName = paths[i];
								newValueNode = newValueNode[nodeName];
							}
							// If the path list was empty the walk never leaves the document node,
							// and no attribute is read from it.
							if (newValueNode != null && newValueNode != source)
							{
								XmlAttribute att = newValueNode.Attributes[attribute_name];
								if (att != null)
									defaultValue = att.Value;
							}
						}
						catch { }

						// Assigned in every case, so no "#" placeholder survives into the written
						// file.
						attribute.Value = defaultValue;
					}
				}

				foreach (XmlNode child in node.ChildNodes)
					UpgradeConfiguration(sourceVersion, source, child);
			}
		}
		#endregion


		/// <summary>
		/// Order matters: the file must exist and its signature must match before the version is
		/// trusted or any upgrade is written. Failures of the translated exception type pass
		/// through, and anything else is wrapped in one.
		/// </summary>
		public static void Load()
		{
			try
			{
				//Check existance of configuration file
				if (!File.Exists(ConfigFileFullPath))
					throw new MGSException(DorraLor.KeepInSync.Globalization.Translator.TranslateExceptionOnConfigurationFileNotExist());

				XmlDocument document = LoadConfiguration(ConfigFileFullPath);

				//Check signature
				if (!CheckConfigurationSignature(document))
					throw new MGSException(DorraLor.KeepInSync.Globalization.Translator.TranslateExceptionOnConfigurationSignatureMismatch());

				//Check and Upgrade configuration
				Version sourceVersion = ReadConfigurationVersion(document);
				if (sourceVersion < MinConfigurationVersionValid || sourceVersion > _assemblyVersion)
					throw new MGSException(Translator.TranslateExceptionOnWrongConfigurationVersion(sourceVersion, _assemblyVersion));

				// The upgraded document replaces the file on disk before it is opened below, so
				// the mapped configuration sees the upgraded content.
				if (sourceVersion < _assemblyVersion)
					UpgradeConfiguration(sourceVersion, document).Save(ConfigFileFullPath);


				//Read it
				ExeConfigurationFileMap map = new ExeConfigurationFileMap();
				map.ExeConfigFilename = ConfigFileFullPath;
				_configuration = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
				_kisConfiguration = _configuration.Sections["KeepInSync"] as KeepInSyncConfigurationSection;
				// After the null check, the first entry in the section's Errors collection, if
				// any, aborts the load with that error attached.
				if (_kisConfiguration == null)
					throw new MGSException(DorraLor.KeepInSync.Globalization.Translator.TranslateExceptionOnConfigurationNotFound());

				//Check section validity
				foreach (ConfigurationErrorsException error in _kisConfiguration.Errors)
					throw new MGSException(DorraLor.KeepInSync.Globalization.Translator.TranslateExceptionOnConfigurationError(), error);

				_kisConfiguration.Normalize();
			}
			catch (MGSException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new MGSException(DorraLor.KeepInSync.Globalization.Translator.TranslateExceptionOnLoadConfiguration(), ex);
			}
		}

		/// <summary>
		/// Does nothing until Load has succeeded. On any failure, the in-memory section is restored
		/// from a snapshot and the exception is rethrown.
		/// </summary>
		public static void Save(KeepInSyncConfigurationSection configuration)
		{
			lock (_mutex)
			{
				if (_kisConfiguration != null)
				{
					KeepInSyncConfigurationSection backup = Clone();

					try
					{
						configuration.Normalize();
						// Compared before Copy, because afterwards the live and new trace settings
						// would be equal.
						bool tracerChanged = _kisConfiguration.Trace.IsChanged(configuration.Trace);

						_kisConfiguration.Copy(configuration);
						// The first save puts the new values on disk. The signature is then
						// computed from the file as written, with its signature attribute blanked,
						// and the second save stores that signature. Only the signature changes
						// between the two saves, so the file verifies on the next Load.
						_configuration.Save(ConfigurationSaveMode.Modified);
						_kisConfiguration.Signature = ComputeConfigurationSignature(LoadConfiguration(_configuration.FilePath));
						_configuration.Save(ConfigurationSaveMode.Modified);
						_kisConfiguration.Save();

						// The tracer is reloaded only when trace settings actually changed.
						if (tracerChanged)
							Program.LoadTracer();

						EventManager.Manager.RaiseConfigurationChanged(null, new KeepInSyncEventArgs((KeepInSyncConfigurationSection)_kisConfiguration.Clone()), true);
					}
					catch
					{
						// Restores the values held before Copy, even though the file may already
						// have been written.
						_kisConfiguration.Copy(backup);
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Takes the clone under the lock so it is not made while Save is copying new values in.
		/// </summary>
		public static KeepInSyncConfigurationSection Clone()
		{
			KeepInSyncConfigurationSection configuration;
			lock (_mutex)
				configuration = (KeepInSyncConfigurationSection)_kisConfiguration.Clone();
			return configuration;
		}

		/// <summary>
		/// Returns false while no configuration is loaded.
		/// </summary>
		public static bool CheckPassword(string password)
		{
			lock (_mutex)
			{
				if (_kisConfiguration != null)
					return _kisConfiguration.CheckPassword(password);
				return false;
			}
		}

		#endregion
	}
}
