// Stand-in for the Soomla store plug-in (a billing service), which can't be had here: its example
// window only says that it opened. It sells nothing and reports nothing as bought.
namespace Soomla.Example {
	public static class ExampleWindow {
		public static void OpenWindow() {
			UnityEngine.Debug.Log("Soomla example store window opened (stand-in): nothing is for sale, nothing is bought");
		}
	}
}
