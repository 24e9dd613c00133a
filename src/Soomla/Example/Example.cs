/*
 * Opens the example window as soon as this component starts.
 */
namespace Soomla.Example {
	public class Example : UnityEngine.MonoBehaviour {
		private void Start() {
			ExampleWindow.OpenWindow();
		}
	}
}
