// Stand-in for 2D Toolkit's sprite (a renderer, not rebuilt): it keeps the colour, the sprite set last
// and the flip that the scripts set, and draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public bool FlipX;

	tk2dSpriteDefinition current = new tk2dSpriteDefinition ();

	public tk2dSpriteDefinition CurrentSprite { get { return current; } }

	public void SetSprite (string spriteName) {
		current = new tk2dSpriteDefinition { name = spriteName };
	}
}

public class tk2dSpriteDefinition {
	public string name;
}
