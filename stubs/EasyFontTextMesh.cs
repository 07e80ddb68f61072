// Stand-in for the text mesh plug-in's component: it only holds the text it shows.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour {
	public string Text;
}
