// Stand-in for 2D Toolkit's text mesh, which no registry serves: a component that holds its text.
using UnityEngine;

public class tk2dTextMesh : Component
{
	public string text;
}
