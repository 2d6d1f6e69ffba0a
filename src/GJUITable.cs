/*
 * ForceInit initializes the table early, and _started stops the base Start from running twice.
 */
using UnityEngine;


public class GJUITable : UITable
{
	bool _started;

	public void ForceInit()
	{
		Start();
		Init();
		mReposition = false;
	}

	protected override void Start()
	{
		if (_started)
			return;

		_started = true;

		base.Start();
	}

}
