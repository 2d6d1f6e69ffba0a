/*
 * Pushes saturation and brightness into the widget's material through an onRender callback, in
 * edit mode too.
 */
using System;
using UnityEngine;


[ExecuteInEditMode]
public class SpriteColorControl : MonoBehaviour
{
	public float saturation = 1;
	public float brightness = 1;
	float _last_satur = 1, _last_br = 1;

	public void Awake()
	{
		ReInit();
	}

	public void Update()
	{
		// Changes of 0.01 or less are ignored, e.g. going from 1 to 0.995 triggers no redraw.
		bool changed = Math.Abs(_last_satur - saturation) > 0.01f;

		if (Math.Abs(_last_br - brightness) > 0.01f)
			changed = true;

		if (!changed)
			return;
		
		_last_satur = saturation;
		_last_br = brightness;

		UIWidget widget = GetComponent<UIWidget>();
		
		widget.MarkAsChanged();
	}

	public void ReInit()
	{
		UIWidget widget = GetComponent<UIWidget>();

		// Clearing first leaves this as the only onRender callback.
		widget.onRender = null;
		widget.onRender = new UIDrawCall.OnRenderCallback(OnRender);
		GetComponentInParent<UIPanel>().Refresh();
		widget.MarkAsChanged();
	}

	public void OnRender(Material mat)
	{
		mat.SetFloat("_Saturation", saturation);
		mat.SetFloat("_Brightness", brightness);
	}


}
