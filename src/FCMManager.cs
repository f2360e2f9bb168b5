/*
 * Keeps a single static flag, isShowed, shared program-wide and starting false.
 */
using UnityEngine;

public class FCMManager {

	public static bool isShowed = false;
}
