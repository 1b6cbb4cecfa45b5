// Stand-in for UnityEngine.UI, Unity's UI (not here): the widgets hold their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public RectTransform rectTransform { get { return need<RectTransform>(); } }
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Selectable : Behaviour {
		public bool interactable = true;
		public Image image { get { return need<Image>(); } }
	}

	public class Button : Selectable {
	}

	// in a group, turning one on turns the others off
	public class Toggle : Selectable {
		bool on;
		ToggleGroup toggleGroup;

		public bool isOn {
			get { return on; }
			set {
				on = value;
				if (value && toggleGroup != null) {
					foreach (Toggle other in toggleGroup.toggles) {
						other.on = other == this;
					}
				}
			}
		}

		public ToggleGroup group {
			get { return toggleGroup; }
			set {
				toggleGroup = value;
				value.toggles.Add(this);
			}
		}
	}

	public class ToggleGroup : Behaviour {
		internal List<Toggle> toggles = new List<Toggle>();
	}
}
