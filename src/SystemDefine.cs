/*
 * Holds the game's revision number as a mutable static int.
 */
using UnityEngine;

public static class SystemDefine {
	//version
	public static	int	REVISION = 27;
}
