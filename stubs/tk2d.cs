// Stand-in for 2D Toolkit (tk2d): the text mesh keeps its text, the sliced sprite the name given to SetSprite,
// the animator the clip given to Play, so that the host can show them. Nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}

public class tk2dSlicedSprite : MonoBehaviour {
	public string sprite;
	public void SetSprite(string spriteName) => sprite = spriteName;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string clip;
	public void Play(string name) => clip = name;
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
