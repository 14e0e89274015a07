// Stand-in for the NGUI widgets the scripts use: a label's text and a texture widget's texture. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}
