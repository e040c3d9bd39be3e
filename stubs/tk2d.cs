// Stand-in for 2D Toolkit (tk2d), the sprite library: a sprite is a name and a size in a
// collection; nothing is drawn. Its renderer's bounds are that size at the object's position and
// scale, which the buttons hit-test against.
using System;
using UnityEngine;

/// <summary>The sprites' names and sizes in world units, in the order of their ids.</summary>
public class tk2dSpriteCollectionData {
	public string[] spriteNames;
	public Vector2[] spriteSizes;

	/// <summary>-1 when the collection has no sprite of that name.</summary>
	public int GetSpriteIdByName (string name) {
		return Array.IndexOf (spriteNames, name);
	}
}

public class tk2dSprite : MonoBehaviour {
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	void Awake () {
		gameObject.AddComponent<tk2dSpriteMesh> ();
	}

	public void SetSprite (int newSpriteId) {
		spriteId = newSpriteId;
	}

	public int SortingOrder {
		get { return renderer.sortingOrder; }
		set { renderer.sortingOrder = value; }
	}

	/// <summary>The sprite's own size, before the object's scale.</summary>
	public Bounds GetBounds () {
		return new Bounds (new Vector3 (), Collection.spriteSizes [spriteId]);
	}
}

/// <summary>The renderer of a sprite.</summary>
public class tk2dSpriteMesh : MeshRenderer {
	public override Bounds bounds {
		get {
			Vector3 size = GetComponent<tk2dSprite> ().GetBounds ().size, scale = transform.localScale;
			return new Bounds (transform.position, new Vector3 (size.x * scale.x, size.y * scale.y, size.z * scale.z));
		}
	}
}

public class tk2dSpriteAnimationClip {
	public float duration;
}

/// <summary>Plays its default clip; AnimationCompleted is called when the clip's time is over.</summary>
public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimationClip DefaultClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public bool Playing { get; private set; }
	float clipTime;

	public void Play () {
		Playing = true;
		clipTime = 0;
	}

	void Update () {
		if (Playing && (clipTime += Time.deltaTime) >= DefaultClip.duration) {
			Playing = false;
			if (AnimationCompleted != null) {
				AnimationCompleted (this, DefaultClip);
			}
		}
	}
}

/// <summary>Sends messageNameTU to targetObject when the mouse is released over this object's sprite.</summary>
public class tk2dButton : MonoBehaviour {
	public Camera viewCamera;
	public GameObject targetObject;
	public string messageNameTU;

	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			Bounds bounds = renderer.bounds;
			Vector3 min = viewCamera.WorldToScreenPoint (bounds.min), max = viewCamera.WorldToScreenPoint (bounds.max);
			Vector3 mouse = Input.mousePosition;
			if (mouse.x >= min.x && mouse.x <= max.x && mouse.y >= min.y && mouse.y <= max.y) {
				targetObject.SendMessage (messageNameTU);
			}
		}
	}
}

/// <summary>The camera of the screen; the last one made is the Instance.</summary>
public class tk2dCamera : MonoBehaviour {
	public static tk2dCamera Instance { get; private set; }

	void Awake () {
		Instance = this;
	}
}
