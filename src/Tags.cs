/*
 * Holds the tag string "train" for comparing against GameObject tags.
 */
using UnityEngine;

public static class Tags {

	public static string train = "train";
}
