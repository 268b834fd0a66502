// Stand-in for the resource plug-in (namespace CustomCode): here the plug-in counts as loaded, so
// the callback runs at once.
using System;

namespace CustomCode
{
	public static class CustomResourcesManager
	{
		public static void isInitPlugin(Action onLoaded) { onLoaded(); }
	}
}
