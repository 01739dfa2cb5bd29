/*
 * Holds one limit, _adventureModeOpen, as a mutable static int set to 5.
 */
using UnityEngine;

public static class SystemLimit {
	public static int _adventureModeOpen = 5;
}
