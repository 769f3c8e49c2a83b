using FenneFen.NET.DataTypes;

namespace FenneFen.NET.Global
{
	/// <summary>
	/// Der eine PluginServices-Host der Anwendung und die Liste der geladenen Plugins.
	/// </summary>
	public sealed class Plugins
	{
		private Plugins()
		{
		}

		public static PluginServices Host = new PluginServices();

		public static AvailablePlugins AvailablePlugins
		{
			get
			{
				return Host.AvailablePlugins;
			}
		}
	}
}
