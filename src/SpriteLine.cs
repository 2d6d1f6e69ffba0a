/*
 * Stretches and rotates a UI2DSprite into a segment between two points.
 */
using UnityEngine;


public class SpriteLine : MonoBehaviour
{
	protected Vector3 pos1, pos2;
	protected UI2DSprite spr;

	public void Start()
	{
		spr = this.GetComponent<UI2DSprite>();
	}

	public void Draw(Vector3 from, Vector3 to)
	{
		this.pos1 = from;
		this.pos2 = to;
		Redraw();
	}

	public int width
	{
		set { this.spr.width = value; }
	}

	public void SetDepth(int d)
	{
		spr.depth = d;
	}

	private void Redraw()
	{
		// Aligns the sprite's height axis with the segment: (0,0) to (0,10) gives angle 0, height
		// 10 and centre (0,5).
		float angle = Mathf.Atan2(pos1.y-pos2.y, pos1.x-pos2.x)/Mathf.PI*180 + 90;
		this.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	
		// Draw can come before Start, hence the lazy fetch of the sprite.
		if (spr == null)
			Start();
		
		spr.height = (int)(pos2 - pos1).magnitude;
		this.transform.localPosition = pos1 + (pos2 - pos1)/2;
	}

	public void SetColor(Color c)
	{
		spr.color = c;		
	}
	
}
