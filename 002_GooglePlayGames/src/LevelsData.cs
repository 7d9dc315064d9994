/*
 * Holds the level table on the object tagged "PlayerInfo", where PlayerInfo reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsData : MonoBehaviour {
	public List <LevelInfo> levels = new List <LevelInfo> ();

	public static LevelsData current {
		get {
			// Returns null when no object carries the tag.
			GameObject gameObject = GameObject.FindWithTag ("PlayerInfo");
			return gameObject != null ? gameObject.GetComponent <LevelsData> () : null;
		}
	}
}
