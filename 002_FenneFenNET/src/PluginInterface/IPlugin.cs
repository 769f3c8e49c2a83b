/*
 * Declares what a plug-in supplies: a settable host and name, read-only identity details, a
 * configuration control, a main form, and Initialize and Dispose methods.
 */
using System;
using System.Windows.Forms;
using FenneFen.NET.DataTypes;

namespace FenneFen.NET.PluginInterface
{
	
	public interface IPlugin
	{
		IPluginHost Host { get; set;}

		string Name { get; set; }

		string Description { get; }

		string Author { get; }

		string Version { get; }

		Guid Identifier { get; }

		UserControl ConfigInterface { get; }

		Form MainInterface { get; }

		void Initialize();

		void Dispose();
	}

}
