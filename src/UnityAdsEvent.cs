/*
 * Static ad hooks whose bodies are all empty, so calling them does nothing.
 */
using UnityEngine;

	public class UnityAdsEvent : MonoBehaviour
	{
		public static void AdsInit()
		{
		}
		public static void AdsShow() {
		}
		public static void AdsShowRepair() {
		}
	}
