/*
 * Defers the subclass Initialize to the first Update call so it runs once; an overriding Update
 * must call base.
 */
using Cross;
using UnityEngine;

public abstract class MainManagerBase : SingletonDontDestroy<MainManagerBase>
{
	private bool init = true;

	protected abstract void Initialize();

	protected virtual void Update()
	{
		if (init)
		{
			init = false;
			Initialize();
		}
	}
}
