/*
 * A typed list of AvailablePlugin entries built on CollectionBase, which can be searched by plugin
 * name, assembly path or plugin identifier.
 */
using System;

namespace FenneFen.NET.DataTypes
{
	public sealed class AvailablePlugins : System.Collections.CollectionBase
	{
		public void Add(AvailablePlugin pluginToAdd)
		{
			List.Add(pluginToAdd);
		}
		
		public void Remove(AvailablePlugin pluginToRemove)
		{
			List.Remove(pluginToRemove);
		}

		/// <summary>
		/// This is a shallow copy: the new collection holds the same AvailablePlugin objects, so a
		/// change to an entry's Instance shows in both collections.
		/// </summary>
		public AvailablePlugins Clone()
		{
			AvailablePlugins cloneTemplates = new AvailablePlugins();

			foreach (AvailablePlugin oPlugin in List)
			{
				cloneTemplates.Add(oPlugin);
			}

			return cloneTemplates;
		}
				
		/// <summary>
		/// Checks each entry in list order against the plugin name, then the full assembly path,
		/// then the bare file name, so a stored path ending in \Foo.dll also matches "Foo.dll";
		/// comparisons are case-sensitive, and null is returned when nothing matches.
		/// </summary>
		public AvailablePlugin Find(string pluginNameOrPath)
		{
			AvailablePlugin foundPlugin = null;
			foreach (AvailablePlugin oPlugin in List)
			{
				if (oPlugin.Instance.Name.Equals(pluginNameOrPath))
				{					
					foundPlugin = oPlugin;
					break;
				}
				else if (oPlugin.AssemblyPath.Equals(pluginNameOrPath))
				{
					foundPlugin = oPlugin;
					break;
				}
				else if (System.IO.Path.GetFileName(oPlugin.AssemblyPath).Equals(pluginNameOrPath))
				{
					foundPlugin = oPlugin;
					break;
				}
			}

			return foundPlugin;
		}

		/// <summary>
		/// Returns the first entry whose plugin Identifier equals the given Guid, or null if there
		/// is none.
		/// </summary>
		public AvailablePlugin FindByGUID(Guid pluginIdentifier)
		{
			AvailablePlugin foundPlugin = null;
			foreach (AvailablePlugin oPlugin in List)
			{
				if (oPlugin.Instance.Identifier.Equals(pluginIdentifier))
				{					
					foundPlugin = oPlugin;
					break;
				}
			}

			return foundPlugin;
		}
	}

}
