// Stand-in for Unity's UI library (UnityEngine.UI and UnityEngine.EventSystems): the widgets keep the
// values that src/ sets; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		public float value;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}
}
