// A small working replacement for NGUI, which no registry serves, written from its callers in src/.
using UnityEngine;


public class UIDrawCall
{
	public delegate void OnRenderCallback(Material mat);
}

public class UIWidget : MonoBehaviour
{
	public int width, height, depth;
	public Color color;
	public Material material = new Material();
	public UIDrawCall.OnRenderCallback onRender;
	public bool mChanged;

	public void MarkAsChanged()
	{
		mChanged = true;
	}
}

public class UI2DSprite : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
	// Draws each marked widget on this object and below it.
	public void Refresh()
	{
		Draw(transform);
	}

	public void LateUpdate()
	{
		Refresh();
	}

	void Draw(Transform t)
	{
		UIWidget w = t.GetComponent<UIWidget>();

		if (w != null && w.mChanged)
		{
			w.mChanged = false;

			if (w.onRender != null)
				w.onRender(w.material);
		}

		for (int i = 0; i < t.childCount; i++)
			Draw(t.GetChild(i));
	}
}

// What UIGrid and UITable share: Init asks for a layout, Start and Update carry it out.
public abstract class UILayout : MonoBehaviour
{
	protected bool mReposition;
	bool mInitDone;

	protected virtual void Init()
	{
		mInitDone = true;
		mReposition = true;
	}

	protected virtual void Start()
	{
		if (!mInitDone)
			Init();

		Reposition();
	}

	public void Update()
	{
		if (mReposition)
			Reposition();
	}

	void Reposition()
	{
		float pos = 0;

		for (int i = 0; i < transform.childCount; i++)
			pos = Place(transform.GetChild(i), pos);

		mReposition = false;
	}

	// Puts the child at pos and gives the next one's.
	protected abstract float Place(Transform child, float pos);
}

public class UIGrid : UILayout
{
	public float cellWidth = 200;

	protected override float Place(Transform child, float pos)
	{
		child.localPosition = new Vector3(pos, 0);
		return pos + cellWidth;
	}
}

// Stacks its children downward, each below the one before by that one's height plus padding.
public class UITable : UILayout
{
	public float padding;

	protected override float Place(Transform child, float pos)
	{
		child.localPosition = new Vector3(0, pos);
		return pos - child.GetComponent<UIWidget>().height - padding;
	}
}
