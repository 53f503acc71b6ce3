// Stand-in for the maker's about box: a plain MessageBox naming the component's assembly and its
// version.
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win
{
	public static class ProviderInfo
	{
		public static void ShowAboutBox(object component)
		{
			AssemblyName name = component.GetType().Assembly.GetName();
			MessageBox.Show(string.Format("{0} {1}", name.Name, name.Version), "About " + name.Name);
		}
	}
}
