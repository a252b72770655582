// Stand-in of NGUI's UISprite, not NGUI: a sprite is only the name of the image it shows.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
