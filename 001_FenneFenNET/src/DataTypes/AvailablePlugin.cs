/*
 * Pairs a loaded IPlugin instance with the path of the assembly file it came from, as
 * PluginServices.AddPlugin stores it.
 */
namespace FenneFen.NET.DataTypes
{
	public class AvailablePlugin
	{
		private FenneFen.NET.PluginInterface.IPlugin myInstance = null;
		public FenneFen.NET.PluginInterface.IPlugin Instance
		{
			get
			{
				return myInstance;
			}
			set
			{
				myInstance = value;
			}
		}

		private string myAssemblyPath = "";
		public string AssemblyPath
		{
			get
			{
				return myAssemblyPath;
			}
			set
			{
				myAssemblyPath = value;
			}
		}
	}
}
