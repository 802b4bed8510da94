/*
 * A Curse subtype whose stack, init and release hooks all do nothing.
 */
using UnityEngine;

public class Blessing_Object : Curse
{
	public override void CurseAddStack()
	{
	}

	public override void CurseInit()
	{
	}

	public override void ReleaseCurse()
	{
	}
}
