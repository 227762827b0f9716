// Stand-in for 2D Toolkit's components (tk2dTextMesh, tk2dSprite, tk2dSpriteDefinition, tk2dButton), which
// are not rebuilt here: only the members that the game's scripts call, doing the plain work behind them.
using UnityEngine;

/// <summary>
/// Text that shows what was last committed.
/// </summary>
public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = new Color(1f, 1f, 1f, 1f);
	internal string shownText = string.Empty;
	internal Color shownColor = new Color(1f, 1f, 1f, 1f);

	public void Commit()
	{
		shownText = text;
		shownColor = color;
	}
}

/// <summary>
/// A sprite's art: its box in the sprite's own space and its material. Missing art is a blank
/// placeholder texture, every pixel opaque.
/// </summary>
public class tk2dSpriteDefinition
{
	public Material material;
	internal Bounds box;

	internal tk2dSpriteDefinition(Bounds box)
	{
		this.box = box;
		material = new Material();
		material.mainTexture = new Texture2D(8, 8, new Color(1f, 1f, 1f, 1f));
	}
}

/// <summary>
/// A sprite: its definition's box times its scale, which is also its object's mesh box.
/// </summary>
public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	Vector3 spriteScale = new Vector3(1f, 1f, 1f);
	tk2dSpriteDefinition definition = new tk2dSpriteDefinition(new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)));

	void Awake()
	{
		Build();
	}

	public Vector3 scale
	{
		get { return spriteScale; }
		set
		{
			spriteScale = value;
			Build();
		}
	}

	internal void SetSprite(tk2dSpriteDefinition value)
	{
		definition = value;
		Build();
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		return definition;
	}

	public Bounds GetBounds()
	{
		Bounds box = definition.box;
		return new Bounds(new Vector3(box.center.x * spriteScale.x, box.center.y * spriteScale.y, box.center.z * spriteScale.z),
			new Vector3(box.size.x * spriteScale.x, box.size.y * spriteScale.y, box.size.z * spriteScale.z));
	}

	void Build()
	{
		MeshFilter filter = GetComponent<MeshFilter>() ?? gameObject.AddComponent<MeshFilter>();
		filter.mesh = new Mesh();
		filter.mesh.bounds = GetBounds();
	}
}

/// <summary>
/// A button that, when pressed, sends its message to its target.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = string.Empty;

	internal void Press()
	{
		if (targetObject != null)
			targetObject.SendMessage(messageName, SendMessageOptions.DontRequireReceiver);
	}
}
