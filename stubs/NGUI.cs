// Stand-in for the NGUI interface kit, which can't be had here: the widgets keep the values that src/ reads
// and writes, and nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text;
}

public class UISprite : MonoBehaviour {

	public string spriteName;
}

public class UIProgressBar : MonoBehaviour {

	float mValue;

	// Kept within 0..1
	public float value {
		get { return mValue; }
		set { mValue = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public static class NGUITools {

	// A copy of the prefab, child of parent, that joins the scene and starts
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
		GameObject child = new GameObject (prefab.name);
		child.tag = prefab.tag;
		child.transform.parent = parent.transform;
		foreach (Component component in prefab.components)
			if (component != prefab.transform)
				child.components.Add (component.Copy (child));
		Engine.StartAll ();
		return child;
	}
}
